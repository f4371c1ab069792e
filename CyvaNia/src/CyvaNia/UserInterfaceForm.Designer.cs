namespace CyvaNia
{
    partial class UserInterfaceForm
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
            this.pictureBox_preview = new System.Windows.Forms.PictureBox();
            this.trackBar_pages = new System.Windows.Forms.TrackBar();
            this.label_actualPage = new System.Windows.Forms.Label();
            this.groupBox_page = new System.Windows.Forms.GroupBox();
            this.label_addressPageText = new System.Windows.Forms.Label();
            this.label_addressPage = new System.Windows.Forms.Label();
            this.label_recipientText = new System.Windows.Forms.Label();
            this.textBox_recipient = new System.Windows.Forms.TextBox();
            this.label_recipientState = new System.Windows.Forms.Label();
            this.label_senderText = new System.Windows.Forms.Label();
            this.textBox_sender = new System.Windows.Forms.TextBox();
            this.label_senderState = new System.Windows.Forms.Label();
            this.groupBox_order = new System.Windows.Forms.GroupBox();
            this.label_sendingMode = new System.Windows.Forms.Label();
            this.comboBox_p_sendingMode = new System.Windows.Forms.ComboBox();
            this.label_extraCharges = new System.Windows.Forms.Label();
            this.comboBox_p_extraCharges = new System.Windows.Forms.ComboBox();
            this.label_printColor = new System.Windows.Forms.Label();
            this.comboBox_lp_printColor = new System.Windows.Forms.ComboBox();
            this.label_printMode = new System.Windows.Forms.Label();
            this.comboBox_lp_printMode = new System.Windows.Forms.ComboBox();
            this.label_envelopType = new System.Windows.Forms.Label();
            this.comboBox_lp_envelopType = new System.Windows.Forms.ComboBox();
            this.label_postDate = new System.Windows.Forms.Label();
            this.dateTimePicker_postDate = new System.Windows.Forms.DateTimePicker();
            this.label_senderAddress = new System.Windows.Forms.Label();
            this.comboBox_senderAddress = new System.Windows.Forms.ComboBox();
            this.button_insertSenderAddress = new System.Windows.Forms.Button();
            this.label_balanceText = new System.Windows.Forms.Label();
            this.label_balance = new System.Windows.Forms.Label();
            this.label_totalCostText = new System.Windows.Forms.Label();
            this.label_totalCost = new System.Windows.Forms.Label();
            this.listBox_errors = new System.Windows.Forms.ListBox();
            this.button_editPage = new System.Windows.Forms.Button();
            this.button_attachments = new System.Windows.Forms.Button();
            this.button_addAddressPage = new System.Windows.Forms.Button();
            this.button_connect = new System.Windows.Forms.Button();
            this.button_settings = new System.Windows.Forms.Button();
            this.button_send = new System.Windows.Forms.Button();
            this.groupBox_order.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_preview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_pages)).BeginInit();
            this.groupBox_page.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_preview
            // 
            this.pictureBox_preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_preview.Location = new System.Drawing.Point(12, 12);
            this.pictureBox_preview.Name = "pictureBox_preview";
            this.pictureBox_preview.Size = new System.Drawing.Size(349, 493);
            this.pictureBox_preview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_preview.TabIndex = 0;
            this.pictureBox_preview.TabStop = false;
            // 
            // trackBar_pages
            // 
            this.trackBar_pages.Location = new System.Drawing.Point(12, 511);
            this.trackBar_pages.Minimum = 1;
            this.trackBar_pages.Name = "trackBar_pages";
            this.trackBar_pages.Size = new System.Drawing.Size(349, 45);
            this.trackBar_pages.TabIndex = 1;
            this.trackBar_pages.Value = 1;
            this.trackBar_pages.Scroll += new System.EventHandler(this.trackBar_pages_Scroll);
            // 
            // label_actualPage
            // 
            this.label_actualPage.Location = new System.Drawing.Point(12, 556);
            this.label_actualPage.Name = "label_actualPage";
            this.label_actualPage.Size = new System.Drawing.Size(349, 20);
            this.label_actualPage.TabIndex = 2;
            this.label_actualPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox_page
            // 
            this.groupBox_page.Controls.Add(this.label_addressPageText);
            this.groupBox_page.Controls.Add(this.label_addressPage);
            this.groupBox_page.Controls.Add(this.label_recipientText);
            this.groupBox_page.Controls.Add(this.textBox_recipient);
            this.groupBox_page.Controls.Add(this.label_recipientState);
            this.groupBox_page.Controls.Add(this.label_senderText);
            this.groupBox_page.Controls.Add(this.textBox_sender);
            this.groupBox_page.Controls.Add(this.label_senderState);
            this.groupBox_page.Location = new System.Drawing.Point(375, 12);
            this.groupBox_page.Name = "groupBox_page";
            this.groupBox_page.Size = new System.Drawing.Size(420, 290);
            this.groupBox_page.TabIndex = 3;
            this.groupBox_page.TabStop = false;
            this.groupBox_page.Text = "Page";
            // 
            // label_addressPageText
            // 
            this.label_addressPageText.Location = new System.Drawing.Point(10, 22);
            this.label_addressPageText.Name = "label_addressPageText";
            this.label_addressPageText.Size = new System.Drawing.Size(120, 18);
            this.label_addressPageText.Text = "Address page:";
            // 
            // label_addressPage
            // 
            this.label_addressPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label_addressPage.Location = new System.Drawing.Point(135, 22);
            this.label_addressPage.Name = "label_addressPage";
            this.label_addressPage.Size = new System.Drawing.Size(270, 18);
            // 
            // label_recipientText
            // 
            this.label_recipientText.Location = new System.Drawing.Point(10, 48);
            this.label_recipientText.Name = "label_recipientText";
            this.label_recipientText.Size = new System.Drawing.Size(395, 18);
            this.label_recipientText.Text = "Recipient:";
            // 
            // textBox_recipient
            // 
            this.textBox_recipient.Location = new System.Drawing.Point(10, 68);
            this.textBox_recipient.Multiline = true;
            this.textBox_recipient.Name = "textBox_recipient";
            this.textBox_recipient.ReadOnly = true;
            this.textBox_recipient.Size = new System.Drawing.Size(395, 70);
            // 
            // label_recipientState
            // 
            this.label_recipientState.Location = new System.Drawing.Point(10, 142);
            this.label_recipientState.Name = "label_recipientState";
            this.label_recipientState.Size = new System.Drawing.Size(395, 18);
            // 
            // label_senderText
            // 
            this.label_senderText.Location = new System.Drawing.Point(10, 166);
            this.label_senderText.Name = "label_senderText";
            this.label_senderText.Size = new System.Drawing.Size(395, 18);
            this.label_senderText.Text = "Sender:";
            // 
            // textBox_sender
            // 
            this.textBox_sender.Location = new System.Drawing.Point(10, 186);
            this.textBox_sender.Multiline = true;
            this.textBox_sender.Name = "textBox_sender";
            this.textBox_sender.ReadOnly = true;
            this.textBox_sender.Size = new System.Drawing.Size(395, 70);
            // 
            // label_senderState
            // 
            this.label_senderState.Location = new System.Drawing.Point(10, 260);
            this.label_senderState.Name = "label_senderState";
            this.label_senderState.Size = new System.Drawing.Size(395, 18);
            // 
            // label_sendingMode
            // 
            this.label_sendingMode.Location = new System.Drawing.Point(10, 25);
            this.label_sendingMode.Name = "label_sendingMode";
            this.label_sendingMode.Size = new System.Drawing.Size(130, 18);
            this.label_sendingMode.Text = "Sending mode:";
            // 
            // comboBox_p_sendingMode
            // 
            this.comboBox_p_sendingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_p_sendingMode.Location = new System.Drawing.Point(145, 22);
            this.comboBox_p_sendingMode.Name = "comboBox_p_sendingMode";
            this.comboBox_p_sendingMode.Size = new System.Drawing.Size(260, 21);
            // 
            // label_extraCharges
            // 
            this.label_extraCharges.Location = new System.Drawing.Point(10, 52);
            this.label_extraCharges.Name = "label_extraCharges";
            this.label_extraCharges.Size = new System.Drawing.Size(130, 18);
            this.label_extraCharges.Text = "Extras:";
            // 
            // comboBox_p_extraCharges
            // 
            this.comboBox_p_extraCharges.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_p_extraCharges.Location = new System.Drawing.Point(145, 49);
            this.comboBox_p_extraCharges.Name = "comboBox_p_extraCharges";
            this.comboBox_p_extraCharges.Size = new System.Drawing.Size(260, 21);
            // 
            // label_printColor
            // 
            this.label_printColor.Location = new System.Drawing.Point(10, 79);
            this.label_printColor.Name = "label_printColor";
            this.label_printColor.Size = new System.Drawing.Size(130, 18);
            this.label_printColor.Text = "Print colour:";
            // 
            // comboBox_lp_printColor
            // 
            this.comboBox_lp_printColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_lp_printColor.Location = new System.Drawing.Point(145, 76);
            this.comboBox_lp_printColor.Name = "comboBox_lp_printColor";
            this.comboBox_lp_printColor.Size = new System.Drawing.Size(260, 21);
            // 
            // label_printMode
            // 
            this.label_printMode.Location = new System.Drawing.Point(10, 106);
            this.label_printMode.Name = "label_printMode";
            this.label_printMode.Size = new System.Drawing.Size(130, 18);
            this.label_printMode.Text = "Print mode:";
            // 
            // comboBox_lp_printMode
            // 
            this.comboBox_lp_printMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_lp_printMode.Location = new System.Drawing.Point(145, 103);
            this.comboBox_lp_printMode.Name = "comboBox_lp_printMode";
            this.comboBox_lp_printMode.Size = new System.Drawing.Size(260, 21);
            // 
            // label_envelopType
            // 
            this.label_envelopType.Location = new System.Drawing.Point(10, 133);
            this.label_envelopType.Name = "label_envelopType";
            this.label_envelopType.Size = new System.Drawing.Size(130, 18);
            this.label_envelopType.Text = "Envelope:";
            // 
            // comboBox_lp_envelopType
            // 
            this.comboBox_lp_envelopType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_lp_envelopType.Location = new System.Drawing.Point(145, 130);
            this.comboBox_lp_envelopType.Name = "comboBox_lp_envelopType";
            this.comboBox_lp_envelopType.Size = new System.Drawing.Size(260, 21);
            // 
            // label_postDate
            // 
            this.label_postDate.Location = new System.Drawing.Point(10, 160);
            this.label_postDate.Name = "label_postDate";
            this.label_postDate.Size = new System.Drawing.Size(130, 18);
            this.label_postDate.Text = "Post date:";
            // 
            // dateTimePicker_postDate
            // 
            this.dateTimePicker_postDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_postDate.Location = new System.Drawing.Point(145, 157);
            this.dateTimePicker_postDate.Name = "dateTimePicker_postDate";
            this.dateTimePicker_postDate.Size = new System.Drawing.Size(260, 20);
            this.dateTimePicker_postDate.ValueChanged += new System.EventHandler(this.dateTimePicker_postDate_ValueChanged);
            // 
            // label_senderAddress
            // 
            this.label_senderAddress.Location = new System.Drawing.Point(10, 187);
            this.label_senderAddress.Name = "label_senderAddress";
            this.label_senderAddress.Size = new System.Drawing.Size(130, 18);
            this.label_senderAddress.Text = "Sender:";
            // 
            // comboBox_senderAddress
            // 
            this.comboBox_senderAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_senderAddress.Location = new System.Drawing.Point(145, 184);
            this.comboBox_senderAddress.Name = "comboBox_senderAddress";
            this.comboBox_senderAddress.Size = new System.Drawing.Size(160, 21);
            // 
            // button_insertSenderAddress
            // 
            this.button_insertSenderAddress.Location = new System.Drawing.Point(310, 183);
            this.button_insertSenderAddress.Name = "button_insertSenderAddress";
            this.button_insertSenderAddress.Size = new System.Drawing.Size(95, 23);
            this.button_insertSenderAddress.Text = "Insert";
            this.button_insertSenderAddress.Click += new System.EventHandler(this.button_insertSenderAddress_Click);
            // 
            // groupBox_order
            // 
            this.groupBox_order.Controls.Add(this.label_sendingMode);
            this.groupBox_order.Controls.Add(this.comboBox_p_sendingMode);
            this.groupBox_order.Controls.Add(this.label_extraCharges);
            this.groupBox_order.Controls.Add(this.comboBox_p_extraCharges);
            this.groupBox_order.Controls.Add(this.label_printColor);
            this.groupBox_order.Controls.Add(this.comboBox_lp_printColor);
            this.groupBox_order.Controls.Add(this.label_printMode);
            this.groupBox_order.Controls.Add(this.comboBox_lp_printMode);
            this.groupBox_order.Controls.Add(this.label_envelopType);
            this.groupBox_order.Controls.Add(this.comboBox_lp_envelopType);
            this.groupBox_order.Controls.Add(this.label_postDate);
            this.groupBox_order.Controls.Add(this.dateTimePicker_postDate);
            this.groupBox_order.Controls.Add(this.label_senderAddress);
            this.groupBox_order.Controls.Add(this.comboBox_senderAddress);
            this.groupBox_order.Controls.Add(this.button_insertSenderAddress);
            this.groupBox_order.Location = new System.Drawing.Point(375, 308);
            this.groupBox_order.Name = "groupBox_order";
            this.groupBox_order.Size = new System.Drawing.Size(420, 222);
            this.groupBox_order.TabStop = false;
            this.groupBox_order.Text = "Order";
            // 
            // label_balanceText
            // 
            this.label_balanceText.Location = new System.Drawing.Point(810, 18);
            this.label_balanceText.Name = "label_balanceText";
            this.label_balanceText.Size = new System.Drawing.Size(90, 18);
            this.label_balanceText.Text = "Balance:";
            // 
            // label_balance
            // 
            this.label_balance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label_balance.Location = new System.Drawing.Point(900, 18);
            this.label_balance.Name = "label_balance";
            this.label_balance.Size = new System.Drawing.Size(110, 18);
            this.label_balance.Text = "-";
            // 
            // label_totalCostText
            // 
            this.label_totalCostText.Location = new System.Drawing.Point(810, 40);
            this.label_totalCostText.Name = "label_totalCostText";
            this.label_totalCostText.Size = new System.Drawing.Size(90, 18);
            this.label_totalCostText.Text = "Total cost:";
            // 
            // label_totalCost
            // 
            this.label_totalCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label_totalCost.Location = new System.Drawing.Point(900, 40);
            this.label_totalCost.Name = "label_totalCost";
            this.label_totalCost.Size = new System.Drawing.Size(110, 18);
            this.label_totalCost.Text = "-";
            // 
            // listBox_errors
            // 
            this.listBox_errors.HorizontalScrollbar = true;
            this.listBox_errors.Location = new System.Drawing.Point(810, 68);
            this.listBox_errors.Name = "listBox_errors";
            this.listBox_errors.Size = new System.Drawing.Size(200, 212);
            // 
            // button_editPage
            // 
            this.button_editPage.Location = new System.Drawing.Point(810, 298);
            this.button_editPage.Name = "button_editPage";
            this.button_editPage.Size = new System.Drawing.Size(200, 28);
            this.button_editPage.Text = "Edit page";
            this.button_editPage.Click += new System.EventHandler(this.button_editPage_Click);
            // 
            // button_attachments
            // 
            this.button_attachments.Location = new System.Drawing.Point(810, 332);
            this.button_attachments.Name = "button_attachments";
            this.button_attachments.Size = new System.Drawing.Size(200, 28);
            this.button_attachments.Text = "Attachments";
            this.button_attachments.Click += new System.EventHandler(this.button_attachments_Click);
            // 
            // button_addAddressPage
            // 
            this.button_addAddressPage.Location = new System.Drawing.Point(810, 366);
            this.button_addAddressPage.Name = "button_addAddressPage";
            this.button_addAddressPage.Size = new System.Drawing.Size(200, 28);
            this.button_addAddressPage.Text = "Address page";
            this.button_addAddressPage.Click += new System.EventHandler(this.button_addAddressPage_Click);
            // 
            // button_connect
            // 
            this.button_connect.Location = new System.Drawing.Point(810, 400);
            this.button_connect.Name = "button_connect";
            this.button_connect.Size = new System.Drawing.Size(200, 28);
            this.button_connect.Text = "Connect";
            this.button_connect.Click += new System.EventHandler(this.button_connect_Click);
            // 
            // button_settings
            // 
            this.button_settings.Location = new System.Drawing.Point(810, 434);
            this.button_settings.Name = "button_settings";
            this.button_settings.Size = new System.Drawing.Size(200, 28);
            this.button_settings.Text = "Settings";
            this.button_settings.Click += new System.EventHandler(this.button_settings_Click);
            // 
            // button_send
            // 
            this.button_send.Enabled = false;
            this.button_send.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.button_send.Location = new System.Drawing.Point(810, 540);
            this.button_send.Name = "button_send";
            this.button_send.Size = new System.Drawing.Size(200, 36);
            this.button_send.Text = "Send";
            this.button_send.Click += new System.EventHandler(this.button_send_Click);
            // 
            // UserInterfaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1022, 588);
            this.Controls.Add(this.pictureBox_preview);
            this.Controls.Add(this.trackBar_pages);
            this.Controls.Add(this.label_actualPage);
            this.Controls.Add(this.groupBox_page);
            this.Controls.Add(this.groupBox_order);
            this.Controls.Add(this.label_balanceText);
            this.Controls.Add(this.label_balance);
            this.Controls.Add(this.label_totalCostText);
            this.Controls.Add(this.label_totalCost);
            this.Controls.Add(this.listBox_errors);
            this.Controls.Add(this.button_editPage);
            this.Controls.Add(this.button_attachments);
            this.Controls.Add(this.button_addAddressPage);
            this.Controls.Add(this.button_connect);
            this.Controls.Add(this.button_settings);
            this.Controls.Add(this.button_send);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "UserInterfaceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UserInterfaceForm";
            this.Shown += new System.EventHandler(this.UserInterfaceForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UserInterfaceForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_preview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_pages)).EndInit();
            this.groupBox_page.ResumeLayout(false);
            this.groupBox_order.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox_preview;
        private System.Windows.Forms.TrackBar trackBar_pages;
        private System.Windows.Forms.Label label_actualPage;
        private System.Windows.Forms.GroupBox groupBox_page;
        private System.Windows.Forms.Label label_addressPageText;
        private System.Windows.Forms.Label label_addressPage;
        private System.Windows.Forms.Label label_recipientText;
        private System.Windows.Forms.TextBox textBox_recipient;
        private System.Windows.Forms.Label label_recipientState;
        private System.Windows.Forms.Label label_senderText;
        private System.Windows.Forms.TextBox textBox_sender;
        private System.Windows.Forms.Label label_senderState;
        private System.Windows.Forms.GroupBox groupBox_order;
        private System.Windows.Forms.Label label_sendingMode;
        private System.Windows.Forms.ComboBox comboBox_p_sendingMode;
        private System.Windows.Forms.Label label_extraCharges;
        private System.Windows.Forms.ComboBox comboBox_p_extraCharges;
        private System.Windows.Forms.Label label_printColor;
        private System.Windows.Forms.ComboBox comboBox_lp_printColor;
        private System.Windows.Forms.Label label_printMode;
        private System.Windows.Forms.ComboBox comboBox_lp_printMode;
        private System.Windows.Forms.Label label_envelopType;
        private System.Windows.Forms.ComboBox comboBox_lp_envelopType;
        private System.Windows.Forms.Label label_postDate;
        private System.Windows.Forms.DateTimePicker dateTimePicker_postDate;
        private System.Windows.Forms.Label label_senderAddress;
        private System.Windows.Forms.ComboBox comboBox_senderAddress;
        private System.Windows.Forms.Button button_insertSenderAddress;
        private System.Windows.Forms.Label label_balanceText;
        private System.Windows.Forms.Label label_balance;
        private System.Windows.Forms.Label label_totalCostText;
        private System.Windows.Forms.Label label_totalCost;
        private System.Windows.Forms.ListBox listBox_errors;
        private System.Windows.Forms.Button button_editPage;
        private System.Windows.Forms.Button button_attachments;
        private System.Windows.Forms.Button button_addAddressPage;
        private System.Windows.Forms.Button button_connect;
        private System.Windows.Forms.Button button_settings;
        private System.Windows.Forms.Button button_send;
    }
}
