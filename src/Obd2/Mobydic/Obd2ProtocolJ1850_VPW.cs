/*
 * Runs OBD-2 diagnostic requests over the byte channel in dataAccessBase and turns the replies
 * into engine values, trouble codes, ECU lists and vehicle information. Most methods repeat one
 * exchange: write 0x02 and expect 0x06, write a mode byte and usually a PID byte, expect 0x02,
 * read a length byte, then read that many payload bytes into the shared bufferObd2 from index 0.
 * Each method splits the payload into fixed-width records, with the answering ECU at offset 2 and,
 * for the PID getters, the data byte at offset 5, or 6 in mode 2. Apart from the reused buffer,
 * the only state written is supportedPidsHashAll, which GetSupportedPidFromMode fills per mode and
 * ECU. A bad sync or acknowledge byte raises MBHandshakeException and a short length raises
 * MBFrameException, except in GetVehicleSpecificInformation, which returns null on those paths.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic
{
    /// <summary>
    /// Class Implementation of OBD-2 Protocol J1850 VPW
    /// </summary>
    internal class Obd2ProtocolJ1850_VPW : Obd2ProtocolMobydicBase
    {
        #region constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataAccess">A valid instance of a DataAccessBase interface-compliant class</param>
        /// <param name="buffer">Byte Buffer</param>
        public Obd2ProtocolJ1850_VPW(DataAccessBase dataAccess, byte[] buffer)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::Obd2ProtocolJ1850_VPW", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Every method reads its reply into this one array. The payload loops write indexes 0
            // to length-1, and a length byte can be as high as 255, so the array passed in must be
            // at least that long for the largest reply the channel sends, or those writes throw
            // IndexOutOfRangeException.
            dataAccessBase = dataAccess;
            bufferObd2 = buffer;
        }
        #endregion

        #region methods
        /// <summary>
        /// GetSupportedPidFromMode implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        public override void GetSupportedPidFromMode(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            // The mode picks row mode-1 of the 9-row table below. A mode of 0 or 10 would index
            // outside that table, so modes outside 1 to 9 are rejected with an exception before
            // anything is sent.
            if ((mode < 1) || (mode > 9))
            {
                throw new MBGeneralException("mode has no valid PID");
            }
            // First step of the exchange: the request byte 0x02 has to be answered with 0x06
            // before a mode and PID may be sent. Any other byte, or whatever Read returns when
            // nothing comes, stops the call with a handshake exception.
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // Second step: the mode byte and then the PID byte, here PID 0x00, the request whose
            // four reply bytes are read as the supported-PID bitmap below.
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x00);
            // Third step: the reply has to begin with 0x02. The byte after it is the payload
            // length, and the payload itself is read only after both checks pass.
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("Handshake Error: False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            // A length under 6 is rejected, but a 10-byte record is needed before the loop further
            // down runs at all. A length of 6 to 9 passes this check and stores an all-zero bitmap
            // for ecuTarget.
            if (bufferObd2[1] < 6)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            // The payload is written from index 0 and overwrites the sync byte and the length byte
            // read just before. That is why the length is first copied into cntReadBuffer. Each
            // Read call passes 1000.
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Only row mode-1 is ever written here. All other rows stay zero, and the whole 9x4
            // array is stored for this mode and ECU.
            byte[,] supportedPIDs = new byte[9, 4];//9 mode 4 Bytes
            // Records are 10 bytes wide. A length of 20 gives passes at 0 and 10. A length of 25
            // gives the same two passes, and its last 5 bytes are never read.
            for (int i = 0; i <= (cntReadBuffer - 10); i = (i + 10)) //Process all pids until end of answer
            {
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    // OR-ing merges the bitmaps of every record from the same ECU. Two records
                    // carrying 0x80 and 0x01 in the first byte leave 0x81. In mode 2 the four
                    // bytes are taken from offsets 6 to 9 instead of 5 to 8.
                    supportedPIDs[mode - 1, 0] |= bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)];
                    supportedPIDs[mode - 1, 1] |= bufferObd2[i + 6 + ((mode == 2) ? 1 : 0)];
                    supportedPIDs[mode - 1, 2] |= bufferObd2[i + 7 + ((mode == 2) ? 1 : 0)];
                    supportedPIDs[mode - 1, 3] |= bufferObd2[i + 8 + ((mode == 2) ? 1 : 0)];
                }
            }
            Hashtable htPidSupported;

            // supportedPidsHashAll maps a mode to a Hashtable that maps an ECU to its 9x4 array.
            // An existing table for this mode is reused, so the entries of other ECUs are kept.
            if (this.supportedPidsHashAll.ContainsKey(mode))
            {
                htPidSupported = (Hashtable)this.supportedPidsHashAll[mode];
            }
            else
            {
                htPidSupported = new Hashtable();
            }
            // Hashtable.Add throws ArgumentException when the key already exists, so an earlier
            // result for the same ECU is removed first. A repeated call therefore replaces that
            // result instead of failing.
            if (htPidSupported.ContainsKey(ecuTarget)) 
                htPidSupported.Remove(ecuTarget);
            htPidSupported.Add(ecuTarget, supportedPIDs);
            // The indexer stores a newly created table, or stores the same reused table again.
            // Either way the mode key ends up pointing at the updated table.
            supportedPidsHashAll[mode] = htPidSupported;
            Program.mbDeb.WriteLog("supportedPIDs 0:" + supportedPIDs[mode - 1, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + supportedPIDs[mode - 1, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + supportedPIDs[mode - 1, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + supportedPIDs[mode - 1, 3]);
        }

        /// <summary>
        /// GetFreezeFrameData implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <returns>A collection of Freeze Frame DTCs</returns>
        public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetFreezeFrameData", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // The request is fixed to mode 2, PID 2, whatever mode the other getters are called
            // with.
            dataAccessBase.Write(0x02);
            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            // The check accepts 6, but one 8-byte record is needed before the loop runs. A length
            // of 6 or 7 returns an empty collection.
            if (bufferObd2[1] < 6)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            Collection<FreezeFrameReturn> resultCollection = new Collection<FreezeFrameReturn>();
            // A length of 16 gives passes at 0 and 8. Records from other ECUs are skipped, and
            // every matching record adds one entry.
            for (int i = 0; i <= (cntReadBuffer - 8); i = (i + 8)) //Process pids x*8
            {
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    // The code string is built from bytes 6 and 7 of the record. The third
                    // argument is their plain sum, for example 0x01 + 0x33 = 52, and it is 0 only
                    // when both bytes are 0.
                    resultCollection.Add(new FreezeFrameReturn(bufferObd2[i + 2],
                                                               EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7]),
                                                               bufferObd2[i + 6] + bufferObd2[i + 7]));
                }
            }
            return resultCollection;
        }

        /// <summary>
        /// GetSpeed implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        /// <returns>The current speed of the vehicle</returns>
        public override byte GetSpeed(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // The mode is not range-checked here. The cast keeps only the low 8 bits, so 258 is
            // sent as 2. PID 0x0D is the speed request.
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x0D);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            // 7 is the width of a single record: ECU at offset 2 and the speed byte at offset 5,
            // or 6 in mode 2.
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // The first record from ecuTarget decides the result, and later records are ignored.
            // With no match the method returns 0, the same value a stopped vehicle reports.
            for (int i = 0; i <= (cntReadBuffer - 7); i = (i + 7)) //Process pids x*7
            {
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    return bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)]; //kilometers per hour
                }
            }
            return 0;
        }

        /// <summary>
        /// GetMilStatusDtcCount implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <returns>A Class containing the status of the system and the number of DTCs</returns>
        public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetMilStatusDtcCount", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // The request is fixed to mode 1, PID 1. The 10-byte record of ecuTarget is read; with
            // none, the result is MIL off with no codes.
            dataAccessBase.Write(0x01);
            dataAccessBase.Write(0x01);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            // One 10-byte record is needed for the loop to run. Lengths of 6 to 9 pass this check
            // but leave byteA at 0.
            if (bufferObd2[1] < 6)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            byte byteA = 0;
            // The loop does not stop at a match. When ecuTarget answers in several records, the
            // last one sets byteA.
            for (int i = 0; i <= (cntReadBuffer - 10); i = (i + 10)) //Process pids x*10
            {
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    byteA = bufferObd2[i + 5];
                }
            }
            // Bit 7 of the byte is the MIL flag and the low seven bits are the code count. 0x83
            // (131) gives true and 3, and 0x05 gives false and 5.
            return new MilStatusDtcCountReturn((byteA >= 128), (byteA >= 128) ? (byte)(byteA - 128) : byteA);
        }

        /// <summary>
        /// GetRPM implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        /// <returns>Returns the RPM value</returns>
        public override int GetRPM(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x0c); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            // 8 bytes hold one record with two data bytes: offsets 5 and 6, or 6 and 7 in mode 2.
            if (bufferObd2[1] < 8)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // The bound here is the length held in cntReadBuffer, because the payload has
            // overwritten bufferObd2[1].
            for (int i = 0; i <= (cntReadBuffer - 8); i = (i + 8)) //Process pids x*8
            {
                // Integer division truncates. A = 0x1A (26) and B = 0xF8 (248) give (6656 + 248) /
                // 4 = 1726. The largest result, for 0xFF and 0xFF, is 65535 / 4 = 16383.
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    //((A*256)+B)/4
                    return ((bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] * 256) + bufferObd2[i + 6 + ((mode == 2) ? 1 : 0)]) / 4;
                }
            }
            return 0;
        }

        /// <summary>
        /// GetEngineCoolTemp implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        /// <returns>Returns the Engine Coolant Temperature</returns>
        public override int GetEngineCoolTemp(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetEngineCoolTemp", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x05); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Records are 7 bytes wide, so a length of 14 checks offsets 2 and 9 for the ECU.
            for (int i = 0; i <= (cntReadBuffer - 7); i = (i + 7)) //Process pids x*7
            {
                // A = 130 gives 90, and the range is -40 to 215. The 0 returned when no record
                // matches cannot be told apart from a raw value of 40.
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    //A-40 [°C]
                    return bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 40;
                }
            }
            return 0;
        }

        /// <summary>
        /// GetProtocolName implementation for J1850 VPW
        /// </summary>
        public override string GetProtocolName()
        {
            // Only the name is produced here, from the Obd2Protocol.J1850VPwm value. No bytes are
            // sent.
            return Obd2ProtocolBase.ConvertProtocolToName(Obd2Protocol.J1850VPwm);
        }

        /// <summary>
        /// GetFuelStatusSystem1 implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        public override string GetFuelStatusSystem1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetFuelStatusSystem1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x03); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            // 8 bytes is the minimum, because the loop below needs cntReadBuffer - 8 to be at
            // least 0 before it makes its first pass.
            if (bufferObd2[1] < 8)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // The first frame is read at offset 5. After each 10-byte step, plusPos moves the read
            // position two bytes earlier for all later frames.
            int plusPos = 0;
            // The bound uses 8 but the step is 10. A length of 8 or 9 gives one pass at 0, and a
            // length of 18 gives passes at 0 and 10.
            for (int i = 0; i <= (cntReadBuffer - 8); i = (i + 10)) //Process pids x*10
            {
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    // Any other value matches no case, so the loop moves on and may end by
                    // returning string.Empty.
                    switch (bufferObd2[i + 5 + plusPos + ((mode == 2) ? 1 : 0)])
                    {
                        // Each case is a single bit. A byte with two bits set, such as 0x03,
                        // returns nothing here.
                        case 0x01:
                            return "open loop";
                        case 0x02:
                            return "closed loop";
                        case 0x04:
                            return "open loop drive ";
                        case 0x08:
                            return "open loop fault";
                        case 0x10:
                            return "close loop fault";
                        case 0x20:
                        case 0x40:
                        case 0x80:
                            return "reserved";
                    }
                }
                // With a length of 20, the pass at 0 reads offset 5 and the pass at 10 reads
                // offset 13, or 14 in mode 2.
                plusPos = -2;
            }
            return string.Empty;
        }

        /// <summary>
        /// GetECUList implementation for J1850 VPW
        /// </summary>
        public override Collection<long> GetECUList()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // This is the same mode 1, PID 0x00 request as GetSupportedPidFromMode sends, but here
            // only the sender of each reply is used.
            dataAccessBase.Write(0x01);
            dataAccessBase.Write(0x00);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("Handshake Error: False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 6)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            Collection<long> ecuList = new Collection<long>();
            // There is no ECU filter. Each 10-byte record adds its offset-2 byte, widened to long,
            // so a length of 30 gives three entries. An ECU that sends two records is listed
            // twice.
            for (int i = 0; i <= (cntReadBuffer - 10); i = (i + 10)) //Process all pids until end of answer
            {
                ecuList.Add(bufferObd2[i + 2]);
            }
            return ecuList;
        }

        /// <summary>
        /// GetOBDType implementation for J1850 VPW
        /// </summary>
        public override int GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // The request is fixed to mode 1, PID 0x1C, and takes no ECU or mode argument.
            dataAccessBase.Write(0x01);
            dataAccessBase.Write(0x1c); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // This is the data byte of the first record, whichever ECU sent it. The minimum length
            // of 7 means index 5 was filled by this call's payload.
            return bufferObd2[5];
        }

        /// <summary>
        /// GetCalculatedLoadValue implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        public override double GetCalculatedLoadValue(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetCalculatedLoadValue", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // PID 0x04. Only the first record is decoded below, so its byte is index 5, or 6 in
            // mode 2. The length check of 7 covers both.
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x04); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // The integer product is divided by 255.0, so the result stays fractional: A = 128
            // gives 12800 / 255.0 = 50.196..., and A = 255 gives 100.
            return bufferObd2[5 + ((mode == 2) ? 1 : 0)] * 100 / 255.0;
        }

        /// <summary>
        /// GetShortFuelTrimBank1 implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetShortFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x06); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int i = 0; i <= (cntReadBuffer - 7); i = (i + 7)) //Process pids x*7
            {
                // 128 is the zero point. A = 140 gives 12 * 100 / 128.0 = 9.375, A = 0 gives -100,
                // and A = 255 gives 99.21875. The 0 returned with no match equals a raw 128.
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    //((A-128)*100       )/128 [%]
                    return (bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 128) * 100 / 128.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// GetLongFuelTrimBank1 implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetLongFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x07); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // The bound and the step are the same as the 7-byte getters.
            for (int i = 0; i <= (cntReadBuffer - 7); i = (i + 7)) //Process pids x*7
            {
                // As in the short trim, A = 96 gives -32 * 100 / 128.0 = -25.
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    //((A-128)*100       )/128 [%]
                    return (bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 128) * 100 / 128.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// GetShortFuelTrimBank2 implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetShortFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x08); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            // Bank 2 uses 8-byte records, so the minimum and the loop bound move from 7 to 8. The
            // data byte is still at offset 5, or 6 in mode 2.
            if (bufferObd2[1] < 8)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int i = 0; i <= (cntReadBuffer - 8); i = (i + 8)) //Process pids x*8
            {
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    //((A-128)*100       )/128 [%]
                    return (bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 128) * 100 / 128.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// GetLongFuelTrimBank2 implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetLongFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x09); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 8)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // A length of 16 gives passes at 0 and 8, and the first record from ecuTarget wins.
            for (int i = 0; i <= (cntReadBuffer - 8); i = (i + 8)) //Process pids x*8
            {
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    //((A-128)*100       )/128 [%]
                    return (bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 128) * 100 / 128.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// ClearAllEmissionRelatedInfo implementation for J1850 VPW
        /// </summary>
        public override void ClearAllEmissionRelatedInfo()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::ClearAllEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // Mode 4 is sent as a single byte with no PID. No acknowledge or length byte is
            // checked, so success is not reported to the caller.
            dataAccessBase.Write(0x04);
            bool eof = false;
            // The loop reads until ReadWithException throws. Each read passes 500, so the loop
            // ends one read after the channel goes quiet.
            while (!eof) //Command approved from ECU: flush receiving buffer
            {
                try
                {
                    dataAccessBase.ReadWithException(500);
                }
                catch
                {
                    // Every exception type ends the loop here, not only a timeout, and none of
                    // them reaches the caller.
                    eof = true;
                }
            }
            // Thread.Sleep(500) blocks for another half second after the drain before the method
            // returns.
            System.Threading.Thread.Sleep(500);
        }
        
        /// <summary>
        /// GetEmissionRelatedInfo implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <returns>A collection of Emission Related Information</returns>
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // Mode 3 is sent with no PID byte, so the reply has no length check against a PID.
            dataAccessBase.Write(0x03);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            // A length of 0 means no stored codes and returns an empty collection. This is tested
            // before the 11-byte minimum, so only lengths 1 to 10 throw.
            if (bufferObd2[1] == 0)
            {
                return new Collection<EmissionRelatedInfoReturn>();
            }
            if (bufferObd2[1] < 11)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            Collection<EmissionRelatedInfoReturn> resultCollection = new Collection<EmissionRelatedInfoReturn>();
            // 11-byte records each carry three 2-byte codes, at offsets 4-5, 6-7 and 8-9. A length
            // of 22 gives passes at 0 and 11.
            for (int i = 0; i <= (cntReadBuffer - 11); i = (i + 11)) //Process pids x*11
            {
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    // Both bytes are unsigned, so the sum is above 0 whenever either byte is
                    // nonzero. Only a 0x00 0x00 pair, an empty slot, is skipped. A record with
                    // codes 01 33, 00 00 and 00 00 adds one entry.
                    if (bufferObd2[i + 4] + bufferObd2[i + 5] > 0)
                    {
                        resultCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
                                                                           EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])));
                    }
                    if (bufferObd2[i + 6] + bufferObd2[i + 7] > 0)
                    {
                        resultCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
                                                                           EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])));
                    }
                    if (bufferObd2[i + 8] + bufferObd2[i + 9] > 0)
                    {
                        resultCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
                                                                           EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])));
                    }
                }
            }
            return resultCollection;
        }

        /// <summary>
        /// GetPendingEmissionRelatedInfo implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <returns>A collection of Pending Emission Related Information</returns>
        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetPendingEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // Mode 7 is sent with no PID. The reply uses the same 11-byte layout and zero-pair
            // skipping as mode 3 in GetEmissionRelatedInfo.
            dataAccessBase.Write(0x07);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] == 0)
            {
                return new Collection<EmissionRelatedInfoReturn>();
            }
            if (bufferObd2[1] < 11)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            Collection<EmissionRelatedInfoReturn> resultCollection = new Collection<EmissionRelatedInfoReturn>();
            // A zero length returns early above, so every reply that reaches this point is at
            // least one full 11-byte record long.
            for (int i = 0; i <= (cntReadBuffer - 11); i = (i + 11)) //Process pids x*11
            {
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    if (bufferObd2[i + 4] + bufferObd2[i + 5] > 0)
                    {
                        resultCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
                                                                           EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])));
                    }
                    if (bufferObd2[i + 6] + bufferObd2[i + 7] > 0)
                    {
                        resultCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
                                                                           EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])));
                    }
                    if (bufferObd2[i + 8] + bufferObd2[i + 9] > 0)
                    {
                        resultCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
                                                                           EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])));
                    }
                }
            }
            return resultCollection;
        }

        /// <summary>
        /// GetIntakeAirTemperature implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        /// <returns>Returns the Intake Air Temperature</returns>
        public override int GetIntakeAirTemperature(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetIntakeAirTemperature", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            // PID 0x0F is the intake air temperature request, decoded with the same A - 40 rule as
            // the coolant reading.
            dataAccessBase.Write(0x0f); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int i = 0; i <= (cntReadBuffer - 7); i = (i + 7)) //Process pids x*7
            {
                // A = 0 gives -40 and A = 65 gives 25. No match returns 0.
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    //A-40 [°C]
                    return bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 40;
                }
            }
            return 0;
        }

        /// <summary>
        /// GetAirFlowRate implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        /// <returns>Returns the calculated value of the Air Flow Rate</returns>
        public override double GetAirFlowRate(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetAirFlowRate", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x10); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            // 8 bytes is one record with two data bytes.
            if (bufferObd2[1] < 8)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int i = 0; i <= (cntReadBuffer - 8); i = (i + 8)) //Process pids x*8
            {
                // A = 1 and B = 44 give (256 + 44) * 0.01 = 3.0. The largest value, for 0xFF and
                // 0xFF, is 655.35.
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    //((A*256)+B)*0.01 [g/s]
                    return ((bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] * 256) + bufferObd2[i + 6 + ((mode == 2) ? 1 : 0)]) * 0.01;
                }
            }
            return 0;
        }

        /// <summary>
        /// GetAbsolutThrottlePosition implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        /// <returns>Returns the calculated value of the Absolute Throttle Position</returns>
        public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetAbsolutThrottlePosition", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x11); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            // The return below reads only the first record's byte, index 5 or 6 in mode 2. A = 51
            // gives 5100 / 255.0 = 20.
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            //100/255*A
            return bufferObd2[5 + ((mode == 2) ? 1 : 0)] * 100 / 255.0;
        }

        /// <summary>
        /// GetIntakeManifoldPressure implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetIntakeManifoldPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x0B); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int i = 0; i <= (cntReadBuffer - 7); i = (i + 7)) //Process pids x*7
            {
                // The first match returns its raw byte unscaled, so the result ranges from 0 to
                // 255.
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    return bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)];
                }
            }
            return 0;
        }

        /// <summary>
        /// GetIgnitionTimingAdv1Cyl implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        /// <returns>Returns the calculated value of the Ignition Timing Advance</returns>
        public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetIgnitionTimingAdv1Cyl", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x0e); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int i = 0; i <= (cntReadBuffer - 7); i = (i + 7)) //Process pids x*7
            {
                // 128 is the zero point and each step is 0.5. A = 148 gives 10.0 and A = 100 gives
                // -14.0.
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    //(A-128)/2
                    return (bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 128) / 2.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// GetVehicleSpecificInformation implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <returns>A class containing the Vehicle Information (such as the VIN)</returns>
        public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetVehicleSpecificInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // First exchange: mode 9, PID 1. Its data byte at index 5 is checked before the second
            // request is sent.
            dataAccessBase.Write(0x09); //PID
            dataAccessBase.Write(0x01); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                // Here a wrong acknowledge byte returns null instead of throwing, unlike the other
                // getters.
                return null;
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            // This length has no minimum check. The loop reads whatever count arrives, including
            // none when it is 0.
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            // A value under 5 at index 5 of the first reply returns null before the second
            // exchange is attempted.
            if (bufferObd2[5] < 5)
            {
                return null;
            }
            // Second exchange: mode 9, PID 2, with the same sync and acknowledge steps as the
            // first.
            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write(0x09); //PID
            dataAccessBase.Write(0x02); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                return null;
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            cntReadBuffer = bufferObd2[1];
            // A length under 55 returns null. At 55 the loop below makes five passes.
            if (cntReadBuffer < 55)
            {
                return null;
            }
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            VehicleSpecificInformation result = new VehicleSpecificInformation();
            //example
            //11 pcs pro 2 x mode 9 byte 41
            //06 BUF 44-38-30-41-39-33-33-39-36-39-38-34-36-37-37-37-36-31
            //06 ERR 45-30-37-32-36-33-33-34-33-35-38-33-41-39-30-41-39-41
            //06 ERR 45-30-43-34-32-41-35-34-31-41-37-31-41-35-39-35-34-35
            //06 ERR 45-31-30-45-31-45-35-31-45-30-42-34-32-38-35-33-32-30
            //06 ERR 45-32-38-35-33-35-45-31-33-45-36-35-36-33-38-31-38-38
            //06 ERR 45-32-32-30-46-42-33-32-31-43-44-36-41-31-36-41-44-31
            //06 ERR 45-30-36-33-37-32-30-33-37-30-34-36-36-42-33-32-31-32
            //06 ERR 45-30-39-33-38-42-37-37-39-41-34-44-45-36-37-33-33-31
            //06 ERR 44-34-42-45-32-32-44-35-43-42-39-37-33-42-33-39-31-43
            //06 ERR 44-36-38-30-34-42-32-35-34-32-38-33-35-43-46-44-32-34
            //06 ERR 41-32-46-36-39-31-42-46-30-41-36-39-31-37-43-41-36-37
            //VIN available
            for (int i = 0; i <= cntReadBuffer - 1; i = (i + 11))
            {
                // Each pass reads offsets 6 to 9 of an 11-byte record. With a length of 55 the
                // passes start at 0, 11, 22, 33 and 44, so at most 20 characters are collected.
                if (bufferObd2[i + 6] != 0x00)
                {
                    // Zero bytes are skipped so that empty slots add no characters. The cast turns
                    // a byte into the char with the same numeric value.
                    result.VIN += Convert.ToString((char)bufferObd2[i + 6]);
                }
                if (bufferObd2[i + 7] != 0x00)
                {
                    result.VIN += Convert.ToString((char)bufferObd2[i + 7]);
                }
                if (bufferObd2[i + 8] != 0x00)
                {
                    result.VIN += Convert.ToString((char)bufferObd2[i + 8]);
                }
                if (bufferObd2[i + 9] != 0x00)
                {
                    result.VIN += Convert.ToString((char)bufferObd2[i + 9]);
                }
            }
            return result;
        }

        /// <summary>
        /// GetFuelRailPressure implementation for J1850 VPW
        /// </summary>
        /// <param name="ecuTarget">ECU Source (Engine, Transmission, etc.)</param>
        /// <param name="mode">OBD2 mode</param>
        /// <returns>Returns the Fuel Rail Pressure</returns>
        public override double GetFuelRailPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_VPW::GetFuelRailPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            dataAccessBase.Write(0x02);//Request control channel
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06) //SYNC
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x0A); //PID
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02) //Acknowledge control channel
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);//Length
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int cntReadBuffer = bufferObd2[1];
            for (int i = 0; i <= (cntReadBuffer - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int i = 0; i <= (cntReadBuffer - 7); i = (i + 7)) //Process pids x*7
            {
                // The byte is multiplied by 3 and then by 0.1450377, so A = 100 gives 300 *
                // 0.1450377 = 43.51131. No match returns 0.
                if (ecuTarget == bufferObd2[i + 2]) //Only ECU asked for
                {
                    //A*3*0.1450377
                    return bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] * 3 * 0.1450377;
                }
            }
            return 0;
        }
        #endregion
    }
}
