using TELDAFEN.CarDiagnosticCenter.DataAccess;

namespace TELDAFEN.CarDiagnosticCenter.Obd2
{
    /// <summary>
    /// Common base of the adapter classes: an adapter is driven over a DataAccessBase transport
    /// and hands out the protocol handler (GenericMode) for the protocol it talks to the car.
    /// </summary>
    public abstract class Obd2InterfaceBase
    {
        protected Obd2InterfaceBase()
        {
        }

        public abstract DataAccessBase DataAccess { get; set; }
        public abstract Obd2ProtocolBase GenericMode { get; }
        public abstract Obd2Protocol ProtocolType { get; set; }

        public abstract string GetInterfaceName();
        public abstract string InitializeInterface();
        public abstract void CloseInterface();
        public abstract bool IsInterfaceReady();
        public abstract string ReadChipSerialNumber();
        public abstract string ReadChipVersion();
        public abstract string ReadChipIdent();
        public abstract Obd2Protocol ReadFoundProtocol();
        public abstract Obd2Protocol SearchForProtocol();

        /// <summary>
        /// Sets the protocol that the adapter uses towards the car. Adapters that cannot be told a
        /// protocol keep the one they found and return it.
        /// </summary>
        public virtual Obd2Protocol SetProtocolToInterface(Obd2Protocol protocol)
        {
            return ReadFoundProtocol();
        }
    }
}
