using System.Linq;
using System.Text.RegularExpressions;

namespace Renvirel.Processing
{
    internal static class NativeAddressRegex
    {
        /// <summary>
        /// A nyilvános helyek típusai
        /// </summary>
        private static System.Collections.Generic.List<string> publicPlaces = new System.Collections.Generic.List<string>
        {
            "árok",
            "átjáró",
            "dűlő",
            "dűlősor",
            "dűlőút",
            "erdősor",
            "fasor",
            "forduló",
            "gát",
            "határsor",
            "határút",
            "híd",
            "játszótér",
            "kert",
            "körönd",
            "körtér",
            "körút",
            "köz",
            "külterület",
            "lakótelep",
            "lejáró",
            "lejtő",
            "lépcső",
            "liget",
            "mélyút",
            "orom",
            "országút",
            "ösvény",
            "park",
            "part",
            "pincesor",
            "rakpart",
            "sétány",
            "sétaút",
            "sor",
            "sugárút",
            "tanya",
            "tér",
            "tető",
            "tere",
            "turistaút",
            "udvar",
            "út",
            "útja",
            "utca",
            "üdülőpart"
        };

        /// <summary>
        /// Rövidítések
        /// </summary>
        private static System.Collections.Generic.List<string> shortNames = new System.Collections.Generic.List<string>
        {
            "u",
            "krt",
            "hrsz",
            "ltp"
        };

        /// <summary>
        /// Nyilvános helyek regex mintája
        /// </summary>
        /// <returns></returns>
        public static string GetPublicPlacesRegexPart()
        {
            // Joins every place type into a "a|b|c" alternation. Aggregate throws on an empty
            // list, so publicPlaces must never be emptied.
            return publicPlaces.Aggregate((a, b) => a + "|" + b);
        }

        /// <summary>
        /// Rövidítések regex mintája
        /// </summary>
        /// <returns></returns>
        public static string GetShotNamesRegexPart()
        {
            string shortNamesPattern = "";

            // Make shortnames regex with dot and without dot
            foreach (string item in shortNames)
            {
                // Each abbreviation gets two alternatives, e.g. "u" yields "u|u\.|", so both "u"
                // and "u." match.
                shortNamesPattern += (item) + "|" + (item + "\\.") + "|";
            }
            // Drops the trailing "|" left by the loop; with an empty shortNames list this
            // Substring would throw.
            shortNamesPattern = shortNamesPattern.Substring(0, shortNamesPattern.Length - 1);

            return shortNamesPattern;
        }

        /// <summary>
        /// Saját regex minta irányítószámra
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static bool IsMayPostBox(string line)
        {
            // Unanchored at the start, so any line ending in digits plus one optional character
            // counts, not only post box lines.
            string pattern = "[0-9]+.?$";
            return Regex.IsMatch(line, pattern);
        }

        /// <summary>
        /// Saját regex minta városra vagy település részre
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static bool IsMayCityOrTerritoryOfCity(string line)
        {
            // With no anchors, any line holding a single word character matches; this is only a
            // loose pre-filter.
            string pattern = @"(\w+)(\ ([0-9]+|[ivxl]+)\.)?";
            return Regex.IsMatch(line.ToLower(), pattern);
        }

        /// <summary>
        /// Saját regex minta nyilvános helyekre
        /// 
        /// <example>
        /// Például: "Tán utca 3/b."
        /// </example>
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static bool ContainsPublicPlace(string line)
        {
            // Only whole words count, so "u" does not match inside ordinary words such as
            // "budapest".
            string pattern = @"(?<!\w)(" + GetPublicPlacesRegexPart() + "|" + GetShotNamesRegexPart() + @")(?!\w)";
            // The line is lowercased because the place types and abbreviations are listed in lower
            // case.
            return Regex.IsMatch(line.ToLower(), pattern);
        }


        /*
         * Végleges Regex minták
         * */
        public static bool IsPostBox(string line)
        {
            // Accepts "PF", "pf", "Pf" or "pF", then any one character, an optional colon and
            // spaces before the box number, e.g. "Pf. 123" or "PF: 45".
            string pattern = @"^(P|p)(F|f).?:?( )*[0-9]+.?$";
            return Regex.IsMatch(line, pattern);
        }

        public static bool IsCityOrTerritoryOfCity(string line)
        {
            // The line is lowercased first, so the capitalised district suffixes never take
            // effect; "Budapest XI. ker." passes as "budapest xi. ker.".
            string pattern = @"^\w+((\ |-)\w+)*(\ ([0-9]+|[ivxl]+)(\.)?(\ )?(|k|K|k.|K.|kerület|Kerület|ker|ker.|Ker|Ker.))?$";
            return Regex.IsMatch(line.ToLower(), pattern);
        }

        public static bool IsPostCode(string line)
        {
            // Exactly four digits, which is the Hungarian postcode length, e.g. "1051".
            string pattern = "^[0-9]{4}$";
            return Regex.IsMatch(line, pattern);
        }
    }
}
