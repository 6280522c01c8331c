namespace TELDAFEN.CarDiagnosticCenter
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using GlacialComponents.Controls;
  using ZedGraph;

  using TELDAFEN.CarDiagnosticCenter.MBControls;

  public partial class MainForm : ComponentFactory.Krypton.Toolkit.KryptonForm
  {
    private void InitializeComponentPart4()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      GlacialComponents.Controls.GLColumn colImg = new GlacialComponents.Controls.GLColumn();
      GlacialComponents.Controls.GLColumn colText = new GlacialComponents.Controls.GLColumn();
      // 
      // mbNavButtonAnalysing
      // 
      this.mbNavButtonAnalysing.ButtonDrawStyle = DrawStyle.Normal;
      this.mbNavButtonAnalysing.ButtonIcon = null;
      this.mbNavButtonAnalysing.ButtonText = null;
      this.mbNavButtonAnalysing.Cursor = System.Windows.Forms.Cursors.Hand;
      this.mbNavButtonAnalysing.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mbNavButtonAnalysing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(73)))), ((int)(((byte)(130)))));
      this.mbNavButtonAnalysing.ImageIndex = 6;
      this.mbNavButtonAnalysing.ImageList = this.imageListMain;
      this.mbNavButtonAnalysing.Location = new System.Drawing.Point(5, 271);
      this.mbNavButtonAnalysing.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.mbNavButtonAnalysing.Name = "mbNavButtonAnalysing";
      this.mbNavButtonAnalysing.Size = new System.Drawing.Size(183, 28);
      this.mbNavButtonAnalysing.TabIndex = 7;
      this.mbNavButtonAnalysing.Tag = "7";
      this.mbNavButtonAnalysing.Click += new System.EventHandler(this.mbNavButton_Click);
      // 
      // mbNavButtonSensor
      // 
      this.mbNavButtonSensor.BackColor = System.Drawing.Color.White;
      this.mbNavButtonSensor.ButtonDrawStyle = DrawStyle.Normal;
      this.mbNavButtonSensor.ButtonIcon = null;
      this.mbNavButtonSensor.ButtonText = null;
      this.mbNavButtonSensor.Cursor = System.Windows.Forms.Cursors.Hand;
      this.mbNavButtonSensor.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mbNavButtonSensor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(73)))), ((int)(((byte)(130)))));
      this.mbNavButtonSensor.ImageIndex = 11;
      this.mbNavButtonSensor.ImageList = this.imageListMain;
      this.mbNavButtonSensor.Location = new System.Drawing.Point(5, 82);
      this.mbNavButtonSensor.Margin = new System.Windows.Forms.Padding(24475, 364, 24475, 364);
      this.mbNavButtonSensor.Name = "mbNavButtonSensor";
      this.mbNavButtonSensor.Size = new System.Drawing.Size(183, 30);
      this.mbNavButtonSensor.TabIndex = 3;
      this.mbNavButtonSensor.Tag = "4";
      this.mbNavButtonSensor.Click += new System.EventHandler(this.mbNavButton_Click);
      // 
      // mbNavButtonErrorDiag
      // 
      this.mbNavButtonErrorDiag.BackColor = System.Drawing.Color.White;
      this.mbNavButtonErrorDiag.ButtonDrawStyle = DrawStyle.Normal;
      this.mbNavButtonErrorDiag.ButtonIcon = null;
      this.mbNavButtonErrorDiag.ButtonText = null;
      this.mbNavButtonErrorDiag.Cursor = System.Windows.Forms.Cursors.Hand;
      this.mbNavButtonErrorDiag.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mbNavButtonErrorDiag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(73)))), ((int)(((byte)(130)))));
      this.mbNavButtonErrorDiag.ImageIndex = 10;
      this.mbNavButtonErrorDiag.ImageList = this.imageListMain;
      this.mbNavButtonErrorDiag.Location = new System.Drawing.Point(5, 120);
      this.mbNavButtonErrorDiag.Margin = new System.Windows.Forms.Padding(24475, 364, 24475, 364);
      this.mbNavButtonErrorDiag.Name = "mbNavButtonErrorDiag";
      this.mbNavButtonErrorDiag.Size = new System.Drawing.Size(183, 30);
      this.mbNavButtonErrorDiag.TabIndex = 2;
      this.mbNavButtonErrorDiag.Tag = "3";
      this.mbNavButtonErrorDiag.Click += new System.EventHandler(this.mbNavButton_Click);
      // 
      // mbNavButtonStart
      // 
      this.mbNavButtonStart.BackColor = System.Drawing.Color.White;
      this.mbNavButtonStart.ButtonDrawStyle = DrawStyle.Normal;
      this.mbNavButtonStart.ButtonIcon = null;
      this.mbNavButtonStart.ButtonText = null;
      this.mbNavButtonStart.Cursor = System.Windows.Forms.Cursors.Hand;
      this.mbNavButtonStart.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mbNavButtonStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(73)))), ((int)(((byte)(130)))));
      this.mbNavButtonStart.ImageIndex = 12;
      this.mbNavButtonStart.ImageList = this.imageListMain;
      this.mbNavButtonStart.Location = new System.Drawing.Point(5, 41);
      this.mbNavButtonStart.Margin = new System.Windows.Forms.Padding(0, 121986, 0, 121986);
      this.mbNavButtonStart.Name = "mbNavButtonStart";
      this.mbNavButtonStart.Size = new System.Drawing.Size(183, 30);
      this.mbNavButtonStart.TabIndex = 0;
      this.mbNavButtonStart.Tag = "1";
      this.mbNavButtonStart.Click += new System.EventHandler(this.mbNavButton_Click);
      // 
      // splitterBottom
      // 
      this.splitterBottom.BackColor = System.Drawing.SystemColors.Control;
      this.splitterBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.splitterBottom.Location = new System.Drawing.Point(3, 395);
      this.splitterBottom.Name = "splitterBottom";
      this.splitterBottom.Size = new System.Drawing.Size(878, 4);
      this.splitterBottom.TabIndex = 3;
      this.splitterBottom.TabStop = false;
      // 
      // mbGroupPanelBottom
      // 
      this.mbGroupPanelBottom.BackColor = System.Drawing.Color.White;
      this.mbGroupPanelBottom.ButtonDrawStyle = DrawStyle.Normal;
      this.mbGroupPanelBottom.CaptionFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mbGroupPanelBottom.CaptionHeight = 18;
      this.mbGroupPanelBottom.CaptionText = "Statusausgaben";
      this.mbGroupPanelBottom.Controls.Add(this.tabCtrlBottom);
      this.mbGroupPanelBottom.Dock = DockStyle.Bottom;
      this.mbGroupPanelBottom.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mbGroupPanelBottom.ImeMode = System.Windows.Forms.ImeMode.On;
      this.mbGroupPanelBottom.Location = new System.Drawing.Point(3, 399);
      this.mbGroupPanelBottom.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.mbGroupPanelBottom.Name = "mbGroupPanelBottom";
      this.mbGroupPanelBottom.Padding = new System.Windows.Forms.Padding(3, 18, 3, 3);
      this.mbGroupPanelBottom.ShowExitButton = true;
      this.mbGroupPanelBottom.Size = new System.Drawing.Size(878, 102);
      this.mbGroupPanelBottom.TabIndex = 2;
      this.mbGroupPanelBottom.ExitButtonClick += new System.EventHandler(this.mbGroupPanelBottom_ExitButtonClick);
      // 
      // tabCtrlBottom
      // 
      this.tabCtrlBottom.Alignment = System.Windows.Forms.TabAlignment.Bottom;
      this.tabCtrlBottom.Controls.Add(this.tabPage1);
      this.tabCtrlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabCtrlBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.tabCtrlBottom.ImageList = this.imageListMain;
      this.tabCtrlBottom.ItemSize = new System.Drawing.Size(20, 20);
      this.tabCtrlBottom.Location = new System.Drawing.Point(3, 18);
      this.tabCtrlBottom.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.tabCtrlBottom.myBackColor = System.Drawing.SystemColors.Control;
      this.tabCtrlBottom.Name = "tabCtrlBottom";
      this.tabCtrlBottom.SelectedIndex = 0;
      this.tabCtrlBottom.ShowTabItems = true;
      this.tabCtrlBottom.Size = new System.Drawing.Size(872, 81);
      this.tabCtrlBottom.TabIndex = 0;
      this.tabCtrlBottom.SelectedIndexChanged += new System.EventHandler(this.tabCtrlBottom_SelectedIndexChanged);
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.glListStatus);
      this.tabPage1.ImageIndex = 13;
      this.tabPage1.Location = new System.Drawing.Point(4, 4);
      this.tabPage1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Size = new System.Drawing.Size(864, 53);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Kommunikation";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // glListStatus
      // 
      this.glListStatus.AllowColumnResize = false;
      this.glListStatus.AllowMultiselect = false;
      this.glListStatus.AlternateBackground = System.Drawing.Color.DarkGreen;
      this.glListStatus.AlternatingColors = false;
      this.glListStatus.AutoHeight = true;
      this.glListStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.glListStatus.BackgroundStretchToFit = true;
      this.glListStatus.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            colImg,
            colText});
      this.glListStatus.ControlStyle = GlacialComponents.Controls.GLControlStyles.Normal;
      this.glListStatus.Dock = System.Windows.Forms.DockStyle.Fill;
      this.glListStatus.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.glListStatus.FullRowSelect = false;
      this.glListStatus.GridColor = System.Drawing.Color.Transparent;
      this.glListStatus.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
      this.glListStatus.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridNone;
      this.glListStatus.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
      this.glListStatus.HeaderHeight = 0;
      this.glListStatus.HeaderVisible = false;
      this.glListStatus.HeaderWordWrap = false;
      this.glListStatus.HotColumnTracking = false;
      this.glListStatus.HotItemTracking = false;
      this.glListStatus.HotTrackingColor = System.Drawing.Color.LightGray;
      this.glListStatus.HoverEvents = false;
      this.glListStatus.HoverTime = 1;
      this.glListStatus.IgnoreCheckBoxClicks = false;
      this.glListStatus.ImageList = this.imageListMain;
      this.glListStatus.ItemHeight = 18;
      this.glListStatus.ItemWordWrap = false;
      this.glListStatus.Location = new System.Drawing.Point(0, 0);
      this.glListStatus.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.glListStatus.Name = "glListStatus";
      this.glListStatus.ScrollToBottom = true;
      this.glListStatus.Selectable = false;
      this.glListStatus.SelectedTextColor = System.Drawing.Color.White;
      this.glListStatus.SelectionColor = System.Drawing.Color.White;
      this.glListStatus.ShowBorder = false;
      this.glListStatus.ShowBorderRect = false;
      this.glListStatus.ShowFocusRect = false;
      this.glListStatus.Size = new System.Drawing.Size(864, 53);
      this.glListStatus.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
      this.glListStatus.SuperFlatHeaderColor = System.Drawing.Color.White;
      this.glListStatus.TabIndex = 0;
      this.glListStatus.Text = "glacialList1";
      //
      // colImg
      //
      colImg.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
      colImg.CheckBoxes = false;
      colImg.ImageIndex = -1;
      colImg.Name = "colImg";
      colImg.NumericSort = false;
      colImg.Text = "Column";
      colImg.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      colImg.Width = 20;
      //
      // colText
      //
      colText.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
      colText.CheckBoxes = false;
      colText.ImageIndex = -1;
      colText.Name = "colText";
      colText.NumericSort = false;
      colText.Text = "Column";
      colText.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      colText.Width = 400;
      // 
      // toolBarDiagramm
      // 
      this.toolBarDiagramm.AllowItemReorder = true;
      this.toolBarDiagramm.Dock = System.Windows.Forms.DockStyle.None;
      this.toolBarDiagramm.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.toolBarDiagramm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripButtonZoomDefault,
            this.toolStripSeparator4,
            this.toolStripButtonPrintDiagramm,
            this.toolStripButtonSaveDiagramm,
            this.toolStripButtonCopyToClipboard,
            this.toolStripSeparator7,
            this.toolBarMoveDiagramm,
            this.toolBarResizeDiagramm});
      this.toolBarDiagramm.Location = new System.Drawing.Point(0, 49);
      this.toolBarDiagramm.Name = "toolBarDiagramm";
      this.toolBarDiagramm.Size = new System.Drawing.Size(24, 207);
      this.toolBarDiagramm.TabIndex = 1;
      // 
      // toolStripButtonZoomIn
      // 
      this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonZoomIn.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.zoom_in;
      this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
      this.toolStripButtonZoomIn.Size = new System.Drawing.Size(22, 20);
      this.toolStripButtonZoomIn.Text = "Vergrössern";
      this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
      // 
      // toolStripButtonZoomOut
      // 
      this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonZoomOut.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.zoom_out;
      this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
      this.toolStripButtonZoomOut.Size = new System.Drawing.Size(22, 20);
      this.toolStripButtonZoomOut.Text = "Verkleinern";
      this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
      // 
      // toolStripButtonZoomDefault
      // 
      this.toolStripButtonZoomDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonZoomDefault.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.zoom;
      this.toolStripButtonZoomDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonZoomDefault.Name = "toolStripButtonZoomDefault";
      this.toolStripButtonZoomDefault.Size = new System.Drawing.Size(22, 20);
      this.toolStripButtonZoomDefault.Text = "Originalgrösse";
      this.toolStripButtonZoomDefault.Click += new System.EventHandler(this.toolStripButtonZoomDefault_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(22, 6);
      // 
      // toolStripButtonPrintDiagramm
      // 
      this.toolStripButtonPrintDiagramm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonPrintDiagramm.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.Print;
      this.toolStripButtonPrintDiagramm.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonPrintDiagramm.Name = "toolStripButtonPrintDiagramm";
      this.toolStripButtonPrintDiagramm.Size = new System.Drawing.Size(22, 20);
      this.toolStripButtonPrintDiagramm.Text = "Drucken...";
      this.toolStripButtonPrintDiagramm.Click += new System.EventHandler(this.toolStripButtonPrintDiagramm_Click);
      // 
      // toolStripButtonSaveDiagramm
      // 
      this.toolStripButtonSaveDiagramm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonSaveDiagramm.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.Save;
      this.toolStripButtonSaveDiagramm.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonSaveDiagramm.Name = "toolStripButtonSaveDiagramm";
      this.toolStripButtonSaveDiagramm.Size = new System.Drawing.Size(22, 20);
      this.toolStripButtonSaveDiagramm.Text = "Speichern unter...";
      this.toolStripButtonSaveDiagramm.Click += new System.EventHandler(this.toolStripButtonSaveDiagramm_Click);
      // 
      // toolStripButtonCopyToClipboard
      // 
      this.toolStripButtonCopyToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonCopyToClipboard.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.clipboard;
      this.toolStripButtonCopyToClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonCopyToClipboard.Name = "toolStripButtonCopyToClipboard";
      this.toolStripButtonCopyToClipboard.Size = new System.Drawing.Size(22, 20);
      this.toolStripButtonCopyToClipboard.Text = "In Zwischenablage kopieren";
      this.toolStripButtonCopyToClipboard.Click += new System.EventHandler(this.toolStripButtonCopyToClipboard_Click);
      // 
      // toolStripSeparator7
      // 
      this.toolStripSeparator7.Name = "toolStripSeparator7";
      this.toolStripSeparator7.Size = new System.Drawing.Size(22, 6);
      // 
      // toolBarMoveDiagramm
      // 
      this.toolBarMoveDiagramm.Checked = true;
      this.toolBarMoveDiagramm.CheckState = System.Windows.Forms.CheckState.Checked;
      this.toolBarMoveDiagramm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolBarMoveDiagramm.Image = ((System.Drawing.Image)(resources.GetObject("toolBarMoveDiagramm.Image")));
      this.toolBarMoveDiagramm.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolBarMoveDiagramm.Name = "toolBarMoveDiagramm";
      this.toolBarMoveDiagramm.Size = new System.Drawing.Size(22, 20);
      this.toolBarMoveDiagramm.Text = "Verschieben";
      this.toolBarMoveDiagramm.Click += new System.EventHandler(this.toolBarMoveDiagramm_Click);
      // 
      // toolBarResizeDiagramm
      // 
      this.toolBarResizeDiagramm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolBarResizeDiagramm.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.size;
      this.toolBarResizeDiagramm.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolBarResizeDiagramm.Name = "toolBarResizeDiagramm";
      this.toolBarResizeDiagramm.Size = new System.Drawing.Size(22, 20);
      this.toolBarResizeDiagramm.Text = "Manueller Zoom";
      this.toolBarResizeDiagramm.Click += new System.EventHandler(this.toolBarResizeDiagramm_Click);
      // 
      // mainMenu
      // 
      this.mainMenu.Dock = System.Windows.Forms.DockStyle.None;
      this.mainMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.mainMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
      this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.funktionenToolStripMenuItem,
            this.konfigurationToolStripMenuItem,
            this.diagrammToolStripMenuDiagram,
            this.ansichtToolStripMenuItem,
            this.toolStripMenuItem1});
      this.mainMenu.Location = new System.Drawing.Point(0, 0);
      this.mainMenu.Name = "mainMenu";
      this.mainMenu.Padding = new System.Windows.Forms.Padding(2);
      this.mainMenu.Size = new System.Drawing.Size(908, 24);
      this.mainMenu.TabIndex = 0;
      this.mainMenu.Text = "menuStrip1";
      // 
      // dateiToolStripMenuItem
      // 
      this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile_OpenAnalysingFile,
            this.mnuFile_OpenAnalysingFileHistory,
            this.toolStripSeparator11,
            this.beendenToolStripMenuItem});
      this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
      this.dateiToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
      this.dateiToolStripMenuItem.Text = "&Datei";
      // 
      // mnuFile_OpenAnalysingFile
      // 
      this.mnuFile_OpenAnalysingFile.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.open;
      this.mnuFile_OpenAnalysingFile.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.mnuFile_OpenAnalysingFile.Name = "mnuFile_OpenAnalysingFile";
      this.mnuFile_OpenAnalysingFile.Size = new System.Drawing.Size(209, 22);
      this.mnuFile_OpenAnalysingFile.Text = "Analysedatei öffnen...";
      this.mnuFile_OpenAnalysingFile.Click += new System.EventHandler(this.mnuFile_OpenAnalysingFile_Click);
      // 
      // mnuFile_OpenAnalysingFileHistory
      // 
      this.mnuFile_OpenAnalysingFileHistory.Enabled = false;
      this.mnuFile_OpenAnalysingFileHistory.Name = "mnuFile_OpenAnalysingFileHistory";
      this.mnuFile_OpenAnalysingFileHistory.Size = new System.Drawing.Size(209, 22);
      this.mnuFile_OpenAnalysingFileHistory.Text = "Geöffnete Analysedateien";
      // 
      // toolStripSeparator11
      // 
      this.toolStripSeparator11.Name = "toolStripSeparator11";
      this.toolStripSeparator11.Size = new System.Drawing.Size(206, 6);
      // 
      // beendenToolStripMenuItem
      // 
      this.beendenToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.door_out;
      this.beendenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
      this.beendenToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
      this.beendenToolStripMenuItem.Text = "&Beenden";
      this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
      // 
      // funktionenToolStripMenuItem
      // 
      this.funktionenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verbindungsaufbauToolStripMenuItem,
            this.fehlerdiagnoseToolStripMenuItem,
            this.toolStripSeparator3,
            this.mnuSensorRecord,
            this.mnuModifyLORBETORInterface,
            this.mnuModifyServiceInterval,
            this.mnuReadCarInformation});
      this.funktionenToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
      this.funktionenToolStripMenuItem.Name = "funktionenToolStripMenuItem";
      this.funktionenToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
      this.funktionenToolStripMenuItem.Text = "&Funktionen";
      // 
      // verbindungsaufbauToolStripMenuItem
      // 
      this.verbindungsaufbauToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verbindenToolStripMenuItem,
            this.verbindungTrennenToolStripMenuItem,
            this.toolStripSeparator1,
            this.steuergeraetAuswaehlenToolStripMenuItem});
      this.verbindungsaufbauToolStripMenuItem.Name = "verbindungsaufbauToolStripMenuItem";
      this.verbindungsaufbauToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
      this.verbindungsaufbauToolStripMenuItem.Text = "Verbindungsaufbau";
      // 
      // verbindenToolStripMenuItem
      // 
      this.verbindenToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.start;
      this.verbindenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.verbindenToolStripMenuItem.Name = "verbindenToolStripMenuItem";
      this.verbindenToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
      this.verbindenToolStripMenuItem.Text = "&Verbindung herstellen";
      this.verbindenToolStripMenuItem.Click += new System.EventHandler(this.buttonConStart_Click);
      // 
      // verbindungTrennenToolStripMenuItem
      // 
      this.verbindungTrennenToolStripMenuItem.Enabled = false;
      this.verbindungTrennenToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.stop;
      this.verbindungTrennenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.verbindungTrennenToolStripMenuItem.Name = "verbindungTrennenToolStripMenuItem";
      this.verbindungTrennenToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
      this.verbindungTrennenToolStripMenuItem.Text = "Verbindung trennen";
      this.verbindungTrennenToolStripMenuItem.Click += new System.EventHandler(this.buttonConStop_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(190, 6);
      // 
      // steuergeraetAuswaehlenToolStripMenuItem
      // 
      this.steuergeraetAuswaehlenToolStripMenuItem.Enabled = false;
      this.steuergeraetAuswaehlenToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.car;
      this.steuergeraetAuswaehlenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.steuergeraetAuswaehlenToolStripMenuItem.Name = "steuergeraetAuswaehlenToolStripMenuItem";
      this.steuergeraetAuswaehlenToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
      this.steuergeraetAuswaehlenToolStripMenuItem.Text = "Steuergerät auswählen";
      this.steuergeraetAuswaehlenToolStripMenuItem.Click += new System.EventHandler(this.buttonSelectEcu_Click);
      // 
      // fehlerdiagnoseToolStripMenuItem
      // 
      this.fehlerdiagnoseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anzeigenToolStripMenuItem,
            this.fehlerdiagnoseStartenToolStripMenuItem,
            this.alleFehlerLoeschenToolStripMenuItem,
            this.fehlercodesToolStripMenuItem,
            this.berichtToolStripMenuItem});
      this.fehlerdiagnoseToolStripMenuItem.Name = "fehlerdiagnoseToolStripMenuItem";
      this.fehlerdiagnoseToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
      this.fehlerdiagnoseToolStripMenuItem.Text = "&Fehlerdiagnose";
      // 
      // anzeigenToolStripMenuItem
      // 
      this.anzeigenToolStripMenuItem.Name = "anzeigenToolStripMenuItem";
      this.anzeigenToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
      this.anzeigenToolStripMenuItem.Text = "&Anzeigen";
      this.anzeigenToolStripMenuItem.Click += new System.EventHandler(this.anzeigenToolStripMenuItem_Click);
      // 
      // fehlerdiagnoseStartenToolStripMenuItem
      // 
      this.fehlerdiagnoseStartenToolStripMenuItem.Enabled = false;
      this.fehlerdiagnoseStartenToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.error_delete;
      this.fehlerdiagnoseStartenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.fehlerdiagnoseStartenToolStripMenuItem.Name = "fehlerdiagnoseStartenToolStripMenuItem";
      this.fehlerdiagnoseStartenToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
      this.fehlerdiagnoseStartenToolStripMenuItem.Text = "Fehlerdiagnose starten";
      this.fehlerdiagnoseStartenToolStripMenuItem.Click += new System.EventHandler(this.buttonRefreshErrorInfos_Click);
      // 
      // alleFehlerLoeschenToolStripMenuItem
      // 
      this.alleFehlerLoeschenToolStripMenuItem.Enabled = false;
      this.alleFehlerLoeschenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("alleFehlerLoeschenToolStripMenuItem.Image")));
      this.alleFehlerLoeschenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.alleFehlerLoeschenToolStripMenuItem.Name = "alleFehlerLoeschenToolStripMenuItem";
      this.alleFehlerLoeschenToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
      this.alleFehlerLoeschenToolStripMenuItem.Text = "Alle Fehler aus KFZ löschen";
      this.alleFehlerLoeschenToolStripMenuItem.Click += new System.EventHandler(this.menuItem_ClearAllEmissionRelatedInfos_Click);
      // 
      // fehlercodesToolStripMenuItem
      // 
      this.fehlercodesToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.Error;
      this.fehlercodesToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.fehlercodesToolStripMenuItem.Name = "fehlercodesToolStripMenuItem";
      this.fehlercodesToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
      this.fehlercodesToolStripMenuItem.Text = "&Fehlercodes...";
      this.fehlercodesToolStripMenuItem.Click += new System.EventHandler(this.fehlercodesToolStripMenuItem_Click);
      // 
      // berichtToolStripMenuItem
      // 
      this.berichtToolStripMenuItem.Enabled = false;
      this.berichtToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.report;
      this.berichtToolStripMenuItem.Name = "berichtToolStripMenuItem";
      this.berichtToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
      this.berichtToolStripMenuItem.Text = "Bericht";
      this.berichtToolStripMenuItem.Click += new System.EventHandler(this.printReportErrorInfo_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(207, 6);
      // 
      // mnuSensorRecord
      // 
      this.mnuSensorRecord.Enabled = false;
      this.mnuSensorRecord.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.record;
      this.mnuSensorRecord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.mnuSensorRecord.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.mnuSensorRecord.Name = "mnuSensorRecord";
      this.mnuSensorRecord.Size = new System.Drawing.Size(210, 22);
      this.mnuSensorRecord.Text = "Datenaufzeichnung...";
      this.mnuSensorRecord.Click += new System.EventHandler(this.mnuSensorRecord_Click);
      // 
      // mnuModifyLORBETORInterface
      // 
      this.mnuModifyLORBETORInterface.Enabled = false;
      this.mnuModifyLORBETORInterface.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.cog_edit;
      this.mnuModifyLORBETORInterface.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.mnuModifyLORBETORInterface.Name = "mnuModifyLORBETORInterface";
      this.mnuModifyLORBETORInterface.Size = new System.Drawing.Size(210, 22);
      this.mnuModifyLORBETORInterface.Text = "LORBETOR-Interface anpassen.";
      this.mnuModifyLORBETORInterface.Click += new System.EventHandler(this.mnuModifyLORBETORInterface_Click);
      // 
      // mnuModifyServiceInterval
      // 
      this.mnuModifyServiceInterval.Enabled = false;
      this.mnuModifyServiceInterval.Name = "mnuModifyServiceInterval";
      this.mnuModifyServiceInterval.Size = new System.Drawing.Size(210, 22);
      this.mnuModifyServiceInterval.Text = "Service-Intervall";
      this.mnuModifyServiceInterval.Click += new System.EventHandler(this.mnuModifyServiceInterval_Click);
      // 
      // mnuReadCarInformation
      // 
      this.mnuReadCarInformation.Name = "mnuReadCarInformation";
      this.mnuReadCarInformation.Size = new System.Drawing.Size(210, 22);
      this.mnuReadCarInformation.Text = "Fahrzeug Informationen...";
      this.mnuReadCarInformation.Click += new System.EventHandler(this.mnuReadCarInformation_Click);
      // 
      // konfigurationToolStripMenuItem
      // 
      this.konfigurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMainConfigGeneric,
            this.fahrzeugdatenToolStripMenuItem});
      this.konfigurationToolStripMenuItem.Name = "konfigurationToolStripMenuItem";
      this.konfigurationToolStripMenuItem.Size = new System.Drawing.Size(92, 20);
      this.konfigurationToolStripMenuItem.Text = "&Konfiguration";
      // 
      // mnuMainConfigGeneric
      // 
      this.mnuMainConfigGeneric.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.wrench;
      this.mnuMainConfigGeneric.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.mnuMainConfigGeneric.Name = "mnuMainConfigGeneric";
      this.mnuMainConfigGeneric.Size = new System.Drawing.Size(226, 22);
      this.mnuMainConfigGeneric.Text = "&Allgemein";
      this.mnuMainConfigGeneric.Click += new System.EventHandler(this.mnuMainConfigGeneric_Click);
      // 
      // fahrzeugdatenToolStripMenuItem
      // 
      this.fahrzeugdatenToolStripMenuItem.Name = "fahrzeugdatenToolStripMenuItem";
      this.fahrzeugdatenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
      this.fahrzeugdatenToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
      this.fahrzeugdatenToolStripMenuItem.Text = "Fahrzeugdaten";
      this.fahrzeugdatenToolStripMenuItem.Click += new System.EventHandler(this.fahrzeugdatenToolStripMenuItem_Click);
      // 
      // diagrammToolStripMenuDiagram
      // 
      this.diagrammToolStripMenuDiagram.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomX10ToolStripMenuItem,
            this.toolStripSeparator2,
            this.inDieZwischenablageKopierenToolStripMenuItem,
            this.druckenToolStripMenuItem,
            this.speichernAlsToolStripMenuItem});
      this.diagrammToolStripMenuDiagram.Name = "diagrammToolStripMenuDiagram";
      this.diagrammToolStripMenuDiagram.Size = new System.Drawing.Size(75, 20);
      this.diagrammToolStripMenuDiagram.Text = "D&iagramm";
      this.diagrammToolStripMenuDiagram.Visible = false;
      // 
      // zoomX10ToolStripMenuItem
      // 
      this.zoomX10ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vergroessernToolStripMenuItem,
            this.verkleinernToolStripMenuItem,
            this.originalGrösseToolStripMenuItem});
      this.zoomX10ToolStripMenuItem.Name = "zoomX10ToolStripMenuItem";
      this.zoomX10ToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
      this.zoomX10ToolStripMenuItem.Text = "Zoom";
      // 
      // vergroessernToolStripMenuItem
      // 
      this.vergroessernToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.zoom_in;
      this.vergroessernToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.vergroessernToolStripMenuItem.Name = "vergroessernToolStripMenuItem";
      this.vergroessernToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
      this.vergroessernToolStripMenuItem.Text = "Vergrössern";
      this.vergroessernToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
      // 
      // verkleinernToolStripMenuItem
      // 
      this.verkleinernToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.zoom_out;
      this.verkleinernToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.verkleinernToolStripMenuItem.Name = "verkleinernToolStripMenuItem";
      this.verkleinernToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
      this.verkleinernToolStripMenuItem.Text = "Verkleinern";
      this.verkleinernToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
      // 
      // originalGrösseToolStripMenuItem
      // 
      this.originalGrösseToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.zoom;
      this.originalGrösseToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.originalGrösseToolStripMenuItem.Name = "originalGrösseToolStripMenuItem";
      this.originalGrösseToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
      this.originalGrösseToolStripMenuItem.Text = "Originalgrösse";
      this.originalGrösseToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonZoomDefault_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(237, 6);
      // 
      // inDieZwischenablageKopierenToolStripMenuItem
      // 
      this.inDieZwischenablageKopierenToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.clipboard;
      this.inDieZwischenablageKopierenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.inDieZwischenablageKopierenToolStripMenuItem.Name = "inDieZwischenablageKopierenToolStripMenuItem";
      this.inDieZwischenablageKopierenToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
      this.inDieZwischenablageKopierenToolStripMenuItem.Text = "In die Zwischenablage kopieren";
      this.inDieZwischenablageKopierenToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonCopyToClipboard_Click);
      // 
      // druckenToolStripMenuItem
      // 
      this.druckenToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.Print;
      this.druckenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.druckenToolStripMenuItem.Name = "druckenToolStripMenuItem";
      this.druckenToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
      this.druckenToolStripMenuItem.Text = "Drucken...";
      this.druckenToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonPrintDiagramm_Click);
      // 
      // speichernAlsToolStripMenuItem
      // 
      this.speichernAlsToolStripMenuItem.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.Save;
      this.speichernAlsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.speichernAlsToolStripMenuItem.Name = "speichernAlsToolStripMenuItem";
      this.speichernAlsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
      this.speichernAlsToolStripMenuItem.Text = "Speichern unter...";
      this.speichernAlsToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonSaveDiagramm_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aufAktuelleToolStripMenuItem,
            this.oBD2SoftwareHomepageToolStripMenuItem,
            this.einenFehlerMeldenToolStripMenuItem,
            this.ueberToolStripMenuItem});
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(44, 20);
      this.toolStripMenuItem1.Text = "&Hilfe";
      // 
      // aufAktuelleToolStripMenuItem
      // 
      this.aufAktuelleToolStripMenuItem.Name = "aufAktuelleToolStripMenuItem";
      this.aufAktuelleToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
      this.aufAktuelleToolStripMenuItem.Text = "Auf aktuelle Version prüfen";
      this.aufAktuelleToolStripMenuItem.Click += new System.EventHandler(this.CheckForAppUpdateMenuItem_Click);
      // 
      // oBD2SoftwareHomepageToolStripMenuItem
      // 
      this.oBD2SoftwareHomepageToolStripMenuItem.Name = "oBD2SoftwareHomepageToolStripMenuItem";
      this.oBD2SoftwareHomepageToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
      this.oBD2SoftwareHomepageToolStripMenuItem.Text = "OBD2-Software Homepage";
      this.oBD2SoftwareHomepageToolStripMenuItem.Click += new System.EventHandler(this.JumpToHomePageMenuItem_Click);
      // 
      // einenFehlerMeldenToolStripMenuItem
      // 
      this.einenFehlerMeldenToolStripMenuItem.Name = "einenFehlerMeldenToolStripMenuItem";
      this.einenFehlerMeldenToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
      this.einenFehlerMeldenToolStripMenuItem.Text = "Einen Fehler / Wunsch melden";
      this.einenFehlerMeldenToolStripMenuItem.Click += new System.EventHandler(this.einenFehlerMeldenToolStripMenuItem_Click);
      // 
      // ueberToolStripMenuItem
      // 
      this.ueberToolStripMenuItem.Name = "ueberToolStripMenuItem";
      this.ueberToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
      this.ueberToolStripMenuItem.Text = "&Über...";
      this.ueberToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
      // 
      // ansichtToolStripMenuItem
      // 
      this.ansichtToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewStart,
            this.mnuViewErrorDiag,
            this.mnuViewSensorData,
            this.mnuViewSpeedTest,
            this.mnuViewTerminal,
            this.mnuViewTestData,
            this.mnuViewAnalyse,
            this.toolStripSeparator8,
            this.mnuViewStateWindow,
            this.mnuViewFullScreen});
      this.ansichtToolStripMenuItem.Name = "ansichtToolStripMenuItem";
      this.ansichtToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
      this.ansichtToolStripMenuItem.Text = "&Ansicht";
      // 
      // mnuViewStart
      // 
      this.mnuViewStart.Name = "mnuViewStart";
      this.mnuViewStart.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
      this.mnuViewStart.Size = new System.Drawing.Size(213, 22);
      this.mnuViewStart.Text = "Verbindungsaufbau";
      this.mnuViewStart.Click += new System.EventHandler(this.mnuViewStart_Click);
      // 
      // mnuViewErrorDiag
      // 
      this.mnuViewErrorDiag.Name = "mnuViewErrorDiag";
      this.mnuViewErrorDiag.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
      this.mnuViewErrorDiag.Size = new System.Drawing.Size(213, 22);
      this.mnuViewErrorDiag.Text = "Fehlerdiagnose";
      this.mnuViewErrorDiag.Click += new System.EventHandler(this.mnuViewErrorDiag_Click);
      // 
      // mnuViewSensorData
      // 
      this.mnuViewSensorData.Name = "mnuViewSensorData";
      this.mnuViewSensorData.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt));
      this.mnuViewSensorData.Size = new System.Drawing.Size(213, 22);
      this.mnuViewSensorData.Text = "Echtzeitdaten";
      this.mnuViewSensorData.Click += new System.EventHandler(this.mnuViewSensorData_Click);
      // 
      // mnuViewSpeedTest
      // 
      this.mnuViewSpeedTest.Name = "mnuViewSpeedTest";
      this.mnuViewSpeedTest.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
      this.mnuViewSpeedTest.Size = new System.Drawing.Size(213, 22);
      this.mnuViewSpeedTest.Text = "Beschleunigung";
      this.mnuViewSpeedTest.Click += new System.EventHandler(this.mnuViewSpeedTest_Click);
      // 
      // mnuViewTerminal
      // 
      this.mnuViewTerminal.Name = "mnuViewTerminal";
      this.mnuViewTerminal.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt));
      this.mnuViewTerminal.Size = new System.Drawing.Size(213, 22);
      this.mnuViewTerminal.Text = "Terminal";
      this.mnuViewTerminal.Click += new System.EventHandler(this.mnuViewTerminal_Click);
      // 
      // mnuViewTestData
      // 
      this.mnuViewTestData.Name = "mnuViewTestData";
      this.mnuViewTestData.Size = new System.Drawing.Size(213, 22);
      this.mnuViewTestData.Text = "Test Data";
      this.mnuViewTestData.Visible = false;
      this.mnuViewTestData.Click += new System.EventHandler(this.mnuViewTestData_Click);
      // 
      // mnuViewAnalyse
      // 
      this.mnuViewAnalyse.Name = "mnuViewAnalyse";
      this.mnuViewAnalyse.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt));
      this.mnuViewAnalyse.Size = new System.Drawing.Size(213, 22);
      this.mnuViewAnalyse.Text = "Analyse";
      this.mnuViewAnalyse.Click += new System.EventHandler(this.mnuViewAnalyse_Click);
      // 
      // toolStripSeparator8
      // 
      this.toolStripSeparator8.Name = "toolStripSeparator8";
      this.toolStripSeparator8.Size = new System.Drawing.Size(210, 6);
      // 
      // mnuViewStateWindow
      // 
      this.mnuViewStateWindow.Name = "mnuViewStateWindow";
      this.mnuViewStateWindow.Size = new System.Drawing.Size(213, 22);
      this.mnuViewStateWindow.Text = "Statusausgaben";
      this.mnuViewStateWindow.Click += new System.EventHandler(this.mnuViewStateWindow_Click);
      // 
      // mnuViewFullScreen
      // 
      this.mnuViewFullScreen.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.fullscreen;
      this.mnuViewFullScreen.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.mnuViewFullScreen.Name = "mnuViewFullScreen";
      this.mnuViewFullScreen.ShortcutKeys = System.Windows.Forms.Keys.F11;
      this.mnuViewFullScreen.Size = new System.Drawing.Size(213, 22);
      this.mnuViewFullScreen.Text = "Vollbild";
      this.mnuViewFullScreen.Click += new System.EventHandler(this.mnuViewFullScreen_Click);
      // 
      // toolBarTerminal
      // 
      this.toolBarTerminal.Dock = System.Windows.Forms.DockStyle.None;
      this.toolBarTerminal.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.toolBarTerminal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarTerminalFormat,
            this.toolStripSeparator10,
            this.toolbarTerminalNew,
            this.toolbarTerminalSave,
            this.toolbarTerminalClipboard});
      this.toolBarTerminal.Location = new System.Drawing.Point(3, 24);
      this.toolBarTerminal.Name = "toolBarTerminal";
      this.toolBarTerminal.Size = new System.Drawing.Size(144, 25);
      this.toolBarTerminal.TabIndex = 2;
      //
      // toolbarTerminalFormat
      //
      this.toolbarTerminalFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarTerminalFormatText,
            this.toolbarTerminalFormatHex,
            this.toolbarTerminalFormatDecimal});
      this.toolbarTerminalFormat.Image = ((System.Drawing.Image)(resources.GetObject("toolbarTerminalFormat.Image")));
      this.toolbarTerminalFormat.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolbarTerminalFormat.Name = "toolbarTerminalFormat";
      this.toolbarTerminalFormat.Size = new System.Drawing.Size(57, 22);
      this.toolbarTerminalFormat.Text = "Text";
      this.toolbarTerminalFormat.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolbarTerminalFormat_DropDownItemClicked);
      //
      // toolbarTerminalFormatText
      //
      this.toolbarTerminalFormatText.Checked = true;
      this.toolbarTerminalFormatText.CheckState = System.Windows.Forms.CheckState.Checked;
      this.toolbarTerminalFormatText.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.terminalText;
      this.toolbarTerminalFormatText.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.toolbarTerminalFormatText.Name = "toolbarTerminalFormatText";
      this.toolbarTerminalFormatText.Size = new System.Drawing.Size(116, 22);
      this.toolbarTerminalFormatText.Tag = "format:text";
      this.toolbarTerminalFormatText.Text = "Text";
      //
      // toolbarTerminalFormatHex
      //
      this.toolbarTerminalFormatHex.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.terminalHex;
      this.toolbarTerminalFormatHex.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.toolbarTerminalFormatHex.Name = "toolbarTerminalFormatHex";
      this.toolbarTerminalFormatHex.Size = new System.Drawing.Size(116, 22);
      this.toolbarTerminalFormatHex.Tag = "format:hex";
      this.toolbarTerminalFormatHex.Text = "Hex";
      //
      // toolbarTerminalFormatDecimal
      //
      this.toolbarTerminalFormatDecimal.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.terminalDec;
      this.toolbarTerminalFormatDecimal.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.toolbarTerminalFormatDecimal.Name = "toolbarTerminalFormatDecimal";
      this.toolbarTerminalFormatDecimal.Size = new System.Drawing.Size(116, 22);
      this.toolbarTerminalFormatDecimal.Tag = "format:dec";
      this.toolbarTerminalFormatDecimal.Text = "Dezimal";
      // toolStripSeparator10
      this.toolStripSeparator10.Name = "toolStripSeparator10";
      this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
      // 
      // toolbarTerminalNew
      // 
      this.toolbarTerminalNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbarTerminalNew.Image = ((System.Drawing.Image)(resources.GetObject("toolbarTerminalNew.Image")));
      this.toolbarTerminalNew.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolbarTerminalNew.Name = "toolbarTerminalNew";
      this.toolbarTerminalNew.Size = new System.Drawing.Size(23, 22);
      this.toolbarTerminalNew.Text = "Anzeige löschen";
      this.toolbarTerminalNew.Click += new System.EventHandler(this.toolbarTerminalNew_Click);
      // 
      // toolbarTerminalSave
      // 
      this.toolbarTerminalSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbarTerminalSave.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.Save;
      this.toolbarTerminalSave.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolbarTerminalSave.Name = "toolbarTerminalSave";
      this.toolbarTerminalSave.Size = new System.Drawing.Size(23, 22);
      this.toolbarTerminalSave.Text = "Speichern unter...";
      this.toolbarTerminalSave.Click += new System.EventHandler(this.toolbarTerminalSave_Click);
      // 
      // toolbarTerminalClipboard
      // 
      this.toolbarTerminalClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbarTerminalClipboard.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.clipboard;
      this.toolbarTerminalClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolbarTerminalClipboard.Name = "toolbarTerminalClipboard";
      this.toolbarTerminalClipboard.Size = new System.Drawing.Size(23, 22);
      this.toolbarTerminalClipboard.Text = "In Zwischenablage kopieren";
      this.toolbarTerminalClipboard.Click += new System.EventHandler(this.toolbarTerminalClipboard_Click);
      // 
      // toolBarMain
      // 
      this.toolBarMain.AllowItemReorder = true;
      this.toolBarMain.Dock = System.Windows.Forms.DockStyle.None;
      this.toolBarMain.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.toolBarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCloseApp,
            this.toolStripSeparator6,
            this.toolBarOpenAnalysingFile,
            this.toolStripButtonConfig,
            this.toolStripButtonFindError,
            this.toolStripSeparator5,
            this.toolBarMainConnect,
            this.toolBarMainDisconnect,
            this.toolBarMainSplitter1,
            this.toolBarMainSelEcu,
            this.toolStriplblECU,
            this.toolStripComboECU,
            this.toolStripSeparator9,
            this.toolBarMainFullscreen});
      this.toolBarMain.Location = new System.Drawing.Point(147, 24);
      this.toolBarMain.Name = "toolBarMain";
      this.toolBarMain.Size = new System.Drawing.Size(673, 25);
      this.toolBarMain.TabIndex = 0;
      this.toolBarMain.Text = "toolStrip1";
      // 
      // toolStripButtonCloseApp
      // 
      this.toolStripButtonCloseApp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonCloseApp.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.door_out;
      this.toolStripButtonCloseApp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonCloseApp.Name = "toolStripButtonCloseApp";
      this.toolStripButtonCloseApp.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonCloseApp.Text = "Beenden";
      this.toolStripButtonCloseApp.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
      // 
      // toolBarOpenAnalysingFile
      // 
      this.toolBarOpenAnalysingFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolBarOpenAnalysingFile.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.open;
      this.toolBarOpenAnalysingFile.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolBarOpenAnalysingFile.Name = "toolBarOpenAnalysingFile";
      this.toolBarOpenAnalysingFile.Size = new System.Drawing.Size(23, 22);
      this.toolBarOpenAnalysingFile.Text = "Analysedatei öffnen...";
      this.toolBarOpenAnalysingFile.Click += new System.EventHandler(this.mnuFile_OpenAnalysingFile_Click);
      // 
      // toolStripButtonConfig
      // 
      this.toolStripButtonConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonConfig.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.wrench;
      this.toolStripButtonConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonConfig.Name = "toolStripButtonConfig";
      this.toolStripButtonConfig.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonConfig.Text = "Konfiguration";
      this.toolStripButtonConfig.Click += new System.EventHandler(this.mnuMainConfigGeneric_Click);
      // 
      // toolStripButtonFindError
      // 
      this.toolStripButtonFindError.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonFindError.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.Error;
      this.toolStripButtonFindError.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonFindError.Name = "toolStripButtonFindError";
      this.toolStripButtonFindError.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonFindError.Text = "Fehlercodes...";
      this.toolStripButtonFindError.Click += new System.EventHandler(this.fehlercodesToolStripMenuItem_Click);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
      // 
      // toolBarMainConnect
      // 
      this.toolBarMainConnect.Image = ((System.Drawing.Image)(resources.GetObject("toolBarMainConnect.Image")));
      this.toolBarMainConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolBarMainConnect.Name = "toolBarMainConnect";
      this.toolBarMainConnect.Size = new System.Drawing.Size(138, 22);
      this.toolBarMainConnect.Text = "Verbindung hestellen";
      this.toolBarMainConnect.Click += new System.EventHandler(this.buttonConStart_Click);
      // 
      // toolBarMainDisconnect
      // 
      this.toolBarMainDisconnect.Enabled = false;
      this.toolBarMainDisconnect.Image = ((System.Drawing.Image)(resources.GetObject("toolBarMainDisconnect.Image")));
      this.toolBarMainDisconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolBarMainDisconnect.Name = "toolBarMainDisconnect";
      this.toolBarMainDisconnect.Size = new System.Drawing.Size(132, 22);
      this.toolBarMainDisconnect.Text = "Verbindung trennen";
      this.toolBarMainDisconnect.Click += new System.EventHandler(this.buttonConStop_Click);
      // 
      // toolBarMainSplitter1
      // 
      this.toolBarMainSplitter1.Name = "toolBarMainSplitter1";
      this.toolBarMainSplitter1.Size = new System.Drawing.Size(6, 25);
      // 
      // toolBarMainSelEcu
      // 
      this.toolBarMainSelEcu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolBarMainSelEcu.Enabled = false;
      this.toolBarMainSelEcu.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.car;
      this.toolBarMainSelEcu.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolBarMainSelEcu.Name = "toolBarMainSelEcu";
      this.toolBarMainSelEcu.Size = new System.Drawing.Size(23, 22);
      this.toolBarMainSelEcu.ToolTipText = "Auswahl des Steuergerätes";
      this.toolBarMainSelEcu.Click += new System.EventHandler(this.buttonSelectEcu_Click);
      // 
      // toolStriplblECU
      // 
      this.toolStriplblECU.Enabled = false;
      this.toolStriplblECU.Name = "toolStriplblECU";
      this.toolStriplblECU.Size = new System.Drawing.Size(67, 22);
      this.toolStriplblECU.Text = "Steuergerät";
      // 
      // toolStripComboECU
      // 
      this.toolStripComboECU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.toolStripComboECU.Enabled = false;
      this.toolStripComboECU.Name = "toolStripComboECU";
      this.toolStripComboECU.Size = new System.Drawing.Size(160, 25);
      this.toolStripComboECU.SelectedIndexChanged += new System.EventHandler(this.toolStripComboECU_SelectedIndexChanged);
      // 
      // toolStripSeparator9
      // 
      this.toolStripSeparator9.Name = "toolStripSeparator9";
      this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
      // 
      // toolBarMainFullscreen
      // 
      this.toolBarMainFullscreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolBarMainFullscreen.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.fullscreen;
      this.toolBarMainFullscreen.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolBarMainFullscreen.Name = "toolBarMainFullscreen";
      this.toolBarMainFullscreen.Size = new System.Drawing.Size(23, 22);
      this.toolBarMainFullscreen.Text = "Vollbild";
      this.toolBarMainFullscreen.Click += new System.EventHandler(this.mnuViewFullScreen_Click);
      // 
      // MainForm
      // 
      this.ClientSize = new System.Drawing.Size(908, 578);
      this.Controls.Add(this.toolStripContainerMain);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.mainMenu;
      this.MinimumSize = new System.Drawing.Size(640, 480);
      this.Name = "MainForm";
      this.Text = "Car Diagnostic Center";
      this.Activated += new System.EventHandler(this.MainForm_Activated);
      this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
      this.Shown += new System.EventHandler(this.MainForm_Shown);
      this.SystemColorsChanged += new System.EventHandler(this.MainForm_SystemColorsChanged);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAnalyzerTable)).EndInit();
      this.contextMenuSpeedGraph.ResumeLayout(false);
      this.toolStripContainerMain.BottomToolStripPanel.ResumeLayout(false);
      this.toolStripContainerMain.BottomToolStripPanel.PerformLayout();
      this.toolStripContainerMain.ContentPanel.ResumeLayout(false);
      this.toolStripContainerMain.RightToolStripPanel.ResumeLayout(false);
      this.toolStripContainerMain.RightToolStripPanel.PerformLayout();
      this.toolStripContainerMain.TopToolStripPanel.ResumeLayout(false);
      this.toolStripContainerMain.TopToolStripPanel.PerformLayout();
      this.toolStripContainerMain.ResumeLayout(false);
      this.toolStripContainerMain.PerformLayout();
      this.statusBarMain.ResumeLayout(false);
      this.statusBarMain.PerformLayout();
      this.mbGroupPanelMain.ResumeLayout(false);
      this.tabCtrlMain.ResumeLayout(false);
      this.tabPage3.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.groupInitData.ResumeLayout(false);
      this.panel8.ResumeLayout(false);
      this.groupInterfaceType.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.groupBoxCarInfo.ResumeLayout(false);
      this.groupBoxCarInfo.PerformLayout();
      this.mbGroupPanelMainMaskInfo.ResumeLayout(false);
      this.mbGroupPanelMainMaskInfo.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureInfo)).EndInit();
      this.mbGroupPanelMainMaskInterface.ResumeLayout(false);
      this.mbGroupPanelMainMaskInterface.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picMIL)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.tabPage6.ResumeLayout(false);
      this.tabCtrlSensor.ResumeLayout(false);
      this.tabPageSensorTable.ResumeLayout(false);
      this.panelBottomSensor.ResumeLayout(false);
      this.panelBottomSensor.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericSensorRefreshData)).EndInit();
      this.tabPageSensorDiagram.ResumeLayout(false);
      this.panel6.ResumeLayout(false);
      this.panel5.ResumeLayout(false);
      this.panel5.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericSensorGraphRefreshData)).EndInit();
      this.panel1.ResumeLayout(false);
      this.tabPageSensorCockpit.ResumeLayout(false);
      this.panel10.ResumeLayout(false);
      this.panel9.ResumeLayout(false);
      this.tabPage4.ResumeLayout(false);
      this.tabCtrlErrDiag.ResumeLayout(false);
      this.tabPageFreezeFrame.ResumeLayout(false);
      this.panelFreezeFrameBottom.ResumeLayout(false);
      this.panelFreezeFrameTop.ResumeLayout(false);
      this.tabPageStoredError.ResumeLayout(false);
      this.tabPagePendingError.ResumeLayout(false);
      this.panel7.ResumeLayout(false);
      this.tabPage12.ResumeLayout(false);
      this.panelSpeedDiagramm.ResumeLayout(false);
      this.panelSpeedBottom.ResumeLayout(false);
      this.panelSpeedBottom.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericSpeedEnd)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericSpeedBegin)).EndInit();
      this.panelSpeedTop.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.tabPage2.PerformLayout();
      this.tabPageCtrlTestData.ResumeLayout(false);
      this.panel15.ResumeLayout(false);
      this.panel14.ResumeLayout(false);
      this.panel14.PerformLayout();
      this.panel13.ResumeLayout(false);
      this.panel12.ResumeLayout(false);
      this.panel12.PerformLayout();
      this.tabPageCtrlAnalyzing.ResumeLayout(false);
      this.tabCtrlAnalyzing.ResumeLayout(false);
      this.tabPageAnalyzingInfo.ResumeLayout(false);
      this.tabPageAnalyzingInfo.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureAnalyzingPic)).EndInit();
      this.tabPageAnalyzingTable.ResumeLayout(false);
      this.tabPageAnalyzingTable.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAnalyzerTable)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorAnalyzerTable)).EndInit();
      this.bindingNavigatorAnalyzerTable.ResumeLayout(false);
      this.bindingNavigatorAnalyzerTable.PerformLayout();
      this.tabPageAnalyzingLineChart.ResumeLayout(false);
      this.tabPageAnalyzingPieChart.ResumeLayout(false);
      this.tabPageAnalyzingSpeedUp.ResumeLayout(false);
      this.panelAnalyzeTop.ResumeLayout(false);
      this.mbGroupPanelNavigation.ResumeLayout(false);
      this.mbGroupPanelBottom.ResumeLayout(false);
      this.tabCtrlBottom.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.toolBarDiagramm.ResumeLayout(false);
      this.toolBarDiagramm.PerformLayout();
      this.mainMenu.ResumeLayout(false);
      this.mainMenu.PerformLayout();
      this.toolBarTerminal.ResumeLayout(false);
      this.toolBarTerminal.PerformLayout();
      this.toolBarMain.ResumeLayout(false);
      this.toolBarMain.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
