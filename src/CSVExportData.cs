/*
 * Carries a file name and an integer mode as one mutable value; nothing here checks the name or
 * limits the mode to any range.
 */
namespace TELDAFEN.CarDiagnosticCenter {
    internal class CSVExportData {
        private string _FileName;
        private int _Mode;

        public CSVExportData(string fileName, int mode) {
            this._FileName = fileName;
            this._Mode = mode;
        }

        public string FileName {
            get {
                return this._FileName;
            }
            set {
                this._FileName = value;
            }
        }

        public int Mode {
            get {
                return this._Mode;
            }
            set {
                this._Mode = value;
            }
        }
    }
}
