using System;
using System.Collections;
using System.Collections.ObjectModel;

using TELDAFEN.CarDiagnosticCenter.DataAccess;

namespace TELDAFEN.CarDiagnosticCenter.Obd2
{
    /// <summary>
    /// Common base of the protocol handlers: each one asks the car for the OBD2 services over the
    /// adapter's transport and decodes the replies.
    /// </summary>
    public abstract class Obd2ProtocolBase
    {
        /// <summary>
        /// Transport to the adapter; set by the derived class.
        /// </summary>
        protected DataAccessBase dataAccessBase;

        /// <summary>
        /// Receive buffer shared with the adapter class.
        /// </summary>
        protected byte[] bufferObd2;

        /// <summary>
        /// Supported PIDs: mode -> (ECU -> byte[9,4]); row mode-1 holds bytes A-D of PID 00.
        /// </summary>
        protected Hashtable supportedPidsHashAll;

        protected Obd2ProtocolBase()
        {
            supportedPidsHashAll = new Hashtable();
        }

        /// <summary>
        /// Sets every byte of the receive buffer to 0.
        /// </summary>
        protected void ClearBufferArray()
        {
            if (bufferObd2 != null)
            {
                Array.Clear(bufferObd2, 0, bufferObd2.Length);
            }
        }

        /// <summary>
        /// True once the supported PIDs of the ECU in the mode are cached.
        /// </summary>
        protected bool HasSupportedPids(int ecuTarget, int mode)
        {
            Hashtable ecuHash = supportedPidsHashAll[mode] as Hashtable;
            return ecuHash != null && ecuHash.ContainsKey(ecuTarget);
        }

        /// <summary>
        /// Tells from the cached PID 00 bitmap whether the ECU supports the PID (1..32) in the
        /// mode. Without a cached bitmap the PID counts as not supported.
        /// </summary>
        public bool IsPidSupported(int ecuTarget, int mode, int pid)
        {
            if (pid < 1 || pid > 32 || mode < 1 || mode > 9)
            {
                return false;
            }
            Hashtable ecuHash = supportedPidsHashAll[mode] as Hashtable;
            byte[,] data = ecuHash == null ? null : ecuHash[ecuTarget] as byte[,];
            if (data == null)
            {
                return false;
            }
            return (data[mode - 1, (pid - 1) / 8] & (1 << (7 - ((pid - 1) % 8)))) != 0;
        }

        public static string ConvertProtocolToName(Obd2Protocol protocol)
        {
            switch (protocol)
            {
                case Obd2Protocol.Iso914120808:
                    return "ISO 9141-2 (08 08)";
                case Obd2Protocol.Iso914129494:
                    return "ISO 9141-2 (94 94)";
                case Obd2Protocol.Kwp2000SlowInit:
                    return "ISO 14230-4 KWP2000 (slow init)";
                case Obd2Protocol.Kwp2000FastInit:
                    return "ISO 14230-4 KWP2000 (fast init)";
                case Obd2Protocol.J1850Pwm:
                    return "SAE J1850 PWM";
                case Obd2Protocol.J1850VPwm:
                    return "SAE J1850 VPW";
                case Obd2Protocol.CAN11Ident250:
                    return "ISO 15765-4 CAN (11 bit, 250 kbaud)";
                case Obd2Protocol.CAN11Ident500:
                    return "ISO 15765-4 CAN (11 bit, 500 kbaud)";
                case Obd2Protocol.CAN29Ident250:
                    return "ISO 15765-4 CAN (29 bit, 250 kbaud)";
                case Obd2Protocol.CAN29Ident500:
                    return "ISO 15765-4 CAN (29 bit, 500 kbaud)";
                case Obd2Protocol.SEAJ1939:
                    return "SAE J1939";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Unit of the values of the mode 01 PIDs 0x03-0x1F.
        /// </summary>
        public static string GetExtensionFromPID(byte pid)
        {
            switch (pid)
            {
                case 0x04:
                case 0x06:
                case 0x07:
                case 0x08:
                case 0x09:
                case 0x11:
                    return "%";
                case 0x05:
                case 0x0F:
                    return "°C";
                case 0x0A:
                case 0x0B:
                    return "kPa";
                case 0x0C:
                    return "1/min";
                case 0x0D:
                    return "km/h";
                case 0x0E:
                    return "°";
                case 0x10:
                    return "g/s";
                case 0x14:
                case 0x15:
                case 0x16:
                case 0x17:
                case 0x18:
                case 0x19:
                case 0x1A:
                case 0x1B:
                    return "V";
                case 0x1F:
                    return "s";
                default:
                    return string.Empty;
            }
        }

        public abstract void GetSupportedPidFromMode(int ecuTarget, int mode);
        public abstract Collection<long> GetECUList();
        public abstract Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget);
        public abstract Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget);
        public abstract Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget);
        public abstract void ClearAllEmissionRelatedInfo();
        public abstract MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget);
        public abstract VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget);
        public abstract int GetOBDType();
        public abstract string GetProtocolName();

        public abstract byte GetSpeed(int ecuTarget, int mode);
        public abstract byte GetIntakeManifoldPressure(int ecuTarget, int mode);
        public abstract int GetRPM(int ecuTarget, int mode);
        public abstract int GetEngineCoolTemp(int ecuTarget, int mode);
        public abstract int GetIntakeAirTemperature(int ecuTarget, int mode);
        public abstract string GetFuelStatusSystem1(int ecuTarget, int mode);
        public abstract double GetCalculatedLoadValue(int ecuTarget, int mode);
        public abstract double GetShortFuelTrimBank1(int ecuTarget, int mode);
        public abstract double GetShortFuelTrimBank2(int ecuTarget, int mode);
        public abstract double GetLongFuelTrimBank1(int ecuTarget, int mode);
        public abstract double GetLongFuelTrimBank2(int ecuTarget, int mode);
        public abstract double GetAbsolutThrottlePosition(int ecuTarget, int mode);
        public abstract double GetAirFlowRate(int ecuTarget, int mode);
        public abstract double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode);
        public abstract double GetFuelRailPressure(int ecuTarget, int mode);

        /// <summary>
        /// Reads the supported PIDs of a mode from every ECU; not every protocol offers it.
        /// </summary>
        public virtual void GetSupportedPidFromModeExt(int mode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads the readiness monitors (mode 01 PID 01 bytes B-D); not every protocol offers it.
        /// </summary>
        public virtual TestDataReturn GetTestDataInformation(int ecuTarget)
        {
            throw new NotImplementedException();
        }
    }
}
