/*
 * Lists the selectable OBD2 interfaces; numbering starts at 1, so no member has value zero.
 */
namespace TELDAFEN.CarDiagnosticCenter.Obd2
{
    public enum Obd2Interface
    {
        Emulation = 1,
        mobydic2600,
        mobydic2700,
        OBDDiag_LORBETOR2055,
        OBDDiag_DiamexDXM,
        ELM,
        KL,
    }
}
