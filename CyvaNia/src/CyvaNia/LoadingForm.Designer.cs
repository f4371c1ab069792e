namespace CyvaNia
{
    internal partial class LoadingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingForm));
            this.panel_processPages = new System.Windows.Forms.Panel();
            this.label_longTime = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lb_process = new System.Windows.Forms.Label();
            this.panel_processPages.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_processPages
            // 
            this.panel_processPages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_processPages.Controls.Add(this.label_longTime);
            this.panel_processPages.Controls.Add(this.progressBar);
            this.panel_processPages.Controls.Add(this.lb_process);
            this.panel_processPages.Location = new System.Drawing.Point(-1, -1);
            this.panel_processPages.Name = "panel_processPages";
            this.panel_processPages.Size = new System.Drawing.Size(495, 93);
            this.panel_processPages.TabIndex = 2;
            // 
            // label_longTime
            // 
            this.label_longTime.AutoSize = true;
            this.label_longTime.Location = new System.Drawing.Point(11, 64);
            this.label_longTime.Name = "label_longTime";
            this.label_longTime.Size = new System.Drawing.Size(78, 13);
            this.label_longTime.TabIndex = 3;
            this.label_longTime.Text = "label_longTime";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 34);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(468, 23);
            this.progressBar.TabIndex = 2;
            this.progressBar.Value = 1;
            // 
            // lb_process
            // 
            this.lb_process.AutoSize = true;
            this.lb_process.Location = new System.Drawing.Point(10, 13);
            this.lb_process.Name = "lb_process";
            this.lb_process.Size = new System.Drawing.Size(108, 13);
            this.lb_process.TabIndex = 0;
            this.lb_process.Text = "Oldalak feldolgozása:";
            // 
            // LoadingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 85);
            this.Controls.Add(this.panel_processPages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LoadingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hibridlevél feldolgozás";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoadingForm_FormClosing);
            this.Shown += new System.EventHandler(this.LoadingForm_Shown);
            this.MouseEnter += new System.EventHandler(this.LoadingForm_MouseEnter);
            this.panel_processPages.ResumeLayout(false);
            this.panel_processPages.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lb_process;
        private System.Windows.Forms.Panel panel_processPages;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label_longTime;

    }
}
