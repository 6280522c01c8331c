namespace TELDAFEN.CarDiagnosticCenter.Obd2
{
    /// <summary>
    /// Addresses under which the control units answer (K-line/J1850 physical addresses, CAN
    /// response identifiers).
    /// </summary>
    public enum ObdDeviceIdentification
    {
        EngineControlModuleFuelInjection = 0x10,
        EngineControlModuleIgnition = 0x11,
        EngineControlModuleLevel1 = 0x7E8,
        EngineControlModuleLevel2 = 0x7E9,
        AutomaticTransmissionControl = 0x18,
        BrakingSystemControl = 0x28,
        CentralKeylessControl = 0x40,
    }
}
