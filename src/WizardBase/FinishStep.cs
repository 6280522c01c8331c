using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WizardBase
{
    /// <summary>
    /// Last page of a wizard. It shows its BackgroundImage over the whole page, stretched to it;
    /// the text of the page comes from the controls placed on it. On this step the wizard's next
    /// button becomes the finish button.
    /// </summary>
    [ToolboxItem(true)]
    public class FinishStep : WizardStep
    {
        public FinishStep()
        {
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;
            BackgroundImageLayout = ImageLayout.Stretch;
        }
    }
}
