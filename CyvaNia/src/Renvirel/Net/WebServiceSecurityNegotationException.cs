using System;

namespace Renvirel.Net
{
	/// <summary>
	/// Exception thats occures when negotation error is comming.
	/// </summary>
	class WebServiceSecurityNegotationException : NetException
	{
		/// <summary>
		/// Not passed to the base exception.
		/// </summary>
		private string errorCode = "0308";
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public WebServiceSecurityNegotationException() : base("A network security exception occured.") { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public WebServiceSecurityNegotationException(string msg) : base(msg) { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public WebServiceSecurityNegotationException(Exception inner) : base("A network security exception occured.", inner) { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public WebServiceSecurityNegotationException(string msg, Exception inner) : base(msg, inner) { }
	}
}
