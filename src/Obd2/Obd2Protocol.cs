using System;

namespace TELDAFEN.CarDiagnosticCenter.Obd2
{
    /// <summary>
    /// Flags allow several protocols to be combined with bitwise OR; each real protocol holds one
    /// distinct bit.
    /// </summary>
    [Flags]
    public enum Obd2Protocol
    {
        /// <summary>
        /// Protocolul de comunicare nu este cunoscut.
        /// </summary>
        NoProtocol = 0x0,
        /// <summary>
        /// ISO 9141-2 (K-line)
        /// </summary>
        Iso914120808 = 0x1,
        /// <summary>
        /// ISO 9141-2 without address bytes (K-line)
        /// </summary>
        Iso914129494 = 0x2,
        Kwp2000SlowInit = 0x4,
        Kwp2000FastInit = 0x8,
        J1850Pwm = 0x10,
        J1850VPwm = 0x20,
        CAN11Ident250 = 0x40,
        CAN11Ident500 = 0x80,
        CAN29Ident250 = 0x100,
        CAN29Ident500 = 0x200,
        SEAJ1939 = 0x400, // SEA J1939 (CDL, 20 bytes message)
        /// <summary>
        /// Sets every one of the low 16 bits, so a bitwise test for any single protocol also
        /// succeeds on this value.
        /// </summary>
        FoundByUserInitialization = 0xFFFF,
    }
}
