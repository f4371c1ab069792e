/*
 * Lets the user view and change personal settings in a dialog that opens on the tab chosen by the
 * caller. The constructor fills every control from PersonalSettings and PrivatePersonalSettings.
 * Address edits change PrivatePersonalSettings.Addresses and its default at once, keyed by each
 * address's first line. The other fields are written only by Save, which also saves both settings
 * sets to XML and rebuilds the WebDAV manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renvirel.Language;
using Renvirel.Net;
using Renvirel.Settings;

namespace CyvaNia
{
    /// <summary>
    /// The settings of the user, one page a SettingType: connection (company id, user name, test
    /// connection), language, the saved sender addresses, the consignment id template and output
    /// buffering. Save writes them through the settings classes.
    /// </summary>
    internal partial class SettingsForm : MultiLanguageForm
    {
        public SettingsForm(SettingType settingType)
        {
            InitializeComponent();
            LanguageSettings.ApplySettingsOnTheForm(this);
            // The cast requires each SettingType value to equal its tab's index in the order the
            // tabs are added: connection 0, language 1, addresses 2, template 3, buffering 4.
            tabControl_settings.SelectedIndex = (int)settingType;

            textBox_companyId.Text = PersonalSettings.CompanyId;
            textBox_userName.Text = PersonalSettings.UserName;

            // Languages are loaded only when none are loaded yet, so reopening the dialog reuses
            // the loaded list.
            if (LanguageSettings.AvaibleLangs.Count == 0)
                LanguageSettings.LoadAvaibleLanguages();
            comboBox_language.Items.AddRange(LanguageSettings.LangIds.Keys.ToArray());
            // The combo box lists LangIds keys, so the stored language is matched against the
            // values. With no match, FirstOrDefault yields a null key and nothing is selected.
            comboBox_language.SelectedItem = LanguageSettings.LangIds.FirstOrDefault(pair => pair.Value == PersonalSettings.Language).Key;

            listBox_addresses.Items.AddRange(PrivatePersonalSettings.Addresses.Keys.ToArray());
            textBox_consignmentIdTemplate.Text = PersonalSettings.ConsignmentIdTemplateString;
            checkBox_useOutputBuffering.Checked = PersonalSettings.UseOutputBuffering;
            ShowDefaultAddress();
        }

        private void ShowDefaultAddress()
        {
            label_defaultAddress.Text = PrivatePersonalSettings.DefaultAddress;
        }

        private void listBox_addresses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected, so the guard avoids a null dictionary
            // lookup.
            if (listBox_addresses.SelectedItem != null)
                textBox_addressLines.Lines = PrivatePersonalSettings.Addresses[(string)listBox_addresses.SelectedItem].ToArray();
        }

        private void button_addAddress_Click(object sender, EventArgs e)
        {
            // Lines are trimmed and blank ones dropped; for example "  Acme \n\n Main St 1" gives
            // ["Acme", "Main St 1"], saved under the key "Acme".
            List<string> lines = textBox_addressLines.Lines.Select(line => line.Trim()).Where(line => line != "").ToList();
            if (lines.Count == 0 || PrivatePersonalSettings.Addresses.ContainsKey(lines[0]))
            {
                ShowMessageBox("address_is_empty_or_saved", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Saved under its first line, as the addresses found in a job are.
            PrivatePersonalSettings.Addresses.Add(lines[0], lines);
            listBox_addresses.Items.Add(lines[0]);
            // The first address added while no default exists becomes the default.
            if (PrivatePersonalSettings.DefaultAddress == "")
                PrivatePersonalSettings.DefaultAddress = lines[0];
            ShowDefaultAddress();
        }

        private void button_removeAddress_Click(object sender, EventArgs e)
        {
            string name = (string)listBox_addresses.SelectedItem;
            if (name == null)
                return;
            PrivatePersonalSettings.Addresses.Remove(name);
            listBox_addresses.Items.Remove(name);
            // Removing the default falls back to the first remaining key, or to "" once the list
            // is empty.
            if (PrivatePersonalSettings.DefaultAddress == name)
                PrivatePersonalSettings.DefaultAddress = PrivatePersonalSettings.Addresses.Keys.FirstOrDefault() ?? "";
            ShowDefaultAddress();
        }

        private void button_setDefaultAddress_Click(object sender, EventArgs e)
        {
            if (listBox_addresses.SelectedItem != null)
                PrivatePersonalSettings.DefaultAddress = (string)listBox_addresses.SelectedItem;
            ShowDefaultAddress();
        }

        /// <summary>
        /// Asks the password and pre-authenticates: the key the service gives is stored.
        /// </summary>
        private void button_testConnection_Click(object sender, EventArgs e)
        {
            GivePasswordForm passwordForm = new GivePasswordForm();
            if (passwordForm.ShowDialog(this) != DialogResult.OK)
                return;
            // The trimmed company id and user name are written first, because the login sent below
            // is built from PersonalSettings as "companyId#userName". The current language is
            // kept.
            PersonalSettings.ModifySettings(textBox_companyId.Text.Trim(), textBox_userName.Text.Trim(), PersonalSettings.Language);
            CommonObjects.HasInternetConnection = true;
            UserInterfaceForm.RunAuthentication(new AuthenticationForm(false, AuthenticationKind.PreAuthentication,
                PersonalSettings.CompanyId + "#" + PersonalSettings.UserName, passwordForm.GivenPassword), this);
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            // The template is checked by building it for the current time; on failure nothing is
            // saved.
            if (!new ConsignmentIdTemplate(textBox_consignmentIdTemplate.Text, DateTime.Now).IsCreationSuccess)
            {
                ShowMessageBox("invalid_consignment_id_template", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // With no language selected, the current one is kept, and the registry is written only
            // when the language changes.
            string language = comboBox_language.SelectedItem == null ? PersonalSettings.Language : LanguageSettings.LangIds[(string)comboBox_language.SelectedItem];
            if (language != PersonalSettings.Language)
                RegistrySettings.SetLanguageRegistryValue(language);

            PersonalSettings.ModifySettings(textBox_companyId.Text.Trim(), textBox_userName.Text.Trim(), language);
            PersonalSettings.ConsignmentIdTemplateString = textBox_consignmentIdTemplate.Text;
            PersonalSettings.UseOutputBuffering = checkBox_useOutputBuffering.Checked;
            PersonalSettings.SaveSettingsToXml();
            PrivatePersonalSettings.SaveSettingsToXml();
            // The WebDAV credentials and buffering follow the new settings.
            WebDavClient.MakeManager();
            // Setting DialogResult to OK tells the caller of ShowDialog that the settings were
            // saved.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
