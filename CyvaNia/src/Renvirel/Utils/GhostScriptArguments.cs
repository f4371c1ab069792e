using System.Collections.Generic;
using System.Linq;
using CyvaNia.Performance.Rules;

namespace Renvirel.Utils
{
	/// <summary>
	/// Builds a joint argument string for ghostscript from switches and codeups.
	/// </summary>
	internal class GhostScriptArguments
	{
		#region Members

		private string inputFile;
		private string outputFile;
		private List<string> argumentSwitchs = new List<string>();
		private List<string> codeUps = new List<string>();

		#endregion

		#region Public properties

		/// <summary>
		/// The joint arguments.
		/// </summary>
		public string JointArguments
		{
			get
			{
				// Aggregate throws on an empty list, but the constructor always adds the thread
				// switch, so there is at least one switch.
				string jointArguments = argumentSwitchs.Aggregate((a, b) => a + " " + b);
				// The output path is quoted so paths with spaces survive; the trailing space
				// separates it from what follows.
				jointArguments += string.Format(" -sOutputFile=\"{0}\" ", outputFile);
				if (codeUps.Count > 0)
				{
					// All code-ups go into one quoted -c block, joined by spaces, and only when at
					// least one was added.
					jointArguments += string.Format(" -c \"{0}\" ",
						codeUps.Aggregate((a, b) => a + " " + b));
				}
				// The input file comes last, after -f, quoted like the output path, so a path with
				// spaces stays one argument.
				jointArguments = jointArguments + " -f \"" + inputFile + "\"";
				return jointArguments;
			} 
		}

		#endregion

		#region Constructors

		public GhostScriptArguments(string inputFile, string outputFile)
		{
			this.inputFile = inputFile;
			this.outputFile = outputFile;

			// Every argument set starts with the rendering thread count taken from the CPU usage
			// rules.
			this.argumentSwitchs.Add("-dNumRenderingThreads=" + CpuUsageRules.GsOptimalNumberOfRenderingThreads);
	
		}

		#endregion

		#region Public functions

		/// <summary>
		/// Adds the given argument switches.
		/// </summary>
		/// <param name="argumentSwitchs">The argument switches.</param>
		public void AddArgumentSwitch(params string[] argumentSwitchs)
		{
			// Switches are kept in call order; duplicates are not filtered.
			foreach (string argumentSwitch in argumentSwitchs)
			{
				this.argumentSwitchs.Add(argumentSwitch);
			}
		}

		/// <summary>
		/// Adds the given code ups.
		/// </summary>
		/// <param name="codeUps">The code ups.</param>
		public void AddCodeUp(params string[] codeUps)
		{
			// Code-ups are kept in call order and emitted in that order inside the -c block.
			foreach (string codeUp in codeUps)
			{
				this.codeUps.Add(codeUp);
			}
		}

		/// <summary>
		/// Resurns the joint arguments.
		/// </summary>
		/// <returns>Joint arguments.</returns>
		public override string ToString()
		{
			return this.JointArguments;
		} 

		#endregion
	}
}
