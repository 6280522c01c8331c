using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using Xunit;

using Lorbetor = TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR;
using Mobydic = TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic;

namespace CarDiagnosticCenter.Tests
{
    public class ErrorDiagTests
    {
        // ---- Rules of the decoding the error diagnosis rests on (replies as an adapter sends them) ----

        [Fact]
        public void FuelSystemStatusIsByteAReadAsJ1979BitFlags()
        {
            // A = 0x04 (open loop while driving), B = 0x01 (system 2: open loop, cold).
            Assert.Equal("open loop drive", new Lorbetor.Obd2ProtocolIso91412_0808(Line.Text("48 6B 10 41 03 04 01 E9"), new byte[256])
                .GetFuelStatusSystem1(0x10, 1));
            Assert.Equal("open loop drive", new Lorbetor.Obd2ProtocolIso91412_0808(Line.Text("48 6B 10 42 03 00 04 01 EA"), new byte[256])
                .GetFuelStatusSystem1(0x10, 2));
            Assert.Equal("open loop drive", new Lorbetor.Obd2ProtocolCan11Ident500(Line.Text("7E8 04 41 03 04 01 00 00 00"), new byte[256])
                .GetFuelStatusSystem1(0x7E8, 1));
            Assert.Equal("open loop drive ", new Mobydic.Obd2ProtocolIso91412_0808(
                Line.Bytes(0x06, 0x02, 8, 0x48, 0x6B, 0x10, 0x41, 0x03, 0x04, 0x01, 0xE9), new byte[256]).GetFuelStatusSystem1(0x10, 1));
            Assert.Equal("closed loop", new Mobydic.Obd2ProtocolIso91412_0808(
                Line.Bytes(0x06, 0x02, 8, 0x48, 0x6B, 0x10, 0x41, 0x03, 0x02, 0x02, 0xE9), new byte[256]).GetFuelStatusSystem1(0x10, 1));
        }

        [Fact]
        public void FreezeFrameDtcIsAnSaeCode()
        {
            // C1 23: network code U0123; 01 AB: P01AB in capitals.
            var kLine = new Lorbetor.Obd2ProtocolIso91412_0808(Line.Text("48 6B 10 42 02 00 C1 23 00"), new byte[256]).GetFreezeFrameData(0x10);
            Assert.Equal("U0123", kLine.Single().Dtc);
            var can = new Lorbetor.Obd2ProtocolCan11Ident500(Line.Text("7E8 05 42 02 00 01 AB 00 00"), new byte[256]).GetFreezeFrameData(0x7E8);
            Assert.Equal("P01AB", can.Single().Dtc);

            // Mobydic: two ECUs answer with a 9-byte record each; the second one's code is found.
            var mobydic = new Mobydic.Obd2ProtocolIso91412_0808(Line.Bytes(0x06, 0x02, 18,
                0x48, 0x6B, 0x10, 0x42, 0x02, 0x00, 0x01, 0x33, 0x00,
                0x48, 0x6B, 0x18, 0x42, 0x02, 0x00, 0x04, 0x20, 0x00), new byte[256]).GetFreezeFrameData(0x18);
            Assert.Equal("P0420", mobydic.Single().Dtc);
        }

        [Fact]
        public void CanDtcCountAndCodesAreFoundInSingleAndFirstFrames()
        {
            string[] single = { "7E8 06 43 02 01 33 03 01 00" };
            string[] multi = { "7E8 10 08 43 03 01 33 03 01\r7E8 21 04 20 00 00 00 00 00" };
            Assert.Equal(new[] { "P0133", "P0301" }, Codes(new Lorbetor.Obd2ProtocolCan11Ident500(Line.Text(single), new byte[256]).GetEmissionRelatedInfo(0x7E8)));
            Assert.Equal(new[] { "P0133", "P0301", "P0420" }, Codes(new Lorbetor.Obd2ProtocolCan11Ident500(Line.Text(multi), new byte[256]).GetEmissionRelatedInfo(0x7E8)));
            Assert.Equal(new[] { "P0420" }, Codes(new Lorbetor.Obd2ProtocolCan11Ident500(Line.Text("7E8 04 47 01 04 20 00 00 00"), new byte[256]).GetPendingEmissionRelatedInfo(0x7E8)));
            Assert.Equal(new[] { "P0133", "P0301", "P0420" }, Codes(new Lorbetor.Obd2ProtocolCan11Ident500(Line.Text(multi[0].Replace(" 43 ", " 47 ")), new byte[256]).GetPendingEmissionRelatedInfo(0x7E8)));
        }

        private static string[] Codes(Collection<EmissionRelatedInfoReturn> codes)
        {
            return codes.Select(c => c.ErrorCode).ToArray();
        }

        /// <summary>
        /// An adapter line for one parser call: it hands out the given reply, as text (each
        /// ended as the adapter ends it) or as the bytes the adapter would send, whatever is
        /// written to it.
        /// </summary>
        private sealed class Line : DataAccessBase
        {
            private readonly Queue<string> texts = new Queue<string>();
            private readonly Queue<byte> bytes = new Queue<byte>();

            public static Line Text(params string[] replies)
            {
                Harness.Logger();
                var line = new Line();
                foreach (string reply in replies)
                {
                    line.texts.Enqueue(reply + "\r\r>");
                }
                return line;
            }

            public static Line Bytes(params int[] reply)
            {
                Harness.Logger();
                var line = new Line();
                foreach (int b in reply)
                {
                    line.bytes.Enqueue((byte)b);
                }
                return line;
            }

            public override string ReadToStrWithException(int timeout, string find) { return texts.Dequeue(); }
            public override byte Read(int timeout) { return bytes.Dequeue(); }
            public override byte Read() { return bytes.Dequeue(); }
            public override byte ReadWithException(int timeout) { return bytes.Dequeue(); }
            public override void Open(string openFlags) { }
            public override void Close() { }
            public override void Write(byte[] buffer, int length) { }
            public override void Write(char[] buffer, int length) { }
            public override void Write(string text) { }
            public override void Write(byte buffer) { }
            public override void Flush() { }
            public override void Dispose() { }
            public override bool BreakState { get; set; }
            public override int ReadTimeout { get; set; }
            public override bool UseVirtualPort { get; set; }
        }
    }
}
