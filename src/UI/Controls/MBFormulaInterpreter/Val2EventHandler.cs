/*
 * Delegate type for a function that combines two doubles into one double result.
 */
namespace TELDAFEN.CarDiagnosticCenter.UI.Controls.MBFormulaInterpreter
{
    public delegate double Val2EH(double v1, double v2);
}
