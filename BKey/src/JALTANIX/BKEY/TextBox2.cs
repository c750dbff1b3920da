using System;
using System.Linq;
using System.Windows.Forms;
namespace JALTANIX.BKEY
{
    /// <summary>
    /// Text box that reports every dialog key except the four arrows to tb2_KeyDown listeners, and
    /// can swallow the key.
    /// </summary>
    public class TextBox2 : System.Windows.Forms.TextBox
    {
        public event EventHandler<KeyEventArgs> tb2_KeyDown;
        /// <summary>
        /// Listeners set this during tb2_KeyDown; it stays set until they clear it, so later keys
        /// are swallowed too.
        /// </summary>
        public bool key_block = false;

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Strips Shift, Ctrl and Alt so the arrow test matches even with modifiers held.
            Keys keyCode = keyData & Keys.KeyCode;

            if (keyCode == Keys.Up || keyCode == Keys.Right || keyCode == Keys.Left || keyCode == Keys.Down)
            {
                return base.ProcessDialogKey(keyData);
            }

            // Raise the event
            KeyEventArgs ev = new KeyEventArgs(keyData);
            // Copied to a local so a listener unsubscribing on another thread cannot null it
            // between the check and the call.
            EventHandler<KeyEventArgs> myEvent = this.tb2_KeyDown;
            if (myEvent != null)
            {
                myEvent(this, ev);
            }

            // Mask the event if asked to by them
            if (key_block)
            {
                // Just returning true blocks the key from being processed at all
                return true;
            }

            // Or they didn't mask it, so pass it on to the base everything
            return base.ProcessDialogKey(keyData);
        }

    }
}
