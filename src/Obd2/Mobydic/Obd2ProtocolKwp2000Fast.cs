using System;
using System.Collections;
using System.Collections.ObjectModel;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic
{
    /// <summary>
    /// Implements the OBD2 functions for the KWP2000 fast init protocol and incorporates the error Handling
    /// </summary>
    public class Obd2ProtocolKwp2000Fast : Obd2ProtocolMobydicBase
    {
        /// <summary>
        /// Constructor initializing Data access and shared Buffer
        /// </summary>
        /// <param name="dataAccess">Instance of <see cref="DataAccessBase"/></param>
        /// <param name="buffer">Reference to the byte array, which is used to store the sent and received data</param>
        public Obd2ProtocolKwp2000Fast(DataAccessBase dataAccess, byte[] buffer)
        {
            // The buffer is shared with the caller and is not copied. Every method overwrites it
            // from index 0, so its contents are valid only until the next request.
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::Obd2ProtocolKwp2000Fast", MBTraceLogger.MBTraceTypes.Obd2Communication); 

            dataAccessBase = dataAccess;
            bufferObd2 = buffer;
        }

        /// <summary>
        /// Retrieves the supported PIDs from the OBD2 ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode</param>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override void GetSupportedPidFromMode(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Each request clears the shared buffer first, so bytes left over from a longer
            // earlier reply cannot be read as part of this one.
            ClearBufferArray();

            // Modes outside 1..9 are refused before anything is sent, because mode - 1 indexes the
            // first dimension of the 9x4 result array below.
            if (mode < 1 || mode > 9)
                throw new MBGeneralException("mode has no valid PID");

            // Every request opens the same way: send 0x02 and expect 0x06 within 1000 ms. Any
            // other reply aborts the request before the mode and PID are sent.
            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            // The request is sent as two bytes, the mode and then the PID. PID 0x00 asks for the
            // first supported-PID bitmask.
            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(Convert.ToByte(0x00));

            // The reply must start with 0x02. The next byte is the block length, and it is checked
            // before the block itself is read.
            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("Handshake Error: False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            // A block shorter than 6 bytes is rejected. The loop below needs at least one 10-byte
            // data set to find anything.
            if (bufferObd2[1] < 0x06)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            // The block is read into the buffer from index 0, so the sync byte and the length byte
            // are overwritten. From here on, bufferSize is the only copy of the length.
            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // The array has one row per mode (1..9) and four bitmask bytes per row. Only the row
            // for this mode is filled, so the other rows stay zero.
            var supportedPIDs = new Byte[9, 4];

            // every data set has 10 bytes
            for (int i = 0; i <= (bufferSize - 10); i += 10)
            {
                //create a 4 Byte Bitmask
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // In mode 2 every field sits one byte later than in mode 1, hence the +1. Bits
                    // are ORed in, so if one ECU answers in several sets, all its supported PIDs
                    // are kept. For example, 0x80 in one set and 0x01 in another give 0x81.
                    supportedPIDs[mode - 1, 0] |= bufferObd2[i + 5 + (mode == 2 ? 1 : 0)];
                    supportedPIDs[mode - 1, 1] |= bufferObd2[i + 6 + (mode == 2 ? 1 : 0)];
                    supportedPIDs[mode - 1, 2] |= bufferObd2[i + 7 + (mode == 2 ? 1 : 0)];
                    supportedPIDs[mode - 1, 3] |= bufferObd2[i + 8 + (mode == 2 ? 1 : 0)];
                }
            }

            // Supported PIDs for different ECUs
            Hashtable mypids;

            // Results are kept per mode and then per ECU. An existing table for the mode is
            // reused, so other ECUs' entries survive this call.
            if (supportedPidsHashAll.ContainsKey(mode))
                mypids = (Hashtable)supportedPidsHashAll[mode];
            else
                mypids = new Hashtable();

            // Any earlier entry for this ECU is removed first, because Hashtable.Add throws on a
            // duplicate key. The newest reading replaces the old one.
            if (mypids.ContainsKey(ecuTarget))
                mypids.Remove(ecuTarget);

            mypids.Add(ecuTarget, supportedPIDs);

            // save mypids in the hashtable
            supportedPidsHashAll[mode] = mypids;

            // Only the row for the requested mode is logged, since that is the only row this call
            // wrote.
            Program.mbDeb.WriteLog("supportedPIDs 0:" + supportedPIDs[mode - 1, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + supportedPIDs[mode - 1, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + supportedPIDs[mode - 1, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + supportedPIDs[mode - 1, 3]);
        }


        /// <summary>
        /// Retrieves the supported mode from the OBD2 ECU
        /// </summary>
        /// <param name="mode">the pid number</param>
        /// <exception cref="NotImplementedException">Block is not supported by the observer class - not yet implemented</exception>
        public override void GetSupportedPidFromModeExt(int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetSupportedPidFromModeExt", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // This protocol does not provide the extended supported-PID query. Callers get
            // NotImplementedException, not an empty result.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Retrieves the freeze frame data from the ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <returns>Collection of <see cref="FreezeFrameReturn"/></returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetFreezeFrameData", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            // The request is mode 0x02 with PID 0x02, which reads the trouble code stored with the
            // freeze frame.
            dataAccessBase.Write(0x02);
            dataAccessBase.Write(0x02);

            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            // Blocks shorter than 6 bytes are rejected. A block under 8 bytes passes this check
            // but yields no data set in the loop below.
            if (bufferObd2[1] < 0x06)
                throw new MBFrameException("Frame Error: The message length is invalid");

            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            var returnData = new Collection<FreezeFrameReturn>();

            // Data sets are 8 bytes long here. The loop stops once fewer than 8 bytes remain, so
            // trailing bytes are ignored. For example, a 20-byte block gives sets at 0 and 8 only.
            for (int i = 0; i <= (bufferSize - 8); i += 8)
            {
                // Only sets whose sender byte (offset 2) matches ecuTarget are kept. If no ECU
                // matches, an empty collection is returned.
                if (ecuTarget == bufferObd2[i + 2])
                    returnData.Add(new FreezeFrameReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7]), bufferObd2[i + 6] + bufferObd2[i + 7]));
            }

            return returnData;
        }

        /// <summary>
        /// Retrieves uninterpreted speed from the OBD2 ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>byte containing the speed</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override byte GetSpeed(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x0D);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            // Speed replies need at least 7 bytes: 5 header and sender bytes, the value, and one
            // trailing byte.
            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 7 bytes
            for (int i = 0; i <= (bufferSize - 7); i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return bufferObd2[i + 5 + (mode == 2 ? 1 : 0)];
            }
            return 0;
        }

        /// <summary>
        /// Retrieves the status of the Malfunction Indicator Light and the Diagnostic Trouble Code Count
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <returns>Instance of <see cref="MilStatusDtcCountReturn"/>containing the requested information</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetMilStatusDtcCount", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            // Mode 0x01 with PID 0x01 asks for MIL status and DTC count in a single byte.
            dataAccessBase.Write(0x01);
            dataAccessBase.Write(0x01);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x06)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // The 10-byte data set of ecuTarget is read; with none, the result is MIL off with no
            // codes.
            byte byteA = 0;
            for (int i = 0; i <= (bufferSize - 10); i += 10)
                if (ecuTarget == bufferObd2[i + 2])
                    byteA = bufferObd2[i + 5];
            // The top bit is the MIL flag and the lower seven bits are the count. For example,
            // 0x83 means the lamp is on with 3 codes; 0x05 means the lamp is off with 5 codes.
            return new MilStatusDtcCountReturn(byteA >= 0x80, (byte)(byteA < 0x80 ? byteA : byteA - 0x80));
        }

        /// <summary>
        /// Retrieves the engine RPM from the OBD2 ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>uninterpreted RPM data</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override int GetRPM(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x0C);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            // RPM needs two data bytes, so a block must be at least 8 bytes long.
            if (bufferObd2[1] < 0x08)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 8 bytes
            for (int i = 0; i <= (bufferSize - 8); i += 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return ((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] * 256) + bufferObd2[i + 6 + (mode == 2 ? 1 : 0)]) / 4;
            }
            return 0;
        }

        /// <summary>
        /// Retrieves the engine cool temperature from the OBD2 ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>integer containing the temperature</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override int GetEngineCoolTemp(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetEngineCoolTemp", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x05);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            // Temperature uses one data byte, so blocks must be at least 7 bytes long.
            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 7 bytes
            for (int i = 0; i <= (bufferSize - 7); i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return (bufferObd2[i + 5 + (mode == 2 ? 1 : 0)]) - 40;
            }
            return 0;
        }

        /// <summary>
        /// Converts an enum value to a string
        /// </summary>
        /// <returns>A string representation of the Protocol</returns>
        public override string GetProtocolName()
        {
            // The name comes from the base-class mapping of the enum value and does not talk to
            // the ECU.
            return ConvertProtocolToName(Obd2Protocol.Kwp2000FastInit);
        }

        /// <summary>
        /// Retrieves an uninterpreted value from the status of fuel system 1
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>string containing the system status</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override string GetFuelStatusSystem1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetFuelStatusSystem1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x03);

            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            // Fuel status replies must be at least 8 bytes long, because this PID returns two
            // status bytes.
            if (bufferObd2[1] < 0x08)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // The first data set reads its status at offset 5 (6 in mode 2). Every later set reads
            // it at offset 3 relative to the set start, because additionalOffset becomes -2 after
            // the first pass.
            int additionalOffset = 0;
            // Sets are taken 10 bytes apart, while the loop bound steps from a length of 8. The
            // bound uses bufferSize.
            for (int i = 0; i <= (bufferSize - 8); i += 10)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    switch (bufferObd2[i + 5 + additionalOffset + (mode == 2 ? 1 : 0)])
                    {
                        case 0x01: return "open loop";
                        case 0x02: return "closed loop";
                        case 0x04: return "open loop drive ";
                        case 0x08: return "open loop fault";
                        case 0x10: return "close loop fault";
                        case 0x20:
                        case 0x40:
                        case 0x80: return "reserved";
                        default: break;
                    }
                // This runs after every set, including sets from other ECUs, so only the very
                // first set uses the +5 offset.
                additionalOffset = -2;
            }
            return string.Empty;
        }

        /// <summary>
        /// Retrieves a list of all available ECUs
        /// </summary>
        /// <returns>collection containing the ECUs</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override Collection<long> GetECUList()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            // Command for getting supported PIDs 00
            dataAccessBase.Write(0x01);
            // PID 0x00 in mode 0x01 is used here only because every ECU answers it. Its bitmask
            // bytes are ignored and only the sender bytes are collected.
            dataAccessBase.Write(0x00);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("Handshake Error: False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x06)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            var ecuList = new Collection<long>();

            // The list gets one entry per 10-byte set, in reply order. It is not deduplicated, so
            // an ECU sending two sets appears twice.
            for (int i = 0; i <= (bufferSize - 10); i += 10)
            {
                ecuList.Add(bufferObd2[i + 2]);
            }
            return ecuList;
        }

        /// <summary>
        /// Retrieves the OBD2 protocol type
        /// </summary>
        /// <returns>byte containing the type</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override int GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write(0x01);
            // Mode 0x01 with PID 0x1C asks for the OBD standard byte. Only the first set is read,
            // whichever ECU sent it.
            dataAccessBase.Write(0x1C);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            return bufferObd2[5];
        }

        /// <summary>
        /// Retrieves the current calculated engine load value
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>double containing the engine load</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override double GetCalculatedLoadValue(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetCalculatedLoadValue", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x04);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Only the first set is read, so ecuTarget is not checked.
            return (bufferObd2[5 + (mode == 2 ? 1 : 0)] * 100) / 255.0;
        }

        /// <summary>
        /// Retrieves the current short term fuel trim bank one valu
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>double containing the value</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetShortFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x06);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 7 bytes
            for (int i = 0; i <= (bufferSize - 7); i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return ((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] - 128) * 100) / 128.0;
            }
            return 0;
        }

        /// <summary>
        /// Retrieves the current long term fuel trim bank one value
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>double containing the value</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetLongFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x07);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 7 bytes
            for (int i = 0; i <= (bufferSize - 7); i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return ((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] - 128) * 100) / 128.0;
            }
            return 0;
        }

        /// <summary>
        /// Retrieves the current short term fuel trim bank two value
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>double containing the value</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetShortFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x08);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            // Bank 2 trim replies are checked against a minimum of 8 bytes with 8-byte sets, while
            // bank 1 uses 7. The byte layout inside each set is otherwise the same.
            if (bufferObd2[1] < 0x08)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 8 bytes
            for (int i = 0; i <= (bufferSize - 8); i += 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return ((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] - 128) * 100) / 128.0;
            }
            return 0;
        }

        /// <summary>
        /// Retrieves the current long term fuel trim bank two value
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>double containing the value</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetLongFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x09);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x08)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 8 bytes
            for (int i = 0; i <= (bufferSize - 8); i += 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return ((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] - 128) * 100) / 128.0;
            }
            return 0;
        }

        /// <summary>
        /// Erases the error storage in the ECU
        /// </summary>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override void ClearAllEmissionRelatedInfo()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::ClearAllEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            // Command to force the int
            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            // Command for deleting the storage of ECU
            dataAccessBase.Write(0x04);

            bool blockRead = false;
            // Incoming bytes are drained until ReadWithException times out after 500 ms with
            // nothing more to read. This empties the adapter's reply before the next request. Any
            // exception ends the loop, not only a timeout.
            while (!blockRead)
            {
                try
                {
                    dataAccessBase.ReadWithException(500);
                }
                catch
                {
                    blockRead = true;
                }
            }
            // Delay before can try again
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Retrieves the emission related info from the ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <returns>Collection of <see cref="EmissionRelatedInfoReturn"/></returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            // Mode 0x03 is sent without a PID byte.
            dataAccessBase.Write(0x03);


            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);

            // A length byte of 0 means no codes are stored. An empty collection is returned, and
            // the block is not read.
            if (bufferObd2[1] == 0)
                return new Collection<EmissionRelatedInfoReturn>();

            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");

            var returnData = new Collection<EmissionRelatedInfoReturn>();

            // A 7-byte block holds one set with one code, at offsets 4 and 5. Exactly 7 bytes are
            // read, matching the length.
            if (bufferObd2[1] == 0x07)
            {
                for (int i = 0; i <= 6; i++)
                    bufferObd2[i] = dataAccessBase.Read(1000);

                Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
                
                // A code pair that sums to 0 is treated as an empty slot and skipped.
                if (ecuTarget == bufferObd2[2] && (bufferObd2[4] + bufferObd2[5]) > 0)
                    returnData.Add(new EmissionRelatedInfoReturn(bufferObd2[2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[4], bufferObd2[5])));
            }
            else
            {
                int bufferSize = bufferObd2[1];

                for (int i = 0; i < bufferSize; i++)
                    bufferObd2[i] = dataAccessBase.Read(1000);

                Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

                // every data set has 11 bytes
                for (int i = 0; i <= (bufferSize - 11); i += 11)
                {
                    if (ecuTarget == bufferObd2[i + 2])
                    {
                        // Each of the three pairs is checked on its own, so a set with one or two
                        // codes adds only those. Zero pairs pad the unused slots.
                        if ((bufferObd2[i + 4] + bufferObd2[i + 5]) > 0)
                            returnData.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])));
                        if ((bufferObd2[i + 6] + bufferObd2[i + 7]) > 0)
                            returnData.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])));
                        if ((bufferObd2[i + 8] + bufferObd2[i + 9]) > 0)
                            returnData.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])));
                    }
                }
            }

            return returnData;
        }

        /// <summary>
        /// Retrieves the pending emission related info from the ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <returns>Collection of <see cref="EmissionRelatedInfoReturn"/></returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetPendingEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            // Command for getting DTCs
            dataAccessBase.Write(0x07);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);

            // A length of 0 means there are no pending codes, and an empty collection is returned
            // without reading further.
            if (bufferObd2[1] == 0)
                return new Collection<EmissionRelatedInfoReturn>();

            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");

            var returnData = new Collection<EmissionRelatedInfoReturn>();

            // A single-set reply of exactly 7 bytes carries one code pair at offsets 4 and 5.
            if (bufferObd2[1] == 0x07)
            {
                for (int i = 0; i <= 6; i++)
                    bufferObd2[i] = dataAccessBase.Read(1000);

                Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
                
                if (ecuTarget == bufferObd2[2] && (bufferObd2[4] + bufferObd2[5]) > 0)
                    returnData.Add(new EmissionRelatedInfoReturn(bufferObd2[2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[4], bufferObd2[5])));
            }
            else
            {
                int bufferSize = bufferObd2[1];

                for (int i = 0; i < bufferSize; i++)
                    bufferObd2[i] = dataAccessBase.Read(1000);

                Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

                // every data set has 11 bytes
                for (int i = 0; i <= (bufferSize - 11); i += 11)
                {
                    if (ecuTarget == bufferObd2[i + 2])
                    {
                        if ((bufferObd2[i + 4] + bufferObd2[i + 5]) > 0)
                            returnData.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])));
                        if ((bufferObd2[i + 6] + bufferObd2[i + 7]) > 0)
                            returnData.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])));
                        if ((bufferObd2[i + 8] + bufferObd2[i + 9]) > 0)
                            returnData.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])));
                    }
                }
            }

            return returnData;
        }

        /// <summary>
        /// Retrieves the air flow rate from the OBD2 ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>double containing the rate</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override double GetAirFlowRate(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetAirFlowRate", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x10);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            // Air flow needs two data bytes, so replies must be at least 8 bytes long.
            if (bufferObd2[1] < 0x08)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 8 bytes
            for (int i = 0; i <= (bufferSize - 8); i += 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return ((bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] * 256) + bufferObd2[i + 6 + (mode == 2 ? 1 : 0)]) * 0.01;
            }
            return 0;
        }

        /// <summary>
        /// Returns the interpreted value of the air intake temperature from the ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>integer containing the temperature</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override int GetIntakeAirTemperature(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetIntakeAirTemperature", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x0F);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 7 bytes
            for (int i = 0; i <= (bufferSize - 7); i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return (bufferObd2[i + 5 + (mode == 2 ? 1 : 0)]) - 40;
            }
            return 0;
        }

        /// <summary>
        /// Retrieves the interpreted value of the absolut throttle position from the ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>double containing the absolut throttle position</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetAbsolutThrottlePosition", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x11);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Floating-point division keeps the fraction. For example, 128 gives about 50.2. Only
            // the first set is read, so ecuTarget is not checked.
            return bufferObd2[5 + (mode == 2 ? 1 : 0)] * 100.0 / 255.0;
        }

        /// <summary>
        /// Retrieves uninterpreted intake manifold pressure from the OBD2 ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>byte containing MAP</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetIntakeManifoldPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x0B);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 7 bytes
            for (int i = 0; i <= (bufferSize - 7); i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return bufferObd2[i + 5 + (mode == 2 ? 1 : 0)];
            }
            return 0;
        }

        /// <summary>
        /// Retrieves the interpreted value of the ignition timing advance of the 1. cylinder
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>double containing the timing advance </returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetIgnitionTimingAdv1Cyl", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x0E);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 7 bytes
            for (int i = 0; i <= (bufferSize - 7); i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return (bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] - 128) / 2.0;
            }
            return 0;
        }

        /// <summary>
        /// Retrieves the vehicle identification number from the ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <returns>Instacne of type <see cref="VehicleSpecificInformation"/></returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetVehicleSpecificInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            // The VIN is read in two requests. Mode 0x09 with PID 0x01 first returns how many
            // messages the VIN needs, and PID 0x02 then returns the characters.
            dataAccessBase.Write(0x09);
            dataAccessBase.Write(0x01);

            bufferObd2[0] = dataAccessBase.Read(1000);
            // A bad sync byte here returns null instead of throwing, so callers must handle null
            // as "no VIN".
            if (bufferObd2[0] != 0x02)
                return null;

            bufferObd2[1] = dataAccessBase.Read(1000);
            // This length is not range-checked, so whatever the ECU reports is read in full.
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            // A message count below 5 returns null before the second request is sent.
            if (bufferObd2[5] < 0x05)
                return null;

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write(0x09);
            dataAccessBase.Write(0x02);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                return null;

            bufferObd2[1] = dataAccessBase.Read(1000);
            bufferSize = bufferObd2[1];

            // The character reply must be at least 55 bytes long, which is five 11-byte sets. A
            // shorter reply returns null.
            if (bufferSize < 55)
                return null;

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            var returnVal = new VehicleSpecificInformation();

            // Each 11-byte set carries four characters at offsets 6 to 9. Zero bytes are skipped,
            // so padding does not appear in the VIN. Five sets give up to 20 characters.
            for (int i = 0; i <= (bufferSize - 1); i += 11)
            {
                // VIN starts as whatever VehicleSpecificInformation initializes it to, and each
                // character is appended with string concatenation.
                if (bufferObd2[i + 6] != 0)
                    returnVal.VIN += Convert.ToString((char)bufferObd2[i + 6]);

                if (bufferObd2[i + 7] != 0)
                    returnVal.VIN += Convert.ToString((char)bufferObd2[i + 7]);

                if (bufferObd2[i + 8] != 0)
                    returnVal.VIN += Convert.ToString((char)bufferObd2[i + 8]);

                if (bufferObd2[i + 9] != 0)
                    returnVal.VIN += Convert.ToString((char)bufferObd2[i + 9]);
            }
            return returnVal;
        }

        /// <summary>
        /// Retrieves an uninterpreted byte containing the fuel rail pressure from the ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <param name="mode">the mode to retrieve the value</param>
        /// <returns>double containing the pressure</returns>
        /// <exception cref="MBFrameException">Frame Error: The message length is invalid</exception>
        /// <exception cref="MBHandshakeException">Handshaking failed</exception>
        public override double GetFuelRailPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetFuelRailPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            dataAccessBase.Write(0x02);
            bufferObd2[0] = dataAccessBase.Read(1000);

            if (bufferObd2[0] != 0x06)
                throw new MBHandshakeException("Handshaking failed");

            dataAccessBase.Write((byte)mode);
            dataAccessBase.Write(0x0A);

            bufferObd2[0] = dataAccessBase.Read(1000);
            if (bufferObd2[0] != 0x02)
                throw new MBHandshakeException("False sync");

            bufferObd2[1] = dataAccessBase.Read(1000);
            if (bufferObd2[1] < 0x07)
                throw new MBFrameException("Frame Error: The message length is invalid");
            int bufferSize = bufferObd2[1];

            for (int i = 0; i < bufferSize; i++)
                bufferObd2[i] = dataAccessBase.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

            // every data set has 7 bytes
            for (int i = 0; i <= (bufferSize - 7); i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                    return bufferObd2[i + 5 + (mode == 2 ? 1 : 0)] * 3 * 0.1450377;
            }
            return 0;
        }

        /// <summary>
        /// Retrieves the test data information from the ECU
        /// </summary>
        /// <param name="ecuTarget">the sender id</param>
        /// <returns>Instacne of type <see cref="TestDataReturn"/></returns>
        /// <exception cref="NotImplementedException">Block is not supported by the observer class - not yet implemented</exception>
        public override TestDataReturn GetTestDataInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetTestDataInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Test data reading is not provided for this protocol. Callers get
            // NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
