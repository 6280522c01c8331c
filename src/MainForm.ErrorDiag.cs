/*
 * Runs the error diagnosis page of the main window. It reads the freeze frame and the stored and
 * pending DTCs of the selected ECU, and clears them on request. It also exports what the page
 * shows to a PDF report. The report and clear controls are enabled only by a first read. The
 * report is built from the texts in the page's lists and labels, not from a new adapter query, so
 * it holds what was last read. Clearing reuses the read handler to refresh the page afterwards.
 */
using System;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using GlacialComponents.Controls;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.Report.PdfFile;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.UI.Formulare;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Error diagnosis: stored and pending DTCs, freeze frame, clearing, DTC list, report.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        /// <summary>
        /// Reads the freeze frame, the stored and the pending DTCs of the selected ECU into the
        /// error diagnosis page; then the report and the clearing can be used.
        /// </summary>
        private void buttonRefreshErrorInfos_Click(object sender, EventArgs e)
        {
            Program.mbDeb.WriteLog("@_buttonRefreshErrorInfos_Click()", MBTraceLogger.MBTraceTypes.GeneralProgram);

            // The three reads run one after another on the UI thread, each filling its own part of
            // the page.
            ReadFreezeFrameData();
            ReadEmissionRelatedErrorInfo();
            ReadPendingEmissionRelatedErrorInfo();

            // Enabled only after a read, so before the first read neither the report nor the
            // clearing can be started.
            buttonPrintReportErrorInfo.Enabled = true;
            berichtToolStripMenuItem.Enabled = true;
            buttonClearAllEmissionRelatedInfo.Enabled = true;
            alleFehlerLoeschenToolStripMenuItem.Enabled = true;
        }

        private void anzeigenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mbNavButton_Click(mbNavButtonErrorDiag, e);
        }

        /// <summary>
        /// Clears all emission related information of the car (mode 04) after asking, tells
        /// whether it worked and reads the error information and the MIL again.
        /// </summary>
        private void menuItem_ClearAllEmissionRelatedInfos_Click(object sender, EventArgs e)
        {
            Program.mbDeb.WriteLog("@_menuItem_ClearAllEmissionRelatedInfos_Click()", MBTraceLogger.MBTraceTypes.GeneralProgram);
            if (MessageBox.Show(Resources.MSGDeleteAllErrorInfo, Resources.AppName, MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                // A failure is logged and shown, but does not stop the refresh below.
                _obd2Interface.GenericMode.ClearAllEmissionRelatedInfo();
                MessageBox.Show(Resources.MSGClearErrInfoSuccess, Resources.AppName, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Program.mbDeb.WriteLog(ex.ToString(), MBTraceLogger.MBTraceTypes.GeneralProgram);
                MessageBox.Show(Resources.MSGClearErrInfoFailed, Resources.AppName, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }

            // The page and the MIL are read again whether or not clearing worked, so they show the
            // car's state after the attempt.
            buttonRefreshErrorInfos_Click(sender, e);
            ShowMilStatus(_obd2Interface.GenericMode.GetMilStatusDtcCount(mEcuTarget));
        }

        private void fehlercodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (DtcListDialog dialog = new DtcListDialog(dtDTCTable))
            {
                dialog.ShowDialog(this);
            }
        }

        private void printReportErrorInfo_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            // Only PDF files can be chosen, and an existing file is replaced only after the user
            // confirms.
            dialog.Filter = "PDF (*.pdf)|*.pdf";
            dialog.OverwritePrompt = true;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                WriteErrorReport(dialog.FileName);
            }
        }

        /// <summary>
        /// Writes the error report of the shown DTCs and freeze frame to the file; a failure is
        /// told in a message box.
        /// </summary>
        private void WriteErrorReport(string fileName)
        {
            ErrorReportPdf report = new ErrorReportPdf();
            foreach (GLItem item in glListStoredError.Items)
            {
                // From each error row, only sub items 1 and 2 go into the report. Each freeze
                // frame row below is taken with all four sub items.
                report.StoredErrors.Add(new[] { item.SubItems[1].Text, item.SubItems[2].Text });
            }
            foreach (GLItem item in glListPendingError.Items)
            {
                report.PendingErrors.Add(new[] { item.SubItems[1].Text, item.SubItems[2].Text });
            }
            // Trim drops the joining blank when either the code label or the description label is
            // empty.
            report.FreezeFrameDtc = (lblFreezeFrameDTC.Text + " " + lblFreezeFrameDTCDesc.Text).Trim();
            foreach (GLItem item in glListFreezeFrame.Items)
            {
                report.FreezeFrame.Add(new[] { item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text });
            }

            try
            {
                // Only saving is guarded; building the report reads UI text and makes no adapter
                // call.
                report.Save(fileName);
            }
            catch (Exception ex)
            {
                Program.mbDeb.WriteLog(ex.ToString(), MBTraceLogger.MBTraceTypes.GeneralProgram);
                MessageBox.Show(ex.Message, Resources.MENUAction_ErrDiag_Report, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void fahrzeugdatenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (CarSettingsDialog dialog = new CarSettingsDialog())
            {
                dialog.ShowDialog(this);
            }
        }
    }
}
