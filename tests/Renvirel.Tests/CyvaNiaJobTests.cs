/*
 * Drives CyvaNia's print and browse jobs through its own launchers up to the main window, then
 * checks the static state they leave in CommonObjects. NewJob clears that state and writes a fresh
 * settings file with one saved default sender before each job. Print feeds a PostScript file to
 * the print launcher as standard input, and WaitFor pumps the Windows Forms message loop until the
 * main window registers itself in CommonObjects.UiForm. Other tests build altered copies of the
 * sample job, load an edited settings file, or run the temp folder cleaner on a folder of their
 * own.
 */
extern alias CyvaNiaExe;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyvaNiaExe::CyvaNia;
using CyvaNiaExe::CyvaNia.Launch;
using CyvaNiaExe::Renvirel.Settings;
using CyvaNiaExe::Renvirel.TmpDirCleaning;
using Renvirel.DirectoryStructure;
using Xunit;

namespace Renvirel.Tests
{
    /// <summary>
    /// The jobs of CyvaNia, started the way Program starts them (the crash handler left out), up to
    /// the main window.
    /// </summary>
    public class CyvaNiaJobTests
    {
        /// <summary>
        /// These are the recipient's four address lines as the sample job should yield them, in
        /// order; tests compare them with GetAddressLines.
        /// </summary>
        public static readonly string[] SampleRecipient = { "Kovacs Janos", "Budapest", "Fo utca 12.", "1011" };

        public CyvaNiaJobTests()
        {
            // Load has an empty body. Calling it makes sure Installed's static constructor has run
            // first, so the test folders, registry values and application settings are in place.
            Installed.Load();
            // StartServer returns at once while the server process is still running, so every test
            // instance can call it.
            Installed.StartServer();
        }

        /// <summary>
        /// Starts a new job: the sample's sender is already saved, so no question stops the run.
        /// </summary>
        public static void NewJob()
        {
            // Print waits for UiForm to become non-null. A form left over from an earlier test
            // would end that wait before the new job had run.
            CommonObjects.UiForm = null;
            // These collections are static. Left filled, they would add the previous test's files
            // and pages to the counts asserted later.
            CommonObjects.SourcePdfFiles.Clear();
            CommonObjects.ConsignmentPages.Clear();
            CommonObjects.IsInsertedDifferentAddressPage = false;
            // Fresh settings: no user, so the main window does not connect by itself.
            PrivatePersonalSettings.CreatePathToSettingsFile();
            Renvirel.Settings.PersonalSettings.DropSettings();
            PrivatePersonalSettings.DropSettings();
            // The one saved sender is also made the default, so the job finds a sender without
            // asking.
            PrivatePersonalSettings.Addresses.Add("Minta Kft.", new[] { "Minta Kft.", "Szeged", "Kossuth Lajos utca 1.", "6720" }.ToList());
            PrivatePersonalSettings.DefaultAddress = "Minta Kft.";
            // The settings go to disk because AnOldPasswordEntryIsDroppedAndTheSavedSendersKept
            // edits this very file and loads it back.
            PrivatePersonalSettings.SaveSettingsToXml();
        }

        /// <summary>
        /// DoEvents lets form events and work posted to the UI thread run while the test thread
        /// waits. After the given seconds, 120 by default, the assert below fails the test if done
        /// is still false.
        /// </summary>
        public static void WaitFor(Func<bool> done, int seconds = 120)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
                Application.DoEvents();
            // done is checked once more, so a condition met just at the deadline still passes.
            Assert.True(done(), "timed out");
        }

        internal static UserInterfaceForm PrintSample()
        {
            return Print(Path.Combine(Installed.RepositoryRoot, "CyvaNia", "samples", "letter.ps"));
        }

        internal static UserInterfaceForm Print(string postScript)
        {
            NewJob();
            using (StreamReader job = new StreamReader(postScript))
            {
                // The launcher gets the job through standard input. The reader stays open until
                // the main window is registered.
                Console.SetIn(job);
                BasicLauncher launcher = new PrintLaucher(true, null);
                launcher.PrepareToLaunch();
                launcher.GetLaunchableForm().Show();
                WaitFor(() => CommonObjects.UiForm != null);
            }
            return CommonObjects.UiForm;
        }

        [Fact]
        public void APrintJobReachesTheMainWindowWithItsAddressPage()
        {
            PrintSample();

            // The job leaves its converted PDF as base.pdf in the current temp input folder.
            Assert.True(File.Exists(LocalStructure.GetPathToCurrent_TempInputDirectory() + @"\base.pdf"));
            // The sample has two pages, and exactly one of them is an address page.
            Assert.Equal(2, CommonObjects.ConsignmentPages.Count);
            Assert.Single(CommonObjects.AddressPages);
            Assert.Equal(SampleRecipient, CommonObjects.AddressPages[0].MainAddressBox.GetAddressLines());
            Assert.True(CommonObjects.AddressPages[0].ReturnAddressBox.Data.IsValidAddress);
        }

        /// <summary>
        /// A copy of the sample print job with its lines changed.
        /// </summary>
        private static string SampleWith(Func<string, string> change)
        {
            // Each copy goes into a new folder of its own, so the sample and other tests' copies
            // are never overwritten.
            string job = Path.Combine(Installed.NewFolder(), "letter.ps");
            File.WriteAllText(job, change(File.ReadAllText(Path.Combine(Installed.RepositoryRoot, "CyvaNia", "samples", "letter.ps"))));
            return job;
        }

        [Fact]
        public void AJobWithMoreGhostscriptErrorTextThanAPipeHoldsReachesTheMainWindow()
        {
            // About 120 KB of warnings on Ghostscript's standard error before the pages.
            Print(SampleWith(ps => ps.Replace("%%EndComments", "%%EndComments\n/e (%stderr) (w) file def 1 1 2000 { pop e (warning: substituting a font for a missing one, page text kept\\n) writestring } for")));

            // The inserted loop writes a line of about 63 characters 2000 times, roughly 126 KB.
            // Reaching this assert means that much error text did not stop the job.
            Assert.Equal(SampleRecipient, CommonObjects.AddressPages.Single().MainAddressBox.GetAddressLines());
        }

        [Fact]
        public void AStreetWithoutItsPlaceTypeIsNotAValidAddress()
        {
            // Only the recipient's street line is changed: its place-type word is dropped and the
            // rest of the sample is kept.
            Print(SampleWith(ps => ps.Replace("(Fo utca 12.)", "(Kossuth Lajos 12.)")));

            // The rest of the address is still read, but the box must mark it as not valid.
            Assert.False(CommonObjects.AddressPages.Single().MainAddressBox.Data.IsValidAddress);
        }

        [Fact]
        public void AnOldPasswordEntryIsDroppedAndTheSavedSendersKept()
        {
            NewJob();
            string file = LocalStructure.AppDataRoot + @"\privatepersonalsettings.xml";
            // A password element is added just before the closing root tag of the file NewJob
            // wrote.
            File.WriteAllText(file, File.ReadAllText(file).Replace("</privatepersonalsettings>", "<password>titok</password></privatepersonalsettings>"));

            // Loading must keep the single saved sender. As the next assert requires, the
            // rewritten file must no longer contain the password element.
            PrivatePersonalSettings.LoadSettings();

            Assert.Equal(new[] { "Minta Kft." }, PrivatePersonalSettings.Addresses.Keys);
            Assert.DoesNotContain("<password>", File.ReadAllText(file));
        }

        [Fact]
        public void AnOpenedPdfReachesTheMainWindow()
        {
            NewJob();
            string pdf = Path.Combine(Installed.NewFolder(), "letter.pdf");
            File.Copy(Path.Combine(Installed.RepositoryRoot, "CyvaNia", "samples", "letter.pdf"), pdf);

            BasicLauncher launcher = new BrowseLauncher(true, null);
            launcher.PrepareToLaunch();
            Form browse = launcher.GetLaunchableForm();
            browse.Show();
            ((TextBox)browse.GetType().GetField("textBox_fileName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(browse)).Text = pdf;
            // The private process-button handler is invoked once the private file-name box holds
            // the path, as if the user had typed it and clicked.
            browse.GetType().GetMethod("button_process_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(browse, new object[] { null, EventArgs.Empty });
            WaitFor(() => CommonObjects.UiForm != null);

            // The opened PDF gives the same two pages and recipient as the printed sample.
            Assert.Equal(2, CommonObjects.PageCount);
            Assert.Equal(SampleRecipient, CommonObjects.AddressPages.Single().MainAddressBox.GetAddressLines());
        }

        [Fact]
        public void TempCleaningDeletesOnlyJobFoldersOlderThanAWeek()
        {
            string root = Installed.NewFolder();
            Directory.CreateDirectory(Path.Combine(root, "job"));

            // Seen with a clock six days ahead, the new folder stays.
            new TempDirCleaner(root, DateTime.Now.AddDays(6), new DirectoryHandler()).Clean();
            Assert.True(Directory.Exists(Path.Combine(root, "job")));

            // Eight days ahead it is removed, so the age limit lies between six and eight days.
            new TempDirCleaner(root, DateTime.Now.AddDays(8), new DirectoryHandler()).Clean();
            Assert.False(Directory.Exists(Path.Combine(root, "job")));
        }
    }
}
