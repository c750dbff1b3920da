namespace B_Key
{
    partial class AbreviationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SaveButton = new System.Windows.Forms.Button();
            this.CancelButton2 = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.abreviationGridView = new B_Key.dgv();
            this.abrevCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.correspondanceCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.abreviationGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(331, 491);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(130, 23);
            this.SaveButton.TabIndex = 3;
            this.SaveButton.Text = "Enregistrer";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CancelButton2
            // 
            this.CancelButton2.Location = new System.Drawing.Point(12, 491);
            this.CancelButton2.Name = "CancelButton2";
            this.CancelButton2.Size = new System.Drawing.Size(130, 23);
            this.CancelButton2.TabIndex = 1;
            this.CancelButton2.Text = "Annuler";
            this.CancelButton2.UseVisualStyleBackColor = true;
            this.CancelButton2.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(171, 491);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(130, 23);
            this.DeleteButton.TabIndex = 2;
            this.DeleteButton.Text = "Supprimer la ligne active";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // abreviationGridView
            // 
            this.abreviationGridView.AllowUserToResizeColumns = false;
            this.abreviationGridView.AllowUserToResizeRows = false;
            this.abreviationGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.abreviationGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.abreviationGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.abreviationGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.abrevCol,
            this.correspondanceCol});
            this.abreviationGridView.EnableHeadersVisualStyles = false;
            this.abreviationGridView.Location = new System.Drawing.Point(12, 12);
            this.abreviationGridView.Name = "abreviationGridView";
            this.abreviationGridView.RowHeadersVisible = false;
            this.abreviationGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.abreviationGridView.Size = new System.Drawing.Size(449, 473);
            this.abreviationGridView.TabIndex = 0;
            this.abreviationGridView.dgv_KeyDown += new System.EventHandler<System.Windows.Forms.KeyEventArgs>(this.abreviationGridView_KeyDown);
            // 
            // abrevCol
            // 
            this.abrevCol.HeaderText = "Abréviation";
            this.abrevCol.Name = "abrevCol";
            this.abrevCol.Width = 80;
            // 
            // correspondanceCol
            // 
            this.correspondanceCol.HeaderText = "Correspondance";
            this.correspondanceCol.Name = "correspondanceCol";
            this.correspondanceCol.Width = 349;
            // 
            // AbreviationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 526);
            this.ControlBox = false;
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.CancelButton2);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.abreviationGridView);
            this.Icon = figures.logo_JALTANIX_blue;
            this.MaximumSize = new System.Drawing.Size(481, 560);
            this.MinimumSize = new System.Drawing.Size(481, 560);
            this.Name = "AbreviationForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Abreviation";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.abreviationGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private dgv abreviationGridView;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button CancelButton2;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn abrevCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn correspondanceCol;
    }
}
