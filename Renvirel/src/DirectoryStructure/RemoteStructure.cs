using Renvirel.Settings;
using Renvirel.Utils;

namespace Renvirel.DirectoryStructure
{
    /// <summary>
    /// Contains the data of the remote directory structure (usually of a web server).
    /// </summary>
    public static class RemoteStructure
    {
        /// <summary>
        /// Gets the base URL of the Renvirel Archive server. 
        /// </summary>
        public static string CurrentEnvironmentServerUrl
        {
            get
            {
                // Only the production flag selects the production server; every other case falls
                // back to the testing server.
                if (SystemInformationManager.IsProductionEnvironment)
                    return ProductionServerUrl;
                return TestingServerUrl;
            }
        }

        /// <summary>
        /// These base URLs have no trailing slash because the derived URLs insert "/" themselves.
        /// They are public and writable, so they can be replaced at run time.
        /// </summary>
        public static string TestingServerUrl = "https://test.letterservice.example";
        public static string ProductionServerUrl = "https://letterservice.example";

        public static string CurrentEnvironmentUpdatesUrl
        {
            get
            {
                return CurrentEnvironmentServerUrl + "/" + UpdatesRemotePath;
            }
        }

        public static string CurrentEnvironmentUpdateListPhpUrl
        {
            get
            {
                return CurrentEnvironmentServerUrl + "/" + UpdateListPhpRemotePath;
            }
        }


        #region Remote updater related paths
        /// <summary>
        /// Gets the path to php file on the server responsible for directory and file listings which filters
        /// all the files that has a newer version than the application version. 
        /// </summary>
        public static string UpdateListPhpRemotePath = "update/WiX/get_update_list_wix.php";

        /// <summary>
        /// Gets the path to updates directory on the server. (only the last portion of the remote udpates directory path is returned). 
        /// </summary>
        public static string UpdatesRemotePath = "update";
        #endregion
    }
}
