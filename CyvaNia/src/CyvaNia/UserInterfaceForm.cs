using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renvirel;
using Renvirel.Controls;
using Renvirel.DirectoryStructure;
using Renvirel.Document;
using Renvirel.ExceptionManager;
using Renvirel.Language;
using Renvirel.Net;
using Renvirel.Processing;
using Renvirel.Security;
using Renvirel.Settings;

namespace CyvaNia
{
    /// <summary>
    /// The main ordering window: the pages of the job with their recognition result, the order
    /// options, the price, the checks and sending.
    /// </summary>
    internal partial class UserInterfaceForm : MultiLanguageForm
    {
        private readonly DateTime orderTime;

        public UserInterfaceForm(DateTime orderTime)
        {
            InitializeComponent();
            this.orderTime = orderTime;
            CommonObjects.UiForm = this;

            LanguageSettings.ApplySettingsOnTheForm(this);
            orderComboBoxes = new[] { comboBox_p_sendingMode, comboBox_p_extraCharges, comboBox_lp_printColor, comboBox_lp_printMode, comboBox_lp_envelopType };
            LoadOrderOptions();

            SetDefaultTrackbarValuesAndActualPageText();
            DisplayPageByConclusion(0);
        }

        private string LoginName
        {
            get { return PersonalSettings.CompanyId + "#" + PersonalSettings.UserName; }
        }

        private void UserInterfaceForm_Shown(object sender, EventArgs e)
        {
            CalculateTotalCost();
            CheckAndCalculateEnvelopType();
            // Connects quietly when the settings hold the user and a key.
            if (PersonalSettings.IsInitializedNecessarySettings() && PrivatePersonalSettings.IsInitializedNecessarySettingsForAuthentication()
                && PrivatePersonalSettings.IsInitializedNecessarySettingsForFullAuthentication())
                Connect(true, AuthenticationKind.Authentication, null);
            else
                SetStateAndSendButtonByVerifyConsignments();
        }

        /// <summary>
        /// Closing the main window ends the program: the hidden loading or browsing form under it
        /// would keep it running, and closing the loading form would report a cancelled processing.
        /// </summary>
        private void UserInterfaceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Environment.Exit(0);
        }

        #region Connection and settings

        private void button_connect_Click(object sender, EventArgs e)
        {
            GivePasswordForm passwordForm = new GivePasswordForm();
            if (passwordForm.ShowDialog(this) != DialogResult.OK)
                return;
            // Without a stored key the service is asked for one with the password first.
            Connect(false, PrivatePersonalSettings.IsInitializedNecessarySettingsForFullAuthentication() ? AuthenticationKind.Authentication : AuthenticationKind.FullAuthentication,
                passwordForm.GivenPassword);
        }

        internal void Connect(bool isQuiet, AuthenticationKind authKind, string password)
        {
            // A new attempt may find the connection that an earlier one missed, and is authenticated
            // only when it succeeds.
            CommonObjects.HasInternetConnection = true;
            CommonObjects.IsAuthenticated = false;
            RunAuthentication(new AuthenticationForm(isQuiet, authKind, LoginName, password), this);

            if (CommonObjects.IsAuthenticated)
            {
                PriceListSettings.LoadSettings();
                CalculateTotalCost();
            }
            SetStateAndSendButtonByVerifyConsignments();
        }

        /// <summary>
        /// Shows the authentication window until its thread closes it. The window is only hidden,
        /// never destroyed, because that thread may close it once more after a full authentication.
        /// </summary>
        internal static void RunAuthentication(AuthenticationForm form, Form owner)
        {
            bool isClosed = false;
            form.FormClosing += (sender, e) =>
            {
                e.Cancel = true;
                form.Hide();
                isClosed = true;
            };
            form.Show(owner);
            // A lost connection ends the authentication without closing the window.
            while (!isClosed && CommonObjects.HasInternetConnection)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private void button_settings_Click(object sender, EventArgs e)
        {
            new SettingsForm(SettingType.ConnectionSettings).ShowDialog(this);
            LoadSenderAddresses();
        }

        public void SetCurrentBalance(double balance)
        {
            this.InvokeControlAsync(s => label_balance.Text = string.Format(GetSimpleText("amount"), balance));
        }

        #endregion

        #region Order options

        private ComboBox[] orderComboBoxes;

        private void LoadOrderOptions()
        {
            // The items come from the language file, the choice from the personal settings.
            foreach (ComboBox comboBox in orderComboBoxes)
            {
                int index;
                if (PersonalSettings.SelectedIndexes.TryGetValue(comboBox.Name, out index) && index < comboBox.Items.Count)
                    comboBox.SelectedIndex = index;
                comboBox.SelectedIndexChanged += orderComboBox_SelectedIndexChanged;
            }
            CommonObjects.Extends = (MailExtends)comboBox_p_extraCharges.SelectedIndex;

            dateTimePicker_postDate.MinDate = orderTime.Date;
            dateTimePicker_postDate.Value = orderTime.Date;
            CommonObjects.SelectedPostDate = orderTime.Date;
            LoadSenderAddresses();
        }

        private void LoadSenderAddresses()
        {
            comboBox_senderAddress.Items.Clear();
            comboBox_senderAddress.Items.AddRange(PrivatePersonalSettings.Addresses.Keys.ToArray());
            comboBox_senderAddress.SelectedItem = PrivatePersonalSettings.DefaultAddress;
        }

        private void orderComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            PersonalSettings.SelectedIndexes[comboBox.Name] = comboBox.SelectedIndex;
            PersonalSettings.StoreSelectedIndexesToXml();
            CommonObjects.Extends = (MailExtends)comboBox_p_extraCharges.SelectedIndex;
            if (comboBox == comboBox_lp_envelopType)
                CheckAndCalculateEnvelopType();
            CalculateTotalCost();
            SetStateAndSendButtonByVerifyConsignments();
        }

        private void dateTimePicker_postDate_ValueChanged(object sender, EventArgs e)
        {
            CommonObjects.SelectedPostDate = dateTimePicker_postDate.Value.Date;
            SetStateAndSendButtonByVerifyConsignments();
        }

        /// <summary>
        /// Puts the chosen saved sender address on every address page.
        /// </summary>
        private void button_insertSenderAddress_Click(object sender, EventArgs e)
        {
            if (comboBox_senderAddress.SelectedItem == null)
                return;
            PdfFile pdf = File.Exists(TextDocumentHandler.GetPathToPdfFile(PdfFile.Consignment)) ? PdfFile.Consignment : PdfFile.Input;
            ConsignmentHandler.AddReturnAddresses(pdf, PrivatePersonalSettings.Addresses[(string)comboBox_senderAddress.SelectedItem]);
            // AddReturnAddresses marks the senders as overlaid: the pages are recognised again
            // with them, and every later rebuild writes them again.
            ConsignmentHandler.RebuildAndRecognizeConsignment();
            DisplayPageByConclusion(trackBar_pages.Value - 1);
            CalculateTotalCost();
            CheckAndCalculateEnvelopType();
            SetStateAndSendButtonByVerifyConsignments();
        }

        #endregion

        #region Pages

        /// <summary>
        /// Resets the page track bar and the "page x/y" text after the page count changed.
        /// </summary>
        public void SetDefaultTrackbarValuesAndActualPageText()
        {
            this.InvokeControlAsync(s =>
            {
                trackBar_pages.Minimum = 1;
                trackBar_pages.Maximum = Math.Max(1, CommonObjects.ConsignmentPages.Count);
                trackBar_pages.Value = 1;
                SetActualPageText(1);
            });
        }

        private void SetActualPageText(int pageNumber)
        {
            label_actualPage.Text = string.Format(GetSimpleText("page_x_of_y"), pageNumber, CommonObjects.ConsignmentPages.Count);
        }

        /// <summary>
        /// Shows the preview of the page (0-based index) and what the recognition concluded of it.
        /// </summary>
        public void DisplayPageByConclusion(int pageIndex)
        {
            this.InvokeControlAsync(s =>
            {
                if (pageIndex < 0 || pageIndex >= CommonObjects.ConsignmentPages.Count)
                    return;
                ConsignmentPage page = CommonObjects.ConsignmentPages[pageIndex];

                trackBar_pages.Value = pageIndex + 1;
                SetActualPageText(pageIndex + 1);
                pictureBox_preview.Image = pageIndex < CommonObjects.Previews.Count ? CommonObjects.Previews[pageIndex] : null;

                label_addressPage.Text = GetSimpleText(page.IsAddressPage() ? "yes" : "no");
                DisplayAddressBox(page.MainAddressBox, textBox_recipient, label_recipientState);
                DisplayAddressBox(page.ReturnAddressBox, textBox_sender, label_senderState);
            });
        }

        private void DisplayAddressBox(AddressBox box, TextBox addressText, Label stateText)
        {
            addressText.Lines = box.GetAddressLines().ToArray();
            if (!box.ContainsAddress())
                stateText.Text = GetSimpleText("no_address");
            else
                stateText.Text = (box.Data.Description ?? "") + " - " + GetSimpleText(box.Data.IsValidAddress ? "valid" : "invalid");
        }

        private void trackBar_pages_Scroll(object sender, EventArgs e)
        {
            DisplayPageByConclusion(trackBar_pages.Value - 1);
        }

        /// <summary>
        /// Edits the shown page; LetterForm refreshes this window after its changes.
        /// </summary>
        private void button_editPage_Click(object sender, EventArgs e)
        {
            int pageNumber = trackBar_pages.Value;
            new LetterForm(TextDocumentHandler.GetOriginalSizePreview(pageNumber), CommonObjects.ConsignmentPages[pageNumber - 1]).ShowDialog(this);
        }

        private void button_attachments_Click(object sender, EventArgs e)
        {
            new AttachmentsForm().ShowDialog(this);
        }

        private void button_addAddressPage_Click(object sender, EventArgs e)
        {
            new AddAddressPageForm().ShowDialog(this);
            // An inserted address page stays; its address is edited in LetterForm.
            button_addAddressPage.Enabled = !CommonObjects.IsInsertedDifferentAddressPage;
        }

        #endregion

        #region Price and checks

        /// <summary>
        /// The cost of every consignment by the price list of its recipient's zone: the address
        /// page, the other pages and the chosen extras.
        /// </summary>
        public void CalculateTotalCost()
        {
            double totalCost = 0;
            if (PriceListSettings.IsLoaded)
            {
                MailType mailType = (MailType)ThreadSafeOperation.GetSelectedIndex(comboBox_p_sendingMode);
                bool isColor = ThreadSafeOperation.GetSelectedIndex(comboBox_lp_printColor) == 1;
                EnvelopType envelopType = (EnvelopType)ThreadSafeOperation.GetSelectedIndex(comboBox_lp_envelopType);
                foreach (Consignment consignment in CommonObjects.Consignments)
                {
                    AddressBox recipient = consignment.AddressPage.MainAddressBox;
                    Dictionary<string, double> prices = PriceListSettings.Price[recipient.ContainsAddress() && recipient.Data.Zone == DirectedZone.Europe ? "europe" : "hungary"];

                    totalCost += prices["basic_addresspage"] + prices["other_page"] * (consignment.PageCount - 1);
                    if (mailType == MailType.Priority)
                        totalCost += prices["priority"];
                    if (CommonObjects.Extends == MailExtends.Registered)
                        totalCost += prices["recorded"];
                    else if (CommonObjects.Extends == MailExtends.RegisteredWithAcknowledgement)
                        totalCost += prices["recorderd_with_acknowledgement"];
                    if (isColor)
                        totalCost += prices["color"] * consignment.PageCount;
                    if (envelopType == EnvelopType.C_4)
                        totalCost += prices["L4"];
                }
            }
            CommonObjects.TotalCost = totalCost;
            this.InvokeControlAsync(s => label_totalCost.Text = string.Format(GetSimpleText("amount"), totalCost));
        }

        /// <summary>
        /// Chooses the smallest envelope that holds the longest consignment, unless a larger one
        /// is chosen already.
        /// </summary>
        public void CheckAndCalculateEnvelopType()
        {
            if (CommonObjects.Consignments.Count == 0)
                return;
            ConsignmentRuleVerifier verifier = new ConsignmentRuleVerifier(CommonObjects.Consignments.Max(c => c.PageCount),
                (EnvelopType)ThreadSafeOperation.GetSelectedIndex(comboBox_lp_envelopType));
            if (!verifier.IsEnvelopTypeRight)
                this.InvokeControlAsync(s => comboBox_lp_envelopType.SelectedIndex = (int)verifier.GetMinimumNeededEnvelopType());
        }

        /// <summary>
        /// Lists the errors of the order; Send is enabled only when there are none.
        /// </summary>
        public void SetStateAndSendButtonByVerifyConsignments()
        {
            bool isValid = Validity.VerifyConsignmentsAndConnectionState();
            string[] errors = CommonObjects.Errors.ToArray();
            this.InvokeControlAsync(s =>
            {
                listBox_errors.Items.Clear();
                listBox_errors.Items.AddRange(errors);
                button_send.Enabled = isValid;
            });
        }

        #endregion

        #region Sending

        private void button_send_Click(object sender, EventArgs e)
        {
            button_send.Enabled = false;
            try
            {
                SendConsignment();
                ShowMessageBox("sending_successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (RenvirelException ex)
            {
                ExceptionHandler.HandlingCatchedException(ex, this, "sending_failed", MessageBoxButtons.OK, new object[] { ex.Message });
            }
            SetStateAndSendButtonByVerifyConsignments();
        }

        /// <summary>
        /// Builds the output PDF and polling.xml, uploads them under the document name and has the
        /// service check them by their SHA-1 checksums.
        /// </summary>
        internal void SendConsignment()
        {
            string outputPdf = TextDocumentHandler.GetPathToPdfFile(PdfFile.Consignment);
            // Without page edits the output is the document with its attachments.
            if (!File.Exists(outputPdf))
                ConsignmentHandler.MergeSourcePdfsToOutputPdf();

            string documentName = new ConsignmentIdTemplate(PersonalSettings.ConsignmentIdTemplateString, orderTime).ConsignmentIdFromTemplate;
            List<string> senderLines = comboBox_senderAddress.SelectedItem != null && CommonObjects.IsInsertedReturnAddress
                ? PrivatePersonalSettings.Addresses[(string)comboBox_senderAddress.SelectedItem]
                : CommonObjects.AddressPages[0].ReturnAddressBox.GetAddressLines();

            XMLPollingHandler.SetXMLCommonPart(documentName, PersonalSettings.CompanyId, PersonalSettings.UserName, "POD",
                ((EnvelopType)comboBox_lp_envelopType.SelectedIndex).ToString(), ((PrintMode)comboBox_lp_printMode.SelectedIndex).ToString(),
                comboBox_lp_printColor.SelectedIndex == 1 ? "color" : "black_and_white", "80",
                ((MailType)comboBox_p_sendingMode.SelectedIndex).ToString(), "0", "none",
                CommonObjects.SelectedPostDate.ToString("yyyy-MM-dd"), documentName, "false", "false",
                CommonObjects.IsInsertedReturnAddress.ToString().ToLower(), senderLines, senderLines);
            if (CommonObjects.Consignments.Count == 1)
                XMLPollingHandler.SetXMLAddressesPartToUnique();
            else
                XMLPollingHandler.SetXMLAddressesPartToExternal(CommonObjects.Consignments);
            XMLPollingHandler.SaveXML(LocalStructure.GetPathToCurrent_TempOutputDirectory() + @"\polling.xml");

            List<string> files = WebDavClient.GetUploadedFileList();
            WebDavClient.UploadDocumentAndXml(files, documentName);

            Dictionary<string, string> result = CommonObjects.VpSOAPClient.Check(LoginName, documentName, PrivatePersonalSettings.ApplicationID,
                documentName + ".pdf", documentName + ".xml", CryptManager.GetSHA1CheckSumOfFile(files[0]), CryptManager.GetSHA1CheckSumOfFile(files[1]));
            if (result["error"] != "0")
                throw new FileCheckSumException(result["error_code"]);
            CommonObjects.IsUploadedOnce = true;
        }

        #endregion
    }
}
