/*
 * Lets the user choose an analysis view for a recording from a tree and returns it as an
 * AnalyzerDataItem. The constructor localizes the buttons, stores the previous selection and the
 * data file, then builds the tree: a file-info node, a sensor group with line-chart and table
 * nodes for each PID, two extra grouping nodes for PID 13, and a speed-up node when the file's
 * FileMode is 1. Any node equal to the previous selection is selected as it is built. OK, Enter or
 * a double click copies the selected node's Tag into SelectedAnalyzerDataItem and closes with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using ComponentFactory.Krypton.Toolkit;



namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    public class ChooseAnalyzingModePopup : KryptonForm
    {
        /// <summary>
        /// Starts as the selection passed to the constructor (it may be null) and is replaced by
        /// the chosen node's Tag on OK.
        /// </summary>
        private AnalyzerDataItem _dataItem;
        /// <summary>
        /// Only FileMode is read, in GenerateTree, which dereferences this without a null check, so
        /// the caller must pass a file.
        /// </summary>
        private MBRecordingDataFile _dataFile;
        private System.ComponentModel.IContainer components;
        private TreeView treeView1;
        private ImageList imageList1;
        private Button buttonOK;
        private Button buttonCancel;
        
        public ChooseAnalyzingModePopup(List<int> pids, AnalyzerDataItem selectType, MBRecordingDataFile dataFile)
        {
            InitializeComponent();

            InitializeCultureInfo(CultureInfo.CurrentCulture.Name);
            _dataItem = selectType;
            _dataFile = dataFile;
            // Must follow the two assignments above, because GenerateTree compares every node with
            // _dataItem and reads _dataFile.
            GenerateTree(ref pids);
        }

        private void InitializeCultureInfo(string culture)
        {
            TELDAFEN.CarDiagnosticCenter.Properties.Resources.Culture = new System.Globalization.CultureInfo(culture);
            buttonOK.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESButtonOK;
            buttonCancel.Text = TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESButtonCancel;

        }

        /// <summary>
        /// After Cancel this still returns the item passed to the constructor; after OK it returns
        /// the Tag of the chosen node.
        /// </summary>
        internal AnalyzerDataItem SelectedAnalyzerDataItem
        {
            get { return _dataItem; }
        }

        /// <summary>
        /// Example: pids {12, 13} gives two sensor nodes; 12 gets line-chart and table children,
        /// and 13 gets those plus the two speed-grouping children. The list is only read.
        /// </summary>
        private void GenerateTree(ref List<int> pids)
        {
            //Dateiinfo in die Baumansicht einfügen
            TreeNode tnFileInfo = treeView1.Nodes.Add(Properties.Resources.RESAnalyzeChartInfoFile);
            // The Tag tells the caller which view to open; PID 0 is used because file info belongs
            // to no single sensor.
            tnFileInfo.Tag = new AnalyzerDataItem(0, AnalyzerDataItem.AnalyzeViewType.FileInformation); //in den Tag wird das Menü ergänzt
            if (_dataItem != null && _dataItem.ViewType == AnalyzerDataItem.AnalyzeViewType.FileInformation)
                MakeNodeVisible(ref treeView1, ref tnFileInfo);

            // The sensor group and the per-PID nodes get no Tag, so pressing OK while one of them
            // is selected leaves the dialog open.
            TreeNode tnSensor =   treeView1.Nodes.Add(Properties.Resources.RESAnalyzeChartSensordata);
            
            foreach (int pid in pids)
            {
                TreeNode tnPid;
                
                // The image indices used below follow the key order set in InitializeComponent,
                // for example 1 is bullet_go.png and 2 is chart_curve.png.
                tnPid = tnSensor.Nodes.Add(MainForm.GetSensorTextFromPID(pid));
                tnPid.ImageIndex = 1;
                tnPid.SelectedImageIndex = 1;
                
                TreeNode tnLine = tnPid.Nodes.Add(Properties.Resources.RESAnalyzeChartLineChart);
                tnLine.ImageIndex = 2;
                tnLine.SelectedImageIndex = 2;
                tnLine.Tag = new AnalyzerDataItem(pid, AnalyzerDataItem.AnalyzeViewType.LineChart);
                // Both the view type and the PID have to match, so the same view for a different
                // sensor is not preselected.
                if (_dataItem != null && _dataItem.ViewType == AnalyzerDataItem.AnalyzeViewType.LineChart && _dataItem.Pid == pid)
                    MakeNodeVisible(ref treeView1, ref tnLine);
                
                TreeNode tnTable = tnPid.Nodes.Add(Properties.Resources.RESAnalyzeChartTableView);
                tnTable.ImageIndex = 0;
                tnTable.SelectedImageIndex = 0;
                tnTable.Tag = new AnalyzerDataItem(pid, AnalyzerDataItem.AnalyzeViewType.TableView);
                if (_dataItem != null && _dataItem.ViewType == AnalyzerDataItem.AnalyzeViewType.TableView && _dataItem.Pid == pid)
                    MakeNodeVisible(ref treeView1, ref tnTable);

                //EIN EIGENES MENÜ FÜR GESCHWINDIGKEIT SOLL ES HABEN!
                switch (pid)
                {
                    // PID 12 adds nothing here; only PID 13 receives the grouping nodes.
                    case 12: //Drehzahl
                        break;
                    case 13: //Geschwindigkeit
                        TreeNode tnGroup1 = tnPid.Nodes.Add(Properties.Resources.RESAnalyzeChartGroupedSpeed50);
                        tnGroup1.ImageIndex = 3;
                        tnGroup1.SelectedImageIndex = 3;
                        tnGroup1.Tag = new AnalyzerDataItem(pid, AnalyzerDataItem.AnalyzeViewType.SpeedGrouped50);
                        if (_dataItem != null && _dataItem.ViewType == AnalyzerDataItem.AnalyzeViewType.SpeedGrouped50 && _dataItem.Pid == pid)
                            MakeNodeVisible(ref treeView1, ref tnGroup1);

                        TreeNode tnGroup2 = tnPid.Nodes.Add(Properties.Resources.RESAnalyzeChartGroupedSpeed10);
                        tnGroup2.ImageIndex = 3;
                        tnGroup2.SelectedImageIndex = 3;
                        tnGroup2.Tag = new AnalyzerDataItem(pid, AnalyzerDataItem.AnalyzeViewType.SpeedGrouped10);
                        if (_dataItem != null && _dataItem.ViewType == AnalyzerDataItem.AnalyzeViewType.SpeedGrouped10 && _dataItem.Pid == pid)
                            MakeNodeVisible(ref treeView1, ref tnGroup2);
                        break;
                }
            }
            

            // Adds the speed-up entry only for FileMode 1; its Tag uses PID 0 because it is not
            // tied to one sensor.
            if (_dataFile.FileMode == 1) //es liegt eine Beschleunigungsmessung vor
            {
                TreeNode tnSpeedup = treeView1.Nodes.Add(Properties.Resources.RESAnalyzeChartSpeedup);
                tnSpeedup.ImageIndex = 6;
                tnSpeedup.SelectedImageIndex =6;
                tnSpeedup.Tag = new AnalyzerDataItem(0, AnalyzerDataItem.AnalyzeViewType.SpeedUpGraph);
                if (_dataItem != null && _dataItem.ViewType == AnalyzerDataItem.AnalyzeViewType.SpeedUpGraph)
                    MakeNodeVisible(ref treeView1, ref tnSpeedup);

            }

        }

        /// <summary>
        /// Setting SelectedNode expands the node's parents and scrolls it into view; Collapse only
        /// folds the node's own children. The ref parameters are never reassigned.
        /// </summary>
        private void MakeNodeVisible(ref TreeView tree, ref TreeNode node)
        {
            tree.SelectedNode = node;
            node.Collapse();
        }

        /// <summary>
        /// Reuses the OK logic, so a double click on an untagged group node only toggles it and
        /// does not close the dialog.
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            buttonOK_Click(this, new EventArgs());
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only tagged view nodes are accepted; otherwise the dialog stays open and _dataItem
            // is unchanged.
            if (treeView1.SelectedNode.Tag != null)
            {
                _dataItem = treeView1.SelectedNode.Tag as AnalyzerDataItem;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// imageList1 was created with the components container, so disposing the container also
        /// releases the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// AcceptButton routes Enter to buttonOK_Click, and CancelButton routes Escape to
        /// buttonCancel, whose DialogResult.Cancel closes the form without touching _dataItem.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseAnalyzingModePopup));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(373, 294);
            this.treeView1.TabIndex = 0;
            this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "table.bmp");
            this.imageList1.Images.SetKeyName(1, "bullet_go.png");
            this.imageList1.Images.SetKeyName(2, "chart_curve.png");
            this.imageList1.Images.SetKeyName(3, "chart_pie.png");
            this.imageList1.Images.SetKeyName(4, "no.bmp");
            this.imageList1.Images.SetKeyName(5, "yes.bmp");
            this.imageList1.Images.SetKeyName(6, "flag.bmp");
            // 
            // buttonOK
            // 
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOK.ImageIndex = 5;
            this.buttonOK.ImageList = this.imageList1;
            this.buttonOK.Location = new System.Drawing.Point(0, 293);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(187, 26);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.ImageIndex = 4;
            this.buttonCancel.ImageList = this.imageList1;
            this.buttonCancel.Location = new System.Drawing.Point(186, 293);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(187, 26);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ChooseAnalyzingModePopup
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(373, 319);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.treeView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ChooseAnalyzingModePopup";
            this.ShowInTaskbar = false;
            this.Text = "ChooseAnalyzingModePopup";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
