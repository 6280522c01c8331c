/*
 * Shows an unexpected exception's message and stack trace next to an error icon. The user answers
 * a Yes/No question, and the caller reads that answer from DialogResult. The send button first
 * asks for a mail address in a modal dialog. It then mails the message, the stack trace and that
 * address over SMTP to a fixed support mailbox. A successful send disables the button, and any
 * failure is caught and shown as a warning. All visible texts come from the shared resources for
 * the current culture.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;


namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    /// <summary>
    /// Dialog für unbekannte Exceptions
    /// </summary>
    public partial class ExceptionDialog : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// The send button reads this exception again to build the report. It may be null.
        /// </summary>
        Exception mException = null;

        /// <summary>
        /// Initialisiert den Exception Dialog
        /// </summary>
        /// <param name="exp">Exception</param>
        public ExceptionDialog(Exception exp)
        {
            InitializeComponent();
            InitializeCultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);

            mException = exp;
            // A null exception leaves the message label and stack box at their designer texts.
            if(mException != null)
            {
                lblExpMessage.Text = mException.Message;
                txtExpStack.Text = mException.StackTrace;
            }
            picError.Image = SystemIcons.Error.ToBitmap();
        }

        private void InitializeCultureInfo(string culture)
        {
            TELDAFEN.CarDiagnosticCenter.Properties.Resources.Culture = new System.Globalization.CultureInfo(culture);

            this.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESExceptionDlgCaption;
            this.lblExpDescText.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESExceptioDlgDescLabel;
            this.btnYes.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.MSGyes;
            this.btnNo.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.MSGno;
            this.btnSendInfo.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESExceptionDlgBtnSend;
        }

        private void btnSendInfo_Click(object sender, EventArgs e)
        {
            try
            {
                InputUserDataDialog frmUserData = new InputUserDataDialog();

                // The dialog result is not checked. The mail uses whatever MailAddress holds once
                // the dialog has closed.
                frmUserData.ShowDialog();

                MailMessage msg = new MailMessage(SystemInformation.UserName + "@" + SystemInformation.ComputerName + "." + System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName,
                    "info@support-desk.example", TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESExceptionDlgSendMailSubject,
                    string.Format("{0}\r\n{1}\r\nMailAddress:{2}", mException.Message, mException.StackTrace, frmUserData.MailAddress));

                SmtpClient client = new SmtpClient("mail.support-desk.example");

                client.Send(msg);

                // The button is disabled only after Send returns, so a failed attempt can be tried
                // again.
                btnSendInfo.Enabled = false;

                MessageBox.Show(TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESExceptionDlgSendSuccess,
                    TELDAFEN.CarDiagnosticCenter.Properties.Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch(Exception exp)
            {
                // A failure in any step, including the data dialog or the SMTP send, is shown here
                // with its message and does not propagate out of this dialog.
                MessageBox.Show(TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESExceptionDlgSendFailed + "\r\n" + exp.Message,
                    TELDAFEN.CarDiagnosticCenter.Properties.Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
