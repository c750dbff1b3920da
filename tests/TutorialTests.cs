/*
 * Tests the tutorial window. It reads Bkey.bkcfg from the user config folder to pick its language
 * and toggle key, and reads the active keyboard layout to pick its text and picture. Each test
 * writes or omits that file and shows the window so its Load runs. It then checks control texts,
 * the picture and the message boxes through Helpers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TutorialBKeyApp;
using Xunit;

public class TutorialTests
{
    static readonly string ConfigFile = Path.Combine(Helpers.UserConfig, "Bkey.bkcfg");

    /// <summary>Shows the tutorial (its Load runs) with the given config file, or none.</summary>
    static TutorialBKey Open(string config)
    {
        Helpers.ResetUserConfig();
        if (config != null)
            File.WriteAllText(ConfigFile, config);
        TutorialBKey tutorial = new TutorialBKey();
        tutorial.Show();
        return tutorial;
    }

    static string Text(TutorialBKey t, string control)
    {
        return Helpers.Get<Control>(t, control).Text;
    }

    [Fact]
    public void OpensInTheLanguageAndWithTheToggleKeyOfTheConfig()
    {
        // Langue 2 gives the English texts and BKey 3 the F12 toggle.
        TutorialBKey t = Open("BKey Config\nLangue 2\nClavier 1\nBKey 3\n");
        Assert.Equal("B-Key Tutorial", t.Text);
        Assert.StartsWith("On the image above the small letters keys", Text(t, "rtbxCorps3"));
        Assert.Contains("(F12).", Text(t, "rtbxCorps3"));
        Assert.Equal("Quit", Text(t, "buttonClose"));
        t.Close();
    }

    /// <summary>
    /// Reading stops at the first fault: a missing or non-numeric Langue, or Langue 4, leaves
    /// French with the Space toggle, while a bad BKey after a good Langue keeps that language;
    /// without a file both defaults hold.
    /// </summary>
    [Theory]
    [InlineData(null, "Didacticiel de B-Key", "(Espace)")]
    [InlineData("BKey Config\nClavier 1\nBKey 2\n", "Didacticiel de B-Key", "(Espace)")]
    [InlineData("BKey Config\nLangue x\nClavier 1\nBKey 2\n", "Didacticiel de B-Key", "(Espace)")]
    [InlineData("BKey Config\nLangue 4\nClavier 1\nBKey 2\n", "Didacticiel de B-Key", "(Espace)")]
    [InlineData("BKey Config\nLangue 1\nClavier 1\nBKey x\n", "B-Key Lehrprogramm", "(Zwischenraum)")]
    [InlineData("BKey Config\nLangue 3\nClavier 1\nBKey 1\n", "Istruzione di B-Key", "(Clic destro)")]
    public void KeepsWhatWasReadBeforeAFaultElseFrenchAndSpace(string config, string title, string toggle)
    {
        TutorialBKey t = Open(config);
        Assert.Equal(title, t.Text);
        Assert.Contains(toggle, Text(t, "rtbxCorps3"));
        t.Close();
    }

    [Theory]
    [InlineData(0x100C100C, "français (Suisse)", "layout_francais_SUISSE_")]
    [InlineData(0x040C040C, "français (France)", "layout_francais_France_")]
    [InlineData(0x08070807, "allemand (Suisse)", "layout_allemand_SUISSE_")]
    [InlineData(0x04070407, "allemand (Allemagne)", "layout_allemand_Allemagne_")]
    [InlineData(0x04090409, "anglais (Etats-Unis)", "layout_Anglais_Etats_Unis_")]
    [InlineData(0x04100410, "italien (Italie)", "layout_italien_ITALIE_")]
    [InlineData(0x100C0810, "italien (Suisse)", "layout_francais_SUISSE_")]
    [InlineData(0x04130413, "anglais (Etats-Unis)", "layout_Anglais_Etats_Unis_")]
    public void ShowsTheTextAndPictureOfTheCurrentLayout(int layout, string name, string picture)
    {
        // The layout is switched before Open so Load reads it; the last two rows are layouts that
        // take the text or picture of another layout.
        Helpers.ActivateKeyboardLayout((IntPtr)layout, 0);
        TutorialBKey t = Open(null);
        Helpers.ActivateKeyboardLayout((IntPtr)0x04090409, 0);
        Assert.StartsWith("Votre clavier est actuellement configuré en " + name + ".", Text(t, "rtbxCorps1"));
        // The resource is a non-public static property of the generated Resources class, so it is
        // read by reflection; sizes are compared, not the Image objects.
        Image expected = (Image)typeof(TutorialBKeyApp.Properties.Resources).GetProperty(picture, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        Assert.Equal(expected.Size, Helpers.Get<PictureBox>(t, "pictureBox1").Image.Size);
        t.Close();
    }

    [Fact]
    public void TestBoxesTakeTyping()
    {
        TutorialBKey t = Open(null);
        foreach (string name in new[] { "tbxTest1", "tbxTest2" })
        {
            TextBox box = Helpers.Get<TextBox>(t, name);
            foreach (char c in "abc")
                Helpers.Call(box, "WndProc", Message.Create(box.Handle, 0x102, (IntPtr)c, IntPtr.Zero));
            Assert.Equal("abc", box.Text);
        }
        t.Close();
    }

    [Fact]
    public void ManualLinkOpensThePdfOfTheLanguageOrShowsTheError()
    {
        TutorialBKey t = Open("BKey Config\nLangue 1\nClavier 1\nBKey 0\n");
        LinkLabel link = Helpers.Get<LinkLabel>(t, "linkLabelManuel");
        // Calls the link handler directly with the first link's arguments.
        Action click = () => Helpers.Call(t, "linkLabelManuel_LinkClicked", link, new LinkLabelLinkClickedEventArgs(link.Links[0]));
        // Langue 1 makes the link open the German manual.
        string pdf = Path.Combine(Application.StartupPath, "manual", "manuell_deutsch.pdf");
        byte[] manual = File.ReadAllBytes(pdf);
        try
        {
            // started() gives the path that was opened once the click has run.
            Func<string> started = Helpers.Recorder(pdf);
            Assert.Empty(Helpers.Answering(DialogResult.OK, click));
            Assert.Equal(pdf, started());
            File.Delete(pdf);
            // With the file deleted, the click shows one error box instead.
            Assert.StartsWith("Erreur: Impossible d'ouvrir le fichier d'aide : ", Assert.Single(Helpers.Answering(DialogResult.OK, click)));
        }
        finally
        {
            // The manual's bytes are written back even when an assertion fails, so later runs find
            // the file.
            File.WriteAllBytes(pdf, manual);
        }
        t.Close();
    }

    [Fact]
    public void QuitClosesTheWindow()
    {
        TutorialBKey t = Open(null);
        Helpers.Get<Button>(t, "buttonClose").PerformClick();
        // Quit closes the form, and a form shown modeless is disposed when it closes.
        Assert.True(t.IsDisposed);
    }
}
