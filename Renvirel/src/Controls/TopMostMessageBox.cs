using System.Windows.Forms;
using Renvirel.Language;

namespace Renvirel.Controls
{
    /// <summary>
    /// Class for displaying always focused MessageBox.
    /// </summary>
    public class TopMostMessageBox
    {
        /// <summary>
        /// Shows the MessageBox with the specified text.
        /// </summary>
        public static DialogResult Show(string text)
        {
            // The caption comes from the localized "renvirel_message" text, with a fixed OK button
            // and asterisk icon.
            AssistantForm assistant = new AssistantForm(text, LanguageSettings.GetSimpleTextValueOfGenerallyForm("renvirel_message"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            DialogResult result = assistant.ShowDialog();
            // A form shown modally is not disposed when it closes.
            assistant.Dispose();

            // Once the modal dialog closes, the last open form is reactivated so that focus
            // returns to it.
            BringForegroundTopForm();

            return result;
        }


        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            AssistantForm assistant = new AssistantForm(text, caption, buttons, icon);

            DialogResult result = assistant.ShowDialog();
            assistant.Dispose();

            BringForegroundTopForm();

            return result;
        }

        /// <summary>
        /// Brings the last opened form to the top.
        /// </summary>
        private static void BringForegroundTopForm()
        {
            Form lastOpenForm = null;
            // Uses the form at the last index of Application.OpenForms. When no form is open,
            // nothing is activated.
            if (Application.OpenForms.Count > 0)
                lastOpenForm = Application.OpenForms[Application.OpenForms.Count - 1];

            if (lastOpenForm != null)
            {
                // Off the UI thread the activation is only queued, so Show may return before the
                // form is active.
                ThreadSafeOperation.InvokeControlAsync(lastOpenForm, (Form s) => s.Activate());
            }
        }
    }
}
