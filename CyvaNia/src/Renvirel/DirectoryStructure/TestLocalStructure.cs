/*
 * Builds, checks and creates a "ranges" folder inside the current temporary processing directory,
 * whose path comes from the LocalStructure base.
 */
using System.IO;

namespace Renvirel.DirectoryStructure
{
    internal class TestLocalStructure : LocalStructure
    {
        private static string rangesFolder = "ranges";

        public static string GetRangesFolder()
        {
            return Path.Combine(GetPathToCurrent_TempProcessingDirectory(), rangesFolder);
        }

        public static bool ExistsRangesFolder()
        {
            return Directory.Exists(GetRangesFolder());
        }

        public static void CreateRangesFolder()
        {
            // Directory.CreateDirectory also succeeds when the folder already exists.
            Directory.CreateDirectory(GetRangesFolder());
        }
    }
}
