using System;
using System.Diagnostics;
using Renvirel.ExceptionManager;

namespace Renvirel.Utils
{
	/// <summary>
	/// Process wrapper class, for ghostscript, to PostScript > PDF transfer.
	/// </summary>
	internal class GhostScriptProcessPsToPdf : GhostScriptProcess
	{
		#region Protected functions

		/// <summary>
		/// Parse the processed page count from the standard output.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event args.</param>
		protected override void GhostScriptProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
		{
			if (e.Data != null)
			{
				// Windows - valószínűleg a professional verziók eltérő kiíráinak a miatt van két eltérő szintaxis.
				System.Text.RegularExpressions.Match startMatch = System.Text.RegularExpressions.Regex.Match(
					e.Data, @"^(%%\[)?Page(:)? ([0-9]+)(\]%%)?$");
				
				// Groups.Count is always 4 for this pattern, so the test is true even for
				// non-matching lines.
				if (startMatch.Groups.Count > 1)
				{
					// Group 3 holds the page number in both output syntaxes, with and without the
					// %%[ ]%% wrapper.
					int processedPage = Convert.ToInt32(startMatch.Groups[3].Value);
					this.OnPageProcessed(processedPage);
					return;
				}
			}
			else
			{
				// A null line means the output stream has ended.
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
				// The error text read since the start is complete once the process has exited; a
				// non-empty result overwrites any earlier value.
				standardError = this.StandardErrorReading.Result;
			}
			catch (Exception ex)
			{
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
