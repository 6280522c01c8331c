/*
 * Exercises the live-data features from two sides. Protocol handlers are fed recorded adapter
 * replies through ReplayLine, and the decoded values are checked. The main window is driven
 * through MainWindow, which calls its private handlers and reads its private controls on the one
 * UI thread that Ui runs. Most window tests connect to their own obd2Emulator instance and poll
 * with Ui.WaitFor until the live values show. Tests that change Settings.Default put the old
 * values back in a finally block, so later tests start from the same configuration.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using GlacialComponents.Controls;
using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.NavigationButton;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.UI.Controls.Gauge;
using TELDAFEN.CarDiagnosticCenter.UI.Formulare;
using Xunit;
using ZedGraph;

namespace CarDiagnosticCenter.Tests
{
    /// <summary>
    /// The harness assembly turns off test parallelization, so these tests run one after another
    /// and can share the UI thread, the message list and Settings.Default.
    /// </summary>
    public class LiveDataTests
    {
        [Fact]
        public void MobydicLoadKeepsTheFractionOfSmallValues()
        {
            // Creates Program.mbDeb if it is still null, because the protocol classes log to it.
            Harness.Logger();
            // ACK, sync, length 7, then 48 6B 10 41 04 A cs with A = 2: 2 * 100 / 255 = 0.78 %
            // (the integer division gave 0).
            var access = ReplayLine.Bytes(0x06, 0x02, 0x07, 0x48, 0x6B, 0x10, 0x41, 0x04, 0x02, 0x00);
            // ReplayLine hands out the queued reply bytes one per read and ignores every write.
            var handler = new TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic.Obd2ProtocolIso91412_0808(access, new byte[0x100]);
            // A = 2 gives 2 * 100 / 255 = 0.784314 to six places; with integer division the result
            // would be 0 and the check would fail.
            Assert.Equal(200 / 255.0, handler.GetCalculatedLoadValue(0x10, 1), 6);
        }

        [Fact]
        public void TheRecordOfASecondEcuIsFoundAtTheRecordLength()
        {
            // Each record is 48 6B <ecu> 41 07 <A> <cs>, seven bytes long, so the record for ECU
            // 0x18 starts seven bytes after the one for 0x10.
            Harness.Logger();
            // Mobydic: two 7-byte records of long-term fuel trim 1; ECU 0x18 sends 0xA0 = +25 %.
            var mobydic = new TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic.Obd2ProtocolIso91412_0808(
                ReplayLine.Bytes(0x06, 0x02, 0x0E, 0x48, 0x6B, 0x10, 0x41, 0x07, 0x80, 0x00,
                                 0x48, 0x6B, 0x18, 0x41, 0x07, 0xA0, 0x00), new byte[0x100]);
            // Long-term fuel trim is (A - 128) * 100 / 128, so 0xA0 = 160 gives 25 %, while ECU
            // 0x10's 0x80 would give 0 %. Getting 25 therefore proves the second record was the
            // one read.
            Assert.Equal(25.0, mobydic.GetLongFuelTrimBank1(0x18, 1), 6);
            var vpw = new TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic.Obd2ProtocolJ1850_VPW(
                ReplayLine.Bytes(0x06, 0x02, 0x0E, 0x48, 0x6B, 0x10, 0x41, 0x07, 0x80, 0x00,
                                 0x48, 0x6B, 0x18, 0x41, 0x07, 0xA0, 0x00), new byte[0x100]);
            // The J1850 VPW handler gets the same byte stream and must find ECU 0x18 at the same
            // record length.
            Assert.Equal(25.0, vpw.GetLongFuelTrimBank1(0x18, 1), 6);

            // Text dialect, K-line: two 8-byte air flow records; ECU 0x18 sends 0x03E8 = 10 g/s.
            var kLine = new TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR.Obd2ProtocolIso91412_0808(
                ReplayLine.Text("48 6B 10 41 10 01 F4 00\r48 6B 18 41 10 03 E8 00"), new byte[256]);
            // Air flow is (256 * A + B) / 100, so 0x03E8 = 1000 gives 10 g/s, whereas ECU 0x10's
            // 0x01F4 would give 5 g/s.
            Assert.Equal(10.0, kLine.GetAirFlowRate(0x18, 1), 6);

            // Text dialect, CAN 11 bit: rows of 10 slots; ECU 0x7E9 sends 75 km/h.
            var can = new TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR.Obd2ProtocolCan11Ident500(
                ReplayLine.Text("7E8 03 41 0D 32 00 00 00 00\r7E9 03 41 0D 4B 00 00 00 00"), new byte[256]);
            // 0x4B is 75 and 0x32 is 50, so the result shows which of the two rows was picked.
            Assert.Equal(75, can.GetSpeed(0x7E9, 1));
        }

        /// <summary>A private control of a dialog.</summary>
        private static T Field<T>(Form form, string name)
        {
            // GetField returns null for an unknown name, so a renamed control fails here with a
            // NullReferenceException. A field of another type fails with an InvalidCastException.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void AManualScaleFromTheScaleDialogShowsOnTheSpeedGraph()
        {
            // The current scale settings are saved so the finally block can restore them; the
            // dialog writes into Settings.Default.
            bool useX = Settings.Default.UseManuelScaleX, useY = Settings.Default.UseManuelScaleY;
            int time = Settings.Default.ManuelScaleXTimeMax, speed = Settings.Default.ManuelScaleYSpeedMax, rpm = Settings.Default.ManuelScaleYRPMMax;
            using (var window = new MainWindow())
            {
                try
                {
                    // The dialog is modal: a timer on the UI thread fills it in and presses OK.
                    var timer = window.On(f => new Timer { Interval = 100 });
                    // The timer is made on the UI thread, so its ticks also run there while the
                    // dialog's modal loop is active.
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form form in Application.OpenForms)
                        {
                            // Application.OpenForms also holds the hidden host form and the main
                            // form, so the dialog is found by its type.
                            if (form is GraphScaleDialog && form.Visible)
                            {
                                // The timer is stopped first so no later tick fills in or clicks a
                                // dialog that is already closing.
                                timer.Stop();
                                Field<CheckBox>(form, "chkUseManuelScaleX").Checked = true;
                                Field<CheckBox>(form, "chkUseManuelScaleY").Checked = true;
                                Field<NumericUpDown>(form, "numericTimeMax").Value = 20;
                                Field<NumericUpDown>(form, "numericSpeedMax").Value = 120;
                                Field<NumericUpDown>(form, "numericRPMMax").Value = 6000;
                                // PerformClick on OK closes the dialog, and the modal call inside
                                // the handler then returns.
                                Field<Button>(form, "buttonOK").PerformClick();
                                return;
                            }
                        }
                    };
                    window.On(f => { timer.Start(); return 0; });
                    // Click blocks until the handler returns, which happens only after the timer
                    // has closed the dialog.
                    window.Click("skalierungToolStripMenuItem_Click");

                    GraphPane pane = window.On(f => window.Get<ZedGraphControl>("zedGraphSpeed").GraphPane);
                    // The expected order is X min and max, speed axis min and max, then RPM axis
                    // min and max; every minimum is 0 and each maximum is the value typed into the
                    // dialog.
                    Assert.Equal(new[] { 0.0, 20.0, 0.0, 120.0, 0.0, 6000.0 }, window.On(f => new[] {
                        pane.XAxis.Scale.Min, pane.XAxis.Scale.Max, pane.YAxisList[0].Scale.Min, pane.YAxisList[0].Scale.Max,
                        pane.YAxisList[1].Scale.Min, pane.YAxisList[1].Scale.Max }));
                    // MaxAuto being false shows that ZedGraph will not override the manual maxima
                    // on the next AxisChange.
                    Assert.False(window.On(f => pane.XAxis.Scale.MaxAuto || pane.YAxisList[1].Scale.MaxAuto));

                    // Back to automatic scales.
                    Settings.Default.UseManuelScaleX = Settings.Default.UseManuelScaleY = false;
                    // The scale is reapplied from the settings that were just changed, as the
                    // dialog's OK would do.
                    window.Call("SetGraphScaleFromConfig", window.Get<ZedGraphControl>("zedGraphSpeed"));
                    Assert.True(window.On(f => pane.XAxis.Scale.MaxAuto && pane.YAxisList[1].Scale.MaxAuto));
                }
                finally
                {
                    // Save writes the restored values back to the user settings file, so the
                    // scales typed in here do not persist.
                    Settings.Default.UseManuelScaleX = useX;
                    Settings.Default.UseManuelScaleY = useY;
                    Settings.Default.ManuelScaleXTimeMax = time;
                    Settings.Default.ManuelScaleYSpeedMax = speed;
                    Settings.Default.ManuelScaleYRPMMax = rpm;
                    Settings.Default.Save();
                }
            }
        }

        [Fact]
        public void ZoomToolsActOnTheShownGraph()
        {
            using (var window = new MainWindow())
            {
                // The speed test page's navigation button brings up zedGraphSpeed, which the zoom
                // buttons then act on.
                window.Call("mbNavButton_Click", window.Get<MBNavigationButton>("mbNavButtonSpeedTest"), EventArgs.Empty);
                var graph = window.Get<ZedGraphControl>("zedGraphSpeed");
                // Reads the X range on the UI thread again on each call, returning { min, max }.
                Func<double[]> xRange = () => window.On(f => new[] { graph.GraphPane.XAxis.Scale.Min, graph.GraphPane.XAxis.Scale.Max });
                window.On(f =>
                {
                    // Two points at x = 0 and x = 8, followed by AxisChange, give the graph an
                    // automatic X scale to start from.
                    graph.GraphPane.CurveList[0].AddPoint(0, 0);
                    graph.GraphPane.CurveList[0].AddPoint(8, 50);
                    graph.AxisChange();
                    return 0;
                });
                double[] before = xRange();

                window.Click("toolStripButtonZoomIn_Click");
                double[] zoomed = xRange();
                // Zoom in halves the width; for example, a range of 0 to 10 becomes 2.5 to 7.5.
                Assert.Equal((before[1] - before[0]) / 2, zoomed[1] - zoomed[0], 6);
                // The centre of the range stays where it was.
                Assert.Equal((before[0] + before[1]) / 2, (zoomed[0] + zoomed[1]) / 2, 6);

                window.Click("toolStripButtonZoomOut_Click");
                window.Click("toolStripButtonZoomOut_Click");
                double[] wide = xRange();
                // From half the width, two zoom-outs double it twice: 0.5 → 1 → 2 times the
                // starting width.
                Assert.Equal(2 * (before[1] - before[0]), wide[1] - wide[0], 6);

                window.Click("toolStripButtonZoomDefault_Click");
                // The default zoom must give back the exact range from before any zooming.
                Assert.Equal(before, xRange());

                // Resize mode: dragging zooms instead of moving.
                window.Click("toolBarResizeDiagramm_Click");
                // In resize mode a left drag zooms and panning is off, and the move button is
                // unchecked.
                Assert.Equal(MouseButtons.Left, window.On(f => graph.ZoomButtons));
                Assert.Equal(MouseButtons.None, window.On(f => graph.PanButtons));
                Assert.False(window.On(f => window.Get<ToolStripButton>("toolBarMoveDiagramm").Checked));
                // A drag, with its rectangle drawn as the mouse moves, zooms to the dragged part.
                window.On(f =>
                {
                    // OnMouseDown, OnMouseMove and OnMouseUp are protected on Control, so they are
                    // called through reflection to feed the graph a synthetic drag.
                    MethodInfo[] mouse = new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" }.Select(name =>
                        typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)).ToArray();
                    // The drag runs from one third to one half of the width. Each event is also 20
                    // pixels lower than the last, so the rectangle has a height.
                    int[] x = { graph.Width / 3, graph.Width / 2, graph.Width / 2 };
                    for (int i = 0; i < 3; i++)
                    {
                        // Every event carries the left button, which makes down, move and up one
                        // zoom drag.
                        mouse[i].Invoke(graph, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x[i], graph.Height / 2 + i * 20, 0) });
                    }
                    return 0;
                });
                double[] dragged = xRange();
                // A range strictly inside the original one shows that the zoom took the dragged
                // part; the message lists the range when the check fails.
                Assert.True(dragged[0] > before[0] && dragged[1] < before[1], string.Join(" ", dragged));
            }
        }

        /// <summary>The row of a PID in the sensor table.</summary>
        private static GLItem SensorRow(MainWindow window, int pid)
        {
            // Runs on the UI thread, because GlacialList items belong to it.
            return window.On(f =>
            {
                foreach (GLItem item in window.Get<GlacialList>("glListSensorData").Items)
                {
                    // The third column holds the PID as two lowercase hex digits, so 0x0C matches
                    // "0c".
                    if (item.SubItems[2].Text == string.Format("{0:x2}", pid))
                    {
                        return item;
                    }
                }
                // If no row matches, null is returned, and a later SubItems access fails.
                return null;
            });
        }

        /// <summary>The main window connected to the stand-in through the Emulation entry.</summary>
        private static MainWindow Connected(Emulator emulator)
        {
            var window = new MainWindow();
            // Messages are cleared so that the assertion text below shows only what came up while
            // connecting.
            Ui.ClearMessages();
            window.Connect(emulator, Obd2Interface.Emulation);
            // isConnected is the form's own connection flag; on failure the recorded message boxes
            // explain why.
            Assert.True(window.Get<bool>("isConnected"), Ui.AllMessages());
            return window;
        }

        [Fact]
        public void SensorTableFillsUpdatesAndHidesUnsupportedPids()
        {
            // The emulator answers in the text dialect on a free loopback port, and disposing it
            // ends its process.
            using (var emulator = new Emulator("text"))
            using (var window = Connected(emulator))
            {
                window.Click("buttonSensorReadData_Click");
                GLItem rpm = SensorRow(window, 0x0C);
                // Each value comes on its own; the speed is read after the RPM.
                Assert.True(Ui.WaitFor(() => SensorRow(window, 0x0D).SubItems[4].Text != string.Empty));
                // Column 4 holds the value and column 5 holds the unit.
                string first = window.On(f => rpm.SubItems[4].Text);
                // Idle RPM of the emulated car lies between 500 and 1500.
                Assert.InRange(int.Parse(first), 500, 1500);
                Assert.Equal("1/min", window.On(f => rpm.SubItems[5].Text));
                Assert.Equal("km/h", window.On(f => SensorRow(window, 0x0D).SubItems[5].Text));
                // The idle speed wobbles, so a later read shows another value.
                Assert.True(Ui.WaitFor(() => rpm.SubItems[4].Text != first));

                // The stand-in's car has no PID 0x12: its row is hidden until the box is cleared.
                GLItem unsupported = SensorRow(window, 0x12);
                // A hidden unsupported row is never filled, so its value cell stays empty.
                Assert.True(window.On(f => rpm.Visible && !unsupported.Visible && unsupported.SubItems[4].Text == string.Empty));
                // Unchecking the box shows the unsupported rows again.
                window.On(f => window.Get<CheckBox>("chkHideUnSupPids").Checked = false);
                Assert.True(window.On(f => unsupported.Visible));

                window.Click("buttonSensorStopData_Click");
                // The Read button being enabled again is the sign that the reading loop has ended.
                Assert.True(Ui.WaitFor(() => window.Get<Button>("buttonSensorReadData").Enabled));
            }
        }

        [Fact]
        public void OwnValueFollowsTheFormulaOverTheSelectedSensor()
        {
            // The stored formula is kept so the finally block can put it back.
            string formula = Settings.Default.UserFormula;
            using (var emulator = new Emulator("text"))
            using (var window = Connected(emulator))
            {
                try
                {
                    // Edit: a formula the interpreter cannot parse is told and the dialog stays
                    // open; blanks and the capital X of the help text are read as the variable x.
                    bool stayedOpen = false;
                    // The action fills in the formula dialog when it opens: first an unparsable
                    // "(", then a valid formula.
                    Modal.Handle(form => form is FormulaDialog, form =>
                    {
                        Field<TextBox>(form, "textFormula").Text = "(";
                        Field<Button>(form, "buttonOK").PerformClick();
                        // Visible is read right after the first OK; true means the invalid formula
                        // left the dialog open.
                        stayedOpen = form.Visible;
                        Field<TextBox>(form, "textFormula").Text = "X * 2";
                        Field<Button>(form, "buttonOK").PerformClick();
                    });
                    // The dialog appears from this handler, so Click returns after the dialog has
                    // been dealt with.
                    window.Click("buttonSensorEditVal_Click");
                    Assert.True(stayedOpen);
                    Assert.Contains(Resources.MSGFormularInvalid, Ui.AllMessages());
                    // "X * 2" is stored with the blanks removed and the X in lowercase.
                    Assert.Equal("x*2", Settings.Default.UserFormula);
                    Ui.ClearMessages();
                    window.Click("buttonSensorReadData_Click");
                    GLItem rpm = SensorRow(window, 0x0C);
                    window.On(f =>
                    {
                        rpm.Selected = true;
                        // The assignment's value is returned only because On needs a result.
                        return window.Get<CheckBox>("chkSensorEnableOwnValue").Checked = true;
                    });
                    var ownValue = window.Get<System.Windows.Forms.Label>("lblSensorOwnVal");
                    Assert.True(Ui.WaitFor(() => rpm.SubItems[4].Text != string.Empty &&
                        ownValue.Text == string.Format("{0:0.000}", 2 * int.Parse(rpm.SubItems[4].Text))), ownValue.Text);
                    // A minus after an operator or at the start is a sign.
                    Settings.Default.UserFormula = "-x*-3";
                    // "-x*-3" is (-x) * (-3) = 3x; for example, 800 rpm shows "2400.000".
                    Assert.True(Ui.WaitFor(() => ownValue.Text == string.Format("{0:0.000}", 3 * int.Parse(rpm.SubItems[4].Text))), ownValue.Text + Ui.AllMessages());
                    // An invalid formula is told (MSGFormularInvalid) and switches the own value off.
                    Settings.Default.UserFormula = "x*";
                    // "x*" cannot be parsed, so the own value is switched off and
                    // MSGFormularInvalid is recorded.
                    Assert.True(Ui.WaitFor(() => !window.Get<CheckBox>("chkSensorEnableOwnValue").Checked && Ui.AllMessages().Contains(Resources.MSGFormularInvalid)), Ui.AllMessages());
                    window.Click("buttonSensorStopData_Click");
                    Assert.True(Ui.WaitFor(() => window.Get<Button>("buttonSensorReadData").Enabled));
                }
                finally
                {
                    // The formula is restored even when an assertion above has failed.
                    Settings.Default.UserFormula = formula;
                }
            }
        }

        [Fact]
        public void DiagramDrawsTheChosenPidOverTime()
        {
            using (var emulator = new Emulator("text"))
            using (var window = Connected(emulator))
            {
                // The PID is chosen by the item's displayed text, matched against the resource
                // string.
                var combo = window.Get<ComboBox>("comboSensorDiagrammPID");
                window.On(f =>
                {
                    foreach (object item in combo.Items)
                    {
                        if (item.ToString() == Resources.SENSORPid0x0C)
                        {
                            combo.SelectedItem = item;
                        }
                    }
                    // The refresh rate is set to 50, and time index 1 is the item whose axis title
                    // is RESComboTimeSecond.
                    window.Get<NumericUpDown>("numericSensorGraphRefreshData").Value = 50;
                    return window.Get<ComboBox>("comboSensorTime").SelectedIndex = 1;
                });
                Assert.Equal(Resources.SENSORPid0x0C, window.On(f => combo.Text));

                window.Click("buttonSensorGraphReadData_Click");
                GraphPane pane = window.On(f => window.Get<ZedGraphControl>("zedGraphSensorData").GraphPane);
                // At least three points are enough to check both the value range and the order of
                // the times.
                Assert.True(Ui.WaitFor(() => pane.CurveList[0].Points.Count >= 3));
                window.Click("buttonSensorGraphStopData_Click");
                Assert.True(Ui.WaitFor(() => window.Get<Button>("buttonSensorGraphReadData").Enabled));

                Assert.Equal(Resources.SENSORPid0x0C, window.On(f => pane.Title.Text));
                Assert.Equal(Resources.RESComboTimeSecond, window.On(f => pane.XAxis.Title.Text));
                window.On(f =>
                {
                    IPointList points = pane.CurveList[0].Points;
                    for (int i = 0; i < points.Count; i++)
                    {
                        // Idle RPM of the cold engine, over seconds since the start.
                        Assert.InRange(points[i].Y, 500, 1500);
                        // X is seconds since the start, so every point lies within the first 10 s.
                        Assert.InRange(points[i].X, 0, 10);
                        // The times must rise strictly from one point to the next.
                        Assert.True(i == 0 || points[i].X > points[i - 1].X);
                    }
                    return 0;
                });
            }
        }

        [Fact]
        public void CockpitGaugesMoveWithSpeedAndRpm()
        {
            using (var emulator = new Emulator("text"))
            using (var window = Connected(emulator))
            {
                // Starts the gauge updates that drive gaugeSpeed and gaugeRPM.
                window.Click("buttonSensorGaugeStart_Click");
                var speed = window.Get<AGauge>("gaugeSpeed");
                var rpm = window.Get<AGauge>("gaugeRPM");
                // The car idles for 8 s after the stand-in starts, then drives off.
                Assert.True(Ui.WaitFor(() => rpm.Value > 5 && rpm.Value < 15));
                // The timeout is raised to 20 s because the car idles for 8 s before it moves.
                Assert.True(Ui.WaitFor(() => speed.Value > 0, 20000));
                window.Click("buttonSensorGaugeStop_Click");
                // The Start button being enabled again shows that the gauge updates have stopped.
                Assert.True(Ui.WaitFor(() => window.Get<Button>("buttonSensorGaugeStart").Enabled));
            }
        }

        [Fact]
        public void SpeedTestFrom0To50EndsWithItsTimeAndCurves()
        {
            using (var emulator = new Emulator("text"))
            using (var window = Connected(emulator))
            {
                var begin = window.Get<NumericUpDown>("numericSpeedBegin");
                var end = window.Get<NumericUpDown>("numericSpeedEnd");

                // An end speed not above the begin speed is refused.
                window.On(f => begin.Value = end.Value = 50);
                // With begin and end both at 50, the start is refused.
                window.Click("buttonSpeedStart_Click");
                Assert.Contains(Resources.MSGInvalidSpeedSettings, Ui.AllMessages());
                // The Start button stays enabled, which shows that no run was started.
                Assert.True(window.On(f => window.Get<Button>("buttonSpeedStart").Enabled));

                window.On(f => begin.Value = 0);
                Ui.Answer = DialogResult.No; // do not save the run
                try
                {
                    window.Click("buttonSpeedStart_Click");
                    // 0 to 50 km/h takes the car about 8 s, after 8 s of idling.
                    Assert.True(Ui.WaitFor(() => window.Get<Button>("buttonSpeedStart").Enabled, 30000));
                }
                finally
                {
                    // Yes is restored so the tests that follow get the default answer.
                    Ui.Answer = DialogResult.Yes;
                }

                GraphPane pane = window.On(f => window.Get<ZedGraphControl>("zedGraphSpeed").GraphPane);
                // The X of the last point is the run's elapsed time in seconds.
                double seconds = window.On(f => pane.CurveList[0].Points[pane.CurveList[0].Points.Count - 1].X);
                // About 8 s of driving, with a margin of one second below and 1.5 s above.
                Assert.InRange(seconds, 7, 9.5);
                // The time label shows the last point's time, cut to hundredths.
                string[] shown = window.On(f => window.Get<System.Windows.Forms.Label>("labelSpeedTimeMeter").Text).Split(':');
                // The label reads minutes:seconds:hundredths and is cut, not rounded. For example,
                // 8.237 s shows 00:08:23 = 8.23, a difference of 0.007 that lies inside the
                // allowed 0 to 0.01.
                Assert.InRange(seconds - (int.Parse(shown[0]) * 60 + int.Parse(shown[1]) + int.Parse(shown[2]) / 100.0), -0.0001, 0.0101);
                // The second curve has one point for each point of the speed curve.
                Assert.True(window.On(f => pane.CurveList[0].Points.Count > 5 && pane.CurveList[1].Points.Count == pane.CurveList[0].Points.Count));
                // The last speed lies between the end speed of 50 and 55 km/h.
                Assert.InRange(window.On(f => pane.CurveList[0].Points[pane.CurveList[0].Points.Count - 1].Y), 50, 55);
                // About 25 km/h on average for 8 s: some 55 m.
                Assert.InRange(double.Parse(window.On(f => window.Get<System.Windows.Forms.Label>("labelDrivenMeter").Text)), 40, 75);
            }
        }
    }
}
