using System;
using System.IO.Ports;
using System.Threading;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;

namespace TELDAFEN.CarDiagnosticCenter.DataAccess
{
    /// <summary>
    /// Owns one SerialPort and disposes it. Every write updates mLastSending after
    /// WaitForInterByte, and with the virtual port each write first sleeps WAIT_FOR_VIRTUAL.
    /// </summary>
    public class DataAccessRS232 : DataAccessBase, IDisposable
    {
        /// <summary>
        /// Milliseconds slept before each write when the virtual port is in use.
        /// </summary>
        private const int WAIT_FOR_VIRTUAL = 5;

        public DataAccessRS232()
        {
        }

        SerialPort serialPort = new SerialPort();

        #region IDisposable Members

        ~DataAccessRS232()
        {
            Dispose(false);
        }

        /// <summary>
        /// Open serial port.
        /// </summary>
        /// <param name="openFlags">Port name and baud rate ("COM1:9600", ...)</param>
        public override void Open(string openFlags)
        {
            Program.mbDeb.WriteLog("@_DataAccessRS232::Open",
                    MBTraceLogger.MBTraceTypes.DataAccess);

            Program.mbDeb.WriteLog("Open COM port (" + openFlags + ")",
                    MBTraceLogger.MBTraceTypes.DataAccess);

            if (_useVirtualPort)
            {
                Program.mbDeb.WriteLog("used virtual port!!!",
                    MBTraceLogger.MBTraceTypes.DataAccess);
            }

            // "COM1:9600" gives port COM1 at 9600 baud with no parity; anything after a second
            // colon is ignored. A non-numeric baud makes int.Parse throw outside the try, so it is
            // not wrapped as MBrs232Exception.
            string[] args = openFlags.Split(":".ToCharArray());
            if (args.Length < 2)
            {
                throw new MBrs232Exception("Invalid open command");
            }

            // Settings are applied before Open. Everything not set here keeps the SerialPort
            // defaults, such as 8 data bits and one stop bit.
            serialPort.BaudRate = int.Parse(args[1]);
            serialPort.Parity = Parity.None;
            serialPort.PortName = args[0];

            try
            {
                serialPort.Open();
                // An exception thrown here is caught below and wrapped again, so it is logged
                // twice.
                if (!serialPort.IsOpen)
                {
                    throw new MBrs232Exception("Error during open COM-Port ("
                        + openFlags + ")");
                }
            }
            catch (Exception ex)
            {
                throw new MBrs232Exception(ex.Message, ex);
            }
            // Set only after a successful Open; Close clears it.
            IsOpen = true;
        }

        /// <summary>
        /// Close serial port.
        /// </summary>
        public override void Close()
        {
            Program.mbDeb.WriteLog("@_DataAccessRS232::Close",
                    MBTraceLogger.MBTraceTypes.DataAccess);

            // Closing an already closed port does nothing, so Close can follow Close, as Dispose
            // does.
            if (serialPort.IsOpen)
            {
                Program.mbDeb.WriteLog("Close COM port",
                    MBTraceLogger.MBTraceTypes.DataAccess);

                serialPort.Close();
                IsOpen = false;
            }
        }

        /// <summary>
        /// Write bytes to the serial port
        /// </summary>
        /// <param name="buffer">Buffer with bytes to send</param>
        /// <param name="length">Amount of bytes to send</param>
        public override void Write(byte[] buffer, int length)
        {
            Program.mbDeb.WriteLog("@_DataAccessRS232::Write",
                    MBTraceLogger.MBTraceTypes.DataAccess);
            
            //with useVirtualPort == true the driver wait for the end of a sending 
            //before trying to send a next packet 
            if (_useVirtualPort)
            {
                System.Threading.Thread.Sleep(WAIT_FOR_VIRTUAL);
            }

            try
            {
                // Only the first byte is traced. An empty array throws here, and a null one throws
                // in serialPort.Write; both surface as MBrs232Exception.
                if (buffer != null)
                {
                    Program.mbDeb.WriteLog("SEND:" + string.Format("{0:x2}", buffer[0]),
                        MBTraceLogger.MBTraceTypes.DataAccess);
                }
                else
                {
                    Program.mbDeb.WriteLog("SEND:",
                        MBTraceLogger.MBTraceTypes.DataAccess);
                }

                // With IsOpen false, the write is skipped without an exception and mLastSending
                // keeps its old value.
                if (IsOpen)
                {
                    // WaitForInterByte runs before sending and mLastSending is stamped after it.
                    // The spacing is therefore measured from the end of the previous write call.
                    WaitForInterByte();
                    serialPort.Write(buffer, 0, length);
                    mLastSending = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                throw new MBrs232Exception(ex.Message);
            }
        }

        /// <summary>
        /// Write chars to the serial port
        /// </summary>
        /// <param name="buffer">Buffer with chars to send</param>
        /// <param name="length">Amount of chars to send</param>
        public override void Write(char[] buffer, int length)
        {
            Program.mbDeb.WriteLog("@_DataAccessRS232::Write",
                    MBTraceLogger.MBTraceTypes.DataAccess);
            
            //with useVirtualPort == true the driver wait for the end of a sending 
            //before trying to send a next packet 
            if (_useVirtualPort)
            {
                System.Threading.Thread.Sleep(WAIT_FOR_VIRTUAL);
            }

            try
            {
                if (buffer != null)
                {
                    Program.mbDeb.WriteLog("SEND:" + string.Format("{0:x2}", buffer[0]),
                        MBTraceLogger.MBTraceTypes.DataAccess);
                }
                else
                {
                    Program.mbDeb.WriteLog("SEND:",
                        MBTraceLogger.MBTraceTypes.DataAccess);
                }

                if (IsOpen)
                {
                    WaitForInterByte();
                    serialPort.Write(buffer, 0, length);
                    mLastSending = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                throw new MBrs232Exception(ex.Message);
            }
        }

        /// <summary>
        /// Write a text to the serial port
        /// </summary>
        /// <param name="text">Text to send</param>
        public override void Write(string text)
        {
            Program.mbDeb.WriteLog("@_DataAccessRS232::Write",
                    MBTraceLogger.MBTraceTypes.DataAccess);
            
            //with useVirtualPort == true the driver wait for the end of a sending 
            //before trying to send a next packet 
            if (_useVirtualPort)
            {
                System.Threading.Thread.Sleep(WAIT_FOR_VIRTUAL);
            }

            try
            {
                Program.mbDeb.WriteLog("SEND:" + text, MBTraceLogger.MBTraceTypes.DataAccess);

                if (IsOpen)
                {
                    WaitForInterByte();
                    // SerialPort sends the string in its Encoding, ASCII by default, so characters
                    // outside ASCII go out as '?'.
                    serialPort.Write(text);
                    mLastSending = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                throw new MBrs232Exception(ex.Message);
            }
        }

        /// <summary>
        /// Writes one byte to the serial port
        /// </summary>
        /// <param name="buffer">Byte to send</param>
        public override void Write(byte buffer)
        {
            Program.mbDeb.WriteLog("@_DataAccessRS232::Write",
                    MBTraceLogger.MBTraceTypes.DataAccess);
            
            //with useVirtualPort == true the driver wait for the end of a sending 
            //before trying to send a next packet 
            if (_useVirtualPort)
            {
                System.Threading.Thread.Sleep(WAIT_FOR_VIRTUAL);
            }

            try
            {
                Program.mbDeb.WriteLog("SEND:" + string.Format("{0:x2}", buffer),
                    MBTraceLogger.MBTraceTypes.DataAccess);

                if (IsOpen)
                {
                    WaitForInterByte();
                    serialPort.Write(new byte[] { buffer }, 0, 1);
                    mLastSending = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                throw new MBrs232Exception(ex.Message);
            }
        }

        /// <summary>
        /// Read a single byte from the serial port
        /// </summary>
        /// <param name="timeout">in ms</param>
        /// <returns>The received byte, 0 if a timeout occurred</returns>
        public override byte Read(int timeout)
        {
            Program.mbDeb.WriteLog("@_DataAccessRS232::Read",
                    MBTraceLogger.MBTraceTypes.DataAccess);

            try
            {
                Program.mbDeb.WriteLog("Read single byte...",
                    MBTraceLogger.MBTraceTypes.DataAccess);

                // This timeout stays on the port for later reads, including Read() without a
                // timeout.
                serialPort.ReadTimeout = timeout;

                byte result = (byte)serialPort.ReadByte();

                Program.mbDeb.WriteLog("RETR:" + string.Format("{0:x2}", result),
                    MBTraceLogger.MBTraceTypes.DataAccess);
                
                return result;
            }
            catch (TimeoutException)
            {
                // Only TimeoutException becomes 0. Other failures, such as a closed port,
                // propagate unwrapped.
                Program.mbDeb.WriteLog("A timeout is occurred",
                    MBTraceLogger.MBTraceTypes.DataAccess);
                
                return 0;
            }
        }

        /// <summary>
        /// Read a single byte from the serial port,
        /// a timeout raises an exception
        /// </summary>
        /// <param name="timeout">in ms</param>
        /// <returns>The received byte</returns>
        public override byte ReadWithException(int timeout)
        {
            Program.mbDeb.WriteLog("@_DataAccessRS232::ReadWithException",
                    MBTraceLogger.MBTraceTypes.DataAccess);

            
            Program.mbDeb.WriteLog("Read single byte...",
                MBTraceLogger.MBTraceTypes.DataAccess);

            // A timeout surfaces as SerialPort's own TimeoutException, not as MBrs232Exception.
            serialPort.ReadTimeout = timeout;

            byte result = (byte)serialPort.ReadByte();

            Program.mbDeb.WriteLog("RETR:" + string.Format("{0:x2}", result),
                MBTraceLogger.MBTraceTypes.DataAccess);

            return result;            
        }

        /// <summary>
        /// Waits for the ReadTimeout last set by a timed read or the property. With SerialPort's
        /// default infinite timeout, it blocks until a byte arrives.
        /// </summary>
        public override byte Read()
        {
            Program.mbDeb.WriteLog("@_DataAccessRS232::Read",
                    MBTraceLogger.MBTraceTypes.DataAccess);

            try
            {
                Program.mbDeb.WriteLog("Read single byte...",
                    MBTraceLogger.MBTraceTypes.DataAccess);
                
                byte result = (byte)serialPort.ReadByte();

                Program.mbDeb.WriteLog("RETR:" + string.Format("{0:x2}", result),
                    MBTraceLogger.MBTraceTypes.DataAccess);

                return result;
            }
            catch (Exception ex)
            {
                throw new MBrs232Exception(ex.Message);
            }
        }

        /// <summary>
        /// Dispose of this object
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            // Once disposed here, the finalizer is not needed.
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;
        /// <summary>
        /// Dispose this object
        /// </summary>
        /// <param name="disposeManagedResources"></param>
        private void Dispose(bool disposeManagedResources)
        {
            // Process only if mananged and unmanaged resources have  
            // not been disposed of.
            if (!this.disposed)
            {
                // The finalizer path skips Close and serialPort.Dispose and only marks the object
                // disposed.
                if (disposeManagedResources)
                {
                    Close();
                    serialPort.Dispose();
                }
                this.disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Read until the 'find'-string is found
        /// </summary>
        /// <param name="timeout">in ms</param>
        /// <param name="find">the string to find</param>
        /// <returns>the data read before the 'find'-string</returns>
        public override string ReadToStrWithException(int timeout, string find)
        {
            Program.mbDeb.WriteLog("@_DataAccessRS232::ReadToStrWithException",
                    MBTraceLogger.MBTraceTypes.DataAccess);
            
            Program.mbDeb.WriteLog("Read line...",
                MBTraceLogger.MBTraceTypes.DataAccess);

            // ReadTo returns the text before find and consumes find itself. A timeout raises
            // TimeoutException unwrapped.
            serialPort.ReadTimeout = timeout;
            String result = serialPort.ReadTo(find);

            Program.mbDeb.WriteLog("RET:" + result,
                    MBTraceLogger.MBTraceTypes.DataAccess);
            
            return result;
        }

        public override void Flush()
        {
            Program.mbDeb.WriteLog("@_DataAccessRS232::Flush",
                    MBTraceLogger.MBTraceTypes.DataAccess);
            
            if (serialPort.IsOpen)
            {
                // Discards unread input only; output already queued is not touched. On a closed
                // port, nothing happens.
                serialPort.ReadExisting();
            }
        }

        /// <summary>
        /// Set and get serial port BreakState property signal.
        /// </summary>
        public override bool BreakState
        {
            get
            {
                return serialPort.BreakState;
            }
            set
            {
                serialPort.BreakState = value;
            }
        }

        /// <summary>
        /// Set and get serial port ReadTimeout property.
        /// </summary>
        public override int ReadTimeout
        {
            get
            {
                return serialPort.ReadTimeout;
            }
            set
            {
                serialPort.ReadTimeout = value;
            }
        }

        /// <summary>
        /// with useVirtualPort == true the driver wait for the end of a sending 
        /// before trying to send a next packet (dll emulation)
        /// </summary>
        public override bool UseVirtualPort
        {
            get
            {
                return _useVirtualPort;
            }
            set
            {
                _useVirtualPort = value;
            }
        }
    }
}
