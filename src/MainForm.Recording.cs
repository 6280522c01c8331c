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
    }
}
