/*
 * Keeps an editable two-column grid that pairs each abbreviation with the text it stands for,
 * stores it in abreviation.bkcfg under the user's documents folder, and answers lookups through
 * abrevCheck. The constructor loads the file before it sets loaded, so the cell-change handler
 * reacts only to later edits. Cancel hides the form and reloads the file to drop unsaved edits,
 * and Save hides it and rewrites the file. Edits to the abbreviation column are cut down to ASCII
 * letters and checked against the other rows, and old_abrev, recorded when an edit begins, is used
 * to undo a duplicate. Activating and deactivating the form switches between two keyboard layout
 * handles supplied from outside.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace B_Key
{
    public partial class AbreviationForm : Form
    {
        private BabelText text;
        /// <summary>
        /// Stays false during the first load in the constructor, so
        /// abreviationGridView_CellValueChanged does nothing until then.
        /// </summary>
        private bool loaded = false;
        /// <summary>
        /// Makes the alphabet-limit message show only once per form instance, on the first edit of
        /// an abbreviation cell.
        /// </summary>
        private bool firstMessage = true;
        /// <summary>
        /// Abbreviation cell value captured in CellBeginEdit; CellValueChanged puts it back when
        /// the new value duplicates another row, and an empty value means the row is removed
        /// instead.
        /// </summary>
        private string old_abrev = "";
        /// <summary>
        /// Both handles stay IntPtr.Zero until setKlUS and changeKeyboardActiv are called, and that
        /// zero value is what the activation handlers pass on.
        /// </summary>
        private IntPtr keyboardActiv, kl_en_US;
        /// <summary>
        /// Index into every BabelText string array, so it must be valid for all of them.
        /// </summary>
        private int language = 0;

        public AbreviationForm()
        {
            InitializeComponent();
            abreviationGridView.CellValueChanged += new DataGridViewCellEventHandler(abreviationGridView_CellValueChanged);
            abreviationGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(abreviationGridView_CellBeginEdit);
            this.Activated += new EventHandler(AbreviationForm_Activated);
            this.Deactivate += new EventHandler(AbreviationForm_Deactivate);
            this.text = new BabelText();
            this.loadAbreviation();
            this.loaded = true;
        }
        public void setKlUS(IntPtr klUS)
        {
            this.kl_en_US = klUS;
        }
        public void changeKeyboardActiv(IntPtr ka)
        {
            this.keyboardActiv = ka;
        }

        private void AbreviationForm_Deactivate(object sender, EventArgs e)
        {
            // Leaving the form switches the keyboard to the handle given through setKlUS.
            ActivateKeyboardLayout(this.kl_en_US, 0);
        }

        private void AbreviationForm_Activated(object sender, EventArgs e)
        {
            // Coming back to the form restores the layout given through changeKeyboardActiv.
            ActivateKeyboardLayout(this.keyboardActiv, 0);
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr ActivateKeyboardLayout(IntPtr hkl, int uFlags);

        //********************************* controle des fenetres ******************************************************************************
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Reloading discards unsaved edits only when the file exists, because loadAbreviation
            // returns before clearing the grid when there is no file.
            this.loadAbreviation();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            this.Hide();
            this.saveAbreviation();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            int i_index = this.abreviationGridView.CurrentCell.RowIndex;
            // The last grid row is never removed; every loop in this class also stops before that
            // row, so it is never read or saved.
            if(i_index < this.abreviationGridView.Rows.Count - 1)  this.abreviationGridView.Rows.Remove(this.abreviationGridView.Rows[i_index]);
        }
        /// <summary>
        /// Returns the text of the first row whose abbreviation matches exactly (case-sensitive),
        /// or String.Empty if nothing matches; rows with either cell null are skipped.
        /// </summary>
        public string abrevCheck(string abrev)
        {
            string s_retour = String.Empty;
            //VÉRIFIER DANS LA COLLONNE ABREVIATION SI IL N'Y A PAS UNE CORRESPONDANCE
            for (int i = 0; i < this.abreviationGridView.Rows.Count - 1; i++)
            {
                if(this.abreviationGridView.Rows[i].Cells[0].Value != null && this.abreviationGridView.Rows[i].Cells[1].Value != null)
                {
                    if (abrev == this.abreviationGridView.Rows[i].Cells[0].Value.ToString())
                    {
                        s_retour = this.abreviationGridView.Rows[i].Cells[1].Value.ToString();
                        break;
                    }
                }
            }
            return s_retour;
        }
        private void abreviationGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // In the abbreviation column only A–Z, Backspace and Tab clear key_block and every
            // other key sets it; in the other column key_block is always cleared.
            if (this.abreviationGridView.CurrentCell.ColumnIndex == 0)
            {
                int index = this.abreviationGridView.CurrentCell.RowIndex;

                if (((e.KeyCode >= Keys.A) && (e.KeyCode <= Keys.Z)) || (e.KeyCode == Keys.Back) || e.KeyCode == Keys.Tab)
                {
                    this.abreviationGridView.key_block = false;
                }
                else
                    this.abreviationGridView.key_block = true;
            }
            else
                this.abreviationGridView.key_block = false;
        }

        /// <summary>
        /// Adds a row only if the abbreviation is still non-empty after filtering and no other row
        /// has it; checkIfAbrevExist shows an error box when it finds a duplicate.
        /// </summary>
        private bool addItem(string strAbreviation, string strCorrespondance)
        {
            strAbreviation = this.removeSpecialChar(strAbreviation);
            if (strAbreviation != "" && checkIfAbrevExist(this.abreviationGridView.Rows.Count - 1, strAbreviation) == false)
            {
                this.abreviationGridView.Rows.Add(strAbreviation, strCorrespondance);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Keeps only ASCII letters, for example "a-b1" gives "ab" and "é" gives ""; characters
        /// above 32767 become negative through the short cast and are dropped too.
        /// </summary>
        private string removeSpecialChar(string str)
        {
            string retour = "";
            for (int i = 0; i < str.Length; i++)
            {
                // a-z : 97 to 122
                // A-Z : 65 to 90
                short unicode = (short)str[i];

                if ((unicode >= 97 && unicode <= 122) || (unicode >= 65 && unicode <= 90))
                    retour += str[i].ToString();
            }
            return retour;
        }
        public void addItemAndSave(string strAbreviation, string strCorrespondance)
        {
            // The file is rewritten only when the row was actually added.
            if (this.addItem(strAbreviation, strCorrespondance))
                this.saveAbreviation();
        }
        //****************************************************** Sauvegarde ***********************************************************
        private Boolean saveAbreviation()
        {
            StreamWriter W;

            //write in the file
            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "B-Key\\config\\" + "abreviation.bkcfg");
            try
            {
                // Opening fails, for example, when the B-Key\config folder does not exist; nothing
                // is written then.
                W = new StreamWriter(path);
            }
            catch
            {
                MessageBox.Show(this.text.cannotWrite[this.language] + "\"abreviation.bkcfg\".", this.text.erreur[this.language], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            W.WriteLine("Abreviation List");

            //supprime les entrées vides
            for (int i = 0; i < this.abreviationGridView.Rows.Count - 1; i++)
            {
                // Rows with a missing cell are dropped from the grid itself, and i-- checks the
                // row that moves into index i, so the size line below matches the rows written.
                if (this.abreviationGridView.Rows[i].Cells[0].Value == null || this.abreviationGridView.Rows[i].Cells[1].Value == null)
                {
                    this.abreviationGridView.Rows.Remove(this.abreviationGridView.Rows[i]);
                    i--;
                }
            }

            //écrit la grille dans le fichier de configuration
            W.WriteLine("size " + (this.abreviationGridView.Rows.Count - 1));
            for (int i = 0; i < this.abreviationGridView.Rows.Count - 1; i++)
            {
                // The path variable now holds the output line: the abbreviation, then the decimal
                // code of each character of the text, then 0; "bj" for "Hi" is written as "bj 72
                // 105 0".
                path = this.abreviationGridView.Rows[i].Cells[0].Value.ToString() + " ";
                String str = this.abreviationGridView.Rows[i].Cells[1].Value.ToString();

                for (int j = 0; j < str.Length; j++)
                    path += ((int)str[j]) + " ";
                
                path += 0;

                W.WriteLine(path);
            }
            W.WriteLine("end");
            W.Close();

            return true;
        }

        /// <summary>
        /// Returns true only when the header, the size line and every entry line parse; on a
        /// failure after Rows.Clear the rows read so far stay in the grid.
        /// </summary>
        private Boolean loadAbreviation()
        {
            StreamReader R;
            //lit le fichier
            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "B-Key\\config\\" + "abreviation.bkcfg");

            if(System.IO.File.Exists(path) == false)
                return false;

            try
            {
                R = new StreamReader(path);
            }
            catch
            {
                MessageBox.Show(this.text.cannotOpen[this.language] + "\"abreviation.bkcfg\".", this.text.erreur[this.language], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //vérifie le code secret
            if (R.ReadLine() != "Abreviation List")
            {
                R.Close();
                return false;
            }

            //charge la grille
            String line;
            // Lines before the first line containing "size " are skipped; no such line ends the
            // load.
            while (true)
            {
                line = R.ReadLine();
                if (line == null)
                {
                    R.Close();
                    return false;
                }
                if (line.Contains("size "))
                    break;
            }

            String sizeStr = getSecondString(line);
            if (sizeStr == null)
            {
                R.Close();
                return false;
            }

            int iNbrLine;
            try
            {
                iNbrLine = Convert.ToInt32(sizeStr);
            }
            catch
            {
                R.Close();
                return false;
            }
            // Existing rows go only after the header and size have parsed, so a bad file up to
            // this point leaves the grid untouched.
            this.abreviationGridView.Rows.Clear();

            for (int i = 0; i < iNbrLine; i++)
            {
                line = R.ReadLine();
                if (line == null)
                {
                    R.Close();
                    return false;
                }
                String[] arrLine = line.Split(' ');
                // An entry needs an abbreviation, at least one code and the 0 terminator, so a
                // line with an empty text ("bj 0") is skipped.
                if (arrLine.Length < 3) continue;

                sizeStr = "";

                int valAscii;
                for (int j = 1; ; j++)
                {
                    // A line without the 0 terminator runs past its last token, which throws
                    // inside this try and ends the load with false.
                    try { valAscii = Convert.ToInt32(arrLine[j]); }
                    catch { R.Close(); return false; }
                    if (valAscii > 65535 || valAscii < 0) { R.Close(); return false; }

                    if ((ushort)valAscii == 0)
                    {
                        // The entry goes through addItem, so its abbreviation is filtered to
                        // letters again and a duplicate is rejected with an error box.
                        this.addItem(arrLine[0], sizeStr);
                        break;
                    }

                    sizeStr += ((char)valAscii).ToString();
                }
            }
            R.Close();
            return true;
        }
        /// <summary>
        /// Returns the first non-empty token after the first token, so "size  3" gives "3"; returns
        /// null when there is none.
        /// </summary>
        private String getSecondString(String line)
        {
            String[] arr = line.Split(' ');
            if (arr.Length < 2) return null;
            int i;

            for (i = 1; i < arr.Length; i++)
            {
                if (arr[i] != "") break;
            }
            if (i >= arr.Length) return null;

            return arr[i];
        }
        private void abreviationGridView_CellValueChanged(object sender, EventArgs e)
        {
            if (this.loaded)
            {
                if (this.abreviationGridView.CurrentCell == null)
                    return;

                if (this.abreviationGridView.CurrentCell.ColumnIndex != 0)
                    return;

                int index = this.abreviationGridView.CurrentCell.RowIndex;

                //supprime la ligne si la valeur est nulle
                // A line goes once the edit is over: mono commits the edit again, or moves to a line
                // that is gone, when the edited line goes during the commit.
                if (this.abreviationGridView.CurrentCell.Value == null || this.abreviationGridView.CurrentCell.Value.ToString() == "")
                {
                    // The row removal is posted through BeginInvoke so that it runs after the
                    // current edit has finished.
                    this.BeginInvoke(new Action<DataGridViewRow>(this.abreviationGridView.Rows.Remove), this.abreviationGridView.Rows[index]);
                }
                else
                {
                    //Vérifie s'il y a des caractère spéciaux dans la lettre d'abbréviation
                    string abrev = this.abreviationGridView.CurrentCell.Value.ToString();
                    // The duplicate check uses the filtered value, so "a1" counts as a duplicate
                    // of an existing "a".
                    abrev = this.removeSpecialChar(abrev);

                    if (this.checkIfAbrevExist(index, abrev))
                    { //si l'abbréviation existe déjà
                        //si j'ajoute une ligne par programme, il ne connait pas old_abrev
                        if (this.old_abrev == "" || this.old_abrev == String.Empty)
                            this.BeginInvoke(new Action<DataGridViewRow>(this.abreviationGridView.Rows.Remove), this.abreviationGridView.Rows[index]);
                        else
                        {
                            // Restoring the old value raises this handler again; that value is
                            // unique, so the second pass changes nothing.
                            this.abreviationGridView.CurrentCell.Value = this.old_abrev;
                            this.old_abrev = String.Empty;
                        }
                    }
                    // Set only when it changes: mono raises CellValueChanged again even for an equal value.
                    else if (abrev != this.abreviationGridView.CurrentCell.Value.ToString())
                        this.abreviationGridView.CurrentCell.Value = abrev;

                }
            }
        }
        /// <summary>
        /// Compares strAbrev with the abbreviation of every other row, skipping row index and null
        /// cells, and shows the error box itself whenever it returns true.
        /// </summary>
        private bool checkIfAbrevExist(int index, String strAbrev)
        {
            bool flag = false;
            String cellVal;

            // Row index is passed as Rows.Count - 1 by addItem, which keeps every real row in the
            // comparison.
            for (int i = 0; i < this.abreviationGridView.Rows.Count - 1; i++)
            {
                if (i == index || this.abreviationGridView.Rows[i].Cells[0].Value == null)
                    continue;
                cellVal = this.abreviationGridView.Rows[i].Cells[0].Value.ToString();
                if (strAbrev == cellVal)
                {
                    flag = true;
                    break;
                }
            }
            if (flag)
            {
                MessageBox.Show(this.text.abrevExisteDeja[this.language], this.text.erreur[this.language], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            return false;
        }

        private void abreviationGridView_CellBeginEdit(object sender, EventArgs e)
        {
            if (this.abreviationGridView.CurrentCell.ColumnIndex == 0)
            {
                if (this.firstMessage)
                {
                    this.firstMessage = false;
                    MessageBox.Show(this.text.limiteAlphabete[this.language], this.text.abreviationLimitation[this.language], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Records the value before editing so CellValueChanged can restore it if the edit
                // makes a duplicate.
                if (this.abreviationGridView.CurrentCell.Value == null) this.old_abrev = String.Empty;
                else this.old_abrev = this.abreviationGridView.CurrentCell.Value.ToString();
            }
        }
        /// <summary>
        /// Only updates headers, button texts and the caption; it does not reload or resave the
        /// grid.
        /// </summary>
        public void languageChange(int newLanguage)
        {
            this.language = newLanguage;
            this.correspondanceCol.HeaderText = this.text.correspondance[this.language];
            this.abrevCol.HeaderText = this.text.abreviation[this.language];

            this.SaveButton.Text = this.text.enregistrer[this.language];
            this.CancelButton2.Text = this.text.annuler[this.language];
            this.DeleteButton.Text = this.text.supprimerLigneActive[this.language];
            this.Text = this.text.abreviation[this.language];
        }
    }
}
