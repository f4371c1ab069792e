/*
 * Wraps iTextSharp to read page counts and page sizes, merge whole PDFs, copy page ranges onto A4
 * pages and stamp text or filled rectangles over existing pages. The path-taking methods open a
 * PdfReader or stamper themselves and hand it to an overload that does the work, while the
 * overloads taking a PdfStamper let a caller apply several edits to one open document.
 * Password-protected sources are opened by turning the stored password into bytes with the
 * platform default encoding. Page numbers are 1-based, as in iTextSharp.
 */
using System.IO;
using Renvirel.Document;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.exceptions;

namespace Renvirel.Processing
{
    internal static class PdfManager
    {
        /// <summary>
        /// A PDF állomány jelszóval védett-e.
        /// </summary>
        /// <param name="pdfFile"></param>
        public static bool IsPasswordProtected(string pdfFile)
        {
            // Only BadPasswordException is turned into true; a missing or corrupt file still
            // throws to the caller.
            try
            {
                // Opening without a password is the test itself, so the reader is closed at once.
                new PdfReader(pdfFile).Close();
                return false;
            }
            catch (iTextSharp.text.pdf.BadPasswordException)
            {
                return true;
            }
        }

        /// <summary>
        /// Megszámolja és visszatéríti a PDF állomány oldalszámát.
        /// </summary>
        /// <param name="pdfFile"></param>
        public static int GetPageCountOfPdf(string pdfFile)
        {
            return GetPageCountOfPdf(new PdfReader(pdfFile));
        }

        public static int GetPageCountOfPdf(string pdfFile, string ownerPassword)
        {
            // The password bytes come from Encoding.Default, so they depend on the platform's
            // default encoding.
            return GetPageCountOfPdf(new PdfReader(pdfFile, System.Text.Encoding.Default.GetBytes(ownerPassword)));
        }

        private static int GetPageCountOfPdf(PdfReader reader)
        {
            // NumberOfPages is read before Close because the reader is released afterwards.
            int count = reader.NumberOfPages;
            reader.Close();
            return count;
        }

        public static Rectangle GetPageSizeOf(SourcePdfFile sourceFile, int page)
        {
            // ReadPassword is used only when the protection flag is set.
            if (sourceFile.IsReadingPasswordProtected == false)
                return GetPageSizeOf(sourceFile.FileName, page);
            else
                return GetPageSizeOf(sourceFile.FileName, sourceFile.ReadPassword, page);
        }

        public static Rectangle GetPageSizeOf(string pdfFile, int page)
        {
            return GetPageSizeOf(new PdfReader(pdfFile), page);
        }

        public static Rectangle GetPageSizeOf(string pdfFile, string ownerPassword, int page)
        {
            return GetPageSizeOf(new PdfReader(pdfFile, System.Text.Encoding.Default.GetBytes(ownerPassword)), page);
        }

        private static Rectangle GetPageSizeOf(PdfReader reader, int page)
        {
            // GetPageSize gives the unrotated page size; GetPageSizeWithRotation would apply the
            // page's rotation.
            Rectangle originalPageSize = reader.GetPageSize(page);
            reader.Close();

            return originalPageSize;
        }

        public static void CreateEmptyPdf(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Create);
            iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.A4);
            PdfWriter writer = PdfWriter.GetInstance(document, fs);
            document.Open();
            Rectangle rect = document.PageSize;
            // Adding the page-sized rectangle gives the page content, because iText will not close
            // a document that has no pages.
            document.Add(rect);
            // Close order matters: closing the document flushes the PDF through the writer into fs
            // before the stream is closed.
            document.Close();
            writer.Close();
            fs.Close();
        }

        /// <summary>
        /// Összefésüli a paraméterként kapott PDF állományok oldalait.
        /// </summary>
        public static void MergePdfs(string outputPdf, params SourcePdfFile[] inputPdfs)
        {
            // The output file is created or truncated; PdfConcatenate then copies every page of
            // each input in order.
            PdfConcatenate pdf = new PdfConcatenate(new FileStream(outputPdf, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
            pdf.Open();

            for (int i = 0; i < inputPdfs.Length; i++)
            {
                var fileStream = new FileStream(inputPdfs[i].FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                PdfReader reader;

                if (inputPdfs[i].IsReadingPasswordProtected)
                {
                    reader = new PdfReader(fileStream, System.Text.Encoding.Default.GetBytes(inputPdfs[i].ReadPassword));
                    // This is a static, process-wide flag, so once set it stays true for every
                    // later PdfReader.
                    PdfReader.AllowOpenWithFullPermissions = true;
                }
                else
                    reader = new PdfReader(fileStream);

                // Each input's reader and stream are closed after its pages are copied, so only
                // one source is open at a time.
                pdf.AddPages(reader);
                reader.Close();
                fileStream.Close();
            }

            // Closing finishes the merged PDF and closes the output stream.
            pdf.Close();
        }

        public static void InsertTextToPdf(string inputFile, string outputFile, int page, string text, float x, float y, int fontSize)
        {
            using (var fs = new FileStream(inputFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Disposal runs in reverse: the stamper writes the output first, then the reader
                // and the streams close. With '\0' and true the stamper keeps the source PDF
                // version and appends changes as an incremental update.
                using (var newFs = new FileStream(outputFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
                    using (var reader = new PdfReader(fs))
                        using (PdfStamper stamper = new PdfStamper(reader, newFs, '\0', true))
                            InsertTextToPdf(stamper, page, text, x, y, fontSize);
            }
        }

        public static void InsertTextToPdf(PdfStamper stamper, int page, string text, float x, float y, int fontSize)
        {
            // Over-content is drawn on top of the page's existing content.
            PdfContentByte cb = stamper.GetOverContent(page);
            // Arial is loaded from a fixed Windows path on every call; Identity-H encoding lets it
            // show characters outside Latin-1, such as ő and ű.
            BaseFont bf = BaseFont.CreateFont("c:\\WINDOWS\\Fonts\\arial.ttf", "Identity-H", false);
            cb.SetColorFill(BaseColor.Black);
            cb.SetFontAndSize(bf, fontSize);
            cb.BeginText();
            // x and y are in points from the page's lower-left corner and mark the left end of the
            // baseline; rotation is 0.
            cb.ShowTextAligned(Element.ALIGN_LEFT, text, x, y, 0f);
            cb.EndText();
        }

        public static void OverlayPdfRectangle(string inputPdfPath, string outputPdfPath, int pageNumber, BaseColor color, Rectangle rectangle)
        {
            // Unlike InsertTextToPdf, this stamper rewrites the whole file rather than appending
            // to it.
            PdfReader reader = new PdfReader(new FileStream(inputPdfPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

            using (FileStream os = new FileStream(outputPdfPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                using (PdfStamper stamper = new PdfStamper(reader, os))
                    OverlayPdfRectangle(stamper, pageNumber, color, rectangle);
            }

        }

        public static void OverlayPdfRectangle(PdfStamper stamper, int pageNumber, BaseColor color, Rectangle rectangle)
        {
            var pdfContentByte = stamper.GetOverContent(pageNumber);
            // The caller's Rectangle is modified, and its new background colour remains after the
            // call.
            rectangle.BackgroundColor = color;
            pdfContentByte.Rectangle(rectangle);
        }

        public static void AddSpecificSourcePdfPageToDestinationPdf(PdfReader reader, int page, iTextSharp.text.Document destinationDoc, PdfWriter writer)
        {
            // The page is placed unscaled at the origin, so a larger page is cut off at the A4
            // edges and a smaller one sits at the bottom-left.
            var importedPage = writer.GetImportedPage(reader, page);
            writer.DirectContent.AddTemplate(importedPage, 0, 0);
            // The template counts as page content, so NewPage ends this page and the next import
            // goes onto a fresh one.
            destinationDoc.NewPage();
        }

        public static void AddSourcePdfFilePages(SourcePdfFile[] sources, string destinationPdfFileName)
        {
            FileStream fs = new FileStream(destinationPdfFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            // A4 with zero margins is used so that imported pages placed at 0,0 are not shifted.
            iTextSharp.text.Document destinationDoc = new iTextSharp.text.Document(PageSize.A4, 0, 0, 0, 0);
            PdfWriter writer = PdfWriter.GetInstance(destinationDoc, fs);
            destinationDoc.Open();

            foreach (SourcePdfFile sourceFile in sources)
            {
                var fileStream = new FileStream(sourceFile.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                PdfReader reader = new PdfReader(fileStream);

                // The range is inclusive: StartPage 2 and LastPage 4 copy pages 2, 3 and 4. If
                // StartPage is greater than LastPage, nothing is copied.
                for (int i = sourceFile.StartPage; i <= sourceFile.LastPage; i++)
                    PdfManager.AddSpecificSourcePdfPageToDestinationPdf(reader, i, destinationDoc, writer);
                // The imported pages are written out before their reader and file are closed.
                writer.FreeReader(reader);
                reader.Close();
                fileStream.Close();
            }

            // Closing the document finishes the file and closes the writer and fs.
            destinationDoc.Close();
        }
    }
}
