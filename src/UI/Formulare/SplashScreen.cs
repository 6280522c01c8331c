using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    /// <summary>
    /// Start picture shown before the main window is built. Program.ShowSplashScreen shows it
    /// modally on a thread of its own; it closes itself when timerClose runs out (2.5 s).
    /// </summary>
    /// <remarks>
    /// A plain borderless Form: it has no caption for Krypton to draw, and it measures and draws
    /// no text (no font scaling, no labels), only its picture.
    /// </remarks>
    public partial class SplashScreen : Form
    {
        /// <summary>
        /// Initialises the splash screen with the picture Splash_Main; the window takes the size
        /// of the picture.
        /// </summary>
        public SplashScreen()
        {
            InitializeComponent();
            // Only the caption is read here (for the task switcher; it is never drawn): the
            // splash runs on its own thread and leaves the shared resource culture alone.
            this.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.AppName;

            Image splash = this.BackgroundImage;
            if (splash != null)
            {
                this.ClientSize = splash.Size;
            }
        }

        private void SplashScreen_Shown(object sender, EventArgs e)
        {
            // The time counts from the moment the picture is on the screen.
            timerClose.Start();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Stop();
            Close();
        }
    }
}
