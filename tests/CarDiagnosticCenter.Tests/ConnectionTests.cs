/*
 * Drives the main window through connecting and disconnecting against emulated adapters or a fake
 * loopback adapter. After each connect it checks what the window shows: status-list lines, labels,
 * enabled buttons and menus, and the private fields isConnected and mEcuTarget. Each test opens
 * its Emulator and MainWindow in using blocks, so both are disposed even when an assertion fails.
 * Several tests clear the collected messages first, so that later Contains checks see only that
 * test's output. StatusLines and AssertConnected are shared by the tests, and the serial tests
 * first check that the modem preload library is mapped into the process.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

using GlacialComponents.Controls;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.UI.Formulare;
using Xunit;

namespace CarDiagnosticCenter.Tests
{
    public class ConnectionTests
    {
        /// <summary>
        /// Joins the text of column 1 of every row of the status list into one string, one row per
        /// line, so tests can search it with Contains. An empty list gives an empty string. Column
        /// 0 is not collected.
        /// </summary>
        private static string StatusLines(MainWindow window)
        {
            var list = window.Get<GlacialList>("glListStatus");
            // The list is walked inside window.On, like every other control read in these tests.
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

        /// <summary>
        /// Mono's SerialPort sets the modem lines, which the pseudo-terminal lacks: the serial
        /// tests need stubs/ptymodem preloaded, as .ci/run and the README run the tests.
        /// </summary>
        private static void AssertPtyModemLoaded()
        {
            // Reads the process's own memory map. The library name appears there only when it was
            // loaded, for example by LD_PRELOAD, so a run without it fails here with the hint
            // rather than later inside the serial code.
            Assert.True(System.IO.File.ReadAllText("/proc/self/maps").Contains("libptymodem.so"),
                "run the tests with LD_PRELOAD=<test folder>/libptymodem.so (see README)");
        }

        /// <summary>
        /// Checks the whole state a successful non-CAN connect leaves. The first assertion's
        /// message carries all collected messages plus the status lines, so a failed connect shows
        /// why it failed.
        /// </summary>
        private static void AssertConnected(MainWindow window)
        {
            Assert.True(window.Get<bool>("isConnected"), Ui.AllMessages() + StatusLines(window));
            string status = StatusLines(window);
            Assert.Contains(Resources.STATUSReadProtocol, status);
            Assert.Contains(Resources.STATUSConnectionSuccess, status);
            Assert.Contains("MIL: " + Resources.RESon, window.On(f => window.Get<Label>("lblMILStatus").Text));
            // The label ends in the count, so " 2", with its leading space, matches a count of
            // exactly 2. A label ending in "12" would not match.
            Assert.EndsWith(" 2", window.On(f => window.Get<Label>("lblDTCCount").Text));
            Assert.NotEqual(Resources.RESNotAvailable, window.On(f => window.Get<Label>("lblOBDTypeData").Text));
            Assert.True(window.On(f => window.Get<Control>("mbNavButtonErrorDiag").Enabled));
            // 0x10 is expected here. The CAN test expects 0x7E8 instead, which is why that test
            // does not use this helper.
            Assert.Equal(0x10, window.Get<int>("mEcuTarget"));
        }

        [Fact]
        public void EmulationConnectsInTheTextDialectAndDisconnectResetsIt()
        {
            using (var emulator = new Emulator("text"))
            using (var window = new MainWindow())
            {
                Ui.ClearMessages();
                // Connects to the "text" emulator through the Emulation interface.
                window.Connect(emulator, Obd2Interface.Emulation);
                AssertConnected(window);
                Assert.Contains("ISO 9141-2", window.On(f => window.Get<Label>("lblProtocolData").Text));
                // This menu is enabled after an Emulation connect; the mobydic2700 test below
                // expects it disabled.
                Assert.True(window.On(f => window.Get<ToolStripItem>("mnuModifyLORBETORInterface").Enabled));

                // Click is given the handler's method name as a string, so the compiler does not
                // check that name.
                window.Click("buttonConStop_Click");
                Assert.False(window.Get<bool>("isConnected"));
                Assert.False(window.On(f => window.Get<Control>("mbNavButtonErrorDiag").Enabled));
                // After disconnecting, the protocol label must fall back to the not-available
                // text.
                Assert.Equal(Resources.RESNotAvailable, window.On(f => window.Get<Label>("lblProtocolData").Text));
                Assert.Contains(Resources.STATUSInitDisconnect, StatusLines(window));
            }
        }

        [Fact]
        public void Mobydic2700ConnectsOverASerialPort()
        {
            AssertPtyModemLoaded();
            using (var emulator = new Emulator("mobydic"))
            using (var window = new MainWindow())
            {
                Ui.ClearMessages();
                // Same checks as the emulation test, but through the mobydic2700 interface over
                // the serial port.
                window.Connect(emulator, Obd2Interface.mobydic2700);
                AssertConnected(window);
                Assert.False(window.On(f => window.Get<ToolStripItem>("mnuModifyLORBETORInterface").Enabled));
                window.Click("buttonConStop_Click");
            }
        }

        [Fact]
        public void TheAutomaticSearchFindsTheCanBus()
        {
            AssertPtyModemLoaded();
            // The emulator is started with the extra "can11" argument, and the automatic search
            // must end on a protocol whose label contains "CAN".
            using (var emulator = new Emulator("text", "can11"))
            using (var window = new MainWindow())
            {
                Ui.ClearMessages();
                window.Connect(emulator, Obd2Interface.OBDDiag_DiamexDXM);
                // Only the flag is asserted here, not AssertConnected, because that helper demands
                // target 0x10.
                Assert.True(window.Get<bool>("isConnected"), Ui.AllMessages() + StatusLines(window));
                Assert.Contains("CAN", window.On(f => window.Get<Label>("lblProtocolData").Text));
                Assert.Equal(0x7E8, window.Get<int>("mEcuTarget"));
                Assert.EndsWith(" 2", window.On(f => window.Get<Label>("lblDTCCount").Text));
                window.Click("buttonConStop_Click");
            }
        }

        [Fact]
        public void ChoosingEmulationStartsTheEmulatorFromTheProgramFolder()
        {
            using (var window = new MainWindow())
            {
                // KL is chosen first, so that Emulation is chosen after a different interface.
                window.Choose(Obd2Interface.KL);
                // Kills any emulator left from earlier, so the poll below can only see one started
                // by choosing Emulation.
                Emulator.KillDefaultInstances();
                window.Choose(Obd2Interface.Emulation);
                string started = string.Empty;
                var watch = System.Diagnostics.Stopwatch.StartNew();
                // Polls every 20 ms for up to 5000 ms, until DefaultInstances reports at least one
                // started program.
                while (started.Length == 0 && watch.ElapsedMilliseconds < 5000)
                {
                    started = string.Join("\n", Emulator.DefaultInstances().Values);
                    System.Threading.Thread.Sleep(20);
                }
                // Killed before the assertion, so a failing assertion leaves no emulator process
                // running.
                Emulator.KillDefaultInstances();
                Assert.Contains(System.IO.Path.Combine(Application.StartupPath, "obd2Emulator.exe"), started);
            }
        }

        [Fact]
        public void TheAdapterNameIsSetAndRestoredOnceConnected()
        {
            using (var emulator = new Emulator("text"))
            using (var window = new MainWindow())
            {
                window.Connect(emulator, Obd2Interface.Emulation);
                // The label text before renaming; it must come back after the original name is
                // restored.
                string original = window.On(f => window.Get<Label>("lblInterfaceTypeData").Text);
                string named = null;
                string restored = null;
                // The timer is armed inside window.On before the menu click opens the modal
                // dialog. Its Tick keeps firing while that dialog is open.
                window.On(f =>
                {
                    // The dialog is modal: a timer on the UI thread works it while it is open.
                    var timer = new Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        // Looks through the open forms every 100 ms. The timer stops at the first
                        // tick that finds the dialog, so the actions run only once.
                        foreach (Form open in Application.OpenForms)
                        {
                            if (open is LORBETORInterfaceDialog)
                            {
                                timer.Stop();
                                Control.ControlCollection controls = open.Controls;
                                // After buttonNewName, textOriginalName must show "CDC TEST";
                                // after buttonOriginalName, it must show the name from before the
                                // test.
                                controls["textNewName"].Text = "CDC TEST";
                                ((Button)controls["buttonNewName"]).PerformClick();
                                named = controls["textOriginalName"].Text;
                                ((Button)controls["buttonOriginalName"]).PerformClick();
                                restored = controls["textOriginalName"].Text;
                                // Setting DialogResult closes the modal dialog, which lets the
                                // menu click below return.
                                open.DialogResult = DialogResult.OK;
                                return;
                            }
                        }
                    };
                    timer.Start();
                    // window.On needs a return value; this 0 is discarded.
                    return 0;
                });
                // named and restored are set during this click, so they are read only after it
                // returns.
                window.Click("mnuModifyLORBETORInterface_Click");
                Assert.Equal("CDC TEST", named);
                Assert.Equal(original, restored);
                Assert.Equal(original, window.On(f => window.Get<Label>("lblInterfaceTypeData").Text));
                window.Click("buttonConStop_Click");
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
                    // Adds an entry built the way the connect code builds one. SelectedIndex 1 is
                    // that new entry only when the connect left exactly one ECU in the list.
                    combo.Items.Add(new ComboDataItemProxy(0x18).Item);
                    combo.SelectedIndex = 1;
                    return 0;
                });
                // Selecting the entry must make its number the target.
                Assert.Equal(0x18, window.Get<int>("mEcuTarget"));
                window.Click("buttonConStop_Click");
            }
        }

        [Fact]
        public void APortThatDoesNotOpenIsToldAndLeavesTheProgramDisconnected()
        {
            using (var window = new MainWindow())
            {
                // An adapter without a car answers every command with "F0", no protocol: the
                // failed connect shows no adapter, as before any connection.
                var adapter = new TcpListener(IPAddress.Loopback, 0);
                adapter.Start();
                // Serves one connection: every carriage return read is answered with the reply
                // below. The loop ends when the client closes and ReadByte returns -1.
                new System.Threading.Thread(() =>
                {
                    using (TcpClient client = adapter.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        byte[] reply = Encoding.ASCII.GetBytes("F0\r\r>");
                        for (int b = stream.ReadByte(); b >= 0; b = stream.ReadByte())
                        {
                            if (b == '\r')
                            {
                                stream.Write(reply, 0, reply.Length);
                            }
                        }
                    }
                }) { IsBackground = true }.Start();
                // Points the emulator address setting at the listener and sets UseProtocol to 0.
                // It then chooses Emulation and kills the default emulator, so only the listener
                // answers when connecting starts.
                Action connect = () =>
                {
                    Settings.Default.EmulatorAddress = adapter.LocalEndpoint.ToString();
                    Settings.Default.UseProtocol = 0;
                    window.Choose(Obd2Interface.Emulation);
                    Emulator.KillDefaultInstances();
                    window.Click("buttonConStart_Click");
                };
                connect();
                // With every command answered "F0", no protocol is found.
                Assert.Contains(Resources.MSGNoProtocolFound, Ui.AllMessages());
                Assert.Equal(new[] { Resources.RESNotAvailable, Resources.RESNotAvailable, Resources.RESStatusBarInterface + " <unknown>" },
                    window.On(f => new[] { window.Get<Label>("lblInterfaceTypeData").Text, window.Get<Label>("lblInterfaceSNData").Text,
                        window.Get<ToolStripItem>("toolBarInterfaceType").Text }));

                // Its port, closed, does not open.
                adapter.Stop();
                // Messages are cleared so that the open-port error is checked on its own.
                Ui.ClearMessages();
                // The same address now refuses connections, so opening the port fails and neither
                // flag may stay set.
                connect();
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

        /// <summary>
        /// Formats the ECU as "0x" followed by at least two lowercase hex digits: 0x18 gives
        /// "0x18", and 0x7E8 gives "0x7e8".
        /// </summary>
        public ComboDataItemProxy(long ecu)
        {
            Item = new TELDAFEN.CarDiagnosticCenter.ComboDataItem(string.Format("0x{0:x2}", ecu), ecu);
        }
    }
}
