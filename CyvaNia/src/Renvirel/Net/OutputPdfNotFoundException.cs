namespace Renvirel.Net
{
	/// <summary>
	/// Webdav exception.
	/// </summary>
	class OutputPdfNotFoundException : WebDavException
	{
		/// <summary>
		/// Shadows the base class field; the value is not passed to the base exception.
		/// </summary>
		private string errorCode = "0305";
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public OutputPdfNotFoundException()
			: base("Output pdf is not found.") { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public OutputPdfNotFoundException(string msg)
			: base(msg) { }
	}
}
