using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Renvirel.Security
{
	static class CryptManager
	{
		/// <summary>
		/// Returns the md5 hash of the input string.
		/// </summary>
		/// <param name="input">The string to calculate hash.</param>
		/// <returns>The hash is hex string.</returns>
		public static string GetMD5Hash(string input)
		{
			MD5CryptoServiceProvider md5Prov = new MD5CryptoServiceProvider();
			// Only ASCII is encoded; characters outside it become '?', so different inputs may
			// give the same hash.
			byte[] originalBytes = ASCIIEncoding.ASCII.GetBytes(input);
			md5Prov.ComputeHash(originalBytes);
			byte[] encodedBytes = md5Prov.Hash;
			md5Prov.Dispose();
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < encodedBytes.Length; i++)
			{
				// Produces 32 lowercase hex characters for the 16-byte hash.
				result.Append(encodedBytes[i].ToString("x2"));
			}
			return result.ToString();
		}

		/// <summary>
		/// Returns the sha1 checksum of the target file.
		/// </summary>
		/// <param name="path">The target file path.</param>
		/// <returns>The hash to string.</returns>
		public static string GetSHA1CheckSumOfFile(string path)
		{
			// FileMode.Open throws if the file does not exist. The file is only read.
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				using (BufferedStream bufStream = new BufferedStream(stream))
				{
					using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
					{
						byte[] hash = sha1.ComputeHash(bufStream);
						// Gives 40 lowercase hex characters without separators, e.g. "A1-B2"
						// becomes "a1b2".
						return BitConverter.ToString(hash).ToLower().Replace("-", "");
					}
				}
			}
		}
	}
}
