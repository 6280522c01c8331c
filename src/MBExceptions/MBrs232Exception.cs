/*
 * Serializable exception that DataAccessRS232 raises for port errors, such as a bad "port:baud"
 * argument or a failed open. Every public constructor writes a trace entry through Program.mbDeb
 * in the MBExceptions category, so an instance is logged as soon as it is created. The
 * deserialization constructor does not log. GetObjectData stores ErrorMessage and StackTrace
 * entries, then the base data.
 */
using System;
using System.Globalization;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.MBExceptions
{
    [Serializable]
    public class MBrs232Exception : Exception
    {
        protected MBrs232Exception(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public MBrs232Exception(string message, Exception innerException)
            : base(message, innerException)
        {
            // Invariant formatting turns the message "timeout" into the log text
            // "MBrs232Exception: (timeout)".
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBrs232Exception: ({0})", message), MBTraceLogger.MBTraceTypes.MBExceptions);
        }
        public MBrs232Exception(string message)
            : base(message)
        {
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBrs232Exception: ({0})", message), MBTraceLogger.MBTraceTypes.MBExceptions);
        }

        public MBrs232Exception()
        {
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBrs232Exception"), MBTraceLogger.MBTraceTypes.MBExceptions);
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info != null)
            {
                info.AddValue("ErrorMessage", Message);
                // StackTrace is null before the exception is thrown, so an empty string is stored
                // in that case.
                info.AddValue("StackTrace", StackTrace != null ? StackTrace.ToString() : string.Empty);
            }
            base.GetObjectData(info, context);
        }
    }
}
