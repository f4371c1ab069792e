// The web service part of the stand-in server (contract VpPort, SOAP over BasicHttpBinding):
// accounts with passwords and balances from data/accounts.xml, keys issued by pre-authentication
// (kept in data/keys.txt) and checked by authentication, and uploads checked by their SHA-1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Xml.Linq;
using CyvaNia.VpServiceProduction;

namespace StandInServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    internal class VpService : VpPort
    {
        public const string UnknownUser = "101";
        public const string MissingFile = "201";
        public const string WrongChecksum = "202";

        private readonly string dataFolder;
        private readonly string davUrl;

        public VpService(string dataFolder, string davUrl)
        {
            this.dataFolder = dataFolder;
            this.davUrl = davUrl;
        }

        /// <summary>
        /// The account of a user id "companyid#username", or null.
        /// </summary>
        public XElement FindAccount(string userId)
        {
            string[] parts = (userId ?? "").Split('#');
            return parts.Length != 2 ? null : XDocument.Load(Path.Combine(dataFolder, "accounts.xml")).Root.Elements("account")
                .FirstOrDefault(a => (string)a.Attribute("company") == parts[0] && (string)a.Attribute("user") == parts[1]);
        }

        private string KeysFile { get { return Path.Combine(dataFolder, "keys.txt"); } }

        /// <summary>
        /// The last key issued to the user on that application, or null.
        /// </summary>
        public string FindKey(string userId, string applicationId)
        {
            if (!File.Exists(KeysFile))
                return null;
            return File.ReadAllLines(KeysFile).Select(line => line.Split(' '))
                .LastOrDefault(fields => fields.Length == 3 && fields[0] == userId && fields[1] == applicationId)?[2];
        }

        public string doPreAuthOp(string userId, string password, string applicationId)
        {
            XElement account = FindAccount(userId);
            if (account == null || (string)account.Attribute("password") != password)
                return "-1";
            // 64 characters, the length of the keys the client hides in its settings.
            string key = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            File.AppendAllText(KeysFile, userId + " " + applicationId + " " + key + "\n");
            return key;
        }

        public string doAuthOp(out string error_code, out string balance, out string queue, out string require_key, out string key, out string pricelist, out string version, string userId, string localKey, string applicationId)
        {
            XElement account = FindAccount(userId);
            error_code = balance = queue = key = pricelist = version = "";
            require_key = "0";
            if (account == null)
            {
                error_code = UnknownUser;
                return "1";
            }
            if (string.IsNullOrEmpty(localKey) || FindKey(userId, applicationId) != localKey)
            {
                // A key this service did not issue (or an old one): the client asks for a new one.
                require_key = "1";
                return "0";
            }
            key = localKey;
            balance = (string)account.Attribute("balance");
            queue = davUrl + "/dav/queue/" + (string)account.Attribute("company");
            pricelist = davUrl + "/dav/pricelist/tariff.xml";
            version = typeof(VpService).Assembly.GetName().Version.ToString();
            return "0";
        }

        public string doCheckOp(out string error_code, string client, string ident, string application_id, string pdf_file, string xml_file, string pdf_checksum, string xml_checksum)
        {
            error_code = "";
            XElement account = FindAccount(client);
            if (account == null || FindKey(client, application_id) == null)
            {
                error_code = UnknownUser;
                return "1";
            }
            string queueFolder = Path.Combine(dataFolder, "dav", "queue", (string)account.Attribute("company"));
            foreach (KeyValuePair<string, string> file in new Dictionary<string, string> { { pdf_file, pdf_checksum }, { xml_file, xml_checksum } })
            {
                string path = Path.Combine(queueFolder, Path.GetFileName(file.Key ?? ""));
                if (!File.Exists(path))
                {
                    error_code = MissingFile;
                    return "1";
                }
                using (SHA1 sha1 = SHA1.Create())
                using (FileStream stream = File.OpenRead(path))
                {
                    if (!string.Equals(BitConverter.ToString(sha1.ComputeHash(stream)).Replace("-", ""), file.Value, StringComparison.OrdinalIgnoreCase))
                    {
                        error_code = WrongChecksum;
                        return "1";
                    }
                }
            }
            File.AppendAllText(Path.Combine(queueFolder, "checked.txt"), ident + " " + pdf_file + " " + xml_file + "\n");
            return "0";
        }

        public DateTime getValidDateTime()
        {
            return DateTime.Now;
        }
    }
}
