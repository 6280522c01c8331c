using System;
using System.ComponentModel;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ZedGraph;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Configuration, update check, homepage, bug report and about.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        private void mnuMainConfigGeneric_Click(object sender, EventArgs e)
        {
        }

        private void CheckForAppUpdateMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void notify_BalloonTipClosed(object sender, EventArgs e)
        {
        }

        private void notifySystray_BalloonTipClicked(object sender, EventArgs e)
        {
        }

        private void JumpToHomePageMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void einenFehlerMeldenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void CheckForAppUpdate(bool showNoUpdateMessage)
        {
        }
    }
}
