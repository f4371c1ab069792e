namespace CyvaNia.Processing.Area
{
    /// <summary>
    /// An area of an A4 page in millimetres, measured from the lower-left corner as PDF does.
    /// </summary>
    class LowerLeftOrigoArea
    {
        public PointFloat LowerLeft { get; private set; }
        public PointFloat UpperRight { get; private set; }

        public LowerLeftOrigoArea(PointFloat lowerLeft, PointFloat upperRight)
        {
            LowerLeft = lowerLeft;
            UpperRight = upperRight;
        }
    }
}
