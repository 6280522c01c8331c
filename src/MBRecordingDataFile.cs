/*
 * Holds one recording: a data set, an image, a title, a description and an integer file mode, all
 * freely settable. Clear readies it for reuse by emptying and disposing the data set, disposing
 * the image and blanking both strings.
 */
namespace TELDAFEN.CarDiagnosticCenter {
    using System;
    using System.Data;
    using System.Drawing;

    [Serializable]
    public class MBRecordingDataFile {
        private Image _img;
        private string _description = string.Empty;
        private string _title = string.Empty;
        private DataSet _data;
        private int _fileMode;

        public Image Image {
            get {
                return this._img;
            }
            set {
                this._img = value;
            }
        }

        public string Description {
            get {
                return this._description;
            }
            set {
                this._description = value;
            }
        }

        public string Title {
            get {
                return this._title;
            }
            set {
                this._title = value;
            }
        }

        public DataSet Data {
            get {
                return this._data;
            }
            set {
                this._data = value;
            }
        }

        public int FileMode {
            get {
                return this._fileMode;
            }
            set {
                this._fileMode = value;
            }
        }

        /// <summary>
        /// Works with no data or image set, since each is checked for null before it is disposed.
        /// </summary>
        public void Clear() {
            if (this.Data != null) {
                this.Data.Clear();
                this.Data.Dispose();
            }
            this.Description = string.Empty;
            if (this.Image != null) {
                // The image is set to null after disposal, so a later Clear does not dispose it a
                // second time.
                this.Image.Dispose();
                this.Image = null;
            }
            this.Title = string.Empty;
        }
    }
}
