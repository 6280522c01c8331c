namespace TELDAFEN.CarDiagnosticCenter.Report.PdfFile
{
    /// <summary>
    /// Writes the error report (workshop, car, DTCs, freeze frame) as a PDF file.
    /// </summary>
    internal class ErrorReportPdf
    {
    }
}
