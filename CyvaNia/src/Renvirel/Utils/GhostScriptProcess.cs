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

		/// <summary>
		/// The whole standard error, read from the start on.
		/// </summary>
		protected System.Threading.Tasks.Task<string> StandardErrorReading { get; private set; }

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
			// Standard error is redirected and read from the start on, so a process that writes more
			// of it than the pipe holds does not wait for a reader; the Exited handlers take its text.
			this.StartInfo.RedirectStandardError = true;
			this.StartInfo.RedirectStandardOutput = true;
			this.StartInfo.CreateNoWindow = true;
			this.StartInfo.ErrorDialog = false;
			this.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			bool returnVal = base.Start();
			this.StandardErrorReading = this.StandardError.ReadToEndAsync();
			// Asynchronous output reading must begin after the start, otherwise
			// BeginOutputReadLine throws.
			this.BeginOutputReadLine();

			return returnVal;

		}

	}
}
