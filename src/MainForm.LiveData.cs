using System;
using System.ComponentModel;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ZedGraph;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Live data: sensor table, sensor diagram, cockpit, speed test and the diagram tools.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        private void buttonSensorReadData_Click(object sender, EventArgs e)
        {
        }

        private void buttonSensorStopData_Click(object sender, EventArgs e)
        {
        }

        private void chkHideUnSupPids_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void bgWorkerSensorData_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void bgWorkerSensorData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void bgWorkerSensorData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void buttonSensorGraphReadData_Click(object sender, EventArgs e)
        {
        }

        private void buttonSensorGraphStopData_Click(object sender, EventArgs e)
        {
        }

        private void bgWorkerSensorGraphData_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void bgWorkerSensorGraphData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void bgWorkerSensorGraphData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private string zedGraphSensorData_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            return string.Empty;
        }

        private void FillSensorGraphComboWithData()
        {
        }

        private void buttonSensorGaugeStart_Click(object sender, EventArgs e)
        {
        }

        private void buttonSensorGaugeStop_Click(object sender, EventArgs e)
        {
        }

        private void bgWorkerSensorGaugeData_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void bgWorkerSensorGaugeData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void bgWorkerSensorGaugeData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void buttonSpeedStart_Click(object sender, EventArgs e)
        {
        }

        private void buttonSpeedStop_Click(object sender, EventArgs e)
        {
        }

        private void bgWorkerSpeedData_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void bgWorkerSpeedData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void bgWorkerSpeedData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private string zedGraphSpeed_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            return string.Empty;
        }

        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButtonZoomDefault_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButtonPrintDiagramm_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButtonSaveDiagramm_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButtonCopyToClipboard_Click(object sender, EventArgs e)
        {
        }

        private void toolBarMoveDiagramm_Click(object sender, EventArgs e)
        {
        }

        private void toolBarResizeDiagramm_Click(object sender, EventArgs e)
        {
        }

        private void SetGraphScaleFromConfig(ZedGraphControl graph)
        {
        }
    }
}
