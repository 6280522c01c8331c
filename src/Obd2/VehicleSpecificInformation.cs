namespace TELDAFEN.CarDiagnosticCenter.Obd2
{
    /// <summary>
    /// Vehicle information of mode 09.
    /// </summary>
    public class VehicleSpecificInformation
    {
        public string VIN = string.Empty;
    }
}
