using System;
using System.ComponentModel;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ZedGraph;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Recordings: opening a .cdd file and the recent-files history.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        private void OpenAnalyzingFile(string fileName)
        {
        }

        private void RemoveOpenFileHistory(string fileName)
        {
        }

        private void SynchronizeOpenFileHistory()
        {
        }

        /// <summary>
        /// Appends one value to the recording (dsDataRecoding): [0] cycle, [1] time, [2] PID,
        /// [3] value. Called by the sensor worker while isDataRecordingMode.
        /// </summary>
        private void AppendRecordingValue(int cycle, int pid, string value)
        {
        }

        /// <summary>
        /// Ends a recording: saves _dataFileRecording with the recorded data to
        /// Settings.DataRecordingFile and tells the user. Called when the sensor worker stops while
        /// isDataRecordingMode.
        /// </summary>
        private void FinishDataRecording()
        {
        }

        /// <summary>
        /// After a speed test: asks MSGSaveSpeedUpFile and saves the run as a speed-up recording
        /// (FileMode = 1, PID 13 speed and PID 12 RPM rows).
        /// </summary>
        private void SaveSpeedUpFile(System.Collections.Generic.List<MBThreadDataExchangeSpeedDataOutput> points)
        {
        }
    }
}
