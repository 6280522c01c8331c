/*
 * Builds the application's main diagnostic window, a Krypton form, by holding its OBD2 interface
 * and data access references, a set of background worker objects, state flags and the
 * designer-created controls. The constructor fixes the order of startup: it logs entry, builds the
 * controls, switches the form to double-buffered owner painting, loads the configuration, and
 * picks and applies a UI culture. It then initializes the controls, syncs the open-file history,
 * restores the last used interface in the interface combo box and applies the system colors once.
 * Finally it registers four worker objects in a shared list and presses the start navigation
 * button.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Timers;
using System.Windows.Forms;
using System.Data;
using System.Security.Permissions;

using Microsoft.Win32;

using System.Threading;

using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.UI.Controls.GroupPanel;
using ComponentFactory.Krypton.Toolkit;
using TELDAFEN.CarDiagnosticCenter.MBControls;
using GlacialComponents.Controls;

namespace TELDAFEN.CarDiagnosticCenter
{
    public partial class MainForm : KryptonForm
    {
        #region - Globale Variablen -
        /// <summary>
        /// Starts as null and is not assigned in the constructor, so any code that reads it before
        /// something else assigns it gets null.
        /// </summary>
        private TELDAFEN.CarDiagnosticCenter.Obd2.Obd2InterfaceBase _obd2Interface = null;
        /// <summary>
        /// Starts as null and, like the OBD2 interface field, is not set by the constructor.
        /// </summary>
        private TELDAFEN.CarDiagnosticCenter.DataAccess.DataAccessBase dataAccess = null;

        /// <summary>
        /// Collects worker objects so they can be handled as a group. The constructor adds the
        /// table, graph, speed and gauge workers in that order. Workers not added there are only
        /// reachable through their own fields.
        /// </summary>
        List<TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread> mbWorkerThreadList = new List<TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread>();

        /// <summary>
        /// Hintergrundtask für die Sensoranzeige Tabelle
        /// </summary>
        TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread bgWorkerSensorData = new TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread(TELDAFEN.CarDiagnosticCenter.Threading.ThreadType.DataAccesThread);

        /// <summary>
        /// Hintergrundtask für die Sensoranzeige Diagramm
        /// </summary>
        TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread bgWorkerSensorGraphData = new TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread(TELDAFEN.CarDiagnosticCenter.Threading.ThreadType.DataAccesThread);
        
        /// <summary>
        /// Hintergrundtask für die Sensoranzeige Amaturenbrett
        /// </summary>
        TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread bgWorkerSensorGaugeData = new TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread(TELDAFEN.CarDiagnosticCenter.Threading.ThreadType.DataAccesThread);
        
        
        /// <summary>
        /// Created in the field initializer with the same DataAccesThread type as the sensor
        /// workers. Field initializers run before the constructor body, so this object already
        /// exists when InitializeComponent runs.
        /// </summary>
        TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread bgWorkerSpeedData = new TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread(TELDAFEN.CarDiagnosticCenter.Threading.ThreadType.DataAccesThread);
        
        /// <summary>
        /// Built with the same thread type as the other workers. The constructor does not add it to
        /// mbWorkerThreadList, so a loop over that list does not reach it.
        /// </summary>
        TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread bgWorkerTerminal = new TELDAFEN.CarDiagnosticCenter.Threading.MBBackgroundThread(TELDAFEN.CarDiagnosticCenter.Threading.ThreadType.DataAccesThread);
        
        
        /// <summary>
        /// Not set in the constructor, so it keeps the int default of 0 until other code assigns
        /// it.
        /// </summary>
        private int mEcuTarget;
        /// <summary>
        /// Not initialized here, so it stays null until assigned. Code that enumerates it first
        /// would throw a NullReferenceException.
        /// </summary>
        private Collection<long> ecuCollection;
        /// <summary>
        /// This flag and the four below it all start false and are not changed by the constructor.
        /// </summary>
        private bool isConnected = false;
        private bool connectAtStart = false;
        private bool updateAtStart = false;
        private bool isConnectingNow = false;
        private bool connectFailure = false;

        /// <summary>
        /// Starts false, like the fullscreen and data-recording flags below it.
        /// </summary>
        private bool isStyleChangedDuringRuntime = false;
        private bool isInFullscreenMode = false;
        private bool isDataRecordingMode = false;
        /// <summary>
        /// Stays null until assigned. Unlike dtDTCTable, no empty instance is created up front.
        /// </summary>
        private DataSet dsDataRecoding = null;

        /// <summary>
        /// Starts null, so code that reads it must expect no item to be present.
        /// </summary>
        private AnalyzerDataItem _analyzerDataView = null;
        
        /// <summary>
        /// Created eagerly, like the next field. The two are separate instances, so state set on
        /// one does not appear on the other.
        /// </summary>
        private MBRecordingDataFile _dataFileRecording = new MBRecordingDataFile();        
        private MBRecordingDataFile _dataFileView = new MBRecordingDataFile();

        /// <summary>
        /// A System.Windows.Forms.Timer, written out in full because System.Timers is also imported
        /// and has its own Timer type. This timer raises Tick on the UI thread through the message
        /// loop and stays stopped until Enabled is set or Start is called.
        /// </summary>
        private System.Windows.Forms.Timer timerKFZAvailable = new System.Windows.Forms.Timer();
        /// <summary>
        /// Created empty with no columns. Columns have to be defined before rows can be added.
        /// </summary>
        private System.Data.DataTable dtDTCTable = new System.Data.DataTable();
        
        // Nachtrag 23.12.2007 - cultureInfo
        string uiCulture = String.Empty;

        /// <summary>
        /// Created in the field initializer. A NotifyIcon stays hidden until its Visible property
        /// is set to true.
        /// </summary>
        NotifyIcon notifySystray = new NotifyIcon();
        /// <summary>
        /// Starts as an empty rectangle at 0,0 with zero size until code stores real bounds in it.
        /// </summary>
        Rectangle wndPositionBeforeFullscreen = new Rectangle();

        /// <summary>
        /// Die verwendete Farbe/der Style für die Controls/Dialog
        /// </summary>
        DrawStyle _usingDrawStyle = DrawStyle.Office2007Blue;

        // Nachtrag 14.07.2008 - Kommandozeilenoptionen
        internal MBCommandLineAction _cmdActions;
       
        #endregion - Globale Variablen -


        #region - Controls -
        /// <summary>
        /// Standard designer container. Components placed in it are disposed with it when the form
        /// is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button buttonClearAllEmissionRelatedInfo;
        private KryptonManager kryptonManager;
        private ToolStripContainer toolStripContainerMain;
        private MenuStrip mainMenu;
        private ToolStripMenuItem dateiToolStripMenuItem;
        private ToolStripMenuItem beendenToolStripMenuItem;
        private ToolStrip toolBarMain;
        private ToolStripButton toolBarMainConnect;
        private StatusStrip statusBarMain;
        private MBGroupPanel mbGroupPanelBottom;
        private Splitter splitterBottom;
        private MBGroupPanel mbGroupPanelNavigation;
        private Splitter splitterMain;
        private TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl tabCtrlBottom;
        private TabPage tabPage1;
        private ImageList imageListMain;
        private TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton mbNavButtonSensor;
        private TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton mbNavButtonErrorDiag;
        private TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton mbNavButtonStart;
        private MBGroupPanel mbGroupPanelMain;
        private TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl tabCtrlMain;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage6;
        private ToolStripProgressBar toolBarProgress;
        private TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl tabCtrlSensor;
        private TabPage tabPageSensorTable;
        private GlacialList glListSensorData;
        private Panel panelBottomSensor;
        private Button buttonSensorStopData;
        private Button buttonSensorReadData;
        private CheckBox chkHideUnSupPids;
        private TabPage tabPageSensorDiagram;
        private Panel panel2;
        private Panel panel3;
        private Label lblSensorrefreshData;
        private NumericUpDown numericSensorRefreshData;
        private GlacialList glListStatus;
        private TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton mbNavButtonSpeedTest;
        private TabPage tabPage12;
        private ToolStripMenuItem konfigurationToolStripMenuItem;
        private ToolStripMenuItem ansichtToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem mnuViewStart;
        private ToolStripMenuItem mnuViewErrorDiag;
        private ToolStripMenuItem mnuViewSensorData;
        private ToolStripMenuItem mnuViewSpeedTest;
        private ToolStripMenuItem mnuMainConfigGeneric;
        private ToolStripMenuItem ueberToolStripMenuItem;
        private ToolStripButton toolBarMainDisconnect;
        private ToolStripSeparator toolBarMainSplitter1;
        private ToolStripButton toolBarMainSelEcu;
        private ToolStripMenuItem aufAktuelleToolStripMenuItem;
        private ToolStripMenuItem funktionenToolStripMenuItem;
        private ToolStripMenuItem fehlerdiagnoseToolStripMenuItem;
        private ToolStripMenuItem anzeigenToolStripMenuItem;
        private ToolStripMenuItem fehlercodesToolStripMenuItem;
        private ToolStripMenuItem alleFehlerLoeschenToolStripMenuItem;
        private ToolStripMenuItem verbindungsaufbauToolStripMenuItem;
        private ToolStripMenuItem verbindenToolStripMenuItem;
        private ToolStripMenuItem verbindungTrennenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem steuergeraetAuswaehlenToolStripMenuItem;
        private Panel panelSpeedDiagramm;
        private Panel panelSpeedBottom;
        private Panel panelSpeedTop;
        private Button buttonSpeedStart;
        private ZedGraph.ZedGraphControl zedGraphSpeed;
        private Label lblSpeedEnd;
        private Label lblSpeedBegin;
        private NumericUpDown numericSpeedEnd;
        private NumericUpDown numericSpeedBegin;
        private Label labelSpeedTimeMeter;
        private Label labelRpmMeter;
        private Label labelSpeedLabelMeter;
        private Label labelSpeedLabelRPM;
        private Label labelSpeedLabelSpeed;
        private Label labelSpeedLabelTime;
        private Panel panel6;
        private ZedGraph.ZedGraphControl zedGraphSensorData;
        private Panel panel5;
        private Panel panel1;
        private ComboBox comboSensorDiagrammPID;
        private NumericUpDown numericSensorGraphRefreshData;
        private Label labelRefreshIntervalGraph;
        private Button buttonSensorGraphStopData;
        private Button buttonSensorGraphReadData;
        private ComboBox comboSensorTime;
        private Label labelSensorGraphTimeDesc;
        private Label labelSpeedLabelMeters;
        private Label labelDrivenMeter;
        private Button buttonSpeedStop;
        private ToolStripMenuItem diagrammToolStripMenuDiagram;
        private ToolStripMenuItem inDieZwischenablageKopierenToolStripMenuItem;
        private ToolStripMenuItem druckenToolStripMenuItem;
        private ToolStripMenuItem zoomX10ToolStripMenuItem;
        private ToolStripMenuItem vergroessernToolStripMenuItem;
        private ToolStripMenuItem verkleinernToolStripMenuItem;
        private ToolStripMenuItem originalGrösseToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem speichernAlsToolStripMenuItem;
        private ToolStrip toolBarDiagramm;
        private ToolStripButton toolStripButtonZoomIn;
        private ToolStripButton toolStripButtonZoomOut;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonZoomDefault;
        private ToolStripButton toolStripButtonPrintDiagramm;
        private ToolStripButton toolStripButtonSaveDiagramm;
        private ToolStripButton toolStripButtonCopyToClipboard;
        private ToolStripButton toolStripButtonCloseApp;
        private ToolStripButton toolStripButtonConfig;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButtonFindError;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolBarMoveDiagramm;
        private ToolStripButton toolBarResizeDiagramm;
        private ToolStripMenuItem oBD2SoftwareHomepageToolStripMenuItem;
        private ToolStripLabel toolStriplblECU;
        private ToolStripComboBox toolStripComboECU;
        private TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl tabCtrlErrDiag;
        private TabPage tabPageFreezeFrame;
        private Panel panelFreezeFrameBottom;
        private GlacialList glListFreezeFrame;
        private Panel panelFreezeFrameTop;
        private Label lblFreezeFrameDTCDesc;
        private Label lblFreezeFrameDTC;
        private TabPage tabPageStoredError;
        private GlacialList glListStoredError;
        private TabPage tabPagePendingError;
        private GlacialList glListPendingError;
        private Panel panel7;
        private Button buttonRefreshErrorInfos;
        private ToolStripMenuItem fehlerdiagnoseStartenToolStripMenuItem;
        private Button buttonPrintReportErrorInfo;
        private ToolStripMenuItem berichtToolStripMenuItem;
        private ToolStripMenuItem fahrzeugdatenToolStripMenuItem;
        private ToolStripMenuItem einenFehlerMeldenToolStripMenuItem;
        private ToolStripStatusLabel toolBarInterfaceType;
        private ToolStripStatusLabel toolBarConnStatus;
        private GroupBox groupInterfaceType;
        private ToolTip toolTip1;
        private GroupBox groupInitData;
        private Button buttonSelectEcu;
        private Panel panel8;
        private GlacialList glListECUList;
        private Panel panel4;
        private ToolStripStatusLabel dummy;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem mnuViewStateWindow;
        private ComboBox comboBoxInterfaces;
        private PictureBox pictureBox1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuModifyLORBETORInterface;
        private ToolStripMenuItem mnuViewFullScreen;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolBarMainFullscreen;
        private CheckBox chkSensorEnableOwnValue;
        private Button buttonSensorEditVal;
        private Label lblSensorOwnVal;
        private TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton mbNavButtonTerminal;
        private TabPage tabPage2;
        private ToolStripMenuItem mnuViewTerminal;
        private TELDAFEN.CarDiagnosticCenter.UI.Controls.MBTerminal.MBTerminal mbTerminal;
        private ToolStrip toolBarTerminal;
        private ToolStripDropDownButton toolbarTerminalFormat;
        private ToolStripMenuItem toolbarTerminalFormatText;
        private ToolStripMenuItem toolbarTerminalFormatHex;
        private ToolStripMenuItem toolbarTerminalFormatDecimal;
        private ToolStripButton toolbarTerminalSave;
        private ToolStripButton toolbarTerminalNew;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton toolbarTerminalClipboard;
        private ToolStripMenuItem mnuSensorRecord;
        private TabPage tabPageSensorCockpit;
        private Panel panel9;
        private Button buttonSensorGaugeStop;
        private Button buttonSensorGaugeStart;
        private Panel panel10;
        private TELDAFEN.CarDiagnosticCenter.UI.Controls.Gauge.AGauge gaugeRPM;
        private TELDAFEN.CarDiagnosticCenter.UI.Controls.Gauge.AGauge gaugeSpeed;
        private Label labelGaugeRPM;
        private Label labelGaugeSpeed;
        private ToolStripStatusLabel toolBarDataRecording;
        private TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton mbNavButtonAnalysing;
        private ToolStripMenuItem mnuViewAnalyse;
        private TabPage tabPageCtrlAnalyzing;
        private ToolStripMenuItem mnuFile_OpenAnalysingFile;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton toolBarOpenAnalysingFile;
        private Button buttonOpenDataFile;
        private Panel panelAnalyzeTop;
        private Label labelLoadedDataFile;
        private Button buttonChooseAnalyzingMode;
        private TELDAFEN.CarDiagnosticCenter.FlatTabControl.FlatTabControl tabCtrlAnalyzing;
        private TabPage tabPageAnalyzingInfo;
        private TabPage tabPageAnalyzingLineChart;
        private TabPage tabPageAnalyzingPieChart;
        private TabPage tabPageAnalyzingTable;
        private Label labelAnalyzingTitle;
        private PictureBox pictureAnalyzingPic;
        private Label labelAnalyzingDescription;
        private Label labelAnalyzingTimeRangeDesc;
        private Label labelAnalyzingCreatedDesc;
        private Label labelAnalyzingTimeRange;
        private Label labelAnalyzingNumerRec;
        private Label labelAnalyzingCreated;
        private BindingSource bindingSourceAnalyzerTable;
        private DataGridView dataGridViewAnalyzerTable;
        private BindingNavigator bindingNavigatorAnalyzerTable;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripButton bindingNavigatorMoveFirstItem;
        private ToolStripButton bindingNavigatorMovePreviousItem;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox bindingNavigatorPositionItem;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton bindingNavigatorMoveNextItem;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripSeparator bindingNavigatorSeparator2;
        private ZedGraph.ZedGraphControl zedGraphAnalyzeLine;
        private ZedGraph.ZedGraphControl zedGraphAnalyzePie;
        private Label labelAnalyzeNoFileChosen;
        private Label labelAnalyzingNumerRecDesc;
        private ToolStripMenuItem mnuModifyServiceInterval;
        private PictureBox pictureLogo;
        private GroupBox groupBoxCarInfo;
        private MBGroupPanel mbGroupPanelMainMaskInfo;
        private Label labelKFZAvailableInfo;
        private PictureBox pictureInfo;
        private Label labelKFZAvailable;
        private MBGroupPanel mbGroupPanelMainMaskInterface;
        private Label lblOBDTypeData;
        private Label lblProtocolData;
        private Label lblInterfaceSNData;
        private Label lblInterfaceTypeData;
        private Label lblOBDType;
        private Label lblProtocol;
        private Label lblInterfaceSN;
        private Label lblInterfaceType;
        private Label lblDTCCount;
        private Label lblMILStatus;
        private PictureBox picMIL;
        private Panel panel11;
        private ToolStripButton toolStripExcelExport;
        private ContextMenuStrip contextMenuSpeedGraph;
        private ToolStripMenuItem skalierungToolStripMenuItem;
        private TabPage tabPageAnalyzingSpeedUp;
        private ZedGraph.ZedGraphControl zedGraphSpeedAnalyzing;
        private ToolStripMenuItem mnuFile_OpenAnalysingFileHistory;
        private TELDAFEN.CarDiagnosticCenter.NavigationButton.MBNavigationButton mbNavButtonTestData;
        private TabPage tabPageCtrlTestData;
        private ToolStripMenuItem mnuViewTestData;
        private ToolStripMenuItem mnuReadCarInformation;
        private Label labelSupportedTests;
        private Label labelContinousTests;
        private GlacialList glContinousTests;
        private Panel panel14;
        private Panel panel13;
        private Panel panel12;
        private Panel panel15;
        private GlacialList glSupportedTests;
        private Button buttonRefreshTestData;
        #endregion - Controls -


        #region - Konstruktor -

        /// <summary>
        /// Field initializers run before this body, so every worker, timer, table and recording
        /// object already exists here. The body only wires them up. The order of the calls below
        /// matters, because later steps read what earlier steps set.
        /// </summary>
        public MainForm()
        {
            // Writes a trace entry through the shared Program.mbDeb logger, tagged as general
            // program activity, before any UI work starts.
            Program.mbDeb.WriteLog("@_MainForm()", MBTraceLogger.MBTraceTypes.GeneralProgram);

            // Creates and lays out the designer controls. Every later step touches these controls,
            // such as comboBoxInterfaces and mbNavButtonStart, so this call must come first or
            // those fields would still be null.
            InitializeComponent();

            // Zeichnen komplett selbst übernehmen, doppelt gepuffert
            this.SetStyle(ControlStyles.UserPaint, true);
            // AllPaintingInWmPaint makes the control ignore WM_ERASEBKGND and do all drawing in
            // WM_PAINT. It only applies together with UserPaint, which the line above enables.
            // Combined with DoubleBuffer, each frame is drawn off-screen and copied in one step,
            // so no separate background erase shows through.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // ResizeRedraw invalidates the whole form on every resize instead of only the newly
            // exposed strip, so owner-drawn content is repainted at the new size.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Lets the form accept a BackColor with an alpha value below 255. Without this style,
            // setting such a color throws an ArgumentException.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Runs before the culture check, so any non-empty value that LoadConfiguration writes
            // into uiCulture is kept, and the system-language fallback below is skipped.
            LoadConfiguration();

            // keine Sprache gespeichert - anhand der Systemsprache wählen
            if (uiCulture.Length == 0)
            {
                // Only the two-letter language code is compared, so regional variants collapse to
                // one culture. For example, a system culture of de-AT gives "de" and becomes
                // de-DE, tr-TR gives "tr" and becomes tr-TR, and fr-FR gives "fr", which falls to
                // the default and becomes en-GB.
                switch (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
                {
                    case "de":
                        uiCulture = "de-DE";
                        break;
                    case "tr":
                        uiCulture = "tr-TR";
                        break;
                    // Any language other than German or Turkish ends up here, including English
                    // variants such as en-US, which become en-GB.
                    default:
                        uiCulture = "en-GB";
                        break;
                }
            }

            // Applies the chosen culture before InitializeControls runs, so the controls are set
            // up after the culture is in effect. The conditional falls back to the current system
            // culture name only when uiCulture is still empty at this point.
            InitializeCultureInfo(uiCulture.Length > 0 ? uiCulture : System.Globalization.CultureInfo.CurrentCulture.Name);
            // Runs after InitializeComponent and InitializeCultureInfo, so it works on fully
            // created controls with the culture already chosen.
            InitializeControls();
            // Called after the controls are initialized, so the open-file history is synchronized
            // against controls that already exist.
            SynchronizeOpenFileHistory();

            // zuletzt verwendetes Interface auswählen
            foreach (ComboDataItem interfaceItem in comboBoxInterfaces.Items)
            {
                // Unboxes each item's Data as an int to compare it with the saved UsedInterface
                // setting. An item whose Data is not a boxed int would throw an
                // InvalidCastException here. The loop does not break, so if several items match,
                // the last match is the one left selected.
                if ((int)interfaceItem.Data == TELDAFEN.CarDiagnosticCenter.Properties.Settings.Default.UsedInterface)
                {
                    // The loop only sees items already in the combo box at this point. An
                    // interface added later cannot be restored by this loop.
                    comboBoxInterfaces.SelectedItem = interfaceItem;
                }
            }

            // Covers both a saved interface that no longer appears in the list and a setting that
            // matches nothing. In either case the first entry is selected, so the form always
            // starts with some interface chosen.
            if (comboBoxInterfaces.SelectedItem == null)
            {
                // If the combo box has no items at all, setting SelectedIndex to 0 throws an
                // ArgumentOutOfRangeException. So at least one interface entry must exist by this
                // point.
                comboBoxInterfaces.SelectedIndex = 0;
            }

            // Calls the SystemColorsChanged handler directly with empty event arguments. Whatever
            // color setup it performs therefore also happens once at startup, not only when
            // Windows later raises that event.
            MainForm_SystemColorsChanged(this, new EventArgs());

            // Hintergrundtasks verwalten
            mbWorkerThreadList.Add(bgWorkerSensorData);
            // After these four calls the list holds exactly the table, graph, speed and gauge
            // workers, in that order. Code that walks mbWorkerThreadList acts on those four only.
            mbWorkerThreadList.Add(bgWorkerSensorGraphData);
            mbWorkerThreadList.Add(bgWorkerSpeedData);
            mbWorkerThreadList.Add(bgWorkerSensorGaugeData);

            // Triggers the start navigation button as if clicked. This is the last step, so the
            // button's handling runs only after the controls, culture, interface selection, colors
            // and worker list are all set up.
            mbNavButtonStart.PressButton();
        }

        #endregion - Konstruktor -
    }
}  
