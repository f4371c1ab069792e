using System;
using System.IO;
using Renvirel.Settings;

namespace Renvirel.DirectoryStructure
{
    /// <summary>
    /// Contains the data of the local directory structure.
    /// </summary>
    public class LocalStructure
    {
        #region Directory structure builder methods
        /// <summary>
        /// Reads the install directory from the registry settings and throws SettingsException
        /// until RegistrySettings has been loaded, so it must only be read after loading.
        /// </summary>
        public static string ProgramRoot
        {
            get
            {
                if (RegistrySettings.IsLoaded)
                {
                    return RegistrySettings.InstallDir;
                }
                else
                    throw new SettingsException("RegistrySettings is not loaded.");
            }
        }


        #region Root directories
        /// <summary>
        /// Gets the path to Renvirel Archive root temporary directory by concatenating Temp root directory with Renvirel Archive directory.
        /// </summary>
        public static string TempRoot
        {
            get
            {
                // Built by plain concatenation with a backslash. If the TEMP variable is unset,
                // Temp is null, C# treats it as an empty string, and the result starts with a
                // backslash, which resolves against the current drive's root.
                return Temp + "\\" + ApplicationSettings.RootDirectory;
            }
        }
        public static string AppDataRoot
        {
            get
            {
                // Same scheme as TempRoot, but under the roaming APPDATA folder, so data here
                // outlives the temporary working directories.
                return AppData + "\\" + ApplicationSettings.RootDirectory;
            }
        }
        #endregion



        #region Paths
        /// <summary>
        /// Gets the path to the PDF that will be copied to the temporary input directory.
        /// </summary>
        public static string PathToInputPdf
        {
            get
            {
                // The file name is fixed, so each working directory has exactly one input PDF
                // path.
                return GetPathToCurrent_TempInputDirectory() + "\\base.pdf";
            }
        }

        /// <summary>
        /// Gets the path to the PDF that will be gathered from the temporary output directory.
        /// </summary>
        public static string PathToOutputPdf
        {
            get
            {
                return GetPathToCurrent_TempOutputDirectory() + "\\consignment.pdf";
            }
        }

        /// <summary>
        /// Gets the path to current working temporary directory by concatenating temporary root directory with directory identifier.
        /// </summary>
        public static string GetPathToCurrent_TempDirectory()
        {
            // Every per-job path hangs off CommonData.DirectoryID, read on each call, so changing
            // the identifier moves all of them at once. Example: Temp "C:\Tmp", root "Root" and
            // identifier "7" give "C:\Tmp\Root\7", and the input PDF is then
            // "C:\Tmp\Root\7\input\base.pdf".
            return TempRoot + "\\" + CommonData.DirectoryID;
        }

        /// <summary>
        /// Gets the path to current working Directory/input by concatenating current working temporary directory path with Directory/input directory.
        /// </summary>
        public static string GetPathToCurrent_TempInputDirectory()
        {
            return GetPathToCurrent_TempDirectory() + "\\input";
        }

        /// <summary>
        /// Gets the path to current working Directory/output by concatenating current working temporary directory path with Directory/output directory.
        /// </summary>
        public static string GetPathToCurrent_TempOutputDirectory()
        {
            return GetPathToCurrent_TempDirectory() + "\\output";
        }

        /// <summary>
        /// Gets the path to current working Directory/processing by concatenating current working temporary directory path with Directory/processing directory.
        /// </summary>
        public static string GetPathToCurrent_TempProcessingDirectory()
        {
            return GetPathToCurrent_TempDirectory() + "\\processing";
        }

        /// <summary>
        /// Gets the path to current working Directory/processing/previews by concatenating temporary processing directory path with Directory/processing/previews directory.
        /// </summary>
        public static string GetPathToCurrent_TempPreviewsDirectory()
        {
            // Previews, different_addresspage and attachment all sit inside processing, so
            // deleting processing removes them too.
            return GetPathToCurrent_TempProcessingDirectory() + "\\previews";
        }

        /// <summary>
        /// Gets the path to current working Directory/processing/different addresspage by concatenating temporary processing directory path with Directory/processing/different_addresspage directory.
        /// </summary>
        public static string GetPathToCurrent_TempDifferentAddresspageDirectory()
        {
            return GetPathToCurrent_TempProcessingDirectory() + "\\different_addresspage";
        }

        /// <summary>
        /// Gets the path to current working Directory/processing/attachment by concatenating temporary processing directory path with Directory/processing/attachment directory.
        /// </summary>
        public static string GetPathToCurrent_TempAttachments()
        {
            return GetPathToCurrent_TempProcessingDirectory() + "\\attachment";
        }

        /// <summary>
        /// Gets the path to recipientaddresses.xml file
        /// </summary>
        public static string GetPathToRecipientAddressRepoFile()
        {
            // Unlike the other paths this one uses Path.Combine and lives in the roaming folder,
            // so the address file is kept across jobs.
            return Path.Combine(AppDataRoot, "recipientaddresses.xml");
        }

        #endregion



        #region Directory creation
        /// <summary>
        /// Create temporary root directory at path temp root directory.
        /// </summary>
        public static void CreateTempRootDirectory()
        {
            // Directory.CreateDirectory creates any missing parent folders and does nothing if the
            // folder already exists, so the Create methods may be called in any order and
            // repeatedly.
            Directory.CreateDirectory(TempRoot);
        }

        /// <summary>
        /// Creates the current working temporary directory with an exclusive directory identifier.
        /// </summary>
        public static void CreateCurrentTempDirectory()
        {
            // The folder name is the current DirectoryID, so two jobs with the same identifier
            // share one folder.
            Directory.CreateDirectory(GetPathToCurrent_TempDirectory());
        }

        /// <summary>
        /// Creates the temporary input directory at current directory path.
        /// </summary>
        public static void CreateTempInputDirectory()
        {
            Directory.CreateDirectory(GetPathToCurrent_TempInputDirectory());
        }

        /// <summary>
        /// Creates the temporary output directory at current directory path.
        /// </summary>
        public static void CreateTempOutputDirectory()
        {
            Directory.CreateDirectory(GetPathToCurrent_TempOutputDirectory());
        }

        /// <summary>
        /// Creates the temporary processing directory at current directory path.
        /// </summary>
        public static void CreateTempProcessingDirectory()
        {
            Directory.CreateDirectory(GetPathToCurrent_TempProcessingDirectory());
        }

        /// <summary>
        /// Creates the temporary processing/previews directory at current directory path.
        /// </summary>
        public static void CreateTempPreviewsDirectory()
        {
            Directory.CreateDirectory(GetPathToCurrent_TempPreviewsDirectory());
        }

        /// <summary>
        /// Creates the temporary processing/different_addresspage directory at current directory path.
        /// </summary>
        public static void CreateTempDifferentAddresspageDirectory()
        {
            Directory.CreateDirectory(GetPathToCurrent_TempDifferentAddresspageDirectory());
        }

        /// <summary>
        /// Creates the temporary processing/attachment directory at current directory path.
        /// </summary>
        public static void CreateTempAttachmentsDirectory()
        {
            Directory.CreateDirectory(GetPathToCurrent_TempAttachments());
        }

        /// <summary>
        /// .hicsak renvirel local modositott-adatait tartalmazo gyokerkonyvtar letrehozasa.
        /// </summary>
        public static void CreateAppDataRootDirectory()
        {
            Directory.CreateDirectory(AppDataRoot);
        }
        #endregion


        #region Directory existence checkers
        /// <summary>
        /// Checks if temporary root directory exists.
        /// </summary>
        public static bool ExistsTempRootDirectory()
        {
            // Directory.Exists returns false rather than throwing when the path is invalid or
            // access is denied, so false does not prove the folder is absent.
            return Directory.Exists(TempRoot);
        }

        /// <summary>
        /// Checks if current working temporary directory exists.
        /// </summary>
        public static bool ExistsCurrentTempDirectory()
        {
            return Directory.Exists(GetPathToCurrent_TempDirectory());
        }

        /// <summary>
        /// Checks if temporary input directory exists.
        /// </summary>
        public static bool ExistsTempInputDirectory()
        {
            return Directory.Exists(GetPathToCurrent_TempInputDirectory());
        }

        /// <summary>
        /// Checks if temporary output directory exists.
        /// </summary>
        public static bool ExistsTempOutPutDirectory()
        {
            return Directory.Exists(GetPathToCurrent_TempOutputDirectory());
        }

        /// <summary>
        /// Checks if current working temporary processing directory exists.
        /// </summary>
        public static bool ExistsTempProcessingDirectory()
        {
            return Directory.Exists(GetPathToCurrent_TempProcessingDirectory());
        }

        /// <summary>
        /// Checks if current working temporary processing/previews exists.
        /// </summary>
        public static bool ExistsTempPreviewsDirectory()
        {
            return Directory.Exists(GetPathToCurrent_TempPreviewsDirectory());
        }

        /// <summary>
        /// Checks if current working temporary processing/different_addrespage phisically exists.
        /// </summary>
        public static bool ExistsTempDifferentAddresspageDirectory()
        {
            return Directory.Exists(GetPathToCurrent_TempDifferentAddresspageDirectory());
        }

        /// <summary>
        /// Checks if current working temporary processing/attachment directory physically exists.
        /// </summary>
        public static bool ExistsTempAttachments()
        {
            return Directory.Exists(GetPathToCurrent_TempAttachments());
        }

        /// <summary>
        /// Checks if .hicsak renvirel local modositott-adatait tartalmazo gyokerkonyvtar letezik.
        /// </summary>
        public static bool ExistsAppDataRootDirectory()
        {
            return Directory.Exists(AppDataRoot);
        }
        #endregion
        #endregion


        #region Special folders
        /// <summary>
        /// Path to Temp directory of the system. This is current_user/AppData/Local/Temp.
        /// </summary>
        public static string Temp = Environment.GetEnvironmentVariable("TEMP");

        /// <summary>
        /// Path to Roaming directory of the system. This is current_user/AppData/Roaming
        /// </summary>
        public static string AppData = Environment.GetEnvironmentVariable("APPDATA");
        #endregion
    }
}
