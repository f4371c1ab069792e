namespace Renvirel.Net
{
	/// <summary>
	/// Webdav exception.
	/// </summary>
	class WebDavException : NetException
	{
		/// <summary>
		/// Not passed to the base exception.
		/// </summary>
		private string errorCode = "0302";
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public WebDavException() : base("A webdav exception occured.") { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public WebDavException(string msg) : base(msg) { }
	}
}
