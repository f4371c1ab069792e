/*
 * Extends the sender address-line controller with a fifth text box, its label and a five-line
 * radio button. The constructor attaches its own handlers to the five-line button and the
 * address-type combo box, alongside the handlers the base class already attached to the combo and
 * the three- and four-line buttons. Because its combo handler is subscribed later, it runs after
 * the base one, so its enablement and label texts are the final ones. Label texts come from
 * LanguageSettings keys of the AddAddressPageForm form, chosen by line count and address type.
 * ClearAddressLines extends the base clearing to the fifth box.
 */
using System;
using System.Windows.Forms;
using Renvirel.Controls;

namespace Renvirel.Language
{
	public class MainAddressLineDescription : SenderAddressLineDescription
	{
        private Label label5;
        private TextBox textBox_addressLine5;
        private RadioButton radioButton_5Line;

		public MainAddressLineDescription(Label label1, Label label2, Label label3, Label label4, Label label_extended, ClipboardTextBox textBox_addressLine1, TextBox textBox_addressLine2, TextBox textBox_addressLine3, TextBox textBox_addressLine4, TextBox textBox_addressLine5, ComboBox comboBox_addressType, RadioButton radioButton_3Line, RadioButton radioButton_4Line, RadioButton radioButton_5Line)
			: base(label1, label2, label3, label4, textBox_addressLine1, textBox_addressLine2, textBox_addressLine3, textBox_addressLine4, comboBox_addressType, radioButton_3Line, radioButton_4Line)
		{
			// The label_extended argument becomes label5, the label beside the fifth box.
			this.label5 = label_extended;
			this.textBox_addressLine5 = textBox_addressLine5;
			this.radioButton_5Line = radioButton_5Line;

			// The three- and four-line buttons already reach the base handler. This class hears
			// about them only through the five-line button's CheckedChanged, which fires whenever
			// that button is checked or unchecked.
			this.radioButton_5Line.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			// Subscribed after the base constructor's subscription, so this handler runs second
			// and its label texts replace those the base wrote.
			this.comboBox_addressType.SelectedIndexChanged += new EventHandler(comboBox_addressType_SelectedIndexChanged);

			// The base constructor has already selected four lines, so the fifth row starts hidden
			// and empty.
			label5.Visible = false;
			textBox_addressLine5.Visible = false;
			textBox_addressLine5.Clear();
			UpdateLabelTexts();
		}

		/// <summary>
		/// Five-line layouts insert an extra key. For types 0 and 1 it goes second, pushing the
		/// four-line keys down one label, and for type 2 it goes third. Example: type 1 with five
		/// lines gives label1_pb, label_extend_pb, label2_pb, label3_pb and label4_pb. Type 3 has
		/// no five-line branch, because the combo handler forces four lines for it.
		/// </summary>
		private void UpdateLabelTexts()
		{
			if (this.radioButton_4Line.Checked)
			{
				if (this.comboBox_addressType.SelectedIndex == 0)
				{
					label1.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label1_c");
					label2.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label2_c");
					label3.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label3_c");
					label4.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label4_c");
				}
				else if (this.comboBox_addressType.SelectedIndex == 1)
				{
					label1.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label1_pb");
					label2.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label2_pb");
					label3.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label3_pb");
					label4.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label4_pb");
				}
				else if (this.comboBox_addressType.SelectedIndex == 2)
				{
					label1.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label1_ap");
					label2.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label2_ap");
					label3.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label3_ap");
					label4.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label4_ap");
				}
				else if (this.comboBox_addressType.SelectedIndex == 3)
				{
					label1.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label1_eu");
					label2.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label2_eu");
					label3.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label3_eu");
					label4.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label4_eu");
				}
			}
			else if (this.radioButton_5Line.Checked)
			{
				if (this.comboBox_addressType.SelectedIndex == 0)
				{
					label1.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label1_c");
					label2.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label_extend_c");
					label3.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label2_c");
					label4.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label3_c");
					label5.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label4_c");
				}
				else if (this.comboBox_addressType.SelectedIndex == 1)
				{
					label1.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label1_pb");
					label2.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label_extend_pb");
					label3.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label2_pb");
					label4.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label3_pb");
					label5.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label4_pb");
				}
				if (this.comboBox_addressType.SelectedIndex == 2)
				{
					label1.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label1_ap");
					label2.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label2_ap");
					label3.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label_extend_ap");
					label4.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label3_ap");
					label5.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label4_ap");
				}
			}
			else if (this.radioButton_3Line.Checked)
			{
				label1.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label1_ap");
				label2.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label3_ap");
				label3.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label4_ap");
			}
		}

		/// <summary>
		/// Type 2 allows all three layouts. Type 3 forces four lines with five disabled. Other
		/// types allow four or five and move a three-line choice to four. The labels are refreshed
		/// afterwards in every case.
		/// </summary>
		private void comboBox_addressType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.comboBox_addressType.SelectedIndex == 2)
			{
				this.radioButton_3Line.Enabled = true;
				// Type 2 has a five-line layout too, which type 3 may have disabled.
				this.radioButton_5Line.Enabled = true;
			}
			else if (comboBox_addressType.SelectedIndex == 3)
			{
				this.radioButton_3Line.Enabled = false;
                this.radioButton_4Line.Enabled = true;
				this.radioButton_5Line.Enabled = false;
				this.radioButton_4Line.Checked = true;
			}
			else
			{
				this.radioButton_3Line.Enabled = false;
                this.radioButton_4Line.Enabled = true;
                this.radioButton_5Line.Enabled = true;
				if (this.radioButton_3Line.Checked)
				{
                    this.radioButton_4Line.Checked = true;
				}
			}

			UpdateLabelTexts();
		}

        /// <summary>
        /// Reads all three buttons' states rather than the sender, so unchecking the five-line
        /// button lands in whichever branch matches the button now checked. Hidden boxes are also
        /// cleared, so a line that is not shown holds no text.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton_5Line.Checked)
            {
                this.textBox_addressLine4.Visible = true;
                this.textBox_addressLine5.Visible = true;
				this.label4.Visible = true;
				this.label5.Visible = true;
            }
            else if (this.radioButton_4Line.Checked)
            {
                this.textBox_addressLine4.Visible = true;
                this.textBox_addressLine5.Visible = false;
                this.label4.Visible = true;
				this.label5.Visible = false;
				this.textBox_addressLine5.Clear();
            }
            else if (this.radioButton_3Line.Checked)
            {
                this.textBox_addressLine4.Visible = false;
                this.textBox_addressLine5.Visible = false;
                this.label4.Visible = false;
                this.label5.Visible = false;
                this.textBox_addressLine4.Clear();
                this.textBox_addressLine5.Clear();
			}
			UpdateLabelTexts();
        }

		/// <summary>
		/// Clears lines one to four through the base class, then the fifth box this class adds.
		/// </summary>
		public override void ClearAddressLines()
		{
			base.ClearAddressLines();
			textBox_addressLine5.Clear();
		}
	}
}
