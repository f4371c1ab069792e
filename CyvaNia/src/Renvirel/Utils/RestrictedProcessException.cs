namespace Renvirel.Utils
{
	/// <summary>
	/// Restricted process exception.
	/// </summary>
	class RestrictedProcessException : UtilsException
	{
		/// <summary>
		/// The field only shadows the name in the base chain and is not passed to the base
		/// constructor.
		/// </summary>
		private string errorCode = "0603";
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public RestrictedProcessException() : base("A GhostScript arror occured.") { }
		/// <summary>
		/// a new instance of this class.
		/// </summary>
		public RestrictedProcessException(string error, string output) : base("A following error occured: " + error + "\n" + output) { }
	}
}
