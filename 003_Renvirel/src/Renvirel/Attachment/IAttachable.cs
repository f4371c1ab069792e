using Renvirel.DirectoryStructure;
using Renvirel.MainForm;
using CyvaNia;

namespace Renvirel.Attachment
{
    internal interface IAttachable {

        AttachmentState State { get; set; }
        string FileName {get;}
        SourcePdfFile SourceFile { get; }
    }
}
