// Part of obd2Emulator, the stand-in for an OBD2 adapter with a car behind it: the ELM-like text
// dialect of the LORBETOR 2055 / Diamex DXM adapters (src/Obd2/LORBETOR/*).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Text;

namespace TELDAFEN.CarDiagnosticCenter.Obd2Emulator
{
    /// <summary>
    /// One connection in the text dialect. Commands end in CR; every reply ends in "\r\r>".
    /// AT commands: Z, WS, D, I, E0/1, L0/1, H0/1, S0/1, Pn and SPn (0 = automatic, 1-9 as
    /// ATC/ATN report them: F1 PWM, F2 VPW, F3 ISO 9141-2, F4 KWP slow, F5 KWP fast, F6 CAN11/500,
    /// F7 CAN29/500, F8 CAN11/250, F9 CAN29/250), C, N, DP, DPN, RV, !00 (serial number) and
    /// $iicc / $ppvv (adapter name, read back with ATI). Hex lines go to the car: "01xx",
    /// "02xx00", "03", "04", "07", "09xx". The first one in automatic mode is preceded by
    /// "SEARCHING..."; one the car does not answer gives "NO DATA", a fixed protocol other than
    /// the car's "UNABLE TO CONNECT", and anything not understood "?".
    /// </summary>
    internal sealed class TextAdapter
    {
        private const string Ident = "DXM OBD2 Interface V1.4";
        private const string SerialNumber = "20550815";
        private const string Prompt = "\r\r>";

        private static readonly string[] ProtocolNames =
        {
            "AUTO", "SAE J1850 PWM", "SAE J1850 VPW", "ISO 9141-2", "ISO 14230-4 (KWP 5BAUD)",
            "ISO 14230-4 (KWP FAST)", "ISO 15765-4 (CAN 11/500)", "ISO 15765-4 (CAN 29/500)",
            "ISO 15765-4 (CAN 11/250)", "ISO 15765-4 (CAN 29/250)",
        };

        // The adapter's name memory (AT$iicc): kept while the emulator runs, like an EEPROM.
        // 0xFF = unwritten; the name runs up to the first 00 or FF byte.
        private static readonly byte[] NameMemory = NewNameMemory();
        private static readonly object NameLock = new object();

        private readonly Car car;
        private readonly NetworkStream stream;
        private readonly int carProtocol;
        private bool echo, headers, spaces;
        private int protocol;       // 0 = automatic, else the fixed protocol number
        private bool found;         // automatic search done
        private string lastCommand = string.Empty;

        public TextAdapter(Car car, NetworkStream stream)
        {
            this.car = car;
            this.stream = stream;
            carProtocol = car.IsCan ? 6 : 3;
            Reset();
        }

        public void Run()
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == '\r')
                {
                    Handle(line.ToString());
                    line.Clear();
                }
                else if (b >= 0x20)
                {
                    line.Append((char)b); // LF and other control bytes are ignored, as by an ELM
                }
            }
        }

        private void Reset()
        {
            echo = true;
            headers = false;
            spaces = true;
            protocol = 0;
            found = false;
        }

        private void Handle(string raw)
        {
            Program.Log("<-", raw);
            string command = raw.Replace(" ", string.Empty).ToUpperInvariant();
            if (command.Length == 0)
            {
                command = lastCommand; // an empty line repeats the last command
            }
            string body = command.StartsWith("AT", StringComparison.Ordinal) ? AtCommand(command.Substring(2)) : CarRequest(command);
            if (!command.StartsWith("AT", StringComparison.Ordinal) && body != "?")
            {
                lastCommand = command;
            }
            string reply = (echo ? raw + "\r" : string.Empty) + body + Prompt;
            Program.Log("->", reply);
            byte[] bytes = Encoding.ASCII.GetBytes(reply);
            stream.Write(bytes, 0, bytes.Length);
        }

        private string AtCommand(string at)
        {
            switch (at)
            {
                case "Z":
                case "WS":
                    Reset();
                    return Ident;
                case "D":
                    Reset();
                    return "OK";
                case "I":
                    return ReadName() ?? Ident;
                case "E0": echo = false; return "OK";
                case "E1": echo = true; return "OK";
                case "L0":
                case "L1":
                    return "OK"; // line feeds are never sent: the program waits for "\r>"
                case "H0": headers = false; return "OK";
                case "H1": headers = true; return "OK";
                case "S0": spaces = false; return "OK";
                case "S1": spaces = true; return "OK";
                case "C":
                case "N":
                    return "F" + ActiveProtocol();
                case "DP":
                    return protocol == 0 && found ? "AUTO, " + ProtocolNames[carProtocol] : ProtocolNames[protocol];
                case "DPN":
                    return protocol == 0 ? "A" + ActiveProtocol() : protocol.ToString(CultureInfo.InvariantCulture);
                case "RV":
                    return car.BatteryVolts.ToString("0.0", CultureInfo.InvariantCulture) + "V";
                case "!00":
                    return SerialNumber;
                case "$PPVV":
                    lock (NameLock)
                    {
                        Array.Copy(NewNameMemory(), NameMemory, NameMemory.Length);
                    }
                    return "OK";
            }
            int number;
            if ((at.Length == 2 && at[0] == 'P' || at.Length == 3 && at.StartsWith("SP", StringComparison.Ordinal))
                && int.TryParse(at.Substring(at.Length - 1), out number))
            {
                protocol = number;
                found = false;
                return "OK";
            }
            int index, code;
            if (at.Length == 5 && at[0] == '$'
                && int.TryParse(at.Substring(1, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out index)
                && int.TryParse(at.Substring(3, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code)
                && index < NameMemory.Length)
            {
                lock (NameLock)
                {
                    NameMemory[index] = (byte)code;
                }
                return "OK";
            }
            return "?";
        }

        /// <summary>The protocol in use: the fixed one, or the found one (0 while not searched).</summary>
        private int ActiveProtocol()
        {
            return protocol != 0 ? protocol : found ? carProtocol : 0;
        }

        private static byte[] NewNameMemory()
        {
            byte[] memory = new byte[32];
            for (int i = 0; i < memory.Length; i++)
            {
                memory[i] = 0xFF;
            }
            return memory;
        }

        /// <summary>The name stored with AT$iicc, or null when none is stored.</summary>
        private static string ReadName()
        {
            StringBuilder name = new StringBuilder();
            lock (NameLock)
            {
                foreach (byte b in NameMemory)
                {
                    if (b == 0x00 || b == 0xFF)
                    {
                        break;
                    }
                    name.Append((char)b);
                }
            }
            return name.Length == 0 ? null : name.ToString();
        }

        private string CarRequest(string command)
        {
            if (command.Length == 0 || command.Length % 2 != 0 || command.Length > 14)
            {
                return "?";
            }
            byte[] request = new byte[command.Length / 2];
            for (int i = 0; i < request.Length; i++)
            {
                if (!byte.TryParse(command.Substring(2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out request[i]))
                {
                    return "?";
                }
            }

            string prefix = string.Empty;
            if (protocol == 0 && !found)
            {
                prefix = "SEARCHING...\r";
                found = true;
            }
            else if (protocol != 0 && protocol != carProtocol)
            {
                return "UNABLE TO CONNECT";
            }
            if (request[0] == 0x02 && request.Length == 2)
            {
                request = new byte[] { 0x02, request[1], 0x00 }; // frame 0 when none is given
            }

            List<byte[]> messages = car.Request(request);
            if (messages == null)
            {
                return prefix + "NO DATA";
            }
            List<string> lines = new List<string>();
            foreach (byte[] message in messages)
            {
                if (car.IsCan)
                {
                    CanLines(message, lines);
                }
                else
                {
                    lines.Add(KLineLine(message));
                }
            }
            return prefix + string.Join("\r", lines);
        }

        /// <summary>"48 6B 10 41 0D 32 CS" with headers on (checksum = sum mod 256), "41 0D 32" without.</summary>
        private string KLineLine(byte[] message)
        {
            if (!headers)
            {
                return Hex(message);
            }
            byte[] frame = new byte[message.Length + 4];
            frame[0] = 0x48;
            frame[1] = 0x6B;
            frame[2] = (byte)Car.EcuAddress;
            Array.Copy(message, 0, frame, 3, message.Length);
            int sum = 0;
            for (int i = 0; i < frame.Length - 1; i++)
            {
                sum += frame[i];
            }
            frame[frame.Length - 1] = (byte)sum;
            return Hex(frame);
        }

        /// <summary>
        /// ISO-TP frames of one payload, 8 data bytes each (zero padded). Headers on:
        /// "7E8 03 41 0D 32 00 00 00 00" per frame (first frame 10 LL, consecutive frames 2n).
        /// Headers off: the payload alone, or ELM style "014" / "0: ..." / "1: ..." lines.
        /// </summary>
        private void CanLines(byte[] payload, List<string> lines)
        {
            List<byte[]> frames = new List<byte[]>();
            if (payload.Length <= 7)
            {
                byte[] single = new byte[8];
                single[0] = (byte)payload.Length;
                Array.Copy(payload, 0, single, 1, payload.Length);
                frames.Add(single);
            }
            else
            {
                byte[] first = new byte[8];
                first[0] = (byte)(0x10 | payload.Length >> 8);
                first[1] = (byte)payload.Length;
                Array.Copy(payload, 0, first, 2, 6);
                frames.Add(first);
                for (int offset = 6, sequence = 1; offset < payload.Length; offset += 7, sequence++)
                {
                    byte[] consecutive = new byte[8];
                    consecutive[0] = (byte)(0x20 | sequence & 0x0F);
                    Array.Copy(payload, offset, consecutive, 1, Math.Min(7, payload.Length - offset));
                    frames.Add(consecutive);
                }
            }

            if (headers)
            {
                string id = Car.CanAnswerId.ToString("X3", CultureInfo.InvariantCulture);
                foreach (byte[] frame in frames)
                {
                    lines.Add(id + (spaces ? " " : string.Empty) + Hex(frame));
                }
            }
            else if (frames.Count == 1)
            {
                lines.Add(Hex(payload));
            }
            else
            {
                lines.Add(payload.Length.ToString("X3", CultureInfo.InvariantCulture));
                for (int i = 0; i < frames.Count; i++)
                {
                    byte[] data = new byte[i == 0 ? 6 : 7];
                    Array.Copy(frames[i], i == 0 ? 2 : 1, data, 0, data.Length);
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "{0:X}: {1}", i & 0x0F, Hex(data)));
                }
            }
        }

        private string Hex(byte[] bytes)
        {
            StringBuilder text = new StringBuilder();
            foreach (byte b in bytes)
            {
                if (text.Length > 0 && spaces)
                {
                    text.Append(' ');
                }
                text.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }
            return text.ToString();
        }
    }
}
