using System;
using System.Windows.Forms;
using TELDAFEN.CarDiagnosticCenter.Properties;

namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    /// <summary>
    /// Scale of the speed diagrams: automatic, or fixed maxima for the time axis (seconds) and
    /// for the speed (km/h) and RPM axes. OK writes the values to the settings and saves them;
    /// the caller then applies them with SetGraphScaleFromConfig.
    /// </summary>
    public partial class GraphScaleDialog : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Initialisiert den Dialog mit den gespeicherten Einstellungen
        /// </summary>
        public GraphScaleDialog()
        {
            InitializeComponent();
            InitializeCultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);
            LoadSettings();
        }

        private void InitializeCultureInfo(string culture)
        {
            // This sets the shared resource culture for the whole application, not just this
            // dialog.
            Resources.Culture = new System.Globalization.CultureInfo(culture);

            this.Text = Resources.RESScaleConfigDialogTitle;
            this.chkUseManuelScaleX.Text = Resources.RESUseManuelScaleX;
            this.chkUseManuelScaleY.Text = Resources.RESUseManuelScaleY;
            this.labelTimeMax.Text = Resources.RESManuelScaleXTimeMax;
            this.labelSpeedMax.Text = Resources.RESManuelScaleYSpeedMax;
            this.labelRPMMax.Text = Resources.RESManuelScaleYRPMMax;
            this.buttonOK.Text = Resources.RESButtonOK;
            this.buttonCancel.Text = Resources.RESButtonCancel;
        }

        private void LoadSettings()
        {
            chkUseManuelScaleX.Checked = Settings.Default.UseManuelScaleX;
            chkUseManuelScaleY.Checked = Settings.Default.UseManuelScaleY;
            numericTimeMax.Value = Settings.Default.ManuelScaleXTimeMax;
            numericSpeedMax.Value = Settings.Default.ManuelScaleYSpeedMax;
            numericRPMMax.Value = Settings.Default.ManuelScaleYRPMMax;
            UpdateEnabledState();
        }

        private void UpdateEnabledState()
        {
            labelTimeMax.Enabled = numericTimeMax.Enabled = chkUseManuelScaleX.Checked;
            labelSpeedMax.Enabled = numericSpeedMax.Enabled = chkUseManuelScaleY.Checked;
            labelRPMMax.Enabled = numericRPMMax.Enabled = chkUseManuelScaleY.Checked;
        }

        private void chkUseManuelScale_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledState();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The maxima are stored even while their check box is off, so they come back when it
            // is switched on again.
            Settings.Default.UseManuelScaleX = chkUseManuelScaleX.Checked;
            Settings.Default.UseManuelScaleY = chkUseManuelScaleY.Checked;
            Settings.Default.ManuelScaleXTimeMax = (int)numericTimeMax.Value;
            Settings.Default.ManuelScaleYSpeedMax = (int)numericSpeedMax.Value;
            Settings.Default.ManuelScaleYRPMMax = (int)numericRPMMax.Value;
            Settings.Default.Save();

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
