/*
 * Shows and edits vehicle data (plate, mileage, manufacturer, type and ident number) kept in the
 * application settings. The constructor builds the controls, replaces their designer captions with
 * localized resource strings and fills the fields from the saved settings. Only the OK click
 * writes the fields back and persists them; Cancel closes the dialog without saving anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using ComponentFactory.Krypton.Toolkit;

namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    public class CarSettingsDialog : KryptonForm
    {  
        private System.ComponentModel.IContainer components;
        private TextBox textTyp;
        private Button buttonCancel;
        private Button buttonOK;
        private ComboBox comboManufacture;
        private TextBox textIdent;
        private TextBox textKM;
        private Label labelIdent;
        private Label labelType;
        private Label labelManufacture;
        private Label labelKM;
        private TextBox textPlate;
        private Label labelPlate;
 
        public CarSettingsDialog()
        {
            InitializeComponent();
            // Must run after InitializeComponent because the labels and buttons are created there;
            // the resource strings overwrite the German captions the designer assigned.
            InitializeCultureInfo(Thread.CurrentThread.CurrentCulture.Name);
            LoadConfiguration();
        }

        private void InitializeCultureInfo(string culture)
        {
            // Resources.Culture is static, so this changes the culture for every later lookup
            // through the resources class, not only for this dialog.
            TELDAFEN.CarDiagnosticCenter.Properties.Resources.Culture = new System.Globalization.CultureInfo(culture);
            this.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESCarConfig_Title;
            labelPlate.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESCarConfig_Plate;
            labelKM.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESCarConfig_KM;
            labelManufacture.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESCarConfig_Manufacture;
            labelType.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESCarConfig_Type;
            labelIdent.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESCarConfig_Ident;
            buttonOK.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESButtonOK;
            buttonCancel.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESButtonCancel;

        }

        /// <summary>
        /// All five values are stored as the raw control text, so mileage is kept as whatever
        /// string was typed; Save persists them so LoadConfiguration sees them on the next open.
        /// </summary>
        private void SaveConfiguration()
        {
            Properties.Settings.Default.CarPlate = textPlate.Text;
            Properties.Settings.Default.CarKM = textKM.Text;
            Properties.Settings.Default.CarManufacture = comboManufacture.Text;
            Properties.Settings.Default.CarTyp = textTyp.Text;
            Properties.Settings.Default.CarIdent = textIdent.Text;
            Properties.Settings.Default.Save();
        }

        private void LoadConfiguration()
        {
            textPlate.Text = Properties.Settings.Default.CarPlate;
            textKM.Text = Properties.Settings.Default.CarKM;
            // With the default DropDown style the combo accepts any text, so a saved manufacturer
            // that is not in the item list still appears.
            comboManufacture.Text =  Properties.Settings.Default.CarManufacture;
            textTyp.Text = Properties.Settings.Default.CarTyp;
            textIdent.Text = Properties.Settings.Default.CarIdent;
        }

        /// <summary>
        /// The designer gives buttonOK DialogResult.OK, so the form closes with OK after this
        /// handler has saved; buttonCancel has no handler and closes without saving.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveConfiguration();
        }
    
        /// <summary>
        /// Releases the components container when disposing, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert
        /// werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.textTyp = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboManufacture = new System.Windows.Forms.ComboBox();
            this.textIdent = new System.Windows.Forms.TextBox();
            this.textKM = new System.Windows.Forms.TextBox();
            this.labelIdent = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelManufacture = new System.Windows.Forms.Label();
            this.labelKM = new System.Windows.Forms.Label();
            this.textPlate = new System.Windows.Forms.TextBox();
            this.labelPlate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textTyp
            // 
            this.textTyp.Location = new System.Drawing.Point(15, 130);
            this.textTyp.Name = "textTyp";
            this.textTyp.Size = new System.Drawing.Size(295, 20);
            this.textTyp.TabIndex = 13;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(224, 218);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(86, 26);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.Text = "&Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(132, 218);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(86, 26);
            this.buttonOK.TabIndex = 18;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // comboManufacture
            // 
            this.comboManufacture.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboManufacture.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboManufacture.FormattingEnabled = true;
            this.comboManufacture.Items.AddRange(new object[] {
            "Alfa Romeo",
            "Mazda",
            "Audi",
            "Mercedes",
            "BMW",
            "Mica Peak",
            "Mini",
            "Mitsubishi",
            "Cadillac",
            "Morgan",
            "Chevrolet",
            "Chrysler",
            "Citroen",
            "Nissan",
            "Daimler-Chrysler",
            "Opel",
            "Peugeot",
            "Porsche",
            "Ferrari",
            "Renault",
            "Fiat",
            "Rolls Royce",
            "Rover",
            "Ford",
            "Saab",
            "Honda",
            "Seat",
            "Smart",
            "Hyundai",
            "Subaru",
            "Suzuki",
            "Jaguar",
            "Toyota",
            "Jeep",
            "Kawasaki",
            "Kia",
            "Volkswagen",
            "Volvo",
            "Lamborghini",
            "Yamaha",
            "Lancia",
            "Maserati"});
            this.comboManufacture.Location = new System.Drawing.Point(15, 81);
            this.comboManufacture.Name = "comboManufacture";
            this.comboManufacture.Size = new System.Drawing.Size(295, 21);
            this.comboManufacture.TabIndex = 11;
            // 
            // textIdent
            // 
            this.textIdent.Location = new System.Drawing.Point(15, 180);
            this.textIdent.Name = "textIdent";
            this.textIdent.Size = new System.Drawing.Size(295, 20);
            this.textIdent.TabIndex = 14;
            // 
            // textKM
            // 
            this.textKM.Location = new System.Drawing.Point(180, 34);
            this.textKM.Name = "textKM";
            this.textKM.Size = new System.Drawing.Size(130, 20);
            this.textKM.TabIndex = 9;
            // 
            // labelIdent
            // 
            this.labelIdent.AutoSize = true;
            this.labelIdent.Location = new System.Drawing.Point(12, 164);
            this.labelIdent.Name = "labelIdent";
            this.labelIdent.Size = new System.Drawing.Size(68, 13);
            this.labelIdent.TabIndex = 16;
            this.labelIdent.Text = "Fzg-Ident.Nr:";
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(12, 114);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(48, 13);
            this.labelType.TabIndex = 15;
            this.labelType.Text = "Fzg-Typ:";
            // 
            // labelManufacture
            // 
            this.labelManufacture.AutoSize = true;
            this.labelManufacture.Location = new System.Drawing.Point(12, 65);
            this.labelManufacture.Name = "labelManufacture";
            this.labelManufacture.Size = new System.Drawing.Size(74, 13);
            this.labelManufacture.TabIndex = 12;
            this.labelManufacture.Text = "Fzg-Hersteller:";
            // 
            // labelKM
            // 
            this.labelKM.AutoSize = true;
            this.labelKM.Location = new System.Drawing.Point(177, 18);
            this.labelKM.Name = "labelKM";
            this.labelKM.Size = new System.Drawing.Size(79, 13);
            this.labelKM.TabIndex = 10;
            this.labelKM.Text = "Kilometerstand:";
            // 
            // textPlate
            // 
            this.textPlate.Location = new System.Drawing.Point(15, 34);
            this.textPlate.Name = "textPlate";
            this.textPlate.Size = new System.Drawing.Size(130, 20);
            this.textPlate.TabIndex = 7;
            // 
            // labelPlate
            // 
            this.labelPlate.AutoSize = true;
            this.labelPlate.Location = new System.Drawing.Point(12, 18);
            this.labelPlate.Name = "labelPlate";
            this.labelPlate.Size = new System.Drawing.Size(98, 13);
            this.labelPlate.TabIndex = 8;
            this.labelPlate.Text = "Amtl. Kennzeichen:";
            // 
            // CarSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(322, 254);
            this.Controls.Add(this.textTyp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.comboManufacture);
            this.Controls.Add(this.textIdent);
            this.Controls.Add(this.textKM);
            this.Controls.Add(this.labelIdent);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelManufacture);
            this.Controls.Add(this.labelKM);
            this.Controls.Add(this.textPlate);
            this.Controls.Add(this.labelPlate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CarSettingsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KFZ-Daten für Berichte";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
