/*
 * Routes the application's crash paths into one reporting routine. Main registers an AppDomain
 * handler for unhandled exceptions and a Windows Forms handler for UI-thread exceptions, then runs
 * the main form inside a try block. Each of these three paths calls ShowExceptionReportingForm.
 * That routine increments a stored exception counter, writes the innermost exception's type,
 * message and stack trace to the shared log file, and shows a modal report dialog.
 */
using System;
using System.Windows.Forms;
using BrateTro.WinRoboCopy.App;
using BrateTro.WinRoboCopy.Classes;

namespace BrateTro.WinRoboCopy
{
    static class Program
    {
        public static string InstallationId = RegistrySettings.InstallationId.ToString().ToUpper();

        /// <summary>
        /// Created once when the class is initialised and reused by every report that
        /// ShowExceptionReportingForm writes.
        /// </summary>
        static readonly LogFile LogFile = new LogFile(App.Files.ExceptionLog);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

            // This mode must be set before any window is created. CatchException sends UI-thread
            // exceptions to ThreadException instead of letting them reach the AppDomain handler.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += ApplicationThreadException;

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Application.Run(new WinRoboCopyForm());

            }
            catch (Exception ex)
            {
                ShowExceptionReportingForm(ex);
            }
        }

        /// <summary>
        /// Threaded Application Exception
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">exception arguments</param>
        static void ApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            if (e.Exception != null)
            {
                ShowExceptionReportingForm(e.Exception);
            }
        }

        /// <summary>
        /// Main Application Exception
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">exception arguments</param>
        static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = e.ExceptionObject as Exception;
            if (exception != null)
            {
                ShowExceptionReportingForm(exception);
            }
        }

        /// <summary>
        /// Logs and Shows Exception Crash Form
        /// </summary>
        /// <param name="exception">the exception</param>
        static void ShowExceptionReportingForm(Exception exception)
        {
            string ecStr = Utility.GetRegSetting("ExceptionCounter");
            int ec;
            // A missing or non-numeric setting counts as zero, so the first recorded crash stores
            // "1"; a stored "4" becomes "5".
            if (!int.TryParse(ecStr, out ec))
            {
                ec = 0;
            }

            FeatureService.InstallationAttribute("ExceptionCounter", (++ec).ToString());

            LogFile.Write("Application Crash; BrateTro.WinRoboCopy.Program.Main");

            // The log records the innermost exception, while the dialog below receives the
            // original exception with its wrappers.
            var ex = exception.GetBaseException();
            string type = ex.GetType().ToString();
            string message = ex.Message;
            string stackTrace = ex.StackTrace;

            LogFile.Write(string.Format("Type = {0}", type));
            LogFile.Write(string.Format("Message = {0}", message));
            LogFile.Write(string.Format("StackTrace = {0}", stackTrace));

            using (var f = new ExceptionReportingForm(exception))
            {
                f.ShowDialog();
            }
        }

    }


}
