using Renvirel.Controls;

namespace CyvaNia.Forms
{
    partial class BrowsePdfForm
    {
        private System.ComponentModel.IContainer components;
        private RenvirelButton button_process;
        private System.Windows.Forms.TextBox textBox_fileName;
        private RenvirelButton button_browse;
        private System.Windows.Forms.TextBox textBox_description;
        private System.Windows.Forms.Panel panel_browse;
        private System.Windows.Forms.TextBox textBox_title;
        private System.Windows.Forms.ProgressBar progressBar_checkPageSize;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowsePdfForm));
            this.button_process = new RenvirelButton();
            this.textBox_fileName = new System.Windows.Forms.TextBox();
            this.button_browse = new RenvirelButton();
            this.textBox_description = new System.Windows.Forms.TextBox();
            this.panel_browse = new System.Windows.Forms.Panel();
            this.progressBar_checkPageSize = new System.Windows.Forms.ProgressBar();
            this.textBox_title = new System.Windows.Forms.TextBox();
            this.panel_browse.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_process
            // 
            this.button_process.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.button_process.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_process.Location = new System.Drawing.Point(187, 104);
            this.button_process.Name = "button_process";
            this.button_process.Size = new System.Drawing.Size(137, 23);
            this.button_process.TabIndex = 1;
            this.button_process.Text = "Start processing";
            this.button_process.UseVisualStyleBackColor = true;
            this.button_process.Click += new System.EventHandler(this.button_process_Click);
            // 
            // textBox_fileName
            // 
            this.textBox_fileName.Location = new System.Drawing.Point(76, 76);
            this.textBox_fileName.Name = "textBox_fileName";
            this.textBox_fileName.Size = new System.Drawing.Size(248, 20);
            this.textBox_fileName.TabIndex = 2;
            // 
            // button_browse
            // 
            this.button_browse.AllowDrop = true;
            this.button_browse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_browse.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.button_browse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_browse.Image = ((System.Drawing.Image)(resources.GetObject("button_browse.Image")));
            this.button_browse.Location = new System.Drawing.Point(7, 5);
            this.button_browse.Name = "button_browse";
            this.button_browse.Size = new System.Drawing.Size(65, 91);
            this.button_browse.TabIndex = 3;
            this.button_browse.UseVisualStyleBackColor = true;
            this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
            this.button_browse.DragDrop += new System.Windows.Forms.DragEventHandler(this.button_browse_DragDrop);
            this.button_browse.DragEnter += new System.Windows.Forms.DragEventHandler(this.button_browse_DragEnter);
            // 
            // textBox_description
            // 
            this.textBox_description.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_description.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBox_description.Location = new System.Drawing.Point(78, 5);
            this.textBox_description.Multiline = true;
            this.textBox_description.Name = "textBox_description";
            this.textBox_description.ReadOnly = true;
            this.textBox_description.Size = new System.Drawing.Size(264, 66);
            this.textBox_description.TabIndex = 4;
            this.textBox_description.Text = "Lehetősége van nyomtatás nélkül kijelölni a postázandó PDF formátumú dokumentumot. Ehhez kattintson a bal oldali ikonra, majd tallózza be a fájlt vagy húzza azt az ikonra.";
            // 
            // panel_browse
            // 
            this.panel_browse.Controls.Add(this.progressBar_checkPageSize);
            this.panel_browse.Controls.Add(this.button_browse);
            this.panel_browse.Controls.Add(this.textBox_description);
            this.panel_browse.Controls.Add(this.button_process);
            this.panel_browse.Controls.Add(this.textBox_fileName);
            this.panel_browse.Location = new System.Drawing.Point(6, 34);
            this.panel_browse.Name = "panel_browse";
            this.panel_browse.Size = new System.Drawing.Size(332, 133);
            this.panel_browse.TabIndex = 5;
            // 
            // progressBar_checkPageSize
            // 
            this.progressBar_checkPageSize.Location = new System.Drawing.Point(7, 104);
            this.progressBar_checkPageSize.Name = "progressBar_checkPageSize";
            this.progressBar_checkPageSize.Size = new System.Drawing.Size(174, 23);
            this.progressBar_checkPageSize.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar_checkPageSize.TabIndex = 5;
            this.progressBar_checkPageSize.Value = 1;
            this.progressBar_checkPageSize.Visible = false;
            // 
            // textBox_title
            // 
            this.textBox_title.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBox_title.Location = new System.Drawing.Point(82, 12);
            this.textBox_title.Multiline = true;
            this.textBox_title.Name = "textBox_title";
            this.textBox_title.ReadOnly = true;
            this.textBox_title.Size = new System.Drawing.Size(256, 20);
            this.textBox_title.TabIndex = 6;
            this.textBox_title.Text = "Pdf dokumentum tallózása";
            // 
            // BrowsePdfForm
            // 
            this.AcceptButton = this.button_process;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(345, 174);
            this.Controls.Add(this.textBox_title);
            this.Controls.Add(this.panel_browse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "BrowsePdfForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Postázandó dokumentum kijelölése";
            this.panel_browse.ResumeLayout(false);
            this.panel_browse.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
