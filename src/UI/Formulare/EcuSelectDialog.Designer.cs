namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    partial class EcuSelectDialog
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

        private void InitializeComponent()
        {
            GlacialComponents.Controls.GLColumn columnEcu = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn columnDescription = new GlacialComponents.Controls.GLColumn();
            this.labelChooseEcuDesc = new System.Windows.Forms.Label();
            this.glListEcuList = new GlacialComponents.Controls.GlacialList();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelChooseEcuDesc
            // 
            this.labelChooseEcuDesc.BackColor = System.Drawing.Color.White;
            this.labelChooseEcuDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelChooseEcuDesc.Location = new System.Drawing.Point(0, 0);
            this.labelChooseEcuDesc.Name = "labelChooseEcuDesc";
            this.labelChooseEcuDesc.Size = new System.Drawing.Size(305, 64);
            this.labelChooseEcuDesc.TabIndex = 2;
            this.labelChooseEcuDesc.Text = "label1";
            // 
            // glListEcuList
            // 
            this.glListEcuList.AllowColumnResize = false;
            this.glListEcuList.AllowMultiselect = false;
            this.glListEcuList.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glListEcuList.AlternatingColors = false;
            this.glListEcuList.AutoHeight = true;
            this.glListEcuList.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glListEcuList.BackgroundStretchToFit = true;
            columnEcu.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            columnEcu.CheckBoxes = false;
            columnEcu.ImageIndex = -1;
            columnEcu.Name = "colglColumn9";
            columnEcu.NumericSort = false;
            columnEcu.Text = "ECU";
            columnEcu.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            columnEcu.Width = 50;
            columnDescription.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            columnDescription.CheckBoxes = false;
            columnDescription.ImageIndex = -1;
            columnDescription.Name = "colglColumn7";
            columnDescription.NumericSort = false;
            columnDescription.Text = "Beschreibung";
            columnDescription.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            columnDescription.Width = 220;
            this.glListEcuList.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            columnEcu,
            columnDescription});
            this.glListEcuList.ControlStyle = GlacialComponents.Controls.GLControlStyles.Normal;
            this.glListEcuList.FullRowSelect = true;
            this.glListEcuList.GridColor = System.Drawing.Color.LightGray;
            this.glListEcuList.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glListEcuList.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glListEcuList.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glListEcuList.HeaderHeight = 22;
            this.glListEcuList.HeaderVisible = true;
            this.glListEcuList.HeaderWordWrap = false;
            this.glListEcuList.HotColumnTracking = false;
            this.glListEcuList.HotItemTracking = false;
            this.glListEcuList.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glListEcuList.HoverEvents = false;
            this.glListEcuList.HoverTime = 1;
            this.glListEcuList.IgnoreCheckBoxClicks = false;
            this.glListEcuList.ImageList = null;
            this.glListEcuList.ItemHeight = 17;
            this.glListEcuList.ItemWordWrap = false;
            this.glListEcuList.Location = new System.Drawing.Point(0, 67);
            this.glListEcuList.Name = "glListEcuList";
            this.glListEcuList.ScrollToBottom = false;
            this.glListEcuList.Selectable = true;
            this.glListEcuList.SelectedTextColor = System.Drawing.Color.White;
            this.glListEcuList.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glListEcuList.ShowBorder = true;
            this.glListEcuList.ShowBorderRect = true;
            this.glListEcuList.ShowFocusRect = false;
            this.glListEcuList.Size = new System.Drawing.Size(305, 100);
            this.glListEcuList.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glListEcuList.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glListEcuList.TabIndex = 3;
            this.glListEcuList.Text = "glacialList1";
            this.glListEcuList.DoubleClick += new System.EventHandler(this.glListEcuList_DoubleClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(201, 179);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(92, 26);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "&Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(103, 179);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(92, 26);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // EcuSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 217);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.glListEcuList);
            this.Controls.Add(this.labelChooseEcuDesc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EcuSelectDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Steuergeräte";
            this.Load += new System.EventHandler(this.EcuSelectDialog_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelChooseEcuDesc;
        private GlacialComponents.Controls.GlacialList glListEcuList;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
    }
}
