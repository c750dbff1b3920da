/*
 * Decides whether the program runs licensed, rejected or in demo mode, and reports the verdict
 * through the licence_Close event. The constructor first probes write access to
 * config\licence.bkcfg, then derives a numeric machine code from the machine name and that file's
 * creation time, and last loads any stored key. checkLicence compares that key with a value
 * computed from the machine code; buttonOK_Click saves a typed key before calling it. Failed
 * attempts share one counter. Every close path clears close_by_cross before Close, so the Closed
 * handler reports licenceWrong only when the user closes the window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace B_Key
{
    /// <summary>
    /// License form.
    /// </summary>
    public partial class LicenceForm : Form
    {
        // Private variables.
        private long numKeyLicence = 0;
        /// <summary>
        /// compteurError counts failed attempts from both checkLicence and empty OK clicks.
        /// language is the index into every BabelText array; it stays 0 until languageChange sets
        /// it.
        /// </summary>
        private int compteurError = 0, language = 0;
        /// <summary>
        /// Stays true unless a button or a check closes the form itself. LicenceForm_Closed uses it
        /// to tell a programmatic close from the title-bar cross.
        /// </summary>
        private bool close_by_cross = true;
        private BabelText text;
        /// <summary>
        /// Set once in the constructor by an actual write test; getActivationCode and checkLicence
        /// branch on it.
        /// </summary>
        private bool isAdmin;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public LicenceForm()
        {
            // Draw form.
            InitializeComponent();
            // The steps below must stay in this order. isAdmin is read inside getActivationCode,
            // and the key is loaded last, so a file created by the probe holds "Key 0". An empty
            // activation code is shown as "0" so that getMacID and checkLicence can always parse
            // the box.
            Closed += new EventHandler(LicenceForm_Closed);

            // Load the texts from Babeltext.cs to local var.
            this.text = new BabelText();

            // If the user is not administrator we can't write in the Program Files.
            this.isAdmin = canWriteInProgramFiles();
            // Get the machine activation code.
            string actCode = getActivationCode();
            // Copy to the TextBox.
            if (actCode.Length == 0)
                this.idMachineTB.Text = "0";
            else
                this.idMachineTB.Text = Convert.ToInt64(actCode).ToString();
            // Open the licence file.
            this.numKeyLicence = openLicenceFile();
        }

        /// <summary>
        /// Gets the OS of the user (to send it to server).
        /// </summary>
        /// <returns> Returns a string with the OS of the user.</returns>
        private string getOS()
        {
            // Picks a name from Platform, then from Version.Minor for Win32Windows or from
            // Version.Major and Minor for Win32NT. Unmatched numbers are written into the text: NT
            // 6.2 gives "Windows Seven" because every minor other than 0 lands there, and major 10
            // gives the Indéterminé text.
            string os = "";
            // Get Version informations.
            OperatingSystem osInfo = System.Environment.OSVersion;
            switch (osInfo.Platform)
            {
                case PlatformID.Win32Windows:
                    // P&a les anciens OS, example: Windows 95.
                    switch (osInfo.Version.Minor)
                    {
                        case 0:
                            os = "Windows 95";
                            break;
                        case 10:
                            if (osInfo.Version.Revision.ToString() == "2222A")
                                os = "Windows 98 Deuxième Édition";
                            else
                                os = "Windows 98";
                            break;
                        case 90:
                            os = "Windows Me";
                            break;
                        default:
                            os = "Win32 Indéterminé, Version.Minor = " + osInfo.Version.Minor;
                            os += "\nVersion.Revision = " + osInfo.Version.Revision.ToString();
                            break;
                    }
                    break;
                case PlatformID.Win32NT:
                    switch (osInfo.Version.Major)
                    {
                        case 3:
                            os = "Windows NT 3.51";
                            break;
                        case 4:
                            os = "Windows NT 4.0";
                            break;
                        case 5:
                            if (osInfo.Version.Minor == 0)
                                os = "Windows 2000";
                            else
                                os = "Windows XP";
                            break;
                        case 6:
                            if (osInfo.Version.Minor == 0)
                                os = "Windows Vista";
                            else
                                os = "Windows Seven";
                            break;
                        default:
                            os = "Win32NT Indéterminé, Version.Major = " + osInfo.Version.Major;
                            os += "\n Version.Minor = " + osInfo.Version.Minor;
                            break;
                    }
                    break;
                default:
                    os = "Indéterminé, Platform = " + osInfo.Platform.ToString();
                    break;
            }

            return os;
        }

        /// <summary>
        /// Test if the app can write in Program Files.
        /// </summary>
        /// <returns> Returns true if the app can write in Program Files, false if not.</returns>
        private bool canWriteInProgramFiles()
        {
            StreamReader reader;
            StreamWriter writer;
            // Write access is proven by writing. A missing file is created through
            // saveLicenceFile; an existing one is read whole and written back unchanged. Failure
            // to open either stream returns false.
            string licenceFilePath = Path.Combine(Application.StartupPath, "config\\licence.bkcfg");
            
            if (!File.Exists(licenceFilePath))
            {
                // The licence file doesn't exist. Try to create it.
                if (!saveLicenceFile())
                    return false;
            }
            else
            {
                // The licence file exist. Try to read and write it.

                // Try to open (read).
                try
                {
                    reader = new StreamReader(licenceFilePath);
                }
                catch
                {
                    return false;
                }

                // Read the file.
                string data = reader.ReadToEnd();
                // Close reading.
                reader.Close();

                //Try to open (write).
                try
                {
                    // Opening the writer truncates the file, so the text read above is written
                    // back to keep the stored key.
                    writer = new StreamWriter(licenceFilePath);
                }
                catch
                {
                    return false;
                }


                // Write in the file.
                writer.Write(data);
                // Close writing.
                writer.Close();
            }

            return true;
        }

        /// <summary>
        /// Event if user click on the cross and not on a button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LicenceForm_Closed(object sender, EventArgs e)
        {
            // Only the cross leaves this true. The other paths clear it before Close so the
            // outcome is not reported twice.
            if (close_by_cross)
            {
                throwEventLicence(LicenceEventArgs.LicenceState.licenceWrong);
            }
        }

        /// <summary>
        /// Get the identfication number of the machine.
        /// </summary>
        /// <returns> Returns sting of the identification machine number.</returns>
        private string getActivationCode()
        {
            // Code activation variables.
            string macCode = System.Environment.MachineName, codeAct = "";
            // Sum of the character codes of the file's creation-time text. That text is formatted
            // with the current culture, so the same file can give a different sum under other
            // regional settings.
            long MachineAlienCreatOld = 0;
            // i serves both loops. The first concatenates the decimal character codes of at most
            // nine machine-name characters; for example "PC1" gives 80, 67 and 49, so "806749".
            int i;

            // Calcul of the first part of machine activation code.
            for (i = 0; i < macCode.Length && i < 9; i++)
                codeAct += ((short)macCode[i]).ToString();

            // Paths.
            string licenceFilePath = Path.Combine(Application.StartupPath, "config\\licence.bkcfg");

            // Create the licence file if he doesn't exist.
            if (!File.Exists(licenceFilePath) && this.isAdmin)
            {
                // canWriteInProgramFiles has normally created the file already; this retry runs
                // only when it is still missing and write access was found.
                if (!saveLicenceFile())
                    MessageBox.Show(this.text.cannotWrite[this.language] + "\"" + "licence.bkcfg" + "\".\n"
                                    , this.text.erreur[this.language], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Calcul of the second part of machine activation code with the creation time .bkcfg file.
            string time_txt = File.GetCreationTimeUtc(licenceFilePath).ToString();
            for (i = 0; i < time_txt.Length; i++)
                MachineAlienCreatOld += (short)time_txt[i];

            // With a non-zero sum, the code is the integer quotient plus the sum. For example,
            // codeAct 806749 with a sum of 1000 gives 806 + 1000 = 1806. Otherwise the raw
            // concatenation is returned.
            if (MachineAlienCreatOld != 0)
                return ((Convert.ToInt64(codeAct) / MachineAlienCreatOld) + MachineAlienCreatOld).ToString();
            else
                return codeAct;
        }

        /// <summary>
        /// Reads the licence key stored in the licence file.
        /// </summary>
        /// <returns> Returns the licence key, 0 if it can't be read.</returns>
        private long openLicenceFile()
        {
            StreamReader reader;
            string txt = "";
            long keyLicence = 0;
            // Expects the layout that saveLicenceFile writes: a first line exactly "Licence Key",
            // then a line containing "Key " followed by the number. A missing file, a wrong header
            // or no key line all yield 0.
            string licenceFilePath = Path.Combine(Application.StartupPath, "config\\licence.bkcfg");

            // Test if the config file already exist.
            if (!File.Exists(licenceFilePath))
                return 0;

            try
            {
                reader = new StreamReader(licenceFilePath);
            }
            catch
            {
                MessageBox.Show(this.text.cannotOpen[this.language] + "\"" + "licence.bkcfg" + "\".", this.text.erreur[this.language], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }

            // Test if the first line include Licence.
            if (reader.ReadLine() != "Licence Key")
            {
                reader.Close();
                return 0;
            }
            else
            {
                while (true)
                {
                    txt = reader.ReadLine();
                    if (txt == null)
                    {
                        reader.Close();
                        return 0;
                    }
                    else
                    {
                        if (txt.Contains("Key "))
                            break;
                    }

                }
            }

            // A key line with nothing after the space gives null here; Convert.ToInt64 turns null
            // into 0 rather than throwing.
            txt = getSecondString(txt);

            try
            {
                // Non-numeric or out-of-range text is reported and then treated as no key.
                keyLicence = Convert.ToInt64(txt);
            }
            catch
            {
                MessageBox.Show(this.text.clePasConvertible[this.language], this.text.erreur[this.language],
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                reader.Close();
                return 0;
            }

            reader.Close();
            return keyLicence;
        }

        /// <summary>
        /// Returns the second string of line, extract vith a space as separator.
        /// </summary>
        /// <param name="line"> Line in witch we make the extraction.</param>
        /// <returns> Second string, extracted. </returns>
        public string getSecondString(string line)
        {
            // Splitting on single spaces leaves an empty entry for each extra space. For example,
            // "Key   42" gives ["Key", "", "", "42"]; the loop skips the empties and returns "42".
            string[] splitWord = line.Split(new[] { ' ' });
            int i;

            // A line without any space has no second word.
            if (splitWord.Length < 2)
                return null;

            for (i = 1; i < splitWord.Length; i++)
            {
                if (splitWord[i] != "")
                    break;
            }

            // A line with only spaces after the first word, such as "Key ", also gives null.
            if (i >= splitWord.Length)
                return null;

            return splitWord[i];
        }

        /// <summary>
        /// Check if the activation code is ok.
        /// </summary>
        public void checkLicence()
        {
            // The expected key is the machine code divided by 3 (integer division), minus
            // 5544332211, made positive. For example, 1806 gives 602 - 5544332211 = -5544331609,
            // so 5544331609 is accepted.
            long keyCode;

            // Begin of checking.
            keyCode = Convert.ToInt64(this.idMachineTB.Text) / 3 - 5544332211;
            // Test to made fomule positive.
            if (keyCode < 0)
                keyCode *= -1;

            // Test for bad activation code.
            if (keyCode == this.numKeyLicence)
            {
                // Raises an event for restoring main window.
                throwEventLicence(LicenceEventArgs.LicenceState.licenceOK);
                // Close window !
                close_by_cross = false;
                // close_by_cross is cleared first so the Closed handler does not add a
                // licenceWrong after licenceOK.
                Close();
            }
            else
            {

                // With write access, the form is shown again for another attempt. Without it, the
                // user answers a Yes/No question: No reports licenceWrong, Yes reports demo, and
                // both close the form.
                if (this.isAdmin) // There is no issues with the age if there are no UAC.
                { this.Show(); }
                else // There is issues with the age (UAC).
                {
                    DialogResult result1 = MessageBox.Show(this.text.noAdmin[this.language],
                        this.text.licenceBKey[this.language],
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        // Raises an event for restoring main window.
                        throwEventLicence(LicenceEventArgs.LicenceState.licenceWrong);
                        // Close window !
                        close_by_cross = false;
                        Close();
                    }
                    else
                    {
                        throwEventLicence(LicenceEventArgs.LicenceState.demo);
                        // Close window !
                        close_by_cross = false;
                        Close();
                    }
                }

                // Compteur Essaie if wrong code.
                if( ++compteurError > 1)
                {
                    // The counter advances even after the non-admin branch has closed the form.
                    // From the second failure on, each mismatch shows the wrong-key message.
                    MessageBox.Show(this.text.cleFausse[this.language], this.text.erreur[this.language],
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The fourth failure, counting empty OK clicks too, ends with licenceWrong.
                if (compteurError > 3)
                {
                    // Raises an event for restoring main window.
                    throwEventLicence(LicenceEventArgs.LicenceState.licenceWrong);
                    // Close window !
                    close_by_cross = false;
                    Close();
                }
            }
        }

        /// <summary>
        /// Save the licence file with the new key licence in there ("licence.bkcfg").
        /// </summary>
        /// <returns> Return true if the licence file has been succesfully written, false if not.</returns>
        private bool saveLicenceFile()
        {
            // Overwrites the whole file with the two lines that openLicenceFile reads back,
            // holding the current numKeyLicence. A missing config folder or denied access makes
            // the writer constructor throw, which returns false.
            StreamWriter writter;
            string licenceFilePath = Path.Combine(Application.StartupPath, "config\\licence.bkcfg");

            try
            {
                writter = new StreamWriter(licenceFilePath);
            }
            catch
            {
                return false;
            }
            
            writter.WriteLine("Licence Key");
            writter.WriteLine("Key " + this.numKeyLicence);
            writter.Close();

            return true;
        }

        /// <summary>
        /// Event for validate the licence.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // TextChanged already empties text that Convert.ToInt64 rejects, so a non-empty box
            // parses here.
            if (textBoxKey.Text != "")
            {
                // The key is saved before checkLicence so openLicenceFile finds it on the next
                // start. A failed save still lets this session be checked.
                this.numKeyLicence = Convert.ToInt64(textBoxKey.Text);
                // For licence save licence key.
                if (!saveLicenceFile())
                    MessageBox.Show(this.text.cannotWrite[this.language] + "\"" + "licence.bkcfg" + "\".\n", this.text.erreur[this.language],
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                // For licence check.
                checkLicence();
            }
            else
            {
                // Compteur Essaies if wrong code.
                if (++this.compteurError > 1)
                {
                    // An empty entry counts as a failed attempt, with the same thresholds as
                    // checkLicence.
                    MessageBox.Show(this.text.cleFausse[this.language], this.text.erreur[this.language],
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // After four failures the form closes with licenceWrong. On every path the box is
                // then cleared; the TextChanged this raises sees empty text and skips its check.
                if (this.compteurError > 3)
                {
                    // Raises an event for restoring main window.
                    throwEventLicence(LicenceEventArgs.LicenceState.licenceWrong);
                    // Close window !
                    close_by_cross = false;
                    Close();
                }
            }

            // Clear textBox.
            textBoxKey.Clear();
        }

        /// <summary>
        /// Event for validate the demo version.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDemo_Click(object sender, EventArgs e)
        {
            // Raises an event licence demo.
            throwEventLicence(LicenceEventArgs.LicenceState.demo);
            // Close window !
            close_by_cross = false;
            Close();
        }

        /// <summary>
        /// Check what user write in textBoxKey.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxKey_TextChanged(object sender, EventArgs e)
        {
            // Test if textBoxKey is empty.
            if (textBoxKey.Text != "")
            {
                try
                {
                    // The parse only tests the text. Letters, inner spaces or values beyond the
                    // Int64 range land in the catch, which warns and empties the box.
                    long test = Convert.ToInt64(textBoxKey.Text);
                }
                catch
                {
                    MessageBox.Show(this.text.cleQueChiffres[this.language], this.text.erreur[this.language],
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBoxKey.Clear();
                }
            }
        }

        /// <summary>
        /// Returns the identification code with the @Mac.
        /// </summary>
        /// <returns></returns>
        public long getMacID()
        {
            // The constructor fills the box with a parsed Int64 or "0", so this value matches the
            // machine code checkLicence uses.
            return Convert.ToInt64(idMachineTB.Text);
        }

        /// <summary>
        /// Raises licence_Close synchronously to every subscriber; with none attached, the outcome
        /// goes nowhere.
        /// </summary>
        private void throwEventLicence(LicenceEventArgs.LicenceState arg)
        {
            // Declare an EventArgs-derived object
            LicenceEventArgs e = new LicenceEventArgs(arg);
            // Check if there are event handler.
            if (this.licence_Close != null)
            {
                // Send the event
                this.licence_Close(this, e);
            }
        }

        /// <summary>
        /// Raised with licenceOK, licenceWrong or demo; the sender is this form.
        /// </summary>
        public event EventHandler<LicenceEventArgs> licence_Close;

        public void languageChange(int newLanguage)
        {
            // This index later selects every message-box text too, so it must be valid for all
            // BabelText arrays used here.
            this.language = newLanguage;
            // Description
            this.MessageRTB.Text = this.text.cleExistePas[this.language];
            // ID machine
            this.labelIDmachine.Text = this.text.idCode[this.language];
            // Key licence
            this.labelKey.Text = this.text.cleActivation[this.language];
            // Button OK
            this.buttonOK.Text = this.text.activer[this.language];
            // Button Demo
            this.buttonDemo.Text = this.text.versionLimitee[this.language];
            // Title
            this.Text = this.text.licenceBKey[this.language];
        }
    }
}
