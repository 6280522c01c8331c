/*
 * Checks the protocol handlers' rules for supported-PID bitmaps, SAE code text and sensor units.
 * CachedHandler writes the bitmap cache of a Mobydic handler directly, so IsPidSupported can be
 * tested without any reply. The LORBETOR tests instead replay adapter replies through ReplayLine
 * and call GetSupportedPidFromMode before asking IsPidSupported.
 */
using System.Collections;
using System.Collections.ObjectModel;

using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic;
using Xunit;

namespace CarDiagnosticCenter.Tests
{
    public class ProtocolRulesTests
    {
        /// <summary>A Mobydic handler whose supported-PID cache a test fills as a reply would.</summary>
        private class CachedHandler : Obd2ProtocolIso91412_0808
        {
            public CachedHandler() : base(Harness.Logger(), new byte[16])
            {
            }

            /// <summary>
            /// Writes the four bitmap bytes into row mode - 1 of a 9×4 array, so mode must be 1 to
            /// 9. It replaces the whole ECU table for that mode, so only the last stored ECU is
            /// cached per mode.
            /// </summary>
            public void Store(int mode, int ecu, byte a, byte b, byte c, byte d)
            {
                var data = new byte[9, 4];
                data[mode - 1, 0] = a;
                data[mode - 1, 1] = b;
                data[mode - 1, 2] = c;
                data[mode - 1, 3] = d;
                var ecus = new Hashtable();
                ecus.Add(ecu, data);
                supportedPidsHashAll[mode] = ecus;
            }
        }

        [Fact]
        public void IsPidSupportedReadsTheBitmapOfTheModeAndEcu()
        {
            var handler = new CachedHandler();
            // Nothing cached: not supported, and no exception.
            Assert.False(handler.IsPidSupported(0x10, 1, 0x0C));

            // 0x18 = PIDs 04 and 05; 0x3B = 0B, 0C, 0D, 0F, 10; 0x80 = 11; 0x01 = 20.
            handler.Store(1, 0x10, 0x18, 0x3B, 0x80, 0x01);
            // Bit 7 of the first byte stands for PID 01, so 0x18 sets the bits for 04 and 05.
            Assert.True(handler.IsPidSupported(0x10, 1, 0x04));
            Assert.True(handler.IsPidSupported(0x10, 1, 0x05));
            Assert.False(handler.IsPidSupported(0x10, 1, 0x03));
            Assert.True(handler.IsPidSupported(0x10, 1, 0x0C));
            // 0x0E is bit 2 of 0x3B, which is clear.
            Assert.False(handler.IsPidSupported(0x10, 1, 0x0E));
            Assert.True(handler.IsPidSupported(0x10, 1, 0x11));
            // 0x01 in the fourth byte is its lowest bit, the last PID of the range, 0x20.
            Assert.True(handler.IsPidSupported(0x10, 1, 0x20));
            // Another ECU or mode has its own bitmap.
            Assert.False(handler.IsPidSupported(0x11, 1, 0x0C));
            Assert.False(handler.IsPidSupported(0x10, 2, 0x0C));
        }

        [Fact]
        public void SupportedPidsOfASecondEcuAreReadInAModeAlreadyRead()
        {
            // ECU 0x10 supports PID 0C (0x10 in the second byte), ECU 0x18 only PID 0D (0x08).
            var handler = new TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR.Obd2ProtocolIso91412_9494(
                ReplayLine.Text("48 6B 10 41 00 00 10 00 00 00", "48 6B 18 41 00 00 08 00 00 00"), new byte[256]);
            handler.GetSupportedPidFromMode(0x10, 1);
            // Reading ECU 0x18 after 0x10 in the same mode must still parse the second reply
            // rather than treat the mode as done.
            handler.GetSupportedPidFromMode(0x18, 1);
            Assert.True(handler.IsPidSupported(0x10, 1, 0x0C));
            Assert.True(handler.IsPidSupported(0x18, 1, 0x0D));
            Assert.False(handler.IsPidSupported(0x18, 1, 0x0C));
        }

        [Theory]
        [InlineData("Iso91412_0808")]
        [InlineData("Iso91412_9494")]
        [InlineData("Kwp2000Fast")]
        [InlineData("Kwp2000Slow")]
        [InlineData("PWM")]
        [InlineData("VPWM")]
        public void Mode2SupportedPidsOfASecondEcuAreReadAtTheReplyLengthWithTheFrameNumber(string protocolName)
        {
            // Mode 2 replies carry the frame number, so each takes 11 bytes; ECU 0x18 supports PID 0D.
            var line = ReplayLine.Text("48 6B 10 42 00 00 00 10 00 00 00\r48 6B 18 42 00 00 00 08 00 00 00");
            var handler = (Obd2ProtocolBase)System.Activator.CreateInstance(
                typeof(Obd2ProtocolBase).Assembly.GetType(
                    "TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR.Obd2Protocol" + protocolName), line, new byte[256]);
            // Only 0x18 is asked for, so its bitmap comes from the second 11-byte reply: 00 08 00
            // 00 after the frame byte, where bit 3 of 0x08 is PID 0D.
            handler.GetSupportedPidFromMode(0x18, 2);
            Assert.True(handler.IsPidSupported(0x18, 2, 0x0D));
            Assert.False(handler.IsPidSupported(0x18, 2, 0x0C));
        }

        [Theory]
        [InlineData(0x01, 0x33, "P0133")]
        [InlineData(0x04, 0x20, "P0420")]
        [InlineData(0x4A, 0xBC, "C0ABC")]
        [InlineData(0x91, 0x00, "B1100")]
        [InlineData(0xE1, 0x07, "U2107")]
        public void CastErrorCodeToStringFollowsSaeJ2012(byte high, byte low, string code)
        {
            // The top two bits of high pick P, C, B or U, and the next two give the first digit.
            // For example, 0x4A is 01 00 1010, giving C, 0, A, then BC, so C0ABC.
            Assert.Equal(code, EmissionRelatedInfoReturn.CastErrorCodeToString(high, low));
        }

        [Fact]
        public void GetExtensionFromPidGivesTheUnitOfEachSensor()
        {
            Assert.Equal("km/h", Obd2ProtocolBase.GetExtensionFromPID(0x0D));
            Assert.Equal("1/min", Obd2ProtocolBase.GetExtensionFromPID(0x0C));
            Assert.Equal("°C", Obd2ProtocolBase.GetExtensionFromPID(0x05));
            Assert.Equal("%", Obd2ProtocolBase.GetExtensionFromPID(0x04));
            Assert.Equal("g/s", Obd2ProtocolBase.GetExtensionFromPID(0x10));
            // Fuel system status has no unit, so an empty string is expected.
            Assert.Equal(string.Empty, Obd2ProtocolBase.GetExtensionFromPID(0x03));
        }
    }
}
