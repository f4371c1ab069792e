/*
 * An edit surface for an address: a rich text box with three 24-pixel buttons for Forced,
 * Overwrite and Cancel stacked down its right edge. Position and size can also be read or set in
 * millimetres, converted through MeasureTransfer at a fixed 80 DPI. EndInit does the final layout
 * and wiring: the panel re-lays out its children on every resize, and any text change makes
 * Overwrite and Cancel visible. AddressPosition hides those two again through
 * SetEditButtonVisibles and attaches the button actions.
 */
using System;
using System.ComponentModel;
using Renvirel.Processing;
using System.Drawing;
using System.Windows.Forms;
using CyvaNia.Properties;

namespace CyvaNia
{
    internal class AddressPositionPanel : Panel, ISupportMilimeter, System.ComponentModel.ISupportInitialize
    {
        private const int BUTTON_WIDTH = 24;
        private const int BUTTON_HEIGHT = 24;
        private RichTextBox richTextBox;
        private Button forcedButton;
        private Button overwriteButton;
        private Button cancelButton;
        private ToolTip toolTip_info;

        /// <summary>
        /// Fixed conversion resolution for the millimetre properties, independent of the actual
        /// screen DPI.
        /// </summary>
        private static int FormDPI = 80;

        /// <summary>
        /// The getter converts the pixel Location to millimetres and the setter converts back.
        /// Point holds whole numbers, so a value read back after setting may differ slightly from
        /// the one set.
        /// </summary>
        [Category("Custom"), Description("Set the location by milimeter.")]
        public Point LocationInMiliMeter
        {
            get
            {
                return new Point(Renvirel.Utils.MeasureTransfer.PixelToMilimeter(Location.X, FormDPI),
                    Renvirel.Utils.MeasureTransfer.PixelToMilimeter(Location.Y, FormDPI));
            }
            set
            {
                Location = new Point(Renvirel.Utils.MeasureTransfer.MilimeterToPixel(value.X, FormDPI),
                   Renvirel.Utils.MeasureTransfer.MilimeterToPixel(value.Y, FormDPI));
            }
        }

        [Category("Custom"), Description("Set the size by milimeter.")]
        public Size SizeInMilimeter
        {
            get
            {
                return new Size(Renvirel.Utils.MeasureTransfer.PixelToMilimeter(Size.Width, FormDPI),
                    Renvirel.Utils.MeasureTransfer.PixelToMilimeter(Size.Height, FormDPI));
            }
            set
            {
                Size = new Size(Renvirel.Utils.MeasureTransfer.MilimeterToPixel(value.Width, FormDPI),
                   Renvirel.Utils.MeasureTransfer.MilimeterToPixel(value.Height, FormDPI));
            }
        }

        /// <summary>
        /// Passes through to the rich text box text. Setting it raises TextChanged, and once
        /// EndInit has run that shows the edit buttons.
        /// </summary>
        public string RtbText
        {
            get { return richTextBox.Text; }
            set { richTextBox.Text = value; }
        }

        public Font RtbFont
        {
            get { return richTextBox.Font; }
            set { richTextBox.Font = value; }
        }

        /// <summary>
        /// Browsable(false) keeps these child controls out of the designer property grid;
        /// AddressPosition uses them to hook clicks and toggle visibility.
        /// </summary>
        [Browsable(false)]
        public RichTextBox RichTextBox
        {
            get { return richTextBox; }
            set { richTextBox = value; }
        }

        [Browsable(false)]
        public Button ForcedButton
        {
            get { return forcedButton; }
            set { forcedButton = value; }
        }

        [Browsable(false)]
        public Button OverwriteButton
        {
            get { return overwriteButton; }
            set { overwriteButton = value; }
        }

        [Browsable(false)]
        public Button CancelButton
        {
            get { return cancelButton; }
            set { cancelButton = value; }
        }

        public AddressPositionPanel()
        {
            BorderStyle = BorderStyle.None;
            BackColor = Color.White;

            toolTip_info = new ToolTip { InitialDelay = 100, ToolTipTitle = GetMultilanguageTextOrDefaultText("description_of_component") };
            richTextBox = new RichTextBox { Location = new Point(0, 0), Name = "rtb" };
                     
            forcedButton = new Button { Width = BUTTON_WIDTH, Height = BUTTON_HEIGHT,Name = "btn_ok", FlatStyle = FlatStyle.Flat };
            forcedButton.FlatAppearance.BorderColor = Color.White;
            forcedButton.FlatAppearance.MouseOverBackColor = Color.LightGray;
            forcedButton.BackgroundImage = BitmapManager.ReSize(Resources.ok_icon, 22, 22);
            // These positions use the panel's width at construction time.
            // ResizeRichTextBoxAndSetButtonLocation replaces them in EndInit and on every resize.
            forcedButton.Location = new Point(Location.X + Width - forcedButton.Width, 0);
            forcedButton.Cursor = Cursors.Hand;
            SetToolTip(forcedButton, GetMultilanguageTextOrDefaultText("accept_current_address_position"), ToolTipIcon.Info); 

            overwriteButton = new Button { Width = BUTTON_WIDTH, Height = BUTTON_HEIGHT, Name = "btn_overwrite", FlatStyle = FlatStyle.Flat };
            overwriteButton.FlatAppearance.BorderColor = Color.White;
            overwriteButton.FlatAppearance.MouseOverBackColor = Color.LightGreen;
            overwriteButton.BackgroundImage = BitmapManager.ReSize(Resources.anchor, 22, 22);
            overwriteButton.Location = new Point(Location.X + Width - forcedButton.Width, forcedButton.Height + 2);
            overwriteButton.Cursor = Cursors.Hand;
            SetToolTip(overwriteButton, GetMultilanguageTextOrDefaultText("sign_edited_address_to_overwrite"), ToolTipIcon.Info); 

            cancelButton = new Button { Width = BUTTON_WIDTH, Height = BUTTON_HEIGHT, Name = "btn_cancel", FlatStyle = FlatStyle.Flat };
            cancelButton.FlatAppearance.BorderColor = Color.White;
            cancelButton.FlatAppearance.MouseOverBackColor = Color.LightGray;
            // This icon is scaled to the full 24-pixel button, while the other two buttons use 22.
            cancelButton.BackgroundImage = BitmapManager.ReSize(Resources.cancel, BUTTON_WIDTH, BUTTON_HEIGHT);
            cancelButton.Location = new Point(Location.X + Width - forcedButton.Width, 52);
            cancelButton.Cursor = Cursors.Hand;
            SetToolTip(cancelButton, GetMultilanguageTextOrDefaultText("revert_original_address"), ToolTipIcon.Info);
        }

        private string GetMultilanguageTextOrDefaultText(string textName)
        {
            if (!Renvirel.Language.LanguageSettings.IsLoaded)
            {
                return textName;
            }
            return Renvirel.Language.LanguageSettings.GetSimpleTextValueOfGenerallyForm(textName);
        }

        /// <summary>
        /// One ToolTip serves all three buttons, and ToolTipIcon is a single property of it, so the
        /// icon set last applies to every caption.
        /// </summary>
        private void SetToolTip(Control controlt, string caption, ToolTipIcon icon)
        {
            toolTip_info.SetToolTip(controlt, caption);
            toolTip_info.ToolTipIcon = icon;
        }
        /// <summary>
        /// The rich text box fills the panel minus one button width, and the buttons stack at y 0,
        /// 26 and 52 (24 pixels plus a 2-pixel gap). For a 200 by 80 panel the text box is 176 by
        /// 80 and the buttons sit at x 176.
        /// </summary>
        private void ResizeRichTextBoxAndSetButtonLocation()
        {
            richTextBox.Size = new Size(Size.Width - forcedButton.Width, Height);
            forcedButton.Location = new Point(Width - forcedButton.Width, 0);
            overwriteButton.Location = new Point(Width - forcedButton.Width, 26);
            cancelButton.Location = new Point(Width - forcedButton.Width, 52);
        }

        #region ISupportInitialize Members

        /// <summary>
        /// Must run before EndInit, which lays out and wires these same children.
        /// </summary>
        public void BeginInit()
        {
            Controls.Add(richTextBox);
            Controls.Add(forcedButton);
            Controls.Add(overwriteButton);
            Controls.Add(cancelButton);
        }
        /// <summary>
        /// The handlers are attached only here, so text set before EndInit does not reveal the edit
        /// buttons.
        /// </summary>
        public void EndInit()
        {
            ResizeRichTextBoxAndSetButtonLocation();
            Resize += new EventHandler(AddressPositionPanel_Resize);
            richTextBox.TextChanged += new EventHandler(richTextBox_TextChanged);
            overwriteButton.Click += new EventHandler(saveButton_Click);
            cancelButton.Click += new EventHandler(cancelButton_Click);
        }
        #endregion

        private void AddressPositionPanel_Resize(object sender, EventArgs e)
        {
            ResizeRichTextBoxAndSetButtonLocation();
        }

        private void richTextBox_TextChanged(object sender, EventArgs e)
        {
            SetEditButtonVisibles(true);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows or hides Overwrite and Cancel together; visibility of the Forced button is managed
        /// separately by AddressPosition.
        /// </summary>
        public void SetEditButtonVisibles(bool areVisible)
        {
            overwriteButton.Visible = areVisible;
            cancelButton.Visible = areVisible;
        }


    }
}
