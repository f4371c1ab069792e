using System;
using System.Windows.Forms;
using Renvirel.Controls;
using Renvirel.Document;
using Renvirel.Language;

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

            SetDefaultTrackbarValuesAndActualPageText();
            DisplayPageByConclusion(0);
        }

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

        #endregion

        #region Balance, price and checks

        public void SetCurrentBalance(double balance)
        {
        }

        public void CalculateTotalCost()
        {
        }

        public void CheckAndCalculateEnvelopType()
        {
        }

        public void SetStateAndSendButtonByVerifyConsignments()
        {
        }

        #endregion
    }
}
