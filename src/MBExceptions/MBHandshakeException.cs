/*
 * Serializable exception that logs to Program.mbDeb in the MBExceptions category from each public
 * constructor, so an entry appears when an instance is created even if it is never thrown. The
 * protected constructor used for deserialization skips logging. GetObjectData adds ErrorMessage
 * and StackTrace values before calling the base implementation.
 */
using System;
using System.Globalization;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.MBExceptions
{
    [Serializable]
    public class MBHandshakeException : Exception
    {
        protected MBHandshakeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public MBHandshakeException(string message, Exception innerException)
            : base(message, innerException)
        {
            // Logs the message inside the type name using the invariant culture, so "no reply" is
            // written as "MBHandshakeException: (no reply)".
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBHandshakeException: ({0})", message), MBTraceLogger.MBTraceTypes.MBExceptions);
        }
        public MBHandshakeException(string message)
            : base(message)
        {
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBHandshakeException: ({0})", message), MBTraceLogger.MBTraceTypes.MBExceptions);
        }

        public MBHandshakeException()
        {
            // The parameterless form logs the bare type name with no message part.
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBHandshakeException"), MBTraceLogger.MBTraceTypes.MBExceptions);
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info != null)
            {
                info.AddValue("ErrorMessage", Message);
                // StackTrace is null until the exception is thrown, and in that case an empty
                // string is stored.
                info.AddValue("StackTrace", StackTrace != null ? StackTrace.ToString() : string.Empty);
            }
            base.GetObjectData(info, context);
        }
    }
}
