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
        private DataGridViewCellEventArgs newRowChange;

        // Called first for each key down in the grid and, through the parent chain, in its editor.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Keys keyCode = keyData & Keys.KeyCode;

            if (keyCode == Keys.Up || keyCode == Keys.Right || keyCode == Keys.Left || keyCode == Keys.Down)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            // Mono gives the grid no current cell until one is clicked (.NET makes the first one
            // current on focus): a key pressed before is not reported.
            EventHandler<KeyEventArgs> myEvent = this.dgv_KeyDown;
            if (myEvent != null && CurrentCell != null)
            {
                myEvent(this, new KeyEventArgs(keyData));
            }

            if (key_block)
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        // Mono commits a new line's first value while the line is still the new row, whose cells
        // read null: the change is reported once mono has made the line, as it moves to the next.
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == NewRowIndex)
                newRowChange = e;
            else
                base.OnCellValueChanged(e);
        }

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            DataGridViewCellEventArgs change = newRowChange;
            if (change != null && change.RowIndex != NewRowIndex)
            {
                newRowChange = null;
                base.OnCellValueChanged(change);
            }
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }
    }
}
