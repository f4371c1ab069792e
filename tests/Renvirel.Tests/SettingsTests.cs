/*
 * Checks, against the shipped install data that Installed.Load prepares, how application, personal
 * and language settings load and refuse bad input, how consignment ids are built from a template,
 * and how workdays are decided. Several tests point the static RegistrySettings.InstallDir or
 * LanguageSettings.XmlLanguagesFolder at a temporary folder, or rewrite the personal settings
 * file. Each such test puts the shipped state back in a finally block, so the shared static
 * settings are as shipped for the next test.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Renvirel.Language;
using Renvirel.Settings;
using Xunit;

namespace Renvirel.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so this runs before each test.
        /// </summary>
        public SettingsTests()
        {
            Installed.Load();
        }

        [Fact]
        public void ShippedApplicationSettingsLoadTheEnvelopeWindowAndServer()
        {
            // The expected values below come from the shipped applicationsettings.xml, so changing
            // that file means changing these numbers.
            ApplicationSettings.LoadSettings();

            Assert.True(ApplicationSettings.IsLoaded);
            Assert.Equal(72f, ApplicationSettings.PdfResolution);
            Assert.Equal(125f, ApplicationSettings.PdfMainAddressBoxMM_Llx);
            // The image box is the PDF box flipped against the A4 height: 297 - 244 = 53 mm from the top.
            Assert.Equal(53f, ApplicationSettings.BmpMainAddressBoxMM_Ury);
            // The update list address points at the local loopback server the tests use, not at a
            // public host.
            Assert.StartsWith("http://127.0.0.1:", Renvirel.DirectoryStructure.RemoteStructure.CurrentEnvironmentUpdateListPhpUrl);
        }

        /// <summary>
        /// A new install folder whose application settings are the shipped ones, changed.
        /// </summary>
        private static string FolderWithSettings(Func<string, string> change)
        {
            // The shipped file is read from the current InstallDir, so this must be called before
            // the test points InstallDir at the new folder.
            string folder = Installed.NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "config"));
            string settings = File.ReadAllText(Path.Combine(RegistrySettings.InstallDir, "config", "applicationsettings.xml"));
            File.WriteAllText(Path.Combine(folder, "config", "applicationsettings.xml"), change(settings));
            return folder;
        }

        [Fact]
        public void ApplicationSettingsWithoutARequiredValueAreRefused()
        {
            // Kept so the finally block can point back at the shipped install and reload it,
            // because InstallDir and the loaded settings are static and shared by every test.
            string installDir = RegistrySettings.InstallDir;
            // Renaming the diff_x entry to an unknown name leaves the required diff_x value out of
            // the file.
            string folder = FolderWithSettings(settings => settings.Replace("name=\"diff_x\"", "name=\"diff_z\""));
            ApplicationSettings.DiffMM_X = -1f;
            try
            {
                RegistrySettings.InstallDir = folder;
                Assert.Throws<RenvirelException>(() => ApplicationSettings.LoadSettings());
            }
            finally
            {
                RegistrySettings.InstallDir = installDir;
                // The reload brings back the shipped values that later tests expect.
                ApplicationSettings.LoadSettings();
            }
        }

        [Fact]
        public void ApplicationSettingsWithACommentAndDecimalsLoadAlikeUnderAHungarianCulture()
        {
            string installDir = RegistrySettings.InstallDir;
            // Both Replace calls need the shipped file to hold this exact text. If it does not,
            // nothing changes, and the assertion on 2.5 fails instead.
            string folder = FolderWithSettings(settings => settings
                .Replace("<parameters>", "<parameters><!-- a note of the administrator -->")
                .Replace("<difference name=\"diff_x\">2</difference>", "<difference name=\"diff_x\">2.5</difference>"));
            // CurrentCulture belongs to the thread, and xUnit may run other tests on the same
            // thread afterwards, so it is saved and put back.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                RegistrySettings.InstallDir = folder;
                // hu-HU uses a comma as its decimal separator, so reading "2.5" with the thread
                // culture would not give 2.5. The assertion shows that the loader reads decimals
                // the same way whatever the culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("hu-HU");
                ApplicationSettings.LoadSettings();

                Assert.Equal(2.5f, ApplicationSettings.DiffMM_X);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                RegistrySettings.InstallDir = installDir;
                ApplicationSettings.LoadSettings();
            }
        }

        [Fact]
        public void PersonalSettingsAreImportedOnlyWhenValidAndExportedWithoutTheirKeys()
        {
            // DropSettings puts the personal settings file back to its defaults (the next test
            // shows language hu and five selected indexes after it), so each test starts from a
            // known file.
            PersonalSettings.CreatePathToSettingsFile();
            PersonalSettings.DropSettings();
            // The path is joined with a backslash, as on Windows.
            string file = Renvirel.DirectoryStructure.LocalStructure.AppDataRoot + @"\personalsettings.xml";
            string folder = Installed.NewFolder();
            try
            {
                // A file as the default writer makes it, without application id and hash.
                PersonalSettings.Export(Path.Combine(folder, "exported.xml"));
                // The default company id is empty, so the exported file holds an empty companyid
                // element.
                Assert.Contains("<companyid />", File.ReadAllText(Path.Combine(folder, "exported.xml")));

                // The application id that saving keeps is read too.
                File.WriteAllText(Path.Combine(folder, "withid.xml"), File.ReadAllText(file)
                    .Replace("<companyid />", "<companyid>4321</companyid>").Replace("</personalsettings>", "<applicationid>abc</applicationid></personalsettings>"));
                PersonalSettings.Import(Path.Combine(folder, "withid.xml"));
                // The import replaced the stored company id with the one from the imported file.
                Assert.Equal("4321", PersonalSettings.CompanyId);

                // An unusable template, then an unknown entry: the settings file stays as it was.
                string current = File.ReadAllText(file);
                // The file gets two faults at once: a date format that DateTime refuses and an
                // unknown company element.
                File.WriteAllText(Path.Combine(folder, "broken.xml"), current
                    .Replace("VP-[date]yyyy-MM-dd HH-mm-ss[/date]", "X[date]%[/date]").Replace("</personalsettings>", "<company /></personalsettings>"));
                Assert.Throws<InvalidXmlNodeException>(() => PersonalSettings.Import(Path.Combine(folder, "broken.xml")));
                // The settings file is compared byte for byte, so the import must check the whole
                // file before it writes anything.
                Assert.Equal(current, File.ReadAllText(file));
            }
            finally
            {
                // The settings file is put back to its defaults even when an assertion fails.
                PersonalSettings.DropSettings();
            }
        }

        [Fact]
        public void PersonalSettingsAreWrittenLoadedAndUpgraded()
        {
            PersonalSettings.CreatePathToSettingsFile();
            PersonalSettings.DropSettings();
            Assert.True(PersonalSettings.IsLoaded);
            Assert.Equal("hu", PersonalSettings.Language);
            Assert.Equal(5, PersonalSettings.SelectedIndexes.Count);

            PersonalSettings.ModifySettings("1234", "teszt", "hu");
            PersonalSettings.SaveSettingsToXml();
            // An older file without the template gets the default one, written back in place.
            string file = Renvirel.DirectoryStructure.LocalStructure.AppDataRoot + @"\personalsettings.xml";
            // This removes the whole template element. It only matches while the saved default
            // template is this exact text.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<consignmentidentitytemplate>VP-[date]yyyy-MM-dd HH-mm-ss[/date]</consignmentidentitytemplate>", ""));
            PersonalSettings.LoadSettings();

            Assert.Equal("1234", PersonalSettings.CompanyId);
            Assert.Equal("VP-[date]yyyy-MM-dd HH-mm-ss[/date]", PersonalSettings.ConsignmentIdTemplateString);
            // The template appears in the file again, so loading wrote the upgraded settings back.
            Assert.Contains("<consignmentidentitytemplate>", File.ReadAllText(file));
        }

        [Fact]
        public void PersonalSettingsWithAnUnknownEntryAreRefused()
        {
            PersonalSettings.CreatePathToSettingsFile();
            PersonalSettings.DropSettings();
            string file = Renvirel.DirectoryStructure.LocalStructure.AppDataRoot + @"\personalsettings.xml";
            // The rename leaves companyid missing and adds an entry the loader does not know.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<companyid />", "<company />"));
            try
            {
                Assert.Throws<InvalidXmlNodeException>(() => PersonalSettings.LoadSettings());
            }
            finally
            {
                PersonalSettings.DropSettings();
            }
        }

        [Fact]
        public void LanguageTextsAreFoundByFormAndKey()
        {
            LanguageSettings.LoadFormTexts("hu");

            Assert.Equal("Hibajavítások", LanguageSettings.GetSimpleTextValueOfForm("UpdaterForm", "bugfixes"));
            Assert.Equal("A frissítő program már fut.", LanguageSettings.GetMessageBoxStuctsOfForm("Generally")["updater_is_running"].Message);
            // An unknown key or form throws rather than giving back null or an empty text.
            Assert.Throws<RenvirelException>(() => LanguageSettings.GetSimpleTextValueOfForm("UpdaterForm", "no_such_key"));
            Assert.Throws<RenvirelException>(() => LanguageSettings.GetSimpleTextValueOfForm("NoSuchForm", "bugfixes"));
        }

        [Fact]
        public void ALanguageTheFileDoesNotHoldIsRefused()
        {
            // The trailing slash is needed because the folder and the file name are joined with
            // plain concatenation, both here and by the folder setting.
            string folder = Installed.NewFolder() + "/";
            File.WriteAllText(folder + "renvirelLang_de.xml", File.ReadAllText(LanguageSettings.XmlLanguagesFolder + "renvirelLang_hu.xml"));
            string shipped = LanguageSettings.XmlLanguagesFolder;
            try
            {
                LanguageSettings.XmlLanguagesFolder = folder;
                // The file exists under the de name but holds the Hungarian texts, so the language
                // is checked against the file's content and not only its name.
                Assert.Throws<LanguageNotFoundException>(() => LanguageSettings.LoadFormTexts("de"));
            }
            finally
            {
                LanguageSettings.XmlLanguagesFolder = shipped;
                // Reloading hu puts back the texts that the other tests read.
                LanguageSettings.LoadFormTexts("hu");
            }
        }

        [Fact]
        public void ConsignmentIdTemplateFormatsTheDateSection()
        {
            // The date section is formatted with yyMMdd, so 5 March 2014 gives 140305, with the HL
            // prefix before it and -A after it: HL140305-A.
            ConsignmentIdTemplate template = new ConsignmentIdTemplate("HL[date]yyMMdd[/date]-A", new DateTime(2014, 3, 5));
            Assert.True(template.IsCreationSuccess);
            Assert.Equal("HL140305-A", template.ConsignmentIdFromTemplate);

            // A template without a date section comes back unchanged.
            Assert.Equal("PLAIN", new ConsignmentIdTemplate("PLAIN", DateTime.Now).ConsignmentIdFromTemplate);
            // A format that DateTime refuses fails the template.
            Assert.False(new ConsignmentIdTemplate("X[date]%[/date]", DateTime.Now).IsCreationSuccess);
        }

        [Fact]
        public void WorkdaysSkipWeekendsAndHolidaysButKeepExtraWorkdays()
        {
            // 5 March 2014 is a Wednesday, and the time of day does not change the answer.
            Assert.True(HighDatesSettings.IsWorkday(new DateTime(2014, 3, 5, 15, 30, 0)));
            Assert.False(HighDatesSettings.IsWorkday(new DateTime(2014, 3, 8)));   // Saturday
            Assert.False(HighDatesSettings.IsWorkday(new DateTime(2019, 8, 20)));  // yearly holiday
            Assert.False(HighDatesSettings.IsWorkday(new DateTime(2014, 5, 2)));   // one-off holiday
            Assert.True(HighDatesSettings.IsWorkday(new DateTime(2014, 5, 10)));   // Saturday workday
            // A yearly entry applies in any year, so it still matches in 2019.
            Assert.Equal(DayType.HighDate, HighDatesSettings.GetDayType(new DateTime(2019, 8, 20)));
        }
    }
}
