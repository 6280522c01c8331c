using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

using ComponentFactory.Krypton.Toolkit;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Recordings: opening a .cdd file and the recent-files history.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        /// <summary>
        /// Number of files the recent-files history keeps.
        /// </summary>
        private const int OpenFileHistoryLength = 10;

        /// <summary>
        /// Reads a recording (.cdd) into _dataFileView, shows its information on the analysis
        /// page and adds it to the recent-files history. A file that is not a recording shows
        /// MSGInvalidCDDFile and leaves the loaded one as it was.
        /// </summary>
        private void OpenAnalyzingFile(string fileName)
        {
            Program.mbDeb.WriteLog("@_OpenAnalyzingFile()", MBTraceLogger.MBTraceTypes.GeneralProgram);

            MBRecordingDataFile dataFile;
            DateTime minTime, maxTime;
            int count;
            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    dataFile = (MBRecordingDataFile)new BinaryFormatter().Deserialize(stream);
                }
                // The figures are read here, so a file without the recording table counts as
                // invalid too.
                MBRecordingDataFileAnalyzer analyzer = new MBRecordingDataFileAnalyzer(ref dataFile);
                minTime = analyzer.GetMinDateTime();
                maxTime = analyzer.GetMaxDateTime();
                count = analyzer.GetSenorCount();
            }
            catch (Exception ex)
            {
                Program.mbDeb.WriteLog(ex.ToString(), MBTraceLogger.MBTraceTypes.MBExceptions);
                MessageBox.Show(Resources.MSGInvalidCDDFile, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            _dataFileView = dataFile;
            _analyzerDataView = new AnalyzerDataItem(0, AnalyzerDataItem.AnalyzeViewType.FileInformation);

            labelAnalyzingTitle.Text = dataFile.Title;
            labelAnalyzingDescription.Text = dataFile.Description;
            pictureAnalyzingPic.Image = dataFile.Image;
            labelAnalyzingCreated.Text = minTime.ToShortDateString();
            labelAnalyzingNumerRec.Text = count.ToString();
            labelAnalyzingTimeRange.Text = string.Format("{0} - {1}", minTime.ToLongTimeString(), maxTime.ToLongTimeString());

            labelAnalyzeNoFileChosen.Visible = false;
            foreach (Control control in new Control[] { labelAnalyzingTitle, labelAnalyzingDescription, labelAnalyzingCreatedDesc,
                labelAnalyzingCreated, labelAnalyzingNumerRecDesc, labelAnalyzingNumerRec, labelAnalyzingTimeRangeDesc, labelAnalyzingTimeRange })
            {
                control.Visible = true;
            }
            pictureAnalyzingPic.Visible = dataFile.Image != null;

            labelLoadedDataFile.Text = fileName;
            buttonChooseAnalyzingMode.Enabled = true;
            tabCtrlAnalyzing.SelectedTab = tabCtrlAnalyzing.TabPages[0];

            // The file moves to the top of the history.
            if (Settings.Default.OpenFileHistory == null)
            {
                Settings.Default.OpenFileHistory = new StringCollection();
            }
            RemoveOpenFileHistory(fileName);
            Settings.Default.OpenFileHistory.Insert(0, fileName);
            while (Settings.Default.OpenFileHistory.Count > OpenFileHistoryLength)
            {
                Settings.Default.OpenFileHistory.RemoveAt(OpenFileHistoryLength);
            }
            SynchronizeOpenFileHistory();

            mnuViewAnalyse_Click(this, EventArgs.Empty);
        }

        private void RemoveOpenFileHistory(string fileName)
        {
            if (Settings.Default.OpenFileHistory != null)
            {
                Settings.Default.OpenFileHistory.Remove(fileName);
            }
        }

        /// <summary>
        /// Rebuilds the File menu's history from the OpenFileHistory setting; every item carries
        /// its file name in Tag for historyItem_Click.
        /// </summary>
        private void SynchronizeOpenFileHistory()
        {
            mnuFile_OpenAnalysingFileHistory.DropDownItems.Clear();
            if (Settings.Default.OpenFileHistory != null)
            {
                foreach (string fileName in Settings.Default.OpenFileHistory)
                {
                    ToolStripItem item = mnuFile_OpenAnalysingFileHistory.DropDownItems.Add(fileName);
                    item.Tag = fileName;
                    item.Click += new EventHandler(historyItem_Click);
                }
            }
            mnuFile_OpenAnalysingFileHistory.Enabled = mnuFile_OpenAnalysingFileHistory.DropDownItems.Count > 0;
        }

        /// <summary>
        /// Appends one value to the recording (dsDataRecoding): [0] cycle, [1] time, [2] PID,
        /// [3] value. Called by the sensor worker while isDataRecordingMode.
        /// </summary>
        private void AppendRecordingValue(int cycle, int pid, string value)
        {
            if (dsDataRecoding == null)
            {
                dsDataRecoding = CreateRecordingDataSet();
            }
            dsDataRecoding.Tables[0].Rows.Add(cycle, DateTime.Now, pid, value);
        }

        /// <summary>
        /// Ends a recording: saves _dataFileRecording with the recorded data to
        /// Settings.DataRecordingFile and tells the user. Called when the sensor worker stops while
        /// isDataRecordingMode.
        /// </summary>
        private void FinishDataRecording()
        {
            isDataRecordingMode = false;
            toolBarDataRecording.Visible = false;

            _dataFileRecording.Data = dsDataRecoding;
            _dataFileRecording.FileMode = 0;
            bool saved = dsDataRecoding != null && SaveRecordingFile(_dataFileRecording, Settings.Default.DataRecordingFile);

            // The next recording starts with no data, picture or file mode of this one.
            dsDataRecoding = null;
            _dataFileRecording = new MBRecordingDataFile();

            AskToOpenRecording(saved, Settings.Default.DataRecordingFile);
        }

        /// <summary>
        /// After a speed test: asks MSGSaveSpeedUpFile and saves the run as a speed-up recording
        /// (FileMode = 1, PID 13 speed and PID 12 RPM rows).
        /// </summary>
        private void SaveSpeedUpFile(System.Collections.Generic.List<MBThreadDataExchangeSpeedDataOutput> points)
        {
            // The run has just ended, so its start lies the last point's time before now.
            DateTime start = DateTime.Now - (points.Count > 0 ? points[points.Count - 1].UsedTime : TimeSpan.Zero);

            if (MessageBox.Show(Resources.MSGSaveSpeedUpFile, Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Car Diagnostic DataFile (*.cdd)|*.cdd";
            dialog.OverwritePrompt = true;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            MBRecordingDataFile dataFile = new MBRecordingDataFile();
            dataFile.Title = string.Format("{0} {1}", Resources.RESSpeedGraphTitle, start.ToString());
            dataFile.FileMode = 1;
            dataFile.Data = CreateRecordingDataSet();
            for (int i = 0; i < points.Count; i++)
            {
                DateTime time = start + points[i].UsedTime;
                dataFile.Data.Tables[0].Rows.Add(i + 1, time, 13, points[i].Speed.ToString());
                dataFile.Data.Tables[0].Rows.Add(i + 1, time, 12, points[i].RPM.ToString());
            }

            AskToOpenRecording(SaveRecordingFile(dataFile, dialog.FileName), dialog.FileName);
        }

        /// <summary>
        /// The recording table: [0] cycle, [1] "Time", [2] "PID", [3] value as text.
        /// </summary>
        private static DataSet CreateRecordingDataSet()
        {
            DataSet dataSet = new DataSet();
            DataTable table = dataSet.Tables.Add();
            table.Columns.Add("Cycle", typeof(int));
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("PID", typeof(int));
            table.Columns.Add("Value", typeof(string));
            return dataSet;
        }

        /// <summary>
        /// Writes a recording as one serialized object graph; false when it could not be written.
        /// </summary>
        private static bool SaveRecordingFile(MBRecordingDataFile dataFile, string fileName)
        {
            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Create))
                {
                    new BinaryFormatter().Serialize(stream, dataFile);
                }
                return true;
            }
            catch (Exception ex)
            {
                Program.mbDeb.WriteLog(ex.ToString(), MBTraceLogger.MBTraceTypes.MBExceptions);
                return false;
            }
        }

        /// <summary>
        /// MSGDataRecordingFinished offers to open the saved file; MSGDataRecordingFailed tells
        /// that nothing was saved.
        /// </summary>
        private void AskToOpenRecording(bool saved, string fileName)
        {
            if (!saved)
            {
                MessageBox.Show(Resources.MSGDataRecordingFailed, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (MessageBox.Show(Resources.MSGDataRecordingFinished, Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                OpenAnalyzingFile(fileName);
            }
        }
    }
}
