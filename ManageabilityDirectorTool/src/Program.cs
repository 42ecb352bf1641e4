/*
 * Starts the program. It reads command-line switches for UI culture, debug logging and an HTTP
 * proxy, and exits if another copy already holds the named mutex or if per-user registry data
 * can't be read. It then sends unhandled exceptions to an exception file and runs the main form,
 * again whenever the UI culture changed during the previous run.
 */
using System;
using System.Windows.Forms;
using System.Security;
using System.Resources;
using System.Threading;
using System.Net;
using ManageabilityStack;
using ManageabilityControls;

namespace ManageabilityDirectorTool
{
    static class Program
    {
        static Mutex            instanceMutex = null;

        [STAThread]
        static void Main(string[] args)
        {
            // Clears the default proxy so web requests go direct unless a later "-proxy:" switch
            // sets one.
            WebRequest.DefaultWebProxy = null;
            foreach (string param in args)
            {
                // The prefix test ignores case, and the length check skips a bare "-l:"; for
                // example "-l:fr-FR" sets the UI culture to fr-FR.
                if ((param.Length > 3) && (String.Compare(param.Substring(0, 3), "-l:", true) == 0))
                {
                    // An unknown culture name throws ArgumentException, which is swallowed so the
                    // current culture stays in effect.
                    try
                    {
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(param.Substring(3));
                    }
                    catch (ArgumentException)
                    {
                    }
                }
                if (String.Compare(param, "-debug", true) == 0)
                {
                    AmtDebugForm.StartDebugLog("DebugLog-Director.txt");
                }
                // Everything after the seven-character "-proxy:" prefix is used as the proxy
                // address.
                if ((param.Length > 7) && (String.Compare(param.Substring(0, 7), "-proxy:", true) == 0))
                {
                    WebRequest.DefaultWebProxy = new WebProxy(param.Substring(7));
                }
            }

            if (!OneInstanceOnly())
            {
               MessageBox.Show(Properties.Resources.OnceInstanceError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
               return;
            }
            // This is done to force load.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                // The value read is discarded; the call only probes whether registry access raises
                // SecurityException, in which case the program shows a message and stops.
                Application.UserAppDataRegistry.GetValue("SystemsList", "");
            }
            catch (SecurityException)
            {
                MessageBox.Show(Properties.Resources.Program_MsgBox_0, Properties.Resources.Program_MsgBox_1, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Application.ThreadException += new ThreadExceptionEventHandler(ExceptionSink);
            // This must run before any form is created; CatchException routes UI-thread exceptions
            // to ExceptionSink instead of the default dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException, true);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionEventSink);
            // Now Do The Proccessing, when the UI has been changed restart
            // event loop.
            {
                System.Globalization.CultureInfo ci;
                // The culture is saved before each run; if the form changed it, the loop builds a
                // new MainForm in the new language.
                do
                {
                    ci = Thread.CurrentThread.CurrentUICulture;
                    Application.Run(new MainForm(args));
                } while (!ci.Equals(Thread.CurrentThread.CurrentUICulture));
            }
        }

        public static void ExceptionSink(object sender, ThreadExceptionEventArgs args)
        {
            AmtDebugForm.GenerateExceptionFile("Exceptions-Director.txt", args.Exception.ToString(), AboutForm.VersionString);
        }

        public static void UnhandledExceptionEventSink(object sender, UnhandledExceptionEventArgs args)
        {
            AmtDebugForm.GenerateExceptionFile("Exceptions-Director.txt", ((Exception)args.ExceptionObject).ToString(), AboutForm.VersionString);
        }
        public static bool OneInstanceOnly()
        {
            // existing Mutex ?
            try
            {
                // If no mutex of this name exists, OpenExisting throws and instanceMutex stays null, which
                // means no other copy is running.
                instanceMutex = Mutex.OpenExisting(Application.ProductName);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
            }

            if (null == instanceMutex)
            {
                // Owning the named mutex marks this instance; instanceMutex is held in a static field for
                // the life of the process, so the name stays taken until exit.
                instanceMutex = new Mutex(true, Application.ProductName);
                return true;
            }
            // OpenExisting found the mutex, so another instance owns the name.
            return false;
        }
    }
}
