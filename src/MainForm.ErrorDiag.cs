using System;
using System.ComponentModel;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ZedGraph;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Error diagnosis: stored and pending DTCs, freeze frame, clearing, DTC list, report.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        private void buttonRefreshErrorInfos_Click(object sender, EventArgs e)
        {
        }

        private void anzeigenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void menuItem_ClearAllEmissionRelatedInfos_Click(object sender, EventArgs e)
        {
        }

        private void fehlercodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void printReportErrorInfo_Click(object sender, EventArgs e)
        {
        }

        private void fahrzeugdatenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
