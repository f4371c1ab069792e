/*
 * Main hooks up the crash handler first, then picks a path by its arguments. With none, it starts
 * the updater for the printer program's version, or only shows a notice when another copy is
 * running. "/installUpdates" runs the installer form, and any other argument list throws, which
 * ends at the crash handler.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Renvirel.ExceptionManager;
using Renvirel.Language;
using Renvirel.Settings;

namespace TelleTia
{
  internal static class Program
  {
    [STAThread]
    private static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      var exceptionHandlerForm = new ExceptionHandlerForm();
      // The handlers are registered before any settings load, so a failure while loading them is
      // also logged and shown.
      AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(exceptionHandlerForm.CurrentDomain_UnhandledException);
      Application.ThreadException += new ThreadExceptionEventHandler(exceptionHandlerForm.UnhandledThreadExceptionHandler);
      if (args.Length == 0)
      {
        // The count includes this process, so 1 means no other copy runs.
        if (Process.GetProcessesByName("TelleTia").Length != 1)
        {
          RegistrySettings.LoadRegistrySettings();
          ApplicationSettings.LoadSettings();
          PersonalSettings.LoadSettings();
          LanguageSettings.LoadFormTexts(PersonalSettings.Language);
          MultiLanguage.ShowGenerallyMessageBox("updater_is_running", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else
        {
          // The printer program lies beside this one, whatever the working directory is.
          var versionInfo = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UpdateProcess.PrinterApplicationName + ".exe"));
          // Version throws on a product version that is not dotted numbers, and that goes to the
          // crash handler.
          var currentVersion = new Version(versionInfo.ProductVersion);
          Application.Run(new UpdaterForm(currentVersion));
        }
      }
      else if (args.Length == 1 && args[0].Equals("/installUpdates"))
      {
        Application.Run(new InstallUpdatesForm());
      }
      else
        throw new Exception("The argument's length is invalid.");
    }
  }
}
