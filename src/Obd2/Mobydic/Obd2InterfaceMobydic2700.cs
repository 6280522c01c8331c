using System;
using System.Linq;
using TELDAFEN.CarDiagnosticCenter;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using System.Globalization;
using MBTraceTypes = TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.MBTraceTypes;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic
{
    /// <summary>
    /// Adapter driver that talks to the chip through DataAccess with one-byte opcodes; every read
    /// command expects three reply bytes: the echoed opcode, then a high and a low byte.
    /// </summary>
    public class Obd2InterfaceMobydic2700 : Obd2InterfaceBase
    {
        #region Member Variables

        private const byte OpcodeReadChipSerialNumber = 3;
        private const byte OpcodeReadChipVersion = 4;
        private const byte OpcodeReadFoundProtocol = 5;
        private const byte OpcodeReadChipIdent = 6;
        private const byte OpcodeAutomaticSearch = 13;

        private DataAccessBase mDataAccess;

        /// <summary>
        /// Shared by this class and every protocol handler it creates, so a handler and a Read
        /// method overwrite each other's contents; 256 bytes, of which the Read methods use only
        /// the first three.
        /// </summary>
        byte[] bufferObd2 = new byte[256];

        /// <summary>
        /// The command member which is distinguished by the interface type (RS232, USB, BT)
        /// </summary>
        Obd2ProtocolMobydicBase mCommand;

        /// <summary>
        /// Stored even when no handler exists for it, so ProtocolType can report a CAN protocol
        /// while GenericMode throws.
        /// </summary>
        Obd2Protocol mProtocolType;

        #endregion      // Member Variables


        #region Properties

        /// <summary>
        /// Get or set the <see cref="DataAccessBase" /> used to communicate with the interface.
        /// </summary>
        public override DataAccessBase DataAccess
        {
            get { return mDataAccess; }
            set { mDataAccess = value; }
        }

        /// <summary>
        /// Try to retrieve generic <see cref="Obd2ProtocolBase" /> !objects
        /// </summary>
        public override Obd2ProtocolBase GenericMode
        {
            get
            {
                Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::GenericMode:get", MBTraceTypes.Obd2Communication);

                if (mCommand == null)
                {
                    // Reached before ProtocolType is set and also after it is set to any CAN
                    // protocol or unknown value, since those leave mCommand null.
                    throw new MBGeneralException("Protocol isn't initialisized, yet. Make sure you are setting 'ProtocolType' first.");
                }

                return mCommand;
            }
        }

        /// <summary>
        /// Get or set the <see cref="Obd2Protocol">OBD2 protocol</see> to recognize which method to use for communication "mOByDic".
        /// </summary>
        public override Obd2Protocol ProtocolType
        {
            get
            {
                Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::ProtocolType:get", MBTraceTypes.Obd2Communication);

                return mProtocolType;
            }
            set
            {
                Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::ProtocolType:set", MBTraceTypes.Obd2Communication);

                // Each handler captures mDataAccess as it is now, so DataAccess must be assigned
                // before this setter; changing DataAccess later does not reach an existing
                // handler.
                switch (value)
                {
                    case Obd2Protocol.Iso914120808:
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

                    case Obd2Protocol.CAN11Ident500:
                    case Obd2Protocol.CAN11Ident250:
                    case Obd2Protocol.CAN29Ident500:
                    case Obd2Protocol.CAN29Ident250:
                    default:
                        // CAN protocols and unknown values have no handler here; GenericMode
                        // throws for them.
                        mCommand = null;
                        break;
                }

                mProtocolType = value;
            }
        }

        #endregion      // Properties

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Obd2InterfaceMobydic2700()
            : base()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::Obd2InterfaceMobydic()", MBTraceTypes.Obd2Communication);

        }

        /// <summary>
        /// Constructor - type <see cref="DataAccessBase" />
        /// </summary>
        /// <param name="dataAccess">see. <see cref="DataAccessBase" /></param>
        public Obd2InterfaceMobydic2700(DataAccessBase dataAccess)
            : base()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::Obd2InterfaceMobydic(DataAccess)", MBTraceTypes.Obd2Communication);

            // May be null; the Read methods then fail on their first Write until DataAccess is
            // set.
            this.mDataAccess = dataAccess;
        }

        #endregion             // Constructors

        #region Methods

        /// <summary>
        /// Initialize the complete OBD2 interface from the beginning.
        /// </summary>
        public override string InitializeInterface()
        {
            return string.Empty;
        }


        /// <summary>
        /// Close the interface explicitly due to release some intern threads.
        /// </summary>
        public override void CloseInterface()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::CloseInterface", MBTraceTypes.Obd2Communication);
        }

        /// <summary>
        /// Set the desirable interface protocol first.
        /// </summary>
        public override Obd2Protocol SetProtocolToInterface(Obd2Protocol protocol)
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::SetProtocolToInterface", MBTraceTypes.Obd2Communication);

            throw new NotImplementedException();
        }

        /// <summary>
        /// Return information whether the interface is ready to communicat with a vehicle
        /// </summary>
        public override bool IsInterfaceReady()
        {
            // Any exception from the adapter, including a read timeout, counts as not ready
            // instead of propagating.
            bool result = false;

            try
            {
                // A found-protocol value of 0 is taken to mean the adapter has not settled on a
                // protocol yet.
                if (this.ReadFoundProtocol() != 0)
                {
                    result = true;
                }
            }
            catch { }
            
            return result;
        }

        /// <summary>
        /// Get the specific chip serial number
        /// </summary>
        public override string ReadChipSerialNumber()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::ReadChipSerialNumber", MBTraceTypes.Obd2Communication);

            // Cleared first so the trace log does not show bytes left by an earlier command.
            ClearBufferArray();

            this.DataAccess.Write(OpcodeReadChipSerialNumber);

            // The echoed opcode is stored but never compared with the one sent; timeouts are 1000
            // ms per byte.
            bufferObd2[0] = this.DataAccess.Read(1000); // Opcode
            bufferObd2[1] = this.DataAccess.Read(1000); // Chip Serial Byte1
            bufferObd2[2] = this.DataAccess.Read(1000); // Chip Serial Byte2

            Program.mbDeb.WriteLog("TmpBuffer: " + TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceTypes.Obd2Communication);

            // High byte first: reply bytes 0x01 0x2C give 1*256 + 44 = "300".
            return string.Format("{0}", (bufferObd2[1] * 256) + bufferObd2[2]);
        }

        /// <summary>
        /// Get the specific chip version
        /// </summary>
        public override string ReadChipVersion()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::ReadChipVersion", MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            this.DataAccess.Write(OpcodeReadChipVersion);

            bufferObd2[0] = this.DataAccess.Read(1000); // Opcode
            bufferObd2[1] = this.DataAccess.Read(1000); // Chip Version Byte1
            bufferObd2[2] = this.DataAccess.Read(1000); // Chip Version Byte2

            Program.mbDeb.WriteLog("TmpBuffer: " + TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceTypes.Obd2Communication);

            // Adjust number format
            NumberFormatInfo nfi = new NumberFormatInfo();
            // Only the currency separator is set; the numeric "0.00" format uses
            // NumberDecimalSeparator, which a new NumberFormatInfo already has as ".", so the
            // output does not depend on the current culture.
            nfi.CurrencyDecimalSeparator = ".";

            // Two bytes give hundredths: 0x00 0x96 = 150 gives "1.50".
            return string.Format(nfi, "{0:0.00}", ((bufferObd2[1] * 256) + bufferObd2[2]) / 100d);
        }

        /// <summary>
        /// Ask interface which protocol was autimaticly found.
        /// </summary>
        public override Obd2Protocol ReadFoundProtocol()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::ReadFoundProtocol", MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            this.DataAccess.Write(OpcodeReadFoundProtocol);

            // Shorter 500 ms timeout per byte than the chip information reads.
            bufferObd2[0] = this.DataAccess.Read(500); // Opcode
            bufferObd2[1] = this.DataAccess.Read(500); // Found protocol Byte1
            bufferObd2[2] = this.DataAccess.Read(500); // Found protocol Byte2

            Program.mbDeb.WriteLog("TmpBuffer: " + TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceTypes.Obd2Communication);

            // The 16-bit value is cast straight to the enum with no range check, so values without
            // a named member pass through unchanged.
            return (Obd2Protocol)((bufferObd2[1] * 256) + bufferObd2[2]);
        }

        /// <summary>
        /// Get the specific chip number
        /// </summary>
        public override string ReadChipIdent()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::ReadChipIdent", MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            this.DataAccess.Write(OpcodeReadChipIdent);

            bufferObd2[0] = this.DataAccess.Read(1000); // Opcode
            // Byte1 is the high byte and Byte2 the low byte of the returned number, as with the
            // serial number.
            bufferObd2[1] = this.DataAccess.Read(1000); // Known Device ID
            bufferObd2[2] = this.DataAccess.Read(1000); // Device number

            Program.mbDeb.WriteLog("TmpBuffer: " + TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceTypes.Obd2Communication);

            return string.Format("{0}", (bufferObd2[1] * 256) + bufferObd2[2]);
        }

        /// <summary>
        /// Search through all protocols and find the one which is the one to communicate with the vehicle.
        /// </summary>
        public override Obd2Protocol SearchForProtocol()
        {
            Program.mbDeb.WriteLog("@_Obd2InterfaceMobydic2700::SearchForProtocol", MBTraceTypes.Obd2Communication);

            ClearBufferArray();

            // Starts the adapter's own search; the reply carries the protocol it settled on in the
            // same layout as ReadFoundProtocol.
            this.DataAccess.Write(OpcodeAutomaticSearch);

            // Each byte waits at most 500 ms, so a search that takes longer than that leads to a
            // read timeout.
            bufferObd2[0] = this.DataAccess.Read(500); // Opcode
            bufferObd2[1] = this.DataAccess.Read(500); // Found protocol Byte1
            bufferObd2[2] = this.DataAccess.Read(500); // Found protocol Byte2

            Program.mbDeb.WriteLog("TmpBuffer: " + TELDAFEN.CarDiagnosticCenter.TraceLogger.MBTraceLogger.ConvertByteToString(bufferObd2, bufferObd2.Length, true), MBTraceTypes.Obd2Communication);

            return (Obd2Protocol)((bufferObd2[1] * 256) + bufferObd2[2]);
        }

        /// <summary>
        /// Resets every byte, including the ones protocol handlers may be holding in this shared
        /// buffer.
        /// </summary>
        public void ClearBufferArray()
        {
            for (int i = 0; i <= bufferObd2.GetLength(0) - 1; i++)
            {
                bufferObd2[i] = 0;
            }
        }

        #endregion


        public override string GetInterfaceName()
        {
            return "mOByDic";
        }
    }
}
