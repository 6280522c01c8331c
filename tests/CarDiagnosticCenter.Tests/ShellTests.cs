using System;
using System.Windows.Forms;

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
                for (int i = 0; i < buttons.Length; i++)
                {
                    var button = window.Get<MBNavigationButton>(buttons[i]);
                    window.Call("mbNavButton_Click", button, EventArgs.Empty);
                    Assert.Equal((i + 1).ToString(), window.On(f => (string)tabs.SelectedTab.Tag));
                }
                Assert.True(window.On(f => window.Get<ToolStripMenuItem>("mnuViewAnalyse").Checked));

                // The View menu shows the same pages.
                window.Click("mnuViewTerminal_Click");
                Assert.Equal("5", window.On(f => (string)tabs.SelectedTab.Tag));
                Assert.True(window.On(f => window.Get<ToolStrip>("toolBarTerminal").Visible));
            }
        }

        [Fact]
        public void StatusWindowHidesAndShows()
        {
            using (var window = new MainWindow())
            {
                var bottom = window.Get<Control>("mbGroupPanelBottom");
                bool before = window.On(f => bottom.Visible);
                window.Click("mnuViewStateWindow_Click");
                Assert.Equal(!before, window.On(f => bottom.Visible));
                window.Click("mnuViewStateWindow_Click");
                Assert.Equal(before, window.On(f => bottom.Visible));
                window.Click("mbGroupPanelBottom_ExitButtonClick");
                Assert.False(window.On(f => bottom.Visible));
            }
        }
    }
}
