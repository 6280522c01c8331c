/*
 * Holds readiness results per monitor as paired flags, one telling whether the monitor is
 * supported and one whether it is complete.
 */
namespace TELDAFEN.CarDiagnosticCenter.Obd2
{
    /// <summary>
    /// A value type of public fields, so it is copied on assignment and every flag defaults to
    /// false.
    /// </summary>
    public struct TestDataReturn
    {
        /// <summary>
        /// Three monitors come first, then eight more; each group lists its supported flags before
        /// its complete flags in the same order.
        /// </summary>
        public bool mIsSupportedMisfire;
        public bool mIsSupportedFuelSystem;
        public bool mIsSupportedComprehensiceComponent;
        public bool mIsCompleteMisfire;
        public bool mIsCompleteFuelSystem;
        public bool mIsCompleteComprehensiceComponent;
        public bool mIsSupportedCatalyst;
        public bool mIsSupportedHeatedCatalyst;
        public bool mIsSupportedEvaporativeSystem;
        public bool mIsSupportedSecondaryAirSystem;
        public bool mIsSupportedACSystemRefrigerant;
        public bool mIsSupportedOxygonSensor;
        public bool mIsSupportedOxygonSensorHeater;
        public bool mIsSupportedERGSystem;
        public bool mIsCompleteCatalyst;
        public bool mIsCompleteHeatedCatalyst;
        public bool mIsCompleteEvaporativeSystem;
        public bool mIsCompleteSecondaryAirSystem;
        public bool mIsCompleteACSystemRefrigerant;
        public bool mIsCompleteOxygonSensor;
        public bool mIsCompleteOxygonSensorHeater;
        public bool mIsCompleteERGSystem;
    }
}
