/*
 * Tests the configuration dialog, the trace log, the update check, homepage, about, and the mails
 * sent by the bug report and the error dialog. The update and mail tests use local servers started
 * per test. Modal dialogs are driven by WhenOpen, which arms a UI-thread timer before the click
 * that opens the dialog. Private fields and methods are reached by reflection, through Field and
 * the window helpers. SavedSettings snapshots every stored setting, both cultures and the trace
 * logger, and puts them back on Dispose. SupportServers starts the server program on its own
 * temporary folders, waits until both servers report that they are listening, and removes
 * everything on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using TELDAFEN.CarDiagnosticCenter;
using TELDAFEN.CarDiagnosticCenter.MBControls;
using TELDAFEN.CarDiagnosticCenter.NavigationButton;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;
using TELDAFEN.CarDiagnosticCenter.UI.Controls.GroupPanel;
using TELDAFEN.CarDiagnosticCenter.UI.Formulare;
using Xunit;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace CarDiagnosticCenter.Tests
{
    /// <summary>
    /// Configuration, trace log, update check, homepage, about, bug report and the error
    /// dialog's mail, with the stand-in update and mail servers on loopback.
    /// </summary>
    public class HelpTests
    {
        /// <summary>
        /// Shared by EnterSender and the mail assertions, so the address typed into the dialog is
        /// the one looked for in each mail.
        /// </summary>
        private const string Sender = "driver@garage.example";

        [Fact]
        public void ConfigurationOkAppliesLanguageColoursAndDiagramsAtOnceAndSurvivesARestart()
        {
            // Settings are restored only after both windows below have been closed.
            using (new SavedSettings())
            {
                using (var emulator = new Emulator("text"))
                using (var window = new MainWindow())
                {
                    // Connected, on the sensor page: both stay as they are.
                    window.Connect(emulator, Obd2Interface.Emulation);
                    // Opens the sensor page through its navigation handler, so the check after OK
                    // can confirm that the page and the connection stay as they were.
                    window.Call("mbNavButton_Click", window.Get<MBNavigationButton>("mbNavButtonSensor"), EventArgs.Empty);
                    // Collects seven texts so that one Equal compares them before and after the
                    // dialog: the interface, serial, protocol and OBD type labels, two toolbar
                    // items, and the main panel caption.
                    Func<string[]> texts = () => window.On(f => new[] { window.Get<Label>("lblInterfaceTypeData").Text, window.Get<Label>("lblInterfaceSNData").Text,
                        window.Get<Label>("lblProtocolData").Text, window.Get<Label>("lblOBDTypeData").Text, window.Get<ToolStripItem>("toolBarInterfaceType").Text,
                        window.Get<ToolStripItem>("toolBarConnStatus").Text, window.Get<MBGroupPanel>("mbGroupPanelMain").CaptionText });
                    string[] connection = texts();
                    Assert.DoesNotContain(Resources.RESNotAvailable, connection);
                    // Armed before the menu click, because the click returns only after buttonOK
                    // has closed the modal dialog.
                    WhenOpen<ConfigDialog>(dialog =>
                    {
                        Field<ComboBox>(dialog, "comboLanguage").SelectedIndex = 1; // German
                        Field<ComboBox>(dialog, "comboBoxColorScheme").SelectedIndex = 2; // Office 2007 black
                        Field<NumericUpDown>(dialog, "numericLineWidth").Value = 3;
                        Field<CheckBox>(dialog, "checkBoxDiagrammShowSymbol").Checked = true;
                        Field<Button>(dialog, "buttonOK").PerformClick();
                    });
                    window.Click("mnuMainConfigGeneric_Click");
                    AssertGermanBlackAndWideLines(window);
                    // German falls back to the neutral texts, so they read as before.
                    Assert.Equal(connection, texts());
                }

                // A restart reads what the dialog stored.
                Settings.Default.Reload();
                using (var window = new MainWindow())
                {
                    AssertGermanBlackAndWideLines(window);
                }
            }
        }

        /// <summary>
        /// Checks every effect of the dialog: culture de-DE, a German description for P0100, the
        /// black style and its navigation-button colour 55,60,67, and the first speed curve drawn 3
        /// wide with diamond symbols.
        /// </summary>
        private static void AssertGermanBlackAndWideLines(MainWindow window)
        {
            Assert.Equal("de-DE", window.On(f => Resources.Culture.Name));
            // [0][1] is column 1 of the first row found for P0100; it throws if no such row
            // exists.
            string description = window.On(f => (string)window.Get<DataTable>("dtDTCTable").Select("PID = 'P0100'")[0][1]);
            Assert.StartsWith("Luftmassen", description);
            Assert.Equal(DrawStyle.Office2007Black, window.Get<DrawStyle>("_usingDrawStyle"));
            Assert.Equal(Color.FromArgb(55, 60, 67), window.On(f => window.Get<MBNavigationButton>("mbNavButtonAnalysing").ForeColor));
            LineItem speed = window.On(f => (LineItem)window.Get<ZedGraphControl>("zedGraphSpeed").GraphPane.CurveList[0]);
            Assert.Equal(3f, speed.Line.Width);
            Assert.Equal(SymbolType.Diamond, speed.Symbol.Type);
        }

        [Fact]
        public void ConfigDialogKeepsItsDefaultSchemeForAStoredSchemeBeyondTheList()
        {
            using (new SavedSettings())
            {
                // 3 is beyond the indexes the combo offers, so LoadConfiguration must keep the
                // dialog's default, index 1.
                Settings.Default.WindowColorScheme = 3;
                int selected = Ui.Run(() =>
                {
                    using (var dialog = new ConfigDialog())
                    {
                        // LoadConfiguration is private and is invoked directly, since the dialog
                        // is built but never shown.
                        typeof(ConfigDialog).GetMethod("LoadConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, null);
                        return Field<ComboBox>(dialog, "comboBoxColorScheme").SelectedIndex;
                    }
                });
                Assert.Equal(1, selected);
            }
        }

        [Fact]
        public void WithDebuggingOnTheTraceLogFillsAFileNextToTheProgram()
        {
            using (new SavedSettings())
            {
                string log = Path.Combine(Ui.Run(() => Application.StartupPath), "cdc_test_trace.log");
                // Deleted first, so that a file left from an earlier run cannot pass the Contains
                // checks.
                File.Delete(log);
                Settings.Default.EnableDebug = true;
                Settings.Default.DebugOptionCallFunc = true;
                Settings.Default.DebugLogFileName = "cdc_test_trace.log";
                try
                {
                    // Only constructing and disposing the window; with both debug options on, the
                    // entries checked below must be written during that.
                    using (new MainWindow())
                    {
                    }
                    string text = File.ReadAllText(log);
                    Assert.Contains("[GeneralProgram ", text);
                    Assert.Contains("@_InitializeControls()", text);
                }
                finally
                {
                    // Deleted even when an assertion fails; SavedSettings then restores the
                    // settings and replaces the trace logger.
                    File.Delete(log);
                }
            }
        }

        [Fact]
        public void UpdateCheckAtStartFindsANewerFileAndTheBalloonDownloadsTheFilesIntoUpdate()
        {
            string update = Path.Combine(Ui.Run(() => Application.StartupPath), "update");
            using (var servers = new SupportServers())
            using (new SavedSettings())
            {
                // The web folder gets data/DTCTableus.xml, with a write time one day ahead, and
                // readme.txt. The download must put both into update/ with the same relative
                // paths.
                Directory.CreateDirectory(Path.Combine(servers.WebFolder, "data"));
                string newer = Path.Combine(servers.WebFolder, "data", "DTCTableus.xml");
                File.WriteAllText(newer, "<DocumentElement />");
                File.SetLastWriteTime(newer, DateTime.Now.AddDays(1));
                File.WriteAllText(Path.Combine(servers.WebFolder, "readme.txt"), "new version");
                // With this setting on, the update check runs while the window is being
                // constructed.
                Settings.Default.CheckVersionAtStart = true;
                try
                {
                    using (var window = new MainWindow())
                    {
                        NotifyIcon tray = window.Get<NotifyIcon>("notifySystray");
                        // A visible tray icon is the sign that the check found a newer file.
                        Assert.True(Ui.WaitFor(() => tray.Visible), "no balloon");
                        // Clicking the balloon must start the download and hide the icon again.
                        window.Click("notifySystray_BalloonTipClicked");
                        Assert.False(window.On(f => tray.Visible));
                    }
                    Assert.Equal("<DocumentElement />", File.ReadAllText(Path.Combine(update, "data", "DTCTableus.xml")));
                    Assert.Equal("new version", File.ReadAllText(Path.Combine(update, "readme.txt")));
                }
                finally
                {
                    // The update folder lies next to the program, not in the temporary folders, so
                    // it is removed here even when the test fails.
                    if (Directory.Exists(update))
                    {
                        Directory.Delete(update, true);
                    }
                }
            }
        }

        [Fact]
        public void UpdateCheckFromTheMenuSaysWhenNothingIsNewerAndWhenTheServerCannotBeReached()
        {
            // Not in a using: the servers are disposed in mid-test to make them unreachable, and
            // again in finally. A second Dispose only finds an exited process and no folder.
            var servers = new SupportServers();
            try
            {
                Directory.CreateDirectory(Path.Combine(servers.WebFolder, "data"));
                string older = Path.Combine(servers.WebFolder, "data", "DTCTableus.xml");
                File.WriteAllText(older, "<DocumentElement />");
                // An old write time, so the server's file counts as nothing newer.
                File.SetLastWriteTime(older, new DateTime(2000, 1, 1));
                using (var window = new MainWindow())
                {
                    Ui.ClearMessages();
                    window.Click("CheckForAppUpdateMenuItem_Click");
                    Assert.True(MessageShows(Resources.MSGNoNewerVersionAvailable), Ui.AllMessages());

                    servers.Dispose();
                    window.Click("CheckForAppUpdateMenuItem_Click");
                    Assert.True(MessageShows(Resources.MSGCannotConnectToInternetErr), Ui.AllMessages());
                    // A failed check must not show the balloon.
                    Assert.False(window.On(f => window.Get<NotifyIcon>("notifySystray").Visible));
                }
            }
            finally
            {
                servers.Dispose();
            }
        }

        [Fact]
        public void HomepageThatNoBrowserCanOpenSaysTheLinkIsNotAvailable()
        {
            // Mono here starts no browser for a URL (Process.Start throws), so the menu and the
            // logo end in the message.
            using (var window = new MainWindow())
            {
                Ui.ClearMessages();
                window.Click("JumpToHomePageMenuItem_Click");
                // The homepage menu must end in this message.
                Assert.True(MessageShows(Resources.RESInterfaceLinkToInternet), Ui.AllMessages());
            }
        }

        [Fact]
        public void AboutShowsTheNameAndTheVersion()
        {
            using (var window = new MainWindow())
            {
                Ui.ClearMessages();
                window.Click("AboutToolStripMenuItem_Click");
                // The expected text is the product name followed by the version of MainForm's
                // assembly.
                Assert.True(MessageShows("Car Diagnostic Center " + typeof(MainForm).Assembly.GetName().Version), Ui.AllMessages());
            }
        }

        [Fact]
        public void BugReportMailsTheAskedSenderToTheSupportServer()
        {
            using (var servers = new SupportServers())
            using (var window = new MainWindow())
            {
                Ui.ClearMessages();
                // Armed before the click, so the sender dialog is filled in and confirmed as soon
                // as it shows.
                WhenOpen<InputUserDataDialog>(EnterSender);
                window.Click("einenFehlerMeldenToolStripMenuItem_Click");
                Assert.True(MessageShows(Resources.RESExceptionDlgSendSuccess), Ui.AllMessages());
                // Single fails unless exactly one .eml has arrived.
                string mail = servers.Mails().Single();
                Assert.Contains("X-Envelope-From: " + Sender, mail);
                Assert.Contains("X-Envelope-To: info@support-desk.example", mail);
                Assert.Contains("Subject: Car Diagnostic Center | Bug report", mail);
                Assert.Contains("MailAddress:" + Sender, mail);
            }
        }

        [Fact]
        public void ErrorDialogMailsTheErrorAlsoUnderACultureWhoseNameIsNoMailDomain()
        {
            // The invariant culture's display name ("Invariant Language (Invariant Country)")
            // once ended the sender address and made every send fail.
            using (var servers = new SupportServers())
            {
                Ui.ClearMessages();
                WhenOpen<InputUserDataDialog>(EnterSender);
                // The sender dialog is armed first, then the error dialog, on which btnSendInfo
                // and then btnNo are clicked.
                WhenOpen<ExceptionDialog>(dialog =>
                {
                    Field<Button>(dialog, "btnSendInfo").PerformClick();
                    Field<Button>(dialog, "btnNo").PerformClick();
                });
                // Calls the private static thread-exception handler directly with a made-up
                // exception, while the thread runs under the invariant culture.
                Ui.Run(() =>
                {
                    CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                    CultureInfo resources = Resources.Culture;
                    Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                    try
                    {
                        typeof(Program).GetMethod("Application_ThreadException", BindingFlags.Static | BindingFlags.NonPublic)
                            .Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException("wheel fell off")) });
                    }
                    finally
                    {
                        // Both cultures are put back even when the handler throws.
                        Thread.CurrentThread.CurrentCulture = culture;
                        Resources.Culture = resources;
                    }
                });
                Assert.True(MessageShows(Resources.RESExceptionDlgSendSuccess), Ui.AllMessages());
                string mail = servers.Mails().Single();
                Assert.Contains("X-Envelope-To: info@support-desk.example", mail);
                Assert.Contains("wheel fell off", mail);
                Assert.Contains("MailAddress:" + Sender, mail);
            }
        }

        private static bool MessageShows(string text)
        {
            // The boolean comes from Ui.WaitFor, checking whether any collected message contains
            // the text.
            return Ui.WaitFor(() => Ui.AllMessages().Contains(text));
        }

        private static void EnterSender(InputUserDataDialog dialog)
        {
            // Types Sender and confirms the dialog with its OK button.
            Field<TextBox>(dialog, "textMailAddress").Text = Sender;
            Field<Button>(dialog, "buttonOK").PerformClick();
        }

        private static T Field<T>(object owner, string name)
        {
            // Finds an instance field, public or not, by name on the owner's runtime type. A
            // private field declared on a base class is not found, and GetValue on the null result
            // then throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Runs the action on the next modal dialog of type T once it shows (a timer on the UI
        /// thread finds it; the action is posted so the timer does not wait in the dialog).
        /// </summary>
        private static void WhenOpen<T>(Action<T> action) where T : Form
        {
            Ui.Run(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                int ticks = 0;
                timer.Tick += (s, e) =>
                {
                    // Only a visible T counts, and the first one in OpenForms order is taken.
                    T dialog = Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault(f => f.Visible);
                    // Gives up after 400 ticks, about 20 s at 50 ms. The timer is also disposed at
                    // the first tick that finds the dialog, so the action runs at most once.
                    if (dialog != null || ++ticks > 400)
                    {
                        timer.Dispose();
                    }
                    if (dialog != null)
                    {
                        dialog.BeginInvoke(new Action(() => action(dialog)));
                    }
                };
                timer.Start();
            });
        }
    }

    /// <summary>
    /// Keeps the stored settings, the cultures and the trace logger as they were before a test
    /// that changes them.
    /// </summary>
    internal sealed class SavedSettings : IDisposable
    {
        /// <summary>
        /// Setting values by property name, as held in memory when the snapshot is taken, including
        /// unsaved changes.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Read through Ui.Run, and set back through it in Dispose, so both act on the culture of
        /// the thread Ui.Run uses.
        /// </summary>
        private readonly CultureInfo culture = Ui.Run(() => Thread.CurrentThread.CurrentCulture);
        private readonly CultureInfo resources = Resources.Culture;

        public SavedSettings()
        {
            foreach (SettingsProperty property in Settings.Default.Properties)
            {
                values[property.Name] = Settings.Default[property.Name];
            }
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, object> value in values)
            {
                Settings.Default[value.Key] = value.Value;
            }
            // Saves the restored values, so settings a test had saved, such as through the config
            // dialog's OK, do not stay on disk.
            Settings.Default.Save();
            Ui.Run(() => Thread.CurrentThread.CurrentCulture = culture);
            Resources.Culture = resources;
            // Disposes the shared trace logger and makes a new one after tests that changed the
            // debug settings.
            Program.mbDeb.Dispose();
            Program.mbDeb = new MBTraceLogger();
        }
    }

    /// <summary>
    /// The stand-in update and mail servers (stubs/servers, supportServers.exe) on 127.0.0.1
    /// ports 80 and 25, where /etc/hosts puts updates.example and mail.support-desk.example.
    /// They serve and keep mails in folders of their own under the temporary folder.
    /// </summary>
    internal sealed class SupportServers : IDisposable
    {
        public readonly string WebFolder;
        public readonly string MailFolder;
        private readonly string folder;
        private readonly Process process;

        public SupportServers()
        {
            // A new GUID per instance gives each test its own folder; format "N" is 32 hex digits
            // without hyphens.
            folder = Path.Combine(Path.GetTempPath(), "cdc-support-" + Guid.NewGuid().ToString("N"));
            WebFolder = Path.Combine(folder, "web");
            MailFolder = Path.Combine(folder, "mail");
            Directory.CreateDirectory(WebFolder);
            Directory.CreateDirectory(MailFolder);
            // The server program is expected next to the test assembly. It is run under mono, with
            // both folder paths quoted for spaces.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "supportServers.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --web \"" + WebFolder + "\" --mail \"" + MailFolder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Each server says when it listens; a port in use ends the program instead.
            var output = new List<string>();
            var ready = new ManualResetEvent(false);
            process.OutputDataReceived += (s, e) =>
            {
                lock (output)
                {
                    if (e.Data != null)
                    {
                        output.Add(e.Data);
                    }
                    // Null Data marks the end of output, for example when the program exited, so
                    // the constructor stops waiting instead of sitting out the full timeout.
                    if (e.Data == null || output.Count(line => line.Contains(" server on ")) == 2)
                    {
                        ready.Set();
                    }
                }
            };
            process.BeginOutputReadLine();
            // Waits at most 10000 ms. The count is checked again under the lock, since a timeout
            // and an early exit both leave fewer than two lines.
            ready.WaitOne(10000);
            lock (output)
            {
                if (output.Count(line => line.Contains(" server on ")) < 2)
                {
                    // Kills the process and removes the folders before throwing; the exception
                    // carries all collected output.
                    Dispose();
                    throw new InvalidOperationException("supportServers did not start: " + string.Join("\n", output));
                }
            }
        }

        /// <summary>The mails received so far, each as its .eml text.</summary>
        public string[] Mails()
        {
            // Each .eml file in the mail folder, in the order GetFiles returns them.
            return Directory.GetFiles(MailFolder, "*.eml").Select(File.ReadAllText).ToArray();
        }

        public void Dispose()
        {
            try
            {
                // Kill on a process that exited between the check and the call throws
                // InvalidOperationException. It is swallowed so the folder is still removed.
                if (!process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit(5000);
                }
            }
            catch (InvalidOperationException)
            {
            }
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
