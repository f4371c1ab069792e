using System.Drawing;
using Renvirel.Processing;
using System;

namespace Renvirel.Document
{
	class SimpleRange : ICloneable
    {
		protected Bitmap bmp;
		public Bitmap Bmp
		{
			get { return bmp; }
			set { bmp = value; }
		}

        /// <summary>
        /// X coordinate of beginning pixel of the range.
        /// </summary>
        protected int xBeginPixel;
        /// <summary>
        /// Y coordinate of beginning pixel of the range.
        /// </summary>
        protected int yBeginPixel;
        /// <summary>
        /// X coordinate of ending pixel of the range.
        /// </summary>
        protected int xEndPixel;
        /// <summary>
        /// Y coordinate of ending pixel of the range.
        /// </summary>
        protected int yEndPixel;
        /// <summary>
        /// Gived range's pixel width.
        /// </summary>
        public int Width
        {
            get { return (xEndPixel - xBeginPixel); }
        }
        /// <summary>
        /// Gived range's pixel height.
        /// </summary>
        public int Height
        {
            get { return (yEndPixel - yBeginPixel); }
        }
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SimpleRange()
		{ }

		public SimpleRange(Bitmap bmp)
			:this()
		{
			this.bmp = bmp;
		}
		/// <summary>
        /// Clear constructor.
        /// </summary>
        /// <param name="baseBmp">Bitmap witch the range exerpt.</param>
        /// <param name="xBeginMiliMeter">X coordinate of beginning (left top corner) of the range in milimeter.</param>
        /// <param name="yBeginMiliMeter">Y coordinate of beginning (left top corner) of the range in milimeter.</param>
        /// <param name="xEndMiliMeter">X coordinate of end (right bottom corner of the range in milimeter.</param>
        /// <param name="yEndMiliMeter">Y coordinate of end (right bottom corner of the range in milimeter.</param>
        public SimpleRange(Bitmap baseBmp, float xBeginMiliMeter, float yBeginMiliMeter, float xEndMiliMeter, float yEndMiliMeter)
			:this(baseBmp)
        {
			// Millimeters are converted to pixels as if the bitmap were a full A4 page of 210 by
			// 297 mm. For example, a 2480 pixel wide scan gives about 11.81 pixels per mm.
			float pixelPerMiliMeterX = (float)baseBmp.Width / Constants.A4_WIDTH;
			float pixelPerMiliMeterY = (float)baseBmp.Height / Constants.A4_HEIGHT;
			xBeginPixel = (int)Math.Round(xBeginMiliMeter * pixelPerMiliMeterX);
			yBeginPixel = (int)Math.Round(yBeginMiliMeter * pixelPerMiliMeterY);
			xEndPixel = (int)Math.Round(xEndMiliMeter * pixelPerMiliMeterX);
			yEndPixel = (int)Math.Round(yEndMiliMeter * pixelPerMiliMeterY);
			// After cropping, pixel coordinates are read relative to the cropped bitmap, so scans
			// index it from 0 up to Width and Height.
			bmp = BitmapManager.CropRangeFromBitmap(baseBmp, xBeginPixel, xEndPixel, yBeginPixel, yEndPixel);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="range">Values of new range.</param>
        public SimpleRange(SimpleRange range)
        {
			// Clones the bitmap so that copies do not share pixel data.
			bmp = (Bitmap)range.Bmp.Clone();
            xBeginPixel = range.xBeginPixel;
            xEndPixel = range.xEndPixel;
            yBeginPixel = range.yBeginPixel;
            yEndPixel = range.yEndPixel;
        }

		/// <summary>
		/// Checks the contents the range of non-white pixet.
		/// </summary>
		/// <returns>It returns true, if the contents the range of non-white pixel; otherwise false.</returns>
		public virtual bool ContentsNonWhitePixels()
		{
			// Any pixel other than opaque pure white counts as content; end coordinates are
			// exclusive.
			for (int i = 0; i < Width; i++)
			{
				for (int j = 0; j < Height; j++)
				{
					if (bmp.GetPixel(i, j) != Color.FromArgb(255, 255, 255, 255))
						return true;
				}
			}
			return false;
		}

		public virtual object Clone()
		{
			return new SimpleRange(this);
		}
    }
}
