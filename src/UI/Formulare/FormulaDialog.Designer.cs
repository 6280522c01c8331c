namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    partial class FormulaDialog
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
            this.labelFormulaDesc = new System.Windows.Forms.Label();
            this.labelFx = new System.Windows.Forms.Label();
            this.textFormula = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelBG
            // 
            this.labelBG.BackColor = System.Drawing.SystemColors.Info;
            this.labelBG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelBG.Location = new System.Drawing.Point(0, 0);
            this.labelBG.Name = "labelBG";
            this.labelBG.Size = new System.Drawing.Size(461, 64);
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
            // labelFormulaDesc
            // 
            this.labelFormulaDesc.BackColor = System.Drawing.SystemColors.Info;
            this.labelFormulaDesc.Location = new System.Drawing.Point(44, 5);
            this.labelFormulaDesc.Name = "labelFormulaDesc";
            this.labelFormulaDesc.Size = new System.Drawing.Size(404, 54);
            this.labelFormulaDesc.TabIndex = 4;
            this.labelFormulaDesc.Text = "Mit einer freien Berechnung lassen sich eigene Werte aus den Sensordaten ermitteln.";
            this.labelFormulaDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFx
            // 
            this.labelFx.AutoSize = true;
            this.labelFx.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFx.Location = new System.Drawing.Point(9, 84);
            this.labelFx.Name = "labelFx";
            this.labelFx.Size = new System.Drawing.Size(56, 16);
            this.labelFx.TabIndex = 3;
            this.labelFx.Text = "f(x) =";
            // 
            // textFormula
            // 
            this.textFormula.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFormula.Location = new System.Drawing.Point(71, 81);
            this.textFormula.MaxLength = 255;
            this.textFormula.Name = "textFormula";
            this.textFormula.Size = new System.Drawing.Size(378, 22);
            this.textFormula.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(259, 122);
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
            this.buttonCancel.Location = new System.Drawing.Point(357, 122);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(92, 26);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormulaDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(461, 160);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textFormula);
            this.Controls.Add(this.labelFx);
            this.Controls.Add(this.labelFormulaDesc);
            this.Controls.Add(this.pictureBoxInfo);
            this.Controls.Add(this.labelBG);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormulaDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Formel";
            this.TextExtra = "";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelBG;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.Label labelFormulaDesc;
        private System.Windows.Forms.Label labelFx;
        private System.Windows.Forms.TextBox textFormula;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
