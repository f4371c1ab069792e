namespace TelleTia
{
    partial class UpdaterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NotifyIcon notifyIconBallon;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdaterForm));
            this.notifyIconBallon = new System.Windows.Forms.NotifyIcon(this.components);
            this.label_versionCurrentText = new System.Windows.Forms.Label();
            this.label_versionAvaibleText = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_versionCurrent = new System.Windows.Forms.Label();
            this.label_versionAvaible = new System.Windows.Forms.Label();
            this.richTextBox_description = new System.Windows.Forms.RichTextBox();
            this.button_update = new System.Windows.Forms.Button();
            this.timer_checkUpdates = new System.Windows.Forms.Timer(this.components);
            this.button_checkUpdates = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIconBallon
            // 
            this.notifyIconBallon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconBallon.Icon")));
            this.notifyIconBallon.Text = "Telletia";
            this.notifyIconBallon.Visible = true;
            this.notifyIconBallon.BalloonTipClicked += new System.EventHandler(this.notifyIcon_BalloonTipClicked);
            this.notifyIconBallon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            // 
            // label_versionCurrentText
            // 
            this.label_versionCurrentText.AutoSize = true;
            this.label_versionCurrentText.Location = new System.Drawing.Point(6, 5);
            this.label_versionCurrentText.Name = "label_versionCurrentText";
            this.label_versionCurrentText.Size = new System.Drawing.Size(81, 13);
            this.label_versionCurrentText.TabIndex = 0;
            this.label_versionCurrentText.Text = "Current version:";
            // 
            // label_versionAvaibleText
            // 
            this.label_versionAvaibleText.AutoSize = true;
            this.label_versionAvaibleText.Location = new System.Drawing.Point(6, 24);
            this.label_versionAvaibleText.Name = "label_versionAvaibleText";
            this.label_versionAvaibleText.Size = new System.Drawing.Size(82, 13);
            this.label_versionAvaibleText.TabIndex = 1;
            this.label_versionAvaibleText.Text = "Avaible version:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_versionCurrent);
            this.panel1.Controls.Add(this.label_versionAvaible);
            this.panel1.Controls.Add(this.label_versionCurrentText);
            this.panel1.Controls.Add(this.label_versionAvaibleText);
            this.panel1.Location = new System.Drawing.Point(2, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(338, 43);
            this.panel1.TabIndex = 2;
            // 
            // label_versionCurrent
            // 
            this.label_versionCurrent.AutoSize = true;
            this.label_versionCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label_versionCurrent.Location = new System.Drawing.Point(117, 5);
            this.label_versionCurrent.Name = "label_versionCurrent";
            this.label_versionCurrent.Size = new System.Drawing.Size(11, 13);
            this.label_versionCurrent.TabIndex = 3;
            this.label_versionCurrent.Text = ".";
            // 
            // label_versionAvaible
            // 
            this.label_versionAvaible.AutoSize = true;
            this.label_versionAvaible.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label_versionAvaible.Location = new System.Drawing.Point(117, 23);
            this.label_versionAvaible.Name = "label_versionAvaible";
            this.label_versionAvaible.Size = new System.Drawing.Size(11, 13);
            this.label_versionAvaible.TabIndex = 4;
            this.label_versionAvaible.Text = ".";
            // 
            // richTextBox_description
            // 
            this.richTextBox_description.Location = new System.Drawing.Point(7, 59);
            this.richTextBox_description.Name = "richTextBox_description";
            this.richTextBox_description.Size = new System.Drawing.Size(524, 149);
            this.richTextBox_description.TabIndex = 3;
            this.richTextBox_description.Text = "";
            // 
            // button_update
            // 
            this.button_update.Enabled = false;
            this.button_update.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.button_update.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.button_update.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_update.Location = new System.Drawing.Point(404, 212);
            this.button_update.Name = "button_update";
            this.button_update.Size = new System.Drawing.Size(127, 28);
            this.button_update.TabIndex = 5;
            this.button_update.Text = "Update";
            this.button_update.UseVisualStyleBackColor = true;
            this.button_update.Click += new System.EventHandler(this.button_update_Click);
            // 
            // timer_checkUpdates
            // 
            this.timer_checkUpdates.Interval = 18000000;
            this.timer_checkUpdates.Tick += new System.EventHandler(this.timer_checkUpdates_Tick);
            // 
            // button_checkUpdates
            // 
            this.button_checkUpdates.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.button_checkUpdates.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.button_checkUpdates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_checkUpdates.Location = new System.Drawing.Point(271, 212);
            this.button_checkUpdates.Name = "button_checkUpdates";
            this.button_checkUpdates.Size = new System.Drawing.Size(127, 28);
            this.button_checkUpdates.TabIndex = 6;
            this.button_checkUpdates.Text = "Check Updates";
            this.button_checkUpdates.UseVisualStyleBackColor = true;
            this.button_checkUpdates.Click += new System.EventHandler(this.button_checkUpdates_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(375, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(156, 49);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // UpdaterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(537, 245);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button_checkUpdates);
            this.Controls.Add(this.button_update);
            this.Controls.Add(this.richTextBox_description);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "UpdaterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UpdaterForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UpdaterForm_FormClosed);
            this.Shown += new System.EventHandler(this.UpdaterForm_Shown);
            this.SizeChanged += new System.EventHandler(this.UpdaterForm_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.MenuItem menuItem_close;
        private System.Windows.Forms.MenuItem menuItem_display;
        private System.Windows.Forms.MenuItem menuItem_checkingForUpdates;
        private System.Windows.Forms.ContextMenu contextMenu_Updater = new System.Windows.Forms.ContextMenu();
        private System.Windows.Forms.Label label_versionCurrentText;
        private System.Windows.Forms.Label label_versionAvaibleText;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_versionCurrent;
        private System.Windows.Forms.Label label_versionAvaible;
        private System.Windows.Forms.RichTextBox richTextBox_description;
        private System.Windows.Forms.Button button_update;
        private System.Windows.Forms.Timer timer_checkUpdates;
        private System.Windows.Forms.Button button_checkUpdates;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
