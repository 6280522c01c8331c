namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    partial class LORBETORInterfaceDialog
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonNewName = new System.Windows.Forms.Button();
            this.buttonOriginalName = new System.Windows.Forms.Button();
            this.textNewName = new System.Windows.Forms.TextBox();
            this.labelBG = new System.Windows.Forms.Label();
            this.labelModifyLORBETORDesc = new System.Windows.Forms.Label();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.textOriginalName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonNewName
            // 
            this.buttonNewName.Location = new System.Drawing.Point(363, 92);
            this.buttonNewName.Name = "buttonNewName";
            this.buttonNewName.Size = new System.Drawing.Size(86, 26);
            this.buttonNewName.TabIndex = 3;
            this.buttonNewName.Text = "&Setzen";
            this.buttonNewName.UseVisualStyleBackColor = true;
            this.buttonNewName.Click += new System.EventHandler(this.buttonNewName_Click);
            // 
            // buttonOriginalName
            // 
            this.buttonOriginalName.Location = new System.Drawing.Point(363, 57);
            this.buttonOriginalName.Name = "buttonOriginalName";
            this.buttonOriginalName.Size = new System.Drawing.Size(86, 26);
            this.buttonOriginalName.TabIndex = 5;
            this.buttonOriginalName.Text = "&Zurücksetzen";
            this.buttonOriginalName.UseVisualStyleBackColor = true;
            this.buttonOriginalName.Click += new System.EventHandler(this.buttonOriginalName_Click);
            // 
            // textNewName
            // 
            this.textNewName.Location = new System.Drawing.Point(12, 96);
            this.textNewName.MaxLength = 31;
            this.textNewName.Name = "textNewName";
            this.textNewName.Size = new System.Drawing.Size(339, 20);
            this.textNewName.TabIndex = 6;
            // 
            // labelBG
            // 
            this.labelBG.BackColor = System.Drawing.SystemColors.Info;
            this.labelBG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelBG.Location = new System.Drawing.Point(0, 0);
            this.labelBG.Name = "labelBG";
            this.labelBG.Size = new System.Drawing.Size(461, 48);
            this.labelBG.TabIndex = 7;
            // 
            // labelModifyLORBETORDesc
            // 
            this.labelModifyLORBETORDesc.BackColor = System.Drawing.SystemColors.Info;
            this.labelModifyLORBETORDesc.Location = new System.Drawing.Point(44, 5);
            this.labelModifyLORBETORDesc.Name = "labelModifyLORBETORDesc";
            this.labelModifyLORBETORDesc.Size = new System.Drawing.Size(404, 37);
            this.labelModifyLORBETORDesc.TabIndex = 8;
            this.labelModifyLORBETORDesc.Text = "Sofern Ihr Interface das Setzen eines Namens unterstützt, können Sie hier Ihrem I" +
                "nterface einen neuen Namen vergeben oder den originalen zurücksetzen.";
            this.labelModifyLORBETORDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBoxInfo.Location = new System.Drawing.Point(6, 8);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxInfo.TabIndex = 9;
            this.pictureBoxInfo.TabStop = false;
            // 
            // textOriginalName
            // 
            this.textOriginalName.Location = new System.Drawing.Point(12, 61);
            this.textOriginalName.MaxLength = 31;
            this.textOriginalName.Name = "textOriginalName";
            this.textOriginalName.ReadOnly = true;
            this.textOriginalName.Size = new System.Drawing.Size(339, 20);
            this.textOriginalName.TabIndex = 10;
            // 
            // LORBETORInterfaceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 134);
            this.Controls.Add(this.textOriginalName);
            this.Controls.Add(this.pictureBoxInfo);
            this.Controls.Add(this.labelModifyLORBETORDesc);
            this.Controls.Add(this.labelBG);
            this.Controls.Add(this.textNewName);
            this.Controls.Add(this.buttonOriginalName);
            this.Controls.Add(this.buttonNewName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LORBETORInterfaceDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LORBETORInterfaceDialog";
            this.TextExtra = "";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonNewName;
        private System.Windows.Forms.Button buttonOriginalName;
        private System.Windows.Forms.TextBox textNewName;
    	private System.Windows.Forms.Label labelBG;
    	private System.Windows.Forms.Label labelModifyLORBETORDesc;
    	private System.Windows.Forms.PictureBox pictureBoxInfo;
    	private System.Windows.Forms.TextBox textOriginalName;
    }
}
