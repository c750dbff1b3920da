namespace TutorialBKeyApp
{
    partial class TutorialBKey
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TutorialBKey));
            this.rtbxCorps1 = new System.Windows.Forms.RichTextBox();
            this.tbxTitre1 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rtbxCorps2 = new System.Windows.Forms.RichTextBox();
            this.tbxTitre2 = new System.Windows.Forms.TextBox();
            this.tbxTest1 = new System.Windows.Forms.TextBox();
            this.tbxTitre3 = new System.Windows.Forms.TextBox();
            this.rtbxCorps3 = new System.Windows.Forms.RichTextBox();
            this.tbxTest2 = new System.Windows.Forms.TextBox();
            this.tbxTitre4 = new System.Windows.Forms.TextBox();
            this.linkLabelManuel = new System.Windows.Forms.LinkLabel();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // rtbxCorps1
            // 
            this.rtbxCorps1.BackColor = System.Drawing.SystemColors.Control;
            this.rtbxCorps1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbxCorps1.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtbxCorps1.Location = new System.Drawing.Point(12, 38);
            this.rtbxCorps1.Name = "rtbxCorps1";
            this.rtbxCorps1.ReadOnly = true;
            this.rtbxCorps1.Size = new System.Drawing.Size(673, 59);
            this.rtbxCorps1.TabIndex = 0;
            this.rtbxCorps1.TabStop = false;
            this.rtbxCorps1.Text = resources.GetString("rtbxCorps1.Text");
            // 
            // tbxTitre1
            // 
            this.tbxTitre1.BackColor = System.Drawing.SystemColors.Control;
            this.tbxTitre1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxTitre1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbxTitre1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxTitre1.Location = new System.Drawing.Point(12, 12);
            this.tbxTitre1.Name = "tbxTitre1";
            this.tbxTitre1.ReadOnly = true;
            this.tbxTitre1.Size = new System.Drawing.Size(673, 13);
            this.tbxTitre1.TabIndex = 1;
            this.tbxTitre1.TabStop = false;
            this.tbxTitre1.Text = "Félicitations, B-Key est installé correctement !";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 103);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(673, 222);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // rtbxCorps2
            // 
            this.rtbxCorps2.BackColor = System.Drawing.SystemColors.Control;
            this.rtbxCorps2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbxCorps2.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtbxCorps2.Location = new System.Drawing.Point(12, 350);
            this.rtbxCorps2.Name = "rtbxCorps2";
            this.rtbxCorps2.ReadOnly = true;
            this.rtbxCorps2.Size = new System.Drawing.Size(673, 46);
            this.rtbxCorps2.TabIndex = 3;
            this.rtbxCorps2.TabStop = false;
            this.rtbxCorps2.Text = "Sur l’image ci-dessus les touches en majuscule sont accessibles en accès direct.\n\n" +
                "Zone de tests :";
            // 
            // tbxTitre2
            // 
            this.tbxTitre2.BackColor = System.Drawing.SystemColors.Control;
            this.tbxTitre2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxTitre2.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbxTitre2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxTitre2.Location = new System.Drawing.Point(12, 331);
            this.tbxTitre2.Name = "tbxTitre2";
            this.tbxTitre2.ReadOnly = true;
            this.tbxTitre2.Size = new System.Drawing.Size(673, 13);
            this.tbxTitre2.TabIndex = 4;
            this.tbxTitre2.TabStop = false;
            this.tbxTitre2.Text = "Utilisation en pression directe";
            // 
            // tbxTest1
            // 
            this.tbxTest1.Location = new System.Drawing.Point(12, 402);
            this.tbxTest1.Name = "tbxTest1";
            this.tbxTest1.Size = new System.Drawing.Size(673, 20);
            this.tbxTest1.TabIndex = 0;
            // 
            // tbxTitre3
            // 
            this.tbxTitre3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxTitre3.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbxTitre3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxTitre3.Location = new System.Drawing.Point(12, 438);
            this.tbxTitre3.Name = "tbxTitre3";
            this.tbxTitre3.ReadOnly = true;
            this.tbxTitre3.Size = new System.Drawing.Size(673, 13);
            this.tbxTitre3.TabIndex = 5;
            this.tbxTitre3.TabStop = false;
            this.tbxTitre3.Text = "Utilisation avec touche bascule";
            // 
            // rtbxCorps3
            // 
            this.rtbxCorps3.BackColor = System.Drawing.SystemColors.Control;
            this.rtbxCorps3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbxCorps3.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtbxCorps3.Location = new System.Drawing.Point(12, 457);
            this.rtbxCorps3.Name = "rtbxCorps3";
            this.rtbxCorps3.ReadOnly = true;
            this.rtbxCorps3.Size = new System.Drawing.Size(673, 57);
            this.rtbxCorps3.TabIndex = 6;
            this.rtbxCorps3.TabStop = false;
            this.rtbxCorps3.Text = "Sur l’image ci-dessus les touches en minuscule sont accessibles en pressant simult" +
                "anément la touche correspondante et la touche bascule (espace).\n\nZone de tests :";
            // 
            // tbxTest2
            // 
            this.tbxTest2.Location = new System.Drawing.Point(12, 520);
            this.tbxTest2.Name = "tbxTest2";
            this.tbxTest2.Size = new System.Drawing.Size(673, 20);
            this.tbxTest2.TabIndex = 7;
            // 
            // tbxTitre4
            // 
            this.tbxTitre4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxTitre4.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbxTitre4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxTitre4.Location = new System.Drawing.Point(12, 555);
            this.tbxTitre4.Name = "tbxTitre4";
            this.tbxTitre4.ReadOnly = true;
            this.tbxTitre4.Size = new System.Drawing.Size(673, 13);
            this.tbxTitre4.TabIndex = 8;
            this.tbxTitre4.TabStop = false;
            this.tbxTitre4.Text = "Aide";
            // 
            // linkLabelManuel
            // 
            this.linkLabelManuel.AutoSize = true;
            this.linkLabelManuel.Location = new System.Drawing.Point(9, 571);
            this.linkLabelManuel.Name = "linkLabelManuel";
            this.linkLabelManuel.Size = new System.Drawing.Size(224, 13);
            this.linkLabelManuel.TabIndex = 10;
            this.linkLabelManuel.TabStop = true;
            this.linkLabelManuel.Text = "Consulter le manuel d\'utilisation en cliquant ici.";
            this.linkLabelManuel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelManuel_LinkClicked);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(610, 566);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "Quitter";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // TutorialBKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(697, 599);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.linkLabelManuel);
            this.Controls.Add(this.tbxTitre4);
            this.Controls.Add(this.tbxTest2);
            this.Controls.Add(this.rtbxCorps3);
            this.Controls.Add(this.tbxTitre3);
            this.Controls.Add(this.tbxTest1);
            this.Controls.Add(this.tbxTitre2);
            this.Controls.Add(this.rtbxCorps2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tbxTitre1);
            this.Controls.Add(this.rtbxCorps1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(705, 633);
            this.MinimumSize = new System.Drawing.Size(705, 633);
            this.Name = "TutorialBKey";
            this.Text = "Didacticiel B-Key";
            this.Load += new System.EventHandler(this.TutorialBKey_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtbxCorps1;
        private System.Windows.Forms.TextBox tbxTitre1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RichTextBox rtbxCorps2;
        private System.Windows.Forms.TextBox tbxTitre2;
        private System.Windows.Forms.TextBox tbxTest1;
        private System.Windows.Forms.TextBox tbxTitre3;
        private System.Windows.Forms.RichTextBox rtbxCorps3;
        private System.Windows.Forms.TextBox tbxTest2;
        private System.Windows.Forms.TextBox tbxTitre4;
        private System.Windows.Forms.LinkLabel linkLabelManuel;
        private System.Windows.Forms.Button buttonClose;
    }
}
