namespace TELDAFEN.CarDiagnosticCenter.Obd2
{
    /// <summary>
    /// Malfunction indicator lamp state and number of stored DTCs (mode 01 PID 01, byte A).
    /// </summary>
    public class MilStatusDtcCountReturn
    {
        public MilStatusDtcCountReturn(bool milOn, byte dtcCount)
        {
            MilOn = milOn;
            DtcCount = dtcCount;
        }

        public bool MilOn { get; private set; }

        public byte DtcCount { get; private set; }
    }
}
