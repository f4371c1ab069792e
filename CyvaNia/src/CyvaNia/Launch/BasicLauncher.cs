using System;
using System.Threading;
using System.Windows.Forms;
using Renvirel;
using Renvirel.DirectoryStructure;
using Renvirel.ExceptionManager;
using Renvirel.Net;
using Renvirel.Settings;
using Renvirel.Utils;

namespace CyvaNia.Launch
{
    /// <summary>
    /// Prepares what every start needs before its first form opens: the crash handler, the
    /// registry settings, a fresh job folder and the web service client of the environment.
    /// </summary>
    abstract class BasicLauncher
    {
        protected readonly bool isDebug;
        protected readonly ExceptionHandlerForm errorHandlerForm;

        protected BasicLauncher(bool isDebug, ExceptionHandlerForm errorHandlerForm)
        {
            this.isDebug = isDebug;
            this.errorHandlerForm = errorHandlerForm;
        }

        public virtual void PrepareToLaunch()
        {
            // In a debug run the exceptions reach the debugger instead.
            if (!isDebug)
            {
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(errorHandlerForm.CurrentDomain_UnhandledException);
                Application.ThreadException += new ThreadExceptionEventHandler(errorHandlerForm.UnhandledThreadExceptionHandler);
                ExceptionHandlerForm.UploadExceptionLog = WebDavClient.UploadExceptionLog;
            }

            RegistrySettings.LoadRegistrySettings();

            // Each job works in its own folder under the temp root.
            CommonData.DirectoryID = Randomizer.GetRadnomString(16);
            LocalStructure.CreateTempRootDirectory();
            LocalStructure.CreateCurrentTempDirectory();
            LocalStructure.CreateTempInputDirectory();
            LocalStructure.CreateTempOutputDirectory();
            LocalStructure.CreateTempProcessingDirectory();
            LocalStructure.CreateTempPreviewsDirectory();

            if (SystemInformationManager.IsProductionEnvironment)
                CommonObjects.VpSOAPClient = new WebServiceClientProduction();
            else
                CommonObjects.VpSOAPClient = new WebServiceClientTesting();
        }

        public abstract Form GetLaunchableForm();
    }
}
