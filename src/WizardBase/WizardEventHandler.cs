/*
 * Delegate type for handlers that receive the wizard control and its next-button click arguments.
 */
namespace WizardBase
{
    public delegate void WizardNextButtonClickEventHandler(
        WizardControl sender,
        WizardNextButtonClickEventArgs args
        );
}
