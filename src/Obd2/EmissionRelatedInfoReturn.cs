namespace TELDAFEN.CarDiagnosticCenter.Obd2
{
    /// <summary>
    /// One diagnostic trouble code (mode 03 or 07) and the ECU that reported it.
    /// </summary>
    public class EmissionRelatedInfoReturn
    {
        public EmissionRelatedInfoReturn(int ecuTarget, string errorCode)
        {
            EcuTarget = ecuTarget;
            ErrorCode = errorCode;
        }

        public int EcuTarget { get; private set; }

        /// <summary>
        /// The code as text, e.g. P0133.
        /// </summary>
        public string ErrorCode { get; private set; }

        /// <summary>
        /// Turns the two DTC bytes into the SAE J2012 text: the top two bits choose the letter
        /// (P, C, B, U), the next two the first digit, then three hex digits (01 33 -> P0133).
        /// </summary>
        public static string CastErrorCodeToString(byte high, byte low)
        {
            return string.Format("{0}{1}{2:X1}{3:X2}", "PCBU"[high >> 6], (high >> 4) & 0x03, high & 0x0F, low);
        }
    }
}
