/*
 * Runs OBD-II queries over one adapter connection. Each query method writes an ASCII command made
 * of a mode and a PID, ended by a carriage return. It then reads the adapter's reply and unpacks
 * its data into the shared byte buffer before decoding fixed offsets. The data access object and
 * the buffer are fields shared by every method, so each call overwrites what the previous one left
 * in the buffer. Replies arrive as fixed-size records, one per answering ECU, with the ECU address
 * at byte 2 and, in most requests, the first data byte at offset 5, or offset 6 for mode 02, where
 * a frame number comes before the data. Supported-PID bitmaps are cached per mode and ECU in
 * supportedPidsHashAll, while fault codes, freeze frames, readiness flags and VIN replies become
 * the data layer's result types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TELDAFEN.CarDiagnosticCenter.DataAccess;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
    /// <summary>
    /// The class is not partial, so the fields dataAccessBase, bufferObd2 and supportedPidsHashAll
    /// it uses come from Obd2ProtocolLORBETORBase.
    /// </summary>
    class Obd2ProtocolKwp2000Slow : Obd2ProtocolLORBETORBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataAccess">Interface of Data Access</param>
        public Obd2ProtocolKwp2000Slow(DataAccessBase dataAccess, byte[] buffer)
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::Obd2ProtocolKwp2000Slow", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // The buffer handed in here is reused by every request, and each reply overwrites it,
            // so any value wanted from one reply must be read before the next call is made.
            this.dataAccessBase = dataAccess;
            this.bufferObd2 = buffer;
        }

        /// <summary>
        /// Get Supported PID from Mode
        /// </summary>
        public override void GetSupportedPidFromMode(int ecuTarget, int mode)
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetSupportedPidFromMode", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // The range check also keeps "0" + mode at two digits and keeps mode - 1 inside the
            // nine rows of the bitmap array.
            if (mode < 0x01 || mode > 0x09)
                throw new MBExceptions.MBGeneralException("mode has no valid PID");

            // Results are cached per mode and ECU, and a repeat call for the same ECU sends nothing.
            if (this.HasSupportedPids(ecuTarget, mode))
                return;

            // mode is appended as a decimal int, so mode 1 sends "0100". Mode 02 adds PID 00 and
            // frame number 00, which gives "020000".
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0000" + "\r");
            else
                dataAccessBase.Write("0" + mode + "00" + "\r");

            // This read chain is the same in every query: ReadResponse collects the reply,
            // FormatResponseData splits it into data and error text, and FormatMsgInBuffer unpacks
            // DataResp into bufferObd2 and returns the byte count. The buffer is passed by ref, so
            // that call may fill it or replace the array held in the field.
            int byteRet = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            // Only row mode - 1 is filled. The other eight rows stay zero, and the whole 9 x 4
            // array is stored for this ECU.
            byte[,] supportedPids = new byte[9, 4];

            // Each answering ECU takes a 10-byte record in the buffer (11 bytes in mode 02, with the
            // frame number). Byte 2 is the ECU address, and the four support bitmap bytes follow at
            // offset 5, or offset 6 for mode 02. A trailing partial record is ignored, and an empty
            // reply leaves the bitmap all zero.
            for (int i = 0; i <= byteRet - 10; i += (mode == 2) ? 11 : 10)
            {
                // Several records from the same ECU are OR-combined, so a bit set in any of them
                // stays set. Example: 0x80 in one record and 0x01 in another give 0x81 in byte 0.
                if (ecuTarget == bufferObd2[i + 2])
                {
                    supportedPids[mode - 1, 0] = (byte)(supportedPids[mode - 1, 0] | (bufferObd2[i + 5 + (mode == 2 ? 1 : 0)]));
                    supportedPids[mode - 1, 1] = (byte)(supportedPids[mode - 1, 1] | (bufferObd2[i + 6 + (mode == 2 ? 1 : 0)]));
                    supportedPids[mode - 1, 2] = (byte)(supportedPids[mode - 1, 2] | (bufferObd2[i + 7 + (mode == 2 ? 1 : 0)]));
                    supportedPids[mode - 1, 3] = (byte)(supportedPids[mode - 1, 3] | (bufferObd2[i + 8 + (mode == 2 ? 1 : 0)]));
                }
            }

            Hashtable pidsByEcu;

            // The mode's table is reused when other ECUs were already stored for it.
            if (this.supportedPidsHashAll.ContainsKey(mode))
                pidsByEcu = (Hashtable)this.supportedPidsHashAll[mode];
            else
                pidsByEcu = new Hashtable();

            // A stored bitmap for this ECU is replaced, not merged with the new one.
            if (pidsByEcu.ContainsKey(ecuTarget))
                pidsByEcu.Remove(ecuTarget);

            pidsByEcu.Add(ecuTarget, supportedPids);

            // The indexer stores the table whether or not mode is already a key.
            this.supportedPidsHashAll[mode] = pidsByEcu;

              Program.mbDeb.WriteLog("supportedPIDs 0:" + supportedPids[mode - 1, 0]);
              Program.mbDeb.WriteLog("supportedPIDs 1:" + supportedPids[mode - 1, 1]);
              Program.mbDeb.WriteLog("supportedPIDs 2:" + supportedPids[mode - 1, 2]);
              Program.mbDeb.WriteLog("supportedPIDs 3:" + supportedPids[mode - 1, 3]);
        }

        /// <summary>
        /// Get ECU list
        /// </summary>
        /// <returns>Collection of ECU list</returns>
        public override Collection<long> GetECUList()
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetECUList", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // Mode 01 PID 00 is sent without an ECU filter, so every ECU that answers adds a
            // record to the reply.
            dataAccessBase.Write("0100" + "\r");
            int byteRet = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            Collection<long> ret = new Collection<long>();
            // Each complete 10-byte record adds its address byte, and no de-duplication is done,
            // so an ECU that sends two records is listed twice. A count below 10 gives an empty
            // collection.
            for (int i = 0; i <= byteRet - 10; i += 10)
            {
                ret.Add(bufferObd2[i + 2]);
            }
            return ret;
        }

        public override void GetSupportedPidFromModeExt(int mode)
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetSupportedPidFromModeExt", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            throw new NotImplementedException();
        }

        public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetFreezeFrameData", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // Requests mode 02 PID 02 for frame 00. Only records whose address byte equals
            // ecuTarget are kept.
            dataAccessBase.Write("020200" + "\r");
            LORBETORResponseTable retResp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Collection<FreezeFrameReturn> ret = new Collection<FreezeFrameReturn>();

            // Only the "NO DATA" error text leads to an early return with an empty collection.
            if (retResp.ErrorResp == "NO DATA")
                return ret;

            int byteRet = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(retResp.DataResp, ref bufferObd2);

            // Freeze-frame records are 9 bytes long, with the code bytes at offsets 6 and 7. The
            // last constructor argument is the plain sum of those two bytes, so 0x01 and 0x33 give
            // 52.
            for (int i = 0; i <= byteRet - 9; i += 9)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    ret.Add(new FreezeFrameReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7]), (bufferObd2[i + 6] + bufferObd2[i + 7])));
            }

            return ret;
        }

        public override byte GetSpeed(int ecuTarget, int mode)
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetSpeed", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // Example: mode 1 sends "010D", and mode 2 sends "020D00".
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0D00" + "\r");
            else
                dataAccessBase.Write("0" + mode + "0D" + "\r");

            LORBETORResponseTable retResp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            // Any error text returns 0. Otherwise only the first record is read, whatever its ECU
            // address is.
            if (retResp.ErrorResp != string.Empty)
                return 0;
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(retResp.DataResp, ref bufferObd2);
            // The raw byte is returned without scaling. Example: 0x3C gives 60.
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)];
        }

        public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
        {
            // The request is built the same way as in GetSpeed, with PID 0E, and any adapter error
            // gives 0.0.
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0E00" + "\r");
            else
                dataAccessBase.Write("0" + mode + "0E" + "\r");
            LORBETORResponseTable retResp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            if (retResp.ErrorResp != string.Empty)
                return (double)0;
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(retResp.DataResp, ref bufferObd2);
            // The division is done in double after subtracting 0x80. Example: 0x90 gives (144 -
            // 128) / 2 = 8.0, 0x70 gives -8.0, and 0x81 gives 0.5.
            return (double)(bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 0x80) / 2;
        }

        public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetIntakeManifoldPressure", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // The request uses PID 0B. The error text is not checked here, so whatever lies at the
            // data offset of the buffer is returned as the raw byte.
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0B00" + "\r");
            else
                dataAccessBase.Write("0" + mode + "0B" + "\r");

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)];
        }

        public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetMilStatusDtcCount", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // Mode 01 PID 01 is the same request that GetTestDataInformation sends. Here only the
            // first data byte of each record is used.
            dataAccessBase.Write("0101" + "\r");
            int byteRet = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            byte byteA = 0;
            // Every record from ecuTarget overwrites byteA, so the last matching record wins.
            for (int i = 0; i <= byteRet - 10; i += 10)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    byteA = bufferObd2[i + 5];
            }

            // Bit 7 of the first data byte of ecuTarget's 10-byte record is the MIL lamp flag, and
            // the low 7 bits are the code count; with no record, the MIL is off with no codes.
            // Example: 0x83 gives MIL on with 3 codes.
            return new MilStatusDtcCountReturn(byteA >= 128 ? true : false, (byte)(byteA < 128 ? byteA : byteA - 128));
        }
                

        public override int GetRPM(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetRPM", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // PID 0C is requested, and the first record gives a two-byte value.
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0C00" + "\r");
            else
                dataAccessBase.Write("0" + mode + "0C" + "\r");
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
            // Integer division truncates the result. Example: 0x1A and 0xF8 give (26 * 256 + 248)
            // / 4 = 6904 / 4 = 1726, and 0x00 and 0x03 give 0.
            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 256) + bufferObd2[6 + ((mode == 0x02) ? 1 : 0)]) / 4;
        }

        public override int GetEngineCoolTemp(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetEngineCoolTemp", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0500" + "\r");
            else
                dataAccessBase.Write("0" + mode + "05" + "\r");
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            // The byte is shifted down by 40. Example: 0x5A (90) gives 50, and 0x00 gives -40.
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 40;
        }

        public override string GetFuelStatusSystem1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetFuelStatusSystem1", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0300" + "\r");
            else
                dataAccessBase.Write("0" + mode + "03" + "\r");

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            // From the second step on, ofs becomes -2, which moves the read to offset i + 3 (i + 4
            // in mode 02) in each later 10-byte step.
            int ofs = 0;
            for (int i = 0; i <= bufferObd2[1] - 8; i += 10)
            {
                int a = bufferObd2[i + 5 + ofs + (mode == 0x02 ? 1 : 0)];
                // The bits are tested from the lowest up, and the first set bit decides the
                // result. Example: 0x02 gives "closed loop", and 0x03 gives "open loop". If no
                // tested bit is set in any byte read, the method returns an empty string.
                if ((a & 0x01) != 0)
                    return "open loop";
                if ((a & 0x02) != 0)
                    return "closed loop";
                if ((a & 0x04) != 0)
                    return "open loop drive";
                if ((a & 0x08) != 0)
                    return "open loop fault";
                if ((a & 0x10) != 0)
                    return "close loop fault";
                ofs = -2;
            }
            return string.Empty;
        }

        public override double GetCalculatedLoadValue(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetCalculatedLoadValue", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0400" + "\r");
            else
                dataAccessBase.Write("0" + mode + "04" + "\r");
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
            // Scales 0..255 to 0..100. Example: 0x80 (128) gives about 50.2, and 0xFF gives 100.0.
            return (double)(bufferObd2[5 + ((mode == 0x02) ? 1 : 0)]) * 100.0 / 255.0;
        }

        public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetShortFuelTrimBank1", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0600" + "\r");
            else
                dataAccessBase.Write("0" + mode + "06" + "\r");
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
            // 128 is the midpoint. Example: 0x90 (144) gives (144 - 128) * 100 / 128 = 12.5, and
            // 0x00 gives -100.0.
            return (double)(bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128.0;
        }

        public override double GetAirFlowRate(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetAirFlowRate", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // PID 10 is requested. Unlike the single-byte readers, this one matches the ECU
            // address and reads records 8 bytes apart.
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "1000" + "\r");
            else
                dataAccessBase.Write("0" + mode + "10" + "\r");


            LORBETORResponseTable retResp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            if (retResp.ErrorResp != string.Empty)
                return (double)0;

            int byteRet = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(retResp.DataResp, ref bufferObd2);

            // Two-byte replies take 8-byte records, and only the record from the requested ECU is
            // used. Example: 0x01, 0x2C gives 300 * 0.01 = 3.00. Both an adapter error and no
            // matching ECU return 0.
            for (int i = 0; i <= byteRet - 8; i += 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return ((((double)bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)]) * 256 + bufferObd2[i + 6 + ((mode == 0x02) ? 1 : 0)]) * 0.01);
            }

            return 0;
        }

        public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetLongFuelTrimBank1", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0700" + "\r");
            else
                dataAccessBase.Write("0" + mode + "07" + "\r");
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
            // Same scaling as bank 1 short trim. Example: 0x70 (112) gives -12.5.
            return (double)(bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128.0;
        }

        public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetShortFuelTrimBank2", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0800" + "\r");
            else
                dataAccessBase.Write("0" + mode + "08" + "\r");
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
            // Same scaling as the other trims. Example: 0xFF gives 127 * 100 / 128, about 99.2.
            return (double)(bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128.0;
        }

        public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetLongFuelTrimBank2", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0900" + "\r");
            else
                dataAccessBase.Write("0" + mode + "09" + "\r");
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
            // Same scaling as the other trims. Example: 0x80 gives 0.0.
            return (double)(bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128.0;
        }

        public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetAbsolutThrottlePosition", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "1100" + "\r");
            else
                dataAccessBase.Write("0" + mode + "11" + "\r");
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
            // The product byte * 100 is computed as an int and then divided by the double 255.0,
            // so the result is not truncated. Example: 0x40 (64) gives 6400 / 255.0, about 25.1.
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100 / 255.0;
        }

        public override int GetIntakeAirTemperature(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetIntakeAirTemperature", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0F00" + "\r");
            else
                dataAccessBase.Write("0" + mode + "0F" + "\r");
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
            // Same shift as the coolant temperature. Example: 0x46 (70) gives 30.
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 40;
        }

        public override int GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetOBDType", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // Mode 01 PID 1C has no mode 02 form here. The byte at fixed offset 5 of the first
            // record is returned as an int.
            dataAccessBase.Write("011C" + "\r");
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            return bufferObd2[5];
        }

        public override void ClearAllEmissionRelatedInfo()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::ClearAllEmissionRelatedInfo", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // The reply is read only so that it is taken off the connection. It is not parsed, and
            // no error is reported to the caller.
            dataAccessBase.Write("04" + "\r");
            Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
        }

        public override string GetProtocolName()
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetProtocolName", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // The name comes from the base class conversion of Kwp2000SlowInit.
            return ConvertProtocolToName(Obd2Protocol.Kwp2000SlowInit);
        }
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetEmissionRelatedInfo", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // Mode 03 takes no PID. Its reply records carry up to three two-byte codes each.
            dataAccessBase.Write("03" + "\r");
            LORBETORResponseTable retResp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Collection<EmissionRelatedInfoReturn> ret = new Collection<EmissionRelatedInfoReturn>();

            if (retResp.ErrorResp == "NO DATA")
                return ret;

            int byteRet = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(retResp.DataResp, ref bufferObd2);

            // The records are 11 bytes long, with the ECU address at byte 2 and three code pairs
            // at offsets 4-5, 6-7 and 8-9. A pair whose two bytes are both zero is skipped, so
            // 0x01, 0x33 is kept and 0x00, 0x00 is not. Each kept code is tagged with the record's
            // address byte.
            for (int i = 0; i <= byteRet - 11; i += 11)
            {
                if (bufferObd2[i + 4] + bufferObd2[i + 5] > 0)
                {
                    ret.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])));
                }
                if (bufferObd2[i + 6] + bufferObd2[i + 7] > 0)
                {
                    ret.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])));
                }
                if (bufferObd2[i + 8] + bufferObd2[i + 9] > 0)
                {
                    ret.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])));
                }
            }

            return ret;
        }

        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetPendingEmissionRelatedInfo", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // Mode 07 shares the mode 03 record layout, so the parsing below matches
            // GetEmissionRelatedInfo.
            dataAccessBase.Write("07" + "\r");
            LORBETORResponseTable retResp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Collection<EmissionRelatedInfoReturn> ret = new Collection<EmissionRelatedInfoReturn>();

            if (retResp.ErrorResp == "NO DATA")
                return ret;

            int byteRet = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(retResp.DataResp, ref bufferObd2);

            for (int i = 0; i <= byteRet - 11; i += 11)
            {
                if (bufferObd2[i + 4] + bufferObd2[i + 5] > 0)
                {
                    ret.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])));
                }
                if (bufferObd2[i + 6] + bufferObd2[i + 7] > 0)
                {
                    ret.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])));
                }
                if (bufferObd2[i + 8] + bufferObd2[i + 9] > 0)
                {
                    ret.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])));
                }
            }

            return ret;
        }

        public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetVehicleSpecificInformation", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // Mode 09 PID 02 is sent, and the characters are collected from the data bytes of
            // every record in order.
            dataAccessBase.Write("0902" + "\r");
            LORBETORResponseTable resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            // Any adapter error gives null instead of an empty result.
            if (resp.IsError)
                return null;
            int byteRet = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);
            // A byte count that is not a whole number of 11-byte records also gives null. This
            // check keeps the loop below within complete records.
            if ((byteRet % 11) != 0)
                return null;

            VehicleSpecificInformation ret = new VehicleSpecificInformation();
            // Each record adds up to four characters from offsets 6 to 9, and zero bytes are
            // skipped. Example: bytes 0x57, 0x30, 0x00, 0x4C add "W0L".
            for (int i = 0; i <= byteRet - 1; i += 11)
            {
                if (bufferObd2[i + 6] != 0)
                    ret.VIN = ret.VIN + (System.Convert.ToString((char)bufferObd2[i + 6]));
                if (bufferObd2[i + 7] != 0)
                    ret.VIN = ret.VIN + (System.Convert.ToString((char)bufferObd2[i + 7]));
                if (bufferObd2[i + 8] != 0)
                    ret.VIN = ret.VIN + (System.Convert.ToString((char)bufferObd2[i + 8]));
                if (bufferObd2[i + 9] != 0)
                    ret.VIN = ret.VIN + (System.Convert.ToString((char)bufferObd2[i + 9]));
            }
            return ret;
        }

        public override double GetFuelRailPressure(int ecuTarget, int mode)
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetFuelRailPressure", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // PID 0A is a single-byte value. Any adapter error returns 0.
            if (mode == 0x02)
                dataAccessBase.Write("0" + mode + "0A00" + "\r");
            else
                dataAccessBase.Write("0" + mode + "0A" + "\r");

            LORBETORResponseTable retResp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            if (retResp.ErrorResp != string.Empty)
                return (double)0;
            int byteRet = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(retResp.DataResp, ref bufferObd2);

            // Records are taken 7 bytes apart, and the first record from ecuTarget gives the
            // result. With no match the method returns 0.
            for (int i = 0; i <= byteRet - 7; i += 7)
            {
                // The byte is multiplied by 3 and then by 0.1450377. Example: 100 gives 300 *
                // 0.1450377 = 43.51131.
                if (ecuTarget == bufferObd2[i + 2])
                    return ((((double)bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)]) * 3) * 0.1450377);
            }

            return 0;
        }

        public override TestDataReturn GetTestDataInformation(int ecuTarget)
        {
              Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetTestDataInformation", TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication); 
            // Same mode 01 PID 01 request as GetMilStatusDtcCount, decoded here into readiness
            // flags from the second to fourth data bytes.
            dataAccessBase.Write("0101" + "\r");

            LORBETORResponseTable retResp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            TestDataReturn ret = new TestDataReturn();

            int byteRet = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(retResp.DataResp, ref bufferObd2);

            // Every record from ecuTarget overwrites all flags, so the last one wins. With no
            // match, ret keeps the values TestDataReturn starts with.
            for (int i = 0; i <= byteRet - 10; i += 10)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // In byte 6 the low three bits mark a test as supported, and bits 0x10, 0x20
                    // and 0x40 mark the same tests as not complete.
                    ret.mIsSupportedMisfire = ((bufferObd2[i + 6] & 0x01) != 0);
                    ret.mIsSupportedFuelSystem = ((bufferObd2[i + 6] & 0x02) != 0);
                    ret.mIsSupportedComprehensiceComponent = ((bufferObd2[i + 6] & 0x04) != 0);

                    // A completion flag is true when its bit is clear. Example: byte 6 = 0x13
                    // gives misfire and fuel system supported, misfire not complete, and fuel
                    // system complete.
                    ret.mIsCompleteMisfire = ((bufferObd2[i + 6] & 0x10) == 0);
                    ret.mIsCompleteFuelSystem = ((bufferObd2[i + 6] & 0x20) == 0);
                    ret.mIsCompleteComprehensiceComponent = ((bufferObd2[i + 6] & 0x40) == 0);

                    // Byte 7 holds one support bit per test, with bit 0x01 for the first test and
                    // bit 0x80 for the last.
                    ret.mIsSupportedCatalyst = ((bufferObd2[i + 7] & 0x01) != 0);
                    ret.mIsSupportedHeatedCatalyst = ((bufferObd2[i + 7] & 0x02) != 0);
                    ret.mIsSupportedEvaporativeSystem = ((bufferObd2[i + 7] & 0x04) != 0);
                    ret.mIsSupportedSecondaryAirSystem = ((bufferObd2[i + 7] & 0x08) != 0);
                    ret.mIsSupportedACSystemRefrigerant = ((bufferObd2[i + 7] & 0x10) != 0);
                    ret.mIsSupportedOxygonSensor = ((bufferObd2[i + 7] & 0x20) != 0);
                    ret.mIsSupportedOxygonSensorHeater = ((bufferObd2[i + 7] & 0x40) != 0);
                    ret.mIsSupportedERGSystem = ((bufferObd2[i + 7] & 0x80) != 0);

                    // Byte 8 mirrors byte 7 bit for bit, and a clear bit means complete. Example:
                    // 0x21 makes catalyst and oxygen sensor not complete and leaves all the others
                    // complete.
                    ret.mIsCompleteCatalyst = ((bufferObd2[i + 8] & 0x01) == 0);
                    ret.mIsCompleteHeatedCatalyst = ((bufferObd2[i + 8] & 0x02) == 0);
                    ret.mIsCompleteEvaporativeSystem = ((bufferObd2[i + 8] & 0x04) == 0);
                    ret.mIsCompleteSecondaryAirSystem = ((bufferObd2[i + 8] & 0x08) == 0);
                    ret.mIsCompleteACSystemRefrigerant = ((bufferObd2[i + 8] & 0x10) == 0);
                    ret.mIsCompleteOxygonSensor = ((bufferObd2[i + 8] & 0x20) == 0);
                    ret.mIsCompleteOxygonSensorHeater = ((bufferObd2[i + 8] & 0x40) == 0);
                    ret.mIsCompleteERGSystem = ((bufferObd2[i + 8] & 0x80) == 0);
                }
            }

            return ret;
        }
    }
}
