namespace TelleTia
{
    partial class InstallUpdatesForm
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
            this.pictureBox_logo = new System.Windows.Forms.PictureBox();
            this.label_state = new System.Windows.Forms.Label();
            this.progressBar_install = new System.Windows.Forms.ProgressBar();
            this.button_close = new System.Windows.Forms.Button();
            this.backgroundWorker_install = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_logo
            // 
            this.pictureBox_logo.Location = new System.Drawing.Point(12, 12);
            this.pictureBox_logo.Name = "pictureBox_logo";
            this.pictureBox_logo.Size = new System.Drawing.Size(156, 49);
            this.pictureBox_logo.TabIndex = 0;
            this.pictureBox_logo.TabStop = false;
            // 
            // label_state
            // 
            this.label_state.Location = new System.Drawing.Point(12, 72);
            this.label_state.Name = "label_state";
            this.label_state.Size = new System.Drawing.Size(370, 20);
            this.label_state.TabIndex = 1;
            this.label_state.Text = ".";
            // 
            // progressBar_install
            // 
            this.progressBar_install.Location = new System.Drawing.Point(12, 96);
            this.progressBar_install.Name = "progressBar_install";
            this.progressBar_install.Size = new System.Drawing.Size(370, 20);
            this.progressBar_install.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar_install.TabIndex = 2;
            // 
            // button_close
            // 
            this.button_close.Enabled = false;
            this.button_close.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.button_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_close.Location = new System.Drawing.Point(255, 124);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(127, 28);
            this.button_close.TabIndex = 3;
            this.button_close.Text = "Close";
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // backgroundWorker_install
            // 
            this.backgroundWorker_install.WorkerReportsProgress = true;
            this.backgroundWorker_install.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_install_DoWork);
            this.backgroundWorker_install.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_install_ProgressChanged);
            this.backgroundWorker_install.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_install_RunWorkerCompleted);
            // 
            // InstallUpdatesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(394, 162);
            this.Controls.Add(this.pictureBox_logo);
            this.Controls.Add(this.label_state);
            this.Controls.Add(this.progressBar_install);
            this.Controls.Add(this.button_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "InstallUpdatesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InstallUpdatesForm";
            this.Shown += new System.EventHandler(this.InstallUpdatesForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.PictureBox pictureBox_logo;
        private System.Windows.Forms.Label label_state;
        private System.Windows.Forms.ProgressBar progressBar_install;
        private System.Windows.Forms.Button button_close;
        private System.ComponentModel.BackgroundWorker backgroundWorker_install;
    }
}
