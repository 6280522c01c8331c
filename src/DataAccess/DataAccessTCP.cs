/*
 * Carries the diagnostic link over a TCP connection instead of a serial port, implementing the
 * same DataAccessBase operations. Open parses "host:port", connects, and takes the reader and
 * writer streams from the one client. The Write overloads send through the writer stream, the
 * timed reads poll the client's socket directly, and the untimed Read goes through the reader
 * stream. The client field is static, so every instance shares one connection and a later Open
 * replaces it. Serial-only features are stubbed: break state reads false and virtual-port mode
 * cannot be enabled.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;

namespace TELDAFEN.CarDiagnosticCenter.DataAccess
{
    class DataAccessTCP : DataAccessBase, IDisposable
    {
        /// <summary>
        /// Static, so it is shared by all instances: Close on any instance closes the connection
        /// the others read from.
        /// </summary>
        static TcpClient _tcpClient;
        /// <summary>
        /// Both stream fields come from the same client in Open and stay null if it did not
        /// connect, so reads and writes before a successful Open fail.
        /// </summary>
        NetworkStream _tcpStreamReader;
        NetworkStream _tcpStreamWriter;

        /// <summary>
        /// On the finalizer path, Dispose(false) only sets the disposed flag and leaves the shared
        /// client alone.
        /// </summary>
        ~DataAccessTCP()
        {
            Dispose(false);
        }

        public override void Open(string openFlags)
        {
            Program.mbDeb.WriteLog("@_DataAccessTCP::Open",
                    MBTraceLogger.MBTraceTypes.DataAccess);
            
            // Only the first two parts are used: args[0] is the host and args[1] the port.
            // Anything after a second colon is ignored.
            string[] args = openFlags.Split(":".ToCharArray());
            
            if (args.Length < 2)
            {
                throw new MBTCPException("Invalid open command");
            }

            // int.Parse runs inside the try, so a non-numeric port arrives as an MBTCPException
            // that carries the FormatException as its inner exception.
            try
            {
                _tcpClient = new TcpClient();
                _tcpClient.Connect(args[0], int.Parse(args[1]));

                if (_tcpClient.Connected)
                {
                    _tcpStreamReader = _tcpClient.GetStream();
                    _tcpStreamWriter = _tcpClient.GetStream();
                }
            }
            catch (Exception ex)
            {
                throw new MBTCPException(ex.Message, ex);
            }
            IsOpen = true;
        }

        public override void Close()
        {
            Program.mbDeb.WriteLog("@_DataAccessTCP::Close",
                    MBTraceLogger.MBTraceTypes.DataAccess);

            // Skips a client that was never created or is no longer connected.
            if (_tcpClient != null && _tcpClient.Connected)
            {
                _tcpClient.Close();
                Program.mbDeb.WriteLog("connection is closed",
                    MBTraceLogger.MBTraceTypes.DataAccess);
            }
        }

        public override byte Read(int timeout)
        {
            Program.mbDeb.WriteLog("@_DataAccessTCP::Read",
                    MBTraceLogger.MBTraceTypes.DataAccess);

            bool received = false;
            Byte[] RecvBuffer = new Byte[1] { 0 };

            // Polls the socket's Available count every 10 ms until a byte arrives or the deadline
            // passes; with a timeout of 100 that is about ten checks. The inner loop runs at most
            // once because of the break.
            int timeExit = System.Environment.TickCount + timeout;

            while (timeExit > System.Environment.TickCount && !received)
            {
                while (_tcpClient.Available > 0)
                {
                    _tcpClient.Client.Receive(RecvBuffer, 1, SocketFlags.None);
                    received = true;
                    break;
                }
                if (!received)
                {
                    Thread.Sleep(10);
                }
            }

            // Stays 0 when nothing arrived, so a timeout and a received zero byte return the same
            // value.
            return RecvBuffer[0];
        }

        public override byte ReadWithException(int timeout)
        {
            Program.mbDeb.WriteLog("@_DataAccessTCP::ReadWithException",
                    MBTraceLogger.MBTraceTypes.DataAccess);

            bool received = false;
            Byte[] RecvBuffer = new Byte[1] { 0 };

            int timeExit = System.Environment.TickCount + timeout;

            while (timeExit > System.Environment.TickCount && !received)
            {
                while (_tcpClient.Available > 0)
                {
                    _tcpClient.Client.Receive(RecvBuffer, 1, SocketFlags.None);
                    received = true;
                    break;
                }
                if (!received)
                {
                    Thread.Sleep(10);
                }
            }
            // Uses the same polling as Read(int), but a missed deadline throws TimeoutException
            // instead of returning 0.
            if (!received)
            {
                throw new System.TimeoutException();
            }

            return RecvBuffer[0];
        }

        public override string ReadToStrWithException(int timeout, string find)
        {
            Program.mbDeb.WriteLog("@_DataAccessTCP::ReadToStrWithException",
                    MBTraceLogger.MBTraceTypes.DataAccess);

            _tcpStreamReader.ReadTimeout = timeout;

            StringBuilder sb = new StringBuilder();
            try
            {
                int result = 0;
                long timeExit = System.Environment.TickCount;

                // Each byte is read with the full timeout, and the outer test also stops once
                // timeout ms have passed since the start.
                while (result != -1 && (timeExit + timeout > System.Environment.TickCount))
                {
                    result = Read(timeout);
                    // ConvertFromUtf32 maps each byte value 0 to 255 to exactly one char, so
                    // sb.Length equals the number of bytes read.
                    sb.Append(Char.ConvertFromUtf32(result));
                    int readSB = sb.Length;
                    if (readSB >= find.Length)
                    {
                        // Compares the tail with find. Reading 'O','K','\r','\n' with find "\r\n"
                        // matches on the fourth byte and returns "OK\r\n", terminator included. An
                        // empty find matches after the first byte.
                        if (sb.ToString().Substring(readSB - find.Length, find.Length) == find)
                        {
                            Program.mbDeb.WriteLog("RETR:" + sb.ToString(),
                                MBTraceLogger.MBTraceTypes.DataAccess);
                            return sb.ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached on the deadline or after any exception swallowed above, such as a null find,
            // so every failure here surfaces as TimeoutException.
            throw new System.TimeoutException();
        }

        public override byte Read()
        {
            Program.mbDeb.WriteLog("@_DataAccessTCP::Read",
                    MBTraceLogger.MBTraceTypes.DataAccess);

            byte result = 0;

            try
            {
                // Blocks on the reader stream. The -1 that ReadByte returns at end of stream
                // becomes 0xFF after the cast.
                result = (byte)(_tcpStreamReader.ReadByte());
            }
            catch (Exception ex)
            {
                throw new MBTCPException(ex.Message);
            }

            Program.mbDeb.WriteLog("RETR:" + string.Format("{0:x2}", result),
                MBTraceLogger.MBTraceTypes.DataAccess);

            return result;
        }

        public override void Write(byte[] buffer, int length)
        {
            Program.mbDeb.WriteLog("@_DataAccessTCP::Write",
                     MBTraceLogger.MBTraceTypes.DataAccess);

            try
            {
                // Only the first byte is logged. A null or empty buffer throws here and is
                // rethrown as MBTCPException before anything is sent.
                Program.mbDeb.WriteLog("SEND:" + string.Format("{0:x2}", buffer[0]),
                    MBTraceLogger.MBTraceTypes.DataAccess);

                _tcpStreamWriter.Write(buffer, 0, length);
            }
            catch (Exception ex)
            {
                throw new MBTCPException(ex.Message);
            }
        }


        public override void Write(char[] buffer, int length)
        {
            Program.mbDeb.WriteLog("@_DataAccessTCP::Write",
                     MBTraceLogger.MBTraceTypes.DataAccess);

            try
            {
                Program.mbDeb.WriteLog("SEND:" + string.Format("{0:x2}", buffer[0]),
                    MBTraceLogger.MBTraceTypes.DataAccess);

                // Char buffers cannot be sent over TCP, so every call ends in an MBTCPException.
                throw new NotSupportedException();
            }
            catch (Exception ex)
            {
                throw new MBTCPException(ex.Message);
            }
        }

        public override void Write(byte buffer)
        {
            Program.mbDeb.WriteLog("@_DataAccessTCP::Write",
                     MBTraceLogger.MBTraceTypes.DataAccess);

            try
            {
                Program.mbDeb.WriteLog("SEND:" + string.Format("{0:x2}", buffer),
                    MBTraceLogger.MBTraceTypes.DataAccess);

                _tcpStreamWriter.WriteByte(buffer);

            }
            catch (Exception ex)
            {
                throw new MBTCPException(ex.Message);
            }
        }

        public override void Write(string text)
        {
            Program.mbDeb.WriteLog("@_DataAccessTCP::Write",
                     MBTraceLogger.MBTraceTypes.DataAccess);

            try
            {
                Program.mbDeb.WriteLog("SEND:" + text, MBTraceLogger.MBTraceTypes.DataAccess);

                // Text is sent as UTF-8, so a non-ASCII char such as 'é' becomes two bytes on the
                // wire.
                Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);

                _tcpStreamWriter.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                throw new MBTCPException(ex.Message);
            }
        }

        public override void Flush()
        {
            Program.mbDeb.WriteLog("@_DataAccessTCP::Flush",
                     MBTraceLogger.MBTraceTypes.DataAccess);

            // The null checks let Flush run before Open without failing.
            if (_tcpStreamReader != null)
            {
                _tcpStreamReader.Flush();
            }
            if (_tcpStreamWriter != null)
            {
                _tcpStreamWriter.Flush();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Only closes the connection; it does not set the disposed flag or suppress the finalizer.
        /// </summary>
        public override void Dispose()
        {
            Close();
        }

        private bool disposed = false;

        private void Dispose(bool disposeManagedResources)
        {
            if (!this.disposed)
            {
                if (disposeManagedResources)
                {
                    Close();
                }
                this.disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// TCP has no break signal, so this always reads false and writes are ignored.
        /// </summary>
        public override bool BreakState
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public override int ReadTimeout
        {
            get
            {
                // Goes through the writer stream, so it needs a successful Open first.
                return _tcpStreamWriter.ReadTimeout;
            }
            set
            {
                _tcpStreamWriter.ReadTimeout = value;
            }
        }

        /// <summary>
        /// Virtual-port mode is serial-only: it reads false, and setting it throws
        /// NotSupportedException.
        /// </summary>
        public override bool UseVirtualPort
        {
            get 
            {
                return false;
            }
            set 
            {
                throw new NotSupportedException();
            }
        }
    }
}
