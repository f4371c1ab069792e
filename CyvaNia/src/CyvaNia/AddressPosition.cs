/*
 * Ties one address region on a letter to three controls: a picture box, an edit panel and an info
 * group box. It also tracks whether the user forced the address, marked it for overwrite or
 * reverted it. The constructor fills the group box from the AddressBox data, colours the picture
 * box border by validity and wires the mouse handlers. Clicking the picture box loads the box's
 * trimmed content into the panel and raises the panel above it. The panel's Forced, Overwrite and
 * Cancel buttons then set IsForced, IsSignedToSave and the status. Each status change is written
 * to the group box and raised through StatusChanged, and callers read the edited text back with
 * GetAddressLines or GetAddressLinesWithConstrains.
 */
using Renvirel;
using Renvirel.Language;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renvirel.Document;

namespace CyvaNia
{
    internal class AddressPosition
    {
        public AddressPositonPictureBox PictureBox;
        public AddressPositionPanel Panel;
        public AddressPositionGroupBox GroupBox;
        public AddressBox AddressBox;
        public AddressBoxType AddressBoxType;
        /// <summary>
        /// True while the edit panel is shown: the picture box click makes it visible and Cancel
        /// hides it again.
        /// </summary>
        public bool IsEdited { get { return Panel.Visible; } }
        private AddressPositionStatusType addressPositonStatusType;
        private ToolTip toolTip;
        /// <summary>
        /// Setting the status looks up its enum name as the status label text and then notifies
        /// StatusChanged subscribers, so assign this property rather than the field whenever the
        /// group box and listeners must follow.
        /// </summary>
        public AddressPositionStatusType AddressPositonStatusType
        {
            get { return addressPositonStatusType; }
            set
            {
                addressPositonStatusType = value;
                GroupBox.label_status.Text = GetSimpleLanguageText(value.ToString());
                if (StatusChanged != null)
                {
                    StatusChanged(this, new StatusChangedEventArgs(value));
                }
            }
        }

        /// <summary>
        /// Set by the Forced button and cleared by Cancel.
        /// </summary>
        public bool IsForced;
        /// <summary>
        /// Set by the Overwrite button and cleared by Cancel.
        /// </summary>
        public bool IsSignedToSave;
        public event StatusChangedEventHandler StatusChanged;

        public AddressPosition(AddressBoxType addressBoxType, AddressPositonPictureBox addressPictureBox,
     AddressPositionPanel addressPanel, AddressPositionGroupBox groupBox, AddressBox addressBox)
        {
            AddressBoxType = addressBoxType;
            PictureBox = addressPictureBox;
            Panel = addressPanel;
            GroupBox = groupBox;
            AddressBox = addressBox;
            // The panel takes the picture box's position and is sent behind it, so it stays
            // covered until a click on the picture box brings it to the front.
            Panel.Location = PictureBox.Location;
            Panel.SendToBack();
            // The text is loaded before the buttons are reset. A text change makes the panel show
            // its Overwrite and Cancel buttons, and SetButtonsToDefaultVisible hides them again.
            Panel.RtbText = AddressBox.TrimmedActualContent;
            SetButtonsToDefaultVisible();
            if (AddressBox.ContainsAddress())
            {
                GroupBox.label_isAddress.Text = GetSimpleLanguageText("yes");
                GroupBox.label_addressZone.Text = GetSimpleLanguageText(AddressBox.Data.Zone.ToString());
                GroupBox.label_description.Text = AddressBox.Data.Description;
                // These six localized strings are the standard descriptions. A non-empty
                // description matching none of them makes the info picture visible, and the group
                // box turns that picture into a click that shows the full text. An empty
                // description, or one equal to the localized "forced" text, leaves the picture
                // hidden.
                string geographicalAddress = Renvirel.Language.LanguageSettings.GetSimpleTextValueOfGenerallyForm("geographical_address");
                string postboxAddress = Renvirel.Language.LanguageSettings.GetSimpleTextValueOfGenerallyForm("postbox_address");
                string accentedPostCode = Renvirel.Language.LanguageSettings.GetSimpleTextValueOfGenerallyForm("accentuated_postcode");
                string europeAddress = Renvirel.Language.LanguageSettings.GetSimpleTextValueOfGenerallyForm("europe_address");
                string overlayed = Renvirel.Language.LanguageSettings.GetSimpleTextValueOfGenerallyForm("overlayed");
                string forced = Renvirel.Language.LanguageSettings.GetSimpleTextValueOfGenerallyForm("forced");
                List<string> list = new List<string>() { geographicalAddress, postboxAddress ,accentedPostCode ,europeAddress,overlayed,forced};
                if (!list.Contains(AddressBox.Data.Description) && !string.IsNullOrEmpty(AddressBox.Data.Description))
                {
                    GroupBox.pictureBox_info.Visible = true;
                }
                GroupBox.label_isValidAddress.Text = AddressBox.Data.IsValidAddress ? GetSimpleLanguageText("yes") : GetSimpleLanguageText("no");
            }
            else
            {
                GroupBox.label_isAddress.Text = GetSimpleLanguageText("no");
                GroupBox.label_description.Text = GetSimpleLanguageText("address_not_found");
                GroupBox.label_isValidAddress.Text = GetSimpleLanguageText("no");
                GroupBox.label_addressZone.Text = GetSimpleLanguageText("unknow");
                GroupBox.label_addressZone.Visible = true;
            }
            // Written to the label directly rather than through AddressPositonStatusType, so no
            // StatusChanged event is raised at construction and the status field keeps its default
            // until a button changes it.
            GroupBox.label_status.Text = GetSimpleLanguageText("Original");
            // The picture box click opens the editor; the three panel button handlers below drive
            // the force, overwrite and revert states.
            PictureBox.MouseClick += new MouseEventHandler(addressPositionPictureBox_MouseClick);
            Panel.ForcedButton.MouseClick += new MouseEventHandler(addressPositionPanel_ForcedButton_MouseClick);
            Panel.OverwriteButton.MouseClick += new MouseEventHandler(addressPositionPanel_SaveButton_MouseClick);
            Panel.CancelButton.MouseClick += new MouseEventHandler(addressPositionPanel_CancelButton_MouseClick);
        }

        /// <summary>
        /// Disables editing of the address when it is not enabled and adds a warning tooltip.
        /// </summary>
        public AddressPosition(AddressBoxType addressBoxType, AddressPositonPictureBox addressPictureBox,
    AddressPositionPanel addressPanel, AddressPositionGroupBox groupBox, AddressBox addressBox,bool isEnabledMainAddressEditing)
            : this(addressBoxType, addressPictureBox, addressPanel, groupBox, addressBox)
        {
            // Only the Overwrite and Cancel buttons and the text are locked. The Forced button
            // stays usable, so an address can still be forced while editing is off.
            if (!isEnabledMainAddressEditing)
            {
                Panel.CancelButton.Enabled = false;
                Panel.OverwriteButton.Enabled = false;
                Panel.RichTextBox.ReadOnly = true;
                toolTip = new ToolTip { InitialDelay = 200, ToolTipTitle = LanguageSettings.GetSimpleTextValueOfGenerallyForm("notification") };
                toolTip.ToolTipIcon = ToolTipIcon.Warning;
                toolTip.SetToolTip(Panel.RichTextBox, LanguageSettings.GetSimpleTextValueOfGenerallyForm("address_of_recipient_modify_only_one_letter"));
            }
        }

        /// <summary>
        /// Looks the name up among the LetterForm texts; this is how enum names such as Forced or
        /// Original become status label text.
        /// </summary>
        private string GetSimpleLanguageText(string name)
        {
           return LanguageSettings.GetSimpleTextValueOfForm("LetterForm", name);
        }

        /// <summary>
        /// A valid address gets a green border with Forced hidden, and an invalid one gets a red
        /// border with Forced shown. With no address Forced is shown and the border colour is left
        /// as it was. In every case Overwrite and Cancel end up hidden.
        /// </summary>
        private void SetButtonsToDefaultVisible()
        {
            if (AddressBox.ContainsAddress())
            {
                if (AddressBox.Data.IsValidAddress)
                {
                    PictureBox.BorderColor = System.Drawing.Color.Green;
                    Panel.ForcedButton.Visible = false;
                }
                else
                {
                    PictureBox.BorderColor = System.Drawing.Color.Red;
                    Panel.ForcedButton.Visible = true;
                }
            }
            else
            {
                Panel.ForcedButton.Visible = true;
            }
            Panel.SetEditButtonVisibles(false);
        }
        /// <summary>
        /// Throws unless the panel text holds at least one newline, so null or single-line text is
        /// rejected. For "Name\nStreet\nCity" the result has three entries, and a trailing newline
        /// adds an empty last entry.
        /// </summary>
        public List<string> GetAddressLinesWithConstrains()
        {
            if (Panel.RtbText == null || !Panel.RtbText.Contains('\n'))
            {
                throw new RenvirelException("AddressLines must are non empty and contains more than one line.");
            }
            return Panel.RichTextBox.Text.Split('\n').ToList();
        }

        /// <summary>
        /// Splits on '\n' with no check: empty text yields one empty entry, and "A\n" yields "A"
        /// followed by an empty string.
        /// </summary>
        public List<string> GetAddressLines()
        {
            return Panel.RichTextBox.Text.Split('\n').ToList();
        }

        /// <summary>
        /// Reloads the AddressBox content on every open, so edits left from an earlier open are
        /// replaced. The button reset follows the text load for the same reason as in the
        /// constructor.
        /// </summary>
        private void addressPositionPictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            Panel.RichTextBox.Text = AddressBox.TrimmedActualContent;
            SetButtonsToDefaultVisible();
            Panel.BringToFront();
            Panel.Visible = true;
        }

        /// <summary>
        /// Forcing hides its own button and shows Cancel, so the mark can be reverted.
        /// </summary>
        private void addressPositionPanel_ForcedButton_MouseClick(object sender, MouseEventArgs e)
        {
            IsForced = true;
            AddressPositonStatusType = AddressPositionStatusType.Forced;
            Panel.ForcedButton.Visible = false;
            Panel.CancelButton.Visible = true;
        }

        /// <summary>
        /// Only the Overwrite button is hidden here; Cancel keeps the visibility the text change
        /// gave it.
        /// </summary>
        private void addressPositionPanel_SaveButton_MouseClick(object sender, MouseEventArgs e)
        {
            IsSignedToSave = true;
            AddressPositonStatusType = AddressPositionStatusType.SignedToOverWrite;
            Panel.OverwriteButton.Visible = false;
        }

        /// <summary>
        /// Reverting clears the overwrite and force marks and puts the picture box back on top.
        /// </summary>
        private void addressPositionPanel_CancelButton_MouseClick(object sender, MouseEventArgs e)
        {
            PictureBox.BringToFront();
            IsSignedToSave = false;
            IsForced = false;
            Panel.SetEditButtonVisibles(false);
            AddressPositonStatusType = AddressPositionStatusType.Original;
            Panel.Visible = false;
        }
    }
}
