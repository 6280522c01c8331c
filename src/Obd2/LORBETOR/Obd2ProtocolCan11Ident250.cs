/*
 * Runs OBD-II diagnostic requests for one adapter protocol and turns the replies into typed
 * values. Each query writes an ASCII hex request ending in a carriage return through the data
 * access object. It then reads the reply, formats it and unpacks it into the shared byte buffer
 * with the static helpers on Obd2InterfaceDiamexDXM. The unpacked buffer is scanned in 10-byte
 * records, and the record whose sender matches the requested ECU is picked. Every method
 * overwrites the same buffer, so each result must be taken from it before the next request is
 * sent. Supported-PID bitmaps are cached per mode and ECU in a nested hashtable inherited from the
 * base class.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.DataAccess;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
    /// <summary>
    /// Protocol implementation that decodes every reply as a series of 10-byte records. Bytes 0 and
    /// 1 of a record hold the sender address, byte 2 holds the frame control byte, and the first
    /// data byte sits at offset 5, or 6 for mode 2 requests.
    /// </summary>
    internal class Obd2ProtocolCan11Ident250 : Obd2ProtocolLORBETORBase
    {
        /// <summary>
        /// Only stores the two collaborators and sends nothing to the adapter. The buffer passed in
        /// must be large enough for the largest unpacked reply, because every query writes into it.
        /// </summary>
        public Obd2ProtocolCan11Ident250(DataAccessBase dataAccess, byte[] buffer) 
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::Obd2ProtocolCan11Ident250", MBTraceLogger.MBTraceTypes.Obd2Communication);

            dataAccessBase = dataAccess;
            // This single array is reused by all methods and is passed by ref to the helpers. A
            // caller that keeps a reference to it sees its contents change with every request.
            bufferObd2 = buffer;
        }

        /// <summary>
        /// Reads the four supported-PID bitmap bytes that one ECU reports for one service mode and
        /// stores them in supportedPidsHashAll[mode][ecuTarget] as a 9x4 table. Only the row for
        /// the requested mode is filled, and the other eight rows stay zero. For example, mode 1
        /// fills row 0 and mode 9 fills row 8.
        /// </summary>
        public override void GetSupportedPidFromMode(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Keeping mode within 1..9 makes mode.ToString() a single digit. "0" plus that digit
            // then gives the two-character service id, for example 1 becomes "01". This bound also
            // keeps (mode - 1) * 4 + 3 within the 36-byte retTotal.
            if ((mode < 0x01) || (mode > 0x09))
            {
                throw new MBGeneralException("mode has no valid PID");
            }

            // Results are cached per mode and ECU, so a second call for the same ECU and mode never
            // touches the bus. The cache must be cleared elsewhere before it can be refreshed.
            if (HasSupportedPids(ecuTarget, mode))
                return;

            // A mode 2 request carries an extra "00" after the PID, so mode 2 gives "020000\r"
            // while mode 1 gives "0100\r". The mode 2 reply puts its data one byte later, which is
            // why the offsets below add 1 for mode 2.
            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0000\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "00\r");
            }

            // Read, format and unpack happen in one chain, and dataRead is the number of bytes
            // written into bufferObd2. The order of the three helper calls matters because each
            // one consumes the result of the one before it.
            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
            // Flat scratch area of nine 4-byte slots, one slot per mode, which is reshaped into
            // the 2D table below.
            byte[] retTotal = new byte[9 * 4];

            // Only whole 10-byte records are visited. With dataRead = 25 the loop reads records at
            // 0 and 10 and ignores bytes 20 to 24. With dataRead below 10 it visits nothing, and
            // the cached bitmap is then all zero.
            for (int j = 0; j <= dataRead - 10; j += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, j))
                {
                    // The bytes are ORed rather than assigned, so if the same ECU sends several
                    // records their bitmaps are merged. For mode 1 the four bytes come from
                    // offsets j+5 to j+8, and for mode 2 from j+6 to j+9.
                    retTotal[(mode - 1) * 4 + 0] |= bufferObd2[j + 5 + (mode == 0x02 ? 1 : 0)];
                    retTotal[(mode - 1) * 4 + 1] |= bufferObd2[j + 6 + (mode == 0x02 ? 1 : 0)];
                    retTotal[(mode - 1) * 4 + 2] |= bufferObd2[j + 7 + (mode == 0x02 ? 1 : 0)];
                    retTotal[(mode - 1) * 4 + 3] |= bufferObd2[j + 8 + (mode == 0x02 ? 1 : 0)];
                }
            }

            // Reshapes the flat buffer so that ret[m - 1, k] equals retTotal[(m - 1) * 4 + k]. For
            // example, mode 3 byte 2 is read from retTotal[10].
            byte[,] ret = new byte[9, 4];

            for (int i = 0; i < 9; i++)
            {
                ret[i, 0] = retTotal[i * 4 + 0];
                ret[i, 1] = retTotal[i * 4 + 1];
                ret[i, 2] = retTotal[i * 4 + 2];
                ret[i, 3] = retTotal[i * 4 + 3];
            }

            // An existing entry for this ECU is removed before the add, because Hashtable.Add
            // throws on a duplicate key. The inner table for a mode is created on the first ECU
            // stored for that mode.
            if (supportedPidsHashAll.ContainsKey(mode))
            {
                Hashtable hashTmp = (Hashtable)supportedPidsHashAll[mode];
                if (hashTmp.ContainsKey(ecuTarget))
                    hashTmp.Remove(ecuTarget);
                hashTmp.Add(ecuTarget, ret);
            }
            else
            {
                Hashtable hash = new Hashtable();
                hash.Add(ecuTarget, ret);
                supportedPidsHashAll.Add(mode, hash);
            }

            // The four log lines show only the row for the requested mode, since that is the only
            // row written in this call.
            Program.mbDeb.WriteLog("supportedPIDs 0:" + ret[mode - 0x01, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + ret[mode - 0x01, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + ret[mode - 0x01, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + ret[mode - 0x01, 3]);
        }

        /// <summary>
        /// Sends a mode 1 PID 00 request and returns the sender address of every 10-byte record in
        /// the reply, in reply order. The addresses are not de-duplicated and are not filtered.
        /// </summary>
        public override Collection<long> GetECUList()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("0100\r");

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            Collection<long> ecuDecToAddress = new Collection<long>();
            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                // The first two bytes form a big-endian address. For example, bytes 0x07 and 0xE8
                // give 7 * 256 + 232 = 2024.
                ecuDecToAddress.Add(256 * bufferObd2[e] + bufferObd2[e + 1]);
            }

            return ecuDecToAddress;
        }

        /// <summary>
        /// Extended PID lookup is not offered for this protocol, so every call logs its entry and
        /// then throws NotSupportedException.
        /// </summary>
        public override void GetSupportedPidFromModeExt(int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetSupportedPidFromModeExt", MBTraceLogger.MBTraceTypes.Obd2Communication);
            throw new NotSupportedException();
        }

        /// <summary>
        /// Requests mode 2 PID 02 for freeze frame 0 and returns one entry per record from the
        /// requested ECU. The list is empty when the adapter answers NO DATA or when no record
        /// matches.
        /// </summary>
        public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetFreezeFrameData", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // The request is fixed as service 02, PID 02, frame 00, so no mode argument is used
            // here.
            dataAccessBase.Write("020200\r");

            LORBETORResponseTable ReceivedTable = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            Collection<FreezeFrameReturn> ret = new Collection<FreezeFrameReturn>();
            // Only the exact text "NO DATA" short-circuits. Any other error text goes on to the
            // unpacking below.
            if (ReceivedTable.ErrorResp == "NO DATA")
            {
                return ret;
            }

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(ReceivedTable.DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // Each entry holds the sender address, the code text built from bytes 6 and 7,
                    // and the plain sum of those two bytes. For example, 0x01 and 0x33 give the
                    // sum 52.
                    ret.Add(new FreezeFrameReturn(
                                    256 * bufferObd2[e] + bufferObd2[e + 1],
                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[e + 6], bufferObd2[e + 7]),
                                    bufferObd2[e + 6] + bufferObd2[e + 7]));
                }
            }

            return ret;
        }
        
        /// <summary>
        /// Returns the raw single byte of PID 0D from the first matching record. A value of 0 is
        /// returned on an adapter error and when no record matches, so those cases cannot be told
        /// apart from a real reading of 0.
        /// </summary>
        public override byte GetSpeed(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // As in the other live-data queries, mode 2 adds a "00" after the PID, and the data
            // byte is then read one position later.
            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0D00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "0D" + "\r");
            }

            LORBETORResponseTable retrieveData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            // Any non-empty error text ends the query before the buffer is touched, so bufferObd2
            // keeps the contents left by the previous request.
            if( retrieveData.ErrorResp != string.Empty )
                return 0;

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(retrieveData.DataResp, ref bufferObd2);
            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // The scan stops at the first record from the target ECU, and later records
                    // from that ECU are ignored.
                    return bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)];
                }
            }

            return 0;
        }

        /// <summary>
        /// Decodes PID 0E as (A - 128) / 2. It returns 0 on an adapter error or when no record from
        /// the target ECU is found.
        /// </summary>
        public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetIgnitionTimingAdv1Cyl", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0E00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "0E" + "\r");
            }

            LORBETORResponseTable retrieveData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            if (retrieveData.ErrorResp != string.Empty)
                return 0;

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(retrieveData.DataResp, ref bufferObd2);
            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // Dividing by 2.0 keeps the half steps. For example, A = 148 gives 10.0 and A
                    // = 100 gives -14.0.
                    return (bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)] - 128) / 2.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the raw PID 0B byte from the first record of the target ECU. Unlike GetSpeed, it
        /// has no ErrorResp check before the buffer is unpacked.
        /// </summary>
        public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetIntakeManifoldPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0B00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "0B" + "\r");
            }

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // No scaling is applied, so the caller receives the byte exactly as it was
                    // sent.
                    return bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)];
                }
            }
            return 0;
        }

        /// <summary>
        /// Sends mode 1 PID 01 and decodes its first data byte: the top bit is the MIL flag and the
        /// low seven bits are the stored code count. The mode is fixed at 1, so the offset is
        /// always e+5.
        /// </summary>
        public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetMilStatusDtcCount", MBTraceLogger.MBTraceTypes.Obd2Communication);

            dataAccessBase.Write("0101" + "\r");

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    byte data = bufferObd2[e + 5];
                    // For example, 0x83 gives MIL on with count 3, and 0x05 gives MIL off with
                    // count 5. Subtracting 0x80 when the top bit is set is the same as masking
                    // with 0x7F.
                    return new MilStatusDtcCountReturn(((data >= 0x80) ? true : false), ((data >= 0x80) ? (byte)(data - 0x80) : data));
                }
            }

            // A null return means no record from the target ECU was found, so callers must check
            // for null before using the result.
            return null;
        }

        /// <summary>
        /// Decodes PID 0C as (256A + B) / 4, using integer division.
        /// </summary>
        public override int GetRPM(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0C00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "0C" + "\r");
            }

            LORBETORResponseTable retrieveData= Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            if( retrieveData.ErrorResp != string.Empty )
                return 0;
            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(retrieveData.DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // For example, bytes 0x1A and 0xF8 give 6904 / 4 = 1726. Any fraction is cut
                    // off, and the largest value is 65535 / 4 = 16383.
                    return ((bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)] * 256 + bufferObd2[e + 6 + ((mode == 0x02) ? 1 : 0)]) / 4);
                }
            }
            return 0;
        }

        /// <summary>
        /// Decodes PID 05 as A - 40, which covers the range -40 to 215. A return of 0 can mean
        /// either no match or a real reading where A = 40.
        /// </summary>
        public override int GetEngineCoolTemp(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetEngineCoolTemp", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0500" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "05" + "\r");
            }

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // For example, A = 0x7B (123) gives 83.
                    return (bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)] - 40);
                }
            }
            return 0;
        }

        /// <summary>
        /// Maps the first data byte of PID 03 to a text state and returns an empty string when no
        /// bit is set or the reply holds no record.
        /// </summary>
        public override string GetFuelStatusSystem1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetFuelStatusSystem1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0300" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "03" + "\r");
            }

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                int actived = bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)];
                // The checks run from the lowest bit upward and the first set bit wins. For
                // example, 0x0A has bits 1 and 3 set, so it yields "closed loop".
                if ((actived & 0x01) != 0)
                {
                    return "open loop";
                }
                if ((actived & 0x02) != 0)
                {
                    return "closed loop";
                }
                if ((actived & 0x04) != 0)
                {
                    return "open loop drive";
                }
                if ((actived & 0x08) != 0)
                {
                    return "open loop fault";
                }
                if ((actived & 0x10) != 0)
                {
                    return "close loop fault";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Decodes PID 04 as A * 100 / 255, giving a percentage from 0 to 100.
        /// </summary>
        public override double GetCalculatedLoadValue(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetCalculatedLoadValue", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0400" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "04" + "\r");
            }

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // For example, A = 255 gives 100.0 and A = 128 gives about 50.2.
                    return (bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)] * 100.0 / 255.0);
                }
            }
            return 0;
        }

        /// <summary>
        /// Decodes PID 06 as (A - 128) * 100 / 128, a signed percentage from -100 to about +99.2.
        /// </summary>
        public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetShortFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0600" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "06" + "\r");
            }

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // For example, A = 128 gives 0, A = 0 gives -100.0 and A = 160 gives 25.0.
                    return (bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Uses the same signed trim formula as bank 1 short-term, applied to PID 07.
        /// </summary>
        public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetLongFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0700" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "07" + "\r");
            }

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    return (bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Uses the same signed trim formula, applied to PID 08.
        /// </summary>
        public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetShortFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0800" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "08" + "\r");
            }

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            for( int e=0;e <= dataRead-10;e+=10)
            {
                if( ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2,e) )
                {
                    return (bufferObd2[e+5 + ((mode == 0x02) ? 1 : 0)]-128)*100.0/128.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Uses the same signed trim formula, applied to PID 09.
        /// </summary>
        public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetLongFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0900" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "09" + "\r");
            }

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    return (bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Decodes PID 11 as A * 100 / 255. Unlike GetCalculatedLoadValue, it does not check
        /// ErrorResp first.
        /// </summary>
        public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetAbsolutThrottlePosition", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "1100" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "11" + "\r");
            }

            LORBETORResponseTable retrieveData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(retrieveData.DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // A * 100 is computed in int, which reaches at most 25500, and is then divided
                    // by a double, so the fraction is kept. For example, A = 51 gives 20.0.
                    return (bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)] * 100 / 255.00);
                }
            }
            return 0;
        }

        /// <summary>
        /// Decodes PID 0F as A - 40, the same offset used for coolant temperature.
        /// </summary>
        public override int GetIntakeAirTemperature(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetIntakeAirTemperature", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0F00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "0F" + "\r");
            }

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    return (bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)] - 40);
                }
            }
            return 0;
        }

        /// <summary>
        /// Decodes PID 10 as (256A + B) * 0.01, and returns 0 on an adapter error or when no record
        /// matches.
        /// </summary>
        public override double GetAirFlowRate(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetAirFlowRate", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "1000" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "10" + "\r");
            }

            LORBETORResponseTable retrieveData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            if( retrieveData.ErrorResp != string.Empty )
                return 0;

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(retrieveData.DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // For example, bytes 0x01 and 0xF4 give 500 * 0.01 = 5.0.
                    return (((bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)] * 256 + bufferObd2[e + 6 + ((mode == 0x02) ? 1 : 0)])) * 0.01);
                }
            }
            return 0;
        }

        /// <summary>
        /// Sends mode 1 PID 1C and returns offset 5 of the first record in the buffer. It does not
        /// pick a record by ECU.
        /// </summary>
        public override int GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);
            
            dataAccessBase.Write("011C" + "\r");

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
            // Index 5 is fixed rather than relative to a record, so it always reads the first
            // record.
            return bufferObd2[5];
        }

        /// <summary>
        /// Sends service 04 to clear diagnostic information.
        /// </summary>
        public override void ClearAllEmissionRelatedInfo()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::ClearAllEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            dataAccessBase.Write("04" + "\r");

            // The reply is read and thrown away, so it has already been consumed by the time the
            // next request reads its own response.
            Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
        }

        /// <summary>
        /// Returns the name for the CAN11Ident250 enum value and does not talk to the adapter.
        /// </summary>
        public override string GetProtocolName()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetProtocolName", MBTraceLogger.MBTraceTypes.Obd2Communication);

            return ConvertProtocolToName(Obd2Protocol.CAN11Ident250);
        }
        
        /// <summary>
        /// Sends service 03 and returns the stored codes of every ECU found in the reply, each
        /// tagged with its sender. The ecuTarget argument does not filter the results.
        /// </summary>
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Service 03 takes no PID, so the request is just "03".
            dataAccessBase.Write("03" + "\r");
            LORBETORResponseTable ReceivedTable = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            Collection<EmissionRelatedInfoReturn> ret = new Collection<EmissionRelatedInfoReturn>();
            // A NO DATA reply yields an empty list rather than null.
            if (ReceivedTable.ErrorResp == "NO DATA")
            {
                return ret;
            }
            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(ReceivedTable.DataResp, ref bufferObd2);

            // Starting at -1 makes sure the first record is decoded, as long as the helper never
            // returns -1 as an address.
            int EcuTargetPre = -1;

            for (int e = 0; e + 10 <= dataRead; e += 10)
            {
                int ecuNow = Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e);
                // Only the first record of each run of same-sender records is decoded. Follow-on
                // records from that ECU are skipped, and the helper offsets are measured from the
                // run's first record. With the sender order A, B, A, ECU A would be decoded twice.
                if (ecuNow != EcuTargetPre)
                {
                    // The count sits at offset 5 of a first frame (PCI 0x1n). A single frame has
                    // no length byte, so its count and codes sit one byte earlier.
                    int singleFrame = (bufferObd2[e + 2] & 0xF0) == 0x10 ? 0 : 1;
                    // A count of 0 adds no codes. With a first frame and count 3, codes 1 to 3 are
                    // taken from the offsets the helper returns for i = 1, 2, 3.
                    int countMax = bufferObd2[e + 5 - singleFrame];
                    for (int i = 1; i <= countMax; i++)
                    {
                        int highOffset;
                        int lowOffset;
                        // The helper turns code number i into byte positions of its high and low
                        // bytes relative to e. Those positions are measured for the first-frame
                        // layout, which is why singleFrame is subtracted from them.
                        Obd2InterfaceDiamexDXM.GetEmmisionRelatedDTCFromCountCAN11(i, out highOffset, out lowOffset);

                        ret.Add(new EmissionRelatedInfoReturn(ecuNow,
                            EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[e + highOffset - singleFrame], bufferObd2[e + lowOffset - singleFrame])));
                    }

                    // Remembering the sender makes the next records of the same ECU be skipped.
                    EcuTargetPre = ecuNow;
                }
            }

            return ret;
        }
        
        /// <summary>
        /// Works like GetEmissionRelatedInfo but sends service 07. It returns the pending codes of
        /// all senders, and ecuTarget is not used to filter them.
        /// </summary>
        public override  Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetPendingEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            
            dataAccessBase.Write( "07" + "\r" );

            LORBETORResponseTable ReceivedTable = Obd2InterfaceDiamexDXM.FormatResponseData( Obd2InterfaceDiamexDXM.ReadResponse( ref dataAccessBase ) );
            Collection<EmissionRelatedInfoReturn> ret = new Collection<EmissionRelatedInfoReturn>(); 
            if(ReceivedTable.ErrorResp == "NO DATA"){
                return ret;
            }

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11( ReceivedTable.DataResp, ref bufferObd2 );

            int EcuTargetPre = -1;

            for( int e=0; e+10<=dataRead; e+=10 )
            {
                int ecuNow = Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11( ref bufferObd2, e );
                if( ecuNow != EcuTargetPre )
                {
                    // This flag is the inverse of singleFrame above. The count ends up at e+5 for
                    // a first frame and at e+4 for a single frame, the same positions, but here
                    // the helper offsets are measured for the single-frame layout and shifted up
                    // by one.
                    int firstFrame = (bufferObd2[e + 2] & 0xF0) == 0x10 ? 1 : 0;
                    int countMax = bufferObd2[e+4+firstFrame];
                    for( int i=1; i<=countMax; i++ )
                    {
                        int highOffset;
                        int lowOffset;
                        // The pending-code helper gives offsets that are different from the
                        // stored-code helper's, so the two helpers cannot be swapped.
                        Obd2InterfaceDiamexDXM.GetPendingRelatedDTCFromCountCAN11(i, out highOffset, out lowOffset);
                        
                        ret.Add( new EmissionRelatedInfoReturn( ecuNow, 
                            EmissionRelatedInfoReturn.CastErrorCodeToString( bufferObd2[e+highOffset+firstFrame],bufferObd2[e+lowOffset+firstFrame]) ) );
                    }

                    EcuTargetPre = ecuNow;
                }
            }

            return ret;
        }

        /// <summary>
        /// Sends mode 9 PID 02 and builds the VIN text from fixed positions across the first three
        /// 10-byte records. It returns null when the reply is flagged as an error.
        /// </summary>
        public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetVehicleSpecificInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

            dataAccessBase.Write("0902" + "\r");

            LORBETORResponseTable retrieveData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            // This method checks IsError, while several live-data queries compare ErrorResp with
            // an empty string.
            if( retrieveData.IsError )
                return null;

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(retrieveData.DataResp, ref bufferObd2);
                if(dataRead % 10 != 0 && dataRead < 10)
                {
                    return null;
                }

                VehicleSpecificInformation ret = new VehicleSpecificInformation();

                // Positions 7 to 9 of record 0 and positions 3 to 9 of records 1 and 2 give 3 + 7
                // + 7 = 17 characters. Zero bytes are skipped, so the resulting text can be
                // shorter than 17 characters.
                if (bufferObd2[7] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[7]); }
                if (bufferObd2[8] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[8]); }
                if (bufferObd2[9] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[9]); }
                if (bufferObd2[13] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[13]); }
                if (bufferObd2[14] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[14]); }
                if (bufferObd2[15] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[15]); }
                if (bufferObd2[16] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[16]); }
                if (bufferObd2[17] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[17]); }
                if (bufferObd2[18] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[18]); }
                if (bufferObd2[19] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[19]); }
                if (bufferObd2[23] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[23]); }
                if (bufferObd2[24] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[24]); }
                if (bufferObd2[25] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[25]); }
                if (bufferObd2[26] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[26]); }
                if (bufferObd2[27] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[27]); }
                if (bufferObd2[28] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[28]); }
                if (bufferObd2[29] != 0x00) { ret.VIN += Convert.ToString((char)bufferObd2[29]); }

                return ret;
        }
        
        /// <summary>
        /// Decodes PID 0A as A * 3 and converts that from kPa to psi with 0.1450377. It returns 0
        /// on an adapter error or when no record matches.
        /// </summary>
        public override double GetFuelRailPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetFuelRailPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write("0" + mode.ToString() + "0A00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode.ToString() + "0A" + "\r");
            }

            LORBETORResponseTable retrieveData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            if (retrieveData.ErrorResp != string.Empty)
                return 0;

            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(retrieveData.DataResp, ref bufferObd2);

            // This scan steps through the buffer in 7-byte records, unlike the 10-byte records
            // used everywhere else in this class.
            for (int e = 0; e <= dataRead - 7; e += 7)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // For example, A = 100 gives 300 kPa, which is about 43.5 psi.
                    return (bufferObd2[e + 5 + ((mode == 0x02) ? 1 : 0)] * 3 * 0.1450377);
                }
            }
            return 0;
        }

        /// <summary>
        /// Sends mode 1 PID 01 and decodes the monitor flags from data bytes B, C and D of the
        /// target ECU's record. If no record matches, the returned object keeps its default field
        /// values.
        /// </summary>
        public override TestDataReturn GetTestDataInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident250::GetTestDataInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

            dataAccessBase.Write("0101" + "\r");

            LORBETORResponseTable retrieveData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            TestDataReturn ret = new TestDataReturn();
            int dataRead = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(retrieveData.DataResp, ref bufferObd2);

            for (int e = 0; e <= dataRead - 10; e += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref bufferObd2, e))
                {
                    // In byte B, bits 0 to 2 mark misfire, fuel system and component monitoring as
                    // supported.
                    ret.mIsSupportedMisfire = ((bufferObd2[e + 6] & 0x01) != 0);
                    ret.mIsSupportedFuelSystem = ((bufferObd2[e + 6] & 0x02) != 0);
                    ret.mIsSupportedComprehensiceComponent = ((bufferObd2[e + 6] & 0x04) != 0);

                    // In byte B, bits 4 to 6 mark the matching tests as not yet complete, so a
                    // clear bit means complete. For example, B = 0x17 means misfire is supported
                    // but not complete.
                    ret.mIsCompleteMisfire = ((bufferObd2[e + 6] & 0x10) == 0);
                    ret.mIsCompleteFuelSystem = ((bufferObd2[e + 6] & 0x20) == 0);
                    ret.mIsCompleteComprehensiceComponent = ((bufferObd2[e + 6] & 0x40) == 0);

                    // In byte C, each bit 0 to 7 marks one of the eight further monitors as
                    // supported.
                    ret.mIsSupportedCatalyst = ((bufferObd2[e + 7] & 0x01) != 0);
                    ret.mIsSupportedHeatedCatalyst = ((bufferObd2[e + 7] & 0x02) != 0);
                    ret.mIsSupportedEvaporativeSystem = ((bufferObd2[e + 7] & 0x04) != 0);
                    ret.mIsSupportedSecondaryAirSystem = ((bufferObd2[e + 7] & 0x08) != 0);
                    ret.mIsSupportedACSystemRefrigerant = ((bufferObd2[e + 7] & 0x10) != 0);
                    ret.mIsSupportedOxygonSensor = ((bufferObd2[e + 7] & 0x20) != 0);
                    ret.mIsSupportedOxygonSensorHeater = ((bufferObd2[e + 7] & 0x40) != 0);
                    ret.mIsSupportedERGSystem = ((bufferObd2[e + 7] & 0x80) != 0);

                    // In byte D, each bit uses the same positions as byte C, and a clear bit means
                    // that test is complete.
                    ret.mIsCompleteCatalyst = ((bufferObd2[e + 8] & 0x01) == 0);
                    ret.mIsCompleteHeatedCatalyst = ((bufferObd2[e + 8] & 0x02) == 0);
                    ret.mIsCompleteEvaporativeSystem = ((bufferObd2[e + 8] & 0x04) == 0);
                    ret.mIsCompleteSecondaryAirSystem = ((bufferObd2[e + 8] & 0x08) == 0);
                    ret.mIsCompleteACSystemRefrigerant = ((bufferObd2[e + 8] & 0x10) == 0);
                    ret.mIsCompleteOxygonSensor = ((bufferObd2[e + 8] & 0x20) == 0);
                    ret.mIsCompleteOxygonSensorHeater = ((bufferObd2[e + 8] & 0x40) == 0);
                    ret.mIsCompleteERGSystem = ((bufferObd2[e + 8] & 0x80) == 0);
                }
            }
            // The loop does not stop at the first match, so if several records come from the
            // target ECU, the last one decides every field.
            return ret;
        }
    }
}
