using System;
using System.Collections.Generic;

namespace Renvirel.TmpDirCleaning {
    // A temp mappák törlését soft módon is lehetne oldani: a feldolgozás végén rakni egy marker fájlt,
    // és ha megtalálja induláskor, akkor törli. Ez esetben viszont közvetlenül induláskor nem töröl,
    // akkor törölne, ha a felhasználó leállítja vagy csak úgy indítja, hogy nincs felhasználó belépve.
    // Itt most hejbatörlés abszolút szigorkodással.
    class TempDirCleaner {
        private readonly string tempRoot;
        private readonly DateTime now;
        private readonly IDirectoryHandler directoryHandler;

        public TempDirCleaner(string tempRoot, DateTime now, IDirectoryHandler directoryHandler) {
            this.tempRoot = tempRoot;
            this.now = now;
            this.directoryHandler = directoryHandler;
        }

        /// <summary>
        /// Deletes every subfolder of tempRoot that is more than seven days old; a missing root is
        /// a no-op.
        /// </summary>
        public void Clean() {
            if (!directoryHandler.ExistsDirectory(tempRoot)) {
                return;
            }
            List<string> tmpDirList = directoryHandler.GetTmpDirList(tempRoot);
            List<Exception> deleteExceptions = new List<Exception>();
            // One failed deletion does not stop the rest; all errors are thrown together as an
            // AggregateException at the end.
            foreach (string tmpDirName in tmpDirList) {
                DateTime dirCreationTime = directoryHandler.GetTmpDirectoryCreationTime(tmpDirName);
                if (IsDirectoryUseless(dirCreationTime)) {
                    try {
                        directoryHandler.DeleteDirectoryRecursively(tmpDirName);
                    }
                    catch (Exception ex) {
                        deleteExceptions.Add(ex);
                    }
                }
            }
            if (deleteExceptions.Count > 0) {
                throw new AggregateException(deleteExceptions);
            }
        }

        /// <summary>
        /// Strictly older than seven days: with now at 10 May 12:00, a folder from 3 May 11:59 is
        /// deleted but one from 3 May 12:00 is kept.
        /// </summary>
        internal bool IsDirectoryUseless(DateTime creationDate) {
            DateTime sevenDaysAgo = now.AddDays(-7);
            return creationDate < sevenDaysAgo;
        }
    }
}
