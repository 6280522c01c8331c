namespace TELDAFEN.CarDiagnosticCenter
{
    using System.Collections.Generic;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using GlacialComponents.Controls;

    using ComponentFactory.Krypton.Toolkit;

    using ZedGraph;

    using TELDAFEN.CarDiagnosticCenter.MBControls;
    using TELDAFEN.CarDiagnosticCenter.UI.Controls.Gauge;
    using TELDAFEN.CarDiagnosticCenter.UI.Controls.MBTerminal;
    using TELDAFEN.CarDiagnosticCenter.UI.Controls.GroupPanel;

    public partial class MainForm : KryptonForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            GlacialComponents.Controls.GLColumn colGLColumn8 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn colGLColumn9 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn colGLColumn7 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn colEnabled = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn colSup = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn colPID = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn colText = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn colValue = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn colExt = new GlacialComponents.Controls.GLColumn();

            this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bindingSourceAnalyzerTable = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuSpeedGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.skalierungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainerMain = new System.Windows.Forms.ToolStripContainer();
            this.statusBarMain = new System.Windows.Forms.StatusStrip();
            this.toolBarInterfaceType = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolBarConnStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolBarDataRecording = new System.Windows.Forms.ToolStripStatusLabel();
            this.dummy = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolBarProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.mbGroupPanelMain = new TELDAFEN.CarDiagnosticCenter.UI.Controls.GroupPanel.MBGroupPanel();
            this.tabCtrlMain = new TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupInitData = new System.Windows.Forms.GroupBox();
            this.buttonSelectEcu = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.glListECUList = new GlacialComponents.Controls.GlacialList();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupInterfaceType = new System.Windows.Forms.GroupBox();
            this.comboBoxInterfaces = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBoxCarInfo = new System.Windows.Forms.GroupBox();
            this.mbGroupPanelMainMaskInfo = new TELDAFEN.CarDiagnosticCenter.UI.Controls.GroupPanel.MBGroupPanel();
            this.labelKFZAvailableInfo = new System.Windows.Forms.Label();
            this.pictureInfo = new System.Windows.Forms.PictureBox();
            this.labelKFZAvailable = new System.Windows.Forms.Label();
            this.mbGroupPanelMainMaskInterface = new TELDAFEN.CarDiagnosticCenter.UI.Controls.GroupPanel.MBGroupPanel();
            this.lblOBDTypeData = new System.Windows.Forms.Label();
            this.lblProtocolData = new System.Windows.Forms.Label();
            this.lblInterfaceSNData = new System.Windows.Forms.Label();
            this.lblInterfaceTypeData = new System.Windows.Forms.Label();
            this.lblOBDType = new System.Windows.Forms.Label();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.lblInterfaceSN = new System.Windows.Forms.Label();
            this.lblInterfaceType = new System.Windows.Forms.Label();
            this.lblDTCCount = new System.Windows.Forms.Label();
            this.lblMILStatus = new System.Windows.Forms.Label();
            this.picMIL = new System.Windows.Forms.PictureBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabCtrlSensor = new TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl();
            this.tabPageSensorTable = new System.Windows.Forms.TabPage();
            this.glListSensorData = new GlacialComponents.Controls.GlacialList();
            this.panelBottomSensor = new System.Windows.Forms.Panel();
            this.chkSensorEnableOwnValue = new System.Windows.Forms.CheckBox();
            this.buttonSensorEditVal = new System.Windows.Forms.Button();
            this.lblSensorOwnVal = new System.Windows.Forms.Label();
            this.numericSensorRefreshData = new System.Windows.Forms.NumericUpDown();
            this.lblSensorrefreshData = new System.Windows.Forms.Label();
            this.buttonSensorStopData = new System.Windows.Forms.Button();
            this.buttonSensorReadData = new System.Windows.Forms.Button();
            this.chkHideUnSupPids = new System.Windows.Forms.CheckBox();
            this.tabPageSensorDiagram = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.zedGraphSensorData = new ZedGraph.ZedGraphControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.comboSensorTime = new System.Windows.Forms.ComboBox();
            this.labelSensorGraphTimeDesc = new System.Windows.Forms.Label();
            this.numericSensorGraphRefreshData = new System.Windows.Forms.NumericUpDown();
            this.labelRefreshIntervalGraph = new System.Windows.Forms.Label();
            this.buttonSensorGraphStopData = new System.Windows.Forms.Button();
            this.buttonSensorGraphReadData = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboSensorDiagrammPID = new System.Windows.Forms.ComboBox();
            this.tabPageSensorCockpit = new System.Windows.Forms.TabPage();
            this.panel10 = new System.Windows.Forms.Panel();
            this.labelGaugeRPM = new System.Windows.Forms.Label();
            this.labelGaugeSpeed = new System.Windows.Forms.Label();
            this.gaugeSpeed = new TELDAFEN.CarDiagnosticCenter.UI.Controls.Gauge.AGauge();
            this.gaugeRPM = new TELDAFEN.CarDiagnosticCenter.UI.Controls.Gauge.AGauge();
            this.panel9 = new System.Windows.Forms.Panel();
            this.buttonSensorGaugeStop = new System.Windows.Forms.Button();
            this.buttonSensorGaugeStart = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabCtrlErrDiag = new TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl();
            this.tabPageFreezeFrame = new System.Windows.Forms.TabPage();
            this.panelFreezeFrameBottom = new System.Windows.Forms.Panel();
            this.glListFreezeFrame = new GlacialComponents.Controls.GlacialList();
            this.panelFreezeFrameTop = new System.Windows.Forms.Panel();
            this.lblFreezeFrameDTCDesc = new System.Windows.Forms.Label();
            this.lblFreezeFrameDTC = new System.Windows.Forms.Label();
            this.tabPageStoredError = new System.Windows.Forms.TabPage();
            this.glListStoredError = new GlacialComponents.Controls.GlacialList();
            this.tabPagePendingError = new System.Windows.Forms.TabPage();
            this.glListPendingError = new GlacialComponents.Controls.GlacialList();
            this.panel7 = new System.Windows.Forms.Panel();
            this.buttonPrintReportErrorInfo = new System.Windows.Forms.Button();
            this.buttonRefreshErrorInfos = new System.Windows.Forms.Button();
            this.buttonClearAllEmissionRelatedInfo = new System.Windows.Forms.Button();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.panelSpeedDiagramm = new System.Windows.Forms.Panel();
            this.zedGraphSpeed = new ZedGraph.ZedGraphControl();
            this.panelSpeedBottom = new System.Windows.Forms.Panel();
            this.buttonSpeedStop = new System.Windows.Forms.Button();
            this.lblSpeedEnd = new System.Windows.Forms.Label();
            this.lblSpeedBegin = new System.Windows.Forms.Label();
            this.numericSpeedEnd = new System.Windows.Forms.NumericUpDown();
            this.numericSpeedBegin = new System.Windows.Forms.NumericUpDown();
            this.buttonSpeedStart = new System.Windows.Forms.Button();
            this.panelSpeedTop = new System.Windows.Forms.Panel();
            this.labelSpeedLabelMeters = new System.Windows.Forms.Label();
            this.labelDrivenMeter = new System.Windows.Forms.Label();
            this.labelSpeedLabelRPM = new System.Windows.Forms.Label();
            this.labelSpeedLabelSpeed = new System.Windows.Forms.Label();
            this.labelSpeedLabelTime = new System.Windows.Forms.Label();
            this.labelSpeedTimeMeter = new System.Windows.Forms.Label();
            this.labelRpmMeter = new System.Windows.Forms.Label();
            this.labelSpeedLabelMeter = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.mbTerminal = new TELDAFEN.CarDiagnosticCenter.UI.Controls.MBTerminal.MBTerminal();
            this.tabPageCtrlTestData = new System.Windows.Forms.TabPage();
            this.panel15 = new System.Windows.Forms.Panel();
            this.glSupportedTests = new GlacialComponents.Controls.GlacialList();
            this.buttonRefreshTestData = new System.Windows.Forms.Button();
            this.panel14 = new System.Windows.Forms.Panel();
            this.labelSupportedTests = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.glContinousTests = new GlacialComponents.Controls.GlacialList();
            this.panel12 = new System.Windows.Forms.Panel();
            this.labelContinousTests = new System.Windows.Forms.Label();
            this.tabPageCtrlAnalyzing = new System.Windows.Forms.TabPage();
            this.tabCtrlAnalyzing = new TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl();
            this.tabPageAnalyzingInfo = new System.Windows.Forms.TabPage();
            this.labelAnalyzingTimeRange = new System.Windows.Forms.Label();
            this.labelAnalyzingNumerRec = new System.Windows.Forms.Label();
            this.labelAnalyzingCreated = new System.Windows.Forms.Label();
            this.labelAnalyzingTimeRangeDesc = new System.Windows.Forms.Label();
            this.labelAnalyzingNumerRecDesc = new System.Windows.Forms.Label();
            this.labelAnalyzingCreatedDesc = new System.Windows.Forms.Label();
            this.labelAnalyzingDescription = new System.Windows.Forms.Label();
            this.pictureAnalyzingPic = new System.Windows.Forms.PictureBox();
            this.labelAnalyzingTitle = new System.Windows.Forms.Label();
            this.labelAnalyzeNoFileChosen = new System.Windows.Forms.Label();
            this.tabPageAnalyzingTable = new System.Windows.Forms.TabPage();
            this.dataGridViewAnalyzerTable = new System.Windows.Forms.DataGridView();
            this.bindingNavigatorAnalyzerTable = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripExcelExport = new System.Windows.Forms.ToolStripButton();
            this.tabPageAnalyzingLineChart = new System.Windows.Forms.TabPage();
            this.zedGraphAnalyzeLine = new ZedGraph.ZedGraphControl();
            this.tabPageAnalyzingPieChart = new System.Windows.Forms.TabPage();
            this.zedGraphAnalyzePie = new ZedGraph.ZedGraphControl();
            this.tabPageAnalyzingSpeedUp = new System.Windows.Forms.TabPage();
            this.zedGraphSpeedAnalyzing = new ZedGraph.ZedGraphControl();
            this.panelAnalyzeTop = new System.Windows.Forms.Panel();
            this.labelLoadedDataFile = new System.Windows.Forms.Label();
            this.buttonChooseAnalyzingMode = new System.Windows.Forms.Button();
            this.buttonOpenDataFile = new System.Windows.Forms.Button();
            this.splitterMain = new System.Windows.Forms.Splitter();
            this.mbGroupPanelNavigation = new TELDAFEN.CarDiagnosticCenter.UI.Controls.GroupPanel.MBGroupPanel();
            this.mbNavButtonTerminal = new TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton();
            this.mbNavButtonTestData = new TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton();
            this.mbNavButtonSpeedTest = new TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton();
            this.mbNavButtonAnalysing = new TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton();
            this.mbNavButtonSensor = new TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton();
            this.mbNavButtonErrorDiag = new TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton();
            this.mbNavButtonStart = new TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton();
            this.splitterBottom = new System.Windows.Forms.Splitter();
            this.mbGroupPanelBottom = new TELDAFEN.CarDiagnosticCenter.UI.Controls.GroupPanel.MBGroupPanel();
            this.tabCtrlBottom = new TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.glListStatus = new GlacialComponents.Controls.GlacialList();
            this.toolBarDiagramm = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomDefault = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPrintDiagramm = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveDiagramm = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopyToClipboard = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarMoveDiagramm = new System.Windows.Forms.ToolStripButton();
            this.toolBarResizeDiagramm = new System.Windows.Forms.ToolStripButton();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFile_OpenAnalysingFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFile_OpenAnalysingFileHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.funktionenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verbindungsaufbauToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verbindenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verbindungTrennenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.steuergeraetAuswaehlenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fehlerdiagnoseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anzeigenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fehlerdiagnoseStartenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alleFehlerLoeschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fehlercodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.berichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSensorRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModifyLORBETORInterface = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModifyServiceInterval = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReadCarInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.konfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMainConfigGeneric = new System.Windows.Forms.ToolStripMenuItem();
            this.fahrzeugdatenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagrammToolStripMenuDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomX10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vergroessernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verkleinernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.originalGrösseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.inDieZwischenablageKopierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.druckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.speichernAlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aufAktuelleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oBD2SoftwareHomepageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einenFehlerMeldenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ueberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewStart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewErrorDiag = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewSensorData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewSpeedTest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewTerminal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewTestData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewAnalyse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewStateWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewFullScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarTerminal = new System.Windows.Forms.ToolStrip();
            this.toolbarTerminalFormat = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolbarTerminalFormatText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarTerminalFormatHex = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarTerminalFormatDecimal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarTerminalNew = new System.Windows.Forms.ToolStripButton();
            this.toolbarTerminalSave = new System.Windows.Forms.ToolStripButton();
            this.toolbarTerminalClipboard = new System.Windows.Forms.ToolStripButton();
            this.toolBarMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCloseApp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarOpenAnalysingFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFindError = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarMainConnect = new System.Windows.Forms.ToolStripButton();
            this.toolBarMainDisconnect = new System.Windows.Forms.ToolStripButton();
            this.toolBarMainSplitter1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarMainSelEcu = new System.Windows.Forms.ToolStripButton();
            this.toolStriplblECU = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboECU = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarMainFullscreen = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAnalyzerTable)).BeginInit();
            this.contextMenuSpeedGraph.SuspendLayout();
            this.toolStripContainerMain.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainerMain.ContentPanel.SuspendLayout();
            this.toolStripContainerMain.RightToolStripPanel.SuspendLayout();
            this.toolStripContainerMain.TopToolStripPanel.SuspendLayout();
            this.toolStripContainerMain.SuspendLayout();
            this.statusBarMain.SuspendLayout();
            this.mbGroupPanelMain.SuspendLayout();
            this.tabCtrlMain.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupInitData.SuspendLayout();
            this.panel8.SuspendLayout();
            this.groupInterfaceType.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBoxCarInfo.SuspendLayout();
            this.mbGroupPanelMainMaskInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo)).BeginInit();
            this.mbGroupPanelMainMaskInterface.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMIL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage6.SuspendLayout();
            this.tabCtrlSensor.SuspendLayout();
            this.tabPageSensorTable.SuspendLayout();
            this.panelBottomSensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSensorRefreshData)).BeginInit();
            this.tabPageSensorDiagram.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSensorGraphRefreshData)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabPageSensorCockpit.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel9.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabCtrlErrDiag.SuspendLayout();
            this.tabPageFreezeFrame.SuspendLayout();
            this.panelFreezeFrameBottom.SuspendLayout();
            this.panelFreezeFrameTop.SuspendLayout();
            this.tabPageStoredError.SuspendLayout();
            this.tabPagePendingError.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.panelSpeedDiagramm.SuspendLayout();
            this.panelSpeedBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedBegin)).BeginInit();
            this.panelSpeedTop.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPageCtrlTestData.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel12.SuspendLayout();
            this.tabPageCtrlAnalyzing.SuspendLayout();
            this.tabCtrlAnalyzing.SuspendLayout();
            this.tabPageAnalyzingInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAnalyzingPic)).BeginInit();
            this.tabPageAnalyzingTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAnalyzerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorAnalyzerTable)).BeginInit();
            this.bindingNavigatorAnalyzerTable.SuspendLayout();
            this.tabPageAnalyzingLineChart.SuspendLayout();
            this.tabPageAnalyzingPieChart.SuspendLayout();
            this.tabPageAnalyzingSpeedUp.SuspendLayout();
            this.panelAnalyzeTop.SuspendLayout();
            this.mbGroupPanelNavigation.SuspendLayout();
            this.mbGroupPanelBottom.SuspendLayout();
            this.tabCtrlBottom.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.toolBarDiagramm.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.toolBarTerminal.SuspendLayout();
            this.toolBarMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListMain
            // 
            this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
            this.imageListMain.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageListMain.Images.SetKeyName(0, "ticker_32.ico");
            this.imageListMain.Images.SetKeyName(1, "start.bmp");
            this.imageListMain.Images.SetKeyName(2, "stop.bmp");
            this.imageListMain.Images.SetKeyName(3, "no.bmp");
            this.imageListMain.Images.SetKeyName(4, "yes.bmp");
            this.imageListMain.Images.SetKeyName(5, "table.bmp");
            this.imageListMain.Images.SetKeyName(6, "diagram.bmp");
            this.imageListMain.Images.SetKeyName(7, "flag.bmp");
            this.imageListMain.Images.SetKeyName(8, "wrench.png");
            this.imageListMain.Images.SetKeyName(9, "door_out.png");
            this.imageListMain.Images.SetKeyName(10, "error_delete.png");
            this.imageListMain.Images.SetKeyName(11, "eye.png");
            this.imageListMain.Images.SetKeyName(12, "house_go.png");
            this.imageListMain.Images.SetKeyName(13, "application_xp_terminal.png");
            this.imageListMain.Images.SetKeyName(14, "bullet_go.png");
            this.imageListMain.Images.SetKeyName(15, "lightbulb_off.png");
            this.imageListMain.Images.SetKeyName(16, "lightbulb.png");
            this.imageListMain.Images.SetKeyName(17, "car.PNG");
            this.imageListMain.Images.SetKeyName(18, "");
            this.imageListMain.Images.SetKeyName(19, "terminalText.PNG");
            this.imageListMain.Images.SetKeyName(20, "terminalDec.PNG");
            this.imageListMain.Images.SetKeyName(21, "terminalHex.PNG");
            this.imageListMain.Images.SetKeyName(22, "open.png");
            this.imageListMain.Images.SetKeyName(23, "chart_curve.png");
            this.imageListMain.Images.SetKeyName(24, "refresh.bmp");
            // 
            // contextMenuSpeedGraph
            // 
            this.contextMenuSpeedGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.skalierungToolStripMenuItem});
            this.contextMenuSpeedGraph.Name = "contextMenuSpeedGraph";
            this.contextMenuSpeedGraph.Size = new System.Drawing.Size(139, 26);
            // 
            // skalierungToolStripMenuItem
            // 
            this.skalierungToolStripMenuItem.Name = "skalierungToolStripMenuItem";
            this.skalierungToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.skalierungToolStripMenuItem.Text = "Skalierung...";
            this.skalierungToolStripMenuItem.Click += new System.EventHandler(this.skalierungToolStripMenuItem_Click);
            // 
            // toolStripContainerMain
            // 
            // 
            // toolStripContainerMain.BottomToolStripPanel
            // 
            this.toolStripContainerMain.BottomToolStripPanel.Controls.Add(this.statusBarMain);
            // 
            // toolStripContainerMain.ContentPanel
            // 
            this.toolStripContainerMain.ContentPanel.Controls.Add(this.mbGroupPanelMain);
            this.toolStripContainerMain.ContentPanel.Controls.Add(this.splitterMain);
            this.toolStripContainerMain.ContentPanel.Controls.Add(this.mbGroupPanelNavigation);
            this.toolStripContainerMain.ContentPanel.Controls.Add(this.splitterBottom);
            this.toolStripContainerMain.ContentPanel.Controls.Add(this.mbGroupPanelBottom);
            this.toolStripContainerMain.ContentPanel.Padding = new System.Windows.Forms.Padding(3);
            this.toolStripContainerMain.ContentPanel.Size = new System.Drawing.Size(884, 504);
            this.toolStripContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainerMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainerMain.Name = "toolStripContainerMain";
            // 
            // toolStripContainerMain.RightToolStripPanel
            // 
            this.toolStripContainerMain.RightToolStripPanel.Controls.Add(this.toolBarDiagramm);
            this.toolStripContainerMain.Size = new System.Drawing.Size(908, 578);
            this.toolStripContainerMain.TabIndex = 0;
            this.toolStripContainerMain.Text = "toolStripContainer1";
            // 
            // toolStripContainerMain.TopToolStripPanel
            // 
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.mainMenu);
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolBarTerminal);
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolBarMain);
            // 
            // statusBarMain
            // 
            this.statusBarMain.Dock = System.Windows.Forms.DockStyle.None;
            this.statusBarMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusBarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBarInterfaceType,
            this.toolBarConnStatus,
            this.toolBarDataRecording,
            this.dummy,
            this.toolBarProgress});
            this.statusBarMain.Location = new System.Drawing.Point(0, 0);
            this.statusBarMain.Name = "statusBarMain";
            this.statusBarMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusBarMain.Size = new System.Drawing.Size(908, 25);
            this.statusBarMain.TabIndex = 1;
            this.statusBarMain.Text = "statusStrip1";
            // 
            // toolBarInterfaceType
            // 
            this.toolBarInterfaceType.AutoSize = false;
            this.toolBarInterfaceType.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolBarInterfaceType.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.toolBarInterfaceType.Name = "toolBarInterfaceType";
            this.toolBarInterfaceType.Size = new System.Drawing.Size(220, 20);
            this.toolBarInterfaceType.Text = "Interface:";
            this.toolBarInterfaceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolBarConnStatus
            // 
            this.toolBarConnStatus.AutoSize = false;
            this.toolBarConnStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolBarConnStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.toolBarConnStatus.Name = "toolBarConnStatus";
            this.toolBarConnStatus.Size = new System.Drawing.Size(140, 20);
            this.toolBarConnStatus.Text = "Status: Nicht Verbunden";
            this.toolBarConnStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolBarDataRecording
            // 
            this.toolBarDataRecording.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolBarDataRecording.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.toolBarDataRecording.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.record;
            this.toolBarDataRecording.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.toolBarDataRecording.Name = "toolBarDataRecording";
            this.toolBarDataRecording.Size = new System.Drawing.Size(139, 20);
            this.toolBarDataRecording.Text = "Datenaufzeichnung...";
            this.toolBarDataRecording.Visible = false;
            // 
            // dummy
            // 
            this.dummy.BackColor = System.Drawing.Color.Transparent;
            this.dummy.Name = "dummy";
            this.dummy.Size = new System.Drawing.Size(533, 20);
            this.dummy.Spring = true;
            // 
            // toolBarProgress
            // 
            this.toolBarProgress.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolBarProgress.Name = "toolBarProgress";
            this.toolBarProgress.Size = new System.Drawing.Size(130, 19);
            this.toolBarProgress.Visible = false;
            // 
            // mbGroupPanelMain
            // 
            this.mbGroupPanelMain.BackColor = System.Drawing.Color.White;
            this.mbGroupPanelMain.ButtonDrawStyle = MBControls.DrawStyle.Normal;
            this.mbGroupPanelMain.CaptionFont = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.mbGroupPanelMain.CaptionHeight = 25;
            this.mbGroupPanelMain.CaptionText = "";
            this.mbGroupPanelMain.Controls.Add(this.tabCtrlMain);
            this.mbGroupPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mbGroupPanelMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mbGroupPanelMain.ImeMode = System.Windows.Forms.ImeMode.On;
            this.mbGroupPanelMain.Location = new System.Drawing.Point(199, 3);
            this.mbGroupPanelMain.Margin = new System.Windows.Forms.Padding(4);
            this.mbGroupPanelMain.Name = "mbGroupPanelMain";
            this.mbGroupPanelMain.Padding = new System.Windows.Forms.Padding(1, 24, 1, 1);
            this.mbGroupPanelMain.ShowExitButton = false;
            this.mbGroupPanelMain.Size = new System.Drawing.Size(682, 392);
            this.mbGroupPanelMain.TabIndex = 6;
            // 
            // tabCtrlMain
            // 
            this.tabCtrlMain.Controls.Add(this.tabPage3);
            this.tabCtrlMain.Controls.Add(this.tabPage6);
            this.tabCtrlMain.Controls.Add(this.tabPage4);
            this.tabCtrlMain.Controls.Add(this.tabPage12);
            this.tabCtrlMain.Controls.Add(this.tabPage2);
            this.tabCtrlMain.Controls.Add(this.tabPageCtrlTestData);
            this.tabCtrlMain.Controls.Add(this.tabPageCtrlAnalyzing);
            this.tabCtrlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlMain.ItemSize = new System.Drawing.Size(20, 20);
            this.tabCtrlMain.Location = new System.Drawing.Point(1, 24);
            this.tabCtrlMain.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.tabCtrlMain.myBackColor = System.Drawing.SystemColors.Control;
            this.tabCtrlMain.Name = "tabCtrlMain";
            this.tabCtrlMain.SelectedIndex = 0;
            this.tabCtrlMain.ShowTabItems = false;
            this.tabCtrlMain.Size = new System.Drawing.Size(680, 367);
            this.tabCtrlMain.TabIndex = 0;
            this.tabCtrlMain.SelectedIndexChanged += new System.EventHandler(this.tabCtrlBottom_SelectedIndexChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panel2);
            this.tabPage3.Controls.Add(this.panel3);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage3.Size = new System.Drawing.Size(672, 339);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Tag = "1";
            this.tabPage3.Text = "Start";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupInitData);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.groupInterfaceType);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.panel2.Size = new System.Drawing.Size(418, 331);
            this.panel2.TabIndex = 9;
            // 
            // groupInitData
            // 
            this.groupInitData.Controls.Add(this.buttonSelectEcu);
            this.groupInitData.Controls.Add(this.panel8);
            this.groupInitData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupInitData.Location = new System.Drawing.Point(0, 65);
            this.groupInitData.Name = "groupInitData";
            this.groupInitData.Padding = new System.Windows.Forms.Padding(10);
            this.groupInitData.Size = new System.Drawing.Size(408, 266);
            this.groupInitData.TabIndex = 4;
            this.groupInitData.TabStop = false;
            this.groupInitData.Text = "OBD-2 unterstütze Steuergeräte";
            // 
            // buttonSelectEcu
            // 
            this.buttonSelectEcu.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonSelectEcu.Enabled = false;
            this.buttonSelectEcu.Location = new System.Drawing.Point(10, 231);
            this.buttonSelectEcu.Name = "buttonSelectEcu";
            this.buttonSelectEcu.Size = new System.Drawing.Size(388, 25);
            this.buttonSelectEcu.TabIndex = 3;
            this.buttonSelectEcu.Text = "Steuergerät auswählen...";
            this.buttonSelectEcu.UseVisualStyleBackColor = true;
            this.buttonSelectEcu.Click += new System.EventHandler(this.buttonSelectEcu_Click);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.glListECUList);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(10, 23);
            this.panel8.Name = "panel8";
            this.panel8.Padding = new System.Windows.Forms.Padding(0, 0, 0, 35);
            this.panel8.Size = new System.Drawing.Size(388, 233);
            this.panel8.TabIndex = 2;
            // 
            // glListECUList
            // 
            this.glListECUList.AllowColumnResize = false;
            this.glListECUList.AllowMultiselect = false;
            this.glListECUList.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glListECUList.AlternatingColors = false;
            this.glListECUList.AutoHeight = true;
            this.glListECUList.BackColor = System.Drawing.Color.White;
            this.glListECUList.BackgroundStretchToFit = true;
            colGLColumn8.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            colGLColumn8.CheckBoxes = true;
            colGLColumn8.ImageIndex = -1;
            colGLColumn8.Name = "colglColumn8";
            colGLColumn8.NumericSort = false;
            colGLColumn8.Text = "E";
            colGLColumn8.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            colGLColumn8.Width = 20;
            colGLColumn9.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            colGLColumn9.CheckBoxes = false;
            colGLColumn9.ImageIndex = -1;
            colGLColumn9.Name = "colglColumn9";
            colGLColumn9.NumericSort = false;
            colGLColumn9.Text = "ECU";
            colGLColumn9.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            colGLColumn9.Width = 50;
            colGLColumn7.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            colGLColumn7.CheckBoxes = false;
            colGLColumn7.ImageIndex = -1;
            colGLColumn7.Name = "colglColumn7";
            colGLColumn7.NumericSort = false;
            colGLColumn7.Text = "Beschreibung";
            colGLColumn7.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            colGLColumn7.Width = 280;
            this.glListECUList.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            colGLColumn8,
            colGLColumn9,
            colGLColumn7});
            this.glListECUList.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glListECUList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glListECUList.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glListECUList.FullRowSelect = true;
            this.glListECUList.GridColor = System.Drawing.Color.White;
            this.glListECUList.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glListECUList.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glListECUList.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glListECUList.HeaderHeight = 20;
            this.glListECUList.HeaderVisible = true;
            this.glListECUList.HeaderWordWrap = false;
            this.glListECUList.HotColumnTracking = false;
            this.glListECUList.HotItemTracking = false;
            this.glListECUList.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glListECUList.HoverEvents = false;
            this.glListECUList.HoverTime = 1;
            this.glListECUList.IgnoreCheckBoxClicks = true;
            this.glListECUList.ImageList = null;
            this.glListECUList.ItemHeight = 21;
            this.glListECUList.ItemWordWrap = false;
            this.glListECUList.Location = new System.Drawing.Point(0, 0);
            this.glListECUList.Name = "glListECUList";
            this.glListECUList.ScrollToBottom = false;
            this.glListECUList.Selectable = false;
            this.glListECUList.SelectedTextColor = System.Drawing.Color.Black;
            this.glListECUList.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            this.glListECUList.ShowBorder = false;
            this.glListECUList.ShowBorderRect = true;
            this.glListECUList.ShowFocusRect = false;
            this.glListECUList.Size = new System.Drawing.Size(388, 198);
            this.glListECUList.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glListECUList.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glListECUList.TabIndex = 1;
            this.glListECUList.Text = "glacialList1";
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 55);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(408, 10);
            this.panel4.TabIndex = 3;
            // 
            // groupInterfaceType
            // 
            this.groupInterfaceType.Controls.Add(this.comboBoxInterfaces);
            this.groupInterfaceType.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupInterfaceType.Location = new System.Drawing.Point(0, 0);
            this.groupInterfaceType.Name = "groupInterfaceType";
            this.groupInterfaceType.Size = new System.Drawing.Size(408, 55);
            this.groupInterfaceType.TabIndex = 2;
            this.groupInterfaceType.TabStop = false;
            this.groupInterfaceType.Text = "Das zu verwendende Interface";
            // 
            // comboBoxInterfaces
            // 
            this.comboBoxInterfaces.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxInterfaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInterfaces.FormattingEnabled = true;
            this.comboBoxInterfaces.Location = new System.Drawing.Point(6, 19);
            this.comboBoxInterfaces.Name = "comboBoxInterfaces";
            this.comboBoxInterfaces.Size = new System.Drawing.Size(392, 21);
            this.comboBoxInterfaces.TabIndex = 0;
            this.comboBoxInterfaces.SelectedIndexChanged += new System.EventHandler(this.comboBoxInterfaces_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBoxCarInfo);
            this.panel3.Controls.Add(this.panel11);
            this.panel3.Controls.Add(this.pictureLogo);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(422, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(246, 331);
            this.panel3.TabIndex = 7;
            // 
            // groupBoxCarInfo
            // 
            this.groupBoxCarInfo.Controls.Add(this.mbGroupPanelMainMaskInfo);
            this.groupBoxCarInfo.Controls.Add(this.mbGroupPanelMainMaskInterface);
            this.groupBoxCarInfo.Controls.Add(this.lblDTCCount);
            this.groupBoxCarInfo.Controls.Add(this.lblMILStatus);
            this.groupBoxCarInfo.Controls.Add(this.picMIL);
            this.groupBoxCarInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCarInfo.Location = new System.Drawing.Point(0, 65);
            this.groupBoxCarInfo.Name = "groupBoxCarInfo";
            this.groupBoxCarInfo.Size = new System.Drawing.Size(246, 266);
            this.groupBoxCarInfo.TabIndex = 23;
            this.groupBoxCarInfo.TabStop = false;
            this.groupBoxCarInfo.Text = "Fahrzeug-Informationen";
            // 
            // mbGroupPanelMainMaskInfo
            // 
            this.mbGroupPanelMainMaskInfo.BackColor = System.Drawing.Color.White;
            this.mbGroupPanelMainMaskInfo.ButtonDrawStyle = MBControls.DrawStyle.Normal;
            this.mbGroupPanelMainMaskInfo.CaptionFont = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.mbGroupPanelMainMaskInfo.CaptionHeight = 16;
            this.mbGroupPanelMainMaskInfo.CaptionText = "";
            this.mbGroupPanelMainMaskInfo.Controls.Add(this.labelKFZAvailableInfo);
            this.mbGroupPanelMainMaskInfo.Controls.Add(this.pictureInfo);
            this.mbGroupPanelMainMaskInfo.Controls.Add(this.labelKFZAvailable);
            this.mbGroupPanelMainMaskInfo.ImeMode = System.Windows.Forms.ImeMode.On;
            this.mbGroupPanelMainMaskInfo.Location = new System.Drawing.Point(6, 186);
            this.mbGroupPanelMainMaskInfo.Name = "mbGroupPanelMainMaskInfo";
            this.mbGroupPanelMainMaskInfo.Padding = new System.Windows.Forms.Padding(0, 34, 0, 0);
            this.mbGroupPanelMainMaskInfo.ShowExitButton = false;
            this.mbGroupPanelMainMaskInfo.Size = new System.Drawing.Size(233, 104);
            this.mbGroupPanelMainMaskInfo.TabIndex = 18;
            // 
            // labelKFZAvailableInfo
            // 
            this.labelKFZAvailableInfo.AutoSize = true;
            this.labelKFZAvailableInfo.BackColor = System.Drawing.Color.White;
            this.labelKFZAvailableInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelKFZAvailableInfo.Location = new System.Drawing.Point(31, 22);
            this.labelKFZAvailableInfo.Name = "labelKFZAvailableInfo";
            this.labelKFZAvailableInfo.Size = new System.Drawing.Size(70, 13);
            this.labelKFZAvailableInfo.TabIndex = 19;
            this.labelKFZAvailableInfo.Text = "Information";
            // 
            // pictureInfo
            // 
            this.pictureInfo.BackColor = System.Drawing.Color.White;
            this.pictureInfo.Location = new System.Drawing.Point(4, 19);
            this.pictureInfo.Name = "pictureInfo";
            this.pictureInfo.Size = new System.Drawing.Size(25, 23);
            this.pictureInfo.TabIndex = 18;
            this.pictureInfo.TabStop = false;
            // 
            // labelKFZAvailable
            // 
            this.labelKFZAvailable.BackColor = System.Drawing.Color.White;
            this.labelKFZAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelKFZAvailable.Location = new System.Drawing.Point(8, 46);
            this.labelKFZAvailable.Name = "labelKFZAvailable";
            this.labelKFZAvailable.Size = new System.Drawing.Size(220, 52);
            this.labelKFZAvailable.TabIndex = 17;
            // 
            // mbGroupPanelMainMaskInterface
            // 
            this.mbGroupPanelMainMaskInterface.BackColor = System.Drawing.Color.White;
            this.mbGroupPanelMainMaskInterface.ButtonDrawStyle = MBControls.DrawStyle.Normal;
            this.mbGroupPanelMainMaskInterface.CaptionFont = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.mbGroupPanelMainMaskInterface.CaptionHeight = 16;
            this.mbGroupPanelMainMaskInterface.CaptionText = "";
            this.mbGroupPanelMainMaskInterface.Controls.Add(this.lblOBDTypeData);
            this.mbGroupPanelMainMaskInterface.Controls.Add(this.lblProtocolData);
            this.mbGroupPanelMainMaskInterface.Controls.Add(this.lblInterfaceSNData);
            this.mbGroupPanelMainMaskInterface.Controls.Add(this.lblInterfaceTypeData);
            this.mbGroupPanelMainMaskInterface.Controls.Add(this.lblOBDType);
            this.mbGroupPanelMainMaskInterface.Controls.Add(this.lblProtocol);
            this.mbGroupPanelMainMaskInterface.Controls.Add(this.lblInterfaceSN);
            this.mbGroupPanelMainMaskInterface.Controls.Add(this.lblInterfaceType);
            this.mbGroupPanelMainMaskInterface.ImeMode = System.Windows.Forms.ImeMode.On;
            this.mbGroupPanelMainMaskInterface.Location = new System.Drawing.Point(6, 62);
            this.mbGroupPanelMainMaskInterface.Name = "mbGroupPanelMainMaskInterface";
            this.mbGroupPanelMainMaskInterface.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.mbGroupPanelMainMaskInterface.ShowExitButton = false;
            this.mbGroupPanelMainMaskInterface.Size = new System.Drawing.Size(233, 118);
            this.mbGroupPanelMainMaskInterface.TabIndex = 17;
            // 
            // lblOBDTypeData
            // 
            this.lblOBDTypeData.AutoSize = true;
            this.lblOBDTypeData.BackColor = System.Drawing.Color.White;
            this.lblOBDTypeData.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOBDTypeData.Location = new System.Drawing.Point(100, 99);
            this.lblOBDTypeData.Name = "lblOBDTypeData";
            this.lblOBDTypeData.Size = new System.Drawing.Size(25, 14);
            this.lblOBDTypeData.TabIndex = 20;
            this.lblOBDTypeData.Text = "N/V";
            // 
            // lblProtocolData
            // 
            this.lblProtocolData.AutoSize = true;
            this.lblProtocolData.BackColor = System.Drawing.Color.White;
            this.lblProtocolData.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProtocolData.Location = new System.Drawing.Point(100, 74);
            this.lblProtocolData.Name = "lblProtocolData";
            this.lblProtocolData.Size = new System.Drawing.Size(25, 14);
            this.lblProtocolData.TabIndex = 19;
            this.lblProtocolData.Text = "N/V";
            // 
            // lblInterfaceSNData
            // 
            this.lblInterfaceSNData.AutoSize = true;
            this.lblInterfaceSNData.BackColor = System.Drawing.Color.White;
            this.lblInterfaceSNData.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInterfaceSNData.Location = new System.Drawing.Point(100, 49);
            this.lblInterfaceSNData.Name = "lblInterfaceSNData";
            this.lblInterfaceSNData.Size = new System.Drawing.Size(25, 14);
            this.lblInterfaceSNData.TabIndex = 18;
            this.lblInterfaceSNData.Text = "N/V";
            // 
            // lblInterfaceTypeData
            // 
            this.lblInterfaceTypeData.AutoSize = true;
            this.lblInterfaceTypeData.BackColor = System.Drawing.Color.White;
            this.lblInterfaceTypeData.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInterfaceTypeData.Location = new System.Drawing.Point(100, 23);
            this.lblInterfaceTypeData.Name = "lblInterfaceTypeData";
            this.lblInterfaceTypeData.Size = new System.Drawing.Size(25, 14);
            this.lblInterfaceTypeData.TabIndex = 17;
            this.lblInterfaceTypeData.Text = "N/V";
            // 
            // lblOBDType
            // 
            this.lblOBDType.AutoSize = true;
            this.lblOBDType.BackColor = System.Drawing.Color.White;
            this.lblOBDType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOBDType.Location = new System.Drawing.Point(9, 99);
            this.lblOBDType.Name = "lblOBDType";
            this.lblOBDType.Size = new System.Drawing.Size(54, 14);
            this.lblOBDType.TabIndex = 16;
            this.lblOBDType.Text = "OBD Typ:";
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.BackColor = System.Drawing.Color.White;
            this.lblProtocol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProtocol.Location = new System.Drawing.Point(9, 74);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(60, 14);
            this.lblProtocol.TabIndex = 15;
            this.lblProtocol.Text = "Protokoll:";
            // 
            // lblInterfaceSN
            // 
            this.lblInterfaceSN.AutoSize = true;
            this.lblInterfaceSN.BackColor = System.Drawing.Color.White;
            this.lblInterfaceSN.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInterfaceSN.Location = new System.Drawing.Point(9, 49);
            this.lblInterfaceSN.Name = "lblInterfaceSN";
            this.lblInterfaceSN.Size = new System.Drawing.Size(76, 14);
            this.lblInterfaceSN.TabIndex = 14;
            this.lblInterfaceSN.Text = "Interface SN:";
            // 
            // lblInterfaceType
            // 
            this.lblInterfaceType.AutoSize = true;
            this.lblInterfaceType.BackColor = System.Drawing.Color.White;
            this.lblInterfaceType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInterfaceType.Location = new System.Drawing.Point(9, 23);
            this.lblInterfaceType.Name = "lblInterfaceType";
            this.lblInterfaceType.Size = new System.Drawing.Size(81, 14);
            this.lblInterfaceType.TabIndex = 13;
            this.lblInterfaceType.Text = "Interface Typ:";
            // 
            // lblDTCCount
            // 
            this.lblDTCCount.AutoSize = true;
            this.lblDTCCount.Location = new System.Drawing.Point(64, 43);
            this.lblDTCCount.Name = "lblDTCCount";
            this.lblDTCCount.Size = new System.Drawing.Size(32, 13);
            this.lblDTCCount.TabIndex = 2;
            this.lblDTCCount.Text = "DTC:";
            // 
            // lblMILStatus
            // 
            this.lblMILStatus.AutoSize = true;
            this.lblMILStatus.Location = new System.Drawing.Point(64, 20);
            this.lblMILStatus.Name = "lblMILStatus";
            this.lblMILStatus.Size = new System.Drawing.Size(28, 13);
            this.lblMILStatus.TabIndex = 1;
            this.lblMILStatus.Text = "MIL:";
            // 
            // picMIL
            // 
            this.picMIL.Image = ((System.Drawing.Image)(resources.GetObject("picMIL.Image")));
            this.picMIL.Location = new System.Drawing.Point(6, 20);
            this.picMIL.Name = "picMIL";
            this.picMIL.Size = new System.Drawing.Size(52, 36);
            this.picMIL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picMIL.TabIndex = 0;
            this.picMIL.TabStop = false;
            // 
            // panel11
            // 
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 55);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(246, 10);
            this.panel11.TabIndex = 22;
            // 
            // pictureLogo
            // 
            this.pictureLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureLogo.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.logo;
            this.pictureLogo.Location = new System.Drawing.Point(0, 0);
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.Size = new System.Drawing.Size(246, 55);
            this.pictureLogo.TabIndex = 20;
            this.pictureLogo.TabStop = false;
            this.pictureLogo.Click += new System.EventHandler(this.JumpToHomePageMenuItem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.tabCtrlSensor);
            this.tabPage6.Location = new System.Drawing.Point(4, 24);
            this.tabPage6.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage6.Size = new System.Drawing.Size(672, 339);
            this.tabPage6.TabIndex = 3;
            this.tabPage6.Tag = "4";
            this.tabPage6.Text = "Sensordaten";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabCtrlSensor
            // 
            this.tabCtrlSensor.Controls.Add(this.tabPageSensorTable);
            this.tabCtrlSensor.Controls.Add(this.tabPageSensorDiagram);
            this.tabCtrlSensor.Controls.Add(this.tabPageSensorCockpit);
            this.tabCtrlSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlSensor.ImageList = this.imageListMain;
            this.tabCtrlSensor.ItemSize = new System.Drawing.Size(20, 20);
            this.tabCtrlSensor.Location = new System.Drawing.Point(4, 4);
            this.tabCtrlSensor.myBackColor = System.Drawing.SystemColors.Control;
            this.tabCtrlSensor.Name = "tabCtrlSensor";
            this.tabCtrlSensor.SelectedIndex = 0;
            this.tabCtrlSensor.ShowTabItems = true;
            this.tabCtrlSensor.Size = new System.Drawing.Size(664, 331);
            this.tabCtrlSensor.TabIndex = 4;
            this.tabCtrlSensor.SelectedIndexChanged += new System.EventHandler(this.tabCtrlBottom_SelectedIndexChanged);
            // 
            // tabPageSensorTable
            // 
            this.tabPageSensorTable.Controls.Add(this.glListSensorData);
            this.tabPageSensorTable.Controls.Add(this.panelBottomSensor);
            this.tabPageSensorTable.ImageIndex = 5;
            this.tabPageSensorTable.Location = new System.Drawing.Point(4, 24);
            this.tabPageSensorTable.Name = "tabPageSensorTable";
            this.tabPageSensorTable.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSensorTable.Size = new System.Drawing.Size(656, 303);
            this.tabPageSensorTable.TabIndex = 0;
            this.tabPageSensorTable.Text = "Sensordaten - Tabelle";
            this.tabPageSensorTable.UseVisualStyleBackColor = true;
            // 
            // glListSensorData
            // 
            this.glListSensorData.AllowColumnResize = true;
            this.glListSensorData.AllowMultiselect = false;
            this.glListSensorData.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glListSensorData.AlternatingColors = false;
            this.glListSensorData.AutoHeight = true;
            this.glListSensorData.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glListSensorData.BackgroundStretchToFit = true;
            colEnabled.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            colEnabled.CheckBoxes = true;
            colEnabled.ImageIndex = -1;
            colEnabled.Name = "colEnabled";
            colEnabled.NumericSort = false;
            colEnabled.Text = "Column";
            colEnabled.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            colEnabled.Width = 20;
            colSup.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            colSup.CheckBoxes = false;
            colSup.ImageIndex = -1;
            colSup.Name = "colSup";
            colSup.NumericSort = false;
            colSup.Text = "Column";
            colSup.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            colSup.Width = 40;
            colPID.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            colPID.CheckBoxes = false;
            colPID.ImageIndex = -1;
            colPID.Name = "colPID";
            colPID.NumericSort = false;
            colPID.Text = "Column";
            colPID.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            colPID.Width = 40;
            colText.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            colText.CheckBoxes = false;
            colText.ImageIndex = -1;
            colText.Name = "colText";
            colText.NumericSort = false;
            colText.Text = "Column";
            colText.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            colText.Width = 300;
            colValue.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            colValue.CheckBoxes = false;
            colValue.ImageIndex = -1;
            colValue.Name = "colValue";
            colValue.NumericSort = false;
            colValue.Text = "Column";
            colValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            colValue.Width = 100;
            colExt.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            colExt.CheckBoxes = false;
            colExt.ImageIndex = -1;
            colExt.Name = "colExt";
            colExt.NumericSort = false;
            colExt.Text = "Column";
            colExt.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            colExt.Width = 60;
            this.glListSensorData.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            colEnabled,
            colSup,
            colPID,
            colText,
            colValue,
            colExt});
            this.glListSensorData.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glListSensorData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glListSensorData.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.glListSensorData.FullRowSelect = true;
            this.glListSensorData.GridColor = System.Drawing.Color.LightGray;
            this.glListSensorData.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glListSensorData.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glListSensorData.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glListSensorData.HeaderHeight = 22;
            this.glListSensorData.HeaderVisible = true;
            this.glListSensorData.HeaderWordWrap = false;
            this.glListSensorData.HotColumnTracking = false;
            this.glListSensorData.HotItemTracking = false;
            this.glListSensorData.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glListSensorData.HoverEvents = false;
            this.glListSensorData.HoverTime = 1;
            this.glListSensorData.IgnoreCheckBoxClicks = false;
            this.glListSensorData.ImageList = this.imageListMain;
            this.glListSensorData.ItemHeight = 21;
            this.glListSensorData.ItemWordWrap = false;
            this.glListSensorData.Location = new System.Drawing.Point(3, 3);
            this.glListSensorData.Name = "glListSensorData";
            this.glListSensorData.ScrollToBottom = false;
            this.glListSensorData.Selectable = true;
            this.glListSensorData.SelectedTextColor = System.Drawing.Color.Black;
            this.glListSensorData.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            this.glListSensorData.ShowBorder = false;
            this.glListSensorData.ShowBorderRect = true;
            this.glListSensorData.ShowFocusRect = false;
            this.glListSensorData.Size = new System.Drawing.Size(650, 236);
            this.glListSensorData.SortType = GlacialComponents.Controls.SortTypes.None;
            this.glListSensorData.SuperFlatHeaderColor = System.Drawing.SystemColors.Window;
            // InitializeComponentPart2 Aufrufen
            this.InitializeComponentPart2();
            // InitializeComponentPart3 Aufrufen
            this.InitializeComponentPart3();
            // InitializeComponentPart4 Aufrufen
            this.InitializeComponentPart4();
        }
    }
}
