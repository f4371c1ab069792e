using System;
using Renvirel.Processing;

namespace Renvirel.Processing
{
	/// <summary>
	/// Processing exception.
	/// </summary>
	class ProcessingException : RenvirelException
	{
		/// <summary>
		/// Not passed to the base exception.
		/// </summary>
		private string errorCode = "01";
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public ProcessingException() : base("Document processing error.") { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public ProcessingException(string message) : base(message) { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public ProcessingException(string message, Exception inner) : base(message, inner) { }
	}
}
