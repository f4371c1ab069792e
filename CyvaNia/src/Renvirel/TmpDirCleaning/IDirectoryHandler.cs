using System;
using System.Collections.Generic;

namespace Renvirel.TmpDirCleaning
{
    /// <summary>
    /// Az összes renvirel-es mappakezelését leíró interfész.
    /// </summary>
    internal interface IDirectoryHandler
    {
        /// <summary>
        /// Bekéri a tmp foldereket tartalmazó tmp rootot és feltérképezi a benne lévő mappákat.
        /// </summary>
        /// <param name="tmpRoot">a tmp folder helye</param>
        List<string> GetTmpDirList(string tmpRoot);

        /// <summary>
        /// Bekér egy folder nevet, és visszaadja, hogy mikor lett létrehozva.
        /// </summary>
        /// <param name="tmpDirName">a tmp folder neve</param>
        DateTime GetTmpDirectoryCreationTime(string tmpDirName);

        /// <summary>
        /// Bekért neve alapján rekurzívan töröl egy folder-t.
        /// </summary>
        /// <param name="tmpDirName">a tmp folder neve</param>
        void DeleteDirectoryRecursively(string tmpDirName);

        /// <summary>
        /// Bekér neve alapján megmondja, hogy létezik-e ilyen folder.
        /// </summary>
        /// <param name="directoryName">a tmp folder neve</param>
        bool ExistsDirectory(string directoryName);
    }
}
