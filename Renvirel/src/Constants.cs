/*
 * Shared numeric and colour constants. INCH_TO_MM is millimetres per inch, and MeasureTransfer
 * uses it for its pixel and millimetre conversions.
 */
using System.Drawing;

namespace Renvirel
{
    public static class Constants
    {
        public const float INCH_TO_MM = 25.4f;
        public const int PICTURE_WIDTH = 347;
        public const int PICTURE_HEIGHT = 490;
        public const int A4_HEIGHT = 297; //mm
        public const int A4_WIDTH = 210; //mm

        public static Color RENVIREL_GREEN = Color.FromArgb(104, 189, 69);
    }
}
