/*
 * Pairs a PID number with one of six analysis views in a mutable holder; the PID is public, while
 * the view kind can be read or changed only inside the assembly.
 */
namespace TELDAFEN.CarDiagnosticCenter {
    public class AnalyzerDataItem {
        private int _pid;
        private AnalyzeViewType _viewType;

        public AnalyzerDataItem(int pid, AnalyzeViewType type) {
            this._pid = pid;
            this._viewType = type;
        }

        public int Pid {
            get {
                return this._pid;
            }
            set {
                this._pid = value;
            }
        }

        internal AnalyzeViewType ViewType {
            get {
                return this._viewType;
            }
            set {
                this._viewType = value;
            }
        }

        /// <summary>
        /// Nested in the class, so code elsewhere names it AnalyzerDataItem.AnalyzeViewType.
        /// </summary>
        public enum AnalyzeViewType {
            FileInformation,
            LineChart,
            TableView,
            SpeedGrouped10,
            SpeedGrouped50,
            SpeedUpGraph
        }
    }
}
