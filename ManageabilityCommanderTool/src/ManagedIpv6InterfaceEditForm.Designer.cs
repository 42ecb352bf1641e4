namespace ManageabilityCommanderTool
{
    partial class ManagedIpv6InterfaceEditForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagedIpv6InterfaceEditForm));
            this.ipv6IntfIdManualTextBox = new System.Windows.Forms.TextBox();
            this.ipv6IntfIdComboBox = new System.Windows.Forms.ComboBox();
            this.ipv6IntfIdLabel = new System.Windows.Forms.Label();
            this.ipv6StaticGroupBox = new System.Windows.Forms.GroupBox();
            this.ipv6StaticRouterLabel = new System.Windows.Forms.Label();
            this.ipv6StaticSecDnsLabel = new System.Windows.Forms.Label();
            this.ipv6StaticRouterTextBox = new System.Windows.Forms.TextBox();
            this.ipv6StaticSecDnsTextBox = new System.Windows.Forms.TextBox();
            this.ipv6StaticPrimDnsTextBox = new System.Windows.Forms.TextBox();
            this.ipv6StaticPrimDnsLabel = new System.Windows.Forms.Label();
            this.ipv6StaticAddrTextBox = new System.Windows.Forms.TextBox();
            this.ipv6StaticAddrLlabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.ipv6Dhcpv6TimeoutLabel = new System.Windows.Forms.Label();
            this.ipv6Dhcpv6TimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ipv6EnableCheckBox = new System.Windows.Forms.CheckBox();
            this.ipv6StaticGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipv6Dhcpv6TimeoutNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // ipv6IntfIdManualTextBox
            // 
            this.ipv6IntfIdManualTextBox.Location = new System.Drawing.Point(217, 40);
            this.ipv6IntfIdManualTextBox.MaxLength = 8;
            this.ipv6IntfIdManualTextBox.Name = "ipv6IntfIdManualTextBox";
            this.ipv6IntfIdManualTextBox.Size = new System.Drawing.Size(145, 20);
            this.ipv6IntfIdManualTextBox.TabIndex = 5;
            this.ipv6IntfIdManualTextBox.TextChanged += new System.EventHandler(this.ipv6IntfIdManualTextBox_TextChanged);
            // 
            // ipv6IntfIdComboBox
            // 
            this.ipv6IntfIdComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ipv6IntfIdComboBox.FormattingEnabled = true;
            this.ipv6IntfIdComboBox.Items.AddRange(new object[] {
            "Random",
            "IntelID",
            "Manual"});
            this.ipv6IntfIdComboBox.Location = new System.Drawing.Point(111, 40);
            this.ipv6IntfIdComboBox.Name = "ipv6IntfIdComboBox";
            this.ipv6IntfIdComboBox.Size = new System.Drawing.Size(100, 21);
            this.ipv6IntfIdComboBox.TabIndex = 4;
            this.ipv6IntfIdComboBox.SelectedIndexChanged += new System.EventHandler(this.ipv6IntfIdComboBox_SelectedIndexChanged);
            // 
            // ipv6IntfIdLabel
            // 
            this.ipv6IntfIdLabel.AutoSize = true;
            this.ipv6IntfIdLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ipv6IntfIdLabel.Location = new System.Drawing.Point(12, 43);
            this.ipv6IntfIdLabel.Name = "ipv6IntfIdLabel";
            this.ipv6IntfIdLabel.Size = new System.Drawing.Size(90, 13);
            this.ipv6IntfIdLabel.TabIndex = 3;
            this.ipv6IntfIdLabel.Text = "Interface ID Type";
            // 
            // ipv6StaticGroupBox
            // 
            this.ipv6StaticGroupBox.Controls.Add(this.ipv6StaticRouterLabel);
            this.ipv6StaticGroupBox.Controls.Add(this.ipv6StaticSecDnsLabel);
            this.ipv6StaticGroupBox.Controls.Add(this.ipv6StaticRouterTextBox);
            this.ipv6StaticGroupBox.Controls.Add(this.ipv6StaticSecDnsTextBox);
            this.ipv6StaticGroupBox.Controls.Add(this.ipv6StaticPrimDnsTextBox);
            this.ipv6StaticGroupBox.Controls.Add(this.ipv6StaticPrimDnsLabel);
            this.ipv6StaticGroupBox.Controls.Add(this.ipv6StaticAddrTextBox);
            this.ipv6StaticGroupBox.Controls.Add(this.ipv6StaticAddrLlabel);
            this.ipv6StaticGroupBox.Location = new System.Drawing.Point(12, 103);
            this.ipv6StaticGroupBox.Name = "ipv6StaticGroupBox";
            this.ipv6StaticGroupBox.Size = new System.Drawing.Size(350, 126);
            this.ipv6StaticGroupBox.TabIndex = 10;
            this.ipv6StaticGroupBox.TabStop = false;
            this.ipv6StaticGroupBox.Text = "Alternate Static Configuration";
            // 
            // ipv6StaticRouterLabel
            // 
            this.ipv6StaticRouterLabel.AutoSize = true;
            this.ipv6StaticRouterLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ipv6StaticRouterLabel.Location = new System.Drawing.Point(6, 101);
            this.ipv6StaticRouterLabel.Name = "ipv6StaticRouterLabel";
            this.ipv6StaticRouterLabel.Size = new System.Drawing.Size(90, 13);
            this.ipv6StaticRouterLabel.TabIndex = 6;
            this.ipv6StaticRouterLabel.Text = "Gateway Address";
            // 
            // ipv6StaticSecDnsLabel
            // 
            this.ipv6StaticSecDnsLabel.AutoSize = true;
            this.ipv6StaticSecDnsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ipv6StaticSecDnsLabel.Location = new System.Drawing.Point(6, 75);
            this.ipv6StaticSecDnsLabel.Name = "ipv6StaticSecDnsLabel";
            this.ipv6StaticSecDnsLabel.Size = new System.Drawing.Size(75, 13);
            this.ipv6StaticSecDnsLabel.TabIndex = 4;
            this.ipv6StaticSecDnsLabel.Text = "Alternate DNS";
            // 
            // ipv6StaticRouterTextBox
            // 
            this.ipv6StaticRouterTextBox.Location = new System.Drawing.Point(105, 98);
            this.ipv6StaticRouterTextBox.Name = "ipv6StaticRouterTextBox";
            this.ipv6StaticRouterTextBox.Size = new System.Drawing.Size(239, 20);
            this.ipv6StaticRouterTextBox.TabIndex = 7;
            // 
            // ipv6StaticSecDnsTextBox
            // 
            this.ipv6StaticSecDnsTextBox.Location = new System.Drawing.Point(105, 72);
            this.ipv6StaticSecDnsTextBox.Name = "ipv6StaticSecDnsTextBox";
            this.ipv6StaticSecDnsTextBox.Size = new System.Drawing.Size(239, 20);
            this.ipv6StaticSecDnsTextBox.TabIndex = 5;
            // 
            // ipv6StaticPrimDnsTextBox
            // 
            this.ipv6StaticPrimDnsTextBox.Location = new System.Drawing.Point(105, 46);
            this.ipv6StaticPrimDnsTextBox.Name = "ipv6StaticPrimDnsTextBox";
            this.ipv6StaticPrimDnsTextBox.Size = new System.Drawing.Size(239, 20);
            this.ipv6StaticPrimDnsTextBox.TabIndex = 3;
            // 
            // ipv6StaticPrimDnsLabel
            // 
            this.ipv6StaticPrimDnsLabel.AutoSize = true;
            this.ipv6StaticPrimDnsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ipv6StaticPrimDnsLabel.Location = new System.Drawing.Point(6, 49);
            this.ipv6StaticPrimDnsLabel.Name = "ipv6StaticPrimDnsLabel";
            this.ipv6StaticPrimDnsLabel.Size = new System.Drawing.Size(76, 13);
            this.ipv6StaticPrimDnsLabel.TabIndex = 2;
            this.ipv6StaticPrimDnsLabel.Text = "Preferred DNS";
            // 
            // ipv6StaticAddrTextBox
            // 
            this.ipv6StaticAddrTextBox.Location = new System.Drawing.Point(105, 20);
            this.ipv6StaticAddrTextBox.Name = "ipv6StaticAddrTextBox";
            this.ipv6StaticAddrTextBox.Size = new System.Drawing.Size(239, 20);
            this.ipv6StaticAddrTextBox.TabIndex = 1;
            // 
            // ipv6StaticAddrLlabel
            // 
            this.ipv6StaticAddrLlabel.AutoSize = true;
            this.ipv6StaticAddrLlabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ipv6StaticAddrLlabel.Location = new System.Drawing.Point(6, 23);
            this.ipv6StaticAddrLlabel.Name = "ipv6StaticAddrLlabel";
            this.ipv6StaticAddrLlabel.Size = new System.Drawing.Size(70, 13);
            this.ipv6StaticAddrLlabel.TabIndex = 0;
            this.ipv6StaticAddrLlabel.Text = "IPv6 Address";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(206, 246);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(287, 246);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ipv6Dhcpv6TimeoutLabel
            // 
            this.ipv6Dhcpv6TimeoutLabel.AutoSize = true;
            this.ipv6Dhcpv6TimeoutLabel.Location = new System.Drawing.Point(12, 74);
            this.ipv6Dhcpv6TimeoutLabel.Name = "ipv6Dhcpv6TimeoutLabel";
            this.ipv6Dhcpv6TimeoutLabel.Size = new System.Drawing.Size(93, 13);
            this.ipv6Dhcpv6TimeoutLabel.TabIndex = 7;
            this.ipv6Dhcpv6TimeoutLabel.Text = "DHCPv6  Timeout";
            // 
            // ipv6Dhcpv6TimeoutNumericUpDown
            // 
            this.ipv6Dhcpv6TimeoutNumericUpDown.Location = new System.Drawing.Point(111, 72);
            this.ipv6Dhcpv6TimeoutNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ipv6Dhcpv6TimeoutNumericUpDown.Name = "ipv6Dhcpv6TimeoutNumericUpDown";
            this.ipv6Dhcpv6TimeoutNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.ipv6Dhcpv6TimeoutNumericUpDown.TabIndex = 8;
            // 
            // ipv6EnableCheckBox
            // 
            this.ipv6EnableCheckBox.AutoSize = true;
            this.ipv6EnableCheckBox.Checked = true;
            this.ipv6EnableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ipv6EnableCheckBox.Location = new System.Drawing.Point(13, 13);
            this.ipv6EnableCheckBox.Name = "ipv6EnableCheckBox";
            this.ipv6EnableCheckBox.Size = new System.Drawing.Size(84, 17);
            this.ipv6EnableCheckBox.TabIndex = 2;
            this.ipv6EnableCheckBox.Text = "Enable IPv6";
            this.ipv6EnableCheckBox.UseVisualStyleBackColor = true;
            this.ipv6EnableCheckBox.CheckedChanged += new System.EventHandler(this.ipv6EnableCheckBox_CheckedChanged);
            // 
            // ManagedIpv6InterfaceEditForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(374, 281);
            this.Controls.Add(this.ipv6EnableCheckBox);
            this.Controls.Add(this.ipv6Dhcpv6TimeoutNumericUpDown);
            this.Controls.Add(this.ipv6Dhcpv6TimeoutLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.ipv6IntfIdManualTextBox);
            this.Controls.Add(this.ipv6IntfIdComboBox);
            this.Controls.Add(this.ipv6IntfIdLabel);
            this.Controls.Add(this.ipv6StaticGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManagedIpv6InterfaceEditForm";
            this.ShowInTaskbar = false;
            this.Text = "Managed IPv6 Interface Settings";
            this.Load += new System.EventHandler(this.ManagedIpv6InterfaceEditForm_Load);
            this.ipv6StaticGroupBox.ResumeLayout(false);
            this.ipv6StaticGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipv6Dhcpv6TimeoutNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox ipv6IntfIdManualTextBox;
        private System.Windows.Forms.ComboBox ipv6IntfIdComboBox;
        private System.Windows.Forms.Label ipv6IntfIdLabel;
        private System.Windows.Forms.GroupBox ipv6StaticGroupBox;
        private System.Windows.Forms.Label ipv6StaticRouterLabel;
        private System.Windows.Forms.Label ipv6StaticSecDnsLabel;
        private System.Windows.Forms.TextBox ipv6StaticRouterTextBox;
        private System.Windows.Forms.TextBox ipv6StaticSecDnsTextBox;
        private System.Windows.Forms.TextBox ipv6StaticPrimDnsTextBox;
        private System.Windows.Forms.Label ipv6StaticPrimDnsLabel;
        private System.Windows.Forms.TextBox ipv6StaticAddrTextBox;
        private System.Windows.Forms.Label ipv6StaticAddrLlabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label ipv6Dhcpv6TimeoutLabel;
        private System.Windows.Forms.NumericUpDown ipv6Dhcpv6TimeoutNumericUpDown;
        private System.Windows.Forms.CheckBox ipv6EnableCheckBox;
    }
}
