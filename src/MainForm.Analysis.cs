/*
 * Turns a loaded recording into on-screen analyses, exports it to CSV, and handles the history
 * menu, vehicle-info and graph-scale menu items. Every analysis reads the first table of
 * _dataFileView. Its column 0 is the one the export writes under the cycle header, column 1 is a
 * DateTime, column 2 is an int PID and column 3 is the value. The chooser popup stores its pick in
 * _analyzerDataView, and the CSV export later reads that field's Pid. The export's worker thread
 * reads _dataFileView and _analyzerDataView while the UI thread is still running. Each view fills
 * one page of tabCtrlAnalyzing and then selects it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Microsoft.Win32;
using TELDAFEN.CarDiagnosticCenter.UI.Formulare;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Properties;
using ZedGraph;
using TELDAFEN.CarDiagnosticCenter.FlatTabControl;


namespace TELDAFEN.CarDiagnosticCenter {
    public partial class MainForm : KryptonForm {

        #region Private Methods

        private void buttonChooseAnalyzingMode_Click(object sender, EventArgs e) {
            // The analyzer supplies the popup's list of used sensors, and the speed pie charts
            // below also use it to count samples per speed range.
            MBRecordingDataFileAnalyzer analyzer = new MBRecordingDataFileAnalyzer(ref _dataFileView);

            ChooseAnalyzingModePopup popup = new ChooseAnalyzingModePopup(analyzer.ListAllUsedSensor(), _analyzerDataView, _dataFileView);
            // The button's client rectangle is converted to screen coordinates so the popup opens
            // directly under the button.
            Rectangle btnRect = buttonChooseAnalyzingMode.RectangleToScreen(buttonChooseAnalyzingMode.ClientRectangle);
            popup.Location = new Point(btnRect.X, btnRect.Y + buttonChooseAnalyzingMode.Size.Height);
            // WinForms honours the Location set above only when StartPosition is Manual; without
            // this the form would be positioned by its default rule.
            popup.StartPosition = FormStartPosition.Manual;
            DialogResult result = popup.ShowDialog();
            // Disposed here, as in mnuModifyLORBETORInterface_Click.
            popup.Dispose();
            if (result == DialogResult.OK) {
                // Stored so that later actions, such as the CSV export, know which PID is being
                // viewed.
                _analyzerDataView = popup.SelectedAnalyzerDataItem;
                switch (popup.SelectedAnalyzerDataItem.ViewType) { 
                    case AnalyzerDataItem.AnalyzeViewType.FileInformation:
                        tabCtrlAnalyzing.SelectedTab = tabCtrlAnalyzing.TabPages[0];
                        return;
                    case AnalyzerDataItem.AnalyzeViewType.TableView:
                        bindingSourceAnalyzerTable.DataSource = _dataFileView.Data.Tables[0];
                        bindingSourceAnalyzerTable.Position = 0;
                        // The filter keeps only rows of the selected PID, and Position was reset
                        // first so the grid starts at the first of those rows.
                        bindingSourceAnalyzerTable.Filter = "PID =  '"+popup.SelectedAnalyzerDataItem.Pid+"'";
                        dataGridViewAnalyzerTable.DataSource = bindingSourceAnalyzerTable;
                        // The time column shows the culture's short date and long time, followed
                        // by the time separator and three millisecond digits.
                        dataGridViewAnalyzerTable.Columns[1].DefaultCellStyle.Format = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern + CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator + "fff";
                        dataGridViewAnalyzerTable.Columns[0].Width = 60;
                        dataGridViewAnalyzerTable.Columns[1].Width = 190;
                        dataGridViewAnalyzerTable.Columns[2].Width = 60;
                        // The last column fills the remaining width. With four columns the loop
                        // sums 60 + 190 + 60 = 310, so an 800-pixel grid gets a last column of 800
                        // - 310 - 10 = 480.
                        int width = 0;
                        for (int i = 0; i <= _dataFileView.Data.Tables[0].Columns.Count - 2; i++) {
                            width += dataGridViewAnalyzerTable.Columns[i].Width;
                        }

                        dataGridViewAnalyzerTable.Columns[_dataFileView.Data.Tables[0].Columns.Count - 1].Width = dataGridViewAnalyzerTable.Size.Width - width - 10;
                        
                        tabCtrlAnalyzing.SelectedTab = tabCtrlAnalyzing.TabPages[1];
                        return;
                    case AnalyzerDataItem.AnalyzeViewType.LineChart:
                        bindingSourceAnalyzerTable.DataSource = _dataFileView.Data.Tables[0];
                        bindingSourceAnalyzerTable.Position = 0;
                        // The binding source filter only affects the table view; the chart below
                        // reads the table rows directly.
                        bindingSourceAnalyzerTable.Filter = "PID =  '" + popup.SelectedAnalyzerDataItem.Pid + "'";

                        GraphPane linePane = zedGraphAnalyzeLine.GraphPane;
                        linePane.Title.Text = GetSensorTextFromPID(popup.SelectedAnalyzerDataItem.Pid);
                        linePane.CurveList.Clear();

                        // Y-Achse
                        linePane.YAxis.Color = System.Drawing.Color.Red;
                        // The Y axis always starts at 0, while its maximum stays automatic.
                        linePane.YAxis.Scale.MinAuto = false;
                        linePane.YAxis.Scale.Min = 0;
                        linePane.YAxis.Title.Text = Resources.RESAnalyzeLineChartYAxis;

                        // This is the only curve on the pane, so the loop below can address it as
                        // CurveList[0].
                        zedGraphAnalyzeLine.GraphPane.AddCurve(string.Empty,
                            new PointPairList(),
                            System.Drawing.Color.Red,
                            Properties.Settings.Default.DiagrammShowSymbol ? SymbolType.Diamond : SymbolType.Default)
                            .Line.Width = Properties.Settings.Default.DiagrammLineWidth;

                        linePane.XAxis.MajorGrid.IsVisible = true;
                        linePane.YAxis.MajorGrid.IsVisible = true;
                        linePane.XAxis.Title.Text = Resources.RESAnalyzeLineChartXAxis;

                        foreach (DataRow row in _dataFileView.Data.Tables[0].Rows) {
                            // Column 2 must hold a boxed int, otherwise this cast throws.
                            if ((int)row[2] == popup.SelectedAnalyzerDataItem.Pid) {
                                double timestamp = 0;
                                double value = 0;

                                // A failed parse leaves 0, so an unparsable cell is plotted at 0
                                // rather than skipped. The X value comes from column 0, not from
                                // the DateTime column.
                                double.TryParse(row[0].ToString(), out timestamp);
                                double.TryParse(row[3].ToString(), out value);

                                zedGraphAnalyzeLine.GraphPane.CurveList[0].AddPoint(timestamp, value);
                            }
                        }


                        tabCtrlAnalyzing.SelectedTab = tabCtrlAnalyzing.TabPages[2];
                        // The tab is selected first. RestoreScale then discards any zoom left from
                        // an earlier view, and AxisChange recomputes the automatic ranges for the
                        // new points.
                        zedGraphAnalyzeLine.RestoreScale(linePane);
                        zedGraphAnalyzeLine.AxisChange();
                        zedGraphAnalyzeLine.Invalidate();

                        break;
                    case AnalyzerDataItem.AnalyzeViewType.SpeedGrouped10:
                    case AnalyzerDataItem.AnalyzeViewType.SpeedGrouped50:
                        GraphPane anPane = zedGraphAnalyzePie.GraphPane;

                        anPane.CurveList.Clear();
                        // Set the Titles
                        if (popup.SelectedAnalyzerDataItem.ViewType == AnalyzerDataItem.AnalyzeViewType.SpeedGrouped10) {
                            anPane.Title.Text = Resources.RESAnalyzeChartTitleSpeedGrouped10;
                        } else if (popup.SelectedAnalyzerDataItem.ViewType == AnalyzerDataItem.AnalyzeViewType.SpeedGrouped50) {
                            anPane.Title.Text = Resources.RESAnalyzeChartTitleSpeedGrouped50;
                        }   
                     
                        anPane.Title.FontSpec.IsItalic = true;
                        anPane.Title.FontSpec.Size = 18;
                        anPane.Chart.Fill.Type = FillType.None;
                        anPane.Legend.Position = LegendPos.Float;
                        anPane.Legend.Location = new Location(0.95f, 0.15f, CoordType.PaneFraction, AlignH.Right, AlignV.Top);
                        anPane.Legend.FontSpec.Size = 10;
                        anPane.Legend.IsHStack = false;

                        if (popup.SelectedAnalyzerDataItem.ViewType == AnalyzerDataItem.AnalyzeViewType.SpeedGrouped10) {
                            int counter = 0;
                            // Together with the i++ at the end of the body, i advances by 10: 1,
                            // 11, …, 251. That gives 26 buckets, 0-10, 11-20, … 251-260, with the
                            // first bucket's lower bound pulled down to 0.
                            for (int i = 1; i <= 260; i = i + 9) {

                                // Samples of sensor 13 are counted between the bucket's bounds. A
                                // bucket with no samples adds no slice.
                                int value = analyzer.GetSensorRangeCount(13, (counter == 0) ? (i - 1) : i, i + 9);
                                if (value > 0) {                                    
                                    // The colour is picked by bucket index, not slice index, so a
                                    // bucket keeps its colour even when earlier buckets are
                                    // skipped. Every third bucket (0, 3, 6, …) is pulled out by
                                    // 0.2.
                                    anPane.AddPieSlice(value, MBRecordingDataFileAnalyzer.GetColorFromIndex(counter), System.Drawing.Color.White, 45.0f, counter%3 == 0 ? 0.2f : 0.0f, string.Format("{0}-{1} kmh", ((counter == 0) ? (i - 1) : i), (i + 9)));
                                }
                                i++;                            
                                counter += 1;
                            }
                        } else if (popup.SelectedAnalyzerDataItem.ViewType == AnalyzerDataItem.AnalyzeViewType.SpeedGrouped50) {
                            int counter = 0;
                            // With the i++ below, i steps by 50: 1, 51, 101, 151, 201, 251. That
                            // gives six buckets 0-50, 51-100, … 251-300, so the last label reaches
                            // past the loop limit of 260.
                            for (int i = 1; i <= 260; i = i + 49) {

                                int value = analyzer.GetSensorRangeCount(13, (counter == 0) ? (i - 1) : i, i + 49);
                                if (value > 0) {
                                    anPane.AddPieSlice(value, MBRecordingDataFileAnalyzer.GetColorFromIndex(counter), System.Drawing.Color.White, 45.0f, counter % 3 == 0 ? 0.2f : 0.0f, string.Format("{0}-{1} kmh", ((counter == 0) ? (i - 1) : i), (i + 49)));
                                }
                                i++;
                                counter += 1;
                            }
                        }

                        CurveList curveList = anPane.CurveList;

                        double total = 0;
                        for (int i = 0; i < curveList.Count; i++) {
                            PieItem pi = (PieItem)curveList[i];
                            total += pi.Value;
                        }

                        // The pie is shown on the fourth tab, then its axes are recomputed and the
                        // control is redrawn.
                        tabCtrlAnalyzing.SelectedTab = tabCtrlAnalyzing.TabPages[3];
                        
                        zedGraphAnalyzePie.AxisChange();
                        zedGraphAnalyzePie.Invalidate();

                        break;
                    case AnalyzerDataItem.AnalyzeViewType.SpeedUpGraph:

                        GraphPane speedPane = zedGraphSpeedAnalyzing.GraphPane;

                        speedPane.CurveList.Clear();

                        // A second Y axis is left over from an earlier run of this view; it is
                        // removed so that axes do not pile up and the axis added below again
                        // becomes index 1.
                        if (speedPane.YAxisList.Count == 2) speedPane.YAxisList.RemoveAt(1);

                        speedPane.Title.Text = Resources.RESSpeedGraphTitle;
                        speedPane.XAxis.Title.Text = Resources.RESSpeedGraphXAxis;
                        speedPane.YAxis.Title.Text = Resources.RESSpeedGraphSpeedTitle;

                        // Y-Achse
                        speedPane.YAxis.Color = System.Drawing.Color.Red;

                        speedPane.AddCurve(Resources.RESSpeedGraphSpeedTitle,
                            new PointPairList(),
                            System.Drawing.Color.Red,
                            Properties.Settings.Default.DiagrammShowSymbol ? SymbolType.Diamond : SymbolType.Default)
                            .Line.Width = Properties.Settings.Default.DiagrammLineWidth;

                        // The RPM curve is index 1 in CurveList and is plotted against the second
                        // Y axis created just below.
                        LineItem rpmCurv = speedPane.AddCurve(Resources.RESSpeedGraphRPMTitle,
                        new PointPairList(),
                        System.Drawing.Color.Blue,
                        Properties.Settings.Default.DiagrammShowSymbol ? SymbolType.Star : SymbolType.Default);
                        rpmCurv.Line.Width = Properties.Settings.Default.DiagrammLineWidth;
                        rpmCurv.YAxisIndex = 1;

                        // Add a second axis (Set in separate scope.)
                        {
                            // Because the list was reduced to one axis above, this new axis lands
                            // at index 1, which matches rpmCurv.YAxisIndex.
                            YAxis rpmAxis = new YAxis(Resources.RESSpeedGraphRPMTitle);
                            speedPane.YAxisList.Add(rpmAxis);

                            rpmAxis.Color = System.Drawing.Color.Blue;
                        }
                        
                        // Grid
                        speedPane.XAxis.MajorGrid.IsVisible = true;
                        speedPane.YAxis.MajorGrid.IsVisible = true;


                        {
                            bool firstItem = true;

                            // This placeholder is always replaced by the first matching row before
                            // it is used.
                            DateTime startRowTime = DateTime.Now;
                            foreach (DataRow row in _dataFileView.Data.Tables[0].Rows) {
                                if ((int)row[2] == 13) {
                                    if (firstItem) {
                                        // The origin is the first matching row, so x is seconds
                                        // since the first sample.
                                        startRowTime = (DateTime)row[1];
                                    }

                                    double timestamp = 0;
                                    double value = 0;

                                    // X is seconds since the first PID 13 row. A row at
                                    // 12:00:02.500 after a first row at 12:00:00.000 gives 2500 /
                                    // 1000 = 2.5. Rows are taken in table order, so out-of-order
                                    // rows would yield negative X.
                                    timestamp = ((DateTime)row[1] - startRowTime).TotalMilliseconds / 1000;

                                    double.TryParse(row[3].ToString(), out value);

                                    speedPane.CurveList[0].AddPoint(timestamp, value);

                                    firstItem = false;
                                }
                            }

                            // Reset so the PID 12 (RPM) curve gets its own origin, its first
                            // matching row. The two curves can therefore start from different
                            // instants.
                            firstItem = true;
                            startRowTime = DateTime.Now;
                            foreach (DataRow row in _dataFileView.Data.Tables[0].Rows) {
                                if ((int)row[2] == 12) {
                                    if (firstItem) {
                                        startRowTime = (DateTime)row[1];
                                    }

                                    double timestamp = 0;
                                    double value = 0;

                                    timestamp = ((DateTime)row[1] - startRowTime).TotalMilliseconds / 1000;

                                    double.TryParse(row[3].ToString(), out value);

                                    speedPane.CurveList[1].AddPoint(timestamp, value);
                                    firstItem = false;
                                }
                            }

                            tabCtrlAnalyzing.SelectedTab = tabCtrlAnalyzing.TabPages[4];

                            // The tab is shown first, then the configured scale is applied to this
                            // graph, as the scale menu item also does.
                            SetGraphScaleFromConfig(zedGraphSpeedAnalyzing);
                        }

                        break;
                    default:
                        break;
                }
            }
        }

        private void toolStripExcelExport_Click(object sender, EventArgs e) {
            // Answering Yes exports every PID (mode 1). Answering No exports only the currently
            // viewed PID (mode 0). Cancel stops here.
            var result = MessageBox.Show(string.Format(Resources.MSGCSVExportMode, GetSensorTextFromPID(_analyzerDataView.Pid)), Resources.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (result == DialogResult.Cancel) return;

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "CSV (*.csv)|*.csv";

            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            BackgroundWorker bgWorkerCSVExport = new BackgroundWorker();
            bgWorkerCSVExport.DoWork += bgWorkerCSVExport_DoWork;
            bgWorkerCSVExport.RunWorkerCompleted += bgWorkerCSVExport_RunWorkerCompleted;

            // The button stays disabled while the worker runs and is re-enabled in the completed
            // handler, so two exports cannot overlap.
            toolStripExcelExport.Enabled = false;

            // The file name and mode travel to DoWork as the worker argument, because DoWork runs
            // off the UI thread and must not touch the dialogs.
            bgWorkerCSVExport.RunWorkerAsync(new CSVExportData(saveFileDialog.FileName, result == System.Windows.Forms.DialogResult.Yes ? 1 : 0));
        }

        /// <summary>
        /// This runs even if DoWork returned early or threw an exception. The success message is
        /// shown only when the file was written.
        /// </summary>
        void bgWorkerCSVExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            toolStripExcelExport.Enabled = true;
            if (e.Error != null) {
                MessageBox.Show(e.Error.Message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (e.Cancelled) return;
            MessageBox.Show(Resources.MSGExportSuccessfull, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        void bgWorkerCSVExport_DoWork(object sender, DoWorkEventArgs e) {
            // Setting Cancel makes the completed handler return silently, without an error or a
            // success message.
            if (_dataFileView == null || e.Argument == null) { e.Cancel = true; return; }

            CSVExportData exportArgument = e.Argument as CSVExportData;

            // FileMode.Create overwrites an existing file at the chosen path.
            using (FileStream stream = new FileStream(exportArgument.FileName, FileMode.Create)) {
                using (StreamWriter sw = new StreamWriter(stream)) {
                    var dv = new DataView(_dataFileView.Data.Tables[0]);

                    if (exportArgument.Mode == 0) {
                        // Mode 0 limits the export to the PID stored by the analysis chooser.
                        dv.RowFilter = "PID= '" + _analyzerDataView.Pid.ToString() + "'";
                    }

                    // Rows are grouped by PID and ordered by time within each PID, whatever their
                    // order in the table.
                    dv.Sort = "PID, Time";

                    char trenner = ';';

                    sw.WriteLine(
                                  Resources.RESHeaderCSVCycle + trenner.ToString() +
                                  Resources.RESHeaderCSVPID + trenner.ToString() +
                                  Resources.RESHeaderCSVTime + trenner.ToString() +
                                  Resources.RESHeaderCSVValue
                               );

                    foreach (DataRowView row in dv) {
                        // Columns are written in header order: column 0, PID (column 2), time
                        // (column 1), value (column 3). A line looks like 5;13;<time>;42, with
                        // values formatted by ToString.
                        sw.WriteLine(row[0].ToString() + trenner.ToString() + row[2].ToString() + trenner.ToString() + row[1].ToString() + trenner.ToString() + row[3].ToString());
                    }
                }
            }
        }

        private void skalierungToolStripMenuItem_Click(object sender, EventArgs e) {
            GraphScaleDialog dialog = new GraphScaleDialog();
            if (dialog.ShowDialog() == DialogResult.OK) {

                // After OK the scale is reapplied to both speed graphs, the live one and the
                // analysis one, so they match the dialog's result.
                SetGraphScaleFromConfig(zedGraphSpeed);
                SetGraphScaleFromConfig(zedGraphSpeedAnalyzing);
            }
            // Disposed here, as in mnuModifyLORBETORInterface_Click.
            dialog.Dispose();
        }
        #endregion

        #region Events
        private void historyItem_Click(object sender, EventArgs e) {
            if (!(sender is ToolStripItem)) {
                throw new ArgumentNullException();
            }

            // The clicked item's Tag is read as the file path. A null Tag would throw here.
            string filename = (sender as ToolStripItem).Tag.ToString();

            if (!File.Exists(filename)) {

                // wenn Datei nicht vorhanden -> auffordern #FRAGEN#  ob nach Historie löschen soll
                if (MessageBox.Show(Resources.MSGCDDFileNotFoundQuestDelete, Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                    // The entry is removed first, then the menu is synchronised so it no longer
                    // offers the missing file.
                    RemoveOpenFileHistory(filename);
                    SynchronizeOpenFileHistory();
                }
            } else {
                OpenAnalyzingFile(filename);
            }
        }

        private void mnuReadCarInformation_Click(object sender, EventArgs e) {
            VehicleSpecificInformation specInformation = null;

            if (isConnected) {
                // With a connection, the information is read from the vehicle for mEcuTarget.
                // Otherwise an empty object is passed, so the dialog still opens.
                specInformation = _obd2Interface.GenericMode.GetVehicleSpecificInformation(mEcuTarget);
            } else {
                specInformation = new VehicleSpecificInformation();
            }

            VehicleInfoDialog vehicleInfoDialog = new VehicleInfoDialog(specInformation);
            vehicleInfoDialog.ShowDialog();
            // Disposed here, as in mnuModifyLORBETORInterface_Click.
            vehicleInfoDialog.Dispose();
        }

        private void buttonRefreshTestData_Click(object sender, EventArgs e) {
            ReadTestData();
        }
        #endregion

        #region Clean Up
        // Clean up any resources being used.
        protected override void Dispose(bool disposing) {
            // Designer components are released only on an explicit Dispose, not on the finalizer
            // path, and the base class is disposed in both cases.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
