/*
 * Checks the main window's shell: the navigation buttons and the View menu select tab pages,
 * closing asks first and saves a layout that the next window restores, the splash screen closes on
 * its own, the command-line options decide how the start proceeds, and the status panel can be
 * hidden. These tests share the process-wide Settings.Default. The /register case writes to
 * HKEY_CLASSES_ROOT of the machine running the tests.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using System.Reflection;
using Microsoft.Win32;
using TELDAFEN.CarDiagnosticCenter;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.UI.Formulare;

using TELDAFEN.CarDiagnosticCenter.NavigationButton;
using Xunit;

namespace CarDiagnosticCenter.Tests
{
    public class ShellTests
    {
        [Fact]
        public void StartBuildsTheMainWindowWithNeutralTextsAndNavigationShowsEachPage()
        {
            using (var window = new MainWindow())
            {
                Assert.Equal("Car Diagnostic Center", window.On(f => f.Text));
                var tabs = window.Get<TabControl>("tabCtrlMain");
                string[] buttons = { "mbNavButtonStart", "mbNavButtonSpeedTest", "mbNavButtonErrorDiag", "mbNavButtonSensor",
                                     "mbNavButtonTerminal", "mbNavButtonTestData", "mbNavButtonAnalysing" };
                // Button i selects the page whose Tag is i + 1: Start gives "1" and Analysing
                // gives "7".
                for (int i = 0; i < buttons.Length; i++)
                {
                    var button = window.Get<MBNavigationButton>(buttons[i]);
                    window.Call("mbNavButton_Click", button, EventArgs.Empty);
                    Assert.Equal((i + 1).ToString(), window.On(f => (string)tabs.SelectedTab.Tag));
                }
                // The View menu entry for the current page is checked after navigation; the last
                // page opened was the analysis.
                Assert.True(window.On(f => window.Get<ToolStripMenuItem>("mnuViewAnalyse").Checked));

                // The View menu shows the same pages.
                window.Click("mnuViewTerminal_Click");
                Assert.Equal("5", window.On(f => (string)tabs.SelectedTab.Tag));
                Assert.True(window.On(f => window.Get<ToolStrip>("toolBarTerminal").Visible));
            }
        }

        [Fact]
        public void ClosingAsksSavesTheLayoutAndTheNextStartRestoresIt()
        {
            Size size;
            Point location = new Point(60, 40);
            using (var window = new MainWindow())
            {
                size = window.On(f =>
                {
                    // Normal state first, so the size and location set next apply to the visible
                    // window.
                    f.WindowState = FormWindowState.Normal;
                    f.Size = new Size(900, 640);
                    f.Location = location;
                    // The size is read back instead of using 900×640, so the later check compares
                    // against what the form actually took.
                    return f.Size;
                });
                window.On(f => window.Get<Control>("mbGroupPanelNavigation").Width = 230);
                Ui.ClearMessages();
                Ui.Answer = DialogResult.No;
                // No to the close question cancels the close; Yes lets it go ahead.
                var args = new FormClosingEventArgs(CloseReason.UserClosing, false);
                window.Call("MainForm_FormClosing", window.Form, args);
                Assert.True(args.Cancel);
                Assert.Contains(Resources.MSGCloseApplicationQuestion, Ui.AllMessages());

                Ui.Answer = DialogResult.Yes;
                args = new FormClosingEventArgs(CloseReason.UserClosing, false);
                window.Call("MainForm_FormClosing", window.Form, args);
                Assert.False(args.Cancel);
            }
            // Reload rereads the persisted settings, so the second window gets its layout from
            // what was saved and not from values still held in memory.
            Settings.Default.Reload();
            using (var window = new MainWindow())
            {
                Assert.Equal(size, window.On(f => f.Size));
                Assert.Equal(location, window.On(f => f.Location));
                Assert.Equal(230, window.On(f => window.Get<Control>("mbGroupPanelNavigation").Width));
            }
        }

        [Fact]
        public void TheSplashScreenShowsTheSplashImageAndClosesItself()
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Ui.Run(() =>
            {
                using (var splash = new SplashScreen())
                {
                    Assert.Equal(Resources.Splash_Main.Size, splash.ClientSize);
                    // ShowDialog returns only when the splash closes itself.
                    splash.ShowDialog();
                }
            });
            // At least one second shows that the splash stays up for a while; the ten-second
            // ceiling shows that it closes without help.
            Assert.InRange(watch.ElapsedMilliseconds, 1000, 10000);
        }

        [Fact]
        public void CommandLineOptionsChooseWhatTheStartDoes()
        {
            Harness.Logger();
            MethodInfo proceed = typeof(Program).GetMethod("ProceedCommandLine", BindingFlags.Static | BindingFlags.NonPublic);
            var args = new object[] { new[] { "cdc.exe", "/nosplash" }, new MBCommandLineAction() };
            // true means a window is started; /nosplash turns the splash off.
            Assert.True((bool)proceed.Invoke(null, args));
            Assert.False(((MBCommandLineAction)args[1]).ShowSpalsh);

            // /register writes the .cdd file type and starts no window.
            args = new object[] { new[] { "cdc.exe", "/register" }, new MBCommandLineAction() };
            // /register returns false, so no window starts. Afterwards .cdd points to
            // cdd_auto_file, and the open command passes the file as "%1".
            Assert.False((bool)proceed.Invoke(null, args));
            Assert.Equal("cdd_auto_file", Registry.ClassesRoot.OpenSubKey(".cdd").GetValue(string.Empty));
            Assert.Contains("\"%1\"", (string)Registry.ClassesRoot.OpenSubKey("cdd_auto_file\\shell\\open\\command").GetValue(string.Empty));

            // A .cdd file that exists is opened at start; another argument is ignored.
            string file = Path.Combine(Path.GetTempPath(), "cmdline-test.cdd");
            File.WriteAllText(file, string.Empty);
            args = new object[] { new[] { "cdc.exe", file }, new MBCommandLineAction() };
            // An existing .cdd file is marked to be opened in the analysis at start.
            Assert.True((bool)proceed.Invoke(null, args));
            Assert.True(((MBCommandLineAction)args[1]).IsShowAnalyzingFile);
            Assert.Equal(file, ((MBCommandLineAction)args[1]).AnalyzingFile);
            args = new object[] { new[] { "cdc.exe", file + ".txt" }, new MBCommandLineAction() };
            // The .txt path still lets the window start, but no file is marked for opening.
            Assert.True((bool)proceed.Invoke(null, args));
            Assert.False(((MBCommandLineAction)args[1]).IsShowAnalyzingFile);
            File.Delete(file);
        }

        [Fact]
        public void StatusWindowHidesAndShows()
        {
            using (var window = new MainWindow())
            {
                var bottom = window.Get<Control>("mbGroupPanelBottom");
                bool before = window.On(f => bottom.Visible);
                window.Click("mnuViewStateWindow_Click");
                // Each menu click flips the panel's visibility, so two clicks bring it back to
                // where it started.
                Assert.Equal(!before, window.On(f => bottom.Visible));
                window.Click("mnuViewStateWindow_Click");
                Assert.Equal(before, window.On(f => bottom.Visible));
                // The panel's exit button hides it whatever its state was before.
                window.Click("mbGroupPanelBottom_ExitButtonClick");
                Assert.False(window.On(f => bottom.Visible));
            }
        }
    }
}
