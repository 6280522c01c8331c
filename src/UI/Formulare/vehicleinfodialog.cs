/*
 * Lets the user decode a vehicle identification number, typed in or taken from the connected
 * vehicle, and shows the decoded fields in a property grid. The constructor lays out the controls
 * and swaps their texts for resource strings in the current thread's culture. It also keeps the
 * VehicleSpecificInformation it was given, which may be null. On load the dialog tries to fill in
 * the VIN from that object and colours the text box by validity. The decode button copies the
 * VINTranslate results into a VehicleDisplayContainer, which the grid shows as read-only rows.
 */
namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    using ComponentFactory.Krypton.Toolkit;
    using TELDAFEN.CarDiagnosticCenter.Obd2;
    using TELDAFEN.CarDiagnosticCenter.Properties;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;
    using System.Drawing;

    public class VehicleInfoDialog : KryptonForm
    {
        /// <summary>
        /// One container is reused for every decode, so each decode overwrites the values of the
        /// one before.
        /// </summary>
        private VehicleDisplayContainer _vehicleContainer = new VehicleDisplayContainer();
        private IContainer components;
        private Label labelVINDesc;
        private Button buttonClose;
        private TextBox textVIN;
        private Button buttonDecodeVIN;
        private Button buttonReadVINFromCar;
        private Label labelInfoVIN;
        private PictureBox pictureInfoText;
        private ToolTip toolTipProvider;
        private ImageList imageList1;
        private PropertyGrid gridVehicleInfo;
        /// <summary>
        /// May be null; both the load handler and the read button check for that before using it.
        /// </summary>
        private VehicleSpecificInformation _vehicleInfo;

        public VehicleInfoDialog(VehicleSpecificInformation info)
        {
            this.InitializeComponent();
            // Must run after InitializeComponent because it sets texts on controls created there,
            // replacing the designer's default texts.
            this.InitializeCultureInfo(Thread.CurrentThread.CurrentCulture.Name);
            this._vehicleInfo = info;
            this.pictureInfoText.Image = SystemIcons.Information.ToBitmap();
        }

        private void buttonDecodeVIN_Click(object sender, EventArgs e)
        {
            // Invalid input only shows a warning; the grid keeps whatever it showed before.
            if (!VINTranslate.IsValid(this.textVIN.Text))
            {
                MessageBox.Show(TELDAFEN.CarDiagnosticCenter.Properties.Resources.MSGInvalidVIN, TELDAFEN.CarDiagnosticCenter.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                VINTranslate translate = new VINTranslate(this.textVIN.Text);
                translate.DecodeVIN();
                this._vehicleContainer.Region = translate.Region;
                this._vehicleContainer.Country = translate.Country;
                this._vehicleContainer.ModelYear = translate.ModelYear;
                this._vehicleContainer.Manufacturer = translate.Manufacturer;
                this._vehicleContainer.Model = translate.Model;
                this._vehicleContainer.PlantCode = translate.Plant;
                // The same container object is assigned again, so Refresh is needed for the grid
                // to redraw the new values.
                this.gridVehicleInfo.SelectedObject = this._vehicleContainer;
                this.gridVehicleInfo.Refresh();
            }
        }

        private void buttonReadVINFromCar_Click(object sender, EventArgs e)
        {
            // With no vehicle data at all, a resource warning is shown; the load handler can
            // trigger this path too.
            if (this._vehicleInfo == null)
            {
                MessageBox.Show(TELDAFEN.CarDiagnosticCenter.Properties.Resources.MSGVehicleNotSupportInfo, TELDAFEN.CarDiagnosticCenter.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (!VINTranslate.IsValid(this._vehicleInfo.VIN))
            {
                MessageBox.Show(TELDAFEN.CarDiagnosticCenter.Properties.Resources.MSGConnectForReadVIN, TELDAFEN.CarDiagnosticCenter.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Setting the text fires textVIN_TextChanged. The decode handler is then called
                // directly, so the grid fills without a button press.
                this.textVIN.Text = this._vehicleInfo.VIN;
                this.buttonDecodeVIN_Click(sender, e);
            }
        }

        private void InitializeCultureInfo(string culture)
        {
            // Resources.Culture is static, so this culture also applies to every later lookup
            // through Resources.
            TELDAFEN.CarDiagnosticCenter.Properties.Resources.Culture = new CultureInfo(culture);
            base.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESVehicleInfoDialogTitle;
            this.buttonClose.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESButtonClose;
            this.labelInfoVIN.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESVINInfoDesc;
            this.toolTipProvider.SetToolTip(this.buttonDecodeVIN, TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESToolTipVINDecode);
            this.toolTipProvider.SetToolTip(this.buttonReadVINFromCar, TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESToolTipVINReadFromCar);
        }

        private void textVIN_TextChanged(object sender, EventArgs e)
        {
            if (VINTranslate.IsValid(this.textVIN.Text))
            {
                this.textVIN.BackColor = Color.White;
            }
            else
            {
                // A light red background marks text that VINTranslate.IsValid rejects, and it
                // updates on every change.
                this.textVIN.BackColor = Color.FromArgb(0xff, 210, 210);
            }
        }

        private void VehicleInfoDialog_Load(object sender, EventArgs e)
        {
            // The test reduces to: no vehicle data, or a non-empty VIN. With null data the read
            // handler shows its warning at load. With an empty VIN nothing is shown, and a
            // non-empty but invalid VIN brings up the connect warning.
            if ((this._vehicleInfo == null) || ((this._vehicleInfo != null) && !string.IsNullOrEmpty(this._vehicleInfo.VIN)))
            {
                this.buttonReadVINFromCar_Click(sender, e);
            }
            // Called directly so the background matches the starting text even when no text was
            // set and TextChanged never fired.
            this.textVIN_TextChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter run the decode, and CancelButton makes Escape close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VehicleInfoDialog));
            this.labelVINDesc = new Label();
            this.buttonClose = new Button();
            this.textVIN = new TextBox();
            this.buttonDecodeVIN = new Button();
            this.buttonReadVINFromCar = new Button();
            this.imageList1 = new ImageList(this.components);
            this.labelInfoVIN = new Label();
            this.pictureInfoText = new PictureBox();
            this.toolTipProvider = new ToolTip(this.components);
            this.gridVehicleInfo = new PropertyGrid();
            ((ISupportInitialize)(this.pictureInfoText)).BeginInit();
            base.SuspendLayout();
            this.labelVINDesc.AutoSize = true;
            this.labelVINDesc.Location = new Point(0x81, 20);
            this.labelVINDesc.Name = "labelVINDesc";
            this.labelVINDesc.Size = new Size(0x1c, 13);
            this.labelVINDesc.TabIndex = 0;
            this.labelVINDesc.Text = "VIN:";
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(460, 0x101);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x56, 0x1a);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "&Schliessen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.textVIN.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.textVIN.Location = new Point(0xa4, 0x11);
            this.textVIN.Name = "textVIN";
            this.textVIN.Size = new Size(0x13c, 20);
            this.textVIN.TabIndex = 1;
            this.textVIN.TextChanged += new EventHandler(this.textVIN_TextChanged);
            this.buttonDecodeVIN.Image = Resources.report;
            this.buttonDecodeVIN.Location = new Point(0x1e6, 15);
            this.buttonDecodeVIN.Name = "buttonDecodeVIN";
            this.buttonDecodeVIN.Size = new Size(0x1b, 0x17);
            this.buttonDecodeVIN.TabIndex = 2;
            this.toolTipProvider.SetToolTip(this.buttonDecodeVIN, "Dekodiert die VIN und schlüsselt Informationen auf");
            this.buttonDecodeVIN.UseVisualStyleBackColor = true;
            this.buttonDecodeVIN.Click += new EventHandler(this.buttonDecodeVIN_Click);
            this.buttonReadVINFromCar.ImageIndex = 0;
            this.buttonReadVINFromCar.ImageList = this.imageList1;
            this.buttonReadVINFromCar.Location = new Point(0x207, 15);
            this.buttonReadVINFromCar.Name = "buttonReadVINFromCar";
            this.buttonReadVINFromCar.Size = new Size(0x1b, 0x17);
            this.buttonReadVINFromCar.TabIndex = 3;
            this.toolTipProvider.SetToolTip(this.buttonReadVINFromCar, "Liest die VIN aus Ihrem Fahrzeug und zeigt diese an");
            this.buttonReadVINFromCar.UseVisualStyleBackColor = true;
            this.buttonReadVINFromCar.Click += new EventHandler(this.buttonReadVINFromCar_Click);
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "car.PNG");
            this.labelInfoVIN.BackColor = Color.White;
            this.labelInfoVIN.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelInfoVIN.Location = new Point(12, 9);
            this.labelInfoVIN.Name = "labelInfoVIN";
            this.labelInfoVIN.Padding = new Padding(0, 40, 0, 0);
            this.labelInfoVIN.Size = new Size(0x6f, 0x112);
            this.labelInfoVIN.TabIndex = 9;
            this.labelInfoVIN.Text = "Sofern Ihr Fahrzeug das Auslesen der VIN nicht unterstützt, können Sie diese auch manuell in das Feld \"VIN\" eingeben. Sie finden die VIN an Ihrem Fahrzeug an der Tür oder am Fahrgestell.";
            this.pictureInfoText.BackColor = Color.White;
            this.pictureInfoText.Location = new Point(15, 12);
            this.pictureInfoText.Name = "pictureInfoText";
            this.pictureInfoText.Size = new Size(0x62, 0x22);
            this.pictureInfoText.TabIndex = 10;
            this.pictureInfoText.TabStop = false;
            this.toolTipProvider.AutomaticDelay = 1;
            this.toolTipProvider.AutoPopDelay = 0x1388;
            this.toolTipProvider.InitialDelay = 1;
            this.toolTipProvider.ReshowDelay = 0;
            this.gridVehicleInfo.HelpVisible = false;
            this.gridVehicleInfo.Location = new Point(0x84, 0x2c);
            this.gridVehicleInfo.Name = "gridVehicleInfo";
            this.gridVehicleInfo.Size = new Size(0x19e, 0xcf);
            this.gridVehicleInfo.TabIndex = 4;
            base.AcceptButton = this.buttonDecodeVIN;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonClose;
            base.ClientSize = new Size(0x22e, 0x124);
            base.Controls.Add(this.gridVehicleInfo);
            base.Controls.Add(this.pictureInfoText);
            base.Controls.Add(this.labelInfoVIN);
            base.Controls.Add(this.buttonReadVINFromCar);
            base.Controls.Add(this.buttonDecodeVIN);
            base.Controls.Add(this.textVIN);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.labelVINDesc);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "VehicleInfoDialog";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "VehicleInfoDialog";
            base.Load += new EventHandler(this.VehicleInfoDialog_Load);
            ((ISupportInitialize)(this.pictureInfoText)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }

    /// <summary>
    /// Holds the strings copied from VINTranslate for the grid to show; it does no decoding itself.
    /// </summary>
    internal class VehicleDisplayContainer
    {
        private string _ModelYear;
        private string _Country;
        private string _Region;
        private string _Manufacturer;
        private string _Model;
        private string _PlantCode;

        public VehicleDisplayContainer()
        {
        }

        /// <summary>
        /// ReadOnly(true) makes PropertyGrid show the value without letting the user edit it; every
        /// property below carries the same attribute.
        /// </summary>
        [ReadOnly(true)]
        public string Country
        {
            get
            {
                return this._Country;
            }
            set
            {
                this._Country = value;
            }
        }

        [ReadOnly(true)]
        public string Manufacturer
        {
            get
            {
                return this._Manufacturer;
            }
            set
            {
                this._Manufacturer = value;
            }
        }

        [ReadOnly(true)]
        public string Model
        {
            get
            {
                return this._Model;
            }
            set
            {
                this._Model = value;
            }
        }

        [ReadOnly(true)]
        public string ModelYear
        {
            get
            {
                return this._ModelYear;
            }
            set
            {
                this._ModelYear = value;
            }
        }

        [ReadOnly(true)]
        public string PlantCode
        {
            get
            {
                return this._PlantCode;
            }
            set
            {
                this._PlantCode = value;
            }
        }

        [ReadOnly(true)]
        public string Region
        {
            get
            {
                return this._Region;
            }
            set
            {
                this._Region = value;
            }
        }
    }
}
