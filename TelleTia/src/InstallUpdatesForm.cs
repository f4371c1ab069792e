using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Renvirel.Language;
using Renvirel.Settings;
using TelleTia.Properties;

namespace TelleTia
{
    /// <summary>
    /// Runs in the copy of the updater in the temporary update folder (started with /installUpdates):
    /// downloads the installer of the registry's version type and runs it. Program loads no
    /// settings on this path, so the form loads them itself.
    /// </summary>
    internal partial class InstallUpdatesForm : MultiLanguageForm
    {
        public InstallUpdatesForm()
        {
            this.InitializeComponent();
            this.pictureBox_logo.Image = Resources.logo_installer;

            RegistrySettings.LoadRegistrySettings();
            ApplicationSettings.LoadSettings();

            if (PersonalSettings.IsExistsSettingsFile())
            {
                PersonalSettings.LoadSettings();
                LanguageSettings.LoadFormTexts(PersonalSettings.Language);
            }
            else
            {
                LanguageSettings.LoadFormTexts("hu");
            }

            LanguageSettings.ApplySettingsOnTheForm(this);
        }

        private void InstallUpdatesForm_Shown(object sender, EventArgs e)
        {
            this.label_state.Text = GetSimpleText("downloading");
            this.backgroundWorker_install.RunWorkerAsync(RegistrySettings.VersionType);
        }

        private void backgroundWorker_install_DoWork(object sender, DoWorkEventArgs e)
        {
            // The temporary update folder is not deleted here: this process runs from it.
            string installerPath = UpdateProcess.DownloadUpdateInstallerAndGetPath((string)e.Argument);

            this.backgroundWorker_install.ReportProgress(50);

            using (Process installer = Process.Start(installerPath))
            {
                installer.WaitForExit();
                e.Result = installer.ExitCode;
            }
        }

        private void backgroundWorker_install_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.label_state.Text = GetSimpleText("installing");
        }

        private void backgroundWorker_install_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed download or start goes on to the crash handler, as in the other updater jobs.
            if (e.Error != null)
                throw new Exception("Installing the update failed.", e.Error);

            this.progressBar_install.Style = ProgressBarStyle.Continuous;
            this.progressBar_install.Value = this.progressBar_install.Maximum;
            this.label_state.Text = GetSimpleText((int)e.Result == 0 ? "installed" : "install_failed");
            this.button_close.Enabled = true;
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
