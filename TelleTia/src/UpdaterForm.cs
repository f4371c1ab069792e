/*
 * Checks for updates, shows them in a tray-resident window and hands installation to a copy of the
 * program. The constructor loads settings and language texts, builds the tray menu, runs a first
 * check and starts an hourly timer. Each check refreshes reqUpdates, downloads one XML description
 * per version into a freshly recreated temporary folder, and fills the labels, text box, icons and
 * Update button from the collected features and bugfixes. The window lives in the tray: it is
 * hidden on first show and whenever minimized, and brought back by a left click, the menu or a
 * balloon click.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml;
using Renvirel;
using Renvirel.DirectoryStructure;
using Renvirel.ExceptionManager;
using Renvirel.Language;
using Renvirel.Settings;
using Renvirel.Utils;
using TelleTia.Properties;

namespace TelleTia
{
    internal partial class UpdaterForm : MultiLanguageForm
    {
        /// <summary>
        /// Version of the running program, passed in by the creator; each check compares against it
        /// and the current-version label shows it.
        /// </summary>
        private Version currentVersion;
        /// <summary>
        /// Version type read from the registry; it is passed to every update query, and any value
        /// other than "Release" is appended to the title.
        /// </summary>
        private String registryVersionType;
        /// <summary>
        /// Updates the last successful query returned, each mapped to its version type; it decides
        /// whether the Update button is enabled.
        /// </summary>
        private Dictionary<Version, VersionType> reqUpdates = new Dictionary<Version, VersionType>();
        /// <summary>
        /// Folder name under LocalStructure.Temp whose update subfolder receives the copied program
        /// for installing.
        /// </summary>
        private String rootDirectory = "";

        public UpdaterForm(Version currentVersion)
        {
            this.InitializeComponent();
            this.currentVersion = currentVersion;

            RegistrySettings.LoadRegistrySettings();
            ApplicationSettings.LoadSettings();

            // Without a personal settings file the texts fall back to "hu", and only the folder
            // for that file is created.
            if (PersonalSettings.IsExistsSettingsFile())
            {
                PersonalSettings.LoadSettings();
                LanguageSettings.LoadFormTexts(PersonalSettings.Language);
            }
            else
            {
                PersonalSettings.CreatePathToSettingsFile();
                LanguageSettings.LoadFormTexts("hu");
            }

            LanguageSettings.ApplySettingsOnTheForm(this);

            // The menu items are built here rather than in InitializeComponent so their texts can
            // come from GetSimpleText.
            this.notifyIconBallon.Visible = true;
            // A new container replaces the one InitializeComponent filled; the notify icon and
            // timer registered in the old one move into it, so Dispose disposes them too.
            this.components = new System.ComponentModel.Container();
            this.components.Add(this.notifyIconBallon);
            this.components.Add(this.timer_checkUpdates);
            this.contextMenu_Updater = new System.Windows.Forms.ContextMenu();
            this.menuItem_close = new System.Windows.Forms.MenuItem();
            this.menuItem_display = new System.Windows.Forms.MenuItem();
            this.menuItem_checkingForUpdates = new System.Windows.Forms.MenuItem();
            this.contextMenu_Updater.MenuItems.AddRange
                (new System.Windows.Forms.MenuItem[] { this.menuItem_close, this.menuItem_display, this.menuItem_checkingForUpdates });
            
            // The Index assignments move the items so the menu reads, top to bottom: check for
            // updates, display, close.
            this.menuItem_close.Index = 2;
            this.menuItem_close.Text = GetSimpleText("close");
            this.menuItem_close.Click += new System.EventHandler(this.menuItem_close_Click);
            
            this.menuItem_display.Index = 1;
            this.menuItem_display.Text = GetSimpleText("display");
            this.menuItem_display.Click += new System.EventHandler(this.menuItem_display_Click);

            this.menuItem_checkingForUpdates.Index = 0;
            this.menuItem_checkingForUpdates.Text = GetSimpleText("checking_for_updates");
            this.menuItem_checkingForUpdates.Click += new System.EventHandler(this.menuItem_checkingForUpdates_Click);

            this.notifyIconBallon.ContextMenu = this.contextMenu_Updater;

            this.label_versionCurrent.Text = currentVersion.ToString();

            this.registryVersionType = RegistrySettings.VersionType;
            this.rootDirectory = RegistrySettings.RootDirectory;

            // For example, a registry value of "Beta" adds " --Beta" to the window title.
            if (this.registryVersionType != "Release")
            {
                this.Text += " --" + this.registryVersionType;
            }

            this.CheckUpdates();

            // One hour (60 × 1000 × 60 = 3,600,000 ms), replacing the interval set in
            // InitializeComponent; the timer starts only after the first check has run.
            this.timer_checkUpdates.Interval = 60 * 1000 * 60;

            this.timer_checkUpdates.Start();
        }

        /// <summary>
        /// Only WebException and XmlException are caught; any other exception leaves this method.
        /// The description text box is rebuilt only when updates exist, so with none it keeps its
        /// old text.
        /// </summary>
        private void CheckUpdates()
        {
            List<string> features = new List<string> { };
            List<string> bugfixes = new List<string> { };

            try
            {
                // On a WebException, or a description that is not well-formed XML, the labels,
                // button and icons keep the values of the last successful check.
                this.reqUpdates = UpdateProcess.GetRequireUpdateList(this.currentVersion, this.registryVersionType);

                // The folder is deleted and recreated so descriptions from an earlier check are
                // not left in it.
                if (UpdateProcess.ExistsTmpUpdateDir())
                {
                    UpdateProcess.DeleteTmpUpdateDir();
                }

                UpdateProcess.CreateTmpUpdateDir();

                foreach (Version version in this.reqUpdates.Keys)
                {
                    // The version type's name is lowercased for the download, so ReleaseCandidate
                    // becomes "releasecandidate".
                    String temporaryUpdatePath = UpdateProcess.DownloadUpdateDescriptionAndGetPath(version, this.reqUpdates[version].ToString().ToLower());

                    XmlDocument xdoc = new XmlDocument();
                    // With no resolver, external resources referenced by the downloaded XML are
                    // not fetched while loading.
                    xdoc.XmlResolver = null;

                    xdoc.Load(temporaryUpdatePath);

                    XmlNodeList xnList = xdoc.DocumentElement.SelectNodes("features/feature");

                    foreach (XmlElement xn in xnList)
                    {
                        // Each entry gets its version appended, so "Faster print" from 1.2.0
                        // becomes "Faster print (1.2.0)".
                        features.Add(String.Concat(xn.InnerText, " (", version.ToString(), ")"));
                    }

                    xnList = xdoc.DocumentElement.SelectNodes("bugfixes/bugfix");

                    foreach (XmlElement xn in xnList)
                    {
                        bugfixes.Add(String.Concat(xn.InnerText, " (", version.ToString(), ")"));
                    }
                }
            }
            catch (Exception exception) when (exception is WebException || exception is XmlException)
            {
                this.ShowBalloonTip
                    (
                        LanguageSettings.GetSimpleTextValueOfForm(this.Name, "connection_error"),
                        LanguageSettings.GetSimpleTextValueOfForm(this.Name, "connection_failed"),
                        ToolTipIcon.Error
                    );

                ExceptionHandler.WriteHandledExceptionToLog(exception, "CheckUpdates -> GetRequireUpdateList");

                return;
            }

            if (this.reqUpdates.Count > 0)
            {
                this.button_update.Enabled = true;

                // The label shows the last key in the dictionary's enumeration order.
                this.label_versionAvaible.Text = this.reqUpdates.Last().Key.ToString();

                this.richTextBox_description.Clear();
                this.richTextBox_description.AppendText(String.Concat("* ", LanguageSettings.GetSimpleTextValueOfForm(this.Name, "new_features"), " * \n"));

                // Numbering restarts at 1 in each section, giving lines such as "  1.) Faster
                // print (1.2.0)".
                for (int i = 0; i < features.Count; i++)
                {
                    this.richTextBox_description.AppendText(String.Concat("  ", i + 1, ".) ", features[i], "\n"));
                }

                this.richTextBox_description.AppendText(String.Concat("\n* ", LanguageSettings.GetSimpleTextValueOfForm(this.Name, "bugfixes"), " *\n"));

                for (int i = 0; i < bugfixes.Count; i++)
                {
                    this.richTextBox_description.AppendText(String.Concat("  ", i + 1, ".) ", bugfixes[i], "\n"));
                }

                this.Icon = Resources.update_circle;
                this.notifyIconBallon.Icon = Resources.update_circle;

                this.ShowBalloonTip
                    (
                        LanguageSettings.GetSimpleTextValueOfForm(this.Name, "telletia"),
                        LanguageSettings.GetSimpleTextValueOfForm(this.Name, "new_update_is_avaible"),
                        ToolTipIcon.Info
                    );
            }
            else
            {
                this.button_update.Enabled = false;

                this.Icon = Resources.logo_progam;
                this.notifyIconBallon.Icon = Resources.logo_progam;
            }
        }

        /// <summary>
        /// The balloon is given a 500 ms timeout; title, text and icon are set before it is shown.
        /// </summary>
        private void ShowBalloonTip(String title, String text, ToolTipIcon icon)
        {
            this.notifyIconBallon.BalloonTipText = text;
            this.notifyIconBallon.BalloonTipIcon = icon;
            this.notifyIconBallon.BalloonTipTitle = title;
            this.notifyIconBallon.ShowBalloonTip(500);
        }

        private void menuItem_close_Click(Object Sender, EventArgs e)
        {
            this.Close();
        }

        private void menuItem_display_Click(Object Sender, System.EventArgs e)
        {
            this.DisplayThis();
        }

        /// <summary>
        /// The form is restored to Normal after Show because minimizing hides it and it starts
        /// minimized.
        /// </summary>
        private void DisplayThis()
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Activate();

            // A location of (0, 0) is taken to mean the form was never placed, so it is centred on
            // the primary screen.
            if (this.Location.Equals(new Point(0, 0)))
            {
                this.SetLocationToCenter();
            }
        }

        /// <summary>
        /// Centres on the primary screen with integer division: on a 1920×1080 screen a 553×284
        /// form lands at (683, 398).
        /// </summary>
        private void SetLocationToCenter()
        {
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;

            int x = screenWidth - this.Width;
            int y = screenHeight - this.Height;

            this.Location = new Point(x / 2, y / 2);
        }

        private void menuItem_checkingForUpdates_Click(object Sender, System.EventArgs e)
        {
            this.CheckUpdates();
        }

        /// <summary>
        /// Only the left button opens the window; the right button is left to the tray context
        /// menu.
        /// </summary>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DisplayThis();
            }
        }

        /// <summary>
        /// Minimizing hides the form, leaving only the tray icon visible.
        /// </summary>
        private void UpdaterForm_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Clicking the balloon opens the window only while it is minimized, which is also the
        /// state it is in while hidden in the tray.
        /// </summary>
        private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                DisplayThis();
            }
        }

        private void UpdaterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The tray icon is hidden on close so it does not stay in the notification area after
            // the form is gone.
            this.notifyIconBallon.Visible = false;
        }

        /// <summary>
        /// The handler unsubscribes itself, so only the first showing hides the form and later Show
        /// calls from DisplayThis keep it visible.
        /// </summary>
        private void UpdaterForm_Shown(object sender, EventArgs e)
        {
            this.Hide();
            this.Shown -= UpdaterForm_Shown;
        }

        private bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        private void button_update_Click(object sender, EventArgs e)
        {
            // On Windows XP the update requires administrator rights; without them a message is
            // shown and the process exits with code -1.
            if(SystemInformationManager.IsWinXp() && !this.IsAdministrator())
            {
                this.ShowMessageBox("must_have_admin_rights_on_xp", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(-1);
            }

            // Installing goes ahead only when UpdateProcess.IsRunPrinterApplication returns false;
            // otherwise the user is asked to close it first.
            if (!UpdateProcess.IsRunPrinterApplication())
            {
                button_update.Enabled = false;

                // The tray icon is removed here because Environment.Exit below ends the process
                // without raising FormClosed.
                notifyIconBallon.Visible = false;
                notifyIconBallon.Dispose();

                // The files are copied from this program's own folder, whatever the working
                // directory is. The copy goes to the temporary update folder, so the new process
                // can replace the files of the installed folder.
                File.Copy
                    (
                        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TelleTia.exe"), 
                        LocalStructure.Temp + "\\" + rootDirectory + "\\update\\" + "TelleTia.exe", 
                        true
                    );
                File.Copy
                    (
                        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Renvirel.dll"), 
                        LocalStructure.Temp + "\\" + rootDirectory + "\\update\\" + "Renvirel.dll", 
                        true
                    );

                // The copied program is started with "/installUpdates", then this process exits
                // with code 0 so its own files are no longer in use.
                Process updaterProcess = new Process()
                {
                    StartInfo = new ProcessStartInfo
                    (
                        LocalStructure.Temp + "\\" + this.rootDirectory + "\\update\\" + "TelleTia.exe", 
                        "/installUpdates"
                    )
                };

                updaterProcess.Start();
                
                Environment.Exit(0);
            }
            else
            {
                this.ShowMessageBox("please_close_vp", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs a check every hour, with the same effects as the menu item and the Check Updates
        /// button.
        /// </summary>
        private void timer_checkUpdates_Tick(object sender, EventArgs e)
        {
            this.CheckUpdates();
        }


        private void button_checkUpdates_Click(object sender, EventArgs e)
        {
            this.CheckUpdates();
        }
    }
}
