/*
 * Keeps per-user settings in an XML file under the app data root, held in static fields: an
 * application ID, a hidden hash, and named address lists with a default.
 * WriteDefaultContentToSettingsFile seeds the file, LoadSettings parses it into the fields, and
 * SaveSettingsToXml reloads the file and rewrites hash and address list from the fields. The hash
 * passes through KeyHidingManager on save and load. All methods share one XmlDocument, which holds
 * whatever was last loaded or built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using System.IO;
using System.Windows.Forms;

using Renvirel.DirectoryStructure;
using Renvirel.Utils;
using Renvirel.Security;

namespace Renvirel.Settings
{
    internal static class PrivatePersonalSettings
    {
        /// <summary>
        /// Set to true when default content is written; nothing in this class sets it back to
        /// false.
        /// </summary>
        public static bool IsRequireFills = false;

        public static bool IsLoaded = false;

        const Int32 HIDDEN_KEY_LENGTH = 74;

        const Int32 HIDDEN_KEY_LENGTH_SECOND = HIDDEN_KEY_LENGTH - 2; 

        public static string ApplicationID;

        private static string hash;

        public static string Hash
        {
            get { return hash; }
            set { hash = value; }
        }

        /// <summary>
        /// Address name mapped to its lines in file order; rebuilt on each load and replaced by a
        /// new empty dictionary on unload.
        /// </summary>
        public static Dictionary<string, List<string>> Addresses = new Dictionary<string, List<string>>();
        public static string DefaultAddress;

        private static XmlDocument xmlDoc = new XmlDocument();
        /// <summary>
        /// Built once from LocalStructure.AppDataRoot when the class initializes.
        /// </summary>
        private static string settingsPath = LocalStructure.AppDataRoot + "\\privatepersonalsettings.xml";

        #region Solutions for file settings

        /// <summary> Miután appszerveren bejelentkezett a felhasználó és a szerver feltöltötte
        /// ezt a fájlt a kliens gépre, azután válik az alkalmazás használhatóvá. 
        /// </summary> 
        public static bool IsExistsSettingsFile()
        {
            Console.WriteLine(settingsPath);

            if (File.Exists(settingsPath))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the folder is made here; the file itself comes from
        /// WriteDefaultContentToSettingsFile.
        /// </summary>
        public static void CreatePathToSettingsFile()
        {
            if (!Directory.Exists(LocalStructure.AppDataRoot))
            {
                Directory.CreateDirectory(LocalStructure.AppDataRoot);
            }
        }

        public static void WriteDefaultContentToSettingsFile()
        {
            IsRequireFills = true;
            // Building from a string replaces whatever xmlDoc held. The application ID is a hash
            // of the processor ID from CryptManager.GetMD5Hash, and the hash element and address
            // list start empty.
            xmlDoc.LoadXml(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                    + "<privatepersonalsettings>"
                        + "<applicationid>" + CryptManager.GetMD5Hash(SystemInformationManager.GetProcessorId()) + "</applicationid>"
                        + "<hash/>" 
                        + "<addresslist default=\"\" />"
                    + "</privatepersonalsettings>"
                );

            xmlDoc.Save(settingsPath);
        }

        private static bool LoadAndCheckSettings(string personalSettingsXmlPath)
        {

            // The file must exist, since FileMode.Open throws otherwise.
            using (FileStream fs = new FileStream(personalSettingsXmlPath, FileMode.Open))
            {
                xmlDoc.Load(fs);
            }


            Addresses.Clear();


            // Removing a password element changes the child list, so the foreach is left and a new
            // pass starts over every node. For example, applicationid, password, addresslist is
            // read as applicationid, then the removal and save, then applicationid and addresslist
            // again.
            bool isRestartNeeded = true;
            while (isRestartNeeded)
            {
                isRestartNeeded = false;

                foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                {
                    switch (node.Name)
                    {
                        case "applicationid":

                            // An empty element is replaced in memory by the processor-based ID;
                            // this branch does not write it back to the file.
                            if (!String.IsNullOrEmpty(node.InnerText))
                            {
                                ApplicationID = node.InnerText;
                            }
                            else
                            {
                                ApplicationID = CryptManager.GetMD5Hash(SystemInformationManager.GetProcessorId());
                            }
                            break;

                        case "hash":

                            // A stored value is restored with KeyHidingManager.RecoverOriginalKey;
                            // an empty element gives an empty hash, which the full-authentication
                            // check treats as not set.
                            if (node.InnerText.Length > 0)
                            {
                                hash = KeyHidingManager.RecoverOriginalKey(node.InnerText);
                            }
                            else
                            {
                                hash = "";
                            }
                            break;

                        case "addresslist":
                            // The default attribute and each address's name attribute must exist,
                            // or Value is read from null and throws; a repeated address name makes
                            // Add throw.
                            DefaultAddress = node.Attributes["default"].Value;

                            foreach (XmlNode addressNode in node.ChildNodes)
                            {
                                List<string> lines = new List<string>();

                                // Every child of an address element counts as one line, whatever
                                // its element name.
                                foreach (XmlNode addressLineNode in addressNode.ChildNodes)
                                {
                                    lines.Add(addressLineNode.InnerText);
                                }

                                Addresses.Add(addressNode.Attributes["name"].Value, lines);
                            }

                            break;
                        case "password":
                            xmlDoc.DocumentElement.RemoveChild(node);
                            xmlDoc.Save(personalSettingsXmlPath);
                            // The scan starts over, so the addresses read so far are read again.
                            Addresses.Clear();
                            isRestartNeeded = true;
                            break;

                        default:
                            // Any other element aborts loading, so IsLoaded keeps its previous
                            // value and Addresses may be partly filled.
                            throw new InvalidXmlNodeException("Invalid xml entry in personal settings.");
                    }

                    if (isRestartNeeded)
                    {
                        break;
                    }
                }
            }

            // Reaching the end means the whole file was read; every failure surfaces as an
            // exception instead of false.
            return true;
        }

        #endregion

        public static void LoadSettings()
        {
            if (LoadAndCheckSettings(settingsPath))
            {
                // IsLoaded turns true only when parsing finished without an exception.
                IsLoaded = true;
            }
        }

        public static void UnloadSettings()
        {
            ApplicationID = null;
            hash = null;
            // Replaced rather than cleared, so a reference taken earlier keeps the old entries.
            Addresses = new Dictionary<string, List<string>>();

            IsLoaded = false;
        }

        /// <summary> SettingsForm Save gombjára megy végbe, mentések csak oda vannak programozva</summary> 
        public static void SaveSettingsToXml()
        {
            // The file is reloaded first, so applicationid is written back exactly as stored,
            // while hash and addresslist are regenerated from the fields.
            xmlDoc.Load(settingsPath);
            foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                switch (node.Name)
                {
                    case "hash":
                        // An empty hash is saved as an empty element, which loading reads back as
                        // empty; any other value is stored through
                        // KeyHidingManager.HideOriginalKey.
                        if (hash != "")
                        {
                            node.InnerText = KeyHidingManager.HideOriginalKey(hash);
                        }
                        else
                        {
                            node.InnerText = "";
                        }
                        break;

                    case "addresslist":
                        // RemoveAll drops attributes as well as children, which is why the default
                        // attribute is created again.
                        node.RemoveAll();

                        XmlAttribute attr = xmlDoc.CreateAttribute("default");
                        attr.InnerText = DefaultAddress;
                        node.Attributes.Append(attr);

                        // Each entry becomes an address element with a name attribute and one
                        // addressline child per line, the shape LoadAndCheckSettings reads back.
                        foreach (KeyValuePair<string, List<string>> item in Addresses)
                        {
                            XmlElement eAddress = xmlDoc.CreateElement("address");

                            XmlAttribute eAddressNameAttr = xmlDoc.CreateAttribute("name");
                            eAddressNameAttr.Value = item.Key;
                            eAddress.Attributes.Append(eAddressNameAttr);

                            foreach (string addressLine in item.Value) 
                            {
                                XmlElement eAddressLine = xmlDoc.CreateElement("addressline");
                                eAddressLine.InnerText = addressLine;

                                eAddress.AppendChild(eAddressLine);
                            }

                            node.AppendChild(eAddress);
                        }
                        break;

                    case "applicationid":
                        break;
                    default:
                        // The same element names as loading are accepted, except password; any
                        // other aborts before the file is saved.
                        throw new InvalidXmlNodeException("Helytelen xml bejegyzés a személyes beállítófájlban.");
                }
            }

            xmlDoc.Save(settingsPath);
        }

        public static void StoreSelectedIndexesToXml()
        {
            XmlNode personalSettingsNode = xmlDoc.SelectSingleNode("personalsettings/selectedindexes");
            xmlDoc.Save(settingsPath);
        }        


        private static bool IsInitializedNecessarySettings()
        {
            if (hash != "" && ApplicationID != "")
            {
                return true;
            }
            return false;
        }
        public static bool IsInitializedNecessarySettingsForAuthentication()
        {
            // Unloaded or never loaded settings (null) are not ready either.
            if (!String.IsNullOrEmpty(ApplicationID))
            {
                return true;
            }
            return false;
        }
        public static bool IsInitializedNecessarySettingsForFullAuthentication()
        {
            // Full authentication needs both the hash and the application ID, while the check
            // above needs only the ID.
            if (!String.IsNullOrEmpty(hash) && !String.IsNullOrEmpty(ApplicationID))
            {
                return true;
            }
            return false;
        }

        //cseréljük ki a saját beállításukat (import)
        public static void Import(string importedFilePath)
        {
            throw new RenvirelException("Not implemented correctly!");
        }

        #region Exportálás fájlba
        public static void Export(string exportedFilePath)
        {
            throw new RenvirelException("Not implemented correctly!");
        }
        #endregion

        //Alaphelyzetbe állítja a beállítások xml-fájlját.
        public static void DropSettings()
        {
            // Order matters: the fields are cleared, the file is overwritten with default content,
            // and then it is read back. Afterwards the fields hold a processor-based application
            // ID, an empty hash and no addresses, and IsRequireFills is true.
            UnloadSettings();

            WriteDefaultContentToSettingsFile();

            LoadSettings();
        }        

    }
}
