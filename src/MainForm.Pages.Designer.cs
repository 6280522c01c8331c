using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Media;
using ComponentFactory.Krypton.Toolkit;

using ZedGraph;
using System.Resources;
using GlacialComponents.Controls;

namespace TELDAFEN.CarDiagnosticCenter
{
    public partial class MainForm : KryptonForm
    {
        /// <summary>
        /// Lays out sensor, chart, gauge, fault-code, acceleration and terminal tabs; refresh
        /// intervals allow 50–65535 ms.
        /// </summary>
        private void InitializeComponentPart2()
        {
            GLColumn glColumnFreezeFramePid = new GLColumn();
            GLColumn glColumnFreezeFrameSensor = new GLColumn();
            GLColumn glColumnFreezeFrameValue = new GLColumn();
            GLColumn glColumnFreezeFrameExtra = new GLColumn();
            GLColumn glColumnStoredErrorIcon = new GLColumn();
            GLColumn glColumnStoredErrorCode = new GLColumn();
            GLColumn glColumnStoredErrorDesc = new GLColumn();
            GLColumn glColumnPendingErrorIcon = new GLColumn();
            GLColumn glColumnPendingErrorCode = new GLColumn();
            GLColumn glColumnPendingErrorDesc = new GLColumn();

            //
            // glListSensorData
            // 
            this.glListSensorData.TabIndex = 1;
            this.glListSensorData.Text = "glacialList1";

            //
            // panelBottomSensor
            //
            this.panelBottomSensor.Controls.Add(this.chkSensorEnableOwnValue);
            this.panelBottomSensor.Controls.Add(this.buttonSensorEditVal);
            this.panelBottomSensor.Controls.Add(this.lblSensorOwnVal);
            this.panelBottomSensor.Controls.Add(this.numericSensorRefreshData);
            this.panelBottomSensor.Controls.Add(this.lblSensorrefreshData);
            this.panelBottomSensor.Controls.Add(this.buttonSensorStopData);
            this.panelBottomSensor.Controls.Add(this.buttonSensorReadData);
            this.panelBottomSensor.Controls.Add(this.chkHideUnSupPids);
            this.panelBottomSensor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomSensor.Location = new System.Drawing.Point(3, 239);
            this.panelBottomSensor.Name = "panelBottomSensor";
            this.panelBottomSensor.Size = new System.Drawing.Size(650, 61);
            this.panelBottomSensor.TabIndex = 0;

            //
            // chkSensorEnableOwnValue
            //
            this.chkSensorEnableOwnValue.AutoSize = true;
            this.chkSensorEnableOwnValue.Location = new System.Drawing.Point(405, 9);
            this.chkSensorEnableOwnValue.Name = "chkSensorEnableOwnValue";
            this.chkSensorEnableOwnValue.Size = new System.Drawing.Size(88, 17);
            this.chkSensorEnableOwnValue.TabIndex = 12;
            this.chkSensorEnableOwnValue.Text = "Eigener Wert";
            this.chkSensorEnableOwnValue.UseVisualStyleBackColor = true;
            this.chkSensorEnableOwnValue.CheckedChanged += new System.EventHandler(this.chkSensorEnableOwnValue_CheckedChanged);

            //
            // buttonSensorEditVal
            //
            this.buttonSensorEditVal.Enabled = false;
            this.buttonSensorEditVal.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.sum;
            this.buttonSensorEditVal.Location = new System.Drawing.Point(498, 34);
            this.buttonSensorEditVal.Name = "buttonSensorEditVal";
            this.buttonSensorEditVal.Size = new System.Drawing.Size(22, 22);
            this.buttonSensorEditVal.TabIndex = 11;
            this.buttonSensorEditVal.UseVisualStyleBackColor = true;
            this.buttonSensorEditVal.Click += new System.EventHandler(this.buttonSensorEditVal_Click);

            //
            // lblSensorOwnVal
            //
            this.lblSensorOwnVal.BorderStyle = BorderStyle.Fixed3D;
            this.lblSensorOwnVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorOwnVal.Location = new System.Drawing.Point(406, 35);
            this.lblSensorOwnVal.Name = "lblSensorOwnVal";
            this.lblSensorOwnVal.Size = new System.Drawing.Size(93, 20);
            this.lblSensorOwnVal.TabIndex = 10;
            this.lblSensorOwnVal.Text = "0";


            //
            // numericSensorRefreshData
            //
            this.numericSensorRefreshData.Location = new System.Drawing.Point(242, 38);
            this.numericSensorRefreshData.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericSensorRefreshData.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericSensorRefreshData.Name = "numericSensorRefreshData";
            this.numericSensorRefreshData.Size = new System.Drawing.Size(85, 20);
            this.numericSensorRefreshData.TabIndex = 5;
            this.numericSensorRefreshData.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});

            //
            // lblSensorrefreshData
            //
            this.lblSensorrefreshData.AutoSize = true;
            this.lblSensorrefreshData.Location = new System.Drawing.Point(239, 10);
            this.lblSensorrefreshData.Name = "lblSensorrefreshData";
            this.lblSensorrefreshData.Size = new System.Drawing.Size(134, 13);
            this.lblSensorrefreshData.TabIndex = 4;
            this.lblSensorrefreshData.Text = "Aktualisierungsinterval (ms)";

            //
            // buttonSensorStopData
            //
            this.buttonSensorStopData.BackColor = System.Drawing.Color.Transparent;
            this.buttonSensorStopData.Enabled = false;
            this.buttonSensorStopData.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonSensorStopData.ImageIndex = 2;
            this.buttonSensorStopData.ImageList = imageListMain; ;
            this.buttonSensorStopData.Location = new System.Drawing.Point(98, 35);
            this.buttonSensorStopData.Name = "buttonSensorStopData";
            this.buttonSensorStopData.Size = new System.Drawing.Size(92, 26);
            this.buttonSensorStopData.TabIndex = 3;
            this.buttonSensorStopData.Text = "Stop";
            this.buttonSensorStopData.UseVisualStyleBackColor = false;
            this.buttonSensorStopData.Click += new System.EventHandler(this.buttonSensorStopData_Click);

            //
            // buttonSensorReadData
            //
            this.buttonSensorReadData.BackColor = System.Drawing.Color.Transparent;
            this.buttonSensorReadData.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonSensorReadData.ImageIndex = 1;
            this.buttonSensorReadData.ImageList = imageListMain; 
            this.buttonSensorReadData.Location = new System.Drawing.Point(0, 35);
            this.buttonSensorReadData.Name = "buttonSensorReadData";
            this.buttonSensorReadData.Size = new System.Drawing.Size(92, 26);
            this.buttonSensorReadData.TabIndex = 1;
            this.buttonSensorReadData.Text = "Lesen";
            this.buttonSensorReadData.UseVisualStyleBackColor = false;
            this.buttonSensorReadData.Click += new System.EventHandler(this.buttonSensorReadData_Click);

            //
            // chkHideUnSupPids
            //
            this.chkHideUnSupPids.AutoSize = true;
            this.chkHideUnSupPids.Location = new System.Drawing.Point(0, 9);
            this.chkHideUnSupPids.Name = "chkHideUnSupPids";
            this.chkHideUnSupPids.Size = new System.Drawing.Size(92, 17);
            this.chkHideUnSupPids.TabIndex = 0;
            this.chkHideUnSupPids.Text = "ShowSupPids";
            this.chkHideUnSupPids.UseVisualStyleBackColor = true;
            this.chkHideUnSupPids.CheckedChanged += new System.EventHandler(this.chkHideUnSupPids_CheckedChanged);

            //
            // tabPageSensorDiagram
            //
            this.tabPageSensorDiagram.Controls.Add(this.panel6);
            this.tabPageSensorDiagram.Controls.Add(this.panel5);
            this.tabPageSensorDiagram.Controls.Add(this.panel1);
            this.tabPageSensorDiagram.ImageIndex = 6;
            this.tabPageSensorDiagram.Location = new System.Drawing.Point(4, 24);
            this.tabPageSensorDiagram.Name = "tabPageSensorDiagram";
            this.tabPageSensorDiagram.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSensorDiagram.Size = new System.Drawing.Size(176, 36);
            this.tabPageSensorDiagram.TabIndex = 2;
            this.tabPageSensorDiagram.Text = "Sensordaten - Diagramm";
            this.tabPageSensorDiagram.UseVisualStyleBackColor = true;

            //
            // panel6
            //
            this.panel6.Controls.Add(this.zedGraphSensorData);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 32);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(170, 0);
            this.panel6.TabIndex = 2;

            //
            // zedGraphSensorData
            //
            this.zedGraphSensorData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphSensorData.EditButtons = System.Windows.Forms.MouseButtons.Left;
            this.zedGraphSensorData.IsEnableHZoom = false;
            this.zedGraphSensorData.IsEnableVZoom = false;
            this.zedGraphSensorData.IsShowContextMenu = false;
            this.zedGraphSensorData.IsShowPointValues = true;
            this.zedGraphSensorData.Location = new System.Drawing.Point(0, 0);
            this.zedGraphSensorData.Name = "zedGraphSensorData";
            this.zedGraphSensorData.PanModifierKeys = System.Windows.Forms.Keys.None;
            this.zedGraphSensorData.ScrollGrace = 0;
            this.zedGraphSensorData.ScrollMaxX = 0;
            this.zedGraphSensorData.ScrollMaxY = 0;
            this.zedGraphSensorData.ScrollMaxY2 = 0;
            this.zedGraphSensorData.ScrollMinX = 0;
            this.zedGraphSensorData.ScrollMinY = 0;
            this.zedGraphSensorData.ScrollMinY2 = 0;
            this.zedGraphSensorData.Size = new System.Drawing.Size(170, 0);
            this.zedGraphSensorData.TabIndex = 0;
            this.zedGraphSensorData.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.zedGraphSensorData_PointValueEvent);


            //
            // panel5
            //
            this.panel5.Controls.Add(this.comboSensorTime);
            this.panel5.Controls.Add(this.labelSensorGraphTimeDesc);
            this.panel5.Controls.Add(this.numericSensorGraphRefreshData);
            this.panel5.Controls.Add(this.labelRefreshIntervalGraph);
            this.panel5.Controls.Add(this.buttonSensorGraphStopData);
            this.panel5.Controls.Add(this.buttonSensorGraphReadData);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(3, -28);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(170, 61);
            this.panel5.TabIndex = 1;

            //
            // comboSensorTime
            //
            this.comboSensorTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboSensorTime.FormattingEnabled = true;
            this.comboSensorTime.Location = new System.Drawing.Point(408, 38);
            this.comboSensorTime.Name = "comboSensorTime";
            this.comboSensorTime.Size = new System.Drawing.Size(114, 21);
            this.comboSensorTime.TabIndex = 11;

            //
            // labelSensorGraphTimeDesc
            //
            this.labelSensorGraphTimeDesc.AutoSize = true;
            this.labelSensorGraphTimeDesc.Location = new System.Drawing.Point(405, 10);
            this.labelSensorGraphTimeDesc.Name = "labelSensorGraphTimeDesc";
            this.labelSensorGraphTimeDesc.Size = new System.Drawing.Size(70, 13);
            this.labelSensorGraphTimeDesc.TabIndex = 10;
            this.labelSensorGraphTimeDesc.Text = "Zeitachse (Y)";

            //
            // numericSensorGraphRefreshData
            //
            this.numericSensorGraphRefreshData.Location = new System.Drawing.Point(242, 38);
            this.numericSensorGraphRefreshData.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericSensorGraphRefreshData.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericSensorGraphRefreshData.Name = "numericSensorGraphRefreshData";
            this.numericSensorGraphRefreshData.Size = new System.Drawing.Size(85, 20);
            this.numericSensorGraphRefreshData.TabIndex = 9;
            this.numericSensorGraphRefreshData.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});

            //
            // labelRefreshIntervalGraph
            //
            this.labelRefreshIntervalGraph.AutoSize = true;
            this.labelRefreshIntervalGraph.Location = new System.Drawing.Point(239, 10);
            this.labelRefreshIntervalGraph.Name = "labelRefreshIntervalGraph";
            this.labelRefreshIntervalGraph.Size = new System.Drawing.Size(134, 13);
            this.labelRefreshIntervalGraph.TabIndex = 8;
            this.labelRefreshIntervalGraph.Text = "Aktualisierungsinterval (ms)";

            //
            // buttonSensorGraphStopData
            //
            this.buttonSensorGraphStopData.BackColor = System.Drawing.Color.Transparent;
            this.buttonSensorGraphStopData.Enabled = false;
            this.buttonSensorGraphStopData.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonSensorGraphStopData.ImageIndex = 2;
            this.buttonSensorGraphStopData.ImageList = imageListMain;
            this.buttonSensorGraphStopData.Location = new System.Drawing.Point(98, 35);
            this.buttonSensorGraphStopData.Name = "buttonSensorGraphStopData";
            this.buttonSensorGraphStopData.Size = new System.Drawing.Size(92, 26);
            this.buttonSensorGraphStopData.TabIndex = 7;
            this.buttonSensorGraphStopData.Text = "Stop";
            this.buttonSensorGraphStopData.UseVisualStyleBackColor = false;
            this.buttonSensorGraphStopData.Click += new System.EventHandler(this.buttonSensorGraphStopData_Click);

            //
            // buttonSensorGraphReadData
            //
            this.buttonSensorGraphReadData.BackColor = System.Drawing.Color.Transparent;
            this.buttonSensorGraphReadData.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonSensorGraphReadData.ImageIndex = 1;
            this.buttonSensorGraphReadData.ImageList = imageListMain;
            this.buttonSensorGraphReadData.Location = new System.Drawing.Point(0, 35);
            this.buttonSensorGraphReadData.Name = "buttonSensorGraphReadData";
            this.buttonSensorGraphReadData.Size = new System.Drawing.Size(92, 26);
            this.buttonSensorGraphReadData.TabIndex = 6;
            this.buttonSensorGraphReadData.Text = "Lesen";
            this.buttonSensorGraphReadData.UseVisualStyleBackColor = false;
            this.buttonSensorGraphReadData.Click += new System.EventHandler(this.buttonSensorGraphReadData_Click);

            //
            // panel1
            //
            this.panel1.Controls.Add(this.comboSensorDiagrammPID);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(170, 29);
            this.panel1.TabIndex = 0;

            //
            // comboSensorDiagrammPID
            //
            this.comboSensorDiagrammPID.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboSensorDiagrammPID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboSensorDiagrammPID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSensorDiagrammPID.FormattingEnabled = true;
            this.comboSensorDiagrammPID.Location = new System.Drawing.Point(0, 0);
            this.comboSensorDiagrammPID.Name = "comboSensorDiagrammPID";
            this.comboSensorDiagrammPID.Size = new System.Drawing.Size(170, 21);
            this.comboSensorDiagrammPID.TabIndex = 0;


            //
            // tabPageSensorCockpit
            //
            this.tabPageSensorCockpit.BackColor = System.Drawing.Color.White;
            this.tabPageSensorCockpit.Controls.Add(this.panel10);
            this.tabPageSensorCockpit.Controls.Add(this.panel9);
            this.tabPageSensorCockpit.ImageIndex = 17;
            this.tabPageSensorCockpit.Location = new System.Drawing.Point(4, 24);
            this.tabPageSensorCockpit.Name = "tabPageSensorCockpit";
            this.tabPageSensorCockpit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSensorCockpit.Size = new System.Drawing.Size(176, 36);
            this.tabPageSensorCockpit.TabIndex = 3;
            this.tabPageSensorCockpit.Text = "Sensordaten - Cockpit";

            //
            // panel10
            //
            this.panel10.BackColor = System.Drawing.Color.White;
            this.panel10.Controls.Add(this.labelGaugeRPM);
            this.panel10.Controls.Add(this.labelGaugeSpeed);
            this.panel10.Controls.Add(this.gaugeSpeed);
            this.panel10.Controls.Add(this.gaugeRPM);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(3, 3);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(170, 0);
            this.panel10.TabIndex = 15;

            //
            // labelGaugeRPM
            //
            this.labelGaugeRPM.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGaugeRPM.Location = new System.Drawing.Point(292, 3);
            this.labelGaugeRPM.Name = "labelGaugeRPM";
            this.labelGaugeRPM.Size = new System.Drawing.Size(261, 30);
            this.labelGaugeRPM.TabIndex = 20;
            this.labelGaugeRPM.Text = "RPM  *100";
            this.labelGaugeRPM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            //
            // labelGaugeSpeed
            //
            this.labelGaugeSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGaugeSpeed.Location = new System.Drawing.Point(3, 3);
            this.labelGaugeSpeed.Name = "labelGaugeSpeed";
            this.labelGaugeSpeed.Size = new System.Drawing.Size(261, 30);
            this.labelGaugeSpeed.TabIndex = 19;
            this.labelGaugeSpeed.Text = "Geschwindigkeit";
            this.labelGaugeSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            //
            // gaugeSpeed
            //
            this.gaugeSpeed.BaseArcColor = System.Drawing.Color.DimGray;
            this.gaugeSpeed.BaseArcRadius = 120;
            this.gaugeSpeed.BaseArcStart = 120;
            this.gaugeSpeed.BaseArcSweep = 250;
            this.gaugeSpeed.BaseArcWidth = 2;
            this.gaugeSpeed.Cap_Idx = ((byte)(0));
            this.gaugeSpeed.CapColors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black};
            this.gaugeSpeed.CapPosition = new System.Drawing.Point(10, 10);
            this.gaugeSpeed.CapsPosition = new System.Drawing.Point[] {
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10)};
            this.gaugeSpeed.CapsText = new string[] {
        "",
        "",
        "",
        "",
        ""};
            this.gaugeSpeed.CapText = "";
            this.gaugeSpeed.Center = new System.Drawing.Point(125, 125);
            this.gaugeSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gaugeSpeed.Location = new System.Drawing.Point(3, 31);
            this.gaugeSpeed.MaxValue = 260F;
            this.gaugeSpeed.MinValue = 0F;
            this.gaugeSpeed.Name = "gaugeSpeed";
            this.gaugeSpeed.NeedleColor1 = TELDAFEN.CarDiagnosticCenter.UI.Controls.Gauge.AGauge.NeedleColorEnum.Gray;
            this.gaugeSpeed.NeedleColor2 = System.Drawing.Color.DimGray;
            this.gaugeSpeed.NeedleRadius = 115;
            this.gaugeSpeed.NeedleType = 0;
            this.gaugeSpeed.NeedleWidth = 3;
            this.gaugeSpeed.Range_Idx = ((byte)(1));
            this.gaugeSpeed.RangeColor = System.Drawing.Color.LightCoral;
            this.gaugeSpeed.RangeEnabled = true;
            this.gaugeSpeed.RangeEndValue = 260F;
            this.gaugeSpeed.RangeInnerRadius = 105;
            this.gaugeSpeed.RangeOuterRadius = 120;
            this.gaugeSpeed.RangesColor = new System.Drawing.Color[] {
        System.Drawing.Color.LightSteelBlue,
        System.Drawing.Color.LightCoral,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control};
            this.gaugeSpeed.RangesEnabled = new bool[] {
        true,
        true,
        false,
        false,
        false};
            this.gaugeSpeed.RangesEndValue = new float[] {
        200F,
        260F,
        0F,
        0F,
        0F};
            this.gaugeSpeed.RangesInnerRadius = new int[] {
        105,
        105,
        70,
        70,
        70};
            this.gaugeSpeed.RangesOuterRadius = new int[] {
        120,
        120,
        80,
        80,
        80};
            this.gaugeSpeed.RangesStartValue = new float[] {
        0F,
        200F,
        0F,
        0F,
        0F};
            this.gaugeSpeed.RangeStartValue = 200F;
            this.gaugeSpeed.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.gaugeSpeed.ScaleLinesInterInnerRadius = 110;
            this.gaugeSpeed.ScaleLinesInterOuterRadius = 120;
            this.gaugeSpeed.ScaleLinesInterWidth = 1;
            this.gaugeSpeed.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.gaugeSpeed.ScaleLinesMajorInnerRadius = 105;
            this.gaugeSpeed.ScaleLinesMajorOuterRadius = 120;
            this.gaugeSpeed.ScaleLinesMajorStepValue = 20F;
            this.gaugeSpeed.ScaleLinesMajorWidth = 2;
            this.gaugeSpeed.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.gaugeSpeed.ScaleLinesMinorInnerRadius = 115;
            this.gaugeSpeed.ScaleLinesMinorNumOf = 9;
            this.gaugeSpeed.ScaleLinesMinorOuterRadius = 120;
            this.gaugeSpeed.ScaleLinesMinorWidth = 1;
            this.gaugeSpeed.ScaleNumbersColor = System.Drawing.Color.Black;
            this.gaugeSpeed.ScaleNumbersFormat = null;
            this.gaugeSpeed.ScaleNumbersRadius = 90;
            this.gaugeSpeed.ScaleNumbersRotation = 0;
            this.gaugeSpeed.ScaleNumbersStartScaleLine = 1;
            this.gaugeSpeed.ScaleNumbersStepScaleLines = 1;
            this.gaugeSpeed.Size = new System.Drawing.Size(261, 238);
            this.gaugeSpeed.TabIndex = 17;
            this.gaugeSpeed.Text = "aGauge1";
            this.gaugeSpeed.Value = 0F;

            //
            // gaugeRPM
            //
            this.gaugeRPM.BackColor = System.Drawing.Color.White;
            this.gaugeRPM.BaseArcColor = System.Drawing.Color.DimGray;
            this.gaugeRPM.BaseArcRadius = 120;
            this.gaugeRPM.BaseArcStart = 120;
            this.gaugeRPM.BaseArcSweep = 250;
            this.gaugeRPM.BaseArcWidth = 2;
            this.gaugeRPM.Cap_Idx = ((byte)(0));
            this.gaugeRPM.CapColors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black};
            this.gaugeRPM.CapPosition = new System.Drawing.Point(10, 10);
            this.gaugeRPM.CapsPosition = new System.Drawing.Point[] {
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10)};
            this.gaugeRPM.CapsText = new string[] {
        "",
        "",
        "",
        "",
        ""};
            this.gaugeRPM.CapText = "";
            this.gaugeRPM.Center = new System.Drawing.Point(125, 125);
            this.gaugeRPM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gaugeRPM.Location = new System.Drawing.Point(297, 31);
            this.gaugeRPM.MaxValue = 90F;
            this.gaugeRPM.MinValue = 0F;
            this.gaugeRPM.Name = "gaugeRPM";
            this.gaugeRPM.NeedleColor1 = TELDAFEN.CarDiagnosticCenter.UI.Controls.Gauge.AGauge.NeedleColorEnum.Gray;
            this.gaugeRPM.NeedleColor2 = System.Drawing.Color.DimGray;
            this.gaugeRPM.NeedleRadius = 115;
            this.gaugeRPM.NeedleType = 0;
            this.gaugeRPM.NeedleWidth = 3;
            this.gaugeRPM.Range_Idx = ((byte)(1));
            this.gaugeRPM.RangeColor = System.Drawing.Color.LightCoral;
            this.gaugeRPM.RangeEnabled = true;
            this.gaugeRPM.RangeEndValue = 90F;
            this.gaugeRPM.RangeInnerRadius = 105;
            this.gaugeRPM.RangeOuterRadius = 120;
            this.gaugeRPM.RangesColor = new System.Drawing.Color[] {
        System.Drawing.Color.LightSteelBlue,
        System.Drawing.Color.LightCoral,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control};
            this.gaugeRPM.RangesEnabled = new bool[] {
        true,
        true,
        false,
        false,
        false};
            this.gaugeRPM.RangesEndValue = new float[] {
        60F,
        90F,
        0F,
        0F,
        0F};
            this.gaugeRPM.RangesInnerRadius = new int[] {
        105,
        105,
        70,
        70,
        70};
            this.gaugeRPM.RangesOuterRadius = new int[] {
        120,
        120,
        80,
        80,
        80};
            this.gaugeRPM.RangesStartValue = new float[] {
        0F,
        60F,
        0F,
        0F,
        0F};
            this.gaugeRPM.RangeStartValue = 60F;
            this.gaugeRPM.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.gaugeRPM.ScaleLinesInterInnerRadius = 110;
            this.gaugeRPM.ScaleLinesInterOuterRadius = 120;
            this.gaugeRPM.ScaleLinesInterWidth = 1;
            this.gaugeRPM.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.gaugeRPM.ScaleLinesMajorInnerRadius = 105;
            this.gaugeRPM.ScaleLinesMajorOuterRadius = 120;
            this.gaugeRPM.ScaleLinesMajorStepValue = 10F;
            this.gaugeRPM.ScaleLinesMajorWidth = 2;
            this.gaugeRPM.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.gaugeRPM.ScaleLinesMinorInnerRadius = 115;
            this.gaugeRPM.ScaleLinesMinorNumOf = 9;
            this.gaugeRPM.ScaleLinesMinorOuterRadius = 120;
            this.gaugeRPM.ScaleLinesMinorWidth = 1;
            this.gaugeRPM.ScaleNumbersColor = System.Drawing.Color.Black;
            this.gaugeRPM.ScaleNumbersFormat = null;
            this.gaugeRPM.ScaleNumbersRadius = 90;
            this.gaugeRPM.ScaleNumbersRotation = 0;
            this.gaugeRPM.ScaleNumbersStartScaleLine = 1;
            this.gaugeRPM.ScaleNumbersStepScaleLines = 1;
            this.gaugeRPM.Size = new System.Drawing.Size(270, 238);
            this.gaugeRPM.TabIndex = 18;
            this.gaugeRPM.Text = "aGauge1";
            this.gaugeRPM.Value = 0F;

            //
            // panel9
            //
            this.panel9.Controls.Add(this.buttonSensorGaugeStop);
            this.panel9.Controls.Add(this.buttonSensorGaugeStart);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Location = new System.Drawing.Point(3, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(170, 33);
            this.panel9.TabIndex = 14;

            

            //
            // buttonSensorGaugeStop
            //
            this.buttonSensorGaugeStop.BackColor = System.Drawing.Color.Transparent;
            this.buttonSensorGaugeStop.Enabled = false;
            this.buttonSensorGaugeStop.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonSensorGaugeStop.ImageIndex = 2;
            this.buttonSensorGaugeStop.ImageList = imageListMain;
            this.buttonSensorGaugeStop.Location = new System.Drawing.Point(98, 7);
            this.buttonSensorGaugeStop.Name = "buttonSensorGaugeStop";
            this.buttonSensorGaugeStop.Size = new System.Drawing.Size(92, 26);
            this.buttonSensorGaugeStop.TabIndex = 15;
            this.buttonSensorGaugeStop.Text = "Stop";
            this.buttonSensorGaugeStop.UseVisualStyleBackColor = false;
            this.buttonSensorGaugeStop.Click += new System.EventHandler(this.buttonSensorGaugeStop_Click);

            //
            // buttonSensorGaugeStart
            //
            this.buttonSensorGaugeStart.BackColor = System.Drawing.Color.Transparent;
            this.buttonSensorGaugeStart.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonSensorGaugeStart.ImageIndex = 1;
            this.buttonSensorGaugeStart.ImageList = imageListMain;
            this.buttonSensorGaugeStart.Location = new System.Drawing.Point(0, 7);
            this.buttonSensorGaugeStart.Name = "buttonSensorGaugeStart";
            this.buttonSensorGaugeStart.Size = new System.Drawing.Size(92, 26);
            this.buttonSensorGaugeStart.TabIndex = 14;
            this.buttonSensorGaugeStart.Text = "Start";
            this.buttonSensorGaugeStart.UseVisualStyleBackColor = false;
            this.buttonSensorGaugeStart.Click += new System.EventHandler(this.buttonSensorGaugeStart_Click);


            
            


            //
            // tabPage4
            //
            this.tabPage4.Controls.Add(this.tabCtrlErrDiag);
            this.tabPage4.Controls.Add(this.panel7);
            this.tabPage4.Location = new System.Drawing.Point(4, 24);
            this.tabPage4.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage4.Size = new System.Drawing.Size(672, 339);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Tag = "3";
            this.tabPage4.Text = "Fehlerdiagnose";
            this.tabPage4.UseVisualStyleBackColor = true;




            //
            // tabCtrlErrDiag
            //
            this.tabCtrlErrDiag.Controls.Add(this.tabPageFreezeFrame);
            this.tabCtrlErrDiag.Controls.Add(this.tabPageStoredError);
            this.tabCtrlErrDiag.Controls.Add(this.tabPagePendingError);
            this.tabCtrlErrDiag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlErrDiag.ImageList = imageListMain;
            this.tabCtrlErrDiag.ItemSize = new System.Drawing.Size(20, 20);
            this.tabCtrlErrDiag.Location = new System.Drawing.Point(4, 4);
            this.tabCtrlErrDiag.myBackColor = System.Drawing.SystemColors.Control;
            this.tabCtrlErrDiag.Name = "tabCtrlErrDiag";
            this.tabCtrlErrDiag.SelectedIndex = 0;
            this.tabCtrlErrDiag.ShowTabItems = true;
            this.tabCtrlErrDiag.Size = new System.Drawing.Size(664, 302);
            this.tabCtrlErrDiag.TabIndex = 3;
            this.tabCtrlErrDiag.SelectedIndexChanged += new System.EventHandler(this.tabCtrlBottom_SelectedIndexChanged);
            
            //
            // tabPageFreezeFrame
            //
            this.tabPageFreezeFrame.Controls.Add(this.panelFreezeFrameBottom);
            this.tabPageFreezeFrame.Controls.Add(this.panelFreezeFrameTop);
            this.tabPageFreezeFrame.ImageIndex = 5;
            this.tabPageFreezeFrame.Location = new System.Drawing.Point(4, 24);
            this.tabPageFreezeFrame.Name = "tabPageFreezeFrame";
            this.tabPageFreezeFrame.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFreezeFrame.Size = new System.Drawing.Size(656, 274);
            this.tabPageFreezeFrame.TabIndex = 2;
            this.tabPageFreezeFrame.Text = "Freeze Frame Daten";
            this.tabPageFreezeFrame.UseVisualStyleBackColor = true;

            //
            // panelFreezeFrameBottom
            //
            this.panelFreezeFrameBottom.Controls.Add(this.glListFreezeFrame);
            this.panelFreezeFrameBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFreezeFrameBottom.Location = new System.Drawing.Point(3, 33);
            this.panelFreezeFrameBottom.Name = "panelFreezeFrameBottom";
            this.panelFreezeFrameBottom.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelFreezeFrameBottom.Size = new System.Drawing.Size(650, 238);
            this.panelFreezeFrameBottom.TabIndex = 2;

            //
            // glListFreezeFrame
            //
            this.glListFreezeFrame.AllowColumnResize = true;
            this.glListFreezeFrame.AllowMultiselect = false;
            this.glListFreezeFrame.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glListFreezeFrame.AlternatingColors = false;
            this.glListFreezeFrame.AutoHeight = true;
            this.glListFreezeFrame.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glListFreezeFrame.BackgroundStretchToFit = true;
            glColumnFreezeFramePid.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumnFreezeFramePid.CheckBoxes = false;
            glColumnFreezeFramePid.ImageIndex = -1;
            glColumnFreezeFramePid.Name = "Name";
            glColumnFreezeFramePid.NumericSort = false;
            glColumnFreezeFramePid.Text = "PID";
            glColumnFreezeFramePid.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnFreezeFramePid.Width = 40;
            glColumnFreezeFrameSensor.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumnFreezeFrameSensor.CheckBoxes = false;
            glColumnFreezeFrameSensor.ImageIndex = -1;
            glColumnFreezeFrameSensor.Name = "Namex";
            glColumnFreezeFrameSensor.NumericSort = false;
            glColumnFreezeFrameSensor.Text = "Sensor";
            glColumnFreezeFrameSensor.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnFreezeFrameSensor.Width = 300;
            glColumnFreezeFrameValue.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumnFreezeFrameValue.CheckBoxes = false;
            glColumnFreezeFrameValue.ImageIndex = -1;
            glColumnFreezeFrameValue.Name = "Namexx";
            glColumnFreezeFrameValue.NumericSort = false;
            glColumnFreezeFrameValue.Text = "Wert";
            glColumnFreezeFrameValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            glColumnFreezeFrameValue.Width = 100;
            glColumnFreezeFrameExtra.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumnFreezeFrameExtra.CheckBoxes = false;
            glColumnFreezeFrameExtra.ImageIndex = -1;
            glColumnFreezeFrameExtra.Name = "Namexxx";
            glColumnFreezeFrameExtra.NumericSort = false;
            glColumnFreezeFrameExtra.Text = "Column";
            glColumnFreezeFrameExtra.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnFreezeFrameExtra.Width = 50;
            this.glListFreezeFrame.Columns.AddRange(new GLColumn [] {
            glColumnFreezeFramePid,
            glColumnFreezeFrameSensor,
            glColumnFreezeFrameValue,
            glColumnFreezeFrameExtra});
            this.glListFreezeFrame.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glListFreezeFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glListFreezeFrame.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.glListFreezeFrame.FullRowSelect = true;
            this.glListFreezeFrame.GridColor = System.Drawing.Color.LightGray;
            this.glListFreezeFrame.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glListFreezeFrame.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glListFreezeFrame.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glListFreezeFrame.HeaderHeight = 22;
            this.glListFreezeFrame.HeaderVisible = true;
            this.glListFreezeFrame.HeaderWordWrap = false;
            this.glListFreezeFrame.HotColumnTracking = false;
            this.glListFreezeFrame.HotItemTracking = false;
            this.glListFreezeFrame.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glListFreezeFrame.HoverEvents = false;
            this.glListFreezeFrame.HoverTime = 1;
            this.glListFreezeFrame.IgnoreCheckBoxClicks = false;
            this.glListFreezeFrame.ImageList = null;
            this.glListFreezeFrame.ItemHeight = 21;
            this.glListFreezeFrame.ItemWordWrap = false;
            this.glListFreezeFrame.Location = new System.Drawing.Point(0, 5);
            this.glListFreezeFrame.Name = "glListFreezeFrame";
            this.glListFreezeFrame.ScrollToBottom = false;
            this.glListFreezeFrame.Selectable = true;
            this.glListFreezeFrame.SelectedTextColor = System.Drawing.Color.Black;
            this.glListFreezeFrame.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            this.glListFreezeFrame.ShowBorder = false;
            this.glListFreezeFrame.ShowBorderRect = true;
            this.glListFreezeFrame.ShowFocusRect = false;
            this.glListFreezeFrame.Size = new System.Drawing.Size(650, 233);
            this.glListFreezeFrame.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glListFreezeFrame.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glListFreezeFrame.TabIndex = 2;
            this.glListFreezeFrame.Text = "glacialList1";
            //
            // panelFreezeFrameTop
            //
            this.panelFreezeFrameTop.BackColor = System.Drawing.SystemColors.Control;
            this.panelFreezeFrameTop.Controls.Add(this.lblFreezeFrameDTCDesc);
            this.panelFreezeFrameTop.Controls.Add(this.lblFreezeFrameDTC);
            this.panelFreezeFrameTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFreezeFrameTop.Location = new System.Drawing.Point(3, 3);
            this.panelFreezeFrameTop.Name = "panelFreezeFrameTop";
            this.panelFreezeFrameTop.Size = new System.Drawing.Size(650, 30);
            this.panelFreezeFrameTop.TabIndex = 0;

            //
            // lblFreezeFrameDTCDesc
            //
            this.lblFreezeFrameDTCDesc.BackColor = System.Drawing.Color.White;
            this.lblFreezeFrameDTCDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFreezeFrameDTCDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFreezeFrameDTCDesc.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFreezeFrameDTCDesc.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFreezeFrameDTCDesc.Location = new System.Drawing.Point(81, 0);
            this.lblFreezeFrameDTCDesc.Name = "lblFreezeFrameDTCDesc";
            this.lblFreezeFrameDTCDesc.Size = new System.Drawing.Size(569, 30);
            this.lblFreezeFrameDTCDesc.TabIndex = 1;
            this.lblFreezeFrameDTCDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblFreezeFrameDTC
            //
            this.lblFreezeFrameDTC.BackColor = System.Drawing.SystemColors.Info;
            this.lblFreezeFrameDTC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFreezeFrameDTC.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFreezeFrameDTC.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFreezeFrameDTC.Location = new System.Drawing.Point(0, 0);
            this.lblFreezeFrameDTC.Name = "lblFreezeFrameDTC";
            this.lblFreezeFrameDTC.Size = new System.Drawing.Size(81, 30);
            this.lblFreezeFrameDTC.TabIndex = 0;
            this.lblFreezeFrameDTC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
 
            //
            // tabPageStoredError
            //
            this.tabPageStoredError.Controls.Add(this.glListStoredError);
            this.tabPageStoredError.ImageIndex = 5;
            this.tabPageStoredError.Location = new System.Drawing.Point(4, 24);
            this.tabPageStoredError.Name = "tabPageStoredError";
            this.tabPageStoredError.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStoredError.Size = new System.Drawing.Size(176, 7);
            this.tabPageStoredError.TabIndex = 0;
            this.tabPageStoredError.Text = "Gespeicherte Fehler";
            this.tabPageStoredError.UseVisualStyleBackColor = true;

            //
            // glListStoredError
            //
            this.glListStoredError.AllowColumnResize = true;
            this.glListStoredError.AllowMultiselect = false;
            this.glListStoredError.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glListStoredError.AlternatingColors = false;
            this.glListStoredError.AutoHeight = true;
            this.glListStoredError.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glListStoredError.BackgroundStretchToFit = true;
            glColumnStoredErrorIcon.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumnStoredErrorIcon.CheckBoxes = false;
            glColumnStoredErrorIcon.ImageIndex = -1;
            glColumnStoredErrorIcon.Name = "Icon";
            glColumnStoredErrorIcon.NumericSort = false;
            glColumnStoredErrorIcon.Text = "Column";
            glColumnStoredErrorIcon.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnStoredErrorIcon.Width = 20;
            glColumnStoredErrorCode.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumnStoredErrorCode.CheckBoxes = false;
            glColumnStoredErrorCode.ImageIndex = -1;
            glColumnStoredErrorCode.Name = "Name";
            glColumnStoredErrorCode.NumericSort = false;
            glColumnStoredErrorCode.Text = "PID";
            glColumnStoredErrorCode.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnStoredErrorCode.Width = 65;
            glColumnStoredErrorDesc.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumnStoredErrorDesc.CheckBoxes = false;
            glColumnStoredErrorDesc.ImageIndex = -1;
            glColumnStoredErrorDesc.Name = "Namex";
            glColumnStoredErrorDesc.NumericSort = false;
            glColumnStoredErrorDesc.Text = "Sensor";
            glColumnStoredErrorDesc.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnStoredErrorDesc.Width = 500;
            this.glListStoredError.Columns.AddRange(new GLColumn [] {
            glColumnStoredErrorIcon,
            glColumnStoredErrorCode,
            glColumnStoredErrorDesc});
            this.glListStoredError.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glListStoredError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glListStoredError.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.glListStoredError.FullRowSelect = true;
            this.glListStoredError.GridColor = System.Drawing.Color.LightGray;
            this.glListStoredError.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glListStoredError.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glListStoredError.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glListStoredError.HeaderHeight = 22;
            this.glListStoredError.HeaderVisible = true;
            this.glListStoredError.HeaderWordWrap = false;
            this.glListStoredError.HotColumnTracking = false;
            this.glListStoredError.HotItemTracking = false;
            this.glListStoredError.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glListStoredError.HoverEvents = false;
            this.glListStoredError.HoverTime = 1;
            this.glListStoredError.IgnoreCheckBoxClicks = false;
            this.glListStoredError.ImageList = imageListMain;
            this.glListStoredError.ItemHeight = 21;
            this.glListStoredError.ItemWordWrap = false;
            this.glListStoredError.Location = new System.Drawing.Point(3, 3);
            this.glListStoredError.Name = "glListStoredError";
            this.glListStoredError.ScrollToBottom = false;
            this.glListStoredError.Selectable = true;
            this.glListStoredError.SelectedTextColor = System.Drawing.Color.Black;
            this.glListStoredError.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            this.glListStoredError.ShowBorder = false;
            this.glListStoredError.ShowBorderRect = true;
            this.glListStoredError.ShowFocusRect = false;
            this.glListStoredError.Size = new System.Drawing.Size(170, 1);
            this.glListStoredError.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glListStoredError.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glListStoredError.TabIndex = 3;
            this.glListStoredError.Text = "glacialList1";

            //
            // tabPagePendingError
            //
            this.tabPagePendingError.Controls.Add(this.glListPendingError);
            this.tabPagePendingError.ImageIndex = 5;
            this.tabPagePendingError.Location = new System.Drawing.Point(4, 24);
            this.tabPagePendingError.Name = "tabPagePendingError";
            this.tabPagePendingError.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePendingError.Size = new System.Drawing.Size(176, 7);
            this.tabPagePendingError.TabIndex = 1;
            this.tabPagePendingError.Text = "Bestehende Fehler";
            this.tabPagePendingError.UseVisualStyleBackColor = true;
            //
            // glListPendingError
            //
            this.glListPendingError.AllowColumnResize = true;
            this.glListPendingError.AllowMultiselect = false;
            this.glListPendingError.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glListPendingError.AlternatingColors = false;
            this.glListPendingError.AutoHeight = true;
            this.glListPendingError.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glListPendingError.BackgroundStretchToFit = true;
            glColumnPendingErrorIcon.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumnPendingErrorIcon.CheckBoxes = false;
            glColumnPendingErrorIcon.ImageIndex = -1;
            glColumnPendingErrorIcon.Name = "Name";
            glColumnPendingErrorIcon.NumericSort = false;
            glColumnPendingErrorIcon.Text = "PID";
            glColumnPendingErrorIcon.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnPendingErrorIcon.Width = 20;
            glColumnPendingErrorCode.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumnPendingErrorCode.CheckBoxes = false;
            glColumnPendingErrorCode.ImageIndex = -1;
            glColumnPendingErrorCode.Name = "Namex";
            glColumnPendingErrorCode.NumericSort = false;
            glColumnPendingErrorCode.Text = "PID";
            glColumnPendingErrorCode.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnPendingErrorCode.Width = 65;
            glColumnPendingErrorDesc.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumnPendingErrorDesc.CheckBoxes = false;
            glColumnPendingErrorDesc.ImageIndex = -1;
            glColumnPendingErrorDesc.Name = "Namexx";
            glColumnPendingErrorDesc.NumericSort = false;
            glColumnPendingErrorDesc.Text = "Sensor";
            glColumnPendingErrorDesc.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnPendingErrorDesc.Width = 500;
            this.glListPendingError.Columns.AddRange(new GLColumn [] {
            glColumnPendingErrorIcon,
            glColumnPendingErrorCode,
            glColumnPendingErrorDesc});
            this.glListPendingError.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glListPendingError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glListPendingError.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.glListPendingError.FullRowSelect = true;
            this.glListPendingError.GridColor = System.Drawing.Color.LightGray;
            this.glListPendingError.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glListPendingError.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glListPendingError.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glListPendingError.HeaderHeight = 22;
            this.glListPendingError.HeaderVisible = true;
            this.glListPendingError.HeaderWordWrap = false;
            this.glListPendingError.HotColumnTracking = false;
            this.glListPendingError.HotItemTracking = false;
            this.glListPendingError.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glListPendingError.HoverEvents = false;
            this.glListPendingError.HoverTime = 1;
            this.glListPendingError.IgnoreCheckBoxClicks = false;
            this.glListPendingError.ImageList = imageListMain;
            this.glListPendingError.ItemHeight = 21;
            this.glListPendingError.ItemWordWrap = false;
            this.glListPendingError.Location = new System.Drawing.Point(3, 3);
            this.glListPendingError.Name = "glListPendingError";
            this.glListPendingError.ScrollToBottom = false;
            this.glListPendingError.Selectable = true;
            this.glListPendingError.SelectedTextColor = System.Drawing.Color.Black;
            this.glListPendingError.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            this.glListPendingError.ShowBorder = false;
            this.glListPendingError.ShowBorderRect = true;
            this.glListPendingError.ShowFocusRect = false;
            this.glListPendingError.Size = new System.Drawing.Size(170, 1);
            this.glListPendingError.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glListPendingError.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glListPendingError.TabIndex = 4;
            this.glListPendingError.Text = "glacialList1";

            //
            // panel7
            //
            this.panel7.Controls.Add(buttonPrintReportErrorInfo);
            this.panel7.Controls.Add(this.buttonRefreshErrorInfos);
            this.panel7.Controls.Add(this.buttonClearAllEmissionRelatedInfo);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(4, 306);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(664, 29);
            this.panel7.TabIndex = 1;

            //
            // buttonPrintReportErrorInfo
            //
            this.buttonPrintReportErrorInfo.Enabled = false;
            this.buttonPrintReportErrorInfo.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.report;
            this.buttonPrintReportErrorInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrintReportErrorInfo.Location = new System.Drawing.Point(278, 3);
            this.buttonPrintReportErrorInfo.Name = "buttonPrintReportErrorInfo";
            this.buttonPrintReportErrorInfo.Size = new System.Drawing.Size(110, 25);
            this.buttonPrintReportErrorInfo.TabIndex = 4;
            this.buttonPrintReportErrorInfo.Text = "Bericht";
            this.buttonPrintReportErrorInfo.UseVisualStyleBackColor = true;
            this.buttonPrintReportErrorInfo.Click += new System.EventHandler(this.printReportErrorInfo_Click);

            //
            // buttonRefreshErrorInfos
            //
            this.buttonRefreshErrorInfos.BackColor = System.Drawing.Color.Transparent;
            this.buttonRefreshErrorInfos.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonRefreshErrorInfos.ImageIndex = 10;
            this.buttonRefreshErrorInfos.ImageList = imageListMain;
            this.buttonRefreshErrorInfos.Location = new System.Drawing.Point(0, 3);
            this.buttonRefreshErrorInfos.Name = "buttonRefreshErrorInfos";
            this.buttonRefreshErrorInfos.Size = new System.Drawing.Size(156, 25);
            this.buttonRefreshErrorInfos.TabIndex = 1;
            this.buttonRefreshErrorInfos.Text = "Fehlerdiagnose starten";
            this.buttonRefreshErrorInfos.UseVisualStyleBackColor = false;
            this.buttonRefreshErrorInfos.Click += new System.EventHandler(this.buttonRefreshErrorInfos_Click);
            
            //
            // buttonClearAllEmissionRelatedInfo
            //
            this.buttonClearAllEmissionRelatedInfo.BackColor = Color.Transparent;
            this.buttonClearAllEmissionRelatedInfo.Enabled = false;
            this.buttonClearAllEmissionRelatedInfo.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonClearAllEmissionRelatedInfo.ImageIndex = 3;
            this.buttonClearAllEmissionRelatedInfo.ImageList = imageListMain;
            this.buttonClearAllEmissionRelatedInfo.Location = new System.Drawing.Point(162, 3);
            this.buttonClearAllEmissionRelatedInfo.Name = "buttonClearAllEmissionRelatedInfo";
            this.buttonClearAllEmissionRelatedInfo.Size = new System.Drawing.Size(110, 25);
            this.buttonClearAllEmissionRelatedInfo.TabIndex = 0;
            this.buttonClearAllEmissionRelatedInfo.Text = "Fehler löschen";
            this.buttonClearAllEmissionRelatedInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonClearAllEmissionRelatedInfo.UseVisualStyleBackColor = false;
            this.buttonClearAllEmissionRelatedInfo.Click += new System.EventHandler(this.menuItem_ClearAllEmissionRelatedInfos_Click);


            //
            // tabPage12
            //
            this.tabPage12.Controls.Add(this.panelSpeedDiagramm);
            this.tabPage12.Controls.Add(this.panelSpeedBottom);
            this.tabPage12.Controls.Add(this.panelSpeedTop);
            this.tabPage12.Location = new System.Drawing.Point(4, 24);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage12.Size = new System.Drawing.Size(672, 339);
            this.tabPage12.TabIndex = 4;
            this.tabPage12.Tag = "2";
            this.tabPage12.Text = "Beschleundingung";
            this.tabPage12.UseVisualStyleBackColor = true;
            
            //
            // panelSpeedDiagramm
            //
            this.panelSpeedDiagramm.BackColor = System.Drawing.Color.Transparent;
            this.panelSpeedDiagramm.Controls.Add(this.zedGraphSpeed);
            this.panelSpeedDiagramm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSpeedDiagramm.Location = new System.Drawing.Point(3, 54);
            this.panelSpeedDiagramm.Name = "panelSpeedDiagramm";
            this.panelSpeedDiagramm.Size = new System.Drawing.Size(666, 224);
            this.panelSpeedDiagramm.TabIndex = 2;
            //
            // zedGraphSpeed
            //
            this.zedGraphSpeed.ContextMenuStrip = this.contextMenuSpeedGraph;
            this.zedGraphSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphSpeed.EditButtons = System.Windows.Forms.MouseButtons.Left;
            this.zedGraphSpeed.IsShowContextMenu = false;
            this.zedGraphSpeed.IsShowPointValues = true;
            this.zedGraphSpeed.Location = new System.Drawing.Point(0, 0);
            this.zedGraphSpeed.Name = "zedGraphSpeed";
            this.zedGraphSpeed.PanModifierKeys = System.Windows.Forms.Keys.None;
            this.zedGraphSpeed.ScrollGrace = 0;
            this.zedGraphSpeed.ScrollMaxX = 0;
            this.zedGraphSpeed.ScrollMaxY = 0;
            this.zedGraphSpeed.ScrollMaxY2 = 0;
            this.zedGraphSpeed.ScrollMinX = 0;
            this.zedGraphSpeed.ScrollMinY = 0;
            this.zedGraphSpeed.ScrollMinY2 = 0;
            this.zedGraphSpeed.Size = new System.Drawing.Size(666, 224);
            this.zedGraphSpeed.TabIndex = 0;
            this.zedGraphSpeed.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.zedGraphSpeed_PointValueEvent);

            //
            // panelSpeedBottom
            //
            this.panelSpeedBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelSpeedBottom.Controls.Add(this.buttonSpeedStop);
            this.panelSpeedBottom.Controls.Add(this.lblSpeedEnd);
            this.panelSpeedBottom.Controls.Add(this.lblSpeedBegin);
            this.panelSpeedBottom.Controls.Add(this.numericSpeedEnd);
            this.panelSpeedBottom.Controls.Add(this.numericSpeedBegin);
            this.panelSpeedBottom.Controls.Add(this.buttonSpeedStart);
            this.panelSpeedBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSpeedBottom.Location = new System.Drawing.Point(3, 278);
            this.panelSpeedBottom.Name = "panelSpeedBottom";
            this.panelSpeedBottom.Size = new System.Drawing.Size(666, 58);
            this.panelSpeedBottom.TabIndex = 1;

            //
            // buttonSpeedStop
            //
            this.buttonSpeedStop.Enabled = false;
            this.buttonSpeedStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSpeedStop.ImageKey = "stop.bmp";
            this.buttonSpeedStop.ImageList = imageListMain;
            this.buttonSpeedStop.Location = new System.Drawing.Point(100, 32);
            this.buttonSpeedStop.Name = "buttonSpeedStop";
            this.buttonSpeedStop.Size = new System.Drawing.Size(92, 26);
            this.buttonSpeedStop.TabIndex = 5;
            this.buttonSpeedStop.Text = "Stop";
            this.buttonSpeedStop.UseVisualStyleBackColor = true;
            this.buttonSpeedStop.Click += new System.EventHandler(this.buttonSpeedStop_Click);

            //
            // lblSpeedEnd
            //
            this.lblSpeedEnd.AutoSize = true;
            this.lblSpeedEnd.Location = new System.Drawing.Point(362, 11);
            this.lblSpeedEnd.Name = "lblSpeedEnd";
            this.lblSpeedEnd.Size = new System.Drawing.Size(63, 13);
            this.lblSpeedEnd.TabIndex = 4;
            this.lblSpeedEnd.Text = "Stop (km/h)";

            //
            // lblSpeedBegin
            //
            this.lblSpeedBegin.AutoSize = true;
            this.lblSpeedBegin.Location = new System.Drawing.Point(242, 11);
            this.lblSpeedBegin.Name = "lblSpeedBegin";
            this.lblSpeedBegin.Size = new System.Drawing.Size(63, 13);
            this.lblSpeedBegin.TabIndex = 3;
            this.lblSpeedBegin.Text = "Start (km/h)";

            //
            // numericSpeedEnd
            //
            this.numericSpeedEnd.Location = new System.Drawing.Point(365, 37);
            this.numericSpeedEnd.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericSpeedEnd.Name = "numericSpeedEnd";
            this.numericSpeedEnd.Size = new System.Drawing.Size(85, 20);
            this.numericSpeedEnd.TabIndex = 2;
            this.numericSpeedEnd.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});

            //
            // numericSpeedBegin
            //
            this.numericSpeedBegin.Location = new System.Drawing.Point(245, 37);
            this.numericSpeedBegin.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericSpeedBegin.Name = "numericSpeedBegin";
            this.numericSpeedBegin.Size = new System.Drawing.Size(85, 20);
            this.numericSpeedBegin.TabIndex = 1;

            //
            // buttonSpeedStart
            //
            this.buttonSpeedStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSpeedStart.ImageIndex = 1;
            this.buttonSpeedStart.ImageList = imageListMain;
            this.buttonSpeedStart.Location = new System.Drawing.Point(0, 32);
            this.buttonSpeedStart.Name = "buttonSpeedStart";
            this.buttonSpeedStart.Size = new System.Drawing.Size(92, 26);
            this.buttonSpeedStart.TabIndex = 0;
            this.buttonSpeedStart.Text = "Starten";
            this.buttonSpeedStart.UseVisualStyleBackColor = true;
            this.buttonSpeedStart.Click += new System.EventHandler(this.buttonSpeedStart_Click);

            //
            // panelSpeedTop
            //
            this.panelSpeedTop.BackColor = System.Drawing.Color.Transparent;
            this.panelSpeedTop.Controls.Add(this.labelSpeedLabelMeters);
            this.panelSpeedTop.Controls.Add(this.labelDrivenMeter);
            this.panelSpeedTop.Controls.Add(this.labelSpeedLabelRPM);
            this.panelSpeedTop.Controls.Add(this.labelSpeedLabelSpeed);
            this.panelSpeedTop.Controls.Add(this.labelSpeedLabelTime);
            this.panelSpeedTop.Controls.Add(this.labelSpeedTimeMeter);
            this.panelSpeedTop.Controls.Add(this.labelRpmMeter);
            this.panelSpeedTop.Controls.Add(this.labelSpeedLabelMeter);
            this.panelSpeedTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSpeedTop.Location = new System.Drawing.Point(3, 3);
            this.panelSpeedTop.Name = "panelSpeedTop";
            this.panelSpeedTop.Size = new System.Drawing.Size(666, 51);
            this.panelSpeedTop.TabIndex = 0;

            //
            // labelSpeedLabelMeters
            //
            this.labelSpeedLabelMeters.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpeedLabelMeters.Location = new System.Drawing.Point(590, 9);
            this.labelSpeedLabelMeters.Name = "labelSpeedLabelMeters";
            this.labelSpeedLabelMeters.Size = new System.Drawing.Size(28, 28);
            this.labelSpeedLabelMeters.TabIndex = 8;
            this.labelSpeedLabelMeters.Text = "m";

            //
            // labelDrivenMeter
            //
            this.labelDrivenMeter.BackColor = System.Drawing.Color.Black;
            this.labelDrivenMeter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDrivenMeter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDrivenMeter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelDrivenMeter.Location = new System.Drawing.Point(495, 8);
            this.labelDrivenMeter.Name = "labelDrivenMeter";
            this.labelDrivenMeter.Size = new System.Drawing.Size(96, 28);
            this.labelDrivenMeter.TabIndex = 7;
            this.labelDrivenMeter.Text = "0,00";
            this.labelDrivenMeter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            //
            // labelSpeedLabelRPM
            //
            this.labelSpeedLabelRPM.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpeedLabelRPM.Location = new System.Drawing.Point(421, 8);
            this.labelSpeedLabelRPM.Name = "labelSpeedLabelRPM";
            this.labelSpeedLabelRPM.Size = new System.Drawing.Size(70, 28);
            this.labelSpeedLabelRPM.TabIndex = 5;
            this.labelSpeedLabelRPM.Text = "U/min";

            //
            // labelSpeedLabelSpeed
            //
            this.labelSpeedLabelSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpeedLabelSpeed.Location = new System.Drawing.Point(256, 8);
            this.labelSpeedLabelSpeed.Name = "labelSpeedLabelSpeed";
            this.labelSpeedLabelSpeed.Size = new System.Drawing.Size(63, 28);
            this.labelSpeedLabelSpeed.TabIndex = 4;
            this.labelSpeedLabelSpeed.Text = "km/h";

            //
            // labelSpeedLabelTime
            //
            this.labelSpeedLabelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpeedLabelTime.Location = new System.Drawing.Point(100, 8);
            this.labelSpeedLabelTime.Name = "labelSpeedLabelTime";
            this.labelSpeedLabelTime.Size = new System.Drawing.Size(58, 28);
            this.labelSpeedLabelTime.TabIndex = 3;
            this.labelSpeedLabelTime.Text = "Zeit";

            //
            // labelSpeedTimeMeter
            //
            this.labelSpeedTimeMeter.BackColor = System.Drawing.Color.Black;
            this.labelSpeedTimeMeter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSpeedTimeMeter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpeedTimeMeter.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelSpeedTimeMeter.Location = new System.Drawing.Point(3, 7);
            this.labelSpeedTimeMeter.Name = "labelSpeedTimeMeter";
            this.labelSpeedTimeMeter.Size = new System.Drawing.Size(100, 28);
            this.labelSpeedTimeMeter.TabIndex = 2;
            this.labelSpeedTimeMeter.Text = "00:00:00";
            this.labelSpeedTimeMeter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            //
            // labelRpmMeter
            //
            this.labelRpmMeter.BackColor = System.Drawing.Color.Black;
            this.labelRpmMeter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelRpmMeter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRpmMeter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelRpmMeter.Location = new System.Drawing.Point(326, 7);
            this.labelRpmMeter.Name = "labelRpmMeter";
            this.labelRpmMeter.Size = new System.Drawing.Size(93, 28);
            this.labelRpmMeter.TabIndex = 1;
            this.labelRpmMeter.Text = "0";
            this.labelRpmMeter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            //
            // labelSpeedLabelMeter
            //
            this.labelSpeedLabelMeter.BackColor = System.Drawing.Color.Black;
            this.labelSpeedLabelMeter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSpeedLabelMeter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpeedLabelMeter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelSpeedLabelMeter.Location = new System.Drawing.Point(162, 7);
            this.labelSpeedLabelMeter.Name = "labelSpeedLabelMeter";
            this.labelSpeedLabelMeter.Size = new System.Drawing.Size(93, 28);
            this.labelSpeedLabelMeter.TabIndex = 0;
            this.labelSpeedLabelMeter.Text = "0";
            this.labelSpeedLabelMeter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            

            //
            // tabPage2
            //
            this.tabPage2.Controls.Add(this.mbTerminal);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(672, 339);
            this.tabPage2.TabIndex = 5;
            this.tabPage2.Tag = "5";
            this.tabPage2.Text = "Terminal";
            this.tabPage2.UseVisualStyleBackColor = true;

            //
            // mbTerminal
            //
            this.mbTerminal.BackColor = System.Drawing.Color.White;
            this.mbTerminal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mbTerminal.Cursor = System.Windows.Forms.Cursors.Default;
            this.mbTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mbTerminal.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mbTerminal.ForeColor = System.Drawing.Color.Black;
            this.mbTerminal.InputString = ">";
            this.mbTerminal.Location = new System.Drawing.Point(3, 3);
            this.mbTerminal.MaxLength = 0;
            this.mbTerminal.Multiline = true;
            this.mbTerminal.Name = "mbTerminal";
            this.mbTerminal.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mbTerminal.Size = new System.Drawing.Size(666, 333);
            this.mbTerminal.TabIndex = 0;

            
            //
            // tabPageCtrlTestData
            //
            this.tabPageCtrlTestData.Controls.Add(this.panel15);
            this.tabPageCtrlTestData.Controls.Add(this.buttonRefreshTestData);
            this.tabPageCtrlTestData.Controls.Add(this.panel14);
        }
    }
}
