/*
 * Serializable exception that writes a trace entry through Program.mbDeb, in the MBExceptions
 * category, whenever one of its public constructors runs. The entry is written at construction, so
 * an instance that is created but never thrown is still logged. The serialization constructor
 * writes no entry, and GetObjectData stores ErrorMessage and StackTrace entries before the base
 * data.
 */
using System;
using System.Globalization;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.MBExceptions
{
    [Serializable]
    public class MBFrameException : Exception
    {
        protected MBFrameException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public MBFrameException(string message, Exception innerException)
            : base(message, innerException)
        {
            // Invariant culture keeps the log text fixed: the message "bad length" is written as
            // "MBFrameException: (bad length)".
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBFrameException: ({0})", message), MBTraceLogger.MBTraceTypes.MBExceptions);
        }
        public MBFrameException(string message)
            : base(message)
        {
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBFrameException: ({0})", message), MBTraceLogger.MBTraceTypes.MBExceptions);
        }

        public MBFrameException()
        {
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBFrameException"), MBTraceLogger.MBTraceTypes.MBExceptions);
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info != null)
            {
                info.AddValue("ErrorMessage", Message);
                // An exception that has not been thrown has a null StackTrace, which is stored as
                // an empty string.
                info.AddValue("StackTrace", StackTrace != null ? StackTrace.ToString() : string.Empty);
            }
            base.GetObjectData(info, context);
        }
    }
}
