using System;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using GlacialComponents.Controls;

using ZedGraph;



using TELDAFEN.CarDiagnosticCenter;











namespace TELDAFEN.CarDiagnosticCenter
{
	public partial class MainForm : KryptonForm
	{
		private void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			GlacialComponents.Controls.GLColumn glColumn1 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn2 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn3 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLItem glItem9 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem25 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem26 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem27 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem10 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem28 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem29 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem30 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem11 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem31 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem32 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem33 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem12 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem34 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem35 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem36 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem13 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem37 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem38 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem39 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem14 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem40 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem41 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem42 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem15 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem43 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem44 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem45 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem16 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem46 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem47 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem48 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLColumn glColumn4 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn5 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumn6 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLItem glItem17 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem49 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem50 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem51 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem18 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem52 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem53 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem54 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem19 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem55 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem56 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem57 = new GlacialComponents.Controls.GLSubItem();
			this.tabPageCtrlTestData.Controls.Add(this.panel13);
			this.tabPageCtrlTestData.Controls.Add(this.panel12);
			this.tabPageCtrlTestData.Location = new System.Drawing.Point(4, 24);
			this.tabPageCtrlTestData.Name = "tabPageCtrlTestData";
			this.tabPageCtrlTestData.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageCtrlTestData.Size = new System.Drawing.Size(672, 339);
			this.tabPageCtrlTestData.TabIndex = 7;
			this.tabPageCtrlTestData.Tag = "6";
			this.tabPageCtrlTestData.Text = "Test Data";
			this.tabPageCtrlTestData.UseVisualStyleBackColor = true;
			// 
			// panel15
			// 
			this.panel15.Controls.Add(this.glSupportedTests);
			this.panel15.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel15.Location = new System.Drawing.Point(3, 148);
			this.panel15.Name = "panel15";
			this.panel15.Padding = new System.Windows.Forms.Padding(5);
			this.panel15.Size = new System.Drawing.Size(666, 160);
			this.panel15.TabIndex = 12;
			// 
			// glSupportedTests
			// 
			this.glSupportedTests.AllowColumnResize = true;
			this.glSupportedTests.AllowMultiselect = false;
			this.glSupportedTests.AlternateBackground = System.Drawing.Color.DarkGreen;
			this.glSupportedTests.AlternatingColors = false;
			this.glSupportedTests.AutoHeight = false;
			this.glSupportedTests.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.glSupportedTests.BackgroundStretchToFit = true;
			glColumn1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn1.CheckBoxes = false;
			glColumn1.ImageIndex = -1;
			glColumn1.Name = "colSensor2";
			glColumn1.NumericSort = false;
			glColumn1.Text = "Sensor";
			glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn1.Width = 200;
			glColumn2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn2.CheckBoxes = false;
			glColumn2.ImageIndex = -1;
			glColumn2.Name = "colSupported2";
			glColumn2.NumericSort = false;
			glColumn2.Text = "Unterstützt";
			glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn2.Width = 90;
			glColumn3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn3.CheckBoxes = false;
			glColumn3.ImageIndex = -1;
			glColumn3.Name = "colCompleted2";
			glColumn3.NumericSort = false;
			glColumn3.Text = "Durchgeführt";
			glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn3.Width = 90;
			this.glSupportedTests.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glColumn1,
            glColumn2,
            glColumn3});
			this.glSupportedTests.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
			this.glSupportedTests.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glSupportedTests.FullRowSelect = true;
			this.glSupportedTests.GridColor = System.Drawing.Color.LightGray;
			this.glSupportedTests.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
			this.glSupportedTests.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
			this.glSupportedTests.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
			this.glSupportedTests.HeaderHeight = 22;
			this.glSupportedTests.HeaderVisible = true;
			this.glSupportedTests.HeaderWordWrap = false;
			this.glSupportedTests.HotColumnTracking = false;
			this.glSupportedTests.HotItemTracking = false;
			this.glSupportedTests.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glSupportedTests.HoverEvents = false;
			this.glSupportedTests.HoverTime = 1;
			this.glSupportedTests.IgnoreCheckBoxClicks = false;
			this.glSupportedTests.ImageList = this.imageListMain;
			this.glSupportedTests.ItemHeight = 20;
			glItem9.BackColor = System.Drawing.Color.White;
			glItem9.ForeColor = System.Drawing.Color.Black;
			glItem9.RowBorderColor = System.Drawing.Color.Black;
			glItem9.RowBorderSize = 0;
			glSubItem25.BackColor = System.Drawing.Color.Empty;
			glSubItem25.Checked = false;
			glSubItem25.ForceText = false;
			glSubItem25.ForeColor = System.Drawing.Color.Black;
			glSubItem25.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem25.ImageIndex = -1;
			glSubItem25.Text = "Katalysator";
			glSubItem26.BackColor = System.Drawing.Color.Empty;
			glSubItem26.Checked = false;
			glSubItem26.ForceText = false;
			glSubItem26.ForeColor = System.Drawing.Color.Black;
			glSubItem26.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem26.ImageIndex = -1;
			glSubItem26.Text = "";
			glSubItem27.BackColor = System.Drawing.Color.Empty;
			glSubItem27.Checked = false;
			glSubItem27.ForceText = false;
			glSubItem27.ForeColor = System.Drawing.Color.Black;
			glSubItem27.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem27.ImageIndex = -1;
			glSubItem27.Text = "";
			glItem9.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            glSubItem25,
            glSubItem26,
            glSubItem27});
			glItem9.Text = "Katalysator";
			glItem9.Visible = true;
			glItem10.BackColor = System.Drawing.Color.White;
			glItem10.ForeColor = System.Drawing.Color.Black;
			glItem10.RowBorderColor = System.Drawing.Color.Black;
			glItem10.RowBorderSize = 0;
			glSubItem28.BackColor = System.Drawing.Color.Empty;
			glSubItem28.Checked = false;
			glSubItem28.ForceText = false;
			glSubItem28.ForeColor = System.Drawing.Color.Black;
			glSubItem28.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem28.ImageIndex = -1;
			glSubItem28.Text = "Katalysator Heizung";
			glSubItem29.BackColor = System.Drawing.Color.Empty;
			glSubItem29.Checked = false;
			glSubItem29.ForceText = false;
			glSubItem29.ForeColor = System.Drawing.Color.Black;
			glSubItem29.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem29.ImageIndex = -1;
			glSubItem29.Text = "";
			glSubItem30.BackColor = System.Drawing.Color.Empty;
			glSubItem30.Checked = false;
			glSubItem30.ForceText = false;
			glSubItem30.ForeColor = System.Drawing.Color.Black;
			glSubItem30.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem30.ImageIndex = -1;
			glSubItem30.Text = "";
			glItem10.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            glSubItem28,
            glSubItem29,
            glSubItem30});
			glItem10.Text = "Katalysator Heizung";
			glItem10.Visible = true;
			glItem11.BackColor = System.Drawing.Color.White;
			glItem11.ForeColor = System.Drawing.Color.Black;
			glItem11.RowBorderColor = System.Drawing.Color.Black;
			glItem11.RowBorderSize = 0;
			glSubItem31.BackColor = System.Drawing.Color.Empty;
			glSubItem31.Checked = false;
			glSubItem31.ForceText = false;
			glSubItem31.ForeColor = System.Drawing.Color.Black;
			glSubItem31.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem31.ImageIndex = -1;
			glSubItem31.Text = "Tankentlüftung";
			glSubItem32.BackColor = System.Drawing.Color.Empty;
			glSubItem32.Checked = false;
			glSubItem32.ForceText = false;
			glSubItem32.ForeColor = System.Drawing.Color.Black;
			glSubItem32.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem32.ImageIndex = -1;
			glSubItem32.Text = "";
			glSubItem33.BackColor = System.Drawing.Color.Empty;
			glSubItem33.Checked = false;
			glSubItem33.ForceText = false;
			glSubItem33.ForeColor = System.Drawing.Color.Black;
			glSubItem33.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem33.ImageIndex = -1;
			glSubItem33.Text = "";
			glItem11.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            glSubItem31,
            glSubItem32,
            glSubItem33});
			glItem11.Text = "Tankentlüftung";
			glItem11.Visible = true;
			glItem12.BackColor = System.Drawing.Color.White;
			glItem12.ForeColor = System.Drawing.Color.Black;
			glItem12.RowBorderColor = System.Drawing.Color.Black;
			glItem12.RowBorderSize = 0;
			glSubItem34.BackColor = System.Drawing.Color.Empty;
			glSubItem34.Checked = false;
			glSubItem34.ForceText = false;
			glSubItem34.ForeColor = System.Drawing.Color.Black;
			glSubItem34.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem34.ImageIndex = -1;
			glSubItem34.Text = "Sekundärluftsystem";
			glSubItem35.BackColor = System.Drawing.Color.Empty;
			glSubItem35.Checked = false;
			glSubItem35.ForceText = false;
			glSubItem35.ForeColor = System.Drawing.Color.Black;
			glSubItem35.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem35.ImageIndex = -1;
			glSubItem35.Text = "";
			glSubItem36.BackColor = System.Drawing.Color.Empty;
			glSubItem36.Checked = false;
			glSubItem36.ForceText = false;
			glSubItem36.ForeColor = System.Drawing.Color.Black;
			glSubItem36.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem36.ImageIndex = -1;
			glSubItem36.Text = "";
			glItem12.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            glSubItem34,
            glSubItem35,
            glSubItem36});
			glItem12.Text = "Sekundärluftsystem";
			glItem12.Visible = true;
			glItem13.BackColor = System.Drawing.Color.White;
			glItem13.ForeColor = System.Drawing.Color.Black;
			glItem13.RowBorderColor = System.Drawing.Color.Black;
			glItem13.RowBorderSize = 0;
			glSubItem37.BackColor = System.Drawing.Color.Empty;
			glSubItem37.Checked = false;
			glSubItem37.ForceText = false;
			glSubItem37.ForeColor = System.Drawing.Color.Black;
			glSubItem37.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem37.ImageIndex = -1;
			glSubItem37.Text = "Klimaanlage";
			glSubItem38.BackColor = System.Drawing.Color.Empty;
			glSubItem38.Checked = false;
			glSubItem38.ForceText = false;
			glSubItem38.ForeColor = System.Drawing.Color.Black;
			glSubItem38.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem38.ImageIndex = -1;
			glSubItem38.Text = "";
			glSubItem39.BackColor = System.Drawing.Color.Empty;
			glSubItem39.Checked = false;
			glSubItem39.ForceText = false;
			glSubItem39.ForeColor = System.Drawing.Color.Black;
			glSubItem39.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem39.ImageIndex = -1;
			glSubItem39.Text = "";
			glItem13.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            glSubItem37,
            glSubItem38,
            glSubItem39});
			glItem13.Text = "Klimaanlage";
			glItem13.Visible = true;
			glItem14.BackColor = System.Drawing.Color.White;
			glItem14.ForeColor = System.Drawing.Color.Black;
			glItem14.RowBorderColor = System.Drawing.Color.Black;
			glItem14.RowBorderSize = 0;
			glSubItem40.BackColor = System.Drawing.Color.Empty;
			glSubItem40.Checked = false;
			glSubItem40.ForceText = false;
			glSubItem40.ForeColor = System.Drawing.Color.Black;
			glSubItem40.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem40.ImageIndex = -1;
			glSubItem40.Text = "Lambdasonde";
			glSubItem41.BackColor = System.Drawing.Color.Empty;
			glSubItem41.Checked = false;
			glSubItem41.ForceText = false;
			glSubItem41.ForeColor = System.Drawing.Color.Black;
			glSubItem41.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem41.ImageIndex = -1;
			glSubItem41.Text = "";
			glSubItem42.BackColor = System.Drawing.Color.Empty;
			glSubItem42.Checked = false;
			glSubItem42.ForceText = false;
			glSubItem42.ForeColor = System.Drawing.Color.Black;
			glSubItem42.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem42.ImageIndex = -1;
			glSubItem42.Text = "";
			glItem14.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            glSubItem40,
            glSubItem41,
            glSubItem42});
			glItem14.Text = "Lambdasonde";
			glItem14.Visible = true;
			glItem15.BackColor = System.Drawing.Color.White;
			glItem15.ForeColor = System.Drawing.Color.Black;
			glItem15.RowBorderColor = System.Drawing.Color.Black;
			glItem15.RowBorderSize = 0;
			glSubItem43.BackColor = System.Drawing.Color.Empty;
			glSubItem43.Checked = false;
			glSubItem43.ForceText = false;
			glSubItem43.ForeColor = System.Drawing.Color.Black;
			glSubItem43.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem43.ImageIndex = -1;
			glSubItem43.Text = "Lambdasonden Heizung";
			glSubItem44.BackColor = System.Drawing.Color.Empty;
			glSubItem44.Checked = false;
			glSubItem44.ForceText = false;
			glSubItem44.ForeColor = System.Drawing.Color.Black;
			glSubItem44.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem44.ImageIndex = -1;
			glSubItem44.Text = "";
			glSubItem45.BackColor = System.Drawing.Color.Empty;
			glSubItem45.Checked = false;
			glSubItem45.ForceText = false;
			glSubItem45.ForeColor = System.Drawing.Color.Black;
			glSubItem45.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem45.ImageIndex = -1;
			glSubItem45.Text = "";
			glItem15.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            glSubItem43,
            glSubItem44,
            glSubItem45});
			glItem15.Text = "Lambdasonden Heizung";
			glItem15.Visible = true;
			glItem16.BackColor = System.Drawing.Color.White;
			glItem16.ForeColor = System.Drawing.Color.Black;
			glItem16.RowBorderColor = System.Drawing.Color.Black;
			glItem16.RowBorderSize = 0;
			glSubItem46.BackColor = System.Drawing.Color.Empty;
			glSubItem46.Checked = false;
			glSubItem46.ForceText = false;
			glSubItem46.ForeColor = System.Drawing.Color.Black;
			glSubItem46.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem46.ImageIndex = -1;
			glSubItem46.Text = "Abgas Rückführung";
			glSubItem47.BackColor = System.Drawing.Color.Empty;
			glSubItem47.Checked = false;
			glSubItem47.ForceText = false;
			glSubItem47.ForeColor = System.Drawing.Color.Black;
			glSubItem47.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem47.ImageIndex = -1;
			glSubItem47.Text = "";
			glSubItem48.BackColor = System.Drawing.Color.Empty;
			glSubItem48.Checked = false;
			glSubItem48.ForceText = false;
			glSubItem48.ForeColor = System.Drawing.Color.Black;
			glSubItem48.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem48.ImageIndex = -1;
			glSubItem48.Text = "";
			glItem16.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            glSubItem46,
            glSubItem47,
            glSubItem48});
			glItem16.Text = "Abgas Rückführung";
			glItem16.Visible = true;
			this.glSupportedTests.Items.AddRange(new GlacialComponents.Controls.GLItem[] {
            glItem9,
            glItem10,
            glItem11,
            glItem12,
            glItem13,
            glItem14,
            glItem15,
            glItem16});
			this.glSupportedTests.ItemWordWrap = false;
			this.glSupportedTests.Location = new System.Drawing.Point(5, 5);
			this.glSupportedTests.Name = "glSupportedTests";
			this.glSupportedTests.ScrollToBottom = false;
			this.glSupportedTests.Selectable = false;
			this.glSupportedTests.SelectedTextColor = System.Drawing.Color.White;
			this.glSupportedTests.SelectionColor = System.Drawing.Color.DarkBlue;
			this.glSupportedTests.ShowBorder = false;
			this.glSupportedTests.ShowBorderRect = true;
			this.glSupportedTests.ShowFocusRect = false;
			this.glSupportedTests.Size = new System.Drawing.Size(656, 150);
			this.glSupportedTests.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
			this.glSupportedTests.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glSupportedTests.TabIndex = 5;
			this.glSupportedTests.Text = "glacialList2";
			// 
			// buttonRefreshTestData
			// 
			this.buttonRefreshTestData.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonRefreshTestData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonRefreshTestData.ImageIndex = 24;
			this.buttonRefreshTestData.ImageList = this.imageListMain;
			this.buttonRefreshTestData.Location = new System.Drawing.Point(3, 308);
			this.buttonRefreshTestData.Name = "buttonRefreshTestData";
			this.buttonRefreshTestData.Size = new System.Drawing.Size(666, 28);
			this.buttonRefreshTestData.TabIndex = 11;
			this.buttonRefreshTestData.Text = "Aktualisieren";
			this.buttonRefreshTestData.UseVisualStyleBackColor = true;
			this.buttonRefreshTestData.Click += new System.EventHandler(this.buttonRefreshTestData_Click);
			// 
			// panel14
			// 
			this.panel14.Controls.Add(this.labelSupportedTests);
			this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel14.Location = new System.Drawing.Point(3, 117);
			this.panel14.Name = "panel14";
			this.panel14.Padding = new System.Windows.Forms.Padding(5, 15, 5, 5);
			this.panel14.Size = new System.Drawing.Size(666, 31);
			this.panel14.TabIndex = 9;
			// 
			// labelSupportedTests
			// 
			this.labelSupportedTests.AutoSize = true;
			this.labelSupportedTests.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSupportedTests.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelSupportedTests.Location = new System.Drawing.Point(5, 15);
			this.labelSupportedTests.Name = "labelSupportedTests";
			this.labelSupportedTests.Size = new System.Drawing.Size(139, 16);
			this.labelSupportedTests.TabIndex = 4;
			this.labelSupportedTests.Text = "Sporadische Tests";
			// 
			// panel13
			// 
			this.panel13.Controls.Add(this.glContinousTests);
			this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel13.Location = new System.Drawing.Point(3, 23);
			this.panel13.Name = "panel13";
			this.panel13.Padding = new System.Windows.Forms.Padding(5);
			this.panel13.Size = new System.Drawing.Size(666, 94);
			this.panel13.TabIndex = 8;
			// 
			// glContinousTests
			// 
			this.glContinousTests.AllowColumnResize = true;
			this.glContinousTests.AllowMultiselect = false;
			this.glContinousTests.AlternateBackground = System.Drawing.Color.DarkGreen;
			this.glContinousTests.AlternatingColors = false;
			this.glContinousTests.AutoHeight = false;
			this.glContinousTests.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.glContinousTests.BackgroundStretchToFit = true;
			glColumn4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn4.CheckBoxes = false;
			glColumn4.ImageIndex = -1;
			glColumn4.Name = "colSensor";
			glColumn4.NumericSort = false;
			glColumn4.Text = "Sensor";
			glColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn4.Width = 200;
			glColumn5.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn5.CheckBoxes = false;
			glColumn5.ImageIndex = -1;
			glColumn5.Name = "colSupported";
			glColumn5.NumericSort = false;
			glColumn5.Text = "Unterstützt";
			glColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn5.Width = 90;
			glColumn6.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn6.CheckBoxes = false;
			glColumn6.ImageIndex = -1;
			glColumn6.Name = "colComplete";
			glColumn6.NumericSort = false;
			glColumn6.Text = "Durchgeführt";
			glColumn6.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn6.Width = 90;
			this.glContinousTests.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glColumn4,
            glColumn5,
            glColumn6});
			this.glContinousTests.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
			this.glContinousTests.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glContinousTests.FullRowSelect = true;
			this.glContinousTests.GridColor = System.Drawing.Color.LightGray;
			this.glContinousTests.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
			this.glContinousTests.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
			this.glContinousTests.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
			this.glContinousTests.HeaderHeight = 22;
			this.glContinousTests.HeaderVisible = true;
			this.glContinousTests.HeaderWordWrap = false;
			this.glContinousTests.HotColumnTracking = false;
			this.glContinousTests.HotItemTracking = false;
			this.glContinousTests.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glContinousTests.HoverEvents = false;
			this.glContinousTests.HoverTime = 1;
			this.glContinousTests.IgnoreCheckBoxClicks = false;
			this.glContinousTests.ImageList = this.imageListMain;
			this.glContinousTests.ItemHeight = 20;
			glItem17.BackColor = System.Drawing.Color.White;
			glItem17.ForeColor = System.Drawing.Color.Black;
			glItem17.RowBorderColor = System.Drawing.Color.Black;
			glItem17.RowBorderSize = 0;
			glSubItem49.BackColor = System.Drawing.Color.Empty;
			glSubItem49.Checked = false;
			glSubItem49.ForceText = false;
			glSubItem49.ForeColor = System.Drawing.Color.Black;
			glSubItem49.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem49.ImageIndex = -1;
			glSubItem49.Text = "Fehlzündung";
			glSubItem50.BackColor = System.Drawing.Color.Empty;
			glSubItem50.Checked = false;
			glSubItem50.ForceText = false;
			glSubItem50.ForeColor = System.Drawing.Color.Black;
			glSubItem50.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem50.ImageIndex = -1;
			glSubItem50.Text = "";
			glSubItem51.BackColor = System.Drawing.Color.Empty;
			glSubItem51.Checked = false;
			glSubItem51.ForceText = false;
			glSubItem51.ForeColor = System.Drawing.Color.Black;
			glSubItem51.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem51.ImageIndex = -1;
			glSubItem51.Text = "";
			glItem17.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            glSubItem49,
            glSubItem50,
            glSubItem51});
			glItem17.Text = "Fehlzündung";
			glItem17.Visible = true;
			glItem18.BackColor = System.Drawing.Color.White;
			glItem18.ForeColor = System.Drawing.Color.Black;
			glItem18.RowBorderColor = System.Drawing.Color.Black;
			glItem18.RowBorderSize = 0;
			glSubItem52.BackColor = System.Drawing.Color.Empty;
			glSubItem52.Checked = false;
			glSubItem52.ForceText = false;
			glSubItem52.ForeColor = System.Drawing.Color.Black;
			glSubItem52.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem52.ImageIndex = -1;
			glSubItem52.Text = "Einspritz-System";
			glSubItem53.BackColor = System.Drawing.Color.Empty;
			glSubItem53.Checked = false;
			glSubItem53.ForceText = false;
			glSubItem53.ForeColor = System.Drawing.Color.Black;
			glSubItem53.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem53.ImageIndex = -1;
			glSubItem53.Text = "";
			glSubItem54.BackColor = System.Drawing.Color.Empty;
			glSubItem54.Checked = false;
			glSubItem54.ForceText = false;
			glSubItem54.ForeColor = System.Drawing.Color.Black;
			glSubItem54.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem54.ImageIndex = -1;
			glSubItem54.Text = "";
			glItem18.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            glSubItem52,
            glSubItem53,
            glSubItem54});
			glItem18.Text = "Einspritz-System";
			glItem18.Visible = true;
			glItem19.BackColor = System.Drawing.Color.White;
			glItem19.ForeColor = System.Drawing.Color.Black;
			glItem19.RowBorderColor = System.Drawing.Color.Black;
			glItem19.RowBorderSize = 0;
			glSubItem55.BackColor = System.Drawing.Color.Empty;
			glSubItem55.Checked = false;
			glSubItem55.ForceText = false;
			glSubItem55.ForeColor = System.Drawing.Color.Black;
			glSubItem55.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem55.ImageIndex = -1;
			glSubItem55.Text = "Abgasrelevante Komponente";
			glSubItem56.BackColor = System.Drawing.Color.Empty;
			glSubItem56.Checked = false;
			glSubItem56.ForceText = false;
			glSubItem56.ForeColor = System.Drawing.Color.Black;
			glSubItem56.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem56.ImageIndex = -1;
			glSubItem56.Text = "";
			glSubItem57.BackColor = System.Drawing.Color.Empty;
			glSubItem57.Checked = false;
			glSubItem57.ForceText = false;
			glSubItem57.ForeColor = System.Drawing.Color.Black;
			glSubItem57.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem57.ImageIndex = -1;
			glSubItem57.Text = "";
			glItem19.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {
            glSubItem55,
            glSubItem56,
            glSubItem57});
			glItem19.Text = "Abgasrelevante Komponente";
			glItem19.Visible = true;
			this.glContinousTests.Items.AddRange(new GlacialComponents.Controls.GLItem[] {
            glItem17,
            glItem18,
            glItem19});
			this.glContinousTests.ItemWordWrap = false;
			this.glContinousTests.Location = new System.Drawing.Point(5, 5);
			this.glContinousTests.Name = "glContinousTests";
			this.glContinousTests.ScrollToBottom = false;
			this.glContinousTests.Selectable = false;
			this.glContinousTests.SelectedTextColor = System.Drawing.Color.White;
			this.glContinousTests.SelectionColor = System.Drawing.Color.DarkBlue;
			this.glContinousTests.ShowBorder = false;
			this.glContinousTests.ShowBorderRect = true;
			this.glContinousTests.ShowFocusRect = false;
			this.glContinousTests.Size = new System.Drawing.Size(656, 84);
			this.glContinousTests.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
			this.glContinousTests.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glContinousTests.TabIndex = 6;
			this.glContinousTests.Text = "glacialList1";
			// 
			// panel12
			// 
			this.panel12.Controls.Add(this.labelContinousTests);
			this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel12.Location = new System.Drawing.Point(3, 3);
			this.panel12.Name = "panel12";
			this.panel12.Padding = new System.Windows.Forms.Padding(5);
			this.panel12.Size = new System.Drawing.Size(666, 20);
			this.panel12.TabIndex = 7;
			// 
			// labelContinousTests
			// 
			this.labelContinousTests.AutoSize = true;
			this.labelContinousTests.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelContinousTests.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelContinousTests.Location = new System.Drawing.Point(5, 5);
			this.labelContinousTests.Name = "labelContinousTests";
			this.labelContinousTests.Size = new System.Drawing.Size(115, 16);
			this.labelContinousTests.TabIndex = 3;
			this.labelContinousTests.Text = "Laufende Tests";
			// 
			// tabPageCtrlAnalyzing
			// 
			this.tabPageCtrlAnalyzing.Controls.Add(this.tabCtrlAnalyzing);
			this.tabPageCtrlAnalyzing.Controls.Add(this.panelAnalyzeTop);
			this.tabPageCtrlAnalyzing.Location = new System.Drawing.Point(4, 24);
			this.tabPageCtrlAnalyzing.Name = "tabPageCtrlAnalyzing";
			this.tabPageCtrlAnalyzing.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageCtrlAnalyzing.Size = new System.Drawing.Size(672, 339);
			this.tabPageCtrlAnalyzing.TabIndex = 6;
			this.tabPageCtrlAnalyzing.Tag = "7";
			this.tabPageCtrlAnalyzing.Text = "Analyse";
			this.tabPageCtrlAnalyzing.UseVisualStyleBackColor = true;
			// 
			// tabCtrlAnalyzing
			// 
			this.tabCtrlAnalyzing.Controls.Add(this.tabPageAnalyzingInfo);
			this.tabCtrlAnalyzing.Controls.Add(this.tabPageAnalyzingTable);
			this.tabCtrlAnalyzing.Controls.Add(this.tabPageAnalyzingLineChart);
			this.tabCtrlAnalyzing.Controls.Add(this.tabPageAnalyzingPieChart);
			this.tabCtrlAnalyzing.Controls.Add(this.tabPageAnalyzingSpeedUp);
			this.tabCtrlAnalyzing.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabCtrlAnalyzing.ItemSize = new System.Drawing.Size(20, 20);
			this.tabCtrlAnalyzing.Location = new System.Drawing.Point(3, 40);
			this.tabCtrlAnalyzing.myBackColor = System.Drawing.SystemColors.Control;
			this.tabCtrlAnalyzing.Name = "tabCtrlAnalyzing";
			this.tabCtrlAnalyzing.SelectedIndex = 0;
			this.tabCtrlAnalyzing.ShowTabItems = false;
			this.tabCtrlAnalyzing.Size = new System.Drawing.Size(666, 296);
			this.tabCtrlAnalyzing.TabIndex = 1;
			this.tabCtrlAnalyzing.SelectedIndexChanged += new System.EventHandler(this.tabCtrlBottom_SelectedIndexChanged);
			// 
			// tabPageAnalyzingInfo
			// 
			this.tabPageAnalyzingInfo.Controls.Add(this.labelAnalyzingTimeRange);
			this.tabPageAnalyzingInfo.Controls.Add(this.labelAnalyzingNumerRec);
			this.tabPageAnalyzingInfo.Controls.Add(this.labelAnalyzingCreated);
			this.tabPageAnalyzingInfo.Controls.Add(this.labelAnalyzingTimeRangeDesc);
			this.tabPageAnalyzingInfo.Controls.Add(this.labelAnalyzingNumerRecDesc);
			this.tabPageAnalyzingInfo.Controls.Add(this.labelAnalyzingCreatedDesc);
			this.tabPageAnalyzingInfo.Controls.Add(this.labelAnalyzingDescription);
			this.tabPageAnalyzingInfo.Controls.Add(this.pictureAnalyzingPic);
			this.tabPageAnalyzingInfo.Controls.Add(this.labelAnalyzingTitle);
			this.tabPageAnalyzingInfo.Controls.Add(this.labelAnalyzeNoFileChosen);
			this.tabPageAnalyzingInfo.Location = new System.Drawing.Point(4, 24);
			this.tabPageAnalyzingInfo.Name = "tabPageAnalyzingInfo";
			this.tabPageAnalyzingInfo.Size = new System.Drawing.Size(658, 268);
			this.tabPageAnalyzingInfo.TabIndex = 3;
			this.tabPageAnalyzingInfo.Text = "Info";
			// 
			// labelAnalyzingTimeRange
			// 
			this.labelAnalyzingTimeRange.AutoSize = true;
			this.labelAnalyzingTimeRange.ForeColor = System.Drawing.Color.Navy;
			this.labelAnalyzingTimeRange.Location = new System.Drawing.Point(106, 100);
			this.labelAnalyzingTimeRange.Name = "labelAnalyzingTimeRange";
			this.labelAnalyzingTimeRange.Size = new System.Drawing.Size(0, 13);
			this.labelAnalyzingTimeRange.TabIndex = 9;
			this.labelAnalyzingTimeRange.Visible = false;
			// 
			// labelAnalyzingNumerRec
			// 
			this.labelAnalyzingNumerRec.AutoSize = true;
			this.labelAnalyzingNumerRec.ForeColor = System.Drawing.Color.Navy;
			this.labelAnalyzingNumerRec.Location = new System.Drawing.Point(106, 76);
			this.labelAnalyzingNumerRec.Name = "labelAnalyzingNumerRec";
			this.labelAnalyzingNumerRec.Size = new System.Drawing.Size(0, 13);
			this.labelAnalyzingNumerRec.TabIndex = 8;
			this.labelAnalyzingNumerRec.Visible = false;
			// 
			// labelAnalyzingCreated
			// 
			this.labelAnalyzingCreated.AutoSize = true;
			this.labelAnalyzingCreated.ForeColor = System.Drawing.Color.Navy;
			this.labelAnalyzingCreated.Location = new System.Drawing.Point(106, 52);
			this.labelAnalyzingCreated.Name = "labelAnalyzingCreated";
			this.labelAnalyzingCreated.Size = new System.Drawing.Size(0, 13);
			this.labelAnalyzingCreated.TabIndex = 7;
			this.labelAnalyzingCreated.Visible = false;
			// 
			// labelAnalyzingTimeRangeDesc
			// 
			this.labelAnalyzingTimeRangeDesc.AutoSize = true;
			this.labelAnalyzingTimeRangeDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAnalyzingTimeRangeDesc.ForeColor = System.Drawing.Color.Navy;
			this.labelAnalyzingTimeRangeDesc.Location = new System.Drawing.Point(9, 100);
			this.labelAnalyzingTimeRangeDesc.Name = "labelAnalyzingTimeRangeDesc";
			this.labelAnalyzingTimeRangeDesc.Size = new System.Drawing.Size(86, 13);
			this.labelAnalyzingTimeRangeDesc.TabIndex = 6;
			this.labelAnalyzingTimeRangeDesc.Text = "Messung von:";
			this.labelAnalyzingTimeRangeDesc.Visible = false;
			// 
			// labelAnalyzingNumerRecDesc
			// 
			this.labelAnalyzingNumerRecDesc.AutoSize = true;
			this.labelAnalyzingNumerRecDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAnalyzingNumerRecDesc.ForeColor = System.Drawing.Color.Navy;
			this.labelAnalyzingNumerRecDesc.Location = new System.Drawing.Point(9, 76);
			this.labelAnalyzingNumerRecDesc.Name = "labelAnalyzingNumerRecDesc";
			this.labelAnalyzingNumerRecDesc.Size = new System.Drawing.Size(79, 13);
			this.labelAnalyzingNumerRecDesc.TabIndex = 5;
			this.labelAnalyzingNumerRecDesc.Text = "Messpunkte:";
			this.labelAnalyzingNumerRecDesc.Visible = false;
			// 
			// labelAnalyzingCreatedDesc
			// 
			this.labelAnalyzingCreatedDesc.AutoSize = true;
			this.labelAnalyzingCreatedDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAnalyzingCreatedDesc.ForeColor = System.Drawing.Color.Navy;
			this.labelAnalyzingCreatedDesc.Location = new System.Drawing.Point(9, 52);
			this.labelAnalyzingCreatedDesc.Name = "labelAnalyzingCreatedDesc";
			this.labelAnalyzingCreatedDesc.Size = new System.Drawing.Size(70, 13);
			this.labelAnalyzingCreatedDesc.TabIndex = 4;
			this.labelAnalyzingCreatedDesc.Text = "Erstellt am:";
			this.labelAnalyzingCreatedDesc.Visible = false;
			// 
			// labelAnalyzingDescription
			// 
			this.labelAnalyzingDescription.AutoSize = true;
			this.labelAnalyzingDescription.Location = new System.Drawing.Point(9, 184);
			this.labelAnalyzingDescription.Name = "labelAnalyzingDescription";
			this.labelAnalyzingDescription.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
			this.labelAnalyzingDescription.Size = new System.Drawing.Size(72, 33);
			this.labelAnalyzingDescription.TabIndex = 3;
			this.labelAnalyzingDescription.Text = "Beschreibung";
			this.labelAnalyzingDescription.Visible = false;
			// 
			// pictureAnalyzingPic
			// 
			this.pictureAnalyzingPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureAnalyzingPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureAnalyzingPic.Location = new System.Drawing.Point(453, 45);
			this.pictureAnalyzingPic.Name = "pictureAnalyzingPic";
			this.pictureAnalyzingPic.Size = new System.Drawing.Size(202, 133);
			this.pictureAnalyzingPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureAnalyzingPic.TabIndex = 2;
			this.pictureAnalyzingPic.TabStop = false;
			this.pictureAnalyzingPic.Visible = false;
			// 
			// labelAnalyzingTitle
			// 
			this.labelAnalyzingTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelAnalyzingTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAnalyzingTitle.ForeColor = System.Drawing.Color.Navy;
			this.labelAnalyzingTitle.Location = new System.Drawing.Point(9, 12);
			this.labelAnalyzingTitle.Name = "labelAnalyzingTitle";
			this.labelAnalyzingTitle.Size = new System.Drawing.Size(646, 30);
			this.labelAnalyzingTitle.TabIndex = 0;
			this.labelAnalyzingTitle.Text = "Titel";
			this.labelAnalyzingTitle.Visible = false;
			// 
			// labelAnalyzeNoFileChosen
			// 
			this.labelAnalyzeNoFileChosen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelAnalyzeNoFileChosen.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAnalyzeNoFileChosen.ForeColor = System.Drawing.Color.DarkGray;
			this.labelAnalyzeNoFileChosen.Location = new System.Drawing.Point(0, 0);
			this.labelAnalyzeNoFileChosen.Name = "labelAnalyzeNoFileChosen";
			this.labelAnalyzeNoFileChosen.Size = new System.Drawing.Size(658, 268);
			this.labelAnalyzeNoFileChosen.TabIndex = 10;
			this.labelAnalyzeNoFileChosen.Text = "Keine Datei ausgewählt";
			this.labelAnalyzeNoFileChosen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPageAnalyzingTable
			// 
			this.tabPageAnalyzingTable.Controls.Add(this.dataGridViewAnalyzerTable);
			this.tabPageAnalyzingTable.Controls.Add(this.bindingNavigatorAnalyzerTable);
			this.tabPageAnalyzingTable.Location = new System.Drawing.Point(4, 24);
			this.tabPageAnalyzingTable.Name = "tabPageAnalyzingTable";
			this.tabPageAnalyzingTable.Size = new System.Drawing.Size(178, 1);
			this.tabPageAnalyzingTable.TabIndex = 2;
			this.tabPageAnalyzingTable.Text = "Table";
			// 
			// dataGridViewAnalyzerTable
			// 
			this.dataGridViewAnalyzerTable.AllowUserToAddRows = false;
			this.dataGridViewAnalyzerTable.AllowUserToDeleteRows = false;
			this.dataGridViewAnalyzerTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewAnalyzerTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewAnalyzerTable.Location = new System.Drawing.Point(0, 25);
			this.dataGridViewAnalyzerTable.MultiSelect = false;
			this.dataGridViewAnalyzerTable.Name = "dataGridViewAnalyzerTable";
			this.dataGridViewAnalyzerTable.ReadOnly = true;
			this.dataGridViewAnalyzerTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewAnalyzerTable.Size = new System.Drawing.Size(178, 0);
			this.dataGridViewAnalyzerTable.TabIndex = 4;
			// 
			// bindingNavigatorAnalyzerTable
			// 
			this.bindingNavigatorAnalyzerTable.AddNewItem = null;
			this.bindingNavigatorAnalyzerTable.BindingSource = this.bindingSourceAnalyzerTable;
			this.bindingNavigatorAnalyzerTable.CountItem = this.bindingNavigatorCountItem;
			this.bindingNavigatorAnalyzerTable.DeleteItem = null;
			this.bindingNavigatorAnalyzerTable.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.bindingNavigatorAnalyzerTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.toolStripExcelExport});
			this.bindingNavigatorAnalyzerTable.Location = new System.Drawing.Point(0, 0);
			this.bindingNavigatorAnalyzerTable.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
			this.bindingNavigatorAnalyzerTable.MoveLastItem = this.bindingNavigatorMoveLastItem;
			this.bindingNavigatorAnalyzerTable.MoveNextItem = this.bindingNavigatorMoveNextItem;
			this.bindingNavigatorAnalyzerTable.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
			this.bindingNavigatorAnalyzerTable.Name = "bindingNavigatorAnalyzerTable";
			this.bindingNavigatorAnalyzerTable.PositionItem = this.bindingNavigatorPositionItem;
			this.bindingNavigatorAnalyzerTable.Size = new System.Drawing.Size(178, 25);
			this.bindingNavigatorAnalyzerTable.TabIndex = 3;
			this.bindingNavigatorAnalyzerTable.Text = "bindingNavigator1";
			// 
			// bindingNavigatorCountItem
			// 
			this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
			this.bindingNavigatorCountItem.Size = new System.Drawing.Size(35, 22);
			this.bindingNavigatorCountItem.Text = "of {0}";
			this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
			// 
			// bindingNavigatorMoveFirstItem
			// 
			this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
			this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
			this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMoveFirstItem.Text = "Move first";
			// 
			// bindingNavigatorMovePreviousItem
			// 
			this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
			this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
			this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMovePreviousItem.Text = "Move previous";
			// 
			// bindingNavigatorSeparator
			// 
			this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
			this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// bindingNavigatorPositionItem
			// 
			this.bindingNavigatorPositionItem.AccessibleName = "Position";
			this.bindingNavigatorPositionItem.AutoSize = false;
			this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
			this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
			this.bindingNavigatorPositionItem.Text = "0";
			this.bindingNavigatorPositionItem.ToolTipText = "Current position";
			// 
			// bindingNavigatorSeparator1
			// 
			this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
			this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// bindingNavigatorMoveNextItem
			// 
			this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
			this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
			this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMoveNextItem.Text = "Move next";
			// 
			// bindingNavigatorMoveLastItem
			// 
			this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
			this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
			this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 20);
			this.bindingNavigatorMoveLastItem.Text = "Move last";
			// 
			// bindingNavigatorSeparator2
			// 
			this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
			this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripExcelExport
			// 
			this.toolStripExcelExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripExcelExport.Image = global::TELDAFEN.CarDiagnosticCenter.Properties.Resources.excel;
			this.toolStripExcelExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripExcelExport.Name = "toolStripExcelExport";
			this.toolStripExcelExport.Size = new System.Drawing.Size(23, 20);
			this.toolStripExcelExport.Text = "toolStripButton1";
			this.toolStripExcelExport.Click += new System.EventHandler(this.toolStripExcelExport_Click);
			// 
			// tabPageAnalyzingLineChart
			// 
			this.tabPageAnalyzingLineChart.Controls.Add(this.zedGraphAnalyzeLine);
			this.tabPageAnalyzingLineChart.Location = new System.Drawing.Point(4, 24);
			this.tabPageAnalyzingLineChart.Name = "tabPageAnalyzingLineChart";
			this.tabPageAnalyzingLineChart.Size = new System.Drawing.Size(178, 1);
			this.tabPageAnalyzingLineChart.TabIndex = 0;
			this.tabPageAnalyzingLineChart.Text = "Line-Chart";
			// 
			// zedGraphAnalyzeLine
			// 
			this.zedGraphAnalyzeLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zedGraphAnalyzeLine.EditButtons = System.Windows.Forms.MouseButtons.Left;
			this.zedGraphAnalyzeLine.IsEnableHZoom = false;
			this.zedGraphAnalyzeLine.IsEnableVZoom = false;
			this.zedGraphAnalyzeLine.IsShowContextMenu = false;
			this.zedGraphAnalyzeLine.IsShowPointValues = true;
			this.zedGraphAnalyzeLine.Location = new System.Drawing.Point(0, 0);
			this.zedGraphAnalyzeLine.Name = "zedGraphAnalyzeLine";
			this.zedGraphAnalyzeLine.PanModifierKeys = System.Windows.Forms.Keys.None;
			this.zedGraphAnalyzeLine.ScrollGrace = 0D;
			this.zedGraphAnalyzeLine.ScrollMaxX = 0D;
			this.zedGraphAnalyzeLine.ScrollMaxY = 0D;
			this.zedGraphAnalyzeLine.ScrollMaxY2 = 0D;
			this.zedGraphAnalyzeLine.ScrollMinX = 0D;
			this.zedGraphAnalyzeLine.ScrollMinY = 0D;
			this.zedGraphAnalyzeLine.ScrollMinY2 = 0D;
			this.zedGraphAnalyzeLine.Size = new System.Drawing.Size(178, 1);
			this.zedGraphAnalyzeLine.TabIndex = 1;
			// 
			// tabPageAnalyzingPieChart
			// 
			this.tabPageAnalyzingPieChart.Controls.Add(this.zedGraphAnalyzePie);
			this.tabPageAnalyzingPieChart.Location = new System.Drawing.Point(4, 24);
			this.tabPageAnalyzingPieChart.Name = "tabPageAnalyzingPieChart";
			this.tabPageAnalyzingPieChart.Size = new System.Drawing.Size(178, 1);
			this.tabPageAnalyzingPieChart.TabIndex = 1;
			this.tabPageAnalyzingPieChart.Text = "Pie-Chart";
			// 
			// zedGraphAnalyzePie
			// 
			this.zedGraphAnalyzePie.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zedGraphAnalyzePie.EditButtons = System.Windows.Forms.MouseButtons.Left;
			this.zedGraphAnalyzePie.IsEnableHZoom = false;
			this.zedGraphAnalyzePie.IsEnableVZoom = false;
			this.zedGraphAnalyzePie.IsShowContextMenu = false;
			this.zedGraphAnalyzePie.IsShowPointValues = true;
			this.zedGraphAnalyzePie.Location = new System.Drawing.Point(0, 0);
			this.zedGraphAnalyzePie.Name = "zedGraphAnalyzePie";
			this.zedGraphAnalyzePie.PanModifierKeys = System.Windows.Forms.Keys.None;
			this.zedGraphAnalyzePie.ScrollGrace = 0D;
			this.zedGraphAnalyzePie.ScrollMaxX = 0D;
			this.zedGraphAnalyzePie.ScrollMaxY = 0D;
			this.zedGraphAnalyzePie.ScrollMaxY2 = 0D;
			this.zedGraphAnalyzePie.ScrollMinX = 0D;
			this.zedGraphAnalyzePie.ScrollMinY = 0D;
			this.zedGraphAnalyzePie.ScrollMinY2 = 0D;
			this.zedGraphAnalyzePie.Size = new System.Drawing.Size(178, 1);
			this.zedGraphAnalyzePie.TabIndex = 2;
			// 
			// tabPageAnalyzingSpeedUp
			// 
			this.tabPageAnalyzingSpeedUp.Controls.Add(this.zedGraphSpeedAnalyzing);
			this.tabPageAnalyzingSpeedUp.Location = new System.Drawing.Point(4, 24);
			this.tabPageAnalyzingSpeedUp.Name = "tabPageAnalyzingSpeedUp";
			this.tabPageAnalyzingSpeedUp.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAnalyzingSpeedUp.Size = new System.Drawing.Size(178, 1);
			this.tabPageAnalyzingSpeedUp.TabIndex = 4;
			this.tabPageAnalyzingSpeedUp.Text = "SpeedUp";
			this.tabPageAnalyzingSpeedUp.UseVisualStyleBackColor = true;
			// 
			// zedGraphSpeedAnalyzing
			// 
			this.zedGraphSpeedAnalyzing.ContextMenuStrip = this.contextMenuSpeedGraph;
			this.zedGraphSpeedAnalyzing.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zedGraphSpeedAnalyzing.EditButtons = System.Windows.Forms.MouseButtons.Left;
			this.zedGraphSpeedAnalyzing.IsShowContextMenu = false;
			this.zedGraphSpeedAnalyzing.IsShowPointValues = true;
			this.zedGraphSpeedAnalyzing.Location = new System.Drawing.Point(3, 3);
			this.zedGraphSpeedAnalyzing.Name = "zedGraphSpeedAnalyzing";
			this.zedGraphSpeedAnalyzing.PanModifierKeys = System.Windows.Forms.Keys.None;
			this.zedGraphSpeedAnalyzing.ScrollGrace = 0D;
			this.zedGraphSpeedAnalyzing.ScrollMaxX = 0D;
			this.zedGraphSpeedAnalyzing.ScrollMaxY = 0D;
			this.zedGraphSpeedAnalyzing.ScrollMaxY2 = 0D;
			this.zedGraphSpeedAnalyzing.ScrollMinX = 0D;
			this.zedGraphSpeedAnalyzing.ScrollMinY = 0D;
			this.zedGraphSpeedAnalyzing.ScrollMinY2 = 0D;
			this.zedGraphSpeedAnalyzing.Size = new System.Drawing.Size(172, 0);
			this.zedGraphSpeedAnalyzing.TabIndex = 1;
			this.zedGraphSpeedAnalyzing.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.zedGraphSpeed_PointValueEvent);
			// 
			// panelAnalyzeTop
			// 
			this.panelAnalyzeTop.Controls.Add(this.labelLoadedDataFile);
			this.panelAnalyzeTop.Controls.Add(this.buttonChooseAnalyzingMode);
			this.panelAnalyzeTop.Controls.Add(this.buttonOpenDataFile);
			this.panelAnalyzeTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAnalyzeTop.Location = new System.Drawing.Point(3, 3);
			this.panelAnalyzeTop.Name = "panelAnalyzeTop";
			this.panelAnalyzeTop.Size = new System.Drawing.Size(666, 37);
			this.panelAnalyzeTop.TabIndex = 0;
			this.panelAnalyzeTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panelAnalyzeTop_Paint);
			// 
			// labelLoadedDataFile
			// 
			this.labelLoadedDataFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLoadedDataFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLoadedDataFile.ForeColor = System.Drawing.Color.Silver;
			this.labelLoadedDataFile.Location = new System.Drawing.Point(149, 4);
			this.labelLoadedDataFile.Name = "labelLoadedDataFile";
			this.labelLoadedDataFile.Size = new System.Drawing.Size(514, 24);
			this.labelLoadedDataFile.TabIndex = 2;
			this.labelLoadedDataFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonChooseAnalyzingMode
			// 
			this.buttonChooseAnalyzingMode.Enabled = false;
			this.buttonChooseAnalyzingMode.Location = new System.Drawing.Point(49, 3);
			this.buttonChooseAnalyzingMode.Name = "buttonChooseAnalyzingMode";
			this.buttonChooseAnalyzingMode.Size = new System.Drawing.Size(94, 25);
			this.buttonChooseAnalyzingMode.TabIndex = 1;
			this.buttonChooseAnalyzingMode.Text = "Auswahl...";
			this.buttonChooseAnalyzingMode.UseVisualStyleBackColor = true;
			this.buttonChooseAnalyzingMode.Click += new System.EventHandler(this.buttonChooseAnalyzingMode_Click);
			// 
			// buttonOpenDataFile
			// 
			this.buttonOpenDataFile.ImageKey = "open.png";
			this.buttonOpenDataFile.ImageList = this.imageListMain;
			this.buttonOpenDataFile.Location = new System.Drawing.Point(3, 3);
			this.buttonOpenDataFile.Name = "buttonOpenDataFile";
			this.buttonOpenDataFile.Size = new System.Drawing.Size(40, 25);
			this.buttonOpenDataFile.TabIndex = 0;
			this.buttonOpenDataFile.UseVisualStyleBackColor = true;
			this.buttonOpenDataFile.Click += new System.EventHandler(this.mnuFile_OpenAnalysingFile_Click);
			// 
			// splitterMain
			// 
			this.splitterMain.Location = new System.Drawing.Point(195, 3);
			this.splitterMain.Name = "splitterMain";
			this.splitterMain.Size = new System.Drawing.Size(4, 392);
			this.splitterMain.TabIndex = 5;
			this.splitterMain.TabStop = false;
			// 
			// mbGroupPanelNavigation
			// 
			this.mbGroupPanelNavigation.BackColor = System.Drawing.Color.White;
			this.mbGroupPanelNavigation.ButtonDrawStyle = MBControls.DrawStyle.Normal;
			this.mbGroupPanelNavigation.CaptionFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mbGroupPanelNavigation.CaptionHeight = 25;
			this.mbGroupPanelNavigation.CaptionText = "Aufgaben";
			this.mbGroupPanelNavigation.Controls.Add(this.mbNavButtonTerminal);
			this.mbGroupPanelNavigation.Controls.Add(this.mbNavButtonTestData);
			this.mbGroupPanelNavigation.Controls.Add(this.mbNavButtonSpeedTest);
			this.mbGroupPanelNavigation.Controls.Add(this.mbNavButtonAnalysing);
			this.mbGroupPanelNavigation.Controls.Add(this.mbNavButtonSensor);
			this.mbGroupPanelNavigation.Controls.Add(this.mbNavButtonErrorDiag);
			this.mbGroupPanelNavigation.Controls.Add(this.mbNavButtonStart);
			this.mbGroupPanelNavigation.Dock = System.Windows.Forms.DockStyle.Left;
			this.mbGroupPanelNavigation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.mbGroupPanelNavigation.ImeMode = System.Windows.Forms.ImeMode.On;
			this.mbGroupPanelNavigation.Location = new System.Drawing.Point(3, 3);
			this.mbGroupPanelNavigation.Margin = new System.Windows.Forms.Padding(4);
			this.mbGroupPanelNavigation.Name = "mbGroupPanelNavigation";
			this.mbGroupPanelNavigation.Padding = new System.Windows.Forms.Padding(0, 31, 0, 0);
			this.mbGroupPanelNavigation.ShowExitButton = false;
			this.mbGroupPanelNavigation.Size = new System.Drawing.Size(192, 392);
			this.mbGroupPanelNavigation.TabIndex = 4;
			this.mbGroupPanelNavigation.Resize += new System.EventHandler(this.mbGroupPanelNavigation_Resize);
			// 
			// mbNavButtonTerminal
			// 
			this.mbNavButtonTerminal.BackColor = System.Drawing.Color.White;
			this.mbNavButtonTerminal.ButtonDrawStyle = MBControls.DrawStyle.Normal;
			this.mbNavButtonTerminal.ButtonIcon = null;
			this.mbNavButtonTerminal.ButtonText = null;
			this.mbNavButtonTerminal.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mbNavButtonTerminal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mbNavButtonTerminal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(73)))), ((int)(((byte)(130)))));
			this.mbNavButtonTerminal.ImageIndex = 13;
			this.mbNavButtonTerminal.ImageList = this.imageListMain;
			this.mbNavButtonTerminal.Location = new System.Drawing.Point(5, 199);
			this.mbNavButtonTerminal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.mbNavButtonTerminal.Name = "mbNavButtonTerminal";
			this.mbNavButtonTerminal.Size = new System.Drawing.Size(183, 28);
			this.mbNavButtonTerminal.TabIndex = 5;
			this.mbNavButtonTerminal.Tag = "5";
			this.mbNavButtonTerminal.Click += new System.EventHandler(this.mbNavButton_Click);
			// 
			// mbNavButtonTestData
			// 
			this.mbNavButtonTestData.BackColor = System.Drawing.Color.White;
			this.mbNavButtonTestData.ButtonDrawStyle = MBControls.DrawStyle.Normal;
			this.mbNavButtonTestData.ButtonIcon = null;
			this.mbNavButtonTestData.ButtonText = null;
			this.mbNavButtonTestData.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mbNavButtonTestData.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mbNavButtonTestData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(73)))), ((int)(((byte)(130)))));
			this.mbNavButtonTestData.ImageIndex = 23;
			this.mbNavButtonTestData.ImageList = this.imageListMain;
			this.mbNavButtonTestData.Location = new System.Drawing.Point(5, 235);
			this.mbNavButtonTestData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.mbNavButtonTestData.Name = "mbNavButtonTestData";
			this.mbNavButtonTestData.Size = new System.Drawing.Size(183, 28);
			this.mbNavButtonTestData.TabIndex = 6;
			this.mbNavButtonTestData.Tag = "6";
			this.mbNavButtonTestData.Click += new System.EventHandler(this.mbNavButton_Click);
			// 
			// mbNavButtonSpeedTest
			// 
			this.mbNavButtonSpeedTest.BackColor = System.Drawing.Color.White;
			this.mbNavButtonSpeedTest.ButtonDrawStyle = MBControls.DrawStyle.Normal;
			this.mbNavButtonSpeedTest.ButtonIcon = null;
			this.mbNavButtonSpeedTest.ButtonText = null;
			this.mbNavButtonSpeedTest.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mbNavButtonSpeedTest.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mbNavButtonSpeedTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(73)))), ((int)(((byte)(130)))));
			this.mbNavButtonSpeedTest.ImageIndex = 7;
			this.mbNavButtonSpeedTest.ImageList = this.imageListMain;
			this.mbNavButtonSpeedTest.Location = new System.Drawing.Point(5, 160);
			this.mbNavButtonSpeedTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.mbNavButtonSpeedTest.Name = "mbNavButtonSpeedTest";
			this.mbNavButtonSpeedTest.Size = new System.Drawing.Size(183, 28);
			this.mbNavButtonSpeedTest.TabIndex = 4;
			this.mbNavButtonSpeedTest.Tag = "2";
			this.mbNavButtonSpeedTest.Click += new System.EventHandler(this.mbNavButton_Click);
			// 
			// mbNavButtonAnalysing
			// 
			this.mbNavButtonAnalysing.BackColor = System.Drawing.Color.White;
		}
	}
}
