using System;
using System.Collections.Generic;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using System.Globalization;
using System.Collections.ObjectModel;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using System.Collections;

namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{
    /// <summary>
    /// Decodes answers that the DXM adapter helpers have unpacked into bufferObd2 as fixed-size
    /// frames. In every frame the byte at offset 2 is the answering ECU's address and data starts
    /// at offset 5. Mode 2 requests carry an extra frame-number byte, so mode 2 data sits one byte
    /// further on.
    /// </summary>
    class Obd2ProtocolIso91412_9494 : Obd2ProtocolLORBETORBase
    {

        /// 
        /// Default Constructor
        /// 
        /// <param name="dataAccess">DataAccess object to use</param>
        /// 
        /// <param name="buffer">bufferObd2 </param>
        public Obd2ProtocolIso91412_9494(DataAccessBase dataAccess, byte[] buffer)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::Od2ProtocolIso91412", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase = dataAccess;
            bufferObd2 = buffer;
        }

        /// 
        /// Gets supported PIDs from one mode
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">diagnostic mode to request</param>
        public override void GetSupportedPidFromMode(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode < 1 || mode > 9)
            {
                throw new MBGeneralException("mode has no valid PID");
            }
            // Results are cached per mode and ECU. Once this ECU's entry for the mode is stored,
            // later calls for it return here without sending a request.
            if (HasSupportedPids(ecuTarget, mode))
            {
                return;
            }

            // Build and send the command
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0000\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "00\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response = 
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            
            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // Only row mode - 1 is filled. The table keeps nine rows so that every stored entry
            // has the same shape, whatever the mode.
            byte[,] supportedPIDs = new byte[9, 4];

            // Each answer frame is 10 bytes long (11 in mode 2, with the frame number): header,
            // address at offset 2, then four bitmask bytes. A trailing partial frame is skipped
            // because i stops at respLength - 10.
            for (int i = 0; i <= respLength - 10; i += (mode == 2) ? 11 : 10)
            {
                // Frames from other ECUs on the bus are ignored. If the target sends several
                // frames, their bitmasks are ORed together, so a bit set in any frame counts as
                // supported.
                if (ecuTarget == bufferObd2[i + 2])
                {
                    supportedPIDs[mode - 1, 0] |= bufferObd2[i + 5 + (mode == 2 ? 1 : 0)];
                    supportedPIDs[mode - 1, 1] |= bufferObd2[i + 6 + (mode == 2 ? 1 : 0)];
                    supportedPIDs[mode - 1, 2] |= bufferObd2[i + 7 + (mode == 2 ? 1 : 0)];
                    supportedPIDs[mode - 1, 3] |= bufferObd2[i + 8 + (mode == 2 ? 1 : 0)];
                }
            }

            Hashtable tableECUs;
            if (supportedPidsHashAll.ContainsKey(mode))
            {
                tableECUs = (Hashtable)supportedPidsHashAll[mode];
            }
            else
            {
                tableECUs = new Hashtable();
            }
            // Hashtable.Add throws on a duplicate key, so any earlier entry for this ECU is
            // removed first.
            if (tableECUs.ContainsKey(ecuTarget))
            {
                tableECUs.Remove(ecuTarget);
            }
            tableECUs.Add(ecuTarget, supportedPIDs);
            // The indexer stores the table whether or not mode is already a key.
            supportedPidsHashAll[mode] = tableECUs;

            Program.mbDeb.WriteLog("supportedPIDs 0:" + supportedPIDs[mode - 1, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + supportedPIDs[mode - 1, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + supportedPIDs[mode - 1, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + supportedPIDs[mode - 1, 3]);
        }

        /// 
        /// Gets the ECU list that answer for one mode
        /// 
        /// <returns>the ECU list</returns>
        public override Collection<long> GetECUList()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("0100\r");

            LORBETORResponseTable response = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            Collection<long> ecus = new Collection<long>();

            // Every 10-byte answer frame to "0100" adds one entry, keyed by the address at offset
            // 2. An ECU that sends more than one frame therefore appears more than once.
            for (int i = 0; i <= respLength - 10; i += 10)
            {
                ecus.Add(bufferObd2[i + 2]);
            }

            return ecus;
        }

        /// 
        /// Gets supported PIDs from one mode (Extended addressing mode)
        /// 
        /// <param name="mode">diagnostic mode to request</param>
        public override void GetSupportedPidFromModeExt(int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetSupportedPidFromModeExt", MBTraceLogger.MBTraceTypes.Obd2Communication);
            throw new NotImplementedException();
        }

        /// 
        /// Gets freeze frame data
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <returns>Freeze frame data</returns>
        public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412::GetFreezeFrameData", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // This always asks for freeze frame PID 02 in frame 00, whatever ecuTarget is.
            dataAccessBase.Write("020200\r");

            LORBETORResponseTable response = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            Collection<FreezeFrameReturn> col = new Collection<FreezeFrameReturn>();
            // An ECU with no stored freeze frame answers "NO DATA", which gives an empty list
            // rather than an error.
            if (response.ErrorResp == "NO DATA")
            { return col; }
            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // Frames are 9 bytes long. The two code bytes at offsets 6 and 7 become the text "P"
            // plus hex, e.g. 0x01,0x33 gives "P0133".
            for (int i = 0; i <= respLength - 9; i += 9)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    col.Add(new FreezeFrameReturn(
                                bufferObd2[i + 2],
                                EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7]),
                                bufferObd2[i + 6] + bufferObd2[i + 7]));
                }
            }

            return col;
        }

        /// 
        /// Gets speed value from ECU
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">diagnostic mode to request</param>
        /// 
        /// <returns>speed in Km/h</returns>
        public override byte GetSpeed(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Build and send the command
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0D00\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "0D\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            // Any adapter error text makes this return 0, so a reading of 0 cannot be told apart
            // from a failed read.
            if (response.ErrorResp != string.Empty)
            {
                return 0;
            }

            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // Each one-byte PID answer frame is 7 bytes long, with the value at offset 5, or 6
            // for mode 2.
            for (int i = 0; i <= respLength - 7; i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    //1 byte -->  0 a 255  -->  Km/h
                    return bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)];
                }
            }
            return 0;
        }

        /// 
        /// Gets air flow rate
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">diagnostic mode to request</param>
        /// 
        /// <returns>air flow rate in g/s</returns>
        public override double GetAirFlowRate(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetAirFlowRate", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Build and send the command
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "1000\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "10\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            if (response.ErrorResp != string.Empty)
            {
                return 0;
            }

            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // MAF is a two-byte value in 0.01 g/s. For example, 0x01,0xF4 = 500, which gives 5.00
            // g/s.
            for (int i = 0; i <= respLength - 8; i += 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    //2bytes -->  0 a 655.35 --> g/s
                    return ((bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)] * 256) + bufferObd2[i + 6 + ((mode == 0x02) ? 1 : 0)]) * 0.01;
                }
            }
            return 0;
        }

        /// 
        /// Gets ignition timing advance cylinder 1
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">diagnostic mode to request</param>
        /// 
        /// <returns>ignition timing advance</returns>
        public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
        {
            // Build and send the command
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0E00\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "0E\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            if (response.ErrorResp != string.Empty)
            {
                return 0;
            }

            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            for (int i = 0; i <= respLength - 7; i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // Timing advance is (A - 128) / 2 degrees. For example, 148 gives 10.0 and 0
                    // gives -64.0. The 2d forces floating-point division, so half-degree steps
                    // survive.
                    return (bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)] - 128) / 2d;
                }
            }
            return 0;
        }

        /// 
        /// Gets Intake Manifold Pressure
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">diagnostic mode to request</param>
        /// 
        /// <returns>Intake Manifold Pressure</returns>
        public override byte GetIntakeManifoldPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetIntakeManifoldPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Build and send the command
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0B00\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "0B\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response =
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            // This method does not check ErrorResp: on an adapter error it still parses whatever
            // lies in the buffer.
            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            for (int i = 0; i <= respLength - 7; i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    //1 byte -->  0 a 255  -->  kPA
                    return bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)];
                }
            }
            return 0;
        }

        /// 
        /// Gets Mil Status Dtc Count
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <returns>Mil Status Dtc Count</returns>
        public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetMilStatusDtcCount", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("0101\r");
            LORBETORResponseTable response =
                        Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // This reads the 10-byte frame of ecuTarget; with none, the MIL is off with no codes.
            // Bit 7 is the MIL lamp and the low seven bits are the DTC count. For example, 0x83
            // means the MIL is on and there are 3 codes.
            byte byteA = 0;
            for (int i = 0; i <= respLength - 10; i += 10)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    byteA = bufferObd2[i + 5];
                }
            }
            return new MilStatusDtcCountReturn(byteA >= 128, byteA < 128 ? byteA : (byte)(byteA - 128));
        }

        /// 
        /// Gets RPM value from ECU
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">diagnostic mode to request</param>
        /// 
        /// <returns>RPM value</returns>
        public override int GetRPM(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Build and send the command
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0C00\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "0C\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // Two-byte PIDs arrive in 8-byte frames. RPM is (A * 256 + B) / 4 in integer division.
            // For example, 0x0F,0xA0 = 4000, which gives 1000 rpm.
            for (int i = 0; i <= respLength - 8; i += 8)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // 2 bytes --> (0 a 655 35 -->  RPM
                    return ((bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)] * 256) + bufferObd2[i + 6 + ((mode == 0x02) ? 1 : 0)]) / 4; //Average of (maxVal - minVal) --> ((65535 - 0) / 16383.75)   
                }
            }
            return 0;
        }

        /// 
        /// Gets Engine coolant temp
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">mode mode to request</param>
        /// 
        /// <returns>Engine coolant temp</returns>
        public override int GetEngineCoolTemp(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetEngineCoolTemp", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0500\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "05\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            for (int i = 0; i <= respLength - 7; i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // Coolant temperature is A - 40 °C. For example, 130 gives 90 and 0 gives -40,
                    // so the result can be negative.
                    return bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)] - 40;
                }
            }

            return 0;
        }

        /// 
        /// Gets Engine Fuel System 1
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">mode mode to request</param>
        /// 
        /// <returns>Engine Fuel System 1</returns>
        public override String GetFuelStatusSystem1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetFuelStatusSystem1", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0300\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "03\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response =
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            int adder = 0;
            // The loop runs while byte 1 of the buffer is at least i + 8. It steps 10 bytes per
            // frame, and from the second frame on adder moves the status byte two places earlier.
            for (int i = 0; bufferObd2[1] >= i + 8; i += 10)
            {
                // The status byte is at offset 5, or 6 for mode 2. Its bits are tested from lowest
                // to highest and the first set bit wins. When no bit is set, the result is an
                // empty string.
                int statusByte = bufferObd2[i + 5 + adder + (mode == 2 ? 1 : 0)];
                if ((statusByte & 0x01) > 0) return "open loop";
                if ((statusByte & 0x02) > 0) return "closed loop";
                if ((statusByte & 0x04) > 0) return "open loop drive";
                if ((statusByte & 0x08) > 0) return "open loop fault";
                if ((statusByte & 0x10) > 0) return "close loop fault";
                adder = -2;
            }
            return string.Empty;
        }

        /// 
        /// Gets Calculated Load Value
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">mode mode to request</param>
        /// 
        /// <returns>Calculated Load Value</returns>
        public override double GetCalculatedLoadValue(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetCalculatedLoadValue", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0400\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "04\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response =
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // This reads the first frame only, ignoring ecuTarget. Load is A * 100 / 255 percent:
            // 255 gives 100 and 128 gives about 50.2.
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100d / 255d;
        }
        
        /// 
        /// Gets Short Term Fuel Trim Bank 1
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">mode mode to request</param>
        /// 
        /// <returns>Short Term Fuel Trim Bank 1</returns>
        public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetShortFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0600\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "06\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response =
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // Fuel trim is (A - 128) * 100 / 128 percent. For example, 160 gives +25, 128 gives 0
            // and 0 gives -100.
            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100d) / 128d;
        }

        /// 
        /// Gets Long Term Fuel Trim Bank 1
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">mode mode to request</param>
        /// 
        /// <returns>Long Term Fuel Trim Bank 1</returns>
        public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetLongFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0700\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "07\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response =
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100d) / 128d;
        }

        /// 
        /// Gets Short Term Fuel Trim Bank 2
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">mode mode to request</param>
        /// 
        /// <returns>Short Term Fuel Trim Bank 2</returns>
        public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetShortFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0800\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "08\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response =
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100d) / 128d;
        }

        /// 
        /// Gets Long Term Fuel Trim Bank 2
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">mode mode to request</param>
        /// 
        /// <returns>Long Term Fuel Trim Bank 2</returns>
        public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetLongFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0900\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "09\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response =
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            return ((bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 128) * 100d) / 128d;
        }

        /// 
        /// Gets Compression Ignition, Absolute Throttle Position
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">mode mode to request</param>
        /// 
        /// <returns>Absolute Throttle Position</returns>
        public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetAbsolutThrottlePosition", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "1100\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "11\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response =
                            Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // This reads the first frame only. It is scaled A * 100 / 255 like load, so 51 gives
            // 20 percent.
            return (bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] * 100) / 255d;
        }

        /// 
        /// Gets Intake Air Temperature
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">diagnostic mode to request</param>
        /// 
        /// <returns>Intake Air Temperature</returns>
        public override int GetIntakeAirTemperature(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetIntakeAirTemperature", MBTraceLogger.MBTraceTypes.Obd2Communication);
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0F00\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "0F\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response =
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // Intake air temperature uses the same -40 offset as coolant, and it reads the first
            // frame regardless of ecuTarget.
            return bufferObd2[5 + ((mode == 0x02) ? 1 : 0)] - 40;
        }

        /// 
        /// Gets onboad diagnostic type
        /// 
        /// <returns>type</returns>
        public override int GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("011C\r");
            LORBETORResponseTable response =
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // The raw OBD standard byte from the first frame is returned undecoded.
            return bufferObd2[5];
        }

        /// 
        /// Clears all emission realted information
        /// 
        public override void ClearAllEmissionRelatedInfo()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::ClearAllEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Mode 04 erases stored codes and freeze frames on every ECU that accepts it. The
            // answer is read only to drain it from the adapter and is not checked.
            dataAccessBase.Write("04\r");
            Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
        }

        /// 
        /// Gets protocol name
        /// 
        /// <returns>protocol name</returns>
        public override string GetProtocolName()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetProtocolName", MBTraceLogger.MBTraceTypes.Obd2Communication);
            return ConvertProtocolToName(Obd2Protocol.Iso914129494);
        }

        /// 
        /// Gets all emission log information
        /// 
        /// <returns>Emission Log Info</returns>
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Mode 03 goes to all ECUs. ecuTarget is not used for filtering, so codes from every
            // answering ECU are returned, each tagged with its own address.
            dataAccessBase.Write("03\r");

            LORBETORResponseTable response = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            Collection<EmissionRelatedInfoReturn> col = new Collection<EmissionRelatedInfoReturn>();
            if (response.ErrorResp == "NO DATA")
            { return col; }
            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            // Each frame is 11 bytes and carries up to three two-byte codes, at offsets 4, 6 and
            // 8. An all-zero pair is padding and is skipped.
            for (int i = 0; i <= respLength - 11; i += 11)
            {
                if ((bufferObd2[i + 4] + bufferObd2[i + 5]) > 0)
                {
                    col.Add(new EmissionRelatedInfoReturn(
                                bufferObd2[i + 2],
                                 EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])));
                }

                if ((bufferObd2[i + 6] + bufferObd2[i + 7]) > 0)
                {
                    col.Add(new EmissionRelatedInfoReturn(
                                bufferObd2[i + 2],
                                EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])));
                }

                if ((bufferObd2[i + 8] + bufferObd2[i + 9]) > 0)
                {
                    col.Add(new EmissionRelatedInfoReturn(
                                bufferObd2[i + 2],
                                EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])));
                }
            }

            return col;
        }

        /// 
        /// Gets all emission pending log information
        /// 
        /// <returns>Emission Log Info</returns>
        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetPendingEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Pending codes (mode 07) use the same 11-byte, three-code frame layout as mode 03.
            dataAccessBase.Write("07\r");

            LORBETORResponseTable response = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));
            Collection<EmissionRelatedInfoReturn> col = new Collection<EmissionRelatedInfoReturn>();
            if (response.ErrorResp == "NO DATA")
            { return col; }
            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            for (int i = 0; i <= respLength - 11; i += 11)
            {
                if ((bufferObd2[i + 4] + bufferObd2[i + 5]) > 0)
                {
                    col.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
                                 EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 4], bufferObd2[i + 5])));
                }

                if ((bufferObd2[i + 6] + bufferObd2[i + 7]) > 0)
                {
                    col.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
                                EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 6], bufferObd2[i + 7])));
                }

                if ((bufferObd2[i + 8] + bufferObd2[i + 9]) > 0)
                {
                    col.Add(new EmissionRelatedInfoReturn(bufferObd2[i + 2],
                                EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + 8], bufferObd2[i + 9])));
                }
            }
            return col;
        }

        /// 
        /// Gets the Vehicle Specific Information like Vehicle Identification Number (VIN)
        /// 
        /// <param name="ecuTarget">target of the ECU</param>
        /// 
        /// <returns>Vehicle Specific Information</returns>
        public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetVehicleSpecificInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Mode 09 PID 02 returns the VIN spread over several frames.
            dataAccessBase.Write("0902\r");
            LORBETORResponseTable response =
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            // On any adapter error the caller gets null, not an empty VIN.
            if (response.IsError)
            { return null; }

            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);
            // Every VIN frame is 11 bytes. Any other total length means a frame is cut off, so
            // null is returned instead of a partial VIN.
            if (respLength % 11 != 0)
            { return null; }

            VehicleSpecificInformation vsi = new VehicleSpecificInformation();

            for (int i = 0; i <= respLength - 1; i += 11)
            {
                // Each frame gives four characters at offsets 6 to 9. Zero bytes are fill and are
                // left out, so a 17-character VIN comes out without padding.
                if (bufferObd2[i + 6] != 0)
                { vsi.VIN += Convert.ToString((char)bufferObd2[i + 6]); }
                if (bufferObd2[i + 7] != 0)
                { vsi.VIN += Convert.ToString((char)bufferObd2[i + 7]); }
                if (bufferObd2[i + 8] != 0)
                { vsi.VIN += Convert.ToString((char)bufferObd2[i + 8]); }
                if (bufferObd2[i + 9] != 0)
                { vsi.VIN += Convert.ToString((char)bufferObd2[i + 9]); }
            }

            return vsi;
        }

        /// 
        /// Gets fuel rail pressure
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <param name="mode">diagnostic mode to request</param>
        /// 
        /// <returns>fuel rail pressure</returns>
        public override double GetFuelRailPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetFuelRailPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Build and send the command
            if (mode == 2)
            {
                dataAccessBase.Write("0" + mode + "0A00\r");
            } // end if
            else
            {
                dataAccessBase.Write("0" + mode + "0A\r");
            } // end else

            // Receive and process the answer from the ECU
            LORBETORResponseTable response = Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            if (response.ErrorResp != string.Empty)
            {
                return 0;
            }

            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            for (int i = 0; i <= respLength - 7; i += 7)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    //1 bytes -->  0 a 765.00 --> kpa
                    return bufferObd2[i + 5 + ((mode == 0x02) ? 1 : 0)] * 3 * 0.1450377;
                }
            }

            return 0;
        }

        /// 
        /// Gets Test Data Information
        /// 
        /// <param name="ecuTarget">target ECU</param>
        /// 
        /// <returns>Test Data Information</returns>
        public override TestDataReturn GetTestDataInformation(int ecuTarget)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolIso91412_9494::GetTestDataInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);
            dataAccessBase.Write("0101\r");
            LORBETORResponseTable response =
                Obd2InterfaceDiamexDXM.FormatResponseData(Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase));

            int respLength = Obd2InterfaceDiamexDXM.FormatMsgInBuffer(response.DataResp, ref bufferObd2);

            TestDataReturn ret = new TestDataReturn();

            // Readiness comes from PID 01 in 10-byte frames. The bytes at offsets 6, 7 and 8 are
            // bitmasks.
            for (int i = 0; i <= respLength - 10; i += 10)
            {
                if (ecuTarget == bufferObd2[i + 2])
                {
                    // A set bit in the low nibble of byte 6 means the test is supported.
                    ret.mIsSupportedMisfire = ((bufferObd2[i + 6] & 0x01) > 0);
                    ret.mIsSupportedFuelSystem = ((bufferObd2[i + 6] & 0x02) > 0);
                    ret.mIsSupportedComprehensiceComponent = ((bufferObd2[i + 6] & 0x04) > 0);

                    // For completion the sense is inverted: a cleared bit in the high nibble means
                    // the test is complete.
                    ret.mIsCompleteMisfire = ((bufferObd2[i + 6] & 0x10) == 0);
                    ret.mIsCompleteFuelSystem = ((bufferObd2[i + 6] & 0x20) == 0);
                    ret.mIsCompleteComprehensiceComponent = ((bufferObd2[i + 6] & 0x40) == 0);

                    // Byte 7 flags which of the eight non-continuous tests are supported. Byte 8
                    // uses the same bit positions, and there a cleared bit means complete.
                    ret.mIsSupportedCatalyst = ((bufferObd2[i + 7] & 0x01) > 0);
                    ret.mIsSupportedHeatedCatalyst = ((bufferObd2[i + 7] & 0x02) > 0);
                    ret.mIsSupportedEvaporativeSystem = ((bufferObd2[i + 7] & 0x04) > 0);
                    ret.mIsSupportedSecondaryAirSystem = ((bufferObd2[i + 7] & 0x08) > 0);
                    ret.mIsSupportedACSystemRefrigerant = ((bufferObd2[i + 7] & 0x10) > 0);
                    ret.mIsSupportedOxygonSensor = ((bufferObd2[i + 7] & 0x20) > 0);
                    ret.mIsSupportedOxygonSensorHeater = ((bufferObd2[i + 7] & 0x40) > 0);
                    ret.mIsSupportedERGSystem = ((bufferObd2[i + 7] & 0x80) > 0);

                    ret.mIsCompleteCatalyst = ((bufferObd2[i + 8] & 0x01) == 0);
                    ret.mIsCompleteHeatedCatalyst = ((bufferObd2[i + 8] & 0x02) == 0);
                    ret.mIsCompleteEvaporativeSystem = ((bufferObd2[i + 8] & 0x04) == 0);
                    ret.mIsCompleteSecondaryAirSystem = ((bufferObd2[i + 8] & 0x08) == 0);
                    ret.mIsCompleteACSystemRefrigerant = ((bufferObd2[i + 8] & 0x10) == 0);
                    ret.mIsCompleteOxygonSensor = ((bufferObd2[i + 8] & 0x20) == 0);
                    ret.mIsCompleteOxygonSensorHeater = ((bufferObd2[i + 8] & 0x40) == 0);
                    ret.mIsCompleteERGSystem = ((bufferObd2[i + 8] & 0x80) == 0);
                }
            }
            return ret;
        }
    }
}
