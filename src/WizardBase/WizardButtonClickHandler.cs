/*
 * Delegate type for handlers that receive the wizard control and its click arguments.
 */
namespace WizardBase
{
    public delegate void WizardClickEventHandler(
        WizardControl sender,
        WizardClickEventArgs args
        );
}
