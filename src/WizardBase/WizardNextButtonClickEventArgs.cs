namespace WizardBase
{
    /// <summary>
    /// Arguments of the wizard's next button. The event is raised before the step changes, so a
    /// handler can check the inputs of the current step and set Cancel to stay on it.
    /// </summary>
    public class WizardNextButtonClickEventArgs : WizardClickEventArgs
    {
        public WizardNextButtonClickEventArgs(int currentStepIndex, int newStepIndex)
            : base(currentStepIndex, newStepIndex)
        {
        }
    }
}
