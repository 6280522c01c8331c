/*
 * Rebuilds all visible text of the main form for a given culture name. It first points the
 * resource lookup and the thread's formatting culture at that culture, then copies localized
 * strings into the title, navigation buttons, list columns and fixed rows, tab pages, labels,
 * menus, toolbar and status bar. Two kinds of state are read rather than written: the isConnected
 * field picks the caption of the connect button, and the interface combo's selection index is
 * saved before its items are rebuilt and then put back. Fixed column and item indexes assume the
 * lists already hold at least that many columns and rows.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32;

using TELDAFEN.CarDiagnosticCenter.UI.Controls;
using TELDAFEN.CarDiagnosticCenter.Report.PdfFile;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

using ComponentFactory.Krypton.Toolkit;

namespace TELDAFEN.CarDiagnosticCenter
{
    public partial class MainForm : KryptonForm
    {
        /// <summary>
        /// The culture string is passed straight to the CultureInfo constructor, so a name such as
        /// "de-DE" or "en" is expected. An unknown name makes the constructor throw after the log
        /// entry is written but before any control text has changed. Because combo boxes are
        /// cleared and refilled, the method can be called again on a language switch without
        /// duplicating entries.
        /// </summary>
        void InitializeCultureInfo(string culture)
        {
            // The culture name is logged before it is parsed, so a failing name still leaves a
            // trace in the log.
            Program.mbDeb.WriteLog("@_InitializeCultureInfo:" + culture, MBTraceLogger.MBTraceTypes.GeneralProgram);
            // Every Properties.Resources property read below looks up its string in this culture,
            // with fallback to the neutral resources. This line must come before all the
            // assignments, or they would use the previous culture.
            Properties.Resources.Culture = new System.Globalization.CultureInfo(culture);
            // Only CurrentCulture is set, which governs number and date formatting on this thread.
            // The strings in this method come from Resources.Culture set above, not from
            // CurrentUICulture.
            Thread.CurrentThread.CurrentCulture = Properties.Resources.Culture;
            this.Text = Properties.Resources.AppName;
            this.mbGroupPanelBottom.CaptionText = Properties.Resources.RESmbGroupPanelBottom;
            this.mbGroupPanelNavigation.CaptionText = Properties.Resources.RESmbGroupPanelNavigation;
            // The main panel caption reuses the Start button's string rather than a separate
            // resource.
            this.mbGroupPanelMain.CaptionText = Properties.Resources.RESmbNavButtonStart;
            this.mbNavButtonStart.ButtonText = Properties.Resources.RESmbNavButtonStart;
            this.mbNavButtonErrorDiag.ButtonText = Properties.Resources.RESmbNavButtonErrorDiag;
            this.mbNavButtonSensor.ButtonText = Properties.Resources.RESmbNavButtonSensor;
            this.mbNavButtonSpeedTest.ButtonText = Properties.Resources.RESmbNavButtonSpeedTest;
            this.mbNavButtonTerminal.ButtonText = Properties.Resources.RESmbNavButtonTerminal;
            this.mbNavButtonAnalysing.ButtonText = Properties.Resources.RESmbNavButtonAnalysing;
            this.mbNavButtonTestData.ButtonText = Properties.Resources.RESmbNavButtonTestData;

            // Sensordaten
            this.glListSensorData.Columns[0].Text = Properties.Resources.REScolSensorColEnabled;
            // Columns 0 to 4 must already exist on the sensor list. A list with fewer columns
            // makes the indexer throw, leaving the form only partly translated.
            this.glListSensorData.Columns[1].Text = Properties.Resources.REScolSensorColSupported;
            this.glListSensorData.Columns[2].Text = Properties.Resources.REScolSensorColPID;
            this.glListSensorData.Columns[3].Text = Properties.Resources.REScolSensorColText;
            this.glListSensorData.Columns[4].Text = Properties.Resources.REScolSensorColValue;
            this.chkHideUnSupPids.Text = Properties.Resources.REScmbSensorHideUnSupported;

            // Clearing first keeps repeated calls from piling up entries. The add order fixes the
            // indexes: 0 is milliseconds, 1 is seconds and 2 is minutes. The previous selection of
            // this combo is not saved or restored here.
            comboSensorTime.Items.Clear();
            comboSensorTime.Items.Add(Properties.Resources.RESComboTimeMillisecond);
            comboSensorTime.Items.Add(Properties.Resources.RESComboTimeSecond);
            comboSensorTime.Items.Add(Properties.Resources.RESComboTimeMinutes);

            // Tab Pages
            this.tabPageSensorTable.Text = Properties.Resources.RESTitleSensorTable;
            this.tabPageSensorDiagram.Text = Properties.Resources.RESTitleSensorChart;

            // One pair of Start and Stop strings serves the sensor table, the sensor graph, the
            // gauges and the speed test.
            this.buttonSensorReadData.Text = Properties.Resources.RESSpeedStart;
            this.buttonSensorStopData.Text = Properties.Resources.RESSpeedStop;
            this.buttonSensorGraphReadData.Text = Properties.Resources.RESSpeedStart;
            this.buttonSensorGraphStopData.Text = Properties.Resources.RESSpeedStop;

            this.lblSensorrefreshData.Text = Properties.Resources.RESRefreshInterval;
            this.labelRefreshIntervalGraph.Text = Properties.Resources.RESRefreshInterval;
            this.labelSensorGraphTimeDesc.Text = Properties.Resources.RESTimeAxesCaption;
            this.chkSensorEnableOwnValue.Text = Properties.Resources.RESSensorOwnValueDesc;

            this.labelGaugeSpeed.Text = Properties.Resources.RESSpeedGraphSpeedTitle;
            this.labelGaugeRPM.Text = Properties.Resources.RESSpeedGraphRPMTitle;
            this.buttonSensorGaugeStart.Text = Properties.Resources.RESSpeedStart;
            this.buttonSensorGaugeStop.Text = Properties.Resources.RESSpeedStop;

            //tab FreezeFrame
            this.tabPageFreezeFrame.Text = Properties.Resources.RESTitleFreezeFrame;
            this.tabPageStoredError.Text = Properties.Resources.RESTitleStoredErrors;
            this.tabPagePendingError.Text = Properties.Resources.RESTitlePendingErrors;

            //Errordiag
            this.buttonRefreshErrorInfos.Text = Properties.Resources.MENUAction_ErrDiag_StartErrDiag;
            this.buttonClearAllEmissionRelatedInfo.Text = Properties.Resources.MENUAction_ErrDiag_DelErr;
            this.buttonPrintReportErrorInfo.Text = Properties.Resources.MENUAction_ErrDiag_Report;

            // The freeze frame columns reuse the sensor column strings for PID, text and value.
            this.glListFreezeFrame.Columns[0].Text = Properties.Resources.REScolSensorColPID;
            this.glListFreezeFrame.Columns[1].Text = Properties.Resources.REScolSensorColText;
            this.glListFreezeFrame.Columns[2].Text = Properties.Resources.REScolSensorColValue;
            // In the stored and pending error lists only columns 1 and 2 get text. Column 0 keeps
            // whatever header it already had.
            this.glListStoredError.Columns[1].Text = Properties.Resources.REScolDTC;
            this.glListStoredError.Columns[2].Text = Properties.Resources.REScolDescriptionCol;
            this.glListPendingError.Columns[1].Text = Properties.Resources.REScolDTC;
            this.glListPendingError.Columns[2].Text = Properties.Resources.REScolDescriptionCol;

            this.lblInterfaceType.Text = Properties.Resources.RESlblInterfaceType;
            this.lblInterfaceSN.Text = Properties.Resources.RESlblInterfaceSN;
            this.lblProtocol.Text = Properties.Resources.RESlblProtocol;
            this.lblOBDType.Text = Properties.Resources.RESlblOBDType;

            // Each call resets these four data labels to the not-available text. Changing the
            // language after interface details were shown therefore replaces those details until
            // they are read again.
            this.lblInterfaceTypeData.Text = Properties.Resources.RESNotAvailable;
            this.lblInterfaceSNData.Text = Properties.Resources.RESNotAvailable;
            this.lblProtocolData.Text = Properties.Resources.RESNotAvailable;
            this.lblOBDTypeData.Text = Properties.Resources.RESNotAvailable;
            this.groupInterfaceType.Text = Properties.Resources.RESFrameMainInterface;


            this.buttonSelectEcu.Text = Properties.Resources.MENUAction_Connect_ChooseECU;
            this.groupInitData.Text = Properties.Resources.RESFrameSupportedECU;
            this.groupBoxCarInfo.Text = Properties.Resources.RESFrameCarInformations;

            // The ECU list reuses the sensor "enabled" header for its first column.
            this.glListECUList.Columns[0].Text = Properties.Resources.REScolSensorColEnabled;
            this.glListECUList.Columns[1].Text = Properties.Resources.REScolECU;
            this.glListECUList.Columns[2].Text = Properties.Resources.REScolDescriptionCol;

            this.labelAnalyzeNoFileChosen.Text = Properties.Resources.RESAnalyzeNoFileChosen;
            this.buttonChooseAnalyzingMode.Text = Properties.Resources.RESAnalyzeSelectStatistic;
            this.labelAnalyzingCreatedDesc.Text = Properties.Resources.RESAnalyzeCreatedAt;
            this.labelAnalyzingNumerRecDesc.Text = Properties.Resources.RESAnalyzeMeasurePoints;
            this.labelAnalyzingTimeRangeDesc.Text = Properties.Resources.RESAnalyzeMeasureAt;

            // Menu
            if (isConnected)
            {
                // When connected, the toolbar button and the menu item both show the
                // refresh-connection caption. Otherwise they show the connect caption.
                toolBarMainConnect.Text = Properties.Resources.RESSymbolRefreshConnection;
                verbindenToolStripMenuItem.Text = Properties.Resources.RESSymbolRefreshConnection;
            }
            else
            {
                toolBarMainConnect.Text = Properties.Resources.RESSymbolConnect;
                verbindenToolStripMenuItem.Text = Properties.Resources.RESSymbolConnect;
            }

            toolBarMainDisconnect.Text = Properties.Resources.RESSymbolDisconnect;
            toolStriplblECU.Text = Properties.Resources.RESlabelECU;

            toolStripButtonCloseApp.Text = Properties.Resources.MENUFile_Close;
            toolBarOpenAnalysingFile.Text = Properties.Resources.MENUFile_OpenAnalyzeFile;
            toolStripButtonConfig.Text = Properties.Resources.MENUConfig_General;
            toolStripButtonFindError.Text = Properties.Resources.MENUAction_ErrDiag_ErrCodes;
            toolBarMainFullscreen.Text = Properties.Resources.MENUView_Fullscreen;

            dateiToolStripMenuItem.Text = Properties.Resources.MENUFile;
            beendenToolStripMenuItem.Text = Properties.Resources.MENUFile_Close;
            mnuFile_OpenAnalysingFile.Text = Properties.Resources.MENUFile_OpenAnalyzeFile;
            mnuFile_OpenAnalysingFileHistory.Text = Properties.Resources.MENUFile_OpenAnalyzeFileHistory;

            funktionenToolStripMenuItem.Text = Properties.Resources.MENUAction;

            verbindungsaufbauToolStripMenuItem.Text = Properties.Resources.MENUAction_Connect;
            // This overwrites the text set on the same menu item in the isConnected branch above.
            // After the method ends, that menu item shows the start-connect string in both states,
            // and only toolBarMainConnect keeps the state-dependent caption.
            verbindenToolStripMenuItem.Text = Properties.Resources.MENUAction_Connect_StartConnect;
            verbindungTrennenToolStripMenuItem.Text = Properties.Resources.MENUAction_Connect_CloseConnect;
            steuergeraetAuswaehlenToolStripMenuItem.Text = Properties.Resources.MENUAction_Connect_ChooseECU;
            fehlerdiagnoseToolStripMenuItem.Text = Properties.Resources.MENUAction_ErrDiag;
            anzeigenToolStripMenuItem.Text = Properties.Resources.MENUAction_ErrDiag_Show;
            fehlerdiagnoseStartenToolStripMenuItem.Text = Properties.Resources.MENUAction_ErrDiag_StartErrDiag;
            alleFehlerLoeschenToolStripMenuItem.Text = Properties.Resources.MENUAction_ErrDiag_DelErr;
            fehlercodesToolStripMenuItem.Text = Properties.Resources.MENUAction_ErrDiag_ErrCodes;
            berichtToolStripMenuItem.Text = Properties.Resources.MENUAction_ErrDiag_Report;
            mnuModifyLORBETORInterface.Text = Properties.Resources.MENUAction_ChangeLORBETOR;
            mnuSensorRecord.Text = Properties.Resources.MENUAction_Datalogging;
            mnuReadCarInformation.Text = Properties.Resources.MENUAction_ReadCarInformation;

            diagrammToolStripMenuDiagram.Text = Properties.Resources.MENUGraph;
            zoomX10ToolStripMenuItem.Text = Properties.Resources.MENUGraph_Zoom;
            vergroessernToolStripMenuItem.Text = Properties.Resources.MENUGraph_Zoom_Large;
            verkleinernToolStripMenuItem.Text = Properties.Resources.MENUGraph_Zoom_Small;
            originalGrösseToolStripMenuItem.Text = Properties.Resources.MENUGraph_Zoom_Original;
            inDieZwischenablageKopierenToolStripMenuItem.Text = Properties.Resources.MENUGraph_Clipboard;
            speichernAlsToolStripMenuItem.Text = Properties.Resources.MENUGraph_SaveAs;
            druckenToolStripMenuItem.Text = Properties.Resources.MENUGraph_Print;

            konfigurationToolStripMenuItem.Text = Properties.Resources.MENUConfig;
            mnuMainConfigGeneric.Text = Properties.Resources.MENUConfig_General;
            fahrzeugdatenToolStripMenuItem.Text = Properties.Resources.MENUConfig_Car;

            ansichtToolStripMenuItem.Text = Properties.Resources.MENUView;
            mnuViewStart.Text = Properties.Resources.MENUView_Connect;
            mnuViewErrorDiag.Text = Properties.Resources.MENUView_ErrDiag;
            mnuViewSensorData.Text = Properties.Resources.MENUView_Sensor;
            mnuViewSpeedTest.Text = Properties.Resources.MENUView_Speedmeter;
            mnuViewTerminal.Text = Properties.Resources.MENUView_Terminal;
            mnuViewAnalyse.Text = Properties.Resources.MENUView_Analyse;
            mnuViewTestData.Text = Properties.Resources.MENUView_TestData;
            
            mnuViewStateWindow.Text = Properties.Resources.MENUView_Statusoutput;
            mnuViewFullScreen.Text = Properties.Resources.MENUView_Fullscreen;

            // The help menu's item names keep their designer names. Only their captions are
            // localized.
            toolStripMenuItem1.Text = Properties.Resources.MENUHelp;
            aufAktuelleToolStripMenuItem.Text = Properties.Resources.MENUHelp_CheckForUpdate;
            oBD2SoftwareHomepageToolStripMenuItem.Text = Properties.Resources.MENUHelp_Homepage;
            ueberToolStripMenuItem.Text = Properties.Resources.MENUHelp_About;
            einenFehlerMeldenToolStripMenuItem.Text = Properties.Resources.MENUHelp_BugReport;

            skalierungToolStripMenuItem.Text = Properties.Resources.MENU_SpeedGraphScale;

            this.buttonSpeedStart.Text = Properties.Resources.RESSpeedStart;
            this.buttonSpeedStop.Text = Properties.Resources.RESSpeedStop;

            this.labelSpeedLabelTime.Text = Properties.Resources.RESSpeedLabelTime;
            this.labelSpeedLabelSpeed.Text = Properties.Resources.RESSpeedLabelSpeed;
            this.labelSpeedLabelRPM.Text = Properties.Resources.RESSpeedLabelRPM;
            this.labelSpeedLabelMeters.Text = Properties.Resources.RESSpeedLabelMeters;

            this.lblSpeedBegin.Text = Properties.Resources.RESSpeedMeasureBegin;
            this.lblSpeedEnd.Text = Properties.Resources.RESSpeedMeasureEnd;

            // Only the tooltip is localized for the export button. Its Text property is left
            // unchanged.
            toolStripExcelExport.ToolTipText = Properties.Resources.RESExportCSV;

            // Statusbar
            this.toolBarConnStatus.Text = string.Format("{0} {1}", Properties.Resources.RESStatusBarConnState,
                Properties.Resources.RESStatusBarConnState_NotConnected);

            // The status bar is reset to the not-connected text, whatever isConnected holds. The
            // interface part uses the fixed literal "<unknown>", so it reads the same in every
            // culture.
            this.toolBarInterfaceType.Text = string.Format("{0} {1}", Properties.Resources.RESStatusBarInterface,
                "<unknown>");

            //Test Data
            this.glContinousTests.Columns[0].Text = Properties.Resources.REScolSensorColText;
            this.glContinousTests.Columns[1].Text = Properties.Resources.RESSupported;
            this.glContinousTests.Columns[2].Text = Properties.Resources.RESComplete;
            // Rows 0 to 2 must already exist in the continuous test list. Only the first subitem,
            // the description, is replaced, so the supported and complete cells keep their current
            // values.
            this.glContinousTests.Items[0].SubItems[0].Text = Properties.Resources.RESTestDataMisfire;
            this.glContinousTests.Items[1].SubItems[0].Text = Properties.Resources.RESTestDataFuelSystem;
            this.glContinousTests.Items[2].SubItems[0].Text = Properties.Resources.RESTestDataComprehensiveComponent;
            
            this.glSupportedTests.Columns[0].Text = Properties.Resources.REScolSensorColText;
            this.glSupportedTests.Columns[1].Text = Properties.Resources.RESSupported;
            this.glSupportedTests.Columns[2].Text = Properties.Resources.RESComplete;
            // Rows 0 to 7 must already exist in the supported test list. As with the continuous
            // tests, only column 0 text changes and any status values already shown stay.
            this.glSupportedTests.Items[0].SubItems[0].Text = Properties.Resources.RESTestDataCatalyst;
            this.glSupportedTests.Items[1].SubItems[0].Text = Properties.Resources.RESTestDataHeatedCatalyst;
            this.glSupportedTests.Items[2].SubItems[0].Text = Properties.Resources.RESTestDataEvaporativeSystem;
            this.glSupportedTests.Items[3].SubItems[0].Text = Properties.Resources.RESTestDataSecondaryAirSystem;
            this.glSupportedTests.Items[4].SubItems[0].Text = Properties.Resources.RESTestDataACSystemRefigerant;
            this.glSupportedTests.Items[5].SubItems[0].Text = Properties.Resources.RESTestDataOxygonSensor;
            this.glSupportedTests.Items[6].SubItems[0].Text = Properties.Resources.RESTestDataOxygonSensorHeater;
            this.glSupportedTests.Items[7].SubItems[0].Text = Properties.Resources.RESTestDataERGSystem;
            this.labelContinousTests.Text = Properties.Resources.RESContinuosTest;
            this.labelSupportedTests.Text = Properties.Resources.RESSupportedTest;
            this.buttonRefreshTestData.Text = Properties.Resources.RESRefresh;


            // WorkAround fuer Set-Index-Bug bei Kultur/Sprach - Umstellung
            int selIndex = comboBoxInterfaces.SelectedIndex;

            // Interfacetyp
            comboBoxInterfaces.Items.Clear();
            // Each entry pairs a localized display string with an Obd2Interface value. The add
            // order fixes the index of each interface from 0 (LORBETOR2055) to 5 (Emulation), and
            // it is the same on every call. Because of that, the index saved before clearing
            // points at the same interface afterward. For example, a saved index of 3 selects
            // mobydic2700 again.
            comboBoxInterfaces.Items.Add(new ComboDataItem(Properties.Resources.RESInterface_OBDDiag_LORBETOR2055, Obd2.Obd2Interface.OBDDiag_LORBETOR2055));
            comboBoxInterfaces.Items.Add(new ComboDataItem(Properties.Resources.RESInterface_OBDDiag_DiamexDX25, Obd2.Obd2Interface.OBDDiag_DiamexDXM));
            comboBoxInterfaces.Items.Add(new ComboDataItem(Properties.Resources.RESInterface_Mobydic2600, Obd2.Obd2Interface.mobydic2600));
            comboBoxInterfaces.Items.Add(new ComboDataItem(Properties.Resources.RESInterface_Mobydic2700, Obd2.Obd2Interface.mobydic2700));
            comboBoxInterfaces.Items.Add(new ComboDataItem(Properties.Resources.RESInterface_KL, Obd2.Obd2Interface.KL));
            comboBoxInterfaces.Items.Add(new ComboDataItem(Properties.Resources.RESInterface_CDC, Obd2.Obd2Interface.Emulation));
            // A saved index of -1 means nothing was selected, and assigning it is skipped, so the
            // combo stays empty. Setting SelectedIndex raises the combo's SelectedIndexChanged
            // event, so any handler for it runs again during a culture change.
            if (selIndex >= 0)
            {
                comboBoxInterfaces.SelectedIndex = selIndex;
            }
        }

    }
}
