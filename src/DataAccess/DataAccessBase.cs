using System;
using System.Threading;

namespace TELDAFEN.CarDiagnosticCenter.DataAccess
{
    /// <summary>
    /// Common base of the transports (serial port, TCP) that carry the bytes between the program
    /// and the OBD2 adapter.
    /// </summary>
    public abstract class DataAccessBase : IDisposable
    {
        /// <summary>
        /// Time of the last write; WaitForInterByte measures the inter-byte gap from it.
        /// </summary>
        protected DateTime mLastSending = DateTime.MinValue;

        /// <summary>
        /// Set through UseVirtualPort by the transports that support a virtual port.
        /// </summary>
        protected bool _useVirtualPort;

        /// <summary>
        /// Minimum gap in milliseconds between two writes; 0 sends at once.
        /// </summary>
        public int InterByteTime { get; set; }

        /// <summary>
        /// True once Open has succeeded.
        /// </summary>
        public bool IsOpen { get; protected set; }

        public abstract void Open(string openFlags);
        public abstract void Close();
        public abstract void Write(byte[] buffer, int length);
        public abstract void Write(char[] buffer, int length);
        public abstract void Write(string text);
        public abstract void Write(byte buffer);
        public abstract byte Read(int timeout);
        public abstract byte Read();
        public abstract byte ReadWithException(int timeout);
        public abstract string ReadToStrWithException(int timeout, string find);
        public abstract void Flush();
        public abstract void Dispose();
        public abstract bool BreakState { get; set; }
        public abstract int ReadTimeout { get; set; }
        public abstract bool UseVirtualPort { get; set; }

        /// <summary>
        /// Blocks until InterByteTime milliseconds have passed since the last write.
        /// </summary>
        protected void WaitForInterByte()
        {
            if (InterByteTime <= 0)
            {
                return;
            }
            int rest = InterByteTime - (int)(DateTime.Now - mLastSending).TotalMilliseconds;
            if (rest > 0)
            {
                Thread.Sleep(rest);
            }
        }
    }
}
