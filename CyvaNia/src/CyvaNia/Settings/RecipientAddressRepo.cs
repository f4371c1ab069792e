/*
 * Holds recipient addresses in memory and reads or writes them as one XML file whose root element
 * is RecipientAddresses. Add raises NeedToFlush and Save clears it. Callers can use the flag to
 * decide whether a save is due. The search splits a query into lowercase words and keeps the
 * addresses whose lines contain every word.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvaNia.Document.Address;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.IO;
using System.Xml;

namespace CyvaNia.Settings
{
    class RecipientAddressRepo
    {
        private readonly string repositoryFileName;
        private readonly XmlSerializer serializer;

        public bool IsRepositoryFileExists
        {
            get
            {
                return File.Exists(repositoryFileName);
            }
        }

        public List<Address> RecipientAddresses { get; private set; }
        public bool NeedToFlush { get; private set; }

        public RecipientAddressRepo(string repositoryFileName)
        {
            this.repositoryFileName = repositoryFileName;
            this.RecipientAddresses = new List<Address>();
            // The root attribute names the top element so that Load and Save agree on the file
            // layout.
            this.serializer = new XmlSerializer(typeof(List<Address>),
                new XmlRootAttribute("RecipientAddresses"));
        }

        /// <summary>
        /// Throws when the file is missing. On success it replaces the whole list, which drops
        /// additions not yet saved, and leaves NeedToFlush unchanged.
        /// </summary>
        public void Load()
        {
            if (!IsRepositoryFileExists)
            {
                throw new FileNotFoundException("Recipient address repository file not found.");
            }

            using (XmlReader reader = XmlReader.Create(repositoryFileName))
            {
                List<Address> loadedAddreses = serializer.Deserialize(reader) as List<Address>;

                if (loadedAddreses == null)
                {
                    throw new SerializationException("Recipient address serialization is failed.");
                }

                RecipientAddresses = loadedAddreses;
            }
        }

        /// <summary>
        /// No duplicate check is made here. Callers can test with Contains first.
        /// </summary>
        public void Add(Address newAddress)
        {
            RecipientAddresses.Add(newAddress);
            NeedToFlush = true;
        }

        public void Save()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // XmlWriter.Create overwrites the existing file with the full, indented list.
            using (XmlWriter writer = XmlWriter.Create(repositoryFileName, settings))
            {
                serializer.Serialize(writer, RecipientAddresses);
            }
            NeedToFlush = false;
        }

        public List<Address> SearchForString(string searchFor)
        {
            // "Main  st" becomes ["main", "st"], and an address with the line "12 Main St"
            // matches. A query that is empty or only spaces yields no words, so every address is
            // returned.
            string[] prts = searchFor.ToLower().Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            List<Address> result = new List<Address>();

            foreach (Address address in RecipientAddresses)
            {
                if (IsMatches(prts, address))
                {
                    result.Add(address);
                }
            }

            return result;
        }

        /// <summary>
        /// Each word may be found on a different line of the same address, but all words must be
        /// found. Returns false at the first word that no line contains.
        /// </summary>
        private bool IsMatches(string[] parts, Address address)
        {
            foreach (string prt in parts)
            {
                bool isFound = false;

                foreach (string line in address.Lines)
                {
                    if (line.ToLower().Contains(prt))
                    {
                        isFound = true;
                        break;
                    }
                }

                if (!isFound)
                    return false;
            }
            return true;
        }

        public bool Contains(Address recipientAddress)
        {
            // List.Contains compares with Address.Equals, which is reference equality unless
            // Address overrides it.
            return RecipientAddresses.Contains(recipientAddress);
        }
    }
}
