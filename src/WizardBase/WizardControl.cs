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
    /// NextButtonClick and BackButtonClick are raised before the step changes, while
    /// CurrentStepIndex still names the step being left; setting Cancel in their arguments keeps
    /// that step. FinishButtonClick, CancelButtonClick and HelpButtonClick only report the click:
    /// closing the form is up to the handler.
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
        private string helpButtonText = "&Help";

        /// <summary>
        /// Raised by the back button before the previous step is shown.
        /// </summary>
        public event WizardClickEventHandler BackButtonClick;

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

        /// <summary>
        /// Raised by the help button.
        /// </summary>
        public event EventHandler HelpButtonClick;

        /// <summary>
        /// Raised after another step has become the shown one.
        /// </summary>
        public event EventHandler CurrentStepIndexChanged;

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
        [Category("Wizard"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardStepCollection WizardSteps
        {
            get { return wizardSteps; }
        }

        /// <summary>
        /// Index of the shown step, -1 while the wizard has no steps. Setting it shows that step
        /// without raising the button events.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CurrentStepIndex
        {
            get { return currentStepIndex; }
            set
            {
                if (value < 0 || value >= wizardSteps.Count)
                    throw new ArgumentOutOfRangeException("value", value, "No wizard step has this index.");
                if (value != currentStepIndex)
                    ShowStep(value);
            }
        }

        /// <summary>
        /// The shown step, or null while the wizard has no steps.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WizardStep CurrentStep
        {
            get { return currentStepIndex < 0 ? null : wizardSteps[currentStepIndex]; }
        }

        /// <summary>
        /// The cancel button, for a form's CancelButton so that Escape cancels the wizard.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Button CancelButton
        {
            get { return buttonCancel; }
        }

        /// <summary>
        /// The next button, which reads FinishButtonText on the last step.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Button NextButton
        {
            get { return buttonNext; }
        }

        /// <summary>
        /// Whether the back button may be used; it is disabled on the first step anyway.
        /// </summary>
        [Category("Wizard"), DefaultValue(true)]
        public bool BackButtonEnabled
        {
            get { return backButtonEnabled; }
            set { backButtonEnabled = value; UpdateButtons(); }
        }

        [Category("Wizard"), DefaultValue(true)]
        public bool BackButtonVisible
        {
            get { return backButtonVisible; }
            set { backButtonVisible = value; UpdateButtons(); }
        }

        [Category("Wizard"), DefaultValue("< &Back"), Localizable(true)]
        public string BackButtonText
        {
            get { return backButtonText; }
            set { backButtonText = value ?? string.Empty; UpdateButtons(); }
        }

        /// <summary>
        /// Whether the next button (the finish button on the last step) may be used.
        /// </summary>
        [Category("Wizard"), DefaultValue(true)]
        public bool NextButtonEnabled
        {
            get { return nextButtonEnabled; }
            set { nextButtonEnabled = value; UpdateButtons(); }
        }

        [Category("Wizard"), DefaultValue(true)]
        public bool NextButtonVisible
        {
            get { return nextButtonVisible; }
            set { nextButtonVisible = value; UpdateButtons(); }
        }

        [Category("Wizard"), DefaultValue("&Next >"), Localizable(true)]
        public string NextButtonText
        {
            get { return nextButtonText; }
            set { nextButtonText = value ?? string.Empty; UpdateButtons(); }
        }

        /// <summary>
        /// Text of the next button while the last step is shown.
        /// </summary>
        [Category("Wizard"), DefaultValue("&Finish"), Localizable(true)]
        public string FinishButtonText
        {
            get { return finishButtonText; }
            set { finishButtonText = value ?? string.Empty; UpdateButtons(); }
        }

        [Category("Wizard"), DefaultValue(true)]
        public bool CancelButtonEnabled
        {
            get { return cancelButtonEnabled; }
            set { cancelButtonEnabled = value; UpdateButtons(); }
        }

        [Category("Wizard"), DefaultValue(true)]
        public bool CancelButtonVisible
        {
            get { return cancelButtonVisible; }
            set { cancelButtonVisible = value; UpdateButtons(); }
        }

        [Category("Wizard"), DefaultValue("Cancel"), Localizable(true)]
        public string CancelButtonText
        {
            get { return cancelButtonText; }
            set { cancelButtonText = value ?? string.Empty; UpdateButtons(); }
        }

        [Category("Wizard"), DefaultValue(true)]
        public bool HelpButtonEnabled
        {
            get { return helpButtonEnabled; }
            set { helpButtonEnabled = value; UpdateButtons(); }
        }

        [Category("Wizard"), DefaultValue(true)]
        public bool HelpButtonVisible
        {
            get { return helpButtonVisible; }
            set { helpButtonVisible = value; UpdateButtons(); }
        }

        [Category("Wizard"), DefaultValue("&Help"), Localizable(true)]
        public string HelpButtonText
        {
            get { return helpButtonText; }
            set { helpButtonText = value ?? string.Empty; UpdateButtons(); }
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
            // A handler may have removed steps, so the target is checked again.
            if (!args.Cancel && args.NewStepIndex < wizardSteps.Count)
                CurrentStepIndex = args.NewStepIndex;
        }

        /// <summary>
        /// Does what the back button does: raises BackButtonClick and, unless a handler cancels,
        /// shows the previous step. Nothing happens on the first step.
        /// </summary>
        public void Back()
        {
            if (currentStepIndex <= 0)
                return;
            WizardClickEventArgs args = new WizardClickEventArgs(currentStepIndex, currentStepIndex - 1);
            OnBackButtonClick(args);
            if (!args.Cancel && args.NewStepIndex < wizardSteps.Count)
                CurrentStepIndex = args.NewStepIndex;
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
            OnCurrentStepIndexChanged(EventArgs.Empty);
        }

        private void UpdateButtons()
        {
            // Called from property setters while InitializeComponent still runs.
            if (buttonNext == null)
                return;

            bool hadFocus = buttonBack.Focused;

            buttonBack.Text = backButtonText;
            buttonBack.Visible = backButtonVisible;
            buttonBack.Enabled = backButtonEnabled && currentStepIndex > 0;

            buttonNext.Text = IsLastStep ? finishButtonText : nextButtonText;
            buttonNext.Visible = nextButtonVisible;
            buttonNext.Enabled = nextButtonEnabled && currentStepIndex >= 0;

            buttonCancel.Text = cancelButtonText;
            buttonCancel.Visible = cancelButtonVisible;
            buttonCancel.Enabled = cancelButtonEnabled;

            buttonHelp.Text = helpButtonText;
            buttonHelp.Visible = helpButtonVisible;
            buttonHelp.Enabled = helpButtonEnabled;

            // Going back to the first step disables the focused back button; the focus then
            // moves to the next button instead of getting lost.
            if (hadFocus && !buttonBack.Enabled && buttonNext.CanFocus)
                buttonNext.Focus();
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

        internal void OnStepRemoved(int index, WizardStep step)
        {
            panelSteps.Controls.Remove(step);
            if (wizardSteps.Count == 0)
            {
                ShowStep(-1);
            }
            else if (index < currentStepIndex)
            {
                currentStepIndex--;
                UpdateButtons();
            }
            else if (index == currentStepIndex)
            {
                ShowStep(Math.Min(index, wizardSteps.Count - 1));
            }
            else
            {
                UpdateButtons();
            }
        }

        #endregion

        #region Event raisers

        protected virtual void OnBackButtonClick(WizardClickEventArgs e)
        {
            WizardClickEventHandler handler = BackButtonClick;
            if (handler != null)
                handler(this, e);
        }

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

        protected virtual void OnHelpButtonClick(EventArgs e)
        {
            EventHandler handler = HelpButtonClick;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnCurrentStepIndexChanged(EventArgs e)
        {
            EventHandler handler = CurrentStepIndexChanged;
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

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            OnHelpButtonClick(EventArgs.Empty);
        }

        #endregion
    }
}
