using System.Windows.Forms;
using Renvirel.ExceptionManager;
using CyvaNia.Forms;

namespace CyvaNia.Launch
{
    /// <summary>
    /// Launcher for /browseInputPdf: the user picks the PDF in BrowsePdfForm, which copies it into
    /// the job's input folder itself.
    /// </summary>
    class BrowseLauncher : BasicLauncher
    {
        public BrowseLauncher(bool isDebug, ExceptionHandlerForm errorHandlerForm)
            : base(isDebug, errorHandlerForm)
        {
        }

        public override Form GetLaunchableForm()
        {
            return new BrowsePdfForm();
        }
    }
}
