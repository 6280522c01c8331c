/*
 * Drives a diagnostic interface over one DataAccessBase link and turns its replies into readings,
 * fault code lists, ECU addresses or identification text. Each request method opens the same way:
 * it sends 0x02, expects 0x06 back, then sends a mode byte and usually a PID byte. Most methods
 * then expect 0x02 as a sync byte, read a length byte, and read that many bytes into the shared
 * buffer starting at index 0. The reply is then scanned as fixed-size records, with the ECU
 * address at offset 2 and most data bytes from offset 5, or one byte further for mode 2. The link
 * and the buffer come in through the constructor and every method uses them, so requests on one
 * instance must run one at a time.
 */
#region

using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Threading;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

#endregion

namespace TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic
{
    /// <summary>
    /// Fills in the base protocol operations for one protocol variant. The link, the reply buffer,
    /// ClearBufferArray, the supported-PID table and the name conversion are not declared here and
    /// are inherited from Obd2ProtocolMobydicBase.
    /// </summary>
    public class Obd2ProtocolIso91412_9494 : Obd2ProtocolMobydicBase
    {
        /// <summary>
        /// Keeps both references as given, and every request fills the caller's array. That array
        /// must therefore be at least as long as the largest length byte the device sends, which
        /// can be up to 255, or the read loops throw IndexOutOfRangeException.
        /// </summary>
        public Obd2ProtocolIso91412_9494(DataAccessBase dataAccess, byte[] buffer)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::Obd2ProtocolIso91412", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase = dataAccess;
            bufferObd2 = buffer;
        }

        /// <summary>
        /// Requests PID 0x00 of the given mode and folds each 10-byte record from ecuTarget into a
        /// 9-by-4 byte array. It then stores that array in supportedPidsHashAll under mode and
        /// ecuTarget. Nothing is returned, so callers read the table afterwards.
        /// </summary>
        public override void GetSupportedPidFromMode(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            // Mode must be 1 to 9 because it picks row mode - 1 of the 9-row array below. The
            // check runs before any byte is sent, so an invalid mode causes no bus traffic.
            if (mode < 1 || mode > 9)
            {
                throw new MBGeneralException("mode has no valid PID");
            }
            // Every request method begins with this handshake: the device must answer 0x02 with
            // 0x06 before any request byte is sent. Any other answer aborts with
            // MBHandshakeException.
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // The request is the mode byte followed by PID 0x00. The loop below reads the answer
            // as four bitmap bytes per record.
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x00);
            // The first reply byte must be 0x02. It is only checked and not kept, because the read
            // loop below overwrites index 0.
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("Handshake Error: False sync");
            }
            // The length byte counts the bytes that follow. A value below 6 is rejected, and the
            // value is copied to length before the read loop overwrites index 1.
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x06)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            // Reads exactly length bytes into indices 0 to length - 1, so the record offsets below
            // count from the first byte after the length byte. For a length of 20 this fills
            // indices 0 to 19.
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            // The trace dumps the whole buffer, bufferObd2.Length bytes, including any bytes past
            // length that are left over from clearing.
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Only row mode - 1 is written, and the other eight rows of the stored array stay
            // zero. For example, mode 1 fills row 0 only.
            var supportedPids = new Byte[9, 4];
            // Walks whole 10-byte records and skips a partial tail. For a length of 25, j takes
            // only 0 and 10, because 20 + 10 exceeds 25.
            for (int j = 0; j + 10 <= length; j += 10)
            {
                if (ecuTarget != bufferObd2[j + 2])
                {
                    continue;
                }
                // OR-ing merges several records from the same ECU into one bitmap. For example,
                // 0x18 from one record and 0x80 from another give 0x98. The data sits at offsets 5
                // to 8, or 6 to 9 for mode 2.
                supportedPids[mode - 1, 0] |= bufferObd2[j + 5 + ((mode == 2) ? 1 : 0)];
                supportedPids[mode - 1, 1] |= bufferObd2[j + 6 + ((mode == 2) ? 1 : 0)];
                supportedPids[mode - 1, 2] |= bufferObd2[j + 7 + ((mode == 2) ? 1 : 0)];
                supportedPids[mode - 1, 3] |= bufferObd2[j + 8 + ((mode == 2) ? 1 : 0)];
            }

            // supportedPidsHashAll maps each mode to an inner Hashtable, which maps each ECU
            // address to its 9-by-4 array. The inner table is created on the first call for a
            // mode.
            Hashtable suppPidsModeECU;
            if (supportedPidsHashAll.ContainsKey(mode))
            {
                suppPidsModeECU = (Hashtable) supportedPidsHashAll[mode];
            }
            else
            {
                suppPidsModeECU = new Hashtable();
            }

            // Remove followed by Add replaces any earlier entry for this ECU. Hashtable.Add alone
            // would throw on a duplicate key.
            if (suppPidsModeECU.ContainsKey(ecuTarget))
            {
                suppPidsModeECU.Remove(ecuTarget);
            }
            suppPidsModeECU.Add(ecuTarget, supportedPids);
            
            // Storing by indexer adds the new inner table for a first call. For a later call it
            // writes back the same object that was fetched above.
            supportedPidsHashAll[mode] = suppPidsModeECU;

            Program.mbDeb.WriteLog("supportedPIDs 0:" + supportedPids [mode - 1, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + supportedPids [mode - 1, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + supportedPids [mode - 1, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + supportedPids [mode - 1, 3]);
        }

        /// <summary>
        /// Sends mode 0x02 with PID 0x02 and builds one FreezeFrameReturn for each 9-byte record
        /// from ecuTarget. An empty collection means that no record carried that address.
        /// </summary>
        public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetFreezeFrameData",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // Unlike the single-value readers, both the mode and the PID are fixed here instead of
            // coming from a parameter.
            dataAccessBase.Write((Byte) 0x02);
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x06)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            var ffrColl = new Collection<FreezeFrameReturn>();
            // Freeze frame records are 9 bytes long, with the unit address at offset 2 and the
            // stored fault code in the two bytes at offsets 6 and 7.
            for (int j = 0; j + 9 <= length; j += 9)
            {
                if (ecuTarget != bufferObd2[j + 2])
                {
                    continue;
                }
                // Unlike GetEmissionRelatedInfo, a record whose two code bytes are both zero is
                // still added. The code text comes from
                // EmissionRelatedInfoReturn.CastErrorCodeToString.
                ffrColl.Add(new FreezeFrameReturn(bufferObd2[j + 2],
                                                  EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[j + 6],
                                                                                                  bufferObd2[j + 7]),
                                                  bufferObd2[j + 6] + bufferObd2[j + 7]));
            }
            return ffrColl;
        }


        /// <summary>
        /// Requests PID 0x0D in the given mode and returns the data byte unscaled, so the result is
        /// the raw value from 0 to 255.
        /// </summary>
        public override byte GetSpeed(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x0D);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            // A minimum of 7 bytes covers one 7-byte record: the address at offset 2 and the value
            // at offset 5, or at offset 6 for mode 2.
            if (bufferObd2[1] < 0x07)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Returns on the first record from ecuTarget, so any later records from that ECU are
            // ignored.
            for (int j = 0; j + 7 <= length; j += 7)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    return bufferObd2[(j + 5) + ((mode == 2) ? 1 : 0)];
                }
            }
            // A return of 0 means either that no record matched or that the reading really was 0.
            return 0;
        }

        /// <summary>
        /// Sends mode 1 with PID 0x01 and splits one status byte into the lamp flag and the code
        /// count. Because the mode is fixed here, no mode-2 offset applies.
        /// </summary>
        public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetMilStatusDtcCount",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) 0x01);
            dataAccessBase.Write((Byte) 0x01);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x06)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Reads the 10-byte record of ecuTarget; with none, the result is the lamp off with no
            // codes. Bit 7 is the warning lamp flag and the low seven bits are the stored code
            // count. For example, 0x83 means the lamp is on with 3 codes, and 0x05 means the lamp
            // is off with 5 codes.
            byte byteA = 0;
            // Unlike the readers that return on the first match, this loop keeps going, so if
            // several records come from ecuTarget the last one's byte is used. For a length of 6
            // to 9, length - 10 is negative and the loop does not run.
            for (int i = 0; i <= length - 10; i = i + 10)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    byteA = bufferObd2[i + 5];
                }
            }
            bool milOn = byteA >= 0x80;
            // Subtracting 128 when bit 7 is set has the same effect as masking with 0x7F, so
            // dtcCount always lies in 0 to 127.
            byte dtcCount = byteA < 0x80 ? byteA : (Byte) (byteA - 128);
            return new MilStatusDtcCountReturn(milOn, dtcCount);
        }


        /// <summary>
        /// Requests PID 0x0C, joins two data bytes with the first as the high byte, and divides by
        /// 4 using integer division. For example, 0x1A and 0xF8 give 26 * 256 + 248 = 6904, and
        /// 6904 / 4 = 1726; any remainder from the division is dropped.
        /// </summary>
        public override int GetRPM(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x0C);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            // The minimum of 8 matches an 8-byte record: the address at offset 2 and the two data
            // bytes at offsets 5 and 6, or 6 and 7 for mode 2.
            if (bufferObd2[1] < 0x08)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int j = 0; j + 8 <= bufferObd2[1]; j += 8)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    return ((bufferObd2[(j + 5) + ((mode == 2) ? 1 : 0)]*0x100) + bufferObd2[(j + 6) + ((mode == 2) ? 1 : 0)])/
                           4;
                }
            }
            // No matching record gives 0, which cannot be told apart from a real reading of 0.
            return 0;
        }

        /// <summary>
        /// Requests PID 0x05 and returns the data byte minus 40, so results run from -40 to 215.
        /// For example, 0x7B is 123, which gives 83.
        /// </summary>
        public override int GetEngineCoolTemp(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetEngineCoolTemp",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x05);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int j = 0; j + 7 <= bufferObd2[1]; j += 7)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    return bufferObd2[(j + 5) + ((mode == 2) ? 1 : 0)] - 40;
                }
            }
            return 0;
        }

        /// <summary>
        /// Causes no bus traffic: the name comes from the base conversion of the Iso914129494 enum
        /// value.
        /// </summary>
        public override string GetProtocolName()
        {
            return ConvertProtocolToName(Obd2Protocol.Iso914129494);
        }

        /// <summary>
        /// Requests PID 0x03 and maps the status byte of a record from ecuTarget to a text label.
        /// It returns an empty string when no record matches or no read byte is a listed single
        /// bit, so a byte with two bits set, such as 0x03, gives no label.
        /// </summary>
        public override string GetFuelStatusSystem1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetFuelStatusSystem1",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x03);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x08)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // The fuel system status byte is read at offset 5 in the first record only. The offset
            // shift set at the end of each pass makes every later record read from offset 3
            // instead.
            var offset = 0;
            for (int j = 0; j + 8 <= bufferObd2[1]; j += 10)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    switch (bufferObd2[(j + 5 + offset) + ((mode == 2) ? 1 : 0)])
                    {
                        // Only the J1979 status bits are mapped. Any other byte falls through, and
                        // the loop moves on to the next record.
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
                            return "reserved";
                        case 0x40:
                            return "reserved";
                        case 0x80:
                            return "reserved";
                    }
                }
                offset = -2;
            }
            return string.Empty;
        }

        /// <summary>
        /// Sends the same mode 1, PID 0x00 request as GetSupportedPidFromMode does for mode 1, but
        /// keeps only the address byte of each 10-byte record. Every record adds an entry, so an
        /// ECU that answers twice appears twice, in reply order. For a length of 20, the addresses
        /// at indices 2 and 12 are returned.
        /// </summary>
        public override Collection<long> GetECUList()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) 0x01);
            dataAccessBase.Write((Byte) 0x00);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("Handshake Error: False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x06)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            var ecuList = new Collection<long>();
            for (int j = 0; j + 10 <= length; j += 10)
            {
                // The byte widens to long with no sign change, so addresses read as 0 to 255.
                ecuList.Add(bufferObd2[j + 2]);
            }
            return ecuList;
        }

        /// <summary>
        /// Requests mode 1 with PID 0x1C and returns the byte at index 5, which is the data byte of
        /// the first record whichever ECU sent it. The method takes no ECU argument and does no
        /// decoding.
        /// </summary>
        public override int GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) 0x01);
            dataAccessBase.Write((Byte) 0x1C);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            return bufferObd2[5];
        }

        /// <summary>
        /// Requests PID 0x04 and scales the data byte to a percentage. A * 100 is computed as an
        /// int before the division by 255.0, so 0x80 gives 12800 / 255.0, about 50.2, and 0xFF
        /// gives exactly 100.
        /// </summary>
        public override double GetCalculatedLoadValue(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetCalculatedLoadValue",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x04);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // This takes the first record regardless of ecuTarget.
            return bufferObd2[5 + ((mode == 2) ? 1 : 0)]*100/255.0;
        }


        /// <summary>
        /// Requests PID 0x06 and centres the data byte on 128 as (A - 128) * 100 / 128. For
        /// example, 0x90 gives 12.5, 0x70 gives -12.5, and the full range is -100 to about 99.2.
        /// </summary>
        public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetShortFuelTrimBank1",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x06);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int j = 0; j + 7 <= bufferObd2[1]; j += 7)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    return (bufferObd2[j + 5 + (((mode == 2) ? 1 : 0))] - 0x80)*100.0/0x80;
                }
            }
            return 0;
        }

        /// <summary>
        /// Applies the same centred percentage as GetShortFuelTrimBank1 to the answer for PID 0x07.
        /// </summary>
        public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetLongFuelTrimBank1",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x07);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int j = 0; j + 7 <= bufferObd2[1]; j += 8)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    return (bufferObd2[j + 5 + ((mode == 2) ? 1 : 0)] - 0x80)*100.0/0x80;
                }
            }
            return 0;
        }

        /// <summary>
        /// Applies the same centred percentage to PID 0x08. Here the reply must be at least 8 bytes
        /// long and records are taken 8 bytes apart.
        /// </summary>
        public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetShortFuelTrimBank2",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x08);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x08)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int j = 0; j + 8 <= bufferObd2[1]; j += 8)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    return (bufferObd2[j + 5 + ((mode == 2) ? 1 : 0)] - 0x80)*100.0/0x80;
                }
            }
            return 0;
        }


        /// <summary>
        /// Applies the same centred percentage and the same 8-byte records as
        /// GetShortFuelTrimBank2, for PID 0x09.
        /// </summary>
        public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetLongFuelTrimBank2",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x09);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x08)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int j = 0; j + 8 <= bufferObd2[1]; j += 8)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    return (bufferObd2[j + 5 + ((mode == 2) ? 1 : 0)] - 0x80)*100.0/0x80;
                }
            }
            return 0;
        }

        /// <summary>
        /// Sends mode 0x04 alone, with no PID byte, and then discards whatever the device sends. No
        /// reply byte is checked, so the method does not report whether the device acted on the
        /// request.
        /// </summary>
        public override void ClearAllEmissionRelatedInfo()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::ClearAllEmissionRelatedInfo",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) 0x04);
            bool noData = false;
            while (!noData)
            {
                try
                {
                    // The return value is not used. The call only drains input, and any exception
                    // it throws ends the loop whatever its type.
                    dataAccessBase.ReadWithException(1500);
                }
                catch
                {
                    noData = true;
                }
            }
            // Blocks the calling thread for 500 ms after the input has been drained, before
            // control returns to the caller.
            Thread.Sleep(500);
        }

        /// <summary>
        /// Sends mode 0x03 alone and turns every non-zero code pair in ecuTarget's 11-byte records
        /// into an EmissionRelatedInfoReturn, keeping the reply order.
        /// </summary>
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetEmissionRelatedInfo",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) 0x03);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            // A length byte of 0 is treated as an empty answer. It returns an empty collection
            // before the length check below, which would otherwise reject it.
            if (bufferObd2[1] == 0)
            {
                return new Collection<EmissionRelatedInfoReturn>();
            }
            // Lengths from 1 to 10 are rejected because at least one 11-byte record is needed.
            if (bufferObd2[1] < 0x0B)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            var emissionRelInfo = new Collection<EmissionRelatedInfoReturn>();
            // Each record has three code slots, at offsets 4-5, 6-7 and 8-9. For example, a length
            // of 22 gives records at 0 and 11, and so at most six codes.
            for (int j = 0; j + 11 <= length; j += 11)
            {
                if (ecuTarget != bufferObd2[j + 2])
                {
                    continue;
                }
                // Bytes are never negative, so a sum above 0 means at least one byte of the pair
                // is non-zero. A pair of two zero bytes is an empty slot and is skipped.
                if ((bufferObd2[j + 4] + bufferObd2[j + 5]) > 0)
                {
                    emissionRelInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2],
                                                                      EmissionRelatedInfoReturn.CastErrorCodeToString(
                                                                          bufferObd2[j + 4], bufferObd2[j + 5])));
                }
                if ((bufferObd2[j + 6] + bufferObd2[j + 7]) > 0)
                {
                    emissionRelInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2],
                                                                      EmissionRelatedInfoReturn.CastErrorCodeToString(
                                                                          bufferObd2[j + 6], bufferObd2[j + 7])));
                }
                if ((bufferObd2[j + 8] + bufferObd2[j + 9]) > 0)
                {
                    emissionRelInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2],
                                                                      EmissionRelatedInfoReturn.CastErrorCodeToString(
                                                                          bufferObd2[j + 8], bufferObd2[j + 9])));
                }
            }
            return emissionRelInfo;
        }

        /// <summary>
        /// Uses the same exchange and decoding as GetEmissionRelatedInfo, with mode 0x07 instead of
        /// 0x03. Any change to the record layout has to be made in both methods.
        /// </summary>
        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetPendingEmissionRelatedInfo",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) 0x07);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] == 0)
            {
                return new Collection<EmissionRelatedInfoReturn>();
            }
            if (bufferObd2[1] < 0x0B)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            var emissionRelInfo = new Collection<EmissionRelatedInfoReturn>();
            for (int j = 0; j + 11 <= length; j += 11)
            {
                if (ecuTarget != bufferObd2[j + 2])
                {
                    continue;
                }
                if ((bufferObd2[j + 4] + bufferObd2[j + 5]) > 0)
                {
                    emissionRelInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2],
                                                                      EmissionRelatedInfoReturn.CastErrorCodeToString(
                                                                          bufferObd2[j + 4], bufferObd2[j + 5])));
                }
                if ((bufferObd2[j + 6] + bufferObd2[j + 7]) > 0)
                {
                    emissionRelInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2],
                                                                      EmissionRelatedInfoReturn.CastErrorCodeToString(
                                                                          bufferObd2[j + 6], bufferObd2[j + 7])));
                }
                if ((bufferObd2[j + 8] + bufferObd2[j + 9]) > 0)
                {
                    emissionRelInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[j + 2],
                                                                      EmissionRelatedInfoReturn.CastErrorCodeToString(
                                                                          bufferObd2[j + 8], bufferObd2[j + 9])));
                }
            }
            return emissionRelInfo;
        }

        /// <summary>
        /// Requests PID 0x10 and returns the two data bytes as one value, high byte first, times
        /// 0.01. For example, 0x01 and 0xF4 give 500, which returns 5.0; the largest pair, 0xFFFF,
        /// gives 655.35.
        /// </summary>
        public override double GetAirFlowRate(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetAirFlowRate",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x10);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x08)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int j = 0; j + 8 <= bufferObd2[1]; j += 8)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    return
                        ((bufferObd2[(j + 5) + ((mode == 2) ? 1 : 0)]*0x100) + bufferObd2[(j + 6) + ((mode == 2) ? 1 : 0)])*
                        0.01;
                }
            }
            return 0;
        }

        /// <summary>
        /// Requests PID 0x0F and applies the same minus-40 conversion as GetEngineCoolTemp. For
        /// example, 0x32, which is 50, gives 10.
        /// </summary>
        public override int GetIntakeAirTemperature(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetIntakeAirTemperature",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x0F);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int j = 0; j + 7 <= bufferObd2[1]; j += 7)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    return bufferObd2[j + 5 + ((mode == 2) ? 1 : 0)] - 40;
                }
            }
            return 0;
        }

        /// <summary>
        /// Requests PID 0x11 and applies the same percentage scaling as GetCalculatedLoadValue, so
        /// 0xFF gives 100 and 0x00 gives 0.
        /// </summary>
        public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetAbsolutThrottlePosition",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x11);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // As in GetCalculatedLoadValue, index 5, or index 6 for mode 2, of the first record is
            // used, and ecuTarget is not compared.
            return bufferObd2[5 + ((mode == 2) ? 1 : 0)]*100/255.0;
        }

        /// <summary>
        /// Requests PID 0x0B and returns the data byte of the first 7-byte record from ecuTarget
        /// unscaled. It returns 0 when no record matches.
        /// </summary>
        public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetIntakeManifoldPressure",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x0B);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int j = 0; j + 7 <= length; j += 7)
            {
                if (bufferObd2[j + 2] == ecuTarget)
                {
                    return bufferObd2[j + 5 + ((mode == 2) ? 1 : 0)];
                }
            }
            return 0;
        }

        /// <summary>
        /// Requests PID 0x0E and converts the byte as (A - 128) / 2.0. For example, 0x9C, which is
        /// 156, gives 14.0, and 0x70, which is 112, gives -8.0, in half steps from -64 to 63.5.
        /// </summary>
        public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetIgnitionTimingAdv1Cyl",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x0E);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int j = 0; j + 7 <= bufferObd2[1]; j += 7)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    return (bufferObd2[j + 5 + ((mode == 2) ? 1 : 0)] - 0x80)/2.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Runs two exchanges: mode 0x09 with PID 0x01, whose byte at index 5 must be at least 5,
        /// then mode 0x09 with PID 0x02, whose records are read as text. A wrong sync byte or a
        /// short answer returns null instead of throwing, while a failed opening handshake still
        /// throws MBHandshakeException.
        /// </summary>
        public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetVehicleSpecificInformation",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) 0x09);
            dataAccessBase.Write((Byte) 0x01);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                // The reading methods throw MBHandshakeException on a wrong sync byte, but this
                // method returns null.
                return null;
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            // No minimum length is checked on this first reply; afterwards only index 5 is
            // examined.
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            // A value below 5 at index 5 returns null before the second request is sent.
            if (bufferObd2[5] < 0x05)
            {
                return null;
            }

            // The second exchange starts from a cleared buffer and repeats the opening handshake,
            // as every request does.
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) 0x09);
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                return null;
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            length = bufferObd2[1];
            // 0x37 is 55 bytes, which is five 11-byte records. Any shorter answer returns null.
            if (length < 0x37)
            {
                return null;
            }
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            var vehicleInfo = new VehicleSpecificInformation();
            // Each 11-byte record adds its bytes at offsets 6 to 9 as characters, skipping zero
            // bytes. With five records of four bytes each, up to 20 characters are appended in
            // reply order.
            for (int j = 0; j <= length - 1; j += 11)
            {
                if (bufferObd2[j + 6] != 0)
                {
                    // Casting a byte to char keeps its numeric value as the code point, so each
                    // byte becomes the character with the same number.
                    vehicleInfo.VIN = vehicleInfo.VIN + Convert.ToString((char) bufferObd2[j + 6]);
                }
                if (bufferObd2[j + 7] != 0)
                {
                    vehicleInfo.VIN = vehicleInfo.VIN + Convert.ToString((char) bufferObd2[j + 7]);
                }
                if (bufferObd2[j + 8] != 0)
                {
                    vehicleInfo.VIN = vehicleInfo.VIN + Convert.ToString((char) bufferObd2[j + 8]);
                }
                if (bufferObd2[j + 9] != 0)
                {
                    vehicleInfo.VIN = vehicleInfo.VIN + Convert.ToString((char) bufferObd2[j + 9]);
                }
            }
            return vehicleInfo;
        }

        /// <summary>
        /// Requests PID 0x0A and returns A * 3 * 0.1450377. For example, A = 100 gives 300 *
        /// 0.1450377, about 43.51, and the top byte, 255, gives about 110.95.
        /// </summary>
        public override double GetFuelRailPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetFuelRailPressure",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((Byte) 0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            dataAccessBase.Write((Byte) mode);
            dataAccessBase.Write((Byte) 0x0A);
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int length = bufferObd2[1];
            for (int i = 0; i <= length - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            for (int j = 0; j + 7 <= length; j += 7)
            {
                if (ecuTarget == bufferObd2[j + 2])
                {
                    return bufferObd2[(j + 5) + ((mode == 2) ? 1 : 0)]*3*0.1450377;
                }
            }
            return 0;
        }
    }
}
