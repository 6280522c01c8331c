/*
 * Lets the user pick one control unit from a two-column list and returns its address. Callers fill
 * the list through AddEcuToList before showing the dialog and read SelectedEcuAddress after it
 * closes. Each address is stored in the list as hexadecimal text with a 0x prefix. Pressing OK or
 * double-clicking a row parses that text back into a number. If no row is selected, the address
 * keeps its previous value, which is 0 unless a caller set it.
 */
using System;
using System.Windows.Forms;

namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    /// <summary>
    /// Auswahldialog mit einer Liste der Steuergeräte im Fahrzeug
    /// </summary>
    public partial class EcuSelectDialog : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Initialisiert den Auswahldialog
        /// </summary>
        public EcuSelectDialog()
        {
            InitializeComponent();
            InitializeCultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);
        }

        private void InitializeCultureInfo(string culture)
        {
            // Resources.Culture is static, so this changes the culture for every later resource
            // lookup in the application, not only for this dialog.
            TELDAFEN.CarDiagnosticCenter.Properties.Resources.Culture = new System.Globalization.CultureInfo(culture);

            labelChooseEcuDesc.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESlblInitConnDesc;
        }

        long mSelectedEcuAddress = 0;
        public long SelectedEcuAddress
        {
            get
            {
                return mSelectedEcuAddress;
            }
            set
            {
                mSelectedEcuAddress = value;
            }
        }

        /// <summary>
        /// Fügt ein Steuergerät hinzu
        /// Stuergeräteadresse in Hexadezimal, Beschreibung
        /// </summary>
        public void AddEcuToList(long ecuAddress, string ecuDesc)
        {
            GlacialComponents.Controls.GLItem newItem = glListEcuList.Items.Add(string.Empty);

            // The x2 format gives at least two lowercase hex digits: 16 becomes 0x10 and 5 becomes
            // 0x05. buttonOK_Click relies on this 0x prefix when it parses the text back.
            newItem.SubItems[0].Text = string.Format("0x{0:x2}", ecuAddress);
            newItem.SubItems[1].Text = ecuDesc;
        }



        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (glListEcuList.SelectedItems.Count > 0)
            {
                // Substring(2) drops the 0x prefix that AddEcuToList writes, so 0x1a parses back
                // to 26.
                this.SelectedEcuAddress =
                   long.Parse(((GlacialComponents.Controls.GLItem)(glListEcuList.SelectedItems[0])).SubItems[0].Text.Substring(2), System.Globalization.NumberStyles.HexNumber);
            }


            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void EcuSelectDialog_Load(object sender, EventArgs e)
        {

        }

        private void glListEcuList_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on a row confirms the selection the same way the OK button does.
            buttonOK_Click(this, new EventArgs());
        }
    }
}
