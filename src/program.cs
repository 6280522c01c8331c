/*
 * Starts the application as a single instance: a named mutex turns away a second launch, the
 * command line is read into an action object, an optional splash screen runs on its own thread,
 * and then the main form runs with those actions. Unhandled exceptions on the UI thread go to a
 * dialog that can close the program. The /register switch instead writes a .cdd file association
 * and ends without any window.
 */
namespace TELDAFEN.CarDiagnosticCenter {
    using TELDAFEN.CarDiagnosticCenter.TraceLogger;
    using TELDAFEN.CarDiagnosticCenter.UI.Formulare;
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    internal static class Program {
        public static MBTraceLogger mbDeb;

        [STAThread]
        private static void Main() {
            // Hooked before any form exists, so it is in place for the whole run of the message
            // loop.
            Application.ThreadException += new ThreadExceptionEventHandler(Program.Application_ThreadException);
            MBCommandLineAction cmdAction = new MBCommandLineAction();
            bool createdNew = false;
            // Asks for initial ownership; createdNew is false when another process already holds a
            // mutex of this name, and this launch then ends at once.
            Mutex mutex = new Mutex(true, "__StartMutex_MBCDC", out createdNew);
            if (!createdNew) {
                mutex.Close();
            }
            else {
                mbDeb = new MBTraceLogger();
                // A false return, which comes only from /register, ends the program without
                // showing anything.
                if (ProceedCommandLine(Environment.GetCommandLineArgs(), ref cmdAction)) {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    if (cmdAction.ShowSpalsh) {
                        ShowSplashScreenBeforeMainForm();
                    }
                    using (MainForm form = new MainForm()) {
                        form._cmdActions = cmdAction;
                        Application.Run(form);
                    }
                    // Keeps the mutex reachable until the form has closed, so the collector cannot
                    // reclaim it early and free the name for a second instance.
                    GC.KeepAlive(mutex);
                }
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            // Yes asks to quit; any other answer keeps the application running.
            if (new ExceptionDialog(e.Exception).ShowDialog() == DialogResult.Yes) {
                Application.Exit(new CancelEventArgs());
            }
        }

        private static bool ProceedCommandLine(string[] commandLine, ref MBCommandLineAction cmdAction) {
            // Index 0 of GetCommandLineArgs is the program itself, so only the first real argument
            // is examined and any later ones are ignored.
            if (commandLine.Length <= 1) {
                return true;
            }
            switch (commandLine[1].ToLower()) {
                case "/nosplash":
                    cmdAction.ShowSpalsh = false;
                    return true;

                case "/register":
                    // Maps .cdd to cdd_auto_file, whose open command runs this executable with the
                    // file path as its quoted argument.
                    Registry.ClassesRoot.CreateSubKey(".cdd").SetValue(string.Empty, "cdd_auto_file");
                    Registry.ClassesRoot.CreateSubKey("cdd_auto_file\\DefaultIcon").SetValue(string.Empty, Path.Combine(Application.StartupPath, "cdcresource.dll") + ",0");
                    Registry.ClassesRoot.CreateSubKey("cdd_auto_file\\shell\\open\\command").SetValue(string.Empty, "\"" + Path.Combine(Application.StartupPath, Assembly.GetExecutingAssembly().ManifestModule.Name) + "\" \"%1\"");
                    return false;
            }
            // An argument that is not an existing file with a .cdd extension, in any letter case,
            // is ignored, and startup goes on.
            if (!File.Exists(commandLine[1]) || !Path.GetExtension(commandLine[1].ToLower()).Equals(".cdd")) {
                return true;
            }
            cmdAction.AnalyzingFile = commandLine[1];
            cmdAction.IsShowAnalyzingFile = true;
            return true;
        }

        internal static void ShowSplashScreenBeforeMainForm() {
            // The splash screen runs its own modal loop on a separate thread. Mono's text drawing
            // is not safe on two threads at once, so the main form is built once the splash has
            // closed itself. Mono's WindowsFormsSynchronizationContext posts through a control of
            // the first thread that makes one, so the UI thread makes it before the splash thread
            // (which ends) can: BackgroundWorker results then reach the main form.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Thread thread = new Thread(new ThreadStart(Program.ShowSplashScreen));
            thread.Start();
            thread.Join();
        }

        private static void ShowSplashScreen() {
            new TELDAFEN.CarDiagnosticCenter.UI.Formulare.SplashScreen().ShowDialog();
        }
    }
}
