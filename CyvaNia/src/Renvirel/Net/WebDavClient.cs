using System;
using System.Collections.Generic;
using WebDav;
using Renvirel.Settings;
using Renvirel.DirectoryStructure;
using Renvirel.ExceptionManager;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;

namespace Renvirel.Net
{
	/// <summary>
	/// Extends the webdav manager with RenviRel specifical functionalities.
	/// </summary>
	static class WebDavClient
	{
		/// <summary>
		/// The webdav manager.
		/// </summary>
		public static WebDavManager manager;
		/// <summary>
		/// Upload target uri.
		/// </summary>
		public static string UrlConsignments;
		/// <summary>
		/// Exceptionlog target uri.
		/// </summary>
		public static string UrlExceptionlogs;
		/// <summary>
		/// Pricelist target uri.
		/// </summary>
		public static string UrlPriceList;
		/// <summary>
		/// In milliseconds: 3,600,000 ms is one hour.
		/// </summary>
		private static int timeOut = 3600000; //1 hour

		/// <summary>
		/// Builds a webdav manager class for Clients.
		/// </summary>
		public static void MakeManager()
		{
			// The user name is the company id and the user name joined by '#', and the stored hash
			// is used as the password.
			manager = new WebDavManager(
				new WebDavCredential(
					PersonalSettings.CompanyId + @"#" + PersonalSettings.UserName,
					PrivatePersonalSettings.Hash))
			{
				Timeout = timeOut,
				AllowWriteStreamBuffering = PersonalSettings.UseOutputBuffering
			};
		}
		/// <summary>
		/// Initializes the webdav manager class.
		/// </summary>
		static WebDavClient()
		{
			// The static constructor throws if settings are not loaded; the type is then unusable
			// for the rest of the application domain.
			if (!ApplicationSettings.IsLoaded)
			{
				throw new SettingsNotLoadException("Local settings are not loaded.");
			}
			MakeManager();
		}
		
		/// <summary>
		/// Returns the path of the pdf and polling xml in list, if these files are also existing.
		/// </summary>
		/// <returns>List of live files.</returns>
		public static List<string> GetUploadedFileList()
		{
			List<string> returnList = new List<string>();
			// The PDF must exist before the XML is checked, so a missing PDF is reported first.
			if(File.Exists(LocalStructure.GetPathToCurrent_TempOutputDirectory() + @"\consignment.pdf"))
			{
				returnList.Add(LocalStructure.GetPathToCurrent_TempOutputDirectory() + @"\consignment.pdf");
			}
			else
			{
				throw new OutputPdfNotFoundException();
			}

			if (File.Exists(LocalStructure.GetPathToCurrent_TempOutputDirectory() + @"\polling.xml"))
			{
				returnList.Add(LocalStructure.GetPathToCurrent_TempOutputDirectory() + @"\polling.xml");
			}
			else
			{
				throw new PollingXmlNotFoundException();
			}

			// The list always holds the PDF path first and the XML path second.
			return returnList;
		}
		/// <summary>
		/// Uploads single document and polling xml with same name patter and in the same target directory.
		/// </summary>
		/// <param name="files">List of files, under 3MB each file.</param>
		/// <param name="documentName">Name of the document (pdf file), the polling xml will be renamed by this name.</param>
		public static void UploadDocumentAndXml(List<string> files, string documentName)
		{
			// Without buffering, a HEAD request is sent first, and its WebException is swallowed
			// on purpose.
			if(!manager.AllowWriteStreamBuffering)
			{
				// ha ki van kapcsolva a bufferelés, a feltöltések elött packageBuilder már kikérte a huflit.
				// töröljük a head kérésnél jelentkező forbidden responseból eredő exceptiont.
				try
				{
					manager.Head(UrlConsignments + "/vp.head.request");
				}
				catch (WebException)
				{
				}
			}
			foreach (string file in files)
			{
				string[] pathSegments = file.Split('\\');
				string fileNameWithExtension = pathSegments[pathSegments.Length - 1];
				// Both files are renamed after the document name; any path not ending in "pdf"
				// gets ".xml".
				string uri = UrlConsignments + @"/" + documentName + ((Regex.IsMatch(file, @".pdf$")) ? ".pdf" : ".xml");
				HttpWebResponse response = manager.UploadFile(new Uri(uri), file);
				// Only 201 Created counts as success; the first failure stops the remaining
				// uploads.
				if (response.StatusCode != HttpStatusCode.Created)
				{
					throw new UploadFailedException("A feltöltés sikertelen.", response);
				}
				// Closed, so its connection is free for the next upload.
				response.Close();
			}
		}
		/// <summary>
		/// Uploads the exceptionlog xml file.
		/// </summary>
		public static void UploadExceptionLog()
		{
			string ranStr = "abcdefghijklmnopqrstuvwxyz0123456789";
			int size = 40;
			string targetUploadFileName = "";
			Random rand = new Random();
			
			for (int i = 0; i < size; i++)
			{
				// The upper bound is exclusive, so the last character '9' is never chosen.
				targetUploadFileName += ranStr[rand.Next(0, ranStr.Length - 1)];
			}

			string filePath = ExceptionLogWriter.ExceptionLogFile;
			// The existence check comes first so a missing log is reported clearly instead of as
			// an upload failure.
			if (!File.Exists(filePath))
			{
				throw new NetException("Nem található az exceptionlog a helyi gépen, a következő helyen: " + filePath);
			}
			HttpWebResponse response;
			try
			{
				// Network failures are wrapped, but the status check below stays outside the try
				// block.
				response = manager.UploadFile(new Uri(UrlExceptionlogs + "/" + targetUploadFileName + ".xml"), filePath);
			}
			catch (Exception ex)
			{
				throw new NetException("Hiba az exceptionlog feltöltése során.", ex);
			}
			if (response.StatusCode != HttpStatusCode.Created)
			{
				throw new UploadFailedException("A hibalista feltöltése sikertelen", response);
			}
			response.Close();
		}
		/// <summary>
		/// Downloads the pricelist file to the given path.
		/// </summary>
		/// <param name="localPath">Local path to store.</param>
		/// <returns>Downloading succeded or not.</returns>
		public static bool DownloadPriceList(string localPath)
		{
			// The price list URL must be set before downloading.
			if (UrlPriceList == null)
			{
				throw new NetException("The UrlPriceList is null!");
			}
			return DownloadFile(UrlPriceList, localPath);
		}
		private static bool DownloadFile(string uri, string localFile)
		{
			// A negative result from the manager means failure.
			return manager.DownloadFile(uri, localFile) > -1;
		}
	}
}
