using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.UI.Formulare;

using ComponentFactory.Krypton.Toolkit;
using ZedGraph;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Configuration, update check, homepage, bug report and about.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        /// <summary>
        /// The one web host the program names: the update server, which is also its homepage.
        /// </summary>
        private const string HomePageUrl = "http://updates.example/";

        /// <summary>
        /// Opens the configuration. On OK the dialog has stored the settings; they are applied to
        /// the running window at once: debug log, connection values, language, colour scheme and
        /// diagrams.
        /// </summary>
        private void mnuMainConfigGeneric_Click(object sender, EventArgs e)
        {
            Program.mbDeb.WriteLog("@_mnuMainConfigGeneric_Click()", MBTraceLogger.MBTraceTypes.GeneralProgram);
            using (ConfigDialog configDialog = new ConfigDialog())
            {
                if (configDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            LoadConfiguration();

            // An empty language means the system's. InitializeCultureInfo empties the sensor
            // time list and shows the start page's caption and the texts of no connection, so the
            // time choice, the shown page's caption and a live connection's texts are put back.
            string culture = uiCulture.Length > 0 ? uiCulture : CultureInfo.InstalledUICulture.Name;
            int sensorTimeIndex = comboSensorTime.SelectedIndex;
            string[] adapterTexts = new string[] { lblInterfaceTypeData.Text, lblInterfaceSNData.Text, lblProtocolData.Text };
            InitializeCultureInfo(culture);
            comboSensorTime.SelectedIndex = sensorTimeIndex;
            mbGroupPanelMain.CaptionText = shownNavButton.ButtonText;
            if (isConnected)
            {
                lblInterfaceTypeData.Text = adapterTexts[0];
                lblInterfaceSNData.Text = adapterTexts[1];
                lblProtocolData.Text = adapterTexts[2];
                ShowConnectedTexts();
            }
            // The fault code descriptions come in the chosen language too.
            LoadDtcTable(culture);

            isStyleChangedDuringRuntime = true;
            MainForm_SystemColorsChanged(this, EventArgs.Empty);

            // LoadConfiguration has set the diagram backgrounds; line width and points apply to
            // the curves that exist (the RPM curves, on Y axis 1, draw stars).
            foreach (ZedGraphControl graph in AllGraphs)
            {
                foreach (CurveItem curve in graph.GraphPane.CurveList)
                {
                    LineItem line = curve as LineItem;
                    if (line != null)
                    {
                        line.Line.Width = Settings.Default.DiagrammLineWidth;
                        line.Symbol.Type = !Settings.Default.DiagrammShowSymbol ? SymbolType.Default
                                           : line.YAxisIndex == 1 ? SymbolType.Star : SymbolType.Diamond;
                    }
                }
                graph.Invalidate();
            }
        }

        private void CheckForAppUpdateMenuItem_Click(object sender, EventArgs e)
        {
            CheckForAppUpdate(true);
        }

        private void notify_BalloonTipClosed(object sender, EventArgs e)
        {
            notifySystray.Visible = false;
        }

        /// <summary>
        /// A click on the update balloon downloads the new files into the update folder.
        /// </summary>
        private void notifySystray_BalloonTipClicked(object sender, EventArgs e)
        {
            notifySystray.Visible = false;
            using (UpdateDialog updateDialog = new UpdateDialog())
            {
                updateDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the homepage in the browser (menu and logo).
        /// </summary>
        private void JumpToHomePageMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(HomePageUrl);
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.RESInterfaceLinkToInternet, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Mails a bug report to the support address. The sender's address is asked first;
        /// without it nothing is sent.
        /// </summary>
        private void einenFehlerMeldenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (InputUserDataDialog frmUserData = new InputUserDataDialog())
            {
                if (frmUserData.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    using (MailMessage msg = new MailMessage(frmUserData.MailAddress, "info@support-desk.example",
                        Resources.AppName + " | " + Resources.MENUHelp_BugReport,
                        string.Format("{0} {1}\r\n{2}\r\nMailAddress:{3}", Resources.AppName,
                                      Assembly.GetExecutingAssembly().GetName().Version, Environment.OSVersion, frmUserData.MailAddress)))
                    using (SmtpClient client = new SmtpClient("mail.support-desk.example"))
                    {
                        client.Send(msg);
                    }
                    MessageBox.Show(Resources.RESExceptionDlgSendSuccess, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception exp)
                {
                    MessageBox.Show(Resources.RESExceptionDlgSendFailed + "\r\n" + exp.Message, Resources.AppName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Resources.AppName + " " + Assembly.GetExecutingAssembly().GetName().Version,
                            Resources.MENUHelp_About, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Asks the update server in the background whether one of its files is newer than the
        /// program's own (or missing there). A newer version is announced by the tray balloon;
        /// the "no newer version" and "no connection" messages only when asked from the menu.
        /// </summary>
        private void CheckForAppUpdate(bool showNoUpdateMessage)
        {
            Program.mbDeb.WriteLog("@_CheckForAppUpdate()", MBTraceLogger.MBTraceTypes.GeneralProgram);
            bool isNewerVersionAvailable = false;
            BackgroundWorker bgWorkerUpdate = new BackgroundWorker();
            bgWorkerUpdate.DoWork += new DoWorkEventHandler(bgWorkerUpdate_DoWork);
            bgWorkerUpdate.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs args)
            {
                if (args.Error != null)
                {
                    Program.mbDeb.WriteLog("update check: " + args.Error.Message, MBTraceLogger.MBTraceTypes.MBExceptions);
                    if (showNoUpdateMessage)
                    {
                        MessageBox.Show(Resources.MSGCannotConnectToInternetErr, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (((UpdateThreadArguments)args.Result).IsNewerVersionAvailable)
                {
                    notifySystray.Visible = true;
                    notifySystray.ShowBalloonTip(10000, Resources.RESNotify, Resources.RESDownloadAndInstallNewVersion, ToolTipIcon.Info);
                }
                else if (showNoUpdateMessage)
                {
                    MessageBox.Show(Resources.MSGNoNewerVersionAvailable, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            };
            bgWorkerUpdate.RunWorkerAsync(new UpdateThreadArguments(ref isNewerVersionAvailable));
        }

        /// <summary>
        /// Reads the server's file list (version.php, as UpdateDialog does) and compares each
        /// file's Last-Modified time with the program folder's copy.
        /// </summary>
        private void bgWorkerUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            UpdateThreadArguments arguments = (UpdateThreadArguments)e.Argument;
            List<string> files = new List<string>();
            using (HttpWebResponse response = (HttpWebResponse)WebRequest.Create("http://updates.example/version.php").GetResponse())
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                settings.IgnoreWhitespace = true;
                settings.IgnoreComments = true;
                XmlReader reader = XmlReader.Create(response.GetResponseStream(), settings);
                while (reader.Read())
                {
                    while (reader.NodeType == XmlNodeType.Element && reader.Name == "FileList")
                    {
                        files.Add(reader.ReadElementString());
                    }
                }
            }
            foreach (string file in files)
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://updates.example/pub/CDC2009/" + file);
                request.Method = "HEAD";
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    string ownFile = Path.Combine(Application.StartupPath, file);
                    if (!File.Exists(ownFile) || response.LastModified > File.GetLastWriteTime(ownFile))
                    {
                        arguments.IsNewerVersionAvailable = true;
                        break;
                    }
                }
            }
            e.Result = arguments;
        }
    }
}
