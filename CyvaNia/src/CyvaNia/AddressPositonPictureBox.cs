/*
 * Marks an address region on the letter with a coloured border painted over the standard single
 * border. Like the edit panel, it offers millimetre position and size at a fixed 80 DPI.
 * AddressPosition sets BorderColor by address validity and opens the edit panel when the box is
 * clicked.
 */
using Renvirel.Utils;
using System.Drawing;
using System.Windows.Forms;

namespace CyvaNia
{
    internal class AddressPositonPictureBox : PictureBox
    {
        private Color borderColor = Color.Black;
        private float borderWidth = 2;
        private static int FormDPI = 80;
        public Point LocationInMiliMeter
        {
            get
            {
                return new Point(MeasureTransfer.PixelToMilimeter(Location.X, FormDPI),
                    MeasureTransfer.PixelToMilimeter(Location.Y, FormDPI));
            }
            set
            {
                Location = new Point(MeasureTransfer.MilimeterToPixel(value.X, FormDPI),
                   MeasureTransfer.MilimeterToPixel(value.Y, FormDPI));
            }
        }

        public Size SizeInMilimeter
        {
            get
            {
                return new Size(MeasureTransfer.PixelToMilimeter(Size.Width, FormDPI),
                    MeasureTransfer.PixelToMilimeter(Size.Height, FormDPI));
            }
            set
            {
                Size = new Size(MeasureTransfer.MilimeterToPixel(value.Width, FormDPI),
                   MeasureTransfer.MilimeterToPixel(value.Height, FormDPI));
            }
        }

        /// <summary>
        /// A new colour is used from the next paint on.
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// Stored as a float for the Pen; the getter rounds it to an int through MeasureTransfer.
        /// </summary>
        public int BorderWidth
        {
            get { return MeasureTransfer.RoundFromFloat(borderWidth); }
            set { borderWidth = value; }
        }

        public AddressPositonPictureBox()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Cursor = Cursors.Hand;
        }

        private Rectangle GetScreen()
        {
            return Screen.FromControl(this.FindForm()).Bounds;
        }

        /// <summary>
        /// Converts Location with PointToScreen and measures it against the bounds of the screen
        /// holding the form. Returns false when X falls outside 0 to the screen width or Y falls
        /// outside 0 to the screen height; points exactly on those edges count as inside.
        /// </summary>
        private bool IsNotOutOfScreen()
        {
            var p = PointToScreen(Location);
            if (p.X < 0 || p.X > GetScreen().Width)
            {
                return false;
            }
            if (p.Y < 0 || p.Y > GetScreen().Height)
            {
                return false;
            }

            return true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draw the border at the end, using the pen, around the whole control: a paint of a
            // part of it is clipped to that part.
            using (Pen pen = new Pen(borderColor, borderWidth))
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }
    }
}
