/*
 * Delegate type for a function that maps one double to a double result.
 */
namespace TELDAFEN.CarDiagnosticCenter.UI.Controls.MBFormulaInterpreter
{
    public delegate double Val1EH(double val);
}
