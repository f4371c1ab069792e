using System;

namespace Renvirel.Net
{
	/// <summary>
	/// Exception thats occures when uploaded files recieved.
	/// </summary>
	class FileCheckSumException : WebServiceException
	{
		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		public FileCheckSumException() : this("A file checksum exception occured.") { }
		/// <summary>
		/// Creates a new instance with exception index.
		/// </summary>
		public FileCheckSumException(int thirdLevelErrorCode) : this("A file checksum exception occured.") { errorCode = errorCode + "0" + thirdLevelErrorCode; }

		/// <summary>
		/// The field initializer runs before the constructor bodies, so the appended suffix builds
		/// on this value.
		/// </summary>
		private string errorCode = "0306";
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public FileCheckSumException(string msg)
			: base(msg) { }
		public FileCheckSumException(string msg, int thirdLevelErrorCode)
			: this(msg) { errorCode = errorCode + "0" + thirdLevelErrorCode; }
	}
}
