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
            // UserInterfaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(808, 584);
            this.Controls.Add(this.pictureBox_preview);
            this.Controls.Add(this.trackBar_pages);
            this.Controls.Add(this.label_actualPage);
            this.Controls.Add(this.groupBox_page);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "UserInterfaceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UserInterfaceForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_preview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_pages)).EndInit();
            this.groupBox_page.ResumeLayout(false);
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
    }
}
