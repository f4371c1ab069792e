/*
 * Kinds of source PDF: original, different address page, empty supplement, or attachment.
 */
namespace Renvirel.Document
{
    enum SourcePdfFileType
    {
        Original,
        DifferentAddressPage,
        EmptySupplement,
        Attachment
    }
}
