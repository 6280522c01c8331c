/*
 * Sends OBD-II requests for a J1850 PWM bus through a Diamex DXM interface and decodes the replies
 * into engine values, trouble codes, readiness flags and the VIN. Every request follows the same
 * path: an ASCII command ending in a carriage return is written to dataAccessBase,
 * Obd2InterfaceDiamexDXM.ReadResponse reads the reply, FormatResponseData splits it into data and
 * error text, and FormatMsgInBuffer copies the data bytes into bufferObd2 and returns how many it
 * wrote. Each method then reads bytes at fixed offsets from that buffer. Because all methods share
 * the one bufferObd2, its contents belong to whichever request ran last. Supported-PID bitmaps are
 * cached per mode and per ECU in supportedPidsHashAll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using System.Collections.ObjectModel;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
    /// <summary>
    /// dataAccessBase, bufferObd2 and supportedPidsHashAll are not declared here, so they come from
    /// Obd2ProtocolLORBETORBase. Several readers pass bufferObd2 by ref, so FormatMsgInBuffer is
    /// able to replace the array the field points to.
    /// </summary>
    class Obd2ProtocolPWM : Obd2ProtocolLORBETORBase
    {
        #region Constructor

        /// <summary>
        /// The connection and buffer are stored as given. The array is held by reference and is not
        /// copied, so the caller and this object share one buffer.
        /// </summary>
        public Obd2ProtocolPWM(DataAccessBase dataAccess, byte[] buffer)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::Obd2ProtocolKwp2000Slow", MBTraceLogger.MBTraceTypes.Obd2Communication);

            this.dataAccessBase = dataAccess;
            this.bufferObd2 = buffer;
        }

        #endregion

        #region Public Method
        public override void GetSupportedPidFromMode(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);          
            // There is one row for each mode from 1 to 9, and each row holds four bitmap bytes.
            // Only row mode - 1 is filled here, but the whole 9x4 array is stored for the ECU.
            byte[,] supportedPids = new byte[9, 4];

            int calActualResContent;
            LORBETORResponseTable resp;

            // A mode outside 1..9 throws before any command is sent, which keeps mode - 1 inside
            // the nine rows used below.
            if ((mode < 0x01) || (mode > 0x09))
                throw new MBGeneralException("mode has no valid PID");

            //If we actualy got SupportedPids for that mode and ECU, return it
            if (HasSupportedPids(ecuTarget, mode))
                return;

            // The mode is concatenated as a decimal digit, so mode 1 sends "0100\r" and mode 9
            // sends "0900\r". Mode 2 needs an extra frame-number byte, so it sends "020000\r".
            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "00\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0000\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            // calActualResContent is the number of bytes written to bufferObd2, and it bounds the
            // record loop below. For example, 20 bytes in mode 1 visits j = 0 and j = 10. 25 bytes
            // in mode 2 visits j = 0 and j = 11, then stops because 22 is greater than 15.
            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // Each reply occupies 10 bytes of bufferObd2 (11 in mode 2, with the frame number)
            // with the sender's address at offset 2, and the loop runs only while the bitmap of a
            // record remains. A content length under 10 skips the loop entirely.
            for (int j = 0; j <= (calActualResContent - 10); j += (mode == 2) ? 11 : 10)
            {
                // Records from other ECUs are skipped. The byte at offset 2 of each record is the
                // responder's address.
                if (ecuTarget == bufferObd2[j + 2])
                {
                    if (mode == 2)
                    {
                        // In mode 2 the bitmap starts one byte later because the frame-number byte
                        // is inserted. OR-ing merges the bits if the same ECU answers with more
                        // than one record.
                        supportedPids[mode - 1, 0] |= bufferObd2[j + 6];
                        supportedPids[mode - 1, 1] |= bufferObd2[j + 7];
                        supportedPids[mode - 1, 2] |= bufferObd2[j + 8];
                        supportedPids[mode - 1, 3] |= bufferObd2[j + 9];
                    }
                    else
                    {
                        // In the other modes the four bitmap bytes sit at offsets 5 to 8. For
                        // example, bytes BE 1F A8 13 mark PIDs 01, 03 to 07 and so on as
                        // supported.
                        supportedPids[mode - 1, 0] |= bufferObd2[j + 5];
                        supportedPids[mode - 1, 1] |= bufferObd2[j + 6];
                        supportedPids[mode - 1, 2] |= bufferObd2[j + 7];
                        supportedPids[mode - 1, 3] |= bufferObd2[j + 8];
                    }

                }
            }

            Hashtable listofPidByMode;

            // The cache has two levels: the outer table is keyed by mode, and each inner table
            // maps an ECU address to its 9x4 bitmap array.
            if (supportedPidsHashAll.ContainsKey(mode))
                listofPidByMode = (Hashtable)supportedPidsHashAll[mode];
            else
            {
                listofPidByMode = new Hashtable();
            }

            // Hashtable.Add throws on a duplicate key, so any earlier entry for this ECU is
            // removed first, and the new bitmap replaces it.
            if (listofPidByMode.ContainsKey(ecuTarget))
                listofPidByMode.Remove(ecuTarget);

            listofPidByMode.Add(ecuTarget, supportedPids);

            // The indexer stores the table whether or not mode is already a key.
            supportedPidsHashAll[mode] = listofPidByMode;

            // These four lines log the merged bitmap bytes of this mode as decimal numbers.
            Program.mbDeb.WriteLog("supportedPIDs 0:" + supportedPids[mode - 1, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + supportedPids[mode - 1, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + supportedPids[mode - 1, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + supportedPids[mode - 1, 3]);
        }

        /// <summary>
        /// The ECU list is built from whoever answers a mode 1 PID 00 request.
        /// </summary>
        public override Collection<long> GetECUList()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);
            Collection<long> ecuLis = new Collection<long>();

            int calActualResContent;
            LORBETORResponseTable resp;

            this.dataAccessBase.Write("0100\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // Each 10-byte record adds its sender address, widened to long. An ECU that sends two
            // records appears twice, because Collection keeps duplicates. Fewer than 10 bytes
            // gives an empty list.
            for (int j = 0; j <= (calActualResContent - 10); j += 10)
                ecuLis.Add(bufferObd2[j + 2]);

            return ecuLis;
        }

        public override void GetSupportedPidFromModeExt(int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetSupportedPidFromModeExt", MBTraceLogger.MBTraceTypes.Obd2Communication);
            throw new NotImplementedException();
        }

        /// <summary>
        /// retourne un collection de FreezeFrameReturn
        /// L'interface defini qu'on retourne normalement une seul object dans la collection
        /// </summary>
        public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetFreezeFrameData", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            // Mode 2 PID 02 with frame 0 asks for the trouble code that caused freeze frame 0.
            this.dataAccessBase.Write("020200\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Collection<FreezeFrameReturn> freezeFrames = new Collection<FreezeFrameReturn>();

            // Only the exact text "NO DATA" short-circuits to an empty collection. Any other error
            // text goes on to be parsed from the buffer.
            if (resp.ErrorResp == "NO DATA")
                return freezeFrames;

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // Freeze-frame replies are read in 9-byte records, and every record from ecuTarget
            // adds one entry.
            for (int j = 0; j <= (calActualResContent - 9); j += 9)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    // The code text is the two bytes at offsets 6 and 7 as an SAE J2012 code,
                    // so 0x01 and 0x33 give "P0133". The numeric value is their sum,
                    // not a 16-bit value, so 0x01,0x33 gives 52.
                    freezeFrames.Add(new FreezeFrameReturn(bufferObd2[j + 2],
                                     EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[j + 6], bufferObd2[j + 7]),
                                     bufferObd2[j + 6] + bufferObd2[j + 7]));
                }
            }
            return freezeFrames;
        }
        #endregion

        #region Public PID

        public override byte GetSpeed(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            // This is PID 0D. In mode 2 the frame byte "00" is appended, and that also shifts the
            // data one byte to the right in the reply.
            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "0D\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0D00\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            // Any error text from the interface gives a speed of 0, so 0 cannot be told apart from
            // a stopped vehicle.
            if (resp.ErrorResp != String.Empty)
                return 0x00;

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // This reads data byte A of the first record in the buffer, without looking for
            // ecuTarget. The byte is the speed in km/h as it stands, so 0x3C gives 60.
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)];
        }
        /// <summary>
        /// This sends PID 0E. It returns 0 on error text, and otherwise gives the timing advance in
        /// degrees from the first record.
        /// </summary>
        public override Double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
        {
            int calActualResContent;
            LORBETORResponseTable resp;

            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "0E\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0E00\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            if (resp.ErrorResp != String.Empty)
                return 0;

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // The advance is (A - 128) / 2 in degrees. 0x8C (140) gives 6.0, and 0x70 (112) gives
            // -8.0. The 2.0 divisor keeps the half degree.
            return (bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) / (2.0);
        }
        /// <summary>
        /// This sends PID 0B. It returns raw byte A of the first record, which is the manifold
        /// pressure in kPa. Unlike GetSpeed, it does not test ErrorResp before decoding.
        /// </summary>
        public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetIntakeManifoldPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "0B\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0B00\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)];
        }
        public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetMilStatusDtcCount", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            byte byteA;

            // Mode 1 PID 01 returns the monitor status. Its first data byte carries the MIL flag
            // and the code count.
            this.dataAccessBase.Write("0101\r");
            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // Bit 7 of byte 5 of ecuTarget's 10-byte reply is the MIL lamp flag and the low 7 bits
            // are the stored code count; with no reply, the MIL is off with no codes. For example,
            // 0x83 means MIL on with 3 codes, and 0x03 means MIL off with 3 codes.
            byteA = 0;
            // The loop does not break, so if ecuTarget sends several records, the last one decides
            // the result.
            for (int j = 0; j <= (calActualResContent - 10); j += 10)
                if (ecuTarget == bufferObd2[j + 2])
                    byteA = bufferObd2[j + 5];

            // Values below 0x80 have the lamp bit clear. In the else branch, subtracting 0x80
            // strips that bit and leaves the 7-bit count.
            if (byteA < 0x80)
                return new MilStatusDtcCountReturn(false, byteA);
            else
                return new MilStatusDtcCountReturn(true, (byte)(byteA - 0x80));
        }
        public override int GetRPM(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            // PID 0C, engine speed, takes two data bytes.
            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "0C\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0C00\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // The RPM is (A * 256 + B) / 4 with integer division, so quarter-RPM remainders are
            // dropped. A = 0x1A and B = 0xF8 give 6904 / 4 = 1726. The first record is used
            // without checking ecuTarget.
            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 256 + bufferObd2[6 + ((mode == 0x02) ? 1 : 0)]) / 4);
        }

        public override int GetEngineCoolTemp(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetEngineCoolTemp", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "05\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0500\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // The coolant temperature is A - 40 in degrees Celsius, so 0x7B (123) gives 83 and 0
            // gives -40.
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 40; // offset -40 degree
        }

        public override string GetFuelStatusSystem1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetFuelStatusSystem1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            // PID 03 reports the fuel system status as a bit field.
            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "03\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0300\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            int offSet = 0;

            // The loop limit comes from bufferObd2[1] rather than calActualResContent, and it
            // steps 10 bytes at a time. If that byte is below 8, nothing is read and the method
            // returns an empty string.
            for (int j = 0; bufferObd2[1] >= (j + 8); j += 10)
            {
                // The bits are tested from 0x01 upward and the first set bit decides the text.
                // 0x02 gives "closed loop", and 0x03 gives "open loop" because bit 0 is tested
                // first.
                if ((bufferObd2[j + 5 + offSet + ((mode == 2) ? 1 : 0)] & 0x01) != 0)
                    return ("open loop");
                else if ((bufferObd2[j + 5 + offSet + ((mode == 2) ? 1 : 0)] & 0x02) != 0)
                    return ("closed loop");
                else if ((bufferObd2[j + 5 + offSet + ((mode == 2) ? 1 : 0)] & 0x04) != 0)
                    return ("open loop drive");
                else if ((bufferObd2[j + 5 + offSet + ((mode == 2) ? 1 : 0)] & 0x08) != 0)
                    return ("open loop fault");
                else if ((bufferObd2[j + 5 + offSet + ((mode == 2) ? 1 : 0)] & 0x10) != 0)
                    return ("close loop fault");

                // After the first record, later records are read two bytes earlier. In mode 1, the
                // second record's status byte is taken from index 10 + 5 - 2 = 13.
                offSet = -2;
            }

            // An empty string means no record had any of the five tested bits set.
            return String.Empty;
        }

        public override Double GetCalculatedLoadValue(int ecuTarget, int mode)
        {

            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetCalculatedLoadValue", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "04\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0400\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // The load is A * 100 / 255 as a percentage. 0x80 (128) gives about 50.2, and 0xFF
            // gives 100.
            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100) / (255.0));
        }

        public override Double GetShortFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetShortFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "06\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0600\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // The short-term trim for bank 1 (PID 06) is (A - 128) * 100 / 128 percent. 0x90 (144)
            // gives +12.5, 0x70 gives -12.5, and 0x80 gives 0.
            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100) / (128.0);
        }

        #endregion

        #region Public Method
 

        public override Double GetAirFlowRate(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetAirFlowRate", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            // PID 10 is the mass air flow, a two-byte value.
            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "10\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "1000\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            // Any error text gives a flow of 0 before the buffer is touched.
            if (resp.ErrorResp != String.Empty)
                return 0;

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // Air flow replies are stepped through in 8-byte records, and only the first record
            // from ecuTarget is used. If no record matches, the method returns 0.
            for (int i = 0; i <= (calActualResContent - 8); i += 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The flow is (A * 256 + B) * 0.01 in g/s. A = 0x01 and B = 0xF4 give 500 *
                    // 0.01 = 5.0.
                    return ((bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)] * 256 + bufferObd2[i + 6 + ((mode == 0x02) ? 1 : 0)]) * 0.01);
                }
            }
            return 0;
        }

        public override Double GetLongFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetLongFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "07\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0700\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // The long-term trim for bank 1 (PID 07) uses the same (A - 128) * 100 / 128 scale as
            // the short-term trim, so 0x60 gives -25.0.
            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100) / (128.0);
        }

        public override Double GetShortFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetShortFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "08\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0800\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // The short-term trim for bank 2 (PID 08) is decoded like bank 1: byte A of the first
            // record, centred on 128.
            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100) / (128.0);
        }

        public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetLongFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "09\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0900\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // The long-term trim for bank 2 (PID 09) uses the same percentage scale, with 0x80
            // meaning no correction.
            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100) / (128.0);
        }

        public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetAbsolutThrottlePosition", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "11\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "1100\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // The throttle position is A * 100 / 255 percent. 0x33 (51) gives 20.0, and 0xFF gives
            // 100.
            return (bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100) / 255.0;
        }

        public override Int32 GetIntakeAirTemperature(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetIntakeAirTemperature", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "0F\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0F00\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            //offset degree
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 40;
        }

        /// <summary>
        /// Bien que le proto PWM soit different des autres, cette fonction
        /// semble types speciaux indifferent
        /// </summary>
        public override int GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            // PID 1C is the OBD standard the vehicle conforms to. Only mode 1 is used, so there is
            // no frame byte.
            this.dataAccessBase.Write("011C\r");
            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // The raw type code is taken from byte A of the first record, with no lookup into a
            // name.
            return bufferObd2[5];
        }

        #endregion

        #region ISO14229 unique PID $04
        /// <summary>
        /// Bien que le proto PWM soit different des autres, cette fonction
        /// semble types speciaux indifferent
        /// </summary>
        public override void ClearAllEmissionRelatedInfo()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::ClearAllEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Service 04 clears stored codes. The reply is read so it does not stay in the
            // interface's input, but it is not parsed and no error is reported.
            this.dataAccessBase.Write("04\r");
            Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase);
        }
        #endregion
        #region ISO14229 - $03&$ $07
        public override string GetProtocolName()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetProtocolName", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // The name comes from the shared protocol table for J1850 PWM and is not read from the
            // vehicle.
            return (Obd2ProtocolBase.ConvertProtocolToName(Obd2Protocol.J1850Pwm));
        }

        /// <summary>
        /// PID service $03 - Type de frame RX 0xF 1 byte, 3 byte data soit
        ///   |Data1|Data2|Data3|Data4|Data5|Data6|Data7|
        ///   | ..  | N1A | N1a | N2A | N2a | N3A | N3a |
        /// permet de recevoir la somme de 3 Emission Related Info
        /// Chaque Emission Related Info concatene de N+ (NA+Na) est un DTC
        /// Et chaque DTC est converti en string
        /// </summary>
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;

            LORBETORResponseTable resp;

            Collection<EmissionRelatedInfoReturn> returnTab = new Collection<EmissionRelatedInfoReturn>();

            // Service 03 asks for stored trouble codes. It takes no PID and no mode.
            this.dataAccessBase.Write("03\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            // "NO DATA" means no ECU reported any codes, so an empty collection is returned.
            if (resp.ErrorResp == "NO DATA")
                return returnTab;

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // Each 11-byte record holds three two-byte codes, at offsets 4/5, 6/7 and 8/9. Records
            // from every ECU are kept, tagged with the sender at offset 2, and ecuTarget is not
            // used as a filter.
            for (int j = 0; j <= (calActualResContent - 11); j += 11)
            {
                // A pair whose bytes sum to 0 is two zero bytes, which is padding, so it is
                // skipped. For example, bytes 4..9 of 01 33 00 00 00 00 add the single entry
                // "P0133".
                if ((bufferObd2[j + 4] + bufferObd2[j + 5]) > 0)
                    returnTab.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[j + 4], bufferObd2[j + 5])));
                if ((bufferObd2[j + 6] + bufferObd2[j + 7]) > 0)
                    returnTab.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[j + 6], bufferObd2[j + 7])));
                if ((bufferObd2[j + 8] + bufferObd2[j + 9]) > 0)
                    returnTab.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[j + 8], bufferObd2[j + 9])));
            }
            return returnTab;
        }
        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetPendingEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;

            LORBETORResponseTable resp;

            Collection<EmissionRelatedInfoReturn> returnTab = new Collection<EmissionRelatedInfoReturn>();

            // Service 07 returns pending codes, laid out the same way as the stored codes of
            // service 03.
            this.dataAccessBase.Write("07\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            if (resp.ErrorResp == "NO DATA")
                return returnTab;

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // This uses the same 11-byte record, three-pair decoding and zero-pair skipping as
            // GetEmissionRelatedInfo, again without filtering by ecuTarget.
            for (int j = 0; j <= (calActualResContent - 11); j += 11)
            {
                if ((bufferObd2[j + 4] + bufferObd2[j + 5]) > 0)
                    returnTab.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[j + 4], bufferObd2[j + 5])));
                if ((bufferObd2[j + 6] + bufferObd2[j + 7]) > 0)
                    returnTab.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[j + 6], bufferObd2[j + 7])));
                if ((bufferObd2[j + 8] + bufferObd2[j + 9]) > 0)
                    returnTab.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[j + 8], bufferObd2[j + 9])));
            }
            return returnTab;
        }
        #endregion

        #region ISO14229 - $09
        /// <summary>
        /// Fonction qui recoit du module 1073 sous 2 frame acol( pour Asci collection)
        /// |Ascii1|Ascii2|
        /// | ... 16 Byte
        /// |Ascii1|Ascii2|
        /// | ... 1 Byte
        /// Converti en type ASCII et retourne la value 17, 17 byte
        /// </summary>
        public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetVehicleSpecificInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

            VehicleSpecificInformation vehicleSpecificItem;
            int calActualResContent;
            LORBETORResponseTable resp;
            // Mode 9 PID 02 asks for the VIN, which comes back spread over several frames.
            this.dataAccessBase.Write("0902\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            // Any error reported by the parsed response gives null instead of a partly filled
            // object.
            if (resp.IsError)
                return null;

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // A byte count that is not a whole number of 11-byte frames is treated as malformed
            // and gives null. For example, 55 bytes is accepted as 5 frames, but 50 bytes is
            // rejected.
            if (calActualResContent % 11 != 0)
                return null;


            vehicleSpecificItem = new VehicleSpecificInformation();

            // Each frame contributes the four data bytes at offsets 6 to 9, appended as characters
            // in frame order. Zero bytes are dropped, so padding in the first frame does not enter
            // the VIN. Five full frames give up to 20 characters.
            for (int j = 0; j <= (calActualResContent - 1); j += 11)
            {

                if (bufferObd2[j + 6] != 0)
                {
                    vehicleSpecificItem.VIN += Convert.ToString((char)bufferObd2[j + 6]);
                }

                if (bufferObd2[j + 7] != 0)
                {
                    vehicleSpecificItem.VIN += Convert.ToString((char)bufferObd2[j + 7]);
                }

                if (bufferObd2[j + 8] != 0)
                {
                    vehicleSpecificItem.VIN += Convert.ToString((char)bufferObd2[j + 8]);
                }

                if (bufferObd2[j + 9] != 0)
                {
                    vehicleSpecificItem.VIN += Convert.ToString((char)bufferObd2[j + 9]);
                }
            }
            return vehicleSpecificItem;
        }
        #endregion

        #region ISO14230 - ISO14230 specific PIDs - Service 01

        /// <summary>
        /// Fonction PID retournant le pression d'essence en PSI(Pound Square Inches)
        /// </summary>
        public override double GetFuelRailPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetFuelRailPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            // PID 0A is the fuel pressure. Its one data byte counts steps of 3 kPa.
            if (mode != 2)
            {
                this.dataAccessBase.Write("0" + mode + "0A\r");
            }
            else
                this.dataAccessBase.Write("0" + mode + "0A00\r");

            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            // Any error text returns 0 before the buffer is decoded.
            if (resp.ErrorResp != string.Empty)
                return 0;

            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);

            // The records here are 7 bytes long, and the first one from ecuTarget gives the
            // result. Returning 0 means that ECU did not answer.
            for (int i = 0; i <= (calActualResContent - 7); i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // A * 3 gives kPa, and 0.1450377 converts kPa to psi. A = 100 gives 300 kPa,
                    // or about 43.5 psi.
                    return ((bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)] * 3) * 0.1450377);
                }
            }
            return 0;
        }

        #endregion

        #region ISO15765-4 specific PIDs
        public override TestDataReturn GetTestDataInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolPWM::GetTestDataInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

            int calActualResContent;
            LORBETORResponseTable resp;

            TestDataReturn testData = new TestDataReturn();

            // The same PID 01 request as GetMilStatusDtcCount is used, but here bytes B to D of
            // the reply are decoded as monitor support and completion flags.
            this.dataAccessBase.Write("0101\r");
            resp = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            calActualResContent = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);
            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(resp.DataResp, ref bufferObd2);
            
            // Steps over the 10-byte records of the 0101 reply, as GetMilStatusDtcCount does.
            for (int j = 0; j <= (calActualResContent - 10); j += 10)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    // In byte B, the low bits 0x01 to 0x04 mark the continuous monitors as
                    // supported. The bits 0x10 to 0x40 are set while a test is incomplete, so
                    // completion is the bit being clear.
                    testData.mIsSupportedMisfire = (bufferObd2[j + 6] & 0x01) != 0;
                    testData.mIsSupportedFuelSystem = (bufferObd2[j + 6] & 0x02) != 0;
                    testData.mIsSupportedComprehensiceComponent = (bufferObd2[j + 6] & 0x04) != 0;
                    // The complete flags are the inverse of the bits. For example, a B byte of
                    // 0x17 gives all three monitors supported, misfire not complete, and fuel
                    // system and components complete.
                    testData.mIsCompleteMisfire = (bufferObd2[j + 6] & 0x10) == 0;
                    testData.mIsCompleteFuelSystem = (bufferObd2[j + 6] & 0x20) == 0;
                    testData.mIsCompleteComprehensiceComponent = (bufferObd2[j + 6] & 0x40) == 0;

                    // Byte C holds one support bit for each of the eight non-continuous monitors,
                    // from catalyst at 0x01 to EGR at 0x80.
                    testData.mIsSupportedCatalyst = (bufferObd2[j + 7] & 0x01) != 0;
                    testData.mIsSupportedHeatedCatalyst = (bufferObd2[j + 7] & 0x02) != 0;
                    testData.mIsSupportedEvaporativeSystem = (bufferObd2[j + 7] & 0x04) != 0;
                    testData.mIsSupportedSecondaryAirSystem = (bufferObd2[j + 7] & 0x08) != 0;
                    testData.mIsSupportedACSystemRefrigerant = (bufferObd2[j + 7] & 0x10) != 0;
                    testData.mIsSupportedOxygonSensor = (bufferObd2[j + 7] & 0x20) != 0;
                    testData.mIsSupportedOxygonSensorHeater = (bufferObd2[j + 7] & 0x40) != 0;
                    testData.mIsSupportedERGSystem = (bufferObd2[j + 7] & 0x80) != 0;

                    // Byte D uses the same bit order as byte C, with a set bit meaning the test is
                    // not complete. 0x01 marks the catalyst as still incomplete.
                    testData.mIsCompleteCatalyst = (bufferObd2[j + 8] & 0x01) == 0;
                    testData.mIsCompleteHeatedCatalyst = (bufferObd2[j + 8] & 0x02) == 0;
                    testData.mIsCompleteEvaporativeSystem = (bufferObd2[j + 8] & 0x04) == 0;
                    testData.mIsCompleteSecondaryAirSystem = (bufferObd2[j + 8] & 0x08) == 0;
                    testData.mIsCompleteACSystemRefrigerant = (bufferObd2[j + 8] & 0x10) == 0;
                    testData.mIsCompleteOxygonSensor = (bufferObd2[j + 8] & 0x20) == 0;
                    testData.mIsCompleteOxygonSensorHeater = (bufferObd2[j + 8] & 0x40) == 0;
                    testData.mIsCompleteERGSystem = (bufferObd2[j + 8] & 0x80) == 0;
                }
            }
            // If ecuTarget sends several records, the last one sets the flags. If it sends none,
            // testData is returned as its constructor left it.
            return testData;
        }

        #endregion
    }
}
