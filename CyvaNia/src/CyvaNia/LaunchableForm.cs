using System;
using Renvirel.ExceptionManager;
using Renvirel.Language;
using Renvirel.Settings;

namespace CyvaNia
{
    /// <summary>
    /// Base of the first form a launcher opens: it loads every setting the program relies on and
    /// recreates the settings files that are missing or cannot be loaded.
    /// </summary>
    internal class LaunchableForm : MultiLanguageForm
    {
        protected void LoadSettingsAndRepairFilesIfNeeded()
        {
            if (!RegistrySettings.IsLoaded)
            {
                RegistrySettings.LoadRegistrySettings();
            }
            ApplicationSettings.LoadSettings();

            PersonalSettings.CreatePathToSettingsFile();
            if (!PersonalSettings.IsExistsSettingsFile())
            {
                PersonalSettings.WriteDefaultContentToSettingsFile();
            }
            try
            {
                PersonalSettings.LoadSettings();
            }
            catch (Exception ex)
            {
                // A damaged file is replaced by the default one.
                ExceptionHandler.WriteHandledExceptionToLog(ex, "LoadSettingsAndRepairFilesIfNeeded -> PersonalSettings");
                PersonalSettings.DropSettings();
            }

            if (!PrivatePersonalSettings.IsExistsSettingsFile())
            {
                PrivatePersonalSettings.WriteDefaultContentToSettingsFile();
            }
            try
            {
                PrivatePersonalSettings.LoadSettings();
            }
            catch (Exception ex)
            {
                ExceptionHandler.WriteHandledExceptionToLog(ex, "LoadSettingsAndRepairFilesIfNeeded -> PrivatePersonalSettings");
                PrivatePersonalSettings.DropSettings();
            }

            LanguageSettings.LoadFormTexts(PersonalSettings.Language);
        }
    }
}
