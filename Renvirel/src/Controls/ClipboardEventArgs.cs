/*
 * Event data holding one clipboard string, set by the constructor and replaceable afterwards
 * through the ClipboardText property.
 */
using System;

namespace Renvirel.Controls
{
    public class ClipboardEventArgs : EventArgs
    {
        private string clipboardText;

        public string ClipboardText
        {
            get { return clipboardText; }
            set { clipboardText = value; }
        }

        public ClipboardEventArgs(string clipboardText)
        {
            this.clipboardText = clipboardText;
        }
    }
}
