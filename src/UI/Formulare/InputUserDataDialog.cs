using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    /// <summary>
    /// Asks the user for an e-mail address, e.g. as the reply address of an error report
    /// (ExceptionDialog). OK accepts only a well-formed address; Cancel leaves MailAddress empty,
    /// and the caller decides what to do without one.
    /// </summary>
    public partial class InputUserDataDialog : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        private string mMailAddress = string.Empty;

        /// <summary>
        /// Initialisiert den Dialog zur Eingabe der E-Mail-Adresse
        /// </summary>
        public InputUserDataDialog()
        {
            InitializeComponent();
            InitializeCultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);

            pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
            pictureBoxMail.Image = TELDAFEN.CarDiagnosticCenter.Properties.Resources.email_go;
        }

        private void InitializeCultureInfo(string culture)
        {
            // This sets the shared resource culture for the whole application, not just this
            // dialog.
            TELDAFEN.CarDiagnosticCenter.Properties.Resources.Culture = new System.Globalization.CultureInfo(culture);

            this.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.AppName;
            this.labelMailDesc.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESPleaseTypeMailForNotify;
            this.buttonOK.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESButtonOK;
            this.buttonCancel.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESButtonCancel;
        }

        /// <summary>
        /// The e-mail address confirmed with OK, without surrounding blanks.
        /// </summary>
        public string MailAddress
        {
            get { return mMailAddress; }
        }

        /// <summary>
        /// True for a plain address "name@domain.tld": one '@', something before it, and a domain
        /// with a dot that is neither its first nor its last character.
        /// </summary>
        public static bool IsValidMailAddress(string address)
        {
            if (string.IsNullOrEmpty(address))
                return false;
            int at = address.IndexOf('@');
            if (at < 1 || at != address.LastIndexOf('@'))
                return false;
            string domain = address.Substring(at + 1);
            int dot = domain.LastIndexOf('.');
            if (dot < 1 || dot == domain.Length - 1 || domain.StartsWith("."))
                return false;
            try
            {
                // The parser rejects blanks, brackets and the like; a display name form such as
                // "Name <a@b.c>" would give a different Address and is refused as well.
                System.Net.Mail.MailAddress parsed = new System.Net.Mail.MailAddress(address);
                return parsed.Address == address;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string address = textMailAddress.Text.Trim();
            if (!IsValidMailAddress(address))
            {
                // The dialog stays open so the address can be corrected.
                MessageBox.Show(TELDAFEN.CarDiagnosticCenter.Properties.Resources.MSGWrongMailTyped,
                    TELDAFEN.CarDiagnosticCenter.Properties.Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textMailAddress.Focus();
                textMailAddress.SelectAll();
                return;
            }

            mMailAddress = address;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
