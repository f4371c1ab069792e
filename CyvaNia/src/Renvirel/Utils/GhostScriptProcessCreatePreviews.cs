using System;
using System.Diagnostics;

namespace Renvirel.Utils
{
	/// <summary>
	/// Process wrapper class to generate previews (bitmaps) of document pages.
	/// </summary>
	internal class GhostScriptProcessCreatePreviews : GhostScriptProcess
	{
		#region Public properties

		/// <summary>
		/// The last page processed.
		/// </summary>
		public int EndPageNumber { get; protected set; }
		
		/// <summary>
		/// Defines how many pages processed already.
		/// </summary>
		public int ActualPageNumber { get; set; }

		/// <summary>
		/// All pages are processed or not.
		/// </summary>
		public bool IsAllPageProcessed
		{
			get
			{
				// Stays true while both are zero, before the start line has been parsed.
				return this.EndPageNumber == this.ActualPageNumber;
			}
		} 

		#endregion

		#region Protected functions

		/// <summary>
		/// Parse the page count of the processed pages from the ghostscript output.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event args.</param>
		protected override void GhostScriptProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
		{
			if (e.Data != null)
			{
				// The end page is parsed only once, from the first "Processing pages N through M."
				// line.
				if (this.EndPageNumber == 0)
				{
					System.Text.RegularExpressions.Match startMatch = System.Text.RegularExpressions.Regex.Match(
						e.Data, @"^Processing pages [0-9]+ through ([0-9]+).$");
				
					// Regex groups always count the whole match plus one group, so this holds even
					// without a match; an empty value then makes Convert.ToInt32 throw.
					if (startMatch.Groups.Count == 2)
					{
						this.EndPageNumber = Convert.ToInt32(startMatch.Groups[1].Value);
					}
				}


				// Each "Page N" line updates the current page and raises the progress event.
				System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(
					e.Data, @"^Page ([0-9]+)$");
				
				if (m.Groups.Count == 2)
				{
					this.ActualPageNumber = Convert.ToInt32(m.Groups[1].Value);
					this.OnPageProcessed(this.ActualPageNumber);
					return;
				}
			}
			else
			{
				// A null line marks the end of the output stream.
				this.CancelOutputRead();
			}
		}

		/// <summary>
		/// Reads std err buffers when the process is exiting before process holts up.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event args.</param>
		protected override void GhostScriptProcess_Exited(object sender, EventArgs e)
		{
			string standardError = string.Empty;
			try
			{
				// The error text read since the start is complete once the process has exited.
				standardError = this.StandardErrorReading.Result;
			}
			catch (Exception ex)
			{
				// A later non-empty read cannot happen after a failure, so this message stays.
				this.StoredStandardErrors = "Redirections failed: " + ex.Message;
			}

			if (standardError != string.Empty)
			{
				this.StoredStandardErrors = standardError;
			}
		} 

		#endregion
	}
}
