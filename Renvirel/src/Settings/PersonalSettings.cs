/*
 * Holds the user's personal settings in static fields and keeps them in step with an XML file
 * under the application data root. One shared XmlDocument is filled by loading, saving and default
 * writing, and StoreSelectedIndexesToXml edits whatever it last held, so a load or write must come
 * first. The file must exist before loading: CreatePathToSettingsFile and
 * WriteDefaultContentToSettingsFile make it, and LoadSettings reads it. Import and DropSettings
 * refill the fields through the same checking loader.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.IO;

using Renvirel.DirectoryStructure;
using Renvirel.Utils;

namespace Renvirel.Settings
{
	public static class PersonalSettings
	{
		/// <summary>
		/// Template written into new files, and used when the file's template is missing or
		/// ConsignmentIdTemplate rejects it.
		/// </summary>
		private static string defaultConsIdTemplate = "VP-[date]yyyy-MM-dd HH-mm-ss[/date]";

		public static string CompanyId;
		public static string UserName;
		public static string Language = "hu";
		public static string ConsignmentIdTemplateString;
		public static bool UseOutputBuffering
		{
			get;
			set;
		}

		public static bool IsLoaded = false;
		public static bool IsRequireFills = false;
		public static Dictionary<string, int> SelectedIndexes = new Dictionary<string, int>();

		/// <summary>
		/// With XmlResolver set to null, loading resolves no external resources the document
		/// references. After Import, this shared document holds the imported file's content.
		/// </summary>
		private static XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
		private static string settingsFilePath = LocalStructure.AppDataRoot + @"\personalsettings.xml";

		public static bool IsExistsSettingsFile()
		{
			Console.WriteLine(PersonalSettings.settingsFilePath);
			return File.Exists(PersonalSettings.settingsFilePath);
		}

		public static void CreatePathToSettingsFile()
		{
			if (!Directory.Exists(LocalStructure.AppDataRoot))
			{
				Directory.CreateDirectory(LocalStructure.AppDataRoot);
			}
		}

		public static void WriteDefaultContentToSettingsFile()
		{
			UseOutputBuffering = SystemInformationManager.IsWinXp();
			IsRequireFills = true;
			
			// Concatenating the bool writes True or False, which Boolean.Parse reads back on load.
			// The five selectedindex entries start at 0, which satisfies the count check in
			// IsInitializedNecessarySettings.
			string xmlString = @"<?xml version=""1.0"" encoding=""utf-8""?>"
				+ @"<personalsettings><companyid/><username/><language>hu</language>"
				+ "<consignmentidentitytemplate>" + defaultConsIdTemplate + "</consignmentidentitytemplate>"
				+ "<useOutputBuffering>" + UseOutputBuffering
				+ "</useOutputBuffering><selectedindexes><selectedindex control="
				+ "\"comboBox_p_sendingMode\">0</selectedindex><selectedindex control="
				+ "\"comboBox_p_extraCharges\">0</selectedindex><selectedindex control="
				+ "\"comboBox_lp_printColor\">0</selectedindex><selectedindex control="
				+ "\"comboBox_lp_printMode\">0</selectedindex><selectedindex control="
				+ "\"comboBox_lp_envelopType\">0</selectedindex></selectedindexes></personalsettings>";
			xmlDoc.LoadXml(xmlString);
			xmlDoc.Save(settingsFilePath);
		}

		/// <summary>
		/// Copies each top-level element into the static fields and rejects unknown names, then
		/// adds a missing template or buffering element after its expected sibling. It always
		/// returns true. A bad file instead throws from Load, the parsers or the element check,
		/// leaving the fields assigned so far in place.
		/// </summary>
		private static bool LoadAndCheckSettings(string personalSettingsXmlPath)
		{
			xmlDoc.Load(personalSettingsXmlPath);
			// Cleared first because Add throws on a duplicate key. A file naming the same control
			// twice still throws.
			SelectedIndexes.Clear();
			foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
			{
				if (node.Name == "companyid")
				{
					CompanyId = node.InnerText;
				}
				else if (node.Name == "username")
				{
					UserName = node.InnerText;
				}
				else if (node.Name == "language")
				{
					Language = node.InnerText;
				}
				else if (node.Name == "consignmentidentitytemplate")
				{
					// The template is checked by building it against the current time. Only a
					// template that builds is kept.
					ConsignmentIdTemplate cIdTemplate = new ConsignmentIdTemplate(node.InnerText, DateTime.Now);
					if (cIdTemplate.IsCreationSuccess)
					{
						ConsignmentIdTemplateString = node.InnerText;
					}
					else
					{
						ConsignmentIdTemplateString = defaultConsIdTemplate;
						node.InnerText = defaultConsIdTemplate;
						// Only the settings file itself is corrected here: an imported file is
						// copied over it only once the whole import has loaded.
						if (personalSettingsXmlPath == settingsFilePath)
						{
							xmlDoc.Save(settingsFilePath);
						}
					}
				}
				else if (node.Name == "useOutputBuffering")
				{
					UseOutputBuffering = Boolean.Parse(node.InnerText);
				}
				else if (node.Name == "selectedindexes")
				{
					foreach (XmlNode selectedIndexNode in node.ChildNodes)
					{
						// An empty index value counts as 0.
						if (!string.IsNullOrEmpty(selectedIndexNode.InnerText))
						{
							SelectedIndexes.Add(selectedIndexNode.Attributes["control"].Value, int.Parse(selectedIndexNode.InnerText));
						}
						else
						{
							SelectedIndexes.Add(selectedIndexNode.Attributes["control"].Value, 0);
						}
					}
				}
				// The application id, which saving keeps, is allowed as well.
				else if (node.Name != "applicationid") throw new InvalidXmlNodeException("Invalid xml entry in personal settings.");
			}
			// Inserted after the language element. If there is none, InsertAfter with a null
			// reference node puts it first.
			if (!HasConsignmentIdentitiesTemplateNode())
			{
				ConsignmentIdTemplateString = defaultConsIdTemplate;
				XmlNode siblingNode = xmlDoc.DocumentElement.SelectSingleNode("/personalsettings/language");
				XmlNode consIdTemplatenode = xmlDoc.CreateElement("consignmentidentitytemplate");
				consIdTemplatenode.InnerText = ConsignmentIdTemplateString;
				xmlDoc.DocumentElement.InsertAfter(consIdTemplatenode, siblingNode);
				xmlDoc.Save(settingsFilePath);
			}
			// The template element exists by this point, so the buffering element lands right
			// after it.
			if (!HasUseOutputBufferingNode())
			{
				UseOutputBuffering = SystemInformationManager.IsWinXp();
				XmlNode siblingNode = xmlDoc.DocumentElement.SelectSingleNode("/personalsettings/consignmentidentitytemplate");
				XmlNode useOutputBufferingNode = xmlDoc.CreateElement("useOutputBuffering");
				useOutputBufferingNode.InnerText = UseOutputBuffering.ToString();
				xmlDoc.DocumentElement.InsertAfter(useOutputBufferingNode, siblingNode);
				xmlDoc.Save(settingsFilePath);
			}
			return true;
		}

		private static bool HasUseOutputBufferingNode()
		{
			return (xmlDoc.DocumentElement.SelectSingleNode("/personalsettings/useOutputBuffering") != null);
		}

		private static bool HasConsignmentIdentitiesTemplateNode()
		{
			return (xmlDoc.DocumentElement.SelectSingleNode("/personalsettings/consignmentidentitytemplate") != null);
		}

		/// <summary>
		/// If loading throws, the exception passes through and IsLoaded stays false.
		/// </summary>
		public static void LoadSettings()
		{
			if (LoadAndCheckSettings(settingsFilePath))
			{
				IsLoaded = true;
			}
		}

		/// <summary>
		/// Resets the identity fields and the flag, but leaves ConsignmentIdTemplateString,
		/// UseOutputBuffering and SelectedIndexes as they were.
		/// </summary>
		public static void UnloadSettings()
		{
			CompanyId = null;
			UserName = null;
			Language = null;
			IsLoaded = false;
		}

		/// <summary>
		/// Changes only the fields. SaveSettingsToXml writes them to disk.
		/// </summary>
		public static void ModifySettings(string companyId, string userName, string language)
		{
			CompanyId = companyId;
			UserName = userName;
			Language = language;
		}

		/// <summary>
		/// Reloads the file before writing, so unsaved edits in the shared document are dropped.
		/// Only elements already in the file receive values.
		/// </summary>
		public static void SaveSettingsToXml()
		{
			xmlDoc.Load(settingsFilePath);
			foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
			{
				if (node.Name == "companyid")
				{
					node.InnerText = CompanyId;
				}
				else if (node.Name == "username")
				{
					node.InnerText = UserName;
				}
				else if (node.Name == "language")
				{
					node.InnerText = Language;
				}
				else if (node.Name == "consignmentidentitytemplate")
				{
					node.InnerText = ConsignmentIdTemplateString;
				}
				else if (node.Name == "useOutputBuffering")
				{
					node.InnerText = UseOutputBuffering.ToString();
				}
				else if (node.Name == "selectedindexes")
				{
					SetSelectedIndexesInXmlNode(node);
				}
				else if (node.Name != "applicationid")
				{
					throw new InvalidXmlNodeException("Helytelen xml bejegyzés a személyes beállítófájlban.");
				}
			}
			xmlDoc.Save(settingsFilePath);
		}

		/// <summary>
		/// Each selectedindex element needs a matching key in SelectedIndexes, or the indexer
		/// throws KeyNotFoundException. Entries with no element are not written.
		/// </summary>
		private static void SetSelectedIndexesInXmlNode(XmlNode indexesNode)
		{
			foreach (XmlNode childNode in indexesNode.ChildNodes)
			{
				childNode.InnerText = SelectedIndexes[childNode.Attributes["control"].Value].ToString();
			}
		}

		/// <summary>
		/// Works on the shared document as last loaded, without rereading the file, then saves it
		/// to the settings path.
		/// </summary>
		public static void StoreSelectedIndexesToXml()
		{
			SetSelectedIndexesInXmlNode(xmlDoc.SelectSingleNode("personalsettings/selectedindexes"));
			xmlDoc.Save(settingsFilePath);
		}

		public static bool IsInitializedNecessarySettings()
		{
			// Compares only with the empty string, so null fields pass. More than four indexes are
			// required, which the five default entries satisfy.
			return (CompanyId != "" && UserName != "" && Language != "" && SelectedIndexes.Count > 4);
		}

		/// <summary>
		/// The fields are reset first, then the imported file goes through the same loader. The
		/// settings file is replaced only if that returns; a failing import throws, leaving
		/// IsLoaded false and the fields partly set.
		/// </summary>
		public static void Import(string importedFilePath)
		{
			UnloadSettings();
			if (LoadAndCheckSettings(importedFilePath))
			{
				File.Copy(importedFilePath, settingsFilePath, true);
				IsLoaded = true;
			}
		}

		/// <summary>
		/// Copies first and edits the copy, so the settings file keeps its own values.
		/// </summary>
		public static void Export(string exportedFilePath)
		{
			File.Copy(settingsFilePath, exportedFilePath, true);
			XmlDocument exportedFileXmlDoc = new XmlDocument();
			exportedFileXmlDoc.XmlResolver = null;
			exportedFileXmlDoc.Load(exportedFilePath);
			// applicationid and hash are emptied where the file has them; a file written by
			// WriteDefaultContentToSettingsFile has neither.
			foreach (XmlNode node in exportedFileXmlDoc.SelectNodes("/personalsettings/applicationid | /personalsettings/hash"))
			{
				node.InnerText = "";
			}
			exportedFileXmlDoc.Save(exportedFilePath);
		}

		/// <summary>
		/// Rewrites the file with defaults and reloads it, so the fields take the default values.
		/// </summary>
		public static void DropSettings()
		{
			UnloadSettings();
			WriteDefaultContentToSettingsFile();
			LoadSettings();
		}
	}
}
