/*
 * Tests the keyboard layout dialog in both of its forms, JALTANIX.BKEY.ClavierConfig and
 * B_Key.ClavierConfig, reaching their private controls and fields through Helpers. Each test
 * resets the user config folder and writes user .klcfg files derived from the standard en_US file
 * found next to the program. It then opens a dialog, edits the grid with key presses and clicks
 * Save, Cancel or Delete. Finally it checks the loaded slots, the name list and the files left on
 * disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dgv = B_Key.dgv;
using JALTANIX.BKEY;
using Xunit;

public class ClavierConfigTests
{
    /// <summary>
    /// The standard file is read once; its "name en_US" and "standard_keyboard 1" lines are what
    /// get replaced to make user configs or broken files.
    /// </summary>
    static readonly string Standard = File.ReadAllText(Path.Combine(Helpers.ExeConfig, "en_US.klcfg"));

    /// <summary>A user's config, a copy of the standard keyboard under another name.</summary>
    static string UserKeyboard(string name, string text = null)
    {
        string path = Path.Combine(Helpers.UserConfig, name + ".klcfg");
        // Without text, the copy differs from the standard only in its name and in
        // standard_keyboard 0, so it loads as a user's config; an earlier file of that name is
        // overwritten.
        File.WriteAllText(path, text ?? Standard.Replace("name en_US", "name " + name).Replace("standard_keyboard 1", "standard_keyboard 0"));
        return path;
    }

    static ComboBox Names(Form c)
    {
        return Helpers.Get<ComboBox>(c, "KLNamecomboBox");
    }

    static dgv Grid(Form c)
    {
        return Helpers.Get<dgv>(c, "dataGridView1");
    }

    static int Count(Form c)
    {
        // nbKLconfig counts the used slots of the klconfig array; slots at or past it are not
        // loaded configs.
        return Helpers.Get<int>(c, "nbKLconfig");
    }

    /// <summary>The loaded config of that name, of either dialog.</summary>
    static object Config(Form c, string name)
    {
        // Reads the array by reflection so the same code serves both dialog types, whose KLconfig
        // types differ; Single fails when the name is missing or loaded twice.
        return Helpers.Get<Array>(c, "klconfig").Cast<object>().Take(Count(c)).Single(k => Helpers.Get<string>(k, "name") == name);
    }

    static void NewName(Form c, string name)
    {
        Names(c).Text = name;
        // Runs the name box's defocus handler directly, so the typed name takes effect without
        // moving focus.
        Helpers.Call(c, "KLNamecomboBox_defocused", Names(c), EventArgs.Empty);
    }

    static ClavierConfig.KLconfig Named(ClavierConfig c, string name)
    {
        return c.klconfig.Take(c.nbKLconfig).Single(k => k.name == name);
    }

    /// <summary>
    /// Makes the config "my board" (Z to A), changes the user's "mine" (B to X), then clicks button,
    /// which hides the dialog and raises clavier_config_hide once.
    /// </summary>
    static Form EditAndClose(Type type, string button)
    {
        Helpers.ResetUserConfig();
        UserKeyboard("mine");
        Form c = (Form)Activator.CreateInstance(type);
        int hidden = 0;
        type.GetEvent("clavier_config_hide").AddEventHandler(c, (EventHandler)delegate { hidden++; });
        c.Show();
        NewName(c, "my board");
        // Row 25 is Z and column 1 holds its B-Key mapping, so pressing A maps Z to A in the new
        // config.
        Grid(c).CurrentCell = Grid(c)[1, 25];
        Helpers.Press(Grid(c), Keys.A);
        // Index 0 is "mine" here, so the next press edits row B of the user's config.
        Names(c).SelectedIndex = 0;
        Grid(c).CurrentCell = Grid(c)[1, 1];
        Helpers.Press(Grid(c), Keys.X);
        Helpers.Get<Button>(c, button).PerformClick();
        // Save and Cancel both hide the dialog without disposing it, which lets the cancel test
        // show it again.
        Assert.False(c.Visible);
        Assert.Equal(1, hidden);
        return c;
    }

    [Fact]
    public void LoadsTheStandardAndTheUsersConfigsAndShowsTheChosenMapping()
    {
        Helpers.ResetUserConfig();
        UserKeyboard("mine");
        ClavierConfig c = new ClavierConfig();
        // Two slots: the standard en_US config and mine; only the user's config appears in the
        // name list.
        Assert.Equal(2, c.nbKLconfig);
        Assert.Equal(new object[] { "mine" }, Names(c).Items.Cast<object>().ToArray());
        Names(c).SelectedIndex = 0;
        Assert.Equal(26, Grid(c).Rows.Count);
        // Column 0 shows the key and column 1 its B-Key mapping; the standard file maps A to ";"
        // and B to "N".
        Assert.Equal(new object[] { "A", ";" }, new[] { Grid(c)[0, 0].Value, Grid(c)[1, 0].Value });
        Assert.Equal(new object[] { "B", "N" }, new[] { Grid(c)[0, 1].Value, Grid(c)[1, 1].Value });
    }

    [Fact]
    public void AKeyPressedInTheBKeyColumnIsRecordedAndTheDirectKeyColumnTakesNone()
    {
        Helpers.ResetUserConfig();
        UserKeyboard("mine");
        ClavierConfig c = new ClavierConfig();
        c.Show();
        // With no config chosen the grid has no rows, so the press is not handled.
        Assert.False(Helpers.Press(Grid(c), Keys.X));
        Names(c).SelectedIndex = 0;
        Grid(c).CurrentCell = Grid(c)[1, 1];
        Assert.True(Helpers.Press(Grid(c), Keys.X));
        Assert.Equal("X", Grid(c)[1, 1].Value);
        // The press sets the value and leaves the cell out of edit mode.
        Assert.False(Grid(c).IsCurrentCellInEditMode);
        // tblBKey is indexed by the Keys value of the row's key, and any change marks the config
        // as modified.
        Assert.Equal(Keys.X, Named(c, "mine").tblBKey[(int)Keys.B]);
        Assert.True(Named(c, "mine").modified);
        Grid(c).CurrentCell = Grid(c)[0, 2];
        // A press in column 0 is handled yet changes nothing; C keeps its mapping to the comma
        // key.
        Assert.True(Helpers.Press(Grid(c), Keys.Y));
        Assert.Equal(new object[] { "C", "," }, new[] { Grid(c)[0, 2].Value, Grid(c)[1, 2].Value });
        Assert.Equal(Keys.Oemcomma, Named(c, "mine").tblBKey[(int)Keys.C]);
        c.Close();
    }

    [Theory]
    [InlineData(0x04090409, Keys.OemSemicolon)]
    [InlineData(0x100C100C, Keys.Q)]
    public void ANewNameMakesACopyOfTheStandardKeyboardOfTheCurrentLayout(int layout, Keys mappingOfA)
    {
        Helpers.ResetUserConfig();
        string swiss = Path.Combine(Helpers.ExeConfig, "fr_CH.klcfg");
        // Makes a Swiss French standard file from en_US by changing its name, its layout id and
        // A's mapping from 186 to 81, which are the Keys values of OemSemicolon and Q after A's
        // 65.
        File.WriteAllText(swiss, Standard.Replace("name en_US", "name fr_CH").Replace("0x4090409", "0x100C100C").Replace("65 186", "65 81"));
        Helpers.ActivateKeyboardLayout((IntPtr)layout, 0);
        ClavierConfig c = new ClavierConfig();
        // The file is deleted once the dialog has loaded it, so the copy comes from the loaded
        // standard and not from disk.
        File.Delete(swiss);
        NewName(c, "my board");
        // Restores the US layout that the other tests expect.
        Helpers.ActivateKeyboardLayout((IntPtr)0x04090409, 0);
        // The new config sits in the first free slot, at index nbKLconfig, and is not counted
        // until it is saved.
        ClavierConfig.KLconfig copy = c.klconfig[c.nbKLconfig];
        // The space typed in "my board" is stored as an underscore, both in the config and in the
        // box.
        Assert.Equal("my_board", copy.name);
        Assert.Equal("my_board", Names(c).Text);
        Assert.False(copy.standard_keyboard);
        Assert.Equal(mappingOfA, copy.tblBKey[(int)Keys.A]);
        Assert.Equal(26, Grid(c).Rows.Count);
        // The copy must own its tables; sharing an array with a loaded config would let its edits
        // change that config too.
        Assert.DoesNotContain(c.klconfig.Take(c.nbKLconfig), k => k.tblBKey == copy.tblBKey || k.tabNormals == copy.tabNormals);
    }

    [Fact]
    public void SaveWritesTheChangedAndTheNewConfigsThatLoadBackAsWritten()
    {
        // After Save, a new dialog loads the standard config, mine and my_board from disk.
        ClavierConfig c = (ClavierConfig)EditAndClose(typeof(ClavierConfig), "SaveButton");
        ClavierConfig next = new ClavierConfig();
        Assert.Equal(3, next.nbKLconfig);
        foreach (string name in new[] { "mine", "my_board" })
        {
            ClavierConfig.KLconfig saved = Named(c, name), loaded = Named(next, name);
            Assert.Equal(saved.tblBKey, loaded.tblBKey);
            Assert.Equal(saved.tblBKey2, loaded.tblBKey2);
            Assert.Equal(saved.Oem, loaded.Oem);
            Assert.Equal(saved.tabNormals, loaded.tabNormals);
            Assert.Equal(saved.tabShift, loaded.tabShift);
            Assert.Equal(26, loaded.tabNormals.Count);
        }
        Assert.Equal(Keys.X, Named(next, "mine").tblBKey[(int)Keys.B]);
        Assert.Equal(Keys.A, Named(next, "my_board").tblBKey[(int)Keys.Z]);
    }

    [Theory]
    [InlineData(typeof(ClavierConfig), true)]
    [InlineData(typeof(ClavierConfig), false)]
    [InlineData(typeof(B_Key.ClavierConfig), true)]
    [InlineData(typeof(B_Key.ClavierConfig), false)]
    public void DeleteTakesTheConfigOutAndSaveRemovesItsFileOrCancelBringsItBack(Type type, bool save)
    {
        Helpers.ResetUserConfig();
        string file = UserKeyboard("mine");
        Form c = (Form)Activator.CreateInstance(type);
        c.Show();
        Names(c).SelectedIndex = 0;
        Helpers.Get<Button>(c, "DeleteButton").PerformClick();
        Assert.Empty(Names(c).Items);
        // Delete frees the slot at once; Save then removes the file, while Cancel brings back the
        // config and its name.
        Assert.Equal(1, Count(c));
        Helpers.Get<Button>(c, save ? "SaveButton" : "AnnulerButton").PerformClick();
        Assert.Equal(!save, File.Exists(file));
        Assert.Equal(save ? 1 : 2, Count(c));
        Assert.Equal(save ? new object[0] : new object[] { "mine" }, Names(c).Items.Cast<object>().ToArray());
    }

    [Theory]
    [InlineData(typeof(ClavierConfig))]
    [InlineData(typeof(B_Key.ClavierConfig))]
    public void CancelDropsTheEditsSoALaterSaveWritesOnlyTheNewOnes(Type type)
    {
        Form c = EditAndClose(type, "AnnulerButton");
        Assert.Equal(new object[] { "mine" }, Names(c).Items.Cast<object>().ToArray());
        Assert.Equal("N", Grid(c)[1, 1].Value);
        c.Show();
        Grid(c).CurrentCell = Grid(c)[1, 2];
        Helpers.Press(Grid(c), Keys.Y);
        Helpers.Get<Button>(c, "SaveButton").PerformClick();
        // Only mine.klcfg exists: the cancelled my_board never reaches disk.
        Assert.Equal(new[] { Path.Combine(Helpers.UserConfig, "mine.klcfg") }, Directory.GetFiles(Helpers.UserConfig));
        Keys[] saved = Helpers.Get<Keys[]>(Config((Form)Activator.CreateInstance(type), "mine"), "tblBKey");
        // B keeps N because the cancelled X is gone, and C holds the Y pressed after Cancel.
        Assert.Equal(new[] { Keys.N, Keys.Y }, new[] { saved[(int)Keys.B], saved[(int)Keys.C] });
    }

    [Theory]
    [InlineData(typeof(ClavierConfig))]
    [InlineData(typeof(B_Key.ClavierConfig))]
    public void ASaveThatCannotWriteSaysSoAndKeepsTheEdits(Type type)
    {
        Helpers.ResetUserConfig();
        string file = UserKeyboard("mine");
        Form c = (Form)Activator.CreateInstance(type);
        c.Show();
        // The slash makes a file name that cannot be written as a plain file.
        NewName(c, "a/b");
        Names(c).SelectedIndex = 0;
        Grid(c).CurrentCell = Grid(c)[1, 1];
        Helpers.Press(Grid(c), Keys.X);
        File.Delete(file);
        // A folder standing at mine.klcfg's path makes that write fail too.
        Directory.CreateDirectory(file);
        // Each file that fails gives its own French error box, answered OK; afterwards mine stays
        // modified and loaded, and a/b stays uncounted.
        Assert.Equal(new[] { "Erreur: B-Key n'arrive pas à écrire dans le fichier \"mine.klcfg\".", "Erreur: B-Key n'arrive pas à écrire dans le fichier \"a/b.klcfg\"." },
            Helpers.Answering(DialogResult.OK, () => Helpers.Get<Button>(c, "SaveButton").PerformClick()).ToArray());
        Assert.True(Helpers.Get<bool>(Config(c, "mine"), "modified"));
        Assert.Equal(2, Count(c));
        Assert.Equal(new object[] { "mine" }, Names(c).Items.Cast<object>().ToArray());
    }

    [Theory]
    [InlineData(typeof(ClavierConfig))]
    [InlineData(typeof(B_Key.ClavierConfig))]
    public void WithEverySlotUsedLeavingTheNamesWithNoneChosenMakesNoConfig(Type type)
    {
        Helpers.ResetUserConfig();
        // Fourteen user configs plus the standard one fill all 15 slots.
        for (int i = 1; i < 15; i++)
            UserKeyboard("k" + i);
        Form c = (Form)Activator.CreateInstance(type);
        c.Show();
        Assert.Equal(15, Count(c));
        // With no free slot and no name typed, the handler makes no config and the grid stays
        // empty.
        Helpers.Call(c, "KLNamecomboBox_defocused", Names(c), EventArgs.Empty);
        Assert.Empty(Grid(c).Rows);
        c.Close();
    }

    [Theory]
    [InlineData("Keyboard Layout Config", "Keyboard Layout")]
    [InlineData("AltGr Key", "AltGr")]
    [InlineData("Oem Key\nsize 4", "Oem Key\nsize four")]
    public void TheLoaderRefusesABrokenFile(string part, string broken)
    {
        Helpers.ResetUserConfig();
        UserKeyboard("mine");
        ClavierConfig c = new ClavierConfig();
        // Each case spoils one section header, or puts a word where the Oem size number belongs;
        // the broken file is written after the dialog has loaded.
        string file = UserKeyboard("broken", Standard.Replace("name en_US", "name broken").Replace("standard_keyboard 1", "standard_keyboard 0").Replace(part, broken));
        // Loading into the next free slot must return false and leave the name list as it was.
        Assert.False(c.loadClavierconfig(file, c.nbKLconfig));
        Assert.Equal(new object[] { "mine" }, Names(c).Items.Cast<object>().ToArray());
    }
}
