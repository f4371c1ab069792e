using System;

namespace Renvirel.Document
{
    /// <summary>
    /// Attachable documents are cloneable and carry their source file and numbering.
    /// </summary>
    internal interface IAttachable : ICloneable
    {
        /// <summary>
        /// This method gave back the last name of this file without file numbering (sequential number).
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Give back the actually state of this Ipdffile.
        /// </summary>
        AttachmentState State { get; }
        /// <summary>
        /// The application use it, to know more parameters about the source of the current object instance.
        /// </summary>
        SourcePdfFile SourceFile { get; }

        /// <summary>
        /// Summary file-sequential number on single consignment, if this doc is attachment-doc.
        /// </summary>
        int SequentialNumber { get; set; }

        /// <summary>
        /// This method gave back the final file name of this file (if is base- or not attachment we not care about the SequentailNumber).
        /// </summary>
        string FileNameWithSequentialNumber { get; }
    }
}
