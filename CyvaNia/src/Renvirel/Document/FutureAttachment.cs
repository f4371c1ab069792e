/*
 * Holds a source PDF that is due to be attached, its attachment state and a sequence number used
 * to build a numbered display name.
 */
using System;

namespace Renvirel.Document
{
    class FutureAttachment : IAttachable, ICloneable
    {
        public string FileName { get { return sourceFile.FileName; } }

        private AttachmentState state;
        public AttachmentState State 
		{ 
			get
			{
				return state;
			}
			set
			{
				state = value;
			} 
		}

		private SourcePdfFile sourceFile;
		public SourcePdfFile SourceFile { get { return sourceFile; } }

        private int sequeltialNumber;
        public int SequentialNumber { get { return sequeltialNumber; } set { sequeltialNumber = value; } }

        /// <summary>
        /// "N." is padded to four characters before the name. So 3 gives "3.  a.pdf" and 12 gives
        /// "12. a.pdf", while 1000 or more leaves no gap.
        /// </summary>
        public string FileNameWithSequentialNumber { get { return string.Format("{0}{1}", string.Format("{0}.", sequeltialNumber).PadRight(4), FileName); } }

        public FutureAttachment(string fileName, int sequeltialNumber)
        {
			// Building the SourcePdfFile here reads the file through PdfManager for its protection
			// flag and page count.
			sourceFile = new SourcePdfFile(fileName, SourcePdfFileType.Attachment);
            state = AttachmentState.SignedToAdd;
            this.sequeltialNumber = sequeltialNumber;
        }

		public FutureAttachment(SourcePdfFile sourceFile, int sequeltialNumber)
		{
			this.sourceFile = sourceFile;
			state = AttachmentState.SignedToAdd;
			this.sequeltialNumber = sequeltialNumber;
		}

		public object Clone()
		{
			// The copy's state restarts at SignedToAdd rather than keeping the current state, and
			// its source file drops any overwritten sender addresses.
			return new FutureAttachment(sourceFile.Clone() as SourcePdfFile, sequeltialNumber);
		}
    }
}
