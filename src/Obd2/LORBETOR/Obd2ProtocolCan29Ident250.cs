using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.Enums;
using TELDAFEN.CarDiagnosticCenter.MBExceptions;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;


namespace TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR
{

    /// <summary>
    /// Talks OBD-II over 29-bit CAN identifiers at 250 kbit/s through the adapter helpers in
    /// Obd2InterfaceDiamexDXM. Every read shares bufferObd2, so one request must be written, read
    /// and parsed before the next starts; a second call overwrites the frames the first is still
    /// indexing.
    /// </summary>
    internal class Obd2ProtocolCan29Ident250 : Obd2ProtocolLORBETORBase
    {

        #region Constructors

        /// <summary>
        /// The buffer is kept by reference, not copied, so whoever passes it in shares it with this
        /// protocol object, and it must be large enough for the longest multi-ECU reply that
        /// FormatMsgInBufferCAN29 writes.
        /// </summary>
        public Obd2ProtocolCan29Ident250(DataAccessBase dataAccess, byte[] buffer)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::Obd2ProtocolCan11Ident500", MBTraceLogger.MBTraceTypes.Obd2Communication);
            this.dataAccessBase = dataAccess;
            this.bufferObd2 = buffer;
        }


        #endregion

        #region Publics Methods

        /// <summary>
        /// Fills supportedPidsHashAll for one mode. Results are cached per mode and ECU, so asking
        /// again for an ecuTarget already queried in that mode returns at once without touching
        /// the bus.
        /// </summary>
        public override void GetSupportedPidFromMode(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetSupportedPidFromMode", MBTraceLogger.MBTraceTypes.Obd2Communication);

            // Only modes 1 to 9 pass, which keeps supportedPIDs[mode - 1, ...] inside the 9-row
            // array declared below.
            if (mode < ((int)Obd2Mode.Mode1) || mode > ((int)Obd2Mode.Mode9))
            {
                throw new MBGeneralException("mode has no valid PID");
            }

            // This early return skips the bus when this ECU was already queried in this mode.
            if (HasSupportedPids(ecuTarget, mode))
            {
                return;
            }

            // A mode 2 request carries an extra frame number byte, so PID 00 goes out as "020000"
            // instead of "0100".
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0000\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}00\r", mode));
            }
            
            string response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            // The return value is the number of bytes the formatted frames take up. Each ECU frame
            // fills 12 bytes, so the loop steps by 12 and stops when fewer than 12 bytes are left,
            // which means an empty or short reply leaves every bitmap byte at zero.
            int msgLength = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);
            Byte[,] supportedPIDs = new Byte[9, 4];

            // With msgLength 24 the loop visits i = 0 and i = 12. The condition i <= msgLength -
            // 12 keeps i + 11 inside the filled area.
            for (int i = 0; i <= msgLength - 12; i += 12)
            {
                // Frames from ECUs other than ecuTarget are skipped. If the same ECU answers
                // twice, its bitmaps are ORed together, so a PID counts as supported if either
                // frame marks it.
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // The four bitmap bytes sit at offsets 7 to 10. In mode 2 they move one byte
                    // later because the reply echoes the frame number.
                    supportedPIDs[mode - 1, 0] |= bufferObd2[i + 7 + (mode == (int)Obd2Mode.Mode2 ? 1 : 0)];
                    supportedPIDs[mode - 1, 1] |= bufferObd2[i + 8 + (mode == (int)Obd2Mode.Mode2 ? 1 : 0)];
                    supportedPIDs[mode - 1, 2] |= bufferObd2[i + 9 + (mode == (int)Obd2Mode.Mode2 ? 1 : 0)];
                    supportedPIDs[mode - 1, 3] |= bufferObd2[i + 10 + (mode == (int)Obd2Mode.Mode2 ? 1 : 0)];
                }
            }

            Hashtable ht;
            // If another ECU was already queried in this mode, its table is reused; otherwise a
            // new table is built for the mode.
            if (supportedPidsHashAll.ContainsKey(mode))
            {
                ht = (Hashtable)supportedPidsHashAll[mode];
            }
            else
            {
                ht = new Hashtable();
            }

            if (ht.ContainsKey(ecuTarget))
            {
                ht.Remove(ecuTarget);
            }

            // The full 9x4 array is stored, but only row mode - 1 is ever filled in; every other
            // row stays zero.
            ht.Add(ecuTarget, supportedPIDs);

            supportedPidsHashAll[mode] = ht;

            Program.mbDeb.WriteLog("supportedPIDs 0:" + supportedPIDs[mode - 1, 0]);
            Program.mbDeb.WriteLog("supportedPIDs 1:" + supportedPIDs[mode - 1, 1]);
            Program.mbDeb.WriteLog("supportedPIDs 2:" + supportedPIDs[mode - 1, 2]);
            Program.mbDeb.WriteLog("supportedPIDs 3:" + supportedPIDs[mode - 1, 3]);
    }

    /// <summary>
    /// Retorna a lista de ECUs presentes no barramento de diagnostico
    /// </summary>
    /// <returns></returns>
    public override Collection<long> GetECUList()
            {
                // Sends the mode 1 PID 00 request, which every OBD ECU has to answer, and collects
                // one address per reply line.
                Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetECUList", MBTraceLogger.MBTraceTypes.Obd2Communication);

                //following request can be emitted to identify all ECU available on diagnostic bus
                dataAccessBase.Write(string.Format("0100\r", new object[0]));

                //Retorna resposta obd2
                String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

                //Trata a string de resposta 
                String[] responseTratada = response.TrimEnd(ObdConstants.CharCarriageReturn, '>').Split(ObdConstants.CharCarriageReturn);

                Collection<long> listaEcu = new Collection<long>();

                //process response string
                foreach (String itemSplit in responseTratada)
                {
                    // Reads the two hex characters at position 9 of the line as the address. Any
                    // line shorter than 11 characters, such as an adapter error text, is skipped.
                    if (itemSplit.Length < 11)
                    {
                        continue;
                    }
                    int ecuAddress = int.Parse(itemSplit.Substring(9, 2),
                       NumberStyles.HexNumber);
                    listaEcu.Add(ecuAddress);
                }

                return listaEcu;
            }

            /// <summary>
            /// Mode-wide PID discovery is not supported for this protocol and always throws.
            /// </summary>
            public override void GetSupportedPidFromModeExt(int mode)
            {
                Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetSupportedPidFromModeExt", MBTraceLogger.MBTraceTypes.Obd2Communication);

                throw new NotImplementedException();
            }

        /// <summary>
        /// Retorna os Freezer Frame presentes no intervalo especificado de Pid mode 2
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns></returns>
        public override Collection<FreezeFrameReturn> GetFreezeFrameData(int ecuTarget)
            {
                Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetFreezeFrameData", MBTraceLogger.MBTraceTypes.Obd2Communication);
                // Mode 2 PID 02 with frame 00 asks each ECU for the fault code that stored freeze
                // frame 0.
                dataAccessBase.Write(string.Format("020200\r"));


                //Retorna resposta obd2
                String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

                //Trata a string de resposta 
                LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

                Collection<FreezeFrameReturn> returnValues = new Collection<FreezeFrameReturn>();

                // Only the exact "NO DATA" text gives an empty list. Any other error falls through
                // and is parsed from whatever DataResp holds.
                if (respostaTratada.ErrorResp == "NO DATA")
                {
                    return returnValues;
                }

                int msgLength = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);

                for (int i = 0; i <= msgLength - 12; i += 12)
                {
                    if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                    {
                        // Byte 3 goes in as the first value. The code is built by printing bytes 8
                        // and 9 as an SAE J2012 code, and the third value is the plain sum
                        // of those two bytes, not a combined 16-bit number.
                        returnValues.Add(new FreezeFrameReturn(bufferObd2[3 + i],
                                                               EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[8 + i], bufferObd2[9 + i]),
                                                               (bufferObd2[8 + i] + bufferObd2[9 + i]))); ;
                    }
                }

                return returnValues;
            }

        /// <summary>
        /// Busca a velocidade do veiculo em Km/h
        /// </summary>
        /// <returns>Retorna a velocidade</returns>
        public override Byte GetSpeed(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetSpeed", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                // Every single-PID request follows the same pattern: mode, then the PID in hex,
                // then the frame number 00 only in mode 2. Mode 1 asks for "010D" and mode 2 for
                // "020D00".
                dataAccessBase.Write(string.Format("0{0}0D00\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}0D\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
            LORBETORResponseTable responseTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            // Any adapter error gives 0, which the caller cannot tell apart from a real speed of 0
            // km/h.
            if (responseTratada.ErrorResp != string.Empty)
            {
                return 0;
            }

            int length = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(responseTratada.DataResp, ref bufferObd2);


            for (int i = 0; i <= length - 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // The speed byte is taken straight from offset 7 as km/h (0 to 255). In mode 2
                    // it sits one byte later, as in GetSupportedPidFromMode.
                    return (bufferObd2[i + 7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)]);
                }
            }

            return 0;
        }

        /// <summary>
        /// Busca o valor de avanco de ignicao do cilindro 1
        /// </summary>
        /// <returns>Retorna o avanco de ignicao</returns>
        public override double GetIgnitionTimingAdv1Cyl(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetIgnitionTimingAdv1Cyl", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0E00\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}0E\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
            LORBETORResponseTable responseTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            if (responseTratada.ErrorResp != string.Empty)
            {
                return 0;
            }

            int length = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(responseTratada.DataResp, ref bufferObd2);


            for (int i = 0; i <= length - 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // Ignition advance is (A - 128) / 2 degrees. A = 128 gives 0 degrees, A = 0
                    // gives -64 degrees and A = 255 gives 63.5 degrees.
                    return ((bufferObd2[i + 7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)] - 128d) / 2d);
                }
            }

            return 0;
        }

        /// <summary>
        /// Busca a pressão da admissão em kpa
        /// </summary>
        /// <returns>Retorna a pressão</returns>
        public override Byte GetIntakeManifoldPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetIntakeManifoldPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0B00\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}0B\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

            //Trata a string de resposta 
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            // Unlike the methods around it, this one does not check ErrorResp, so an error reply
            // just produces no matching frame and the result is 0.
            int length = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);


            for (int i = 0; i <= length - 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // Manifold absolute pressure is the raw byte in kPa, from 0 to 255.
                    return (bufferObd2[i + 7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)]);
                }
            }

            return 0;
        }

        /// <summary>
        /// Retorna o estado da MIL e a quantidade de DTC ativos
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns></returns>
        public override MilStatusDtcCountReturn GetMilStatusDtcCount(int ecuTarget)
            {
                Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetMilStatusDtcCount", MBTraceLogger.MBTraceTypes.Obd2Communication);
                // Mode 1 PID 01 returns the MIL state together with the count of stored codes,
                // packed into data byte A.
                dataAccessBase.Write(string.Format("0101\r"));

                //Retorna resposta obd2
                String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

                //Trata a string de resposta 
                LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

                int msgLength = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);

                for (int i = 0; i <= msgLength - 12; i += 12)
                {
                    if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                    {
                        // Bit 7 of byte A is the MIL flag and bits 0 to 6 are the DTC count. For
                        // example, 0x83 = 131 means MIL on with 3 codes, and 0x05 means MIL off
                        // with 5 codes.
                        byte byteA = bufferObd2[7 + i];
                        return new MilStatusDtcCountReturn((byteA < 128) ? false : true,
                                                          (byteA < 128) ? byteA : (byte)(byteA - 128));
                    }
                }
                // If no frame comes from ecuTarget, the result is MIL off with zero codes, just as
                // it would be for a clean ECU.
                return new MilStatusDtcCountReturn(false, 0);
            }

        /// <summary>
        /// Busca o valor de rpm do motor
        /// </summary>
        /// <returns>Retorna o valor rpm motor</returns>
        public override Int32 GetRPM(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetRPM", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0C00\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}0C\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
            LORBETORResponseTable responseTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            if (responseTratada.ErrorResp != string.Empty)
            {
                return 0;
            }

            int length = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(responseTratada.DataResp, ref bufferObd2);


            for (int i = 0; i <= length - 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // RPM is (A * 256 + B) / 4 using integer division, so the quarter steps are
                    // lost. A = 0x1A and B = 0xF8 give 6904 / 4 = 1726 rpm.
                    return (((bufferObd2[i + 7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)] * 256) + bufferObd2[i + 8 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)]) / 4);
                }
            }

            return 0;
        }

        /// <summary>
        /// Busca o valor da temperatura de arrefecimento do motor
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns>Retorna a temperatura</returns>
        public override Int32 GetEngineCoolTemp(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetEngineCoolTemp", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0500\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}05\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

            //Trata a string de resposta 
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            int length = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);


            for (int i = 0; i <= length - 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // Coolant temperature is A - 40 in degrees Celsius, covering -40 to 215. A =
                    // 130 gives 90 degrees. If no frame matches, the result is 0, which is also a
                    // valid temperature.
                    return (bufferObd2[i + 7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)] - 40);
                }
            }

            return 0;
        }

        /// <summary>
        /// Busca o estado do sistema combustivel
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns>Retorna o texto do status do sistema de combustivel</returns>
        public override String GetFuelStatusSystem1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetFuelStatusSystem1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0300\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}03\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

            //Trata a string de resposta 
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            // The length returned here is not used. The loop below takes its bound from
            // bufferObd2[1] and ignores the ecuTarget frame filter.
            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);

            int posInit = 0;
            for (int i = 0; i <= bufferObd2[1] - 8; i += 12)
            {
                // From the second frame on, posInit moves the read two bytes lower. The extra +1
                // in mode 2 allows for the echoed frame number.
                int value = bufferObd2[7 + posInit + i + (mode == (int)Obd2Mode.Mode2 ? 1 : 0)];

                // The first set bit in the fuel system status byte wins, checked from bit 0
                // upward, so only one state is reported even if more bits are set.
                if ((value & 0x01) != 0) { return "open loop"; }
                if ((value & 0x02) != 0) { return "closed loop"; }
                if ((value & 0x04) != 0) { return "open loop drive"; }
                if ((value & 0x08) != 0) { return "open loop fault"; }
                if ((value & 0x10) != 0) { return "close loop fault"; }

                posInit = -2;
            }

            // An empty string means no frame had any of the five status bits set.
            return string.Empty;
        }

        /// <summary>
        /// Busca o valor de carga calculado
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns>Retorna a o valor</returns>
        public override double GetCalculatedLoadValue(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetCalculatedLoadValue", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0400\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}04\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

            //Trata a string de resposta 
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            // This method and the fixed-offset ones after it read only the first frame at index 7.
            // They ignore ecuTarget and the error text, so on a failed or multi-ECU reply they
            // decode whatever was left in the buffer.
            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);

            // Load is A * 100 / 255 percent. A = 255 gives 100 and A = 128 gives about 50.2.
            return (((double)bufferObd2[7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)]) * 100 / 255);
        }

        /// <summary>
        /// Busca o valor em porcentagem de korreccoes da mistura para o banco 1.
        /// Valores negativos indica que o veiculo diminui a injeção de combustivel
        /// por causa do alto nivel de O2 no sistema de escapamento, e valores 
        /// positivos indicam que o veiculo esta aumentando a injeção de combustivel
        /// por causa do baixo nivel de O2 
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns>Retorna o valor em porcentagem de adição/remoção de combustivel</returns>
        public override double GetShortFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetShortFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0600\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}06\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

            //Trata a string de resposta 
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);

            // Fuel trim is (A - 128) * 100 / 128 percent, covering -100 to +99.2. A = 128 gives 0
            // and A = 140 gives +9.375. The same formula is used for both banks and for short and
            // long trim.
            return ((bufferObd2[7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)] - 128) * 100d / (128d));
        }

        /// <summary>
        /// Busca o valor em porcentagem de korreccoes da mistura para o banco 1
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns>Retorna o valor em porcentagem de adição/remoção de combustivel</returns>
        public override double GetLongFuelTrimBank1(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetLongFuelTrimBank1", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0700\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}07\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

            //Trata a string de resposta 
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);

            return ((bufferObd2[7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)] - 128) * 100d / (128d));
        }

        /// <summary>
        /// Busca o valor em porcentagem de korreccoes da mistura para o banco 2.
        /// Valores negativos indica que o veiculo diminui a injeção de combustivel
        /// por causa do alto nivel de O2 no sistema de escapamento, e valores 
        /// positivos indicam que o veiculo esta aumentando a injeção de combustivel
        /// por causa do baixo nivel de O2 
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns>Retorna o valor em porcentagem de adição/remoção de combustivel</returns>
        public override double GetShortFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetShortFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0800\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}08\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

            //Trata a string de resposta 
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);

            return ((bufferObd2[7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)] - 128) * 100d / (128d));
        }

        /// <summary>
        /// Busca o valor em porcentagem de korreccoes da mistura para o banco 2
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns>Retorna o valor em porcentagem de adição/remoção de combustivel</returns>
        public override double GetLongFuelTrimBank2(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetLongFuelTrimBank2", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0900\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}09\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

            //Trata a string de resposta 
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);

            return ((bufferObd2[7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)] - 128) * 100d / (128d));
        }

        /// <summary>
        /// Busca o valor em porcentagem de absoluteThrottlePosition
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns>Retorna o valor em porcentagem da posicao do pedal do acelerador</returns>
        public override double GetAbsolutThrottlePosition(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetAbsolutThrottlePosition", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}1100\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}11\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

            //Trata a string de resposta 
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);

            // Throttle position is A * 100 / 255 percent, the same scale as the calculated load.
            return ((bufferObd2[7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)] * 100) / 255d);
        }

        /// <summary>
        /// Busca a tempertura do ar admitido na admissao
        /// </summary>
        /// <returns>Retorna a temperatura</returns>
        public override Int32 GetIntakeAirTemperature(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetIntakeAirTemperature", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0F00\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}0F\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

            //Trata a string de resposta 
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);

            // Intake air temperature is A - 40 in degrees Celsius, the same offset as the coolant
            // temperature.
            return (((int)bufferObd2[7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)]) - 40);
        }

        /// <summary>
        /// Busca a taxa de fluxo de ar admitido no motor em grama/segundo
        /// </summary>
        /// <returns>Retorna o fluxo de ar</returns>
        public override double GetAirFlowRate(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetAirFlowRate", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}1000\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}10\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
            LORBETORResponseTable responseTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            if (responseTratada.ErrorResp != string.Empty)
            {
                return 0;
            }

            int length = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(responseTratada.DataResp, ref bufferObd2);


            for (int i = 0; i <= length - 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // MAF is (A * 256 + B) / 100 in grams per second. A = 0x01 and B = 0xF4 give
                    // 500 * 0.01 = 5.0 g/s.
                    return ((bufferObd2[i + 7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)] * 256d + bufferObd2[i + 8 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)]) * 0.01d);
                }
            }

            return 0;
        }

        /// <summary>
        /// Busca o tipo de OBD suportado pelo modulo
        /// </summary>
        /// <returns>Retorna o tipo de OBD</returns>
        public override Int32 GetOBDType()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetOBDType", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // PID 1C returns a single byte code for the OBD standard the vehicle follows, and it
            // is passed back undecoded.
            dataAccessBase.Write(string.Format("011C\r"));

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);

            //Trata a string de resposta 
            LORBETORResponseTable respostaTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(respostaTratada.DataResp, ref bufferObd2);

            return (bufferObd2[7]);
        }

        /// <summary>
        /// Apaga as informações emissao de poluentes
        /// </summary>
        public override void ClearAllEmissionRelatedInfo()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::ClearAllEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);
            // Mode 04 clears stored codes, freeze frames and readiness status on every ECU that
            // answers. The reply is read only to empty the adapter's input; it is not checked, so
            // a refused clear goes unnoticed.
            dataAccessBase.Write(string.Format("04\r"));

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
        }

        /// <summary>
        /// Retorna o nome do protocolo 
        /// </summary>
        /// <returns>nome do protocolo</returns>
        public override String GetProtocolName()
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetProtocolName", MBTraceLogger.MBTraceTypes.Obd2Communication);
            return ConvertProtocolToName(Obd2Protocol.CAN29Ident250);
        }

        /// <summary>
        /// Retorna os Dtc presentes no intervalo especificado de Pid mode 3
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns></returns>
        public override Collection<EmissionRelatedInfoReturn> GetEmissionRelatedInfo(int ecuTarget)
            {
                Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

                // Mode 03 returns the confirmed codes. A long list is spread across several
                // 12-byte frames from the same ECU.
                dataAccessBase.Write(string.Format("03\r"));

                String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
                LORBETORResponseTable tableResp = Obd2InterfaceDiamexDXM.FormatResponseData(response);

                Collection<EmissionRelatedInfoReturn> returnValues = new Collection<EmissionRelatedInfoReturn>();

                // Only the exact "NO DATA" text gives an empty list. Other errors are still
                // parsed.
                if (tableResp.ErrorResp == "NO DATA")
                {
                    return returnValues;
                }

                int msgLength = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(tableResp.DataResp, ref bufferObd2);

                // This keeps track of the ECU whose codes were already read. Only the first frame
                // of each ECU carries the count, so later frames from the same ECU are skipped
                // here, and the offsets returned by GetEmmisionRelatedDTCFromCountCAN29 reach past
                // frame i to cover the continuation frames.
                int lastEcuTarget = -1;

                // This loop returns codes from every ECU, not just ecuTarget. Each entry carries
                // its own ECU address so the caller can sort them.
                for (int i = 0; i + 12 <= msgLength; i += 12)
                {
                    int currEcuTarget = Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i);
                    if (currEcuTarget != lastEcuTarget)
                    {
                        // The code count comes from byte 7 of a first frame (PCI 0x1n). A single
                        // frame has no length byte, so its count and codes sit one byte earlier.
                        int singleFrame = (bufferObd2[4 + i] & 0xF0) == 0x10 ? 0 : 1;
                        int dtcCount = bufferObd2[7 + i - singleFrame];

                        for (int count = 1; count <= dtcCount; count++)
                        {
                            int highOffset;
                            int lowOffset;
                            Obd2InterfaceDiamexDXM.GetEmmisionRelatedDTCFromCountCAN29(count, out highOffset, out lowOffset);
                            returnValues.Add(new EmissionRelatedInfoReturn(currEcuTarget,
                                                                           EmissionRelatedInfoReturn.CastErrorCodeToString
                                                                           (bufferObd2[i + highOffset - singleFrame], bufferObd2[i + lowOffset - singleFrame])));
                        }

                        lastEcuTarget = currEcuTarget;
                    }
                }

                return returnValues;
            }

        /// <summary>
        /// Retorna os Dtc pendentes de analise
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns></returns>
        public override Collection<EmissionRelatedInfoReturn> GetPendingEmissionRelatedInfo(int ecuTarget)
            {
                Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetPendingEmissionRelatedInfo", MBTraceLogger.MBTraceTypes.Obd2Communication);

                // Mode 07 returns pending codes, meaning faults detected in the current or last
                // drive cycle that are not yet confirmed.
                dataAccessBase.Write(string.Format("07\r"));

                String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
                LORBETORResponseTable tableResp = Obd2InterfaceDiamexDXM.FormatResponseData(response);

                Collection<EmissionRelatedInfoReturn> returnValues = new Collection<EmissionRelatedInfoReturn>();

                if (tableResp.ErrorResp == "NO DATA")
                {
                    return returnValues;
                }

                int msgLength = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(tableResp.DataResp, ref bufferObd2);

                int lastEcuTarget = -1;

                for (int i = 0; i + 12 <= msgLength; i += 12)
                {
                    int currEcuTarget = Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i);
                    if (currEcuTarget != lastEcuTarget)
                    {
                        // The count is at byte 7 of a first frame (PCI 0x1n), as in the mode 03
                        // parser, and one byte earlier in a single frame, like the codes.
                        int singleFrame = (bufferObd2[4 + i] & 0xF0) == 0x10 ? 0 : 1;
                        int dtcCount = bufferObd2[7 + i - singleFrame];

                        for (int count = 1; count <= dtcCount; count++)
                        {
                            int highOffset;
                            int lowOffset;
                            Obd2InterfaceDiamexDXM.GetEmmisionRelatedDTCFromCountCAN29(count, out highOffset, out lowOffset);
                            returnValues.Add(new EmissionRelatedInfoReturn(currEcuTarget, EmissionRelatedInfoReturn.CastErrorCodeToString(bufferObd2[i + highOffset - singleFrame], bufferObd2[i + lowOffset - singleFrame])));

                        }

                        lastEcuTarget = currEcuTarget;
                    }
                }

                return returnValues;
            }

        /// <summary>
        /// Busca o numero de identificacao do veiculo
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns>Retorna objeto com o numero de identificacao do veiculo</returns>
        public override VehicleSpecificInformation GetVehicleSpecificInformation(int ecuTarget)
            {
                Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetVehicleSpecificInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

                // Mode 09 PID 02 returns the vehicle identification number spread over several
                // frames.
                dataAccessBase.Write(string.Format("0902\r"));

                String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
                LORBETORResponseTable tableResp = Obd2InterfaceDiamexDXM.FormatResponseData(response);

                if (tableResp.IsError)
                {
                    return null;
                }

                int msgLength = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(tableResp.DataResp, ref bufferObd2);

                // Replies are only rejected when they are both shorter than 11 bytes and not a
                // multiple of 11. A zero-length reply passes this check, and the fixed indexes
                // below then read stale buffer contents.
                if (msgLength % 11 != 0 && msgLength < 11)
                {
                    return null;
                }

                // The 17 characters are read from three fixed runs of the buffer: 9 to 11, 17 to
                // 23 and 29 to 35. The gaps hold frame header bytes. Zero bytes are padding and
                // are left out, so the VIN can come out shorter than 17 characters.
                VehicleSpecificInformation vsi = new VehicleSpecificInformation();

                if (bufferObd2[9] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[9]); }
                if (bufferObd2[10] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[10]); }
                if (bufferObd2[11] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[11]); }
                if (bufferObd2[17] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[17]); }
                if (bufferObd2[18] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[18]); }
                if (bufferObd2[19] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[19]); }
                if (bufferObd2[20] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[20]); }
                if (bufferObd2[21] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[21]); }
                if (bufferObd2[22] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[22]); }
                if (bufferObd2[23] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[23]); }
                if (bufferObd2[29] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[29]); }
                if (bufferObd2[30] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[30]); }
                if (bufferObd2[31] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[31]); }
                if (bufferObd2[32] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[32]); }
                if (bufferObd2[33] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[33]); }
                if (bufferObd2[34] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[34]); }
                if (bufferObd2[35] != 0x00) { vsi.VIN = vsi.VIN + Convert.ToString((Char)bufferObd2[35]); }

                return vsi;
            }

        public override double GetFuelRailPressure(int ecuTarget, int mode)
        {
            Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetFuelRailPressure", MBTraceLogger.MBTraceTypes.Obd2Communication);

            //Solicita pid
            if (mode == (int)Obd2Mode.Mode2)
            {
                dataAccessBase.Write(string.Format("0{0}0A00\r", mode));
            }
            else
            {
                dataAccessBase.Write(string.Format("0{0}0A\r", mode));
            }

            //Retorna resposta obd2
            String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
            LORBETORResponseTable responseTratada = Obd2InterfaceDiamexDXM.FormatResponseData(response);

            if (responseTratada.ErrorResp != string.Empty)
            {
                return 0;
            }

            int length = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(responseTratada.DataResp, ref bufferObd2);

            for (int i = 0; i <= length - 12; i += 12)
            {
                if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                {
                    // Rail pressure is A * 3 kPa, then multiplied by 0.1450377 to convert kPa to
                    // psi. A = 100 gives 300 kPa, about 43.5 psi.
                    return (bufferObd2[i + 7 + ((mode == (int)Obd2Mode.Mode2) ? 1 : 0)] * 3 * 0.1450377);
                }
            }

            return 0;
        }

        /// <summary>
        /// Busca os valores de testes nao continuos realizados
        /// </summary>
        /// <param name="ecuTarget">identificador do modulo para testar</param>
        /// <returns>Retornar objeto com o estado dos testes nao continuos</returns>
        public override TestDataReturn GetTestDataInformation(int ecuTarget)
            {
                Program.mbDeb.WriteLog("@_Obd2ProtocolCan29Ident250::GetTestDataInformation", MBTraceLogger.MBTraceTypes.Obd2Communication);

                // Readiness is decoded from the same mode 1 PID 01 reply as the MIL status, using
                // data bytes B, C and D at offsets 8 to 10.
                dataAccessBase.Write(string.Format("0101\r"));

                String response = Obd2InterfaceDiamexDXM.ReadResponse(ref dataAccessBase);
                LORBETORResponseTable tableResp = Obd2InterfaceDiamexDXM.FormatResponseData(response);

                int msgLength = Obd2InterfaceDiamexDXM.FormatMsgInBufferCAN29(tableResp.DataResp, ref bufferObd2);
                TestDataReturn testDataReturn = new TestDataReturn();

                // If several frames match ecuTarget, the last one overwrites the earlier values.
                // If none match, the result is a TestDataReturn with its default values.
                for (int i = 0; i <= msgLength - 12; i += 12)
                {
                    
                    //Check if ECU we parse fits ECU we want to know info about
                    if (ecuTarget == Obd2InterfaceDiamexDXM.GetEcuTargetFromBufferCAN29(ref bufferObd2, i))
                    {
                        
                        //Mask Byte 2 of frame and write status into testDataReturn
                        testDataReturn.mIsSupportedMisfire = ((bufferObd2[i + 8] & 0x01) != 0);
                        // In byte B, bits 0 to 2 mark which continuous monitors are supported and
                        // bits 4 to 6 mark them as not complete. A clear bit therefore means
                        // complete.
                        testDataReturn.mIsSupportedFuelSystem = ((bufferObd2[i + 8] & 0x02) != 0);
                        testDataReturn.mIsSupportedComprehensiceComponent = ((bufferObd2[i + 8] & 0x04) != 0);
                        testDataReturn.mIsCompleteMisfire = ((bufferObd2[i + 8] & 0x10) == 0);
                        testDataReturn.mIsCompleteFuelSystem = ((bufferObd2[i + 8] & 0x20) == 0);
                        testDataReturn.mIsCompleteComprehensiceComponent = ((bufferObd2[i + 8] & 0x40) == 0);

                        //Mask Byte 3 of frame and write status into testDataReturn covers supported tests
                        testDataReturn.mIsSupportedCatalyst = ((bufferObd2[i + 9] & 0x01) != 0);
                        testDataReturn.mIsSupportedHeatedCatalyst = ((bufferObd2[i + 9] & 0x02) != 0);
                        testDataReturn.mIsSupportedEvaporativeSystem = ((bufferObd2[i + 9] & 0x04) != 0);
                        testDataReturn.mIsSupportedSecondaryAirSystem = ((bufferObd2[i + 9] & 0x08) != 0);
                        testDataReturn.mIsSupportedACSystemRefrigerant = ((bufferObd2[i + 9] & 0x10) != 0);
                        testDataReturn.mIsSupportedOxygonSensor = ((bufferObd2[i + 9] & 0x20) != 0);
                        testDataReturn.mIsSupportedOxygonSensorHeater = ((bufferObd2[i + 9] & 0x40) != 0);
                        testDataReturn.mIsSupportedERGSystem = ((bufferObd2[i + 9] & 0x80) != 0);

                        //Mask Byte 4 of frame and write status into testDataReturn covers complete tests
                        testDataReturn.mIsCompleteCatalyst = ((bufferObd2[i + 10] & 0x01) == 0);
                        testDataReturn.mIsCompleteHeatedCatalyst = ((bufferObd2[i + 10] & 0x02) == 0);
                        testDataReturn.mIsCompleteEvaporativeSystem = ((bufferObd2[i + 10] & 0x04) == 0);
                        testDataReturn.mIsCompleteSecondaryAirSystem = ((bufferObd2[i + 10] & 0x08) == 0);
                        testDataReturn.mIsCompleteACSystemRefrigerant = ((bufferObd2[i + 10] & 0x10) == 0);
                        testDataReturn.mIsCompleteOxygonSensor = ((bufferObd2[i + 10] & 0x20) == 0);
                        testDataReturn.mIsCompleteOxygonSensorHeater = ((bufferObd2[i + 10] & 0x40) == 0);
                        testDataReturn.mIsCompleteERGSystem = ((bufferObd2[i + 10] & 0x80) == 0);
                    }  
                }
                return testDataReturn;
            }

        #endregion

    }
}
