namespace B_Key
{
    partial class LicenceForm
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
            this.MessageRTB = new System.Windows.Forms.RichTextBox();
            this.labelIDmachine = new System.Windows.Forms.Label();
            this.labelKey = new System.Windows.Forms.Label();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonDemo = new System.Windows.Forms.Button();
            this.idMachineTB = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // MessageRTB
            // 
            this.MessageRTB.BackColor = System.Drawing.SystemColors.Control;
            this.MessageRTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MessageRTB.Cursor = System.Windows.Forms.Cursors.Default;
            this.MessageRTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MessageRTB.Location = new System.Drawing.Point(12, 12);
            this.MessageRTB.MaximumSize = new System.Drawing.Size(336, 45);
            this.MessageRTB.MinimumSize = new System.Drawing.Size(336, 35);
            this.MessageRTB.Name = "MessageRTB";
            this.MessageRTB.ReadOnly = true;
            this.MessageRTB.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.MessageRTB.Size = new System.Drawing.Size(336, 45);
            this.MessageRTB.TabIndex = 0;
            this.MessageRTB.TabStop = false;
            this.MessageRTB.Text = "Votre clé d\'activation n\'existe pas, ou est invalide.\nVeuillez saisir ci-dessous v" +
                "otre clé d\'activation.";
            // 
            // labelIDmachine
            // 
            this.labelIDmachine.AutoSize = true;
            this.labelIDmachine.Location = new System.Drawing.Point(12, 62);
            this.labelIDmachine.Name = "labelIDmachine";
            this.labelIDmachine.Size = new System.Drawing.Size(102, 13);
            this.labelIDmachine.TabIndex = 1;
            this.labelIDmachine.Text = "Code d\'identification";
            // 
            // labelKey
            // 
            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(12, 84);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(82, 13);
            this.labelKey.TabIndex = 2;
            this.labelKey.Text = "Clé d\'activation ";
            // 
            // textBoxKey
            // 
            this.textBoxKey.Location = new System.Drawing.Point(196, 81);
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Size = new System.Drawing.Size(152, 20);
            this.textBoxKey.TabIndex = 0;
            this.textBoxKey.TextChanged += new System.EventHandler(this.textBoxKey_TextChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(248, 111);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "Activer";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonDemo
            // 
            this.buttonDemo.Location = new System.Drawing.Point(12, 111);
            this.buttonDemo.Name = "buttonDemo";
            this.buttonDemo.Size = new System.Drawing.Size(100, 23);
            this.buttonDemo.TabIndex = 2;
            this.buttonDemo.Text = "Version limitée";
            this.buttonDemo.UseVisualStyleBackColor = true;
            this.buttonDemo.Click += new System.EventHandler(this.buttonDemo_Click);
            // 
            // idMachineTB
            // 
            this.idMachineTB.BackColor = System.Drawing.SystemColors.Control;
            this.idMachineTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.idMachineTB.Location = new System.Drawing.Point(196, 62);
            this.idMachineTB.MaximumSize = new System.Drawing.Size(152, 13);
            this.idMachineTB.MinimumSize = new System.Drawing.Size(152, 13);
            this.idMachineTB.Name = "idMachineTB";
            this.idMachineTB.ReadOnly = true;
            this.idMachineTB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.idMachineTB.Size = new System.Drawing.Size(152, 13);
            this.idMachineTB.TabIndex = 7;
            this.idMachineTB.TabStop = false;
            this.idMachineTB.Text = "23436876543354467";
            // 
            // LicenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 142);
            this.Controls.Add(this.idMachineTB);
            this.Controls.Add(this.buttonDemo);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxKey);
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.labelIDmachine);
            this.Controls.Add(this.MessageRTB);
            this.Icon = figures.logo_JALTANIX_blue;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(368, 176);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(368, 176);
            this.Name = "LicenceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Licence B-Key - Activation";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox MessageRTB;
        private System.Windows.Forms.Label labelIDmachine;
        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonDemo;
        private System.Windows.Forms.TextBox idMachineTB;
    }
}
