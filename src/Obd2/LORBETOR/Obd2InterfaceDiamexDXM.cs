/*
 * Drives a serial OBD2 adapter with text commands and turns its replies into bytes. Each command
 * is written through the DataAccessBase object, ending in a carriage return, and ReadResponse
 * collects the reply text up to the "\r>" prompt. FormatResponseData splits that text into status,
 * error and data parts, and the FormatMsgInBuffer methods parse the hex of the data part into a
 * byte buffer. Setting ProtocolType picks a protocol object that shares this class's data access
 * and 256-byte buffer, and GenericMode returns it. The DTC lookup methods give byte offsets into
 * buffers laid out by the CAN parsers.
 */
using System;
using System.Globalization;
using System.Threading;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
    /// <summary>
    /// Adapter for one interface type. DataAccess must be set, by the one-argument constructor or
    /// the property, before any command method or the ProtocolType setter runs, because those
    /// methods use mDataAccess directly.
    /// </summary>
    public class Obd2InterfaceDiamexDXM: Obd2InterfaceBase
    {

        /// <summary>
        /// DataAccess class used to getting data from the hardware
        /// </summary>
        private DataAccessBase mDataAccess;

        private const int timeoutInterval = 1000;

        #region Properties

        /// <summary>
        /// Plain accessor for the connection. Protocol objects made by the ProtocolType setter
        /// receive the value held at that moment, so set this first.
        /// </summary>
        public override DataAccessBase DataAccess
        {
            get { return mDataAccess; }
            set { mDataAccess = value; }
        }

        private Obd2ProtocolLORBETORBase mCommand;

        
        /// <summary>
        /// Returns the protocol object chosen by the last ProtocolType assignment. It throws
        /// MBGeneralException while none exists, which covers both a protocol that was never set
        /// and one the setter's switch does not handle.
        /// </summary>
        public override Obd2ProtocolBase GenericMode
        {
            get
            {
                Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::GenericMode:get",
                                       MBTraceLogger.MBTraceTypes.Obd2Communication);
                if (mCommand == null)
                {
                    throw new
                        MBExceptions.MBGeneralException(
                        "Protocol isn't initialisized, yet. Make sure you are setting 'ProtocolType' first.");
                }
                return mCommand;
            }
        }


        private Obd2Protocol mProtocolType;

        /// <summary>
        /// The setter builds a new protocol object on each assignment, passing the current
        /// mDataAccess and the shared bufferObd2.
        /// </summary>
        public override Obd2Protocol ProtocolType
        {
            get
            {
                Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::ProtocolType:get",
                                       MBTraceLogger.MBTraceTypes.Obd2Communication);
                return mProtocolType;
            }
            set
            {
                Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::ProtocolType:set",
                                       MBTraceLogger.MBTraceTypes.Obd2Communication);
                // Each handled enum value maps to its own protocol class. Any other value, such as
                // NoProtocol, leaves mCommand null, so a later GenericMode read throws.
                switch (value)
                {
                    case Obd2Protocol.Iso914129494:
                        mCommand = new Obd2ProtocolIso91412_9494(mDataAccess, bufferObd2);
                        break;
                    case Obd2Protocol.Iso914120808:
                        mCommand = new Obd2ProtocolIso91412_0808(mDataAccess, bufferObd2);
                        break;
                    case Obd2Protocol.Kwp2000FastInit:
                        mCommand = new Obd2ProtocolKwp2000Fast(mDataAccess, bufferObd2);
                        break;
                    case Obd2Protocol.Kwp2000SlowInit:
                        mCommand = new Obd2ProtocolKwp2000Slow(mDataAccess, bufferObd2);
                        break;
                    case Obd2Protocol.CAN11Ident250:
                        mCommand = new Obd2ProtocolCan11Ident250(mDataAccess, bufferObd2);
                        break;
                    case Obd2Protocol.CAN11Ident500:
                        mCommand = new Obd2ProtocolCan11Ident500(mDataAccess, bufferObd2);
                        break;
                    case Obd2Protocol.CAN29Ident250:
                        mCommand = new Obd2ProtocolCan29Ident250(mDataAccess, bufferObd2);
                        break;
                    case Obd2Protocol.CAN29Ident500:
                        mCommand = new Obd2ProtocolCan29Ident500(mDataAccess, bufferObd2);
                        break;
                    case Obd2Protocol.J1850Pwm:
                        mCommand = new Obd2ProtocolPWM(mDataAccess, bufferObd2);
                        break;
                    case Obd2Protocol.J1850VPwm:
                        mCommand = new Obd2ProtocolVPWM(mDataAccess, bufferObd2);
                        break;
                    default:
                        mCommand = null;
                        break;
                }

                // The value is stored even when no protocol object was created, so ProtocolType
                // can report a protocol that GenericMode refuses to return.
                mProtocolType = value;
            }
        }

        #endregion

        /// <summary>
        /// Scratch buffer shared with every protocol object made by the ProtocolType setter. The
        /// field initializer runs before either constructor, so the buffer already exists when the
        /// setter first uses it.
        /// </summary>
        private byte[] bufferObd2 = new byte[256];


        /// <summary>
        /// Leaves mDataAccess null, so DataAccess must be assigned before use.
        /// </summary>
        public Obd2InterfaceDiamexDXM()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::Obd2InterfaceLORBETOR()",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
        }

        public Obd2InterfaceDiamexDXM(DataAccessBase dataAccess)
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::Obd2InterfaceLORBETOR(DataAccess)",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            mDataAccess = dataAccess;
        }
        #region Public methods

        public override string GetInterfaceName()
        {
            return "DXM / LORBETOR4000 Interface";
        }

        /// <summary>
        /// Checks if the interface is ready
        /// </summary>
        /// <returns>true if ready, false if not</returns>
        public override bool IsInterfaceReady()
        {
            // Starts false and becomes true only after a non-empty reply that is not just the
            // echoed "ATI". A write or parse exception therefore yields false through the catch
            // block.
            bool retValue = false;
            try
            {
                mDataAccess.Write("ATI\r");
                LORBETORResponseTable Resp = FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref mDataAccess, 500));
                // A reply equal to "ATI" is taken as the command text coming back rather than an
                // identification string, and an empty string is what ReadResponse gives on timeout
                // or read failure.
                if (Resp.DataResp != "ATI" && Resp.DataResp != String.Empty) 
                { 
                    retValue = true;
                }
            }
            catch
            {
                return retValue;
            }
            return retValue;
        }

        /// <summary>
        /// Clears the contents of a byte array
        /// </summary>
        /// <param name="buffer">Array to clear</param>
        public static void ClearBufferArray(ref byte[] buffer)
        {
            // Zeroes every element from index 0 to the last one. A null array throws a
            // NullReferenceException here.
            int maxCount = buffer.GetLength(0) - 1;

            for (int i = 0; i <= maxCount; i++)
            {
                buffer[i] = 0;
            }
        }

        /// <summary>
        /// Reads the response of the OBD2 interface
        /// </summary>
        /// <param name="dataAccess">DataAccess supports ReadToStrWithException method</param>
        /// <param name="readTimeout">Read timeout in ms</param>
        /// <returns>LORBETOR Response, empty on read failure</returns>
        public static string ReadResponse(ref DataAccessBase dataAccess, Int32 readTimeout)
        {
            string respString;
            try
            {
                // Reads until the adapter's "\r>" prompt or until readTimeout milliseconds pass.
                // Any exception, including a timeout, is turned into an empty string below, so
                // callers test for an empty string rather than catch.
                respString = dataAccess.ReadToStrWithException(readTimeout, "\r>");
            }
            catch
            {
                return String.Empty;
            }

            
            return respString;
        }

        /// <summary>
        /// Reads the response of the OBD2 interface
        /// </summary>
        /// <param name="dataAccess">DataAccess supports ReadToStrWithException method</param>
        /// <returns>LORBETOR Response, empty on read failure</returns>
        public static string ReadResponse(ref DataAccessBase dataAccess)
        {
            // Uses a default timeout of 5000 ms. The command methods further down use this
            // overload, and IsInterfaceReady and the identification-text methods use shorter
            // timeouts.
            return ReadResponse(ref dataAccess, 5000);
        }

        /// <summary>
        /// Formats the response string into constistent table
        /// </summary>
        /// <param name="respString">Input response string</param>
        /// <returns>LORBETOR Response Table</returns>
        public static LORBETORResponseTable FormatResponseData(string respString)
        {
            // All three parts start as empty strings, so a caller can test their Length without a
            // null check.
            LORBETORResponseTable Resp = new LORBETORResponseTable();
            int idx = 0;

            // Drops everything up to and including the 12-character "SEARCHING..." marker and
            // records it as the status. For example, "SEARCHING...\r41 00\r\r>" continues as "\r41
            // 00\r\r>".
            idx = respString.IndexOf("SEARCHING...", StringComparison.InvariantCulture);
            if (idx != -1)
            {
                Resp.StatusResp = "SEARCHING...";
                respString = respString.Substring(idx + 12);
            }

            // Only the first entry of _ErrorStrings found in the text is recorded, in the array's
            // order, not by position in the reply. The text before and including the match is
            // dropped. "NO DATA\r\r>" leaves "\r\r>", which the next step removes, so DataResp
            // becomes empty.
            foreach (string str in _ErrorStrings)
            {
                idx = respString.IndexOf(str, StringComparison.InvariantCulture);
                if (idx != -1)
                {
                    Resp.ErrorResp = str;
                    respString = respString.Substring(idx + str.Length);
                    break;
                }
            }

            // The trailing prompt is stripped before the line breaks are removed. Without this,
            // the final ">" would stay in DataResp, also after an error text. Replies shorter than
            // 3 characters skip this step.
            if (respString.Length >= 3)
            {
                if (respString.Length >= 5 && respString.Substring(respString.Length - 5) == "\r\n\r\n>")
                {
                    respString = respString.Substring(0, respString.Length - 5);
                }
                else if (respString.Substring(respString.Length - 3) == "\r\r>")
                {
                    respString = respString.Substring(0, respString.Length - 3);
                }
            }
            
            // Removes all remaining carriage returns and line feeds, so multi-line replies are
            // joined into one string. For example "41 00 BE 1F\r41 00 80 00" becomes "41 00 BE
            // 1F41 00 80 00".
            respString = respString.Replace("\r", String.Empty);
            Resp.DataResp = respString.Replace("\n", String.Empty);

            return Resp;
        }

        /// <summary>
        /// Formats the messages into buffer, so every byte is stored in seperate position.
        /// So read message FF22001155 is stored as 0xFF, 0x22, 0x00, 0x11, 0x55
        /// </summary>
        /// <param name="message">incomming message</param>
        /// <param name="buffer">output buffer</param>
        /// <returns>data length</returns>
        public static int FormatMsgInBuffer(string message, ref byte[] buffer)
        {
            // Spaces are removed first, so "41 00 BE" becomes "4100BE", which has 6 hex digits and
            // gives 3 bytes.
            message = message.Replace(" ", String.Empty);

            // An odd digit count cannot be split into whole bytes. Non-hex pairs make Byte.Parse
            // throw a FormatException.
            if (message.Length % 2 != 0)
            {
                throw new MBFrameException("The frame length is not equal");
            }

            // Clears the whole buffer so that bytes from an earlier, longer message do not stay
            // behind the new data.
            ClearBufferArray(ref buffer);

            int k = 0;
            int j = 0;
            for (int i = 0; i <= message.Length - 1; i += 2)
            {
                buffer[j] = Byte.Parse(message.Substring(i, 2), NumberStyles.HexNumber);
                // k always ends equal to the number of bytes written, so "4100BE" returns 3 and an
                // empty message returns 0.
                k = j + 1;
                j++;
            }

            Program.mbDeb.WriteLog("TmpBuffer: " +
                                     MBTraceLogger.ConvertByteToString(buffer, buffer.Length, true),
                                     MBTraceLogger.MBTraceTypes.Obd2Communication);

            return k;
        }


        /// <summary>
        /// Formats the messages into buffer, so every byte is stored in seperate position.
        /// CAN 11 frame contains 3 bytes of frame size + 8 bytes of data, so this method
        /// discards it.
        /// </summary>
        /// <param name="message">incomming message</param>
        /// <param name="buffer">output buffer</param>
        /// <returns>data length</returns>
        public static int FormatMsgInBufferCAN11(string message, ref byte[] buffer)
        {
            
            // The buffer is cleared before the empty-message test, so an empty reply leaves an
            // all-zero buffer and returns 0.
            ClearBufferArray(ref buffer);

            if(message.Length == 0)
            {
                return 0;
            }
            message = message.Replace(" ", String.Empty);
            // Each frame is 19 hex characters once spaces are removed: a 3-digit header followed
            // by 8 data bytes as 16 digits. Any other total length throws MBFrameException.
            if (message.Length % 19 != 0)
            {
                throw new MBFrameException("Invalid frame:" + message);
            }

            int k = 0;
            for (int i = 0; i <= message.Length - 1; i += 19 )
            {
                // The 3-digit header is stored big-endian in two bytes. For example "7E8" gives
                // 0x7E8, stored as 0x07 then 0xE8.
                Int32 len = Int32.Parse(message.Substring(i, 3), NumberStyles.HexNumber);
                buffer[k] = (byte)((len & 0xFF00) >> 8);
                buffer[k + 1] = (byte)(len & 0x00FF);

                int j = i+3;
                int l = k+2;
                // j runs over i+3, i+5 up to i+17, which is 8 pairs. They fill buffer positions
                // k+2 to k+9.
                while(j <= i+17)
                {
                    buffer[l] = Byte.Parse(message.Substring(j, 2), NumberStyles.HexNumber);
                    j += 2;
                    l ++;
                }
                // Each frame takes 10 buffer bytes, 2 for the header and 8 for data, so frame n
                // starts at 10*n. The return value is 10 times the frame count, and all frames
                // must fit in the buffer or the indexing throws.
                k += 10;
            }

            Program.mbDeb.WriteLog("TmpBuffer: " +
                                    MBTraceLogger.ConvertByteToString(buffer, buffer.Length, true),
                                    MBTraceLogger.MBTraceTypes.Obd2Communication);
            
            return k;
        }

        /// <summary>
        /// Retrieve ECU target address from the buffer (offset from the buffer start)
        /// </summary>
        /// <param name="buffer">Buffer to extract the data from</param>
        /// <param name="offset">From what offset</param>
        /// <returns>target address</returns>
        public static int GetEcuTargetFromBufferCAN11(ref byte[] buffer, int offset)
        {
            // Rebuilds the two header bytes written by FormatMsgInBufferCAN11. For example 0x07
            // and 0xE8 give 0x7E8, which is 2024.
            return (buffer[offset+0] << 8) + buffer[offset+1];
        }

        /// <summary>
        /// Gives the pair of buffer offsets holding the given DTC, for a buffer filled by
        /// FormatMsgInBufferCAN11. The pairs jump over the 10-byte frame boundaries: number 6 gives
        /// 19 and 23, skipping the two header bytes and the first data byte of the frame that
        /// starts at 20. Only 1 to 9 are mapped, and any other number gives 0 and 0.
        /// </summary>
        public static void GetEmmisionRelatedDTCFromCountCAN11(int dtcNumber, out int firstPart, out int secondPart)
        {
            switch (dtcNumber)
            {
                case 1 : firstPart = 6; secondPart = 7; break;
                case 2 : firstPart = 8; secondPart = 9; break;
                case 3 : firstPart = 13; secondPart = 14; break;
                case 4 : firstPart = 15; secondPart = 16; break;
                case 5 : firstPart = 17; secondPart = 18; break;
                case 6 : firstPart = 19; secondPart = 23; break;
                case 7 : firstPart = 24; secondPart = 25; break;
                case 8 : firstPart = 26; secondPart = 27; break;
                case 9 : firstPart = 28; secondPart = 29; break;
                default: firstPart = 0; secondPart = 0; break;
            }
        }
        
        /// <summary>
        /// Same layout as the emission table but every offset is one lower. For example number 3
        /// gives 12 and 13, and number 6 gives 18 and 22 across the frame boundary at 20. Numbers
        /// outside 1 to 9 give 0 and 0.
        /// </summary>
        public static void GetPendingRelatedDTCFromCountCAN11(int dtcNumber, out int firstPart, out int secondPart)
        {
            switch (dtcNumber)
            {
                case 1 : firstPart = 5; secondPart = 6; break;
                case 2 : firstPart = 7; secondPart = 8; break;
                case 3 : firstPart = 12; secondPart = 13; break;
                case 4 : firstPart = 14; secondPart = 15; break;
                case 5 : firstPart = 16; secondPart = 17; break;
                case 6 : firstPart = 18; secondPart = 22; break;
                case 7 : firstPart = 23; secondPart = 24; break;
                case 8 : firstPart = 25; secondPart = 26; break;
                case 9 : firstPart = 27; secondPart = 28; break;
                default: firstPart = 0; secondPart = 0; break;
            }
        }
        
        
        /// <summary>
        /// Formats the messages into buffer, so every byte is stored in seperate position.
        /// CAN 29 frame contains 6 bytes of data + 12 bytes of data, so this method
        /// discards it.
        /// </summary>
        /// <param name="message">incomming message</param>
        /// <param name="buffer">output buffer</param>
        /// <returns>data length</returns>
        public static int FormatMsgInBufferCAN29(string message, ref byte[] buffer)
        {
            ClearBufferArray(ref buffer);

            if (message.Length == 0)
            {
                return 0;
            }
            message = message.Replace(" ", String.Empty);
            // Each frame is 24 hex characters once spaces are removed: a 4-digit field, a 4-digit
            // target field and 8 data bytes as 16 digits. Any other total length throws
            // MBFrameException.
            if (message.Length % 24 != 0)
            {
                throw new MBFrameException("Invalid frame:" + message);
            }

            int k = 0;
            for (int i = 0; i <= message.Length - 1; i += 24)
            {
                // Both 4-digit fields are stored big-endian. For example "18DA" and "F110" become
                // 0x18, 0xDA, 0xF1 and 0x10 at positions k to k+3.
                Int32 len = Int32.Parse(message.Substring(i, 4), NumberStyles.HexNumber);
                Int32 target = Int32.Parse(message.Substring(i + 4, 4), NumberStyles.HexNumber);
                buffer[k] = (byte) ((len & 0xFF00) >> 8);
                buffer[k + 1] = (byte) (len & 0x00FF);

                buffer[k + 2] = (byte) ((target & 0xFF00) >> 8);
                buffer[k + 3] = (byte) (target & 0x00FF);


                int j = i + 8;
                int l = k + 4;
                // j runs over i+8 up to i+22, which is 8 pairs. They fill positions k+4 to k+11.
                while (j <= i + 22)
                {
                    buffer[l] = Byte.Parse(message.Substring(j, 2), NumberStyles.HexNumber);
                    j += 2;
                    l++;
                }
                // Each frame takes 12 buffer bytes, so frame n starts at 12*n, and the return
                // value is 12 times the frame count.
                k += 12;
            }

            Program.mbDeb.WriteLog("TmpBuffer: " +
                                     MBTraceLogger.ConvertByteToString(buffer, buffer.Length, true),
                                     MBTraceLogger.MBTraceTypes.Obd2Communication);

            return k;
        }

        /// <summary>
        /// Retrieve ECU target address from the buffer (offset from the buffer start)
        /// </summary>
        /// <param name="buffer">Buffer to extract the data from</param>
        /// <param name="offset">From what offset</param>
        /// <returns>target address</returns>
        public static int GetEcuTargetFromBufferCAN29(ref byte[] buffer, int offset)
        {
            // Returns only the low byte of the target field, the fourth byte of the frame. With
            // the bytes 0x18, 0xDA, 0xF1, 0x10 this gives 0x10, which is 16.
            return (buffer[offset + 3]);
        }
        
        /// <summary>
        /// Offsets for the 12-byte CAN29 frames. Number 3 gives 17 and 18, past the frame that
        /// starts at 12, and number 6 gives 23 and 29, jumping over positions 24 to 28 of the frame
        /// that starts at 24. Numbers outside 1 to 9 give 0 and 0.
        /// </summary>
        public static void GetEmmisionRelatedDTCFromCountCAN29(int dtcNumber, out int firstPart, out int secondPart)
        {
            switch (dtcNumber)
            {
        	    case 1 : firstPart = 8; secondPart = 9; break;
                case 2 : firstPart = 10; secondPart = 11; break;
                case 3 : firstPart = 17; secondPart = 18; break;
                case 4 : firstPart = 19; secondPart = 20; break;
                case 5 : firstPart = 21; secondPart = 22; break;
                case 6 : firstPart = 23; secondPart = 29; break;
                case 7 : firstPart = 30; secondPart = 31; break;
                case 8 : firstPart = 32; secondPart = 33; break;
                case 9 : firstPart = 34; secondPart = 35; break;
                default: firstPart = 0; secondPart = 0; break;
            }
        }
        
        /// <summary>
        /// Only numbers 1 to 6 are mapped, and any other number gives 0 and 0. Number 3 pairs
        /// offset 11, the last byte of the first frame, with 16, the first data byte of the second
        /// frame.
        /// </summary>
        public static void GetPendingRelatedDTCFromCountCAN29(int dtcNumber, out int firstPart, out int secondPart)
        {
            switch (dtcNumber)
            {
                case 1 : firstPart = 7; secondPart = 8; break;
                case 2 : firstPart = 9; secondPart = 10; break;
                case 3 : firstPart = 11; secondPart = 16; break;
                case 4 : firstPart = 17; secondPart = 18; break;
                case 5 : firstPart = 19; secondPart = 20; break;
                case 6 : firstPart = 21; secondPart = 22; break;
                default: firstPart = 0; secondPart = 0; break;
            }
        }
        
        
        
        #endregion

        /// <summary>
        /// Sets the identical text for the dongle for better recognition on multi-dongle
        /// pc station
        /// </summary>
        /// <param name="text">Text to store in the interface</param>
        public void SetInterfaceIdenticalText(string text)
        {
            // Sends one command per character, holding the position and the character code as two
            // lowercase hex digits each. For "AB" this sends "AT$0041\r" and then "AT$0142\r".
            // Each reply is read and discarded so it cannot be mistaken for the reply to the next
            // command.
            for (int i = 0; i <= text.Length - 1; i++)
            {
                mDataAccess.Write(string.Format("AT${0:x2}{1:x2}\r", i, ((int) text[i])));
                System.Threading.Thread.Sleep(10);
                Obd2InterfaceDiamexDXM.ReadResponse(ref mDataAccess, 100);
                System.Threading.Thread.Sleep(40);
            }
            // Writes a zero code at the position after the last character, so "AB" ends with
            // "AT$0200\r".
            mDataAccess.Write(string.Format("AT${0:x2}00\r", text.Length));
            System.Threading.Thread.Sleep(10);
            Obd2InterfaceDiamexDXM.ReadResponse(ref mDataAccess, 100);
        }

        /// <summary>
        /// Removes the identical name/text for the DXM interface
        /// </summary>
        public void RestoreInterfaceIdenticalText()
        {
            // Sends the fixed command text and discards its reply.
            mDataAccess.Write("AT$ppvv\r");
            System.Threading.Thread.Sleep(10);
            Obd2InterfaceDiamexDXM.ReadResponse(ref mDataAccess, 100);
        }

        #region New code


        public override string ReadChipSerialNumber()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::ReadChipSerialNumber",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Returns the data part of the reply with status, error text, prompt and line breaks
            // removed. A timeout gives an empty string.
            mDataAccess.Write("AT!00\r");

            return FormatResponseData(ReadResponse(ref mDataAccess)).DataResp;
        }

        public override string ReadChipVersion()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::ReadChipVersion",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Always returns an empty string without talking to the adapter.
            return string.Empty;

        }

        /// <summary>
        /// ReadFoundProtocol
        /// </summary>
        public override Obd2Protocol ReadFoundProtocol()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::ReadFoundProtocol",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Discovers ECU address, mandadtory before reading found protocol 
            mDataAccess.Write("0100\r");
            // The reply to this probe is read and discarded only so that it does not mix with the
            // ATN reply below.
            ReadResponse(ref mDataAccess);

            mDataAccess.Write("ATN\r");
            string respString = FormatResponseData(ReadResponse(ref mDataAccess)).DataResp;

            // The data part must match one of the codes exactly. "F0", an empty reply after a
            // timeout, and any unlisted text all give NoProtocol, and "F3" maps only to
            // Iso914120808.
            switch (respString)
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
                default:
                    return Obd2Protocol.NoProtocol;
            }

        }

        /// <summary>
        /// gets OBD2 chip Identification string
        /// </summary>
        public override string ReadChipIdent()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::ReadChipIdent",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Same command that IsInterfaceReady sends, but here the data part is returned without
            // checking it.
            mDataAccess.Write("ATI\r");

            return FormatResponseData(ReadResponse(ref mDataAccess)).DataResp;

        }

        /// <summary>
        /// DirectSearchForProtocol
        /// </summary>
        public override Obd2Protocol SearchForProtocol()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::SearchForProtocol",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Always throws after logging, so callers must use SetProtocolToInterface or
            // ReadFoundProtocol instead.
            throw new Exception("The method or operation is not implemented.");
        }

        public override string InitializeInterface()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::InitializeInterface",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Sends three setup commands in a fixed order and reads each reply before the next
            // write so that no reply is left in the input. The replies are not checked, and the
            // method always returns an empty string.
            mDataAccess.Write("ATL0\r");
            ReadResponse(ref mDataAccess);

            mDataAccess.Write("ATE0\r");
            ReadResponse(ref mDataAccess);

            mDataAccess.Write("ATH1\r");
            ReadResponse(ref mDataAccess);

            return string.Empty;
        }

        /// <summary>
        /// Interface close
        /// </summary>
        public override void CloseInterface()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::CloseInterface",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Skips the reset when no connection was ever assigned. The command's reply is not
            // read.
            if (mDataAccess != null)
            {
                mDataAccess.Write("ATZ\r");
            }
        }
        /// <summary>
        /// SetProtocolToInterface
        /// </summary>
        /// <param name="protocol">Protocol to set</param>
        public override Obd2Protocol SetProtocolToInterface(Obd2Protocol protocol)
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceDiamexDXM::SetProtocolToInterface",
                                   MBTraceLogger.MBTraceTypes.Obd2Communication);
            string protocolData = string.Empty;
            // Both ISO 9141-2 variants send the same command. A protocol not listed, such as
            // NoProtocol, leaves protocolData empty, and that empty string is still written.
            switch (protocol)
            {
                case Obd2Protocol.J1850Pwm:
                    protocolData = "ATP1\r";
                    break;
                case Obd2Protocol.J1850VPwm :
                    protocolData = "ATP2\r";
                    break;
                case Obd2Protocol.Iso914120808:
                case Obd2Protocol.Iso914129494:
                    protocolData = "ATP3\r";
                    break;
                case Obd2Protocol.Kwp2000SlowInit:
                    protocolData = "ATP4\r";
                    break;
                case Obd2Protocol.Kwp2000FastInit:
                    protocolData = "ATP5\r";
                    break;
                case Obd2Protocol.CAN11Ident500:
                    protocolData = "ATP6\r";
                    break;
                case Obd2Protocol.CAN29Ident500:
                    protocolData = "ATP7\r";
                    break;
                case Obd2Protocol.CAN11Ident250:
                    protocolData = "ATP8\r";
                    break;
                case Obd2Protocol.CAN29Ident250:
                    protocolData = "ATP9\r";
                    break;
            }

            mDataAccess.Write(protocolData);
            // The reply to the protocol command is read and discarded, so the next read gets only
            // the reply to the probe.
            ReadResponse(ref mDataAccess);

            mDataAccess.Write("0100\r");

            // No reply at all, or any known error text in the reply to the probe, means the bus
            // could not be reached with this protocol.
            string probeResp = ReadResponse(ref mDataAccess);
            // For example a probe reply of "UNABLE TO CONNECT\r\r>" sets ErrorResp, so NoProtocol
            // is returned. Otherwise the requested protocol is returned unchanged.
            if(probeResp.Length == 0 || FormatResponseData(probeResp).ErrorResp.Length != 0)
            {
                return Obd2Protocol.NoProtocol;
            }

            return protocol;
        }

        /// <summary>
        /// FormatResponseData checks these in array order and stops at the first one found, so an
        /// earlier entry wins over a later one that also appears in the same reply.
        /// </summary>
        private static string[] _ErrorStrings = new string[]{"UNABLE TO CONNECT", "NO DATA", "BUS BUSY", "FB ERROR", 
            "<DATA ERROR", "CAN ERROR", "?", "ERROR ("};
        #endregion
    }

    /// <summary>
    /// Represents the responses from the Diamex LORBETOR4000 (format of the responses)
    /// </summary>
    public class LORBETORResponseTable
    {
        /// <summary>
        /// All three parts default to empty strings, so a table made by the parameterless
        /// constructor never holds null unless a setter assigns it.
        /// </summary>
        private string _statusResp = String.Empty;
        private string _dataResp = String.Empty;
        private string _errorResp = String.Empty;

        public LORBETORResponseTable(){}

        public LORBETORResponseTable(string Status, string Error, string Data)
        {
            this._statusResp = Status;
            this._errorResp = Error;
            this._dataResp = Data;
        }

        public string StatusResp
        {
            get { return _statusResp; }
            set { _statusResp = value; }
        }

        public string DataResp
        {
            get { return _dataResp; }
            set { _dataResp = value; }
        }

        public string ErrorResp
        {
            get { return _errorResp; }
            set { _errorResp = value; }
        }

        public bool IsError
        {
            // True when ErrorResp holds any text. FormatResponseData sets it only to an entry of
            // _ErrorStrings.
            get { return !string.IsNullOrEmpty(ErrorResp); }
        }
    }
}
