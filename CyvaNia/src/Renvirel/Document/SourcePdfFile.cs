/*
 * Describes an input PDF: its file name, a one-based inclusive page range, its role, a read
 * password and replacement sender address lines for each page. Each constructor asks PdfManager
 * whether the file is password protected. Constructors given no last page also read the page count
 * from the file, with the password when one is passed.
 */
using System;
using System.Collections.Generic;
using Renvirel.Processing;

namespace Renvirel.Document
{
    class SourcePdfFile: ICloneable
    {
        public string FileName;
        public int StartPage;
		public int LastPage;
		public SourcePdfFileType SourceType;
		/// <summary>
		/// Set only by the constructors; later changes to ReadPassword leave it unchanged.
		/// </summary>
		private bool isReadingPasswordProtected;
		public bool IsReadingPasswordProtected { get { return isReadingPasswordProtected; } }
		private string readPassword;
		public string ReadPassword
		{
			get { return readPassword; }
			set { readPassword = value; }
		}
		/// <summary>
		/// Both ends count, so StartPage 3 and LastPage 5 give 3.
		/// </summary>
		public int PageCount { get { return LastPage - StartPage + 1; } }

		/// <summary>
		/// Keyed by page number in the source PDF; each entry holds the address lines for that
		/// page.
		/// </summary>
		private Dictionary<int, List<string>> overWritedSenderAddresses = new Dictionary<int, List<string>>();
		public Dictionary<int, List<string>> OverWritedSenderAddresses { get { return overWritedSenderAddresses; } }

		public SourcePdfFile(string fileName, SourcePdfFileType sourceType)
        {
            FileName = fileName;
            StartPage = 1;
			SourceType = sourceType;
			isReadingPasswordProtected = PdfManager.IsPasswordProtected(fileName);
			LastPage = PdfManager.GetPageCountOfPdf(fileName);
        }

		public SourcePdfFile(string fileName, SourcePdfFileType sourceType, string readPassword)
		{
			FileName = fileName;
			StartPage = 1;
			SourceType = sourceType;
			isReadingPasswordProtected = PdfManager.IsPasswordProtected(fileName);
			this.readPassword = readPassword;
			LastPage = PdfManager.GetPageCountOfPdf(fileName, readPassword);
		}

        /// <summary>
        /// lastPage is taken as given and is not checked against the file's real page count.
        /// </summary>
        public SourcePdfFile(string fileName, SourcePdfFileType sourceType, int lastPage)
        {
            FileName = fileName;
            StartPage = 1;
            LastPage = lastPage;
			SourceType = sourceType;
			isReadingPasswordProtected = PdfManager.IsPasswordProtected(fileName);
        }

        public SourcePdfFile(string fileName, SourcePdfFileType sourceType, int startPage, int lastPage)
        {
            FileName = fileName;
            StartPage = startPage;
            LastPage = lastPage;
			SourceType = sourceType;
			isReadingPasswordProtected = PdfManager.IsPasswordProtected(fileName);
        }

		public void AddOverwritedSenderAddress(int sourcePdfPage, List<string> addressLines)
		{
			// Dictionary.Add throws if the page already has lines; use
			// UpdateOverwritedSenderAddress to replace them.
			overWritedSenderAddresses.Add(sourcePdfPage, addressLines);
		}

		public void UpdateOverwritedSenderAddress(int sourcePdfPage, List<string> addressLines)
		{
			// The indexer adds the page if it is missing and otherwise replaces its lines.
			overWritedSenderAddresses[sourcePdfPage] = addressLines;
		}

		/// <summary>
		/// The copy keeps the page range and the read password but drops the overwritten sender
		/// addresses.
		/// </summary>
		public object Clone()
		{
			// The four-argument constructor asks PdfManager again whether the file is password
			// protected.
			return new SourcePdfFile(FileName, SourceType, StartPage, LastPage) { ReadPassword = readPassword };
		}

		public override string ToString()
		{
			return string.Format("{0} - {1}", FileName, SourceType);
		}
    }
}
