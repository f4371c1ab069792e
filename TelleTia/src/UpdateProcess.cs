/*
 * Checks a remote update server for newer versions on one release channel, then downloads
 * changelogs and the installer into a temporary update folder. The static constructor loads
 * registry settings and sets the temp root before any member is used. GetUpdateList reads
 * "version:type" lines from the server, and GetRequireUpdateList sorts them and keeps only those
 * newer than the running version. The download methods write into TmpUpdateDir, so that folder
 * must already exist when they run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Renvirel.DirectoryStructure;
using Renvirel.Settings;

namespace TelleTia
{
  static class UpdateProcess
  {
    /// <summary>
    /// The path is built with a backslash, so it is always a Windows-style path under the temp
    /// root.
    /// </summary>
    private static string TmpUpdateDir
    {
      get { return tmpDir + "\\update"; }
    }

    private static string rootDirectory;
    private static string tmpDir;
    public static string PrinterApplicationName = "CyvaNia";
    private static string language = "hu";

    /// <summary>
    /// tmpDir is set only here, so TmpUpdateDir depends on this constructor having run.
    /// </summary>
    static UpdateProcess()
    {
      RegistrySettings.LoadRegistrySettings();
      tmpDir = LocalStructure.TempRoot;
    }

    public static Dictionary<Version, VersionType> GetRequireUpdateList(Version currentVersion, string versionType)
    {
      var requireVersions = GetUpdateList(versionType).ToList();
      // Sorting ascending by Version means entries are added to the result oldest first.
      requireVersions.Sort((firstPair, nextPair) => firstPair.Key.CompareTo(nextPair.Key));
      var requireUpdateList = new Dictionary<Version, VersionType>();
      foreach (var version in requireVersions)
      {
        if (CompareVersions(currentVersion, version.Key) == -1)
          requireUpdateList.Add(version.Key, version.Value);
      }
      return requireUpdateList;
    }

    /// <summary>
    /// Compares one field at a time and returns only -1, 0 or 1. Unset Build and Revision fields
    /// are -1, so 1.2 ranks below 1.2.0.
    /// </summary>
    public static int CompareVersions(Version x, Version y)
    {
      if (x.Major > y.Major)
        return 1;
      if (x.Major < y.Major)
        return -1;
      if (x.Minor > y.Minor)
        return 1;
      if (x.Minor < y.Minor)
        return -1;
      if (x.Build > y.Build)
        return 1;
      if (x.Build < y.Build)
        return -1;
      if (x.Revision > y.Revision)
        return 1;
      if (x.Revision < y.Revision)
        return -1;
      return 0;
    }

    private static string ToFirstUpper(string text)
    {
      // An empty string throws here, because there is no first character.
      return text[0].ToString().ToUpper() + text.Substring(1);
    }

    public static Dictionary<Version, VersionType> GetUpdateList(string versionType)
    {
      var httpWebRequest = (HttpWebRequest)WebRequest.Create(RemoteStructure.CurrentEnvironmentUpdateListPhpUrl + "?version_type=" + versionType.ToLower());
      var result = (HttpWebResponse)httpWebRequest.GetResponse();
      var responseStream = result.GetResponseStream();
      var encoding = Encoding.GetEncoding("utf-8");
      var streamReader = new StreamReader(responseStream, encoding);
      var updateList = new Dictionary<Version, VersionType>();
      string lineText;
      while ((lineText = streamReader.ReadLine()) != null)
      {
        if (lineText == Environment.NewLine || lineText == "")
          continue;
        // A line with no colon throws at index 1, and a repeated version makes Add throw.
        var lineTextArray = lineText.Split(':');
        // The server's lower-case value becomes "releaseCandidate". ToFirstUpper then turns it
        // into "ReleaseCandidate" for the case-sensitive Enum.Parse.
        if (lineTextArray[1] == "releasecandidate")
        {
          lineTextArray[1] = "releaseCandidate";
        }
        updateList.Add(new Version(lineTextArray[0]), (VersionType)Enum.Parse(typeof(VersionType), ToFirstUpper(lineTextArray[1])));
      }
      // An open response keeps its connection, and the third check would wait for a free one.
      result.Close();
      return updateList;
    }

    public static bool ExistsTmpUpdateDir()
    {
      return Directory.Exists(TmpUpdateDir);
    }

    public static void CreateTmpUpdateDir()
    {
      Directory.CreateDirectory(TmpUpdateDir);
    }

    public static void DeleteTmpUpdateDir()
    {
      Directory.Delete(TmpUpdateDir, true);
    }

    public static string DownloadUpdateDescriptionAndGetPath(Version downloadedVersion, string versionType)
    {
      var myWebClient = new WebClient();
      // The version is part of the local file name, so changelogs for several versions can sit
      // side by side.
      var pathOfUpdateDescriptionXml = TmpUpdateDir + "\\update_description-" + downloadedVersion.ToString() + ".xml";
      var remoteDescriptionXml = Path.Combine(RemoteStructure.CurrentEnvironmentUpdatesUrl, "WiX", versionType, "changelogs", string.Format("changelog-{0}-{1}.xml", language, downloadedVersion.ToString()));
      myWebClient.DownloadFile(remoteDescriptionXml, pathOfUpdateDescriptionXml);
      return pathOfUpdateDescriptionXml;
    }

    public static string DownloadUpdateInstallerAndGetPath(string versionType)
    {
      var myWebClient = new WebClient();
      var pathOfUpdateInstaller = Path.Combine(TmpUpdateDir, "renvirel-installer-bs-latest.exe");
      // The channel is lower-cased here, unlike in the changelog path. The fixed file name means
      // each download overwrites the previous installer.
      var remoteInstallerPath = CombineUri(RemoteStructure.CurrentEnvironmentUpdatesUrl, "WiX", versionType.ToLower(), "latestversion", "renvirel-installer-bs-latest.exe");
      myWebClient.DownloadFile(remoteInstallerPath, pathOfUpdateInstaller);
      return pathOfUpdateInstaller;
    }

    public static bool IsRunPrinterApplication()
    {
      if (Process.GetProcessesByName(PrinterApplicationName).Length != 0)
        return true;
      return false;
    }

    public static string CombineUri(params string[] parts)
    {
      // Joins the parts with a single slash and does not trim slashes already present, so "a" and
      // "b" give "a/b". An empty array makes Aggregate throw.
      return parts.Aggregate((a, b) => a + "/" + b);
    }
  }
}
