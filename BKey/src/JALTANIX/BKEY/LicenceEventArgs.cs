/*
 * Event data that hands a licence check outcome to handlers; the state is fixed once in the
 * constructor.
 */
using System;




namespace JALTANIX.BKEY
{
    public class LicenceEventArgs : EventArgs
    {

        public enum LicenceState
        {
            licenceOK, licenceWrong, demo
        } 

        private LicenceState state;
        /// <summary>
        /// Read-only, so every handler sees the state the raiser chose.
        /// </summary>
        public LicenceState State
        {
            get { return state; }
        }

        public LicenceEventArgs(LicenceState state)
            : base()
        {
            this.state = state;
        }
    }
}
