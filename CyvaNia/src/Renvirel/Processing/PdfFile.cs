/*
 * Distinguishes the input PDF from a consignment PDF.
 */
namespace Renvirel.Processing
{
    internal enum PdfFile
    {
        Input,
        Consignment
    }
}
