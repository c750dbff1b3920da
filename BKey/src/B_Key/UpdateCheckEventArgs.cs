/*
 * Event data holding one read-only flag, set at construction, telling handlers whether to update.
 */
using System;

namespace B_Key
{
    public class UpdateCheckEventArgs : EventArgs
    {
        private bool mettreAJour;

        public bool MettreAjour
        {
            get { return mettreAJour; }
        }

        public UpdateCheckEventArgs(bool mettreAJour)
        {
            this.mettreAJour = mettreAJour;
        }
    }
}
