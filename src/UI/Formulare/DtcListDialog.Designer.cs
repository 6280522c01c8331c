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
            this.pictureBoxFilter = new System.Windows.Forms.PictureBox();
            this.textFilter = new System.Windows.Forms.TextBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.dataGridDtc = new System.Windows.Forms.DataGridView();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDtc)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxFilter
            // 
            this.pictureBoxFilter.Location = new System.Drawing.Point(12, 14);
            this.pictureBoxFilter.Name = "pictureBoxFilter";
            this.pictureBoxFilter.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxFilter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxFilter.TabIndex = 4;
            this.pictureBoxFilter.TabStop = false;
            // 
            // textFilter
            // 
            this.textFilter.Location = new System.Drawing.Point(34, 12);
            this.textFilter.Name = "textFilter";
            this.textFilter.Size = new System.Drawing.Size(220, 20);
            this.textFilter.TabIndex = 0;
            this.textFilter.TextChanged += new System.EventHandler(this.textFilter_TextChanged);
            // 
            // labelCount
            // 
            this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCount.Location = new System.Drawing.Point(408, 15);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(140, 16);
            this.labelCount.TabIndex = 3;
            this.labelCount.Text = "0 / 0";
            this.labelCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
            this.dataGridDtc.Location = new System.Drawing.Point(12, 40);
            this.dataGridDtc.Name = "dataGridDtc";
            this.dataGridDtc.ReadOnly = true;
            this.dataGridDtc.RowHeadersVisible = false;
            this.dataGridDtc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridDtc.Size = new System.Drawing.Size(536, 330);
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
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.textFilter);
            this.Controls.Add(this.pictureBoxFilter);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(360, 260);
            this.Name = "DtcListDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fehlercodes";
            this.TextExtra = "";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDtc)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxFilter;
        private System.Windows.Forms.TextBox textFilter;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.DataGridView dataGridDtc;
        private System.Windows.Forms.Button buttonClose;
    }
}
