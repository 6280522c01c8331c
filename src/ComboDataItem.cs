/*
 * Pairs a display name with any data object so the pair can sit in a list control, where ToString
 * supplies the text shown.
 */
namespace TELDAFEN.CarDiagnosticCenter {
    internal class ComboDataItem {
        private object mData;
        private string mItemName = string.Empty;

        public ComboDataItem(string itemName, object data) {
            this.mItemName = itemName;
            this.mData = data;
        }

        public string ItemName {
            get {
                return this.mItemName;
            }
            set {
                this.mItemName = value;
            }
        }

        public object Data {
            get {
                return this.mData;
            }
            set {
                this.mData = value;
            }
        }

        /// <summary>
        /// The constructor overwrites the empty default, so a null name passed in gives null here.
        /// </summary>
        public override string ToString() {
            return this.mItemName;
        }
    }
}
