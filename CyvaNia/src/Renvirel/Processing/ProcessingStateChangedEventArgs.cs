using System;

namespace Renvirel.Processing
{
	/// <summary>
	/// Contains the parameters passed to the ProcessingStateChanged event.
	/// </summary>
	public class ProcessingStateChangedEventArgs : EventArgs
	{
		/// <summary>
		/// The progress bar value, full progress is 100.
		/// </summary>
		public int Value { get; private set; }
		/// <summary>
		/// The progress status message.
		/// </summary>
		public string Text { get; private set; }
		/// <summary>
		/// Construcs this object and sets the properties.
		/// </summary>
		/// <param name="value"></param>
		public ProcessingStateChangedEventArgs(int value, string text)
		{
			// Expected to lie between 0 and 100, with 100 meaning complete.
			this.Value = value;
			this.Text = text;
		}
	}
}
