using System;
using System.Drawing;
using Renvirel.Utils;
using Renvirel.Settings;

namespace Renvirel.Processing
{
	/// <summary>
	/// Extends bitmaps with restore, resize and crop range utilities.
	/// </summary>
	static class BitmapManager
	{
		/// <summary>
		/// Chooses which side ReSizeWithStayScale sets directly.
		/// </summary>
		public enum Side : int { Width, Height }

		
		/// <summary>
		/// Draws a border area on the target bitmap in the target color, the following parameters based on the side scale of 297x210mm size.
		/// Compatible with the ablak and return ablak.
		/// </summary>
		/// <param name="bmp">Target bitmap.</param>
		/// <param name="drawColor">Target color.</param>
		/// <param name="xBeginMiliMeter">Left.</param>
		/// <param name="yBeginMiliMeter">Upper.</param>
		/// <param name="xEndMiliMeter">Right.</param>
		/// <param name="yEndMiliMeter">Lower.</param>
		public static Bitmap DrawAreaBorder(Bitmap bmp, Color drawColor,
			float xBeginMiliMeter, float yBeginMiliMeter, float xEndMiliMeter, float yEndMiliMeter)
		{
			// The source bitmap is left unchanged; the caller owns the returned clone.
			Bitmap cloneBmp = (Bitmap)bmp.Clone();
			// Assumes a portrait A4 page 210 mm wide, e.g. at 1240 px wide 1 mm is about 5.9 px.
			float xRatio = ((float)cloneBmp.Width / Constants.A4_WIDTH);
			float yRatio = ((float)cloneBmp.Height / Constants.A4_HEIGHT);
			int xBeginPixel = (int)Math.Round(xBeginMiliMeter * xRatio);
			int yBeginPixel = (int)Math.Round(yBeginMiliMeter * yRatio);
			int xEndPixel = (int)Math.Round(xEndMiliMeter * xRatio);
			int yEndPixel = (int)Math.Round(yEndMiliMeter * yRatio);
			// The begin coordinates must be at least 1, since the drawing also writes one pixel
			// before them.
			DrawBorderPixelToPixel(cloneBmp, drawColor, xBeginPixel, yBeginPixel, xEndPixel, yEndPixel);
			
			return cloneBmp;
		}
		/// <summary>
		/// Draws a border on a pixelmap with the given parameters.
		/// </summary>
		/// <param name="bmp">Target bitmap.</param>
		/// <param name="drawColor">Target color.</param>
		/// <param name="xBeginPixel">Left.</param>
		/// <param name="yBeginPixel">Upper.</param>
		/// <param name="xEndPixel">Right.</param>
		/// <param name="yEndPixel">Lower.</param>
		public static void DrawBorderPixelToPixel(Bitmap bmp, Color drawColor,
			int xBeginPixel, int yBeginPixel, int xEndPixel, int yEndPixel)
		{
			int iteratorX = 0, iteratorY = 0;
			// The end pixels are drawn too, so the lower-right corner is closed.
			for (iteratorX = xBeginPixel; iteratorX <= xEndPixel; iteratorX++)
			{
				bmp.SetPixel(iteratorX, yBeginPixel, drawColor);
				// A begin y of zero would give -1 here and SetPixel would throw.
				bmp.SetPixel(iteratorX, yBeginPixel - 1, drawColor);
				// The end y must be smaller than the bitmap height.
				bmp.SetPixel(iteratorX, yEndPixel, drawColor);
				// The outer line is skipped at the bottom edge, so the border is clipped rather
				// than throwing.
				if (yEndPixel + 1 < bmp.Height)
				{
					bmp.SetPixel(iteratorX, yEndPixel + 1, drawColor);
				}
			}
			for (iteratorY = yBeginPixel; iteratorY <= yEndPixel; iteratorY++)
			{
				bmp.SetPixel(xBeginPixel, iteratorY, drawColor);
				// A begin x of zero would give -1 here and SetPixel would throw.
				bmp.SetPixel(xBeginPixel - 1, iteratorY, drawColor);
				bmp.SetPixel(xEndPixel, iteratorY, drawColor);
				// The outer line is skipped at the right edge.
				if (xEndPixel + 1 < bmp.Width)
				{
					bmp.SetPixel(xEndPixel + 1, iteratorY, drawColor);
				}
			}
		}
		/// <summary>
		/// Makes a copy of the target bitmap.
		/// </summary>
		/// <param name="sourceBmp">Target bitmap.</param>
		public static Bitmap CopyBitmap(Bitmap sourceBmp)
		{
			// Redrawing into a new bitmap gives an independent copy in the default pixel format.
			return ReSize(sourceBmp, sourceBmp.Width, sourceBmp.Height);
		}
		/// <summary>
		/// Resizes the image by the target values.
		/// </summary>
		/// <param name="sourceBmp">Target bitmap.</param>
		public static Bitmap ReSize(Bitmap sourceBmp, int width, int height)
		{
			// The caller owns and must dispose the new bitmap.
			Bitmap newBmp = new Bitmap(width, height);
			using (Graphics gph = Graphics.FromImage(newBmp))
			{
				gph.DrawImage(sourceBmp, 0, 0, width, height);
			}
			return newBmp;
		}
		/// <summary>
		/// Resize the target image by the proportions of the bitmap, according to the requested side.
		/// </summary>
		/// <param name="sourceBmp">Target bitmap.</param>
		/// <param name="side">Requested side, which will be resized by the given value.</param>
		/// <param name="sizeOfSide">Resize number value.</param>
		public static Bitmap ReSizeWithStayScale(Bitmap sourceBmp, Side side, int sizeOfSide)
		{
			int newX;
			int newY;
			if (side == Side.Width)
			{
				// For example 1000x1414 resized to width 500 becomes 500x707.
				double ratio = (double)sourceBmp.Height / sourceBmp.Width;
				newX = sizeOfSide;
				// Convert.ToInt32 rounds to even on .5 values.
				newY = Convert.ToInt32(sizeOfSide * ratio);
			}
			else
			{
				double ratio = (double)sourceBmp.Width / sourceBmp.Height;
				newY = sizeOfSide;
				newX = Convert.ToInt32(sizeOfSide * ratio);
			}
			return ReSize(sourceBmp, newX, newY);
		}
		/// <summary>
		/// Crops the target range as new instance bitmap.
		/// If miss parameters comming, throw CropRangeException.
		/// </summary>
		/// <param name="baseBmp">Target bitmap.</param>
		/// <param name="xBeginPixel">LeftUpperX.</param>
		/// <param name="xEndPixel">LowerRightX.</param>
		/// <param name="yBeginPixel">LeftUpperY.</param>
		/// <param name="yEndPixel">LowerRightY.</param>
		public static Bitmap CropRangeFromBitmap(Bitmap baseBmp, int xBeginPixel, int xEndPixel, int yBeginPixel, int yEndPixel)
		{
			// Reversed or equal coordinates make these zero or negative, which the range checks
			// below refuse.
			int _cropWidth = xEndPixel - xBeginPixel;
			int _cropHeight = yEndPixel - yBeginPixel;
			// A begin equal to the width passes this check; the zero crop size is refused below.
			if (xBeginPixel < 0 || xBeginPixel > baseBmp.Width)
			{
				throw new CropRangeException("Range cropping exception: xBeginPixel.");
			}
			if (yBeginPixel < 0 || yBeginPixel > baseBmp.Height)
			{
				throw new CropRangeException("Range cropping exception: yBeginPixel.");
			}
			if (xEndPixel < 0 || xEndPixel > baseBmp.Width)
			{
				throw new CropRangeException("Range cropping exception: xEndPixel.");
			}
			if (yEndPixel < 0 || yEndPixel > baseBmp.Height)
			{
				throw new CropRangeException("Range cropping exception: yEndPixel.");
			}
			if (_cropWidth <= 0 || _cropWidth > (baseBmp.Width - xBeginPixel))
			{
				throw new CropRangeException("Range cropping exception: (Range)Width.");
			}
			if (_cropHeight <= 0 || _cropHeight > (baseBmp.Height - yBeginPixel))
			{
				throw new CropRangeException("Range cropping exception: (Range)Height.");
			}
			// The caller owns the result.
			Bitmap cropBitmap = new Bitmap(_cropWidth, _cropHeight);
			using (Graphics g = Graphics.FromImage(cropBitmap))
			{
				g.DrawImage(baseBmp, new Rectangle(0, 0, _cropWidth, _cropHeight),
					new Rectangle(xBeginPixel, yBeginPixel, _cropWidth, _cropHeight),
					GraphicsUnit.Pixel);
				// The resolution is fixed at 96 dpi whatever the source resolution is.
				cropBitmap.SetResolution(96, 96);
				// Also disposed by the using block; a second Dispose is harmless.
				g.Dispose();
			}
			return cropBitmap;
		}
	}
}
