using System;
using System.Windows.Forms;
namespace B_Key
{
    /// <summary>
    /// Grid that reports every key pressed in it or in its cell editor, except the four arrows,
    /// to dgv_KeyDown listeners before the grid acts on it, and can swallow the key.
    /// </summary>
    public class dgv : System.Windows.Forms.DataGridView
    {
        public event EventHandler<KeyEventArgs> dgv_KeyDown;
        /// <summary>
        /// Listeners set this during dgv_KeyDown; it stays set until they clear it.
        /// </summary>
        public bool key_block = false;

        // Called first for each key down in the grid and, through the parent chain, in its editor.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Keys keyCode = keyData & Keys.KeyCode;

            if (keyCode == Keys.Up || keyCode == Keys.Right || keyCode == Keys.Left || keyCode == Keys.Down)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            EventHandler<KeyEventArgs> myEvent = this.dgv_KeyDown;
            if (myEvent != null)
            {
                myEvent(this, new KeyEventArgs(keyData));
            }

            if (key_block)
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
