namespace CyvaNia.Processing.Area
{
    /// <summary>
    /// A point of a page in millimetres.
    /// </summary>
    class PointFloat
    {
        public float X { get; private set; }
        public float Y { get; private set; }

        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
