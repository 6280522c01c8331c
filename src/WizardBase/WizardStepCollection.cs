using System;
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

        /// <summary>
        /// Adds several steps at once, in the given order.
        /// </summary>
        public void AddRange(WizardStep[] steps)
        {
            if (steps == null)
                throw new ArgumentNullException("steps");
            foreach (WizardStep step in steps)
                Add(step);
        }

        protected override void InsertItem(int index, WizardStep item)
        {
            CheckNewItem(item);
            base.InsertItem(index, item);
            owner.OnStepInserted(index, item);
        }

        protected override void SetItem(int index, WizardStep item)
        {
            CheckNewItem(item);
            WizardStep old = this[index];
            base.SetItem(index, item);
            owner.OnStepRemoved(index, old);
            owner.OnStepInserted(index, item);
        }

        protected override void RemoveItem(int index)
        {
            WizardStep old = this[index];
            base.RemoveItem(index);
            owner.OnStepRemoved(index, old);
        }

        protected override void ClearItems()
        {
            WizardStep[] old = new WizardStep[Count];
            CopyTo(old, 0);
            base.ClearItems();
            for (int i = old.Length - 1; i >= 0; i--)
                owner.OnStepRemoved(i, old[i]);
        }

        private void CheckNewItem(WizardStep item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // One step object can only sit at one place of one wizard.
            if (Contains(item))
                throw new ArgumentException("The step is already part of this wizard.", "item");
        }
    }
}
