// Part of obd2Emulator, the stand-in for an OBD2 adapter with a car behind it: the car, i.e. one
// engine control unit (K-line address 0x10, CAN answer id 0x7E8) that answers SAE J1979 requests.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace TELDAFEN.CarDiagnosticCenter.Obd2Emulator
{
    /// <summary>Sensor values of the engine at one moment.</summary>
    internal struct CarState
    {
        public double Speed;        // km/h
        public double Rpm;
        public double Coolant;      // °C
        public double IntakeAir;    // °C
        public double Load;         // calculated load, %
        public double Throttle;     // absolute throttle position, %
        public double Manifold;     // intake manifold absolute pressure, kPa
        public double AirFlow;      // g/s
        public double Timing;       // ignition advance of cylinder 1, ° before TDC
        public double FuelPressure; // gauge, kPa
        public double ShortTrim1, ShortTrim2, LongTrim1, LongTrim2; // %
        public byte FuelStatus;     // J1979 bit flags: 0x01 open loop (cold), 0x02 closed loop, 0x04 open loop (driving)
    }

    /// <summary>
    /// The simulated car. Sensor values are a function of the time since the engine started
    /// (the emulator's start); trouble codes, freeze frame and readiness monitors change when a
    /// tester clears them (mode 04) and as the car drives on afterwards. Thread-safe.
    /// </summary>
    internal sealed class Car
    {
        public const string Vin = "WVWZZZ1JZXW000001";
        public const int EcuAddress = 0x10;   // K-line source address of the engine ECU
        public const int CanAnswerId = 0x7E8; // CAN 11-bit answer identifier of the engine ECU

        private const double CycleSeconds = 70;
        private const ushort O2SensorSlowResponse = 0x0133;  // P0133
        private const ushort MisfireCylinder1 = 0x0301;      // P0301
        private const ushort CatalystEfficiencyLow = 0x0420; // P0420
        private const byte MonitorsSupported = 0xE5; // catalyst, EVAP, O2 sensor, O2 heater, EGR
        private const byte EvapIncomplete = 0x04;

        private static readonly double[] KmhPer1000Rpm = { 0, 8, 14.5, 21, 28, 37 };
        private static readonly int[] Mode1Pids =
            { 0x01, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x1C, 0x1F, 0x20, 0x21 };
        private static readonly int[] Mode2Pids =
            { 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11 };

        private readonly object sync = new object();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly List<ushort> stored = new List<ushort> { O2SensorSlowResponse, MisfireCylinder1 };
        private readonly List<ushort> pending = new List<ushort> { CatalystEfficiencyLow };
        private CarState? freezeFrame;
        private ushort freezeFrameDtc;
        private double clearedAt = double.NaN; // engine seconds of the last mode 04, NaN = never
        private double integratedUpTo;         // engine seconds up to which distance is summed
        private double kmWithMil = 37.0;       // the MIL came on during an earlier drive

        public Car(bool can)
        {
            IsCan = can;
            // P0133 was set on an earlier drive, at a warm cruise: 70 s cycles * 26 + 30 s.
            freezeFrameDtc = O2SensorSlowResponse;
            freezeFrame = Simulate(26 * CycleSeconds + 30);
        }

        /// <summary>True: ISO 15765-4 CAN 11 bit / 500 kbit; false: ISO 9141-2.</summary>
        public bool IsCan { get; }

        private double Now { get { return clock.Elapsed.TotalSeconds; } }

        private bool MilOn { get { return stored.Count > 0; } }

        public double BatteryVolts
        {
            get { return 14.1 + 0.1 * Math.Sin(Now / 3); }
        }

        /// <summary>The engine at engine time t (seconds since start): warm-up plus a drive cycle.</summary>
        private static CarState Simulate(double t)
        {
            CarState s = new CarState();
            double warm = 1 - Math.Exp(-t / 150);                 // 0 at start, ~0.86 after 5 min
            s.Coolant = 18 + 72 * warm + 1.5 * warm * Math.Sin(t / 40); // thermostat swing when warm
            s.IntakeAir = 19 + 8 * (1 - Math.Exp(-t / 300));

            // Cycle: 0-8 s idle, 8-26 s accelerate to 110 km/h, 26-40 s cruise, 40-56 s brake, idle.
            double p = t % CycleSeconds;
            bool accelerating = p >= 8 && p < 26;
            bool braking = p >= 40 && p < 56;
            if (accelerating)
            {
                s.Speed = (p - 8) * 110 / 18;
            }
            else if (p >= 26 && p < 40)
            {
                s.Speed = 110 + 1.5 * Math.Sin((p - 26) * 0.9);
            }
            else if (braking)
            {
                s.Speed = 110 * (56 - p) / 16;
            }
            s.IntakeAir -= Math.Min(s.Speed, 110) * 0.04;        // head wind cools the intake

            int gear;
            double v = s.Speed;
            if (v < 6)
            {
                gear = 0; // clutch open
            }
            else if (accelerating)
            {
                gear = v < 25 ? 1 : v < 45 ? 2 : v < 65 ? 3 : v < 88 ? 4 : 5;
            }
            else
            {
                gear = v < 15 ? 1 : v < 28 ? 2 : v < 42 ? 3 : v < 56 ? 4 : 5;
            }
            double idleRpm = 780 + Math.Max(0, 60 - s.Coolant) * 6; // fast idle while cold
            s.Rpm = gear == 0 ? idleRpm : Math.Max(idleRpm, v * 1000 / KmhPer1000Rpm[gear]);
            s.Rpm += 12 * Math.Sin(t * 5.3);

            if (accelerating)
            {
                s.Throttle = 52 + 6 * Math.Sin(p);
                s.Load = 68 + 4 * Math.Sin(p);
            }
            else if (braking)
            {
                s.Throttle = 12.5;
                s.Load = v > 20 ? 9 : 18; // fuel cut-off while coasting
            }
            else if (v > 0)
            {
                s.Throttle = 27 + 1.5 * Math.Sin(t * 0.7);
                s.Load = 40 + 3 * Math.Sin(t * 0.7);
            }
            else
            {
                s.Throttle = 14 + Math.Max(0, 40 - s.Coolant) * 0.05;
                s.Load = 21 + Math.Max(0, 60 - s.Coolant) * 0.1;
            }
            s.Manifold = 18 + 0.82 * s.Load;
            // 2.0 l engine, 1.2 g/l air, 85 % volumetric efficiency, one fill per two turns.
            s.AirFlow = s.Rpm / 120 * 2.0 * 1.2 * 0.85 * s.Manifold / 101.3;
            s.Timing = Math.Max(-5, Math.Min(45, 4 + s.Rpm * 0.0075 - s.Load * 0.1));
            s.FuelPressure = 290 + s.Load * 0.5;

            s.FuelStatus = s.Coolant < 35 ? (byte)0x01 : braking && v > 20 ? (byte)0x04 : (byte)0x02;
            bool closedLoop = s.FuelStatus == 0x02;
            s.ShortTrim1 = closedLoop ? 3.9 * Math.Sin(t * 2 * Math.PI / 1.6) : 0;
            s.ShortTrim2 = closedLoop ? 3.1 * Math.Sin(t * 2 * Math.PI / 1.9 + 1) : 0;
            s.LongTrim1 = 5.5 + 0.8 * Math.Sin(t / 97);  // bank 1 runs lean (P0133 on bank 1)
            s.LongTrim2 = 1.6 + 0.5 * Math.Sin(t / 113);
            return s;
        }

        /// <summary>
        /// Answers one J1979 request (service byte, then PID and frame number where the service
        /// has them). Returns the reply messages without header or checksum: on the K-line one
        /// entry per message (mode 03/07 carry 3 codes each, the VIN takes 5 messages), on CAN
        /// one entry per ISO-TP payload. Null when the ECU does not answer.
        /// </summary>
        public List<byte[]> Request(byte[] request)
        {
            if (request == null || request.Length == 0)
            {
                return null;
            }
            lock (sync)
            {
                Update();
                int mode = request[0];
                byte[] data;
                switch (mode)
                {
                    case 0x01:
                        data = request.Length == 2 ? Mode1Data(request[1]) : null;
                        return data == null ? null : One(0x41, request[1], data);
                    case 0x02:
                        data = request.Length == 3 && request[2] == 0 ? Mode2Data(request[1]) : null;
                        return data == null ? null : One(0x42, request[1], 0x00, data);
                    case 0x03:
                        return request.Length == 1 ? DtcMessages(0x43, stored) : null;
                    case 0x07:
                        return request.Length == 1 ? DtcMessages(0x47, pending) : null;
                    case 0x04:
                        if (request.Length != 1)
                        {
                            return null;
                        }
                        Clear();
                        return One(0x44);
                    case 0x09:
                        return request.Length == 2 ? Mode9(request[1]) : null;
                    default:
                        return null;
                }
            }
        }

        /// <summary>Mode 04: clears stored and pending codes, freeze frame, MIL, monitors.</summary>
        private void Clear()
        {
            stored.Clear();
            pending.Clear();
            freezeFrame = null;
            freezeFrameDtc = 0;
            kmWithMil = 0;
            clearedAt = Now;
        }

        /// <summary>
        /// Advances what depends on the drive so far: distance with the MIL on, and after a clear
        /// the monitors and faults found again (the catalyst and the O2 sensor are still bad).
        /// </summary>
        private void Update()
        {
            double now = Now;
            for (; integratedUpTo + 0.5 <= now; integratedUpTo += 0.5)
            {
                if (MilOn)
                {
                    kmWithMil += Simulate(integratedUpTo).Speed / 3600 * 0.5;
                }
            }
            if (double.IsNaN(clearedAt))
            {
                return;
            }
            double sinceClear = now - clearedAt;
            if (sinceClear >= 90 && !pending.Contains(CatalystEfficiencyLow) && !stored.Contains(CatalystEfficiencyLow))
            {
                pending.Add(CatalystEfficiencyLow);
            }
            if (sinceClear >= 120 && !pending.Contains(O2SensorSlowResponse) && !stored.Contains(O2SensorSlowResponse))
            {
                pending.Add(O2SensorSlowResponse);
            }
            if (sinceClear >= 240 && pending.Remove(O2SensorSlowResponse))
            {
                // Confirmed on the second trip: stored, MIL on, freeze frame of this moment.
                stored.Add(O2SensorSlowResponse);
                freezeFrameDtc = O2SensorSlowResponse;
                freezeFrame = Simulate(now);
                kmWithMil = 0;
            }
        }

        /// <summary>Readiness byte D: bit set = monitor not complete yet.</summary>
        private byte IncompleteMonitors()
        {
            if (double.IsNaN(clearedAt))
            {
                return EvapIncomplete; // EVAP needs a cold soak overnight
            }
            double sinceClear = Now - clearedAt;
            byte incomplete = EvapIncomplete;
            incomplete |= sinceClear < 90 ? (byte)0x01 : (byte)0;  // catalyst
            incomplete |= sinceClear < 60 ? (byte)0x20 : (byte)0;  // O2 sensor
            incomplete |= sinceClear < 20 ? (byte)0x40 : (byte)0;  // O2 sensor heater
            incomplete |= sinceClear < 45 ? (byte)0x80 : (byte)0;  // EGR
            return incomplete;
        }

        private byte[] Mode1Data(int pid)
        {
            switch (pid)
            {
                case 0x00:
                    return SupportBitmap(Mode1Pids, 0x01);
                case 0x20:
                    return SupportBitmap(Mode1Pids, 0x21);
                case 0x01:
                    // A: MIL (bit 7) + stored code count; B: misfire, fuel and component monitors
                    // supported and complete; C: non-continuous monitors supported; D: incomplete.
                    return new[] { (byte)((MilOn ? 0x80 : 0) | stored.Count), (byte)0x07, MonitorsSupported, IncompleteMonitors() };
                case 0x1C:
                    return new byte[] { 0x06 }; // EOBD
                case 0x1F:
                    return Word(Math.Min(Now, 65535));           // seconds since engine start
                case 0x21:
                    return Word(Math.Min(kmWithMil, 65535));     // km driven with MIL on
                default:
                    return SensorData(pid, Simulate(Now));
            }
        }

        private byte[] Mode2Data(int pid)
        {
            if (pid == 0x00)
            {
                return SupportBitmap(Mode2Pids, 0x01);
            }
            if (pid == 0x02)
            {
                return new[] { (byte)(freezeFrameDtc >> 8), (byte)freezeFrameDtc }; // 0000: no frame
            }
            return freezeFrame.HasValue ? SensorData(pid, freezeFrame.Value) : null;
        }

        /// <summary>The data bytes of the sensor PIDs shared by mode 01 (live) and 02 (frozen).</summary>
        private static byte[] SensorData(int pid, CarState s)
        {
            switch (pid)
            {
                case 0x03: return new[] { s.FuelStatus, s.FuelStatus }; // fuel systems 1 and 2 (bank 2)
                case 0x04: return new[] { Percent(s.Load) };
                case 0x05: return new[] { Byte(s.Coolant + 40) };
                case 0x06: return new[] { Trim(s.ShortTrim1) };
                case 0x07: return new[] { Trim(s.LongTrim1) };
                case 0x08: return new[] { Trim(s.ShortTrim2), Trim(0) }; // bank 2, bank 4 (none): 0 %
                case 0x09: return new[] { Trim(s.LongTrim2), Trim(0) };
                case 0x0A: return new[] { Byte(s.FuelPressure / 3) };
                case 0x0B: return new[] { Byte(s.Manifold) };
                case 0x0C: return Word(s.Rpm * 4);
                case 0x0D: return new[] { Byte(s.Speed) };
                case 0x0E: return new[] { Byte(s.Timing * 2 + 128) };
                case 0x0F: return new[] { Byte(s.IntakeAir + 40) };
                case 0x10: return Word(s.AirFlow * 100);
                case 0x11: return new[] { Percent(s.Throttle) };
                default: return null;
            }
        }

        private List<byte[]> DtcMessages(byte sid, List<ushort> codes)
        {
            List<byte[]> messages = new List<byte[]>();
            if (IsCan)
            {
                // ISO 15765-4: one payload, service id, code count, then the codes.
                List<byte> payload = new List<byte> { sid, (byte)codes.Count };
                foreach (ushort code in codes)
                {
                    payload.Add((byte)(code >> 8));
                    payload.Add((byte)code);
                }
                messages.Add(payload.ToArray());
                return messages;
            }
            // K-line: three codes per message, zero padded; one all-zero message when none.
            for (int i = 0; i == 0 || i < codes.Count; i += 3)
            {
                byte[] message = new byte[7];
                message[0] = sid;
                for (int j = 0; j < 3 && i + j < codes.Count; j++)
                {
                    message[1 + 2 * j] = (byte)(codes[i + j] >> 8);
                    message[2 + 2 * j] = (byte)codes[i + j];
                }
                messages.Add(message);
            }
            return messages;
        }

        private List<byte[]> Mode9(int pid)
        {
            byte[] vin = Encoding.ASCII.GetBytes(Vin);
            if (IsCan)
            {
                switch (pid)
                {
                    case 0x00: return One(0x49, 0x00, new byte[] { 0x40, 0x00, 0x00, 0x00 }); // VIN
                    case 0x02: return One(0x49, 0x02, 0x01, vin);
                    default: return null;
                }
            }
            switch (pid)
            {
                case 0x00:
                    return One(0x49, 0x00, 0x01, new byte[] { 0xC0, 0x00, 0x00, 0x00 }); // VIN count, VIN
                case 0x01:
                    return One(0x49, 0x01, 0x05); // the VIN takes 5 messages
                case 0x02:
                    // 5 messages of 4 bytes: 3 zero bytes of padding in front of the 17 characters.
                    byte[] padded = new byte[20];
                    Array.Copy(vin, 0, padded, 3, vin.Length);
                    List<byte[]> messages = new List<byte[]>();
                    for (int i = 0; i < 5; i++)
                    {
                        byte[] message = { 0x49, 0x02, (byte)(i + 1), padded[4 * i], padded[4 * i + 1], padded[4 * i + 2], padded[4 * i + 3] };
                        messages.Add(message);
                    }
                    return messages;
                default:
                    return null;
            }
        }

        /// <summary>Bytes A-D of a "supported PIDs" answer for the PIDs first..first+31.</summary>
        private static byte[] SupportBitmap(int[] pids, int first)
        {
            byte[] bitmap = new byte[4];
            foreach (int pid in pids)
            {
                int bit = pid - first;
                if (bit >= 0 && bit < 32)
                {
                    bitmap[bit / 8] |= (byte)(0x80 >> (bit % 8));
                }
            }
            return bitmap;
        }

        private static List<byte[]> One(params object[] parts)
        {
            List<byte> message = new List<byte>();
            foreach (object part in parts)
            {
                if (part is byte[])
                {
                    message.AddRange((byte[])part);
                }
                else
                {
                    message.Add(Convert.ToByte(part));
                }
            }
            return new List<byte[]> { message.ToArray() };
        }

        private static byte Byte(double value)
        {
            return (byte)Math.Max(0, Math.Min(255, Math.Round(value)));
        }

        private static byte Percent(double percent)
        {
            return Byte(percent * 255 / 100);
        }

        private static byte Trim(double percent)
        {
            return Byte(percent * 128 / 100 + 128);
        }

        private static byte[] Word(double value)
        {
            int word = (int)Math.Max(0, Math.Min(65535, Math.Round(value)));
            return new[] { (byte)(word >> 8), (byte)word };
        }
    }
}
