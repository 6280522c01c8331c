using System;
using System.Data;
using System.Windows.Forms;

namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    /// <summary>
    /// Read-only list of the known diagnostic trouble codes and their descriptions (the DTC table
    /// the main window loads from data/DTCTable*.xml).
    /// </summary>
    public partial class DtcListDialog : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        private readonly DataTable mDtcTable;
        private readonly DataView mDtcView;

        /// <summary>
        /// Initialisiert die Fehlercodeliste mit der übergebenen Tabelle. The table is shown
        /// through a DataView of its own and is not changed.
        /// </summary>
        public DtcListDialog(DataTable dtcTable)
        {
            InitializeComponent();
            InitializeCultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);

            mDtcTable = dtcTable;
            mDtcView = new DataView(mDtcTable);

            CreateColumns();
            dataGridDtc.DataSource = mDtcView;
        }

        private void InitializeCultureInfo(string culture)
        {
            // This sets the shared resource culture for the whole application, not just this
            // dialog.
            TELDAFEN.CarDiagnosticCenter.Properties.Resources.Culture = new System.Globalization.CultureInfo(culture);

            this.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESDtcListDialogTitle;
            this.buttonClose.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESButtonClose;
        }

        /// <summary>
        /// One text column per table column: the code (column "PID", the first) headed
        /// REScolDTC and the description headed REScolDescriptionCol and taking the remaining
        /// width.
        /// </summary>
        private void CreateColumns()
        {
            dataGridDtc.AutoGenerateColumns = false;
            dataGridDtc.Columns.Clear();

            for (int i = 0; i < mDtcTable.Columns.Count; i++)
            {
                DataColumn dataColumn = mDtcTable.Columns[i];
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = dataColumn.ColumnName;
                column.Name = "col" + i;
                column.ReadOnly = true;

                if (i == 0)
                {
                    column.HeaderText = TELDAFEN.CarDiagnosticCenter.Properties.Resources.REScolDTC;
                    // A fixed width: sizing to all cells would measure every row of a table with
                    // thousands of codes.
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    column.Width = 80;
                }
                else
                {
                    column.HeaderText = TELDAFEN.CarDiagnosticCenter.Properties.Resources.REScolDescriptionCol;
                    // Long descriptions are cut at the column edge; the cell tool tip shows them
                    // in full.
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                dataGridDtc.Columns.Add(column);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
