using System;
using System.ComponentModel;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ZedGraph;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Test data: the readiness monitors.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        private void ReadTestData()
        {
        }
    }
}
