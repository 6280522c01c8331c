/*
 * Drives the main window through recording sensor data, saving it as a .cdd file, reopening it,
 * analysing it and exporting it, and checks what a user would see afterwards. Each test builds a
 * MainWindow, runs private handlers by name and reads private fields by name. Modal only arms a
 * timer, so a test calls a Modal helper before the click that shows the dialog; ShowDialog does
 * not return until that dialog closes. Each test object creates its own temp folder, points the
 * recording-file setting into it, swaps out the open-file history, and Dispose restores the
 * history and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using GlacialComponents.Controls;
using TELDAFEN.CarDiagnosticCenter;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.UI.Formulare;
using Xunit;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace CarDiagnosticCenter.Tests
{
    /// <summary>
    /// Closes the next modal dialog the program opens (file dialogs, the analysis popup) from a
    /// timer on the UI thread, as a user would.
    /// </summary>
    internal static class Modal
    {
        /// <summary>
        /// Returns at once and acts later. Every 100 ms the timer looks through the open forms for
        /// the first visible one that match accepts. It then stops and disposes the timer and runs
        /// act on that form. One call handles one form, so a test that expects two dialogs arms
        /// twice.
        /// </summary>
        public static void Handle(Func<Form, bool> match, Action<Form> act)
        {
            Ui.Run(() =>
            {
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.Visible && match(form))
                        {
                            // The timer is stopped before act runs because act clicks buttons that
                            // can open further modal loops. Ticks would still arrive during such a
                            // loop and could hit the same form a second time.
                            timer.Stop();
                            timer.Dispose();
                            try
                            {
                                act(form);
                            }
                            catch (Exception)
                            {
                                // The test's own checks then fail instead of waiting forever.
                                form.Close();
                            }
                            // Only the first matching form is handled; the other forms in the
                            // snapshot are left alone.
                            return;
                        }
                    }
                };
                timer.Start();
            });
        }

        /// <summary>Types the file name into the next file dialog and presses its Open/Save button.</summary>
        public static void AnswerFileDialog(string fileName)
        {
            // These flags reach private instance members. The match below depends on WinForms
            // showing the file dialog as a managed Form of the nested type
            // CommonDialog+DialogForm.
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            Handle(form => form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm", form =>
            {
                // The dialog form's private owner field leads back to the FileDialog. The name is
                // written into that dialog's file-name combo box, and its Open/Save handler is
                // invoked directly, so the program receives the path as if it had been typed and
                // confirmed.
                var dialog = (FileDialog)form.GetType().GetField("owner", flags).GetValue(form);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = fileName;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", flags).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
            });
        }

        /// <summary>Picks the view of the given type (and PID) in the analysis popup and presses OK.</summary>
        public static void ChooseView(AnalyzerDataItem.AnalyzeViewType type, int pid)
        {
            // First throws when no node has an AnalyzerDataItem tag with this view type and PID.
            // The catch in Handle then closes the popup, and the test's own checks report the
            // failure.
            Handle(form => form is ChooseAnalyzingModePopup, form =>
            {
                var tree = (TreeView)Field(form, "treeView1");
                tree.SelectedNode = Nodes(tree.Nodes).First(n => n.Tag is AnalyzerDataItem
                    && ((AnalyzerDataItem)n.Tag).ViewType == type && ((AnalyzerDataItem)n.Tag).Pid == pid);
                ((Button)Field(form, "buttonOK")).PerformClick();
            });
        }

        /// <summary>
        /// Looks the field up on the runtime type of owner. A private field declared only in a base
        /// class is not found, and a wrong name gives null from GetField, so the call then fails
        /// with NullReferenceException.
        /// </summary>
        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Walks the tree depth-first and yields each node before its subtree. For a root A with
        /// children A1 and A2, followed by a root B, the order is A, A1, A2, B. ChooseView
        /// therefore takes the topmost match in display order.
        /// </summary>
        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Nodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets a fresh folder and fresh
    /// settings, and Dispose runs after each test.
    /// </summary>
    public class RecordingTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so tests never share a folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "cdc-recording-" + Guid.NewGuid().ToString("N"));
        private readonly string recordingFile;
        private readonly StringCollection history;

        public RecordingTests()
        {
            Directory.CreateDirectory(folder);
            recordingFile = Path.Combine(folder, "drive.cdd");
            // Settings.Default is shared by the whole process. Pointing the recording file into
            // this test's folder makes saved files land where Dispose deletes them.
            Settings.Default.DataRecordingFile = recordingFile;
            // The current history is kept so Dispose can put it back. The empty replacement lets
            // the history assertions start from nothing.
            history = Settings.Default.OpenFileHistory;
            Settings.Default.OpenFileHistory = new StringCollection();
            // Every test starts with Yes; a test that needs No sets it after construction.
            Ui.Answer = DialogResult.Yes;
            Ui.ClearMessages();
        }

        public void Dispose()
        {
            Ui.Answer = DialogResult.Yes;
            Settings.Default.OpenFileHistory = history;
            // The recursive delete also removes the CSV exports and the speed-up files written
            // into the folder.
            Directory.Delete(folder, true);
        }

        /// <summary>Records three cycles of speed and RPM as the sensor worker does and stops.</summary>
        private static void Record(MainWindow window)
        {
            // Sets the recording flag directly instead of going through the wizard. Each cycle
            // appends two string values: PID 13 gets 20, 40 and 60, and PID 12 gets 1000, 2000 and
            // 3000. That makes six rows across three cycles, and the later tests check against
            // these numbers.
            window.Set("isDataRecordingMode", true);
            for (int cycle = 1; cycle <= 3; cycle++)
            {
                // For cycle 2 this appends "40" for PID 13; the next line appends "2000" for PID
                // 12.
                window.Call("AppendRecordingValue", cycle, 13, (cycle * 20).ToString());
                window.Call("AppendRecordingValue", cycle, 12, (cycle * 1000).ToString());
            }
            // Ends the recording. What happens next follows the current Answer: the file is saved
            // and, with Yes, opened in the analysis.
            window.Call("FinishDataRecording");
        }

        [Fact]
        public void RecordWizardWalksItsStepsAndMarksTheChosenSensors()
        {
            using (var emulator = new Emulator("text"))
            using (var window = new MainWindow())
            {
                // The wizard's sensor list and the recording worker both need a connection, so the
                // test fails early, showing the messages, if connecting to the emulator did not
                // work.
                window.Connect(emulator, TELDAFEN.CarDiagnosticCenter.Obd2.Obd2Interface.Emulation);
                Assert.True(window.Get<bool>("isConnected"), Ui.AllMessages());

                var steps = new List<int>();
                string finishText = null;
                bool pictureRefused = false;
                Modal.Handle(form => form is SensorDataRecordDialog, form =>
                {
                    var wizard = (WizardBase.WizardControl)Modal.Field(form, "wizardDatalogging");
                    var buttonNext = (Button)Modal.Field(wizard, "buttonNext");
                    // Records the step index after every Next, so a step that refuses to advance
                    // appears twice in steps.
                    Action next = () => { buttonNext.PerformClick(); steps.Add(wizard.CurrentStepIndex); };
                    next();
                    // No sensor chosen: MSGNoSensorIsChoosen keeps the step.
                    next();
                    var available = (ListBox)Modal.Field(form, "listBoxAvailablePIDS");
                    foreach (object item in available.Items.Cast<object>().ToList())
                    {
                        int pid = ((DataItem)item).Pid;
                        // Selects exactly the three PIDs 0x0C, 0x0D and 0x1C and clears every
                        // other selection before the add button is pressed.
                        available.SetSelected(available.Items.IndexOf(item), pid == 0x0C || pid == 0x0D || pid == 0x1C);
                    }
                    ((Button)Modal.Field(form, "buttonSingleAdd")).PerformClick();
                    next();
                    ((TextBox)Modal.Field(form, "textFilename")).Text = recordingFile;
                    next();
                    ((TextBox)Modal.Field(form, "textTitle")).Text = "Wizard drive";
                    ((TextBox)Modal.Field(form, "textDescription")).Text = "Speed, RPM and OBD type";
                    ((Button)Modal.Field(wizard, "buttonBack")).PerformClick();
                    steps.Add(wizard.CurrentStepIndex);
                    next();
                    next();
                    // Taken on the last step, where the Next button is expected to carry the
                    // finish text.
                    finishText = buttonNext.Text;
                    // A picture that cannot be read is told; the dialog stays open and the data
                    // file keeps its title.
                    ((TextBox)Modal.Field(form, "textBoxPicture")).Text = Path.Combine(folder, "missing.png");
                    buttonNext.PerformClick();
                    // True only if the dialog is still open and the title has not yet reached
                    // _dataFile. Both together show that the bad picture stopped the finish before
                    // the wizard's values were copied.
                    pictureRefused = form.Visible && ((MBRecordingDataFile)Modal.Field(form, "_dataFile")).Title != "Wizard drive";
                    ((TextBox)Modal.Field(form, "textBoxPicture")).Text = string.Empty;
                    // With the picture cleared, this click finishes the wizard and closes the
                    // dialog, which lets the click on the menu item below return.
                    buttonNext.PerformClick();
                });
                // The Handle call above was armed first, because this click shows the wizard
                // modally.
                window.Click("mnuSensorRecord_Click");

                // Traced: Next gives 1; Next with no sensor stays at 1; Next after adding gives 2;
                // Next after the file name gives 3; Back gives 2; Next gives 3; Next gives 4.
                Assert.Equal(new[] { 1, 1, 2, 3, 2, 3, 4 }, steps.ToArray());
                Assert.Equal(Resources.RESWizardFinishButton, finishText);
                Assert.True(pictureRefused, Ui.AllMessages());
                Assert.Contains(Resources.MSGNoSensorIsChoosen, Ui.AllMessages());
                // Sub-item 0 holds the check box and sub-item 2 the PID text, which is compared in
                // lower-case hex.
                var marked = window.On(f => window.Get<GlacialList>("glListSensorData").Items.Cast<GLItem>()
                    .Where(i => i.SubItems[0].Checked).Select(i => i.SubItems[2].Text).ToArray());
                Assert.Equal(new[] { "0c", "0d", "1c" }, marked);
                Assert.Equal(recordingFile, Settings.Default.DataRecordingFile);
                Assert.Equal("Wizard drive", window.Get<MBRecordingDataFile>("_dataFileRecording").Title);
                Assert.True(window.Get<bool>("isDataRecordingMode"));
                Assert.True(window.On(f => window.Get<ToolStripItem>("toolBarDataRecording").Visible));

                // The sensor worker records the chosen sensors until Stop; then the file is saved
                // and, answered Yes, opened in the analysis.
                Assert.True(Ui.WaitFor(() =>
                {
                    // The dataset field is checked for null because the recording may not have
                    // produced it yet. Waiting for six rows gives the recording several
                    // measurements before Stop is pressed.
                    var data = window.Get<System.Data.DataSet>("dsDataRecoding");
                    return data != null && data.Tables[0].Rows.Count >= 6;
                }), Ui.AllMessages());
                window.Click("buttonSensorStopData_Click");
                // The save question is a modal box, so the file is opened once it is answered.
                Assert.True(Ui.WaitFor(() => window.Get<Label>("labelAnalyzingTitle").Text == "Wizard drive"), Ui.AllMessages());
                Assert.True(window.Get<Button>("buttonSensorReadData").Enabled);
                Assert.Contains(Resources.MSGDataRecordingFinished, Ui.AllMessages());
                Assert.True(File.Exists(recordingFile));
                // Each read cycle is one measuring point.
                var cycles = window.Get<MBRecordingDataFile>("_dataFileView").Data.Tables[0].Rows.Cast<System.Data.DataRow>().Select(row => (int)row[0]);
                Assert.Equal(cycles.Distinct().Count().ToString(), window.On(f => window.Get<Label>("labelAnalyzingNumerRec").Text));
                // Disconnects while the window still exists, before the using blocks dispose the
                // window and the emulator.
                window.Click("buttonConStop_Click");
            }
        }

        [Fact]
        public void RecordingIsSavedAndOpensInTheAnalysisWithItsInformation()
        {
            using (var window = new MainWindow())
            {
                // Title, description and image are set on the recording before it runs, so they go
                // into the saved file and come back when the file is opened.
                var recording = window.Get<MBRecordingDataFile>("_dataFileRecording");
                recording.Title = "Drive to work";
                recording.Description = "Three cycles";
                // The odd 8×6 size makes the picture checked below easy to tell apart from any
                // default image.
                recording.Image = new Bitmap(8, 6);

                // Yes to MSGDataRecordingFinished opens the saved file.
                Record(window);

                Assert.Contains(Resources.MSGDataRecordingFinished, Ui.AllMessages());
                Assert.True(File.Exists(recordingFile));
                Assert.False(window.Get<bool>("isDataRecordingMode"));
                // Tag "7" is the analysis page, the seventh page in the navigation order checked
                // in ShellTests.
                Assert.Equal("7", window.On(f => (string)window.Get<TabControl>("tabCtrlMain").SelectedTab.Tag));
                Assert.Equal("Drive to work", window.On(f => window.Get<Label>("labelAnalyzingTitle").Text));
                Assert.Equal("Three cycles", window.On(f => window.Get<Label>("labelAnalyzingDescription").Text));
                // Three cycles give "3", although six rows were written.
                Assert.Equal("3", window.On(f => window.Get<Label>("labelAnalyzingNumerRec").Text));
                Assert.Equal(new Size(8, 6), window.On(f => window.Get<PictureBox>("pictureAnalyzingPic").Image.Size));
                Assert.True(window.On(f => window.Get<Label>("labelAnalyzingTimeRange").Visible));
                Assert.False(window.On(f => window.Get<Label>("labelAnalyzeNoFileChosen").Visible));
                Assert.Equal(recordingFile, window.On(f => window.Get<Label>("labelLoadedDataFile").Text));
                Assert.True(window.On(f => window.Get<Button>("buttonChooseAnalyzingMode").Enabled));
                // A sensor recording is saved with FileMode 0; the speed-up test expects 1.
                Assert.Equal(0, window.Get<MBRecordingDataFile>("_dataFileView").FileMode);
            }
        }

        [Fact]
        public void AnEarlierRecordingsPictureDoesNotCarryIntoTheNext()
        {
            using (var window = new MainWindow())
            {
                window.Get<MBRecordingDataFile>("_dataFileRecording").Image = new Bitmap(8, 6);
                // The first recording carries a picture.
                Record(window);

                // The wizard sets no picture when none is chosen.
                Record(window);

                // The second recording left its picture unset, so the view shows no image.
                Assert.Null(window.Get<MBRecordingDataFile>("_dataFileView").Image);
                // Six rows divided by two PIDs gives three cycles. This shows that the second file
                // holds only its own data and not the first recording's rows as well.
                Assert.Equal(3, window.Get<MBRecordingDataFile>("_dataFileView").Data.Tables[0].Rows.Count / 2);
            }
        }

        [Fact]
        public void OpeningAFileThatIsNotARecordingShowsInvalidCddFile()
        {
            string bad = Path.Combine(folder, "bad.cdd");
            // Plain text cannot be read back as a recording, so opening it must fail.
            File.WriteAllText(bad, "not a recording");
            using (var window = new MainWindow())
            {
                window.Call("OpenAnalyzingFile", bad);

                Assert.Contains(Resources.MSGInvalidCDDFile, Ui.AllMessages());
                // After the failure the view has no data, no file name is shown, the mode button
                // stays disabled and the path is not added to the history.
                Assert.Null(window.Get<MBRecordingDataFile>("_dataFileView").Data);
                Assert.Equal(string.Empty, window.On(f => window.Get<Label>("labelLoadedDataFile").Text));
                Assert.False(window.On(f => window.Get<Button>("buttonChooseAnalyzingMode").Enabled));
                Assert.Empty(Settings.Default.OpenFileHistory);
            }
        }

        [Fact]
        public void AnalyzerReadsTimeRangeCountAndSensorsOfARecording()
        {
            using (var window = new MainWindow())
            {
                // With No, the file is saved but not opened in the analysis, so the test reads it
                // itself.
                Ui.Answer = DialogResult.No;
                Record(window);
                // Reads the saved file back with BinaryFormatter into an MBRecordingDataFile, the
                // same object type the window keeps.
                var file = (MBRecordingDataFile)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter()
                    .Deserialize(new MemoryStream(File.ReadAllBytes(recordingFile)));
                var analyzer = new MBRecordingDataFileAnalyzer(ref file);
                var rows = file.Data.Tables[0].Rows;

                // Column 1 holds the timestamp. The expected minimum and maximum are the first row
                // and the last row.
                Assert.Equal((DateTime)rows[0][1], analyzer.GetMinDateTime());
                Assert.Equal((DateTime)rows[rows.Count - 1][1], analyzer.GetMaxDateTime());
                // Three here equals the number of cycles; two PIDs were recorded.
                Assert.Equal(3, analyzer.GetSenorCount());
                // The PIDs are listed in the order they were first appended: 13 before 12.
                Assert.Equal(new List<int> { 13, 12 }, analyzer.ListAllUsedSensor());
                // Speeds 20, 40, 60: both ends of the range count.
                Assert.Equal(2, analyzer.GetSensorRangeCount(13, 20, 40));
            }
        }

        [Fact]
        public void AnalysisViewsShowTheChosenSensor()
        {
            using (var window = new MainWindow())
            {
                Record(window);

                Modal.ChooseView(AnalyzerDataItem.AnalyzeViewType.TableView, 13);
                window.Click("buttonChooseAnalyzingMode_Click");
                // The table view for PID 13 binds one row per cycle, which makes three.
                Assert.Equal(3, window.On(f => window.Get<BindingSource>("bindingSourceAnalyzerTable").Count));

                Modal.ChooseView(AnalyzerDataItem.AnalyzeViewType.LineChart, 12);
                window.Click("buttonChooseAnalyzingMode_Click");
                // The first curve of the line chart carries the PID 12 values in cycle order.
                var line = window.On(f => window.Get<ZedGraphControl>("zedGraphAnalyzeLine").GraphPane.CurveList[0].Points);
                Assert.Equal(new[] { 1000.0, 2000.0, 3000.0 }, window.On(f => Enumerable.Range(0, line.Count).Select(i => line[i].Y).ToArray()));

                // 20 and 40 km/h fall in 0-50, 60 in 51-100.
                Modal.ChooseView(AnalyzerDataItem.AnalyzeViewType.SpeedGrouped50, 13);
                window.Click("buttonChooseAnalyzingMode_Click");
                // The pie has two slices: 2 values in the lower band and 1 in the upper band.
                Assert.Equal(new[] { 2.0, 1.0 }, window.On(f => window.Get<ZedGraphControl>("zedGraphAnalyzePie").GraphPane.CurveList
                    .Cast<PieItem>().Select(p => p.Value).ToArray()));
            }
        }

        [Fact]
        public void CsvExportWritesTheChosenSensorSortedWithItsHeader()
        {
            string csv = Path.Combine(folder, "export.csv");
            using (var window = new MainWindow())
            {
                Record(window);
                Modal.ChooseView(AnalyzerDataItem.AnalyzeViewType.TableView, 13);
                window.Click("buttonChooseAnalyzingMode_Click");

                // No to MSGCSVExportMode exports only the shown sensor.
                Ui.Answer = DialogResult.No;
                Ui.ClearMessages();
                // Armed before the export click, because the export shows the save dialog modally.
                Modal.AnswerFileDialog(csv);
                window.Click("toolStripExcelExport_Click");
                // The export runs while the test waits, so the success message is polled for
                // instead of checked once.
                Assert.True(Ui.WaitFor(() => Ui.AllMessages().Contains(Resources.MSGExportSuccessfull)));

                string[] lines = File.ReadAllLines(csv);
                // The header is the four resource column names joined with ';'. Every data line
                // follows as cycle;PID;time;value.
                Assert.Equal(Resources.RESHeaderCSVCycle + ";" + Resources.RESHeaderCSVPID + ";" + Resources.RESHeaderCSVTime + ";" + Resources.RESHeaderCSVValue, lines[0]);
                Assert.Equal(4, lines.Length);
                // One header line plus three data lines. The first four characters, for example
                // "1;13", show that the lines are sorted by cycle and that only PID 13 was
                // exported.
                Assert.Equal(new[] { "1;13", "2;13", "3;13" }, lines.Skip(1).Select(l => l.Substring(0, 4)).ToArray());
                Assert.Equal(new[] { "20", "40", "60" }, lines.Skip(1).Select(l => l.Split(';')[3]).ToArray());

                // A file that cannot be written is told, not reported as exported.
                Ui.ClearMessages();
                // Points into a subfolder that does not exist, so the file cannot be created.
                Modal.AnswerFileDialog(Path.Combine(folder, "missing", "export.csv"));
                window.Click("toolStripExcelExport_Click");
                // Waits until the export button is enabled again and a message names export.csv.
                // The export has ended by then, so the absence of the success message below means
                // something.
                Assert.True(Ui.WaitFor(() => window.On(f => window.Get<ToolStripItem>("toolStripExcelExport").Enabled) && Ui.AllMessages().Contains("export.csv")), Ui.AllMessages());
                Assert.DoesNotContain(Resources.MSGExportSuccessfull, Ui.AllMessages());
            }
        }

        [Fact]
        public void OpeningAddsToTheHistoryAndAMissingFileIsRemovedFromIt()
        {
            using (var window = new MainWindow())
            {
                Record(window);
                var menu = window.Get<ToolStripMenuItem>("mnuFile_OpenAnalysingFileHistory");
                // Each history menu item keeps its file path in Tag. The single recording just
                // opened is the only entry.
                Assert.Equal(new[] { recordingFile }, window.On(f => menu.DropDownItems.Cast<ToolStripItem>().Select(i => (string)i.Tag).ToArray()));
                Assert.True(window.On(f => menu.Enabled));

                // Yes to MSGCDDFileNotFoundQuestDelete removes the missing file.
                File.Delete(recordingFile);
                // Calls the item's click handler directly, passing the first menu item as the
                // sender.
                window.Call("historyItem_Click", window.On(f => menu.DropDownItems[0]), EventArgs.Empty);

                Assert.Contains(Resources.MSGCDDFileNotFoundQuestDelete, Ui.AllMessages());
                // The entry is gone from both the setting and the menu.
                Assert.Empty(Settings.Default.OpenFileHistory);
                Assert.Equal(0, window.On(f => menu.DropDownItems.Count));
            }
        }

        [Fact]
        public void SpeedTestIsSavedAsSpeedUpFileWhoseViewStartsAtTheFirstRecord()
        {
            string speedFile = Path.Combine(folder, "speedup.cdd");
            // The constructor values are chosen so they can be recognised in the curves below. The
            // second argument reappears as 900, 2500 and 3500, the fourth as 0, 30 and 50, and the
            // times are 0.5, 2.5 and 4.5 s.
            var points = new List<MBThreadDataExchangeSpeedDataOutput>
            {
                new MBThreadDataExchangeSpeedDataOutput(false, 900, 0, 0, TimeSpan.FromSeconds(0.5)),
                new MBThreadDataExchangeSpeedDataOutput(true, 2500, 20, 30, TimeSpan.FromSeconds(2.5)),
                new MBThreadDataExchangeSpeedDataOutput(true, 3500, 60, 50, TimeSpan.FromSeconds(4.5)),
            };
            using (var window = new MainWindow())
            {
                // Yes to MSGSaveSpeedUpFile, then to MSGDataRecordingFinished.
                Modal.AnswerFileDialog(speedFile);
                window.Call("SaveSpeedUpFile", points);

                Assert.Contains(Resources.MSGSaveSpeedUpFile, Ui.AllMessages());
                Assert.Equal(speedFile, window.On(f => window.Get<Label>("labelLoadedDataFile").Text));
                // FileMode 1 marks a speed-up file, unlike 0 for a sensor recording.
                Assert.Equal(1, window.Get<MBRecordingDataFile>("_dataFileView").FileMode);

                Modal.ChooseView(AnalyzerDataItem.AnalyzeViewType.SpeedUpGraph, 0);
                window.Click("buttonChooseAnalyzingMode_Click");
                var curves = window.On(f => window.Get<ZedGraphControl>("zedGraphSpeedAnalyzing").GraphPane.CurveList);
                // The times start from the first record: 0.5, 2.5 and 4.5 s give 0, 2 and 4.
                // Rounding to three places absorbs floating-point error.
                Assert.Equal(new[] { 0.0, 2.0, 4.0 }, window.On(f => Enumerable.Range(0, 3).Select(i => Math.Round(curves[0].Points[i].X, 3)).ToArray()));
                Assert.Equal(new[] { 0.0, 30.0, 50.0 }, window.On(f => Enumerable.Range(0, 3).Select(i => curves[0].Points[i].Y).ToArray()));
                Assert.Equal(new[] { 900.0, 2500.0, 3500.0 }, window.On(f => Enumerable.Range(0, 3).Select(i => curves[1].Points[i].Y).ToArray()));
                // The second curve uses the same time axis, so its last point lies at 4.5 − 0.5 =
                // 4 s.
                Assert.Equal(4.0, window.On(f => Math.Round(curves[1].Points[2].X, 3)));
            }
        }

        [Fact]
        public void ACddFileGivenOnTheCommandLineOpensAtStart()
        {
            using (var window = new MainWindow())
            {
                // The first window only creates the file. With No it is not opened, and the window
                // is disposed before the command line is processed.
                Ui.Answer = DialogResult.No;
                Record(window);
            }
            var action = new MBCommandLineAction();
            // args[1] is read back after Invoke, because Invoke copies by-reference arguments back
            // into the array.
            object[] args = { new[] { "CarDiagnosticCenter.exe", recordingFile }, action };
            typeof(MainForm).Assembly.GetType("TELDAFEN.CarDiagnosticCenter.Program")
                .GetMethod("ProceedCommandLine", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);

            // The window starts as Program.Main starts it: MainForm_Shown opens the file.
            MainForm form = Ui.Run(() =>
            {
                // Builds the form the same way the program start does, handing it the parsed
                // command-line actions before Show so that its Shown handler can open the file.
                var f = new MainForm();
                f._cmdActions = (MBCommandLineAction)args[1];
                f.Show();
                return f;
            });
            try
            {
                Assert.True(Ui.WaitFor(() => ((Label)Modal.Field(form, "labelLoadedDataFile")).Text == recordingFile));
                Assert.Equal("3", Ui.Run(() => ((Label)Modal.Field(form, "labelAnalyzingNumerRec")).Text));
            }
            finally
            {
                // Disposed in finally, so a failed wait does not leave the form open for the next
                // test.
                Ui.Run(() => form.Dispose());
            }
        }
    }
}
