namespace Renvirel.Net
{
	/// <summary>
	/// Webservice exception.
	/// </summary>
	class WebServiceException : NetException
	{
		/// <summary>
		/// Not passed to the base exception.
		/// </summary>
		private string errorCode = "0301";
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public WebServiceException() : base("A webservice exception occured.") { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public WebServiceException(string msg) : base(msg) { }
	}
}
