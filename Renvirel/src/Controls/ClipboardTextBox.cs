using System;
using System.Windows.Forms;

namespace Renvirel.Controls
{
    /// <summary>
    /// TextBox that raises ClipboardPasting before a paste, so a handler can change the text that
    /// is inserted (e.g. spread a multi-line address over several line boxes and leave only the first line).
    /// </summary>
    public class ClipboardTextBox : TextBox
    {
        private const int WM_PASTE = 0x0302;

        public event EventHandler<ClipboardEventArgs> ClipboardPasting;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                PasteClipboardText();
                return;
            }
            base.WndProc(ref m);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.V) || keyData == (Keys.Shift | Keys.Insert))
            {
                PasteClipboardText();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void PasteClipboardText()
        {
            if (!Clipboard.ContainsText())
                return;

            ClipboardEventArgs e = new ClipboardEventArgs(Clipboard.GetText());
            if (ClipboardPasting != null)
                ClipboardPasting(this, e);

            // The text the handler left replaces the selection, as a plain paste would.
            SelectedText = e.ClipboardText ?? "";
        }
    }
}
