/*
 * Drives the abbreviation dialog through its grid, its buttons and its public methods, then checks
 * the rows it shows and the list file it writes in the user's config folder. Every test starts
 * from Open, which empties that folder and can write a list before the form is built, so each form
 * loads from a known file. Keys go through the grid's message preprocessing. Message boxes are
 * caught and answered by Helpers.Answering, and their texts are compared with the expected errors
 * and hints. Edits go through the current cell and the editing control as a user's would, so dgv's
 * delayed report of a new line's first value is exercised.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using B_Key;
using Xunit;

public class AbreviationTests
{
    static readonly string ListFile = Path.Combine(Helpers.UserConfig, "abreviation.bkcfg");
    /// <summary>
    /// Two entries in the file's layout: a header, the count, each abbreviation followed by its
    /// expansion as numbers closed by 0, then end. LoadsTheListFromItsFile ties them to the rows
    /// bj=Bonjour and ty=Thank you.
    /// </summary>
    const string List = "Abreviation List\nsize 2\nbj 66 111 110 106 111 117 114 0\nty 84 104 97 110 107 32 121 111 117 0\nend\n";
    /// <summary>
    /// The duplicate error as Answering reports it, with the box title and the message joined by a
    /// colon.
    /// </summary>
    const string Duplicate = "Erreur: Cette abréviation existe déjà dans votre liste.";

    static AbreviationForm Open(string list)
    {
        // The folder is wiped before each form so that a list saved by an earlier test is not
        // loaded; a null list leaves no file at all.
        Helpers.ResetUserConfig();
        if (list != null)
            File.WriteAllText(ListFile, list);
        return new AbreviationForm();
    }

    static dgv Grid(AbreviationForm form)
    {
        return Helpers.Get<dgv>(form, "abreviationGridView");
    }

    static string[] Rows(AbreviationForm form)
    {
        // Skips the empty new row at the bottom and joins the two cells of each line as
        // abbreviation=expansion.
        return Grid(form).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value).ToArray();
    }

    /// <summary>Clicks the cell, types text in it and clicks the next cell, as a user does.</summary>
    static void Type(dgv grid, int column, int row, string text, int nextColumn, int nextRow)
    {
        grid.CurrentCell = grid[column, row];
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        // Moving the current cell away commits the edit and raises the value change; for the new
        // row, this move is also when dgv reports the held value, because by then the line exists.
        grid.CurrentCell = grid[nextColumn, nextRow];
    }

    [Fact]
    public void LoadsTheListFromItsFile()
    {
        Assert.Equal(new[] { "bj=Bonjour", "ty=Thank you" }, Rows(Open(List)));
    }

    [Fact]
    public void AbrevCheckGivesTheExpansionOrNothing()
    {
        AbreviationForm form = Open(List);
        Assert.Equal("Thank you", form.abrevCheck("ty"));
        // An unknown abbreviation gives the empty string, not null.
        Assert.Equal("", form.abrevCheck("tx"));
    }

    [Fact]
    public void OnlyLettersBackspaceAndTabReachTheAbbreviationColumn()
    {
        AbreviationForm form = Open(List);
        form.Show();
        dgv grid = Grid(form);
        grid.CurrentCell = grid[0, 0];
        // Press gives true when the key is swallowed: in the abbreviation column the form blocks a
        // digit through key_block.
        Assert.True(Helpers.Press(grid, Keys.D1));
        foreach (Keys key in new[] { Keys.A, Keys.Back, Keys.Tab })
        {
            // The cell is set again before each key so that every key is tried in the abbreviation
            // column, even after Tab; key_block must come back false after each allowed key, so
            // the earlier block does not linger.
            grid.CurrentCell = grid[0, 0];
            Helpers.Press(grid, key);
            Assert.False(grid.key_block);
        }
        grid.CurrentCell = grid[1, 0];
        // In the expansion column a digit passes.
        Assert.False(Helpers.Press(grid, Keys.D1));
        form.Close();
    }

    [Fact]
    public void AKeyPressedBeforeAnyCellIsChosenDoesNothing()
    {
        AbreviationForm form = Open(null);
        form.Show();
        // With no list and no chosen cell, dgv raises no key event, so key_block stays false and
        // the key is not swallowed.
        Assert.False(Helpers.Press(Grid(form), Keys.A));
        form.Close();
    }

    [Fact]
    public void OtherCharactersAreRemovedAndTheLettersOnlyHintShowsOnce()
    {
        AbreviationForm form = Open(List);
        form.Show();
        dgv grid = Grid(form);
        grid.CurrentCell = grid[0, 1];
        // Editing the abbreviation column can show the letters-only hint; Assert.Single checks
        // that two edits give only one box.
        Assert.StartsWith("Abréviation - limitation: Les abréviations sont limitées aux 26 lettres", Assert.Single(Helpers.Answering(DialogResult.OK, () =>
        {
            grid.BeginEdit(false);
            grid.EndEdit();
            grid.BeginEdit(false);
            grid.EndEdit();
        })));
        // A value set outside an editor is still filtered: the dash, the digit and the accented
        // letter are dropped, and the remaining ty is the line's own value, so it is not taken as
        // a duplicate.
        grid[0, 1].Value = "t-y1é";
        Assert.Equal(new[] { "bj=Bonjour", "ty=Thank you" }, Rows(form));
        form.Close();
    }

    [Fact]
    public void ADuplicateIsRefusedWithItsMessageAndTheEditedOneGetsItsOldValueBack()
    {
        AbreviationForm form = Open(List);
        form.Show();
        dgv grid = Grid(form);
        grid.CurrentCell = grid[0, 1];
        // The hint from the first edit is answered here so that only the duplicate box is
        // collected next.
        Helpers.Answering(DialogResult.OK, () => grid.BeginEdit(false));
        grid.EndEdit();
        // Setting bj on the ty line shows the duplicate message once, and the cell gets ty back.
        Assert.Equal(new[] { Duplicate }, Helpers.Answering(DialogResult.OK, () => grid[0, 1].Value = "bj").ToArray());
        Assert.Equal(new[] { "bj=Bonjour", "ty=Thank you" }, Rows(form));
        form.Close();
    }

    [Fact]
    public void ANewLineTypedAbbreviationFirstIsKeptCheckedAndSaved()
    {
        AbreviationForm form = Open(List);
        form.Show();
        dgv grid = Grid(form);
        // The hint is answered here. The value is reported only after the move to the expansion
        // cell, once the line exists, and it is filtered to brb.
        Helpers.Answering(DialogResult.OK, () => Type(grid, 0, 2, "b-rb", 1, 2));
        Type(grid, 1, 2, "Be right back", 0, 0);
        Assert.Equal(new[] { "bj=Bonjour", "ty=Thank you", "brb=Be right back" }, Rows(form));
        // A new empty row follows the added line, at index 3.
        Assert.True(grid.Rows[3].IsNewRow);
        Helpers.Get<Button>(form, "SaveButton").PerformClick();
        // A fresh form reads the saved file, so the new line was written.
        Assert.Equal("Be right back", new AbreviationForm().abrevCheck("brb"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ADuplicateTypedOnANewLineShowsItsMessageOnceAndTheLineGoes(bool expansionFirst)
    {
        AbreviationForm form = Open(List);
        form.Show();
        dgv grid = Grid(form);
        // With expansionFirst, the expansion creates the line and bj then goes into an existing
        // row; otherwise bj is the new line's first value, which dgv holds until the move to row
        // 0.
        if (expansionFirst)
            Type(grid, 1, 2, "Bye", 0, 2);
        // Skip(1) drops the letters-only hint shown by this first edit of the abbreviation column;
        // exactly one duplicate message must remain.
        Assert.Equal(new[] { Duplicate }, Helpers.Answering(DialogResult.OK, () => Type(grid, 0, 2, "bj", 1, 0)).Skip(1).ToArray());
        // Pending window messages are run so that the rows are read after the grid has handled
        // them.
        Application.DoEvents();
        Assert.Equal(new[] { "bj=Bonjour", "ty=Thank you" }, Rows(form));
        // Three rows remain, the two lines and the new row, so the refused line is gone.
        Assert.Equal(3, grid.Rows.Count);
        form.Close();
    }

    [Fact]
    public void DeleteRemovesTheActiveLineButNotTheNewOne()
    {
        AbreviationForm form = Open(List);
        form.Show();
        dgv grid = Grid(form);
        Button delete = Helpers.Get<Button>(form, "DeleteButton");
        grid.CurrentCell = grid[0, 0];
        delete.PerformClick();
        Assert.Equal(new[] { "ty=Thank you" }, Rows(form));
        // With the new row current, Delete leaves the list as it is.
        grid.CurrentCell = grid[0, 1];
        delete.PerformClick();
        Assert.Equal(new[] { "ty=Thank you" }, Rows(form));
        form.Close();
    }

    [Fact]
    public void SaveWritesTheFileAndCancelReloadsIt()
    {
        AbreviationForm form = Open(List);
        form.Show();
        dgv grid = Grid(form);
        grid.CurrentCell = grid[1, 0];
        grid[1, 0].Value = "Hi";
        Helpers.Get<Button>(form, "SaveButton").PerformClick();
        // Save hides the form instead of closing it, so it can be shown again.
        Assert.False(form.Visible);
        // Only bj's numbers change; ty's line is written as it was loaded.
        Assert.Equal("Abreviation List\nsize 2\nbj 72 105 0\nty 84 104 97 110 107 32 121 111 117 0\nend\n", File.ReadAllText(ListFile));
        form.Show();
        grid[1, 0].Value = "Hello";
        // Cancel drops the unsaved Hello and reloads the file, which gives Hi back.
        Helpers.Get<Button>(form, "CancelButton2").PerformClick();
        Assert.False(form.Visible);
        Assert.Equal(new[] { "bj=Hi", "ty=Thank you" }, Rows(form));
    }

    [Fact]
    public void AddItemAndSaveAddsANewLettersOnlyAbbreviation()
    {
        AbreviationForm form = Open(null);
        // g-m is filtered to gm before it is saved.
        form.addItemAndSave("g-m", "Good morning");
        Assert.Equal("Abreviation List\nsize 1\ngm 71 111 111 100 32 109 111 114 110 105 110 103 0\nend\n", File.ReadAllText(ListFile));
        // A duplicate shows the message and adds nothing.
        Assert.Equal(new[] { Duplicate }, Helpers.Answering(DialogResult.OK, () => form.addItemAndSave("gm", "Gm")).ToArray());
        // A key with no letters adds no line; this call is not wrapped in Answering, so a message
        // box here would block the test.
        form.addItemAndSave("12", "Twelve");
        Assert.Equal(new[] { "gm=Good morning" }, Rows(form));
        // A new form shows the same single line, so each change was saved at once.
        Assert.Equal(new[] { "gm=Good morning" }, Rows(new AbreviationForm()));
    }

    [Fact]
    public void ADuplicateInTheFileIsRefusedWithItsMessage()
    {
        AbreviationForm form = null;
        // The duplicate is reported while the form is built, so Open runs inside Answering; the
        // first bj is kept.
        Assert.Equal(new[] { Duplicate }, Helpers.Answering(DialogResult.OK,
            () => form = Open("Abreviation List\nsize 2\nbj 66 0\nbj 67 0\nend\n")).ToArray());
        Assert.Equal(new[] { "bj=B" }, Rows(form));
    }

    /// <summary>
    /// A wrong header or a missing size line gives no rows; an unreadable number stops the load at
    /// its line and keeps the lines before it.
    /// </summary>
    [Theory]
    [InlineData("Abreviation\nsize 1\nbj 66 0\nend\n", new string[0])]
    [InlineData("Abreviation List\nbj 66 0\nend\n", new string[0])]
    [InlineData("Abreviation List\nsize 2\nbj 66 0\nty x 0\nend\n", new[] { "bj=B" })]
    public void TheLoaderStopsAtABrokenFile(string list, string[] rows)
    {
        Assert.Equal(rows, Rows(Open(list)));
    }
}
