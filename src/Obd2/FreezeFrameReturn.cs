namespace TELDAFEN.CarDiagnosticCenter.Obd2
{
    /// <summary>
    /// The DTC that caused a freeze frame to be stored (mode 02 PID 02).
    /// </summary>
    public class FreezeFrameReturn
    {
        public FreezeFrameReturn(int ecuTarget, string dtc, int dtcNativeCode)
        {
            EcuTarget = ecuTarget;
            Dtc = dtc;
            DtcNativeCode = dtcNativeCode;
        }

        public int EcuTarget { get; private set; }

        public string Dtc { get; private set; }

        /// <summary>
        /// The raw DTC bytes added up; 0 means no freeze frame is stored.
        /// </summary>
        public int DtcNativeCode { get; private set; }
    }
}
