/*
 * Drives an OBD-II adapter that speaks text commands. Each operation writes a command ending in
 * "\r" to mDataAccess, and ReadResponse collects the reply up to the "\r>" prompt.
 * FormatResponseData then splits that reply into status, error and data parts. Setting
 * ProtocolType builds the protocol object that GenericMode returns, handing it the current
 * mDataAccess and the shared bufferObd2, so DataAccess must be set first. InitializeInterface runs
 * the start-up sequence and retries once on a connect failure, using numberOfConnects as the retry
 * flag.
 */
using System;
using System.Threading;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
	public class Obd2InterfaceLORBETOR2055 : Obd2InterfaceBase
	{
		#region Properties
		/// <summary>
		/// Most command methods use this without a null check. IsInterfaceReady catches the
		/// resulting exception and CloseInterface tests for null.
		/// </summary>
		private DataAccessBase mDataAccess;
		public override DataAccessBase DataAccess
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
		/// Stays null until ProtocolType is set to one of the four values handled below, and
		/// GenericMode throws while it is null.
		/// </summary>
		private Obd2ProtocolLORBETORBase mCommand;
		public override Obd2ProtocolBase GenericMode
		{
			get
			{
				Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::GenericMode:get", MBTraceLogger.MBTraceTypes.Obd2Communication);
				if (mCommand == null)
				{
					throw new MBGeneralException("Protocol isn't initialisized, yet. Make sure you are setting 'ProtocolType' first.");
				}
				return mCommand;
			}
		}

		private Obd2Protocol mProtocolType;
		public override Obd2Protocol ProtocolType
		{
			get
			{
				Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::ProtocolType:get", MBTraceLogger.MBTraceTypes.Obd2Communication);
				return mProtocolType;
			}
			set
			{
				Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::ProtocolType:set", MBTraceLogger.MBTraceTypes.Obd2Communication);
				// Each new protocol object receives mDataAccess as it stands at this moment,
				// together with the shared bufferObd2 array.
				switch (value)
				{
					case Obd2Protocol.Iso914129494:
						this.mCommand = new Obd2ProtocolIso91412_9494(mDataAccess, bufferObd2);
						break;
					case Obd2Protocol.Iso914120808:
						this.mCommand = new Obd2ProtocolIso91412_0808(mDataAccess, bufferObd2);
						break;
					case Obd2Protocol.Kwp2000FastInit:
						this.mCommand = new Obd2ProtocolKwp2000Fast(mDataAccess, bufferObd2);
						break;
					case Obd2Protocol.Kwp2000SlowInit:
						this.mCommand = new Obd2ProtocolKwp2000Slow(mDataAccess, bufferObd2);
						break;
					// Any other value, such as the CAN or J1850 values that ReadFoundProtocol can
					// return, leaves mCommand null so GenericMode throws, yet mProtocolType still
					// records the value.
					default:
						this.mCommand = null;
						break;
				}
				mProtocolType = value;
			}
		}
		#endregion

		/// <summary>
		/// FormatResponseData checks these in array order and records only the first one present.
		/// For "NO DATA ... ?", "NO DATA" wins because it comes earlier in the array, not because
		/// it comes earlier in the text.
		/// </summary>
		private static String[] _ErrorStrings = {"UNABLE TO CONNECT", "NO DATA", "BUS BUSY", "FB ERROR", "<DATA ERROR", "CAN ERROR", "?"};
		
		/// <summary>
		/// This one array is shared with every protocol object created in ProtocolType, and its 256
		/// bytes also cap the frame size that FormatMsgInBuffer can write into it.
		/// </summary>
		private byte[] bufferObd2 = new byte[256];
		private Int32 numberOfConnects;
		private const Int32 timeoutInterval = 1000;

		#region Constructors
		public Obd2InterfaceLORBETOR2055()
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::Obd2InterfaceLORBETOR()", MBTraceLogger.MBTraceTypes.Obd2Communication);
		}

		public Obd2InterfaceLORBETOR2055(DataAccessBase dataAccess)
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::Obd2InterfaceLORBETOR(DataAccess)", MBTraceLogger.MBTraceTypes.Obd2Communication);
			mDataAccess = dataAccess;
		}
		#endregion

		#region LORBETOR2055 specific functions

		public override String GetInterfaceName()
		{
			return "LORBETOR2055 Interface";
		}

		/// <summary>
		/// Sends "ATI" with a 500 ms read and reports ready only if the data part is non-empty and
		/// is not just the echoed command. Any exception counts as not ready.
		/// </summary>
		public override bool IsInterfaceReady()
		{
			bool retVal=false;
			try
				{
				mDataAccess.Write("ATI\r");
				LORBETORResponseTable response=FormatResponseData(ReadResponse(ref mDataAccess, 500));
				if(response.DataResp!="ATI" && response.DataResp!=String.Empty)
					retVal=true;
				}
			catch {}

			return retVal;
		}

		/// <summary>
		/// Sets all buffer elements to zero.
		/// </summary>
		/// <param name="buffer">Pass this object by reference</param>
		public static void ClearBufferArray(ref byte[] buffer)
		{
			// For an empty array lastIndex is -1, so the loop does nothing.
			int lastIndex=buffer.GetLength(0) - 1;
			for(int i=0; i<=lastIndex; i++)
			{
				buffer[i] = 0;
			}
		}

		/// <summary>
		/// Reads the response up to the prompt "\r>".
		/// </summary>
		/// <param name="dataAccess">Passing this object by reference</param>
		/// <param name="readTimeout">Number of milliseconds the function should wait for response.</param>
		/// <returns>Returns the response, or an empty string if reading failed.</returns>
		public static String ReadResponse(ref DataAccessBase dataAccess, Int32 readTimeout)
		{
			try
			{
				// Any exception is swallowed and becomes an empty string, so callers cannot tell a
				// failed read from an empty reply.
				return dataAccess.ReadToStrWithException(readTimeout, "\r>");
			}
			catch
			{ }
			return String.Empty;
		}

		/// <summary>
		/// Reads the response up to the prompt "\r>", waiting up to 5000 milliseconds.
		/// </summary>
		/// <param name="dataAccess">Passing this object by reference</param>
		public static String ReadResponse(ref DataAccessBase dataAccess)
		{
			return ReadResponse(ref dataAccess, 5000);
		}

		public static LORBETORResponseTable FormatResponseData(string respString)
		{
			LORBETORResponseTable retVal=new LORBETORResponseTable();
			Int32 position;

			// "SEARCHING..." is 12 characters long, so position + 12 drops the marker and
			// everything before it. For example, "0100\rSEARCHING...\r41 00 BE\r\r>" keeps "\r41
			// 00 BE\r\r>".
			position = respString.IndexOf("SEARCHING...", StringComparison.InvariantCulture);
			if(position != -1)
				{
				retVal.StatusResp="SEARCHING...";
				respString=respString.Substring(position + 12);
				}

			foreach(String error in _ErrorStrings)
				{
				position = respString.IndexOf(error, StringComparison.InvariantCulture);
				if(position != -1)
					{
					retVal.ErrorResp=error;
					// Only the text after the marker is kept. For example, "NO DATA\r\r>" leaves
					// "\r\r>", which the prompt trim below turns into an empty DataResp.
					respString=respString.Substring(position + error.Length);
					break;
					}
				}

			// Removes one trailing prompt, either "\r\n\r\n>" (5 chars) or "\r\r>" (3 chars).
			// Other endings keep their ">". Strings shorter than 3 chars are left as they are.
			if(respString.Length >= 3)
				if(respString.Length >= 5 && respString.Substring(respString.Length - 5) == "\r\n\r\n>")
					respString=respString.Substring(0, respString.Length - 5);
				else if(respString.Substring(respString.Length - 3) == "\r\r>")
					respString=respString.Substring(0, respString.Length - 3);

			// All remaining CR and LF characters are removed, so a multi-line reply is joined into
			// one string. For example, "41 00\r41 01" becomes "41 0041 01".
			respString=respString.Replace("\r", String.Empty);
			retVal.DataResp=respString.Replace("\n", String.Empty);
			return retVal;
		}

		public static int FormatMsgInBuffer(string message, ref byte[] buffer)
		{
			// Spaces are dropped and each pair of hex digits becomes one byte. For example, "41 0C
			// 1A" becomes 0x41, 0x0C, 0x1A and returns 3. A non-hex pair makes byte.Parse throw,
			// and more pairs than the buffer holds run past its end.
			message=message.Replace(" ", String.Empty);
			if(message.Length % 2 != 0)
			{
				throw new MBFrameException("The frame length is not equal");
			}

			// The buffer is cleared first, so bytes after the message are zero in the logged dump.
			ClearBufferArray(ref buffer);

			int msgLength=0;
			var byteIndex=0;
			for(int i=0; i<=message.Length - 1; i += 2)
			{
				buffer[byteIndex] = byte.Parse(message.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
				// Ends equal to the number of hex pairs; an empty message returns 0.
				msgLength=byteIndex + 1;
				byteIndex++;
			}

			Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(buffer, buffer.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
			return msgLength;
		}

		/// <summary>
		/// Sends one AT$ command per character, holding the index and character code as at least
		/// two lowercase hex digits each. For example, "AB" sends "AT$0041\r" and "AT$0142\r", then
		/// "AT$0200\r" at index text.Length to close the text. Each reply is read and discarded.
		/// </summary>
		public void SetInterfaceIdenticalText(String text)
		{
			for(int i=0; i<=text.Length - 1; i++)
				{
				mDataAccess.Write(String.Format("AT${0:x2}{1:x2}\r", i, (int)text[i]));
				ReadResponse(ref mDataAccess, 100);
				Thread.Sleep(50);
				}

			mDataAccess.Write(String.Format("AT${0:x2}00\r", text.Length));
			ReadResponse(ref mDataAccess, 100);
		}

		public void RestoreInterfaceIdenticalText()
		{
			// Sends a fixed command and discards the reply.
			mDataAccess.Write("AT$ppvv\r");
			ReadResponse(ref mDataAccess, 100);
		}



		/// <summary>
		/// Reads chip serial number.
		/// </summary>
		/// <returns>Returns a chip serial number as string.</returns>
		public override String ReadChipSerialNumber()
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::ReadChipSerialNumber", MBTraceLogger.MBTraceTypes.Obd2Communication);
			mDataAccess.Write("AT!00\r");
			// Uses the 5000 ms default read.
			LORBETORResponseTable response=FormatResponseData(ReadResponse(ref mDataAccess));
			return response.DataResp;
		}


		public override String ReadChipVersion()
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::ReadChipVersion", MBTraceLogger.MBTraceTypes.Obd2Communication);
			return String.Empty;
		}


		/// <summary>
		/// Attention! This function is not supported by all chips and the return might not be correct!
		/// </summary>
		/// <returns>Returns a updated Obd2Protocol enum element.</returns>
		public override Obd2Protocol ReadFoundProtocol()
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::ReadFoundProtocol", MBTraceLogger.MBTraceTypes.Obd2Communication);
			mDataAccess.Write("ATC\r");
			LORBETORResponseTable response=FormatResponseData(ReadResponse(ref mDataAccess));

			// Any reply not listed, including the empty string from a failed read, gives
			// NoProtocol, the same as "F0".
			switch(response.DataResp)
			{
				case "F0":
					return Obd2Protocol.NoProtocol;
				case "F1":
					return Obd2Protocol.J1850Pwm;
				case "F2":
					return Obd2Protocol.J1850VPwm;
				case "F3":
					return Obd2Protocol.Iso914120808;
				case "F4":
					return Obd2Protocol.Kwp2000SlowInit;
				case "F5":
					return Obd2Protocol.Kwp2000FastInit;
				case "F6":
					return Obd2Protocol.CAN11Ident500;
				case "F7":
					return Obd2Protocol.CAN29Ident500;
				case "F8":
					return Obd2Protocol.CAN11Ident250;
				case "F9":
					return Obd2Protocol.CAN29Ident250;
			}
			return Obd2Protocol.NoProtocol;
		}


		/// <summary>
		/// Reads chip ident.
		/// </summary>
		/// <returns>Returns the chip ident as string.</returns>
		public override String ReadChipIdent()
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::ReadChipIdent", MBTraceLogger.MBTraceTypes.Obd2Communication);
			mDataAccess.Write("ATI\r");
			LORBETORResponseTable response=FormatResponseData(ReadResponse(ref mDataAccess));
			return response.DataResp;
		}


		public override Obd2Protocol SearchForProtocol()
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::SearchForProtocol", MBTraceLogger.MBTraceTypes.Obd2Communication);
		throw new Exception("The method or operation is not implemented.");
		}

		public override String InitializeInterface()
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::InitializeInterface", MBTraceLogger.MBTraceTypes.Obd2Communication);
			// Waits up to 2000 ms for the reply to "ATZ", longer than the 500 ms that
			// IsInterfaceReady allows, before flushing and sending the next setup commands.
			mDataAccess.Write("ATZ\r");
			ReadResponse(ref mDataAccess, 2000);
			mDataAccess.Flush();

			mDataAccess.Write("ATL0\r");
			ReadResponse(ref mDataAccess);
			mDataAccess.Write("ATE0\r");
			ReadResponse(ref mDataAccess);
			// "0100" is an OBD-II service 01 request for PID 00. Its parsed reply decides both the
			// retry and the returned error text.
			mDataAccess.Write("0100\r");
			LORBETORResponseTable response=FormatResponseData(ReadResponse(ref mDataAccess));

			// A second chance!
			if(response.ErrorResp=="UNABLE TO CONNECT" && numberOfConnects < 1)
				{
				Thread.Sleep(400);
				numberOfConnects=1;
				return InitializeInterface();
				}

			mDataAccess.Write("ATH1\r");
			ReadResponse(ref mDataAccess);
			// Resetting the counter gives the next InitializeInterface call its own single retry.
			numberOfConnects=0;
			return response.ErrorResp;
		}

		public override void CloseInterface()
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::CloseInterface", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Only writes "ATZ" and does not wait for or read a reply.
            if (mDataAccess != null)
            {
                mDataAccess.Write("ATZ\r");
            }
		}

		public override Obd2Protocol SetProtocolToInterface(Obd2Protocol protocol)
		{
			Program.mbDeb.WriteLog("@_Obd2InterfaceLORBETOR2055::SetProtocolToInterface", MBTraceLogger.MBTraceTypes.Obd2Communication);
			throw new NotImplementedException();
		}
		#endregion
	}
}
