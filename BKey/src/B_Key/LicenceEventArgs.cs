/*
 * Carries the licence form's verdict (valid key, rejected key or demo mode) to handlers; it is
 * read-only once constructed.
 */
using System;

namespace B_Key
{
    public class LicenceEventArgs : EventArgs
    {
        public enum LicenceState
        {
            licenceOK,
            licenceWrong,
            demo
        }

        private LicenceState state;

        public LicenceState State
        {
            get { return state; }
        }

        public LicenceEventArgs(LicenceState state)
        {
            this.state = state;
        }
    }
}
