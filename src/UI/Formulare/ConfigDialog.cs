/*
 * Shows the application settings in a tabbed dialog and writes any changes back to
 * Settings.Default when OK is pressed. The constructor builds the controls, sets the localized
 * texts and fills the language, protocol and color-scheme lists. The Load event then adds the
 * serial ports and calls LoadConfiguration, which selects entries by list position, so the item
 * order set up earlier must match the indexes it uses. The change handlers for the radio buttons
 * and the debug checkbox enable or disable the controls that depend on them. Cancel closes the
 * dialog without writing anything.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using TELDAFEN.CarDiagnosticCenter.FlatTabControl;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.UI.Controls;
using Resources = TELDAFEN.CarDiagnosticCenter.Properties.Resources;

namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    public partial class ConfigDialog : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// The order here matters: InitializeComponent creates every control, and
        /// InitializeCultureInfo fills the lists that LoadConfiguration later selects by index when
        /// Load fires.
        /// </summary>
        public ConfigDialog()
        {
            InitializeComponent();
            InitializeCultureInfo(Thread.CurrentThread.CurrentCulture.Name);

            // This is called once by hand because SelectedIndexChanged fires only on a change, so
            // the first tab would otherwise not be painted white. The handler casts sender, so the
            // tab control itself has to be passed.
            flatTabControl1_SelectedIndexChanged(flatTabControl1, EventArgs.Empty);

            this.pictureBoxDebugInfo.Image = SystemIcons.Information.ToBitmap();

            // The scheme indexes are 0 normal, 1 Office2007 blue and 2 Office2007 black. Blue
            // (index 1) is the default until LoadConfiguration applies a stored value. This
            // selection fires comboBoxColorScheme_SelectedIndexChanged, which does nothing for
            // index 1.
            this.comboBoxColorScheme.Items.Add(Resources.RESConfig_ColorSchemeNormal);
            int index = this.comboBoxColorScheme.Items.Add(Resources.RESConfig_ColorSchemeOffice2007Blue);
            this.comboBoxColorScheme.Items.Add(Resources.RESConfig_ColorSchemeOffice2007Black);
            this.comboBoxColorScheme.SelectedIndex = index;
        }

        /// <summary>
        /// Sets the culture used by the Resources lookups below, then relabels the controls and
        /// fills the language and protocol lists. The constructor passes the current thread culture
        /// name.
        /// </summary>
        private void InitializeCultureInfo(String culture)
        {
            Resources.Culture = new System.Globalization.CultureInfo(culture);

            this.Text = Resources.RESConfigDialogTitle;

            this.tabPageGeneric.Text = Resources.RESConfig_TabGeneric;
            this.tabPageGraph.Text = Resources.RESConfig_TabDiagram;
            this.tabPageGarageAddress.Text = Resources.RESConfig_TabGarageAddress;

            this.labelComPort.Text = Resources.RESConfig_Comport;
            this.labelBaud.Text = Resources.RESConfig_Baud;
            this.labelInterByteTime.Text = Resources.RESConfig_InterbyteTime;
            this.labelLanguage.Text = Resources.RESConfig_Language;
            this.chkConnectAfterStart.Text = Resources.RESConfig_ConnectAfterStart;
            this.chkCheckForUpdates.Text = Resources.RESConfig_EnableAutoUpdate;
            this.chkUseExtendedChromeStyle.Text = Resources.RESConfig_EnableExtendedColerSchema;
            this.radioButtonBackGroundColor.Text = Resources.RESConfig_BackgroundColorOption;
            this.labelDiagrammBGLeft.Text = Resources.RESConfig_Left;
            this.labelDiagrammBGRight.Text = Resources.RESConfig_Right;
            this.labelDiagrammGradient.Text = Resources.RESConfig_GradientAngle;
            this.radioButtonBackGroundPicture.Text = Resources.RESConfig_Backgroundpicture;
            this.checkBoxDiagrammShowSymbol.Text = Resources.RESConfig_ShowPointsInGraph;
            this.labelLineWidth.Text = Resources.RESConfig_GraphLineWidth;
            this.labelCompany.Text = Resources.RESConfig_Company;
            this.labelStreet.Text = Resources.RESConfig_Street;
            this.labelLocation.Text = Resources.RESConfig_Location;
            this.labelPhone.Text = Resources.RESConfig_Phone;
            this.labelFax.Text = Resources.RESConfig_Fax;
            this.labelInspector.Text = Resources.RESConfig_Checker;
            this.buttonOK.Text = Resources.RESButtonOK;
            this.buttonCancel.Text = Resources.RESButtonCancel;
            this.labelColorShema.Text = Resources.RESConfig_ColorScheme;

            // The order of these five items gives indexes 0 to 4, which LoadConfiguration's switch
            // depends on: 0 system, 1 de-DE, 2 en-GB, 3 tr-TR and 4 nl-NL. The second argument is
            // a position in imageList1, whose keys show 2 as the arrow and 0, 1, 4 and 5 as the
            // gb, de, tr and nl flags.
            this.comboLanguage.Items.Add(new MBImageComboItem(Resources.RESLanguageReadFromSystem, 2, false,
                                                              System.Drawing.SystemColors.WindowText, ""));
            this.comboLanguage.Items.Add(new MBImageComboItem(Resources.RESLanguageGerman, 1, false,
                                                              System.Drawing.SystemColors.WindowText, "de-DE"));
            this.comboLanguage.Items.Add(new MBImageComboItem(Resources.RESLanguageEnglish, 0, false,
                                                              System.Drawing.SystemColors.WindowText, "en-GB"));
            this.comboLanguage.Items.Add(new MBImageComboItem(Resources.RESLanguageTurkish, 4, false,
                                                              System.Drawing.SystemColors.WindowText, "tr-TR"));
            this.comboLanguage.Items.Add(new MBImageComboItem(Resources.RESLanguageDutch, 5, false,
                                                              System.Drawing.SystemColors.WindowText, "nl-NL"));

            // Auto search is index 0 and the nine protocols are 1 to 9. UseProtocol stores the
            // list position, not the enum value, so inserting or reordering entries changes which
            // protocol an existing setting means.
            this.comboBoxProtocol.Items.Add(Resources.RESProtocolAutoSearch);
            comboBoxProtocol.Items.Add(Enum.GetName(typeof (Obd2Protocol), Obd2Protocol.Iso914120808));
            comboBoxProtocol.Items.Add(Enum.GetName(typeof (Obd2Protocol), Obd2Protocol.Kwp2000SlowInit));
            comboBoxProtocol.Items.Add(Enum.GetName(typeof (Obd2Protocol), Obd2Protocol.Kwp2000FastInit));
            comboBoxProtocol.Items.Add(Enum.GetName(typeof (Obd2Protocol), Obd2Protocol.J1850Pwm));
            comboBoxProtocol.Items.Add(Enum.GetName(typeof (Obd2Protocol), Obd2Protocol.J1850VPwm));
            comboBoxProtocol.Items.Add(Enum.GetName(typeof (Obd2Protocol), Obd2Protocol.CAN11Ident250));
            comboBoxProtocol.Items.Add(Enum.GetName(typeof (Obd2Protocol), Obd2Protocol.CAN11Ident500));
            comboBoxProtocol.Items.Add(Enum.GetName(typeof (Obd2Protocol), Obd2Protocol.CAN29Ident250));
            comboBoxProtocol.Items.Add(Enum.GetName(typeof (Obd2Protocol), Obd2Protocol.CAN29Ident500));

            this.labelDebugDescToolTip.Text = Resources.RES_ConfigDebugDescription;
            this.checkBoxActivateDebugOutput.Text = Resources.RES_ConfigEnableDebug;
            this.labelDebugFileNameDesc.Text = Resources.RES_Filename;
            this.checkBoxDebugOptGeneralFunc.Text = Resources.RES_ConfigDebugOptCallFunc;
            this.checkBoxDebugOptOBD2Communication.Text = Resources.RES_ConfigDebugOptDataAccess;

            this.chkIsVirtualPort.Text = Resources.RES_ConfigIsVirtualPort;
        }

        /// <summary>
        /// Copies each control's state into Settings.Default and persists it at the end. Numeric
        /// values are converted: the inter-byte time (0 to 10000) to int, the gradient (0 to 180)
        /// to int, and the line width to float.
        /// </summary>
        private void SaveConfiguration()
        {
            Settings.Default.ConnectAtStart = this.chkConnectAfterStart.Checked;
            Settings.Default.CheckVersionAtStart = this.chkCheckForUpdates.Checked;
            Settings.Default.UseExtendedColorSchema = this.chkUseExtendedChromeStyle.Checked;
            Settings.Default.IsPortVirtual = this.chkIsVirtualPort.Checked;
            Settings.Default.InterByteTime = (int) this.numericInterByteTime.Value;
            Settings.Default.Comport = this.comboComPort.Text;
            Settings.Default.ComBaud = this.comboBaud.Text;
            // SelectedItem is not null here because LoadConfiguration always sets a language index
            // before the user can press OK.
            Settings.Default.AppLanguage = ((MBImageComboItem) this.comboLanguage.SelectedItem).Tag.ToString();

            // Only the chosen mode's fields are written, and the other mode's stored values stay
            // untouched. If neither radio button is checked, which happens when a stored mode was
            // neither 1 nor 2, no background field and no mode is written.
            if (this.radioButtonBackGroundColor.Checked)
            {
                Settings.Default.DiagrammBackgroundColorLeft = this.comboBoxColorBackGroundLeft.Color;
                Settings.Default.DiagrammBackgroundColorRight = this.comboBoxColorBackGroundRight.Color;
                Settings.Default.DiagrammBackgroundColorGradient = (int) this.numericBackgroundGradient.Value;
                Settings.Default.DiagrammBackgroundMode = 1;
            }
            else if (this.radioButtonBackGroundPicture.Checked)
            {
                Settings.Default.DiagrammBackgroundPicture = this.textBackGroundPic.Text;
                Settings.Default.DiagrammBackgroundMode = 2;
            }

            Settings.Default.DiagrammFlowEnabled = this.checkBoxDiagrammFlowEnabled.Checked;
            Settings.Default.DiagrammShowSymbol = this.checkBoxDiagrammShowSymbol.Checked;
            Settings.Default.DiagrammLineWidth = (float) this.numericLineWidth.Value;

            Settings.Default.ShopCompany = this.textCompany.Text;
            Settings.Default.ShopStreet = this.textStreet.Text;
            Settings.Default.ShopPhone = this.textPhone.Text;
            Settings.Default.ShopFax = this.textFax.Text;
            Settings.Default.ShopLocation = this.textLocation.Text;
            Settings.Default.ShopInspector = this.textInspector.Text;

            Settings.Default.EnableDebug = this.checkBoxActivateDebugOutput.Checked;
            Settings.Default.DebugLogFileName = this.textBoxDebugFilename.Text;
            Settings.Default.DebugOptionCallFunc = this.checkBoxDebugOptGeneralFunc.Checked;
            Settings.Default.DebugOptionDataAccess = this.checkBoxDebugOptOBD2Communication.Checked;

            Settings.Default.WindowColorScheme = this.comboBoxColorScheme.SelectedIndex;

            Settings.Default.UseProtocol = this.comboBoxProtocol.SelectedIndex;

            // Without Save the new values would apply only to the running session and would not be
            // persisted.
            Settings.Default.Save();
        }

        /// <summary>
        /// Reverses SaveConfiguration. Several setters raise change events that the dialog relies
        /// on to enable or disable controls.
        /// </summary>
        private void LoadConfiguration()
        {
            this.chkConnectAfterStart.Checked = Settings.Default.ConnectAtStart;
            this.chkCheckForUpdates.Checked = Settings.Default.CheckVersionAtStart;
            this.chkUseExtendedChromeStyle.Checked = Settings.Default.UseExtendedColorSchema;
            this.chkIsVirtualPort.Checked = Settings.Default.IsPortVirtual;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside its range, so the
            // stored inter-byte time must lie between 0 and 10000.
            this.numericInterByteTime.Value = Settings.Default.InterByteTime;
            // On a DropDownList combo, setting Text selects the matching item. A port that is no
            // longer listed leaves the combo without a selection. ConfigDialog_Load adds the ports
            // before this call so that a match is possible.
            this.comboComPort.Text = Settings.Default.Comport;
            this.comboBaud.Text = Settings.Default.ComBaud;

            // The cases match the culture strings of the items added in InitializeCultureInfo. Any
            // other value, including an empty one, selects index 0, the system language.
            switch (Settings.Default.AppLanguage)
            {
                case "de-DE":
                    this.comboLanguage.SelectedIndex = 1;
                    break;
                case "en-GB":
                    this.comboLanguage.SelectedIndex = 2;
                    break;
                case "tr-TR":
                    this.comboLanguage.SelectedIndex = 3;
                    break;
                case "nl-NL":
                    this.comboLanguage.SelectedIndex = 4;
                    break;
                default:
                    this.comboLanguage.SelectedIndex = 0;
                    break;
            }

            // Checking a radio button fires its CheckedChanged handler, which enables the matching
            // group of controls. Both branches also load the other mode's values, so switching
            // modes shows the last saved ones. For any other mode neither radio button is checked,
            // and the controls keep their designer state: the color pickers are enabled and the
            // picture field is disabled.
            switch (Settings.Default.DiagrammBackgroundMode)
            {
                case 1: // Background Color
                    this.radioButtonBackGroundColor.Checked = true;
                    this.comboBoxColorBackGroundLeft.Color = Settings.Default.DiagrammBackgroundColorLeft;
                    this.comboBoxColorBackGroundRight.Color = Settings.Default.DiagrammBackgroundColorRight;
                    // The stored gradient angle must be within 0 to 180, the designer range, or
                    // this setter throws.
                    this.numericBackgroundGradient.Value = Settings.Default.DiagrammBackgroundColorGradient;
                    this.textBackGroundPic.Text = Settings.Default.DiagrammBackgroundPicture;
                    break;

                case 2: // Background Image
                    this.radioButtonBackGroundPicture.Checked = true;
                    this.textBackGroundPic.Text = Settings.Default.DiagrammBackgroundPicture;
                    this.comboBoxColorBackGroundLeft.Color = Settings.Default.DiagrammBackgroundColorLeft;
                    this.comboBoxColorBackGroundRight.Color = Settings.Default.DiagrammBackgroundColorRight;
                    this.numericBackgroundGradient.Value = Settings.Default.DiagrammBackgroundColorGradient;
                    break;
            }

            // SelectedIndex accepts 0 to Count-1; a stored value beyond that keeps the default.
            if (this.comboBoxColorScheme.Items.Count > Settings.Default.WindowColorScheme)
            {
                // This fires comboBoxColorScheme_SelectedIndexChanged. Because the combo is not
                // focused during loading, restoring index 2 does not tick the extended-style
                // checkbox.
                this.comboBoxColorScheme.SelectedIndex = Settings.Default.WindowColorScheme;
            }

            // This index has no range check, so the stored value must be -1 (no selection) or 0 to
            // 9 for the ten protocol entries.
            this.comboBoxProtocol.SelectedIndex = Settings.Default.UseProtocol;


            // The line-width control shows one decimal and steps by 0.1, with the default range of
            // 0 to 100. For example, a stored 2.5f becomes 2.5m.
            this.numericLineWidth.Value = (decimal) Settings.Default.DiagrammLineWidth;
            this.checkBoxDiagrammFlowEnabled.Checked = Settings.Default.DiagrammFlowEnabled;
            this.checkBoxDiagrammShowSymbol.Checked = Settings.Default.DiagrammShowSymbol;

            this.textCompany.Text = Settings.Default.ShopCompany;
            this.textStreet.Text = Settings.Default.ShopStreet;
            this.textPhone.Text = Settings.Default.ShopPhone;
            this.textFax.Text = Settings.Default.ShopFax;
            this.textLocation.Text = Settings.Default.ShopLocation;
            this.textInspector.Text = Settings.Default.ShopInspector;

            this.checkBoxActivateDebugOutput.Checked = Settings.Default.EnableDebug;
            this.textBoxDebugFilename.Text = Settings.Default.DebugLogFileName;
            this.checkBoxDebugOptGeneralFunc.Checked = Settings.Default.DebugOptionCallFunc;
            this.checkBoxDebugOptOBD2Communication.Checked = Settings.Default.DebugOptionDataAccess;
            // The handler is called directly because setting Checked to its current value raises
            // no event. For example, with EnableDebug false the box stays unchecked, nothing
            // fires, and the file and option controls would remain enabled from the designer.
            this.checkBoxActivateDebugOutput_CheckedChanged(checkBoxActivateDebugOutput, new EventArgs());
        }

        /// <summary>
        /// The ports are added before LoadConfiguration so that the stored port name can match an
        /// item. The combo is sorted, so the items appear in alphabetical order.
        /// </summary>
        private void ConfigDialog_Load(object sender, EventArgs e)
        {
            foreach (String sPort in SerialPort.GetPortNames())
            {
                this.comboComPort.Items.Add(sPort);
            }

            this.LoadConfiguration();
        }

        /// <summary>
        /// AcceptButton routes Enter here too. The settings are written before closing, and the
        /// designer's DialogResult.OK is what the caller sees.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.SaveConfiguration();
            this.Close();
        }

        /// <summary>
        /// Escape reaches this handler through CancelButton. Nothing is written, so changes made in
        /// the dialog are discarded.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Paints the selected page white and every other page in the control color. The sender
        /// must be the FlatTabControl because the cast result is used without a null check.
        /// </summary>
        private void flatTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var flatTabControl = sender as FlatTabControl.FlatTabControl;
            foreach (TabPage tabPage in flatTabControl.TabPages)
            {
                if (tabPage == flatTabControl.SelectedTab)
                    tabPage.BackColor = Color.White;
                else
                    tabPage.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// This handler does not read Checked, so it also runs when the picture button is
        /// unchecked. It switches the dialog to picture mode by disabling the color pickers and
        /// gradient and enabling the path field and browse button.
        /// </summary>
        private void radioButtonBackGroundPicture_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBoxColorBackGroundLeft.Enabled = false;
            this.comboBoxColorBackGroundRight.Enabled = false;
            this.numericBackgroundGradient.Enabled = false;
            this.labelDiagrammBGLeft.Enabled = false;
            this.labelDiagrammBGRight.Enabled = false;
            this.labelDiagrammGradient.Enabled = false;
            this.textBackGroundPic.Enabled = true;
            this.buttonBackgroundPicOpen.Enabled = true;
        }

        /// <summary>
        /// This is the counterpart of the picture handler and likewise runs on any Checked change.
        /// It enables the color and gradient controls and disables the picture path controls.
        /// </summary>
        private void radioButtonBackGroundColor_CheckedChanged(object sender, EventArgs e)
        {
            this.textBackGroundPic.Enabled = false;
            this.buttonBackgroundPicOpen.Enabled = false;
            this.comboBoxColorBackGroundLeft.Enabled = true;
            this.comboBoxColorBackGroundRight.Enabled = true;
            this.numericBackgroundGradient.Enabled = true;
            this.labelDiagrammBGLeft.Enabled = true;
            this.labelDiagrammBGRight.Enabled = true;
            this.labelDiagrammGradient.Enabled = true;
        }

        /// <summary>
        /// Opens a file picker that starts in the folder of the current picture path. The picked
        /// file replaces the text box content only when the user confirms.
        /// </summary>
        private void buttonBackgroundPicOpen_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Alle Bilddateien |*.jpg;*.bmp;*.png";
            try
            {
                // For example, "C:\Pics\bg.png" gives "C:\Pics". If the path cannot be parsed, the
                // catch falls back to the process's current directory.
                openFileDialog.InitialDirectory = Path.GetDirectoryName(textBackGroundPic.Text);
            }
            catch
            {
                openFileDialog.InitialDirectory = Directory.GetCurrentDirectory();
            }
            finally
            {
                // Because this is in finally, the dialog is shown whether or not the folder lookup
                // threw.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textBackGroundPic.Text = openFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// The sender is cast to CheckBox, which is why LoadConfiguration passes
        /// checkBoxActivateDebugOutput explicitly. The filename field, browse button and both
        /// option boxes follow the checked state.
        /// </summary>
        private void checkBoxActivateDebugOutput_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked)
            {
                this.labelDebugFileNameDesc.Enabled = true;
                this.textBoxDebugFilename.Enabled = true;
                this.checkBoxDebugOptGeneralFunc.Enabled = true;
                this.checkBoxDebugOptOBD2Communication.Enabled = true;
                this.buttonChooseLogfileName.Enabled = true;
            }
            else
            {
                this.labelDebugFileNameDesc.Enabled = false;
                this.textBoxDebugFilename.Enabled = false;
                this.checkBoxDebugOptGeneralFunc.Enabled = false;
                this.checkBoxDebugOptOBD2Communication.Enabled = false;
                this.buttonChooseLogfileName.Enabled = false;
            }
        }

        /// <summary>
        /// Lets the user choose a log file path. With CheckFileExists false a new file name is
        /// accepted, and the dialog asks before overwriting an existing file, which is its default.
        /// Both the folder and the file name are preset from the current text.
        /// </summary>
        private void buttonChooseLogfileName_Click(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.Filter = "Log-Dateien|*.log;*.txt|Alle Dateien (*.*)|*.*";
            try
            {
                // If the folder lookup throws, the next line is skipped, so the fallback starts in
                // the current directory with no preset file name.
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(textBoxDebugFilename.Text);
                saveFileDialog.FileName = Path.GetFileName(textBoxDebugFilename.Text);
            }
            catch
            {
                saveFileDialog.InitialDirectory = Directory.GetCurrentDirectory();
            }
            finally
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxDebugFilename.Text = saveFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// Picking Office2007 black (index 2) ticks the extended-style checkbox but never clears
        /// it. The Focused check limits this to selections the user makes while the combo has
        /// focus, so programmatic selections leave the checkbox alone.
        /// </summary>
        private void comboBoxColorScheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.comboBoxColorScheme.SelectedIndex == 2) && (((ComboBox) sender).Focused))
            {
                chkUseExtendedChromeStyle.Checked = true;
            }
        }
    }
}
