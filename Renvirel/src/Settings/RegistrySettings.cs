using System;
using System.Windows.Forms;

using Microsoft.Win32;
using Renvirel.Utils;

namespace Renvirel.Settings
{
    /// <summary>
    /// Reads install data from the Renvirel key under HKLM.
    /// </summary>
    public static class RegistrySettings
    {
		public static string InstallDir = null;
		public static string RootDirectory = null;
		public static string VersionType = null;
		public static bool IsLoaded = false;
		public static string Language = null;

		public static string GetPathToRenvirelKey()
		{
			// ha 32 bites rendszer
			if (SystemInformationManager.ProcessorArchitectureInBitLength == 32)
			{
				return @"Software";
			}
			else
			{
				// On 64-bit systems the key sits in the 32-bit registry view, so the Wow6432Node
				// path is used.
				return @"Software\Wow6432Node";

			}
		}

		public static string PathToRenvirelSubKey
		{
			get
			{
				return GetPathToRenvirelKey() + @"\Renvirel";
			}
		}

		public static string GetRegistryKey(RegistryHive hive, string subKey, string value)
		{
			// The default view opens the local machine's hive as it is (the key path picks Wow6432Node itself).
			RegistryKey key = RegistryKey.OpenBaseKey(hive, RegistryView.Default).OpenSubKey(subKey);
			if (key == null)
			{
				return null;
			}
			string result = "";
			try
			{
				// GetValue returns null for a missing value, and the ToString call then throws;
				// that case is turned into a null result.
				result = key.GetValue(value).ToString();	
			}
			catch(NullReferenceException)
			{
                result = null;
			}
			key.Close();
			return result;           
		}

		//Returns the value of a registry key name in HKLM
		private static string GetRenvirelRegistryKey(RenvirelRegistryValue value)
		{
			return GetRegistryKey(RegistryHive.LocalMachine, RegistrySettings.PathToRenvirelSubKey, value.ToString());
		}

		//Creates a registry key in HKLM
		private static void CreateRenvirelKey(string keyName)
		{
			RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default).OpenSubKey(RegistrySettings.PathToRenvirelSubKey, true);
			if (key == null)
			{
				throw new RenvirelException("Cannot find registry root.");
			}
			key.CreateSubKey(keyName).Close();
			key.Close();
		}

		public static void SetLanguageRegistryValue(string languageID)
		{
			RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default).OpenSubKey(RegistrySettings.PathToRenvirelSubKey, true);
			if (key == null)
			{
				throw new RenvirelException("Cannot find registry root.");
			}
			key.SetValue("Language", languageID);
			key.Close();
		}

		//Reads and store the app registry datas in static variables 
		public static void LoadRegistrySettings()
		{
			InstallDir = GetRenvirelRegistryKey(RenvirelRegistryValue.InstallDir);
			RootDirectory = GetRenvirelRegistryKey(RenvirelRegistryValue.RootDirectory);
			VersionType = GetRenvirelRegistryKey(RenvirelRegistryValue.VersionType);
			// A missing VersionType value falls back to "Release".
			if (VersionType == null)
			{
				VersionType = "Release";
			}
			IsLoaded = true;
		}
    }
}
