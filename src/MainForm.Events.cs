/*
 * Event handlers for the main diagnostic window: theme switching, choosing the OBD2 interface,
 * full-screen mode, the sensor formula and recording dialogs, and a serial terminal.
 * MainForm_SystemColorsChanged reads _usingDrawStyle and applies a matching Krypton palette and
 * control colors across the form. mbTerminal_ReadLine converts typed input according to the Tag of
 * toolbarTerminalFormat, writes it to _obd2Interface.DataAccess, and echoes bytes back until a
 * read times out. toolbarTerminalFormat_DropDownItemClicked sets that Tag. isInFullscreenMode and
 * wndPositionBeforeFullscreen are shared by the full-screen toggle and the Activated and
 * Deactivate handlers. The View menu items reuse mbNavButton_Click with the matching navigation
 * button as sender.
 */
namespace TELDAFEN.CarDiagnosticCenter
{
    using ComponentFactory.Krypton.Toolkit;
    using GlacialComponents.Controls;
    using Microsoft.Win32;
    using TELDAFEN.CarDiagnosticCenter.FlatTabControl;
    using TELDAFEN.CarDiagnosticCenter.MBControls;
    using TELDAFEN.CarDiagnosticCenter.NavigationButton;
    using TELDAFEN.CarDiagnosticCenter.Obd2;
    using TELDAFEN.CarDiagnosticCenter.Properties;
    using TELDAFEN.CarDiagnosticCenter.TraceLogger;
    using TELDAFEN.CarDiagnosticCenter.UI.Controls.MBTerminal;
    using TELDAFEN.CarDiagnosticCenter.UI.Formulare;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class MainForm : KryptonForm
    {
        /// <summary>
        /// Reapplies the whole color scheme from _usingDrawStyle. It first passes the draw style to
        /// the navigation buttons and group panels. It then sets the action buttons' back color
        /// from visual-style support, and finally runs a per-style switch. A style outside the
        /// three cases changes neither the Krypton palette nor the panel colors.
        /// </summary>
        private void MainForm_SystemColorsChanged(object sender, EventArgs e)
        {
            #region navigation buttons drawing

            mbNavButtonStart.ButtonDrawStyle = _usingDrawStyle;
            mbNavButtonErrorDiag.ButtonDrawStyle = _usingDrawStyle;
            mbNavButtonSensor.ButtonDrawStyle = _usingDrawStyle;
            mbNavButtonSpeedTest.ButtonDrawStyle = _usingDrawStyle;
            mbNavButtonTerminal.ButtonDrawStyle = _usingDrawStyle;
            mbNavButtonAnalysing.ButtonDrawStyle = _usingDrawStyle;
            mbNavButtonTestData.ButtonDrawStyle = _usingDrawStyle;
            
            mbGroupPanelBottom.ButtonDrawStyle = _usingDrawStyle;
            mbGroupPanelMain.ButtonDrawStyle = _usingDrawStyle;
            mbGroupPanelNavigation.ButtonDrawStyle = _usingDrawStyle;
            mbGroupPanelMainMaskInterface.ButtonDrawStyle = _usingDrawStyle;
            mbGroupPanelMainMaskInfo.ButtonDrawStyle = _usingDrawStyle;
            
            #endregion

            // Wegen Mono...
            bool supportsThemes = true;
            try
            {
                // Reading RenderWithVisualStyles can throw DllNotFoundException; that case is
                // treated as no theme support.
                supportsThemes = Application.RenderWithVisualStyles;
            }
            catch (DllNotFoundException)
            {
                supportsThemes = false;
            }

            // With visual styles the buttons are transparent so the themed background shows
            // through. Without them they get the flat system ButtonFace color.
            buttonSelectEcu.BackColor = supportsThemes ? Color.Transparent : SystemColors.ButtonFace;
            buttonSensorGraphReadData.BackColor =
                supportsThemes ? Color.Transparent : SystemColors.ButtonFace;
            buttonSensorGraphStopData.BackColor =
                supportsThemes ? Color.Transparent : SystemColors.ButtonFace;
            buttonSensorReadData.BackColor =
                supportsThemes ? Color.Transparent : SystemColors.ButtonFace;
            buttonSensorStopData.BackColor = supportsThemes ? Color.Transparent : SystemColors.ButtonFace;
            buttonSensorEditVal.BackColor =
                supportsThemes ? Color.Transparent : SystemColors.ButtonFace;
            buttonClearAllEmissionRelatedInfo.BackColor =
                supportsThemes ? Color.Transparent : SystemColors.ButtonFace;
            buttonRefreshErrorInfos.BackColor =
                supportsThemes ? Color.Transparent : SystemColors.ButtonFace;
            buttonSpeedStart.BackColor =
                supportsThemes ? Color.Transparent : SystemColors.ButtonFace;
            buttonSpeedStop.BackColor =
                supportsThemes ? Color.Transparent : SystemColors.ButtonFace;
            buttonPrintReportErrorInfo.BackColor =
                supportsThemes ? Color.Transparent : SystemColors.ButtonFace;
            

            switch (_usingDrawStyle)
            {
                case DrawStyle.Normal:
                    // ProfessionalSystem follows the OS colors; GlobalAllowFormChrome lets the
                    // Krypton palette draw the window frame only when UseExtendedColorSchema is
                    // set. The same flag is applied in each of the three cases.
                    kryptonManager.GlobalPaletteMode =
                        PaletteModeManager.
                        ProfessionalSystem;
                    kryptonManager.GlobalAllowFormChrome = Settings.Default.UseExtendedColorSchema;

                    // The tool strip panels are reset to Control only when the style is switched
                    // at runtime, so they drop the colors an Office style gave them. In the two
                    // Office cases these panels are set every time.
                    if (isStyleChangedDuringRuntime)
                    {
                        toolStripContainerMain.ContentPanel.BackColor = Color.FromKnownColor(KnownColor.Control);
                        toolStripContainerMain.TopToolStripPanel.BackColor = Color.FromKnownColor(KnownColor.Control);
                        toolStripContainerMain.RightToolStripPanel.BackColor = Color.FromKnownColor(KnownColor.Control);
                        toolStripContainerMain.LeftToolStripPanel.BackColor = Color.FromKnownColor(KnownColor.Control);
                        toolStripContainerMain.BottomToolStripPanel.BackColor = Color.FromKnownColor(KnownColor.Control);
                    }

                    // Splitters and the bottom tab area use the professional tool strip gradient
                    // end color, so they match the tool strip panels under the system palette.
                    splitterBottom.BackColor = ProfessionalColors.ToolStripPanelGradientEnd;
                    splitterMain.BackColor = ProfessionalColors.ToolStripPanelGradientEnd;
                    mbNavButtonStart.ForeColor = Color.Black;
                    mbNavButtonErrorDiag.ForeColor = Color.Black;
                    mbNavButtonSensor.ForeColor = Color.Black;
                    mbNavButtonSpeedTest.ForeColor = Color.Black;
                    mbNavButtonTerminal.ForeColor = Color.Black;
                    mbNavButtonTestData.ForeColor = Color.Black;
                    mbNavButtonAnalysing.ForeColor = Color.Black;

                    // myBackColor is the tab controls' own background property. The main tab
                    // controls get Control, while the bottom tab control and its group panel share
                    // the splitter color.
                    tabCtrlMain.myBackColor = Color.FromKnownColor(KnownColor.Control);
                    tabCtrlSensor.myBackColor = Color.FromKnownColor(KnownColor.Control);
                    tabCtrlErrDiag.myBackColor = Color.FromKnownColor(KnownColor.Control);
                    tabCtrlAnalyzing.myBackColor = Color.FromKnownColor(KnownColor.Control);
                    tabCtrlBottom.myBackColor = ProfessionalColors.ToolStripPanelGradientEnd;
                    mbGroupPanelBottom.BackColor = ProfessionalColors.ToolStripPanelGradientEnd;

                    break;

                // Same set of controls as the Normal case, with fixed colors in place of system
                // colors. The tab pages get white and the frame areas get one shared background
                // color.
                case DrawStyle.Office2007Blue:
                    kryptonManager.GlobalPaletteMode =
                        PaletteModeManager.
                        Office2007Blue;
                    kryptonManager.GlobalAllowFormChrome = Settings.Default.UseExtendedColorSchema;

                    splitterBottom.BackColor = Color.FromArgb(192, 219, 255);
                    splitterMain.BackColor = Color.FromArgb(192, 219, 255);
                    toolStripContainerMain.ContentPanel.BackColor = Color.FromArgb(192, 219, 255);
                    toolStripContainerMain.RightToolStripPanel.BackColor = Color.FromArgb(192, 219, 255);
                    mbNavButtonStart.ForeColor = Color.FromArgb(32, 77, 137);
                    mbNavButtonErrorDiag.ForeColor = Color.FromArgb(32, 77, 137);
                    mbNavButtonSensor.ForeColor = Color.FromArgb(32, 77, 137);
                    mbNavButtonSpeedTest.ForeColor = Color.FromArgb(32, 77, 137);
                    mbNavButtonTerminal.ForeColor = Color.FromArgb(32, 77, 137);
                    mbNavButtonTestData.ForeColor = Color.FromArgb(32, 77, 137);
                    mbNavButtonAnalysing.ForeColor = Color.FromArgb(32, 77, 137);
                    
                    toolStripContainerMain.TopToolStripPanel.BackColor = Color.FromArgb(192, 219, 255);
                    toolStripContainerMain.RightToolStripPanel.BackColor = Color.FromArgb(192, 219, 255);
                    toolStripContainerMain.LeftToolStripPanel.BackColor = Color.FromArgb(192, 219, 255);
                    toolStripContainerMain.BottomToolStripPanel.BackColor = Color.FromArgb(192, 219, 255);

                    tabCtrlMain.myBackColor = Color.White;
                    tabCtrlSensor.myBackColor = Color.White;
                    tabCtrlErrDiag.myBackColor = Color.White;
                    tabCtrlAnalyzing.myBackColor = Color.White;
                    tabCtrlBottom.myBackColor = Color.FromArgb(192, 219, 255);
                    mbGroupPanelBottom.BackColor = Color.FromArgb(192, 219, 255);
                    break;
                // Mirrors the blue case. The splitters and content panel use one gray, and the
                // four tool strip panels use a slightly different one.
                case DrawStyle.Office2007Black:
                    kryptonManager.GlobalPaletteMode =
                        PaletteModeManager.
                        Office2007Black;
                    kryptonManager.GlobalAllowFormChrome = Settings.Default.UseExtendedColorSchema;

                    splitterBottom.BackColor = Color.FromArgb(80, 80, 80);
                    splitterMain.BackColor = Color.FromArgb(80, 80, 80);
                    toolStripContainerMain.ContentPanel.BackColor = Color.FromArgb(80, 80, 80);
                    toolStripContainerMain.RightToolStripPanel.BackColor = Color.FromArgb(80, 80, 80);
                    mbNavButtonStart.ForeColor = Color.FromArgb(55, 60, 67);
                    mbNavButtonErrorDiag.ForeColor = Color.FromArgb(55, 60, 67);
                    mbNavButtonSensor.ForeColor = Color.FromArgb(55, 60, 67);
                    mbNavButtonSpeedTest.ForeColor = Color.FromArgb(55, 60, 67);
                    mbNavButtonTerminal.ForeColor = Color.FromArgb(55, 60, 67);
                    mbNavButtonTestData.ForeColor = Color.FromArgb(55, 60, 67);
                    mbNavButtonAnalysing.ForeColor = Color.FromArgb(55, 60, 67);
                    
                    toolStripContainerMain.TopToolStripPanel.BackColor = Color.FromArgb(83, 83, 83);
                    toolStripContainerMain.RightToolStripPanel.BackColor = Color.FromArgb(83, 83, 83);
                    toolStripContainerMain.LeftToolStripPanel.BackColor = Color.FromArgb(83, 83, 83);
                    toolStripContainerMain.BottomToolStripPanel.BackColor = Color.FromArgb(83, 83, 83);

                    tabCtrlMain.myBackColor = Color.White;
                    tabCtrlSensor.myBackColor = Color.White;
                    tabCtrlErrDiag.myBackColor = Color.White;
                    tabCtrlAnalyzing.myBackColor = Color.White;
                    tabCtrlBottom.myBackColor = Color.FromArgb(80, 80, 80);
                    mbGroupPanelBottom.BackColor = Color.FromArgb(80, 80, 80);

                    break;
            }
            // Repaints the whole form at once so every control shows the new colors together.
            this.Refresh();
        }

        /// <summary>
        /// Only the Emulation choice does anything here: it makes sure an emulator process is
        /// running. The cast assumes the selected item is a ComboDataItem whose Data holds an
        /// Obd2Interface value.
        /// </summary>
        private void comboBoxInterfaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            var interfaceMethod =
                (Obd2Interface)(comboBoxInterfaces.SelectedItem as ComboDataItem).Data;

            if (interfaceMethod == Obd2Interface.Emulation)
            {
                // Prüfen ob schon der Emulator gestartet wurde.
                var isStarted = false;
                // Matches by process name without extension and ignoring case, so "OBD2Emulator"
                // also counts as running.
                foreach (Process process in Process.GetProcesses())
                {
                    // A process that ends between the listing and this read throws; it is skipped.
                    try
                    {
                        if (process.ProcessName.Equals("obd2emulator", StringComparison.OrdinalIgnoreCase))
                        {
                            isStarted = true;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }

                // A second emulator is started only when none was found. It is looked for beside
                // the application executable.
                if (!isStarted)
                {
                    var emulatorPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "obd2Emulator.exe");
                    // If the executable is missing, a hint is shown and the handler returns; the
                    // interface selection itself stays as chosen.
                    if (!File.Exists(emulatorPath))
                    {
                        MessageBox.Show(TELDAFEN.CarDiagnosticCenter.Properties.Resources.MSGEmulationModeHint, TELDAFEN.CarDiagnosticCenter.Properties.Resources.AppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return;
                    }

                    try
                    {
                        Process.Start(emulatorPath);
                    }
                    catch (Exception ex)
                    {
                        // A failed start is only written to the trace log, with message and stack
                        // trace, and no dialog is shown.
                        Program.mbDeb.WriteLog(
                            "error occured during opening the obd2emulator.exe\r\n" + ex.Message + (ex.StackTrace == null ? string.Empty : ex.StackTrace), MBTraceLogger.MBTraceTypes.All);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the interface settings dialog while timerKFZAvailable is stopped, then restarts
        /// the timer. The dialog receives _obd2Interface by ref, so it can replace the instance
        /// held in the field.
        /// </summary>
        private void mnuModifyLORBETORInterface_Click(object sender, EventArgs e)
        {
            timerKFZAvailable.Enabled = false;
            var dialog = new LORBETORInterfaceDialog(ref _obd2Interface);
            dialog.ShowDialog();
            // Disposed here: under Mono an undisposed dialog is released by the finalizer thread,
            // which then works on the window system beside the UI thread.
            dialog.Dispose();

            // Reads the chip identification from whichever interface the field holds after the
            // dialog, before the timer runs again.
            lblInterfaceTypeData.Text = _obd2Interface.ReadChipIdent();
            timerKFZAvailable.Enabled = true;
        }

        /// <summary>
        /// Toggles full screen and keeps the menu item and toolbar button checked states in step
        /// with isInFullscreenMode.
        /// </summary>
        private void mnuViewFullScreen_Click(object sender, EventArgs e)
        {
            isInFullscreenMode = !isInFullscreenMode;
            mnuViewFullScreen.Checked = isInFullscreenMode;
            toolBarMainFullscreen.Checked = isInFullscreenMode;
            if (isInFullscreenMode)
            {
                // Saves the windowed bounds before the border is removed, so leaving full screen
                // can restore them.
                wndPositionBeforeFullscreen = new Rectangle(Location, Size);
                FormBorderStyle = FormBorderStyle.None;
                Location = new Point(0, 0);
                // Covers the primary screen's full bounds, taskbar included. Because the location
                // is fixed at 0,0, this is always the primary screen.
                Size = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                TopMost = true;
            }
            else
            {
                // Restores the sizable border and the bounds saved when entering full screen.
                FormBorderStyle = FormBorderStyle.Sizable;
                Location = new Point(wndPositionBeforeFullscreen.X, wndPositionBeforeFullscreen.Y);
                Size = new Size(wndPositionBeforeFullscreen.Width, wndPositionBeforeFullscreen.Height);
                TopMost = false;
            }
        }

        /// <summary>
        /// TopMost is held only while the full-screen window is active; Deactivate drops it so
        /// other windows can come to the front.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            if (isInFullscreenMode)
            {
                TopMost = true;
            }
        }

        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            if (isInFullscreenMode)
            {
                TopMost = false;
            }
        }

        /// <summary>
        /// Draws a one-pixel horizontal line at y 32 that fades in from the panel color to gray
        /// across the left half and back out across the right half. Example: width 400 gives
        /// middlePos 200, a left rectangle covering x 0 to 199, and a right one from x 196 with
        /// width 196. The two halves overlap by 4 pixels.
        /// </summary>
        private void panelAnalyzeTop_Paint(object sender, PaintEventArgs e)
        {
            var middlePos = panelAnalyzeTop.Size.Width / 2;
            var fadingInRect = new Rectangle(0, 32, middlePos, 1);
            var fadingOutRect = new Rectangle(middlePos - 4, 32, middlePos - 4, 1);
            // Each brush runs from the origin to a point given by its rectangle's size, and both
            // brushes are disposed after their single fill.
            using (var brush = new LinearGradientBrush(new Point(0, 0), new Point(fadingInRect.Size), panelAnalyzeTop.BackColor, Color.Gray))
            {
                e.Graphics.FillRectangle(brush, fadingInRect);
            }

            using (var brush = new LinearGradientBrush(new Point(0, 0), new Point(fadingOutRect.Size), Color.Gray, panelAnalyzeTop.BackColor))
            {
                e.Graphics.FillRectangle(brush, fadingOutRect);
            }
        }

        /// <summary>
        /// Edits the user formula stored in the application settings. The setting is changed and
        /// saved only when the dialog returns OK; Cancel leaves it as it was.
        /// </summary>
        private void buttonSensorEditVal_Click(object sender, EventArgs e)
        {
            var dialog = new FormulaDialog();
            dialog.FormulaText = Settings.Default.UserFormula;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.UserFormula = dialog.FormulaText;
                Settings.Default.Save();
            }
            // Disposed here, as in mnuModifyLORBETORInterface_Click.
            dialog.Dispose();
        }

        /// <summary>
        /// The formula edit button is usable only while the own-value checkbox is ticked.
        /// </summary>
        private void chkSensorEnableOwnValue_CheckedChanged(object sender, EventArgs e)
        {
            buttonSensorEditVal.Enabled = chkSensorEnableOwnValue.Checked;
        }

        /// <summary>
        /// Handles one line typed in the terminal. "--clear" and "--help" are local commands. Any
        /// other text is encoded per the selected format and sent to the interface, then the reply
        /// is echoed until no byte arrives within the read timeout. Any exception is printed into
        /// the terminal instead of leaving the handler.
        /// </summary>
        private void mbTerminal_ReadLine(object sender, ReadLineEventArgs e)
        {
            // While connected, input is handled only when the terminal view is checked. Without a
            // connection, lines are processed regardless of that setting.
            if (!mnuViewTerminal.Checked && isConnected)
            {
                return;
            }

            try
            {
                // Commands are matched after lower-casing, so "--HELP" also shows the help text.
                switch (e.Text.ToLower())
                {
                    case "--clear":
                        e.CommingInputStrWithNL = false;
                        mbTerminal.ClearScreen(false);
                        break;

                    case "--help":
                        mbTerminal.WriteOutput(TELDAFEN.CarDiagnosticCenter.Properties.Resources.RESTerminalHelpText);
                        break;

                    default:
                        // Without an interface object, non-command input is dropped without any
                        // output.
                        if (_obd2Interface == null)
                        {
                            break;
                        }

                        var aborted = false;
                        var dataToSend = string.Empty;
                        // The Tag string, set from the format drop-down, selects the encoding:
                        // "format:text", "format:hex" or "format:dec".
                        switch (toolbarTerminalFormat.Tag.ToString())
                        {
                            case "format:text":
                                // Text mode sends the line as typed and ends it with a carriage
                                // return.
                                dataToSend = e.Text + "\r";
                                break;

                            case "format:hex":
                                var hexStr = e.Text;
                                // Spaces are removed, and every byte needs exactly two hex digits.
                                // Example: "01 0C" becomes "010C", which yields the bytes 0x01 and
                                // 0x0C.
                                hexStr = hexStr.Replace(" ", string.Empty);
                                if (hexStr.Length % 2 != 0)
                                {
                                    mbTerminal.WriteOutput("Error: Invalid format\r\n");
                                    break;
                                }

                                for (var i = 0; i <= hexStr.Length - 1; i = i + 2)
                                {
                                    try
                                    {
                                        // Each parsed byte is kept as a char of the same value (0
                                        // to 255), so the later cast back to byte recovers it
                                        // unchanged.
                                        dataToSend += ((char)byte.Parse(hexStr.Substring(i, 2), NumberStyles.HexNumber)).ToString();
                                    }
                                    catch (FormatException)
                                    {
                                        dataToSend = string.Empty;
                                        mbTerminal.WriteOutput("Error: Invalid format\r\n");
                                        break;
                                    }
                                }

                                break;

                            case "format:dec":
                                var decStr = e.Text;
                                decStr = decStr.Replace(" ", string.Empty);
                                // Decimal mode also takes two characters per byte, so each byte
                                // can only be 00 to 99. Example: "12 34" becomes "1234", which
                                // yields the bytes 12 and 34.
                                if (decStr.Length % 2 != 0)
                                {
                                    mbTerminal.WriteOutput("Error: Invalid format\r\n");
                                }
                                else
                                {
                                    for (var i = 0; i <= decStr.Length - 1; i = i + 2)
                                    {
                                        try
                                        {
                                            dataToSend += ((char)byte.Parse(decStr.Substring(i, 2), NumberStyles.Number)).ToString();
                                        }
                                        catch (FormatException)
                                        {
                                            dataToSend = string.Empty;
                                            mbTerminal.WriteOutput("Error: Invalid format\r\n");
                                            break;
                                        }
                                    }
                                }
                                break;
                        }

                        if (toolbarTerminalFormat.Tag.ToString() == "format:text")
                        {
                            // Text mode writes the whole string in one call, carriage return
                            // included.
                            _obd2Interface.DataAccess.Write(dataToSend);
                        }
                        else
                        {
                            // Hex and decimal input goes out as the bytes it names; written as a
                            // string, bytes of 0x80 and above would be encoded ('?' on RS232, two
                            // bytes in UTF-8 over TCP).
                            foreach (var c in dataToSend)
                            {
                                _obd2Interface.DataAccess.Write((byte)c);
                            }
                        }
                        // The echo starts on a new line. CommingInputStrWithNL is then cleared, so
                        // it ends up true only if at least one byte is printed below.
                        mbTerminal.Write("\r\n");
                        e.CommingInputStrWithNL = false;
                        while (!aborted)
                        {
                            try
                            {
                                // Reads one byte at a time. The loop ends only when this read
                                // throws TimeoutException, so the reply is read for as long as
                                // bytes keep arriving within the timeout.
                                var readByte = _obd2Interface.DataAccess.ReadWithException(400);
                                var newData = string.Empty;
                                switch (toolbarTerminalFormat.Tag.ToString())
                                {
                                    case "format:text":
                                        // Example of the three renderings for a received 0x41:
                                        // text gives "A", hex gives "41 ", and decimal gives "65
                                        // ".
                                        newData = Convert.ToChar(readByte).ToString();
                                        break;

                                    case "format:hex":
                                        newData = string.Format("{0:X2} ", readByte);
                                        break;

                                    case "format:dec":
                                        newData = string.Format("{0:D2} ", readByte);
                                        break;
                                }

                                newData.Trim();
                                // A lone carriage return can only occur in text mode; it is
                                // widened to CR LF so the terminal starts a new line.
                                if (newData == "\r")
                                {
                                    newData = "\r\n";
                                }

                                mbTerminal.Write(newData);

                                // Marks that output was written, so a closing line break follows
                                // once the reply has ended.
                                e.CommingInputStrWithNL = true;
                            }
                            catch (TimeoutException)
                            {
                                aborted = true;
                            }
                        }

                        if (e.CommingInputStrWithNL)
                        {
                            // Closes the echoed reply with a line break only when at least one
                            // byte was received.
                            mbTerminal.Write("\r\n");
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                mbTerminal.WriteOutput("Error: " + ex.Message + "\r\n");
            }
        }

        /// <summary>
        /// Each View menu item goes through the same handler as its navigation button, passing that
        /// button as sender so both paths share one implementation.
        /// </summary>
        private void mnuViewStart_Click(object sender, EventArgs e) => mbNavButton_Click(mbNavButtonStart, e);

        private void mnuViewErrorDiag_Click(object sender, EventArgs e) => mbNavButton_Click(mbNavButtonErrorDiag, e);

        private void mnuViewSensorData_Click(object sender, EventArgs e) => mbNavButton_Click(mbNavButtonSensor, e);

        private void mnuViewSpeedTest_Click(object sender, EventArgs e) => mbNavButton_Click(mbNavButtonSpeedTest, e);

        private void mnuViewTerminal_Click(object sender, EventArgs e) => mbNavButton_Click(mbNavButtonTerminal, e);

        private void mnuViewAnalyse_Click(object sender, EventArgs e) => mbNavButton_Click(mbNavButtonAnalysing, e);

        private void mnuViewTestData_Click(object sender, EventArgs e) => mbNavButton_Click(mbNavButtonTestData, e);

        /// <summary>
        /// Only one format entry stays checked. The clicked item's text, Tag and image are copied
        /// to the drop-down button, and its Tag is the format key read by mbTerminal_ReadLine.
        /// </summary>
        private void toolbarTerminalFormat_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            toolbarTerminalFormatDecimal.Checked = false;
            toolbarTerminalFormatHex.Checked = false;
            toolbarTerminalFormatText.Checked = false;

            toolbarTerminalFormat.Text = e.ClickedItem.Text;
            toolbarTerminalFormat.Tag = e.ClickedItem.Tag;
            toolbarTerminalFormat.Image = e.ClickedItem.Image;
            (e.ClickedItem as ToolStripMenuItem).Checked = true;
        }

        private void toolbarTerminalNew_Click(object sender, EventArgs e)
        {
            // Clears the terminal screen; the "--clear" command calls the same method with false
            // instead.
            mbTerminal.ClearScreen(true);
        }

        private void toolbarTerminalClipboard_Click(object sender, EventArgs e)
        {
            // Copies the whole terminal contents to the clipboard as text.
            Clipboard.SetText(mbTerminal.Text);
        }
        /// <summary>
        /// Saves the terminal text to a .log file. OverwritePrompt asks before replacing an
        /// existing file, and FileMode.Create then truncates it.
        /// </summary>
        private void toolbarTerminalSave_Click(object sender, EventArgs e)
        {
            var dlg = new SaveFileDialog();
            dlg.Filter = "Logfile (*.log)|*.log";
            dlg.OverwritePrompt = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var fStream = new FileStream(dlg.FileName, FileMode.Create);
                var stWriter = new StreamWriter(fStream);
                stWriter.Write(mbTerminal.Text);
                // Closing the writer flushes its buffered text to the stream before the stream
                // itself is closed.
                stWriter.Close();
                stWriter.Dispose();
                fStream.Close();
                fStream.Dispose();
            }
        }

        /// <summary>
        /// Sets up sensor data recording. The dialog receives the sensor list control and
        /// _dataFileRecording by ref. It offers only mode 1 PIDs 3 through 31 that the target ECU
        /// reports as supported.
        /// </summary>
        private void mnuSensorRecord_Click(object sender, EventArgs e)
        {
            var dialog = new SensorDataRecordDialog(ref glListSensorData, ref _dataFileRecording);
            for (int i = 3; i < 32; i++)
            {
                // Support is queried per PID against mEcuTarget, so the list shows only sensors
                // this ECU can deliver.
                if (_obd2Interface.GenericMode.IsPidSupported(mEcuTarget, 1, i))
                {
                    dialog.InsertSupportedSensor(i, GetSensorTextFromPID(i));
                }
            }

            // After OK the dialog interval becomes the sensor refresh value. The sensor view and
            // its first tab are shown and recording mode is switched on with its toolbar before
            // reading starts, so the first readings already land in the recording state.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                numericSensorRefreshData.Value = dialog.Intervall;
                mnuViewSensorData_Click(this, new EventArgs());
                tabCtrlSensor.SelectedTab = tabCtrlSensor.TabPages[0];
                isDataRecordingMode = true;
                toolBarDataRecording.Visible = true;
                buttonSensorReadData_Click(this, new EventArgs());
            }
            // Disposed here, as in mnuModifyLORBETORInterface_Click.
            dialog.Dispose();
        }

        /// <summary>
        /// Lets the user pick a .cdd data file, starting in the "data" folder under the application
        /// directory, and passes its path to OpenAnalyzingFile. Cancel does nothing.
        /// </summary>
        private void mnuFile_OpenAnalysingFile_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Filter = "Car Diagnostic DataFile (*.cdd)|*.cdd";
            dialog.InitialDirectory = Path.Combine(Application.StartupPath, "data");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                OpenAnalyzingFile(dialog.FileName);
            }
        }
    }
}
