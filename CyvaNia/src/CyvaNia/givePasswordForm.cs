/*
 * Modal dialog that asks for a non-empty password. The OK button carries DialogResult.OK, and its
 * click handler stores the text for GivenPassword.
 */
using Renvirel.Language;
using System;
using System.Windows.Forms;

namespace CyvaNia
{
    internal partial class GivePasswordForm : MultiLanguageForm
    {
        private string password;

        public string GivenPassword
        {
            get { return password; }
        }

        public GivePasswordForm()
        {
            InitializeComponent();
            button_ok.DialogResult = DialogResult.OK;
            LanguageSettings.ApplySettingsOnTheForm(this);
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            if(textBox_password.Text == string.Empty)
            {
                ShowMessageBox("fill_password_box", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Setting DialogResult back to None keeps the dialog open despite the OK result
                // the button assigns.
                DialogResult = DialogResult.None;
                return;
            }

            // GivenPassword stays null unless a non-empty text was accepted.
            this.password = textBox_password.Text;
            Close();
        }

        public void SetTextBoxPasswordTextChangeEvent(System.EventHandler handler)
        {
            this.textBox_password.TextChanged += handler;
        }
    }
}
