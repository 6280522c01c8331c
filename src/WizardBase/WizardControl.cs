using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WizardBase
{
    /// <summary>
    /// Wizard that shows its steps one at a time above a row of buttons: Help on the left, and
    /// Back, Next and Cancel on the right. On the last step Next is labelled with
    /// FinishButtonText and raises FinishButtonClick instead of moving on.
    /// </summary>
    /// <remarks>
    /// NextButtonClick is raised before the step changes, while CurrentStepIndex still names the
    /// step being left; setting Cancel in its arguments keeps that step. FinishButtonClick and
    /// CancelButtonClick only report the click: closing the form is up to the handler.
    /// </remarks>
    [DefaultEvent("NextButtonClick")]
    public partial class WizardControl : UserControl
    {
        private readonly WizardStepCollection wizardSteps;
        private int currentStepIndex = -1;

        private bool backButtonEnabled = true;
        private bool backButtonVisible = true;
        private bool nextButtonEnabled = true;
        private bool nextButtonVisible = true;
        private bool cancelButtonEnabled = true;
        private bool cancelButtonVisible = true;
        private bool helpButtonEnabled = true;
        private bool helpButtonVisible = true;

        private string backButtonText = "< &Back";
        private string nextButtonText = "&Next >";
        private string finishButtonText = "&Finish";
        private string cancelButtonText = "Cancel";

        /// <summary>
        /// Raised by the next button before the following step is shown (not on the last step).
        /// </summary>
        public event WizardNextButtonClickEventHandler NextButtonClick;

        /// <summary>
        /// Raised by the next button on the last step, where it reads FinishButtonText.
        /// </summary>
        public event EventHandler FinishButtonClick;

        /// <summary>
        /// Raised by the cancel button (and by Escape when the form uses CancelButton).
        /// </summary>
        public event EventHandler CancelButtonClick;

        public WizardControl()
        {
            wizardSteps = new WizardStepCollection(this);
            InitializeComponent();
            UpdateButtons();
        }

        #region Properties

        /// <summary>
        /// The steps in the order Next walks through them. The first step added is shown first.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardStepCollection WizardSteps
        {
            get { return wizardSteps; }
        }

        /// <summary>
        /// Index of the shown step, -1 while the wizard has no steps. Setting it shows that step
        /// without raising the button events.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CurrentStepIndex
        {
            get { return currentStepIndex; }
            set
            {
                if (value != currentStepIndex)
                    ShowStep(value);
            }
        }

        /// <summary>
        /// The cancel button, for a form's CancelButton so that Escape cancels the wizard.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Button CancelButton
        {
            get { return buttonCancel; }
        }

        /// <summary>
        /// Whether the back button may be used; it is disabled on the first step anyway.
        /// </summary>
        public bool BackButtonEnabled
        {
            get { return backButtonEnabled; }
            set { backButtonEnabled = value; UpdateButtons(); }
        }

        public bool BackButtonVisible
        {
            get { return backButtonVisible; }
            set { backButtonVisible = value; UpdateButtons(); }
        }

        public string BackButtonText
        {
            get { return backButtonText; }
            set { backButtonText = value ?? string.Empty; UpdateButtons(); }
        }

        /// <summary>
        /// Whether the next button (the finish button on the last step) may be used.
        /// </summary>
        public bool NextButtonEnabled
        {
            get { return nextButtonEnabled; }
            set { nextButtonEnabled = value; UpdateButtons(); }
        }

        public bool NextButtonVisible
        {
            get { return nextButtonVisible; }
            set { nextButtonVisible = value; UpdateButtons(); }
        }

        public string NextButtonText
        {
            get { return nextButtonText; }
            set { nextButtonText = value ?? string.Empty; UpdateButtons(); }
        }

        /// <summary>
        /// Text of the next button while the last step is shown.
        /// </summary>
        public string FinishButtonText
        {
            get { return finishButtonText; }
            set { finishButtonText = value ?? string.Empty; UpdateButtons(); }
        }

        public bool CancelButtonEnabled
        {
            get { return cancelButtonEnabled; }
            set { cancelButtonEnabled = value; UpdateButtons(); }
        }

        public bool CancelButtonVisible
        {
            get { return cancelButtonVisible; }
            set { cancelButtonVisible = value; UpdateButtons(); }
        }

        public string CancelButtonText
        {
            get { return cancelButtonText; }
            set { cancelButtonText = value ?? string.Empty; UpdateButtons(); }
        }

        public bool HelpButtonEnabled
        {
            get { return helpButtonEnabled; }
            set { helpButtonEnabled = value; UpdateButtons(); }
        }

        public bool HelpButtonVisible
        {
            get { return helpButtonVisible; }
            set { helpButtonVisible = value; UpdateButtons(); }
        }

        private bool IsLastStep
        {
            get { return currentStepIndex >= 0 && currentStepIndex == wizardSteps.Count - 1; }
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Does what the next button does: on the last step it raises FinishButtonClick,
        /// otherwise it raises NextButtonClick and, unless a handler cancels, shows the following
        /// step.
        /// </summary>
        public void Next()
        {
            if (currentStepIndex < 0)
                return;
            if (IsLastStep)
            {
                OnFinishButtonClick(EventArgs.Empty);
                return;
            }
            WizardNextButtonClickEventArgs args = new WizardNextButtonClickEventArgs(currentStepIndex, currentStepIndex + 1);
            OnNextButtonClick(args);
            if (!args.Cancel)
                CurrentStepIndex = args.NewStepIndex;
        }

        /// <summary>
        /// Does what the back button does: shows the previous step. Nothing happens on the first
        /// step.
        /// </summary>
        public void Back()
        {
            if (currentStepIndex <= 0)
                return;
            CurrentStepIndex = currentStepIndex - 1;
        }

        private void ShowStep(int index)
        {
            panelSteps.SuspendLayout();
            for (int i = 0; i < wizardSteps.Count; i++)
            {
                wizardSteps[i].Visible = i == index;
            }
            if (index >= 0)
                wizardSteps[index].BringToFront();
            panelSteps.ResumeLayout();

            currentStepIndex = index;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // Called from property setters while InitializeComponent still runs.
            if (buttonNext == null)
                return;

            buttonBack.Text = backButtonText;
            buttonBack.Visible = backButtonVisible;
            buttonBack.Enabled = backButtonEnabled && currentStepIndex > 0;

            buttonNext.Text = IsLastStep ? finishButtonText : nextButtonText;
            buttonNext.Visible = nextButtonVisible;
            buttonNext.Enabled = nextButtonEnabled && currentStepIndex >= 0;

            buttonCancel.Text = cancelButtonText;
            buttonCancel.Visible = cancelButtonVisible;
            buttonCancel.Enabled = cancelButtonEnabled;

            buttonHelp.Visible = helpButtonVisible;
            buttonHelp.Enabled = helpButtonEnabled;
        }

        internal void OnStepInserted(int index, WizardStep step)
        {
            step.Visible = false;
            panelSteps.Controls.Add(step);
            if (currentStepIndex < 0)
            {
                ShowStep(0);
            }
            else
            {
                if (index <= currentStepIndex)
                    currentStepIndex++;
                UpdateButtons();
            }
        }

        #endregion

        #region Event raisers

        protected virtual void OnNextButtonClick(WizardNextButtonClickEventArgs e)
        {
            WizardNextButtonClickEventHandler handler = NextButtonClick;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnFinishButtonClick(EventArgs e)
        {
            EventHandler handler = FinishButtonClick;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnCancelButtonClick(EventArgs e)
        {
            EventHandler handler = CancelButtonClick;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #region Button handlers

        private void buttonBack_Click(object sender, EventArgs e)
        {
            Back();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            Next();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            OnCancelButtonClick(EventArgs.Empty);
        }

        #endregion
    }
}
