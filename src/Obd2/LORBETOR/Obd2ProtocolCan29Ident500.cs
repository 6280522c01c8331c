/*
 * Sends OBD-II requests over a 29-bit CAN link and decodes the replies. Each method writes one
 * ASCII request ending in a carriage return, reads the adapter's text reply and splits it into a
 * response table. It then unpacks the data into the shared byte array bufferObd2 as 12-byte
 * records and scales the value from the record whose ECU id matches ecuTarget. Mode 2 requests add
 * a trailing 00 frame byte, and every data byte of their reply is read one position later. All
 * methods share one connection and one buffer, so each request and reply must finish before the
 * next call starts, and buffer contents hold only until the next parse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using System.Collections.ObjectModel;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
    /// <summary>
    /// Protocol handler for the CAN29Ident500 protocol value. It works through the inherited fields
    /// dataAccessBase, bufferObd2 and supportedPidsHashAll, and through the adapter helper's static
    /// read and parse methods.
    /// </summary>
    class Obd2ProtocolCan29Ident500 : Obd2ProtocolLORBETORBase
    {
        /// <summary>
        /// Keeps references to the caller's connection and buffer array, and sends nothing. The
        /// buffer is later passed by ref to every parse, so it is shared with the caller and
        /// overwritten on each request.
        /// </summary>
        public Obd2ProtocolCan29Ident500(DataAccessBase dataAccess, byte[] buffer)
            : base()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::Obd2ProtocolCan11Ident500", MBTraceLogger.MBTraceTypes.Obd2Communication);

            this.dataAccessBase = dataAccess;
            this.bufferObd2 = buffer;
        }

        #region Relative Function

        public override void GetSupportedPidFromMode(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Only row mode - 1 of this 9 by 4 array is filled, yet the whole array is stored per
            // ECU. The four bytes of that row form the 32-bit support bitmap that PID 00 of the
            // mode returns.
            byte[,] supportedPids = new byte[9, 4];
            // Modes outside 1 to 9 are rejected before anything is sent. The row index mode - 1
            // must fit the 9 rows, and the prefix "0" + mode must stay two characters, as in "01"
            // or "09".
            if (mode < 1 || mode > 9)
            {
                throw new TELDAFEN.CarDiagnosticCenter.MBExceptions.MBGeneralException("mode has no valid PID");
            }

            // Results are cached per mode and ECU. When this ECU is already in the mode's table the
            // method returns without sending anything.
            if (HasSupportedPids(ecuTarget, mode))
            {
                // already queried
                return;
            }

            // Mode 2 needs a trailing freeze frame number, so mode 2 sends "020000" while mode 1
            // sends "0100".
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0000" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "00" + "\r");
            }

            LORBETORResponseTable table;

            // ReadResponse takes the connection by ref and returns the reply text.
            // FormatResponseData splits that text into the data part (DataResp) and the error part
            // (ErrorResp) used throughout this class.
            table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            // Fills bufferObd2 with 12-byte records and returns the byte count. The loop visits
            // only whole records: a msgSize of 30 gives records at 0 and 12, and the 6-byte tail
            // is dropped. A msgSize below 12 gives no record at all.
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // The four bitmap bytes start at record byte 7, or at 8 in mode 2. They are
                    // ORed in, so when several records come from the same ECU their bitmaps merge,
                    // and a bit set in any record stays set.
                    supportedPids[mode - 1, 0] |= bufferObd2[i + 7 + (mode == 2 ? 1 : 0)];
                    supportedPids[mode - 1, 1] |= bufferObd2[i + 8 + (mode == 2 ? 1 : 0)];
                    supportedPids[mode - 1, 2] |= bufferObd2[i + 9 + (mode == 2 ? 1 : 0)];
                    supportedPids[mode - 1, 3] |= bufferObd2[i + 10 + (mode == 2 ? 1 : 0)];
                }
            }

            Hashtable pidsByEcu;
            // supportedPidsHashAll maps each mode to a Hashtable, and that table maps an ECU id to
            // its 9 by 4 array. A mode seen for the first time gets a new inner table.
            if (supportedPidsHashAll.ContainsKey(mode))
            {
                pidsByEcu = (Hashtable)supportedPidsHashAll[mode];
            }
            else
            {
                pidsByEcu = new Hashtable();
            }

            // Hashtable.Add throws on a duplicate key, so any existing entry for this ECU is
            // removed first and the new result replaces it.
            if (pidsByEcu.ContainsKey(ecuTarget))
            {
                pidsByEcu.Remove(ecuTarget);
            }
            pidsByEcu.Add(ecuTarget, supportedPids);// add ECU target

            // Needed when the inner table is new; for an existing table this stores the same
            // reference again.
            supportedPidsHashAll[mode] = pidsByEcu;
            Program.mbDeb.WriteLog("supportedPIDs 0:" + supportedPids[mode - 1, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + supportedPids[mode - 1, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + supportedPids[mode - 1, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + supportedPids[mode - 1, 3]);
        }

        public override Collection<long> GetECUList()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Sends mode 1 PID 00 and reads the reply as raw text, not as a response table. The
            // reply carries one line per answering ECU.
            dataAccessBase.Write("0100" + "\r");
            // Trailing carriage returns and the '>' prompt are trimmed before the split, so no
            // empty last line is left. Blank lines in between still give empty strings, and the
            // length check below drops them.
            string[] readValue = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase).TrimEnd('\r', '>').Split('\r');
            Collection<long> ecuList = new Collection<long>();
            foreach (string resp in readValue)
            {
                // The ECU id is the two hex characters at positions 9-10 of each reply line. A line
                // shorter than 11 characters, such as an adapter error text, is skipped.
                if (resp.Length < 11)
                {
                    continue;
                }
                // The two characters are parsed as hex, so "1A" gives 26. A line of 11 or more
                // characters whose positions 9 and 10 aren't hex makes int.Parse throw
                // FormatException out of this method. Ids aren't de-duplicated, so an ECU that
                // sends two lines appears twice.
                int ecuAddress = int.Parse(resp.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
                ecuList.Add(ecuAddress);
            }
            return ecuList;
        }

        public override void GetSupportedPidFromModeExt(int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetSupportedPidFromModeExt", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Always throws NotSupportedException after logging, whatever mode is passed.
            throw new NotSupportedException();
        }

        #endregion

        #region Request Data

        public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetFreezeFrameData", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Asks mode 2, PID 02, frame 00 for the code that stored the freeze frame. The reply's
            // frame byte places the two code bytes at record bytes 8 and 9.
            dataAccessBase.Write("020200" + "\r");
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            Collection<FreezeFrameReturn> retList = new Collection<FreezeFrameReturn>();

            // Only the exact text "NO DATA" returns the empty list early. Any other error text
            // still goes on to parsing.
            if (table.ErrorResp == "NO DATA")
            {
                return retList;
            }
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            // Every matching record adds one entry, so an ECU that sends two records yields two
            // entries. With no match the list is empty.
            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // The code is formatted from bytes 8 and 9 per SAE J2012. For example, 0x01
                    // and 0x33 give "P0133". The last argument is the plain sum of the two bytes,
                    // 0x01 + 0x33 = 52, not a combined 16-bit value.
                    retList.Add(new FreezeFrameReturn(bufferObd2[i + 3], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9]), bufferObd2[i + 8] + bufferObd2[i + 9]));
                }
            }
            return retList;

        }

        public override byte GetSpeed(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Mode 2 gets the extra 00 frame byte. Other modes send only the PID, for example
            // "010D".
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0D00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0D" + "\r");
            }

            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            // Any non-empty error text returns 0, so a 0 result can mean either a stopped vehicle
            // or a failed read.
            if (table.ErrorResp != string.Empty)
            {
                return 0;
            }

            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // Returns the raw byte of the first matching record without scaling, so 0x3C
                    // gives 60. The +1 in mode 2 skips the frame byte.
                    return bufferObd2[i + 7 + ((mode == 0x02) ? 1 : 0)];
                }
            }
            return 0;
        }

        public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetIgnitionTimingAdv1Cyl", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Same request pattern as GetSpeed, with PID 0E.
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0E00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0E" + "\r");
            }
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            if (table.ErrorResp != string.Empty)
            {
                return 0;
            }

            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // Computed as (A - 128) / 2.0. A = 144 gives 8.0 and A = 112 gives -8.0, so
                    // the range runs from -64.0 to 63.5.
                    return (bufferObd2[i + 7 + ((mode == 0x02) ? 1 : 0)] - 128) / 2.0;
                }
            }
            return 0;
        }

        public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetIntakeManifoldPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0B00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0B" + "\r");
            }
            // This reader has no error-text check, so a reply without usable records falls through
            // to the final 0.
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // Raw byte returned unscaled: 0x65 gives 101.
                    return bufferObd2[i + 7 + ((mode == 0x02) ? 1 : 0)];
                }
            }

            return 0;
        }

        public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetMilStatusDtcCount", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Mode 1 PID 01 only. There is no mode 2 variant, so the byte index below has no +1
            // shift.
            dataAccessBase.Write("0101" + "\r");
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // mode 1, pid 1
                    byte milCount = bufferObd2[i + 7];
                    // Bit 7 is the MIL flag and bits 0 to 6 are the code count. 0x83 (131) gives
                    // MIL on with 3 codes, and 0x05 gives MIL off with 5.
                    return new MilStatusDtcCountReturn(milCount >= 128 ? true : false, milCount >= 128 ? (byte)(milCount - 128) : milCount);
                }
            }

            // With no matching record, including an empty reply, the result is MIL off and zero
            // codes.
            return new MilStatusDtcCountReturn(false, 0);

        }

        public override int GetRPM(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0C00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0C" + "\r");
            }
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            if (table.ErrorResp != string.Empty)
            {
                return 0;
            }
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // Two bytes, A * 256 + B, in quarter-rpm units with integer division. 0x1A and
                    // 0xF8 give 6904 / 4 = 1726. Fractions are truncated, and the maximum 65535
                    // gives 16383.
                    return ((bufferObd2[i + 7 + ((mode == 0x02) ? 1 : 0)]) * 256 + bufferObd2[i + 8 + ((mode == 0x02) ? 1 : 0)]) / 4;
                }
            }
            return 0;
        }

        public override int GetEngineCoolTemp(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetEngineCoolTemp", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0500" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "05" + "\r");
            }

            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            // No error-text check here: a reply without matching records returns 0, which reads
            // like a real 0 degrees.
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // A - 40 gives degrees from -40 to 215, so 0x7B (123) gives 83.
                    return bufferObd2[i + 7 + ((mode == 0x02) ? 1 : 0)] - 40;
                }
            }

            return 0;
        }

        public override string GetFuelStatusSystem1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetFuelStatusSystem1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0300" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "03" + "\r");
            }
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            // mask is shifted to test bits 0 to 4 in order, and the first set bit wins. 0x02 gives
            // "closed loop", but 0x03 gives "open loop".
            int mask = 0x01;
            int offset = 0;
            string fuelStatus = string.Empty;

            for (int i = 0; bufferObd2[1] >= i + 8; i += 12)
            {
                // The first pass reads byte i + 7, plus 1 in mode 2. Each later pass reads 2 bytes
                // earlier within its record, because offset is set to -2 after the first pass.
                byte statusByte = bufferObd2[i + 7 + (offset + (mode == 2 ? 1 : 0))];

                if ((statusByte & mask) != 0)
                {
                    return ("open loop");
                }
                else if ((statusByte & (mask << 1)) != 0)
                {
                    return ("closed loop");
                }
                else if ((statusByte & (mask << 2)) != 0)
                {
                    return ("open loop drive");
                }
                else if ((statusByte & (mask << 3)) != 0)
                {
                    return ("open loop fault");
                }
                else if ((statusByte & (mask << 4)) != 0)
                {
                    return ("close loop fault");
                }
                // Reached only when none of bits 0 to 4 is set. A status with only bits 5 to 7 set
                // moves on to the next pass, or ends in the empty result.
                offset = -2;
            }

            // Empty when no pass finds any of the five tested bits.
            return string.Empty;
        }

        public override double GetCalculatedLoadValue(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetCalculatedLoadValue", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0400" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "04" + "\r");
            }
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            // Computed as A * 100 / 255. 0xFF gives 100.0 and 0x80 gives about 50.2.
            return bufferObd2[7 + ((mode == 0x02) ? 1 : 0)] * 100.0 / 255.0;
        }

        public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetShortFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0600" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "06" + "\r");
            }
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            // Computed as (A - 128) * 100 / 128, in percent. 0x80 gives 0, 0xA0 (160) gives 25.0,
            // 0x00 gives -100.0 and 0xFF gives about 99.2.
            return (bufferObd2[7 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128.0;
        }

        public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetLongFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0700" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "07" + "\r");
            }
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);
            // Same scaling as the short-term trim, so 0x70 (112) gives -12.5.
            return (bufferObd2[7 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128.0;
        }

        public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetShortFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0800" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "08" + "\r");
            }
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);
            // The left side is already a double after * 100.0, so dividing by the int 128 still
            // gives a fractional result.
            return (bufferObd2[7 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128;
        }

        public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetLongFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0900" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "09" + "\r");
            }
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);
            // Same scaling, so 0x90 (144) gives 12.5.
            return (bufferObd2[7 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128;
        }

        public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetAbsolutThrottlePosition", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "1100" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "11" + "\r");
            }
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);
            // A * 100 is done in integer math, which a byte value can't overflow, and then divided
            // by 255.0. 0x33 (51) gives 5100 / 255.0 = 20.0.
            return (bufferObd2[7 + ((mode == 0x02) ? 1 : 0)] * 100 / 255.0);
        }

        public override int GetIntakeAirTemperature(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetIntakeAirTemperature", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0F00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0F" + "\r");
            }
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);
            // A - 40 in degrees, so 0x3C (60) gives 20.
            return (bufferObd2[7 + ((mode == 0x02) ? 1 : 0)] - 40);
        }

        public override double GetAirFlowRate(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetAirFlowRate", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "1000" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "10" + "\r");
            }
            LORBETORResponseTable table;

            table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            // Any error text returns 0 before parsing, as in GetSpeed.
            if (table.ErrorResp != string.Empty)
            {
                return 0;
            }
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // Computed as (A * 256 + B) * 0.01. 0x01 and 0xF4 give 500 * 0.01 = 5.0, and
                    // the maximum is 655.35.
                    return ((bufferObd2[i + 7 + ((mode == 0x02) ? 1 : 0)] * 256 + bufferObd2[i + 8 + ((mode == 0x02) ? 1 : 0)]) * 0.01);
                }
            }

            return 0;
        }

        public override int GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Mode 1 only, PID 1C, with no mode 2 variant.
            dataAccessBase.Write("011C" + "\r");
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            // Returns the raw code byte as an int. Mapping it to a name is left to the caller.
            return (int)bufferObd2[7];
        }

        #endregion

        #region Faults and Clear Information

        public override void ClearAllEmissionRelatedInfo()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::ClearAllEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Mode 04 takes no PID. The reply is read so that it won't be taken for the next
            // request's reply; its content, including any refusal, is discarded.
            dataAccessBase.Write("04" + "\r");

            Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
        }

        public override string GetProtocolName()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetProtocolName", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Causes no bus traffic: the name comes from the shared protocol-to-name conversion.
            return (Obd2ProtocolBase.ConvertProtocolToName(Obd2Protocol.CAN29Ident500));
        }

        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Mode 03 takes no PID, and each ECU answers with its stored codes.
            dataAccessBase.Write("03" + "\r");

            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Collection<EmissionRelatedInfoReturn> retList = new Collection<EmissionRelatedInfoReturn>();

            // Only the exact text "NO DATA" returns early. Other error texts go on to parsing.
            if (table.ErrorResp == "NO DATA")
            {
                return retList;
            }
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);
            // lastEcuId starts at -1, so the first record always starts a parse. After that, only
            // a record whose ECU differs from the one just before starts a new parse, so follow-on
            // records from the same ECU aren't read as separate replies.
            int lastEcuId = -1;
            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                int ecuId = Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i);
                if (ecuId != lastEcuId)
                {
                    // The count comes from byte 7 of a first frame (PCI 0x1n); a single frame has
                    // no length byte, so its count and codes sit one byte earlier. A count of 0
                    // adds nothing for that ECU.
                    int singleFrame = (bufferObd2[i + 4] & 0xF0) == 0x10 ? 0 : 1;
                    // index runs from 1 to count inclusive, so a count of 3 gives indexes 1, 2 and
                    // 3.
                    for (int count = bufferObd2[i + 7 - singleFrame], index = 1; count >= index; index++)
                    {
                        int dtcHigh = 0;
                        int dtcLow = 0;
                        // The helper turns the 1-based code index into the two byte offsets,
                        // counted from record start i, where that code's bytes sit. The
                        // single-frame shift is then subtracted from both.
                        Obd2InterfaceDiamexDXM.GetEmmisionRelatedDTCFromCountCAN29(index, out dtcHigh, out dtcLow);
                        retList.Add(new EmissionRelatedInfoReturn(ecuId, TELDAFEN.CarDiagnosticCenter.Obd2.EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + dtcHigh - singleFrame], bufferObd2[i + dtcLow - singleFrame])));
                    }
                    lastEcuId = ecuId;
                }
            }

            return retList;
        }

        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetPendingEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Mode 07 takes no PID. The rest mirrors GetEmissionRelatedInfo.
            dataAccessBase.Write("07" + "\r");

            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Collection<EmissionRelatedInfoReturn> retList = new Collection<EmissionRelatedInfoReturn>();

            if (table.ErrorResp == "NO DATA")
            {
                return retList;
            }
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);
            int lastEcuId = -1;
            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                int ecuId = Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i);
                if (ecuId != lastEcuId)
                {
                    // The pending-code reply has the stored-code layout: count at byte 7 of a
                    // first frame, one byte earlier in a single frame, like the codes.
                    int singleFrame = (bufferObd2[i + 4] & 0xF0) == 0x10 ? 0 : 1;
                    for (int count = bufferObd2[i + 7 - singleFrame], index = 1; count >= index; index++)
                    {
                        int dtcHigh = 0;
                        int dtcLow = 0;
                        Obd2InterfaceDiamexDXM.GetEmmisionRelatedDTCFromCountCAN29(index, out dtcHigh, out dtcLow);
                        // Each code is tagged with the ECU id of the record it came from, not with
                        // ecuTarget.
                        retList.Add(new EmissionRelatedInfoReturn(ecuId, TELDAFEN.CarDiagnosticCenter.Obd2.EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + dtcHigh - singleFrame], bufferObd2[i + dtcLow - singleFrame])));
                    }
                    lastEcuId = ecuId;
                }
            }

            return retList;
        }

        #endregion

        #region Vehicle Information

        public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetVehicleSpecificInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Mode 09 PID 02 asks for the vehicle identification number, whose 17 characters span
            // several records.
            dataAccessBase.Write("0902" + "\r");
            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            // IsError, not the error text, decides here, and any error gives null rather than an
            // empty object.
            if (table.IsError)
            {
                return null;
            }

            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            if ((msgSize % 11 != 0) && msgSize < 11)
            {
                // not valid
                return null;
            }

            VehicleSpecificInformation vehicleSpecificInformation = new VehicleSpecificInformation();

            // The characters sit at fixed absolute positions: 3 at bytes 9 to 11, then 7 each at
            // 17 to 23 and 29 to 35. The last two runs start 5 bytes into the second and third
            // 12-byte records (12 + 5, 24 + 5), so 3 + 7 + 7 = 17. Zero bytes are skipped, so
            // padding shortens the string instead of adding NUL characters.
            if (bufferObd2[9] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[9])));
            if (bufferObd2[10] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[10])));
            if (bufferObd2[11] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[11])));

            if (bufferObd2[17] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[17])));
            if (bufferObd2[18] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[18])));
            if (bufferObd2[19] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[19])));
            if (bufferObd2[20] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[20])));
            if (bufferObd2[21] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[21])));
            if (bufferObd2[22] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[22])));
            if (bufferObd2[23] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[23])));

            if (bufferObd2[29] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[29])));
            if (bufferObd2[30] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[30])));
            if (bufferObd2[31] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[31])));
            if (bufferObd2[32] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[32])));
            if (bufferObd2[33] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[33])));
            if (bufferObd2[34] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[34])));
            if (bufferObd2[35] != 0)
                vehicleSpecificInformation.VIN += (System.Convert.ToString((char)(bufferObd2[35])));

            return vehicleSpecificInformation;
        }

        public override double GetFuelRailPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetFuelRailPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0A00" + "\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0A" + "\r");
            }

            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            if (table.ErrorResp != string.Empty)
            {
                return 0;
            }
            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // A * 3 gives kPa, and 0.1450377 converts kPa to psi. A = 100 gives 300 kPa,
                    // about 43.5 psi.
                    return (bufferObd2[i + 7 + ((mode == 0x02) ? 1 : 0)] * 3 * 0.1450377);
                }
            }
            return 0;
        }

        public override TestDataReturn GetTestDataInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident500::GetTestDataInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Reads the same mode 1 PID 01 reply as GetMilStatusDtcCount. Byte 7, the MIL flag and
            // count, is skipped here, and bytes 8, 9 and 10 are decoded.
            dataAccessBase.Write("0101" + "\r");

            LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            TestDataReturn testDataReturn = new TestDataReturn();

            int msgSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(table.DataResp, ref bufferObd2);

            for (int i = 0; msgSize >= i + 12; i += 12)
            {
                // The loop has no break, so when several records match, the last one's bits win. A
                // support flag is a set bit, but a completion flag is the inverse: a clear bit
                // means complete. Byte 8 = 0x13 gives misfire supported but not complete, and fuel
                // system supported and complete.
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    //mIsSupportedMisfire
                    testDataReturn.mIsSupportedMisfire = (bufferObd2[i + 8] & 0x01) != 0 ? true : false;
                    //mIsSupportedFuelSystem
                    testDataReturn.mIsSupportedFuelSystem = (bufferObd2[i + 8] & 0x02) != 0 ? true : false;
                    //mIsSupportedComprehensiceComponent
                    testDataReturn.mIsSupportedComprehensiceComponent = (bufferObd2[i + 8] & 0x04) != 0 ? true : false;
                    //mIsCompleteMisfire
                    testDataReturn.mIsCompleteMisfire = (bufferObd2[i + 8] & 0x10) == 0 ? true : false;
                    //mIsCompleteFuelSystem
                    testDataReturn.mIsCompleteFuelSystem = (bufferObd2[i + 8] & 0x20) == 0 ? true : false;
                    //mIsCompleteComprehensiceComponent
                    testDataReturn.mIsCompleteComprehensiceComponent = (bufferObd2[i + 8] & 0x40) == 0 ? true : false;

                    //mIsSupportedCatalyst
                    testDataReturn.mIsSupportedCatalyst = (bufferObd2[i + 9] & 0x01) != 0 ? true : false;
                    //mIsSupportedHeatedCatalyst
                    testDataReturn.mIsSupportedHeatedCatalyst = (bufferObd2[i + 9] & 0x02) != 0 ? true : false;
                    //mIsSupportedEvaporativeSystem
                    testDataReturn.mIsSupportedEvaporativeSystem = (bufferObd2[i + 9] & 0x04) != 0 ? true : false;
                    //mIsSupportedSecondaryAirSystem
                    testDataReturn.mIsSupportedSecondaryAirSystem = (bufferObd2[i + 9] & 0x08) != 0 ? true : false;
                    //mIsSupportedACSystemRefrigerant
                    testDataReturn.mIsSupportedACSystemRefrigerant = (bufferObd2[i + 9] & 0x10) != 0 ? true : false;
                    //mIsSupportedOxygonSensor
                    testDataReturn.mIsSupportedOxygonSensor = (bufferObd2[i + 9] & 0x20) != 0 ? true : false;
                    //mIsSupportedOxygonSensorHeater
                    testDataReturn.mIsSupportedOxygonSensorHeater = (bufferObd2[i + 9] & 0x40) != 0 ? true : false;
                    //mIsSupportedERGSystem
                    testDataReturn.mIsSupportedERGSystem = (bufferObd2[i + 9] & 0x80) != 0 ? true : false;

                    //mIsCompleteCatalyst
                    testDataReturn.mIsCompleteCatalyst = (bufferObd2[i + 10] & 0x01) == 0 ? true : false;
                    //mIsCompleteHeatedCatalyst
                    testDataReturn.mIsCompleteHeatedCatalyst = (bufferObd2[i + 10] & 0x02) == 0 ? true : false;
                    //mIsCompleteEvaporativeSystem
                    testDataReturn.mIsCompleteEvaporativeSystem = (bufferObd2[i + 10] & 0x04) == 0 ? true : false;
                    //mIsCompleteSecondaryAirSystem
                    testDataReturn.mIsCompleteSecondaryAirSystem = (bufferObd2[i + 10] & 0x08) == 0 ? true : false;
                    //mIsCompleteACSystemRefrigerant
                    testDataReturn.mIsCompleteACSystemRefrigerant = (bufferObd2[i + 10] & 0x10) == 0 ? true : false;
                    //mIsCompleteOxygonSensor
                    testDataReturn.mIsCompleteOxygonSensor = (bufferObd2[i + 10] & 0x20) == 0 ? true : false;
                    //mIsCompleteOxygonSensorHeater
                    testDataReturn.mIsCompleteOxygonSensorHeater = (bufferObd2[i + 10] & 0x40) == 0 ? true : false;
                    //mIsCompleteERGSystem
                    testDataReturn.mIsCompleteERGSystem = (bufferObd2[i + 10] & 0x80) == 0 ? true : false;

                }
            }

            // Always returns an object. When no record matched, its flags keep the defaults of a
            // new TestDataReturn.
            return testDataReturn;
        }

        #endregion
    }
}
