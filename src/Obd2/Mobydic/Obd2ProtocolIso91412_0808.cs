/*
 * Sends OBD-II requests to a vehicle over the link held in dataAccessBase and turns the replies
 * into readings, fault codes, readiness flags and a vehicle number. Every exchange runs in the
 * same order: write 0x02 and expect 0x06 back, write the mode byte and usually a PID byte, then
 * read a 0x02 sync byte, a length byte and that many data bytes into bufferObd2 starting at index
 * 0. The data is a run of fixed-length records, one per answering ECU, with the ECU number at
 * offset 2 and the values from offset 5 on; for mode 2 the values sit one byte later. All methods
 * write into the same bufferObd2 and talk over the same link. Only GetSupportedPidFromMode keeps
 * its result, in supportedPidsHashAll; every other method just returns what it decoded.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Threading;

using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic
{
	/// <summary>
	/// This class implements the Obdd2 ISO 15031-4 (0807, 0808) Protocol Mobydic Standart
	/// </summary>
	public class Obd2ProtocolIso91412_0808 : Obd2ProtocolMobydicBase
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public Obd2ProtocolIso91412_0808(DataAccessBase dataAccess, byte[] buffer)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::Obd2ProtocolKwp2000Fast"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			// The link and the buffer are stored as references, so the caller's array is the one
			// every request fills. A reply's length byte can be up to 255, and the read loops
			// index the buffer up to that length minus one, so a shorter buffer throws
			// IndexOutOfRangeException on a long reply.
			dataAccessBase = dataAccess;
			bufferObd2 = buffer;
		}
		#endregion

		#region IObd2Protocol Members
		#region Phase 1
		/// <summary>
		/// Get the supported PIDs of the mode from the target
		/// The MilStatusAndDtcCount and PIDs Supported 01-20 are supported by all OBDII vehicle
		/// </summary>
		/// <param name="ecuTarget">the target</param>
		/// <param name="mode">OBDII mode</param>
		public override void GetSupportedPidFromMode(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetSupportedPidFromMode"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			// The buffer is reset before the exchange, because the record loops below read fixed
			// offsets and would otherwise also see bytes left from the previous reply.
			ClearBufferArray();
			// The accepted range 1 to 9 matches the nine rows of the data array below, so mode - 1
			// is always a valid row index.
			if (mode < 1 || mode > 9)
				throw new MBGeneralException("mode has no valid PID");

			#region Handshaking
			// Handshake: 0x02 is written and the very next byte must be 0x06, or the request is
			// dropped with MBHandshakeException before anything else is sent.
			dataAccessBase.Write(2);
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			// The mode byte goes first and the PID byte second; PID 0 asks for the bitmap of
			// supported PIDs 01 to 20.
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("Handshake Error: False sync");
			}
			/// Message Indicator
			bufferObd2[1] = dataAccessBase.Read(1000);
			// A reply shorter than 6 bytes is refused. Records shorter than 10 bytes are still
			// accepted here, but the loop below skips them.
			if (bufferObd2[1] < 0x06)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			// The length byte is kept before the frame loop overwrites bufferObd2[1]. It is the
			// only count of bytes to read and to parse.
			int data_length = bufferObd2[1];
			// The frame is read into the buffer starting again at index 0, so the sync and length
			// bytes are overwritten. From here on the length is only held in data_length.
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			// Only row mode - 1 of this 9 by 4 array is filled. The whole array is stored per ECU,
			// so readers must index it by the same mode row.
			byte[,] data = new byte[9, 4];
			// Records are 10 bytes long. With data_length 20, i runs through 0 and 10. With
			// data_length 25, i still stops at 10, because 20 > 15, so a trailing partial record
			// is ignored.
			for (int i = 0; i <= data_length - 10; i = i + 10)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					// The four bitmap bytes start at offset 5, or offset 6 for mode 2. OR-ing
					// merges the bits when the same ECU number appears in more than one record, so
					// a PID counts as supported if any of its records marks it.
					data[mode - 1, 0] |= bufferObd2[i + 5 + ((mode == 2) ? 1: 0)];
					data[mode - 1, 1] |= bufferObd2[i + 6 + ((mode == 2) ? 1: 0)];
					data[mode - 1, 2] |= bufferObd2[i + 7 + ((mode == 2) ? 1: 0)];
					data[mode - 1, 3] |= bufferObd2[i + 8 + ((mode == 2) ? 1: 0)];
				}
			}
			//Get already stored hashtable e.g.: mode:1 - ecuTarget: 0, data: XX, XX, XX, XX - ecuTarget: 1, data: XX, XX, XX, XX
			Hashtable targetHashtable;
			if (supportedPidsHashAll.ContainsKey(mode))
			{
				targetHashtable = (Hashtable)supportedPidsHashAll[mode];
			}
			else
			{
				targetHashtable = new Hashtable();
			}
			//if ecu is stored: replace
			if (targetHashtable.ContainsKey(ecuTarget))
				targetHashtable.Remove(ecuTarget);
			//if mode is stored: replace
			if (supportedPidsHashAll.ContainsKey(mode))
				supportedPidsHashAll.Remove(mode);
			// Hashtable.Add throws ArgumentException on a key that is already present, so both
			// removals above must come first. The inner table was taken from the outer one, so the
			// entries of other ECUs stay in it and are stored again under the same mode.
			targetHashtable.Add(ecuTarget, data);
			supportedPidsHashAll.Add(mode, targetHashtable);

			// These four log calls use the default trace type, unlike the other log lines, which
			// pass Obd2Communication.
			Program.mbDeb.WriteLog("supportedPIDs 0:" + data[mode - 1, 0]);
			Program.mbDeb.WriteLog("supportedPIDs 1:" + data[mode - 1, 1]);
			Program.mbDeb.WriteLog("supportedPIDs 2:" + data[mode - 1, 2]);
			Program.mbDeb.WriteLog("supportedPIDs 3:" + data[mode - 1, 3]);
		}//GetSupportedPidFromMode

		/// <summary>
		/// Get the freeze frame data
		/// </summary>
		/// <returns>a collection of the error codes with any aditional information</returns>
		public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetFreezeFrameData"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			// Same handshake as every request: write 0x02, expect 0x06.
			dataAccessBase.Write(2);
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			// Mode 2 and PID 2 are sent, which is the freeze-frame request for the fault code that
			// stored the frame.
			dataAccessBase.Write(0x2);
			dataAccessBase.Write(0x2);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0] != 0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			// Only the 6-byte minimum is checked here. The record loop below needs 9 bytes to take
			// a record.
			if (bufferObd2[1] < 0x06)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			Collection<FreezeFrameReturn> Res = new Collection<FreezeFrameReturn>();

			// Records are 9 bytes long, and the fault code is carried in bytes 6 and 7 of each
			// record. The third constructor argument is the plain sum of those two bytes. It is
			// non-zero whenever any code bit is set.
			for (int i = 0; i <= data_length - 9; i = i + 9)
			{
				// Only records whose ECU byte equals ecuTarget are turned into results. If no
				// record matches, an empty collection is returned.
				if (ecuTarget == bufferObd2[i + 2])
				{
					// CastErrorCodeToString turns the two code bytes into the text form. The ECU
					// number is copied from the record itself.
					Res.Add(new FreezeFrameReturn(bufferObd2[i+2],
									EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6],
																				bufferObd2[i + 7]),
									bufferObd2[i + 6] + bufferObd2[i + 7]));
				}
			}

			return Res;
		}//GetFreezeFrameData
		#endregion

		#region Phase 2
		/// <summary>
		/// Asks for PID 0x0D, the vehicle speed, and returns the raw byte of the first record from
		/// ecuTarget, which is the speed in km/h under OBD-II. When no record matches, 0 is
		/// returned.
		/// </summary>
		public override byte GetSpeed(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetSpeed"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();

			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			// PID 0x0D is sent after the caller's mode byte. For mode 2 the value is read one byte
			// later in the record.
			dataAccessBase.Write(0xD);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0] != 0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			// A single-byte reading gives 7-byte records, so any shorter reply is refused.
			if (bufferObd2[1] < 7)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			// The stride is 7. With data_length 14, i runs through 0 and 7, and the first record
			// with a matching ECU byte ends the search.
			for (int i = 0; i <= data_length - 7; i = i + 7)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					return bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)];
				}
			}
			return 0;
		}//GetSpeed

		/// <summary>
		/// Asks for mode 1 PID 1 and decodes its first data byte. Bit 0x80 is the MIL flag and the
		/// lower seven bits are the stored fault code count.
		/// </summary>
		public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetMilStatusDtcCount"
					, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion
			#region Target-Parameter
			// Mode 1 and PID 1 are fixed here, so this never reads freeze-frame data.
			dataAccessBase.Write(0x01);
			dataAccessBase.Write(0x01);
			#endregion
			#region Response-Byte-Header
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
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			// The 10-byte record of ecuTarget is read; with none, the result is MIL off with no codes.
			byte byteA = 0;
			// No break is taken, so when ecuTarget appears in several 10-byte records the last one
			// wins.
			for (int i = 0; i <= data_length - 10; i = i + 10)
			{
				if (ecuTarget == bufferObd2[i + 2])
				{
					byteA = bufferObd2[i + 5];
				}
			}
			// Example: byteA 0x83 (131) gives MIL on and a count of 131 - 128 = 3. byteA 0x05
			// gives MIL off and a count of 5. With no matching record, byteA stays 0, which gives
			// MIL off and 0 codes.
			bool milOn = byteA < 0x80 ? false : true;
			// The subtraction only runs when byteA is at least 128, so Convert.ToByte always gets
			// a value from 0 to 127.
			return new MilStatusDtcCountReturn(milOn, (milOn == false? byteA : Convert.ToByte(byteA - 128)));
		}//GetMilStatusDtcCount

		/// <summary>
		/// Reads PID 0x0C as two bytes A and B and returns (A * 256 + B) / 4, the engine speed in
		/// rpm. The result is 0 if no record from ecuTarget is found.
		/// </summary>
		public override int GetRPM(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetRPM"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion
			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0xC);
			#endregion
			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			// Two data bytes make the records 8 bytes long, so 8 is the minimum.
			if (bufferObd2[1] < 0x08)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			// The stride is 8, matching the minimum length above.
			for (int i = 0; i <= data_length - 8; i = i + 8)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					// Integer division drops the quarter rpm. Example: A = 0x1A (26) and B = 0xF8
					// (248) give 26 * 256 + 248 = 6904, and 6904 / 4 = 1726 rpm.
					return Convert.ToInt32(((bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] * 256) + (bufferObd2[i + 6 + ((mode == 2) ? 1 : 0)])) / 4);
				}
			}
			return 0;
		}//GetRPM
		/// <summary>
		/// Reads PID 0x05 and returns the byte minus 40, in degrees Celsius. Example: 0x7B (123)
		/// gives 83. The range runs from -40 for 0x00 to 215 for 0xFF. A result of 0 is also what
		/// is returned when no record from ecuTarget is found.
		/// </summary>
		public override int GetEngineCoolTemp(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetEngineCoolTemp"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0x05);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1]<0x07)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			for (int i = 0; i <= data_length - 7; i = i + 7)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					return bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 40;
				}
			}
			return 0;
		}//GetEngineCoolTemp
		#endregion

		#region Phase 3
		public override string GetProtocolName()
		{
			// No bus traffic happens here. The name comes from the shared mapping for the
			// Iso914120808 entry.
			return Obd2ProtocolBase.ConvertProtocolToName(Obd2Protocol.Iso914120808);
		}

		/// <summary>
		/// Reads PID 0x03 and maps the status byte of fuel system 1 to a short text.
		/// </summary>
		public override string GetFuelStatusSystem1(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetFuelStatusSystem1"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion
			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0x3);
			#endregion
			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0] != 0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1] < 8)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion

			// j holds the offset shift applied from the second record on; see the loop comment
			// below.
			int j;
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
			j = 0;

			// Records are taken as 10 bytes long. For the first record the status byte is read at
			// offset 5. From the second record on, j is -2, so the status byte is read at offset 3
			// of that record instead. Mode 2 shifts both by one.
			for (int i = 0; i <= data_length - 8; i = i + 10)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					// The J1979 status bits are mapped to text. Any other value falls through to the
					// next record, and in the end an empty string is returned.
					switch (bufferObd2[i + 5 + j + ((mode == 2) ? 1 : 0)])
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
				// j is set after each record is checked, so only the very first record uses the
				// unshifted offset.
				j = -2;
			}
			// An empty string is returned both when no record matches ecuTarget and when every
			// matching status byte is a value outside the listed cases, such as 0 or one with two
			// bits set.
			return string.Empty;
		}

		/// <summary>
		/// Collects the ECU number at offset 2 of every 10-byte record in the reply to mode 1 PID
		/// 0. The list keeps reply order and includes duplicates.
		/// </summary>
		public override Collection<long> GetECUList()
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetECUList"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			// Mode 1 PID 0 is sent because every OBD-II ECU answers it, so each ECU gives one
			// record.
			dataAccessBase.Write(0x01);
			dataAccessBase.Write(0x00);
			#endregion

			#region Response-Byte-Header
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
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
			Collection<long> ecus = new Collection<long>();
			// Example: data_length 30 gives i = 0, 10 and 20, so three ECU numbers are listed.
			// data_length 6 gives no pass at all and an empty list.
			for (int i = 0; i <= data_length - 10; i = i + 10)
			{
				// The byte is widened to long, so the values in the list stay between 0 and 255.
				ecus.Add(bufferObd2[i + 2]);
			}
			return ecus;
		}//GetECUList

		/// <summary>
		/// Asks for mode 1 PID 0x1C and returns the data byte of the first record, which under
		/// OBD-II names the standard the vehicle was built to. The byte is always read at offset 5,
		/// so the answer is that of whichever ECU replied first.
		/// </summary>
		public override int GetOBDType()
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetOBDType"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(0x01);
			dataAccessBase.Write(0x1C);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			// A one-byte reply gives 7-byte records, so 7 is the minimum.
			if (bufferObd2[1]<0x07)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			return bufferObd2[5];
		}

		/// <summary>
		/// Reads PID 0x04 and scales the byte to 0 to 100 percent. Only the first record is read,
		/// at offset 5, or 6 for mode 2; ecuTarget is not compared.
		/// </summary>
		public override double GetCalculatedLoadValue(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetCalculatedLoadValue"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0x04);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1]<0x07)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			// The division uses 255.0, so the result is a double. Example: 128 * 100 = 12800, and
			// 12800 / 255.0 = 50.2 percent.
			return bufferObd2[5 + ((mode == 2) ? 1 : 0)] * 100 / 255.0;
		}
		/// <summary>
		/// Reads PID 0x06 for bank 1. This method and the three fuel-trim methods after it share
		/// the scaling (A - 128) * 100 / 128, so they return percent from -100 to 99.2.
		/// </summary>
		public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetShortFuelTrimBank1"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0x06);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1]<0x07)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			for (int i = 0; i <= data_length - 7; i = i + 7)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					// Example: A = 0x90 (144) gives 16 * 0.78125 = 12.5 percent. A = 0x80 gives 0,
					// and A = 0 gives -100.
					return ((bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 128) * (100.0 / 128.0));
				}
			}
			return 0;
		}

		/// <summary>
		/// Same as GetShortFuelTrimBank1, but with PID 0x07 for the long-term trim.
		/// </summary>
		public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetLongFuelTrimBank1"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0x07);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1]<0x07)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			for (int i = 0; i <= data_length - 7; i = i + 7)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					return ((bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 128) * (100.0 / 128.0));
				}
			}
			return 0;
		}

		/// <summary>
		/// Uses PID 0x08 for bank 2. Unlike the bank 1 readers, it takes 8-byte records, in both
		/// the minimum length and the stride.
		/// </summary>
		public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetShortFuelTrimBank2"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0x08);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1]<0x08)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			// The stride is 8, so a reply laid out in 7-byte records would be read at the wrong
			// offsets from the second record on.
			for (int i = 0; i <= data_length - 8; i = i + 8)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					return ((bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 128) * (100.0 / 128.0));
				}
			}
			return 0;
		}

		/// <summary>
		/// Same as GetShortFuelTrimBank2, with PID 0x09 and the same 8-byte record layout.
		/// </summary>
		public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetLongFuelTrimBank2"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0x09);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1]<0x08)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			for (int i = 0; i <= data_length - 8; i = i + 8)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					return ((bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 128) * (100.0 / 128.0));
				}
			}
			return 0;
		}

		/// <summary>
		/// Sends mode 4 to clear stored fault codes. No reply header is parsed; instead, every byte
		/// the link delivers is drained.
		/// </summary>
		public override void ClearAllEmissionRelatedInfo()
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::ClearAllEmissionRelatedInfo"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion
			//No response byte-header

			#region Target-Parameter
			dataAccessBase.Write(0x04);
			#endregion

			// The loop keeps reading until a read throws, and it treats any exception as the end
			// of the reply. A link that never stops sending would keep it running.
			bool finished = false;
			while (!finished)
			{
				try
				{
					dataAccessBase.ReadWithException(1000);
				}
				catch
				{
					finished = true;
				}
			}
			// After the link goes quiet, a fixed 500 ms pause passes before the method returns.
			Thread.Sleep(500);
		}//ClearAllEmissionRelatedInfo

		/// <summary>
		/// Get all EmissionRelatedInfo
		/// </summary>
		/// <returns>a collection of the error codes with any aditional information</returns>
		public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetEmissionRelatedInfo"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion
			
			#region Target-Parameter
			// Mode 3 needs no PID, so only one byte follows the handshake.
			dataAccessBase.Write(0x03);
			#endregion
			
			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			// A length of 0 means no frame follows, so no further bytes are read and an empty
			// collection is returned.
			if (bufferObd2[1]==0)
			{
				return new Collection<EmissionRelatedInfoReturn>();
			}
			if (bufferObd2[1]<0x0B)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			Collection<EmissionRelatedInfoReturn> EmissionRelatedInfo = new Collection<EmissionRelatedInfoReturn>();

			// Example: data_length 22 gives i = 0 and 11, which is two records and up to six
			// codes.
			for (int i = 0; i <= data_length - 11; i = i + 11)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					// A pair summing to 0 is taken as padding, so empty slots are skipped and
					// never show up as a code.
					if (bufferObd2[i + 4] + bufferObd2[i + 5] > 0)
					{
						EmissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
										EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4],
																					bufferObd2[i + 5])
										));
					}
					if (bufferObd2[i + 6] + bufferObd2[i + 7] > 0)
					{
						EmissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
										EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6],
																					bufferObd2[i + 7])
										));
					}
					if (bufferObd2[i + 8] + bufferObd2[i + 9] > 0)
					{
						EmissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
										EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8],
																					bufferObd2[i + 9])));
					}
				}
			}

			return EmissionRelatedInfo;
		}//GetEmissionRelatedInfo

		/// <summary>
		/// Get all pending EmissionRelatedInfo
		/// </summary>
		/// <returns>a collection of the error codes with any aditional information</returns>
		public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetPendingEmissionRelatedInfo"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(0x07);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			// As with mode 3, a length of 0 means there are no pending codes and no frame follows.
			if (bufferObd2[1]==0)
			{
				return new Collection<EmissionRelatedInfoReturn>();
			}
			if (bufferObd2[1]<0x0B)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			Collection<EmissionRelatedInfoReturn> EmissionRelatedInfo = new Collection<EmissionRelatedInfoReturn>();

			for (int i = 0; i <= data_length - 11; i = i + 11)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					if (bufferObd2[i + 4] + bufferObd2[i + 5] > 0)
					{
						EmissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
										EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4],
																					bufferObd2[i + 5])
										));
					}
					if (bufferObd2[i + 6] + bufferObd2[i + 7] > 0)
					{
						EmissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
										EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6],
																					bufferObd2[i + 7])
										));
					}
					if (bufferObd2[i + 8] + bufferObd2[i + 9] > 0)
					{
						EmissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
										EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8],
																					bufferObd2[i + 9])));
					}
				}
			}

			return EmissionRelatedInfo;
		}//GetPendingEmissionRelatedInfo

		/// <summary>
		/// Reads PID 0x0F and returns the byte minus 40 in degrees Celsius. Example: 0x3C (60)
		/// gives 20. A result of 0 is returned when no record from ecuTarget is found.
		/// </summary>
		public override int GetIntakeAirTemperature(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetIntakeAirTemperature"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0xF);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1]<0x07)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			for (int i = 0; i <= data_length - 7; i = i + 7)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					return bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 40;
				}
			}
			return 0;
		}

		/// <summary>
		/// Reads PID 0x10 as two bytes and returns (A * 256 + B) * 0.01, the air flow in g/s.
		/// </summary>
		public override double GetAirFlowRate(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetAirFlowRate"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0x10);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1]<0x08)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			for (int i = 0; i <= data_length - 8; i = i + 8)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					// Example: A = 0x01 and B = 0xF4 give 256 + 244 = 500, and 500 * 0.01 = 5.0
					// g/s.
					return ((bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] * 256) + bufferObd2[i + 6 + ((mode == 2) ? 1 : 0)]) * 0.01;
				}
			}
			return 0;
		}

		/// <summary>
		/// Reads PID 0x11 and scales it to percent like the load value. Only the first record is
		/// read, at offset 5, or 6 for mode 2, and ecuTarget is not compared.
		/// </summary>
		public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetAbsolutThrottlePosition"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0x11);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1]<0x07)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			// Example: 0xFF gives 100.0 percent, and 0x33 (51) gives 20.0.
			return bufferObd2[5 + ((mode == 2) ? 1 : 0)] * 100 / 255.0;
		}

		/// <summary>
		/// Returns the raw PID 0x0B byte from the first record of ecuTarget, which is the manifold
		/// pressure in kPa, or 0 if no record matches.
		/// </summary>
		public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetIntakeManifoldPressure"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0xB);//Intake manifold pressrue
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1] < 0x07)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			for (int i = 0; i <= data_length - 7; i = i + 7)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					return bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)];
				}
			}
			return 0;
		}
		/// <summary>
		/// Reads PID 0x0E and returns (A - 128) / 2 in degrees before top dead centre. Example:
		/// 0x94 (148) gives 10.0, and 0x70 (112) gives -8.0.
		/// </summary>
		public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetIgnitionTimingAdv1Cyl"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0xE);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1] < 0x07)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			for (int i = 0; i <= data_length - 7; i = i + 7)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					return (bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] - 128) / 2.0;
				}
			}
			return 0;
		}
		/// <summary>
		/// Makes two mode 9 requests in a row: PID 1 for the count of VIN messages, then PID 2 for
		/// the VIN text. Bad sync or length bytes give null here instead of an exception. A failed
		/// handshake in either request still throws.
		/// </summary>
		public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetVehicleSpecificInformation"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion
			#region Target-Parameter
			dataAccessBase.Write(0x09);
			dataAccessBase.Write(0x01);
			#endregion
			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0] != 0x02)
			{
				return null;
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			int data_length = bufferObd2[1];
			// Instead of a minimum, the length is only checked against the buffer size, so the
			// read loop cannot run past the end of the array.
			if (data_length > bufferObd2.Length)
			{
				return null;
			}
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			//NumberOfVin; CalibrationNumbers
			if (bufferObd2[5]<0x5)
			{
				return null;
			}
			#endregion
			
			// The buffer is reset before the second exchange, because the first reply's bytes are
			// not needed any more.
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion
			#region Target-Parameter
			dataAccessBase.Write(0x09);
			dataAccessBase.Write(0x02);
			#endregion
			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0] != 0x02)
			{
				return null;
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			data_length = bufferObd2[1];
			// Five records of 11 bytes make 55, the least that holds a full reply, so a shorter
			// frame gives null.
			if (data_length < 55 || data_length > bufferObd2.Length)
			{
				return null;
			}
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			VehicleSpecificInformation Res = new VehicleSpecificInformation();

			// Example: data_length 55 gives i = 0, 11, 22, 33 and 44, so five records each add up
			// to four characters, for at most 20.
			for (int i = 0; i <= data_length - 10; i = i + 11)
			{
				// Zero bytes are skipped, so padding in a record does not end up in the text. Each
				// remaining byte is taken as one character.
				if (bufferObd2[i + 6] != 0x00)
					Res.VIN += Convert.ToString((char)bufferObd2[i + 6]);
				if (bufferObd2[i + 7] != 0x00)
					Res.VIN += Convert.ToString((char)bufferObd2[i + 7]);
				if (bufferObd2[i + 8] != 0x00)
					Res.VIN += Convert.ToString((char)bufferObd2[i + 8]);
				if (bufferObd2[i + 9] != 0x00)
					Res.VIN += Convert.ToString((char)bufferObd2[i + 9]);
			}
			return Res;
		}
		/// <summary>
		/// Reads PID 0x0A, where each step is 3 kPa, and converts the result to psi with 1 kPa =
		/// 0.1450377 psi. Example: A = 100 gives 300 kPa and about 43.5 psi. A result of 0 is
		/// returned when no record from ecuTarget is found.
		/// </summary>
		public override double GetFuelRailPressure(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetFuelRailPressure"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(Convert.ToByte(mode));
			dataAccessBase.Write(0xA);
			#endregion

			#region Response-Byte-Header
			bufferObd2[0] = dataAccessBase.Read(1000);
			if (bufferObd2[0]!=0x02)
			{
				throw new MBHandshakeException("False sync");
			}
			bufferObd2[1] = dataAccessBase.Read(1000);
			if (bufferObd2[1]<0x07)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			for (int i = 0; i <= data_length - 7; i = i + 7)
			{
				if (ecuTarget==bufferObd2[i + 2])
				{
					return (bufferObd2[i + 5 + ((mode == 2) ? 1 : 0)] * 3) * 0.1450377;
				}
			}
			return 0;
		}

		#endregion
		/// <summary>
		/// Asks for mode 1 PID 1 and decodes the three readiness bytes of the first record into
		/// supported and complete flags. ecuTarget is not compared; the bytes are always read at
		/// offsets 6, 7 and 8.
		/// </summary>
		public override TestDataReturn GetTestDataInformation(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetTestDataInformation"
				, MBTraceLogger.MBTraceTypes.Obd2Communication);
			ClearBufferArray();
			#region Handshaking
			this.dataAccessBase.Write(0x02);
			this.bufferObd2[0] = this.dataAccessBase.Read(1000);
			if (this.bufferObd2[0] != 0x06)
				throw new MBHandshakeException("Handshaking failed");
			#endregion

			#region Target-Parameter
			dataAccessBase.Write(0x01);//Mode
			dataAccessBase.Write(0x01);//Parameter
			#endregion

			#region Response-Byte-Header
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
			int data_length = bufferObd2[1];
			for (int i = 0; i <= data_length - 1; i++)
			{
				bufferObd2[i] = dataAccessBase.Read(1000);
			}
			#endregion
			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(this.bufferObd2, this.bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);

			// The result is a value declared without new, so C# needs every field set before the
			// return. A field added to the type must also be assigned here, or this method stops
			// compiling.
			TestDataReturn Res;
			// In the first byte, the low bits say whether the continuous tests are supported, and
			// the bits 0x10 to 0x40 are set while they are not yet complete (J1979: 0 = complete).
			Res.mIsSupportedMisfire = ((bufferObd2[6] & 0x01) != 0);
			Res.mIsSupportedFuelSystem = ((bufferObd2[6] & 0x02) != 0);
			Res.mIsSupportedComprehensiceComponent = ((bufferObd2[6] & 0x04) != 0);
			// A clear bit means complete. Example: bufferObd2[6] = 0x13 gives misfire supported
			// but not complete, fuel system supported and complete, and component tests not
			// supported.
			Res.mIsCompleteMisfire = ((bufferObd2[6] & 0x10) == 0);
			Res.mIsCompleteFuelSystem = ((bufferObd2[6] & 0x20) == 0);
			Res.mIsCompleteComprehensiceComponent = ((bufferObd2[6] & 0x40) == 0);

			// The second byte holds the supported flags for the non-continuous tests, and the
			// third byte holds their not-complete flags in the same bit order.
			Res.mIsSupportedCatalyst = ((bufferObd2[7] & 0x01) != 0);
			Res.mIsSupportedHeatedCatalyst = ((bufferObd2[7] & 0x02) != 0);
			Res.mIsSupportedEvaporativeSystem = ((bufferObd2[7] & 0x04) != 0);
			Res.mIsSupportedSecondaryAirSystem = ((bufferObd2[7] & 0x08) != 0);
			Res.mIsSupportedACSystemRefrigerant = ((bufferObd2[7] & 0x10) != 0);
			Res.mIsSupportedOxygonSensor = ((bufferObd2[7] & 0x20) != 0);
			Res.mIsSupportedOxygonSensorHeater = ((bufferObd2[7] & 0x40) != 0);
			Res.mIsSupportedERGSystem = ((bufferObd2[7] & 0x80) != 0);

			// The bit order matches byte 7. Example: bufferObd2[7] = 0x01 and bufferObd2[8] = 0x01
			// mean the catalyst test is supported but not yet complete.
			Res.mIsCompleteCatalyst = ((bufferObd2[8] & 0x01) == 0);
			Res.mIsCompleteHeatedCatalyst = ((bufferObd2[8] & 0x02) == 0);
			Res.mIsCompleteEvaporativeSystem = ((bufferObd2[8] & 0x04) == 0);
			Res.mIsCompleteSecondaryAirSystem = ((bufferObd2[8] & 0x08) == 0);
			Res.mIsCompleteACSystemRefrigerant = ((bufferObd2[8] & 0x10) == 0);
			Res.mIsCompleteOxygonSensor = ((bufferObd2[8] & 0x20) == 0);
			Res.mIsCompleteOxygonSensorHeater = ((bufferObd2[8] & 0x40) == 0);
			Res.mIsCompleteERGSystem = ((bufferObd2[8] & 0x80) == 0);

			// The struct is returned by value, so the caller gets its own copy of the flags.
			return Res;
		}
		#endregion
	}//Obd2ProtocolIso91412_0808
}
