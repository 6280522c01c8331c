// obd2Emulator: stands in for the OBD2 adapter hardware with a car behind it.
//
// Nothing like an OBD2 adapter or a car exists where this program is built and tested, so this
// console program plays both: it listens on 127.0.0.1 (TCP) and answers like
//   - a LORBETOR 2055 / Diamex DXM adapter (ELM-like text dialect, "--dialect text", default), or
//   - a Mobydic 2600/2700 adapter (binary dialect, "--dialect mobydic"),
// with one simulated engine control unit behind it that talks ISO 9141-2 (08 08) or, in the text
// dialect only, ISO 15765-4 CAN 11 bit / 500 kbit. The car drives a repeating cycle (idle,
// accelerate to 110 km/h, cruise, brake, idle), warms up, and carries stored and pending trouble
// codes with a freeze frame; every answer is computed from that state.
//
// CarDiagnosticCenter starts it without arguments as "obd2Emulator.exe" from its own folder
// (MainForm.Events.cs) and connects to 127.0.0.1:35000.
//
// Usage: obd2Emulator.exe [--port N] [--dialect text|mobydic] [--protocol iso9141|can11] [--verbose]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace TELDAFEN.CarDiagnosticCenter.Obd2Emulator
{
    internal static class Program
    {
        internal const int DefaultPort = 35000;

        /// <summary>Prints each request and reply when set (--verbose).</summary>
        internal static bool Verbose;

        private static int Main(string[] args)
        {
            int port = DefaultPort;
            bool mobydic = false;
            bool can11 = false;

            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i].ToLowerInvariant();
                string value = i + 1 < args.Length ? args[i + 1].ToLowerInvariant() : null;
                if (arg == "--port" && value != null && int.TryParse(value, out port) && port > 0 && port < 65536)
                {
                    i++;
                }
                else if (arg == "--dialect" && (value == "text" || value == "mobydic"))
                {
                    mobydic = value == "mobydic";
                    i++;
                }
                else if (arg == "--protocol" && (value == "iso9141" || value == "can11"))
                {
                    can11 = value == "can11";
                    i++;
                }
                else if (arg == "--verbose")
                {
                    Verbose = true;
                }
                else
                {
                    Console.WriteLine("obd2Emulator: unknown or incomplete argument: " + args[i]);
                    return 2;
                }
            }
            if (mobydic && can11)
            {
                Console.WriteLine("obd2Emulator: the mobydic dialect only speaks ISO 9141-2 (use --protocol iso9141)");
                return 2;
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            try
            {
                listener.Start(1);
            }
            catch (SocketException ex)
            {
                if (ex.SocketErrorCode == SocketError.AddressAlreadyInUse)
                {
                    // The program may start the emulator a second time; the first one keeps serving.
                    Console.WriteLine("obd2Emulator: port {0} is already in use (another emulator runs?), exiting.", port);
                    return 0;
                }
                Console.WriteLine("obd2Emulator: cannot listen on 127.0.0.1:{0}: {1}", port, ex.Message);
                return 1;
            }

            Car car = new Car(can11);
            Console.WriteLine("obd2Emulator: {0} adapter, car on {1}, VIN {2}, listening on 127.0.0.1:{3}",
                mobydic ? "Mobydic (binary)" : "LORBETOR/Diamex (text)",
                can11 ? "ISO 15765-4 CAN 11/500" : "ISO 9141-2", Car.Vin, port);

            // One client at a time; the next one is accepted when the current one has gone.
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    client.NoDelay = true;
                    Console.WriteLine("obd2Emulator: client {0} connected", client.Client.RemoteEndPoint);
                    try
                    {
                        NetworkStream stream = client.GetStream();
                        if (mobydic)
                        {
                            new MobydicAdapter(car, stream).Run();
                        }
                        else
                        {
                            new TextAdapter(car, stream).Run();
                        }
                    }
                    catch (IOException)
                    {
                        // The client dropped the connection while we were writing.
                    }
                    catch (SocketException)
                    {
                    }
                    Console.WriteLine("obd2Emulator: client disconnected");
                }
            }
        }

        internal static void Log(string direction, string text)
        {
            if (Verbose)
            {
                Console.WriteLine("{0} {1}", direction, text.Replace("\r", "\\r"));
            }
        }
    }
}
