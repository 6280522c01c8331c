// Stand-in for the Krypton toolkit's KryptonForm/KryptonManager (ComponentFactory.Krypton.Toolkit):
// only the members this program uses. The palette settings are kept but change nothing in the
// drawing: forms look like plain Windows Forms.
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Palette modes the program chooses from (MainForm.Events.cs).</summary>
    public enum PaletteModeManager
    {
        ProfessionalSystem,
        Office2007Blue,
        Office2007Black
    }

    /// <summary>A plain <see cref="Form"/> with Krypton's extra caption text.</summary>
    public class KryptonForm : Form
    {
        private string _textExtra = string.Empty;

        /// <summary>Extra caption text (Krypton draws it after the title; kept here only as data).</summary>
        [DefaultValue("")]
        public string TextExtra
        {
            get { return _textExtra; }
            set { _textExtra = value ?? string.Empty; }
        }
    }

    /// <summary>Holds the global palette settings the program sets.</summary>
    public class KryptonManager : Component
    {
        public KryptonManager(IContainer container)
        {
            GlobalPaletteMode = PaletteModeManager.ProfessionalSystem;
            GlobalAllowFormChrome = true;
            container.Add(this);
        }

        [DefaultValue(PaletteModeManager.ProfessionalSystem)]
        public PaletteModeManager GlobalPaletteMode { get; set; }

        [DefaultValue(true)]
        public bool GlobalAllowFormChrome { get; set; }
    }
}
