namespace CyvaNia
{
    partial class AddAddressPageForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_addressType = new System.Windows.Forms.Label();
            this.comboBox_addressType = new System.Windows.Forms.ComboBox();
            this.radioButton_3Line = new System.Windows.Forms.RadioButton();
            this.radioButton_4Line = new System.Windows.Forms.RadioButton();
            this.radioButton_5Line = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label_extended = new System.Windows.Forms.Label();
            this.textBox_addressLine1 = new Renvirel.Controls.ClipboardTextBox();
            this.textBox_addressLine2 = new System.Windows.Forms.TextBox();
            this.textBox_addressLine3 = new System.Windows.Forms.TextBox();
            this.textBox_addressLine4 = new System.Windows.Forms.TextBox();
            this.textBox_addressLine5 = new System.Windows.Forms.TextBox();
            this.label_search = new System.Windows.Forms.Label();
            this.textBox_search = new System.Windows.Forms.TextBox();
            this.listBox_addresses = new System.Windows.Forms.ListBox();
            this.button_add = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_addressType
            // 
            this.label_addressType.Location = new System.Drawing.Point(12, 15);
            this.label_addressType.Name = "label_addressType";
            this.label_addressType.Size = new System.Drawing.Size(115, 18);
            this.label_addressType.Text = "Address type";
            // 
            // comboBox_addressType
            // 
            this.comboBox_addressType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_addressType.Location = new System.Drawing.Point(130, 12);
            this.comboBox_addressType.Name = "comboBox_addressType";
            this.comboBox_addressType.Size = new System.Drawing.Size(200, 21);
            // 
            // radioButton_3Line
            // 
            this.radioButton_3Line.Location = new System.Drawing.Point(130, 40);
            this.radioButton_3Line.Name = "radioButton_3Line";
            this.radioButton_3Line.Size = new System.Drawing.Size(55, 20);
            this.radioButton_3Line.Text = "3";
            // 
            // radioButton_4Line
            // 
            this.radioButton_4Line.Location = new System.Drawing.Point(190, 40);
            this.radioButton_4Line.Name = "radioButton_4Line";
            this.radioButton_4Line.Size = new System.Drawing.Size(55, 20);
            this.radioButton_4Line.Text = "4";
            // 
            // radioButton_5Line
            // 
            this.radioButton_5Line.Location = new System.Drawing.Point(250, 40);
            this.radioButton_5Line.Name = "radioButton_5Line";
            this.radioButton_5Line.Size = new System.Drawing.Size(55, 20);
            this.radioButton_5Line.Text = "5";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 18);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(115, 18);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 18);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 151);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 18);
            // 
            // label_extended
            // 
            this.label_extended.Location = new System.Drawing.Point(12, 178);
            this.label_extended.Name = "label_extended";
            this.label_extended.Size = new System.Drawing.Size(115, 18);
            // 
            // textBox_addressLine1
            // 
            this.textBox_addressLine1.Location = new System.Drawing.Point(130, 67);
            this.textBox_addressLine1.Name = "textBox_addressLine1";
            this.textBox_addressLine1.Size = new System.Drawing.Size(200, 20);
            // 
            // textBox_addressLine2
            // 
            this.textBox_addressLine2.Location = new System.Drawing.Point(130, 94);
            this.textBox_addressLine2.Name = "textBox_addressLine2";
            this.textBox_addressLine2.Size = new System.Drawing.Size(200, 20);
            // 
            // textBox_addressLine3
            // 
            this.textBox_addressLine3.Location = new System.Drawing.Point(130, 121);
            this.textBox_addressLine3.Name = "textBox_addressLine3";
            this.textBox_addressLine3.Size = new System.Drawing.Size(200, 20);
            // 
            // textBox_addressLine4
            // 
            this.textBox_addressLine4.Location = new System.Drawing.Point(130, 148);
            this.textBox_addressLine4.Name = "textBox_addressLine4";
            this.textBox_addressLine4.Size = new System.Drawing.Size(200, 20);
            // 
            // textBox_addressLine5
            // 
            this.textBox_addressLine5.Location = new System.Drawing.Point(130, 175);
            this.textBox_addressLine5.Name = "textBox_addressLine5";
            this.textBox_addressLine5.Size = new System.Drawing.Size(200, 20);
            // 
            // label_search
            // 
            this.label_search.Location = new System.Drawing.Point(345, 15);
            this.label_search.Name = "label_search";
            this.label_search.Size = new System.Drawing.Size(200, 18);
            this.label_search.Text = "Search";
            // 
            // textBox_search
            // 
            this.textBox_search.Location = new System.Drawing.Point(345, 35);
            this.textBox_search.Name = "textBox_search";
            this.textBox_search.Size = new System.Drawing.Size(200, 20);
            this.textBox_search.TextChanged += new System.EventHandler(this.textBox_search_TextChanged);
            // 
            // listBox_addresses
            // 
            this.listBox_addresses.HorizontalScrollbar = true;
            this.listBox_addresses.Location = new System.Drawing.Point(345, 62);
            this.listBox_addresses.Name = "listBox_addresses";
            this.listBox_addresses.Size = new System.Drawing.Size(200, 134);
            this.listBox_addresses.SelectedIndexChanged += new System.EventHandler(this.listBox_addresses_SelectedIndexChanged);
            // 
            // button_add
            // 
            this.button_add.Location = new System.Drawing.Point(345, 210);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(120, 28);
            this.button_add.Text = "Add";
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(470, 210);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 28);
            this.button_cancel.Text = "Cancel";
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // AddAddressPageForm
            // 
            this.AcceptButton = this.button_add;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 250);
            this.Controls.Add(this.label_addressType);
            this.Controls.Add(this.comboBox_addressType);
            this.Controls.Add(this.radioButton_3Line);
            this.Controls.Add(this.radioButton_4Line);
            this.Controls.Add(this.radioButton_5Line);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label_extended);
            this.Controls.Add(this.textBox_addressLine1);
            this.Controls.Add(this.textBox_addressLine2);
            this.Controls.Add(this.textBox_addressLine3);
            this.Controls.Add(this.textBox_addressLine4);
            this.Controls.Add(this.textBox_addressLine5);
            this.Controls.Add(this.label_search);
            this.Controls.Add(this.textBox_search);
            this.Controls.Add(this.listBox_addresses);
            this.Controls.Add(this.button_add);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddAddressPageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AddAddressPageForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_addressType;
        private System.Windows.Forms.ComboBox comboBox_addressType;
        private System.Windows.Forms.RadioButton radioButton_3Line;
        private System.Windows.Forms.RadioButton radioButton_4Line;
        private System.Windows.Forms.RadioButton radioButton_5Line;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label_extended;
        private Renvirel.Controls.ClipboardTextBox textBox_addressLine1;
        private System.Windows.Forms.TextBox textBox_addressLine2;
        private System.Windows.Forms.TextBox textBox_addressLine3;
        private System.Windows.Forms.TextBox textBox_addressLine4;
        private System.Windows.Forms.TextBox textBox_addressLine5;
        private System.Windows.Forms.Label label_search;
        private System.Windows.Forms.TextBox textBox_search;
        private System.Windows.Forms.ListBox listBox_addresses;
        private System.Windows.Forms.Button button_add;
        private System.Windows.Forms.Button button_cancel;
    }
}
