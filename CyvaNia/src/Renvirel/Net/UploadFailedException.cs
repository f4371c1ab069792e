using System.Net;

namespace Renvirel.Net
{
	/// <summary>
	/// Webdav exception.
	/// </summary>
	class UploadFailedException : WebDavException
	{
		/// <summary>
		/// Contains the response, if the exception was fired after a response request.
		/// </summary>
		public HttpWebResponse Response { get; private set; }
		/// <summary>
		/// Shadows the WebDavException field of the same name.
		/// </summary>
		private string errorCode = "0303";
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public UploadFailedException()
			: base("Upload failed.") { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public UploadFailedException(string msg)
			: base(msg) { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public UploadFailedException(string msg, HttpWebResponse response)
			: this(string.Format("{0}. Repsonse status: {1}, description: {2}", msg, response.StatusCode, response.StatusDescription))
		{
			// Kept so callers can inspect the failed response.
			this.Response = response;
		}
	}
}
