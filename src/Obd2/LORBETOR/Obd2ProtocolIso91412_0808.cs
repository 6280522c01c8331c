/*
 * Talks to the vehicle's control units over a text command link: each method writes a request line
 * ending in a carriage return through dataAccessBase, then reads and parses the reply with
 * Obd2InterfaceDiamexDXM (ReadResponse, then FormatResponseData, then FormatMsgInBuffer).
 * FormatMsgInBuffer fills the shared bufferObd2 with fixed-length reply frames and returns how
 * many bytes it filled. Byte 2 of a frame is the sending unit's address and is compared with
 * ecuTarget, and the data bytes from byte 5 on are scaled into engineering values. Requests in
 * mode 2 carry an extra "00" after the PID, and their data sits one byte later in the frame. Every
 * request overwrites bufferObd2, so a caller must take its result before the next request on the
 * same instance.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections;
using System.Windows.Forms;
using TELDAFEN.CarDiagnosticCenter.Enums;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
	/// <summary>
	/// Each query here is a blocking write followed by a read, so calls on one instance must not
	/// overlap: they share one link and one buffer.
	/// </summary>
	internal class Obd2ProtocolIso91412_0808 : Obd2ProtocolLORBETORBase
	{
		/// <summary>
		/// The buffer is kept and reused by every request. It is passed by ref to
		/// FormatMsgInBuffer, so that call may replace the array this field refers to.
		/// </summary>
		public Obd2ProtocolIso91412_0808(DataAccessBase dataAccess, byte[] buffer)
		{
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::Od2ProtocolIso91412", MBTraceLogger.MBTraceTypes.Obd2Communication);
			dataAccessBase = dataAccess;
			bufferObd2 = buffer;
		}

		public override void GetSupportedPidFromMode(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);

			// Limiting mode to 1 through 9 also keeps "0" + mode to exactly two characters, so
			// mode 1 becomes the request "0100".
			if (mode < 0x01 || mode > 0x09)
			{
				throw new MBGeneralException("mode has no valid PID");
			}
			
			// Results are cached per mode and control unit, so a later call for a control unit
			// already queried in that mode sends nothing and adds nothing.
			if(HasSupportedPids(ecuTarget, mode))
			{
				return;
			}

			// The mode 2 request adds a frame number of "00", so mode 2 sends "020000" and mode 1
			// sends "0100".
			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0000\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "00\r");
			}
			
			// FormatMsgInBuffer gives the number of bytes it filled, and only whole frames below
			// that count are read by the loop.
			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			
			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			// Only row mode - 1 of this 9 x 4 table is filled in. The other rows stay zero, which
			// keeps the same table shape for every mode.
			byte[,] pidSupported = new byte[0x09, 0x04];

			// Each reply frame takes 10 bytes in the buffer (11 in mode 2, with the frame number),
			// and byte 2 of a frame holds the sending control unit's address.
			for (int bufferPosition = 0; bufferPosition <= bufferSize - 10; bufferPosition += (mode == 0x02) ? 11 : 10)
			{
				if (ecuTarget == bufferObd2[bufferPosition + 2])
				{
					// Several frames from the same unit are merged with OR, so frames giving 0x80
					// and 0x18 for byte 0 store 0x98.
					pidSupported[mode - 1, 0] |= bufferObd2[bufferPosition + 5 + ((mode == 0x02) ? 1 : 0)];	//In mode 2 there are frame number that are ignored
					pidSupported[mode - 1, 1] |= bufferObd2[bufferPosition + 6 + ((mode == 0x02) ? 1 : 0)];
					pidSupported[mode - 1, 2] |= bufferObd2[bufferPosition + 7 + ((mode == 0x02) ? 1 : 0)];
					pidSupported[mode - 1, 3] |= bufferObd2[bufferPosition + 8 + ((mode == 0x02) ? 1 : 0)];
				}
			}

			// supportedPidsHashAll maps each mode to a Hashtable that maps a unit address to its 9
			// x 4 table.
			Hashtable pids;
			if (supportedPidsHashAll.ContainsKey(mode))
			{
				pids = (Hashtable)supportedPidsHashAll[mode];
			}
			else
			{
				pids = new Hashtable();
			}
			
			// Hashtable.Add throws on a key that already exists, so an earlier entry for this unit
			// is removed first.
			if (pids.ContainsKey(ecuTarget))
			{
				pids.Remove(ecuTarget);
			}

			pids.Add(ecuTarget, pidSupported);

			// The indexer stores the table whether or not mode is already a key.
			supportedPidsHashAll[mode] = pids;
			// The four bytes logged here are the merged bit masks for the queried mode.
			Program.mbDeb.WriteLog("supportedPIDs 0:" + pidSupported[mode - 1, 0]);
			Program.mbDeb.WriteLog("supportedPIDs 1:" + pidSupported[mode - 1, 1]);
			Program.mbDeb.WriteLog("supportedPIDs 2:" + pidSupported[mode - 1, 2]);
			Program.mbDeb.WriteLog("supportedPIDs 3:" + pidSupported[mode - 1, 3]);
		}

		public override Collection<long> GetECUList()
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);

			// The request is mode 1, PID 00, and only the addresses of the units that reply are
			// used.
			dataAccessBase.Write("0100\r");

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			
			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			Collection<long> ecusList = new Collection<long>();
			// A unit that sends more than one 10-byte frame is added once per frame, since no
			// duplicate check is made.
			for (int bufferPosition = 0; bufferPosition <= bufferSize - 10; bufferPosition += 10)
			{
				ecusList.Add(bufferObd2[bufferPosition + 2]);
			}

			return ecusList;
		}

		public override void GetSupportedPidFromModeExt(int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetSupportedPidFromModeExt", MBTraceLogger.MBTraceTypes.Obd2Communication);

			throw new NotImplementedException();
		}

		public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412::GetFreezeFrameData", MBTraceLogger.MBTraceTypes.Obd2Communication);

			// This is a fixed mode 2 request for PID 02 with frame number 00, and it does not
			// depend on any mode argument.
			dataAccessBase.Write("020200\r");

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			Collection<FreezeFrameReturn> codeDiagnosticCollection = new Collection<FreezeFrameReturn>();

			// Only the exact error text "NO DATA" returns an empty list early. Any other reply
			// goes on to be parsed.
			if (table.ErrorResp == "NO DATA")
			{
				return codeDiagnosticCollection;
			}
			
			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);
			// Freeze-frame replies are walked as 9-byte frames, and only frames from ecuTarget are
			// collected.
			for (int bufferPosition = 0; bufferPosition <= bufferSize - 9; bufferPosition += 9)
			{
				if (ecuTarget == bufferObd2[bufferPosition + 2])
				{
					// The code text is built from bytes 6 and 7 as an SAE J2012 code. The
					// number passed with it is their sum, not a combined 16-bit value, so bytes
					// 0x01 and 0x23 give "P0123" and 36.
					codeDiagnosticCollection.Add(new FreezeFrameReturn(bufferObd2[bufferPosition + 2], EmissionRelatedInfoReturn.CastErrorCodeToString(
						bufferObd2[bufferPosition + 6], bufferObd2[bufferPosition + 7]), bufferObd2[bufferPosition + 6] + bufferObd2[bufferPosition + 7]));
				}
			}

			return codeDiagnosticCollection;
		}

		public override byte GetSpeed(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);

			// For example, mode 1 sends "010D" and mode 2 sends "020D00". Every single-PID getter
			// below builds its request this way.
			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0D00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0D\r");
			}
			
			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			// Any non-empty error text gives 0, so a failed read and a true speed of 0 return the
			// same value.
			if (table.ErrorResp != String.Empty)
			{
				return 0x00;
			}

			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			// Speed frames take 7 bytes each. The first frame from ecuTarget decides the result,
			// and the value is returned as the raw byte.
			for (int bufferPosition = 0; bufferPosition <= bufferSize - 7; bufferPosition += 7)
			{
				if (ecuTarget == bufferObd2[bufferPosition + 2])
				{
					return bufferObd2[bufferPosition + 5 + ((mode == 0x02) ? 1 : 0)];
					
				}
			}

			return 0x00;
		}

		public override double GetAirFlowRate(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetAirFlowRate", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "1000\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "10\r");
			}


			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			if (table.ErrorResp != String.Empty)
			{
				return 0;
			}

			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			for (int bufferPosition = 0; bufferPosition <= bufferSize - 8; bufferPosition += 8)
			{

				if (ecuTarget == bufferObd2[bufferPosition + 2])
				{
					// The two data bytes are read as a big-endian 16-bit number and scaled by
					// 0.01, so 0x01, 0xF4 gives 500 * 0.01 = 5.0.
					return ((((double)bufferObd2[bufferPosition + 5 + ((mode == 0x02) ? 1 : 0)]) * 256 + (double)bufferObd2[bufferPosition + 6 + ((mode == 0x02) ? 1 : 0)]) * 0.01);
				}
			}

			return 0;
		}

		public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetIgnitionTimingAdv1Cyl", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0E00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0E\r");
			}

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			if (table.ErrorResp != String.Empty)
			{
				return 0;
			}
			
			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			for (int bufferPosition = 0; bufferPosition <= bufferSize - 7; bufferPosition += 7)
			{

				if (ecuTarget == bufferObd2[bufferPosition + 2])
				{
					// The byte is centred on 128 and halved, so 0x8C (140) gives (140 - 128) / 2 =
					// 6.0, and 0x00 gives -64.0.
					return (((double)bufferObd2[bufferPosition + 5 + ((mode == 0x02) ? 1 : 0)] - 128) / 2);
				}
			}

			return 0;
		}

		public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetIntakeManifoldPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0B00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0B\r");
			}
			
			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			// No error text is checked here: the buffer is parsed anyway, and without a frame from
			// ecuTarget the result is 0.
			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);


			for (int bufferPosition = 0; bufferPosition <= bufferSize - 7; bufferPosition += 7)
			{	
				if (ecuTarget == bufferObd2[bufferPosition + 2])
				{
					return bufferObd2[bufferPosition + 5 + ((mode == 0x02) ? 1 : 0)];
				}
			}

			return 0x00;
		}

		public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetMilStatusDtcCount", MBTraceLogger.MBTraceTypes.Obd2Communication);

			dataAccessBase.Write("0101\r");

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			// Byte 5 of ecuTarget's 10-byte frame is used; with none, the lamp is off with no
			// faults. Its high bit is the warning-lamp flag and the low seven bits are the fault
			// count, so 0x83 gives lamp on with 3 faults.
			byte byteA = 0;
			// The loop does not stop at a match, so when ecuTarget sends several frames the last
			// one decides the result.
			for (int bufferPosition = 0; bufferPosition <= bufferSize - 10; bufferPosition += 10)
			{
				if (ecuTarget == bufferObd2[bufferPosition + 2])
				{
					byteA = bufferObd2[bufferPosition + 5];
				}
			}
			return new MilStatusDtcCountReturn((byteA < 0x80) ? false : true, (byteA < 0x80) ? byteA : (byte)(byteA - 0x80));
		}
	
		public override int GetRPM(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0C00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0C\r");
			}

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			for (int bufferPosition = 0; bufferPosition <= bufferSize - 8; bufferPosition += 8)
			{
				if (ecuTarget == bufferObd2[bufferPosition + 2])
				{
					// High byte times 256 plus low byte, divided by 4 in integer arithmetic: 0x1A,
					// 0xF8 gives 6904 / 4 = 1726.
					return ((bufferObd2[bufferPosition + 5 + ((mode == 0x02) ? 1 : 0)] * 256 + bufferObd2[bufferPosition + 6 + ((mode == 0x02) ? 1 : 0)]) / 4);
				}
			}
			
			return 0;
		}

		public override int GetEngineCoolTemp(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetEngineCoolTemp", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0500\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "05\r");
			}


			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			for (int bufferPosition = 0; bufferPosition <= bufferSize - 7; bufferPosition += 7)
			{
				if (ecuTarget == bufferObd2[bufferPosition + 2])
				{
					// An offset of -40 maps byte 0x5A (90) to 50, and byte 0 to -40.
					return bufferObd2[bufferPosition + 5 + ((mode == 0x02) ? 1 : 0)] - 40;
				}
			}

			return 0;
		}

		public override string GetFuelStatusSystem1(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetFuelStatusSystem1", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0300\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "03\r");
			}

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			int offset = 0;
			// This bound comes from byte 1 of the buffer, not from the count FormatMsgInBuffer
			// returns, and frames are stepped by 10.
			for (int bufferPosition = 0; bufferPosition <= bufferObd2[1] - 8; bufferPosition += 10)
			{
				// After the first frame the offset moves back by 2, so later frames read from byte
				// 3 instead of byte 5, plus one in mode 2.
				int statusByte = bufferObd2[bufferPosition + 5 + offset + ((mode == 0x02) ? 1 : 0)];//In mode 2 there are frame number that are ignored
				// The bits are tested from lowest to highest and the first set bit picks the text,
				// so 0x02 gives "closed loop" and 0x03 gives "open loop". If no tested bit is set
				// in any frame, the result is an empty string.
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
				offset = -2;
			}

			return String.Empty;
		}

		public override double GetCalculatedLoadValue(int ecuTarget, int mode)
		{	
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetCalculatedLoadValue", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0400\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "04\r");
			}

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			//Monitoring
			Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			// The value comes from byte 5 (byte 6 in mode 2) of the first frame in the buffer,
			// with no error check. It is scaled to a percentage of 255: 0x80 gives about 50.2 and
			// 0xFF gives 100.
			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100.0) / 255);
		}

		public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetShortFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0600\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "06\r");
			}

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			//Monitoring
			Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			// The byte is centred on 128 and scaled to a signed percentage: 0x90 (144) gives
			// +12.5, 0x70 (112) gives -12.5, and 0x00 gives -100.
			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128);
		}

		public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetLongFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0700\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "07\r");
			}

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			//Monitoring
			Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			// Same first-frame read and signed-percent scaling as the short-term trim above.
			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128);
		}

		public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
		{	
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetShortFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0800\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "08\r");
			}

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			//Monitoring
			Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);
			// For bank 2 the PID changes to 08, while the byte position and scaling stay the same:
			// 0x80 gives 0.
			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128);
		}

		public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetLongFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0900\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "09\r");
			}

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			//Monitoring
			Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			// PID 09, read and scaled the same way as the other three trim getters.
			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100.0 / 128);
		}

		public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetAbsolutThrottlePosition", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "1100\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "11\r");
			}

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			//Monitoring
			Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			// The multiply by 100 is done in integers before dividing by 255.0, so 0x33 (51) gives
			// 5100 / 255.0 = 20.0.
			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100) / 255.0);
		}

		public override int GetIntakeAirTemperature(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetIntakeAirTemperature", MBTraceLogger.MBTraceTypes.Obd2Communication);


			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0F00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0F\r");
			}

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			//Monitoring
			Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			// Same -40 offset as the coolant reading, taken from the first frame, so 0x28 gives 0.
			return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 40;
		}

		public override int GetOBDType()
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);


			// Mode 1, PID 1C. The reply byte is returned without any mapping.
			dataAccessBase.Write("011C\r");

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			// Byte 5 of the first frame is used whichever unit sent it.
			return bufferObd2[5];
		}

		public override void ClearAllEmissionRelatedInfo()
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::ClearAllEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);


			// Mode 04 has no PID. The reply is read so that it is taken off the link, but its
			// content is not checked.
			dataAccessBase.Write("04\r");

			Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
		}

		public override string GetProtocolName()
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetProtocolName", MBTraceLogger.MBTraceTypes.Obd2Communication);


			// The name comes from the shared protocol enum value, not from the link.
			return ConvertProtocolToName(Obd2Protocol.Iso914120808);
		}

		public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

			// Mode 03 asks every unit for its stored codes. Each returned item carries the sender
			// address from byte 2 of its frame.
			dataAccessBase.Write("03\r");

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			Collection<EmissionRelatedInfoReturn> codeDiagnosticCollection = new Collection<EmissionRelatedInfoReturn>();

			if (table.ErrorResp == "NO DATA")
			{
				return codeDiagnosticCollection;
			}
			
			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);
			// Each message has max 3 DTCs
            for (int bufferPosition = 0; bufferPosition <= (bufferSize - 11); bufferPosition += 11)
            {
                // A frame holds up to three two-byte codes at bytes 4-5, 6-7 and 8-9. A pair whose
                // bytes sum to zero is an empty slot and is skipped.
                if ((bufferObd2[bufferPosition + 4] + bufferObd2[bufferPosition + 5]) > 0)
                {
                    codeDiagnosticCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[bufferPosition + 2],
                        EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[bufferPosition + 4], bufferObd2[bufferPosition + 5])));
                }

                if ((bufferObd2[bufferPosition + 6] + bufferObd2[bufferPosition + 7]) > 0)
                {
                    codeDiagnosticCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[bufferPosition + 2],
                        EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[bufferPosition + 6], bufferObd2[bufferPosition + 7])));
                }

                if ((bufferObd2[bufferPosition + 8] + bufferObd2[bufferPosition + 9]) > 0)
                {
                    codeDiagnosticCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[bufferPosition + 2],
                        EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[bufferPosition + 8], bufferObd2[bufferPosition + 9])));
                }
            }

            return codeDiagnosticCollection;
                    
		}

		public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetPendingEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

			// Mode 07 returns pending codes in the same 11-byte frame layout as mode 03, so the
			// parsing below is the same.
			dataAccessBase.Write("07\r");

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			Collection<EmissionRelatedInfoReturn> codeDiagnosticCollection = new Collection<EmissionRelatedInfoReturn>();

			if (table.ErrorResp == "NO DATA")
			{
				return codeDiagnosticCollection;
			}
			
			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);
			// Each message has max 3 DTCs
            for (int bufferPosition = 0; bufferPosition <= (bufferSize - 11); bufferPosition += 11)
            {
                if ((bufferObd2[bufferPosition + 4] + bufferObd2[bufferPosition + 5]) > 0)
                {
                    codeDiagnosticCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[bufferPosition + 2],
                        EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[bufferPosition + 4], bufferObd2[bufferPosition + 5])));
                }

                if ((bufferObd2[bufferPosition + 6] + bufferObd2[bufferPosition + 7]) > 0)
                {
                    codeDiagnosticCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[bufferPosition + 2],
                        EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[bufferPosition + 6], bufferObd2[bufferPosition + 7])));
                }

                if ((bufferObd2[bufferPosition + 8] + bufferObd2[bufferPosition + 9]) > 0)
                {
                    codeDiagnosticCollection.Add(new EmissionRelatedInfoReturn(bufferObd2[bufferPosition + 2],
                        EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[bufferPosition + 8], bufferObd2[bufferPosition + 9])));
                }
            }

            return codeDiagnosticCollection;

		}

		public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetVehicleSpecificInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

			dataAccessBase.Write("0902\r");

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			// This checks the IsError flag rather than matching error text, and any error makes
			// the method return null.
			if (table.IsError)
			{
				return null;
			}
			
			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			// Frames are 11 bytes long, so a byte count of 11 or more that is not a multiple of 11
			// means a frame was cut short, and the method returns null.
			if ((bufferSize % 11) != 0 && bufferSize >= 11)//Check if there are any incomplete frames in response. If are abort.
			{
				return null;
			}

			VehicleSpecificInformation vehicleInformation = new VehicleSpecificInformation();

			for (int bufferPosition = 0; bufferPosition <= bufferSize - 1; bufferPosition += 11)
			{
				// Bytes 6 to 9 of each frame are appended as characters and zero bytes are left
				// out, so a frame ending 0x00, 0x00, 0x00, 0x31 adds "1".
				if (bufferObd2[bufferPosition + 6] != 0x00)
				{
					vehicleInformation.VIN += Convert.ToString((char)bufferObd2[bufferPosition + 6]);
				}

				if (bufferObd2[bufferPosition + 7] != 0x00)
				{
					vehicleInformation.VIN += Convert.ToString((char)bufferObd2[bufferPosition + 7]);
				}

				if (bufferObd2[bufferPosition + 8] != 0x00)
				{
					vehicleInformation.VIN += Convert.ToString((char)bufferObd2[bufferPosition + 8]);
				}

				if (bufferObd2[bufferPosition + 9] != 0x00)
				{
					vehicleInformation.VIN += Convert.ToString((char)bufferObd2[bufferPosition + 9]);
				}
			}

			return vehicleInformation;
		}

		public override Double GetFuelRailPressure(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetFuelRailPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

			if (mode == 0x02)
			{
				dataAccessBase.Write("0" + mode + "0A00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0A\r");
			}

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			if (table.ErrorResp != String.Empty)
			{
				return 0;
			}

			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			for (int bufferPosition = 0; bufferPosition <= bufferSize - 7; bufferPosition += 7)
			{
				if (ecuTarget == bufferObd2[bufferPosition + 2])
				{
					// The byte is multiplied by 3 and then by 0.1450377, so 100 gives 300 *
					// 0.1450377 = 43.51131.
					return bufferObd2[bufferPosition + 5 + ((mode == 0x02) ? 1 : 0)] * 3 * 0.1450377;
				}
			}

			return 0;
		}

		public override TestDataReturn GetTestDataInformation(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_0808::GetTestDataInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

			// This is the same mode 1, PID 01 request as GetMilStatusDtcCount, read here for the
			// monitor bytes after byte 5.
			dataAccessBase.Write("0101\r");

			LORBETORResponseTable table = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			int bufferSize = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(table.DataResp, ref bufferObd2);

			TestDataReturn testData = new TestDataReturn();
			for (int bufferPosition = 0; bufferPosition <= bufferSize - 10; bufferPosition += 10)
			{
				// Byte 6 holds both the availability bits (0x01 to 0x04) and the completeness bits
				// (0x10 to 0x40) for the general monitors. Bytes 7 and 8 hold the same two kinds
				// of bits for eight further monitors.
				if (ecuTarget == bufferObd2[bufferPosition + 2])
				{
					//Byte B - Test Availability: General
					testData.mIsSupportedMisfire = (bufferObd2[bufferPosition + 6] & 0x01) != 0x00;
					testData.mIsSupportedFuelSystem = (bufferObd2[bufferPosition + 6] & 0x02) != 0x00;
					testData.mIsSupportedComprehensiceComponent = (bufferObd2[bufferPosition + 6] & 0x04) != 0x00;

					//Byte C - Test Completeness: General
					testData.mIsCompleteMisfire = (bufferObd2[bufferPosition + 6] & 0x10) == 0x00; //Complete is inverted!
					// A set bit means the test is not complete, so byte 6 = 0x11 marks misfire as
					// supported but not complete.
					testData.mIsCompleteFuelSystem = (bufferObd2[bufferPosition + 6] & 0x20) == 0x00; 
					testData.mIsCompleteComprehensiceComponent = (bufferObd2[bufferPosition + 6] & 0x40) == 0x00; 

					//Byte D - Test Availability: Spark Ignition
					testData.mIsSupportedCatalyst = (bufferObd2[bufferPosition + 7] & 0x01) != 0x00;
					testData.mIsSupportedHeatedCatalyst = (bufferObd2[bufferPosition + 7] & 0x02) != 0x00;
					testData.mIsSupportedEvaporativeSystem = (bufferObd2[bufferPosition + 7] & 0x04) != 0x00;
					testData.mIsSupportedSecondaryAirSystem = (bufferObd2[bufferPosition + 7] & 0x08) != 0x00;
					testData.mIsSupportedACSystemRefrigerant = (bufferObd2[bufferPosition + 7] & 0x10) != 0x00;
					testData.mIsSupportedOxygonSensor = (bufferObd2[bufferPosition + 7] & 0x20) != 0x00;
					testData.mIsSupportedOxygonSensorHeater = (bufferObd2[bufferPosition + 7] & 0x40) != 0x00;
					testData.mIsSupportedERGSystem = (bufferObd2[bufferPosition + 7] & 0x80) != 0x00;
					
					//Byte E - Test Completeness: Spark Ignition
					testData.mIsCompleteCatalyst = (bufferObd2[bufferPosition + 8] & 0x01) == 0x00; //Complete is inverted!
					// Same inverted rule for byte 8: 0x00 marks every listed test complete, and
					// 0xFF marks none complete.
					testData.mIsCompleteHeatedCatalyst = (bufferObd2[bufferPosition + 8] & 0x02) == 0x00;
					testData.mIsCompleteEvaporativeSystem = (bufferObd2[bufferPosition + 8] & 0x04) == 0x00;
					testData.mIsCompleteSecondaryAirSystem = (bufferObd2[bufferPosition + 8] & 0x08) == 0x00;
					testData.mIsCompleteACSystemRefrigerant = (bufferObd2[bufferPosition + 8] & 0x10) == 0x00;
					testData.mIsCompleteOxygonSensor = (bufferObd2[bufferPosition + 8] & 0x20) == 0x00;
					testData.mIsCompleteOxygonSensorHeater = (bufferObd2[bufferPosition + 8] & 0x40) == 0x00;
					testData.mIsCompleteERGSystem = (bufferObd2[bufferPosition + 8] & 0x80) == 0x00;
				}
			}
			// As in GetMilStatusDtcCount, the last frame from ecuTarget wins. With no match, the
			// object comes back just as it was constructed.
			return testData;
		}
	}
}
