using System;

namespace Renvirel.Processing
{
	/// <summary>
	/// Range cropping exception.
	/// </summary>
	class CropRangeException : ProcessingException
	{
		/// <summary>
		/// Not passed to the base exception.
		/// </summary>
		private string errorCode = "xx01";
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public CropRangeException() : base("Range cropping error.") { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public CropRangeException(string message) : base(message) { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public CropRangeException(string message, Exception inner) : base(message, inner) { }
	}
}
