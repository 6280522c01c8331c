/*
 * Answers queries over the first table of a recording's data set, scanning every row on each call.
 * Column 1 is cast to DateTime and column 2 to int as an id, and column 3 is parsed from text; the
 * casts throw if a cell holds another type. A static lookup maps small indexes to chart colors.
 */
namespace TELDAFEN.CarDiagnosticCenter {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;

    internal class MBRecordingDataFileAnalyzer {
        private MBRecordingDataFile _dataFile;

        /// <summary>
        /// The analyzer keeps the caller's object, so later changes to its Data are seen by every
        /// query.
        /// </summary>
        public MBRecordingDataFileAnalyzer(ref MBRecordingDataFile dataFile) {
            this._dataFile = dataFile;
        }

        public DateTime GetMinDateTime() {
            // Starts at MaxValue, which is what an empty table returns.
            DateTime time = DateTime.MaxValue;
            foreach (DataRow row in this._dataFile.Data.Tables[0].Rows) {
                if (((DateTime) row[1]) < time) {
                    time = (DateTime) row[1];
                }
            }
            return time;
        }

        public DateTime GetMaxDateTime() {
            // Starts at MinValue, which an empty table returns unchanged.
            DateTime time = DateTime.MinValue;
            foreach (DataRow row in this._dataFile.Data.Tables[0].Rows) {
                if (((DateTime) row[1]) > time) {
                    time = (DateTime) row[1];
                }
            }
            return time;
        }

        public int GetSenorCount() {
            int count = 0;
            if (this._dataFile.Data.Tables[0].Rows.Count > 0) {
                // Takes column 0 of the last row rather than counting rows; an empty table gives
                // 0.
                count = (int) this._dataFile.Data.Tables[0].Rows[this._dataFile.Data.Tables[0].Rows.Count - 1][0];
            }
            return count;
        }

        public List<int> ListAllUsedSensor() {
            List<int> pids = new List<int>();
            foreach (DataRow row in this._dataFile.Data.Tables[0].Rows) {
                // Contains scans the list, so ids stay unique and keep first-seen order.
                if (!pids.Contains((int) row[2])) {
                    pids.Add((int) row[2]);
                }
            }
            return pids;
        }

        public int GetSensorRangeCount(int pid, double min, double max) {
            int count = 0;
            foreach (DataRow row in this._dataFile.Data.Tables[0].Rows) {
                if (((int) row[2]) == pid) {
                    double value = 0.0;
                    // Bounds are inclusive and parsing uses the current culture: with min 0 and
                    // max 10, the values "5", "10" and "x" count 2.
                    if (double.TryParse(row[3].ToString(), out value) && ((value >= min) && (value <= max))) {
                        count++;
                    }
                }
            }
            return count;
        }

        public static Color GetColorFromIndex(int index) {
            switch (index) {
                case 0:
                    return Color.Blue;

                case 1:
                    return Color.Red;

                case 2:
                    return Color.Green;

                case 3:
                    return Color.Indigo;

                case 4:
                    return Color.LightYellow;

                case 5:
                    return Color.MidnightBlue;

                case 6:
                    return Color.BurlyWood;

                case 7:
                    return Color.Bisque;
            }
            // Any index outside 0 to 7, negatives included, falls through to this color.
            return Color.DarkSeaGreen;
        }
    }
}
