/*
 * Implements an OBD-II query protocol over a byte-oriented DataAccessBase link, and every query
 * uses the same two-stage exchange on the shared bufferObd2 array. The method writes 0x02 and
 * requires a 0x06 reply. It then writes a service byte, usually followed by a PID byte, and
 * requires 0x02 back. Next it reads a length byte and then that many payload bytes into the buffer
 * from index 0. The payload is scanned as fixed-size records with the ECU address at offset 2, and
 * the value is taken from the bytes after it and scaled. Calls must not overlap, because they all
 * rewrite the same buffer, and GetSupportedPidFromMode also updates the inherited
 * supportedPidsHashAll table.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
namespace TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic
{
    /// <summary>
    /// The only state lives in inherited fields that the constructor fills. Each public query runs
    /// a complete request and response exchange of its own and leaves its raw reply in the shared
    /// buffer until the next call.
    /// </summary>
    public class Obd2ProtocolKwp2000Slow : Obd2ProtocolMobydicBase
    {
        /// <summary>
        /// Default constructor to initialize a new instance of the Obd2ProtocolKwp2000Slow class
        /// </summary>
        /// <param name="dataAccess">DataAccessBase implementation to provide data for the underlying transmission protocol</param>
        /// <param name="buffer">Buffer used for the received frames</param>
        public Obd2ProtocolKwp2000Slow(DataAccessBase dataAccess,
                                    Byte[] buffer)
        {
            // The construction of this object is traced on the same log channel as every query, so
            // a trace shows when the protocol object came into use.
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::Obd2ProtocolKwp2000Slow", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Every method reads and writes through this link, so it must be connected to the
            // diagnostic interface before the first query is made.
            this.dataAccessBase = dataAccess;
            // The array is stored by reference, so this object and the caller share it. It must
            // hold as many bytes as a response can announce in its one-byte length field (up to
            // 255), or the read loops throw IndexOutOfRangeException.
            this.bufferObd2 = buffer;
        }

        /// <summary>
        /// Create supported PID list for given mode
        /// </summary>
        public override void GetSupportedPidFromMode(Int32 ecuTarget, Int32 mode)
        {
            // The supported-PID bitmask of one mode is fetched for one ECU and stored in the
            // cache. Nothing is returned; the result is read back from supportedPidsHashAll.
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // ClearBufferArray runs before any byte is sent, as in every query here, so each
            // exchange starts from the buffer state that method leaves.
            ClearBufferArray();

            // The mode selects row mode - 1 of a 9-row array, so mode 9 writes row 8, and mode 0
            // would ask for row -1. The check therefore comes before any byte is sent on the link.
            if (mode < 1 || mode > 9)
            {
                throw new MBGeneralException("mode has no valid PID");
            }

            // This first byte opens the exchange. Only a single 0x06 answer lets the request
            // follow; any other byte throws before the mode is written.
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            // Mode and PID 0x00 are sent back to back. The mode is written as given, so the same
            // exchange serves every mode from 1 to 9.
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write((byte)0x00);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            // The response must start with 0x02. A different first byte means the frame is out of
            // step, and the method throws instead of parsing it.
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("Handshake Error: False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            // Payloads below 6 bytes are rejected. Lengths from 6 to 9 pass but hold no full
            // 10-byte record, so the loop below adds nothing and an all-zero mask is stored.
            if (bufferObd2[1] < 6)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }

            // The length is copied out before the payload is read, because the read loop writes
            // from index 0 and overwrites both the sync byte and the length byte.
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            // The dump covers the whole buffer, not only lengthBuffer bytes, so bytes after the
            // payload appear in the trace too.
            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Rows are modes 1 to 9 and columns are the four mask bytes. Only row mode - 1 is
            // written here; the other rows stay zero in the stored array.
            Byte[,] bSupportedPids = new Byte[9, 4];

            // Records are 10 bytes long. The mask sits at offsets 5 to 8, or 6 to 9 in mode 2.
            // Matching records are ORed together, so an ECU that answers twice stores the union of
            // both masks. For example, length 20 visits i = 0 and i = 10, and masks 0xBE and 0x3E
            // at offset 5 combine to 0xBE.
            for (int i = 0; i <= lengthBuffer - 10; i = i + 10)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    bSupportedPids[mode - 1, 0] |= bufferObd2[i + 5 + (mode == 2 ? 1 : 0)];
                    bSupportedPids[mode - 1, 1] |= bufferObd2[i + 6 + (mode == 2 ? 1 : 0)];
                    bSupportedPids[mode - 1, 2] |= bufferObd2[i + 7 + (mode == 2 ? 1 : 0)];
                    bSupportedPids[mode - 1, 3] |= bufferObd2[i + 8 + (mode == 2 ? 1 : 0)];
                }
            }

            // The cache has two levels: mode to a table of ECU to its 9x4 array.
            Hashtable htMode;

            // add new mode
            if (supportedPidsHashAll.ContainsKey(mode))
            {
                // An existing per-mode table is reused, so entries already stored for other ECUs
                // in this mode survive the update.
                htMode = (Hashtable)supportedPidsHashAll[mode];
            }
            else
            {
                htMode = new Hashtable();
            }

            // add new ECU to mode
            if (htMode.ContainsKey(ecuTarget))
            {
                // The old entry is removed first, because Hashtable.Add throws ArgumentException
                // on a duplicate key. The new mask replaces the old one and is not merged with it.
                htMode.Remove(ecuTarget);
            }
            htMode.Add(ecuTarget, bSupportedPids);

            // The indexer adds the mode or overwrites it, so this line works both for a reused
            // table and for a new one.
            supportedPidsHashAll[mode] = htMode;

            // These four trace lines pass no trace type and print the mask bytes of the current
            // mode as decimal numbers.
            Program.mbDeb.WriteLog("supportedPIDs 0:" + bSupportedPids[mode - 1, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + bSupportedPids[mode - 1, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + bSupportedPids[mode - 1, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + bSupportedPids[mode - 1, 3]);
        }

        /// <summary>
        /// Retrieves fault code have been detected while vehicle running in freeze frame mode..
        /// </summary>
        /// <returns>Freeze frame entries of the given ECU</returns>
        public override Collection<FreezeFrameReturn> GetFreezeFrameData(Int32 ecuTarget)
        {
            // This method reads stored freeze-frame codes with a fixed request. It has no mode
            // parameter and does not shift offsets for mode 2.
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetFreezeFrameData", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();

            // Send Request
            dataAccessBase.Write((byte)0x02);
            
            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            // Service 0x02 and PID 0x02 are always requested, whatever ecuTarget is. The ECU
            // filter is applied only while the reply is parsed.
            dataAccessBase.Write((byte)0x02);
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            // Payloads below 6 bytes throw. Lengths 6 and 7 pass but form no 8-byte record, so the
            // collection comes back empty.
            if (bufferObd2[1] < 6)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }

            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // One entry is collected per matching 8-byte record, in the order the records arrive.
            Collection<FreezeFrameReturn> errorCodes = new Collection<FreezeFrameReturn>();

            // Records are 8 bytes: the ECU is at offset 2 and the code bytes at 6 and 7. Unlike
            // the DTC readers, a record whose two code bytes are both zero is still added.
            for (int i = 0; i <= lengthBuffer - 8; i = i + 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The third argument is the plain sum of the two code bytes, not a combined
                    // word. For example, 0x01 and 0x33 give 52, the same sum as 0x33 and 0x01.
                    errorCodes.Add(new FreezeFrameReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7]), bufferObd2[i + 6] + bufferObd2[i + 7]));
                }
            }

            // An empty collection means that no record matched or that the payload held no full
            // record. Handshake and length errors throw and never reach this point.
            return errorCodes;
        }

        /// <summary>
        /// PID 0x0D is read for the given mode, and the raw byte of the first matching 7-byte
        /// record is returned. J1979 defines that byte directly as km/h, so 0x3C returns 60.
        /// </summary>
        public override byte GetSpeed(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write((byte)0x0D);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            // At least 7 bytes are needed, the size of one record. In mode 2 the value then sits
            // at index 6, the last byte of that record.
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }

            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // The first record whose offset 2 equals ecuTarget is used, and any later records are
            // ignored.
            for (int i = 0; i <= lengthBuffer - 7; i = i + 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    return bufferObd2[i + 5 + (mode == 2 ? 1 : 0)];
                }
            }

            // Without a matching ECU the result is 0, the same value as a real reading of zero.
            return 0;
        }

        public override MilStatusDtcCountReturn GetMilStatusDtcCount(Int32 ecuTarget)
        {
            // byteA keeps the status byte of the chosen record between the scan and the decoding
            // in the return statement.
            byte byteA = 0;
            int iLengthBuffer;

            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetMilStatusDtcCount",
                                         MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            // Service 0x01 PID 0x01 is always requested, so this method has no mode parameter and
            // no mode-2 offset shift.
            dataAccessBase.Write((byte)0x01);
            dataAccessBase.Write((byte)0x01);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            // Lengths from 6 to 9 pass this check but hold no full 10-byte record, so no ECU can
            // match.
            if (bufferObd2[1] < 6)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }

            // Der Buffer wird nocheinmal in eine neue Variable zwischengespeichert,
            // damit der nahfolgende Aufruf das Wort in dieser Variable überschreibt
            iLengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= iLengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Byte 5 packs the MIL flag into bit 7 and the DTC count into bits 0 to 6. For
            // example, 0x83 means MIL on with 3 codes, and 0x03 means MIL off with 3 codes. The
            // 10-byte record of ecuTarget is read; with none, the result is MIL off with no codes.
            for (int i = 0; i <= iLengthBuffer - 10; i = i + 10)
            {
                // The scan does not stop at the first match. A later record for the same ECU
                // overwrites byteA, so the last matching record decides the result.
                if (ecuTarget == bufferObd2[i + 2])
                {
                    byteA = bufferObd2[i + 5];
                }
            }

            // MIL on or MIL off. MIL off = LED is not colored, MIL on = LED is colored
            // see http://en.wikipedia.org/wiki/Malfunction_indicator_lamp for additional information
            return new MilStatusDtcCountReturn(byteA >= 128, byteA < 128 ? byteA : (byte)(byteA - 128));
        }

        /// <summary>
        /// PID 0x0C is read for the given mode, and two bytes from the first matching 8-byte record
        /// are combined.
        /// </summary>
        public override int GetRPM(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write((byte)0x0C);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            // Eight bytes are needed for one record carrying two data bytes, which are at offsets
            // 5 and 6, or 6 and 7 in mode 2.
            if (bufferObd2[1] < 8)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // This loop bounds on lengthBuffer, because the read loop has overwritten index 1
            // with a data byte.
            for (int i = 0; i <= lengthBuffer - 8; i = i + 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The value is A * 256 + B divided by 4 in integer arithmetic, so quarter
                    // steps are cut off. For example, 0x1A and 0xF8 give 6904 / 4 = 1726, and 0x00
                    // and 0x03 give 0.
                    return ((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] * 256) + bufferObd2[i + 6 + (mode == 2 ? 1 : 0)]) / 4;
                }
            }

            // Without a matching ECU the result is 0, the same value as a stopped engine.
            return 0;
        }

        /// <summary>
        /// PID 0x05 is read for the given mode from 7-byte records, and the first record whose
        /// offset 2 equals ecuTarget is used.
        /// </summary>
        public override int GetEngineCoolTemp(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetEngineCoolTemp", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write((byte)0x05);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];


            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (int i = 0; i <= lengthBuffer - 7; i = i + 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The value is one byte minus 40, so the range is -40 to 215. A raw 0x5A (90)
                    // gives 50.
                    return bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] - 40;
                }
            }

            // Without a matching ECU the result is 0, the same value a raw byte of 40 would give.
            return 0;
        }

        public override string GetProtocolName()
        {
            // This method does no I/O. The name comes from the shared conversion for the
            // Kwp2000SlowInit value.
            return TELDAFEN.CarDiagnosticCenter.Obd2.Obd2ProtocolBase.ConvertProtocolToName(Obd2Protocol.Kwp2000SlowInit);
        }

        public override string GetFuelStatusSystem1(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetFuelStatusSystem1", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            // PID 0x03 is requested for the given mode, and at least 8 payload bytes are then
            // required below.
            dataAccessBase.Write((byte)0x03);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 8)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // iOffset is the correction added to the read index. It is 0 on the first pass and
            // stays -2 from the second pass on.
            int iOffset = 0;

            // The first record is read at offset 5 and later records at offset 3, because iOffset
            // becomes -2 after the first pass. The stride is 10 while the bound uses 8, so the
            // record layout of the first and later records differs. Changing the stride or the
            // offset on its own would read the wrong byte.
            for (int i = 0; i <= lengthBuffer - 8; i = i + 10)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // Only the J1979 status bits are mapped. Any other value, or no matching ECU,
                    // falls through and finally returns an empty string.
                    switch (bufferObd2[i + 5 + iOffset + (mode == 2 ? 1 : 0)])
                    {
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
                // iOffset is set after every pass, whether or not the ECU matched. For example,
                // length 18 visits i = 0 and i = 10 and reads indexes 5 and 13 (6 and 14 in mode
                // 2).
                iOffset = -2;
            }

            // After an unmapped value the scan goes on, so a later record for the same ECU can
            // still supply a text before this empty result is reached.
            return string.Empty;
        }

        /// <summary>
        /// The addresses of the ECUs that answer a service 0x01 PID 0x00 request are listed. This
        /// is the same request GetSupportedPidFromMode sends in mode 1.
        /// </summary>
        public override Collection<long> GetECUList()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            // The request is fixed to service 0x01 and PID 0x00 and does not depend on any
            // argument.
            dataAccessBase.Write((byte)0x01);
            dataAccessBase.Write((byte)0x00);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("Handshake Error: False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 6)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            Collection<long> ecuList = new Collection<long>();

            // One entry is added per 10-byte record, taken from offset 2 and widened to long.
            // Duplicates are kept, so length 20 gives two entries, from indexes 2 and 12, even
            // when both are the same ECU.
            for (int i = 0; i <= lengthBuffer - 10; i = i + 10)
            {
                ecuList.Add(bufferObd2[i + 2]);
            }

            // The list is empty when the payload is 6 to 9 bytes long, because no full record
            // exists.
            return ecuList;
        }

        /// <summary>
        /// PID 0x1C is read from service 0x01. There is no ECU or mode argument, and the reply is
        /// not searched for a matching ECU.
        /// </summary>
        public override int GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)0x01);
            dataAccessBase.Write((byte)0x1C);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Index 5 is returned, the data byte of the first record, no matter which ECU sent it.
            // The request is always service 0x01, so there is no mode-2 shift.
            return bufferObd2[5];

        }

        /// <summary>
        /// PID 0x04 is read for the given mode. The scaled data byte of the first record is
        /// returned, and ecuTarget does not change the result.
        /// </summary>
        public override double GetCalculatedLoadValue(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetCalculatedLoadValue", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write((byte)0x04);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // The smallest frame accepted is 7 bytes, which keeps index 5 (index 6 in mode 2)
            // inside the payload.
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            // lengthBuffer only drives the read loop, and the value is then taken from a fixed
            // index. A raw 0x80 gives 12800 / 255.0, about 50.2.
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // The first record is used regardless of ECU.
            return (bufferObd2[5 + (mode == 2 ? 1 : 0)] * 100) / 255.0;
        }

        public override double GetShortFuelTrimBank1(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetShortFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            // PID 0x06 is requested for the given mode, and the reply is parsed as 7-byte records.
            dataAccessBase.Write((byte)0x06);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (int i = 0; i <= lengthBuffer - 7; i = i + 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The value is (A - 128) * 100 / 128 in double arithmetic. A raw 0x80 gives 0,
                    // 0x00 gives -100, and 0xFF gives about 99.2.
                    return (((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)]) - 128) * 100.0) / 128.0;
                }
            }

            // Without a matching ECU the result is 0, the same value as a raw byte of 0x80.
            return 0;
        }

        public override double GetLongFuelTrimBank1(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetLongFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            // PID 0x07 is requested for the given mode, and the reply is parsed with the same
            // 7-byte layout as bank 1 short-term trim.
            dataAccessBase.Write((byte)0x07);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (int i = 0; i <= lengthBuffer - 7; i = i + 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The scaling is the same as for short-term trim. A raw 0x90 gives 16 * 100 /
                    // 128 = 12.5.
                    return (((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)]) - 128) * 100.0) / 128.0;
                }
            }

            return 0;
        }

        public override double GetShortFuelTrimBank2(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetShortFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            // PID 0x08 is requested for the given mode. Here the reply is parsed as 8-byte
            // records, not the 7-byte records of bank 1.
            dataAccessBase.Write((byte)0x08);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            // A minimum of 8 bytes is required, while the bank 1 readers accept 7. The value is
            // still the single byte at offset 5 (6 in mode 2).
            if (bufferObd2[1] < 8)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // The stride is 8, so with length 16 records start at 0 and 8 and the ECU is compared
            // at indexes 2 and 10.
            for (int i = 0; i <= lengthBuffer - 8; i = i + 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // A raw 0x70 gives -16 * 100 / 128 = -12.5.
                    return (((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)]) - 128) * 100.0) / 128.0;
                }
            }

            return 0;
        }

        public override double GetLongFuelTrimBank2(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetLongFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            // PID 0x09 is requested for the given mode, and the reply is parsed with the same
            // 8-byte layout as bank 2 short-term trim.
            dataAccessBase.Write((byte)0x09);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }
            bufferObd2[1] = dataAccessBase.Read(1000);
            // Fewer than 8 bytes throw, which matches the stride of the record loop below.
            if (bufferObd2[1] < 8)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (int i = 0; i <= lengthBuffer - 8; i = i + 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // A raw 0xC0 gives 64 * 100 / 128 = 50.
                    return (((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)]) - 128) * 100.0) / 128.0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Kommando 04
        /// </summary>
        public override void ClearAllEmissionRelatedInfo()
        {
            // Service 0x04 is sent with no PID and no ECU filter, and no reply is parsed. The
            // method returns only after the link stays silent and a fixed pause has passed.
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::ClearAllEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            // The usual 0x02/0x06 handshake comes first. Only the 0x04 request after it differs
            // from the readers.
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            // Sendet ein Request und erhält auch eine Antwort
            dataAccessBase.Write((byte)0x04);

            // Um die CPU nicht zu belasten wird nichts mehr gesendet
            // und das Zündgerät zieht sich selbständig zurück.
            // Ohne die Schleife schafft Windows XP gerade mal 150 Messages
            // in der Sekunde
            bool bDone = false;
            // The loop drains whatever the link delivers after the request. Each ReadWithException
            // call waits up to its timeout argument, and the first call that throws ends the loop.
            while(!bDone)
            {
                try
                {
                    // Bytes read here are thrown away without being inspected.
                    dataAccessBase.ReadWithException(500);
                }
                catch
                {
                    // Any exception ends the drain, not only a timeout.
                    bDone = true;
                }
            }

            // No response expected [ISO 14230-4] Seite 25
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Stored codes are read with service 0x03 and filtered to ecuTarget. Code pairs that are
        /// both zero are dropped.
        /// </summary>
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(Int32 ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();

            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            // Service 0x03 takes no PID byte, so only one byte follows the handshake.
            dataAccessBase.Write((byte)0x03);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            // A length of zero means no codes. The method returns an empty collection at once and
            // reads no further bytes.
            if (bufferObd2[1] == 0)
            {
                return new Collection<EmissionRelatedInfoReturn>();
            }
            // Lengths from 1 to 6 are rejected as malformed.
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }

            // read known errors
            Collection<EmissionRelatedInfoReturn> dtcs = new Collection<EmissionRelatedInfoReturn>();

            // A 7-byte payload is parsed as one short record holding a single code at offsets 4
            // and 5. Longer payloads use 11-byte records with three codes each.
            if (bufferObd2[1] == 7)
            {
                // We only have 7 bytes avaiable to read
                for (int i = 0; i <= 6; i++)
                    bufferObd2[i] = dataAccessBase.Read(1000);

                Program.mbDeb.WriteLog("TmpBuffer: " +
                                 MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                 MBTraceLogger.MBTraceTypes.Obd2Communication);

                // A code is added only when the ECU matches and the pair is not 0x00 0x00. Bytes
                // are unsigned, so the sum is zero only when both bytes are zero.
                if ((ecuTarget == bufferObd2[2]) && ((bufferObd2[4] + bufferObd2[5]) > 0))
                {
                    dtcs.Add(
                        new EmissionRelatedInfoReturn(
                            bufferObd2[2],
                            EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[4], bufferObd2[5])));
                }
            }
            else
            {
                // We have to read additional bytes from the log
                int lengthBuffer = bufferObd2[1];

                // Read Data
                for (int i = 0; i <= lengthBuffer - 1; i++)
                    bufferObd2[i] = dataAccessBase.Read(1000);

                Program.mbDeb.WriteLog("TmpBuffer: " +
                                 MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                 MBTraceLogger.MBTraceTypes.Obd2Communication);

                // The records are 11 bytes long, with the ECU at offset 2 and code pairs at 4/5,
                // 6/7 and 8/9. Length 22 gives records at 0 and 11, up to six codes. Payloads of 8
                // to 10 bytes hold no full record and give an empty result.
                for (int i = 0; i <= lengthBuffer - 11; i = i + 11)
                {
                    if (ecuTarget == bufferObd2[i + 2])
                    {
                        if ((bufferObd2[i + 4] + bufferObd2[i + 5]) > 0)
                        {
                            dtcs.Add(
                                new EmissionRelatedInfoReturn(
                                    bufferObd2[i + 2],
                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])));
                        }
                        // Each pair is tested on its own, so a zero first pair does not stop the
                        // later pairs from being read.
                        if ((bufferObd2[i + 6] + bufferObd2[i + 7]) > 0)
                        {
                            dtcs.Add(
                                new EmissionRelatedInfoReturn(
                                    bufferObd2[i + 2],
                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])));
                        }
                        if ((bufferObd2[i + 8] + bufferObd2[i + 9]) > 0)
                        {
                            dtcs.Add(
                                new EmissionRelatedInfoReturn(
                                    bufferObd2[i + 2],
                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])));
                        }
                    }
                }
            }

            // The codes come back in record order and, within a record, in pair order.
            return dtcs;
        }

        /// <summary>
        /// Pending codes are read with service 0x07, and the reply is parsed exactly as
        /// GetEmissionRelatedInfo parses service 0x03.
        /// </summary>
        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(Int32 ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetPendingEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            // This request byte is the only difference from the stored-code reader. No PID byte
            // follows.
            dataAccessBase.Write((byte)0x07);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            // A zero length returns an empty collection without reading the payload.
            if (bufferObd2[1] == 0)
            {
                return new Collection<EmissionRelatedInfoReturn>();
            }
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }

            // read known errors
            Collection<EmissionRelatedInfoReturn> dtcs = new Collection<EmissionRelatedInfoReturn>();

            // A 7-byte payload holds one short record with a single code at offsets 4 and 5.
            if (bufferObd2[1] == 7)
            {
                // We only have 7 bytes avaiable to read
                for (int i = 0; i <= 6; i++)
                    bufferObd2[i] = dataAccessBase.Read(1000);

                Program.mbDeb.WriteLog("TmpBuffer: " +
                                 MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                 MBTraceLogger.MBTraceTypes.Obd2Communication);

                if ((ecuTarget == bufferObd2[2]) && ((bufferObd2[4] + bufferObd2[5]) > 0))
                {
                    dtcs.Add(
                        new EmissionRelatedInfoReturn(
                            bufferObd2[2],
                            EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[4], bufferObd2[5])));
                }
            }
            else
            {
                // We have to read additional bytes from the log
                int lengthBuffer = bufferObd2[1];

                // Read Data
                for (int i = 0; i <= lengthBuffer - 1; i++)
                    bufferObd2[i] = dataAccessBase.Read(1000);

                Program.mbDeb.WriteLog("TmpBuffer: " +
                                 MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
                                 MBTraceLogger.MBTraceTypes.Obd2Communication);

                // The 11-byte records hold three code pairs each, and pairs that are both zero are
                // skipped.
                for (int i = 0; i <= lengthBuffer - 11; i = i + 11)
                {
                    if (ecuTarget == bufferObd2[i + 2])
                    {
                        if ((bufferObd2[i + 4] + bufferObd2[i + 5]) > 0)
                        {
                            dtcs.Add(
                                new EmissionRelatedInfoReturn(
                                    bufferObd2[i + 2],
                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])));
                        }
                        if ((bufferObd2[i + 6] + bufferObd2[i + 7]) > 0)
                        {
                            dtcs.Add(
                                new EmissionRelatedInfoReturn(
                                    bufferObd2[i + 2],
                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])));
                        }
                        if ((bufferObd2[i + 8] + bufferObd2[i + 9]) > 0)
                        {
                            dtcs.Add(
                                new EmissionRelatedInfoReturn(
                                    bufferObd2[i + 2],
                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])));
                        }
                    }
                }
            }

            return dtcs;
        }

        /// <summary>
        /// PID 0x0F is read for the given mode from 7-byte records, and the first record whose
        /// offset 2 equals ecuTarget is used.
        /// </summary>
        public override int GetIntakeAirTemperature(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetIntakeAirTemperature", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write((byte)0x0F);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (int i = 0; i <= lengthBuffer - 7; i = i + 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The value is one byte minus 40. A raw 0x3C (60) gives 20, and 0x00 gives
                    // -40.
                    return (bufferObd2[i + 5 + (mode == 2 ? 1 : 0)]) - 40;
                }
            }

            // Without a matching ECU the result is 0, the same value a raw byte of 40 would give.
            return 0;
        }

        public override double GetAirFlowRate(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetAirFlowRate", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            // PID 0x10 is requested for the given mode, and the reply is parsed as 8-byte records
            // because the value takes two bytes.
            dataAccessBase.Write((byte)0x10);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 8)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (int i = 0; i <= lengthBuffer - 8; i = i + 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The value is (A * 256 + B) * 0.01. For example, 0x01 and 0x2C give 300 *
                    // 0.01 = 3.0, and the largest value is 655.35.
                    return ((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] * 256) + bufferObd2[i + 6 + (mode == 2 ? 1 : 0)]) * 0.01;
                }
            }

            // Without a matching ECU the result is 0.
            return 0;
        }

        public override double GetAbsolutThrottlePosition(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetAbsolutThrottlePosition", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            // PID 0x11 is requested for the given mode. ecuTarget is not compared with the reply.
            dataAccessBase.Write((byte)0x11);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Like the load reader, this reads index 5 (6 in mode 2) of the first record without
            // any ECU match. A raw 0xFF gives 100.0, and 0x40 gives about 25.1.
            return (bufferObd2[5 + (mode == 2 ? 1 : 0)] * 100) / 255.0;
        }

        /// <summary>
        /// PID 0x0B is read for the given mode from 7-byte records, and the first record whose
        /// offset 2 equals ecuTarget is used.
        /// </summary>
        public override byte GetIntakeManifoldPressure(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetIntakeManifoldPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write((byte)0x0B);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (int i = 0; i <= lengthBuffer - 7; i = i + 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The raw byte is returned unscaled. J1979 defines it directly in kPa, so 0x64
                    // means 100.
                    return bufferObd2[i + 5 + (mode == 2 ? 1 : 0)];
                }
            }

            return 0;
        }

        /// <returns>-64..63.5 Grad als signed Wert</returns>
        public override double GetIgnitionTimingAdv1Cyl(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetIgnitionTimingAdv1Cyl", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            // PID 0x0E is requested for the given mode, and the reply is parsed as 7-byte records.
            dataAccessBase.Write((byte)0x0E);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);


            for (int i = 0; i <= lengthBuffer - 7; i = i + 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // The value is (A - 128) / 2.0. A raw 0x00 gives -64, 0x80 gives 0, and 0xFF
                    // gives 63.5.
                    return (bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] - 128) / 2.0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Two full exchanges on service 0x09 build the VIN: PID 0x01 first and then PID 0x02.
        /// ecuTarget is not used, so records from any ECU are merged into one string.
        /// </summary>
        public override VehicleSpecificInformation GetVehicleSpecificInformation(Int32 ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetVehicleSpecificInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();

            // Prüft ob die PID unterstützt wird
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)0x09);
            // PID 0x01 comes first, and its answer decides whether the PID 0x02 request is sent at
            // all.
            dataAccessBase.Write((byte)0x01);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                // Unlike the sensor readers, a wrong sync byte returns null here instead of
                // throwing. A failed 0x06 handshake still throws.
                return null;
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            // This first response has no minimum length check, unlike the other readers.
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            // Prüfen ob das Ergebnis gültig ist VIN wird unterstützt
            if (bufferObd2[5] < 5)
            {
                // Index 5 is the first record's data byte, which J1979 defines for this PID as the
                // number of VIN messages. Below 5 the method returns null before the second
                // request.
                return null;
            }

            // Read VIN number
            ClearBufferArray();
            // The second exchange repeats the full 0x02/0x06 handshake before PID 0x02 is sent.
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)0x09);
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                return null;
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            // The length byte is widened to int, so lengths up to 255 pass into the check below
            // unchanged.
            lengthBuffer = (int)bufferObd2[1];

            // Minimale Antwort bei der VIN  = 55, 1 Byte PID Byte 3 .. 4, 2 Byte Counter, 3 .. 4, Byte 5 - 20 VIN
            // Laut ISO 15031-5 werden 5 Frames benutzt ( 5 * 11 = 55 )
            if (lengthBuffer < 55)
            {
                return null;
            }

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            VehicleSpecificInformation vehicle = new VehicleSpecificInformation();

            // The loop steps by 11 through the payload, and each record adds its non-zero bytes at
            // offsets 6 to 9. Five records give 20 slots. Zero bytes are skipped, so a
            // 17-character VIN padded with three zeros comes out as exactly 17 characters.
            for (int i = 0; i <= lengthBuffer - 1; i += 11)
            {
                if (bufferObd2[i + 6] != 0)
                {
                    // Each byte is cast to Char, so it becomes the UTF-16 code unit of the same
                    // value; 0x57 gives 'W'. C# string concatenation treats a null VIN as empty,
                    // so appending works from the first character.
                    vehicle.VIN += Convert.ToString((Char)bufferObd2[i + 6]);
                }
                if (bufferObd2[i + 7] != 0)
                {
                    vehicle.VIN += Convert.ToString((Char)bufferObd2[i + 7]);
                }
                if (bufferObd2[i + 8] != 0)
                {
                    vehicle.VIN += Convert.ToString((Char)bufferObd2[i + 8]);
                }
                if (bufferObd2[i + 9] != 0)
                {
                    vehicle.VIN += Convert.ToString((Char)bufferObd2[i + 9]);
                }
            }

            // An object is returned even if every byte was zero, and in that case VIN keeps its
            // initial value.
            return vehicle;
        }

        public override double GetFuelRailPressure(Int32 ecuTarget, Int32 mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Slow::GetFuelRailPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write((byte)0x02);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
            {
                throw new MBHandshakeException("Handshaking failed");
            }

            dataAccessBase.Write((byte)mode);
            // PID 0x0A is requested for the given mode, and the reply is parsed as 7-byte records.
            dataAccessBase.Write((byte)0x0A);

            // Read Sync               
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
            {
                throw new MBHandshakeException("False sync");
            }

            // Read Length Low
            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 7)
            {
                throw new MBFrameException("Frame Error: The message length is invalid");
            }
            int lengthBuffer = bufferObd2[1];

            // Read Data
            for (int i = 0; i <= lengthBuffer - 1; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (int i = 0; i <= lengthBuffer - 7; i = i + 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // A * 3 is the pressure in kPa as J1979 defines it, and 0.1450377 converts kPa
                    // to psi. A raw 100 gives 300 kPa, about 43.5 psi.
                    return (bufferObd2[i + 5 + (mode == 2 ? 1 : 0)]) * 3 * 0.1450377;
                }
            }

            // Without a matching ECU the result is 0.00, the same value as a raw byte of zero.
            return 0.00;
        }
    }
}
