namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    partial class DtcListDialog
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
            if (disposing && (mDtcView != null))
            {
                mDtcView.Dispose();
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
            System.Windows.Forms.DataGridViewCellStyle alternatingRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridDtc = new System.Windows.Forms.DataGridView();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDtc)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridDtc
            // 
            this.dataGridDtc.AllowUserToAddRows = false;
            this.dataGridDtc.AllowUserToDeleteRows = false;
            this.dataGridDtc.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.dataGridDtc.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.dataGridDtc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridDtc.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridDtc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridDtc.Location = new System.Drawing.Point(12, 12);
            this.dataGridDtc.Name = "dataGridDtc";
            this.dataGridDtc.ReadOnly = true;
            this.dataGridDtc.RowHeadersVisible = false;
            this.dataGridDtc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridDtc.Size = new System.Drawing.Size(536, 358);
            this.dataGridDtc.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(456, 382);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(92, 26);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "&Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // DtcListDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.dataGridDtc);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(360, 260);
            this.Name = "DtcListDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fehlercodes";
            this.TextExtra = "";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDtc)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridDtc;
        private System.Windows.Forms.Button buttonClose;
    }
}
