/*
 * Converts between millimetres and pixels at a resolution in dots per inch. The integer overloads
 * round the float result, and a separate method checks a value against a tolerance.
 */
using System;

namespace Renvirel.Utils
{
    public static class MeasureTransfer
    {
        public static float MilimeterToPixel(float milimeter, float resolution)
        {
            // For example, 25.4 mm at resolution 300 gives 25.4 * (300 / 25.4) = 300 pixels.
            return milimeter * (resolution / Constants.INCH_TO_MM);
        }

        public static float PixelToMilimeter(float pixel, float resolution)
        {
            return (pixel / resolution)* Constants.INCH_TO_MM;
        }
        
        public static Int32 RoundFromFloat(float flt)
        {
            // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes 4.
            return Convert.ToInt32(Math.Round(flt));
        }

        public static Int32 PixelToMilimeter(int pixel, float resolution)
        {
            return RoundFromFloat(PixelToMilimeter((float)pixel, resolution));
        }

        public static Int32 MilimeterToPixel(int milimeter, float resolution)
        {
            return RoundFromFloat(MilimeterToPixel((float)milimeter, resolution));
        }

        public static bool CorrespondToAllowance(float idealValue, float tolerance, float currentvalue)
        {
            // Both bounds are exclusive. With ideal 10 and tolerance 0.5, 10.4 passes and 10.5
            // fails, and a zero tolerance never passes.
            return (currentvalue < (idealValue + tolerance)) && (currentvalue > (idealValue - tolerance));
        }
    }
}
