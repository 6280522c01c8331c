using System;
using System.Windows.Forms;

using GlacialComponents.Controls;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Properties;
using Xunit;

namespace CarDiagnosticCenter.Tests
{
    public class ConnectionTests
    {
        private static string StatusLines(MainWindow window)
        {
            var list = window.Get<GlacialList>("glListStatus");
            return window.On(f =>
            {
                string text = string.Empty;
                foreach (GLItem item in list.Items)
                {
                    text += item.SubItems[1].Text + "\n";
                }
                return text;
            });
        }

        private static void AssertConnected(MainWindow window)
        {
            Assert.True(window.Get<bool>("isConnected"), Ui.AllMessages() + StatusLines(window));
            string status = StatusLines(window);
            Assert.Contains(Resources.STATUSReadProtocol, status);
            Assert.Contains(Resources.STATUSConnectionSuccess, status);
            Assert.Contains("MIL: " + Resources.RESon, window.On(f => window.Get<Label>("lblMILStatus").Text));
            Assert.EndsWith(" 2", window.On(f => window.Get<Label>("lblDTCCount").Text));
            Assert.NotEqual(Resources.RESNotAvailable, window.On(f => window.Get<Label>("lblOBDTypeData").Text));
            Assert.True(window.On(f => window.Get<Control>("mbNavButtonErrorDiag").Enabled));
            Assert.Equal(0x10, window.Get<int>("mEcuTarget"));
        }

        [Fact]
        public void EmulationConnectsInTheTextDialectAndDisconnectResetsIt()
        {
            using (var emulator = new Emulator("text"))
            using (var window = new MainWindow())
            {
                Ui.ClearMessages();
                window.Connect(emulator, Obd2Interface.Emulation);
                AssertConnected(window);
                Assert.Contains("ISO 9141-2", window.On(f => window.Get<Label>("lblProtocolData").Text));
                Assert.True(window.On(f => window.Get<ToolStripItem>("mnuModifyLORBETORInterface").Enabled));

                window.Click("buttonConStop_Click");
                Assert.False(window.Get<bool>("isConnected"));
                Assert.False(window.On(f => window.Get<Control>("mbNavButtonErrorDiag").Enabled));
                Assert.Equal(Resources.RESNotAvailable, window.On(f => window.Get<Label>("lblProtocolData").Text));
                Assert.Contains(Resources.STATUSInitDisconnect, StatusLines(window));
            }
        }

        [Fact]
        public void SelectingAnotherEcuMakesItTheTarget()
        {
            using (var emulator = new Emulator("text"))
            using (var window = new MainWindow())
            {
                window.Connect(emulator, Obd2Interface.Emulation);
                var combo = window.Get<ToolStripComboBox>("toolStripComboECU");
                window.On(f =>
                {
                    combo.Items.Add(new ComboDataItemProxy(0x18).Item);
                    combo.SelectedIndex = 1;
                    return 0;
                });
                Assert.Equal(0x18, window.Get<int>("mEcuTarget"));
                window.Click("buttonConStop_Click");
            }
        }

        [Fact]
        public void APortThatDoesNotOpenIsToldAndLeavesTheProgramDisconnected()
        {
            using (var emulator = new Emulator("text"))
            using (var window = new MainWindow())
            {
                emulator.Dispose();
                Ui.ClearMessages();
                window.Connect(emulator, Obd2Interface.Emulation);
                Assert.False(window.Get<bool>("isConnected"));
                Assert.False(window.Get<bool>("isConnectingNow"));
                Assert.Contains(Resources.MSGErrOpenComPort, Ui.AllMessages());
                Assert.Contains(Resources.STATUSConnectionFailed, StatusLines(window));
            }
        }
    }

    /// <summary>An entry of the ECU list as the connect code makes it.</summary>
    internal class ComboDataItemProxy
    {
        public readonly object Item;

        public ComboDataItemProxy(long ecu)
        {
            Item = new TELDAFEN.CarDiagnosticCenter.ComboDataItem(string.Format("0x{0:x2}", ecu), ecu);
        }
    }
}
