/*
 * Abstract shared parent for this namespace's protocol classes, with no members of its own.
 */
namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
	public abstract class Obd2ProtocolLORBETORBase : Obd2ProtocolBase
	{
		protected Obd2ProtocolLORBETORBase()
		{
		}
	}
}
