using System;

namespace Renvirel.Security
{
	/// <summary>
	/// Security exception.
	/// </summary>
	class SecurityException : RenvirelException
	{
		/// <summary>
		/// Shadows any base field of the same name; the value is not handed to the base exception.
		/// </summary>
		private string errorCode = "04";
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public SecurityException() : base("A security error occured.") { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public SecurityException(string message) : base(message) { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public SecurityException(string message, Exception inner) : base(message, inner) { }

		/// <summary>
		/// The empty body does nothing.
		/// </summary>
		protected static void Call()
		{
		}
	}
}
