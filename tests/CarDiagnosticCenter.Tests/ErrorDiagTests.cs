/*
 * Drives the main window's error diagnosis page against an emulated adapter and checks the
 * decoding underneath it. The UI tests open an Emulator and a MainWindow and connect through
 * Connect. They then press handlers by name with window.Click and read list rows and labels back
 * through window.On and window.Get. The connected tests press buttonConStop_Click before the
 * window is disposed. Dialog tests depend on WhileDialogShown arming a timer before the click that
 * opens the modal form. The fact tests at the end feed fixed adapter replies through ReplayLine
 * into protocol classes of both dialects and check stored, pending and freeze-frame codes, fuel
 * status and MIL state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using GlacialComponents.Controls;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Properties;
using Xunit;

using Lorbetor = TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR;
using Mobydic = TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic;

namespace CarDiagnosticCenter.Tests
{
    public class ErrorDiagTests
    {
        /// <summary>The rows of a list on the error diagnosis page: the texts of their columns from 1 on.</summary>
        private static string[] Rows(MainWindow window, string list, int first = 1)
        {
            var glList = window.Get<GlacialList>(list);
            // Each item becomes its subitem texts from index first on, joined by '|'. With the
            // default first = 1 the leading column is dropped, so a stored code row reads
            // "P0133|O2 Sensor Circuit Slow Response (Bank 1 Sensor 1)" as asserted below.
            return window.On(f => glList.Items.Select(item => string.Join("|", item.SubItems.Skip(first).Select(sub => sub.Text))).ToArray());
        }

        /// <summary>The value shown for a PID in the freeze frame list.</summary>
        private static string FreezeFrameValue(MainWindow window, int pid)
        {
            // Passing first = 0 keeps the PID column, written as two lowercase hex digits: pid
            // 0x0D matches a row starting "0d|". Split then gives [0] the PID, [1] the next column
            // and [2] the value. Single throws if the PID is missing or appears twice.
            return Rows(window, "glListFreezeFrame", 0).Single(row => row.StartsWith(string.Format("{0:x2}|", pid))).Split('|')[2];
        }

        /// <summary>
        /// Connects the form to the stand-in: the text dialect through the connect handler, the
        /// Mobydic adapter class over the program's TCP transport. (The connect handler opens a
        /// Mobydic through SerialPort, and Mono's SerialPort cannot open socat's pseudo-terminal:
        /// it sets DTR with an ioctl that a pty refuses.)
        /// </summary>
        private static void Connect(MainWindow window, Emulator emulator, string dialect)
        {
            if (dialect == "text")
            {
                // Only the text dialect goes through the form's own connect path. isConnected is
                // checked at once, with Ui.AllMessages() as the failure text.
                window.Connect(emulator, Obd2Interface.Emulation);
                Assert.True(window.Get<bool>("isConnected"), Ui.AllMessages());
                return;
            }
            // For any other dialect the form's fields are filled by hand, using a TCP line to the
            // emulator's address wrapped in the 2700 interface class.
            var tcp = new DataAccessTCP();
            tcp.Open(emulator.Address);
            var mobydic = new TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic.Obd2InterfaceMobydic2700(tcp);
            window.On(f =>
            {
                // The interface is initialised before ReadFoundProtocol is called. Its protocol is
                // set before the interface is handed to the form. The Set names must match the
                // form's member names exactly.
                mobydic.InitializeInterface();
                mobydic.ProtocolType = mobydic.ReadFoundProtocol();
                window.Set("dataAccess", tcp);
                window.Set("_obd2Interface", mobydic);
                // The first ECU in the list becomes the target, so later reads show that ECU's
                // data.
                window.Set("mEcuTarget", (int)mobydic.GenericMode.GetECUList()[0]);
                // window.On takes a function, hence the dummy return value.
                return 0;
            });
        }

        /// <summary>Runs a form's modal dialog and closes it from a timer on the UI thread, once shown.</summary>
        private static T WhileDialogShown<T>(MainWindow window, string handler, Func<Form, T> look) where T : class
        {
            // Stays null if no qualifying form is found while the click runs.
            T seen = null;
            // Polls every 200 ms. It is created and started before the click because a modal
            // dialog holds the handler until it is closed.
            var timer = Ui.Run(() => new Timer { Interval = 200 });
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Message boxes are skipped so an error prompt is not taken for the dialog
                    // under test; the first matching form wins.
                    if (form.Modal && form.Visible && !form.GetType().Name.Contains("MessageBox"))
                    {
                        // Stopping first keeps a later tick from handling the same form again
                        // while look is running.
                        timer.Stop();
                        seen = look(form);
                        form.Close();
                        break;
                    }
                }
            };
            Ui.Run(() => timer.Start());
            window.Click(handler);
            // Disposed once the click returns, so no timer outlives the call.
            Ui.Run(() => timer.Dispose());
            return seen;
        }

        [Theory]
        [InlineData("text", "iso9141")]
        [InlineData("text", "can11")]
        [InlineData("mobydic", "iso9141")]
        public void RefreshShowsStoredAndPendingCodesWithDescriptionsAndTheFrozenValues(string dialect, string protocol)
        {
            using (var emulator = new Emulator(dialect, protocol))
            using (var window = new MainWindow())
            {
                Connect(window, emulator, dialect);
                window.Click("anzeigenToolStripMenuItem_Click");
                // Tag "3" marks the tab the menu handler is expected to select.
                Assert.Equal("3", window.On(f => (string)window.Get<TabControl>("tabCtrlMain").SelectedTab.Tag));

                window.Click("buttonRefreshErrorInfos_Click");

                // Stored codes in the order shown, then the single pending code, each as
                // code|description.
                Assert.Equal(new[] { "P0133|O2 Sensor Circuit Slow Response (Bank 1 Sensor 1)", "P0301|Cylinder 1 Misfire Detected" },
                             Rows(window, "glListStoredError"));
                Assert.Equal(new[] { "P0420|Catalyst System Efficiency Below Threshold (Bank 1)" }, Rows(window, "glListPendingError"));
                // The freeze frame is expected to belong to the first stored code.
                Assert.Equal("P0133", window.On(f => window.Get<Label>("lblFreezeFrameDTC").Text));
                Assert.Equal("O2 Sensor Circuit Slow Response (Bank 1 Sensor 1)", window.On(f => window.Get<Label>("lblFreezeFrameDTCDesc").Text));
                // The frame was frozen at a warm cruise at 110 km/h; the engine now runs cold and slow.
                Assert.InRange(int.Parse(FreezeFrameValue(window, 0x05)), 85, 95);
                // Both values are checked as ranges of ±5 around 90 and 110 rather than exact
                // numbers.
                Assert.InRange(int.Parse(FreezeFrameValue(window, 0x0D)), 105, 115);
                // Trim allows for padding around the shown status text.
                Assert.Equal("closed loop", FreezeFrameValue(window, 0x03).Trim());
                Assert.True(window.On(f => window.Get<Control>("buttonPrintReportErrorInfo").Enabled));
                Assert.True(window.On(f => window.Get<Control>("buttonClearAllEmissionRelatedInfo").Enabled));
                window.Click("buttonConStop_Click");
            }
        }

        [Theory]
        [InlineData("text")]
        [InlineData("mobydic")]
        public void ClearEmptiesTheCodesAndTurnsTheMilOff(string dialect)
        {
            using (var emulator = new Emulator(dialect))
            using (var window = new MainWindow())
            {
                Connect(window, emulator, dialect);
                // Refreshing first fills the lists and the freeze frame, so the clear has
                // something to empty.
                window.Click("buttonRefreshErrorInfos_Click");
                // Leaves only the clear handler's messages for the asserts below.
                Ui.ClearMessages();
                // Set before the clear handler, which first asks MSGDeleteAllErrorInfo; Yes lets
                // the clear go on.
                Ui.Answer = DialogResult.Yes;

                window.Click("menuItem_ClearAllEmissionRelatedInfos_Click");

                Assert.Contains(Resources.MSGDeleteAllErrorInfo, Ui.AllMessages());
                Assert.Contains(Resources.MSGClearErrInfoSuccess, Ui.AllMessages());
                Assert.Empty(Rows(window, "glListStoredError"));
                Assert.Empty(Rows(window, "glListPendingError"));
                Assert.Empty(Rows(window, "glListFreezeFrame"));
                Assert.Equal(Resources.RESNoFreezeFrameData, window.On(f => window.Get<Label>("lblFreezeFrameDTCDesc").Text));
                Assert.Equal("MIL: " + Resources.RESoff, window.On(f => window.Get<Label>("lblMILStatus").Text));
                // Only the ending is checked, so the label's leading text does not matter.
                Assert.EndsWith(" 0", window.On(f => window.Get<Label>("lblDTCCount").Text));
                window.Click("buttonConStop_Click");
            }
        }

        [Fact]
        public void DtcListShowsTheLoadedTable()
        {
            using (var window = new MainWindow())
            {
                // Counted before the dialog opens; the dialog's grid must show exactly this many
                // rows.
                int tableRows = window.On(f => window.Get<System.Data.DataTable>("dtDTCTable").Rows.Count);
                var seen = WhileDialogShown(window, "fehlercodesToolStripMenuItem_Click",
                                            form => form.Text + "|" + form.Controls.OfType<DataGridView>().Single().Rows.Count);
                // Guards against a pass where both the table and the grid are empty.
                Assert.True(tableRows > 0);
                Assert.Equal(Resources.RESDtcListDialogTitle + "|" + tableRows, seen);
            }
        }

        [Fact]
        public void CarDataDialogSavesTheCarSettings()
        {
            // Kept so the finally block can restore and save the original plate even if an assert
            // fails.
            string before = Settings.Default.CarPlate;
            try
            {
                using (var window = new MainWindow())
                {
                    var seen = WhileDialogShown(window, "fahrzeugdatenToolStripMenuItem_Click", form =>
                    {
                        // Controls are found by name through nested containers. The OK click is
                        // expected to store the plate, which is read back from Settings below.
                        form.Controls.Find("textPlate", true).Single().Text = "CDC-4711";
                        ((Button)form.Controls.Find("buttonOK", true).Single()).PerformClick();
                        return form.Text;
                    });
                    Assert.Equal(Resources.RESCarConfig_Title, seen);
                    Assert.Equal("CDC-4711", Settings.Default.CarPlate);
                }
            }
            finally
            {
                Settings.Default.CarPlate = before;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void ReportFileHoldsShopCarAndDtcData()
        {
            // A GUID in "N" format (32 hex digits, no hyphens) gives each run its own file.
            string file = Path.Combine(Path.GetTempPath(), "cdc-report-" + Guid.NewGuid().ToString("N") + ".pdf");
            // Original values, restored in the finally block.
            string company = Settings.Default.ShopCompany, plate = Settings.Default.CarPlate;
            using (var emulator = new Emulator("text"))
            using (var window = new MainWindow())
            {
                // Set before connecting so the report picks them up.
                Settings.Default.ShopCompany = "Werkstatt Nord";
                Settings.Default.CarPlate = "HH-CD 4711";
                Connect(window, emulator, "text");
                window.Click("buttonRefreshErrorInfos_Click");
                // Stopped before writing, so the report is built from the codes already read.
                window.Click("buttonConStop_Click");
                // Clears earlier messages so NotEmpty below only reflects the failed write.
                Ui.ClearMessages();

                // Written first so the next path runs through an existing file, which cannot be a
                // directory.
                window.Call("WriteErrorReport", file);
                // A file that cannot be written is told, not thrown.
                window.Call("WriteErrorReport", Path.Combine(file, "no-such-dir", "x.pdf"));
                Assert.NotEmpty(Ui.AllMessages());
            }
            try
            {
                // "-" sends the extracted text to standard output; the quotes keep a path with
                // spaces as one argument.
                var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                });
                // Reading to the end before WaitForExit avoids a stall when the output fills the
                // pipe.
                string text = pdftotext.StandardOutput.ReadToEnd();
                pdftotext.WaitForExit();
                foreach (string expected in new[] { "Werkstatt Nord", "HH-CD 4711", "P0133", "P0301", "P0420",
                                                    "Catalyst System Efficiency Below Threshold (Bank 1)", Resources.RESTitleFreezeFrame })
                {
                    Assert.Contains(expected, text);
                }
            }
            finally
            {
                // File.Delete does not throw for a missing file, so the settings are restored even
                // if the report was never written.
                File.Delete(file);
                Settings.Default.ShopCompany = company;
                Settings.Default.CarPlate = plate;
            }
        }

        // ---- Rules of the decoding the error diagnosis rests on (replies as an adapter sends them) ----
        [Fact]
        public void FuelSystemStatusIsByteAReadAsJ1979BitFlags()
        {
            // A = 0x04 (open loop while driving), B = 0x01 (system 2: open loop, cold).
            Assert.Equal("open loop drive", new Lorbetor.Obd2ProtocolIso91412_0808(ReplayLine.Text("48 6B 10 41 03 04 01 E9"), new byte[256])
                .GetFuelStatusSystem1(0x10, 1));
            // In mode 2 the frame number 00 follows the PID, so A and B sit one byte later; the
            // mode argument selects that layout.
            Assert.Equal("open loop drive", new Lorbetor.Obd2ProtocolIso91412_0808(ReplayLine.Text("48 6B 10 42 03 00 04 01 EA"), new byte[256])
                .GetFuelStatusSystem1(0x10, 2));
            Assert.Equal("open loop drive", new Lorbetor.Obd2ProtocolCan11Ident500(ReplayLine.Text("7E8 04 41 03 04 01 00 00 00"), new byte[256])
                .GetFuelStatusSystem1(0x7E8, 1));
            // Mobydic replies start with 06 02 and then the count of reply bytes, 8 here. This
            // class's text ends in a space.
            Assert.Equal("open loop drive ", new Mobydic.Obd2ProtocolIso91412_0808(
                ReplayLine.Bytes(0x06, 0x02, 8, 0x48, 0x6B, 0x10, 0x41, 0x03, 0x04, 0x01, 0xE9), new byte[256]).GetFuelStatusSystem1(0x10, 1));
            // A = 0x02 reads as closed loop.
            Assert.Equal("closed loop", new Mobydic.Obd2ProtocolIso91412_0808(
                ReplayLine.Bytes(0x06, 0x02, 8, 0x48, 0x6B, 0x10, 0x41, 0x03, 0x02, 0x02, 0xE9), new byte[256]).GetFuelStatusSystem1(0x10, 1));
        }

        [Fact]
        public void FreezeFrameDtcIsAnSaeCode()
        {
            // C1 23: network code U0123; 01 AB: P01AB in capitals.
            var kLine = new Lorbetor.Obd2ProtocolIso91412_0808(ReplayLine.Text("48 6B 10 42 02 00 C1 23 00"), new byte[256]).GetFreezeFrameData(0x10);
            Assert.Equal("U0123", kLine.Single().Dtc);
            // 05 is the length of the CAN payload 42 02 00 01 AB.
            var can = new Lorbetor.Obd2ProtocolCan11Ident500(ReplayLine.Text("7E8 05 42 02 00 01 AB 00 00"), new byte[256]).GetFreezeFrameData(0x7E8);
            Assert.Equal("P01AB", can.Single().Dtc);

            // Mobydic: two ECUs answer with a 9-byte record each; the second one's code is found.
            var mobydic = new Mobydic.Obd2ProtocolIso91412_0808(ReplayLine.Bytes(0x06, 0x02, 18,
                0x48, 0x6B, 0x10, 0x42, 0x02, 0x00, 0x01, 0x33, 0x00,
                0x48, 0x6B, 0x18, 0x42, 0x02, 0x00, 0x04, 0x20, 0x00), new byte[256]).GetFreezeFrameData(0x18);
            // 18 is the byte count of both records. Asking for ECU 0x18 means the first record has
            // to be skipped.
            Assert.Equal("P0420", mobydic.Single().Dtc);
        }

        [Fact]
        public void CanDtcCountAndCodesAreFoundInSingleAndFirstFrames()
        {
            // 06 is the payload length of 43 02 01 33 03 01: a count of 2, then two codes.
            string[] single = { "7E8 06 43 02 01 33 03 01 00" };
            // First frame 10 08 announces 8 bytes: 43, a count of 03 and two codes, with the third
            // code 04 20 in consecutive frame 21.
            string[] multi = { "7E8 10 08 43 03 01 33 03 01\r7E8 21 04 20 00 00 00 00 00" };
            Assert.Equal(new[] { "P0133", "P0301" }, Codes(new Lorbetor.Obd2ProtocolCan11Ident500(ReplayLine.Text(single), new byte[256]).GetEmissionRelatedInfo(0x7E8)));
            Assert.Equal(new[] { "P0133", "P0301", "P0420" }, Codes(new Lorbetor.Obd2ProtocolCan11Ident500(ReplayLine.Text(multi), new byte[256]).GetEmissionRelatedInfo(0x7E8)));
            Assert.Equal(new[] { "P0420" }, Codes(new Lorbetor.Obd2ProtocolCan11Ident500(ReplayLine.Text("7E8 04 47 01 04 20 00 00 00"), new byte[256]).GetPendingEmissionRelatedInfo(0x7E8)));
            // The same first and consecutive frames with service byte 47 decode to the same three
            // codes as pending codes.
            Assert.Equal(new[] { "P0133", "P0301", "P0420" }, Codes(new Lorbetor.Obd2ProtocolCan11Ident500(ReplayLine.Text(multi[0].Replace(" 43 ", " 47 ")), new byte[256]).GetPendingEmissionRelatedInfo(0x7E8)));
        }

        [Theory]
        [InlineData("Mobydic", "Iso91412_0808")]
        [InlineData("Mobydic", "Iso91412_9494")]
        [InlineData("Mobydic", "J1850_PWM")]
        [InlineData("Mobydic", "J1850_VPW")]
        [InlineData("Mobydic", "Kwp2000Fast")]
        [InlineData("Mobydic", "Kwp2000Slow")]
        [InlineData("LORBETOR", "Iso91412_0808")]
        [InlineData("LORBETOR", "Iso91412_9494")]
        [InlineData("LORBETOR", "Kwp2000Fast")]
        [InlineData("LORBETOR", "Kwp2000Slow")]
        [InlineData("LORBETOR", "PWM")]
        [InlineData("LORBETOR", "VPWM")]
        public void MilStatusAndDtcCountAreThoseOfTheTargetEcu(string dialect, string protocolName)
        {
            // ECU 0x10 reports MIL off with no codes, ECU 0x18 MIL on with 3 codes.
            string reply = "48 6B 10 41 01 00 07 E5 00 00\r48 6B 18 41 01 83 07 E5 00 00";
            // For Mobydic the reply is prefixed with 06 02 and 20, the number of reply bytes, then
            // each hex pair is parsed.
            DataAccessBase line = dialect == "LORBETOR" ? ReplayLine.Text(reply)
                : ReplayLine.Bytes(new[] { 0x06, 0x02, 20 }.Concat(reply.Split(' ', '\r').Select(b => Convert.ToInt32(b, 16))).ToArray());
            // The class is found by dialect and protocol name. GetType returns null for a wrong
            // name, and CreateInstance then throws.
            var protocol = (Obd2ProtocolBase)Activator.CreateInstance(typeof(Obd2ProtocolBase).Assembly.GetType(
                "TELDAFEN.CarDiagnosticCenter.Obd2." + dialect + ".Obd2Protocol" + protocolName), line, new byte[256]);
            // 0x83 sets bit 7 for the MIL, and its low 7 bits give 3 codes. Asking for 0x18 means
            // ECU 0x10's line, with 00, must be passed over.
            MilStatusDtcCountReturn mil = protocol.GetMilStatusDtcCount(0x18);
            Assert.True(mil.MilOn);
            Assert.Equal(3, mil.DtcCount);
        }

        private static string[] Codes(Collection<EmissionRelatedInfoReturn> codes)
        {
            // Keeps only the codes, in reply order.
            return codes.Select(c => c.ErrorCode).ToArray();
        }

    }
}
