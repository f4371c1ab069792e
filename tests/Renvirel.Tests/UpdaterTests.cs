/*
 * Runs the update checker, the lists of updates it needs, version comparison and installer
 * download against the local server that Installed.StartServer provides. The forms do their checks
 * while they are being built or shown, so each test reads the results from the forms' private
 * controls through reflection. Tests that break the server data, by moving the update folder or
 * writing a bad changelog, put it back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Renvirel.DirectoryStructure;
using Renvirel.ExceptionManager;
using TelleTia;
using Xunit;

namespace Renvirel.Tests
{
    public class UpdaterTests
    {
        public UpdaterTests()
        {
            Installed.Load();
        }

        private static T Field<T>(object form, string name)
        {
            // GetField gives null for a name that does not exist, and the call on it then throws,
            // so renaming a control in a form breaks these tests.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void TheTrayUpdaterShowsTheNewerVersionsAndTheirChangelog()
        {
            Installed.StartServer();
            // The check runs while the form is being built, so the controls hold its result as
            // soon as the constructor returns.
            using (UpdaterForm form = new UpdaterForm(new Version("1.0.0.0")))
            {
                Assert.True(Field<Button>(form, "button_update").Enabled);
                Assert.Equal("1.1.0.0", Field<Label>(form, "label_versionAvaible").Text);
                Assert.Contains("Gyorsabb címfelismerés (1.1.0.0)", Field<RichTextBox>(form, "richTextBox_description").Text);
            }
        }

        [Fact]
        public void AFailedCheckIsLoggedAndKeepsTheUpdateButtonOff()
        {
            Installed.StartServer();
            // Without its update folder the server answers the update list with an error.
            string updates = Path.Combine(Installed.ServerData, "update");
            Directory.Move(updates, updates + ".off");
            // The old log is removed so that the entry asserted below can only come from this
            // check.
            if (ExceptionLogWriter.ExistsExceptionLogFile())
                ExceptionLogWriter.RemoveExceptionlogFile();
            try
            {
                using (UpdaterForm form = new UpdaterForm(new Version("1.0.0.0")))
                {
                    Assert.False(Field<Button>(form, "button_update").Enabled);
                }
                // The arrow is stored as "-&gt;", so the log keeps its text XML-escaped.
                Assert.Contains("CheckUpdates -&gt; GetRequireUpdateList", File.ReadAllText(ExceptionLogWriter.ExceptionLogFile));
            }
            finally
            {
                // The folder goes back before the changelog part below, which needs the update
                // data in place.
                Directory.Move(updates + ".off", updates);
            }

            // A changelog that is not well-formed is logged the same way.
            string changelog = Path.Combine(updates, "WiX", "release", "changelogs", "changelog-hu-1.1.0.0.xml");
            string shipped = File.ReadAllText(changelog);
            try
            {
                File.WriteAllText(changelog, "<changelog><features>");
                using (UpdaterForm form = new UpdaterForm(new Version("1.0.0.0")))
                {
                    Assert.False(Field<Button>(form, "button_update").Enabled);
                }
                Assert.Contains("XmlException", File.ReadAllText(ExceptionLogWriter.ExceptionLogFile));
            }
            finally
            {
                File.WriteAllText(changelog, shipped);
            }
        }

        [Fact]
        public void OnlyNewerVersionsOfTheTypeAndMoreStableOnesAreRequired()
        {
            Installed.StartServer();

            Dictionary<Version, TelleTia.VersionType> beta = UpdateProcess.GetRequireUpdateList(new Version("1.0.5.0"), "Beta");
            Assert.Equal(new[] { new Version("1.1.0.0"), new Version("1.1.5.0"), new Version("1.2.0.0") }, beta.Keys.ToArray());
            Assert.Equal(TelleTia.VersionType.ReleaseCandidate, beta[new Version("1.1.5.0")]);
            Assert.Equal(TelleTia.VersionType.Beta, beta[new Version("1.2.0.0")]);

            Assert.Empty(UpdateProcess.GetRequireUpdateList(new Version("1.1.0.0"), "Release"));
        }

        [Fact]
        public void VersionsCompareFieldByField()
        {
            Assert.Equal(-1, UpdateProcess.CompareVersions(new Version("1.9.9.9"), new Version("2.0.0.0")));
            // Each part is compared as a number, so in the last part 10 is greater than 9.
            Assert.Equal(1, UpdateProcess.CompareVersions(new Version("1.2.0.10"), new Version("1.2.0.9")));
            Assert.Equal(0, UpdateProcess.CompareVersions(new Version("1.2.3.4"), new Version("1.2.3.4")));
        }

        [Fact]
        public void TheInstallerOfTheVersionTypeIsDownloadedAndRuns()
        {
            Installed.StartServer();
            // The update copy runs from the temporary update folder, so that folder is there.
            UpdateProcess.CreateTmpUpdateDir();
            // The log is deleted first, so anything found in it afterwards was written by this
            // run.
            string log = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), "installer-runs.log");
            if (File.Exists(log))
                File.Delete(log);

            using (InstallUpdatesForm form = new InstallUpdatesForm())
            {
                form.Show();
                // DoEvents lets the form's messages run while the test waits. Close is enabled
                // when the install ends. After 60 seconds the loop stops, and the state assertion
                // then fails.
                DateTime end = DateTime.Now.AddSeconds(60);
                while (!Field<Button>(form, "button_close").Enabled && DateTime.Now < end)
                    Application.DoEvents();

                Assert.Equal("A frissítés telepítése befejeződött.", Field<Label>(form, "label_state").Text);
            }
            // The log must name the installer file that the form downloaded and ran.
            Assert.Contains("renvirel-installer-bs-latest.exe", File.ReadAllText(log));
        }
    }
}
