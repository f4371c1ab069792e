using System;

namespace Renvirel.Utils
{
	/// <summary>
	/// Contains the parameters passed to the page processed event.
	/// </summary>
	public class GhostScriptPageProcessedEventArgs : EventArgs
	{
		#region Public properties

		/// <summary>
		/// The processed page count.
		/// </summary>
		public int ProcessedPageCount { get; private set; } 

		#endregion

		#region Constructors

		/// <summary>
		/// Sets the page count.
		/// </summary>
		/// <param name="processedPageCount">Count of processed pages.</param>
		public GhostScriptPageProcessedEventArgs(int processedPageCount)
		{
			// The value is the page number reported by ghostscript, not a running counter kept
			// here.
			this.ProcessedPageCount = processedPageCount;
		} 

		#endregion
	}
}
