using System;
using System.Linq;


namespace Renvirel.Security
{
	/// <summary>
	/// Hides and restores the original key.
	/// </summary>
	static class KeyHidingManager
	{
		/// <summary>
		/// Convert all capital--to--small and all small--to-capital so string length is dependent.
		/// </summary>
		/// <returns>Key with inverted case letters.</returns>
		private static string InvertCaseOnString(string input)
		{
			string returnString = "";
			for (int i = 0; i < input.Length; i++)
			{
				string nextChar = "";
				nextChar += input[i];
				// Only ASCII 'a'..'z' (97..122) is raised; every other character goes through
				// ToLower, which is culture sensitive.
				if (input[i] > 96 && input[i] < 123)
				{
					nextChar = nextChar.ToUpper();
				}
				else
				{
					nextChar = nextChar.ToLower();
				}
				returnString += nextChar;
			}
			return returnString;
		}
		/// <summary>
		/// Convert capital to small and small to capital according to  key importance (between 40-50).
		/// </summary>
		/// <returns>Key with inverted case letters.</returns>
		private static string InvertCaseOnSpecificSplit(string input)
		{
			// The input must be at least 50 characters long, otherwise Substring throws.
			string firstPart = input.Substring(0, 40);
			string modPart = input.Substring(40, 10);
			string lastPart = input.Substring(50);

			string returnString = firstPart + InvertCaseOnString(modPart) + lastPart;

			return returnString;
		}
		/// <summary>
		/// Inserts additional 10 characters on the 20-30 range of the key.
		/// </summary>
		/// <param name="input">Key string.</param>
		/// <returns>Key with additional letters.</returns>
		private static string InsertUnhelpfullCharacters(string input)
		{
			// The input must be at least 20 characters long.
			string firstPart = input.Substring(0, 20);
			string lastPart = input.Substring(20);
			string additonalPart = "";
			var r = new Random();

			// Always inserts exactly ten characters at index 20.
			for (int i = 20; i < 30; i++)
			{
				char nextChar;
				// The upper bound is exclusive, so the letters are 'a'..'y'.
				nextChar = (char)r.Next(97,122);
				string nextCharString = "";
				nextCharString += nextChar.ToString();

				if (r.Next(0, 2) == 1)
				{
					nextCharString = nextCharString.ToUpper();
				}
				additonalPart += nextCharString;
			}

			return firstPart + additonalPart + lastPart;
		}
		/// <summary>
		/// Removes additional 10 characters from the 20-30 range of the key.
		/// </summary>
		/// <param name="input">Key string.</param>
		/// <returns>Original key.</returns>
		private static string RemoveUnhelpfullCharacters(string input)
		{
			string firstPart = input.Substring(0, 20);
			// Drops indices 20..29, the ten inserted characters, so the hidden key is at least 30
			// characters long.
			string lastPart = input.Substring(30);

			return firstPart + lastPart;
		}
		/// <summary>
		/// Hides the stored key.
		/// </summary>
		public static string HideOriginalKey(string originalKey)
		{
			// Hiding order is full inversion, then inversion of 40..49, then insertion of ten
			// characters at index 20.
			return InsertUnhelpfullCharacters(InvertCaseOnSpecificSplit(InvertCaseOnString(originalKey)));
		}
		/// <summary>
		/// Recoveres the stored key.
		/// </summary>
		public static string RecoverOriginalKey(string hiddenKey)
		{
			// Recovery undoes the same steps in reverse order; for letters the case flips cancel
			// out in pairs.
			return InvertCaseOnString(InvertCaseOnSpecificSplit(RemoveUnhelpfullCharacters(hiddenKey)));
		}
	}
}
