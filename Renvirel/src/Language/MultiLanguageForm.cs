using System;
using System.Windows.Forms;

namespace Renvirel.Language
{
    /// <summary>
    /// Base of every localized form: the texts are looked up by the form's Name in the loaded
    /// language file. Derived forms apply LanguageSettings.ApplySettingsOnTheForm themselves, once
    /// their Name is set.
    /// </summary>
    public class MultiLanguageForm : Form
    {
        public string GetSimpleText(string simpleTextName)
        {
            return LanguageSettings.GetSimpleTextValueOfForm(this.Name, simpleTextName);
        }

        public string GetGenerallySimpleText(string simpleTextName)
        {
            return LanguageSettings.GetSimpleTextValueOfGenerallyForm(simpleTextName);
        }

        public DialogResult ShowMessageBox(string msbName, MessageBoxButtons buttons, MessageBoxIcon icon, params object[] arguments)
        {
            return MultiLanguage.ShowMessageBox(this, msbName, buttons, icon, arguments);
        }
    }
}
