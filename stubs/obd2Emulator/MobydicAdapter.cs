// Part of obd2Emulator, the stand-in for an OBD2 adapter with a car behind it: the binary dialect
// of the Mobydic 2600/2700 adapters (src/Obd2/Mobydic/*), ISO 9141-2 (08 08) only.
using System.Collections.Generic;
using System.Net.Sockets;

namespace TELDAFEN.CarDiagnosticCenter.Obd2Emulator
{
    /// <summary>
    /// One connection in the Mobydic dialect.
    /// Adapter commands are one byte, answered with [echo, high, low]: 0x03 serial number,
    /// 0x04 version (*100), 0x05 found protocol, 0x06 ident, 0x0D automatic search.
    /// OBD request: host 0x02, adapter 0x06; host sends the mode byte and, for modes 01, 02
    /// and 09 only, a PID byte (mode 02 carries no frame number: frame 0 is meant). Adapter
    /// answers 0x02, LEN, then LEN bytes: the car's J1979 messages back to back, each as
    /// 48 6B 10 (header), SID, data, checksum; LEN 0 when the car does not answer.
    /// Mode 04 is answered with nothing after the 0x06 (the parser reads until a timeout).
    /// </summary>
    internal sealed class MobydicAdapter
    {
        private const int SerialNumber = 4711;
        private const int Version = 123;          // shown as 1.23
        private const int Ident = 2700;
        private const int ProtocolIso914120808 = 0x0001; // Obd2Protocol.Iso914120808

        private readonly Car car;
        private readonly NetworkStream stream;

        public MobydicAdapter(Car car, NetworkStream stream)
        {
            this.car = car;
            this.stream = stream;
        }

        public void Run()
        {
            int command;
            while ((command = stream.ReadByte()) >= 0)
            {
                Program.Log("<-", command.ToString("X2"));
                switch (command)
                {
                    case 0x02:
                        Write(0x06);
                        ObdRequest();
                        break;
                    case 0x03: Write(command, SerialNumber >> 8, SerialNumber & 0xFF); break;
                    case 0x04: Write(command, Version >> 8, Version & 0xFF); break;
                    case 0x05: Write(command, ProtocolIso914120808 >> 8, ProtocolIso914120808 & 0xFF); break;
                    case 0x06: Write(command, Ident >> 8, Ident & 0xFF); break;
                    case 0x0D: Write(command, ProtocolIso914120808 >> 8, ProtocolIso914120808 & 0xFF); break;
                    default:
                        break; // unknown bytes are ignored, so the host and adapter stay in step
                }
            }
        }

        private void ObdRequest()
        {
            int mode = stream.ReadByte();
            if (mode < 0)
            {
                return;
            }
            byte[] request;
            if (mode == 0x01 || mode == 0x02 || mode == 0x09)
            {
                int pid = stream.ReadByte();
                if (pid < 0)
                {
                    return;
                }
                Program.Log("<-", string.Format("mode {0:X2} pid {1:X2}", mode, pid));
                request = mode == 0x02 ? new byte[] { 0x02, (byte)pid, 0x00 } : new byte[] { (byte)mode, (byte)pid };
            }
            else
            {
                Program.Log("<-", string.Format("mode {0:X2}", mode));
                request = new byte[] { (byte)mode };
            }

            List<byte[]> messages = car.Request(request);
            if (mode == 0x04)
            {
                return; // cleared; the Mobydic sends no answer to mode 04
            }
            List<byte> reply = new List<byte> { 0x02, 0x00 };
            if (messages != null)
            {
                foreach (byte[] message in messages)
                {
                    int sum = 0x48 + 0x6B + Car.EcuAddress;
                    reply.Add(0x48);
                    reply.Add(0x6B);
                    reply.Add((byte)Car.EcuAddress);
                    foreach (byte b in message)
                    {
                        reply.Add(b);
                        sum += b;
                    }
                    reply.Add((byte)sum);
                }
            }
            reply[1] = (byte)(reply.Count - 2);
            Write(reply.ToArray());
        }

        private void Write(params int[] bytes)
        {
            byte[] buffer = new byte[bytes.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                buffer[i] = (byte)bytes[i];
            }
            Write(buffer);
        }

        private void Write(byte[] buffer)
        {
            Program.Log("->", System.BitConverter.ToString(buffer).Replace('-', ' '));
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
