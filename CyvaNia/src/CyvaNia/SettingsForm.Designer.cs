namespace CyvaNia
{
    partial class SettingsForm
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
            this.tabControl_settings = new System.Windows.Forms.TabControl();
            this.tabPage_connection = new System.Windows.Forms.TabPage();
            this.tabPage_language = new System.Windows.Forms.TabPage();
            this.tabPage_addresses = new System.Windows.Forms.TabPage();
            this.tabPage_consignmentIdTemplate = new System.Windows.Forms.TabPage();
            this.tabPage_outputBuffering = new System.Windows.Forms.TabPage();
            this.label_companyId = new System.Windows.Forms.Label();
            this.textBox_companyId = new System.Windows.Forms.TextBox();
            this.label_userName = new System.Windows.Forms.Label();
            this.textBox_userName = new System.Windows.Forms.TextBox();
            this.button_testConnection = new System.Windows.Forms.Button();
            this.label_language = new System.Windows.Forms.Label();
            this.comboBox_language = new System.Windows.Forms.ComboBox();
            this.listBox_addresses = new System.Windows.Forms.ListBox();
            this.textBox_addressLines = new System.Windows.Forms.TextBox();
            this.button_addAddress = new System.Windows.Forms.Button();
            this.button_removeAddress = new System.Windows.Forms.Button();
            this.button_setDefaultAddress = new System.Windows.Forms.Button();
            this.label_defaultAddressText = new System.Windows.Forms.Label();
            this.label_defaultAddress = new System.Windows.Forms.Label();
            this.label_consignmentIdTemplate = new System.Windows.Forms.Label();
            this.textBox_consignmentIdTemplate = new System.Windows.Forms.TextBox();
            this.checkBox_useOutputBuffering = new System.Windows.Forms.CheckBox();
            this.button_save = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.tabControl_settings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_settings
            // 
            this.tabControl_settings.Location = new System.Drawing.Point(8, 8);
            this.tabControl_settings.Name = "tabControl_settings";
            this.tabControl_settings.Size = new System.Drawing.Size(440, 250);
            this.tabControl_settings.Controls.Add(this.tabPage_connection);
            this.tabControl_settings.Controls.Add(this.tabPage_language);
            this.tabControl_settings.Controls.Add(this.tabPage_addresses);
            this.tabControl_settings.Controls.Add(this.tabPage_consignmentIdTemplate);
            this.tabControl_settings.Controls.Add(this.tabPage_outputBuffering);
            // 
            // tabPage_connection
            // 
            this.tabPage_connection.Controls.Add(this.label_companyId);
            this.tabPage_connection.Controls.Add(this.textBox_companyId);
            this.tabPage_connection.Controls.Add(this.label_userName);
            this.tabPage_connection.Controls.Add(this.textBox_userName);
            this.tabPage_connection.Controls.Add(this.button_testConnection);
            this.tabPage_connection.Name = "tabPage_connection";
            this.tabPage_connection.Text = "tabPage_connection";
            // 
            // tabPage_language
            // 
            this.tabPage_language.Controls.Add(this.label_language);
            this.tabPage_language.Controls.Add(this.comboBox_language);
            this.tabPage_language.Name = "tabPage_language";
            this.tabPage_language.Text = "tabPage_language";
            // 
            // tabPage_addresses
            // 
            this.tabPage_addresses.Controls.Add(this.listBox_addresses);
            this.tabPage_addresses.Controls.Add(this.textBox_addressLines);
            this.tabPage_addresses.Controls.Add(this.button_addAddress);
            this.tabPage_addresses.Controls.Add(this.button_removeAddress);
            this.tabPage_addresses.Controls.Add(this.button_setDefaultAddress);
            this.tabPage_addresses.Controls.Add(this.label_defaultAddressText);
            this.tabPage_addresses.Controls.Add(this.label_defaultAddress);
            this.tabPage_addresses.Name = "tabPage_addresses";
            this.tabPage_addresses.Text = "tabPage_addresses";
            // 
            // tabPage_consignmentIdTemplate
            // 
            this.tabPage_consignmentIdTemplate.Controls.Add(this.label_consignmentIdTemplate);
            this.tabPage_consignmentIdTemplate.Controls.Add(this.textBox_consignmentIdTemplate);
            this.tabPage_consignmentIdTemplate.Name = "tabPage_consignmentIdTemplate";
            this.tabPage_consignmentIdTemplate.Text = "tabPage_consignmentIdTemplate";
            // 
            // tabPage_outputBuffering
            // 
            this.tabPage_outputBuffering.Controls.Add(this.checkBox_useOutputBuffering);
            this.tabPage_outputBuffering.Name = "tabPage_outputBuffering";
            this.tabPage_outputBuffering.Text = "tabPage_outputBuffering";
            // 
            // label_companyId
            // 
            this.label_companyId.Location = new System.Drawing.Point(10, 14);
            this.label_companyId.Name = "label_companyId";
            this.label_companyId.Size = new System.Drawing.Size(120, 18);
            this.label_companyId.Text = "Company id:";
            // 
            // textBox_companyId
            // 
            this.textBox_companyId.Location = new System.Drawing.Point(135, 12);
            this.textBox_companyId.Name = "textBox_companyId";
            this.textBox_companyId.Size = new System.Drawing.Size(280, 20);
            // 
            // label_userName
            // 
            this.label_userName.Location = new System.Drawing.Point(10, 42);
            this.label_userName.Name = "label_userName";
            this.label_userName.Size = new System.Drawing.Size(120, 18);
            this.label_userName.Text = "User name:";
            // 
            // textBox_userName
            // 
            this.textBox_userName.Location = new System.Drawing.Point(135, 40);
            this.textBox_userName.Name = "textBox_userName";
            this.textBox_userName.Size = new System.Drawing.Size(280, 20);
            // 
            // button_testConnection
            // 
            this.button_testConnection.Location = new System.Drawing.Point(135, 72);
            this.button_testConnection.Name = "button_testConnection";
            this.button_testConnection.Size = new System.Drawing.Size(280, 26);
            this.button_testConnection.Text = "Test connection";
            this.button_testConnection.Click += new System.EventHandler(this.button_testConnection_Click);
            // 
            // label_language
            // 
            this.label_language.Location = new System.Drawing.Point(10, 14);
            this.label_language.Name = "label_language";
            this.label_language.Size = new System.Drawing.Size(120, 18);
            this.label_language.Text = "Language:";
            // 
            // comboBox_language
            // 
            this.comboBox_language.Location = new System.Drawing.Point(135, 12);
            this.comboBox_language.Name = "comboBox_language";
            this.comboBox_language.Size = new System.Drawing.Size(280, 21);
            this.comboBox_language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // listBox_addresses
            // 
            this.listBox_addresses.Location = new System.Drawing.Point(10, 10);
            this.listBox_addresses.Name = "listBox_addresses";
            this.listBox_addresses.Size = new System.Drawing.Size(160, 150);
            this.listBox_addresses.SelectedIndexChanged += new System.EventHandler(this.listBox_addresses_SelectedIndexChanged);
            // 
            // textBox_addressLines
            // 
            this.textBox_addressLines.Location = new System.Drawing.Point(180, 10);
            this.textBox_addressLines.Name = "textBox_addressLines";
            this.textBox_addressLines.Size = new System.Drawing.Size(240, 150);
            this.textBox_addressLines.Multiline = true;
            this.textBox_addressLines.AcceptsReturn = true;
            // 
            // button_addAddress
            // 
            this.button_addAddress.Location = new System.Drawing.Point(180, 166);
            this.button_addAddress.Name = "button_addAddress";
            this.button_addAddress.Size = new System.Drawing.Size(78, 24);
            this.button_addAddress.Text = "Add";
            this.button_addAddress.Click += new System.EventHandler(this.button_addAddress_Click);
            // 
            // button_removeAddress
            // 
            this.button_removeAddress.Location = new System.Drawing.Point(262, 166);
            this.button_removeAddress.Name = "button_removeAddress";
            this.button_removeAddress.Size = new System.Drawing.Size(78, 24);
            this.button_removeAddress.Text = "Remove";
            this.button_removeAddress.Click += new System.EventHandler(this.button_removeAddress_Click);
            // 
            // button_setDefaultAddress
            // 
            this.button_setDefaultAddress.Location = new System.Drawing.Point(344, 166);
            this.button_setDefaultAddress.Name = "button_setDefaultAddress";
            this.button_setDefaultAddress.Size = new System.Drawing.Size(78, 24);
            this.button_setDefaultAddress.Text = "Default";
            this.button_setDefaultAddress.Click += new System.EventHandler(this.button_setDefaultAddress_Click);
            // 
            // label_defaultAddressText
            // 
            this.label_defaultAddressText.Location = new System.Drawing.Point(10, 196);
            this.label_defaultAddressText.Name = "label_defaultAddressText";
            this.label_defaultAddressText.Size = new System.Drawing.Size(120, 18);
            this.label_defaultAddressText.Text = "Default:";
            // 
            // label_defaultAddress
            // 
            this.label_defaultAddress.Location = new System.Drawing.Point(135, 196);
            this.label_defaultAddress.Name = "label_defaultAddress";
            this.label_defaultAddress.Size = new System.Drawing.Size(280, 18);
            // 
            // label_consignmentIdTemplate
            // 
            this.label_consignmentIdTemplate.Location = new System.Drawing.Point(10, 14);
            this.label_consignmentIdTemplate.Name = "label_consignmentIdTemplate";
            this.label_consignmentIdTemplate.Size = new System.Drawing.Size(400, 18);
            this.label_consignmentIdTemplate.Text = "Template:";
            // 
            // textBox_consignmentIdTemplate
            // 
            this.textBox_consignmentIdTemplate.Location = new System.Drawing.Point(10, 36);
            this.textBox_consignmentIdTemplate.Name = "textBox_consignmentIdTemplate";
            this.textBox_consignmentIdTemplate.Size = new System.Drawing.Size(405, 20);
            // 
            // checkBox_useOutputBuffering
            // 
            this.checkBox_useOutputBuffering.Location = new System.Drawing.Point(10, 14);
            this.checkBox_useOutputBuffering.Name = "checkBox_useOutputBuffering";
            this.checkBox_useOutputBuffering.Size = new System.Drawing.Size(405, 20);
            this.checkBox_useOutputBuffering.Text = "Output buffering";
            // 
            // button_save
            // 
            this.button_save.Location = new System.Drawing.Point(244, 266);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(100, 26);
            this.button_save.Text = "Save";
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(348, 266);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(100, 26);
            this.button_cancel.Text = "Cancel";
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.button_save;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(456, 300);
            this.Controls.Add(this.tabControl_settings);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SettingsForm";
            this.tabControl_settings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl_settings;
        private System.Windows.Forms.TabPage tabPage_connection;
        private System.Windows.Forms.TabPage tabPage_language;
        private System.Windows.Forms.TabPage tabPage_addresses;
        private System.Windows.Forms.TabPage tabPage_consignmentIdTemplate;
        private System.Windows.Forms.TabPage tabPage_outputBuffering;
        private System.Windows.Forms.Label label_companyId;
        private System.Windows.Forms.TextBox textBox_companyId;
        private System.Windows.Forms.Label label_userName;
        private System.Windows.Forms.TextBox textBox_userName;
        private System.Windows.Forms.Button button_testConnection;
        private System.Windows.Forms.Label label_language;
        private System.Windows.Forms.ComboBox comboBox_language;
        private System.Windows.Forms.ListBox listBox_addresses;
        private System.Windows.Forms.TextBox textBox_addressLines;
        private System.Windows.Forms.Button button_addAddress;
        private System.Windows.Forms.Button button_removeAddress;
        private System.Windows.Forms.Button button_setDefaultAddress;
        private System.Windows.Forms.Label label_defaultAddressText;
        private System.Windows.Forms.Label label_defaultAddress;
        private System.Windows.Forms.Label label_consignmentIdTemplate;
        private System.Windows.Forms.TextBox textBox_consignmentIdTemplate;
        private System.Windows.Forms.CheckBox checkBox_useOutputBuffering;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.Button button_cancel;
    }
}
