/*
 * Serializable exception that DataAccessTCP raises for connection and stream failures, sometimes
 * wrapping the original exception. Each public constructor logs a trace entry through
 * Program.mbDeb in the MBExceptions category, so logging happens on creation rather than on throw.
 * Deserialization does not log. GetObjectData adds ErrorMessage and StackTrace entries before the
 * base data.
 */
using System;
using System.Globalization;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.MBExceptions
{
    [Serializable]
    public class MBTCPException : Exception
    {
        protected MBTCPException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public MBTCPException(string message, Exception innerException)
            : base(message, innerException)
        {
            // With invariant formatting, the message "refused" is logged as "MBTCPException:
            // (refused)".
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBTCPException: ({0})", message), MBTraceLogger.MBTraceTypes.MBExceptions);
        }
        public MBTCPException(string message)
            : base(message)
        {
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBTCPException: ({0})", message), MBTraceLogger.MBTraceTypes.MBExceptions);
        }

        public MBTCPException()
        {
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBTCPException"), MBTraceLogger.MBTraceTypes.MBExceptions);
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info != null)
            {
                info.AddValue("ErrorMessage", Message);
                // A null StackTrace, which an unthrown instance has, is saved as an empty string.
                info.AddValue("StackTrace", StackTrace != null ? StackTrace.ToString() : string.Empty);
            }
            base.GetObjectData(info, context);
        }
    }
}
