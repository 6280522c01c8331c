using System;
using System.ComponentModel;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ZedGraph;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Connection to the adapter: connect, disconnect, ECU choice, vehicle monitor.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        private void buttonConStart_Click(object sender, EventArgs e)
        {
        }

        private void buttonConStop_Click(object sender, EventArgs e)
        {
        }

        private void buttonSelectEcu_Click(object sender, EventArgs e)
        {
        }

        private void toolStripComboECU_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void timerKFZAvailable_Tick(object sender, EventArgs e)
        {
        }

        private void mnuModifyServiceInterval_Click(object sender, EventArgs e)
        {
        }

        private void ChangeTimersState(bool enabled)
        {
        }

        private void CloseConnection()
        {
        }
    }
}
