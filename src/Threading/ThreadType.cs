using System.Threading;

namespace TELDAFEN.CarDiagnosticCenter.Threading
{
    /// <summary>
    /// Selects which kind of worker thread the threading classes run.
    /// </summary>
    enum ThreadType
    {
        /// <summary>
        /// Thread dedicat accesului la date: citire/scriere intrari/iesiri
        /// </summary>
        DataAccesThread,
        /// <summary>
        /// Thread de tip background
        /// </summary>
        BackgroundThread,
    }
}
