using System;
using Renvirel.Document;

namespace Renvirel.Processing
{
	/// <summary>
	/// Guarantee the content for diplayed addresses.
	/// </summary>
	internal struct OverlayedAddressBox
	{
		/// <summary>
		/// Page number.
		/// </summary>
		public int PageNumber;
		/// <summary>
		/// Type of the content.
		/// </summary>
		public AddressBoxType AddressBoxType;
		/// <summary>
		/// Top most content.
		/// </summary>
		public string TopMostContent;
		/// <summary>
		/// Sets the properties.
		/// </summary>
		/// <param name="pageNumber">Page number.</param>
		/// <param name="addressBoxType">Content type.</param>
		/// <param name="topMostContent">Top most content.</param>
		public OverlayedAddressBox(int pageNumber, AddressBoxType addressBoxType, string topMostContent)
		{
			// A struct: copies are independent, so changing a copy does not update a stored value.
			this.PageNumber = pageNumber;
			this.AddressBoxType = addressBoxType;
			this.TopMostContent = topMostContent;
		}
	}
}
