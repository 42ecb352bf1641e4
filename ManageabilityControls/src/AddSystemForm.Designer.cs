namespace ManageabilityControls
{
    partial class AddSystemForm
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
            this.systemGroupBox = new System.Windows.Forms.GroupBox();
            this.hostnameLabel = new System.Windows.Forms.Label();
            this.hostnameTextBox = new System.Windows.Forms.TextBox();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordControl = new ManageabilityControls.PasswordControl();
            this.rememberPasswordCheckBox = new System.Windows.Forms.CheckBox();
            this.ipGroupBox = new System.Windows.Forms.GroupBox();
            this.useDefaultRadioButton = new System.Windows.Forms.RadioButton();
            this.forceIPv4RadioButton = new System.Windows.Forms.RadioButton();
            this.forceIPv6RadioButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.systemGroupBox.SuspendLayout();
            this.ipGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // systemGroupBox
            // 
            this.systemGroupBox.Controls.Add(this.hostnameLabel);
            this.systemGroupBox.Controls.Add(this.hostnameTextBox);
            this.systemGroupBox.Controls.Add(this.usernameLabel);
            this.systemGroupBox.Controls.Add(this.usernameTextBox);
            this.systemGroupBox.Controls.Add(this.passwordLabel);
            this.systemGroupBox.Controls.Add(this.passwordControl);
            this.systemGroupBox.Controls.Add(this.rememberPasswordCheckBox);
            this.systemGroupBox.Location = new System.Drawing.Point(12, 12);
            this.systemGroupBox.Name = "systemGroupBox";
            this.systemGroupBox.Size = new System.Drawing.Size(356, 136);
            this.systemGroupBox.TabIndex = 0;
            this.systemGroupBox.TabStop = false;
            this.systemGroupBox.Text = "System";
            // 
            // hostnameLabel
            // 
            this.hostnameLabel.AutoSize = true;
            this.hostnameLabel.Location = new System.Drawing.Point(10, 25);
            this.hostnameLabel.Name = "hostnameLabel";
            this.hostnameLabel.Size = new System.Drawing.Size(61, 13);
            this.hostnameLabel.TabIndex = 0;
            this.hostnameLabel.Text = "Host name:";
            // 
            // hostnameTextBox
            // 
            this.hostnameTextBox.Location = new System.Drawing.Point(100, 22);
            this.hostnameTextBox.Name = "hostnameTextBox";
            this.hostnameTextBox.Size = new System.Drawing.Size(240, 20);
            this.hostnameTextBox.TabIndex = 1;
            this.hostnameTextBox.TextChanged += new System.EventHandler(this.inputChanged);
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new System.Drawing.Point(10, 55);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(58, 13);
            this.usernameLabel.TabIndex = 2;
            this.usernameLabel.Text = "Username:";
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.Location = new System.Drawing.Point(100, 52);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size(240, 20);
            this.usernameTextBox.TabIndex = 3;
            this.usernameTextBox.Text = "admin";
            this.usernameTextBox.TextChanged += new System.EventHandler(this.inputChanged);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(10, 85);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(56, 13);
            this.passwordLabel.TabIndex = 4;
            this.passwordLabel.Text = "Password:";
            // 
            // passwordControl
            // 
            this.passwordControl.Location = new System.Drawing.Point(100, 80);
            this.passwordControl.Name = "passwordControl";
            this.passwordControl.Size = new System.Drawing.Size(240, 24);
            this.passwordControl.TabIndex = 5;
            // 
            // rememberPasswordCheckBox
            // 
            this.rememberPasswordCheckBox.AutoSize = true;
            this.rememberPasswordCheckBox.Location = new System.Drawing.Point(100, 110);
            this.rememberPasswordCheckBox.Name = "rememberPasswordCheckBox";
            this.rememberPasswordCheckBox.Size = new System.Drawing.Size(125, 17);
            this.rememberPasswordCheckBox.TabIndex = 6;
            this.rememberPasswordCheckBox.Text = "Remember password";
            this.rememberPasswordCheckBox.UseVisualStyleBackColor = true;
            // 
            // ipGroupBox
            // 
            this.ipGroupBox.Controls.Add(this.useDefaultRadioButton);
            this.ipGroupBox.Controls.Add(this.forceIPv4RadioButton);
            this.ipGroupBox.Controls.Add(this.forceIPv6RadioButton);
            this.ipGroupBox.Location = new System.Drawing.Point(12, 154);
            this.ipGroupBox.Name = "ipGroupBox";
            this.ipGroupBox.Size = new System.Drawing.Size(356, 48);
            this.ipGroupBox.TabIndex = 1;
            this.ipGroupBox.TabStop = false;
            this.ipGroupBox.Text = "IP Version";
            // 
            // useDefaultRadioButton
            // 
            this.useDefaultRadioButton.AutoSize = true;
            this.useDefaultRadioButton.Checked = true;
            this.useDefaultRadioButton.Location = new System.Drawing.Point(10, 20);
            this.useDefaultRadioButton.Name = "useDefaultRadioButton";
            this.useDefaultRadioButton.Size = new System.Drawing.Size(59, 17);
            this.useDefaultRadioButton.TabIndex = 0;
            this.useDefaultRadioButton.TabStop = true;
            this.useDefaultRadioButton.Text = "Default";
            this.useDefaultRadioButton.UseVisualStyleBackColor = true;
            // 
            // forceIPv4RadioButton
            // 
            this.forceIPv4RadioButton.AutoSize = true;
            this.forceIPv4RadioButton.Location = new System.Drawing.Point(100, 20);
            this.forceIPv4RadioButton.Name = "forceIPv4RadioButton";
            this.forceIPv4RadioButton.Size = new System.Drawing.Size(78, 17);
            this.forceIPv4RadioButton.TabIndex = 1;
            this.forceIPv4RadioButton.Text = "Force IPv4";
            this.forceIPv4RadioButton.UseVisualStyleBackColor = true;
            // 
            // forceIPv6RadioButton
            // 
            this.forceIPv6RadioButton.AutoSize = true;
            this.forceIPv6RadioButton.Location = new System.Drawing.Point(190, 20);
            this.forceIPv6RadioButton.Name = "forceIPv6RadioButton";
            this.forceIPv6RadioButton.Size = new System.Drawing.Size(78, 17);
            this.forceIPv6RadioButton.TabIndex = 2;
            this.forceIPv6RadioButton.Text = "Force IPv6";
            this.forceIPv6RadioButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(212, 210);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(293, 210);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // AddSystemForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(380, 245);
            this.Controls.Add(this.systemGroupBox);
            this.Controls.Add(this.ipGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddSystemForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Managed System";
            this.Load += new System.EventHandler(this.AddSystemForm_Load);
            this.systemGroupBox.ResumeLayout(false);
            this.systemGroupBox.PerformLayout();
            this.ipGroupBox.ResumeLayout(false);
            this.ipGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox systemGroupBox;
        private System.Windows.Forms.Label hostnameLabel;
        private System.Windows.Forms.TextBox hostnameTextBox;
        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.TextBox usernameTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private ManageabilityControls.PasswordControl passwordControl;
        private System.Windows.Forms.CheckBox rememberPasswordCheckBox;
        private System.Windows.Forms.GroupBox ipGroupBox;
        private System.Windows.Forms.RadioButton useDefaultRadioButton;
        private System.Windows.Forms.RadioButton forceIPv4RadioButton;
        private System.Windows.Forms.RadioButton forceIPv6RadioButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
