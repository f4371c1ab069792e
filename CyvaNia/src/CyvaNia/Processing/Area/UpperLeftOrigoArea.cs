using Renvirel;

namespace CyvaNia.Processing.Area
{
    /// <summary>
    /// An area of an A4 page in millimetres, measured from the upper-left corner as the page is read.
    /// </summary>
    class UpperLeftOrigoArea
    {
        public PointFloat UpperLeft { get; private set; }
        public float Width { get; private set; }
        public float Height { get; private set; }

        public UpperLeftOrigoArea(PointFloat upperLeft, float width, float height)
        {
            UpperLeft = upperLeft;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// E.g. (108, 47), 95 wide and 51 high gives (108, 199) to (203, 250).
        /// </summary>
        public LowerLeftOrigoArea ConvertToLowerLeftOrigoArea()
        {
            return new LowerLeftOrigoArea(
                new PointFloat(UpperLeft.X, Constants.A4_HEIGHT - UpperLeft.Y - Height),
                new PointFloat(UpperLeft.X + Width, Constants.A4_HEIGHT - UpperLeft.Y));
        }
    }
}
