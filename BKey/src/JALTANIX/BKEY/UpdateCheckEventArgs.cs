/*
 * Event data holding a single flag, MettreAjour, which is set once by the constructor.
 */
using System;





namespace JALTANIX.BKEY
{
    public class UpdateCheckEventArgs : EventArgs
    {

       

        private bool mettreAJour;
        /// <summary>
        /// Read-only; it has no setter.
        /// </summary>
        public bool MettreAjour
        {
            get { return mettreAJour; }
        }

        public UpdateCheckEventArgs(bool mettreAJour)
            : base()
        {
            this.mettreAJour = mettreAJour;
        }
    }
}
