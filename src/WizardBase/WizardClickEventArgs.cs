using System.ComponentModel;

namespace WizardBase
{
    /// <summary>
    /// Arguments of a wizard button that moves between steps. Setting Cancel keeps the wizard on
    /// the step it shows.
    /// </summary>
    public class WizardClickEventArgs : CancelEventArgs
    {
        private readonly int currentStepIndex;
        private readonly int newStepIndex;

        public WizardClickEventArgs(int currentStepIndex, int newStepIndex)
        {
            this.currentStepIndex = currentStepIndex;
            this.newStepIndex = newStepIndex;
        }

        /// <summary>
        /// Index of the step shown while the button was clicked; the step is still shown while
        /// the event runs.
        /// </summary>
        public int CurrentStepIndex
        {
            get { return currentStepIndex; }
        }

        /// <summary>
        /// Index of the step the wizard shows next unless the event is cancelled.
        /// </summary>
        public int NewStepIndex
        {
            get { return newStepIndex; }
        }
    }
}
