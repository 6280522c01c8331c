/*
 * Sends OBD-II queries over the J1850 VPW protocol through a text-command interface and turns the
 * replies into values, code lists and status flags. Each query writes an ASCII request ending in a
 * carriage return and reads the reply with Obd2InterfaceDiamexDXM.ReadResponse. FormatResponseData
 * splits the reply into data and error text, and FormatMsgInBuffer turns the data into bytes in
 * bufferObd2 and returns their count. Several units can reply back to back as fixed-size records,
 * with the sender address at offset 2 and the payload from offset 5; in mode 2 a frame byte moves
 * the payload one place right. Every call reuses the same connection and buffer, so calls must not
 * overlap.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
    /// <summary>
    /// Answers the protocol queries of its base class: dataAccessBase carries the traffic,
    /// bufferObd2 holds each parsed reply, and supportedPidsHashAll holds cached supported-PID
    /// bitmaps.
    /// </summary>
    class Obd2ProtocolVPWM : Obd2ProtocolLORBETORBase
    {
        /// <summary>
        /// Keeps the data access and the byte buffer it is given; no traffic is sent until a query
        /// method is called.
        /// </summary>
        public Obd2ProtocolVPWM(DataAccessBase dataAccess, byte[] buffer)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::Obd2ProtocolKwp2000Slow", MBTraceLogger.MBTraceTypes.Obd2Communication);

            this.dataAccessBase = dataAccess;
            // Each query method rewrites this buffer, so its contents belong only to the latest
            // request.
            this.bufferObd2 = buffer;
        }
        
        /// <summary>
        /// Reads the supported-PID bitmap of one mode for one unit and stores it in
        /// supportedPidsHashAll under mode, then under ecuTarget. Nothing is returned; callers read
        /// the cache.
        /// </summary>
        public override void GetSupportedPidFromMode(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);


            // Modes outside 1 to 9 are refused before any traffic is sent. The bound also keeps
            // mode - 1 inside the 9 rows of the bitmap array.
            if (mode < 0x01 || mode > 0x09) 
            {
                throw new MBGeneralException("mode has no valid PID");
            }

            // The result is cached per mode and unit. Once a mode has been read for this unit,
            // later calls for it return at once.
            if (HasSupportedPids(ecuTarget, mode))
            {
                return;
            }

            string request;
            // The mode is written as decimal digits after a leading zero, so mode 1 gives "0100\r"
            // and mode 2 gives "020000\r". The two extra zeros ask for frame 0.
            if (mode == 0x02)
            {
                request = Convert.ToString("0") + mode + Convert.ToString("0000\r");
            }
            else
            {
                request = Convert.ToString("0") + mode + Convert.ToString("00\r");
            }

            dataAccessBase.Write(request);

            // Reads the reply and splits it into data and error parts; only the data part is
            // parsed below.
            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            // Only the row for the current mode is filled; the other eight rows stay zero in the
            // stored array.
            byte[,] supportedPids = new byte[9, 4];

            int bufferLenth = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // Each unit's reply takes 10 bytes in the buffer (11 in mode 2, with the frame number),
            // and the unit address is at offset 2 of each reply. A trailing partial reply is skipped.
            for (int i = 0; i <= bufferLenth - 10; i = i + ((mode == 2) ? 11 : 10))
            {
                // Records from other units are passed over, so if the target never answers the
                // stored bitmap is all zero.
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The four payload bytes form a 32-bit bitmap. ORing merges several records
                    // from the same unit, so 0x80 in one record and 0x01 in another give 0x81.
                    supportedPids[mode - 1, 0] |= bufferObd2[(i + 5) + (mode == 2 ? 1 : 0)];
                    supportedPids[mode - 1, 1] |= bufferObd2[(i + 6) + (mode == 2 ? 1 : 0)];
                    supportedPids[mode - 1, 2] |= bufferObd2[(i + 7) + (mode == 2 ? 1 : 0)];
                    supportedPids[mode - 1, 3] |= bufferObd2[(i + 8) + (mode == 2 ? 1 : 0)];
                }

            }

            Hashtable supportedPidHash = null;
            // Reuses the mode's existing per-unit table when there is one, so bitmaps of other
            // units for this mode are kept.
            if (supportedPidsHashAll.ContainsKey(mode))
            {
                supportedPidHash = (Hashtable)supportedPidsHashAll[mode];
            }
            else
            {
                supportedPidHash = new Hashtable();
            }
            // Hashtable.Add throws when the key already exists, so any old bitmap of this unit is
            // removed first.
            if (supportedPidHash.ContainsKey(ecuTarget))
            {
                supportedPidHash.Remove(ecuTarget);
            }
            supportedPidHash.Add(ecuTarget, supportedPids);
            // The indexer stores the table whether or not mode is already a key.
            supportedPidsHashAll[mode] = supportedPidHash;

            // The four bitmap bytes are logged as decimal numbers.
            Program.mbDeb.WriteLog("supportedPIDs 0:" + supportedPids[mode - 1, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + supportedPids[mode - 1, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + supportedPids[mode - 1, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + supportedPids[mode - 1, 3]);
        }

        /// <summary>
        /// Lists the address of each unit that answers the mode 1 PID 00 request.
        /// </summary>
        public override Collection<long> GetECUList()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);


            // Mode 1 PID 00 is sent so that every responding unit sends back one record.
            dataAccessBase.Write("0100\r");

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            int bufferLenth = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);
            Collection<long> ecuList = new Collection<long>();

            // Each full 10-byte record adds its sender byte. A unit that sends two records is
            // listed twice, and an empty reply gives an empty list.
            for (int i = 0; i <= bufferLenth - 10; i = i + 10)
            {
                ecuList.Add(bufferObd2[i + 2]);

            }

            return ecuList;
        }

        /// <summary>
        /// Reads the freeze-frame trouble code from PID 02 of mode 2, frame 0, keeping only records
        /// sent by ecuTarget.
        /// </summary>
        public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetFreezeFrameData", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Mode 02, PID 02, frame 00.
            dataAccessBase.Write("020200\r");
            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Collection<FreezeFrameReturn> freezeFrameList = new Collection<FreezeFrameReturn>();
            // Only the exact text "NO DATA" gives an empty list at once; other error text still
            // goes on to parsing.
            if (replyObject.ErrorResp == "NO DATA")
            {
                return freezeFrameList;
            }
            int bufferLenth = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // Records are 9 bytes apart, and a trailing partial record is skipped.
            for (int i = 0; i <= bufferLenth - 9; i = i + 9)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // Each entry holds the sender, the code text made from bytes 6 and 7, and the
                    // sum of those two bytes.
                    freezeFrameList.Add(new FreezeFrameReturn(
                        bufferObd2[i + 2]
                        , EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])
                        , bufferObd2[i + 6] + bufferObd2[i + 7]));
                }
            }

             return freezeFrameList; 
        }

        /// <summary>
        /// Returns the speed byte unscaled. It is read from the first record in the buffer;
        /// ecuTarget is not used to choose one.
        /// </summary>
        public override byte GetSpeed(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);

        
            // The same request pattern appears in each per-PID getter. For example, mode 1 gives
            // "010D\r" and mode 2 gives "020D00\r", which asks for frame 0.
            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0D00\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0D\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            // Any error text gives 0, the same value a stopped vehicle reports.
            if (replyObject.ErrorResp != string.Empty)
            {
                return 0x00;
            }

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // Offset 5 holds the data byte, or offset 6 in mode 2 because the frame byte comes
            // first.
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)];
        }

        /// <summary>
        /// Returns the timing advance in degrees from the first record, or 0.0 on any error text.
        /// The method writes no log line.
        /// </summary>
        public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
        {
            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0E00\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0E\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            if (replyObject.ErrorResp != string.Empty)
            {
                return 0.0;
            }

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // The byte is offset by 128 and counts half degrees: 0x90 (144) gives (144 - 128) /
            // 2.0 = 8.0, and 0x00 gives -64.0.
            return (bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) / 2.0;
        }

        /// <summary>
        /// Returns the manifold pressure byte unscaled, from the first record in the buffer.
        /// </summary>
        public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetIntakeManifoldPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

         if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0B00\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0B\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            // There is no error check here, so the byte is read from whatever the buffer holds
            // after formatting.
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)];
        }

        /// <summary>
        /// Reads the MIL lamp state and the stored code count of ecuTarget from mode 1 PID 01.
        /// </summary>
        public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetMilStatusDtcCount", MBTraceLogger.MBTraceTypes.Obd2Communication);

            dataAccessBase.Write("0101\r");
            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            int bufferLenth = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);
            
            // Bit 7 is the MIL lamp and the low 7 bits are the stored code count. For example,
            // 0x83 means the lamp is on with 3 codes. The 10-byte reply of ecuTarget is read; with
            // none, the lamp is off with no codes.
            byte mstatus = 0;
            for (int i = 0; i <= bufferLenth - 10; i = i + 10)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    mstatus = bufferObd2[i + 5];
                }
            }

            // Bytes below 128 pass through as the count; otherwise 128 is taken off, which clears
            // the lamp bit.
            return new MilStatusDtcCountReturn(mstatus >= 128, mstatus < 128 ? mstatus : (byte)(mstatus - 128));
        }

        /// <summary>
        /// Returns engine speed in revolutions per minute from the first record.
        /// </summary>
        public override int GetRPM(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0C00\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0C\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // Two bytes form a value in quarter revolutions: 0x1A 0xF8 gives (26 * 256 + 248) / 4
            // = 1726. Integer division drops any remainder.
            return (bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 256 + bufferObd2[6 + ((mode == 0x02) ? 1 : 0)]) / 4;
        }

        /// <summary>
        /// Returns coolant temperature in degrees from the first record.
        /// </summary>
        public override int GetEngineCoolTemp(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetEngineCoolTemp", MBTraceLogger.MBTraceTypes.Obd2Communication);
      
            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0500\r"));
            }
            else
            {               
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("05\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // The byte is offset by 40: 0x7B (123) gives 83, and 0x00 gives -40.
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 40;
        }

        /// <summary>
        /// Turns the fuel system status byte into text, or returns an empty string if no known bit
        /// is set.
        /// </summary>
        public override string GetFuelStatusSystem1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetFuelStatusSystem1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0300\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("03\r"));
            }
            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            int offset = 0;
            // The loop bound comes from byte 1 of the buffer, not from the length
            // FormatMsgInBuffer returns, and it steps 10 bytes at a time.
            for (int i = 0; i <= bufferObd2[1] - 8; i = i + 10)
            {
                // In the first pass offset is 0, so the byte read is at 5, or at 6 in mode 2.
                int statusByte = bufferObd2[i + 5 + offset + (mode == 0x02 ? 1 : 0)];

                // Bits are tested from bit 0 upward and the first set bit decides the text, so
                // 0x03 gives "open loop" rather than "closed loop".
                if ((statusByte & 0x01) != 0)
                {
                    return "open loop";
                }
                if ((statusByte & 0x02) != 0)
                {
                    return "closed loop";
                }
                if ((statusByte & 0x04) != 0)
                {
                    return "open loop drive";
                }
                if ((statusByte & 0x08) != 0)
                {
                    return "open loop fault";
                }
                if ((statusByte & 0x10) != 0)
                {
                    return "close loop fault";
                }

                // From the second record on, the status byte is read two bytes earlier than its
                // record's start + 5.
                offset = -2;

            }
            return string.Empty;
        }

        /// <summary>
        /// Returns engine load as a percentage: 0x80 (128) gives 128 * 100.0 / 255 ≈ 50.2, and 0xFF
        /// gives 100.
        /// </summary>
        public override double GetCalculatedLoadValue(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetCalculatedLoadValue", MBTraceLogger.MBTraceTypes.Obd2Communication);
            
            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0400\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("04\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100.0 / 0xFF;
        }

        public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetShortFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

         
            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0600\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("06\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // The byte is offset by 128, with 128 counts to 100 percent: 0x90 (144) gives 16 *
            // 100.0 / 128 = 12.5, and 0x00 gives -100.
            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0) / 128.0;
        }

        /// <summary>
        /// Returns air flow in grams per second for ecuTarget, or 0.0 on error text or when no
        /// record from that unit is found.
        /// </summary>
        public override double GetAirFlowRate(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetAirFlowRate", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("1000\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("10\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            if (replyObject.ErrorResp != string.Empty)
            {
                return 0.0;
            }
            int buffLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // Each air flow reply is read in an 8-byte step, and the one from ecuTarget is used.
            // The unit is 0.01 g/s, so 0x01F4 gives 5.0 g/s.
            for (int i = 0; i <= buffLength - 8; i = i + 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The high byte comes first, and mode 2 moves both bytes right by one.
                    return (bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)] * 256 + bufferObd2[i + 6 + ((mode == 0x02) ? 1 : 0)]) * 0.01;
                }
            }

            // This return is reached when no 8-byte record carries the target address.
            return 0.0;
        }

        /// <summary>
        /// Uses the same request pattern and the same -100 to +99.2 percent scaling as bank 1
        /// short-term trim, for PID 07.
        /// </summary>
        public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetLongFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0700\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("07\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0) / 128.0;
        }

        /// <summary>
        /// Bank 2 short-term trim, PID 08, with the same scaling as the other fuel trims.
        /// </summary>
        public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetShortFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0800\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("08\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0) / 128.0;
        }

        /// <summary>
        /// Bank 2 long-term trim, PID 09, with the same scaling as the other fuel trims.
        /// </summary>
        public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetLongFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0900\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("09\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0) / 128.0;
        }

        /// <summary>
        /// Returns throttle position as a percentage: 0x80 gives 128 * 100 / 255.0 ≈ 50.2. The
        /// integer product stays small, since the byte is at most 255.
        /// </summary>
        public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetAbsolutThrottlePosition", MBTraceLogger.MBTraceTypes.Obd2Communication);


            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("1100\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("11\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100 / 255.0;
        }

        /// <summary>
        /// Returns intake air temperature with the same -40 offset as coolant temperature, so 0x41
        /// (65) gives 25.
        /// </summary>
        public override int GetIntakeAirTemperature(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetIntakeAirTemperature", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0F00\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0F\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 40;
        }

        /// <summary>
        /// Returns the OBD standard code byte of mode 1 PID 1C from the first record in the buffer,
        /// unconverted.
        /// </summary>
        public override int GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);


            dataAccessBase.Write("011C\r");
            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // There is no mode 2 variant, so the offset is fixed at 5.
            return bufferObd2[5];
        }

        /// <summary>
        /// Sends mode 04, which asks the units to clear stored codes and related data. Nothing is
        /// returned.
        /// </summary>
        public override void ClearAllEmissionRelatedInfo()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::ClearAllEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);


            dataAccessBase.Write("04\r");

            // The reply is read so it does not stay pending for the next request; it is not parsed
            // or checked.
            Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase);
        }

        /// <summary>
        /// Returns a fixed name and sends no traffic.
        /// </summary>
        public override string GetProtocolName()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetProtocolName", MBTraceLogger.MBTraceTypes.Obd2Communication);

            return ConvertProtocolToName(Obd2Protocol.J1850VPwm);
        }

        /// <summary>
        /// Collects stored trouble codes (mode 03) from every unit that answers; the unit address
        /// goes into each entry, and ecuTarget is not used to filter.
        /// </summary>
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);


            dataAccessBase.Write("03\r");

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Collection<EmissionRelatedInfoReturn> emissionRelatedInfo = new Collection<EmissionRelatedInfoReturn>();

            // "NO DATA" means no unit has stored codes, so an empty list is returned.
            if (replyObject.ErrorResp == "NO DATA")
            {
                return emissionRelatedInfo;
            }

            int bufferLenth = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // Each 11-byte record carries up to three codes, as byte pairs at offsets 4-5, 6-7 and
            // 8-9.
            for (int i = 0; i <= bufferLenth - 11; i = i + 11)
            {
                // A pair whose bytes sum to zero is all zero, since bytes cannot be negative, and
                // is treated as an empty slot.
                if ((bufferObd2[i + 4] + bufferObd2[i + 5]) > 0x00)
                {
                    emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2]
                         , EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])
                        ));
                }
                if ((bufferObd2[i + 6] + bufferObd2[i + 7]) > 0x00)
                {
                    emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2]
                         , EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])
                        ));
                }
                if ((bufferObd2[i + 8] + bufferObd2[i + 9]) > 0x00)
                {
                    emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2]
                         , EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])
                        ));
                }
            }

            return emissionRelatedInfo;
        }

        /// <summary>
        /// Collects pending codes (mode 07) with the same record layout, zero-slot rule and unit
        /// handling as stored codes.
        /// </summary>
        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetPendingEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            dataAccessBase.Write("07\r");

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Collection<EmissionRelatedInfoReturn> emissionRelatedInfo = new Collection<EmissionRelatedInfoReturn>();

            if (replyObject.ErrorResp == "NO DATA")
            {
                return emissionRelatedInfo;
            }

            int bufferLenth = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            for (int i = 0; i <= bufferLenth - 11; i = i + 11)
            {
                if ((bufferObd2[i + 4] + bufferObd2[i + 5]) > 0x00)
                {
                    emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2]
                         , EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])
                        ));
                }
                if ((bufferObd2[i + 6] + bufferObd2[i + 7]) > 0x00)
                {
                    emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2]
                         , EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])
                        ));
                }
                if ((bufferObd2[i + 8] + bufferObd2[i + 9]) > 0x00)
                {
                    emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2]
                         , EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])
                        ));
                }
            }

            return emissionRelatedInfo;
        }

        /// <summary>
        /// Builds the VIN from mode 09 PID 02. Returns null on any reported error or when the data
        /// length is not a whole number of 11-byte records.
        /// </summary>
        public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetVehicleSpecificInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

            dataAccessBase.Write("0902\r");

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            if (replyObject.IsError)
            {
                return null;
            }

            int bufferLenth = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // For example, 55 bytes form five records, while 54 bytes return null.
            if (bufferLenth % 11 != 0)
            {
                return null;
            }
            VehicleSpecificInformation vehSpec = new VehicleSpecificInformation();
            // Each record adds up to four characters from bytes 6 to 9, in record order, so five
            // records give at most 20 characters.
            for (int i = 0; i <= bufferLenth - 1; i = i + 11)
            {
                // Zero bytes are dropped, and string concatenation treats a null VIN as empty for
                // the first character.
                if (bufferObd2[i + 6] != 0x00) vehSpec.VIN = vehSpec.VIN + Convert.ToString((char)bufferObd2[i + 6]);
                if (bufferObd2[i + 7] != 0x00) vehSpec.VIN = vehSpec.VIN + Convert.ToString((char)bufferObd2[i + 7]);
                if (bufferObd2[i + 8] != 0x00) vehSpec.VIN = vehSpec.VIN + Convert.ToString((char)bufferObd2[i + 8]);
                if (bufferObd2[i + 9] != 0x00) vehSpec.VIN = vehSpec.VIN + Convert.ToString((char)bufferObd2[i + 9]);
            }
            return vehSpec;
        }

        /// <summary>
        /// Returns fuel rail pressure for ecuTarget, or 0.0 on error text or when no record from
        /// that unit is found.
        /// </summary>
        public override double GetFuelRailPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetFuelRailPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            if (mode == 0x02)
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0A00\r"));
            }
            else
            {
                dataAccessBase.Write(Convert.ToString("0") + mode + Convert.ToString("0A\r"));
            }

            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            if (replyObject.ErrorResp != string.Empty)
            {
                return 0.0;
            }
            int buffLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            // Records are read in 7-byte steps, and a trailing partial record is skipped.
            for (int i = 0; i <= buffLength - 7; i = i + 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The byte is scaled by 3 and then by 0.1450377: 100 gives 100 * 3 * 0.1450377
                    // ≈ 43.51.
                    return bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)] * 3 * 0.1450377;
                }
            }

            return 0.0;
        }

        /// <summary>
        /// Decodes the readiness flags of mode 1 PID 01 for ecuTarget. If no record matches, the
        /// fields are left as the TestDataReturn constructor sets them.
        /// </summary>
        public override TestDataReturn GetTestDataInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolVPWM::GetTestDataInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);


            // Uses the same request as GetMilStatusDtcCount, but reads payload bytes 6 to 8
            // instead of the status byte at 5.
            dataAccessBase.Write("0101\r");
            LORBETORResponseTable replyObject = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);

            TestDataReturn result = new TestDataReturn();

            int buffLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(replyObject.DataResp, ref bufferObd2);
            // Steps over the 10-byte records of the 0101 reply, one per ECU.
            for (int i = 0; i <= buffLength - 10; i = i + 10)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // In byte 6, bits 0 to 2 mark the continuous tests as supported.
                    result.mIsSupportedMisfire = (bufferObd2[i + 6] & 0x01) != 0 ? true : false;
                    result.mIsSupportedFuelSystem = (bufferObd2[i + 6] & 0x02) != 0 ? true : false;
                    result.mIsSupportedComprehensiceComponent = (bufferObd2[i + 6] & 0x04) != 0 ? true : false;
                    // Bits 4 to 6 of byte 6 mean a test is not yet complete, so a set bit gives
                    // false. For example, 0x17 is supported for all three, with misfire
                    // incomplete.
                    result.mIsCompleteMisfire = (bufferObd2[i + 6] & 0x10) != 0 ? false : true;
                    result.mIsCompleteFuelSystem = (bufferObd2[i + 6] & 0x20) != 0 ? false : true;
                    result.mIsCompleteComprehensiceComponent = (bufferObd2[i + 6] & 0x40) != 0 ? false : true;
                    // Each bit of byte 7 marks one non-continuous test as supported.
                    result.mIsSupportedCatalyst = (bufferObd2[i + 7] & 0x01) != 0 ? true : false;
                    result.mIsSupportedHeatedCatalyst = (bufferObd2[i + 7] & 0x02) != 0 ? true : false;
                    result.mIsSupportedEvaporativeSystem = (bufferObd2[i + 7] & 0x04) != 0 ? true : false;
                    result.mIsSupportedSecondaryAirSystem = (bufferObd2[i + 7] & 0x08) != 0 ? true : false;
                    result.mIsSupportedACSystemRefrigerant = (bufferObd2[i + 7] & 0x10) != 0 ? true : false;
                    result.mIsSupportedOxygonSensor = (bufferObd2[i + 7] & 0x20) != 0 ? true : false;
                    result.mIsSupportedOxygonSensorHeater = (bufferObd2[i + 7] & 0x40) != 0 ? true : false;
                    result.mIsSupportedERGSystem = (bufferObd2[i + 7] & 0x80) != 0 ? true : false;
                    // Byte 8 follows the bit order of byte 7, and a set bit gives false because it
                    // means the test is not complete.
                    result.mIsCompleteCatalyst = (bufferObd2[i + 8] & 0x01) != 0 ? false : true;
                    result.mIsCompleteHeatedCatalyst = (bufferObd2[i + 8] & 0x02) != 0 ? false : true;
                    result.mIsCompleteEvaporativeSystem = (bufferObd2[i + 8] & 0x04) != 0 ? false : true;
                    result.mIsCompleteSecondaryAirSystem = (bufferObd2[i + 8] & 0x08) != 0 ? false : true;
                    result.mIsCompleteACSystemRefrigerant = (bufferObd2[i + 8] & 0x10) != 0 ? false : true;
                    result.mIsCompleteOxygonSensor = (bufferObd2[i + 8] & 0x20) != 0 ? false : true;
                    result.mIsCompleteOxygonSensorHeater = (bufferObd2[i + 8] & 0x40) != 0 ? false : true;
                    result.mIsCompleteERGSystem = (bufferObd2[i + 8] & 0x80) != 0 ? false : true;
                }

            }
            // If several records from the same unit match, the last one's flags are returned.
            return result;
        }
    }
}
