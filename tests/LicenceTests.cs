/*
 * Drives the licence dialog without a valid key. It checks the licence file in the program's
 * config folder, the machine code box, the digits-only key box, the count of wrong tries, and the
 * state sent through licence_Close. Open removes the file, or a directory at its path, writes the
 * given content, and subscribes a list that collects each state. Helpers.Answering answers message
 * boxes and collects their texts, so the tests can count them and fail on a box that keeps coming
 * back.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using B_Key;
using Xunit;

/// <summary>No valid key is made here: every try is the demo, a wrong key or the cross.</summary>
public class LicenceTests
{
    static readonly string LicenceFile = Path.Combine(Helpers.ExeConfig, "licence.bkcfg");
    const string WrongKey = "Erreur: La clé que vous avez entrée est erronée.";

    static LicenceForm Open(string licence, List<LicenceEventArgs.LicenceState> states)
    {
        // A directory left at the file's path, for example when the unwritable-file test failed
        // before its cleanup, would keep the file from being deleted or written.
        if (Directory.Exists(LicenceFile))
            Directory.Delete(LicenceFile);
        File.Delete(LicenceFile);
        if (licence != null)
            File.WriteAllText(LicenceFile, licence);
        LicenceForm form = new LicenceForm();
        form.licence_Close += (s, e) => states.Add(e.State);
        return form;
    }

    [Fact]
    public void ShowsTheMachineCodeAndCreatesTheLicenceFile()
    {
        LicenceForm form = Open(null, new List<LicenceEventArgs.LicenceState>());
        // With no file, the form writes one holding key 0.
        Assert.Equal("Licence Key\nKey 0\n", File.ReadAllText(LicenceFile));
        Assert.Equal(form.getMacID().ToString(), Helpers.Get<TextBox>(form, "idMachineTB").Text);
        form.Dispose();
    }

    [Fact]
    public void ShowsTheDialogForAStoredKeyThatIsNotTheMachinesAndTheCrossGivesLicenceWrong()
    {
        List<LicenceEventArgs.LicenceState> states = new List<LicenceEventArgs.LicenceState>();
        LicenceForm form = Open("Licence Key\nKey 12\n", states);
        // The stored number is read when the form is built.
        Assert.Equal(12L, Helpers.Get<long>(form, "numKeyLicence"));
        // The stored 12 is not this machine's key, so the dialog is shown, and no state is sent
        // until the cross closes it.
        form.checkLicence();
        Assert.True(form.Visible);
        Assert.Empty(states);
        form.Close();
        Assert.Equal(new[] { LicenceEventArgs.LicenceState.licenceWrong }, states.ToArray());
    }

    [Fact]
    public void KeyBoxTakesDigitsOnly()
    {
        LicenceForm form = Open(null, new List<LicenceEventArgs.LicenceState>());
        TextBox key = Helpers.Get<TextBox>(form, "textBoxKey");
        Assert.Empty(Helpers.Answering(DialogResult.OK, () => key.Text = "123"));
        Assert.Equal(new[] { "Erreur: La clé d'activation ne doit contenir que des chiffres." },
            Helpers.Answering(DialogResult.OK, () => key.Text = "123a").ToArray());
        // A refused entry empties the box.
        Assert.Equal("", key.Text);
        form.Dispose();
    }

    [Fact]
    public void WrongTriesAreCountedAndTheFourthClosesWithLicenceWrong()
    {
        List<LicenceEventArgs.LicenceState> states = new List<LicenceEventArgs.LicenceState>();
        LicenceForm form = Open(null, states);
        TextBox key = Helpers.Get<TextBox>(form, "textBoxKey");
        Button activate = Helpers.Get<Button>(form, "buttonOK");
        // Checking the stored key 0 shows no message box.
        Assert.Empty(Helpers.Answering(DialogResult.OK, form.checkLicence));
        key.Text = "1";
        Assert.Equal(new[] { WrongKey }, Helpers.Answering(DialogResult.OK, activate.PerformClick).ToArray());
        // The wrong key is stored in the file even though it fails.
        Assert.Equal("Licence Key\nKey 1\n", File.ReadAllText(LicenceFile));
        Assert.Equal(new[] { WrongKey }, Helpers.Answering(DialogResult.OK, activate.PerformClick).ToArray());
        // Two wrong clicks send no state yet.
        Assert.Empty(states);
        key.Text = "2";
        Assert.Equal(new[] { WrongKey }, Helpers.Answering(DialogResult.OK, activate.PerformClick).ToArray());
        // Counting the check of key 0 as the first try, this click is the fourth: it sends
        // licenceWrong and disposes the form.
        Assert.Equal(new[] { LicenceEventArgs.LicenceState.licenceWrong }, states.ToArray());
        Assert.True(form.IsDisposed);
    }

    [Theory]
    [InlineData(DialogResult.Yes, LicenceEventArgs.LicenceState.demo)]
    [InlineData(DialogResult.No, LicenceEventArgs.LicenceState.licenceWrong)]
    public void WhenTheLicenceFileCannotBeWrittenItAsksForTheLimitedVersion(DialogResult answer, LicenceEventArgs.LicenceState state)
    {
        List<LicenceEventArgs.LicenceState> states = new List<LicenceEventArgs.LicenceState>();
        Open(null, states);
        File.Delete(LicenceFile);
        // A directory at the file's path makes the write fail, so the form is built only after the
        // directory is made.
        Directory.CreateDirectory(LicenceFile);
        LicenceForm form = new LicenceForm();
        form.licence_Close += (s, e) => states.Add(e.State);
        // The not-activated box asks about the limited version; Yes gives demo and No gives
        // licenceWrong.
        Assert.StartsWith("Licence B-Key - Activation: La licence n'est pas activée", Assert.Single(Helpers.Answering(answer, form.checkLicence)));
        Assert.Equal(new[] { state }, states.ToArray());
        // The directory is removed so that later tests can write the file.
        Directory.Delete(LicenceFile);
    }

    [Fact]
    public void LimitedVersionClosesWithDemo()
    {
        List<LicenceEventArgs.LicenceState> states = new List<LicenceEventArgs.LicenceState>();
        LicenceForm form = Open(null, states);
        form.checkLicence();
        // The limited-version button closes the form with demo.
        Helpers.Get<Button>(form, "buttonDemo").PerformClick();
        Assert.Equal(new[] { LicenceEventArgs.LicenceState.demo }, states.ToArray());
        Assert.True(form.IsDisposed);
    }

    [Theory]
    [InlineData("Licence\nKey 5\n", 0)]
    [InlineData("Licence Key\nKey abc\n", 1)]
    public void ABrokenLicenceFileGivesNoKey(string licence, int messages)
    {
        List<string> shown = null;
        LicenceForm form = null;
        // Open runs inside Answering because the message appears while the form is built.
        shown = Helpers.Answering(DialogResult.OK, () => form = Open(licence, new List<LicenceEventArgs.LicenceState>()));
        Assert.Equal(0L, Helpers.Get<long>(form, "numKeyLicence"));
        Assert.Equal(messages, shown.Count);
        form.Dispose();
    }
}
