using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using GlacialComponents.Controls;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.UI.Controls.MBFormulaInterpreter;
using TELDAFEN.CarDiagnosticCenter.UI.Formulare;
using ZedGraph;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Live data: sensor table, sensor diagram, cockpit, speed test and the diagram tools.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        #region Sensor table

        /// <summary>
        /// Starts reading the checked rows of the sensor table at the refresh interval.
        /// </summary>
        private void buttonSensorReadData_Click(object sender, EventArgs e)
        {
            List<int> pids = new List<int>();
            foreach (GLItem item in glListSensorData.Items)
            {
                if (item.SubItems[0].Checked)
                {
                    pids.Add(Convert.ToInt32(item.SubItems[2].Text, 16));
                }
            }

            if (pids.Count == 0)
            {
                MessageBox.Show(Resources.MSGNoSensorIsChoosen, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // A recording that has nothing to record ends before it starts.
                isDataRecordingMode = false;
                toolBarDataRecording.Visible = false;
                return;
            }

            buttonSensorReadData.Enabled = false;
            buttonSensorStopData.Enabled = true;
            bgWorkerSensorData.RunWorkerAsync(Tuple.Create(pids, (int)numericSensorRefreshData.Value));
        }

        private void buttonSensorStopData_Click(object sender, EventArgs e)
        {
            bgWorkerSensorData.CancelAsync();
        }

        /// <summary>
        /// Hides the rows of the PIDs the ECU does not support (image 3) while the box is checked.
        /// ReadSensorData calls it with the form as sender, so only the box's state counts.
        /// </summary>
        private void chkHideUnSupPids_CheckedChanged(object sender, EventArgs e)
        {
            foreach (GLItem item in glListSensorData.Items)
            {
                item.Visible = !chkHideUnSupPids.Checked || item.SubItems[1].ImageIndex != 3;
            }
        }

        /// <summary>
        /// Reads the PIDs of the argument one after the other, then waits the refresh interval
        /// (ms) of the argument; every value goes to ProgressChanged with the read cycle as
        /// progress.
        /// </summary>
        private void bgWorkerSensorData_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            Tuple<List<int>, int> pidsInterval = (Tuple<List<int>, int>)e.Argument;

            // Cycles count from 1, so the last recorded one is the number of measuring points.
            for (int cycle = 1; !worker.CancellationPending; cycle++)
            {
                foreach (int pid in pidsInterval.Item1)
                {
                    worker.ReportProgress(cycle, new KeyValuePair<int, object>(pid, GetSensorValueFromPID(pid)));
                }

                Thread.Sleep(pidsInterval.Item2);
            }
        }

        /// <summary>
        /// Shows one read value and its unit in the row of its PID, records it while recording,
        /// and shows the own value when the row is the selected one.
        /// </summary>
        private void bgWorkerSensorData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            KeyValuePair<int, object> pidValue = (KeyValuePair<int, object>)e.UserState;
            // Doubles get three decimals, as in the freeze frame list.
            string text = pidValue.Value is double ? string.Format("{0:0.000}", pidValue.Value) : Convert.ToString(pidValue.Value);

            if (isDataRecordingMode)
            {
                AppendRecordingValue(e.ProgressPercentage, pidValue.Key, text);
            }

            foreach (GLItem item in glListSensorData.Items)
            {
                if (item.SubItems[2].Text == string.Format("{0:x2}", pidValue.Key))
                {
                    item.SubItems[4].Text = text;
                    item.SubItems[5].Text = Obd2ProtocolBase.GetExtensionFromPID((byte)pidValue.Key);

                    if (chkSensorEnableOwnValue.Checked && item.Selected && pidValue.Value != null && !(pidValue.Value is string))
                    {
                        ShowOwnValue(Convert.ToDouble(pidValue.Value));
                    }
                }
            }
        }

        private void bgWorkerSensorData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Program.mbDeb.WriteLog("Sensor data: " + e.Error, MBTraceLogger.MBTraceTypes.MBExceptions);
            }

            buttonSensorReadData.Enabled = true;
            buttonSensorStopData.Enabled = false;

            if (isDataRecordingMode)
            {
                FinishDataRecording();
            }
        }

        /// <summary>
        /// Evaluates the user formula (Settings.UserFormula) with the sensor value as x and shows
        /// the result in lblSensorOwnVal. An invalid formula is told once and the own value is
        /// switched off.
        /// </summary>
        private void ShowOwnValue(double sensorValue)
        {
            double ownValue = 0;
            bool isInvalid;
            VFFormelElement formula = Interpreter2.DoFormula(FormulaDialog.NormalizeFormula(Settings.Default.UserFormula));
            isInvalid = Interpreter2.Error;
            if (!isInvalid)
            {
                Interpreter2.SetVariable(0, sensorValue);
                ownValue = formula.Value;
            }

            if (isInvalid)
            {
                chkSensorEnableOwnValue.Checked = false;
                MessageBox.Show(Resources.MSGFormularInvalid, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            lblSensorOwnVal.Text = string.Format("{0:0.000}", ownValue);
        }

        /// <summary>
        /// Reads the current value (mode 1) of a sensor PID through the generic mode: a string for
        /// the fuel system status, a number for the PIDs that have a getter (0x04 to 0x11, 0x1C),
        /// null for the others. The adapter serves one request at a time, so the workers take
        /// turns.
        /// </summary>
        private object GetSensorValueFromPID(int pid)
        {
            Obd2ProtocolBase genericMode = _obd2Interface.GenericMode;
            lock (_obd2Interface)
            {
                switch (pid)
                {
                    case 0x03:
                        return genericMode.GetFuelStatusSystem1(mEcuTarget, 1);
                    case 0x04:
                        return genericMode.GetCalculatedLoadValue(mEcuTarget, 1);
                    case 0x05:
                        return genericMode.GetEngineCoolTemp(mEcuTarget, 1);
                    case 0x06:
                        return genericMode.GetShortFuelTrimBank1(mEcuTarget, 1);
                    case 0x07:
                        return genericMode.GetLongFuelTrimBank1(mEcuTarget, 1);
                    case 0x08:
                        return genericMode.GetShortFuelTrimBank2(mEcuTarget, 1);
                    case 0x09:
                        return genericMode.GetLongFuelTrimBank2(mEcuTarget, 1);
                    case 0x0A:
                        return genericMode.GetFuelRailPressure(mEcuTarget, 1);
                    case 0x0B:
                        return genericMode.GetIntakeManifoldPressure(mEcuTarget, 1);
                    case 0x0C:
                        return genericMode.GetRPM(mEcuTarget, 1);
                    case 0x0D:
                        return genericMode.GetSpeed(mEcuTarget, 1);
                    case 0x0E:
                        return genericMode.GetIgnitionTimingAdv1Cyl(mEcuTarget, 1);
                    case 0x0F:
                        return genericMode.GetIntakeAirTemperature(mEcuTarget, 1);
                    case 0x10:
                        return genericMode.GetAirFlowRate(mEcuTarget, 1);
                    case 0x11:
                        return genericMode.GetAbsolutThrottlePosition(mEcuTarget, 1);
                    case 0x1C:
                        return genericMode.GetOBDType();
                }
            }

            return null;
        }

        #endregion

        #region Sensor diagram

        /// <summary>
        /// Starts drawing the PID chosen in the combo over time, at the refresh interval, with
        /// the time axis in the chosen unit.
        /// </summary>
        private void buttonSensorGraphReadData_Click(object sender, EventArgs e)
        {
            ComboDataItem pidItem = comboSensorDiagrammPID.SelectedItem as ComboDataItem;
            if (pidItem == null)
            {
                MessageBox.Show(Resources.MSGNoSensorIsChoosen, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int pid = (int)pidItem.Data;
            GraphPane pane = zedGraphSensorData.GraphPane;
            pane.CurveList[0].Clear();
            pane.Title.Text = GetSensorTextFromPID(pid);
            pane.XAxis.Title.Text = comboSensorTime.Text;
            pane.YAxis.Title.Text = Obd2ProtocolBase.GetExtensionFromPID((byte)pid);
            zedGraphSensorData.AxisChange();
            zedGraphSensorData.Invalidate();

            buttonSensorGraphReadData.Enabled = false;
            buttonSensorGraphStopData.Enabled = true;
            bgWorkerSensorGraphData.RunWorkerAsync(new MBThreadDataExchangeSensorGraphInput(mEcuTarget, pid,
                comboSensorTime.SelectedIndex, (int)numericSensorGraphRefreshData.Value));
        }

        private void buttonSensorGraphStopData_Click(object sender, EventArgs e)
        {
            bgWorkerSensorGraphData.CancelAsync();
        }

        /// <summary>
        /// Reads the PID at the refresh interval; each sample carries its time since the start
        /// in the chosen unit (0 milliseconds, 1 seconds, 2 minutes).
        /// </summary>
        private void bgWorkerSensorGraphData_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            MBThreadDataExchangeSensorGraphInput input = (MBThreadDataExchangeSensorGraphInput)e.Argument;
            double[] millisecondsPerUnit = { 1, 1000, 60000 };
            Stopwatch watch = Stopwatch.StartNew();

            while (!worker.CancellationPending)
            {
                double value = Convert.ToDouble(GetSensorValueFromPID(input.PID));
                worker.ReportProgress(0, new MBThreadDataExchangeSensorGraphOutput(value,
                    watch.Elapsed.TotalMilliseconds / millisecondsPerUnit[input.SelectedAxis]));
                Thread.Sleep(input.RefreshInterval);
            }
        }

        private void bgWorkerSensorGraphData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            MBThreadDataExchangeSensorGraphOutput sample = (MBThreadDataExchangeSensorGraphOutput)e.UserState;
            zedGraphSensorData.GraphPane.CurveList[0].AddPoint(sample.NeededTime, sample.Value);
            zedGraphSensorData.AxisChange();
            zedGraphSensorData.Invalidate();
        }

        private void bgWorkerSensorGraphData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Program.mbDeb.WriteLog("Sensor graph: " + e.Error, MBTraceLogger.MBTraceTypes.MBExceptions);
            }

            buttonSensorGraphReadData.Enabled = true;
            buttonSensorGraphStopData.Enabled = false;
        }

        /// <summary>
        /// Tooltip of a point: the value with its unit and the time with its unit.
        /// </summary>
        private string zedGraphSensorData_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            PointPair point = curve[iPt];
            return string.Format("{0:0.###} {1} ({2:0.###} {3})", point.Y, pane.YAxis.Title.Text, point.X, pane.XAxis.Title.Text);
        }

        /// <summary>
        /// Offers the supported PIDs that have a numeric value (0x04 to 0x11) for the diagram.
        /// </summary>
        private void FillSensorGraphComboWithData()
        {
            comboSensorDiagrammPID.Items.Clear();
            for (int i = 0x04; i <= 0x11; i++)
            {
                if (_obd2Interface.GenericMode.IsPidSupported(mEcuTarget, 0x01, i))
                {
                    comboSensorDiagrammPID.Items.Add(new ComboDataItem(GetSensorTextFromPID(i), i));
                }
            }

            if (comboSensorDiagrammPID.Items.Count > 0)
            {
                comboSensorDiagrammPID.SelectedIndex = 0;
            }
        }

        #endregion

        #region Cockpit

        private void buttonSensorGaugeStart_Click(object sender, EventArgs e)
        {
            buttonSensorGaugeStart.Enabled = false;
            buttonSensorGaugeStop.Enabled = true;
            bgWorkerSensorGaugeData.RunWorkerAsync();
        }

        private void buttonSensorGaugeStop_Click(object sender, EventArgs e)
        {
            bgWorkerSensorGaugeData.CancelAsync();
        }

        /// <summary>
        /// Reads speed and RPM as fast as the adapter answers.
        /// </summary>
        private void bgWorkerSensorGaugeData_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            while (!worker.CancellationPending)
            {
                byte speed = Convert.ToByte(GetSensorValueFromPID(0x0D));
                int rpm = Convert.ToInt32(GetSensorValueFromPID(0x0C));
                worker.ReportProgress(0, new MBThreadDataExchangeSpeedDataOutput(false, rpm, 0, speed));
            }
        }

        /// <summary>
        /// Moves the needles; the RPM gauge counts in hundreds.
        /// </summary>
        private void bgWorkerSensorGaugeData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            MBThreadDataExchangeSpeedDataOutput data = (MBThreadDataExchangeSpeedDataOutput)e.UserState;
            gaugeSpeed.Value = data.Speed;
            gaugeRPM.Value = (float)(data.RPM / 100);
        }

        private void bgWorkerSensorGaugeData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Program.mbDeb.WriteLog("Cockpit: " + e.Error, MBTraceLogger.MBTraceTypes.MBExceptions);
            }

            buttonSensorGaugeStart.Enabled = true;
            buttonSensorGaugeStop.Enabled = false;
        }

        #endregion

        #region Speed test

        /// <summary>
        /// Starts a speed test from the begin to the end speed. It needs PID 0x0D and an end
        /// speed above the begin speed.
        /// </summary>
        private void buttonSpeedStart_Click(object sender, EventArgs e)
        {
            if (!_obd2Interface.GenericMode.IsPidSupported(mEcuTarget, 0x01, 0x0D) ||
                numericSpeedBegin.Value >= numericSpeedEnd.Value)
            {
                MessageBox.Show(Resources.MSGInvalidSpeedSettings, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            zedGraphSpeed.GraphPane.CurveList[0].Clear();
            zedGraphSpeed.GraphPane.CurveList[1].Clear();
            zedGraphSpeed.AxisChange();
            zedGraphSpeed.Invalidate();
            labelSpeedTimeMeter.Text = TimeSpan.Zero.ToString(@"mm\:ss\:ff");
            labelDrivenMeter.Text = string.Format("{0:0.00}", 0.0);

            buttonSpeedStart.Enabled = false;
            buttonSpeedStop.Enabled = true;
            bgWorkerSpeedData.RunWorkerAsync(new MBThreadDataExchangeSpeedDataInput((int)numericSpeedBegin.Value,
                (int)numericSpeedEnd.Value, mEcuTarget));
        }

        private void buttonSpeedStop_Click(object sender, EventArgs e)
        {
            bgWorkerSpeedData.CancelAsync();
        }

        /// <summary>
        /// Waits until the car is at or below the begin speed, starts the clock when it passes
        /// it and stops when it reaches the end speed. Every reading is reported; those of the
        /// run (IsDriven) carry time and distance and are the result when the end is reached.
        /// </summary>
        private void bgWorkerSpeedData_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            MBThreadDataExchangeSpeedDataInput input = (MBThreadDataExchangeSpeedDataInput)e.Argument;
            List<MBThreadDataExchangeSpeedDataOutput> points = new List<MBThreadDataExchangeSpeedDataOutput>();
            bool isReady = false;
            bool isDriven = false;
            double meters = 0;
            Stopwatch watch = new Stopwatch();
            TimeSpan lastTime = TimeSpan.Zero;
            byte lastSpeed = 0;

            while (!worker.CancellationPending)
            {
                byte speed = Convert.ToByte(GetSensorValueFromPID(0x0D));
                int rpm = Convert.ToInt32(GetSensorValueFromPID(0x0C));

                isReady |= speed <= input.NumericSpeedBegin;
                if (isReady && !isDriven && speed > input.NumericSpeedBegin)
                {
                    isDriven = true;
                    watch.Start();
                    lastSpeed = speed;
                }

                MBThreadDataExchangeSpeedDataOutput output = new MBThreadDataExchangeSpeedDataOutput(isDriven, rpm, meters, speed);
                if (isDriven)
                {
                    // Distance grows by the mean speed (km/h, so / 3.6 for m/s) over the time
                    // since the last reading.
                    output.UsedTime = watch.Elapsed;
                    meters += (lastSpeed + speed) / 2.0 / 3.6 * (output.UsedTime - lastTime).TotalSeconds;
                    output.DrivenMeters = meters;
                    lastTime = output.UsedTime;
                    lastSpeed = speed;
                    points.Add(output);
                }

                worker.ReportProgress(0, output);

                if (isDriven && speed >= input.NumericSpeedEnd)
                {
                    e.Result = points;
                    return;
                }
            }
        }

        /// <summary>
        /// Shows speed and RPM; during the run also time, distance and the two curves over the
        /// seconds since the start.
        /// </summary>
        private void bgWorkerSpeedData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            MBThreadDataExchangeSpeedDataOutput data = (MBThreadDataExchangeSpeedDataOutput)e.UserState;
            labelSpeedLabelMeter.Text = data.Speed.ToString();
            labelRpmMeter.Text = data.RPM.ToString();

            if (data.IsDriven)
            {
                labelSpeedTimeMeter.Text = data.UsedTime.ToString(@"mm\:ss\:ff");
                labelDrivenMeter.Text = string.Format("{0:0.00}", data.DrivenMeters);
                zedGraphSpeed.GraphPane.CurveList[0].AddPoint(data.UsedTime.TotalSeconds, data.Speed);
                zedGraphSpeed.GraphPane.CurveList[1].AddPoint(data.UsedTime.TotalSeconds, data.RPM);
                zedGraphSpeed.AxisChange();
                zedGraphSpeed.Invalidate();
            }
        }

        /// <summary>
        /// Resets the buttons; a run that reached the end speed is offered for saving.
        /// </summary>
        private void bgWorkerSpeedData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Program.mbDeb.WriteLog("Speed test: " + e.Error, MBTraceLogger.MBTraceTypes.MBExceptions);
            }

            buttonSpeedStart.Enabled = true;
            buttonSpeedStop.Enabled = false;

            if (e.Error == null && !e.Cancelled && e.Result != null)
            {
                SaveSpeedUpFile((List<MBThreadDataExchangeSpeedDataOutput>)e.Result);
            }
        }

        /// <summary>
        /// Tooltip of a point of the speed curves: the value with its unit and the time.
        /// </summary>
        private string zedGraphSpeed_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            PointPair point = curve[iPt];
            return string.Format("{0:0.##} {1} ({2:0.00} s)", point.Y,
                Obd2ProtocolBase.GetExtensionFromPID(curve.YAxisIndex == 1 ? (byte)0x0C : (byte)0x0D), point.X);
        }

        #endregion

        #region Diagram tools

        /// <summary>
        /// Every graph of the window: speed test, sensor diagram and the analysis views.
        /// </summary>
        private ZedGraphControl[] AllGraphs
        {
            get
            {
                return new ZedGraphControl[] { zedGraphSpeed, zedGraphSensorData, zedGraphAnalyzeLine,
                    zedGraphAnalyzePie, zedGraphSpeedAnalyzing };
            }
        }

        /// <summary>
        /// The graph the user sees now (speed test, sensor diagram or an analysis view), or null.
        /// </summary>
        private ZedGraphControl GetShownGraph()
        {
            foreach (ZedGraphControl graph in AllGraphs)
            {
                if (graph.Visible)
                {
                    return graph;
                }
            }

            return null;
        }

        /// <summary>
        /// Scales every axis of the shown graph about its middle (below 1 zooms in) and keeps the
        /// scale before on the zoom stack for "original size".
        /// </summary>
        private void ZoomShownGraph(double fraction)
        {
            ZedGraphControl graph = GetShownGraph();
            if (graph == null)
            {
                return;
            }

            GraphPane pane = graph.GraphPane;
            pane.ZoomStack.Push(pane, ZoomState.StateType.Zoom);
            List<Axis> axes = new List<Axis>(pane.YAxisList.ToArray());
            axes.Add(pane.XAxis);
            foreach (Axis axis in axes)
            {
                double middle = (axis.Scale.Min + axis.Scale.Max) / 2;
                double halfRange = (axis.Scale.Max - axis.Scale.Min) / 2 * fraction;
                axis.Scale.Min = middle - halfRange;
                axis.Scale.Max = middle + halfRange;
            }

            graph.AxisChange();
            graph.Invalidate();
        }

        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            ZoomShownGraph(0.5);
        }

        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            ZoomShownGraph(2);
        }

        private void toolStripButtonZoomDefault_Click(object sender, EventArgs e)
        {
            ZedGraphControl graph = GetShownGraph();
            if (graph != null)
            {
                graph.ZoomOutAll(graph.GraphPane);
                graph.AxisChange();
                graph.Invalidate();
            }
        }

        private void toolStripButtonPrintDiagramm_Click(object sender, EventArgs e)
        {
            ZedGraphControl graph = GetShownGraph();
            if (graph != null)
            {
                graph.DoPrint();
            }
        }

        private void toolStripButtonSaveDiagramm_Click(object sender, EventArgs e)
        {
            ZedGraphControl graph = GetShownGraph();
            if (graph != null)
            {
                graph.SaveAsBitmap();
            }
        }

        private void toolStripButtonCopyToClipboard_Click(object sender, EventArgs e)
        {
            ZedGraphControl graph = GetShownGraph();
            if (graph != null)
            {
                graph.Copy(false);
                MessageBox.Show(Resources.MSGDiagrammCopyToClipboard, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Move mode: dragging with the left button moves the diagrams.
        /// </summary>
        private void toolBarMoveDiagramm_Click(object sender, EventArgs e)
        {
            SetGraphMouseMode(true);
        }

        /// <summary>
        /// Resize mode: dragging with the left button zooms into the dragged rectangle.
        /// </summary>
        private void toolBarResizeDiagramm_Click(object sender, EventArgs e)
        {
            SetGraphMouseMode(false);
        }

        private void SetGraphMouseMode(bool isMove)
        {
            toolBarMoveDiagramm.Checked = isMove;
            toolBarResizeDiagramm.Checked = !isMove;
            foreach (ZedGraphControl graph in AllGraphs)
            {
                graph.PanButtons = isMove ? MouseButtons.Left : MouseButtons.None;
                graph.ZoomButtons = isMove ? MouseButtons.None : MouseButtons.Left;
            }
        }

        #endregion

        #region Graph scale

        /// <summary>
        /// Applies the scale settings of GraphScaleDialog to a speed graph: a fixed time axis
        /// (seconds) and fixed speed and RPM axes from 0, or automatic scales; then redraws it.
        /// </summary>
        private void SetGraphScaleFromConfig(ZedGraphControl graph)
        {
            GraphPane pane = graph.GraphPane;

            pane.XAxis.Scale.MinAuto = !Settings.Default.UseManuelScaleX;
            pane.XAxis.Scale.MaxAuto = !Settings.Default.UseManuelScaleX;
            if (Settings.Default.UseManuelScaleX)
            {
                pane.XAxis.Scale.Min = 0;
                pane.XAxis.Scale.Max = Settings.Default.ManuelScaleXTimeMax;
            }

            for (int i = 0; i < pane.YAxisList.Count; i++)
            {
                pane.YAxisList[i].Scale.MinAuto = !Settings.Default.UseManuelScaleY;
                pane.YAxisList[i].Scale.MaxAuto = !Settings.Default.UseManuelScaleY;
                if (Settings.Default.UseManuelScaleY)
                {
                    // Axis 0 shows the speed, axis 1 the RPM.
                    pane.YAxisList[i].Scale.Min = 0;
                    pane.YAxisList[i].Scale.Max = i == 0 ? Settings.Default.ManuelScaleYSpeedMax : Settings.Default.ManuelScaleYRPMMax;
                }
            }

            graph.AxisChange();
            graph.Invalidate();
        }

        #endregion
    }
}
