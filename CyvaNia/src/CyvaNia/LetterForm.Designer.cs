namespace CyvaNia
{
    internal partial class LetterForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LetterForm));
            this.groupBox_pageType = new System.Windows.Forms.GroupBox();
            this.radioButton_otherPage = new System.Windows.Forms.RadioButton();
            this.radioButton_addressPage = new System.Windows.Forms.RadioButton();
            this.button_overWrite = new RenvirelButton();
            this.addressPositionGroupBox_return = new AddressPositionGroupBox();
            this.addressPositionGroupBox_main = new AddressPositionGroupBox();
            this.panel_letter = new System.Windows.Forms.Panel();
            this.addressPositonPictureBox_return = new AddressPositonPictureBox();
            this.addressPositonPictureBox_main = new AddressPositonPictureBox();
            this.addressPositionPanel_main = new AddressPositionPanel();
            this.addressPositionPanel_return = new AddressPositionPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox_pageType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addressPositionGroupBox_return)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPositionGroupBox_main)).BeginInit();
            this.panel_letter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addressPositonPictureBox_return)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPositonPictureBox_main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPositionPanel_main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPositionPanel_return)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_pageType
            // 
            this.groupBox_pageType.Controls.Add(this.radioButton_otherPage);
            this.groupBox_pageType.Controls.Add(this.radioButton_addressPage);
            this.groupBox_pageType.Location = new System.Drawing.Point(3, 3);
            this.groupBox_pageType.Name = "groupBox_pageType";
            this.groupBox_pageType.Size = new System.Drawing.Size(175, 65);
            this.groupBox_pageType.TabIndex = 62;
            this.groupBox_pageType.TabStop = false;
            this.groupBox_pageType.Text = "PageType";
            // 
            // radioButton_otherPage
            // 
            this.radioButton_otherPage.AutoSize = true;
            this.radioButton_otherPage.Location = new System.Drawing.Point(6, 40);
            this.radioButton_otherPage.Name = "radioButton_otherPage";
            this.radioButton_otherPage.Size = new System.Drawing.Size(78, 17);
            this.radioButton_otherPage.TabIndex = 13;
            this.radioButton_otherPage.TabStop = true;
            this.radioButton_otherPage.Text = "Other page";
            this.radioButton_otherPage.UseVisualStyleBackColor = true;
            // 
            // radioButton_addressPage
            // 
            this.radioButton_addressPage.AutoSize = true;
            this.radioButton_addressPage.Location = new System.Drawing.Point(6, 19);
            this.radioButton_addressPage.Name = "radioButton_addressPage";
            this.radioButton_addressPage.Size = new System.Drawing.Size(90, 17);
            this.radioButton_addressPage.TabIndex = 12;
            this.radioButton_addressPage.TabStop = true;
            this.radioButton_addressPage.Text = "Address page";
            this.radioButton_addressPage.UseVisualStyleBackColor = true;
            // 
            // button_overWrite
            // 
            this.button_overWrite.Enabled = false;
            this.button_overWrite.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.button_overWrite.FlatAppearance.BorderSize = 2;
            this.button_overWrite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_overWrite.Location = new System.Drawing.Point(74, 1);
            this.button_overWrite.Name = "button_overWrite";
            this.button_overWrite.Size = new System.Drawing.Size(91, 32);
            this.button_overWrite.TabIndex = 11;
            this.button_overWrite.Text = "Overwrite";
            this.button_overWrite.UseVisualStyleBackColor = true;
            this.button_overWrite.Click += new System.EventHandler(this.button_overWrite_Click);
            // 
            // addressPositionGroupBox_return
            // 
            this.addressPositionGroupBox_return.Location = new System.Drawing.Point(3, 74);
            this.addressPositionGroupBox_return.Name = "addressPositionGroupBox_return";
            this.addressPositionGroupBox_return.Size = new System.Drawing.Size(239, 120);
            this.addressPositionGroupBox_return.TabIndex = 10;
            this.addressPositionGroupBox_return.TabStop = false;
            this.addressPositionGroupBox_return.Text = "Return";
            // 
            // addressPositionGroupBox_main
            // 
            this.addressPositionGroupBox_main.Location = new System.Drawing.Point(3, 200);
            this.addressPositionGroupBox_main.Name = "addressPositionGroupBox_main";
            this.addressPositionGroupBox_main.Size = new System.Drawing.Size(239, 120);
            this.addressPositionGroupBox_main.TabIndex = 2;
            this.addressPositionGroupBox_main.TabStop = false;
            this.addressPositionGroupBox_main.Text = "Main";
            // 
            // panel_letter
            // 
            this.panel_letter.BackColor = System.Drawing.SystemColors.Control;
            this.panel_letter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_letter.BackgroundImage")));
            this.panel_letter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel_letter.Controls.Add(this.addressPositonPictureBox_return);
            this.panel_letter.Controls.Add(this.addressPositonPictureBox_main);
            this.panel_letter.Controls.Add(this.addressPositionPanel_main);
            this.panel_letter.Controls.Add(this.addressPositionPanel_return);
            this.panel_letter.Location = new System.Drawing.Point(12, 22);
            this.panel_letter.Name = "panel_letter";
            this.panel_letter.Size = new System.Drawing.Size(742, 380);
            this.panel_letter.TabIndex = 0;
            this.panel_letter.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_letter_MouseClick);
            // 
            // addressPositonPictureBox_return
            // 
            this.addressPositonPictureBox_return.BackColor = System.Drawing.Color.Gray;
            this.addressPositonPictureBox_return.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.addressPositonPictureBox_return.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.addressPositonPictureBox_return.BorderWidth = 4;
            this.addressPositonPictureBox_return.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addressPositonPictureBox_return.Location = new System.Drawing.Point(47, 47);
            this.addressPositonPictureBox_return.LocationInMiliMeter = new System.Drawing.Point(15, 15);
            this.addressPositonPictureBox_return.Name = "addressPositonPictureBox_return";
            this.addressPositonPictureBox_return.Size = new System.Drawing.Size(283, 79);
            this.addressPositonPictureBox_return.SizeInMilimeter = new System.Drawing.Size(90, 25);
            this.addressPositonPictureBox_return.TabIndex = 6;
            this.addressPositonPictureBox_return.TabStop = false;
            // 
            // addressPositonPictureBox_main
            // 
            this.addressPositonPictureBox_main.BackColor = System.Drawing.Color.Gray;
            this.addressPositonPictureBox_main.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.addressPositonPictureBox_main.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.addressPositonPictureBox_main.BorderWidth = 4;
            this.addressPositonPictureBox_main.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addressPositonPictureBox_main.Location = new System.Drawing.Point(394, 167);
            this.addressPositonPictureBox_main.LocationInMiliMeter = new System.Drawing.Point(125, 53);
            this.addressPositonPictureBox_main.Name = "addressPositonPictureBox_main";
            this.addressPositonPictureBox_main.Size = new System.Drawing.Size(283, 142);
            this.addressPositonPictureBox_main.SizeInMilimeter = new System.Drawing.Size(90, 45);
            this.addressPositonPictureBox_main.TabIndex = 5;
            this.addressPositonPictureBox_main.TabStop = false;
            // 
            // addressPositionPanel_main
            // 
            this.addressPositionPanel_main.BackColor = System.Drawing.Color.White;
            this.addressPositionPanel_main.Location = new System.Drawing.Point(394, 315);
            this.addressPositionPanel_main.LocationInMiliMeter = new System.Drawing.Point(125, 100);
            this.addressPositionPanel_main.Name = "addressPositionPanel_main";
            this.addressPositionPanel_main.RtbFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.addressPositionPanel_main.RtbText = "";
            this.addressPositionPanel_main.Size = new System.Drawing.Size(309, 142);
            this.addressPositionPanel_main.SizeInMilimeter = new System.Drawing.Size(98, 45);
            this.addressPositionPanel_main.TabIndex = 4;
            this.addressPositionPanel_main.Visible = false;
            // 
            // addressPositionPanel_return
            // 
            this.addressPositionPanel_return.BackColor = System.Drawing.Color.White;
            this.addressPositionPanel_return.Location = new System.Drawing.Point(47, 132);
            this.addressPositionPanel_return.LocationInMiliMeter = new System.Drawing.Point(15, 42);
            this.addressPositionPanel_return.Name = "addressPositionPanel_return";
            this.addressPositionPanel_return.RtbFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.addressPositionPanel_return.RtbText = "";
            this.addressPositionPanel_return.Size = new System.Drawing.Size(309, 79);
            this.addressPositionPanel_return.SizeInMilimeter = new System.Drawing.Size(98, 25);
            this.addressPositionPanel_return.TabIndex = 3;
            this.addressPositionPanel_return.Visible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.groupBox_pageType);
            this.flowLayoutPanel1.Controls.Add(this.addressPositionGroupBox_return);
            this.flowLayoutPanel1.Controls.Add(this.addressPositionGroupBox_main);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(760, 22);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(249, 369);
            this.flowLayoutPanel1.TabIndex = 63;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button_overWrite);
            this.panel1.Location = new System.Drawing.Point(3, 326);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(239, 33);
            this.panel1.TabIndex = 63;
            // 
            // LetterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1018, 403);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel_letter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LetterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LetterForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LetterForm_FormClosing);
            this.groupBox_pageType.ResumeLayout(false);
            this.groupBox_pageType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addressPositionGroupBox_return)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPositionGroupBox_main)).EndInit();
            this.panel_letter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.addressPositonPictureBox_return)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPositonPictureBox_main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPositionPanel_main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressPositionPanel_return)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel_letter;
        private AddressPositionPanel addressPositionPanel_return;
        private AddressPositionPanel addressPositionPanel_main;
        private AddressPositonPictureBox addressPositonPictureBox_return;
        private AddressPositonPictureBox addressPositonPictureBox_main;
        private AddressPositionGroupBox addressPositionGroupBox_main;
        private AddressPositionGroupBox addressPositionGroupBox_return;
        private RenvirelButton button_overWrite;
        private System.Windows.Forms.GroupBox groupBox_pageType;
        private System.Windows.Forms.RadioButton radioButton_otherPage;
        private System.Windows.Forms.RadioButton radioButton_addressPage;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
    }
}
