namespace TELDAFEN.CarDiagnosticCenter.Enums
{
    /// <summary>
    /// OBD2 service (mode) numbers as sent in a request.
    /// </summary>
    public enum Obd2Mode
    {
        Mode1 = 1,
        Mode2 = 2,
        Mode9 = 9,
    }
}
