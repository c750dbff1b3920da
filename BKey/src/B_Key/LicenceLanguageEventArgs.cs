/*
 * Event data holding a language index, fixed at construction and exposed read-only to handlers.
 */
using System;

namespace B_Key
{
    public class LicenceLanguageEventArgs : EventArgs
    {
        private int language;

        public int Language
        {
            get { return language; }
        }

        public LicenceLanguageEventArgs(int language)
        {
            this.language = language;
        }
    }
}
