/*
 * Talks OBD2 over a K-line serial link. Obd2InterfaceKL wakes the ECU by toggling the break state
 * in a timed bit pattern, reads the sync and key bytes, answers with the inverted last key byte
 * and records which of two ISO 9141-2 variants the key bytes name. Setting ProtocolType then
 * builds the matching protocol object around the same data access and buffer, and GenericMode
 * hands it out. The 08 08 protocol sends six-byte requests, reading one byte after each write, and
 * gathers replies with ReadResponse until a read throws. InitializeInterface does not create the
 * protocol object, so ProtocolType must still be set afterwards.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Security.Cryptography;

using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.KL
{
	/// <summary>
	/// Holds the K-line session state: the data access, the selected protocol object and the buffer
	/// handed to it. DataAccess must be set, or passed to the constructor, before
	/// InitializeInterface, IsInterfaceReady or the ProtocolType setter, since each of them uses
	/// mDataAccess directly.
	/// </summary>
	class Obd2InterfaceKL : Obd2InterfaceBase
	{
		#region local member

		/// <summary>
		/// Serial link used for the wake-up sequence and handed to each protocol object when
		/// ProtocolType is set; replacing it later does not update a protocol object that already
		/// exists.
		/// </summary>
		DataAccess.DataAccessBase mDataAccess;

		/// <summary>
		/// Protocol object created by the ProtocolType setter; it stays null until then and is set
		/// back to null for any protocol other than the two ISO 9141-2 variants, which makes
		/// GenericMode throw.
		/// </summary>
		Obd2ProtocolKLBase mCommand;

		/// <summary>
		/// Written both by the ProtocolType setter and by InitializeInterface when the key bytes
		/// match; read back by the ProtocolType getter and by ReadFoundProtocol.
		/// </summary>
		Obd2Protocol mProtocolType;
		
		private const int timeoutInterval = 1000;

		#endregion

		#region public member

		public override Obd2Protocol ProtocolType
		{
			get
			{
				Program.mbDeb.WriteLog("@Obd2InterfaceKKL::ProtocolType:get",MBTraceLogger.MBTraceTypes.Obd2Communication);

				return mProtocolType;
			}
			set
			{	
				Program.mbDeb.WriteLog("@Obd2InterfaceKKL::ProtocolType:set", MBTraceLogger.MBTraceTypes.Obd2Communication);

				// Create the right protocol instance
				switch (value)
				{
					// Both cases pass the current mDataAccess and this instance's bufferObd2, so
					// the new protocol object starts out with the buffer InitializeInterface
					// filled.
					case Obd2Protocol.Iso914120808:
						mCommand = new Obd2ProtocolIso91412_0808(mDataAccess, bufferObd2);
						break;

					case Obd2Protocol.Iso914129494:
						mCommand = new Obd2ProtocolIso91412_9494(mDataAccess, bufferObd2);
						break;

					default:
						// Any other value leaves no protocol object, yet the value is still stored
						// below, so ProtocolType and ReadFoundProtocol report it while GenericMode
						// throws.
						mCommand = null;
						break;
				}

				mProtocolType = value;
			}
		}

		public override DataAccess.DataAccessBase DataAccess
		{
			get
			{
				return mDataAccess;
			}
			set
			{
				mDataAccess = value;
			}
		}
		
		/// <summary>
		/// The genric mode
		/// </summary>
		/// <returns>
		/// The genric mode
		/// </returns>
		/// <exception cref="MBGeneralException">
		/// Thrown if the command pointer is null
		/// </exception>
		public override Obd2ProtocolBase GenericMode
		{
			get
			{
				Program.mbDeb.WriteLog("@Obd2InterfaceKKL::GenericMode:get", MBTraceLogger.MBTraceTypes.Obd2Communication);
				// mCommand is only assigned in the ProtocolType setter, so this property throws
				// until that setter has run with a known protocol.
				if(mCommand == null)
				{
					throw new MBGeneralException("Protocol isn't initialisized, yet. Make sure you are setting 'ProtocolType' first.");
				}
				
				return mCommand;
			}
		}
		
		#endregion

		#region local member function
		
		/// <summary>
		/// Work buffer: InitializeInterface fills bytes 0 to 7 and the rest stays zero. The field
		/// initializer runs before any constructor body, so the array exists when the ProtocolType
		/// setter passes it on. Protocol methods replace their own reference with the array
		/// ReadResponse returns, so after their first request they no longer share this array.
		/// </summary>
		private byte[] bufferObd2 = new byte[256];
		
		#endregion

		#region public member function

		/// <summary>
		/// Leaves mDataAccess null; the DataAccess property has to be set before any call that
		/// talks to the bus.
		/// </summary>
		public Obd2InterfaceKL()
		{
			Program.mbDeb.WriteLog("@Obd2InterfaceKKL::Obd2InterfaceKKL()", MBTraceLogger.MBTraceTypes.Obd2Communication);
		}

		public Obd2InterfaceKL(DataAccess.DataAccessBase dataAccess)
		{
			Program.mbDeb.WriteLog("@Obd2InterfaceKKL::Obd2InterfaceKKL(DataAccess)", MBTraceLogger.MBTraceTypes.Obd2Communication);
			mDataAccess = dataAccess;
		}
		
		public override string GetInterfaceName()
		{
			return "OBD2 KKL Interface";
		}
		
		/// <summary>
		/// Runs the wake-up handshake and records the detected protocol in mProtocolType. It always
		/// returns an empty string and does not create the protocol object, so ProtocolType must
		/// still be set before GenericMode is used. If the key bytes match neither variant,
		/// mProtocolType keeps its previous value.
		/// </summary>
		public override string InitializeInterface()
		{
			Program.mbDeb.WriteLog("@Obd2InterfaceKL::InitializeInterface", MBTraceLogger.MBTraceTypes.Obd2Communication);
			// Reads during the handshake wait up to 2000 ms, much longer than the 50 ms the
			// protocol methods pass to ReadResponse.
			mDataAccess.ReadTimeout = 2000;
			
			// BreakState true holds the line in the break condition. Each 200 ms is one bit time:
			// one 200 ms break bit, then alternating 400 ms (two-bit) released and break
			// stretches, ending released; the short 20 ms pause comes before the first read.
			mDataAccess.BreakState = true;
			System.Threading.Thread.Sleep(200);
			mDataAccess.BreakState = false;
			System.Threading.Thread.Sleep(400);
			mDataAccess.BreakState = true;
			System.Threading.Thread.Sleep(400);
			mDataAccess.BreakState = false;
			System.Threading.Thread.Sleep(400);
			mDataAccess.BreakState = true;
			System.Threading.Thread.Sleep(400);
			mDataAccess.BreakState = false;
			System.Threading.Thread.Sleep(20);

			// Six bytes are read; the checks below expect the 0x55 sync byte at index 3 and the
			// two key bytes at indexes 4 and 5.
			bufferObd2[0]= mDataAccess.Read();
			bufferObd2[1]= mDataAccess.Read();
			bufferObd2[2]= mDataAccess.Read();
			bufferObd2[3]= mDataAccess.Read();
			bufferObd2[4]= mDataAccess.Read();
			bufferObd2[5]= mDataAccess.Read();
			
			System.Threading.Thread.Sleep(20);

			// Sends back the bitwise inverse of the second key byte, e.g. 0x08 is answered with
			// 0xF7 and 0x94 with 0x6B.
			mDataAccess.Write((byte)~bufferObd2[5]);

			// The two bytes that follow the inverted key byte are kept at indexes 6 and 7 and are
			// only used in the trace below.
			bufferObd2[6]= mDataAccess.Read();
			bufferObd2[7]= mDataAccess.Read();
			
			// Only these two exact sync and key byte combinations select a protocol; any other
			// bytes leave mProtocolType unchanged.
			if( bufferObd2[3] == 0x55 && bufferObd2[4] == 0x08 && bufferObd2[5] == 0x08 )
			{
				mProtocolType = Obd2Protocol.Iso914120808;
			}
			else if( bufferObd2[3] == 0x55 && bufferObd2[4] == 0x94 && bufferObd2[5] == 0x94 )
			{
				mProtocolType = Obd2Protocol.Iso914129494;
			}
			
			Program.mbDeb.WriteLog("TmpBuffer: "+
				MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
				MBTraceLogger.MBTraceTypes.Obd2Communication);

			return string.Empty;
		}
		
		/// <summary>
		/// Only writes a trace entry; the data access is left as it is.
		/// </summary>
		public override void CloseInterface()
		{
			Program.mbDeb.WriteLog("@Obd2InterfaceKL::CloseInterface", MBTraceLogger.MBTraceTypes.Obd2Communication);
			return;
		}

		/// <summary>
		/// Writes a zero byte and reports ready only if the next byte read is also zero; any other
		/// byte gives false.
		/// </summary>
		public override bool IsInterfaceReady()
		{
			mDataAccess.Write(0);

			if( mDataAccess.Read() == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		public override Obd2Protocol SetProtocolToInterface(Obd2Protocol protocol)
		{
			Program.mbDeb.WriteLog("@Obd2InterfaceKL::SetProtocolToInterface", MBTraceLogger.MBTraceTypes.Obd2Communication);
			throw new NotImplementedException();
		}

		public override string ReadChipSerialNumber()
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceKL::ReadChipSerialNumber", MBTraceLogger.MBTraceTypes.Obd2Communication);
			return "N/A";
		}

		public override string ReadChipVersion()
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceKL::ReadChipVersion", MBTraceLogger.MBTraceTypes.Obd2Communication);
			return "N/A";
		}

		/// <summary>
		/// Returns whatever InitializeInterface or the ProtocolType setter last stored, without
		/// talking to the bus.
		/// </summary>
		public override Obd2Protocol ReadFoundProtocol()
		{
			return mProtocolType;
		}

		public override string ReadChipIdent()
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceKL::ReadChipIdent", MBTraceLogger.MBTraceTypes.Obd2Communication);
			return "N/A";
		}

		public override Obd2Protocol SearchForProtocol()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		/// <summary>
		/// Collects a reply by reading bytes until a read throws, such as on the read timeout, then
		/// returns the buffer. Every exception is swallowed here, so a failure and the normal end
		/// of a reply look the same. frameLength is updated after each stored byte, so it holds the
		/// number of bytes read. Each call returns a new 100-byte array whose unused tail stays
		/// zero.
		/// </summary>
		public static byte[] ReadResponse(ref DataAccess.DataAccessBase dataAccess, int readTimeout, ref int frameLength)
		{
			byte[] buffer = new byte[100];
			
			try
			{
				// The timeout is set on the shared data access and stays in effect after this
				// method returns.
				dataAccess.ReadTimeout = readTimeout;

				int i = 0;

				while (true)
				{
					// A 101st byte would index past the buffer; that IndexOutOfRangeException is
					// caught like any other, leaving frameLength at 100.
					buffer[i] = dataAccess.Read();

					i = i + 1;

					frameLength = i;
				}
			}
			catch (Exception)
			{
				return buffer;
			}
		}
	}

	/// <summary>
	/// Variant for the 94 94 key bytes: it reports a single ECU address 0x10 and its protocol name
	/// without touching the bus, and every data request throws.
	/// </summary>
	class Obd2ProtocolIso91412_9494 : Obd2ProtocolKLBase
	{
		public Obd2ProtocolIso91412_9494(DataAccess.DataAccessBase dataAccess, byte[] buffer)
		{
			Program.mbDeb.WriteLog("@Obd2ProtocolKKL::Obd2ProtocolKKL", MBTraceLogger.MBTraceTypes.Obd2Communication);
			this.dataAccessBase = dataAccess;
			this.bufferObd2 = buffer;
		}

		public override void GetSupportedPidFromMode(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override Collection<long> GetECUList()
		{
			// Fixed list; no request is sent.
			return new Collection<long>(){ 0x10 };
		}

		public override void GetSupportedPidFromModeExt(int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override byte GetSpeed(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override int GetRPM(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override int GetEngineCoolTemp(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override string GetFuelStatusSystem1(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetCalculatedLoadValue(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override int GetIntakeAirTemperature(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override int GetOBDType()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void ClearAllEmissionRelatedInfo()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetAirFlowRate(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override string GetProtocolName()
		{
			return Obd2ProtocolBase.ConvertProtocolToName(Obd2Protocol.Iso914129494);
		}

		public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
		{
			throw new NotImplementedException();
		}

		public override double GetFuelRailPressure(int ecuTarget, int mode)
		{
			throw new NotImplementedException();
		}

		public override TestDataReturn GetTestDataInformation(int ecuTarget)
		{
			throw new NotImplementedException();
		}
	}
	
	/// <summary>
	/// Variant for the 08 08 key bytes. Every request it sends is the header 0x68 0x6A 0xF1, then
	/// mode and PID, then the low byte of the sum of those five bytes. Replies are read with a 50
	/// ms timeout, and their data is taken from offset 5 onwards.
	/// </summary>
	class Obd2ProtocolIso91412_0808 : Obd2ProtocolKLBase
	{
		public Obd2ProtocolIso91412_0808(DataAccess.DataAccessBase dataAccess, byte[] buffer)
		{
			Program.mbDeb.WriteLog("@Obd2ProtocolIso91412_0808::Obd2ProtocolIso91412_0808", MBTraceLogger.MBTraceTypes.Obd2Communication);
			this.dataAccessBase = dataAccess;
			this.bufferObd2 = buffer;
		}

		/// <summary>
		/// Requests the PID bitmap of the given mode (PID 0x00) and stores it per mode and ECU in
		/// supportedPidsHashAll. mode must be 1 to 9 because it selects row mode-1 of a 9x4 array;
		/// any other value throws IndexOutOfRangeException once the reply has been read.
		/// </summary>
		public override void GetSupportedPidFromMode(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@Obd2ProtocolIso91412_0808::GetSupportedPidFromMode",MBTraceLogger.MBTraceTypes.Obd2Communication);
			// Each byte written is followed by a read, so the byte coming back is consumed before
			// the next one goes out. The last byte is the low byte of the sum of the bytes before
			// it: 0x68+0x6A+0xF1+0x00 = 0x1C3, so 0xC3 plus mode, for example 0xC4 for mode 1.
			dataAccessBase.Write(0x68);
			dataAccessBase.Read();
			dataAccessBase.Write(0x6A);
			dataAccessBase.Read();
			dataAccessBase.Write(0xF1);
			dataAccessBase.Read();
			dataAccessBase.Write((byte)mode);
			dataAccessBase.Read();
			dataAccessBase.Write(0x00);
			dataAccessBase.Read();
			dataAccessBase.Write((byte)(0xC3 + mode));
			dataAccessBase.Read();
			
			int len = 0;
			
			// The returned array replaces this object's buffer reference; len receives the number
			// of bytes read.
			bufferObd2 = Obd2InterfaceKL.ReadResponse(ref dataAccessBase, 50, ref len);
			// The reply must be one or more whole 10-byte frames, since the loop below steps
			// through it 10 bytes at a time: 10 or 20 bytes pass, while 0 or 15 throw
			// MBFrameException.
			if(len == 0 || len%10 != 0)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			
			Program.mbDeb.WriteLog("TmpBuffer: "+
			                       MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
			                       MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			
			byte[,] tmpSupportedPids = new byte[9,4]; // can store Mode 1 - 9 with max. 32 Pids
			
			// Only the first frame whose sender byte at offset 2 equals ecuTarget is merged, and
			// bytes 5 to 8 of that frame are the four bitmap bytes. If no frame matches, the row
			// stays all zero and is still stored.
			for(int i = 0; i+10 <= len; i += 10)
			{
				
				if(ecuTarget == bufferObd2[i+2])
				{
					//only ECU sent it...no CDC inc.
					tmpSupportedPids[mode-1, 0] |= bufferObd2[i+5];
					tmpSupportedPids[mode-1, 1] |= bufferObd2[i+6];
					tmpSupportedPids[mode-1, 2] |= bufferObd2[i+7];
					tmpSupportedPids[mode-1, 3] |= bufferObd2[i+8];
					break;
				}
			}
			
			Hashtable tmpModeHashtable;
			
			// When the mode already exists, tmpModeHashtable is the same object held in
			// supportedPidsHashAll, so the removals below and the two Add calls just replace the
			// entries. Hashtable.Add throws on an existing key, which is why each key is removed
			// first.
			if(supportedPidsHashAll.ContainsKey(mode)) //mode has already been inserted
			{
				tmpModeHashtable = (Hashtable)supportedPidsHashAll[mode];
			}
			else //mode is new --> new Hashtable
			{
				tmpModeHashtable = new Hashtable();
			}
			
			if(tmpModeHashtable.ContainsKey(ecuTarget)) //ECU already inserted --> delete
			{
				tmpModeHashtable.Remove(ecuTarget);
			}
			
			if(supportedPidsHashAll.ContainsKey(mode)) //mode has already been inserted...
			{
				supportedPidsHashAll.Remove(mode); //...delete Hashtable with ECU - Supported PIDs
			}
			
			// Each ECU entry holds the whole 9x4 array, but this call fills only row mode-1.
			tmpModeHashtable.Add(ecuTarget, tmpSupportedPids);  //insert Mode with new generated ECU - Supported PIDs
			supportedPidsHashAll.Add(mode, tmpModeHashtable);
			
			Program.mbDeb.WriteLog("supportedPIDs 0:"+tmpSupportedPids[mode-1, 0]);
			Program.mbDeb.WriteLog("supportedPIDs 1:"+tmpSupportedPids[mode-1, 1]);
			Program.mbDeb.WriteLog("supportedPIDs 2:"+tmpSupportedPids[mode-1, 2]);
			Program.mbDeb.WriteLog("supportedPIDs 3:"+tmpSupportedPids[mode-1, 3]);
			
		}

		/// <summary>
		/// Returns the sender byte at offset 2 of every 10-byte reply frame, in arrival order;
		/// duplicates are kept, and the same length check as in GetSupportedPidFromMode applies.
		/// </summary>
		public override Collection<long> GetECUList()
		{
			Program.mbDeb.WriteLog("@Obd2ProtocolIso91412_0808::GetECUList",MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			ClearBufferArray();
			
			// Same request and checksum as GetSupportedPidFromMode sends for mode 1; here only the sender of
			// each reply frame is used.
			dataAccessBase.Write(0x68);
			dataAccessBase.Read();
			dataAccessBase.Write(0x6A);
			dataAccessBase.Read();
			dataAccessBase.Write(0xF1);
			dataAccessBase.Read();
			dataAccessBase.Write(0x01);
			dataAccessBase.Read();
			dataAccessBase.Write(0x00);
			dataAccessBase.Read();
			dataAccessBase.Write(0xC4);
			dataAccessBase.Read();
			
			int len = 0;
			
			bufferObd2 = Obd2InterfaceKL.ReadResponse(ref dataAccessBase, 50, ref len);
			
			if(len == 0 || len%10 != 0)
			{
				throw new MBFrameException("Frame Error: The message length is invalid");
			}
			
			Program.mbDeb.WriteLog("TmpBuffer: "+
			                       MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
			                       MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			Collection<long> tmpECUList = new Collection<long>();
			
			for(int i = 0; i+10 <= len; i += 10)
			{
				tmpECUList.Add(bufferObd2[i+2]);
			}
			
			return tmpECUList;
		}

		public override void GetSupportedPidFromModeExt(int mode)
		{
			throw new NotImplementedException();
		}

		public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Returns 0 without any bus traffic when IsPidSupported reports PID 0x0D unsupported, so 0
		/// can mean either no support or a real zero. Otherwise the raw byte at offset 5 of the
		/// reply is returned unscaled.
		/// </summary>
		public override byte GetSpeed(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@Obd2ProtocolIso91412_0808::GetSpeed",MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			if(!IsPidSupported(ecuTarget, mode, 0x0D))
			{
				return 0;
			}
			
			ClearBufferArray();
			
			dataAccessBase.Write(0x68);
			dataAccessBase.Read();
			dataAccessBase.Write(0x6A);
			dataAccessBase.Read();
			dataAccessBase.Write(0xF1);
			dataAccessBase.Read();
			dataAccessBase.Write((byte)mode);
			dataAccessBase.Read();
			dataAccessBase.Write(0x0D);
			dataAccessBase.Read();
			// 0x68+0x6A+0xF1+0x0D = 0x1D0, so the checksum is 0xD0 plus mode, e.g. 0xD1 for mode
			// 1.
			dataAccessBase.Write((byte)(0xD0 + mode));
			dataAccessBase.Read();

			int len=0;
			
			bufferObd2 = Obd2InterfaceKL.ReadResponse(ref dataAccessBase, 50, ref len);
            // Only the first two reply bytes are checked, and the length is not. An empty reply
            // leaves the array zeroed, so it fails here with MBHandshakeException.
            if (bufferObd2[0] != 0x48)
			{
				throw new MBHandshakeException("Handshaking failed");
			}
            if (bufferObd2[1] != 0x6B)
			{
				throw new MBHandshakeException("Handshaking failed");
			}
				
			Program.mbDeb.WriteLog("TmpBuffer: "+
			                       MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
			                       MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			return bufferObd2[5];
		}

		public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Fixed result; no request is sent.
		/// </summary>
		public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
		{
			return new MilStatusDtcCountReturn(false, 0);
		}

		/// <summary>
		/// The buffer is cleared before the support check here; when PID 0x0C is unsupported the
		/// method returns 0 without sending anything.
		/// </summary>
		public override int GetRPM(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@Obd2ProtocolIso91412_0808::GetRPM",MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			ClearBufferArray();
			
			if(!IsPidSupported(ecuTarget, mode, 0x0C))
			{
				return 0;
			}
			
			dataAccessBase.Write(0x68);
			dataAccessBase.Read();
			dataAccessBase.Write(0x6A);
			dataAccessBase.Read();
			dataAccessBase.Write(0xF1);
			dataAccessBase.Read();
			dataAccessBase.Write((byte)mode);
			dataAccessBase.Read();
			dataAccessBase.Write(0x0C);
			dataAccessBase.Read();
			// 0x68+0x6A+0xF1+0x0C = 0x1CF, so the checksum is 0xCF plus mode.
			dataAccessBase.Write((byte)(0xCF + mode));
			dataAccessBase.Read();
			
			int len=0;
			
			bufferObd2 = Obd2InterfaceKL.ReadResponse(ref dataAccessBase, 50, ref len);
            if (bufferObd2[0] != 0x48)
			{
				throw new MBHandshakeException("Handshaking failed");
			}
            if (bufferObd2[1] != 0x6B)
			{
				throw new MBHandshakeException("Handshaking failed");
			}
			
			Program.mbDeb.WriteLog("TmpBuffer: "+
			                       MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
			                       MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			// The two data bytes form a 16-bit value that is divided by 4 with integer division:
			// 0x1A and 0xF8 give 26*256+248 = 6904, and 6904/4 = 1726.
			return ((bufferObd2[5]*256+bufferObd2[6])/4);
		}

		public override int GetEngineCoolTemp(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override string GetFuelStatusSystem1(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetCalculatedLoadValue(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		
		public override double GetAirFlowRate(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Returns 0 without sending anything when PID 0x11 is unsupported.
		/// </summary>
		public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
		{
			Program.mbDeb.WriteLog("@Obd2ProtocolIso91412_0808::GetAbsolutThrottlePosition",MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			if(!IsPidSupported(ecuTarget, mode, 0x11))
			{
				return 0;
			}
			
			ClearBufferArray();

			dataAccessBase.Write(0x68);
			dataAccessBase.Read();
			dataAccessBase.Write(0x6A);
			dataAccessBase.Read();
			dataAccessBase.Write(0xF1);
			dataAccessBase.Read();
			dataAccessBase.Write((byte)mode);
			dataAccessBase.Read();
			dataAccessBase.Write(0x11);
			dataAccessBase.Read();
			// 0x68+0x6A+0xF1+0x11 = 0x1D4, so the checksum is 0xD4 plus mode.
			dataAccessBase.Write((byte)(0xD4+mode));
			dataAccessBase.Read();
			
			int len=0;
			
			bufferObd2 = Obd2InterfaceKL.ReadResponse(ref dataAccessBase, 50, ref len);
            if (bufferObd2[0] != 0x48)
			{
				throw new MBHandshakeException("Handshaking failed");
			}
            if (bufferObd2[1] != 0x6B)
			{
				throw new MBHandshakeException("Handshaking failed");
			}
			
			Program.mbDeb.WriteLog("TmpBuffer: "+
			                       MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
			                       MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			// Scales the byte from 0..255 to 0..100 in floating point: 128 gives 12800/255.0,
			// about 50.2.
			return (bufferObd2[5]*100)/255.0;
		}

		public override int GetIntakeAirTemperature(int ecuTarget, int mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Always asks mode 1 for PID 0x1C, with no IsPidSupported check, and returns the raw byte
		/// at offset 5 of the reply.
		/// </summary>
		public override int GetOBDType()
		{
			Program.mbDeb.WriteLog("@Obd2ProtocolIso91412_0808::GetOBDType",MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			ClearBufferArray();
			
			dataAccessBase.Write(0x68);
			dataAccessBase.Read();
			dataAccessBase.Write(0x6A);
			dataAccessBase.Read();
			dataAccessBase.Write(0xF1);
			dataAccessBase.Read();
			dataAccessBase.Write(0x01);
			dataAccessBase.Read();
			dataAccessBase.Write(0x1C);
			dataAccessBase.Read();
			// 0x68+0x6A+0xF1+0x01+0x1C = 0x1E0, so the checksum byte is 0xE0.
			dataAccessBase.Write(0xE0);
			dataAccessBase.Read();
			
			int len=0;
			
			bufferObd2 = Obd2InterfaceKL.ReadResponse(ref dataAccessBase, 50, ref len);
            if (bufferObd2[0] != 0x48)
			{
				throw new MBHandshakeException("Handshaking failed");
			}
            if (bufferObd2[1] != 0x6B)
			{
				throw new MBHandshakeException("Handshaking failed");
			}
		
			Program.mbDeb.WriteLog("TmpBuffer: "+
			                       MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true),
			                       MBTraceLogger.MBTraceTypes.Obd2Communication);

			return bufferObd2[5];
		}

		public override void ClearAllEmissionRelatedInfo()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override string GetProtocolName()
		{
			Program.mbDeb.WriteLog("@Obd2ProtocolIso91412_0808::GetProtocolName",MBTraceLogger.MBTraceTypes.Obd2Communication);
			return Obd2ProtocolBase.ConvertProtocolToName(Obd2Protocol.Iso914120808);
		}

		public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
		{
			throw new NotImplementedException();
		}

		public override double GetFuelRailPressure(int ecuTarget, int mode)
		{
			throw new NotImplementedException();
		}

		public override TestDataReturn GetTestDataInformation(int ecuTarget)
		{
			Program.mbDeb.WriteLog("@Obd2ProtocolIso91412_0808::GetTestDataInformation",MBTraceLogger.MBTraceTypes.Obd2Communication);
			
			throw new NotImplementedException();
		}
	}

	/// <summary>
	/// Baseclass for S 0x68 0x6A 0xF1 ... communication
	/// </summary>
	public abstract class Obd2ProtocolKLBase : Obd2ProtocolBase
	{
		/// <summary>
		/// Prohibit Outside Construction
		/// </summary>
		protected Obd2ProtocolKLBase()
		{
			
		}		
	}
}
