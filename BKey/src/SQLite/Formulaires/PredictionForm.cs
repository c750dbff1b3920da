/*
 * Shows word suggestions in a small, always-on-top window that keeps its position and size between
 * runs. Callers fill the list with loadPropositions (words beginning with typed text) or
 * loadRelations (words linked to a given word). Each of these looks the dictionary up by id
 * through AbstractDAOFactory and labels the items F1, F2 and so on. The chosen words are read back
 * through GetAdvicedWords or GetAdvicedWord, where F1 corresponds to index 0. Items are
 * owner-drawn, and row height and font size step up as the window grows taller. The end of each
 * resize writes the window bounds to a file under the user's Documents folder, and the constructor
 * reads them back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using SQLite.Model;
using SQLite.Persistance.DAO.Interfaces;
using System.Windows.Forms;
using SQLite.Exceptions;
using SQLite.Persistance.Factories;
using System.IO;

namespace SQLite.Formulaires
{
    public class PredictionForm : Form
    {
        private IContainer components = null;
        private ListBox lstChoix;
        /// <summary>
        /// Words behind the shown items, in the same order. It starts empty, loadPropositions
        /// replaces it with a new list, and loadRelations clears and refills it in place. A list
        /// obtained earlier from GetAdvicedWords therefore sees changes made by loadRelations but
        /// not those made by loadPropositions.
        /// </summary>
        private List<Word> advicedWords;
        /// <summary>
        /// Stays null until loadRelations first finds the requested word.
        /// </summary>
        private List<Relationship> adviceRelationships;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PredictionForm));
            this.lstChoix = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstChoix
            // 
            this.lstChoix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstChoix.Enabled = false;
            this.lstChoix.FormattingEnabled = true;
            this.lstChoix.ItemHeight = 20;
            this.lstChoix.Location = new System.Drawing.Point(0, 0);
            this.lstChoix.Name = "lstChoix";
            this.lstChoix.Size = new System.Drawing.Size(200, 122);
            this.lstChoix.TabIndex = 0;
            // 
            // PredictionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 122);
            this.ControlBox = false;
            this.Controls.Add(this.lstChoix);
            this.Enabled = false;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(200, 200);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximumSize = new System.Drawing.Size(677, 397);
            this.Name = "PredictionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Prédiction de mots";
            this.TopMost = true;
            this.ResizeEnd += new System.EventHandler(this.PredictionForm_ResizeEnd);
            this.ResumeLayout(false);

        }

        public PredictionForm()
        {
            this.InitializeComponent();
            // Owner drawing lets lstBox_DrawItem set row height and font for each height band. It
            // is set here because InitializeComponent leaves the default draw mode.
            lstChoix.DrawMode = DrawMode.OwnerDrawFixed;
            lstChoix.DrawItem += new DrawItemEventHandler(lstBox_DrawItem);
            advicedWords = new List<Word>();
            // Runs after InitializeComponent so the saved bounds replace the designer's.
            // StartPosition is Manual, so the restored Location is kept, and a restored Size
            // larger than MaximumSize is clamped to it.
            LoadWindow();
        }

        /// <summary>
        /// Picks a band from the form's height, not the list's: 100 to 200 gives rows of 20 and
        /// font 12, 201 to 300 gives 30 and 13, 301 to 350 gives 40 and 14, and above 350 gives 50
        /// and 15. For example, a form 250 high draws each row with a bottom separator line and
        /// sets font 13 if the list has another size. The bands do not overlap, so at most one
        /// branch runs for each item.
        /// </summary>
        void lstBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (Size.Height >= 100 && Size.Height <= 200)
            {
                ((ListBox)sender).ItemHeight = 20;
                e.DrawBackground();
                e.Graphics.DrawLine(Pens.Black, new Point(e.Bounds.Left,
                  e.Bounds.Bottom - 1), new Point(e.Bounds.Right,
                    e.Bounds.Bottom - 1));
                // The text uses the list's current font. The band's font is assigned after
                // drawing, so a change of band shows on the next repaint. It is assigned only when
                // it changes: mono repaints on every assignment, even of an equal font.
                TextRenderer.DrawText(e.Graphics, lstChoix.Items[e.Index].ToString(), lstChoix.Font, e.Bounds, lstChoix.ForeColor, TextFormatFlags.Default);
                e.DrawFocusRectangle();
                if (((ListBox)sender).Font.Size != 12)
                    ((ListBox)sender).Font = new Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            }
            if (Size.Height > 200 && Size.Height <= 300)
            {
                ((ListBox)sender).ItemHeight = 30;
                e.DrawBackground();
                e.Graphics.DrawLine(Pens.Black, new Point(e.Bounds.Left,
                  e.Bounds.Bottom - 1), new Point(e.Bounds.Right,
                    e.Bounds.Bottom - 1));
                TextRenderer.DrawText(e.Graphics, lstChoix.Items[e.Index].ToString(), lstChoix.Font, e.Bounds, lstChoix.ForeColor, TextFormatFlags.Default);
                e.DrawFocusRectangle();
                if (((ListBox)sender).Font.Size != 13)
                    ((ListBox)sender).Font = new Font("Microsoft Sans Serif", 13, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            }
            if (Size.Height > 300 && Size.Height <= 350)
            {
                ((ListBox)sender).ItemHeight = 40;
                e.DrawBackground();
                e.Graphics.DrawLine(Pens.Black, new Point(e.Bounds.Left,
                  e.Bounds.Bottom - 1), new Point(e.Bounds.Right,
                    e.Bounds.Bottom - 1));
                TextRenderer.DrawText(e.Graphics, lstChoix.Items[e.Index].ToString(), lstChoix.Font, e.Bounds, lstChoix.ForeColor, TextFormatFlags.Default);
                e.DrawFocusRectangle();
                if (((ListBox)sender).Font.Size != 14)
                    ((ListBox)sender).Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            }
            if (Size.Height > 350)
            {
                ((ListBox)sender).ItemHeight = 50;
                e.DrawBackground();
                e.Graphics.DrawLine(Pens.Black, new Point(e.Bounds.Left,
                  e.Bounds.Bottom - 1), new Point(e.Bounds.Right,
                    e.Bounds.Bottom - 1));
                TextRenderer.DrawText(e.Graphics, lstChoix.Items[e.Index].ToString(), lstChoix.Font, e.Bounds, lstChoix.ForeColor, TextFormatFlags.Default);
                e.DrawFocusRectangle();
                if (((ListBox)sender).Font.Size != 15)
                    ((ListBox)sender).Font = new Font("Microsoft Sans Serif", 15, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            }
        }

        /// <summary>
        /// Remplit la liste des mots proposés commençant par le texte donné et les affiche
        /// </summary>
        /// <param name="dictionnary">Dictionnaire utilisé</param>
        /// <param name="minCharacters">Minimum de caractères à partir de laquelle il faut afficher des propositions</param>
        /// <param name="nbPropositions">Nombre de propositions de mots à afficher</param>
        /// <param name="text">Texte à rechercher (mots commencant par ce texte)</param>
        public void loadPropositions(int dictionnary, int minCharacters, int nbPropositions, string text)
        {
            // minCharacters and nbPropositions are passed straight to ResearchByBeginning, which
            // applies them; the dictionary is looked up again on every call.
            Dictionnary dic = AbstractDAOFactory.GetDAOFactory().GetDictionnaryDAO().Research(dictionnary);
            IWordDAO wordDAO = AbstractDAOFactory.GetDAOFactory().GetWordDAO();
            advicedWords = wordDAO.ResearchByBeginning(dic, text, nbPropositions, minCharacters);
            // Items are rebuilt from scratch: label F1 matches advicedWords[0], F2 matches
            // advicedWords[1], and so on.
            lstChoix.Items.Clear();
            int i = 1;
            foreach (Word word in advicedWords)
            {
               lstChoix.Items.Add("F" + i + " : " + word.Text);
               i++;
            }
        }

        /// <summary>
        /// Remplit la liste des mots proposés à partir des relations du mot donné et les affiche
        /// </summary>
        /// <param name="dictionnary">Dictionnaire utilisé</param>
        /// <param name="nbPropositions">Nombre de propositions de mots à afficher</param>
        /// <param name="text">Mot dont les relations sont recherchées</param>
        public void loadRelations(int dictionnary, int nbPropositions, string text)
        {
            Dictionnary dictionnaryModel = AbstractDAOFactory.GetDAOFactory().GetDictionnaryDAO().Research(dictionnary);
            Word word;
            // A WordNotFoundException is turned into null instead of propagating, which leads to
            // the emptying branch below.
            try
            {
                word = AbstractDAOFactory.GetDAOFactory().GetWordDAO().ResearchByText(dictionnaryModel, text);
            }
            catch (WordNotFoundException)
            {
                word = null;
            }
            if (word != null)
            {
                // Each relationship's last word becomes a suggestion, in the order returned by
                // ResearchByWordWithLimit.
                adviceRelationships = AbstractDAOFactory.GetDAOFactory().GetRelationshipDAO().ResearchByWordWithLimit(word, nbPropositions);
                advicedWords.Clear();
                foreach (Relationship relationship in adviceRelationships)
                {
                    advicedWords.Add(relationship.GetLastWord());
                }
                lstChoix.Items.Clear();
                int i = 1;
                foreach (Word mot in advicedWords)
                {
                    lstChoix.Items.Add("F" + i + " : " + mot.Text);
                    i++;
                }
            }
            else
            {
                // An unknown word empties advicedWords and the shown items.
                // adviceRelationships keeps its previous contents.
                advicedWords.Clear();
                lstChoix.Items.Clear();
            }
        }
           
        /// <summary>
        /// Obtenir les mots proposés à l'utilisateur
        /// </summary>
        /// <returns>Liste de mots proposés</returns>
        public List<Word> GetAdvicedWords()
        {
            // Returns the field itself, not a copy, so the caller shares the list that later loads
            // change.
            return advicedWords;
        }

        /// <summary>
        /// Obtenir les relations de mots proposées à l'utilisateur
        /// </summary>
        /// <returns>Liste de relations proposées</returns>
        public List<Relationship> GetRelationships()
        {
            return adviceRelationships;
        }

        /// <summary>
        /// Obtenir un mot spécifique en fonction de son index
        /// </summary>
        /// <param name="id">Index du mot proposé</param>
        /// <returns>Le mot retourné ou null si l'index n'existe pas</returns>
        public string GetAdvicedWord(int id)
        {
            string word = null;
            // The index is zero-based: with three suggestions, ids 0 to 2 return the text and id 3
            // returns null.
            if (advicedWords != null && advicedWords.Count > id)
            {
                word = advicedWords[id].Text;
            }
            return word;
        }

        /// <summary>
        /// Enregistre la position et la taille de la fenêtre de proposition
        /// </summary>
        private void PredictionForm_ResizeEnd(object sender, EventArgs e)
        {
            // Only the outer bounds are saved, as x;y;width;height on one line, and LoadWindow
            // reads the fields in this same order.
            PredictionForm window = (PredictionForm)sender;
            int x = window.Location.X;
            int y = window.Location.Y;
            int height = window.Size.Height;
            int width = window.Size.Width;
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            String file = Path.Combine(path, "B-Key\\config\\config_window.bkcfg");
            // Creates the B-Key\config folder if needed so the first save can open the file; the
            // StreamWriter overwrites any existing file.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            StreamWriter fileConfigWindow = new StreamWriter(file);
            fileConfigWindow.WriteLine(x + ";" + y + ";" + width + ";" + height);
            fileConfigWindow.Close();
        }

        private void LoadWindow()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            String file = Path.Combine(path, "B-Key\\config\\config_window.bkcfg");
            if (File.Exists(file))
            {
                // The trailing newline written by WriteLine ends up on the height field, and
                // Convert.ToInt32 accepts surrounding white space, so that field still parses.
                string[] fichierConfigWindow = File.ReadAllText(file).Split(';');
                var point = new Point(Convert.ToInt32(fichierConfigWindow[0]), Convert.ToInt32(fichierConfigWindow[1]));
                Location = point;
                var size = new Size(Convert.ToInt32(fichierConfigWindow[2]), Convert.ToInt32(fichierConfigWindow[3]));
                Size = size;
            }
        }
    }
}
