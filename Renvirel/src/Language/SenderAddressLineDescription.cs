/*
 * Keeps address-line labels and text boxes in step with an address-type combo box and three- or
 * four-line radio buttons. The constructor stores the controls, forces the four-line layout,
 * subscribes its handlers and sets the initial label texts. Every handler ends by refreshing the
 * labels from the AddAddressPageForm texts in LanguageSettings. Subclasses reach the controls
 * through the protected fields and can extend ClearAddressLines.
 */
using System;
using System.Windows.Forms;
using Renvirel.Controls;

namespace Renvirel.Language
{
	public class SenderAddressLineDescription
	{
		protected Label label1;
        protected Label label2;
        protected Label label3;
        protected Label label4;
        protected ClipboardTextBox textBox_addressLine1;
        protected TextBox textBox_addressLine2;
        protected TextBox textBox_addressLine3;
        protected TextBox textBox_addressLine4;
        protected ComboBox comboBox_addressType;
        protected RadioButton radioButton_3Line;
        protected RadioButton radioButton_4Line;

		public SenderAddressLineDescription(Label label1, Label label2, Label label3, Label label4, ClipboardTextBox textBox_addressLine1, TextBox textBox_addressLine2, TextBox textBox_addressLine3, TextBox textBox_addressLine4, ComboBox comboBox_addressType, RadioButton radioButton_3Line, RadioButton radioButton_4Line)
		{
			this.label1 = label1;
			this.label2 = label2;
			this.label3 = label3;
			this.label4 = label4;

			this.textBox_addressLine1 = textBox_addressLine1;
			this.textBox_addressLine2 = textBox_addressLine2;
			this.textBox_addressLine3 = textBox_addressLine3;
			this.textBox_addressLine4 = textBox_addressLine4;

			this.comboBox_addressType = comboBox_addressType;
			this.radioButton_3Line = radioButton_3Line;
			this.radioButton_4Line = radioButton_4Line;

			// Set before the handlers are attached, so this initial check triggers none of them.
			// The three-line button stays disabled until the combo selects type 2.
			this.radioButton_4Line.Checked = true;
			this.radioButton_3Line.Enabled = false;

			// These subscriptions come first, so a subclass subscribing to the same events has its
			// handlers run after these.
			this.comboBox_addressType.SelectedIndexChanged += new EventHandler(comboBox_addressType_SelectedIndexChanged);
			this.radioButton_3Line.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			this.radioButton_4Line.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			UpdateLabelTexts();
        }

		/// <summary>
		/// Four-line texts use keys label1 to label4 with a suffix for each address type: _c, _pb,
		/// _ap and _eu for indexes 0 to 3. Any other index, such as -1 with nothing selected,
		/// leaves the labels unchanged.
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
			else if (this.radioButton_3Line.Checked)
			{
				label1.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label1_ap");
				label2.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label3_ap");
				label3.Text = LanguageSettings.GetSimpleTextValueOfForm("AddAddressPageForm", "label4_ap");
			}
		}

		/// <summary>
		/// Only type 2 enables three lines. Type 3 forces four lines, and the other types keep four
		/// enabled but move a three-line choice back to four.
		/// </summary>
		private void comboBox_addressType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.comboBox_addressType.SelectedIndex == 2)
			{
				this.radioButton_3Line.Enabled = true;
			}
			else if (comboBox_addressType.SelectedIndex == 3)
			{
				this.radioButton_3Line.Enabled = false;
                this.radioButton_4Line.Enabled = true;
				this.radioButton_4Line.Checked = true;
			}
			else
			{
				this.radioButton_3Line.Enabled = false;
                this.radioButton_4Line.Enabled = true;
				if (this.radioButton_3Line.Checked)
				{
                    this.radioButton_4Line.Checked = true;
				}
			}

			UpdateLabelTexts();
		}

		/// <summary>
		/// Shared by both radio buttons, so it checks their states instead of the sender, and the
		/// layout follows whichever button is checked.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButton_4Line.Checked)
			{
				this.textBox_addressLine4.Visible = true;
				this.label4.Visible = true;
			}
			else if (this.radioButton_3Line.Checked)
			{
				this.textBox_addressLine4.Visible = false;
				this.label4.Visible = false;
			}
			UpdateLabelTexts();
		}

		/// <summary>
		/// Virtual so subclasses with more lines can clear those too after calling this.
		/// </summary>
		public virtual void ClearAddressLines()
		{
			textBox_addressLine1.Clear();
			textBox_addressLine2.Clear();
			textBox_addressLine3.Clear();
			textBox_addressLine4.Clear();
		}
    }
}
