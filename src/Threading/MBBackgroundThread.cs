using System.ComponentModel;

namespace TELDAFEN.CarDiagnosticCenter.Threading
{
    /// <summary>
    /// A BackgroundWorker that knows which kind of work it does.
    /// </summary>
    internal class MBBackgroundThread : BackgroundWorker
    {
        public MBBackgroundThread(ThreadType type)
        {
            Type = type;
        }

        public ThreadType Type { get; private set; }
    }
}
