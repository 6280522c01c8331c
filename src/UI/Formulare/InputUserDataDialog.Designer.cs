namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    partial class InputUserDataDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelBG = new System.Windows.Forms.Label();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.labelMailDesc = new System.Windows.Forms.Label();
            this.pictureBoxMail = new System.Windows.Forms.PictureBox();
            this.textMailAddress = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMail)).BeginInit();
            this.SuspendLayout();
            // 
            // labelBG
            // 
            this.labelBG.BackColor = System.Drawing.SystemColors.Info;
            this.labelBG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelBG.Location = new System.Drawing.Point(0, 0);
            this.labelBG.Name = "labelBG";
            this.labelBG.Size = new System.Drawing.Size(400, 48);
            this.labelBG.TabIndex = 5;
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBoxInfo.Location = new System.Drawing.Point(6, 8);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxInfo.TabIndex = 6;
            this.pictureBoxInfo.TabStop = false;
            // 
            // labelMailDesc
            // 
            this.labelMailDesc.BackColor = System.Drawing.SystemColors.Info;
            this.labelMailDesc.Location = new System.Drawing.Point(44, 5);
            this.labelMailDesc.Name = "labelMailDesc";
            this.labelMailDesc.Size = new System.Drawing.Size(344, 37);
            this.labelMailDesc.TabIndex = 4;
            this.labelMailDesc.Text = "Bitte geben Sie unten Ihre E-Mail-Adresse ein.";
            this.labelMailDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxMail
            // 
            this.pictureBoxMail.Location = new System.Drawing.Point(12, 64);
            this.pictureBoxMail.Name = "pictureBoxMail";
            this.pictureBoxMail.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxMail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxMail.TabIndex = 3;
            this.pictureBoxMail.TabStop = false;
            // 
            // textMailAddress
            // 
            this.textMailAddress.Location = new System.Drawing.Point(36, 62);
            this.textMailAddress.MaxLength = 254;
            this.textMailAddress.Name = "textMailAddress";
            this.textMailAddress.Size = new System.Drawing.Size(352, 20);
            this.textMailAddress.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(198, 98);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(92, 26);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(296, 98);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(92, 26);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // InputUserDataDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(400, 136);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textMailAddress);
            this.Controls.Add(this.pictureBoxMail);
            this.Controls.Add(this.labelMailDesc);
            this.Controls.Add(this.pictureBoxInfo);
            this.Controls.Add(this.labelBG);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputUserDataDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "E-Mail";
            this.TextExtra = "";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelBG;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.Label labelMailDesc;
        private System.Windows.Forms.PictureBox pictureBoxMail;
        private System.Windows.Forms.TextBox textMailAddress;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
