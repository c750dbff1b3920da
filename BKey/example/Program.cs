/*
 * Runs B-Key's windows one after another from the command-line arguments. The licence check comes
 * first, then the prediction window, the keyboard layout dialog, the abbreviation dialog and, when
 * a third argument is given, an update check. The number in args[0] goes to every window. If the
 * licence closes in the wrong state, the program ends before anything else opens.
 */
using System;
using System.IO;
using System.Windows.Forms;
using B_Key;
using SQLite.Formulaires;

namespace Example
{
    /// <summary>
    /// Plays the part of B-Key's main window: Example.exe language(0..3) text [update url].
    /// A text ending with a space asks for the words that follow it, else for the words it begins.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            int language = Convert.ToInt32(args[0]);
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "config"));
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "B-Key", "config"));

            // Stays licenceWrong unless licence_Close reports another state, so a licence window
            // that closes without raising that event stops the run here.
            LicenceEventArgs.LicenceState state = LicenceEventArgs.LicenceState.licenceWrong;
            LicenceForm licence = new LicenceForm();
            licence.languageChange(language);
            licence.licence_Close += delegate (object sender, LicenceEventArgs e) { state = e.State; };
            licence.checkLicence();
            if (licence.Visible)
                Application.Run(licence);
            if (state == LicenceEventArgs.LicenceState.licenceWrong)
                return;

            PredictionForm prediction = new PredictionForm();
            // With "bonne " the trimmed word asks for up to 5 following words; with "bon" it asks
            // for up to 5 words beginning with it, once the text has at least 2 characters.
            if (args[1].EndsWith(" "))
                prediction.loadRelations(language, 5, args[1].Trim());
            else
                prediction.loadPropositions(language, 2, 5, args[1]);
            prediction.Show();

            JALTANIX.BKEY.ClavierConfig clavier = new JALTANIX.BKEY.ClavierConfig();
            clavier.languageChange(language);
            clavier.ShowDialog();

            AbreviationForm abreviation = new AbreviationForm();
            abreviation.languageChange(language);
            abreviation.ShowDialog();

            // The installed version "1.0" is compared with the version text read from the given
            // url.
            if (args.Length > 2)
                new update(args[2], "version.txt", "setup.exe", "B-Key").control("1.0", update.updateType.manual, (update.langue)language);
        }
    }
}
