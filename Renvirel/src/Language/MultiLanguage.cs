/*
 * Shows localized message boxes whose title and message LanguageSettings supplies by form name and
 * box name. The message is filled with the caller's arguments through string.Format, [CRLF]
 * markers become line breaks, and the box is shown through TopMostMessageBox. The Form overload
 * first moves the call onto the form's thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renvirel.Controls;

namespace Renvirel.Language
{
    public static class MultiLanguage
    {
        /// <summary>
        /// Uses the boxes of the form named Generally, for messages not tied to one window.
        /// </summary>
        public static DialogResult ShowGenerallyMessageBox(string msbName, MessageBoxButtons button, MessageBoxIcon icon, params object[] arguments)
        {
            return ShowMessageBox("Generally", msbName, button, icon, arguments);
        }

        public static DialogResult ShowMessageBox(string formName, string msbName, MessageBoxButtons button, MessageBoxIcon icon, params object[] arguments)
        {
            Dictionary<string, MessageBoxStruct> mbxList = LanguageSettings.GetMessageBoxStuctsOfForm(formName);
            // A missing box name throws KeyNotFoundException. MessageBoxStruct is a struct, so mbx
            // is a copy: assigning its Message below leaves the stored template, placeholders
            // included, for the next call.
            MessageBoxStruct mbx = mbxList[msbName];
            // Placeholders must match the arguments; "{1}" with one argument throws
            // FormatException. Formatting runs before the [CRLF] replacement, so arguments
            // containing [CRLF] also become line breaks.
            mbx.Message = string.Format(mbx.Message, arguments);
            string message = mbx.Message.Replace("[CRLF]", "\n");
            return TopMostMessageBox.Show(message, mbx.Title, button, icon);
        }

        public static DialogResult ShowMessageBox(Form form, string msbName, MessageBoxButtons button, MessageBoxIcon icon, params object[] arguments)
        {
            // A worker thread's box is shown on the form's thread: under Mono, windows drawn on two
            // threads at once corrupt libgdiplus' shared text state (Pango) and crash the program.
            if (form.InvokeRequired)
                return (DialogResult)form.Invoke(new Func<DialogResult>(() => ShowMessageBox(form, msbName, button, icon, arguments)));
            // Uses form.Name, so the form's name must match a form entry in the language file.
            return ShowMessageBox(form.Name, msbName, button, icon, arguments);
        }
    }

    public struct MessageBoxStruct
    {
        public string Title;
        public string Message;

        public MessageBoxStruct(string title, string message)
        {
            Title = title;
            Message = message;
        }
    }

    public class ArgumentSpaceNotFoundException : LanguageException
    {
        private string argument;
        private int index = -1;

        private string errorCode = "0x01";

        public ArgumentSpaceNotFoundException()
            : base("Argument space not found.") { }
        public ArgumentSpaceNotFoundException(int index, string argument)
            : this()
        {
            this.index = index;
            this.argument = argument;
        }
        public ArgumentSpaceNotFoundException(string message)
            : base(message) { }

        /// <summary>
        /// With an index set, the text is prefixed, as in "Index: 2, argument: x.\n"; -1 marks the
        /// constructors that take no index.
        /// </summary>
        public override string ToString()
        {
            if (index == -1)
                return base.ToString();

            return "Index: " + index + ", argument: " + argument + ".\n" + base.ToString();
        }
    }

}
