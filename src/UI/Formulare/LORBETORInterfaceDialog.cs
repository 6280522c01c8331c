using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR;
using System.Drawing;

namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    public partial class LORBETORInterfaceDialog : KryptonForm
    {
        private Obd2InterfaceBase _obd2LorbetorInterface;
        
        /// <summary>
        /// The adapter is read in the constructor, so it must already be connected when the dialog
        /// is created; the ref parameter is only copied into the field and never reassigned.
        /// </summary>
        public LORBETORInterfaceDialog(ref Obd2InterfaceBase obdInterface)
        {
        	// Uebergebene LORBETOR-Schnittstelle-Instanz
            _obd2LorbetorInterface = obdInterface;

            // Initialisiere die Komponenten der Form
            InitializeComponent();
			
			// CultureInfo mitteilen
			InitializeCultureInfo(Thread.CurrentThread.CurrentCulture.Name);
            
            // Info Symbol
            pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
            
            // Was steht im Interface derzeit wirklich drin 
            textOriginalName.Text = _obd2LorbetorInterface.ReadChipIdent();
        }
        
        /// <summary>
        /// Resources.Culture is static, so setting it here changes the language of every later
        /// resource lookup, not just this dialog's title.
        /// </summary>
        private void InitializeCultureInfo(string culture)
        {
        	// CultureInfo für Obd2
            Resources.Culture = new CultureInfo(culture);
            // Fenster mit Obd2 UI Sprache belegen.
            this.Text = Resources.RESAGVInterfaceDialogTitle;
        }

        
        #region Buttons
        
        /// <summary>
        /// Setzt den im dem Textfeld enthaltenen Wert in das Modul ein
        /// </summary>
        void buttonNewName_Click(object sender, EventArgs e)
        {
            // Only the two adapter types checked here can be renamed; any other interface skips
            // the write, and the read-back below still runs, so the field simply keeps showing the
            // current name.
            if (_obd2LorbetorInterface is Obd2InterfaceDiamexDXM)
            {
    			(_obd2LorbetorInterface as Obd2InterfaceDiamexDXM).SetInterfaceIdenticalText(textNewName.Text);
            }
            else if (_obd2LorbetorInterface is Obd2InterfaceLORBETOR2055)
            {
    			(_obd2LorbetorInterface as Obd2InterfaceLORBETOR2055).SetInterfaceIdenticalText(textNewName.Text);
            }
            
            // Was steht im Interface derzeit wirklich drin 
            textOriginalName.Text = _obd2LorbetorInterface.ReadChipIdent();

        }
        

        /// <summary>
        /// Original-Wert laden
        /// </summary>
        void buttonOriginalName_Click(object sender, EventArgs e)
        {
            // Restoring the factory name follows the same type dispatch as setting a new one;
            // unsupported adapters are left untouched and only re-read.
            if (_obd2LorbetorInterface is Obd2InterfaceDiamexDXM)
            {
    			(_obd2LorbetorInterface as Obd2InterfaceDiamexDXM).RestoreInterfaceIdenticalText();
            }
            else if (_obd2LorbetorInterface is Obd2InterfaceLORBETOR2055)
            {
    			(_obd2LorbetorInterface as Obd2InterfaceLORBETOR2055).RestoreInterfaceIdenticalText();
            } 

            // Was steht im Interface derzeit wirklich drin 
            textOriginalName.Text = _obd2LorbetorInterface.ReadChipIdent();
        }
        #endregion
    }
}
