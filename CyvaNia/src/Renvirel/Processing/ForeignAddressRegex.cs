using System.Text.RegularExpressions;

namespace Renvirel.Processing
{
	/// <summary>
	/// Miscelanous foreign address regex popucation identifiers.
	/// </summary>
	static class ForeignAddressRegex
	{
		/// <summary>
		/// Wether the line is a part of postal code and city line, or not.
		/// </summary>
		/// <returns></returns>
		public static bool IsMayPostCodeAndCity(string line)
		{
			// Unanchored: matches anywhere, e.g. "Apt 12 B" matches on "12 B".
			return Regex.IsMatch(line, @"[0-9]{1,5}\ [A-Z]+");
		}
		/// <summary>
		/// Wether the line is a state identifier line, or not.
		/// </summary>
		public static bool IsState(string line)
		{
			// The whole line must be uppercase ASCII letters with no spaces, e.g. "GERMANY" but
			// not "NEW YORK".
			return Regex.IsMatch(line, @"^[A-Z]+$");
		}
		/// <summary>
		/// Wether the line is a public place, or not.
		/// </summary>
		public static bool IsPublicPlace(string line)
		{
			// Unanchored: a capitalized word followed by a digit, e.g. "Main 5".
			return Regex.IsMatch(line, @"[A-Z][a-z]+\ [0-9]");
		}
		/// <summary>
		/// Wether the line is a erroneous postal code and city line, or not.
		/// </summary>
		public static bool IsPostCodeAndCity(string line)
		{
			// A country prefix, a hyphen and a 4–5 digit code at the start, e.g. "D-10115 BERLIN".
			return Regex.IsMatch(line, @"^[A-Z]{1,3}\-[0-9]{4,5}\ [A-Z]+");
		}
	}
}
