/*
 * Exercises the diagnostic program's main window through a test harness. It connects to emulated
 * adapters, drives private event handlers by name, and checks what the terminal, the test-data
 * lists and the vehicle-info dialog display. Other tests feed recorded adapter replies straight
 * into protocol classes to check how readiness bytes become supported and complete flags, and
 * decode VINs without any window. UI reads go through window.On. The modal dialog test needs a
 * second thread because the click that opens the dialog does not return until it closes. Tests
 * that connect stop the connection with the stop handler before the window is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using GlacialComponents.Controls;
using TELDAFEN.CarDiagnosticCenter;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.UI.Formulare;
using TELDAFEN.CarDiagnosticCenter.UI.Controls.MBTerminal;
using Xunit;

namespace CarDiagnosticCenter.Tests
{
    /// <summary>
    /// Terminal, test data and vehicle info.
    /// </summary>
    public class TerminalTestDataVinTests
    {
        /// <summary>
        /// The test host runs a shadow copy of the program: Mono finds the dllmap of its copied
        /// config there, so the caret stand-in the build put beside the tests goes there too.
        /// </summary>
        private static void CaretLibraryBesideProgram()
        {
            // The library goes next to the assembly MainForm was loaded from, which can differ
            // from the test base directory; copying only when absent lets every test call this
            // without failing on an existing file.
            string copy = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "libuser32caret.so");
            if (!File.Exists(copy))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libuser32caret.so"), copy);
            }
        }

        private static string Cells(MainWindow window, string list, int column)
        {
            var glList = window.Get<GlacialList>(list);
            // Joins one column's text with "|", one entry per row in row order, so a whole column
            // is compared in a single assertion. The list is looked up first, and its items are
            // read inside On.
            return window.On(f => string.Join("|", glList.Items.Cast<GLItem>().Select(i => i.SubItems[column].Text)));
        }

        /// <summary>Types a line into the terminal in the given format, returns what it shows.</summary>
        private static string TypeInTerminal(MainWindow window, string format, string line)
        {
            // Picks the display format through the format menu's click handler first, because the
            // format in effect when a line is read decides how it is sent and shown.
            window.Call("toolbarTerminalFormat_DropDownItemClicked", window.Form,
                new ToolStripItemClickedEventArgs(window.Get<ToolStripMenuItem>(format)));
            var terminal = window.Get<MBTerminal>("mbTerminal");
            // Raises the terminal's ReadLine handler directly with the line, the same handler a
            // line entered in the terminal reaches.
            window.Call("mbTerminal_ReadLine", terminal, new ReadLineEventArgs(line, false));
            // Returns the terminal's whole text, so callers look for the answer with Contains
            // rather than equality.
            return window.On(f => terminal.Text);
        }

        [Fact]
        public void TerminalShowsTheAdaptersAnswerInTextAndHex()
        {
            // This has to happen before the window opens, because focusing the terminal triggers
            // the caret calls.
            CaretLibraryBesideProgram();
            using (var emulator = new Emulator("text"))
            using (var mobydic = new Emulator("mobydic"))
            using (var window = new MainWindow())
            {
                window.Connect(emulator, Obd2Interface.Emulation);
                // The collected UI messages are the failure text, so a connection that does not
                // come up shows why.
                Assert.True(window.Get<bool>("isConnected"), Ui.AllMessages());
                window.Call("mbNavButton_Click", window.Get<Control>("mbNavButtonTerminal"), EventArgs.Empty);
                var terminal = window.Get<MBTerminal>("mbTerminal");
                bool focused = false;
                // The handler is attached and focus is requested on the UI thread; the handler
                // only sets a flag, which the test thread polls for up to 3000 ms.
                window.On(f =>
                {
                    terminal.GotFocus += (s, e) => focused = true;
                    f.Activate();
                    return terminal.Focus();
                });
                // The caret calls run on focus; without their stand-in they end the UI thread.
                Assert.True(Ui.WaitFor(() => focused, 3000));

                // ATI answers the adapter's ident, which the connection put on the start page.
                string ident = window.On(f => window.Get<Label>("lblInterfaceTypeData").Text);
                // In text format the answer is framed by CRLF on both sides, so the ident has to
                // appear as a line of its own.
                Assert.Contains("\r\n" + ident + "\r\n", TypeInTerminal(window, "toolbarTerminalFormatText", "ATI"));
                // Ends the emulated connection before the second half swaps in another adapter.
                window.Click("buttonConStop_Click");

                // A Mobydic adapter over TCP (Mono's serial port cannot open a pseudo-terminal):
                // command 03 answers [03, serial high, serial low], the serial the adapter has.
                var transport = new DataAccessTCP();
                transport.Open(mobydic.Address);
                var adapter = new TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic.Obd2InterfaceMobydic2600(transport);
                // The serial is read from the same adapter the terminal then uses, so the expected
                // bytes match it. For example, serial 4660 (0x1234) gives 4660 >> 8 = 0x12 and
                // 4660 & 0xFF = 0x34, so the expected text is "03 12 34 ".
                int serial = int.Parse(adapter.ReadChipSerialNumber());
                // Sets the private interface field directly, without the window's connect path.
                window.Set("_obd2Interface", adapter);
                string shown = TypeInTerminal(window, "toolbarTerminalFormatHex", "03");
                transport.Close();
                Assert.Contains(string.Format("\r\n03 {0:X2} {1:X2} ", serial >> 8, serial & 0xFF), shown);
            }
        }

        [Fact]
        public void TestDataListsShowSupportedAndCompleteMonitors()
        {
            using (var emulator = new Emulator("text"))
            using (var window = new MainWindow())
            {
                window.Connect(emulator, Obd2Interface.Emulation);
                Assert.True(window.Get<bool>("isConnected"), Ui.AllMessages());
                window.Call("mbNavButton_Click", window.Get<Control>("mbNavButtonTestData"), EventArgs.Empty);
                window.Click("buttonRefreshTestData_Click");

                // The stand-in's car: all continuous monitors complete; catalyst, EVAP, O2
                // sensor, heater and EGR supported, EVAP not yet complete.
                string yes = Resources.MSGyes, no = Resources.MSGno, none = Resources.RESNotAvailable;
                Assert.Equal(string.Join("|", yes, yes, yes), Cells(window, "glContinousTests", 1));
                Assert.Equal(string.Join("|", yes, yes, yes), Cells(window, "glContinousTests", 2));
                Assert.Equal(string.Join("|", yes, no, yes, no, no, yes, yes, yes), Cells(window, "glSupportedTests", 1));
                // Rows 2, 4 and 5 are "no" in the supported column and show RESNotAvailable in the
                // completeness column, while row 3 is supported but "no". This checks that
                // unsupported monitors are shown as not available rather than as incomplete.
                Assert.Equal(string.Join("|", yes, none, no, none, none, yes, yes, yes), Cells(window, "glSupportedTests", 2));
                window.Click("buttonConStop_Click");
            }
        }

        /// <summary>What the vehicle info dialog's grid shows: country, maker, model year.</summary>
        private static string Decoded(VehicleInfoDialog dialog)
        {
            // The grid is a private field, so it is read by reflection. If the grid holds no
            // VehicleDisplayContainer, the method returns null instead of throwing.
            var grid = (PropertyGrid)typeof(VehicleInfoDialog).GetField("gridVehicleInfo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            var shown = grid.SelectedObject as VehicleDisplayContainer;
            return shown == null ? null : shown.Country + "|" + shown.Manufacturer + "|" + shown.ModelYear;
        }

        [Fact]
        public void VehicleInfoDecodesTheCarsVinAndATypedVin()
        {
            using (var emulator = new Emulator("text"))
            using (var window = new MainWindow())
            {
                window.Connect(emulator, Obd2Interface.Emulation);
                Assert.True(window.Get<bool>("isConnected"), Ui.AllMessages());

                // The dialog is modal: a second thread reads and drives it on the UI thread,
                // whose modal loop runs what it sends, then closes it.
                string fromCar = null, vin = null, typed = null;
                Exception failure = null;
                var driver = new Thread(() =>
                {
                    Func<VehicleInfoDialog> open = () => Application.OpenForms.OfType<VehicleInfoDialog>().FirstOrDefault();
                    try
                    {
                        // If the dialog never opens, the thread returns early. The finally block
                        // still runs, and the null results fail the assertions below.
                        if (!Ui.WaitFor(() => open() != null))
                        {
                            return;
                        }
                        // The car's decode and VIN are captured before the text box is
                        // overwritten, because the typed VIN replaces that text and decoding it
                        // replaces the grid's object.
                        Ui.Run(() =>
                        {
                            VehicleInfoDialog dialog = open();
                            var text = (TextBox)typeof(VehicleInfoDialog).GetField("textVIN", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                            fromCar = Decoded(dialog);
                            vin = text.Text;
                            text.Text = "JH4KA7561PC008269";
                            typeof(VehicleInfoDialog).GetMethod("buttonDecodeVIN_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(dialog, new object[] { dialog, EventArgs.Empty });
                            typed = Decoded(dialog);
                        });
                    }
                    catch (Exception ex)
                    {
                        // An exception on this thread would not fail the test by itself, so it is
                        // stored and asserted null after Join.
                        failure = ex;
                    }
                    finally
                    {
                        // Setting DialogResult ends the modal loop, which lets the click below
                        // return. Doing this in finally means the test cannot hang even when
                        // reading the dialog failed.
                        Ui.Run(() =>
                        {
                            foreach (VehicleInfoDialog dialog in Application.OpenForms.OfType<VehicleInfoDialog>().ToList())
                            {
                                dialog.DialogResult = DialogResult.Cancel;
                            }
                        });
                    }
                });
                // The thread starts before the click because the click blocks in the dialog's
                // modal loop until the dialog is closed.
                driver.Start();
                window.Click("mnuReadCarInformation_Click");
                // Joining after the click returns makes sure the captured strings are fully
                // written before they are asserted.
                driver.Join();

                Assert.Null(failure);
                Assert.Equal("WVWZZZ1JZXW000001", vin);
                Assert.Equal("Germany|Volkswagen|1999", fromCar);
                Assert.Equal("Japan|Honda|1993", typed);
                window.Click("buttonConStop_Click");
            }
        }

        [Fact]
        public void HexBytesFrom0x80OnGoToTheAdapterAsSingleBytes()
        {
            // Port 0 lets the system choose a free port; the listener plays the adapter's side of
            // the link.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var transport = new DataAccessTCP();
            try
            {
                using (var window = new MainWindow())
                {
                    transport.Open("127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                    // Open connects first, so AcceptTcpClient returns at once with the server end
                    // of that connection.
                    using (TcpClient adapter = listener.AcceptTcpClient())
                    {
                        window.Set("_obd2Interface", new Obd2InterfaceDiamexDXM(transport));
                        window.Call("toolbarTerminalFormat_DropDownItemClicked", window.Form,
                            new ToolStripItemClickedEventArgs(window.Get<ToolStripMenuItem>("toolbarTerminalFormatHex")));
                        // 0x8A and 0xFF are above 0x7F; the test expects exactly three bytes, one
                        // per hex pair.
                        window.Call("mbTerminal_ReadLine", window.Get<MBTerminal>("mbTerminal"), new ReadLineEventArgs("8A FF 01", false));

                        // The handler waits for a reply after writing, so the bytes have arrived.
                        var received = new byte[adapter.Available];
                        // A single read of everything buffered is compared as a whole array, so
                        // any extra or missing byte fails the test.
                        adapter.GetStream().Read(received, 0, received.Length);
                        Assert.Equal(new byte[] { 0x8A, 0xFF, 0x01 }, received);
                    }
                }
            }
            finally
            {
                // Cleanup sits in finally, so the transport and port are released even when an
                // assertion fails.
                transport.Close();
                listener.Stop();
            }
        }

        /// <summary>
        /// J1979 PID 01 01, bytes B-D: misfire, fuel system and components supported, the fuel
        /// system not yet complete (0x20); catalyst, EVAP, O2 sensor, heater and EGR supported
        /// (0xE5); EVAP not yet complete (0x04).
        /// </summary>
        private static void AssertReadiness(TestDataReturn data)
        {
            Assert.True(data.mIsSupportedMisfire && data.mIsSupportedFuelSystem && data.mIsSupportedComprehensiceComponent);
            Assert.True(data.mIsCompleteMisfire);
            Assert.False(data.mIsCompleteFuelSystem);
            Assert.True(data.mIsCompleteComprehensiceComponent);
            Assert.True(data.mIsSupportedCatalyst && data.mIsCompleteCatalyst);
            // 0xE5 has bit 1 clear, so the heated catalyst is expected to be unsupported.
            Assert.False(data.mIsSupportedHeatedCatalyst);
            Assert.True(data.mIsSupportedEvaporativeSystem);
            Assert.False(data.mIsCompleteEvaporativeSystem);
            Assert.True(data.mIsSupportedOxygonSensor && data.mIsCompleteOxygonSensor);
            Assert.True(data.mIsSupportedERGSystem && data.mIsCompleteERGSystem);
        }

        [Fact]
        public void MobydicReadinessBitSetMeansNotComplete()
        {
            Harness.Logger();
            var transport = ReplayLine.Bytes(0x06, 0x02, 10, 0x48, 0x6B, 0x10, 0x41, 0x01, 0x81, 0x27, 0xE5, 0x04, 0x00);
            var protocol = new TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic.Obd2ProtocolIso91412_0808(transport, new byte[256]);
            // The reply is replayed from the recorded bytes, so only the protocol's parsing of the
            // frame is tested.
            AssertReadiness(protocol.GetTestDataInformation(0x10));
        }

        [Theory]
        [InlineData("PWM")]
        [InlineData("VPWM")]
        public void J1850ReadinessOfTheSecondEcuIsFound(string protocolName)
        {
            Harness.Logger();
            // Two 10-byte records: ECU 10 reports nothing supported, ECU 18 the readiness above.
            var transport = ReplayLine.Text("41 6B 10 41 01 00 00 00 00 00\r41 6B 18 41 01 81 27 E5 04 00");
            // Both J1850 variants take the same reply text and buffer, so one test body checks
            // both.
            Obd2ProtocolBase protocol = protocolName == "PWM"
                ? (Obd2ProtocolBase)new Obd2ProtocolPWM(transport, new byte[256])
                : new Obd2ProtocolVPWM(transport, new byte[256]);
            // Asking for 0x18 means the first record must be skipped; its zero bytes would fail
            // every supported assertion.
            AssertReadiness(protocol.GetTestDataInformation(0x18));
        }

        [Theory]
        [InlineData("1G1YY22G965104378", "North America", "United Stated", "General Motors", "2006")]
        [InlineData("W0L0TGF487G011234", "Europe", "Germany", "Opel", "2007")]
        [InlineData("WP0ZZZ99ZTS392124", "Europe", "Germany", "Porsche", "1996")]
        public void VinDecodesRegionCountryMakerAndYear(string vin, string region, string country, string maker, string year)
        {
            var translate = new VINTranslate(vin);
            // DecodeVIN runs before the four properties are read and compared.
            translate.DecodeVIN();
            Assert.Equal(region, translate.Region);
            Assert.Equal(country, translate.Country);
            Assert.Equal(maker, translate.Manufacturer);
            Assert.Equal(year, translate.ModelYear);
        }
    }
}
