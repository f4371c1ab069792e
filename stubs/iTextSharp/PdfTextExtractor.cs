// Stand-in for iTextSharp 5's text extraction (namespace iTextSharp.text.pdf.parser), which
// iTextSharp.LGPLv2.Core lacks: the page is copied into a one-page PDF with the library's PdfCopy,
// PdfPig reads its words with their positions, and the strategy, behind its filters, gets them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UglyToad.PdfPig.Content;

namespace iTextSharp.text.pdf.parser
{
    /// <summary>
    /// One word of a page: its text and its box in PDF points (origin at the lower left).
    /// </summary>
    public class TextRenderInfo
    {
        public string Text { get; private set; }
        public float Left { get; private set; }
        public float Bottom { get; private set; }
        public float Right { get; private set; }
        public float Top { get; private set; }

        public TextRenderInfo(string text, float left, float bottom, float right, float top)
        {
            Text = text;
            Left = left;
            Bottom = bottom;
            Right = right;
            Top = top;
        }
    }

    public interface ITextExtractionStrategy
    {
        void RenderText(TextRenderInfo renderInfo);
        string GetResultantText();
    }

    /// <summary>
    /// Puts the words back in reading order: lines from the top down, words from left to right.
    /// </summary>
    public class LocationTextExtractionStrategy : ITextExtractionStrategy
    {
        private List<TextRenderInfo> words = new List<TextRenderInfo>();

        public void RenderText(TextRenderInfo renderInfo)
        {
            words.Add(renderInfo);
        }

        public string GetResultantText()
        {
            List<List<TextRenderInfo>> lines = new List<List<TextRenderInfo>>();
            foreach (TextRenderInfo word in words.OrderByDescending(w => w.Bottom))
            {
                // A word belongs to the line whose baseline is within half its height.
                List<TextRenderInfo> line = lines.FirstOrDefault(l => Math.Abs(l[0].Bottom - word.Bottom) <= (word.Top - word.Bottom) / 2);
                if (line == null)
                    lines.Add(line = new List<TextRenderInfo>());
                line.Add(word);
            }
            return string.Join("\n", lines.Select(l => string.Join(" ", l.OrderBy(w => w.Left).Select(w => w.Text))));
        }
    }

    public abstract class RenderFilter
    {
        public abstract bool AllowText(TextRenderInfo renderInfo);
    }

    /// <summary>
    /// Lets through the words whose baseline starts inside the rectangle.
    /// </summary>
    public class RegionTextRenderFilter : RenderFilter
    {
        private Rectangle region;

        public RegionTextRenderFilter(Rectangle region)
        {
            this.region = region;
        }

        public override bool AllowText(TextRenderInfo renderInfo)
        {
            return renderInfo.Left >= region.Left && renderInfo.Left <= region.Right
                && renderInfo.Bottom >= region.Bottom && renderInfo.Bottom <= region.Top;
        }
    }

    public class FilteredTextRenderListener : ITextExtractionStrategy
    {
        private ITextExtractionStrategy deleg;
        private RenderFilter[] filters;

        public FilteredTextRenderListener(ITextExtractionStrategy deleg, params RenderFilter[] filters)
        {
            this.deleg = deleg;
            this.filters = filters;
        }

        public void RenderText(TextRenderInfo renderInfo)
        {
            if (filters.All(filter => filter.AllowText(renderInfo)))
                deleg.RenderText(renderInfo);
        }

        public string GetResultantText()
        {
            return deleg.GetResultantText();
        }
    }

    public static class PdfTextExtractor
    {
        public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
        {
            using (MemoryStream onePage = new MemoryStream())
            {
                Document document = new Document();
                PdfCopy copy = new PdfCopy(document, onePage);
                document.Open();
                copy.AddPage(copy.GetImportedPage(reader, pageNumber));
                document.Close();

                using (UglyToad.PdfPig.PdfDocument pdf = UglyToad.PdfPig.PdfDocument.Open(onePage.ToArray()))
                {
                    foreach (Word word in pdf.GetPage(1).GetWords())
                    {
                        strategy.RenderText(new TextRenderInfo(word.Text, (float)word.BoundingBox.Left, (float)word.BoundingBox.Bottom,
                            (float)word.BoundingBox.Right, (float)word.BoundingBox.Top));
                    }
                }
            }
            return strategy.GetResultantText();
        }
    }
}
