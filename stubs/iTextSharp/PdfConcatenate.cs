// Stand-in for iTextSharp 5's PdfConcatenate, which iTextSharp.LGPLv2.Core lacks: appends every
// page of each reader to one output PDF, handing on to the library's PdfCopy.
using System.IO;

namespace iTextSharp.text.pdf
{
    public class PdfConcatenate
    {
        private Document document = new Document();
        private PdfCopy copy;

        public PdfConcatenate(Stream outputStream)
        {
            copy = new PdfCopy(document, outputStream);
        }

        public void Open()
        {
            document.Open();
        }

        public void AddPages(PdfReader reader)
        {
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                copy.AddPage(copy.GetImportedPage(reader, page));
            }
            // The reader's content is written out now, so the caller may close it.
            copy.FreeReader(reader);
        }

        public void Close()
        {
            document.Close();
        }
    }
}
