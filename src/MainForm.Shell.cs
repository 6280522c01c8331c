using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TELDAFEN.CarDiagnosticCenter.NavigationButton;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

using ComponentFactory.Krypton.Toolkit;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// The window shell: page navigation, status window, start and exit.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        /// <summary>
        /// The navigation button of the shown page.
        /// </summary>
        private MBNavigationButton shownNavButton;

        /// <summary>
        /// Shows the page whose Tag equals the Tag of the clicked navigation button (1 start,
        /// 2 speed test, 3 error diagnosis, 4 sensors, 5 terminal, 6 test data, 7 analysis).
        /// </summary>
        private void mbNavButton_Click(object sender, EventArgs e)
        {
            MBNavigationButton clicked = (MBNavigationButton)sender;
            shownNavButton = clicked;
            string page = clicked.Tag.ToString();

            MBNavigationButton[] buttons = new MBNavigationButton[] { mbNavButtonStart, mbNavButtonSpeedTest,
                mbNavButtonErrorDiag, mbNavButtonSensor, mbNavButtonTerminal, mbNavButtonTestData, mbNavButtonAnalysing };
            ToolStripMenuItem[] menus = new ToolStripMenuItem[] { mnuViewStart, mnuViewSpeedTest,
                mnuViewErrorDiag, mnuViewSensorData, mnuViewTerminal, mnuViewTestData, mnuViewAnalyse };
            for (int i = 0; i < buttons.Length; i++)
            {
                bool isClicked = buttons[i] == clicked;
                if (isClicked)
                {
                    buttons[i].PressButton();
                }
                else
                {
                    buttons[i].UnPressButton();
                }
                menus[i].Checked = isClicked;
            }

            foreach (TabPage tabPage in tabCtrlMain.TabPages)
            {
                if (page.Equals(tabPage.Tag as string))
                {
                    tabCtrlMain.SelectedTab = tabPage;
                    break;
                }
            }
            mbGroupPanelMain.CaptionText = clicked.ButtonText;

            // The terminal toolbar belongs to the terminal page, the diagram tools to the pages
            // with a graph (speed test, sensors, analysis).
            toolBarTerminal.Visible = page == "5";
            bool hasGraph = page == "2" || page == "4" || page == "7";
            toolBarDiagramm.Visible = hasGraph;
            diagrammToolStripMenuDiagram.Visible = hasGraph;
            // Mono places the right tool bar panel only when the container lays out again.
            toolStripContainerMain.PerformLayout();
        }

        /// <summary>
        /// Paints the selected page of a flat tab control white and the others in the control
        /// colour.
        /// </summary>
        private void tabCtrlBottom_SelectedIndexChanged(object sender, EventArgs e)
        {
            var flatTabControl = sender as FlatTabControl.FlatTabControl;
            foreach (TabPage tabPage in flatTabControl.TabPages)
            {
                if (tabPage == flatTabControl.SelectedTab)
                    tabPage.BackColor = Color.White;
                else
                    tabPage.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Keeps the navigation buttons as wide as the navigation panel.
        /// </summary>
        private void mbGroupPanelNavigation_Resize(object sender, EventArgs e)
        {
            foreach (Control control in mbGroupPanelNavigation.Controls)
            {
                if (control is MBNavigationButton)
                {
                    control.Width = Math.Max(0, mbGroupPanelNavigation.Width - 2 * control.Left + 1);
                }
            }
        }

        private void mnuViewStateWindow_Click(object sender, EventArgs e)
        {
            mbGroupPanelBottom.Visible = !mbGroupPanelBottom.Visible;
            splitterBottom.Visible = mbGroupPanelBottom.Visible;
            mnuViewStateWindow.Checked = mbGroupPanelBottom.Visible;
        }

        private void mbGroupPanelBottom_ExitButtonClick(object sender, EventArgs e)
        {
            mbGroupPanelBottom.Visible = false;
            splitterBottom.Visible = false;
            mnuViewStateWindow.Checked = false;
        }

        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Program.mbDeb.WriteLog("@_MainForm_FormClosing()", MBTraceLogger.MBTraceTypes.GeneralProgram);
            if (MessageBox.Show(Resources.MSGCloseApplicationQuestion, Resources.AppName, MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            // Running workers are asked to stop before the connection goes away under them.
            bool isRunning = false;
            foreach (BackgroundWorker worker in new BackgroundWorker[] { bgWorkerSensorData, bgWorkerSensorGraphData,
                bgWorkerSensorGaugeData, bgWorkerSpeedData, bgWorkerTerminal })
            {
                if (worker.IsBusy)
                {
                    isRunning = true;
                    worker.CancelAsync();
                }
            }
            if (isRunning)
            {
                MessageBox.Show(Resources.MSGExitRunningThreads, Resources.AppName, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }

            ChangeTimersState(false);
            CloseConnection();
            SaveConfiguration();
            notifySystray.Visible = false;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Mono sizes the top tool bar panel without the row of a hidden tool bar, which takes
            // the main tool bar with it: the panel keeps the height of both rows. It also leaves
            // the diagram tool bar of the right panel horizontal, as wide as it is tall.
            toolStripContainerMain.TopToolStripPanel.MinimumSize = new Size(0, toolBarMain.Bottom);
            toolBarDiagramm.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            toolBarDiagramm.Size = toolBarDiagramm.PreferredSize;
            mbNavButton_Click(mbNavButtonStart, e);
            if (_cmdActions != null && _cmdActions.IsShowAnalyzingFile)
            {
                OpenAnalyzingFile(_cmdActions.AnalyzingFile);
            }
            if (connectAtStart)
            {
                buttonConStart_Click(this, EventArgs.Empty);
            }
            if (updateAtStart)
            {
                CheckForAppUpdate(false);
            }
        }
    }
}
