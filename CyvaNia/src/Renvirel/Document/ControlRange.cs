/*
 * Represents a pixel range cropped from a page bitmap and reports whether it holds anything other
 * than blank pixels. Opaque white and one opaque light grey count as blank. The base class turns
 * millimetre coordinates into pixels and crops. This subclass adds a side setting, which changes
 * only the order in which pixels are scanned, and a looser blank test. Clone returns a copy built
 * on a cloned bitmap.
 */
using System.Drawing;

namespace Renvirel.Document
{
    class ControlRange : SimpleRange
	{
		ControlsideType sideType;

		public ControlRange(Bitmap baseBmp, float xBeginMiliMeter, float yBeginMiliMeter, float xEndMiliMeter, float yEndMiliMeter, ControlsideType sideType)
            :base(baseBmp, xBeginMiliMeter, yBeginMiliMeter, xEndMiliMeter, yEndMiliMeter)
        {
			this.sideType = sideType;
        }

		/// <summary>
		/// Copies each field directly, sideType included, instead of chaining to the base copy
		/// constructor, so the copy does not share the source's Bitmap.
		/// </summary>
		public ControlRange(ControlRange range)
		{
			bmp = (Bitmap)range.Bmp.Clone();
			xBeginPixel = range.xBeginPixel;
			xEndPixel = range.xEndPixel;
			yBeginPixel = range.yBeginPixel;
			yEndPixel = range.yEndPixel;
			sideType = range.sideType;
		}

		public override object Clone()
		{
			return new ControlRange(this);
		}

        public override bool ContentsNonWhitePixels()
        {
            // The result does not depend on scan order, only the point where the scan stops. For
            // example, a Left range 10 pixels wide reads column 9 first, so ink by its right edge
            // ends the loop within Height reads.
            if (sideType == ControlsideType.Left)
            {
                for (int i = Width - 1; i > -1; i--)
                {
                    for (int j = 0; j < Height; j++)
                    {
                        Color actualPixelColor = bmp.GetPixel(i, j);
                        if (!IsPixelColorEnabled(actualPixelColor))
                            return true;
                    }
                }
            }
            else if (sideType == ControlsideType.Top)
            {
                for (int i = 0; i < Width; i++)
                {
                    for (int j = Height - 1; j > -1; j--)
                    {
                        Color actualPixelColor = bmp.GetPixel(i, j);
                        if (!IsPixelColorEnabled(actualPixelColor))
                            return true;
                    }
                }
            }
            else if (sideType == ControlsideType.Right || sideType == ControlsideType.Bottom)
            {
                for (int i = 0; i < Width; i++)
                {
                    for (int j = 0; j < Height; j++)
                    {
                        Color actualPixelColor = bmp.GetPixel(i, j);
                        if (!IsPixelColorEnabled(actualPixelColor))
                            return true;
                    }
                }
            }
            // Reached when every pixel passes the blank test, when Width or Height is zero, or
            // when sideType matches none of the branches.
            return false;
        }

        private bool IsPixelColorEnabled(Color pixelColor)
        {
            // Any other value counts as ink, including colours one step off these two or pixels
            // that are partly transparent.
            return pixelColor == Color.FromArgb(255, 255, 255, 255) || pixelColor == Color.FromArgb(255, 188, 188, 188);
        }
    }
}
