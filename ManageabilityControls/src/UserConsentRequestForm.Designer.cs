namespace ManageabilityControls
{
    partial class UserConsentRequestForm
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
            this.components = new System.ComponentModel.Container();
            this.closeButton = new System.Windows.Forms.Button();
            this.consentCodeTextBox = new System.Windows.Forms.TextBox();
            this.requestUserConsentButton = new System.Windows.Forms.Button();
            this.instructionsLabel = new System.Windows.Forms.Label();
            this.CancelUserConsentButton = new System.Windows.Forms.Button();
            this.userConsentStateLabel = new System.Windows.Forms.Label();
            this.submitCodeButton = new System.Windows.Forms.Button();
            this.userConsentPictureBox = new System.Windows.Forms.PictureBox();
            this._refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.switchMonitorButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.userConsentPictureBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.closeButton.Location = new System.Drawing.Point(288, 238);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 1007;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // consentCodeTextBox
            // 
            this.consentCodeTextBox.Enabled = false;
            this.consentCodeTextBox.Location = new System.Drawing.Point(6, 19);
            this.consentCodeTextBox.Name = "consentCodeTextBox";
            this.consentCodeTextBox.Size = new System.Drawing.Size(149, 20);
            this.consentCodeTextBox.TabIndex = 1009;
            this.consentCodeTextBox.TextChanged += new System.EventHandler(this.consentCodeTextBox_TextChanged);
            // 
            // requestUserConsentButton
            // 
            this.requestUserConsentButton.Enabled = false;
            this.requestUserConsentButton.Location = new System.Drawing.Point(139, 75);
            this.requestUserConsentButton.Name = "requestUserConsentButton";
            this.requestUserConsentButton.Size = new System.Drawing.Size(101, 23);
            this.requestUserConsentButton.TabIndex = 1010;
            this.requestUserConsentButton.Text = "Request";
            this.requestUserConsentButton.UseVisualStyleBackColor = true;
            this.requestUserConsentButton.Click += new System.EventHandler(this.requestUserConsentButton_Click);
            // 
            // instructionsLabel
            // 
            this.instructionsLabel.AutoSize = true;
            this.instructionsLabel.Location = new System.Drawing.Point(28, 18);
            this.instructionsLabel.Name = "instructionsLabel";
            this.instructionsLabel.Size = new System.Drawing.Size(201, 13);
            this.instructionsLabel.TabIndex = 1011;
            this.instructionsLabel.Text = "Use this window to request user consent.";
            // 
            // CancelUserConsentButton
            // 
            this.CancelUserConsentButton.Enabled = false;
            this.CancelUserConsentButton.Location = new System.Drawing.Point(246, 75);
            this.CancelUserConsentButton.Name = "CancelUserConsentButton";
            this.CancelUserConsentButton.Size = new System.Drawing.Size(101, 23);
            this.CancelUserConsentButton.TabIndex = 1012;
            this.CancelUserConsentButton.Text = "Cancel Request";
            this.CancelUserConsentButton.UseVisualStyleBackColor = true;
            this.CancelUserConsentButton.Click += new System.EventHandler(this.CancelUserConsentButton_Click);
            // 
            // userConsentStateLabel
            // 
            this.userConsentStateLabel.AutoSize = true;
            this.userConsentStateLabel.Location = new System.Drawing.Point(65, 33);
            this.userConsentStateLabel.Name = "userConsentStateLabel";
            this.userConsentStateLabel.Size = new System.Drawing.Size(99, 13);
            this.userConsentStateLabel.TabIndex = 1014;
            this.userConsentStateLabel.Text = "User Consent State";
            // 
            // submitCodeButton
            // 
            this.submitCodeButton.Enabled = false;
            this.submitCodeButton.Location = new System.Drawing.Point(161, 17);
            this.submitCodeButton.Name = "submitCodeButton";
            this.submitCodeButton.Size = new System.Drawing.Size(90, 23);
            this.submitCodeButton.TabIndex = 1015;
            this.submitCodeButton.Text = "Submit";
            this.submitCodeButton.UseVisualStyleBackColor = true;
            this.submitCodeButton.Click += new System.EventHandler(this.submitCodeButton_Click);
            // 
            // userConsentPictureBox
            // 
            this.userConsentPictureBox.BackgroundImage = ManageabilityControls.Properties.Resources.Consent_required;
            this.userConsentPictureBox.Location = new System.Drawing.Point(20, 25);
            this.userConsentPictureBox.Name = "userConsentPictureBox";
            this.userConsentPictureBox.Size = new System.Drawing.Size(33, 28);
            this.userConsentPictureBox.TabIndex = 1017;
            this.userConsentPictureBox.TabStop = false;
            // 
            // _refreshTimer
            // 
            this._refreshTimer.Interval = 1000;
            this._refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.requestUserConsentButton);
            this.groupBox1.Controls.Add(this.userConsentPictureBox);
            this.groupBox1.Controls.Add(this.CancelUserConsentButton);
            this.groupBox1.Controls.Add(this.userConsentStateLabel);
            this.groupBox1.Location = new System.Drawing.Point(11, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(353, 104);
            this.groupBox1.TabIndex = 1018;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "User Consent Status";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.switchMonitorButton);
            this.groupBox2.Controls.Add(this.consentCodeTextBox);
            this.groupBox2.Controls.Add(this.submitCodeButton);
            this.groupBox2.Location = new System.Drawing.Point(11, 174);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(353, 51);
            this.groupBox2.TabIndex = 1019;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Enter User Code";
            // 
            // switchMonitorButton
            // 
            this.switchMonitorButton.Location = new System.Drawing.Point(257, 17);
            this.switchMonitorButton.Name = "switchMonitorButton";
            this.switchMonitorButton.Size = new System.Drawing.Size(90, 23);
            this.switchMonitorButton.TabIndex = 1016;
            this.switchMonitorButton.Text = "Switch Monitor";
            this.switchMonitorButton.UseVisualStyleBackColor = true;
            this.switchMonitorButton.Click += new System.EventHandler(this.switchMonitorButton_Click);
            // 
            // UserConsentRequestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 273);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.instructionsLabel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UserConsentRequestForm";
            this.Text = "User Consent";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserConsentRequestForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.userConsentPictureBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.TextBox consentCodeTextBox;
        private System.Windows.Forms.Button requestUserConsentButton;
        private System.Windows.Forms.Label instructionsLabel;
        private System.Windows.Forms.Button CancelUserConsentButton;
        private System.Windows.Forms.Label userConsentStateLabel;
        private System.Windows.Forms.Button submitCodeButton;
        private System.Windows.Forms.PictureBox userConsentPictureBox;
        private System.Windows.Forms.Timer _refreshTimer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button switchMonitorButton;
    }
}
