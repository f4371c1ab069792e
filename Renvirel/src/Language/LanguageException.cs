/*
 * Defines the exception types for language-setting failures and FormTexts, a container for one
 * form's localized strings. All the exceptions derive from RenvirelException through
 * LanguageException. The file-name and text-key exceptions keep the offending value and put it
 * before the standard text in ToString when it is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Renvirel.Language
{
	public class LanguageException : RenvirelException
	{
        private string errorCode = "0x";

		public LanguageException() : base("A language error occured.")
		{
		}

		public LanguageException(string message) : base(message)
		{
		}

		public LanguageException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	public class FormNotFoundException : LanguageException
	{
		private string errorCode = "0x06";
		public FormNotFoundException() : base("The language settings file don't contain informations for this form.")
		{
		}
		public FormNotFoundException(string msg) : base(msg)
		{
		}
	}

	public class InvalidLanguageFileNameException : LanguageException
	{
		private string fileName = null;
		public string FileName
		{
			get
			{
				return fileName;
			}
		}

		private string errorCode = "0x04";
		public InvalidLanguageFileNameException() : base("Invalid language settings filename.")
		{
		}
		/// <summary>
		/// Chains to the parameterless constructor so the default message is kept, then records the
		/// name that ToString reports.
		/// </summary>
		public InvalidLanguageFileNameException(string fileName) : this()
		{
			this.fileName = fileName;
		}
		public InvalidLanguageFileNameException(string msg, Exception inner) : base(msg, inner)
		{
		}

		/// <summary>
		/// Example: with fileName "en.xml" the result starts with "Filename: en.xml." on its own
		/// line, followed by the standard exception text. Without a name, it is the base text
		/// alone.
		/// </summary>
		public override string ToString()
		{
			if (fileName == null)
			{
				return base.ToString();
			}
			else
			{
				return "Filename: " + fileName + ".\n" + base.ToString();
			}
		}
	}

	public class LanguageNotFoundException : LanguageException
	{
		private string errorCode = "0205";
		public LanguageNotFoundException() : base("Language settings file not found.")
		{
		}
		public LanguageNotFoundException(string msg, Exception inner)
			: base(msg, inner)
		{
		}
	}

	public class SimpleTextKeyNotFoundException : LanguageException
	{
		private string textKey;
		private string errorCode = "0207";
		public SimpleTextKeyNotFoundException() : base("Simple text key not found.")
		{ 
		}
		/// <summary>
		/// No base call is written, so the parameterless LanguageException constructor runs and the
		/// message is the generic language error. The key appears only through ToString.
		/// </summary>
		public SimpleTextKeyNotFoundException(string simpleTextKey)
		{
			this.textKey = simpleTextKey;
		}
		/// <summary>
		/// Same layout as the file-name exception: "Text key: &lt;key&gt;." on its own line, then
		/// the base text. A null key gives the base text alone.
		/// </summary>
		public override string ToString()
		{
			if (textKey == null)
			{
				return base.ToString();
			}
			else
			{
				return "Text key: " + textKey + ".\n" + base.ToString();
			}
		}
	}

	/// <summary>
	/// Holds one form's localized strings. The name and caption are fixed at construction, while
	/// the public collections start empty and are filled by the caller.
	/// </summary>
	public class FormTexts
	{
		private string name;
		public string Name
		{
			get
			{
				return name;
			}
		}
		private string text;
		public string Text
		{
			get
			{
				return text;
			}
		}
		public Hashtable simpleControls = new Hashtable();
		public Hashtable groupBoxes = new Hashtable();
		public Hashtable otherControls = new Hashtable();
		public Dictionary<string, Dictionary<string, bool>> comboBoxes =
			new Dictionary<string, Dictionary<string, bool>>();
		public Dictionary<string, Dictionary<string, bool>> listBoxes =
			new Dictionary<string, Dictionary<string, bool>>();
		public List<string> avaibleLangs = new List<string>();
		public Dictionary<string, MessageBoxStruct> MessageBoxes =
			new Dictionary<string, MessageBoxStruct>();

		public Dictionary<string, string> SimpleTexts = new Dictionary<string, string>();

		public FormTexts(string name, string text)
		{
			this.name = name;
			this.text = text;
		}
	}
}
