using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TELDAFEN.CarDiagnosticCenter.UI.Controls.MBFormulaInterpreter;

namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    /// <summary>
    /// Editor for the user formula that turns a sensor value into an own value. The sensor value
    /// is the variable x of the formula, e.g. "x*2" or "((x-273)/9)*5+32"; the syntax is that of
    /// Interpreter2 (+ - * / % ^, brackets, sqr sin cos tan log abs fac, PI).
    /// </summary>
    public partial class FormulaDialog : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Initialisiert den Formeldialog
        /// </summary>
        public FormulaDialog()
        {
            InitializeComponent();
            InitializeCultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);

            pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
        }

        private void InitializeCultureInfo(string culture)
        {
            // This sets the shared resource culture for the whole application, not just this
            // dialog.
            TELDAFEN.CarDiagnosticCenter.Properties.Resources.Culture = new System.Globalization.CultureInfo(culture);

            this.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESFormulaDlgTitle;
            this.labelFormulaDesc.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESFormulaDescText;
            this.buttonOK.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESButtonOK;
            this.buttonCancel.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESButtonCancel;
        }

        /// <summary>
        /// The formula over x. After OK it holds the checked formula in the form
        /// NormalizeFormula gives it (no blanks, X written as x).
        /// </summary>
        public string FormulaText
        {
            get { return textFormula.Text; }
            set { textFormula.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// Brings a formula into the form Interpreter2 reads: blanks are dropped (the interpreter
        /// does not skip them) and the capital X of the help text becomes the variable x (the
        /// interpreter knows only lower-case variables; no other name contains an X).
        /// </summary>
        public static string NormalizeFormula(string formula)
        {
            if (formula == null)
                return string.Empty;
            StringBuilder sb = new StringBuilder(formula.Length);
            foreach (char c in formula)
            {
                if (char.IsWhiteSpace(c))
                    continue;
                sb.Append(c == 'X' ? 'x' : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// True if Interpreter2 can parse the formula as it is given (call NormalizeFormula
        /// first). Only the parse is tried; the variables of the interpreter are left alone.
        /// </summary>
        public static bool IsValidFormula(string formula)
        {
            if (string.IsNullOrEmpty(formula))
                return false;
            // Some formulas it cannot parse (an open bracket) make the interpreter throw.
            try
            {
                VFFormelElement element = Interpreter2.DoFormula(formula);
                return !Interpreter2.Error && element != null;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string formula = NormalizeFormula(textFormula.Text);
            if (!IsValidFormula(formula))
            {
                // The dialog stays open so the formula can be corrected.
                MessageBox.Show(TELDAFEN.CarDiagnosticCenter.Properties.Resources.MSGFormularInvalid,
                    TELDAFEN.CarDiagnosticCenter.Properties.Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textFormula.Focus();
                textFormula.SelectAll();
                return;
            }

            textFormula.Text = formula;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
