using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using GlacialComponents.Controls;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.Properties;
using Xunit;

namespace CarDiagnosticCenter.Tests
{
    public class LiveDataTests
    {
        /// <summary>
        /// A transport that hands a protocol class a recorded adapter reply: the bytes of the
        /// binary dialect one by one, or the whole text of the text dialect.
        /// </summary>
        private sealed class ReplayAccess : DataAccessBase
        {
            private readonly Queue<byte> bytes = new Queue<byte>();
            private readonly string text;

            public ReplayAccess(params byte[] reply)
            {
                foreach (byte b in reply)
                {
                    bytes.Enqueue(b);
                }
            }

            public ReplayAccess(string reply)
            {
                text = reply;
            }

            public override void Open(string openFlags) { }
            public override void Close() { }
            public override void Write(byte[] buffer, int length) { }
            public override void Write(char[] buffer, int length) { }
            public override void Write(string text) { }
            public override void Write(byte buffer) { }
            public override byte Read(int timeout) { return bytes.Dequeue(); }
            public override byte Read() { return bytes.Dequeue(); }
            public override byte ReadWithException(int timeout) { return bytes.Dequeue(); }
            public override string ReadToStrWithException(int timeout, string find) { return text; }
            public override void Flush() { }
            public override void Dispose() { }
            public override bool BreakState { get; set; }
            public override int ReadTimeout { get; set; }
            public override bool UseVirtualPort { get; set; }
        }

        [Fact]
        public void MobydicLoadKeepsTheFractionOfSmallValues()
        {
            Harness.Logger();
            // ACK, sync, length 7, then 48 6B 10 41 04 A cs with A = 2: 2 * 100 / 255 = 0.78 %
            // (the integer division gave 0).
            var access = new ReplayAccess(0x06, 0x02, 0x07, 0x48, 0x6B, 0x10, 0x41, 0x04, 0x02, 0x00);
            var handler = new TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic.Obd2ProtocolIso91412_0808(access, new byte[0x100]);
            Assert.Equal(200 / 255.0, handler.GetCalculatedLoadValue(0x10, 1), 6);
        }

        [Fact]
        public void TheRecordOfASecondEcuIsFoundAtTheRecordLength()
        {
            Harness.Logger();
            // Mobydic: two 7-byte records of long-term fuel trim 1; ECU 0x18 sends 0xA0 = +25 %.
            var mobydic = new TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic.Obd2ProtocolIso91412_0808(
                new ReplayAccess(0x06, 0x02, 0x0E, 0x48, 0x6B, 0x10, 0x41, 0x07, 0x80, 0x00,
                                 0x48, 0x6B, 0x18, 0x41, 0x07, 0xA0, 0x00), new byte[0x100]);
            Assert.Equal(25.0, mobydic.GetLongFuelTrimBank1(0x18, 1), 6);

            // Text dialect, K-line: two 8-byte air flow records; ECU 0x18 sends 0x03E8 = 10 g/s.
            var kLine = new TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR.Obd2ProtocolIso91412_0808(
                new ReplayAccess("48 6B 10 41 10 01 F4 00\r48 6B 18 41 10 03 E8 00\r\r>"), new byte[256]);
            Assert.Equal(10.0, kLine.GetAirFlowRate(0x18, 1), 6);

            // Text dialect, CAN 11 bit: rows of 10 slots; ECU 0x7E9 sends 75 km/h.
            var can = new TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR.Obd2ProtocolCan11Ident500(
                new ReplayAccess("7E8 03 41 0D 32 00 00 00 00\r7E9 03 41 0D 4B 00 00 00 00\r\r>"), new byte[256]);
            Assert.Equal(75, can.GetSpeed(0x7E9, 1));
        }

        [Fact]
        public void OwnValueEvaluatesTheUserFormulaOverTheSelectedSensor()
        {
            string formula = Settings.Default.UserFormula;
            using (var window = new MainWindow())
            {
                try
                {
                    GLItem row = window.On(f =>
                    {
                        var item = window.Get<GlacialList>("glListSensorData").Items.Add(string.Empty);
                        item.SubItems[2].Text = "0c";
                        item.Selected = true;
                        window.Get<CheckBox>("chkSensorEnableOwnValue").Checked = true;
                        return item;
                    });
                    Func<string> ownValue = () => window.On(f => window.Get<Label>("lblSensorOwnVal").Text);
                    Action<object> read = value => window.Call("bgWorkerSensorData_ProgressChanged", window.Form,
                        new ProgressChangedEventArgs(0, new KeyValuePair<int, object>(0x0C, value)));

                    // The default formula "X" is the value itself (the interpreter knows only x).
                    Settings.Default.UserFormula = "X";
                    read(812);
                    Assert.Equal(string.Format("{0:0.000}", 812.0), ownValue());

                    Settings.Default.UserFormula = "((x - 32) * 5) / 9";
                    read(212.0);
                    Assert.Equal(string.Format("{0:0.000}", 100.0), ownValue());

                    // An invalid formula is told (MSGFormularInvalid) and switches the own value off.
                    Ui.ClearMessages();
                    Settings.Default.UserFormula = "x*";
                    read(100);
                    // (Mono draws the text of a message box itself, so only the box is seen.)
                    Assert.NotEqual(string.Empty, Ui.AllMessages());
                    Assert.False(window.On(f => window.Get<CheckBox>("chkSensorEnableOwnValue").Checked));
                    Assert.Equal(string.Format("{0:0.000}", 100.0), ownValue());
                }
                finally
                {
                    Settings.Default.UserFormula = formula;
                }
            }
        }
    }
}
