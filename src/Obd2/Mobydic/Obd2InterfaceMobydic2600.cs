/*
 * Drives an OBD2 adapter over a DataAccessBase link. Each query writes one command byte and reads
 * back a fixed three-byte reply. Picking a protocol through ProtocolType builds the matching
 * protocol object. One 256-byte buffer is shared: each query zeroes it with ClearBufferArray,
 * fills its first three entries and decodes bytes 1 and 2 as a big-endian 16-bit value, and the
 * same array is handed to each protocol object the setter creates. DataAccess must be set, by
 * constructor or property, before ProtocolType or any query, and ProtocolType must be set before
 * GenericMode is read.
 */
using TELDAFEN.CarDiagnosticCenter.DataAccess;

using TELDAFEN.CarDiagnosticCenter.TraceLogger;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic
{
    /// <summary>
    /// This is a mobydic interface to control OBD2 ECUs.
    /// </summary>
    public class Obd2InterfaceMobydic2600 : Obd2InterfaceBase
    {
        #region Member variables ****************************************

        /// <summary>
        /// Link used by every query and by every protocol object built here; with the parameterless
        /// constructor it stays null until the DataAccess property is assigned.
        /// </summary>
        private DataAccessBase mDataAccess;
        /// <summary>
        /// Protocol object handed out by GenericMode; null until ProtocolType is set, and null
        /// again after an unsupported protocol value is set.
        /// </summary>
        private Obd2ProtocolMobydicBase mCommand;
        private Obd2Protocol mProtocolType; 

        #endregion *******************************************************

        #region Public accessors *****************************************

        /// <summary>
        /// Gets or sets the common IO interface.
        /// </summary>
        public override DataAccessBase DataAccess
        {
            // Replacing the link here leaves protocol objects already built with the reference
            // they were given; set ProtocolType again to build one on the new link.
            set { mDataAccess = value; }
            get { return mDataAccess; }
        }

        /// <summary>
        /// Gets the current OBD2 interface.
        /// </summary>
        public override Obd2ProtocolBase GenericMode
        {
            get
            {
                Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2600::GenericMode:get", MBTraceLogger.MBTraceTypes.Obd2Communication);

                // mCommand is only assigned in the ProtocolType setter, so that must be called
                // before this is read.
                if (mCommand == null)
                    throw new MBExceptions.MBGeneralException("Protocol isn't initialisized, yet. Make sure you are setting 'ProtocolType' first.");

                // Returned as the base type, so callers get whichever concrete class the last
                // ProtocolType assignment built.
                return mCommand;
            }
        }

        /// <summary>
        /// Sets the current OBD2 protocol to use.
        /// </summary>
        public override Obd2Protocol ProtocolType
        {
            set
            {
                Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2600::ProtocolType:set", MBTraceLogger.MBTraceTypes.Obd2Communication);

                // Every assignment builds a fresh protocol object, so whatever the previous one
                // held is dropped, even when the same value is set twice.
                switch (value)
                {
                    case Obd2Protocol.Iso914120808:
                        // The current mDataAccess and the shared bufferObd2 array are passed in,
                        // so the link has to be in place before this setter runs.
                        mCommand = new Obd2ProtocolIso91412_0808(mDataAccess, bufferObd2);
                        break;

                    case Obd2Protocol.Iso914129494:
                        mCommand = new Obd2ProtocolIso91412_9494(mDataAccess, bufferObd2);
                        break;

                    case Obd2Protocol.J1850Pwm:
                        mCommand = new Obd2ProtocolJ1850_PWM(mDataAccess, bufferObd2);
                        break;

                    case Obd2Protocol.J1850VPwm:
                        mCommand = new Obd2ProtocolJ1850_VPW(mDataAccess, bufferObd2);
                        break;

                    case Obd2Protocol.Kwp2000FastInit:
                        mCommand = new Obd2ProtocolKwp2000Fast(mDataAccess, bufferObd2);
                        break;

                    case Obd2Protocol.Kwp2000SlowInit:
                        mCommand = new Obd2ProtocolKwp2000Slow(mDataAccess, bufferObd2);
                        break;

                    // Any other value, NoProtocol included, leaves no protocol object, so a later
                    // GenericMode read throws.
                    default:
                        mCommand = null;
                        break;
                }

                // Stored after the switch, so the getter reports the requested protocol even when
                // the default branch left mCommand null.
                mProtocolType = value;
            }
            get
            {
                Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2600::ProtocolType:get", MBTraceLogger.MBTraceTypes.Obd2Communication);

                return mProtocolType;
            }
        }

        /// <summary>
        /// Gets the interface name.
        /// </summary>
        /// <returns>Returns the current interface name.</returns>
        public override string GetInterfaceName()
        {
            return "mOByDic";
        } 

        #endregion *******************************************************

        /// <summary>
        /// Allocates buffer for OBD2 serial IO.
        /// </summary>
        byte[] bufferObd2 = new byte[0x100];

        #region Constructor **********************************************

        /// <summary>
        /// Constructor.
        /// </summary>
        public Obd2InterfaceMobydic2600()
        {
            // Leaves mDataAccess null, so DataAccess has to be assigned before ProtocolType or any
            // chip query.
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2600::Obd2InterfaceMobydic()", MBTraceLogger.MBTraceTypes.Obd2Communication);

        }

        /// <summary>
        /// Constructor. Sets the IO interface to use.
        /// </summary>
        public Obd2InterfaceMobydic2600(DataAccessBase dataAccess)
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2600::Obd2InterfaceMobydic(DataAccess)", MBTraceLogger.MBTraceTypes.Obd2Communication);

            mDataAccess = dataAccess;
        }
        
        #endregion *******************************************************

        /// <summary>
        /// Initializes the interface chip.
        /// </summary>
        public override string InitializeInterface()
        {            
            // Performs no I/O; an empty string is the only result.
            return string.Empty;
        }

        /// <summary>
        /// Closes the interface on all data lines.
        /// </summary>
        public override void CloseInterface()
        {
            // Only writes a trace entry; nothing is sent over the link.
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2600::CloseInterface", MBTraceLogger.MBTraceTypes.Obd2Communication);
        }

        /// <summary>
        /// Checks if the interface is ready to communicate eith an OBD2 ECU.
        /// </summary>
        /// <returns>Returns true if the interface is ready.</returns>
        public override bool IsInterfaceReady()
        {
            bool ret = false;

            try
            {
                // Ready means the found-protocol query answered with something other than
                // NoProtocol. Any exception from it, such as a null link or a failed read, is
                // caught below and leaves false.
                ret = (ReadFoundProtocol() != Obd2Protocol.NoProtocol);
            }
            catch
            {

            }

            return ret;
        }

        /// <summary>
        /// Reads the serial number of the interface.
        /// </summary>
        public override string ReadChipSerialNumber()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2600::ReadChipSerialNumber", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // The reply is three bytes: byte 0 is only logged, and bytes 1 and 2 form the result,
            // high byte first.
            ClearBufferArray();
            mDataAccess.Write((byte)0x03);
            bufferObd2[0] = mDataAccess.Read(1000);
            bufferObd2[1] = mDataAccess.Read(1000);
            bufferObd2[2] = mDataAccess.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Example: reply bytes 0x00, 0x12, 0x34 give 0x12 * 0x100 + 0x34 = 4660, returned as
            // the decimal string "4660".
            return string.Format("{0}", bufferObd2[1] * 0x100 + bufferObd2[2]);
        }

        /// <summary>
        /// Reads the version of the interface.
        /// </summary>
        public override string ReadChipVersion()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2600::ReadChipVersion", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            mDataAccess.Write((byte)0x04);
            bufferObd2[0] = mDataAccess.Read(1000);
            bufferObd2[1] = mDataAccess.Read(1000);
            bufferObd2[2] = mDataAccess.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // The 16-bit value counts hundredths: bytes 0x01, 0x2C give 300, and 300 / 100.0
            // formatted with 0.00 gives "3.00". A new NumberFormatInfo keeps "." as the decimal
            // separator whatever the current culture is.
            return string.Format(new System.Globalization.NumberFormatInfo() { CurrencyDecimalSeparator = ".", }, "{0:0.00}", (bufferObd2[1] * 0x100 + bufferObd2[2]) / 100.0);
        }

        /// <summary>
        /// Reads the current OBD2 protocol initalized.
        /// </summary>
        public override Obd2Protocol ReadFoundProtocol()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2600::ReadFoundProtocol", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            mDataAccess.Write((byte)0x05);
            bufferObd2[0] = mDataAccess.Read(500);
            bufferObd2[1] = mDataAccess.Read(500);
            bufferObd2[2] = mDataAccess.Read(500);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // The cast does not check the value, so a reply code that matches no Obd2Protocol
            // member still comes back as that number.
            return (Obd2Protocol)(bufferObd2[1] * 0x100 + bufferObd2[2]);
        }

        /// <summary>
        /// Reads the identificator of the interface.
        /// </summary>
        public override string ReadChipIdent()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2600::ReadChipIdent", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            mDataAccess.Write((byte)0x06);
            bufferObd2[0] = mDataAccess.Read(1000);
            bufferObd2[1] = mDataAccess.Read(1000);
            bufferObd2[2] = mDataAccess.Read(1000);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Decoded like the serial number: high byte at index 1, low byte at index 2, returned
            // as a decimal string.
            return string.Format("{0}", bufferObd2[1] * 0x100 + bufferObd2[2]);
        }

        /// <summary>
        /// Searches for OBD2 protocol.
        /// </summary>
        /// <returns>The OBD2 protocol type which the interface found.</returns>
        public override Obd2Protocol SearchForProtocol()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2600::SearchForProtocol", MBTraceLogger.MBTraceTypes.Obd2Communication);

            ClearBufferArray();
            // Same three-byte reply layout and decoding as ReadFoundProtocol, sent with a
            // different command byte.
            mDataAccess.Write((byte)0x0D);
            bufferObd2[0] = mDataAccess.Read(500);
            bufferObd2[1] = mDataAccess.Read(500);
            bufferObd2[2] = mDataAccess.Read(500);

            Program.mbDeb.WriteLog("TmpBuffer: " + MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceLogger.MBTraceTypes.Obd2Communication);
            return (Obd2Protocol)(bufferObd2[1] * 0x100 + bufferObd2[2]);
        }

        #region Private methods ******************************************

        /// <summary>
        /// Clears the buffarr OBD2 array.
        /// </summary>
        public void ClearBufferArray()
        {
            // Walks all 0x100 entries, not just the three the queries fill, so any earlier content
            // anywhere in the shared array is cleared as well.
            for (int indx = 0; indx <= bufferObd2.GetLength(0) - 1; indx++)
                bufferObd2[indx] = 0;
        }

        #endregion *******************************************************
    }
}
