using System;
using System.Diagnostics;

namespace Renvirel.Utils
{
	/// <summary>
	/// Process wrapper class for ghostscript.
	/// </summary>
	internal abstract class GhostScriptProcess : Process
	{
		#region Protected properties

		/// <summary>
		/// The content of the standard error.
		/// </summary>
		public string StoredStandardErrors { get; protected set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Sets the properties of the process and event handlers.
		/// </summary>
		protected GhostScriptProcess()
		{
			// Without this the Exited event is never raised, so the subclasses would not read
			// standard error.
			this.EnableRaisingEvents = true;
			this.OutputDataReceived += GhostScriptProcess_OutputDataReceived;
			this.Exited += GhostScriptProcess_Exited;
		} 

		#endregion

		#region Protected functions

		/// <summary>
		/// Process the received data.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Output.</param>
		protected abstract void GhostScriptProcess_OutputDataReceived(object sender, DataReceivedEventArgs e);

		/// <summary>
		/// Process the exit of the process.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event args.</param>
		protected abstract void GhostScriptProcess_Exited(object sender, EventArgs e);

		#endregion

		#region Public events

		/// <summary>
		/// Occures when a page or 50 pages are Processed.
		/// </summary>
		public event GhostScriptPageProcessedEventHandler PageProcessed; 

		/// <summary>
		/// Invokes the page processed event.
		/// </summary>
		/// <param name="processedPageCount">Count of processed pages.</param>
		protected void OnPageProcessed(int processedPageCount)
		{
			// Copy-free null check: raising is skipped when nobody has subscribed.
			if (this.PageProcessed != null)
			{
				this.PageProcessed.Invoke(this,
					new GhostScriptPageProcessedEventArgs(processedPageCount));
			}
		}

		#endregion


		/// <summary>
		/// Hides Process.Start so the redirection settings are always applied before launch; a call
		/// through a Process reference bypasses it.
		/// </summary>
		public new bool Start()
		{
			//start process
			this.StartInfo.UseShellExecute = false;
			// Standard error is redirected but read only synchronously in the Exited handler.
			this.StartInfo.RedirectStandardError = true;
			this.StartInfo.RedirectStandardOutput = true;
			this.StartInfo.CreateNoWindow = true;
			this.StartInfo.ErrorDialog = false;
			this.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			bool returnVal = base.Start();
			// Asynchronous output reading must begin after the start, otherwise
			// BeginOutputReadLine throws.
			this.BeginOutputReadLine();

			return returnVal;

		}

	}
}
