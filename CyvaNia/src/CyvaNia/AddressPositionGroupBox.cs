/*
 * Shows an address's details as two columns of labels: captions on the left and values on the
 * right, with the values filled in by AddressPosition. The constructor creates the labels and lays
 * them out row by row. BeginInit adds them and the info picture to Controls, and EndInit fixes the
 * height and wires the info picture's click. Both ISupportInitialize calls must run before
 * anything appears. When visible, the info picture opens a message box with the full description
 * text.
 */
using Renvirel.Controls;
using Renvirel.Language;
using CyvaNia.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CyvaNia
{
    internal class AddressPositionGroupBox : GroupBox, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Layout in pixels: captions sit at x 10, values at x 130, and rows start at y 20.
        /// </summary>
        private const int LABEL_VERTICAL_MARGIN = 5;
        private const int LABEL_HEIGHT = 15;
        private const int STARTER_LABEL_LOCATION_Y = 20;
        private const int LABEL_FIRST_COLUMN_LOCATION_X = 10;
        private const int LABEL_SECOND_COLUMN_LOCATION_X = 130;

        public Label label_isAddressText;
        public Label label_isAddress;
        public Label label_addressZoneText;
        public Label label_addressZone;
        public Label label_addressTypeText;
        public Label label_description;
        public Label label_isValidAddressText;
        public Label label_isValidAddress;
        public Label label_statusText;
        public Label label_status;

        /// <summary>
        /// Running y position for the next label. Each placed label moves it down 20 pixels, and
        /// the constructor resets it between the two columns.
        /// </summary>
        private int currentYLocation = STARTER_LABEL_LOCATION_Y;

        /// <summary>
        /// Hidden until AddressPosition finds a description outside the standard set.
        /// </summary>
        public PictureBox pictureBox_info = new PictureBox { Name = "pictureBox_info", Image = Resources.info_pic, Size = new Size(15,15), Cursor = Cursors.Hand, Visible = false };

        public AddressPositionGroupBox()
        {
            // Caption texts fall back to their key when language settings are not loaded; value
            // labels start empty.
            label_isAddressText = new Label { Name = "label_isAddressText", Text = GetMultilanguageTextOrDefaultText("contains_address") };
            label_isAddress = new Label { Name = "label_isAddress" };
            label_addressZoneText = new Label { Name = "label_addressZoneText", Text = GetMultilanguageTextOrDefaultText("address_zone") };
            label_addressZone = new Label { Name = "label_addressZone" };
            label_addressTypeText = new Label { Name = "label_addressTypeText", Text = GetMultilanguageTextOrDefaultText("address_type") };
            label_description = new Label { Name = "label_addressType" };
            label_isValidAddressText = new Label { Name = "label_isValidAddressText", Text = GetMultilanguageTextOrDefaultText("is_valid_address") };
            label_isValidAddress = new Label { Name = "label_isValidAddress" };
            label_statusText = new Label { Name = "label_statusText" ,Text = GetMultilanguageTextOrDefaultText("status")};
            label_status = new Label { Name = "label_status" };

            SetLabelHeightAndLocationAndIncrementCurrentHeight(label_isAddressText, LABEL_FIRST_COLUMN_LOCATION_X);
            SetLabelHeightAndLocationAndIncrementCurrentHeight(label_addressZoneText, LABEL_FIRST_COLUMN_LOCATION_X);
            SetLabelHeightAndLocationAndIncrementCurrentHeight(label_addressTypeText, LABEL_FIRST_COLUMN_LOCATION_X);
            SetLabelHeightAndLocationAndIncrementCurrentHeight(label_isValidAddressText, LABEL_FIRST_COLUMN_LOCATION_X);
            SetLabelHeightAndLocationAndIncrementCurrentHeight(label_statusText, LABEL_FIRST_COLUMN_LOCATION_X);

            // Reset so the value column starts on the same rows as the captions; both columns land
            // at y 20, 40, 60, 80 and 100.
            currentYLocation = STARTER_LABEL_LOCATION_Y;

            SetLabelHeightAndLocationAndIncrementCurrentHeight(label_isAddress, LABEL_SECOND_COLUMN_LOCATION_X);
            SetLabelHeightAndLocationAndIncrementCurrentHeight(label_addressZone, LABEL_SECOND_COLUMN_LOCATION_X);
            SetLabelHeightAndLocationAndIncrementCurrentHeight(label_description, LABEL_SECOND_COLUMN_LOCATION_X);
            SetLabelHeightAndLocationAndIncrementCurrentHeight(label_isValidAddress, LABEL_SECOND_COLUMN_LOCATION_X); 
            SetLabelHeightAndLocationAndIncrementCurrentHeight(label_status, LABEL_SECOND_COLUMN_LOCATION_X);

            // At x 115 the 15-pixel icon ends at 130, where the value column starts. At y 60 it
            // sits on the third row, just left of the description value.
            pictureBox_info.Location = new System.Drawing.Point(115, 60);
        }

        /// <summary>
        /// Returns the key unchanged when language settings are not loaded, so the control can be
        /// built before any texts are available.
        /// </summary>
        private string GetMultilanguageTextOrDefaultText(string textName)
        {
            if (!LanguageSettings.IsLoaded)
            { 
                return textName;
            }
            return LanguageSettings.GetSimpleTextValueOfGenerallyForm(textName);
        }

        /// <summary>
        /// The step added is STARTER_LABEL_LOCATION_Y (20) rather than the label height, so rows
        /// are 20 pixels apart while each label is 15 pixels high.
        /// </summary>
        private void SetLabelHeightAndLocationAndIncrementCurrentHeight(Label label, int x)
        {
            label.Location = new Point(x, currentYLocation);
            label.Height = LABEL_HEIGHT;
            currentYLocation += STARTER_LABEL_LOCATION_Y;
        }

        #region ISupportInitialize Members

        /// <summary>
        /// Until this runs, the labels built in the constructor are not children of the group box.
        /// </summary>
        public void BeginInit()
        {
            Controls.Add(label_isAddressText);
            Controls.Add(label_isAddress);
            Controls.Add(label_addressZoneText);
            Controls.Add(label_addressZone);
            Controls.Add(label_addressTypeText);
            Controls.Add(label_description);
            Controls.Add(label_isValidAddressText);
            Controls.Add(label_isValidAddress);
            Controls.Add(label_statusText);
            Controls.Add(label_status);
            Controls.Add(pictureBox_info);
        }

        public void EndInit()
        {
            // 120 pixels leaves room below the fifth row, which starts at y 100.
            Height = 120;
            pictureBox_info.Click += label_addressType_Click;
        }
        #endregion

        /// <summary>
        /// Shows the description label's text in a topmost information box, so the whole text can
        /// be read.
        /// </summary>
        private void label_addressType_Click(object sender, EventArgs e)
        {
            TopMostMessageBox.Show(label_description.Text, LanguageSettings.GetSimpleTextValueOfGenerallyForm("detailed_description"),
                 MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
