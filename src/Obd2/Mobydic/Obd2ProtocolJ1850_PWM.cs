/*
 * Reads live values, trouble codes and vehicle identity from a vehicle through the inherited
 * dataAccessBase connection and turns the raw reply bytes into numbers, strings and collections.
 * Each request runs the same exchange: write 2 and expect 6 back, write a mode or service byte and
 * usually a PID, expect 2 as a sync byte, read a length byte, then read that many bytes into the
 * shared bufferObd2 starting at index 0. The reply is scanned as fixed-size records, with the ECU
 * address at offset 2 of each record and, for most value readers, the data byte at offset 5, or
 * offset 6 when mode is 2. All methods share one buffer and one connection, so calls must not
 * overlap, and each call overwrites whatever the previous call read. Supported-PID bitmaps are the
 * only results kept between calls, in the inherited supportedPidsHashAll.
 */
#region

using System;
using System.Collections;
using System.Collections.ObjectModel;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;

#endregion

namespace TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic
{
    /// <summary>
    /// Each public method performs a complete request and reply on its own and can be called in any
    /// order; only GetSupportedPidFromMode leaves state behind for later callers.
    /// </summary>
    internal class Obd2ProtocolJ1850_PWM : Obd2ProtocolMobydicBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obd2ProtocolJ1850_PWM"/> class.
        /// </summary>
        /// <param name="dataAccess">The data access.</param>
        /// <param name="buffer">The buffer.</param>
        public Obd2ProtocolJ1850_PWM(DataAccessBase dataAccess, Byte[] buffer)
        {            
            // The constructor does no I/O; the first bytes on the connection are sent by whichever
            // request method runs first.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::Obd2ProtocolJ1850_PWM", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            // dataAccessBase and bufferObd2 are inherited fields that every method below uses;
            // assigning the array stores a reference, so the caller and this object work on the
            // same bytes.
            dataAccessBase = dataAccess;
            // The buffer must hold at least as many bytes as a length byte can announce, up to
            // 255, because every read loop writes bytes 0 to length-1 into it before any parsing.
            bufferObd2 = buffer;
        }

        /// <summary>
        /// Gets the supported PIDs from mode.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override void GetSupportedPidFromMode(Int32 ecuTarget, Int32 mode)
        {
            // Asks for the supported-PID bitmap of one mode and merges the four bitmap bytes from
            // every record of ecuTarget into row mode-1 of a fresh 9 by 4 array, which is then
            // stored per mode and per ECU in supportedPidsHashAll.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetSupportedPidFromMode", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            // The range check runs before any byte is sent, so an invalid mode leaves the
            // connection untouched and mode-1 below always indexes rows 0 to 8 of the array.
            if ((mode < 1) || (mode > 9))
                throw new MBGeneralException("mode has no valid PID");

            // The opening byte 2 asks the interface for attention; a reply of 6 means it is ready
            // for the request bytes.
            dataAccessBase.Write(2);
            
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            // PID 0 selects the supported-PID bitmap of the mode just written.
            dataAccessBase.Write(0); // supported Pids

            bufferObd2[0] = dataAccessBase.Read(1000);
            // After the request, the first byte of the answer must be the sync value 2, and the
            // next byte gives the number of bytes still to come.
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("Handshake Error: False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // A length from 6 to 9 passes this check but leaves the record loop below with no
            // iteration, because 0 <= 6 - 10 is false, so the stored bitmap is all zeros.
            if (bufferObd2[1] < 6)
                throw new MBFrameException("Frame Error: The message length is invalid");

            // The length is copied out here because the read loop below overwrites bufferObd2[1],
            // where it arrived.
            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                // Reading restarts at index 0, so the sync and length bytes are overwritten and
                // the record offsets below count from the first byte after the length.
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Only row mode-1 is filled; the other eight rows stay zero, so a reader of this array
            // must index it with the same mode it was stored under.
            var supportedPids = new Byte[9,4];

            // Records are 10 bytes long; for a length of 20 the loop visits i = 0 and 10, and for
            // 25 it still visits only those two, leaving the last five bytes unread.
            for (Int32 i = 0; i <= (intFrameLenght - 10); i = i + 10)
            {
                // Records from other ECUs are skipped, so an ECU that does not answer ends up with
                // an all-zero bitmap rather than an error.
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // The OR merges every record of the same ECU into one bitmap, for example 0x80
                    // from one record and 0x01 from another give 0x81; the four bitmap bytes sit
                    // at offsets 5 to 8, or 6 to 9 for mode 2.
                    supportedPids[mode - 1, 0] = (Byte)(supportedPids[mode - 1, 0] | bufferObd2[(5 + i) + (mode == 2 ? 1 : 0)]);
                    supportedPids[mode - 1, 1] = (Byte)(supportedPids[mode - 1, 1] | bufferObd2[(6 + i) + (mode == 2 ? 1 : 0)]);
                    supportedPids[mode - 1, 2] = (Byte)(supportedPids[mode - 1, 2] | bufferObd2[(7 + i) + (mode == 2 ? 1 : 0)]);
                    supportedPids[mode - 1, 3] = (Byte)(supportedPids[mode - 1, 3] | bufferObd2[(8 + i) + (mode == 2 ? 1 : 0)]);
                }
            }

            Hashtable supportedPidsHashMode;
            // supportedPidsHashAll maps a mode to a Hashtable that maps each ECU address to its 9
            // by 4 array.
            if (supportedPidsHashAll.ContainsKey(mode))
            {
                supportedPidsHashMode = (Hashtable)supportedPidsHashAll[mode];
            }
            else
            {
                supportedPidsHashMode = new Hashtable();
            }

            // Hashtable.Add throws on a key that is already present, so the old entry for this ECU
            // is removed first and the newest reading replaces it.
            if (supportedPidsHashMode.ContainsKey(ecuTarget))
            {
                supportedPidsHashMode.Remove(ecuTarget);
            }
            supportedPidsHashMode.Add(ecuTarget, supportedPids);

            // Writing the table back is needed when it was created above; for an existing table it
            // stores the same reference again.
            supportedPidsHashAll[mode] = supportedPidsHashMode;

            // Only row mode-1 is logged, since the other rows are always zero in this array.
            Program.mbDeb.WriteLog("supportedPIDs 0:" + supportedPids[mode - 1, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + supportedPids[mode - 1, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + supportedPids[mode - 1, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + supportedPids[mode - 1, 3]);
        }

        /// <summary>
        /// Gets the freeze frame  Mode 0x02.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        public override Collection<FreezeFrameReturn> GetFreezeFrameData(Int32 ecuTarget)
        {
            // Sends a fixed request and collects one FreezeFrameReturn for every 8-byte record
            // whose ECU byte equals ecuTarget, each carrying the code formed from bytes 6 and 7 of
            // that record.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetFreezeFrameData", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000); // read byte 0
            if (bufferObd2[0] != 6)
            {
                throw new MBHandshakeException("Handshaking failed");
            }
            // Write request once more for real request
            dataAccessBase.Write(2);

            // Two bytes of 2 follow the handshake, in the same place where the mode and the PID go
            // in other methods, so this request does not depend on any argument.
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000); // read byte 0
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // Lengths of 6 and 7 pass this check but are shorter than one 8-byte record, so the
            // loop below does not run and an empty collection is returned.
            if (bufferObd2[1] < 6)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLength = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLength - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);                
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            var moydicFreezeFrameData = new Collection<FreezeFrameReturn>();
            // Records are 8 bytes long; a length of 16 gives i = 0 and 8.
            for (var i = 0; i <= (intFrameLength - 8); i = i + 8)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // The third argument is the arithmetic sum of the two code bytes, not a
                    // combined 16-bit value; bytes 0x01 and 0x33 give 52, not 0x0133.
                    moydicFreezeFrameData.Add(new FreezeFrameReturn(bufferObd2[2 + i],
                                                EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[6 + i], bufferObd2[7 + i]),
                                                bufferObd2[6 + i] + bufferObd2[7 + i]));
                }
            }

            // The collection may be empty when ecuTarget sent no record; the order of entries
            // follows the order of records in the reply.
            return moydicFreezeFrameData;

        }

        /// <summary>
        /// Gets the speed from Mode 1.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        /// <returns>
        /// speed in km/h
        /// </returns>
        public override Byte GetSpeed(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 13 under the given mode and returns the raw data byte of the first
            // record from ecuTarget, with no scaling applied.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetSpeed", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(13); // speed

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // The minimum of 7 equals one full record of this reply type.
            if (bufferObd2[1] < 7)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Records are 7 bytes long and the first record matching ecuTarget ends the search;
            // later records of the same ECU are ignored.
            for (var i = 0; i <= (intFrameLenght - 7); i = i + 7)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // The data byte sits at offset 5, or offset 6 when mode is 2, because mode 2
                    // replies carry one extra byte before the data.
                    return bufferObd2[5 + i + (mode == 2 ? 1 : 0)];
                }
            }
            // Zero is returned when no record matches, which a caller cannot tell apart from a
            // real reading of 0.
            return (Byte)0;
        }

        /// <summary>
        /// Gets the status of MIL and Emission DTC Counter from Mode 0x01 Pid 0x01.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <returns>struct containing ini bool and MIL Dtc count as short value</returns>
        public override MilStatusDtcCountReturn GetMilStatusDtcCount(Int32 ecuTarget)
        {
            // Always sends mode 1 and PID 1, whatever the caller wants, and splits the first data
            // byte of ecuTarget's record into a MIL flag and a code count.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetMilStatusDtcCount", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();

            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write(1);
            // The second byte 1 is the PID; no mode argument exists here, so mode 2 offsets are
            // never used in this method.
            dataAccessBase.Write(1);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // A length of 6 to 9 passes but holds no full 10-byte record, so the result is MIL off
            // with a count of 0.
            if (bufferObd2[1] < 6)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            // The 10-byte record of ecuTarget is read; with none, the result is MIL off with no
            // codes.
            Byte byteA = 0;
            // The loop does not stop at a match, so when ecuTarget sends several records the last
            // one decides the result.
            for (var i = 0; i <= (intFrameLenght - 10); i = i + 10)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    byteA = bufferObd2[i + 5];
            }
            // The top bit of byteA is the MIL flag and the remaining seven bits are the count:
            // 0x83 (131) gives true and 3, while 0x05 gives false and 5.
            return new MilStatusDtcCountReturn(byteA >= 128, byteA < 128 ? byteA : (Byte)(byteA - 128));

        }

        /// <summary>
        /// Gets the RPM.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Int32 GetRPM(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 12 under the given mode and combines two data bytes of ecuTarget's
            // first record into a 16-bit value divided by 4.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetRPM", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");
            
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(12); // rpm

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // The minimum of 8 covers one record with two data bytes.
            if (bufferObd2[1] < 8)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Records are 8 bytes long here, one byte longer than the single-byte value replies.
            for (var i = 0; i <= (intFrameLenght - 8); i = i + 8)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // The first data byte is the high byte and is multiplied by 256; with mode 2
                    // both bytes shift up by one.
                    Int32 intResultA = bufferObd2[5 + i + (mode == 2 ? 1 : 0)] * 256;
                    Int32 intResultB = bufferObd2[6 + i + (mode == 2 ? 1 : 0)];
                    // Integer division drops the remainder: bytes 0x1A and 0xF8 give 26 * 256 +
                    // 248 = 6904, and 6904 / 4 = 1726; a raw 6905 also gives 1726.
                    return ((intResultA + intResultB) / 4);
                }
            }
            // Zero is returned when ecuTarget sent no record, the same value as a stopped engine.
            return 0;
        }

        /// <summary>
        /// Gets the temp from Mode 0x01.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        /// <returns>
        /// int from mode 01 5 
        /// </returns>
        public override Int32 GetEngineCoolTemp(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 5 under the given mode and returns the first data byte of ecuTarget's
            // record minus 40.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetEngineCoolTemp", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");
            
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(5); // Temp

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // One 7-byte record is the smallest accepted answer.
            if (bufferObd2[1] < 7)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (var i = 0; i <= (intFrameLenght - 7); i = i + 7)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // The offset of 40 maps the byte range 0 to 255 onto -40 to 215; a raw 90
                    // gives 50.
                    return bufferObd2[5 + i + (mode == 2 ? 1 : 0)] - 40;
                }
            }
            // The fallback 0 is also what a raw reading of 40 produces, so a missing ECU and a
            // real 0 look the same to the caller.
            return 0;
        }

        /// <summary>
        /// Gets the name of the protocol.
        /// </summary>
        public override String GetProtocolName()
        {
            // Does no I/O; the name comes from the shared protocol-to-name conversion for the
            // J1850 PWM value.
            return Obd2ProtocolBase.ConvertProtocolToName(Obd2Protocol.J1850Pwm);
        }

        /// <summary>
        /// Gets the fuel status system1.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override String GetFuelStatusSystem1(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 3 under the given mode and maps the status byte of ecuTarget's record
            // to a text, returning an empty string when no record gives a known value.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetFuelStatusSystem1", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");
            
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(3); // fuel

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // The minimum of 8 allows exactly one record; the loop below then checks only i = 0.
            if (bufferObd2[1] < 8)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            // j is 0 for the first record only. After that it becomes -2, which moves the status
            // byte from offset 5 to offset 3 for every later record.
            Int32 j = 0;
            // The stride is 10 but the bound is length - 8, so a length of 18 still visits i = 10,
            // reading the ECU byte at 12 and, with j = -2, the status byte at 13.
            for (var i = 0; i <= (intFrameLenght - 8); i = i + 10)
            {
                // The ECU byte is always read at offset 2 of the record, even though j shifts the
                // status byte for later records.
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // Other values match no case, and the loop then moves on to the next record.
                    switch (bufferObd2[5 + j + i + (mode == 2 ? 1 : 0)])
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
                        case 0x40:
                        case 0x80:
                            return "reserved";
                    }
                }
                // j changes after the first pass whether that record matched or not, so every
                // record from the second on is read at the shifted offset.
                j = -2;

            }
            // An empty string, not null, means that no record of ecuTarget held a recognised
            // single-bit status.
            return String.Empty;
        }

        /// <summary>
        /// Gets the ECU list.
        /// </summary>
        public override Collection<long> GetECUList()
        {
            // Sends mode 1 and PID 0 and returns the ECU byte of every 10-byte record in the
            // reply, in reply order.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetECUList", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write(1);
            // The PID 0 request is used here only for its reply records; the bitmap bytes are not
            // looked at.
            dataAccessBase.Write(0);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("Handshake Error: False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // A length of 6 to 9 passes this check but yields an empty list, because no full
            // 10-byte record fits.
            if (bufferObd2[1] < 6)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            var returnCollection = new Collection<Int64>();
            // Every record is taken without a filter, so an ECU that sends two records is listed
            // twice; a length of 20 gives two entries.
            for (var i = 0; i <= (intFrameLenght - 10); i = i + 10)
            {
                // The address byte is widened to Int64 to fit the collection type; its value stays
                // within 0 to 255.
                returnCollection.Add(bufferObd2[2 + i]);
            }

            return returnCollection;
        }

        /// <summary>
        /// Gets the type of the OBD.
        /// </summary>
        public override Int32 GetOBDType()
        {
            // Sends mode 1 and PID 28 and returns the first data byte of the reply, whichever ECU
            // sent it.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetOBDType", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write(1);
            // The request is fixed, so mode 2 and the mode 2 offset shift never apply to this
            // method.
            dataAccessBase.Write(28);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            if (bufferObd2[1] < 7)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Byte 5 belongs to the first record; no ECU address is compared, and the byte is
            // returned as an Int32 from 0 to 255.
            return bufferObd2[5];

        }

        /// <summary>
        /// Gets the calculated load value.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Double GetCalculatedLoadValue(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 4 under the given mode and scales the first data byte of the reply to a
            // percentage; ecuTarget is not consulted.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetCalculatedLoadValue", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(4);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // A single 7-byte record is enough, and only that first record is ever read.
            if (bufferObd2[1] < 7)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            // The byte times 100 is an integer of at most 25500, and dividing by 255.0 makes the
            // result a double: 128 gives 50.196..., 255 gives 100.0.
            return bufferObd2[5 + (mode == 2 ? 1 : 0)] * 100 / 255.0;
        }
        
        /// <summary>
        /// Gets the short fuel trim value bank 1.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Double GetShortFuelTrimBank1(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 6 under the given mode and converts ecuTarget's data byte into a signed
            // percentage around the centre value 128.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetShortFuelTrimBank1", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(6);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);  // read number of incoming byte array
            if (bufferObd2[1] < 7)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (var i = 0; i <= (intFrameLenght - 7); i = i + 7)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // Subtracting 128 centres the value at zero: 128 gives 0.0, 144 gives 16 *
                    // 100.0 / 128 = 12.5, 0 gives -100.0 and 255 gives 99.21875.
                    return (bufferObd2[5 + i + (mode == 2 ? 1 : 0)] - 128) * 100.0 / 128;
                }
            }

            // 0.0 is returned when no record matches, which is also the result for a centred raw
            // 128.
            return 0.0;
        }

        /// <summary>
        /// Gets the long fuel trim value bank 1.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Double GetLongFuelTrimBank1(Int32 ecuTarget, Int32 mode)
        {
            // Same exchange and scaling as bank 1 short trim, but with PID 7.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetLongFuelTrimBank1", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(7);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            if (bufferObd2[1] < 7)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (var i = 0; i <= (intFrameLenght - 7); i = i + 7)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // The formula is the same as for the short trim: a raw 112 gives -16 * 100.0 /
                    // 128 = -12.5.
                    return (bufferObd2[5 + i + (mode == 2 ? 1 : 0)] - 128) * 100.0 / 128;
                }
            }

            return 0.0;
        }

        /// <summary>
        /// Gets the short fuel trim value bank 2.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Double GetShortFuelTrimBank2(Int32 ecuTarget, Int32 mode)
        {
            // Uses PID 8 and, unlike the bank 1 trims, expects 8-byte records and a minimum length
            // of 8.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetShortFuelTrimBank2", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(8);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            if (bufferObd2[1] < 8)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            // The 8-byte stride is applied to the records, while only one data byte is read from
            // each matching record.
            for (var i = 0; i <= (intFrameLenght - 8); i = i + 8)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // A raw 64 gives -64 * 100.0 / 128 = -50.0.
                    return (bufferObd2[5 + i + (mode == 2 ? 1 : 0)] - 128) * 100.0 / 128;
                }
            }
            
            return 0.0;
        }

        /// <summary>
        /// Gets the long fuel trim value bank 2.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Double GetLongFuelTrimBank2(Int32 ecuTarget, Int32 mode)
        {
            // Uses PID 9 with the same 8-byte records and minimum length as the bank 2 short trim.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetLongFuelTrimBank2", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(9);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");
            
            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // A length of 7 is enough for the bank 1 trims but is rejected here.
            if (bufferObd2[1] < 8)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (var i = 0; i <= (intFrameLenght - 8); i = i + 8)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // A raw 192 gives 64 * 100.0 / 128 = 50.0.
                    return (bufferObd2[5 + i + (mode == 2 ? 1 : 0)] - 128) * 100.0 / 128;
                }
            }

            return 0.0;
        }        

        /// <summary>
        /// So löscht man die Errorcodes von mode 1 und 2 und reset die MIL
        /// </summary>
        public override void ClearAllEmissionRelatedInfo()
        {
            // After the handshake it sends the single byte 4 with no PID, then discards whatever
            // the interface sends until a read fails.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::ClearAllEmissionRelatedInfo", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write(4);

            // The reply is neither parsed nor checked, so after a good handshake this method
            // reports nothing about whether codes were cleared.
            var timeOut = false;

            while (timeOut == false)
            {
                try
                {
                    // Each read waits with 500 as its argument; any byte that arrives is thrown
                    // away and the loop tries again.
                    dataAccessBase.ReadWithException(500);
                }
                catch
                {
                    // Any exception from the read ends the loop, not only a timeout, and that
                    // exception is not passed on.
                    timeOut = true;
                }
            }

            // A further 500 ms pause follows before the method returns, so the call takes at least
            // that long even when nothing was received.
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Gets the emission related info.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(Int32 ecuTarget)
        {
            // Sends service byte 3 with no PID and returns every non-empty code slot found in the
            // 11-byte records of ecuTarget.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetEmissionRelatedInfo", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write(3);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // A length of 0 means no codes were reported and returns an empty collection before
            // the minimum check, so an empty answer is not an error.
            if (bufferObd2[1] == 0)
                return new Collection<EmissionRelatedInfoReturn>();
            // Any length from 1 to 10 is shorter than one 11-byte record and is rejected.
            if (bufferObd2[1] < 11)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            var moydicEmissionRelated = new Collection<EmissionRelatedInfoReturn>();
            // A length of 22 gives two records, at i = 0 and 11, so up to six codes.
            for (var i = 0; i <= (intFrameLenght - 11); i = i + 11)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // Each record holds three code slots at offsets 4 and 5, 6 and 7, and 8 and 9;
                    // a slot whose two bytes are both zero is empty and is skipped, while 0x01
                    // 0x00 is kept.
                    if (bufferObd2[4 + i] + bufferObd2[5 + i] > 0)
                        moydicEmissionRelated.Add(new EmissionRelatedInfoReturn(bufferObd2[2 + i],
                                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[4 + i], bufferObd2[5 + i])));
                    if (bufferObd2[6 + i] + bufferObd2[7 + i] > 0)
                       moydicEmissionRelated.Add(new EmissionRelatedInfoReturn(bufferObd2[2 + i],
                                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[6 + i], bufferObd2[7 + i])));
                    if (bufferObd2[8 + i] + bufferObd2[9 + i] > 0)
                        moydicEmissionRelated.Add(new EmissionRelatedInfoReturn(bufferObd2[2 + i],
                                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[8 + i], bufferObd2[9 + i])));

                }
            }
            // Codes appear in slot order within each record and in record order across the reply.
            return moydicEmissionRelated;
        }

        /// <summary>
        /// Gets the pending emission related info.
        /// </summary>
        /// <param name="ecuTarget">The temp ecu target.</param>
        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(Int32 ecuTarget)
        {
            // Same as GetEmissionRelatedInfo, but with service byte 7, so it returns the pending
            // codes of ecuTarget.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetPendingEmissionRelatedInfo", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write(7);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // An empty answer, length 0, returns an empty collection instead of raising a frame
            // error.
            if (bufferObd2[1] == 0)
                return new Collection<EmissionRelatedInfoReturn>();
            if (bufferObd2[1] < 11)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            var moydicEmissionPendingRelated = new Collection<EmissionRelatedInfoReturn>();
            // Three two-byte slots per 11-byte record; only slots with a non-zero byte are added.
            for (var i = 0; i <= (intFrameLenght - 11); i = i + 11)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    if (bufferObd2[4 + i] + bufferObd2[5 + i] > 0)
                        moydicEmissionPendingRelated.Add(new EmissionRelatedInfoReturn(bufferObd2[2 + i],
                                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[4 + i], bufferObd2[5 + i])));
                    if (bufferObd2[6 + i] + bufferObd2[7 + i] > 0)
                        moydicEmissionPendingRelated.Add(new EmissionRelatedInfoReturn(bufferObd2[2 + i],
                                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[6 + i], bufferObd2[7 + i])));
                    if (bufferObd2[8 + i] + bufferObd2[9 + i] > 0)
                        moydicEmissionPendingRelated.Add(new EmissionRelatedInfoReturn(bufferObd2[2 + i],
                                                    EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[8 + i], bufferObd2[9 + i])));

                }
            }
            // The collection is empty when ecuTarget sent no record or only empty slots.
            return moydicEmissionPendingRelated;
        }

        /// <summary>
        /// Gets the intake air temperature.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Int32 GetIntakeAirTemperature(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 15 under the given mode and returns ecuTarget's data byte minus 40.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetIntakeAirTemperature", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(15);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            if (bufferObd2[1] < 7)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (var i = 0; i <= (intFrameLenght - 7); i = i + 7)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // A raw 60 gives 20, and the range is -40 to 215.
                    return bufferObd2[5 + i + (mode == 2 ? 1 : 0)] - 40;
                }
            }
            // The 0 fallback equals the result for a raw 40.
            return 0;
        }

        /// <summary>
        /// Gets the type of the air flow rate.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Double GetAirFlowRate(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 16 under the given mode and combines two data bytes of ecuTarget's
            // record into a 16-bit value scaled by 0.01.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetAirFlowRate", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(16);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // The minimum of 8 covers one record with two data bytes.
            if (bufferObd2[1] < 8)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (var i = 0; i <= (intFrameLenght - 8); i = i + 8)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    Int32 intResultA = bufferObd2[5 + i + (mode == 2 ? 1 : 0)] * 256;
                    Int32 intResultB = bufferObd2[6 + i + (mode == 2 ? 1 : 0)];
                    // Bytes 0x01 and 0xF4 give 256 + 244 = 500 and 500 * 0.01 = 5.0; the largest
                    // value, 65535, gives 655.35.
                    return ((intResultA + intResultB) * 0.01);
                }
            }
            // 0.0 is returned when no record of ecuTarget is present.
            return 0.0;
        }

        /// <summary>
        /// Gets the type of the absolut throttle position.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Double GetAbsolutThrottlePosition(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 17 under the given mode and scales the first data byte of the reply to
            // a percentage; ecuTarget is not consulted.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetAbsolutThrottlePosition", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(17);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            if (bufferObd2[1] < 7)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            // The cast makes the division floating point: 51 gives 5100 / 255.0 = 20.0.
            return bufferObd2[5 + (mode == 2 ? 1 : 0)] * 100 / (double)255;
        }

        /// <summary>
        /// Gets the intake manifold pressure.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Byte GetIntakeManifoldPressure(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 11 under the given mode and returns ecuTarget's data byte unscaled.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetIntakeManifoldPressure", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(11);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            if (bufferObd2[1] < 7)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (var i = 0; i <= (intFrameLenght - 7); i = i + 7)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // The byte is returned as it arrived, 0 to 255, with the mode 2 shift applied
                    // to its offset.
                    return bufferObd2[5 + i + (mode == 2 ? 1 : 0)];
                }
            }
            // A missing record and a raw reading of 0 both return 0.
            return (Byte)0;
        }        

        /// <summary>
        /// Gets the ignition timing adv1 cyl.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Double GetIgnitionTimingAdv1Cyl(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 14 under the given mode and turns ecuTarget's data byte into a signed
            // value in half steps around 128.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetIgnitionTimingAdv1Cyl", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(14);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            if (bufferObd2[1] < 7)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (var i = 0; i <= (intFrameLenght - 7); i = i + 7)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // 144 gives (144 - 128) / 2.0 = 8.0, 128 gives 0.0, 0 gives -64.0 and 255
                    // gives 63.5.
                    return (bufferObd2[5 + i + (mode == 2 ? 1 : 0)] - 128) / 2.0;
                }
            }
            // 0.0 is returned when nothing matches, the same value as a raw 128.
            return 0.0;
        }

        /// <summary>
        /// Gets the vehicle specific information mode 9 PID 1 and 2
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <returns>
        /// Vehicle Specific Information struct
        /// </returns>
        public override VehicleSpecificInformation GetVehicleSpecificInformation(Int32 ecuTarget)
        {
            // Runs two exchanges: mode 9 PID 1 first, to check how many message bytes are
            // announced, and only then mode 9 PID 2, whose records are joined into the VIN string.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetVehicleSpecificInformation", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write(9);
            // This first request is fixed to mode 9 and PID 1; its answer decides whether the
            // second request is sent.
            dataAccessBase.Write(1);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
            {
                // Unlike most methods, a wrong sync byte returns null here instead of throwing,
                // although a failed handshake still throws.
                return null; // no timeout error
            }

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // The first answer has no minimum length check, so byte 5 below may hold a value from
            // this reply or whatever the buffer held before.
            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            // A byte 5 below 5 ends the method with null, and the second request is never sent.
            if (bufferObd2[5] < 5)
                return null;

            // The buffer is cleared again so that bytes from the PID 1 answer are not mixed with
            // the PID 2 answer.
            ClearBufferArray();

            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write(9);
            // Mode 9 PID 2 returns the VIN records that the loop below joins together.
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
            {
                return null; // no timeout error
            }

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            intFrameLenght = bufferObd2[1];
            // A second answer shorter than 55 bytes returns null instead of a partial VIN.
            if (intFrameLenght < 55)
                return null;

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);                
            }

            var vehicleSpecificInformationReturn = new VehicleSpecificInformation();
            
            // Records are 11 bytes long and the loop runs while i <= length - 1, so a length of 55
            // visits i = 0, 11, 22, 33 and 44, five records in all.
            for (var i = 0; i <= (intFrameLenght - 1); i = i + 11)
            {
                // Bytes 6 to 9 of each record are added as characters in order, and zero bytes are
                // skipped, so five records give at most 20 characters; ecuTarget is not compared.
                if (bufferObd2[6 + i] != 0)
                    vehicleSpecificInformationReturn.VIN += Convert.ToString((char)bufferObd2[6 + i]);

                if (bufferObd2[7 + i] != 0)
                    vehicleSpecificInformationReturn.VIN += Convert.ToString((char)bufferObd2[7 + i]);

                if (bufferObd2[8 + i] != 0)
                    vehicleSpecificInformationReturn.VIN += Convert.ToString((char)bufferObd2[8 + i]);

                if (bufferObd2[9 + i] != 0)
                    vehicleSpecificInformationReturn.VIN += Convert.ToString((char)bufferObd2[9 + i]);
            }

            // The object comes back with only its VIN set by this method.
            return vehicleSpecificInformationReturn;
        }

        /// <summary>
        /// Gets the fuel rail pressure.
        /// </summary>
        /// <param name="ecuTarget">The ecu target.</param>
        /// <param name="mode">The mode.</param>
        public override Double GetFuelRailPressure(Int32 ecuTarget, Int32 mode)
        {
            // Requests PID 10 under the given mode and converts ecuTarget's data byte by
            // multiplying it by 3 and then by 0.1450377.
            Program.mbDeb.WriteLog("@_Obd2ProtocolJ1850_PWM::GetFuelRailPressure", TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);
            ClearBufferArray();
            dataAccessBase.Write(2);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 6)
                throw new MBHandshakeException("Handshaking failed");

            // Write request once more for real request
            dataAccessBase.Write((Byte)mode);
            dataAccessBase.Write(10);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 2)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000); // read number of incoming byte array
            // One 7-byte record is the smallest accepted answer.
            if (bufferObd2[1] < 7)
                throw new MBFrameException("Frame Error: The message length is invalid");

            Int32 intFrameLenght = bufferObd2[1];

            // Read the rest of the UART buffer
            for (var i = 0; i <= (intFrameLenght - 1); i++)
            {
                bufferObd2[i] = dataAccessBase.Read(1000);
            }

            Program.mbDeb.WriteLog("TmpBuffer: " + TraceLogger.MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), TraceLogger.MBTraceLogger.MBTraceTypes.Obd2Communication);

            for (var i = 0; i <= (intFrameLenght - 7); i = i + 7)
            {
                if (ecuTarget == bufferObd2[2 + i])
                {
                    // The integer product byte * 3 is formed first and then multiplied as a
                    // double: a raw 100 gives 300 * 0.1450377 = 43.51131.
                    return bufferObd2[5 + i + (mode == 2 ? 1 : 0)] * 3 * 0.1450377;
                }
            }
            // 0.0 is returned when no record of ecuTarget is present, the same as a raw reading of
            // 0.
            return 0.0;


        }
    }
}
