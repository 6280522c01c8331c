namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
	using System;
	using System.Collections;
	using System.Collections.ObjectModel;
	using TELDAFEN.CarDiagnosticCenter;
	using TELDAFEN.CarDiagnosticCenter.DataAccess;
	using TELDAFEN.CarDiagnosticCenter.MBExceptions;
	using TELDAFEN.CarDiagnosticCenter.Obd2;
	using TELDAFEN.CarDiagnosticCenter.TraceLogger;

	/// <summary>
	/// KWP2000 fast init protocol
	/// </summary>
	internal class Obd2ProtocolKwp2000Fast : Obd2ProtocolLORBETORBase
	{
		#region General Methods

			/// <summary>
			/// Constructor of Obd2 lorbetor protocol library
			/// </summary>
		public Obd2ProtocolKwp2000Fast(DataAccessBase dataAccess, byte[] buffer)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::Obd2ProtocolKwp2000Fast", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			dataAccessBase = dataAccess;
			bufferObd2 = buffer;
		}

			/// <summary>
			/// get all supported pids(for mode from 1 to 9)
			/// </summary>
		public override void GetSupportedPidFromMode(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetSupportedPidFromMode", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//get mode value
			if((mode < 1) || (mode > 9))
			{
				// Modes outside 1 to 9 have no row in the 9 x 4 response array.
				throw new MBGeneralException("mode has no valid PID");
			}
			//if already got supported pids
			else if(HasSupportedPids(ecuTarget, mode))
			{
				// Cached result: nothing is sent to the adapter and the earlier bitmap stands.
				return;
			}
			//send obd2 msg
			if(2 == mode)//mode 2 must have 00 0000 (5 bytes frame message)
			{
				dataAccessBase.Write("0" + mode + "0000\r");
			}
			else//others must have 000 (4 bytes frame message)
			{
				dataAccessBase.Write("0" + mode + "00\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);
			// Only row mode - 1 is filled. Bytes are ORed, so several frames from the same ECU
			// merge into one bitmap instead of the last frame winning.
			byte[,] supportedPids = new byte[9, 4];
			// Each ECU reply takes 10 bytes in the buffer, and the ECU address is at offset 2. The
			// four bitmap bytes start at offset 5. In mode 2 they start at offset 6 and the reply
			// takes 11 bytes, because the request and reply carry an extra frame byte.
			for(int ii = 0; ii <= (size - 10); ii += (2 == mode) ? 11 : 10)
			{
				if(ecuTarget == bufferObd2[ii + 2])
				{
					supportedPids[mode - 1, 0] |= bufferObd2[ii + 5 + ((2 == mode) ? 1 : 0)];
					supportedPids[mode - 1, 1] |= bufferObd2[ii + 6 + ((2 == mode) ? 1 : 0)];
					supportedPids[mode - 1, 2] |= bufferObd2[ii + 7 + ((2 == mode) ? 1 : 0)];
					supportedPids[mode - 1, 3] |= bufferObd2[ii + 8 + ((2 == mode) ? 1 : 0)];
				}
			}
			Hashtable hashTable;
			if(supportedPidsHashAll.ContainsKey(mode))
				hashTable = (Hashtable)supportedPidsHashAll[mode];
			else
				hashTable = new Hashtable();
			// Replaces any earlier bitmap for this ECU within the mode's table.
			if(hashTable.ContainsKey(ecuTarget))
			{
				hashTable.Remove(ecuTarget);
			}
			hashTable.Add(ecuTarget, supportedPids);
			// The mode's table may already hold other ECUs, so it is stored or replaced here.
			// The result is that each mode is queried from the adapter at most once per ECU.
			supportedPidsHashAll[mode] = hashTable;
			Program.mbDeb.WriteLog("supportedPIDs 0:" + supportedPids[mode - 1, 0]);
			Program.mbDeb.WriteLog("supportedPIDs 1:" + supportedPids[mode - 1, 1]);
			Program.mbDeb.WriteLog("supportedPIDs 2:" + supportedPids[mode - 1, 2]);
			Program.mbDeb.WriteLog("supportedPIDs 3:" + supportedPids[mode - 1, 3]);
		}

			/// <summary>
			/// get ECU list
			/// </summary>
			/// <returns>ECU list</returns>
		public override Collection<long> GetECUList()
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetECUList", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			dataAccessBase.Write("0100\r");
			//parse result message
			int msgNum = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(
				ref dataAccessBase)).DataResp, ref bufferObd2);
			Collection<long> ecuArray = new Collection<long>();
			// One entry per 10-byte reply, taken from the address byte. An ECU that answers with
			// several frames is added more than once, and duplicates are not removed.
			for(int ii = 0; ii <= (msgNum - 10); ii += 10)
			{
				ecuArray.Add(bufferObd2[ii+2]);
			}
			return ecuArray;
		}

		/// <summary>
		/// get all supported pids(for mode from 1 to 9)
		/// </summary>
		public override void GetSupportedPidFromModeExt(int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetSupportedPidFromModeExt", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			throw new NotImplementedException();
		}

			/// <summary>
			/// get freeze frame data(mode2, PID 0x02)
			/// </summary>
			/// <param name="ecuTarget">the ecu target</param>
			/// <returns>get the PID and freeze frame code</returns>
		public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetFreezeFrameData", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			dataAccessBase.Write("020200\r");
			//parse result message
			LORBETORResponseTable lorbetorResponse = Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			Collection<FreezeFrameReturn> fullFreezeFrame = new Collection<FreezeFrameReturn>();
			// Only the exact text "NO DATA" yields an empty list. Any other error text still goes
			// on to parsing.
			if(lorbetorResponse.ErrorResp == "NO DATA")
			{
				return fullFreezeFrame;
			}
			int msgNum = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(lorbetorResponse.DataResp, ref bufferObd2);
			// Freeze frame replies are 9 bytes each. The code is built from bytes 6 and 7 as hex,
			// so 0x01, 0x33 gives "P0133". The third value is the plain sum of those two bytes,
			// 0x01 + 0x33 = 52.
			for(int ii = 0; ii <= (msgNum - 9); ii += 9)
			{
				if(ecuTarget == bufferObd2[ii+2])
				{
					fullFreezeFrame.Add(new FreezeFrameReturn(bufferObd2[ii+2], EmissionRelatedInfoReturn.CastErrorCodeToString(
						 bufferObd2[ii+6], bufferObd2[ii+7]), 
						 bufferObd2[ii+6]+bufferObd2[ii+7]));
				}
			}
			return fullFreezeFrame;
		}

		/// <summary>
		/// get speed(mode1, PID 0x0D)
		/// </summary>
		/// <returns>speed</returns>
		public override byte GetSpeed(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetSpeed", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0D00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0D\r");
			}
			//parse result message
			LORBETORResponseTable lorbetorResponse = Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			// Any adapter error text returns 0, which cannot be told apart from a real reading of
			// 0 km/h.
			if(lorbetorResponse.ErrorResp != string.Empty)
				return 0;
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(lorbetorResponse.DataResp, ref bufferObd2);
			// Reads the first reply only, whatever ecuTarget is.
			return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)];
		}
		/// <summary>
		/// get ignition timing1 cylinder advance(mode1, PID 0x0E)
		/// </summary>
		public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
		{
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0E00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0E\r");
			}
			//parse result message
			LORBETORResponseTable lorbetorResponse = Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			if(lorbetorResponse.ErrorResp != string.Empty)
				return 0;
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(lorbetorResponse.DataResp, ref bufferObd2);
			// Offset by 128 and halved. For example, 0x90 = 144 gives (144 - 128) / 2 = 8.0, and
			// 0x00 gives -64.0.
			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128)/2.0);
		}
		/// <summary>
		/// get intake manifold pressure(mode1, PID 0x0B)
		/// </summary>
		public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetIntakeManifoldPressure", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0B00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0B\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);

			// The reply is not checked for an error before reading byte 5, so the value comes from
			// whatever the buffer holds at that position.
			return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)];
		}

		/// <summary>
		/// get MIL status and Dtc count(mode1, PID 0x01)
		/// </summary>
		/// <returns>get MIL status the Dtc count information</returns>
		public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetMilStatusDtcCount", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			dataAccessBase.Write("0101\r");
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, ref bufferObd2);

			// Bit 7 is the MIL flag and the low 7 bits are the code count. For example, 0x83 gives
			// MIL on with 3 codes, and 0x05 gives MIL off with 5 codes. The 10-byte reply of
			// ecuTarget is read; with none, the MIL is off with no codes.
			byte byteA = 0;
			for(int ii = 0; ii <= (size - 10); ii += 10)
			{
				if(ecuTarget == bufferObd2[ii + 2])
				{
					byteA = bufferObd2[ii + 5];
				}
			}
			return new MilStatusDtcCountReturn((byteA < 128) ? false: true, 
				(byteA < 128) ? byteA : (byte)(byteA - 128));
		}

		/// <summary>
		/// get engine RPM(mode1, PID 0x0C)
		/// </summary>
		/// <returns>engine RPM</returns>
		public override int GetRPM(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetRPM", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0C00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0C\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);
			
			// Two bytes in quarter-rpm steps. For example, 0x1A, 0xF8 gives (26 * 256 + 248) / 4 =
			// 1726 rpm, and integer division drops the remainder.
			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)]*256)+bufferObd2[6 + ((mode == 0x02) ? 1 : 0)])/4;
		}

		/// <summary>
		/// get engine coolant temperature(mode1, PID 0x05)
		/// </summary>
		/// <returns>engine coolant temperature</returns>
		public override int GetEngineCoolTemp(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetEngineCoolTemp", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0500\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "05\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);

			// Offset of 40. For example, 0x5A = 90 gives 50, and 0x00 gives -40.
			return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)]-40;
		}

		/// <summary>
		/// get fuel status system1(mode1, PID 0x03)
		/// </summary>
		/// <returns>fuel status system1</returns>
		public override string GetFuelStatusSystem1(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetFuelStatusSystem1", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0300\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "03\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);

			int offset = 0;
			// The loop is bounded by the length byte at index 1, not by size. The first message is
			// read at offset 5 (6 in mode 2), and later ones at offset 3 of their 10-byte stride
			// position, because offset becomes -2.
			for(int ii = 0;(ii + 8) <= bufferObd2[1]; ii += 10)
			{
				int val = bufferObd2[ii + 5 + offset + ((2 == mode) ? 1 : 0)];
				// Bits are tested from 0x01 upward and the first set bit decides the result. For
				// example, 0x03 reports "open loop". If no bit is set in any message, an empty
				// string is returned.
				if((val & 0x01) != 0)
				{
					return "open loop";
				}
				else if((val & 0x02) != 0)
				{
					return "closed loop";
				}
				else if((val & 0x04) != 0)
				{
					return "open loop drive";
				}
				else if((val & 0x08) != 0)
				{
					return "open loop fault";
				}
				else if((val & 0x10) != 0)
				{
					return "close loop fault";
				}
				offset = -2;
			}
			return string.Empty;
		}

		/// <summary>
		/// get calculated load value(mode1, PID 0x04)
		/// </summary>
		/// <returns>calculated load value</returns>
		public override double GetCalculatedLoadValue(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetCalculatedLoadValue", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0400\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "04\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);

			// Scaled to percent: 255 gives 100.0 and 128 gives about 50.2.
			return (((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)]*100.0)/255.0));
		}

		/// <summary>
		/// get short fuel trim(mode1, PID 0x06)
		/// </summary>
		/// <returns>short fuel trim</returns>
		public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetShortFuelTrimBank1", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0600\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "06\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);

			// 128 is zero trim. For example, 0x90 = 144 gives (16 * 100) / 128 = 12.5, and 0x00
			// gives -100.0.
			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128)*100.0)/128.0;
		}

		/// <summary>
		/// get long fuel trim(mode1, PID 0x07)
		/// </summary>
		/// <returns>long fuel trim</returns>
		public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetLongFuelTrimBank1", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0700\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "07\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);

			// Same scaling as short trim: 128 gives 0 and 0xFF gives about 99.2.
			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128)*100.0)/128.0;
		}

		/// <summary>
		/// get short fuel trim(mode1, PID 0x08)
		/// </summary>
		/// <returns>short fuel trim</returns>
		public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetShortFuelTrimBank2", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0800\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "08\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);

			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128)*100.0)/128.0;
		}

		/// <summary>
		/// get long fuel trim(mode1, PID 0x09)
		/// </summary>
		/// <returns>long fuel trim</returns>
		public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetLongFuelTrimBank2", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0900\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "09\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);

			return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128)*100.0)/128.0;
		}

		/// <summary>
		/// get absolut throttle position(mode1, PID 0x11)
		/// </summary>
		/// <returns>absolution throttle position</returns>
		public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetAbsolutThrottlePosition", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "1100\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "11\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);
			// 255 gives 100.0 percent and 0x33 = 51 gives 20.0.
			return (bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100) / 255.0;
		}

		/// <summary>
		/// get intake air temperature(mode1, PID 0x0F)
		/// </summary>
		/// <returns>intake air temperature</returns>
		public override int GetIntakeAirTemperature(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetIntakeAirTemperature", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0F00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0F\r");
			}
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);

			// Offset of 40, the same as coolant temperature. For example, 0x3C = 60 gives 20.
			return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 40;
		}

		/// <summary>
		/// get OBD type(mode1, PID 0x1C)
		/// </summary>
		/// <returns>OBD type</returns>
		public override int GetOBDType()
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetOBDType", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			dataAccessBase.Write("011C\r");
			//parse result message
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(
				Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase)).DataResp, 
				ref bufferObd2);

			return bufferObd2[5];
		}

		/// <summary>
		/// get mass air flow rate(mode1, PID 0x10)
		/// </summary>
		public override double GetAirFlowRate(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetAirFlowRate", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "1000\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "10\r");
			}
			//parse result message
			LORBETORResponseTable lorbetorResponse = Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			if(lorbetorResponse.ErrorResp != string.Empty)
				return 0;
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(lorbetorResponse.DataResp, ref bufferObd2);
			// The loop assumes 8-byte replies. The first reply whose address matches ecuTarget
			// wins, and 0 is returned when none matches.
			for(int ii = 0; ii <= (size - 8); ii += 8)
			{
				if(ecuTarget == bufferObd2[ii+2])
				{
					// Two bytes in hundredths. For example, 0x01, 0xF4 = 500 gives 5.0.
					return (((bufferObd2[ii + 5 + ((mode == 0x02) ? 1 : 0)]*256) + bufferObd2[ii + 6 + ((mode == 0x02) ? 1 : 0)])*0.01);
				}
			}
			return 0;
		}

		/// <summary>
		/// clear all Emission Related Info (Mode 4)
		/// </summary>
		public override void ClearAllEmissionRelatedInfo()
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::ClearAllEmissionRelatedInfo", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			dataAccessBase.Write("04\r");
			//parse result message
			Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
		}

		/// <summary>
		/// get the protocol name
		/// </summary>
		/// <returns>the protocol name</returns>
		public override string GetProtocolName()
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetProtocolName", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//get Protocol Name
			return Obd2ProtocolBase.ConvertProtocolToName(Obd2Protocol.Kwp2000FastInit);
		}

		/// <summary>
		/// get Emission Related Info (Mode 3)
		/// </summary>
		/// <returns>Emission Related Info</returns>
		public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetEmissionRelatedInfo", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			dataAccessBase.Write("03\r");
			//parse result message
			LORBETORResponseTable lorbetorResponse = Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			Collection<EmissionRelatedInfoReturn> emissionRelatedInfo = 
				new Collection<EmissionRelatedInfoReturn>();
			if(lorbetorResponse.ErrorResp == "NO DATA")
			{
				return emissionRelatedInfo;
			}
			int msgNum = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(lorbetorResponse.DataResp, ref bufferObd2);
			// Mode 3 and mode 7 replies are 11 bytes each and hold three code pairs, at offsets
			// 4-5, 6-7 and 8-9. A pair whose bytes sum to 0 is an empty slot and is skipped.
			for(int ii = 0; ii <= (msgNum - 11); ii += 11)
			{
				if(0 < bufferObd2[ii + 4] + bufferObd2[ii + 5])
				{
					emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[ii+2], 
						EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[ii + 4], bufferObd2[ii + 5])));
				}
				if(0 < bufferObd2[ii + 6] + bufferObd2[ii + 7])
				{
					emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[ii+2], 
						EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[ii + 6], bufferObd2[ii + 7])));
				}
				if(0 < bufferObd2[ii + 8] + bufferObd2[ii + 9])
				{
					emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[ii+2], 
						EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[ii + 8], bufferObd2[ii + 9])));
				}
			}
			return emissionRelatedInfo;
		}

		/// <summary>
		/// get Pending Emission Related Info (Mode 7)
		/// </summary>
		/// <returns>Pending Emission Related Info</returns>
		public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetPendingEmissionRelatedInfo", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			dataAccessBase.Write("07\r");
			//parse result message
			LORBETORResponseTable lorbetorResponse = Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			Collection<EmissionRelatedInfoReturn> emissionRelatedInfo = 
				new Collection<EmissionRelatedInfoReturn>();
			if(lorbetorResponse.ErrorResp == "NO DATA")
			{
				return emissionRelatedInfo;
			}
			int msgNum = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(lorbetorResponse.DataResp, ref bufferObd2);
			// Same layout as mode 3: 11-byte replies with three code pairs, and all-zero pairs
			// skipped.
			for(int ii = 0; ii <= (msgNum - 11); ii += 11)
			{
				if(0 < bufferObd2[ii + 4] + bufferObd2[ii + 5])
				{
					emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[ii+2], 
						EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[ii + 4], bufferObd2[ii + 5])));
				}
				if(0 < bufferObd2[ii + 6] + bufferObd2[ii + 7])
				{
					emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[ii+2], 
						EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[ii + 6], bufferObd2[ii + 7])));
				}
				if(0 < bufferObd2[ii + 8] + bufferObd2[ii + 9])
				{
					emissionRelatedInfo.Add(new EmissionRelatedInfoReturn(bufferObd2[ii+2], 
						EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[ii + 8], bufferObd2[ii + 9])));
				}
			}
			return emissionRelatedInfo;
		}

		/// <summary>
		/// get Vehicle Specific Information (Mode 9, PID 02)
		/// </summary>
		/// <returns>Vehicle VIN Information</returns>
		public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetVehicleSpecificInformation", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			dataAccessBase.Write("0902\r");
			//parse result message
			LORBETORResponseTable lorbetorResponse = Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			// This check uses IsError rather than ErrorResp, so any error, including "NO DATA",
			// returns null.
			if(lorbetorResponse.IsError)
			{
				return null;
			}
			int msgNum = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(lorbetorResponse.DataResp, ref bufferObd2);
			// The reply must be a whole number of 11-byte messages, otherwise null is returned.
			// For example, 55 bytes is 5 messages.
			if((msgNum % 11) != 0)
			{
				return null;
			}
			VehicleSpecificInformation vsi = new VehicleSpecificInformation();
			// Each message adds up to four VIN characters from bytes 6 to 9. Zero padding bytes
			// are dropped, so 5 full messages give 20 characters at most.
			for(int ii = 0; ii <= (msgNum - 1); ii += 11)
			{
				if(bufferObd2[ii+6] != 0) vsi.VIN += Convert.ToString((char)bufferObd2[ii+6]);
				if(bufferObd2[ii+7] != 0) vsi.VIN += Convert.ToString((char)bufferObd2[ii+7]);
				if(bufferObd2[ii+8] != 0) vsi.VIN += Convert.ToString((char)bufferObd2[ii+8]);
				if(bufferObd2[ii+9] != 0) vsi.VIN += Convert.ToString((char)bufferObd2[ii+9]);
			}
			return vsi;
		}

		/// <summary>
		/// get fuel rail pressure(mode1, PID 0x0A)
		/// </summary>
		/// <returns>fuel rail pressure(psi)</returns>
		public override double GetFuelRailPressure(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetFuelRailPressure", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			if(2 == mode)
			{
				dataAccessBase.Write("0" + mode + "0A00\r");
			}
			else
			{
				dataAccessBase.Write("0" + mode + "0A\r");
			}
			//parse result message
			LORBETORResponseTable lorbetorResponse = Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
			if(lorbetorResponse.ErrorResp != string.Empty)
				return 0;
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(lorbetorResponse.DataResp, ref bufferObd2);
			for(int ii = 0; ii <= (size - 7); ii += 7)
			{
				if(ecuTarget == bufferObd2[ii+2])
				{
					// The byte is scaled by 3 and then multiplied by a pressure conversion factor.
					// For example, 100 gives 300 * 0.1450377, about 43.5.
					return ((bufferObd2[ii+5 + ((mode == 0x02) ? 1 : 0)]*3)*0.1450377);
				}
			}
			return 0;
		}

		/// <summary>
		/// get test data information (Mode 1, Pid1)
		/// </summary>
		/// <returns>Test Data Information</returns>
		public override TestDataReturn GetTestDataInformation(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@_Obd2ProtocolKwp2000Fast::GetTestDataInformation", 
				MBTraceLogger.MBTraceTypes.Obd2Communication);
			//send obd2 msg
			dataAccessBase.Write("0101\r");
			//parse result message
			LORBETORResponseTable lorbetorResponse = Obd2InterfaceDiamexDXM.FormatResponseData(
				Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

			TestDataReturn testData = new TestDataReturn();
			int size = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(lorbetorResponse.DataResp, ref bufferObd2);
			// Only replies whose address matches ecuTarget are used. If several match, the last
			// one overwrites the fields. If none match, the defaults of a new TestDataReturn are
			// returned.
			for(int ii = 0;ii <= size - 10;ii+=10)
			{
				if(ecuTarget == bufferObd2[ii+2])
				{
					// In the bytes at offsets 6 to 8, a set support bit means supported. For
					// completion, the bit's meaning is inverted: a clear bit means the test is
					// complete.
					testData.mIsSupportedMisfire = (bufferObd2[ii + 6] & 0x01) != 0;
					testData.mIsSupportedFuelSystem = (bufferObd2[ii + 6] & 0x02) != 0;
					testData.mIsSupportedComprehensiceComponent = (bufferObd2[ii + 6] & 0x04) != 0;
					testData.mIsCompleteMisfire = (bufferObd2[ii + 6] & 0x10) == 0;
					testData.mIsCompleteFuelSystem = (bufferObd2[ii + 6] & 0x20) == 0;
					testData.mIsCompleteComprehensiceComponent = (bufferObd2[ii + 6] & 0x40) == 0;
					
					testData.mIsSupportedCatalyst = (bufferObd2[ii + 7] & 0x01) != 0;
					testData.mIsSupportedHeatedCatalyst = (bufferObd2[ii + 7] & 0x02) != 0;
					testData.mIsSupportedEvaporativeSystem = (bufferObd2[ii + 7] & 0x04) != 0;
					testData.mIsSupportedSecondaryAirSystem = (bufferObd2[ii + 7] & 0x08) != 0;
					testData.mIsSupportedACSystemRefrigerant = (bufferObd2[ii + 7] & 0x10) != 0;
					testData.mIsSupportedOxygonSensor = (bufferObd2[ii + 7] & 0x20) != 0;
					testData.mIsSupportedOxygonSensorHeater = (bufferObd2[ii + 7] & 0x40) != 0;
					testData.mIsSupportedERGSystem = (bufferObd2[ii + 7] & 0x80) != 0;

					// Completion bits in byte 8 line up with the support bits in byte 7. For
					// example, 0x01 in both means the catalyst test is supported but not yet
					// complete.
					testData.mIsCompleteCatalyst = (bufferObd2[ii + 8] & 0x01) == 0;
					testData.mIsCompleteHeatedCatalyst = (bufferObd2[ii + 8] & 0x02) == 0;
					testData.mIsCompleteEvaporativeSystem = (bufferObd2[ii + 8] & 0x04) == 0;
					testData.mIsCompleteSecondaryAirSystem = (bufferObd2[ii + 8] & 0x08) == 0;
					testData.mIsCompleteACSystemRefrigerant = (bufferObd2[ii + 8] & 0x10) == 0;
					testData.mIsCompleteOxygonSensor = (bufferObd2[ii + 8] & 0x20) == 0;
					testData.mIsCompleteOxygonSensorHeater = (bufferObd2[ii + 8] & 0x40) == 0;
					testData.mIsCompleteERGSystem = (bufferObd2[ii + 8] & 0x80) == 0;
				}
			}
			return testData;
		}
		#endregion
	}
}
