/*
 * Holds what the command line asked for at startup: whether a file should be opened for analysis,
 * that file's path, and whether to show the splash screen.
 */
namespace TELDAFEN.CarDiagnosticCenter {
    internal class MBCommandLineAction {
        private bool _isShowAnalyzingFile;
        private string _analyzingFile = string.Empty;
        /// <summary>
        /// Defaults to true, so the splash appears unless a switch turns it off.
        /// </summary>
        private bool _showSpalsh = true;

        public bool IsShowAnalyzingFile {
            get {
                return this._isShowAnalyzingFile;
            }
            set {
                this._isShowAnalyzingFile = value;
            }
        }

        public string AnalyzingFile {
            get {
                return this._analyzingFile;
            }
            set {
                this._analyzingFile = value;
            }
        }

        public bool ShowSpalsh {
            get {
                return this._showSpalsh;
            }
            set {
                this._showSpalsh = value;
            }
        }
    }
}
