using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;


namespace TELDAFEN.CarDiagnosticCenter.TraceLogger
{
    /// <summary>
    /// Summary description for MBTraceLogger.
    /// </summary>
    public class MBTraceLogger : IDisposable
    {
        /// <summary>
        /// Sends each message to the attached debugger or to any tool capturing Windows debug
        /// output.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern void OutputDebugString(string lpOutputString);

        /// <summary>
        /// The options of tracing.
        /// </summary>
        [Flags]
        public enum MBTraceTypes
        {
            /// <summary>
            /// Flags may be combined; All sets the low 16 bits, so it covers every defined type.
            /// </summary>
            None = 0x0000,
            DataAccess = 0x0001,
            Obd2Communication = 0x0002,
            GeneralProgram = 0x0004,
            MBExceptions = 0x0008,
            OnlyDebugVersion = 0x0010,

            /// <summary>
            /// Trace all the types
            /// </summary>
            All = 0xFFFF
        }
        /// <summary>
        /// The targets that will be able to read the trace messages
        /// </summary>
        [Flags]
        public enum MBTraceTarget
        {
            /// <summary>
            /// LogToFile is zero, so any target value includes it under a bitwise test, and an
            /// unset target means file only.
            /// </summary>
            LogToFile = 0x0000,
            MBTraceTool = 0x0001,
            OutputDebugString = 0x0002,
            All = 0xFFFF
        }

        private StreamWriter mStreamWriter;
        private bool disposed = false;
        private MBTraceTypes mTraceTypeLog = MBTraceTypes.All;
        private MBTraceTarget mTraceTarget;
        private string mLogfile = String.Empty;
        private TextBox mTextBox;
        private bool enableDebug = true;

        #region Public Methods

        /// <summary>
        /// Gets or sets the option of the trace target
        /// </summary>
        public MBTraceTarget TraceTarget
        {
            get
            {
                return mTraceTarget;
            }
            set
            {
                mTraceTarget = value;
            }
        }

        /// <summary>
        /// Gets or sets the option of the trace log
        /// </summary>
        public MBTraceTypes TraceTypeLog
        {
            get
            {
                return mTraceTypeLog;
            }
            set
            {
                mTraceTypeLog = value;
            }
        }

        /// <summary>
        /// Gets or sets the name and path of the logfile
        /// </summary>
        public string Logfile
        {
            get
            {
                return mLogfile;
            }
            set
            {
                mLogfile = value;
            }
        }

        /// <summary>
        /// Gets or sets the textbox where the debug should insert the log
        /// </summary>
        public TextBox TextField
        {
            get
            {
                return mTextBox;
            }
            set
            {
                mTextBox = value;
            }
        }

        /// <summary>
        /// Gets or sets if the Debug is enable or not.
        /// </summary>
        public Boolean EnableDebug
        {
            get
            {
                return enableDebug;
            }
            set
            {
                enableDebug = value;
            }
        }

        /// <summary>
        /// Set the options of tracing using default options, trace all
        /// </summary>
        public MBTraceLogger()
        {
        }

        /// <summary>
        /// Set the options of tracing using the parameter
        /// </summary>
        /// <param name="logfile"></param>
        public MBTraceLogger(string logfile)
        {
            TraceTypeLog = MBTraceTypes.All;
            Logfile = logfile;
        }

        /// <param name="logfile"></param>
        /// <param name="traceType"></param>
        public MBTraceLogger(string logfile, MBTraceTypes traceType)
        {
            TraceTypeLog = traceType;
            if (traceType == MBTraceTypes.None)
                return;
            // Opens in append mode and holds the file open until Dispose; with None no file is
            // opened or even named.
            mStreamWriter = new StreamWriter(logfile, true);
            Logfile = logfile;
        }

        /// <param name="logfile"></param>
        ///<param name="traceTarget"></param>
        /// <param name="traceType"></param>
        public MBTraceLogger(string logfile, MBTraceTypes traceType, MBTraceTarget traceTarget)
        {
            TraceTypeLog = traceType;
            TraceTarget = traceTarget;
            if (traceType == MBTraceTypes.None)
                return;

            mStreamWriter = new StreamWriter(logfile, true);
            Logfile = logfile;
        }

        /// <param name="logfile"></param>
        /// <param name="traceTypeLogFile"></param>
        /// <param name="textField"></param>
        /// <param name="traceTypeTextField"></param>
        public MBTraceLogger(string logfile, MBTraceTypes traceTypeLogFile, TextBox textField, MBTraceTypes traceTypeTextField)
        {
            // TraceTarget is not set here, so it stays zero, which means file only.
            if (traceTypeLogFile != MBTraceTypes.None)
            {
                mStreamWriter = new StreamWriter(logfile, true);
            }
            TextField = textField;
            Logfile = logfile;
            TraceTypeLog = traceTypeLogFile;
        }

        /// <summary>
        /// Runs only if Dispose was not called, and leaves the writer alone.
        /// </summary>
        ~MBTraceLogger()
        {
            Dispose(false);
        }

        /// <summary>
        /// Use this to trace in debug. Will trace all trace option 
        /// </summary>
        /// <param name="message"></param>
        public void WriteLog(string message)
        {
            if (TraceTypeLog == MBTraceTypes.None)
                return;

            // Passing the enabled types writes the message under whatever types are enabled.
            WriteLog(message, TraceTypeLog);
        }

        /// <summary>
        /// Use this to trace in debug. Will trace the trace option sent in the parameter(s). 
        /// </summary>
        /// <param name="message"></param>
        /// <param name="traceType"></param>
        public void WriteLog(string message, MBTraceTypes traceType)
        {
            // EnableDebug false suppresses every target, whatever the type settings are.
            if (!enableDebug)
            {
                return;
            }

            // Check if is trace type enabled.
            if ((traceType & mTraceTypeLog) != traceType || traceType == MBTraceTypes.None)
                return;

            // Logfile
            if (mStreamWriter == null)
            {
                // Opened on first use when a path was set after construction; with an empty path
                // the file output is skipped.
                if (mLogfile.Length > 0)
                    mStreamWriter = new StreamWriter(mLogfile, true);
            }
            if (mStreamWriter != null)
            {
                // Because LogToFile is zero, this test holds for every target value, so a line is
                // written whenever a writer exists.
                if ((mTraceTarget & MBTraceTarget.LogToFile) == MBTraceTarget.LogToFile || mTraceTarget == MBTraceTarget.All)
                {
                    // Only seconds and milliseconds are stamped; second 7, millisecond 45 gives
                    // "[DataAccess 07.0045] ". Combined flags print as "DataAccess,
                    // GeneralProgram".
                    string header = String.Format(CultureInfo.InvariantCulture, "[{0} {1:D2}.{2:D4}] ", traceType.ToString(), DateTime.Now.Second, DateTime.Now.Millisecond);
                    mStreamWriter.WriteLine(header + message);
                    // Flushing each line keeps the file complete if the process ends before
                    // Dispose.
                    mStreamWriter.Flush();
                }
            }
            // DebugString
            if ((mTraceTarget & MBTraceTarget.OutputDebugString) == MBTraceTarget.OutputDebugString || mTraceTarget == MBTraceTarget.All)
            {
                string header = String.Format(CultureInfo.InvariantCulture, "[{0} {1:D2}.{2:D4}] ", traceType.ToString(), DateTime.Now.Second, DateTime.Now.Millisecond);
                OutputDebugString(header + message);
            }
        }

        /// <summary>
        /// Use this to convert a byte array to string
        /// </summary>
        /// <param name="buffer">Buffer with bytes</param>
        /// <param name="length">Length of buffers</param>
        public static string ConvertByteToString(byte[] buffer, int length)
        {
            return ConvertByteToString(buffer, length, false);
        }

        /// <summary>
        /// Use this to convert a byte array to string
        /// </summary>
        /// <param name="buffer">Buffer with bytes</param>
        /// <param name="length">Length of buffers</param>
        /// <param name="formatString">Add new row every 10 byte if set to true</param>
        public static string ConvertByteToString(byte[] buffer, int length, bool formatString)
        {
            StringBuilder stringBuilder = new StringBuilder();
            int position = 0; // Count the bytes that has been printed, to be able to indexing a new row.
            int indexrow = 10;  // every 10th byte makes a new row.
            if (formatString)
            {
                // With formatting, this and the break at position 0 make the text start with two
                // line breaks.
                stringBuilder.Append("\r\n");
            }
            // length must not exceed buffer.Length; zero or less gives no bytes.
            for (int index = 0; index <= length - 1; index++)
            {
                if (position % indexrow == 0 & formatString)
                {
                    stringBuilder.Append("\r\n");
                }
                // Three hex digits per byte, so 0x1F becomes "01F ".
                stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, "{0:X3} ", buffer[index]));
                position++;
            }
            return stringBuilder.ToString();

        }
        #endregion

        #region Disposable Interface Implementations

        /// <summary>
        /// Calls Dispose(true) to cleanup managed resources, and calls 
        /// GC.SuppressFinalize() for this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // Tell the garbage collector to not call the finalize method, since
            // we have already do all that we need in Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called when Dispose() is called because this object is losing scope,
        /// or the dev is calling Dispose() explicitly.  This is where we
        /// can cleanup all of our managed and unmanaged resources.
        /// </summary>
        /// <param name="disposeManagedResources">True if we should cleanup 
        /// managed resources</param>
        private void Dispose(bool disposeManagedResources)
        {
            if (!this.disposed)
            {
                if (disposeManagedResources)
                {
                    // The writer is closed only on an explicit Dispose, because during
                    // finalization it may already have been finalized.
                    if (mStreamWriter != null)
                    {
                        mStreamWriter.Close();
                    }

                }

                // Setting the flag makes later Dispose calls do nothing.
                this.disposed = true;
            }
        }

        #endregion
    }

}
