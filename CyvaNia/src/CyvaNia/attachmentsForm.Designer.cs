namespace CyvaNia
{
    internal partial class AttachmentsForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listBox_attachments;
        private System.Windows.Forms.Button button_add;
        private System.Windows.Forms.Button button_remove;
        private System.Windows.Forms.Button button_apply;
        private System.Windows.Forms.OpenFileDialog openFileDialog_attachments;
        private System.Windows.Forms.Label label_attachmentListText;
        private System.Windows.Forms.Panel panel_buttons;
        private System.Windows.Forms.Panel panel_list;
        private System.Windows.Forms.Button button_view;
        private System.Windows.Forms.Button button_moveUp;
        private System.Windows.Forms.Button button_moveDown;
        private System.Windows.Forms.ToolTip toolTip_attachment;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentsForm));
            this.listBox_attachments = new System.Windows.Forms.ListBox();
            this.button_add = new System.Windows.Forms.Button();
            this.button_remove = new System.Windows.Forms.Button();
            this.button_apply = new System.Windows.Forms.Button();
            this.openFileDialog_attachments = new System.Windows.Forms.OpenFileDialog();
            this.label_attachmentListText = new System.Windows.Forms.Label();
            this.panel_buttons = new System.Windows.Forms.Panel();
            this.panel_list = new System.Windows.Forms.Panel();
            this.button_moveUp = new System.Windows.Forms.Button();
            this.button_moveDown = new System.Windows.Forms.Button();
            this.button_view = new System.Windows.Forms.Button();
            this.toolTip_attachment = new System.Windows.Forms.ToolTip(this.components);
            this.panel_buttons.SuspendLayout();
            this.panel_list.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox_attachments
            // 
            this.listBox_attachments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_attachments.FormattingEnabled = true;
            this.listBox_attachments.Location = new System.Drawing.Point(3, 25);
            this.listBox_attachments.Name = "listBox_attachments";
            this.listBox_attachments.Size = new System.Drawing.Size(423, 108);
            this.listBox_attachments.TabIndex = 0;
            this.listBox_attachments.SelectedIndexChanged += new System.EventHandler(this.listBox_attachments_SelectedIndexChanged);
            // 
            // button_add
            // 
            this.button_add.Location = new System.Drawing.Point(7, 27);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(75, 23);
            this.button_add.TabIndex = 1;
            this.button_add.Text = "Add";
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button_remove
            // 
            this.button_remove.Enabled = false;
            this.button_remove.Location = new System.Drawing.Point(7, 57);
            this.button_remove.Name = "button_remove";
            this.button_remove.Size = new System.Drawing.Size(75, 23);
            this.button_remove.TabIndex = 2;
            this.button_remove.Text = "Remove";
            this.button_remove.UseVisualStyleBackColor = true;
            this.button_remove.Click += new System.EventHandler(this.button_remove_Click);
            // 
            // button_apply
            // 
            this.button_apply.Enabled = false;
            this.button_apply.Location = new System.Drawing.Point(7, 108);
            this.button_apply.Name = "button_apply";
            this.button_apply.Size = new System.Drawing.Size(75, 23);
            this.button_apply.TabIndex = 3;
            this.button_apply.Text = "Apply";
            this.button_apply.UseVisualStyleBackColor = true;
            this.button_apply.Click += new System.EventHandler(this.button_apply_Click);
            // 
            // openFileDialog_attachments
            // 
            this.openFileDialog_attachments.FileName = "*.pdf";
            this.openFileDialog_attachments.Filter = "PDF files (.pdf)|*.pdf";
            // 
            // label_attachmentListText
            // 
            this.label_attachmentListText.AutoSize = true;
            this.label_attachmentListText.Location = new System.Drawing.Point(2, 3);
            this.label_attachmentListText.Name = "label_attachmentListText";
            this.label_attachmentListText.Size = new System.Drawing.Size(79, 13);
            this.label_attachmentListText.TabIndex = 4;
            this.label_attachmentListText.Text = "Attachment list:";
            // 
            // panel_buttons
            // 
            this.panel_buttons.Controls.Add(this.button_add);
            this.panel_buttons.Controls.Add(this.button_remove);
            this.panel_buttons.Controls.Add(this.button_apply);
            this.panel_buttons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_buttons.Location = new System.Drawing.Point(433, 0);
            this.panel_buttons.Name = "panel_buttons";
            this.panel_buttons.Size = new System.Drawing.Size(93, 146);
            this.panel_buttons.TabIndex = 5;
            // 
            // panel_list
            // 
            this.panel_list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_list.Controls.Add(this.button_moveUp);
            this.panel_list.Controls.Add(this.button_moveDown);
            this.panel_list.Controls.Add(this.button_view);
            this.panel_list.Controls.Add(this.listBox_attachments);
            this.panel_list.Controls.Add(this.label_attachmentListText);
            this.panel_list.Location = new System.Drawing.Point(5, 4);
            this.panel_list.Name = "panel_list";
            this.panel_list.Size = new System.Drawing.Size(429, 139);
            this.panel_list.TabIndex = 6;
            // 
            // button_moveUp
            // 
            this.button_moveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_moveUp.Enabled = false;
            this.button_moveUp.Image = ((System.Drawing.Image)(resources.GetObject("button_moveUp.Image")));
            this.button_moveUp.Location = new System.Drawing.Point(404, 0);
            this.button_moveUp.Name = "button_moveUp";
            this.button_moveUp.Size = new System.Drawing.Size(22, 25);
            this.button_moveUp.TabIndex = 7;
            this.button_moveUp.UseVisualStyleBackColor = true;
            this.button_moveUp.Click += new System.EventHandler(this.button_moveUp_Click);
            // 
            // button_moveDown
            // 
            this.button_moveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_moveDown.Enabled = false;
            this.button_moveDown.Image = ((System.Drawing.Image)(resources.GetObject("button_moveDown.Image")));
            this.button_moveDown.Location = new System.Drawing.Point(381, 0);
            this.button_moveDown.Name = "button_moveDown";
            this.button_moveDown.Size = new System.Drawing.Size(22, 25);
            this.button_moveDown.TabIndex = 6;
            this.button_moveDown.UseVisualStyleBackColor = true;
            this.button_moveDown.Click += new System.EventHandler(this.button_moveDown_Click);
            // 
            // button_view
            // 
            this.button_view.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_view.Enabled = false;
            this.button_view.Image = ((System.Drawing.Image)(resources.GetObject("button_view.Image")));
            this.button_view.Location = new System.Drawing.Point(349, 0);
            this.button_view.Name = "button_view";
            this.button_view.Size = new System.Drawing.Size(22, 25);
            this.button_view.TabIndex = 5;
            this.button_view.UseVisualStyleBackColor = true;
            this.button_view.Click += new System.EventHandler(this.button_view_Click);
            // 
            // AttachmentsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 146);
            this.Controls.Add(this.panel_list);
            this.Controls.Add(this.panel_buttons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(542, 184);
            this.Name = "AttachmentsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AttachmentsForm";
            this.panel_buttons.ResumeLayout(false);
            this.panel_list.ResumeLayout(false);
            this.panel_list.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
