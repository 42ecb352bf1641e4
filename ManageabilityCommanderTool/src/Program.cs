/*
 * Starts the Windows Forms application: parses command-line switches for UI culture, debug logging
 * and diagnostics mode, then checks that this user's registry settings can be read and quits with
 * a warning if not. Next it installs handlers that write any unhandled exception to a file.
 * Finally it runs either the diagnostic viewer or the main form, rerunning the main form each time
 * it closes with a different UI culture than it opened with.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Security;
using ManageabilityStack;
using ManageabilityControls;
using ManageabilityCommanderTool.Properties;

namespace ManageabilityCommanderTool
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            bool diagnosticsMode = false;

            foreach (string arg in args)
            {
                // The length check requires a culture name after the prefix; for example
                // "-L:fr-FR" matches case-insensitively and sets culture "fr-FR".
                if (arg.Length > 3 && string.Compare(arg.Substring(0, 3), "-l:", true) == 0)
                {
                    try
                    {
                        // An unknown culture name throws ArgumentException, which is swallowed so
                        // the current culture stays.
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(arg.Substring(3));
                    }
                    catch (ArgumentException) { }
                }
                if (string.Compare(arg, "-debug", true) == 0)
                {
                    AmtDebugForm.StartDebugLog("DebugLog-Commander.txt");
                }
                if (string.Compare(arg, "-diagviewer", true) == 0)
                {
                    diagnosticsMode = true;
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Throws SecurityException if this user lacks permission to any application setting
            try
            {
                // The returned value is discarded; only the read attempt matters.
                Application.UserAppDataRegistry.GetValue("SystemsList", "");
            }
            catch (SecurityException)
            {
                MessageBox.Show(Resources.Program_MsgBox_0, Resources.Program_MsgBox_1, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Application.ThreadException += new ThreadExceptionEventHandler(ExceptionSink);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionEventSink);
            // Must run before any form is created; UI-thread exceptions then go to ExceptionSink
            // instead of ending the process.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            if (diagnosticsMode)
            {
                Application.Run(new DiagnosticViewerForm());
            }
            else
            {
                // User may change locale while Commander is running
                CultureInfo previousLocale;
                do
                {
                    previousLocale = Thread.CurrentThread.CurrentUICulture;
                    // Each pass builds a fresh MainForm with the same arguments, so it picks up
                    // the culture in effect.
                    Application.Run(new MainForm(args));
                } while (!previousLocale.Equals(Thread.CurrentThread.CurrentUICulture));
            }
        }

        public static void ExceptionSink(object sender, ThreadExceptionEventArgs args)
        {
            // Both handlers send the exception text and version string to the same file name.
            AmtDebugForm.GenerateExceptionFile("Exceptions-Commander.txt", args.Exception.ToString(), AboutForm.VersionString);
        }

        public static void UnhandledExceptionEventSink(object sender, UnhandledExceptionEventArgs args)
        {
            AmtDebugForm.GenerateExceptionFile("Exceptions-Commander.txt", args.ExceptionObject.ToString(), AboutForm.VersionString);
        }
    }
}
