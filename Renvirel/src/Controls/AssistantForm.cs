using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renvirel.Controls
{
    /// <summary>
    /// Always on top MessageBox look-alike behind TopMostMessageBox: text, caption, icon and the
    /// buttons of MessageBoxButtons; ShowDialog returns the DialogResult of the button pressed.
    /// It needs no owner window, so worker threads can show it too.
    /// </summary>
    public class AssistantForm : Form
    {
        private PictureBox pictureBox_icon;
        private Label label_text;
        private FlowLayoutPanel panel_buttons;

        public AssistantForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            InitializeComponent();

            this.Text = caption;
            this.label_text.Text = text;
            this.pictureBox_icon.Image = GetIcon(icon).ToBitmap();

            // The window grows with the text, above the row of buttons.
            Size textSize = this.label_text.GetPreferredSize(this.label_text.MaximumSize);
            this.ClientSize = new Size(Math.Max(this.label_text.Left + textSize.Width + 14, 260), Math.Max(textSize.Height, 32) + 28 + this.panel_buttons.Height);

            foreach (DialogResult result in GetResults(buttons))
            {
                Button button = new Button() { Text = GetButtonText(result), DialogResult = result, AutoSize = true, MinimumSize = new Size(80, 26) };
                this.panel_buttons.Controls.Add(button);
            }
            // FlowDirection is right to left: the button added last (OK or Yes) stands at the left and
            // is the default, the one added first (Cancel or No) answers Escape.
            Button first = (Button)this.panel_buttons.Controls[this.panel_buttons.Controls.Count - 1];
            this.AcceptButton = first;
            this.CancelButton = (Button)this.panel_buttons.Controls[0];
            this.ActiveControl = first;
        }

        #region Form layout

        private void InitializeComponent()
        {
            this.pictureBox_icon = new PictureBox() { Location = new Point(14, 14), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.CenterImage };
            this.label_text = new Label() { Location = new Point(58, 14), AutoSize = true, MaximumSize = new Size(420, 0), MinimumSize = new Size(0, 32) };
            this.panel_buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(6) };

            this.Controls.Add(this.pictureBox_icon);
            this.Controls.Add(this.label_text);
            this.Controls.Add(this.panel_buttons);

            this.Name = "AssistantForm";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        #endregion

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            // Hand = Stop = Error, Asterisk = Information, Exclamation = Warning.
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                default: return SystemIcons.Application;
            }
        }

        private static DialogResult[] GetResults(MessageBoxButtons buttons)
        {
            // Listed from the right, as the buttons panel lays them out.
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.Cancel, DialogResult.OK };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Ignore, DialogResult.Retry, DialogResult.Abort };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Cancel, DialogResult.Retry };
                default: return new[] { DialogResult.OK };
            }
        }

        private static string GetButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Cancel: return "Mégse";
                case DialogResult.Abort: return "Megszakítás";
                case DialogResult.Retry: return "Ismét";
                case DialogResult.Ignore: return "Kihagyás";
                case DialogResult.Yes: return "Igen";
                case DialogResult.No: return "Nem";
                default: return "OK";
            }
        }
    }
}
