/*
 * Loads, edits, creates and deletes keyboard remapping configurations kept as .klcfg text files,
 * in a fixed-size window that stays on top. The constructor parses the standard files in the
 * program's config folder, then the user's files under B-Key\config in the personal folder, into
 * klconfig, and counts the good ones in nbKLconfig; the slot just past them holds a new config
 * while it is pending. Picking a name in the combo box shows that config's key mapping in the
 * grid, and a key pressed in the grid's second column rewrites one mapping and flags the config as
 * modified. Edits, new configs and deletions stay in memory until Save writes or deletes files,
 * while Cancel reloads changed configs and restores queued deletions. Both buttons hide the form
 * and raise clavier_config_hide.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using B_Key;

namespace JALTANIX.BKEY
{
    /// <summary>
    /// Holds every loaded config in klconfig, along with the editing state around it. selectedKL,
    /// nbKLconfig and fileToDelete are shared by all the handlers below, so a handler that changes
    /// one of them must keep the others consistent.
    /// </summary>
    public class ClavierConfig : Form
    {
        // Event to be thrown at the main form that will react by deleting the
        // clavierConfig form
        public event EventHandler clavier_config_hide;

        // Type of the struct containing the whole information of the
        // keyboard configurations
        public struct KLconfig
        {
            /// <summary>
            /// Also serves as the file name without .klcfg and as the combo box text; null marks a
            /// slot as unused, which the slot at nbKLconfig relies on.
            /// </summary>
            public string name; // name of the keyboard configuration

            // keyboard layout identifier -
            // The two LSB are the language group and the following six
            // bits are the variant of the keyboard
            public int value;

            // Mapping between two keyboard
            // tblBKey's index is the scan code 
            // of the actual keyboard layout and 
            // the value, the scan code of the
            // target keyboard layout
            public Keys[] tblBKey;
            /// <summary>
            /// Source keys in file order, one grid row each; row i edits the tblBKey entry at
            /// tblBKey2[i]'s key code. Example: tblBKey2[0] = Keys.A and tblBKey[65] = Keys.Q give
            /// a first row A, Q.
            /// </summary>
            public Keys[] tblBKey2;

            /// <summary>
            /// Keys listed in the Modified Key section, in file order; each one's key code indexes
            /// newModKey, the same pairing as tblBKey2 with tblBKey.
            /// </summary>
            public Keys[] modKey;
            /// <summary>
            /// 256 entries indexed by key code; only the entries named in modKey are written back
            /// on save.
            /// </summary>
            public Keys[] newModKey;
            /// <summary>
            /// Display text indexed by key code, null where a key has none; the grid prefers it
            /// over the Keys name. Only the first character survives a save, because it is written
            /// as a single character code.
            /// </summary>
            public string[] Oem;
            /// <summary>
            /// Handle from LoadKeyboardLayout, built during load from the hex digits of value that
            /// lie above its lowest four.
            /// </summary>
            public IntPtr keyboardLayout;
            /// <summary>
            /// Set by grid edits; Save writes only flagged configs and Cancel reloads only flagged
            /// ones.
            /// </summary>
            public bool modified;   // Tells whether there is modifications to save
            /// <summary>
            /// Read from the file. Configs with this set get no combo box entry and are the only
            /// ones getActualKeyboard can match.
            /// </summary>
            public bool standard_keyboard;

            /// <summary>
            /// Maps a key code to a text token for the Normal Key section; it is loaded and saved
            /// as is and never shown in the grid. A value must be one token with no spaces, and an
            /// empty one makes the load fail.
            /// </summary>
            public Dictionary<int, string> tabNormals;
            /// <summary>
            /// Same format and rules as tabNormals, for the Shift Key section.
            /// </summary>
            public Dictionary<int, string> tabShift;
            /// <summary>
            /// Same format for the AltGr Key section, except that an empty value is loaded as an
            /// empty string and does not fail the load.
            /// </summary>
            public Dictionary<int, string> tabAltGr;
        }

        // Maximum number of keyboards configurations
        private const int maxKL = 15;


        // Dll importation
        [DllImport("user32.dll", SetLastError = false, CharSet = CharSet.Auto,
            ExactSpelling = true)]
        public static extern IntPtr GetKeyboardLayout(int dwLayout);
        /// <summary>
        /// Returns the identifier of the thread owning a window; passing a zero process pointer
        /// asks for the thread id only.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);
        [DllImport("user32.dll", CharSet = CharSet.Auto,
             ExactSpelling = true)]
        public static extern IntPtr GetForegroundWindow();
        /// <summary>
        /// Switches the input layout of the calling thread; called with flags 0 when the form gains
        /// or loses activation.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto,
             ExactSpelling = true)]
        public static extern IntPtr ActivateKeyboardLayout(IntPtr hkl,
            int uFlags);
        /// <summary>
        /// Loads a layout from an eight-hex-digit identifier string and returns its handle; every
        /// call here passes flags 0.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr LoadKeyboardLayout(string pwszKLID,
            uint Flags);


        // tables containing the keyboard configurations
        public KLconfig[] klconfig = new KLconfig[maxKL];

        // Number of keyboard configurations
        public int nbKLconfig;

        // Convertion array from an hashCode which is an int to the
        // corresponding Key in the Keys type
        private Keys[] intToKey = new Keys[256];

        /**** Keyboard Layout List ****/
        public IntPtr keyboardActiv;
        public IntPtr kl_fr_CH;
        /// <summary>
        /// Handle activated whenever the form loses activation.
        /// </summary>
        public IntPtr kl_en_US;

        /**** Communication with the main form ****/
        private int selectedKL;


        /// <summary>
        /// Supplies the per-language strings; every array in it is indexed by language.
        /// </summary>
        private BabelText text = new BabelText(); // Bindings to the text file
        /// <summary>
        /// Index into BabelText's arrays; stays 0 until languageChange is called.
        /// </summary>
        private int language;

        // files containing keyboards configurations to delete during the sheet
        private string[] fileToDelete = new string[maxKL + 1];


        // Constructor
        public ClavierConfig()
        {
            // Must run before any loading, because loadClavierconfig appends names to
            // KLNamecomboBox, which is created here.
            InitializeComponent();
            // Each showing of the form starts with an empty name and an empty grid.
            Shown += new EventHandler(this.ClavierConfig_Shown);

            // Initialization of the key conversion table
            initializeIntToKey();
            
            // Loading of the standard keyboard configurations
            String directoryPath = Path.Combine(Application.StartupPath, "config");

            // Standard configs are read first, so they take the lowest slots. intToKey has already
            // been filled, which the parser needs to turn key codes into Keys values.
            string[] filePaths = Directory.GetFiles(directoryPath, "*.klcfg");
            int i;
            int j = 0;
            // i counts files tried and j counts failed loads, so i - j is the next free slot and a
            // failed file's slot is reused; the loop stops once all 15 slots are filled. Example:
            // three files with the second malformed load into slots 0, 1, 1, ending with
            // nbKLconfig = 2.
            for (i = 0; ((i < filePaths.Length) && (i - j < klconfig.Length)); i++)
            {
                if (!loadClavierconfig(filePaths[i], i - j))
                {
                    // A failed load may already have set the name, so it is cleared to mark the
                    // slot unused again.
                    klconfig[i - j].name = null;
                    j++;
                }
            }
            nbKLconfig = i - j;


            // Loading of the user configurations
            directoryPath = System.IO.Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.Personal), Path.Combine("B-Key", "config"));

            // User configs fill the slots after the standard ones.
            filePaths = Directory.GetFiles(directoryPath, "*.klcfg");
            i = 0;
            j = 0;
            // Same counting as above, offset by nbKLconfig and limited to the slots still free.
            for (; ((i < filePaths.Length) && (i - j < klconfig.Length - nbKLconfig));
                i++)
            {
                if (!loadClavierconfig(filePaths[i], nbKLconfig + i -j))
                {
                    klconfig[nbKLconfig + i - j].name = null;
                    j++;
                }
            }
            nbKLconfig = nbKLconfig + i - j;

            // if the number of keyboard layout configuration reach the limit
            // the user can't write the name of the new KL
            if (nbKLconfig == maxKL)
            {
                // A full array leaves no slot for a new config, so the box becomes pick-only and
                // no new name can be typed; deleteButton_Click switches it back.
                KLNamecomboBox.DropDownStyle =
                    System.Windows.Forms.ComboBoxStyle.DropDownList;
            }

            /**** Keyboard Layout List ****/
            this.kl_fr_CH = LoadKeyboardLayout("0000100C", 0);
            // kl_en_US is the handle that clavierConfig_Deactivate activates.
            this.kl_en_US = LoadKeyboardLayout("00000409", 0);
        }

        // Event when the Form is showed
        private void ClavierConfig_Shown(object sender, EventArgs e)
        {
            // Clearing the grid as well keeps it from showing a mapping for a config the box no
            // longer names.
            KLNamecomboBox.Text = "";
            dataGridView1.Rows.Clear();
        }

        // Cancel Button
        private void AnnulerButton_Click(object sender, EventArgs e)
        {
            this.Hide();

            // cancel modifications
            for (int i = 0; i < nbKLconfig; i++)
            {
                // A changed config is read back from its file, which drops its edits, and the
                // second copy of its name that the load adds to the combo box is removed.
                String path = Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.Personal), @"B-Key\config") + "\\" + klconfig[i].name + ".klcfg";
                if (klconfig[i].modified && File.Exists(path) && loadClavierconfig(path, i))
                {
                    KLNamecomboBox.Items.RemoveAt(KLNamecomboBox.Items.Count - 1);
                }
                // Cleared for every config, so the next Save writes only what is edited after this
                // point.
                klconfig[i].modified = false;
            }

            // Dropping the name of the slot past the loaded configs discards any pending new
            // config and marks that slot unused again.
            if (nbKLconfig < maxKL)
                klconfig[nbKLconfig].name = null;

            // Queued files still exist, since deletion only happens on Save. Each one is read back
            // into the next slot after the kept configs and counted, so restored configs end up at
            // the end of the array and of the combo box rather than at their old places.
            for (int i = 0; fileToDelete[i] != null; i++)
            {
                loadClavierconfig(fileToDelete[i], nbKLconfig);
                fileToDelete[i] = null;
                nbKLconfig++;
            }
            // Restoring deletions can fill the array again, so the box may have to go back to
            // pick-only.
            if (nbKLconfig == maxKL)
            {
                KLNamecomboBox.DropDownStyle =
                    System.Windows.Forms.ComboBoxStyle.DropDownList;
            }


            /*** To tell to the main form that this form is closed ***/
            EventHandler handler = clavier_config_hide;

            // The delegate is copied to a local first, so the null check and the call use the same
            // value.
            if (handler != null)
            {
                handler(this, e);
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which sets selectedKL and refills
            // the grid. A config still selected is shown as read back.
            if (KLNamecomboBox.SelectedIndex < 0
                && (KLNamecomboBox.Items.Count > 0))
            {
                KLNamecomboBox.SelectedIndex = 0;
            }
            else if (KLNamecomboBox.SelectedIndex >= 0)
            {
                actualizeDataGrid();
            }
        }

        // Save Button
        private void saveButton_Click(object sender, EventArgs e)
        {
            this.Hide();

            // Save the modifications saved in the config structure
            for (int i = 0; i < nbKLconfig; i++)
            {
                if (klconfig[i].modified)
                {
                    // A config that could not be written stays modified.
                    klconfig[i].modified = !saveClavierConfig(klconfig[i]);
                }
            }

            // Save the new keyboard config

            if ((nbKLconfig < maxKL) && (klconfig[nbKLconfig].name != null)
                && saveClavierConfig(klconfig[nbKLconfig]))
            {
                // A pending new config is written only if the scratch slot was given a name. Once
                // written, its name joins the combo box, and nbKLconfig grows so the slot stops
                // being scratch; one that could not be written stays pending.
                this.KLNamecomboBox.Items.AddRange(
                                new object[] { klconfig[nbKLconfig].name });
                nbKLconfig++;

                // Saving the pending config may use the last slot, which leaves no room to type
                // another new name.
                if (nbKLconfig == maxKL)
                {
                    KLNamecomboBox.DropDownStyle =
                        System.Windows.Forms.ComboBoxStyle.DropDownList;
                }
            }

            // delete sheet keyboard configurations
            for (int i = 0; fileToDelete[i] != null; i++)
            {
                // Files queued by deleteButton_Click are removed only now, after the writes above.
                // The queue is then emptied for the next use of the form.
                File.Delete(fileToDelete[i]);
                fileToDelete[i] = null;
            }

            /*** To tell to the main form that this form is closed ***/
            EventHandler handler = clavier_config_hide;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        // Saves keyboard configuration with a certain format
        public bool saveClavierConfig(KLconfig config)
        {
            int i = 0;


            // Opens the file and goes through a catch if an exception is thrown
            String path = Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.Personal), @"B-Key\config");

            // The config name is also the file name, in the user's B-Key\config folder, and an
            // existing file with that name is replaced. If the file cannot be opened, nothing is
            // written, a message says so and false is returned.
            path = path + "\\" + config.name + ".klcfg";

            StreamWriter writer;
            try
            {
                writer = new StreamWriter(path);
            }
            catch
            {
                MessageBox.Show(text.cannotWrite[language] + "\"" + config.name + ".klcfg\".",
                    text.erreur[language], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // loadClavierconfig checks for this exact header on the first line and rejects a file
            // that starts with anything else.
            writer.WriteLine("Keyboard Layout Config");
            writer.WriteLine("");

            // Name of the keyboard
            path = "name " + config.name;
            writer.WriteLine(path);

            // Value of the keyboard
            path = Convert.ToString(config.value, 16);
            // The value is written in lowercase hex, padded to at least four digits and prefixed
            // with 0x. Example: 0x100C100C is written as value 0x100c100c, and 0x409 as value
            // 0x0409.
            while (path.Length < 4)
                path = "0" + path;
            path = "value 0x" + path;
            writer.WriteLine(path);

            // Written as 1 or 0; the loader treats any nonzero hex number as true.
            if (config.standard_keyboard)
            {
                writer.WriteLine("standard_keyboard 1");
            }
            else
            {
                writer.WriteLine("standard_keyboard 0");
            }

            writer.WriteLine("");

            /*** BKey ***/
            writer.WriteLine("BKey config");
            // The size line gives how many pair lines follow, and the loader reads exactly that
            // many.
            path = "size " + config.tblBKey2.Length;
            writer.WriteLine(path);
            for (i = 0; i < config.tblBKey2.Length; i++)
            {
                // GetHashCode of a Keys value is its integer code, so each line pairs a source key
                // code with the code it maps to. A // note with both names follows, which the
                // loader ignores. Example: Keys.A mapped to Keys.Q is written as 65 81 //A->Q.
                int hash = config.tblBKey2[i].GetHashCode();
                path = hash + " " +
                    config.tblBKey[hash].GetHashCode() +
                    " //"+config.tblBKey2[i].ToString() + 
                    "->" + config.tblBKey[hash].ToString();
                writer.WriteLine(path);
            }

            writer.WriteLine("");

            /*** Modified Key ***/
            writer.WriteLine("Modified Key");
            path = "size " + config.modKey.Length;
            writer.WriteLine(path);
            for (i = 0; i < config.modKey.Length; i++)
            {
                // Same line format as the BKey section, for modKey and newModKey.
                int hash = config.modKey[i].GetHashCode();
                path = hash + " " +
                    config.newModKey[hash].GetHashCode() + " //"
                    + config.modKey[i].ToString() + "->" +
                    config.newModKey[hash].ToString();
                writer.WriteLine(path);
            }

            writer.WriteLine("");

            /*** Oem Key ***/
            writer.WriteLine("Oem Key");
            /* length */
            i = 0;
            // The Oem table is sparse, so its non-null entries are counted first, because the size
            // line has to come before the entries.
            for (int j = 0; j < config.Oem.Length; j++)
            {
                if (config.Oem[j] != null)
                {
                    i++;
                }
            }
            path = "size " + i;
            writer.WriteLine(path);
            for (i = 0; i < config.Oem.Length; i++)
            {
                if (config.Oem[i] != null)
                {
                    // Each line holds the key code and the character code of the text's first
                    // character. Example: Oem[186] = ";" is written as 186 59 //OemSemicolon ;.
                    path = i + " " + (int)config.Oem[i][0] + " //"
                        + intToKey[i] + " " + config.Oem[i];
                    writer.WriteLine(path);
                }
            }

            writer.WriteLine("");

            /*** Normal Key ***/
            writer.WriteLine("Normal Key");
            path = "size " + config.tabNormals.Count;
            writer.WriteLine(path);
            // Each entry is written as key, space, value. The loader keeps only the first token
            // after the key, so a value must be a single word.
            foreach (KeyValuePair<int,string> c in config.tabNormals)
            {
                path = c.Key + " " + c.Value;
                writer.WriteLine(path);
            }

            writer.WriteLine("");

            /*** Shift Key ***/
            writer.WriteLine("Shift Key");
            path = "size " + config.tabShift.Count;
            writer.WriteLine(path);
            foreach (KeyValuePair<int, string> c in config.tabShift)
            {
                path = c.Key + " " + c.Value;
                writer.WriteLine(path);
            }

            writer.WriteLine("");

            /*** AltGr Key ***/
            writer.WriteLine("AltGr Key");
            path = "size " + config.tabAltGr.Count;
            writer.WriteLine(path);
            // An AltGr entry with an empty value is written as the key followed by a bare space,
            // which the loader reads back as an empty string.
            foreach (KeyValuePair<int, string> c in config.tabAltGr)
            {
                path = c.Key + " " + c.Value;
                writer.WriteLine(path);
            }

            // The loader stops after the AltGr section and never looks for this end line.
            writer.WriteLine("end");
            writer.Close();

            return true;
        }

        // Loads a keyboard configuration from a file
        // nbKL is the number of the keyboard layout associated
        public bool loadClavierconfig(string fileName, int nbKL)
        {
            // intialization
            StreamReader file = new StreamReader(fileName);

            // New tables are created for the slot before parsing begins. If a later step fails,
            // the slot is left holding these tables and whatever fields were already read; the
            // constructor then resets the name to mark the slot unused.
            klconfig[nbKL].tblBKey = new Keys[256];
            klconfig[nbKL].newModKey = new Keys[256];
            klconfig[nbKL].Oem = new string[256];
            klconfig[nbKL].tabNormals = new Dictionary<int, string>();
            klconfig[nbKL].tabShift = new Dictionary<int, string>();
            klconfig[nbKL].tabAltGr = new Dictionary<int, string>();

            string line;
            string token;
            string[] tokenStr;
            int size;
            int a;
            int b;

            // check the keyboard layout file header
            if (file.ReadLine() != "Keyboard Layout Config")
            {
                file.Close();
                return false;
            }

            //*** Name of the keyboard ***/
            do
            {
                // Each section is found by skipping lines until one contains its marker, so blank
                // and unknown lines are passed over; reaching the end of the file first fails the
                // load.
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("name "));

            // Only the first token after the label is kept, so a name stops at its first space.
            token = getSecondString(line);
            if (token == null)
            {
                file.Close();
                return false;
            }
            klconfig[nbKL].name = token;

            /*** Value of the name ***/
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("value "));

            token = getSecondString(line);
            if (token == null)
            {
                file.Close();
                return false;
            }
            try
            {
                // Convert.ToInt32 with base 16 accepts the 0x prefix that the writer adds.
                klconfig[nbKL].value = Convert.ToInt32(token, 16);
            }
            catch
            {
                file.Close();
                return false;
            }

            // The identifier passed to LoadKeyboardLayout is built from the digits above the
            // lowest four. Example: 0x100c100c loses its last four characters to give 0x100c, then
            // its prefix to give 100c, and 0000100c is loaded.
            token = token.Remove(token.Length - 4);
            token = token.Remove(0, 2);
            while (token.Length < 4)
                token = "0" + token;
            klconfig[nbKL].keyboardLayout = LoadKeyboardLayout("0000" + token, 0);
            /*** standard keyboard ***/
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("standard_keyboard "));

            token = getSecondString(line);
            if (token == null)
            {
                file.Close();
                return false;
            }
            try
            {
                // Parsed as hex: 0 means false, and 1 or any other nonzero number means true.
                a = Convert.ToInt32(token, 16);
            }
            catch
            {
                file.Close();
                return false;
            }


            if (a == 0)
            {
                klconfig[nbKL].standard_keyboard = false;
            }
            else
            {
                klconfig[nbKL].standard_keyboard = true;
            }

            /*** BKey ***/
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("BKey config"));
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("size "));

            token = getSecondString(line);
            if (token == null)
            {
                file.Close();
                return false;
            }
            try
            {
                size = Convert.ToInt32(token);
            }
            catch
            {
                file.Close();
                return false;
            }
            // tblBKey2 is sized by the size line, while tblBKey keeps its 256 entries indexed by
            // key code.
            klconfig[nbKL].tblBKey2 = new Keys[size];
            for (int i = 0; i < size; i++)
            {
                // In each pair line, the first token is the source key code and the next non-empty
                // token is the target code. A code with no intToKey entry becomes Keys.None.
                line = file.ReadLine();
                tokenStr = line.Split(' ');
                try
                {
                    a = Convert.ToInt32(tokenStr[0]);
                }
                catch
                {
                    file.Close();
                    return false;
                }
                klconfig[nbKL].tblBKey2[i] = intToKey[a];
                token = getSecondString(line);
                if (token == null)
                {
                    file.Close();
                    return false;
                }
                try
                {
                    b = Convert.ToInt32(token);
                }
                catch
                {
                    file.Close();
                    return false;
                }
                // Only the listed source codes get targets; every other tblBKey entry stays
                // Keys.None.
                klconfig[nbKL].tblBKey[a] = intToKey[b];
            }

            /*** Modified Key ***/
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("Modified Key"));
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("size "));

            token = getSecondString(line);
            if (token == null)
            {
                file.Close();
                return false;
            }
            try
            {
                size = Convert.ToInt32(token);
            }
            catch
            {
                file.Close();
                return false;
            }
            // Same pair parsing as the BKey section, filling modKey in file order and newModKey by
            // key code.
            klconfig[nbKL].modKey = new Keys[size];
            for (int i = 0; i < klconfig[nbKL].modKey.Length; i++)
            {
                line = file.ReadLine();
                tokenStr = line.Split(' ');
                try
                {
                    a = Convert.ToInt32(tokenStr[0]);
                }
                catch
                {
                    file.Close();
                    return false;
                }
                klconfig[nbKL].modKey[i] = intToKey[a];
                token = getSecondString(line);
                if (token == null)
                {
                    file.Close();
                    return false;
                }
                try
                {
                    b = Convert.ToInt32(token);
                }
                catch
                {
                    file.Close();
                    return false;
                }
                klconfig[nbKL].newModKey[a] = intToKey[b];
            }

            /*** Oem Key ***/
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("Oem Key"));
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("size "));

            token = getSecondString(line);
            if (token == null)
            {
                file.Close();
                return false;
            }
            try
            {
                size = Convert.ToInt32(token);
            }
            catch
            {
                file.Close();
                return false;
            }
            for (int i = 0; i < size; i++)
            {
                line = file.ReadLine();
                tokenStr = line.Split(' ');
                try
                {
                    a = Convert.ToInt32(tokenStr[0]);
                }
                catch
                {
                    file.Close();
                    return false;
                }
                token = getSecondString(line);
                if (token == null)
                {
                    file.Close();
                    return false;
                }
                try
                {
                    b = Convert.ToInt32(token);
                }
                catch
                {
                    file.Close();
                    return false;
                }
                // The second number is a character code, turned back into a one-character string.
                // Example: 186 59 sets Oem[186] to ";".
                klconfig[nbKL].Oem[a] = ((char)b).ToString();
            }

            /*** Normal Key ***/
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("Normal Key"));
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("size "));
            token = getSecondString(line);
            if (token == null)
            {
                file.Close();
                return false;
            }
            try
            {
                size = Convert.ToInt32(token);
            }
            catch
            {
                file.Close();
                return false;
            }

            klconfig[nbKL].tabNormals.Clear();

            // Keys within a section must be distinct, since Dictionary.Add throws on a repeated
            // key.
            for (int i = 0; i < size; i++)
            {
                line = file.ReadLine();
                tokenStr = line.Split(' ');
                try
                {
                    a = Convert.ToInt32(tokenStr[0]);
                }
                catch
                {
                    file.Close();
                    return false;
                }
                // A line with no value fails the whole load in the Normal and Shift sections.
                token = getSecondString(line);
                if (token == null)
                {
                    file.Close();
                    return false;
                }

                klconfig[nbKL].tabNormals.Add(a, token);
            }

            /*** Shift Key ***/
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("Shift Key"));
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("size "));
            token = getSecondString(line);
            if (token == null)
            {
                file.Close();
                return false;
            }
            try
            {
                size = Convert.ToInt32(token);
            }
            catch
            {
                file.Close();
                return false;
            }

            klconfig[nbKL].tabShift.Clear();

            for (int i = 0; i < size; i++)
            {
                line = file.ReadLine();
                tokenStr = line.Split(' ');
                try
                {
                    a = Convert.ToInt32(tokenStr[0]);
                }
                catch
                {
                    file.Close();
                    return false;
                }
                token = getSecondString(line);
                if (token == null)
                {
                    file.Close();
                    return false;
                }

                klconfig[nbKL].tabShift.Add(a, token);
            }

            /*** AltGr Key ***/
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("AltGr Key"));
            do
            {
                line = file.ReadLine();
                if (line == null)
                {
                    file.Close();
                    return false;
                }
            } while (!line.Contains("size "));
            token = getSecondString(line);
            if (token == null)
            {
                file.Close();
                return false;
            }
            try
            {
                size = Convert.ToInt32(token);
            }
            catch
            {
                file.Close();
                return false;
            }

            klconfig[nbKL].tabAltGr.Clear();

            for (int i = 0; i < size; i++)
            {
                line = file.ReadLine();
                tokenStr = line.Split(' ');
                try
                {
                    a = Convert.ToInt32(tokenStr[0]);
                }
                catch
                {
                    file.Close();
                    return false;
                }
                token = getSecondString(line);
                // Unlike the Normal and Shift sections, a line with a key and no value stores an
                // empty string here.
                if (token == null)
                {
                    token = "";
                }

                klconfig[nbKL].tabAltGr.Add(a, token);
            }

            // Nothing after the AltGr section is read, so trailing lines such as end are not
            // required.
            file.Close();

            // Only non-standard configs get a combo box entry, appended at the end. Combo box
            // positions and klconfig indices can therefore differ, and lookups go by name.
            if (!klconfig[nbKL].standard_keyboard)
            {
                KLNamecomboBox.Items.AddRange(
                                new object[] { klconfig[nbKL].name });
            }

            // A freshly loaded config matches its file, so there is nothing to save.
            klconfig[nbKL].modified = false;

            return true;
        }





        /****** Field over event ******/

        // Function returning the first non-empty token following the
        // first token of a space-separated line
        public string getSecondString(string line)
        {
            string[] tokenStr;
            int i;

            // Splitting on single spaces turns a run of spaces into empty tokens, which the loop
            // below skips. Example: "size  12" splits into size, an empty token and 12, and
            // returns 12; "name" alone or "name " returns null.
            tokenStr = line.Split(' ');
            if (tokenStr.Length < 2)
            {
                return null;
            }
            for (i = 1; i < tokenStr.Length; i++)
            {
                if (tokenStr[i] != "")
                {
                    break;
                }
            }
            if (i >= tokenStr.Length)
            {
                return null;
            }
            return tokenStr[i];
        }

        // Event defocused the KLNamecomboBox field
        // Creates a new config form if the name doesn't exist and the number
        // of config is correct
        private void KLNamecomboBox_defocused(object sender, EventArgs e)
        {
            // if a key is selected in the combobox, there is no problem 
            // with its defocused since it is a dictionnary

            // Check if a KLConfig is not write
            if (KLNamecomboBox.SelectedItem != null || nbKLconfig == maxKL
                || nbKLconfig == 0)
            {
                // Choosing an existing config needs no new slot. A new one needs a free slot and
                // a config to copy.
                return;
            }
            // if the new keyboard config form is empty
            // ->no problem because it is a programm caus
            if (klconfig[nbKLconfig].name == "")
            {
                return;
            }

            // The name becomes both the file name and the file's name line, and only its first
            // word is read back from that line; that is why spaces are turned into underscores
            // below, e.g. my layout becomes my_layout.
            String newName = KLNamecomboBox.Text;

            // if there is no text
            if (newName == "")
            {
                return;
            }

            // checks if the name choosen is not already in the list
            for (int i = 0; i < nbKLconfig; i++)
            {
                // Names must be unique because they are the keys for combo-box lookup and the file
                // names.
                // Spaces become underscores in the name below, so the check compares that form.
                if (newName.Replace(" ", "_") == klconfig[i].name)
                {
                    return;
                }
            }

            // The new config is built in the slot just past the loaded ones. It becomes a real
            // config only when Save writes it and raises nbKLconfig.
            selectedKL = nbKLconfig;

            // A null name means the slot is unused. It is then filled with a deep copy of the
            // standard config matching the current layout, or of slot 0. A slot that already holds
            // a pending config keeps its mapping and is only renamed.
            if (klconfig[selectedKL].name == null)
            {
                copyKLConfig(selectedKL, getActualKeyboard());

                // The new KL is not the standard keyboard
                klconfig[selectedKL].standard_keyboard = false;
            }

            //erase space
            newName = newName.Replace(" ", "_");

            // Writes the new name
            klconfig[selectedKL].name = newName;

            // The box shows the stored form of the name. The name is added to the list only once
            // Save has written it.
            KLNamecomboBox.Text = newName;

            // selectedKL now points at the pending slot, so the grid shows and edits the new
            // config.
            actualizeDataGrid();
        }



        // Function Copying the data of an KLconfig structure to another
        // to copy = index of the keyboard to be modified
        // original = index of the original keyboard configuration tocopy
        private void copyKLConfig(int copy, int original)
        {
            // copy of the name
            klconfig[copy].name = klconfig[original].name;

            // copy of the value
            klconfig[copy].value = klconfig[original].value;

            // copy of the key scan code conversion table
            klconfig[copy].tblBKey = new Keys[klconfig[original].tblBKey.Length];
            // Arrays are copied element by element, so editing the copy leaves the original's
            // tables untouched; a plain struct assignment would share the same arrays.
            for (int i = 0; i < klconfig[original].tblBKey.Length; i++)
            {
                klconfig[copy].tblBKey[i] = klconfig[original].tblBKey[i];
            }
            klconfig[copy].tblBKey2 = new Keys[klconfig[original].tblBKey2.Length];
            for (int i = 0; i < klconfig[original].tblBKey2.Length; i++)
            {
                klconfig[copy].tblBKey2[i] = klconfig[original].tblBKey2[i];
            }

            // copy of the modified key scan code conversion table
            klconfig[copy].modKey = new Keys[klconfig[original].modKey.Length];
            for (int i = 0; i < klconfig[original].modKey.Length; i++)
            {
                klconfig[copy].modKey[i] = klconfig[original].modKey[i];
            }
            klconfig[copy].newModKey =
                new Keys[klconfig[original].newModKey.Length];
            for (int i = 0; i < klconfig[original].newModKey.Length; i++)
            {
                klconfig[copy].newModKey[i] = klconfig[original].newModKey[i];
            }

            // copy of the Oem key conversion table
            klconfig[copy].Oem = new String[klconfig[original].Oem.Length];
            for (int i = 0; i < klconfig[original].Oem.Length; i++)
            {
                klconfig[copy].Oem[i] = klconfig[original].Oem[i];
            }

            // copy of the identification number of the keyboard layouts
            klconfig[copy].keyboardLayout = klconfig[original].keyboardLayout;

            // copy of the modified boolean for save alert
            klconfig[copy].modified = klconfig[original].modified;

            // copy of the standard_keyboard boolean
            klconfig[copy].standard_keyboard = klconfig[original].standard_keyboard;

            // The dictionaries are duplicated through the Dictionary copy constructor for the same
            // reason.
            klconfig[copy].tabNormals = new Dictionary<int, string>
                (klconfig[original].tabNormals);
            klconfig[copy].tabShift = new Dictionary<int, string>
                (klconfig[original].tabShift);
            klconfig[copy].tabAltGr = new Dictionary<int, string>
                (klconfig[original].tabAltGr);
        }

        // Event selected index changed on the combobox
        private void KLNamecomboBox_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            // No selected item means there is no config to show.
            if (KLNamecomboBox.SelectedItem == null)
            {
                return;
            }
            // The match goes by name because combo box positions do not line up with klconfig
            // slots; when no name matches, selectedKL keeps its previous value.
            for (int i = 0; i < nbKLconfig; i++)
            {
                if (klconfig[i].name == KLNamecomboBox.Text)
                {
                    this.selectedKL = i;
                    break;
                }
            }
            actualizeDataGrid();
        }

        // Fills the datagrid with the mapping of the selected
        // keyboard configuration
        private void actualizeDataGrid()
        {
            dataGridView1.Rows.Clear();

            // One row per entry of tblBKey2, in order, so row i always corresponds to tblBKey2[i];
            // dataGridView1_KeyDown relies on this.
            for (int i = 0; i < klconfig[selectedKL].tblBKey2.Length; i++)
            {
                int hash = klconfig[selectedKL].tblBKey2[i].GetHashCode();

                // name of the direct key
                string directName = klconfig[selectedKL].Oem[hash];
                // The Oem text is preferred as a label, falling back to the Keys name. Example:
                // with Oem[186] = ";" the row shows ; instead of OemSemicolon.
                if (directName == null)
                    directName = intToKey[hash].ToString();

                // name of the mapped key
                Keys mapped = klconfig[selectedKL].tblBKey[hash];
                // The mapped key is labelled the same way, through its own key code.
                string mappedName = klconfig[selectedKL].Oem[mapped.GetHashCode()];
                if (mappedName == null)
                    mappedName = mapped.ToString();

                dataGridView1.Rows.Add(new object[] { directName, mappedName });
            }
        }


        // Event KeyBlockDown on the dataGridView
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // block the key you are using to changed the configuration
            dataGridView1.key_block = true;

            int column = dataGridView1.CurrentCell.ColumnIndex;

            // if this cell is a read-only cell
            if (column == 0)
            {
                // Column 0 holds the fixed source key; only the mapping in the second column can
                // change.
                return;
            }
            int row = dataGridView1.CurrentCell.RowIndex;
            // The row index picks the source key through tblBKey2, in the same order
            // actualizeDataGrid used to fill the rows. Example: on the row for A, pressing Q
            // stores Keys.Q at tblBKey[65] and the cell shows Q.
            int hash = klconfig[selectedKL].tblBKey2[row].GetHashCode();

            // writing of the key in the structure
            klconfig[selectedKL].tblBKey[hash] = e.KeyCode;

            // Writing in the datagrid 
            string keyName = klconfig[selectedKL].Oem[e.KeyCode.GetHashCode()];
            if (keyName == null)
                keyName = e.KeyCode.ToString();
            dataGridView1.CurrentCell.Value = keyName;

            // The flag makes Save write this config and Cancel reload it from its file.
            klconfig[selectedKL].modified = true;
        }

        // give back the focus to the english keyboard when this form lost it
        private void clavierConfig_Activated(object sender, EventArgs e)
        {
            // Switches the thread's input to the layout in keyboardActiv whenever the form becomes
            // active.
            ActivateKeyboardLayout(keyboardActiv, 0);
        }

        /// <summary>
        /// Losing activation switches the input to the kl_en_US layout loaded in the constructor.
        /// </summary>
        private void clavierConfig_Deactivate(object sender, EventArgs e)
        {
            ActivateKeyboardLayout(kl_en_US, 0);
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // if no keyLayout is selected, return
            if (KLNamecomboBox.SelectedItem == null)
                return;

            // Only the path is queued here. The file is removed on Save, and on Cancel the config
            // is restored from it.
            String path = Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.Personal), @"B-Key\config");

            path = path + "\\" + klconfig[selectedKL].name + ".klcfg";

            int i = 0;
            // The queue is null-terminated, so the path goes into the first free entry.
            while (fileToDelete[i] != null)
            {
                i++;
            }
            fileToDelete[i] = path;

            // decrement del number of keyboard configuration
            nbKLconfig--;

            // erase the keyboardLayout configuration from the structure table
            for (i = selectedKL; i < nbKLconfig; i++)
            {
                // Later configs move down one slot to close the gap; each struct copy shares its
                // arrays with the slot it came from.
                klconfig[i] = klconfig[i + 1];
            }
            // After the shift, slot nbKLconfig still holds the last config and slot nbKLconfig + 1
            // is the old pending slot. A pending new config there moves down one slot; otherwise
            // the new pending slot is simply marked unused. If the array was full, there is no old
            // pending slot to check. Example: with configs in slots 0 to 2 and nothing pending,
            // deleting slot 0 leaves slots 0 and 1 filled and clears the name in slot 2.
            if (nbKLconfig < (maxKL - 1))
            {
                if (klconfig[nbKLconfig + 1].name == null)
                {
                    klconfig[nbKLconfig].name = null;
                }
                else
                {
                    klconfig[nbKLconfig] = klconfig[nbKLconfig + 1];
                    klconfig[nbKLconfig + 1].name = null;
                }
            }
            else
            {
                klconfig[nbKLconfig].name = null;
            }

            // save the index
            int index = KLNamecomboBox.SelectedIndex;

            // erase the keyboardLayout configuration from the combobox
            KLNamecomboBox.Items.Remove(KLNamecomboBox.SelectedItem);

            // select the next item of the combobox after deletion
            if (index - 1 >= 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which updates selectedKL and
                // the grid. The item before the deleted one is chosen when there is one.
                KLNamecomboBox.SelectedIndex = index - 1;
            }
            else if (KLNamecomboBox.Items.Count == 0)
            {
                KLNamecomboBox.Text = null;
                dataGridView1.Rows.Clear();
            }
            else
            {
                KLNamecomboBox.SelectedIndex = 0;
            }

            // Necessary if the number of config was maximum
            if (KLNamecomboBox.DropDownStyle ==
                System.Windows.Forms.ComboBoxStyle.DropDownList)
            {
                // A deletion always frees a slot, so typing a new name is allowed again.
                KLNamecomboBox.DropDownStyle =
                    System.Windows.Forms.ComboBoxStyle.DropDown;
            }
        }


        // Initialization of the conversion array from int hashcode
        // to the corresponding Key in the Enumeration Keys
        private void initializeIntToKey()
        {
            // Only the keys listed here can be read back from a file; any other code maps to
            // Keys.None. Each index is the key's integer code, e.g. Keys.A at 65 and Keys.D0 at
            // 48.
            intToKey[Keys.Back.GetHashCode()] = Keys.Back;
            intToKey[Keys.Tab.GetHashCode()] = Keys.Tab;
            intToKey[Keys.Return.GetHashCode()] = Keys.Return;
            intToKey[Keys.Capital.GetHashCode()] = Keys.Capital;
            intToKey[Keys.D0.GetHashCode()] = Keys.D0;
            intToKey[Keys.D1.GetHashCode()] = Keys.D1;
            intToKey[Keys.D2.GetHashCode()] = Keys.D2;
            intToKey[Keys.D3.GetHashCode()] = Keys.D3;
            intToKey[Keys.D4.GetHashCode()] = Keys.D4;
            intToKey[Keys.D5.GetHashCode()] = Keys.D5;
            intToKey[Keys.D6.GetHashCode()] = Keys.D6;
            intToKey[Keys.D7.GetHashCode()] = Keys.D7;
            intToKey[Keys.D8.GetHashCode()] = Keys.D8;
            intToKey[Keys.D9.GetHashCode()] = Keys.D9;
            intToKey[Keys.A.GetHashCode()] = Keys.A;
            intToKey[Keys.B.GetHashCode()] = Keys.B;
            intToKey[Keys.C.GetHashCode()] = Keys.C;
            intToKey[Keys.D.GetHashCode()] = Keys.D;
            intToKey[Keys.E.GetHashCode()] = Keys.E;
            intToKey[Keys.F.GetHashCode()] = Keys.F;
            intToKey[Keys.G.GetHashCode()] = Keys.G;
            intToKey[Keys.H.GetHashCode()] = Keys.H;
            intToKey[Keys.I.GetHashCode()] = Keys.I;
            intToKey[Keys.J.GetHashCode()] = Keys.J;
            intToKey[Keys.K.GetHashCode()] = Keys.K;
            intToKey[Keys.L.GetHashCode()] = Keys.L;
            intToKey[Keys.M.GetHashCode()] = Keys.M;
            intToKey[Keys.N.GetHashCode()] = Keys.N;
            intToKey[Keys.O.GetHashCode()] = Keys.O;
            intToKey[Keys.P.GetHashCode()] = Keys.P;
            intToKey[Keys.Q.GetHashCode()] = Keys.Q;
            intToKey[Keys.R.GetHashCode()] = Keys.R;
            intToKey[Keys.S.GetHashCode()] = Keys.S;
            intToKey[Keys.T.GetHashCode()] = Keys.T;
            intToKey[Keys.U.GetHashCode()] = Keys.U;
            intToKey[Keys.V.GetHashCode()] = Keys.V;
            intToKey[Keys.W.GetHashCode()] = Keys.W;
            intToKey[Keys.X.GetHashCode()] = Keys.X;
            intToKey[Keys.Y.GetHashCode()] = Keys.Y;
            intToKey[Keys.Z.GetHashCode()] = Keys.Z;
            intToKey[Keys.OemSemicolon.GetHashCode()] = Keys.OemSemicolon;
            intToKey[Keys.Oemplus.GetHashCode()] = Keys.Oemplus;
            intToKey[Keys.Oemcomma.GetHashCode()] = Keys.Oemcomma;
            intToKey[Keys.OemMinus.GetHashCode()] = Keys.OemMinus;
            intToKey[Keys.OemPeriod.GetHashCode()] = Keys.OemPeriod;
            intToKey[Keys.OemQuestion.GetHashCode()] = Keys.OemQuestion;
            intToKey[Keys.Oemtilde.GetHashCode()] = Keys.Oemtilde;
            intToKey[Keys.OemOpenBrackets.GetHashCode()] = Keys.OemOpenBrackets;
            intToKey[Keys.OemPipe.GetHashCode()] = Keys.OemPipe;
            intToKey[Keys.OemCloseBrackets.GetHashCode()] =
                Keys.OemCloseBrackets;
            intToKey[Keys.OemQuotes.GetHashCode()] = Keys.OemQuotes;
            intToKey[Keys.Oem8.GetHashCode()] = Keys.Oem8;
            intToKey[Keys.OemBackslash.GetHashCode()] = Keys.OemBackslash;
        }

        /// <summary>
        /// Returns the slot of the standard config whose value equals the layout handle of the
        /// foreground window's thread, or 0 when none matches; the result is used to fill a new
        /// config.
        /// </summary>
        private int getActualKeyboard()
        {
            // Checks if the actual keyboard layout is
            // one of the saved keyboard layout ()
            int actualkl = GetKeyboardLayout(GetWindowThreadProcessId(
                GetForegroundWindow(), IntPtr.Zero)).ToInt32();

            for (int i = 0; i < nbKLconfig; i++)
            {
                if (actualkl == klconfig[i].value && klconfig[i].standard_keyboard)
                {
                    return i;
                }
            }
            // Slot 0 holds the first config loaded, which comes from the program's config folder
            // whenever any file there loaded.
            return 0;
        }


        /// <summary>
        /// newLanguage must be a valid index into every BabelText array. It is also kept for later
        /// error messages in saveClavierConfig.
        /// </summary>
        public void languageChange(int newLanguage)
        {
            language = newLanguage;

            this.KLNamelabel.Text = text.nomDuClavier[newLanguage];
            this.AnnulerButton.Text = text.annuler[newLanguage];
            this.SaveButton.Text = text.enregistrer[newLanguage];
            this.DeleteButton.Text = text.supprimer[newLanguage];
            this.Text = text.configurationClavier[newLanguage];
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label KLNamelabel;
        private System.Windows.Forms.Button AnnulerButton;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.ComboBox KLNamecomboBox;
        private System.Windows.Forms.BindingSource kLconfigBindingSource;
        private System.Windows.Forms.BindingSource kLconfigBindingSource1;
        private dgv dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn DirectKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn BKey;
        private System.Windows.Forms.Button DeleteButton;

        /// <summary>
        /// Builds the controls and wires their events: the box's SelectedIndexChanged and Leave,
        /// the grid's dgv_KeyDown, the three buttons, and the form's Activated and Deactivate. The
        /// first grid column is read-only. The form has no title-bar buttons and equal minimum and
        /// maximum sizes, so it cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.KLNamelabel = new System.Windows.Forms.Label();
            this.AnnulerButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.KLNamecomboBox = new System.Windows.Forms.ComboBox();
            this.kLconfigBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.kLconfigBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.DirectKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.dataGridView1 = new B_Key.dgv();
            ((System.ComponentModel.ISupportInitialize)(this.kLconfigBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kLconfigBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // KLNamelabel
            // 
            this.KLNamelabel.AutoSize = true;
            this.KLNamelabel.Location = new System.Drawing.Point(12, 9);
            this.KLNamelabel.Name = "KLNamelabel";
            this.KLNamelabel.Size = new System.Drawing.Size(84, 13);
            this.KLNamelabel.TabIndex = 1;
            this.KLNamelabel.Text = "Nom du clavier :";
            // 
            // AnnulerButton
            // 
            this.AnnulerButton.Location = new System.Drawing.Point(12, 424);
            this.AnnulerButton.Name = "AnnulerButton";
            this.AnnulerButton.Size = new System.Drawing.Size(75, 23);
            this.AnnulerButton.TabIndex = 3;
            this.AnnulerButton.Text = "Annuler";
            this.AnnulerButton.UseVisualStyleBackColor = true;
            this.AnnulerButton.Click += new System.EventHandler(this.AnnulerButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(229, 424);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 4;
            this.SaveButton.Text = "Enregistrer";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // KLNamecomboBox
            // 
            this.KLNamecomboBox.FormattingEnabled = true;
            this.KLNamecomboBox.Location = new System.Drawing.Point(117, 6);
            this.KLNamecomboBox.Name = "KLNamecomboBox";
            this.KLNamecomboBox.Size = new System.Drawing.Size(106, 21);
            this.KLNamecomboBox.TabIndex = 0;
            this.KLNamecomboBox.SelectedIndexChanged += new System.EventHandler(this.KLNamecomboBox_SelectedIndexChanged);
            this.KLNamecomboBox.Leave += new System.EventHandler(this.KLNamecomboBox_defocused);
            // 
            // kLconfigBindingSource
            // 
            this.kLconfigBindingSource.DataSource = typeof(JALTANIX.BKEY.ClavierConfig.KLconfig);
            // 
            // kLconfigBindingSource1
            // 
            this.kLconfigBindingSource1.DataSource = typeof(JALTANIX.BKEY.ClavierConfig.KLconfig);
            // 
            // DirectKey
            // 
            this.DirectKey.HeaderText = "Direct Key";
            this.DirectKey.Name = "DirectKey";
            this.DirectKey.ReadOnly = true;
            // 
            // BKey
            // 
            this.BKey.HeaderText = "B-Key";
            this.BKey.Name = "BKey";
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(229, 4);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(75, 23);
            this.DeleteButton.TabIndex = 1;
            this.DeleteButton.Text = "Supprimer";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DirectKey,
            this.BKey});
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new System.Drawing.Point(12, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.Size = new System.Drawing.Size(290, 372);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.TabStop = false;
            this.dataGridView1.dgv_KeyDown += new System.EventHandler<System.Windows.Forms.KeyEventArgs>(this.dataGridView1_KeyDown);
            // 
            // ClavierConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 451);
            this.ControlBox = false;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.AnnulerButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.KLNamecomboBox);
            this.Controls.Add(this.KLNamelabel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(320, 485);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 485);
            this.Name = "ClavierConfig";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration Clavier";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.clavierConfig_Deactivate);
            this.Activated += new System.EventHandler(this.clavierConfig_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.kLconfigBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kLconfigBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Disposes the designer container, which owns the two binding sources, then the form's own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
