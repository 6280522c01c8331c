namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    partial class GraphScaleDialog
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
            this.groupScaleX = new System.Windows.Forms.GroupBox();
            this.chkUseManuelScaleX = new System.Windows.Forms.CheckBox();
            this.labelTimeMax = new System.Windows.Forms.Label();
            this.numericTimeMax = new System.Windows.Forms.NumericUpDown();
            this.groupScaleY = new System.Windows.Forms.GroupBox();
            this.chkUseManuelScaleY = new System.Windows.Forms.CheckBox();
            this.labelSpeedMax = new System.Windows.Forms.Label();
            this.numericSpeedMax = new System.Windows.Forms.NumericUpDown();
            this.labelRPMMax = new System.Windows.Forms.Label();
            this.numericRPMMax = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupScaleX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTimeMax)).BeginInit();
            this.groupScaleY.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRPMMax)).BeginInit();
            this.SuspendLayout();
            // 
            // groupScaleX
            // 
            this.groupScaleX.Controls.Add(this.chkUseManuelScaleX);
            this.groupScaleX.Controls.Add(this.labelTimeMax);
            this.groupScaleX.Controls.Add(this.numericTimeMax);
            this.groupScaleX.Location = new System.Drawing.Point(12, 8);
            this.groupScaleX.Name = "groupScaleX";
            this.groupScaleX.Size = new System.Drawing.Size(330, 76);
            this.groupScaleX.TabIndex = 0;
            this.groupScaleX.TabStop = false;
            // 
            // chkUseManuelScaleX
            // 
            this.chkUseManuelScaleX.Location = new System.Drawing.Point(12, 16);
            this.chkUseManuelScaleX.Name = "chkUseManuelScaleX";
            this.chkUseManuelScaleX.Size = new System.Drawing.Size(306, 20);
            this.chkUseManuelScaleX.TabIndex = 0;
            this.chkUseManuelScaleX.Text = "Manuelle X-Achse verwenden";
            this.chkUseManuelScaleX.UseVisualStyleBackColor = true;
            this.chkUseManuelScaleX.CheckedChanged += new System.EventHandler(this.chkUseManuelScale_CheckedChanged);
            // 
            // labelTimeMax
            // 
            this.labelTimeMax.Location = new System.Drawing.Point(28, 46);
            this.labelTimeMax.Name = "labelTimeMax";
            this.labelTimeMax.Size = new System.Drawing.Size(180, 16);
            this.labelTimeMax.TabIndex = 1;
            this.labelTimeMax.Text = "Zeitachse max.";
            // 
            // numericTimeMax
            // 
            this.numericTimeMax.Location = new System.Drawing.Point(214, 44);
            this.numericTimeMax.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericTimeMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericTimeMax.Name = "numericTimeMax";
            this.numericTimeMax.Size = new System.Drawing.Size(104, 20);
            this.numericTimeMax.TabIndex = 2;
            this.numericTimeMax.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // groupScaleY
            // 
            this.groupScaleY.Controls.Add(this.chkUseManuelScaleY);
            this.groupScaleY.Controls.Add(this.labelSpeedMax);
            this.groupScaleY.Controls.Add(this.numericSpeedMax);
            this.groupScaleY.Controls.Add(this.labelRPMMax);
            this.groupScaleY.Controls.Add(this.numericRPMMax);
            this.groupScaleY.Location = new System.Drawing.Point(12, 92);
            this.groupScaleY.Name = "groupScaleY";
            this.groupScaleY.Size = new System.Drawing.Size(330, 102);
            this.groupScaleY.TabIndex = 1;
            this.groupScaleY.TabStop = false;
            // 
            // chkUseManuelScaleY
            // 
            this.chkUseManuelScaleY.Location = new System.Drawing.Point(12, 16);
            this.chkUseManuelScaleY.Name = "chkUseManuelScaleY";
            this.chkUseManuelScaleY.Size = new System.Drawing.Size(306, 20);
            this.chkUseManuelScaleY.TabIndex = 0;
            this.chkUseManuelScaleY.Text = "Manuelle Y-Achse verwenden";
            this.chkUseManuelScaleY.UseVisualStyleBackColor = true;
            this.chkUseManuelScaleY.CheckedChanged += new System.EventHandler(this.chkUseManuelScale_CheckedChanged);
            // 
            // labelSpeedMax
            // 
            this.labelSpeedMax.Location = new System.Drawing.Point(28, 46);
            this.labelSpeedMax.Name = "labelSpeedMax";
            this.labelSpeedMax.Size = new System.Drawing.Size(180, 16);
            this.labelSpeedMax.TabIndex = 1;
            this.labelSpeedMax.Text = "Geschwindigkeit max.";
            // 
            // numericSpeedMax
            // 
            this.numericSpeedMax.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericSpeedMax.Location = new System.Drawing.Point(214, 44);
            this.numericSpeedMax.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericSpeedMax.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericSpeedMax.Name = "numericSpeedMax";
            this.numericSpeedMax.Size = new System.Drawing.Size(104, 20);
            this.numericSpeedMax.TabIndex = 2;
            this.numericSpeedMax.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // labelRPMMax
            // 
            this.labelRPMMax.Location = new System.Drawing.Point(28, 72);
            this.labelRPMMax.Name = "labelRPMMax";
            this.labelRPMMax.Size = new System.Drawing.Size(180, 16);
            this.labelRPMMax.TabIndex = 3;
            this.labelRPMMax.Text = "Drehzahl max.";
            // 
            // numericRPMMax
            // 
            this.numericRPMMax.Increment = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericRPMMax.Location = new System.Drawing.Point(214, 70);
            this.numericRPMMax.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericRPMMax.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericRPMMax.Name = "numericRPMMax";
            this.numericRPMMax.Size = new System.Drawing.Size(104, 20);
            this.numericRPMMax.TabIndex = 4;
            this.numericRPMMax.Value = new decimal(new int[] {
            7000,
            0,
            0,
            0});
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(152, 206);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(92, 26);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(250, 206);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(92, 26);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "&Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // GraphScaleDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(354, 244);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupScaleY);
            this.Controls.Add(this.groupScaleX);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphScaleDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Skalierung";
            this.TextExtra = "";
            this.groupScaleX.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericTimeMax)).EndInit();
            this.groupScaleY.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRPMMax)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupScaleX;
        private System.Windows.Forms.CheckBox chkUseManuelScaleX;
        private System.Windows.Forms.Label labelTimeMax;
        private System.Windows.Forms.NumericUpDown numericTimeMax;
        private System.Windows.Forms.GroupBox groupScaleY;
        private System.Windows.Forms.CheckBox chkUseManuelScaleY;
        private System.Windows.Forms.Label labelSpeedMax;
        private System.Windows.Forms.NumericUpDown numericSpeedMax;
        private System.Windows.Forms.Label labelRPMMax;
        private System.Windows.Forms.NumericUpDown numericRPMMax;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
