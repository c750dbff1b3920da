/*
 * Edits the key remapping configs for keyboard layouts. At construction, up to 15 KLconfig entries
 * are read from .klcfg text files into consecutive slots; they are listed by name in a combo box
 * and shown as direct-key/B-Key rows in a grid. Configs flagged standard_keyboard are loaded but
 * not listed. When the user types a new name, the standard one matching the foreground layout (or
 * slot 0) is copied into the slot just past the live count, where it waits until Save writes it.
 * Key presses in the grid change the selected config and set its modified flag, and Delete only
 * queues the file path. Save or Cancel then writes, deletes or reloads before raising
 * clavier_config_hide.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace B_Key
{
    public class ClavierConfig : Form
    {
        /// <summary>
        /// One keyboard's settings; loaded, copied, saved and shifted between slots as a unit.
        /// </summary>
        public struct KLconfig {
            public string name;
            /// <summary>
            /// Compared as an int with the foreground thread's layout handle, and saved in hex.
            /// </summary>
            public int value;
            /// <summary>
            /// Indexed by direct key code; each entry is the key that direct key is remapped to.
            /// </summary>
            public Keys[] tblBKey;
            /// <summary>
            /// Ordered list of the direct keys shown, one per grid row, in the order read from the
            /// file.
            /// </summary>
            public Keys[] tblBKey2;
            /// <summary>
            /// modKey lists keys in order; newModKey holds each one's replacement at that key's
            /// code.
            /// </summary>
            public Keys[] modKey, newModKey;
            /// <summary>
            /// Indexed by key code; a one-character string that is displayed instead of the Keys
            /// name.
            /// </summary>
            public string[] Oem;
            /// <summary>
            /// Handle from LoadKeyboardLayout, built from the hex digits of value when the file is
            /// read.
            /// </summary>
            public IntPtr keyboardLayout;
            /// <summary>
            /// Set by a grid edit; Save writes only flagged configs and Cancel reloads them.
            /// </summary>
            public bool modified;
            /// <summary>
            /// Standard configs are not listed in the combo box and serve as copy sources for new
            /// configs.
            /// </summary>
            public bool standard_keyboard;
        }

        /// <summary>
        /// user32 calls used to read the foreground thread's layout and to load and switch layouts.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetKeyboardLayout(int dwLayout);
        [DllImport("user32.dll")]
        static extern int GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll")]
        public static extern IntPtr ActivateKeyboardLayout(IntPtr hkl, int uFlags);
        [DllImport("user32.dll")]
        static extern IntPtr LoadKeyboardLayout(String pwszKLID, UInt32 Flags);

        // destructeur standard
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Besides layout, this wires the handlers that drive editing: combo SelectedIndexChanged
        /// and Leave, the grid's dgv_KeyDown, the three buttons, and form Activated and Deactivate.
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
            this.kLconfigBindingSource.DataSource = typeof(B_Key.ClavierConfig.KLconfig);
            // 
            // kLconfigBindingSource1
            // 
            this.kLconfigBindingSource1.DataSource = typeof(B_Key.ClavierConfig.KLconfig);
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
            this.Icon = figures.logo_JALTANIX_blue;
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
        /// Caps the number of slots; the combo box switches to DropDownList when all are used, so
        /// no new name can be typed.
        /// </summary>
        private const int maxKL = 15;

        private System.ComponentModel.IContainer components = null;

        private Label KLNamelabel;
        private Button AnnulerButton;
        private Button SaveButton;
        private ComboBox KLNamecomboBox;

        private BindingSource kLconfigBindingSource;
        private BindingSource kLconfigBindingSource1;

        /// <summary>
        /// Live configs fill slots 0 to nbKLconfig - 1; slot nbKLconfig may hold a named pending
        /// config until Save.
        /// </summary>
        public int nbKLconfig = 0;
        public KLconfig[] klconfig = new KLconfig[maxKL];

        /// <summary>
        /// Assigned outside this class; activated whenever the form gains activation.
        /// </summary>
        public IntPtr keyboardActiv;
        public IntPtr kl_fr_CH;
        public IntPtr kl_en_US;
        private dgv dataGridView1;
        private DataGridViewTextBoxColumn DirectKey;
        private DataGridViewTextBoxColumn BKey;
        private Button DeleteButton;

        /// <summary>
        /// Maps a stored integer key code back to Keys; codes not set by initializeIntToKey stay
        /// Keys.None.
        /// </summary>
        private Keys[] intToKey = new Keys[256];

        private BabelText text = new BabelText();
        /// <summary>
        /// Index into klconfig, not into the combo items, since standard configs are loaded but not
        /// listed.
        /// </summary>
        private int selectedKL = 0; // le clavier sélectionné dans keyboardConfig.KLnameComboBox
        private int language = 0;
        /// <summary>
        /// Queued paths end at the first null; one slot more than maxKL leaves room for that null
        /// after maxKL paths.
        /// </summary>
        private string[] fileToDelete = new string[maxKL + 1];

        /// <summary>
        /// Raised after Save or Cancel has hidden the form and finished its work.
        /// </summary>
        public event EventHandler clavier_config_hide; // event declaration

        /// <summary>
        /// Directory.GetFiles throws if a folder is missing, so construction needs both config
        /// folders to exist.
        /// </summary>
        public ClavierConfig() {
            InitializeComponent();
            Shown += ClavierConfig_Shown;
            initializeIntToKey();

            // chargement des fichiers de config déjà présents
            var path = Path.Combine(Application.StartupPath, "config");
            string[] files = Directory.GetFiles(path, "*.klcfg");
            int i, j;
            // chargement des fichiers manuellement ajouté dans B-Key
            for (i = 0, j = 0; i < files.Length && (i - j) < klconfig.Length; i++) {
                if (!loadClavierconfig(files[i], (i - j))) {
                    klconfig[i - j].name = null;
                    j++;
                }
            }
            nbKLconfig = i - j;
            
            // Configs from the Personal folder continue after those already loaded, limited to the
            // slots still free.
            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "B-Key\\config");
            files = Directory.GetFiles(path, "*.klcfg");
            // chargement des fichiers manuellement ajouté dans B-Key
            for (i = 0, j = 0; i < files.Length && (i - j) < (klconfig.Length - nbKLconfig); i++) {
                if (!loadClavierconfig(files[i], (nbKLconfig + i - j))) {
                    klconfig[nbKLconfig + i - j].name = null;
                    j++;
                }
            }
            nbKLconfig += i - j;

            // A full set blocks typing a new name from the start.
            if (nbKLconfig == maxKL)
                KLNamecomboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            // kl_en_US is the layout switched to when the form loses activation.
            this.kl_fr_CH = LoadKeyboardLayout("0000100C", 0);
            this.kl_en_US = LoadKeyboardLayout("00000409", 0);
        }

        // event shown
        private void ClavierConfig_Shown(object sender, EventArgs e)
        {
            // Each showing starts with no name and an empty grid; selectedKL keeps its last value.
            KLNamecomboBox.Text = "";
            dataGridView1.Rows.Clear();
        }

        // event click bouton annuler
        private void AnnulerButton_Click(object sender, EventArgs e)
        {
            this.Hide();

            // A changed config is read back from its file, which drops its edits; the load's second
            // name in the combo box goes. Clearing the flags means the next Save will not write
            // these configs.
            for (int i = 0; i < nbKLconfig; i++) {
                string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "B-Key\\config") + "\\" + klconfig[i].name + ".klcfg";
                if (klconfig[i].modified && File.Exists(file) && loadClavierconfig(file, i))
                    KLNamecomboBox.Items.RemoveAt(KLNamecomboBox.Items.Count - 1);
                klconfig[i].modified = false;
            }
            // Drops a pending new config; with its name null, the next new name copies a fresh
            // config.
            if (nbKLconfig < maxKL)
                klconfig[nbKLconfig].name = null;

            // Deleted configs come back by reloading their queued files into the slots after the
            // live ones; each reload also re-adds its name to the combo box unless it is standard.
            for (int i = 0; fileToDelete[i] != null; i++) {
                loadClavierconfig(fileToDelete[i], nbKLconfig);
                fileToDelete[i] = null;
                nbKLconfig++;
            }

            // Restores the no-typing style if the reloads filled every slot again.
            if (nbKLconfig == maxKL)
                KLNamecomboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            if (clavier_config_hide != null)
                clavier_config_hide(this, e);
            // Restores a selection if Cancel left none, else shows the selected config as read back.
            if (KLNamecomboBox.SelectedIndex < 0 && KLNamecomboBox.Items.Count > 0)
                KLNamecomboBox.SelectedIndex = 0;
            else if (KLNamecomboBox.SelectedIndex >= 0)
                actualizeDataGrid();
        }

        // event SaveButton
        private void saveButton_Click(object sender, EventArgs e)
        {
            this.Hide();

            // sauvegarde des configs modifiees
            // A config that could not be written stays modified.
            for (int i = 0; i < nbKLconfig; i++) {
                if (klconfig[i].modified) {
                    klconfig[i].modified = !saveClavierConfig(klconfig[i]);
                }
            }

            // sauvegarde nouvelle config
            if (nbKLconfig < maxKL) {
                // A named pending config becomes live once it is written and the count is
                // incremented; one that could not be written stays pending.
                if (klconfig[nbKLconfig].name != null && saveClavierConfig(klconfig[nbKLconfig])) {
                    KLNamecomboBox.Items.AddRange(new object[] { klconfig[nbKLconfig].name });
                    nbKLconfig++;
                    if (nbKLconfig == maxKL)
                        KLNamecomboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                }
            }
            
            // Files are removed only here, which is what lets Cancel undo a Delete.
            for (int i = 0; fileToDelete[i] != null; i++) {
                File.Delete(fileToDelete[i]);
                fileToDelete[i] = null;
            }

            if (clavier_config_hide != null)
                clavier_config_hide(this, e);
        }

        // sauvegarde la configuration d'un clavier
        public bool saveClavierConfig(KLconfig config) {

            // Writes to the Personal B-Key\config folder in the line format loadClavierconfig
            // reads: a header, name, hex value and flag, then BKey config, Modified Key and Oem
            // Key sections. Each section has a size line and one "code code //text" line per
            // entry, and the file closes with end. It returns false only when the file cannot be
            // opened.
            StreamWriter sw;
            string tempo, path;
            int j = 0, direct;

            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "B-Key\\config");
            path = path + "\\" + config.name + ".klcfg";
            try {
                // A name that cannot form a valid path makes the save fail, say so and return false.
                sw = new StreamWriter(path);
            } catch { // fichier invalide
                MessageBox.Show(text.cannotWrite[language] + "\"" + config.name + ".klcfg\".", text.erreur[language], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            sw.WriteLine("Keyboard Layout Config");
            sw.WriteLine("");
            path = "name " + config.name;
            sw.WriteLine(path);
            // Pads to at least four hex digits; e.g. value 0x409 gives "409", then "0409", written
            // as "value 0x0409". Longer values keep all their digits.
            tempo = System.Convert.ToString(config.value, 16);
            while (tempo.Length < 4) // on fait des blocs de 4
                tempo = "0" + tempo;
            path = "value 0x" + tempo;
            sw.WriteLine(path);
            if (config.standard_keyboard)
                sw.WriteLine("standard_keyboard 1");
            else
                sw.WriteLine("standard_keyboard 0");
            sw.WriteLine("");

            sw.WriteLine("BKey config");
            // Each line is the direct key code followed by the code it maps to in tblBKey at that
            // index; e.g. A mapped to B gives "65 66 //A->B". Modified keys below use the same
            // layout with newModKey.
            path = "size " + config.tblBKey2.Length;
            sw.WriteLine(path);
            for (int i = 0; i < (config.tblBKey2.Length); i++) {
                direct = config.tblBKey2[i].GetHashCode();
                path = direct + " " + config.tblBKey[direct].GetHashCode() + " //"
                + config.tblBKey2[i].ToString() + "->" + config.tblBKey[direct].ToString();
                sw.WriteLine(path);
            }

            sw.WriteLine("");
            sw.WriteLine("Modified Key");
            path = "size " + config.modKey.Length;
            sw.WriteLine(path);
            for (int i = 0; i < (config.modKey.Length); i++) {
                direct = config.modKey[i].GetHashCode();
                path = direct + " " + config.newModKey[direct].GetHashCode() + " //"
                + config.modKey[i].ToString() + "->" + config.newModKey[direct].ToString();
                sw.WriteLine(path);
            }

            sw.WriteLine("");
            sw.WriteLine("Oem Key");
            // The size line precedes the entries, so the non-null Oem slots are counted first.
            for (int i = 0; i < config.Oem.Length; i++)
                if (config.Oem[i] != null)
                    j++;
            path = "size " + j;
            sw.WriteLine(path);
            for (int i = 0; i < config.Oem.Length; i++) {
                if (config.Oem[i] != null) {
                    // Only the first character of each Oem string is stored, as its char code; the
                    // loader turns it back into a one-character string.
                    path = i + " " + (int)config.Oem[i][0] + " //" + intToKey[i] + " " + config.Oem[i];
                    sw.WriteLine(path);
                }
            }

            sw.WriteLine("end");
            sw.Close();
            return true;
        }

        // load la config d'un clavier sur le disque
        public bool loadClavierconfig(String fileName, int nbKL) {
            // Parses a .klcfg file into slot nbKL and returns false as soon as a section is
            // missing, a line ends early or a number fails to parse. The slot may already hold
            // partial data then, which is why callers clear its name. Each section is found by
            // scanning forward for a line containing its keyword, so blank or extra lines between
            // sections are skipped.
            StreamReader sr = new StreamReader(fileName);
            String tempo;
            String[] parseString;
            int nbLigne, direct, bKey;
            
            // Fresh 256-entry tables indexed by key code; codes absent from the file stay
            // Keys.None or null.
            klconfig[nbKL].tblBKey = new Keys[256];
            klconfig[nbKL].newModKey = new Keys[256];
            klconfig[nbKL].Oem = new String[256];

            if (sr.ReadLine() != "Keyboard Layout Config") { // first line
                sr.Close();
                return false;
            }

            while (true) {
                tempo = sr.ReadLine();
                if (tempo == null) {
                    sr.Close();
                    return false;
                } else if (tempo.Contains("name "))
                    break;
            }
            // Saved names have spaces replaced by underscores, so the single token after "name" is
            // the whole name.
            if ((tempo = getSecondString(tempo)) == null) { // seconde parameter
                sr.Close();
                return false;
            }
            klconfig[nbKL].name = tempo;
            
            while (true) {
                tempo = sr.ReadLine();
                if (tempo == null) {
                    sr.Close();
                    return false;
                } else if (tempo.Contains("value "))
                    break;
            } 
            if ((tempo = getSecondString(tempo)) == null) {
                sr.Close();
                return false;
            }
            try {
                // Convert.ToInt32 with base 16 accepts the "0x" prefix written by
                // saveClavierConfig.
                klconfig[nbKL].value = System.Convert.ToInt32(tempo, 16);
            } catch {
                sr.Close();
                return false;
            }
            // Keeps the hex digits before the last four, then drops "0x" and pads; e.g.
            // "0x0409100C" becomes "0x0409", then "0409", and loads layout "00000409".
            tempo = tempo.Remove(tempo.Length - 4);
            tempo = tempo.Remove(0, 2);
            while (tempo.Length < 4)
                tempo = "0" + tempo;
            klconfig[nbKL].keyboardLayout = LoadKeyboardLayout("0000" + tempo, 0);

            while (true) {
                tempo = sr.ReadLine();
                if (tempo == null) {
                    sr.Close();
                    return false;
                } else if (tempo.Contains("standard_keyboard "))
                    break;
            }
            if ((tempo = getSecondString(tempo)) == null) {
                sr.Close();
                return false;
            }
            try {
                // Parsed as hex, though the file holds 0 or 1; any nonzero value marks a standard
                // keyboard.
                nbLigne = System.Convert.ToInt32(tempo, 16);
            } catch {
                sr.Close();
                return false;
            }
            if (nbLigne == 0)
                klconfig[nbKL].standard_keyboard = false;
            else
                klconfig[nbKL].standard_keyboard = true;
            
            while (true) {
                tempo = sr.ReadLine();
                if (tempo == null) {
                    sr.Close();
                    return false;
                } else if (tempo.Contains("BKey config"))
                    break;
            }
            while (true) {
                tempo = sr.ReadLine();
                if (tempo == null) {
                    sr.Close();
                    return false;
                } else if (tempo.Contains("size "))
                    break;
            }
            if ((tempo = getSecondString(tempo)) == null) {
                sr.Close();
                return false;
            }
            try {
            nbLigne = System.Convert.ToInt32(tempo);
            } catch {
                sr.Close();
                return false;
            }
            // tblBKey2 keeps the file's row order, which becomes the grid's row order.
            klconfig[nbKL].tblBKey2 = new Keys[nbLigne];

            for (int j = 0; j < nbLigne; j++) {
                tempo = sr.ReadLine();
                parseString = tempo.Split(' ');
                try {
                    direct = System.Convert.ToInt32(parseString[0]);
                } catch {
                    sr.Close();
                    return false;
                }
                // Codes go through intToKey, so a code missing from that table is read as
                // Keys.None.
                klconfig[nbKL].tblBKey2[j] = intToKey[direct];
                if ((tempo = getSecondString(tempo)) == null) {
                    sr.Close();
                    return false;
                }
                try {
                    bKey = System.Convert.ToInt32(tempo);
                } catch {
                    sr.Close();
                    return false;
                }
                klconfig[nbKL].tblBKey[direct] = intToKey[bKey];
            }


            while (true) {
                tempo = sr.ReadLine();
                if (tempo == null) {
                    sr.Close();
                    return false;
                } else if (tempo.Contains("Modified Key"))
                    break;
            }
            while (true) {
                tempo = sr.ReadLine();
                if (tempo == null) {
                    sr.Close();
                    return false;
                } else if (tempo.Contains("size "))
                    break;
            }
            if ((tempo = getSecondString(tempo)) == null) {
                sr.Close();
                return false;
            }
            try {
                nbLigne = System.Convert.ToInt32(tempo);
            } catch {
                sr.Close();
                return false;
            }
            klconfig[nbKL].modKey = new Keys[nbLigne];

            for (int j = 0; j < klconfig[nbKL].modKey.Length; j++) {
                tempo = sr.ReadLine();
                parseString = tempo.Split(' ');
                try {
                    direct = System.Convert.ToInt32(parseString[0]);
                } catch {
                    sr.Close();
                    return false;
                }
                klconfig[nbKL].modKey[j] = intToKey[direct];
                if ((tempo = getSecondString(tempo)) == null) {
                    sr.Close();
                    return false;
                }
                try {
                    bKey = System.Convert.ToInt32(tempo);
                } catch { 
                    sr.Close();
                    return false;
                }
                // Same pairing as the BKey section: modKey keeps the order and newModKey holds
                // each replacement at its code's index.
                klconfig[nbKL].newModKey[direct] = intToKey[bKey];
            }

            // Lecture des valeurs OEM
            while (true) {
                tempo = sr.ReadLine();
                if (tempo == null) {
                    sr.Close();
                    return false;
                } else if (tempo.Contains("Oem Key"))
                    break;
            }
            while (true) {
                tempo = sr.ReadLine();
                if (tempo == null) {
                    sr.Close();
                    return false;
                } else if (tempo.Contains("size "))
                    break;
            }
            if ((tempo = getSecondString(tempo)) == null) {
                sr.Close();
                return false;
            }
            try {
                nbLigne = System.Convert.ToInt32(tempo);
            } catch {
                sr.Close();
                return false;
            }
            for (int j = 0; j < nbLigne; j++) {
                tempo = sr.ReadLine();
                parseString = tempo.Split(' ');
                try {
                    direct = System.Convert.ToInt32(parseString[0]);
                } catch {
                    sr.Close();
                    return false;
                }
                if ((tempo = getSecondString(tempo)) == null) {
                    sr.Close();
                    return false;
                }
                try {
                    bKey = System.Convert.ToInt32(tempo);
                } catch {
                    sr.Close();
                    return false;
                }
                // Rebuilds the one-character string from its char code; e.g. 59 gives ";".
                klconfig[nbKL].Oem[direct] = ((char)bKey).ToString();
            }
            sr.Close();

            // Because standard configs are skipped here, combo indices and klconfig indices differ
            // and configs are matched by name.
            if (!klconfig[nbKL].standard_keyboard)
            KLNamecomboBox.Items.AddRange(new object[] { klconfig[nbKL].name });

            // A freshly loaded config counts as unchanged, which is how Cancel's reload clears
            // edits.
            klconfig[nbKL].modified = false;
            return true;
        }

        // retourne le second string qui se présente à lui
        public string getSecondString(string line) {
            // Returns the first nonempty token after the first space-separated one, or null if
            // there is none; repeated spaces give empty tokens that are skipped. E.g. "size  12"
            // splits into "size", "", "12" and returns "12", while "size" alone returns null.
            string[] tabString = line.Split(' ');
            int i;

            if (tabString.Length < 2) // on teste s'il y a au moins 2 strings
                return null;

            for (i = 1; i < tabString.Length; i++) // en commençant par le 2eme
                if (tabString[i] != "")
                    break;
            if (i >= tabString.Length)
                return null;
            else
                return tabString[i];
        }

        // mise à jour des colonnes du datagridview si on défocus du comboBox et (
        // le contenu du comboBox n'est pas un nom existant et
        // le contenu du comboBox respecte le critère
        private void KLNamecomboBox_defocused(object sender, EventArgs e)
        {
            // A selected existing item means the text is not a new name. A new one needs a free
            // slot and a config to copy.
            if (KLNamecomboBox.SelectedItem != null || nbKLconfig == maxKL || nbKLconfig == 0) // si elle contient une valeur déjà exitante ==> on return
                return;
            if (klconfig[nbKLconfig].name == "") // si la nouvelle valeur est vide ==> on return
                return;
           
            // The typed text is not yet a combo item; Save adds it once the file is written.
            String newName = KLNamecomboBox.Text;
            if (newName == "") // si le combobox est vide ==> on return
                return;

            // A name already used by a loaded config, once its spaces are underscores, does not
            // create a new one.
            for (int i = 0; i < nbKLconfig; i++) // on vérifie qu'il n'y a pas déjà un clavier portant ce nom
                if (newName.Replace(" ", "_") == klconfig[i].name) // si le nom est déjà pris ==> on return
                    return;

            
            // A new config always takes the slot just past the live ones.
            selectedKL = nbKLconfig;

            // If that slot already holds a pending config, it is only renamed. Otherwise the
            // standard config matching the foreground layout is copied, or slot 0 if none matches,
            // and it is marked non-standard so it is listed when its file is loaded later.
            if (klconfig[selectedKL].name == null) { // creation d'un nouveau clavier à partir du clavier actuel
                copyKLConfig(selectedKL, getActualKeyboard()); // on copie le clavier actuel
                klconfig[selectedKL].standard_keyboard = false;
            }
            
            // Spaces become underscores because the loader keeps only one token after "name ".
            newName = newName.Replace(" ", "_");
            klconfig[selectedKL].name = newName;
            KLNamecomboBox.Text = newName;
            actualizeDataGrid();
        }

        // copie le contenu d'une strucure vers une autre
        private void copyKLConfig(int copy, int original) {
            // Builds new arrays so edits to the copy leave the original's tables untouched; the
            // caller then overwrites name and standard_keyboard.
            klconfig[copy].name = klconfig[original].name;
            klconfig[copy].value = klconfig[original].value;
            klconfig[copy].tblBKey = new Keys[klconfig[original].tblBKey.Length];
            for (int i = 0; i < klconfig[original].tblBKey.Length; i++)
                klconfig[copy].tblBKey[i] = klconfig[original].tblBKey[i];
            klconfig[copy].tblBKey2 = new Keys[klconfig[original].tblBKey2.Length];
            for (int i = 0; i < klconfig[original].tblBKey2.Length; i++)
                klconfig[copy].tblBKey2[i] = klconfig[original].tblBKey2[i];
            klconfig[copy].modKey = new Keys[klconfig[original].modKey.Length];
            for (int i = 0; i < klconfig[original].modKey.Length; i++)
                klconfig[copy].modKey[i] = klconfig[original].modKey[i];
            klconfig[copy].newModKey = new Keys[klconfig[original].newModKey.Length];
            for (int i = 0; i < klconfig[original].newModKey.Length; i++)
                klconfig[copy].newModKey[i] = klconfig[original].newModKey[i];
            klconfig[copy].Oem = new String[klconfig[original].Oem.Length];
            for (int i = 0; i < klconfig[original].Oem.Length; i++)
                klconfig[copy].Oem[i] = klconfig[original].Oem[i];
            klconfig[copy].keyboardLayout = klconfig[original].keyboardLayout;
            klconfig[copy].modified = klconfig[original].modified;
            klconfig[copy].standard_keyboard = klconfig[original].standard_keyboard;
        }

        // actualise la config quand on change de clavier dans le comboBox
        private void KLNamecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;
            if (KLNamecomboBox.SelectedItem == null)
                return;

            // Combo indices skip standard configs, so the text is matched against names; if
            // nothing matches, selectedKL keeps its previous value.
            for (i = 0; i < nbKLconfig; i++) {
                if (klconfig[i].name == KLNamecomboBox.Text) {
                    selectedKL = i;
                    break;
                }
            }

            actualizeDataGrid();
        }

        // actualise les colonnes du dataGridview avec la config actuelle de selectedKL
        private void actualizeDataGrid()
        {
            // Rebuilds one row per tblBKey2 entry in order, so a row index equals a tblBKey2
            // index, which the key handler relies on. Each cell shows the key's Oem string when
            // set, else the Keys name.
            dataGridView1.Rows.Clear();
            
            for (int i = 0; i < klconfig[selectedKL].tblBKey2.Length; i++) {
                int key = klconfig[selectedKL].tblBKey2[i].GetHashCode();
                string tempo = klconfig[selectedKL].Oem[key];
                if (tempo == null)
                    tempo = intToKey[key].ToString();

                // The B-Key cell looks up Oem at the mapped key's code, not at the direct key's.
                string bKey = klconfig[selectedKL].Oem[klconfig[selectedKL].tblBKey[key].GetHashCode()];
                if (bKey == null)
                    bKey = (klconfig[selectedKL].tblBKey[key]).ToString();
                
                dataGridView1.Rows.Add(tempo, bKey);
            }
        }

        // lorsque l'utilisateur appuie sur une touche avec le focus dans le datagridview
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Set for every key press, including presses in the read-only first column.
            dataGridView1.key_block = true;

            // Only the B-Key column takes a new mapping.
            if (dataGridView1.CurrentCell.ColumnIndex != 1)
                return;

            int index = dataGridView1.CurrentCell.RowIndex, direct;
            // The row index picks the direct key from tblBKey2, and that key's entry in tblBKey is
            // replaced by the pressed key.
            direct = klconfig[selectedKL].tblBKey2[index].GetHashCode();
            klconfig[selectedKL].tblBKey[direct] = e.KeyCode;
            string tempo = klconfig[selectedKL].Oem[e.KeyCode.GetHashCode()];
            if (tempo == null)
                tempo = e.KeyCode.ToString();
            dataGridView1.CurrentCell.Value = tempo;
            // Flags the config for Save to write and for Cancel to reload.
            klconfig[selectedKL].modified = true;
        }

        // lorsqu'on active la fenetre on switch la langue
        private void clavierConfig_Activated(object sender, EventArgs e) {
            // While the form is active, keyboardActiv is the input layout; on deactivation the
            // form switches to kl_en_US.
            ActivateKeyboardLayout(keyboardActiv, 0);
        }

        // lorsqu'on désactive la fenetre on switch la langue
        private void clavierConfig_Deactivate(object sender, EventArgs e) {
            ActivateKeyboardLayout(kl_en_US, 0);
        }
        
        private void deleteButton_Click(object sender, EventArgs e)
        {
            // The file is only queued here; Save deletes it and Cancel reloads it.
            if (KLNamecomboBox.SelectedItem == null)
                return;

            // creation du string du fichier a supprimer
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "B-Key\\config");
            file = file + "\\" + klconfig[selectedKL].name + ".klcfg";
            
            // pointage vers la première valeur vide de files pour le remplir
            int i = 0;
            // Finds the first free queue slot.
            while (fileToDelete[i] != null) 
                i++;
            fileToDelete[i] = file;

            // Live configs after the deleted one shift down a slot, so slots 0 to nbKLconfig - 1
            // stay contiguous.
            nbKLconfig--;
            for (i = selectedKL; i < nbKLconfig; i++) // suppression du la configuration
                klconfig[i] = klconfig[i + 1];
            
            // A pending config sat at the old count, now nbKLconfig + 1, and moves down to stay
            // just past the live ones. E.g. 3 live configs plus a pending one in slot 3, delete
            // slot 1: the count becomes 2, slot 2 moves to 1, slot 3 moves to 2 and slot 3's name
            // is cleared.
            if (nbKLconfig < maxKL - 1) { // veriifie si on peut rajouter un clavier
                if (klconfig[nbKLconfig + 1].name == null) { // si il n'y a pas de config derrière
                    klconfig[nbKLconfig].name = null; // on met le champ de la config a null1
                } else { // sinon on copie la config derrière vers la config actuelle
                    klconfig[nbKLconfig] = klconfig[nbKLconfig + 1];
                    klconfig[nbKLconfig + 1].name = null;
                }
            } else // sinon on met le champ de la config a null
                klconfig[nbKLconfig].name = null;

            // suppression du contenu du combobox et selection du clavier précedent
            int index = KLNamecomboBox.SelectedIndex;
            // Setting SelectedIndex below raises SelectedIndexChanged, which refreshes the grid
            // for the new selection.
            KLNamecomboBox.Items.Remove(KLNamecomboBox.SelectedItem);
            if (index - 1 >= 0)
                KLNamecomboBox.SelectedIndex = (index - 1);
            else {
                if (KLNamecomboBox.Items.Count == 0) { // si il sera vide à la fin ==> on reset les champs
                    KLNamecomboBox.Text = null;
                    dataGridView1.Rows.Clear();
                }  else // sinon on met l'index a zero
                    KLNamecomboBox.SelectedIndex = 0;
            }

            
            // A slot is free again, so typing a new name is re-enabled.
            if (KLNamecomboBox.DropDownStyle == ComboBoxStyle.DropDownList) // si la fonction était en dropDownList
                KLNamecomboBox.DropDownStyle = ComboBoxStyle.DropDown; // on remet le param à DropDown
        }

        // initialise le tableau pour converioir directement les int directKey en Keys
        private void initializeIntToKey()
        {
            // Only the keys listed here are mapped: Back, Tab, Return, Capital, digits, letters
            // and OEM punctuation. Any other stored code reads as Keys.None.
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
            intToKey[Keys.OemCloseBrackets.GetHashCode()] = Keys.OemCloseBrackets;
            intToKey[Keys.OemQuotes.GetHashCode()] = Keys.OemQuotes;
            intToKey[Keys.Oem8.GetHashCode()] = Keys.Oem8;
            intToKey[Keys.OemBackslash.GetHashCode()] = Keys.OemBackslash;
        }

        // retourne le clavier actutellement actif
        private int getActualKeyboard()
        {
            // GetWindowThreadProcessId gives the foreground window's thread id; GetKeyboardLayout
            // then gives that thread's layout handle, compared as an int with each standard
            // config's value.
            int l = GetKeyboardLayout(GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero)).ToInt32();
            for (int i = 0; i < nbKLconfig; i++) {
                if (l == klconfig[i].value && klconfig[i].standard_keyboard)
                {
                    return i;
                }
            }
            // With no match, slot 0 becomes the copy source whatever it holds; callers reach this
            // only with at least one config loaded.
            return 0; // sinon erreur
        }

        #region language

        /// <summary>
        /// newLanguage indexes every BabelText array, and is kept for the error message in
        /// saveClavierConfig.
        /// </summary>
        public void languageChange(int newLanguage) {
            language = newLanguage;

            KLNamelabel.Text = text.nomDuClavier[newLanguage];
            AnnulerButton.Text = text.annuler[newLanguage];
            SaveButton.Text = text.enregistrer[newLanguage];
            DeleteButton.Text = text.supprimer[newLanguage];
            this.Text = text.configurationClavier[newLanguage];
        }
        #endregion

    }
}
