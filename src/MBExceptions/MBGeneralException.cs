/*
 * Serializable exception whose public constructors each log a trace entry through Program.mbDeb
 * under the MBExceptions category, so creating an instance is enough to produce the entry, thrown
 * or not. Rebuilding it from serialized data does not log again. GetObjectData stores the message
 * and stack trace under ErrorMessage and StackTrace before the base class adds its own data.
 */
using System;
using System.Globalization;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.MBExceptions
{
    [Serializable]
    public class MBGeneralException : Exception
    {
        protected MBGeneralException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public MBGeneralException(string message, Exception innerException)
            : base(message, innerException)
        {
            // The message is wrapped in the type name with invariant formatting: "no data" is
            // logged as "MBGeneralException: (no data)".
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBGeneralException: ({0})", message), MBTraceLogger.MBTraceTypes.MBExceptions);
        }
        public MBGeneralException(string message)
            : base(message)
        {
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBGeneralException: ({0})", message), MBTraceLogger.MBTraceTypes.MBExceptions);
        }

        public MBGeneralException()
        {
            // Without a message, only the type name is logged.
            Program.mbDeb.WriteLog(string.Format(CultureInfo.InvariantCulture, "MBGeneralException"), MBTraceLogger.MBTraceTypes.MBExceptions);
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info != null)
            {
                info.AddValue("ErrorMessage", Message);
                // A null StackTrace, as on an instance that has not been thrown, is stored as an
                // empty string.
                info.AddValue("StackTrace", StackTrace != null ? StackTrace.ToString() : string.Empty);
            }
            base.GetObjectData(info, context);
        }
    }
}
