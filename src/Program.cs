/*
 * Starts the Windows Forms tool. It sets the UI culture from a TerraExplorer registry value, sends
 * unhandled exceptions to an error dialog, and reads a process id from the command line. When that
 * id is present, it also gets an ISGWorld66 from UIBase.ROTHelper and stores it in SGWorld for
 * other code to use. Form1 then runs inside a pipe logger that is tied to the same id.
 */
using System;
using System.Windows.Forms;

using UIBase.Controller;

using TerraExplorerX;
using ImportFBXTool.Properties;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;

namespace ImportFBXTool
{
    static class Program
    {
        [DllImport("user32.dll")]
        static extern bool AllowSetForegroundWindow(int dwProcessId);

        public static TerraExplorerX.ISGWorld66 SGWorld { get; set; }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //Sets the language same with TE client.
            try
            {
                // If the key or value is missing, the culture stays unchanged. A missing key makes
                // rk null, and an invalid id makes CultureInfo throw; both land in the catch
                // below. A missing value falls back to 1033.
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Skyline\TerraExplorer Globals"))
                {
                    int id = int.Parse(rk.GetValue("LanguageId", "1033").ToString());
                    CultureInfo ci = new CultureInfo(id);
                    Thread.CurrentThread.CurrentUICulture = ci;
                }
            }
            catch 
            {
                //Do not impact the program running.
            }
            // CatchException routes UI-thread exceptions to ThreadException. Exceptions on other
            // threads reach the AppDomain handler instead.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Args[0] is the executable path, so Args[2] is the second user argument. For example,
            // "tool.exe x 4321" gives PID 4321. With fewer arguments, PID stays 0 and SGWorld
            // stays null.
            string[] Args = Environment.GetCommandLineArgs();
            uint PID = 0;
            if (Args.Length > 2)
            {
                PID = uint.Parse(Args[2]);
                SGWorld = UIBase.ROTHelper.GetSGWorldFromROT<TerraExplorerX.ISGWorld66, TerraExplorerX.SGWorld66Class>();
            }

            using (var logger = new UIBase.Controller.SLPipeLoggerWrapper(PID))
            {
                // Lets the given process bring its window to the foreground while this form is
                // open.
                AllowSetForegroundWindow((int)PID);
                Application.Run(new Form1());
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowError(e.Exception);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so the string overload is used.
            ShowError(e.ExceptionObject.ToString());
        }

        public static void ShowError(Exception ex)
        {
            ShowError(ex.ToString());
        }

        public static void ShowError(string error)
        {
            var dialog = new CommonDialogController()
                {
                    MessageBoxTitle = Resources.AppName
                };
            dialog.Error(error);
        }
    }
}
