/*
 * Wraps System.IO calls that list, date, check and recursively delete temporary directories,
 * behind the IDirectoryHandler interface.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Renvirel.TmpDirCleaning {
    class DirectoryHandler : IDirectoryHandler {
        public DateTime GetTmpDirectoryCreationTime(string tmpDirName) {
            return new DirectoryInfo(tmpDirName).CreationTime;
        }

        public List<string> GetTmpDirList(string tmpRoot) {
            // Returns full paths of the immediate subdirectories only, not nested ones.
            return Directory.GetDirectories(tmpRoot).ToList();
        }

        public void DeleteDirectoryRecursively(string tmpDirName) {
            Directory.Delete(tmpDirName, true);
        }

        public bool ExistsDirectory(string directoryName) {
            return Directory.Exists(directoryName);
        }
    }
}
