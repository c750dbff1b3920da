/*
 * Checks that the key-reporting text box and the grid hand every key except the arrows to their
 * listeners and swallow a key while key_block is set. Also checks that KeysUtil.IsSameKey needs
 * the modifiers to match as well. Keys go through Helpers.Press, which gives true when the control
 * swallowed the key.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using B_Key;
using JALTANIX.BKEY;
using JALTANIX.BKEY.Sources.Util;
using Xunit;

public class KeyTests
{
    [Fact]
    public void TextBox2ReportsKeysButArrowsAndSwallowsThemWhenBlocked()
    {
        TextBox2 box = new TextBox2();
        List<Keys> reported = new List<Keys>();
        // The listener sets key_block on every key it sees, so it blocks only the digit.
        box.tb2_KeyDown += (s, e) => { reported.Add(e.KeyCode); box.key_block = e.KeyCode == Keys.D1; };
        Assert.False(Helpers.Press(box, Keys.A));
        Assert.True(Helpers.Press(box, Keys.D1));
        Helpers.Press(box, Keys.Left);
        // Left is not in the list even though it was pressed.
        Assert.Equal(new[] { Keys.A, Keys.D1 }, reported.ToArray());
    }

    [Fact]
    public void DgvReportsKeysOfGridAndEditorButArrowsAndSwallowsThemWhenBlocked()
    {
        Form form = new Form();
        dgv grid = new dgv();
        grid.Columns.Add("a", "a");
        form.Controls.Add(grid);
        form.Show();
        List<Keys> reported = new List<Keys>();
        grid.dgv_KeyDown += (s, e) => { reported.Add(e.KeyCode); grid.key_block = e.KeyCode == Keys.D1; };
        // A current cell is set first, because dgv reports nothing without one.
        grid.CurrentCell = grid[0, 0];
        Assert.False(Helpers.Press(grid, Keys.A));
        Assert.True(Helpers.Press(grid, Keys.D1));
        Helpers.Press(grid, Keys.Down);
        grid.BeginEdit(false);
        // The editor's keys reach dgv through the parent chain and are reported and blocked the
        // same way.
        Assert.True(Helpers.Press(grid.EditingControl, Keys.D1));
        Assert.False(Helpers.Press(grid.EditingControl, Keys.B));
        Assert.Equal(new[] { Keys.A, Keys.D1, Keys.D1, Keys.B }, reported.ToArray());
        form.Close();
    }

    [Fact]
    public void IsSameKeyComparesExactly()
    {
        Assert.True(KeysUtil.IsSameKey(Keys.F11, Keys.F11));
        // Adding Shift to F11 makes the keys differ.
        Assert.False(KeysUtil.IsSameKey(Keys.F11 | Keys.Shift, Keys.F11));
    }
}
