/*
 * Opens and closes the link to the diagnostic adapter for the main window. A connect click picks a
 * TCP or serial transport and wraps it in the adapter class for the chosen interface. It then
 * initialises the adapter, reads its identity, settles on a protocol, lists the control units, and
 * queries supported PIDs, OBD type, MIL state and sensor data, writing a status line before each
 * step. Any failure goes through ConnectFailed, which closes the connection and restores the
 * not-connected texts. Success sets isConnected, enables the connected controls and starts the
 * availability timer. The timer's poll yields while any background worker is busy.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

using TELDAFEN.CarDiagnosticCenter.DataAccess;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Obd2.KL;
using TELDAFEN.CarDiagnosticCenter.Obd2.LORBETOR;
using TELDAFEN.CarDiagnosticCenter.Obd2.Mobydic;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.UI.Formulare;

using ComponentFactory.Krypton.Toolkit;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Connection to the adapter: connect, disconnect, ECU choice, vehicle monitor.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        /// <summary>
        /// Protocols in the order of the ConfigDialog list; UseProtocol 0 is the automatic search.
        /// </summary>
        private static readonly Obd2Protocol[] userProtocols = new Obd2Protocol[] { Obd2Protocol.Iso914120808,
            Obd2Protocol.Kwp2000SlowInit, Obd2Protocol.Kwp2000FastInit, Obd2Protocol.J1850Pwm, Obd2Protocol.J1850VPwm,
            Obd2Protocol.CAN11Ident250, Obd2Protocol.CAN11Ident500, Obd2Protocol.CAN29Ident250, Obd2Protocol.CAN29Ident500 };

        private void buttonConStart_Click(object sender, EventArgs e)
        {
            Program.mbDeb.WriteLog("@_buttonConStart_Click()", MBTraceLogger.MBTraceTypes.GeneralProgram);
            // A second click during an attempt is refused. The flag is set before
            // Application.DoEvents below, which lets such clicks be processed while the attempt
            // runs.
            if (isConnectingNow)
            {
                MessageBox.Show(Resources.MSGConnectingNow, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Connecting again while connected refreshes the connection.
            if (isConnected)
            {
                // Besides closing the transport, this clears the ECU lists and switches to the
                // start page before the new attempt. It also leaves isConnected false, so
                // ConnectFailed never has to reset it.
                buttonConStop_Click(sender, e);
            }

            // connectFailure is cleared here and is set only by ConnectFailed, so after this
            // method it tells whether the latest attempt failed.
            isConnectingNow = true;
            connectFailure = false;
            Cursor = Cursors.WaitCursor;
            glListStatus.Items.Clear();
            toolBarConnStatus.Text = string.Format("{0} {1}", Resources.RESStatusBarConnState, Resources.RESStatusBarConnState_Connecting);
            SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSInitConnection);
            // Lets the window repaint the wait cursor and the status text before the blocking
            // adapter calls begin.
            Application.DoEvents();

            // The combo item's Data holds the Obd2Interface value chosen by the user.
            Obd2Interface interfaceType = (Obd2Interface)(comboBoxInterfaces.SelectedItem as ComboDataItem).Data;
            string openFlags;
            try
            {
                // The emulator is reached over TCP, the adapters over the serial port.
                if (interfaceType == Obd2Interface.Emulation)
                {
                    dataAccess = new DataAccessTCP();
                    openFlags = Settings.Default.EmulatorAddress;
                }
                else
                {
                    dataAccess = new DataAccessRS232();
                    dataAccess.UseVirtualPort = Settings.Default.IsPortVirtual;
                    // Serial open flags are the port and the baud rate joined by a colon, e.g.
                    // port COM3 at 38400 gives "COM3:38400".
                    openFlags = Settings.Default.Comport + ":" + Settings.Default.ComBaud;
                }
                // Copied onto the new transport; WaitForInterByte in the base class uses it to
                // space consecutive writes.
                dataAccess.InterByteTime = Settings.Default.InterByteTime;
                dataAccess.Open(openFlags);
            }
            catch (Exception ex)
            {
                Program.mbDeb.WriteLog("open failed: " + ex.Message, MBTraceLogger.MBTraceTypes.MBExceptions);
                // The transport may exist but be unopened; ConnectFailed closes it and clears the
                // field.
                ConnectFailed(Resources.MSGErrOpenComPort);
                return;
            }
            // The status line shows the exact address or port:baud string that was opened.
            SetProtocolTextInGlList(glListStatus, 15, string.Format(Resources.STATUSComPortOpen, openFlags));

            try
            {
                switch (interfaceType)
                {
                    case Obd2Interface.mobydic2600:
                        _obd2Interface = new Obd2InterfaceMobydic2600(dataAccess);
                        break;
                    case Obd2Interface.mobydic2700:
                        _obd2Interface = new Obd2InterfaceMobydic2700(dataAccess);
                        break;
                    case Obd2Interface.OBDDiag_LORBETOR2055:
                        _obd2Interface = new Obd2InterfaceLORBETOR2055(dataAccess);
                        break;
                    case Obd2Interface.KL:
                        // This adapter class takes its transport through the DataAccess property
                        // instead of the constructor.
                        _obd2Interface = new Obd2InterfaceKL();
                        _obd2Interface.DataAccess = dataAccess;
                        break;
                    default:
                        // Diamex DXM and the emulator, which talks its dialect.
                        _obd2Interface = new Obd2InterfaceDiamexDXM(dataAccess);
                        break;
                }

                SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSInitializeInterface);
                // Each adapter call is preceded by its own status line, so when a call throws, the
                // last line shows which step failed before the outer catch reports it.
                _obd2Interface.InitializeInterface();
                SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSReadChipSerialNumber);
                lblInterfaceSNData.Text = _obd2Interface.ReadChipSerialNumber();
                SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSReadChipVersion);
                string version = _obd2Interface.ReadChipVersion();
                SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSReadInterfaceType);
                // Ident and version are joined with one space and trimmed, so an empty version
                // leaves no trailing blank.
                lblInterfaceTypeData.Text = (_obd2Interface.ReadChipIdent() + " " + version).Trim();

                SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSReadProtocol);
                Obd2Protocol protocol = Obd2Protocol.NoProtocol;
                // 0, or any value above the nine list entries, skips the forced protocol. For
                // example, 3 maps to userProtocols[2], Kwp2000FastInit.
                int userProtocol = Settings.Default.UseProtocol;
                if (userProtocol > 0 && userProtocol <= userProtocols.Length)
                {
                    protocol = _obd2Interface.SetProtocolToInterface(userProtocols[userProtocol - 1]);
                    if (protocol == Obd2Protocol.NoProtocol)
                    {
                        // The chosen protocol is not found: back to the automatic search.
                        MessageBox.Show(Resources.RESUserProtocolNotFound, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Resetting the setting makes later connects go straight to the automatic
                        // search.
                        Settings.Default.UseProtocol = 0;
                    }
                }
                if (protocol == Obd2Protocol.NoProtocol)
                {
                    // Reached when no protocol was forced or the forced one failed; the adapter's
                    // own detected protocol is used.
                    protocol = _obd2Interface.ReadFoundProtocol();
                }
                if (protocol == Obd2Protocol.NoProtocol)
                {
                    ConnectFailed(Resources.MSGNoProtocolFound);
                    return;
                }
                // ProtocolType is assigned before GenericMode is read. An exception from reading
                // GenericMode is reported as an unsupported protocol rather than as a general
                // connect error.
                _obd2Interface.ProtocolType = protocol;
                Obd2ProtocolBase genericMode;
                try
                {
                    genericMode = _obd2Interface.GenericMode;
                }
                catch (Exception)
                {
                    ConnectFailed(Resources.MSGProtocolNotSupported);
                    return;
                }
                lblProtocolData.Text = genericMode.GetProtocolName();

                // Control units
                ecuCollection = genericMode.GetECUList();
                glListECUList.Items.Clear();
                toolStripComboECU.Items.Clear();
                foreach (long ecu in ecuCollection)
                {
                    GlacialComponents.Controls.GLItem item = glListECUList.Items.Add(string.Empty);
                    // Addresses show as at least two lowercase hex digits, e.g. 16 gives 0x10 and
                    // 2024 gives 0x7e8.
                    item.SubItems[1].Text = string.Format("0x{0:x2}", ecu);
                    item.SubItems[2].Text = GetECUTextFromAddress((int)ecu);
                    // Combo items keep the address boxed as a long in Data, and are added in
                    // ecuCollection order so combo index and collection index match.
                    toolStripComboECU.Items.Add(new ComboDataItem(string.Format("0x{0:x2} {1}", ecu, GetECUTextFromAddress((int)ecu)), ecu));
                }
                // A protocol with no answering control unit counts as no protocol found.
                if (ecuCollection.Count == 0)
                {
                    ConnectFailed(Resources.MSGNoProtocolFound);
                    return;
                }
                // The first listed ECU is the initial target. Selecting combo index 0 after
                // success sets it again through the selection handler.
                mEcuTarget = (int)ecuCollection[0];

                // Supported PIDs of the modes the pages use
                SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSInitMode1);
                // Supported PIDs are asked of the target ECU only, for modes 1, 2, 3 and 7.
                genericMode.GetSupportedPidFromMode(mEcuTarget, 1);
                SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSInitMode2);
                genericMode.GetSupportedPidFromMode(mEcuTarget, 2);
                SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSInitMode3);
                genericMode.GetSupportedPidFromMode(mEcuTarget, 3);
                SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSInitMode7);
                genericMode.GetSupportedPidFromMode(mEcuTarget, 7);

                SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSReadOBDTyp);
                // GetOBDType is treated as zero based and the resource names as one based with two
                // digits, e.g. 0 gives OBDType01 and 11 gives OBDType12.
                obdTypeName = string.Format("OBDType{0:00}", genericMode.GetOBDType() + 1);

                SetProtocolTextInGlList(glListStatus, 15, Resources.RESInitMIL);
                ShowMilStatus(genericMode.GetMilStatusDtcCount(mEcuTarget));

                // The sensor table and the diagram's PID list show the supported PIDs.
                ReadSensorData();
            }
            catch (Exception ex)
            {
                Program.mbDeb.WriteLog("connect failed: " + ex.Message + ex.StackTrace, MBTraceLogger.MBTraceTypes.MBExceptions);
                ConnectFailed(Resources.MSGErrorDuringConnecting + ex.Message);
                return;
            }

            // Only the success path gets here; every failure has already returned after
            // ConnectFailed.
            isConnectingNow = false;
            isConnected = true;
            Cursor = Cursors.Default;
            SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSConnectionSuccess);
            ShowConnectedTexts();
            toolBarMainConnect.Text = Resources.RESSymbolRefreshConnection;
            verbindenToolStripMenuItem.Text = Resources.RESSymbolRefreshConnection;
            // The combo was emptied and refilled, so moving from no selection to index 0 raises
            // toolStripComboECU_SelectedIndexChanged, which sets mEcuTarget and ticks the first
            // ECU row.
            toolStripComboECU.SelectedIndex = 0;
            SetConnectedState(true);
            // The adapter-settings menu is offered only for the LORBETOR and Diamex adapter
            // classes; SetConnectedState(false) disables it again.
            mnuModifyLORBETORInterface.Enabled = _obd2Interface is Obd2InterfaceLORBETOR2055 || _obd2Interface is Obd2InterfaceDiamexDXM;
            ChangeTimersState(true);
        }

        /// <summary>
        /// Shows the malfunction indicator lamp and the number of stored DTCs.
        /// </summary>
        private void ShowMilStatus(MilStatusDtcCountReturn milStatus)
        {
            picMIL.Image = milStatus.MilOn ? Resources.milon : Resources.milof;
            lblMILStatus.Text = string.Format("MIL: {0}", milStatus.MilOn ? Resources.RESon : Resources.RESoff);
            lblDTCCount.Text = string.Format("{0} {1}", Resources.RESDtcCount, milStatus.DtcCount);
        }

        /// <summary>
        /// Resource name (OBDTypeNN) of the connected car's OBD type.
        /// </summary>
        private string obdTypeName;

        /// <summary>
        /// Shows the OBD type and, in the status bar, the connected adapter, in the current
        /// language.
        /// </summary>
        private void ShowConnectedTexts()
        {
            // The resource is looked up at show time, so a language change shows the OBD type in
            // the new language. A name with no resource falls back to the not-available text.
            lblOBDTypeData.Text = Resources.ResourceManager.GetString(obdTypeName, Resources.Culture) ?? Resources.RESNotAvailable;
            toolBarConnStatus.Text = string.Format("{0} {1}", Resources.RESStatusBarConnState, Resources.RESStatusBarConnState_Connected);
            toolBarInterfaceType.Text = string.Format("{0} {1}", Resources.RESStatusBarInterface, _obd2Interface.GetInterfaceName());
        }

        /// <summary>
        /// Shows the adapter fields and the status bar as before any connection.
        /// </summary>
        private void ShowNotConnectedTexts()
        {
            lblInterfaceTypeData.Text = Resources.RESNotAvailable;
            lblInterfaceSNData.Text = Resources.RESNotAvailable;
            lblProtocolData.Text = Resources.RESNotAvailable;
            lblOBDTypeData.Text = Resources.RESNotAvailable;
            toolBarConnStatus.Text = string.Format("{0} {1}", Resources.RESStatusBarConnState, Resources.RESStatusBarConnState_NotConnected);
            toolBarInterfaceType.Text = string.Format("{0} {1}", Resources.RESStatusBarInterface, "<unknown>");
        }

        /// <summary>
        /// Ends a failed connection attempt: tells the user and leaves everything disconnected.
        /// </summary>
        private void ConnectFailed(string message)
        {
            // The flags and cursor are reset and the connection closed before the message box, so
            // the box appears over a window that is already disconnected.
            connectFailure = true;
            isConnectingNow = false;
            Cursor = Cursors.Default;
            SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSConnectionFailed);
            CloseConnection();
            ShowNotConnectedTexts();
            MessageBox.Show(message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Enables what a connection unlocks, or locks it again.
        /// </summary>
        private void SetConnectedState(bool connected)
        {
            foreach (Control control in new Control[] { mbNavButtonErrorDiag, mbNavButtonSensor, mbNavButtonSpeedTest,
                mbNavButtonTerminal, mbNavButtonTestData, buttonSelectEcu })
            {
                control.Enabled = connected;
            }
            foreach (ToolStripItem item in new ToolStripItem[] { mnuViewErrorDiag, mnuViewSensorData, mnuViewSpeedTest,
                mnuViewTerminal, mnuViewTestData, anzeigenToolStripMenuItem, fehlerdiagnoseStartenToolStripMenuItem,
                mnuSensorRecord, verbindungTrennenToolStripMenuItem, toolBarMainDisconnect, steuergeraetAuswaehlenToolStripMenuItem,
                toolBarMainSelEcu, toolStriplblECU, toolStripComboECU })
            {
                item.Enabled = connected;
            }
            if (!connected)
            {
                // Only disabled here; enabling depends on the adapter type and is done at the end
                // of a successful connect.
                mnuModifyLORBETORInterface.Enabled = false;
            }
        }

        private void buttonConStop_Click(object sender, EventArgs e)
        {
            Program.mbDeb.WriteLog("@_buttonConStop_Click()", MBTraceLogger.MBTraceTypes.GeneralProgram);
            // The timer is stopped first so that no tick polls the adapter while it is being
            // closed. CancelAsync only requests cancellation and does not wait for the workers to
            // end.
            ChangeTimersState(false);
            foreach (BackgroundWorker worker in mbWorkerThreadList)
            {
                worker.CancelAsync();
            }
            CloseConnection();

            isConnected = false;
            SetConnectedState(false);
            glListECUList.Items.Clear();
            toolStripComboECU.Items.Clear();
            ShowNotConnectedTexts();
            lblMILStatus.Text = "MIL:";
            lblDTCCount.Text = "DTC:";
            toolBarMainConnect.Text = Resources.RESSymbolConnect;
            verbindenToolStripMenuItem.Text = Resources.RESSymbolConnect;
            SetProtocolTextInGlList(glListStatus, 15, Resources.STATUSInitDisconnect);
            // Returns to the start page, since the other pages need a connection.
            mbNavButton_Click(mbNavButtonStart, e);
        }

        /// <summary>
        /// Closes the adapter and the port, if open.
        /// </summary>
        private void CloseConnection()
        {
            try
            {
                // Each part is closed only if it exists. An exception is logged, and both fields
                // are nulled anyway so the next connect starts from nothing.
                if (_obd2Interface != null)
                {
                    _obd2Interface.CloseInterface();
                }
                if (dataAccess != null)
                {
                    dataAccess.Close();
                }
            }
            catch (Exception ex)
            {
                Program.mbDeb.WriteLog("close failed: " + ex.Message, MBTraceLogger.MBTraceTypes.MBExceptions);
            }
            _obd2Interface = null;
            dataAccess = null;
        }

        private void buttonSelectEcu_Click(object sender, EventArgs e)
        {
            using (EcuSelectDialog dialog = new EcuSelectDialog())
            {
                foreach (long ecu in ecuCollection)
                {
                    dialog.AddEcuToList(ecu, GetECUTextFromAddress((int)ecu));
                }
                // The choice is applied only if the address is in the list. Its index in
                // ecuCollection equals its combo index because both were filled in the same loop.
                if (dialog.ShowDialog(this) == DialogResult.OK && ecuCollection.Contains(dialog.SelectedEcuAddress))
                {
                    toolStripComboECU.SelectedIndex = ecuCollection.IndexOf(dialog.SelectedEcuAddress);
                }
            }
        }

        private void toolStripComboECU_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboDataItem item = toolStripComboECU.SelectedItem as ComboDataItem;
            if (item != null)
            {
                // Data is a boxed long, so it must be unboxed as long before narrowing; a direct
                // cast to int would throw InvalidCastException.
                mEcuTarget = (int)(long)item.Data;
                for (int i = 0; i < glListECUList.Items.Count; i++)
                {
                    // Exactly the row at the combo index is checked, keeping the list and the
                    // combo in step.
                    glListECUList.Items[i].SubItems[0].Checked = i == toolStripComboECU.SelectedIndex;
                }
            }
        }

        /// <summary>
        /// Asks the adapter every 3 s whether the car answers, unless a worker uses the adapter.
        /// </summary>
        private void timerKFZAvailable_Tick(object sender, EventArgs e)
        {
            // The poll is skipped with no connection, or while any worker is busy, so its request
            // does not mix with a worker's traffic on the same adapter.
            if (_obd2Interface == null || mbWorkerThreadList.Exists(worker => worker.IsBusy))
            {
                return;
            }
            bool isAvailable = _obd2Interface.IsInterfaceReady();
            labelKFZAvailable.Text = isAvailable ? Resources.RESKFZAvailable : Resources.RESKFZNotAvailable;
            pictureInfo.Image = imageListMain.Images[isAvailable ? 15 : 16];
        }

        private void ChangeTimersState(bool enabled)
        {
            // Only the car-availability timer is switched here.
            timerKFZAvailable.Enabled = enabled;
        }

        /// <summary>
        /// The service interval menu is disabled in the designer; nothing describes it.
        /// </summary>
        private void mnuModifyServiceInterval_Click(object sender, EventArgs e)
        {
        }
    }
}
