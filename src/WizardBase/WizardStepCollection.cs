using System.Collections.ObjectModel;

namespace WizardBase
{
    /// <summary>
    /// The ordered steps of a WizardControl. Adding a step places it on the wizard; the order of
    /// the collection is the order in which Next walks through the steps.
    /// </summary>
    public class WizardStepCollection : Collection<WizardStep>
    {
        private readonly WizardControl owner;

        internal WizardStepCollection(WizardControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, WizardStep item)
        {
            base.InsertItem(index, item);
            owner.OnStepInserted(index, item);
        }
    }
}
