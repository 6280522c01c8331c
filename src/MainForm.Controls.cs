/*
 * Sets up and saves the main form's layout and fills its diagnostic lists from an OBD-II
 * interface. LoadConfiguration reads user settings into fields, rebuilds the trace logger and sets
 * chart backgrounds; InitializeControls then restores window geometry, wires timer, tray, terminal
 * and background-worker events, builds the speed and sensor charts and loads the fault-code table
 * for the chosen culture. SaveConfiguration writes layout and the chosen interface back to the
 * settings store. The Read methods each clear a GlacialList, query the generic OBD mode for the
 * ECU in mEcuTarget and add rows, looking up fault-code descriptions in dtDTCTable through an
 * escaped DataView row filter.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ComponentFactory.Krypton.Toolkit;
using GlacialComponents.Controls;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.UI.Controls.MBTerminal;
using Microsoft.Win32;
using ZedGraph;
using TELDAFEN.CarDiagnosticCenter.Properties;

namespace TELDAFEN.CarDiagnosticCenter
{
    using TELDAFEN.CarDiagnosticCenter.MBControls;

    public partial class MainForm : KryptonForm
    {
        #region functions used in InitializeComponent

        /// <summary>
        /// Loads the fault code descriptions (dtDTCTable) of the given culture's language.
        /// </summary>
        private void LoadDtcTable(string culture)
        {
            // A new table replaces any earlier one on every call, so when the file is missing,
            // later lookups run against an empty table rather than old descriptions.
            this.dtDTCTable = new System.Data.DataTable();
            try
            {
                // Only the first two letters count: "de-DE" and "de-AT" both load the German
                // table, and every other culture loads the US table.
                if (culture.StartsWith("de"))
                {
                    // The path is built from the startup folder, so the data folder must sit next
                    // to the executable whatever the working directory is.
                    this.dtDTCTable.ReadXml(Path.Combine(Application.StartupPath, "data\\DTCTable.xml"));
                }
                else
                {
                    this.dtDTCTable.ReadXml(Path.Combine(Application.StartupPath, "data\\DTCTableus.xml"));
                }
            }
            catch (FileNotFoundException)
            {
                // Only the missing-file case is reported to the user; malformed XML in the catch
                // below is dropped without a message, and ReadMissingDescriptions-style lookups
                // then simply find no matching row.
                MessageBox.Show(Resources.MSGPIDTableNotFound, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (XmlException)
            {
            }
        }

        /// <summary>
        /// Applies saved window geometry and panel sizes, disables the vehicle-dependent views
        /// until a connection exists, wires event handlers and prepares both charts. Handlers are
        /// attached here, so calling this twice would attach them twice.
        /// </summary>
        private void InitializeControls()
        {
            Program.mbDeb.WriteLog("@_InitializeControls()", MBTraceLogger.MBTraceTypes.GeneralProgram);

            // Control attributs
            if (Settings.Default.FormLocation.X == 0 &&
                Settings.Default.FormLocation.Y == 0)
            {
                // Reached only when the stored location is exactly 0,0; a window saved at the very
                // top-left corner therefore also opens centred.
                this.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = Settings.Default.FormLocation;
            }          

            this.Size = Settings.Default.FormSize;
            // The setting is stored as an int (see SaveConfiguration) and cast back; for example 2
            // restores FormWindowState.Maximized.
            this.WindowState = (FormWindowState)Settings.Default.FormWindowState;

            mbGroupPanelNavigation.Width = Settings.Default.NavigationAreaWidth;
            // The StatusAreaWidth setting holds the bottom panel's height, matching how
            // SaveConfiguration writes it.
            mbGroupPanelBottom.Height = Settings.Default.StatusAreaWidth;

            mbGroupPanelBottom.Visible = Settings.Default.ShowStatusArea;
            // The menu check mark and the panel's visibility are set from the same setting so the
            // two start in step.
            mnuViewStateWindow.Checked = Settings.Default.ShowStatusArea;

            splitterBottom.BackColor = ProfessionalColors.ToolStripPanelGradientEnd;
            splitterMain.BackColor = ProfessionalColors.ToolStripPanelGradientEnd;
            mbGroupPanelBottom.BackColor = ProfessionalColors.ToolStripPanelGradientEnd;
            this.BackColor = ProfessionalColors.ToolStripPanelGradientEnd;
            tabCtrlBottom.myBackColor = mbGroupPanelBottom.BackColor;
            // The same handler is run by hand for three tab controls so each picks up its initial
            // colouring before the user changes a tab; the sender tells the handler which control
            // to update.
            tabCtrlBottom_SelectedIndexChanged(tabCtrlBottom, new EventArgs());
            tabCtrlBottom_SelectedIndexChanged(tabCtrlSensor, new EventArgs());
            tabCtrlBottom_SelectedIndexChanged(tabCtrlErrDiag, new EventArgs());
            // Invoked directly so the navigation panel lays out at its restored width without
            // waiting for a real resize.
            mbGroupPanelNavigation_Resize(mbGroupPanelNavigation, new EventArgs());

            // Disabled functions
            mbNavButtonErrorDiag.Enabled = false;
            // These navigation buttons and the matching menu items stay off until a vehicle link
            // enables them elsewhere.
            mbNavButtonSensor.Enabled = false;
            mbNavButtonSpeedTest.Enabled = false;
            mbNavButtonTerminal.Enabled = false;
            mbNavButtonTestData.Enabled = false;

            mnuViewErrorDiag.Enabled = false;
            mnuViewSensorData.Enabled = false;
            mnuViewSpeedTest.Enabled = false;
            mnuViewTerminal.Enabled = false;
            mnuViewTestData.Enabled = false;

            anzeigenToolStripMenuItem.Enabled = false;
            alleFehlerLoeschenToolStripMenuItem.Enabled = false;

            mnuViewStart.Checked = true;

            // Timer Tick
            timerKFZAvailable.Tick += new EventHandler(timerKFZAvailable_Tick);
            // The interval is in milliseconds, so the availability check fires every three seconds
            // once the timer runs.
            timerKFZAvailable.Interval = 3000;

            ChangeTimersState(false);

            // Systray
            this.notifySystray.Icon = this.Icon;
            this.notifySystray.Visible = false;

            // Setup balloon tip events
            this.notifySystray.BalloonTipClosed += new EventHandler(this.notify_BalloonTipClosed);
            this.notifySystray.BalloonTipClicked += new EventHandler(this.notifySystray_BalloonTipClicked);

            // Speeddata Background worker
            this.bgWorkerSpeedData.DoWork += new DoWorkEventHandler(bgWorkerSpeedData_DoWork);
            this.bgWorkerSpeedData.ProgressChanged += new ProgressChangedEventHandler(bgWorkerSpeedData_ProgressChanged);
            this.bgWorkerSpeedData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerSpeedData_RunWorkerCompleted);
            // BackgroundWorker throws InvalidOperationException from CancelAsync or ReportProgress
            // unless these two flags are true, so each of the four workers sets both.
            this.bgWorkerSpeedData.WorkerSupportsCancellation = true;
            this.bgWorkerSpeedData.WorkerReportsProgress = true;

            // Sensordata Background worker
            this.bgWorkerSensorData.DoWork += new DoWorkEventHandler(bgWorkerSensorData_DoWork);
            this.bgWorkerSensorData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerSensorData_RunWorkerCompleted);
            this.bgWorkerSensorData.ProgressChanged += new ProgressChangedEventHandler(bgWorkerSensorData_ProgressChanged);
            this.bgWorkerSensorData.WorkerSupportsCancellation = true;
            this.bgWorkerSensorData.WorkerReportsProgress = true;

            // SensorGaugeData Background worker
            this.bgWorkerSensorGaugeData.DoWork += new DoWorkEventHandler(bgWorkerSensorGaugeData_DoWork);
            this.bgWorkerSensorGaugeData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerSensorGaugeData_RunWorkerCompleted);
            this.bgWorkerSensorGaugeData.ProgressChanged += new ProgressChangedEventHandler(bgWorkerSensorGaugeData_ProgressChanged);
            this.bgWorkerSensorGaugeData.WorkerSupportsCancellation = true;
            this.bgWorkerSensorGaugeData.WorkerReportsProgress = true;

            // SensorGraphData Background worker
            this.bgWorkerSensorGraphData.DoWork += new DoWorkEventHandler(bgWorkerSensorGraphData_DoWork);
            this.bgWorkerSensorGraphData.ProgressChanged += new ProgressChangedEventHandler(bgWorkerSensorGraphData_ProgressChanged);
            this.bgWorkerSensorGraphData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerSensorGraphData_RunWorkerCompleted);
            this.bgWorkerSensorGraphData.WorkerSupportsCancellation = true;
            this.bgWorkerSensorGraphData.WorkerReportsProgress = true;

            // Sensor data - time combo
            comboSensorTime.SelectedIndex = 1;

            // Sensor data info image
            pictureInfo.Image = imageListMain.Images[15];

            // Error diagnosis code table; uiCulture comes from LoadConfiguration, so that method
            // must run before this one.
            LoadDtcTable(this.uiCulture);

            // Terminal - Events
            this.mbTerminal.ReadLine += new MBTerminal.ReadLineEventHandler(mbTerminal_ReadLine);
            // Calling the click handler with the text item selects the terminal's initial display
            // format the same way a user click would.
            toolbarTerminalFormat_DropDownItemClicked(toolbarTerminalFormat, new ToolStripItemClickedEventArgs(this.toolbarTerminalFormatText));

            // Speed - Diagramm
            GraphPane graphPane = zedGraphSpeed.GraphPane;

            // Clearing curves first keeps a second run from stacking duplicate speed and RPM
            // curves.
            graphPane.CurveList.Clear();
            // Auf einstellige Y-Achse setzen
            if (graphPane.YAxisList.Count == 2)
            {
                // Removing a leftover second axis means the add below always yields exactly two
                // axes; with one axis present it is skipped, with two the old second axis is
                // dropped and replaced.
                graphPane.YAxisList.RemoveAt(1);
            }

            // Titel und Co...
            graphPane.Title.Text = Resources.RESSpeedGraphTitle;
            graphPane.XAxis.Title.Text = Resources.RESSpeedGraphXAxis;
            graphPane.YAxis.Title.Text = Resources.RESSpeedGraphSpeedTitle;

            // Farben setzen
            graphPane.YAxis.Color = Color.Red;

            // Inhalt hinzufügen
            LineItem speedCurve = graphPane.AddCurve(Resources.RESSpeedGraphSpeedTitle,
                                                new PointPairList(),
                                                Color.Red,
                                                Settings.Default.DiagrammShowSymbol ? SymbolType.Diamond : SymbolType.Default);

            // Line width and symbol choice come from the same settings for every curve built here.
            speedCurve.Line.Width = Settings.Default.DiagrammLineWidth;

            LineItem rpmCurve = graphPane.AddCurve(Resources.RESSpeedGraphRPMTitle,
                                                new PointPairList(),
                                                Color.Blue,
                                                Settings.Default.DiagrammShowSymbol ? SymbolType.Star : SymbolType.Default);
            // The RPM curve uses blue for both line and axis so the reader can match it to the
            // right-hand scale.
            rpmCurve.Line.Width = Settings.Default.DiagrammLineWidth;

            // Zweite Y-Achse setzen.
            rpmCurve.YAxisIndex = 1;
            // rpmCurve.YAxisIndex = 1 points at this axis. It must stay the second entry in
            // YAxisList, or the RPM curve is drawn against the wrong scale.
            YAxis rpmAxis = new YAxis(Resources.RESSpeedGraphRPMTitle);
            graphPane.YAxisList.Add(rpmAxis);
            rpmAxis.Color = Color.Blue;

            // Datenbereich festlegen
            this.SetGraphScaleFromConfig(zedGraphSpeed);

            // Hauptgitter anzeigen
            graphPane.XAxis.MajorGrid.IsVisible = true;
            // Only major grid lines for the X axis and the first Y axis are turned on; the RPM
            // axis draws no grid.
            graphPane.YAxis.MajorGrid.IsVisible = true;

            // Achse und Inhalte neu zeichnen...
            zedGraphSpeed.AxisChange();
            // AxisChange recomputes the scales from the configured range and data, and Invalidate
            // then queues the repaint; without AxisChange the new axis would show stale scaling.
            zedGraphSpeed.Invalidate();

            // SensorData - Diagramm
            GraphPane graphPaneSensorData = zedGraphSensorData.GraphPane;

            // Speicher leeren...
            graphPaneSensorData.CurveList.Clear();

            graphPaneSensorData.Title.Text = string.Empty;
            // The sensor chart carries a single untitled curve whose title and axis labels are
            // left empty for later filling.
            graphPaneSensorData.CurveList.Clear();
            graphPaneSensorData.YAxis.Color = Color.Red;

            // Inhalt hinzufügen
            LineItem sensorCurve = graphPaneSensorData.AddCurve(string.Empty,
                                                new PointPairList(),
                                                Color.Black,
                                                Settings.Default.DiagrammShowSymbol ? SymbolType.Diamond : SymbolType.Default);
            sensorCurve.Line.Width = Settings.Default.DiagrammLineWidth;
            // The area under the sensor line gets a white-to-red gradient at a 45-degree angle.
            sensorCurve.Line.Fill = new Fill(Color.White, Color.Red, 45.0F);            

            // Skala, Gitter etc...
            graphPaneSensorData.XAxis.MajorGrid.IsVisible = true;
            graphPaneSensorData.YAxis.MajorGrid.IsVisible = true;
            graphPaneSensorData.XAxis.Title.Text = string.Empty;
            graphPaneSensorData.YAxis.Title.Text = string.Empty;

            // Achsen neu setzen und anzeigen
            zedGraphSensorData.AxisChange();
            zedGraphSensorData.Invalidate();

            // Nur Aktiviert wenn besondere Features aktiviert sind
            if (Settings.Default.EvaluateUserFormula)
            {
                // When the setting is off the button keeps whatever enabled state it already has;
                // this code only ever turns it on.
                buttonSensorEditVal.Enabled = true;
            }            
        }

        /// <summary>
        /// Writes the current layout and chosen interface into Settings.Default and persists it
        /// with Save at the end.
        /// </summary>
        private void SaveConfiguration()
        {
            Program.mbDeb.WriteLog("@_SaveConfiguration()", MBTraceLogger.MBTraceTypes.GeneralProgram);
            Settings.Default.FormWindowState = (int)this.WindowState;
            // Location and size are stored only in the Normal state, so a maximised or minimised
            // window keeps the last normal bounds for the next start.
            if ((int)this.WindowState == (int)FormWindowState.Normal)
            {
                Settings.Default.FormLocation = this.Location;
                Settings.Default.FormSize = this.Size;
            }

            Settings.Default.NavigationAreaWidth = mbGroupPanelNavigation.Width;
            Settings.Default.StatusAreaWidth = mbGroupPanelBottom.Height;
            Settings.Default.ShowStatusArea = mbGroupPanelBottom.Visible;

            // With no selected item, the as-cast yields null and reading Data throws, so Save
            // below is not reached and nothing set above is persisted.
            Settings.Default.UsedInterface = (int)(comboBoxInterfaces.SelectedItem as ComboDataItem).Data;

            Settings.Default.Save();
        }

        /// <summary>
        /// Reads settings into logger options, startup flags, data-access timing and chart
        /// backgrounds; it sets uiCulture, which InitializeControls needs before its fault-code
        /// table load.
        /// </summary>
        private void LoadConfiguration()
        {
            Program.mbDeb.WriteLog("@_LoadConfiguration()", MBTraceLogger.MBTraceTypes.GeneralProgram);

            // Set debug parameters
            try
            {
                // Flags start at None and are OR-ed in; with EnableDebug off they stay None
                // whatever the sub-options say.
                MBTraceLogger.MBTraceTypes debugType = MBTraceLogger.MBTraceTypes.None;

                if (Settings.Default.EnableDebug)
                {
                    if (Settings.Default.DebugOptionDataAccess)
                    {
                        debugType |= MBTraceLogger.MBTraceTypes.DataAccess;
                    }

                    if (Settings.Default.DebugOptionCallFunc)
                    {
                        // The call-trace option adds three flags at once, so with both options on
                        // the mask holds four flags: DataAccess, Obd2Communication, GeneralProgram
                        // and MBExceptions.
                        debugType |= MBTraceLogger.MBTraceTypes.Obd2Communication |
                                     MBTraceLogger.MBTraceTypes.GeneralProgram | MBTraceLogger.MBTraceTypes.MBExceptions;
                    }
                }

                Program.mbDeb.WriteLog("debugType:" + debugType, MBTraceLogger.MBTraceTypes.OnlyDebugVersion);

                string logFileName = Settings.Default.DebugLogFileName;
                // A colon in the second position marks a drive-rooted path such as
                // C:\logs\trace.txt, kept as is; a bare name such as trace.txt becomes a file in
                // the startup folder. A name shorter than two characters throws here and lands in
                // the catch below.
                if (logFileName[1] != ':')
                {
                    logFileName = Path.Combine(Application.StartupPath, logFileName);
                }

                // The old logger is disposed before the new one is built, so only one logger holds
                // the log file at a time.
                Program.mbDeb.Dispose();
                Program.mbDeb = new MBTraceLogger(logFileName, debugType);
                Program.mbDeb.EnableDebug = Settings.Default.EnableDebug;
            }
            catch
            {
                // Any failure while building the logger turns debug output off instead of stopping
                // the load.
                Program.mbDeb.EnableDebug = false;
            }

            // Set parameters
            connectAtStart = Settings.Default.ConnectAtStart;
            // Culture and update flags are only stored here; InitializeControls and later code act
            // on them.
            this.uiCulture = Settings.Default.AppLanguage;
            this.updateAtStart = Settings.Default.CheckVersionAtStart;

            // Set some access parameters
            if (this.dataAccess != null)
            {
                // The null check lets this run before a data-access object exists; the type test
                // below is also false for null.
                this.dataAccess.InterByteTime = Settings.Default.InterByteTime;
            }

            // Only the RS-232 access type receives the virtual-port setting.
            if (this.dataAccess is DataAccessRS232)
            {
                this.dataAccess.UseVirtualPort = Settings.Default.IsPortVirtual;
            }

            // All five chart panes get the same background; mode values other than 1 and 2 leave
            // their current fills untouched.
            GraphPane graphPaneSpeed = this.zedGraphSpeed.GraphPane;
            GraphPane graphPaneSensorData = this.zedGraphSensorData.GraphPane;
            GraphPane graphPaneSpeedAnalyzing = this.zedGraphSpeedAnalyzing.GraphPane;
            GraphPane graphPaneAnalyzeLine = this.zedGraphAnalyzeLine.GraphPane;
            GraphPane graphPaneAnalyzePie = this.zedGraphAnalyzePie.GraphPane;

            // Set graph-background mode
            switch (Settings.Default.DiagrammBackgroundMode)
            {
                case 1: // Gradient
                    graphPaneSpeed.Chart.Fill = new Fill(Settings.Default.DiagrammBackgroundColorLeft,
                                            Settings.Default.DiagrammBackgroundColorRight,
                                            (float)Settings.Default.DiagrammBackgroundColorGradient);
                    graphPaneSensorData.Chart.Fill = new Fill(Settings.Default.DiagrammBackgroundColorLeft,
                                            Settings.Default.DiagrammBackgroundColorRight,
                                            (float)Settings.Default.DiagrammBackgroundColorGradient);
                    graphPaneSpeedAnalyzing.Chart.Fill = new Fill(Settings.Default.DiagrammBackgroundColorLeft,
                                            Settings.Default.DiagrammBackgroundColorRight,
                                            (float)Settings.Default.DiagrammBackgroundColorGradient);
                    graphPaneAnalyzeLine.Chart.Fill = new Fill(Settings.Default.DiagrammBackgroundColorLeft,
                                            Settings.Default.DiagrammBackgroundColorRight,
                                            (float)Settings.Default.DiagrammBackgroundColorGradient);
                    // The pie chart's whole pane is filled, while the other four fill only their
                    // chart area.
                    graphPaneAnalyzePie.Fill = new Fill(Settings.Default.DiagrammBackgroundColorLeft,
                                            Settings.Default.DiagrammBackgroundColorRight,
                                            (float)Settings.Default.DiagrammBackgroundColorGradient);
                    break;
                case 2: // Image
                    try
                    {
                        // Image.FromFile throws for a missing or unreadable file before any fill
                        // is assigned, so on failure all five panes keep their previous fills. One
                        // brush object is shared by all five panes.
                        TextureBrush txtBackBrush = new TextureBrush(Image.FromFile(Settings.Default.DiagrammBackgroundPicture));
                        graphPaneSpeed.Chart.Fill = new Fill(txtBackBrush);
                        graphPaneSensorData.Chart.Fill = new Fill(txtBackBrush);
                        graphPaneSpeedAnalyzing.Chart.Fill = new Fill(txtBackBrush);
                        graphPaneAnalyzeLine.Chart.Fill = new Fill(txtBackBrush);
                        graphPaneAnalyzePie.Fill = new Fill(txtBackBrush);
                    }
                    catch
                    {
                    }
                    break;
            }

            // User-Colorscheme
            this._usingDrawStyle = (DrawStyle)Settings.Default.WindowColorScheme;
        }
        #endregion
              
        #region Helper functions

        /// <summary>
        /// Appends one row with an empty primary text, showing the image in the first column and
        /// the message in the second.
        /// </summary>
        private void SetProtocolTextInGlList(GlacialList glList, int imageIndex, string text)
        {
            GLItem newItem = glList.Items.Add(string.Empty);

            newItem.SubItems[0].ImageIndex = imageIndex;
            newItem.SubItems[1].Text = text;
        }

        /// <summary>
        /// Return the text for a pid
        /// </summary>
        /// <param name="pid">The pid to convert</param>
        /// <returns></returns>
        internal static string GetSensorTextFromPID(int pid)
        {
            // Maps PIDs 0x03 through 0x1F to localised sensor names; these are the same bounds the
            // freeze-frame and sensor loops iterate over.
            switch (pid)
            {
                case 0x03:
                    return Resources.SENSORPid0x03;
                case 0x04:
                    return Resources.SENSORPid0x04;
                case 0x05:
                    return Resources.SENSORPid0x05;
                case 0x06:
                    return Resources.SENSORPid0x06;
                case 0x07:
                    return Resources.SENSORPid0x07;
                case 0x08:
                    return Resources.SENSORPid0x08;
                case 0x09:
                    return Resources.SENSORPid0x09;
                case 0x0A:
                    return Resources.SENSORPid0x0A;
                case 0x0B:
                    return Resources.SENSORPid0x0B;
                case 0x0C:
                    return Resources.SENSORPid0x0C;
                case 0x0D:
                    return Resources.SENSORPid0x0D;
                case 0x0E:
                    return Resources.SENSORPid0x0E;
                case 0x0F:
                    return Resources.SENSORPid0x0F;
                case 0x10:
                    return Resources.SENSORPid0x10;
                case 0x11:
                    return Resources.SENSORPid0x11;
                case 0x12:
                    return Resources.SENSORPid0x12;
                case 0x13:
                    return Resources.SENSORPid0x13;
                case 0x14:
                    return Resources.SENSORPid0x14;
                case 0x15:
                    return Resources.SENSORPid0x15;
                case 0x16:
                    return Resources.SENSORPid0x16;
                case 0x17:
                    return Resources.SENSORPid0x17;
                case 0x18:
                    return Resources.SENSORPid0x18;
                case 0x19:
                    return Resources.SENSORPid0x19;
                case 0x1A:
                    return Resources.SENSORPid0x1A;
                case 0x1B:
                    return Resources.SENSORPid0x1B;
                case 0x1C:
                    return Resources.SENSORPid0x1C;
                case 0x1D:
                    return Resources.SENSORPid0x1D;
                case 0x1E:
                    return Resources.SENSORPid0x1E;
                case 0x1F:
                    return Resources.SENSORPid0x1F;
            }

            // Any PID outside 0x03..0x1F, for example 0x02 or 0x20, yields an empty name rather
            // than an error.
            return string.Empty;
        }

        /// <summary>
        /// Turns an ECU address into a display name; only engine and transmission addresses get
        /// specific text.
        /// </summary>
        private string GetECUTextFromAddress(int ecuTarget)
        {
            // $31 Motorsteuergeräte, Standard ist 2024/2025; Keine Standardangabe vorhanden, aber wird so genutzt.
            switch (ecuTarget)
            {
                // The four engine-module addresses all share one display name.
                case (int)ObdDeviceIdentification.EngineControlModuleFuelInjection:
                case (int)ObdDeviceIdentification.EngineControlModuleIgnition:
                case (int)ObdDeviceIdentification.EngineControlModuleLevel1:
                case (int)ObdDeviceIdentification.EngineControlModuleLevel2:
                    return Resources.ECUEngineDevice;

                case (int)ObdDeviceIdentification.AutomaticTransmissionControl:
                    return Resources.ECUTransmisionDevice;

                // These two cases have no return of their own and fall into default, so braking
                // and keyless addresses show as unknown.
                case (int)ObdDeviceIdentification.BrakingSystemControl:
                case (int)ObdDeviceIdentification.CentralKeylessControl:

                default:
                    return Resources.ECUUnknownDevice;
            }
        }

        private static string EscapeRowFilterValue(string value)
        {
            // Doubling single quotes keeps the value inside the quoted RowFilter literal; for
            // example P0'1 becomes P0''1. Null gives an empty string, so the filter becomes PID =
            // '' and matches nothing that has a code.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        #endregion

        #region Data request and dialog helper functions

        /// <summary>
        /// Fills the stored-error list with one row per code returned for the current ECU, each
        /// with icon 3 and, where found, the table description.
        /// </summary>
        private void ReadEmissionRelatedErrorInfo()
        {
            this.glListStoredError.Items.Clear();

            // The call is not wrapped in try, so a communication failure propagates to the caller
            // after the list has already been cleared.
            Collection<EmissionRelatedInfoReturn> erir = this._obd2Interface.GenericMode.GetEmissionRelatedInfo(this.mEcuTarget);

            foreach (EmissionRelatedInfoReturn erirvalue in erir)
            {
                // Create entry
                GLItem item = this.glListStoredError.Items.Add(string.Empty);

                // Fill it
                item.SubItems[0].ImageIndex = 3;
                item.SubItems[1].Text = erirvalue.ErrorCode;

                //Find errorcode in the datatable
                DataView dv = new DataView(this.dtDTCTable);
                // Matches the PID column of the fault-code table; column index 1 below holds the
                // description text.
                dv.RowFilter = "PID = '" + EscapeRowFilterValue(erirvalue.ErrorCode) + "'";
                // With several matching rows the last one wins; with none the description column
                // stays empty.
                foreach (DataRowView drv in dv)
                {
                    item.SubItems[2].Text = drv[1].ToString();
                }
            }
        }

        /// <summary>
        /// Same flow as the stored-error reader, but for pending codes and into the pending list.
        /// </summary>
        private void ReadPendingEmissionRelatedErrorInfo()
        {
            this.glListPendingError.Items.Clear();

            Collection<EmissionRelatedInfoReturn> erir =
                this._obd2Interface.GenericMode.GetPendingEmissionRelatedInfo(this.mEcuTarget);

            foreach (EmissionRelatedInfoReturn erirvalue in erir)
            {
                // Create entry
                GLItem item = this.glListPendingError.Items.Add(string.Empty);

                // Fill it
                item.SubItems[0].ImageIndex = 3;
                item.SubItems[1].Text = erirvalue.ErrorCode;

                //Find errorcode in the datatable
                DataView dv = new DataView(this.dtDTCTable);
                dv.RowFilter = "PID = '" + EscapeRowFilterValue(erirvalue.ErrorCode) + "'";
                foreach (DataRowView drv in dv)
                {
                    item.SubItems[2].Text = drv[1].ToString();
                }
            }
        }

        /// <summary>
        /// Shows the freeze-frame fault code with its description, then lists the mode 2 PIDs
        /// 0x03..0x1F the ECU reports as supported, with values for those it knows how to read.
        /// </summary>
        private void ReadFreezeFrameData()
        {
            // Control values
            this.glListFreezeFrame.Items.Clear();

            // Request
            try
            {
                // Failure of the supported-PID request is ignored, so the loop below still asks
                // IsPidSupported for each PID.
                this._obd2Interface.GenericMode.GetSupportedPidFromMode(this.mEcuTarget, 0x02);
            }
            catch
            {
            }

            // With an empty result the label block is skipped and the PID loop still runs.
            Collection<FreezeFrameReturn> ffr = this._obd2Interface.GenericMode.GetFreezeFrameData(this.mEcuTarget);

            if (ffr.Count > 0)
            {
                // A native code of 0 shows the no-data message in bold green and returns before
                // the loop, leaving the freeze-frame list empty.
                if (ffr[0].DtcNativeCode == 0)
                {
                    this.lblFreezeFrameDTCDesc.ForeColor = Color.Green;
                    this.lblFreezeFrameDTCDesc.Font = new Font(this.lblFreezeFrameDTCDesc.Font, FontStyle.Bold);
                    this.lblFreezeFrameDTCDesc.Text = Resources.RESNoFreezeFrameData;
                    this.lblFreezeFrameDTC.Text = string.Empty;
                    return;
                }
                else
                {
                    // A real code enables both the clear button and its menu item, so the user can
                    // clear stored errors from either place.
                    this.lblFreezeFrameDTC.Text = ffr[0].Dtc;
                    this.buttonClearAllEmissionRelatedInfo.Enabled = true;

                    this.alleFehlerLoeschenToolStripMenuItem.Enabled = true;

                    //Find errorcode in the datatable
                    DataView dv = new DataView(this.dtDTCTable);
                    dv.RowFilter = "PID = '" + EscapeRowFilterValue(ffr[0].Dtc) + "'";
                    // Font and colour are reset only when a description is found; with no match
                    // the label keeps its earlier text and styling.
                    foreach (DataRowView drv in dv)
                    {
                        this.lblFreezeFrameDTCDesc.Font = new Font(this.lblFreezeFrameDTCDesc.Font, FontStyle.Regular);
                        this.lblFreezeFrameDTCDesc.ForeColor = Color.Black;
                        this.lblFreezeFrameDTCDesc.Text = drv[1].ToString();
                    }
                }
            }

            // The upper bound is exclusive, so 29 PIDs are tested, 0x03 through 0x1F.
            for (int i = 0x03; i < 0x20; i++)
            {
                if (this._obd2Interface.GenericMode.IsPidSupported(this.mEcuTarget, 0x02, i))
                {
                    // Create entry
                    GLItem item = this.glListFreezeFrame.Items.Add(string.Empty);

                    // Fill it
                    item.SubItems[0].Text = string.Format("{0:x2}", i);
                    // The first column shows the PID in two-digit lower-case hex, for example 12
                    // as 0c.
                    item.SubItems[1].Text = GetSensorTextFromPID(i);

                    // Each read passes 2 as the mode so values come from the freeze frame; PIDs
                    // without a case here, such as 0x0A, 0x10 and 0x12 onward, leave the value
                    // column empty.
                    switch (i)
                    {
                        case 0x03:
                            item.SubItems[2].Text =
                                this._obd2Interface.GenericMode.GetFuelStatusSystem1(this.mEcuTarget, 2);
                            break;
                        case 0x04:
                            // Values with fractions are shown with three decimals, for example
                            // 12.5 as 12.500 in the current culture's format.
                            item.SubItems[2].Text = string.Format("{0:0.000}",
                                                                  this._obd2Interface.GenericMode.
                                                                      GetCalculatedLoadValue(this.mEcuTarget, 2));
                            break;
                        case 0x05:
                            item.SubItems[2].Text =
                                this._obd2Interface.GenericMode.GetEngineCoolTemp(this.mEcuTarget, 2).ToString();
                            break;
                        case 0x06:
                            item.SubItems[2].Text = string.Format("{0:0.000}",
                                                                  this._obd2Interface.GenericMode.
                                                                      GetShortFuelTrimBank1(this.mEcuTarget, 2));
                            break;
                        case 0x07:
                            item.SubItems[2].Text = string.Format("{0:0.000}",
                                                                  this._obd2Interface.GenericMode.
                                                                      GetLongFuelTrimBank1(this.mEcuTarget, 2));
                            break;
                        case 0x08:
                            item.SubItems[2].Text = string.Format("{0:0.000}",
                                                                  this._obd2Interface.GenericMode.
                                                                      GetShortFuelTrimBank2(this.mEcuTarget, 2));
                            break;
                        case 0x09:
                            item.SubItems[2].Text = string.Format("{0:0.000}",
                                                                  this._obd2Interface.GenericMode.
                                                                      GetLongFuelTrimBank2(this.mEcuTarget, 2));
                            break;
                        case 0x0B:
                            item.SubItems[2].Text =
                                this._obd2Interface.GenericMode.GetIntakeManifoldPressure(this.mEcuTarget, 2).ToString();
                            break;
                        case 0x0C:
                            item.SubItems[2].Text = this._obd2Interface.GenericMode.GetRPM(this.mEcuTarget, 2).ToString();
                            break;
                        case 0x0D:
                            item.SubItems[2].Text =
                                this._obd2Interface.GenericMode.GetSpeed(this.mEcuTarget, 2).ToString();
                            break;
                        case 0x0E:
                            item.SubItems[2].Text = string.Format("{0:0.000}",
                                                                  this._obd2Interface.GenericMode.
                                                                      GetIgnitionTimingAdv1Cyl(this.mEcuTarget, 2));
                            break;
                        case 0x0F:
                            item.SubItems[2].Text =
                                this._obd2Interface.GenericMode.GetIntakeAirTemperature(this.mEcuTarget, 2).ToString();
                            break;
                        case 0x11:
                            item.SubItems[2].Text = string.Format("{0:0.000}",
                                                                  this._obd2Interface.GenericMode.
                                                                      GetAbsolutThrottlePosition(this.mEcuTarget, 2));
                            break;
                    }

                    // Ext
                    item.SubItems[3].Text = Obd2ProtocolBase.GetExtensionFromPID((byte)i);
                }
            }
        }

        /// <summary>
        /// Lists every PID 0x03..0x1F for mode 1 with a check mark and icon showing support, then
        /// applies the hide-unsupported filter and refreshes the sensor graph combo.
        /// </summary>
        private void ReadSensorData()
        {
            // Control values
            this.glListSensorData.Items.Clear();

            // Request
            try
            {
                // As in the freeze-frame reader, a failed supported-PID request is ignored and the
                // support test below still runs.
                this._obd2Interface.GenericMode.GetSupportedPidFromMode(this.mEcuTarget, 0x01);
            }
            catch
            {
            }

            // A row is added for every PID, supported or not; hiding the unsupported rows is left
            // to the checkbox handler.
            for (int i = 0x03; i < 0x20; i++)
            {
                // Create entry
                GLItem item = this.glListSensorData.Items.Add(string.Empty);

                // Fill it
                item.SubItems[0].Checked = this._obd2Interface.GenericMode.IsPidSupported(this.mEcuTarget, 0x01, i);
                // Icon 4 marks a supported PID and icon 3 an unsupported one.
                item.SubItems[1].ImageIndex = this._obd2Interface.GenericMode.IsPidSupported(this.mEcuTarget, 0x01, i)
                                                  ? 4
                                                  : 3;
                item.SubItems[2].Text = string.Format("{0:x2}", i);
                item.SubItems[3].Text = GetSensorTextFromPID(i);
            }

            // Change the view
            this.chkHideUnSupPids.Checked = true;
            // Setting Checked to true when it is already true raises no CheckedChanged event, so
            // the handler is called directly to make sure the filter is applied to the new rows.
            this.chkHideUnSupPids_CheckedChanged(this, new EventArgs());

            // Change sensor graph data
            this.FillSensorGraphComboWithData();
        }

        #endregion
    }
}
