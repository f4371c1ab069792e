/*
 * Prompts the user for one line of text, showing a read-only message above a text box with accept
 * and cancel buttons. The constructors set the title, message, button captions and width, and can
 * mask input with a password character. Accepting an empty box shows a warning message box looked
 * up by the stored id and keeps the dialog open; otherwise the form closes with OK. Callers then
 * read GivenText.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Renvirel.Language;


namespace CyvaNia
{
    internal class TextPromptForm : MultiLanguageForm
    {
        private string warningMessageBoxId;

        private System.ComponentModel.IContainer components;
        private RichTextBox richTextBox_text;
        private TextBox textBox_givenText;
        private Button button_accept;
        private Panel panel1;
        private Button button_cancel;

        public string GivenText
        {
            get
            {
                return textBox_givenText.Text;
            }
        }

        /// <summary>
        /// Chains to the other constructor first, so the text box exists before PasswordChar is
        /// set.
        /// </summary>
        public TextPromptForm(string title, string text, string acceptButtonText, string cancelButtonText, string warningMessageBoxID, char passwordChar, int width)
            : this(title, text, acceptButtonText, cancelButtonText, warningMessageBoxID, width)
        {
            textBox_givenText.PasswordChar = passwordChar;
        }

        public TextPromptForm(string title, string text, string acceptButtonText, string cancelButtonText, string warningMessageBoxID, int width)
        {
            InitializeComponent();

            // WinForms applies a button's DialogResult to the form before raising Click, so the
            // empty-input check must undo it.
            button_accept.DialogResult = DialogResult.OK;

            // Customize dialog text and size
            this.Size = new Size(width, this.Size.Height);
            Text = title;
            richTextBox_text.Text = text;
            // Leaves a 20-pixel margin; a width of 300 gives a 280-pixel message and panel.
            richTextBox_text.Width = width - 20;
            panel1.Width = width - 20;
            button_accept.Text = acceptButtonText;
            button_cancel.Text = cancelButtonText;

            warningMessageBoxId = warningMessageBoxID;
        }

        private void TextPromptForm_Shown(object sender, EventArgs e)
        {
            textBox_givenText.Focus();
        }

        private void button_accept_Click(object sender, EventArgs e)
        {
            // Only an empty string is rejected; whitespace is accepted.
            if (textBox_givenText.Text == string.Empty)
            {
                MultiLanguage.ShowGenerallyMessageBox(warningMessageBoxId, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                // Without this reset, the OK set by the accept button would close the dialog
                // anyway.
                DialogResult = DialogResult.None;
            }
            else
            {
                Close();
            }
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextPromptForm));
            button_accept = new Button();
            panel1 = new Panel();
            button_cancel = new Button();
            textBox_givenText = new TextBox();
            richTextBox_text = new RichTextBox();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_accept
            // 
            button_accept.Anchor = AnchorStyles.None;
            button_accept.Location = new Point(60, 29);
            button_accept.Name = "button_accept";
            button_accept.Size = new Size(75, 23);
            button_accept.TabIndex = 2;
            button_accept.Text = "Accept";
            button_accept.UseVisualStyleBackColor = true;
            button_accept.Click += new EventHandler(button_accept_Click);
            // 
            // panel1
            // 
            panel1.Controls.Add(button_cancel);
            panel1.Controls.Add(textBox_givenText);
            panel1.Controls.Add(button_accept);
            panel1.Location = new Point(4, 40);
            panel1.Name = "panel1";
            panel1.Size = new Size(280, 61);
            panel1.TabIndex = 3;
            // 
            // button_cancel
            // 
            button_cancel.Anchor = AnchorStyles.None;
            button_cancel.DialogResult = DialogResult.Cancel;
            button_cancel.Location = new Point(139, 29);
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new Size(75, 23);
            button_cancel.TabIndex = 3;
            button_cancel.Text = "Cancel";
            button_cancel.UseVisualStyleBackColor = true;
            button_cancel.Click += new EventHandler(button_cancel_Click);
            // 
            // textBox_givenText
            // 
            textBox_givenText.Anchor = AnchorStyles.None;
            textBox_givenText.Location = new Point(49, 3);
            textBox_givenText.Name = "textBox_givenText";
            textBox_givenText.Size = new Size(177, 20);
            textBox_givenText.TabIndex = 1;
            // 
            // richTextBox_text
            // 
            richTextBox_text.BackColor = SystemColors.Menu;
            richTextBox_text.BorderStyle = BorderStyle.None;
            richTextBox_text.Location = new Point(6, 10);
            richTextBox_text.Name = "richTextBox_text";
            richTextBox_text.ReadOnly = true;
            richTextBox_text.RightToLeft = RightToLeft.No;
            richTextBox_text.ScrollBars = RichTextBoxScrollBars.None;
            richTextBox_text.Size = new Size(278, 27);
            richTextBox_text.TabIndex = 0;
            richTextBox_text.Text = "";
            // 
            // TextPromptForm
            // 
            AcceptButton = button_accept;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_cancel;
            ClientSize = new Size(289, 102);
            this.Controls.Add(panel1);
            this.Controls.Add(richTextBox_text);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            this.Name = "TextPromptForm";
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "TextPromptForm";
            Shown += new EventHandler(TextPromptForm_Shown);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
