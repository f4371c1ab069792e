namespace Renvirel.Net
{
	/// <summary>
	/// Webdav exception.
	/// </summary>
	class PollingXmlNotFoundException : WebDavException
	{
		/// <summary>
		/// Not passed to the base exception.
		/// </summary>
		private string errorCode = "0304";
		/// <summary>
		/// Creates a new instance of this class with this message.
		/// </summary>
		public PollingXmlNotFoundException() : base("Polling xml is not found.") { }
		/// <summary>
		/// Creates a new instance of this class with the given message.
		/// </summary>
		public PollingXmlNotFoundException(string msg) : base(msg) { }
	}
}
