/*
 * Event data carrying a language as a plain int, fixed at construction.
 */
using System;





namespace JALTANIX.BKEY
{
    public class LicenceLanguageEventArgs : EventArgs
    {

       

        private int language;
        /// <summary>
        /// Read-only; the constructor stores the value without checking its range.
        /// </summary>
        public int Language
        {
            get { return language; }
        }

        public LicenceLanguageEventArgs(int language)
            : base()
        {
            this.language = language;
        }
    }
}
