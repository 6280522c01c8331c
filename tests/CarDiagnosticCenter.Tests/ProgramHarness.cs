using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using TELDAFEN.CarDiagnosticCenter;
using TELDAFEN.CarDiagnosticCenter.Obd2;
using TELDAFEN.CarDiagnosticCenter.Properties;
using TELDAFEN.CarDiagnosticCenter.TraceLogger;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CarDiagnosticCenter.Tests
{
    internal static class Harness
    {
        /// <summary>The program's trace logger, which every class writes to, created as Main does.</summary>
        public static TELDAFEN.CarDiagnosticCenter.DataAccess.DataAccessBase Logger()
        {
            if (Program.mbDeb == null)
            {
                Program.mbDeb = new MBTraceLogger();
            }
            return null;
        }
    }

    /// <summary>
    /// A transport for one protocol class call: it hands out recorded adapter replies, whole
    /// texts of the text dialect (each ended as the adapter ends it, one per read) or the bytes
    /// of the binary dialect one by one, whatever is written to it.
    /// </summary>
    internal sealed class ReplayLine : TELDAFEN.CarDiagnosticCenter.DataAccess.DataAccessBase
    {
        private readonly Queue<string> texts = new Queue<string>();
        private readonly Queue<byte> bytes = new Queue<byte>();

        public static ReplayLine Text(params string[] replies)
        {
            Harness.Logger();
            var line = new ReplayLine();
            foreach (string reply in replies)
            {
                line.texts.Enqueue(reply + "\r\r>");
            }
            return line;
        }

        public static ReplayLine Bytes(params int[] reply)
        {
            Harness.Logger();
            var line = new ReplayLine();
            foreach (int b in reply)
            {
                line.bytes.Enqueue((byte)b);
            }
            return line;
        }

        public override string ReadToStrWithException(int timeout, string find) { return texts.Dequeue(); }
        public override byte Read(int timeout) { return bytes.Dequeue(); }
        public override byte Read() { return bytes.Dequeue(); }
        public override byte ReadWithException(int timeout) { return bytes.Dequeue(); }
        public override void Open(string openFlags) { }
        public override void Close() { }
        public override void Write(byte[] buffer, int length) { }
        public override void Write(char[] buffer, int length) { }
        public override void Write(string text) { }
        public override void Write(byte buffer) { }
        public override void Flush() { }
        public override void Dispose() { }
        public override bool BreakState { get; set; }
        public override int ReadTimeout { get; set; }
        public override bool UseVirtualPort { get; set; }
    }

    /// <summary>
    /// Runs the program's main window as Program.Main joins it, after the splash screen, on one
    /// UI thread that lives for the whole test run. Message boxes are answered (and recorded) by a timer on that thread,
    /// so a handler that asks something does not block a test.
    /// </summary>
    internal static class Ui
    {
        private static Thread thread;
        private static Form host;
        private static readonly object sync = new object();

        /// <summary>Texts of the message boxes closed so far.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>Answer given to the next message boxes.</summary>
        public static DialogResult Answer = DialogResult.Yes;

        private static void Start()
        {
            lock (sync)
            {
                if (thread != null)
                {
                    return;
                }
                Harness.Logger();
                ProvideProgramFolder();
                var ready = new ManualResetEvent(false);
                thread = new Thread(() =>
                {
                    // As Program.Main starts the program: the splash screen first, then the forms.
                    Program.ShowSplashScreenBeforeMainForm();
                    host = new Form { ShowInTaskbar = false, Opacity = 0 };
                    host.Load += (s, e) => ready.Set();
                    var closer = new System.Windows.Forms.Timer { Interval = 100 };
                    closer.Tick += (s, e) => CloseMessageBoxes();
                    closer.Start();
                    Application.Run(host);
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
            }
        }

        /// <summary>
        /// The program looks for its data files and the emulator in Application.StartupPath,
        /// which under the test host is the host's folder: the files the build put beside the
        /// tests are copied there.
        /// </summary>
        private static void ProvideProgramFolder()
        {
            string own = AppDomain.CurrentDomain.BaseDirectory;
            string host = Application.StartupPath;
            if (string.Equals(Path.GetFullPath(own).TrimEnd('/'), Path.GetFullPath(host).TrimEnd('/')))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(Path.Combine(own, "data")))
            {
                Directory.CreateDirectory(Path.Combine(host, "data"));
                File.Copy(file, Path.Combine(host, "data", Path.GetFileName(file)), true);
            }
            foreach (string name in new[] { "obd2Emulator.exe" })
            {
                if (File.Exists(Path.Combine(own, name)))
                {
                    File.Copy(Path.Combine(own, name), Path.Combine(host, name), true);
                }
            }
        }

        private static void CloseMessageBoxes()
        {
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                if (form.GetType().Name.IndexOf("MessageBox", StringComparison.OrdinalIgnoreCase) >= 0 && form.Visible)
                {
                    // Mono's message box draws its text, held in a private field.
                    FieldInfo textField = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    string text = textField == null ? string.Empty : (string)textField.GetValue(form);
                    lock (Messages)
                    {
                        Messages.Add(form.Text + ": " + text);
                    }
                    form.DialogResult = Answer;
                }
            }
        }

        private static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms)
            {
                yield return f;
            }
        }

        public static T Run<T>(Func<T> func)
        {
            Start();
            return (T)host.Invoke(func);
        }

        public static void Run(Action action)
        {
            Start();
            host.Invoke(action);
        }

        /// <summary>Waits, while the UI thread runs, until the condition holds on it.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < timeoutMs)
            {
                if (Run(condition))
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }

        public static void ClearMessages()
        {
            lock (Messages)
            {
                Messages.Clear();
            }
        }

        public static string AllMessages()
        {
            lock (Messages)
            {
                return string.Join("\n", Messages);
            }
        }
    }

    /// <summary>
    /// The main window as the program starts it, with access to its private parts.
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        public readonly MainForm Form;

        public MainWindow()
        {
            // Each window starts with message boxes answered Yes and none recorded.
            Ui.Answer = DialogResult.Yes;
            Ui.ClearMessages();
            Form = Ui.Run(() =>
            {
                var form = new MainForm();
                form._cmdActions = new MBCommandLineAction();
                form.Show();
                return form;
            });
        }

        /// <summary>
        /// Chooses the adapter kind in the start page's list and connects through the form's own
        /// handler: the emulator entry over TCP to the given stand-in, the serial adapters through
        /// a pseudo-terminal that socat links to it.
        /// </summary>
        public void Connect(Emulator emulator, Obd2Interface kind)
        {
            if (kind == Obd2Interface.Emulation)
            {
                Settings.Default.EmulatorAddress = emulator.Address;
            }
            else
            {
                Settings.Default.Comport = emulator.SerialPort();
                Settings.Default.ComBaud = "38400";
                Settings.Default.IsPortVirtual = false;
            }
            Settings.Default.UseProtocol = 0;
            Choose(kind);
            // Choosing the emulator entry starts obd2Emulator.exe on its default port, as the
            // program does; the tests use their own instance.
            Emulator.KillDefaultInstances();
            Click("buttonConStart_Click");
        }

        /// <summary>Chooses the adapter kind in the start page's list, as the user does.</summary>
        public void Choose(Obd2Interface kind)
        {
            Ui.Run(() =>
            {
                var combo = (ComboBox)typeof(MainForm).GetField("comboBoxInterfaces", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
                foreach (ComboDataItem item in combo.Items)
                {
                    if ((Obd2Interface)item.Data == kind)
                    {
                        combo.SelectedItem = item;
                    }
                }
            });
        }

        /// <summary>Calls a private method of the form (an event handler) on the UI thread.</summary>
        public object Call(string method, params object[] args)
        {
            MethodInfo info = typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (info == null)
            {
                throw new MissingMethodException(typeof(MainForm).Name, method);
            }
            return Ui.Run(() =>
            {
                try
                {
                    return info.Invoke(Form, args);
                }
                catch (TargetInvocationException ex)
                {
                    throw new Exception(method + " threw: " + ex.InnerException, ex.InnerException);
                }
            });
        }

        /// <summary>Calls an event handler with (form, EventArgs.Empty).</summary>
        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
        }

        /// <summary>Reads a private field of the form (a control or state) on the UI thread.</summary>
        public T Get<T>(string field)
        {
            FieldInfo info = typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (info == null)
            {
                throw new MissingFieldException(typeof(MainForm).Name, field);
            }
            return Ui.Run(() => (T)info.GetValue(Form));
        }

        public void Set(string field, object value)
        {
            FieldInfo info = typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            Ui.Run(() => info.SetValue(Form, value));
        }

        /// <summary>Runs a function on the UI thread with the form.</summary>
        public T On<T>(Func<MainForm, T> func)
        {
            return Ui.Run(() => func(Form));
        }

        public void Dispose()
        {
            // The window is closed without the exit question's side effects on the settings; the
            // vehicle monitor's timer is not one of the form's components, so it is stopped and
            // the connection closed as closing the window would.
            Call("ChangeTimersState", false);
            Call("CloseConnection");
            Ui.Run(() => Form.Dispose());
        }
    }

    /// <summary>
    /// The OBD2 adapter stand-in (stubs/obd2Emulator), started from the program folder on a free
    /// port of this machine.
    /// </summary>
    internal sealed class Emulator : IDisposable
    {
        private readonly Process process;
        public readonly int Port;

        public Emulator(string dialect, string protocol = "iso9141")
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "obd2Emulator.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" --port " + Port + " --dialect " + dialect + " --protocol " + protocol)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            process = Process.Start(info);
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 10000)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, Port);
                        break;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public string Address
        {
            get { return "127.0.0.1:" + Port; }
        }

        private Process socat;
        private string link;

        /// <summary>A pseudo-terminal linked to the stand-in, for the serial adapters.</summary>
        public string SerialPort()
        {
            link = Path.Combine(Path.GetTempPath(), "cdc-pty-" + Port);
            socat = Process.Start(new ProcessStartInfo("socat", "pty,link=" + link + ",raw,echo=0 tcp:127.0.0.1:" + Port)
            {
                UseShellExecute = false,
            });
            var watch = Stopwatch.StartNew();
            while (!File.Exists(link) && watch.ElapsedMilliseconds < 5000)
            {
                Thread.Sleep(50);
            }
            return link;
        }

        /// <summary>
        /// Emulators that this test process started without a port, i.e. by the program's
        /// emulator entry: process id and command line.
        /// </summary>
        public static Dictionary<int, string> DefaultInstances()
        {
            var found = new Dictionary<int, string>();
            string own = Process.GetCurrentProcess().Id.ToString();
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                try
                {
                    string cmd = File.ReadAllText(Path.Combine(dir, "cmdline")).Replace('\0', ' ');
                    string stat = File.ReadAllText(Path.Combine(dir, "stat"));
                    string parent = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1];
                    if (cmd.Contains("obd2Emulator.exe") && !cmd.Contains("--port") && parent == own)
                    {
                        found[int.Parse(Path.GetFileName(dir))] = cmd;
                    }
                }
                catch (Exception)
                {
                }
            }
            return found;
        }

        /// <summary>Ends the emulators started by the program's emulator entry (DefaultInstances).</summary>
        public static void KillDefaultInstances()
        {
            Thread.Sleep(300);
            foreach (int id in DefaultInstances().Keys)
            {
                try
                {
                    Process stray = Process.GetProcessById(id);
                    stray.Kill();
                    stray.WaitForExit();
                }
                catch (Exception)
                {
                }
            }
        }

        public void Dispose()
        {
            try
            {
                if (socat != null && !socat.HasExited)
                {
                    socat.Kill();
                    socat.WaitForExit();
                    File.Delete(link);
                }
                if (!process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit();
                }
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
