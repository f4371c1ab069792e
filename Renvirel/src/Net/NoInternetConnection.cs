/*
 * Network exception for a missing internet connection. Its parameterless constructor supplies that
 * message, and the other constructors pass their own message to NetException.
 */
using System;

namespace Renvirel.Net
{
	public class NoInternetConnection : NetException
	{
		private string errorCode = "0307";

		public NoInternetConnection() : base("No internet connection.")
		{ 
		}

		public NoInternetConnection(string msg) : base(msg)
		{ 
		}

		public NoInternetConnection(string msg, Exception inner) : base(msg, inner)
		{ 
		}
	}
}
