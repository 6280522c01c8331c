/*
 * Abstract base shared by the mOByDic protocol classes that the interface picks by ProtocolType
 * and returns as GenericMode.
 */
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic
{
    public abstract class Obd2ProtocolMobydicBase : Obd2ProtocolBase
    {
        /// <summary>
        /// Protected and empty, so only derived protocol classes construct it, and it sets no state
        /// of its own.
        /// </summary>
        protected Obd2ProtocolMobydicBase()
        {

        }
    }

}
