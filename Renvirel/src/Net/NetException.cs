/*
 * Base exception for network errors, with a generic default message plus message and
 * inner-exception overloads passed to RenvirelException.
 */
using System;

namespace Renvirel.Net
{
	public class NetException : RenvirelException
	{
		private string errorCode = "03";

		public NetException() : base(@"A Net error occured.")
		{
		}

		public NetException(string msg)
			: base(msg)
		{
		}

		public NetException(string msg, Exception inner)
			: base(msg, inner)
		{
		}
	}
}
