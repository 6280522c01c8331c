/*
 * Reads OBD2 data from vehicle control units over CAN with 11-bit identifiers and turns the raw
 * reply bytes into scaled values, trouble codes, readiness flags and a vehicle identification
 * number. Nearly every method takes the same path: it writes an ASCII request of service and PID
 * ending in a carriage return, reads the reply, splits it into error and data text with
 * FormatResponseData, and unpacks the data into the shared bufferObd2 as 10-byte rows with
 * FormatMsgInBufferCAN11. Many methods then walk those rows and decode the first row whose unit
 * id, from GetEcuTargetFromBufferCAN11, equals ecuTarget. Several others read only the first row
 * of the buffer. Every request overwrites bufferObd2 and reuses dataAccessBase, so a value must be
 * taken from the buffer before the next request, and two calls running at once would write into
 * the same buffer. For mode 2 the request carries an extra 00 frame byte, and every data offset
 * moves one byte later.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using System.Globalization;
using System.Collections;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
    /// <summary>
    /// OBD2-protocol for CAN with 11 bit identifier and 500 kbit.
    /// </summary>
    internal class Obd2ProtocolCan11Ident500 : Obd2ProtocolLORBETORBase
    {
        /// <summary>
        /// Constructor of Obd2ProtocolCan11Ident500.
        /// </summary>
        /// <param name="dataAccess">Data access to the interface.</param>
        /// <param name="buffer">Buffer for the received messages.</param>
        public Obd2ProtocolCan11Ident500(DataAccessBase dataAccess, byte[] buffer)
        {
            
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::Obd2ProtocolCan11Ident500", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Both references are stored as given. Every request method writes through
            // dataAccessBase and unpacks into bufferObd2, so after any call the caller's buffer
            // holds the most recent decoded reply.
            this.dataAccessBase = dataAccess;
            this.bufferObd2 = buffer;
        }
        /// <summary>
        /// Fills the supported-PID cache for one service mode and one unit. The mode must be 1 to 9
        /// because it indexes the first dimension of a 9-by-4 table as mode - 1. Mode 0 or 10
        /// throws before anything is sent.
        /// </summary>
        public override void GetSupportedPidFromMode(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode < 1 || mode > 9)
            {
                throw new MBGeneralException("mode has no valid PID");
            }

            // Results are cached per mode and unit. Once this unit's entry for the mode is stored,
            // a later call for it returns here without asking the bus.
            if (this.HasSupportedPids(ecuTarget, mode))
            {
                return;
            }

            // Mode 2 requests carry an extra 00 frame byte, so mode 2 sends "020000". Mode 1 sends
            // "0100", and mode 9 sends "0900".
            if (mode == 2)
            {
                this.dataAccessBase.Write("0" + mode + "0000\r");
            }
            else
            {
                this.dataAccessBase.Write("0" + mode + "00\r");
            }

            // Reading, splitting and unpacking are chained in one expression. rowSizeObd2 is the
            // number of bytes unpacked. The loop below visits only whole 10-byte rows, so a size
            // of 25 yields rows at 0 and 10 and drops the last 5 bytes.
            int rowSizeObd2 = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase)).DataResp, ref this.bufferObd2);
            // A fresh table is built on each call, and only its row mode - 1 is filled, leaving
            // the other eight rows zero. The whole table is stored for the unit, so a reader of
            // the cache has to look at row mode - 1 for this mode.
            byte[,] pids = new byte[9, 4];
            for (int rowIndex = 0; rowSizeObd2 >= rowIndex + 10; rowIndex += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex))
                {
                    // Bytes are OR-ed rather than copied, so several rows from the same unit merge
                    // their bit masks. Each of the 32 bits marks one PID as supported. Example:
                    // rows with 0x80 and 0x18 in the first mask byte leave 0x98.
                    pids[mode - 1, 0] |= this.bufferObd2[rowIndex + 5 + (mode == 2 ? 1 : 0)];
                    pids[mode - 1, 1] |= this.bufferObd2[rowIndex + 6 + (mode == 2 ? 1 : 0)];
                    pids[mode - 1, 2] |= this.bufferObd2[rowIndex + 7 + (mode == 2 ? 1 : 0)];
                    pids[mode - 1, 3] |= this.bufferObd2[rowIndex + 8 + (mode == 2 ? 1 : 0)];
                }
            }

            // The table for a mode maps a unit id to its 9-by-4 array. A new table is made the
            // first time a mode is seen. Otherwise the stored one is reused, so units queried
            // earlier for this mode keep their entries.
            Hashtable eachEcuPidsHash = null;
            if (this.supportedPidsHashAll.ContainsKey(mode))
            {
                eachEcuPidsHash = this.supportedPidsHashAll[mode] as Hashtable;
            }
            else
            {
                eachEcuPidsHash = new Hashtable();
            }

            // Hashtable.Add throws on a duplicate key. Removing any old entry first means a
            // repeated query for the same unit replaces its mask instead of failing.
            if (eachEcuPidsHash.ContainsKey(ecuTarget))
            {
                eachEcuPidsHash.Remove(ecuTarget);
            }
            eachEcuPidsHash.Add(ecuTarget, pids);

            // The indexer stores the table whether or not mode is already a key.
            this.supportedPidsHashAll[mode] = eachEcuPidsHash;

            // The four mask bytes go to the log as decimal numbers, with no trace type, for
            // diagnosis only.
            Program.mbDeb.WriteLog("supportedPIDs 0:" + pids[mode - 1, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + pids[mode - 1, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + pids[mode - 1, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + pids[mode - 1, 3]);
        }
        /// <summary>
        /// Lists the units that answer the 0100 request. The reply text is split into lines
        /// directly instead of going through the row buffer. A unit that sends several lines is
        /// listed once per line, because nothing removes repeats.
        /// </summary>
        public override Collection<long> GetECUList()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("0100\r");
            // Each CR-terminated line is one reply frame. The trailing CRs and prompt are trimmed
            // first so that no empty line reaches Substring, which would throw on a line shorter than 3
            // characters.
            string[] retString = Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase).TrimEnd(new char[] { '\r', '>' }).Split(new char[] { '\r' });
            Program.mbDeb.WriteLog("count:" + retString.Length, MBTraceLogger.MBTraceTypes.OnlyDebugVersion);

            Collection<long> retColle = new Collection<long>();
            foreach (string str in retString)
            {
                Program.mbDeb.WriteLog("frame:" + str, MBTraceLogger.MBTraceTypes.OnlyDebugVersion);
                // Each line must begin with three hex digits, the 11-bit identifier. A line that
                // does not, such as an error message, makes int.Parse throw a FormatException that
                // leaves this method.
                int canID = int.Parse(str.Substring(0, 3), NumberStyles.HexNumber);
                // Three hex digits fit in 12 bits, so splitting into high and low byte and joining
                // them again gives canID itself. Example: "7E8" gives 0x07 * 0x100 + 0xE8 = 2024.
                retColle.Add(((canID & 0xFF00) >> 8) * 0x100 + (canID & 0xFF));
                Program.mbDeb.WriteLog("canID:" + canID, MBTraceLogger.MBTraceTypes.OnlyDebugVersion);
            }
            return retColle;
        }

        /// <summary>
        /// Requests freeze frame 0 with "020200", which is service 02, PID 02 and frame 00. It
        /// returns one entry for each matching row.
        /// </summary>
        public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetFreezeFrameData", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("020200\r");
            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Collection<FreezeFrameReturn> collData = new Collection<FreezeFrameReturn>();

            // Only the exact text NO DATA ends the call early. Any other error text still goes on
            // to unpacking, and the collection stays empty if no row then matches ecuTarget.
            if (oneData.ErrorResp == "NO DATA")
            {
                return collData;
            }

            int iRowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);
            // Freeze-frame replies are read as 10-slot rows. Only rows whose unit matches ecuTarget
            // produce entries.
            for (int rowIndex = 0; iRowSize >= rowIndex + 10; rowIndex += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex))
                {
                    // The first value is built from row bytes 0 and 1 as a big-endian number. The
                    // code text is bytes 6 and 7 as an SAE J2012 code, and the last
                    // argument is their plain sum. Example: bytes 0x01,0x33 give "P0133" and 52.
                    collData.Add(new FreezeFrameReturn((this.bufferObd2[rowIndex] * 256) + this.bufferObd2[rowIndex + 1], EmissionRelatedInfoReturn.CastErrorCodeToString(this.bufferObd2[rowIndex + 6], this.bufferObd2[rowIndex + 7]), this.bufferObd2[rowIndex + 6] + this.bufferObd2[rowIndex + 7]));
                }
            }

            return collData;
        }
        /// <summary>
        /// Returns the speed byte as received, without scaling, so 0x3C gives 60.
        /// </summary>
        public override byte GetSpeed(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0D00\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0D\r");
            }

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            // Any error text returns 0. A 0 result therefore means a real zero reading, an error,
            // or no row from ecuTarget.
            if (oneData.ErrorResp != string.Empty)
            {
                return 0;
            }

            int iRowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);
            for (int rowIndex = 0; iRowSize >= rowIndex + 10; rowIndex += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex))
                {
                    // The first row from ecuTarget decides the result. Later rows from the same
                    // unit are not read.
                    return this.bufferObd2[rowIndex + 5 + ((mode == 0x02) ? 1 : 0)];
                }
            }

            return 0;
        }
        /// <summary>
        /// Returns the timing value in half steps centred on zero. It returns 0 on an error or when
        /// no row matches, which is also a valid reading.
        /// </summary>
        public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetIgnitionTimingAdv1Cyl", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0E00\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0E\r");
            }

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            if (oneData.ErrorResp != string.Empty)
            {
                return 0;
            }

            int iRowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);
            for (int rowIndex = 0; iRowSize >= rowIndex + 10; rowIndex += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex))
                {
                    // Subtracting 128 centres the byte on zero, and dividing by 2.0 keeps the half
                    // step. 140 gives 6.0, 100 gives -14.0, and 0 gives -64.0.
                    return (this.bufferObd2[rowIndex + 5 + ((mode == 0x02) ? 1 : 0)] - 128) / 2.0;
                }
            }

            return 0;
        }
        /// <summary>
        /// Returns the pressure byte as received, with no scaling.
        /// </summary>
        public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetIntakeManifoldPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0B00\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0B\r");
            }

            // Here the error text is not checked, unlike GetSpeed. DataResp is unpacked whatever
            // it holds, and 0 comes back when no row matches ecuTarget.
            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            int iRowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);
            for (int rowIndex = 0; iRowSize >= rowIndex + 10; rowIndex += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex))
                {
                    return this.bufferObd2[rowIndex + 5 + ((mode == 0x02) ? 1 : 0)];
                }
            }

            return 0;
        }
        /// <summary>
        /// Sends 0101 and decodes only the first data byte of the matching row. There is no mode
        /// parameter, so the offset is always 5.
        /// </summary>
        public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetMilStatusDtcCount", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("0101\r");
            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            int iRowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);
            for (int rowIndex = 0; iRowSize >= rowIndex + 10; rowIndex += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex))
                {
                    byte byteA = this.bufferObd2[rowIndex + 5];

                    // Bit 7 of byteA is the indicator-lamp flag, and the lower seven bits are the
                    // stored-code count. 0x83 gives true and 3, and 0x05 gives false and 5.
                    return new MilStatusDtcCountReturn(byteA >= 128 ? true : false, byteA < 128 ? byteA : (byte)(byteA - 128));
                }
            }

            // When no row matches, the result reads as lamp off with zero codes, the same as a
            // real clean answer.
            return new MilStatusDtcCountReturn(false, 0);

        }
        /// <summary>
        /// Returns engine speed as a whole number, or 0 on any error text or when no row matches
        /// ecuTarget.
        /// </summary>
        public override int GetRPM(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0C00\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0C\r");
            }

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            if (oneData.ErrorResp != string.Empty)
            {
                return 0;
            }

            int iRowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);
            for (int rowIndex = 0; iRowSize >= rowIndex + 10; rowIndex += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex))
                {
                    // Two bytes form a big-endian count in quarter steps, and integer division
                    // drops the remainder. 0x1A and 0xF8 give 6904 / 4 = 1726, and 0xFF and 0xFF
                    // give 16383.
                    return ((this.bufferObd2[rowIndex + 5 + ((mode == 0x02) ? 1 : 0)] * 256) + this.bufferObd2[rowIndex + 6 + ((mode == 0x02) ? 1 : 0)]) / 4;
                }
            }

            return 0;
        }
        /// <summary>
        /// Returns the coolant temperature. The error text is not checked, and 0 is returned when
        /// no row matches.
        /// </summary>
        public override int GetEngineCoolTemp(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetEngineCoolTemp", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0500\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "05\r");
            }
            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            int iRowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);
            for (int rowIndex = 0; iRowSize >= rowIndex + 10; rowIndex += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex))
                {
                    // The byte carries an offset of 40, so 0x7B (123) gives 83, 0 gives -40, and
                    // 255 gives 215.
                    return this.bufferObd2[rowIndex + 5 + ((mode == 0x02) ? 1 : 0)] - 40;
                }
            }

            return 0;
        }
        /// <summary>
        /// Returns a text description of the first fuel-system status found, or an empty string
        /// when none of the checked bits is set.
        /// </summary>
        public override string GetFuelStatusSystem1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetFuelStatusSystem1", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0300\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "03\r");
            }
            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);

            int ecuPlus = 0;
            // The bound uses the byte at buffer position 1 rather than the row size, and rows
            // advance by 10. On the first row the status byte is at offset 5 (6 for mode 2). From
            // the second row on, ecuPlus moves it two bytes earlier. No ecuTarget filter is
            // applied.
            for (int rowIndex = 0; bufferObd2[1] >= rowIndex + 8; rowIndex += 10)
            {
                int statusSys1 = this.bufferObd2[rowIndex + 5 + ecuPlus + (mode == 2 ? 1 : 0)];
                // Bits are tested from the lowest upward, and the first set bit wins. 0x02 gives
                // closed loop, while 0x03 gives open loop. A byte with none of the low five bits
                // set moves on to the next row.
                if ((statusSys1 & 0x01) != 0)
                {
                    return "open loop";
                }
                else if ((statusSys1 & 0x02) != 0)
                {
                    return "closed loop";
                }
                else if ((statusSys1 & 0x04) != 0)
                {
                    return "open loop drive";
                }
                else if ((statusSys1 & 0x08) != 0)
                {
                    return "open loop fault";
                }
                else if ((statusSys1 & 0x10) != 0)
                {
                    return "close loop fault";
                }
                ecuPlus = -2;
            }

            return string.Empty;
        }
        /// <summary>
        /// Returns calculated load as a percentage, decoded from the first row of the buffer.
        /// </summary>
        public override double GetCalculatedLoadValue(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetCalculatedLoadValue", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0400\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "04\r");
            }

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);

            // The data byte comes from the first row, with no unit match and no error check. It is
            // scaled from 0 to 255 onto 0 to 100, so 128 gives about 50.2 and 255 gives 100.0.
            return (this.bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100.0) / 255.0;
        }
        /// <summary>
        /// Returns the short-term trim for bank 1 as a signed percentage taken from the first row.
        /// </summary>
        public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetShortFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0600\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "06\r");
            }

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);

            // The byte is centred on 128, and each step is 100/128 percent. 144 gives 12.5, 0
            // gives -100.0, and 255 gives about 99.2.
            return (this.bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128.0) * 100.0 / 128.0;
        }
        /// <summary>
        /// Decodes like GetShortFuelTrimBank1 but asks for PID 07. A byte of 112 gives -12.5.
        /// </summary>
        public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetLongFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0700\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "07\r");
            }

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);

            return (this.bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128.0) * 100.0 / 128.0;
        }
        /// <summary>
        /// Decodes like GetShortFuelTrimBank1 but asks for PID 08, again from the first row only.
        /// </summary>
        public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetShortFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0800\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "08\r");
            }

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);

            return (this.bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128.0) * 100.0 / 128.0;
        }
        /// <summary>
        /// Decodes like GetShortFuelTrimBank1 but asks for PID 09. A byte of 128 gives exactly 0.0.
        /// </summary>
        public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetLongFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0900\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "09\r");
            }

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);

            return (this.bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128.0) * 100.0 / 128.0;
        }
        /// <summary>
        /// Returns throttle position as a percentage from the first row of the buffer.
        /// </summary>
        public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetAbsolutThrottlePosition", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "1100\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "11\r");
            }
            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);

            // The multiplication by 100 is done in int before the division by 255.0. 200 gives
            // 20000 / 255.0, about 78.4, and 255 gives 100.0.
            return (this.bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100) / 255.0;
        }
        /// <summary>
        /// Returns intake air temperature with the same 40 offset as coolant. It reads the first
        /// row, with no unit match and no error check.
        /// </summary>
        public override int GetIntakeAirTemperature(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetIntakeAirTemperature", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0F00\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0F\r");
            }

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);

            // 0x50 (80) gives 40, and a byte of 0 gives -40.
            return this.bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 40;
        }
        /// <summary>
        /// Returns the air flow rate, or 0 on any error text or when no row matches ecuTarget.
        /// </summary>
        public override double GetAirFlowRate(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetAirFlowRate", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "1000\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "10\r");
            }

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            if (oneData.ErrorResp != string.Empty)
            {
                return 0;
            }

            int iRowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);
            for (int rowIndex = 0; iRowSize >= rowIndex + 10; rowIndex += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex))
                {
                    // Two bytes form a big-endian number in hundredths. 0x01 and 0xF4 give 500 *
                    // 0.01 = 5.0, and the largest value, 0xFFFF, gives 655.35.
                    return ((this.bufferObd2[rowIndex + 5 + ((mode == 0x02) ? 1 : 0)] * 256) + this.bufferObd2[rowIndex + 6 + ((mode == 0x02) ? 1 : 0)]) * 0.01;
                }
            }
            return 0;
        }
        /// <summary>
        /// Sends 011C and returns the first row's data byte at offset 5 as an int, without
        /// interpreting it.
        /// </summary>
        public override int GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("011C\r");

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);

            return this.bufferObd2[5];
        }
        /// <summary>
        /// Sends service 04 with no PID.
        /// </summary>
        public override void ClearAllEmissionRelatedInfo()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::ClearAllEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("04\r");
            // The reply is read and then discarded, so it is consumed before a later request reads
            // from the same data access.
            Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase);
        }
        /// <summary>
        /// Returns the display name mapped from the CAN11Ident500 protocol value. No request is
        /// sent.
        /// </summary>
        public override string GetProtocolName()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetProtocolName", MBTraceLogger.MBTraceTypes.Obd2Communication);
            return ConvertProtocolToName(Obd2Protocol.CAN11Ident500);
        }
        /// <summary>
        /// Collects the stored trouble codes from every unit that answers service 03. Each code is
        /// tagged with the unit id read from its row.
        /// </summary>
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            this.dataAccessBase.Write("03\r");

            LORBETORResponseTable data = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Collection<EmissionRelatedInfoReturn> collData = new Collection<EmissionRelatedInfoReturn>();

            if (data.ErrorResp == "NO DATA")
            {
                return collData;
            }

            int rowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(data.DataResp, ref this.bufferObd2);
            // Starting at -1 lets the first row count as a new unit whenever its id is not
            // negative.
            int ecuTargetCurrent = -1;
            for (int rowIndex = 0; (rowIndex + 10) <= rowSize; rowIndex += 10)
            {
                // Only the first row of a run of rows from one unit is decoded. The unit's later
                // rows are skipped here, and the helper's offsets, counted from that first row,
                // select each code's two bytes.
                int ecuTargetWk = Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex);
                if (ecuTargetWk != ecuTargetCurrent)
                {
                    // The DTC count byte is at row offset 5 of a first frame (PCI 0x1n). A single
                    // frame has no length byte, so its count and codes sit one byte earlier. Each
                    // count selects a byte pair through the helper, and a count of 0 adds nothing.
                    int singleFrame = (this.bufferObd2[rowIndex + 2] & 0xF0) == 0x10 ? 0 : 1;
                    int numberOfDtcReport = this.bufferObd2[rowIndex + 5 - singleFrame];
                    for (int rowDataIndex = 1; rowDataIndex <= numberOfDtcReport; rowDataIndex++)
                    {
                        int first;
                        int second;
                        Obd2InterfaceDiamexDXM.GetEmmisionRelatedDTCFromCountCAN11(rowDataIndex, out first, out second);
                        // For a count of 3, the helper is called with 1, 2 and 3, and each pair
                        // becomes one code text through CastErrorCodeToString.
                        collData.Add(new EmissionRelatedInfoReturn(ecuTargetWk, EmissionRelatedInfoReturn.CastErrorCodeToString(this.bufferObd2[rowIndex + first - singleFrame], this.bufferObd2[rowIndex + second - singleFrame])));
                    }

                    ecuTargetCurrent = ecuTargetWk;
                }
            }

            return collData;

        }
        /// <summary>
        /// Collects the pending trouble codes from service 07 for every answering unit, using the
        /// same run-of-rows scheme as GetEmissionRelatedInfo.
        /// </summary>
        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetPendingEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            this.dataAccessBase.Write("07\r");

            LORBETORResponseTable data = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            Collection<EmissionRelatedInfoReturn> collData = new Collection<EmissionRelatedInfoReturn>();

            if (data.ErrorResp == "NO DATA")
            {
                return collData;
            }

            int rowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(data.DataResp, ref this.bufferObd2);
            int ecuTargetCurrent = -1;
            for (int rowIndex = 0; (rowIndex + 10) <= rowSize; rowIndex += 10)
            {
                int ecuTargetWk = Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex);
                if (ecuTargetWk != ecuTargetCurrent)
                {
                    // The pending-code count is at row offset 4 of a single frame and, like the
                    // codes, one byte later in a first frame (PCI 0x1n).
                    int firstFrame = (this.bufferObd2[rowIndex + 2] & 0xF0) == 0x10 ? 1 : 0;
                    int numberOfDtcReport = this.bufferObd2[rowIndex + 4 + firstFrame];
                    for (int rowDataIndex = 1; rowDataIndex <= numberOfDtcReport; rowDataIndex++)
                    {
                        int first;
                        int second;
                        Obd2InterfaceDiamexDXM.GetPendingRelatedDTCFromCountCAN11(rowDataIndex, out first, out second);
                        // firstFrame is added here, while the stored-code method subtracts
                        // singleFrame. Both shift the code bytes by one between frame kinds, but
                        // from different base offsets in their helpers.
                        collData.Add(new EmissionRelatedInfoReturn(ecuTargetWk, EmissionRelatedInfoReturn.CastErrorCodeToString(this.bufferObd2[rowIndex + first + firstFrame], this.bufferObd2[rowIndex + second + firstFrame])));
                    }

                    ecuTargetCurrent = ecuTargetWk;
                }
            }

            return collData;
        }
        /// <summary>
        /// Builds the vehicle identification number from the reply to 0902. It returns null when
        /// the reply reports an error.
        /// </summary>
        public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetVehicleSpecificInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("0902\r");

            LORBETORResponseTable data = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            if (data.IsError)
            {
                return null;
            }

            int rowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(data.DataResp, ref this.bufferObd2);
            // Null comes back only when both conditions hold, as with a size of 7. A size of 0, 20
            // or 30 goes on to read the fixed offsets below.
            if ((rowSize % 10) != 0 && rowSize < 10)
            {
                return null;
            }

            VehicleSpecificInformation retVehicleInfo = new VehicleSpecificInformation();

            // Seventeen bytes are read at fixed places: offsets 7 to 9 of the first row, then
            // offsets 3 to 9 of the second and third rows, which gives 3 + 7 + 7 characters. Zero
            // bytes are skipped, so padding shortens the text instead of adding NUL characters.
            if (bufferObd2[7] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[7]); }
            if (bufferObd2[8] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[8]); }
            if (bufferObd2[9] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[9]); }

            if (bufferObd2[13] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[13]); }
            if (bufferObd2[14] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[14]); }
            if (bufferObd2[15] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[15]); }
            if (bufferObd2[16] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[16]); }
            if (bufferObd2[17] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[17]); }
            if (bufferObd2[18] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[18]); }
            if (bufferObd2[19] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[19]); }

            // The third row supplies the last seven characters. Bytes after position 29 are never
            // read.
            if (bufferObd2[23] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[23]); }
            if (bufferObd2[24] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[24]); }
            if (bufferObd2[25] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[25]); }
            if (bufferObd2[26] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[26]); }
            if (bufferObd2[27] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[27]); }
            if (bufferObd2[28] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[28]); }
            if (bufferObd2[29] != 0x00) { retVehicleInfo.VIN += System.Convert.ToString((char)bufferObd2[29]); }

            return retVehicleInfo;
        }
        /// <summary>
        /// Returns the rail pressure value, or 0 on any error text or when no row matches
        /// ecuTarget.
        /// </summary>
        public override double GetFuelRailPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetFuelRailPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0A00\r");
            }
            else
            {
                dataAccessBase.Write("0" + mode + "0A\r");
            }

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));
            if (oneData.ErrorResp != string.Empty)
            {
                return 0;
            }

            int iRowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);
            for (int rowIndex = 0; iRowSize >= rowIndex + 10; rowIndex += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex))
                {
                    // The byte is multiplied by 3 and then by a fixed factor. 100 gives 300 *
                    // 0.1450377, about 43.51, and 255 gives about 110.96.
                    return (this.bufferObd2[rowIndex + 5 + ((mode == 0x02) ? 1 : 0)] * 3) * 0.1450377;
                }
            }
            return 0;
        }
        /// <summary>
        /// Reads the readiness flags from the same 0101 reply that GetMilStatusDtcCount uses, taken
        /// from data bytes at row offsets 6 to 8.
        /// </summary>
        public override TestDataReturn GetTestDataInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan11Ident500::GetTestDataInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("0101\r");

            LORBETORResponseTable oneData = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref this.dataAccessBase));

            TestDataReturn retTestData = new TestDataReturn();

            int iRowSize = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN11(oneData.DataResp, ref this.bufferObd2);
            for (int rowIndex = 0; iRowSize >= rowIndex + 10; rowIndex += 10)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN11(ref this.bufferObd2, rowIndex))
                {
                    // At offset 6, bits 0 to 2 mark a test as supported, and bits 4 to 6 are set
                    // while it is still incomplete, so completion is the inverted bit. 0x15 gives
                    // misfire and component tests supported, with misfire incomplete.
                    retTestData.mIsSupportedMisfire = (this.bufferObd2[rowIndex + 6] & 0x01) != 0;
                    retTestData.mIsSupportedFuelSystem = (this.bufferObd2[rowIndex + 6] & 0x02) != 0;
                    retTestData.mIsSupportedComprehensiceComponent = (this.bufferObd2[rowIndex + 6] & 0x04) != 0;
                    retTestData.mIsCompleteMisfire = (this.bufferObd2[rowIndex + 6] & 0x10) == 0;
                    retTestData.mIsCompleteFuelSystem = (this.bufferObd2[rowIndex + 6] & 0x20) == 0;
                    retTestData.mIsCompleteComprehensiceComponent = (this.bufferObd2[rowIndex + 6] & 0x40) == 0;

                    // At offset 7, each of the eight bits marks one system as supported. 0x21
                    // gives catalyst and oxygen sensor.
                    retTestData.mIsSupportedCatalyst = (this.bufferObd2[rowIndex + 7] & 0x01) != 0;
                    retTestData.mIsSupportedHeatedCatalyst = (this.bufferObd2[rowIndex + 7] & 0x02) != 0;
                    retTestData.mIsSupportedEvaporativeSystem = (this.bufferObd2[rowIndex + 7] & 0x04) != 0;
                    retTestData.mIsSupportedSecondaryAirSystem = (this.bufferObd2[rowIndex + 7] & 0x08) != 0;
                    retTestData.mIsSupportedACSystemRefrigerant = (this.bufferObd2[rowIndex + 7] & 0x10) != 0;
                    retTestData.mIsSupportedOxygonSensor = (this.bufferObd2[rowIndex + 7] & 0x20) != 0;
                    retTestData.mIsSupportedOxygonSensorHeater = (this.bufferObd2[rowIndex + 7] & 0x40) != 0;
                    retTestData.mIsSupportedERGSystem = (this.bufferObd2[rowIndex + 7] & 0x80) != 0;

                    // At offset 8, a clear bit means complete. 0x00 therefore marks all eight
                    // systems complete, including any that offset 7 shows as unsupported.
                    retTestData.mIsCompleteCatalyst = (this.bufferObd2[rowIndex + 8] & 0x01) == 0;
                    retTestData.mIsCompleteHeatedCatalyst = (this.bufferObd2[rowIndex + 8] & 0x02) == 0;
                    retTestData.mIsCompleteEvaporativeSystem = (this.bufferObd2[rowIndex + 8] & 0x04) == 0;
                    retTestData.mIsCompleteSecondaryAirSystem = (this.bufferObd2[rowIndex + 8] & 0x08) == 0;
                    retTestData.mIsCompleteACSystemRefrigerant = (this.bufferObd2[rowIndex + 8] & 0x10) == 0;
                    retTestData.mIsCompleteOxygonSensor = (this.bufferObd2[rowIndex + 8] & 0x20) == 0;
                    retTestData.mIsCompleteOxygonSensorHeater = (this.bufferObd2[rowIndex + 8] & 0x40) == 0;
                    retTestData.mIsCompleteERGSystem = (this.bufferObd2[rowIndex + 8] & 0x80) == 0;
                }

            }

            // The loop does not stop at a match, so the last matching row sets the flags. With no
            // match, the object keeps the values TestDataReturn starts with.
            return retTestData;
        }

    }
}
