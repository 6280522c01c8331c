namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    partial class ConfigDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigDialog));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.flatTabControl1 = new TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl();
            this.tabPageGeneric = new System.Windows.Forms.TabPage();
            this.chkUseExtendedChromeStyle = new System.Windows.Forms.CheckBox();
            this.comboBoxColorScheme = new System.Windows.Forms.ComboBox();
            this.labelColorShema = new System.Windows.Forms.Label();
            this.chkCheckForUpdates = new System.Windows.Forms.CheckBox();
            this.comboLanguage = new TELDAFEN.CarDiagnosticCenter.UI.Controls.MBImageCombo();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.chkConnectAfterStart = new System.Windows.Forms.CheckBox();
            this.tabPageGraph = new System.Windows.Forms.TabPage();
            this.checkBoxDiagrammShowSymbol = new System.Windows.Forms.CheckBox();
            this.labelLineWidth = new System.Windows.Forms.Label();
            this.numericLineWidth = new System.Windows.Forms.NumericUpDown();
            this.checkBoxDiagrammFlowEnabled = new System.Windows.Forms.CheckBox();
            this.radioButtonBackGroundColor = new System.Windows.Forms.RadioButton();
            this.radioButtonBackGroundPicture = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBackGroundPic = new System.Windows.Forms.TextBox();
            this.buttonBackgroundPicOpen = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericBackgroundGradient = new System.Windows.Forms.NumericUpDown();
            this.labelDiagrammGradient = new System.Windows.Forms.Label();
            this.labelDiagrammBGRight = new System.Windows.Forms.Label();
            this.comboBoxColorBackGroundLeft = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.labelDiagrammBGLeft = new System.Windows.Forms.Label();
            this.comboBoxColorBackGroundRight = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.tabPageGarageAddress = new System.Windows.Forms.TabPage();
            this.textInspector = new System.Windows.Forms.TextBox();
            this.labelInspector = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textLocation = new System.Windows.Forms.TextBox();
            this.labelLocation = new System.Windows.Forms.Label();
            this.textFax = new System.Windows.Forms.TextBox();
            this.labelFax = new System.Windows.Forms.Label();
            this.textPhone = new System.Windows.Forms.TextBox();
            this.labelPhone = new System.Windows.Forms.Label();
            this.textStreet = new System.Windows.Forms.TextBox();
            this.labelStreet = new System.Windows.Forms.Label();
            this.textCompany = new System.Windows.Forms.TextBox();
            this.labelCompany = new System.Windows.Forms.Label();
            this.tabPageDebugConfig = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBoxDebugOptGeneralFunc = new System.Windows.Forms.CheckBox();
            this.buttonChooseLogfileName = new System.Windows.Forms.Button();
            this.labelDebugFileNameDesc = new System.Windows.Forms.Label();
            this.checkBoxActivateDebugOutput = new System.Windows.Forms.CheckBox();
            this.textBoxDebugFilename = new System.Windows.Forms.TextBox();
            this.checkBoxDebugOptOBD2Communication = new System.Windows.Forms.CheckBox();
            this.pictureBoxDebugInfo = new System.Windows.Forms.PictureBox();
            this.labelDebugDescToolTip = new System.Windows.Forms.Label();
            this.tabPageConnection = new System.Windows.Forms.TabPage();
            this.chkIsVirtualPort = new System.Windows.Forms.CheckBox();
            this.comboBaud = new System.Windows.Forms.ComboBox();
            this.labelBaud = new System.Windows.Forms.Label();
            this.numericInterByteTime = new System.Windows.Forms.NumericUpDown();
            this.labelInterByteTime = new System.Windows.Forms.Label();
            this.labelComPort = new System.Windows.Forms.Label();
            this.comboComPort = new System.Windows.Forms.ComboBox();
            this.labelUseProtocol = new System.Windows.Forms.Label();
            this.comboBoxProtocol = new System.Windows.Forms.ComboBox();
            this.flatTabControl1.SuspendLayout();
            this.tabPageGeneric.SuspendLayout();
            this.tabPageGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLineWidth)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgroundGradient)).BeginInit();
            this.tabPageGarageAddress.SuspendLayout();
            this.tabPageDebugConfig.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDebugInfo)).BeginInit();
            this.tabPageConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericInterByteTime)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(233, 246);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(86, 26);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(331, 246);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(86, 26);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "lng_gb.png");
            this.imageList1.Images.SetKeyName(1, "lng_de.png");
            this.imageList1.Images.SetKeyName(2, "arrow_right.PNG");
            this.imageList1.Images.SetKeyName(3, "open.png");
            this.imageList1.Images.SetKeyName(4, "lng_tr.png");
            this.imageList1.Images.SetKeyName(5, "lng_nl.png");
            // 
            // flatTabControl1
            // 
            this.flatTabControl1.Controls.Add(this.tabPageGeneric);
            this.flatTabControl1.Controls.Add(this.tabPageConnection);
            this.flatTabControl1.Controls.Add(this.tabPageGraph);
            this.flatTabControl1.Controls.Add(this.tabPageGarageAddress);
            this.flatTabControl1.Controls.Add(this.tabPageDebugConfig);
            this.flatTabControl1.ItemSize = new System.Drawing.Size(20, 20);
            this.flatTabControl1.Location = new System.Drawing.Point(4, 4);
            this.flatTabControl1.myBackColor = System.Drawing.SystemColors.Control;
            this.flatTabControl1.Name = "flatTabControl1";
            this.flatTabControl1.SelectedIndex = 0;
            this.flatTabControl1.ShowTabItems = true;
            this.flatTabControl1.Size = new System.Drawing.Size(417, 236);
            this.flatTabControl1.TabIndex = 0;
            this.flatTabControl1.SelectedIndexChanged += new System.EventHandler(this.flatTabControl1_SelectedIndexChanged);
            // 
            // tabPageGeneric
            // 
            this.tabPageGeneric.Controls.Add(this.chkUseExtendedChromeStyle);
            this.tabPageGeneric.Controls.Add(this.comboBoxColorScheme);
            this.tabPageGeneric.Controls.Add(this.labelColorShema);
            this.tabPageGeneric.Controls.Add(this.chkCheckForUpdates);
            this.tabPageGeneric.Controls.Add(this.comboLanguage);
            this.tabPageGeneric.Controls.Add(this.labelLanguage);
            this.tabPageGeneric.Controls.Add(this.chkConnectAfterStart);
            this.tabPageGeneric.Location = new System.Drawing.Point(4, 24);
            this.tabPageGeneric.Name = "tabPageGeneric";
            this.tabPageGeneric.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneric.Size = new System.Drawing.Size(409, 208);
            this.tabPageGeneric.TabIndex = 0;
            this.tabPageGeneric.Text = "Allgemeim";
            this.tabPageGeneric.UseVisualStyleBackColor = true;
            // 
            // chkUseExtendedChromeStyle
            // 
            this.chkUseExtendedChromeStyle.AutoSize = true;
            this.chkUseExtendedChromeStyle.Location = new System.Drawing.Point(6, 110);
            this.chkUseExtendedChromeStyle.Name = "chkUseExtendedChromeStyle";
            this.chkUseExtendedChromeStyle.Size = new System.Drawing.Size(195, 17);
            this.chkUseExtendedChromeStyle.TabIndex = 13;
            this.chkUseExtendedChromeStyle.Text = "Erweitertes Farbschema verwenden";
            this.chkUseExtendedChromeStyle.UseVisualStyleBackColor = true;
            // 
            // comboBoxColorScheme
            // 
            this.comboBoxColorScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColorScheme.FormattingEnabled = true;
            this.comboBoxColorScheme.Location = new System.Drawing.Point(157, 29);
            this.comboBoxColorScheme.Name = "comboBoxColorScheme";
            this.comboBoxColorScheme.Size = new System.Drawing.Size(246, 21);
            this.comboBoxColorScheme.TabIndex = 10;
            this.comboBoxColorScheme.SelectedIndexChanged += new System.EventHandler(this.comboBoxColorScheme_SelectedIndexChanged);
            // 
            // labelColorShema
            // 
            this.labelColorShema.AutoSize = true;
            this.labelColorShema.Location = new System.Drawing.Point(154, 13);
            this.labelColorShema.Name = "labelColorShema";
            this.labelColorShema.Size = new System.Drawing.Size(68, 13);
            this.labelColorShema.TabIndex = 9;
            this.labelColorShema.Text = "Farbschema:";
            // 
            // chkCheckForUpdates
            // 
            this.chkCheckForUpdates.AutoSize = true;
            this.chkCheckForUpdates.Location = new System.Drawing.Point(6, 89);
            this.chkCheckForUpdates.Name = "chkCheckForUpdates";
            this.chkCheckForUpdates.Size = new System.Drawing.Size(182, 17);
            this.chkCheckForUpdates.TabIndex = 12;
            this.chkCheckForUpdates.Text = "Beim Start nach Updates suchen";
            this.chkCheckForUpdates.UseVisualStyleBackColor = true;
            // 
            // comboLanguage
            // 
            this.comboLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLanguage.FormattingEnabled = true;
            this.comboLanguage.ImageList = this.imageList1;
            this.comboLanguage.Location = new System.Drawing.Point(6, 29);
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.Size = new System.Drawing.Size(107, 21);
            this.comboLanguage.TabIndex = 8;
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(3, 13);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(50, 13);
            this.labelLanguage.TabIndex = 7;
            this.labelLanguage.Text = "Sprache:";
            // 
            // chkConnectAfterStart
            // 
            this.chkConnectAfterStart.AutoSize = true;
            this.chkConnectAfterStart.Location = new System.Drawing.Point(6, 69);
            this.chkConnectAfterStart.Name = "chkConnectAfterStart";
            this.chkConnectAfterStart.Size = new System.Drawing.Size(197, 17);
            this.chkConnectAfterStart.TabIndex = 11;
            this.chkConnectAfterStart.Text = "Verbindungsaufbau direkt beim Start";
            this.chkConnectAfterStart.UseVisualStyleBackColor = true;
            // 
            // tabPageGraph
            // 
            this.tabPageGraph.Controls.Add(this.checkBoxDiagrammShowSymbol);
            this.tabPageGraph.Controls.Add(this.labelLineWidth);
            this.tabPageGraph.Controls.Add(this.numericLineWidth);
            this.tabPageGraph.Controls.Add(this.checkBoxDiagrammFlowEnabled);
            this.tabPageGraph.Controls.Add(this.radioButtonBackGroundColor);
            this.tabPageGraph.Controls.Add(this.radioButtonBackGroundPicture);
            this.tabPageGraph.Controls.Add(this.groupBox2);
            this.tabPageGraph.Controls.Add(this.groupBox1);
            this.tabPageGraph.Location = new System.Drawing.Point(4, 24);
            this.tabPageGraph.Name = "tabPageGraph";
            this.tabPageGraph.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGraph.Size = new System.Drawing.Size(409, 208);
            this.tabPageGraph.TabIndex = 2;
            this.tabPageGraph.Text = "Diagramme";
            this.tabPageGraph.UseVisualStyleBackColor = true;
            // 
            // checkBoxDiagrammShowSymbol
            // 
            this.checkBoxDiagrammShowSymbol.AutoSize = true;
            this.checkBoxDiagrammShowSymbol.Location = new System.Drawing.Point(6, 185);
            this.checkBoxDiagrammShowSymbol.Name = "checkBoxDiagrammShowSymbol";
            this.checkBoxDiagrammShowSymbol.Size = new System.Drawing.Size(183, 17);
            this.checkBoxDiagrammShowSymbol.TabIndex = 2;
            this.checkBoxDiagrammShowSymbol.Text = "Messpunkte als Symbol anzeigen";
            this.checkBoxDiagrammShowSymbol.UseVisualStyleBackColor = true;
            // 
            // labelLineWidth
            // 
            this.labelLineWidth.AutoSize = true;
            this.labelLineWidth.Location = new System.Drawing.Point(339, 162);
            this.labelLineWidth.Name = "labelLineWidth";
            this.labelLineWidth.Size = new System.Drawing.Size(64, 13);
            this.labelLineWidth.TabIndex = 3;
            this.labelLineWidth.Text = "Liniendicke:";
            // 
            // numericLineWidth
            // 
            this.numericLineWidth.DecimalPlaces = 1;
            this.numericLineWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericLineWidth.Location = new System.Drawing.Point(342, 178);
            this.numericLineWidth.Name = "numericLineWidth";
            this.numericLineWidth.Size = new System.Drawing.Size(61, 20);
            this.numericLineWidth.TabIndex = 4;
            // 
            // checkBoxDiagrammFlowEnabled
            // 
            this.checkBoxDiagrammFlowEnabled.AutoSize = true;
            this.checkBoxDiagrammFlowEnabled.Location = new System.Drawing.Point(6, 185);
            this.checkBoxDiagrammFlowEnabled.Name = "checkBoxDiagrammFlowEnabled";
            this.checkBoxDiagrammFlowEnabled.Size = new System.Drawing.Size(132, 17);
            this.checkBoxDiagrammFlowEnabled.TabIndex = 8;
            this.checkBoxDiagrammFlowEnabled.Text = "Messpunkte abrunden";
            this.checkBoxDiagrammFlowEnabled.UseVisualStyleBackColor = true;
            this.checkBoxDiagrammFlowEnabled.Visible = false;
            // 
            // radioButtonBackGroundColor
            // 
            this.radioButtonBackGroundColor.AutoSize = true;
            this.radioButtonBackGroundColor.Location = new System.Drawing.Point(11, 5);
            this.radioButtonBackGroundColor.Name = "radioButtonBackGroundColor";
            this.radioButtonBackGroundColor.Size = new System.Drawing.Size(104, 17);
            this.radioButtonBackGroundColor.TabIndex = 0;
            this.radioButtonBackGroundColor.Text = "Hintergrundfarbe";
            this.radioButtonBackGroundColor.UseVisualStyleBackColor = true;
            this.radioButtonBackGroundColor.CheckedChanged += new System.EventHandler(this.radioButtonBackGroundColor_CheckedChanged);
            // 
            // radioButtonBackGroundPicture
            // 
            this.radioButtonBackGroundPicture.AutoSize = true;
            this.radioButtonBackGroundPicture.Location = new System.Drawing.Point(11, 85);
            this.radioButtonBackGroundPicture.Name = "radioButtonBackGroundPicture";
            this.radioButtonBackGroundPicture.Size = new System.Drawing.Size(96, 17);
            this.radioButtonBackGroundPicture.TabIndex = 1;
            this.radioButtonBackGroundPicture.Text = "Hintergrundbild";
            this.radioButtonBackGroundPicture.UseVisualStyleBackColor = true;
            this.radioButtonBackGroundPicture.CheckedChanged += new System.EventHandler(this.radioButtonBackGroundPicture_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBackGroundPic);
            this.groupBox2.Controls.Add(this.buttonBackgroundPicOpen);
            this.groupBox2.Location = new System.Drawing.Point(6, 87);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(397, 49);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // textBackGroundPic
            // 
            this.textBackGroundPic.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBackGroundPic.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.textBackGroundPic.Enabled = false;
            this.textBackGroundPic.Location = new System.Drawing.Point(6, 22);
            this.textBackGroundPic.Name = "textBackGroundPic";
            this.textBackGroundPic.Size = new System.Drawing.Size(353, 20);
            this.textBackGroundPic.TabIndex = 0;
            // 
            // buttonBackgroundPicOpen
            // 
            this.buttonBackgroundPicOpen.Enabled = false;
            this.buttonBackgroundPicOpen.ImageIndex = 3;
            this.buttonBackgroundPicOpen.ImageList = this.imageList1;
            this.buttonBackgroundPicOpen.Location = new System.Drawing.Point(365, 18);
            this.buttonBackgroundPicOpen.Name = "buttonBackgroundPicOpen";
            this.buttonBackgroundPicOpen.Size = new System.Drawing.Size(26, 26);
            this.buttonBackgroundPicOpen.TabIndex = 1;
            this.buttonBackgroundPicOpen.UseVisualStyleBackColor = true;
            this.buttonBackgroundPicOpen.Click += new System.EventHandler(this.buttonBackgroundPicOpen_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericBackgroundGradient);
            this.groupBox1.Controls.Add(this.labelDiagrammGradient);
            this.groupBox1.Controls.Add(this.labelDiagrammBGRight);
            this.groupBox1.Controls.Add(this.comboBoxColorBackGroundLeft);
            this.groupBox1.Controls.Add(this.labelDiagrammBGLeft);
            this.groupBox1.Controls.Add(this.comboBoxColorBackGroundRight);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(397, 75);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // numericBackgroundGradient
            // 
            this.numericBackgroundGradient.Location = new System.Drawing.Point(311, 44);
            this.numericBackgroundGradient.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericBackgroundGradient.Name = "numericBackgroundGradient";
            this.numericBackgroundGradient.Size = new System.Drawing.Size(80, 20);
            this.numericBackgroundGradient.TabIndex = 5;
            // 
            // labelDiagrammGradient
            // 
            this.labelDiagrammGradient.AutoSize = true;
            this.labelDiagrammGradient.Location = new System.Drawing.Point(308, 27);
            this.labelDiagrammGradient.Name = "labelDiagrammGradient";
            this.labelDiagrammGradient.Size = new System.Drawing.Size(76, 13);
            this.labelDiagrammGradient.TabIndex = 4;
            this.labelDiagrammGradient.Text = "Verlauf-Winkel";
            // 
            // labelDiagrammBGRight
            // 
            this.labelDiagrammBGRight.AutoSize = true;
            this.labelDiagrammBGRight.Location = new System.Drawing.Point(163, 27);
            this.labelDiagrammBGRight.Name = "labelDiagrammBGRight";
            this.labelDiagrammBGRight.Size = new System.Drawing.Size(44, 13);
            this.labelDiagrammBGRight.TabIndex = 2;
            this.labelDiagrammBGRight.Text = "Rechts:";
            // 
            // comboBoxColorBackGroundLeft
            // 
            this.comboBoxColorBackGroundLeft.Color = System.Drawing.Color.Black;
            this.comboBoxColorBackGroundLeft.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxColorBackGroundLeft.DropDownHeight = 1;
            this.comboBoxColorBackGroundLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColorBackGroundLeft.DropDownWidth = 1;
            this.comboBoxColorBackGroundLeft.FormattingEnabled = true;
            this.comboBoxColorBackGroundLeft.IntegralHeight = false;
            this.comboBoxColorBackGroundLeft.ItemHeight = 16;
            this.comboBoxColorBackGroundLeft.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
            this.comboBoxColorBackGroundLeft.Location = new System.Drawing.Point(6, 43);
            this.comboBoxColorBackGroundLeft.Name = "comboBoxColorBackGroundLeft";
            this.comboBoxColorBackGroundLeft.Size = new System.Drawing.Size(105, 22);
            this.comboBoxColorBackGroundLeft.TabIndex = 1;
            // 
            // labelDiagrammBGLeft
            // 
            this.labelDiagrammBGLeft.AutoSize = true;
            this.labelDiagrammBGLeft.Location = new System.Drawing.Point(2, 27);
            this.labelDiagrammBGLeft.Name = "labelDiagrammBGLeft";
            this.labelDiagrammBGLeft.Size = new System.Drawing.Size(35, 13);
            this.labelDiagrammBGLeft.TabIndex = 0;
            this.labelDiagrammBGLeft.Text = "Links:";
            // 
            // comboBoxColorBackGroundRight
            // 
            this.comboBoxColorBackGroundRight.Color = System.Drawing.Color.Black;
            this.comboBoxColorBackGroundRight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxColorBackGroundRight.DropDownHeight = 1;
            this.comboBoxColorBackGroundRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColorBackGroundRight.DropDownWidth = 1;
            this.comboBoxColorBackGroundRight.FormattingEnabled = true;
            this.comboBoxColorBackGroundRight.IntegralHeight = false;
            this.comboBoxColorBackGroundRight.ItemHeight = 16;
            this.comboBoxColorBackGroundRight.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
            this.comboBoxColorBackGroundRight.Location = new System.Drawing.Point(166, 43);
            this.comboBoxColorBackGroundRight.Name = "comboBoxColorBackGroundRight";
            this.comboBoxColorBackGroundRight.Size = new System.Drawing.Size(98, 22);
            this.comboBoxColorBackGroundRight.TabIndex = 3;
            // 
            // tabPageGarageAddress
            // 
            this.tabPageGarageAddress.Controls.Add(this.textInspector);
            this.tabPageGarageAddress.Controls.Add(this.labelInspector);
            this.tabPageGarageAddress.Controls.Add(this.groupBox3);
            this.tabPageGarageAddress.Controls.Add(this.textLocation);
            this.tabPageGarageAddress.Controls.Add(this.labelLocation);
            this.tabPageGarageAddress.Controls.Add(this.textFax);
            this.tabPageGarageAddress.Controls.Add(this.labelFax);
            this.tabPageGarageAddress.Controls.Add(this.textPhone);
            this.tabPageGarageAddress.Controls.Add(this.labelPhone);
            this.tabPageGarageAddress.Controls.Add(this.textStreet);
            this.tabPageGarageAddress.Controls.Add(this.labelStreet);
            this.tabPageGarageAddress.Controls.Add(this.textCompany);
            this.tabPageGarageAddress.Controls.Add(this.labelCompany);
            this.tabPageGarageAddress.Location = new System.Drawing.Point(4, 24);
            this.tabPageGarageAddress.Name = "tabPageGarageAddress";
            this.tabPageGarageAddress.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGarageAddress.Size = new System.Drawing.Size(409, 208);
            this.tabPageGarageAddress.TabIndex = 3;
            this.tabPageGarageAddress.Text = "Werkstatt-Adresse";
            this.tabPageGarageAddress.UseVisualStyleBackColor = true;
            // 
            // textInspector
            // 
            this.textInspector.Location = new System.Drawing.Point(6, 175);
            this.textInspector.Name = "textInspector";
            this.textInspector.Size = new System.Drawing.Size(397, 20);
            this.textInspector.TabIndex = 11;
            // 
            // labelInspector
            // 
            this.labelInspector.AutoSize = true;
            this.labelInspector.Location = new System.Drawing.Point(4, 159);
            this.labelInspector.Name = "labelInspector";
            this.labelInspector.Size = new System.Drawing.Size(38, 13);
            this.labelInspector.TabIndex = 10;
            this.labelInspector.Text = "Prüfer:";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(6, 154);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(397, 2);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            // 
            // textLocation
            // 
            this.textLocation.Location = new System.Drawing.Point(220, 66);
            this.textLocation.Name = "textLocation";
            this.textLocation.Size = new System.Drawing.Size(183, 20);
            this.textLocation.TabIndex = 5;
            // 
            // labelLocation
            // 
            this.labelLocation.AutoSize = true;
            this.labelLocation.Location = new System.Drawing.Point(216, 50);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(24, 13);
            this.labelLocation.TabIndex = 4;
            this.labelLocation.Text = "Ort:";
            // 
            // textFax
            // 
            this.textFax.Location = new System.Drawing.Point(220, 118);
            this.textFax.Name = "textFax";
            this.textFax.Size = new System.Drawing.Size(183, 20);
            this.textFax.TabIndex = 9;
            // 
            // labelFax
            // 
            this.labelFax.AutoSize = true;
            this.labelFax.Location = new System.Drawing.Point(216, 102);
            this.labelFax.Name = "labelFax";
            this.labelFax.Size = new System.Drawing.Size(27, 13);
            this.labelFax.TabIndex = 8;
            this.labelFax.Text = "Fax:";
            // 
            // textPhone
            // 
            this.textPhone.Location = new System.Drawing.Point(6, 118);
            this.textPhone.Name = "textPhone";
            this.textPhone.Size = new System.Drawing.Size(183, 20);
            this.textPhone.TabIndex = 7;
            // 
            // labelPhone
            // 
            this.labelPhone.AutoSize = true;
            this.labelPhone.Location = new System.Drawing.Point(3, 102);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.Size = new System.Drawing.Size(46, 13);
            this.labelPhone.TabIndex = 6;
            this.labelPhone.Text = "Telefon:";
            // 
            // textStreet
            // 
            this.textStreet.Location = new System.Drawing.Point(6, 66);
            this.textStreet.Name = "textStreet";
            this.textStreet.Size = new System.Drawing.Size(183, 20);
            this.textStreet.TabIndex = 3;
            // 
            // labelStreet
            // 
            this.labelStreet.AutoSize = true;
            this.labelStreet.Location = new System.Drawing.Point(3, 50);
            this.labelStreet.Name = "labelStreet";
            this.labelStreet.Size = new System.Drawing.Size(41, 13);
            this.labelStreet.TabIndex = 2;
            this.labelStreet.Text = "Straße:";
            // 
            // textCompany
            // 
            this.textCompany.Location = new System.Drawing.Point(6, 19);
            this.textCompany.Name = "textCompany";
            this.textCompany.Size = new System.Drawing.Size(397, 20);
            this.textCompany.TabIndex = 1;
            // 
            // labelCompany
            // 
            this.labelCompany.AutoSize = true;
            this.labelCompany.Location = new System.Drawing.Point(3, 3);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.Size = new System.Drawing.Size(35, 13);
            this.labelCompany.TabIndex = 0;
            this.labelCompany.Text = "Firma:";
            // 
            // tabPageDebugConfig
            // 
            this.tabPageDebugConfig.Controls.Add(this.groupBox4);
            this.tabPageDebugConfig.Controls.Add(this.pictureBoxDebugInfo);
            this.tabPageDebugConfig.Controls.Add(this.labelDebugDescToolTip);
            this.tabPageDebugConfig.Location = new System.Drawing.Point(4, 24);
            this.tabPageDebugConfig.Name = "tabPageDebugConfig";
            this.tabPageDebugConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDebugConfig.Size = new System.Drawing.Size(409, 208);
            this.tabPageDebugConfig.TabIndex = 4;
            this.tabPageDebugConfig.Text = "Debug";
            this.tabPageDebugConfig.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkBoxDebugOptGeneralFunc);
            this.groupBox4.Controls.Add(this.buttonChooseLogfileName);
            this.groupBox4.Controls.Add(this.labelDebugFileNameDesc);
            this.groupBox4.Controls.Add(this.checkBoxActivateDebugOutput);
            this.groupBox4.Controls.Add(this.textBoxDebugFilename);
            this.groupBox4.Controls.Add(this.checkBoxDebugOptOBD2Communication);
            this.groupBox4.Location = new System.Drawing.Point(6, 69);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(397, 121);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            // 
            // checkBoxDebugOptGeneralFunc
            // 
            this.checkBoxDebugOptGeneralFunc.AutoSize = true;
            this.checkBoxDebugOptGeneralFunc.Location = new System.Drawing.Point(6, 65);
            this.checkBoxDebugOptGeneralFunc.Name = "checkBoxDebugOptGeneralFunc";
            this.checkBoxDebugOptGeneralFunc.Size = new System.Drawing.Size(174, 17);
            this.checkBoxDebugOptGeneralFunc.TabIndex = 9;
            this.checkBoxDebugOptGeneralFunc.Text = "Allgemeine Programmausgaben";
            this.checkBoxDebugOptGeneralFunc.UseVisualStyleBackColor = true;
            // 
            // buttonChooseLogfileName
            // 
            this.buttonChooseLogfileName.ImageIndex = 3;
            this.buttonChooseLogfileName.ImageList = this.imageList1;
            this.buttonChooseLogfileName.Location = new System.Drawing.Point(365, 24);
            this.buttonChooseLogfileName.Name = "buttonChooseLogfileName";
            this.buttonChooseLogfileName.Size = new System.Drawing.Size(26, 26);
            this.buttonChooseLogfileName.TabIndex = 8;
            this.buttonChooseLogfileName.UseVisualStyleBackColor = true;
            this.buttonChooseLogfileName.Click += new System.EventHandler(this.buttonChooseLogfileName_Click);
            // 
            // labelDebugFileNameDesc
            // 
            this.labelDebugFileNameDesc.AutoSize = true;
            this.labelDebugFileNameDesc.Location = new System.Drawing.Point(6, 31);
            this.labelDebugFileNameDesc.Name = "labelDebugFileNameDesc";
            this.labelDebugFileNameDesc.Size = new System.Drawing.Size(61, 13);
            this.labelDebugFileNameDesc.TabIndex = 7;
            this.labelDebugFileNameDesc.Text = "Dateiname:";
            // 
            // checkBoxActivateDebugOutput
            // 
            this.checkBoxActivateDebugOutput.AutoSize = true;
            this.checkBoxActivateDebugOutput.Location = new System.Drawing.Point(6, 0);
            this.checkBoxActivateDebugOutput.Name = "checkBoxActivateDebugOutput";
            this.checkBoxActivateDebugOutput.Size = new System.Drawing.Size(158, 17);
            this.checkBoxActivateDebugOutput.TabIndex = 6;
            this.checkBoxActivateDebugOutput.Text = "Debug-Ausgaben aktivieren";
            this.checkBoxActivateDebugOutput.UseVisualStyleBackColor = true;
            this.checkBoxActivateDebugOutput.CheckedChanged += new System.EventHandler(this.checkBoxActivateDebugOutput_CheckedChanged);
            // 
            // textBoxDebugFilename
            // 
            this.textBoxDebugFilename.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBoxDebugFilename.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.textBoxDebugFilename.Location = new System.Drawing.Point(73, 28);
            this.textBoxDebugFilename.Name = "textBoxDebugFilename";
            this.textBoxDebugFilename.Size = new System.Drawing.Size(288, 20);
            this.textBoxDebugFilename.TabIndex = 6;
            // 
            // checkBoxDebugOptOBD2Communication
            // 
            this.checkBoxDebugOptOBD2Communication.AutoSize = true;
            this.checkBoxDebugOptOBD2Communication.Location = new System.Drawing.Point(6, 88);
            this.checkBoxDebugOptOBD2Communication.Name = "checkBoxDebugOptOBD2Communication";
            this.checkBoxDebugOptOBD2Communication.Size = new System.Drawing.Size(182, 17);
            this.checkBoxDebugOptOBD2Communication.TabIndex = 5;
            this.checkBoxDebugOptOBD2Communication.Text = "Kommunikation mit dem Interface";
            this.checkBoxDebugOptOBD2Communication.UseVisualStyleBackColor = true;
            // 
            // pictureBoxDebugInfo
            // 
            this.pictureBoxDebugInfo.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBoxDebugInfo.Location = new System.Drawing.Point(8, 19);
            this.pictureBoxDebugInfo.Name = "pictureBoxDebugInfo";
            this.pictureBoxDebugInfo.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxDebugInfo.TabIndex = 1;
            this.pictureBoxDebugInfo.TabStop = false;
            // 
            // labelDebugDescToolTip
            // 
            this.labelDebugDescToolTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelDebugDescToolTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDebugDescToolTip.Location = new System.Drawing.Point(3, 3);
            this.labelDebugDescToolTip.Name = "labelDebugDescToolTip";
            this.labelDebugDescToolTip.Padding = new System.Windows.Forms.Padding(40, 0, 0, 0);
            this.labelDebugDescToolTip.Size = new System.Drawing.Size(400, 63);
            this.labelDebugDescToolTip.TabIndex = 0;
            this.labelDebugDescToolTip.Text = resources.GetString("labelDebugDescToolTip.Text");
            this.labelDebugDescToolTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageConnection
            // 
            this.tabPageConnection.Controls.Add(this.comboBoxProtocol);
            this.tabPageConnection.Controls.Add(this.labelUseProtocol);
            this.tabPageConnection.Controls.Add(this.chkIsVirtualPort);
            this.tabPageConnection.Controls.Add(this.comboBaud);
            this.tabPageConnection.Controls.Add(this.labelBaud);
            this.tabPageConnection.Controls.Add(this.numericInterByteTime);
            this.tabPageConnection.Controls.Add(this.labelInterByteTime);
            this.tabPageConnection.Controls.Add(this.labelComPort);
            this.tabPageConnection.Controls.Add(this.comboComPort);
            this.tabPageConnection.Location = new System.Drawing.Point(4, 24);
            this.tabPageConnection.Name = "tabPageConnection";
            this.tabPageConnection.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageConnection.Size = new System.Drawing.Size(409, 208);
            this.tabPageConnection.TabIndex = 5;
            this.tabPageConnection.Text = "Verbindung";
            this.tabPageConnection.UseVisualStyleBackColor = true;
            // 
            // chkIsVirtualPort
            // 
            this.chkIsVirtualPort.AutoSize = true;
            this.chkIsVirtualPort.Location = new System.Drawing.Point(6, 57);
            this.chkIsVirtualPort.Name = "chkIsVirtualPort";
            this.chkIsVirtualPort.Size = new System.Drawing.Size(88, 17);
            this.chkIsVirtualPort.TabIndex = 13;
            this.chkIsVirtualPort.Text = "Virtueller Port";
            this.chkIsVirtualPort.UseVisualStyleBackColor = true;
            // 
            // comboBaud
            // 
            this.comboBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBaud.FormattingEnabled = true;
            this.comboBaud.Items.AddRange(new object[] {
            "110",
            "300",
            "1200",
            "2400",
            "4800",
            "9600",
            "10400",
            "19200",
            "38400",
            "57600",
            "115200",
            "230400",
            "460800",
            "921600"});
            this.comboBaud.Location = new System.Drawing.Point(157, 29);
            this.comboBaud.Name = "comboBaud";
            this.comboBaud.Size = new System.Drawing.Size(107, 21);
            this.comboBaud.TabIndex = 10;
            // 
            // labelBaud
            // 
            this.labelBaud.AutoSize = true;
            this.labelBaud.Location = new System.Drawing.Point(154, 13);
            this.labelBaud.Name = "labelBaud";
            this.labelBaud.Size = new System.Drawing.Size(35, 13);
            this.labelBaud.TabIndex = 9;
            this.labelBaud.Text = "Baud:";
            // 
            // numericInterByteTime
            // 
            this.numericInterByteTime.Location = new System.Drawing.Point(322, 30);
            this.numericInterByteTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericInterByteTime.Name = "numericInterByteTime";
            this.numericInterByteTime.Size = new System.Drawing.Size(81, 20);
            this.numericInterByteTime.TabIndex = 12;
            // 
            // labelInterByteTime
            // 
            this.labelInterByteTime.AutoSize = true;
            this.labelInterByteTime.Location = new System.Drawing.Point(319, 13);
            this.labelInterByteTime.Name = "labelInterByteTime";
            this.labelInterByteTime.Size = new System.Drawing.Size(74, 13);
            this.labelInterByteTime.TabIndex = 11;
            this.labelInterByteTime.Text = "Interbyte Time";
            // 
            // labelComPort
            // 
            this.labelComPort.AutoSize = true;
            this.labelComPort.Location = new System.Drawing.Point(3, 13);
            this.labelComPort.Name = "labelComPort";
            this.labelComPort.Size = new System.Drawing.Size(50, 13);
            this.labelComPort.TabIndex = 7;
            this.labelComPort.Text = "ComPort:";
            // 
            // comboComPort
            // 
            this.comboComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboComPort.FormattingEnabled = true;
            this.comboComPort.Location = new System.Drawing.Point(6, 29);
            this.comboComPort.Name = "comboComPort";
            this.comboComPort.Size = new System.Drawing.Size(82, 21);
            this.comboComPort.Sorted = true;
            this.comboComPort.TabIndex = 8;
            // 
            // labelUseProtocol
            // 
            this.labelUseProtocol.AutoSize = true;
            this.labelUseProtocol.Location = new System.Drawing.Point(3, 101);
            this.labelUseProtocol.Name = "labelUseProtocol";
            this.labelUseProtocol.Size = new System.Drawing.Size(120, 13);
            this.labelUseProtocol.TabIndex = 14;
            this.labelUseProtocol.Text = "Protokoll Voreinstellung:";
            // 
            // comboBoxProtocol
            // 
            this.comboBoxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProtocol.FormattingEnabled = true;
            this.comboBoxProtocol.Location = new System.Drawing.Point(6, 117);
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            this.comboBoxProtocol.Size = new System.Drawing.Size(154, 21);
            this.comboBoxProtocol.TabIndex = 15;
            // 
            // ConfigDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(425, 279);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.flatTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ConfigDialog";
            this.Load += new System.EventHandler(this.ConfigDialog_Load);
            this.flatTabControl1.ResumeLayout(false);
            this.tabPageGeneric.ResumeLayout(false);
            this.tabPageGeneric.PerformLayout();
            this.tabPageGraph.ResumeLayout(false);
            this.tabPageGraph.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLineWidth)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgroundGradient)).EndInit();
            this.tabPageGarageAddress.ResumeLayout(false);
            this.tabPageGarageAddress.PerformLayout();
            this.tabPageDebugConfig.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDebugInfo)).EndInit();
            this.tabPageConnection.ResumeLayout(false);
            this.tabPageConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericInterByteTime)).EndInit();
            this.ResumeLayout(false);
        }

        private TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl flatTabControl1;
        private System.Windows.Forms.TabPage tabPageGeneric;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox chkConnectAfterStart;
        private System.Windows.Forms.Label labelLanguage;
        private TELDAFEN.CarDiagnosticCenter.UI.Controls.MBImageCombo comboLanguage;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabPage tabPageGraph;
        private OfficePickers.ColorPicker.ComboBoxColorPicker comboBoxColorBackGroundRight;
        private OfficePickers.ColorPicker.ComboBoxColorPicker comboBoxColorBackGroundLeft;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelDiagrammBGRight;
        private System.Windows.Forms.Label labelDiagrammBGLeft;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBackGroundPic;
        private System.Windows.Forms.Button buttonBackgroundPicOpen;
        private System.Windows.Forms.RadioButton radioButtonBackGroundColor;
        private System.Windows.Forms.RadioButton radioButtonBackGroundPicture;
        private System.Windows.Forms.NumericUpDown numericBackgroundGradient;
        private System.Windows.Forms.Label labelDiagrammGradient;
        private System.Windows.Forms.Label labelLineWidth;
        private System.Windows.Forms.NumericUpDown numericLineWidth;
        private System.Windows.Forms.CheckBox checkBoxDiagrammFlowEnabled;
        private System.Windows.Forms.CheckBox checkBoxDiagrammShowSymbol;
        private System.Windows.Forms.CheckBox chkCheckForUpdates;
        private System.Windows.Forms.TabPage tabPageGarageAddress;
        private System.Windows.Forms.TextBox textInspector;
        private System.Windows.Forms.Label labelInspector;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textLocation;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.TextBox textFax;
        private System.Windows.Forms.Label labelFax;
        private System.Windows.Forms.TextBox textPhone;
        private System.Windows.Forms.Label labelPhone;
        private System.Windows.Forms.TextBox textStreet;
        private System.Windows.Forms.Label labelStreet;
        private System.Windows.Forms.TextBox textCompany;
        private System.Windows.Forms.Label labelCompany;
        private System.Windows.Forms.TabPage tabPageDebugConfig;
        private System.Windows.Forms.Label labelDebugDescToolTip;
        private System.Windows.Forms.PictureBox pictureBoxDebugInfo;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBoxActivateDebugOutput;
        private System.Windows.Forms.TextBox textBoxDebugFilename;
        private System.Windows.Forms.CheckBox checkBoxDebugOptOBD2Communication;
        private System.Windows.Forms.CheckBox checkBoxDebugOptGeneralFunc;
        private System.Windows.Forms.Button buttonChooseLogfileName;
        private System.Windows.Forms.Label labelDebugFileNameDesc;
        private System.Windows.Forms.ComboBox comboBoxColorScheme;
        private System.Windows.Forms.Label labelColorShema;
        private System.Windows.Forms.CheckBox chkUseExtendedChromeStyle;
        private System.Windows.Forms.TabPage tabPageConnection;
        private System.Windows.Forms.ComboBox comboBoxProtocol;
        private System.Windows.Forms.Label labelUseProtocol;
        private System.Windows.Forms.CheckBox chkIsVirtualPort;
        private System.Windows.Forms.ComboBox comboBaud;
        private System.Windows.Forms.Label labelBaud;
        private System.Windows.Forms.NumericUpDown numericInterByteTime;
        private System.Windows.Forms.Label labelInterByteTime;
        private System.Windows.Forms.Label labelComPort;
        private System.Windows.Forms.ComboBox comboComPort;
    }
}
