/*
 * Builds a string of the requested length. Each character is a lowercase letter, an uppercase
 * letter or a digit, with equal chance for each kind.
 */
using System;

namespace Renvirel.Utils
{
    public static class Randomizer
    {
        public static string GetRadnomString(int length)
        {
            string letters = "abcdefghijklmnopqrstuvwxyz";
            Random rnd = new Random();
            string str = "";
            // A zero or negative length skips the loop and returns an empty string.
            for (int i = 0; i < length; i++)
            {
                // Next(0, 3) yields 0, 1 or 2, which selects one of the three branches below.
                int r = rnd.Next(0, 3);
                if (r == 0)
                {
                    str += letters[rnd.Next(0,letters.Length)].ToString();
                }
                else if (r == 1)
                {
                    str += letters[rnd.Next(0, letters.Length)].ToString().ToUpper();
                }
                else if (r == 2)
                {
                    // The upper bound is exclusive, so 10 lets every digit appear.
                    str += rnd.Next(0, 10).ToString();
                }
            }
            return str;
        }
    }
}
