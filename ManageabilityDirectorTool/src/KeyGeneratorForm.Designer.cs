namespace ManageabilityDirectorTool
{
	partial class KeyGeneratorForm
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.pidTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ppsTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.strengthComboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.templateComboBox = new System.Windows.Forms.ComboBox();
			this.stateLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Text = "PID:";
			this.pidTextBox.Location = new System.Drawing.Point(140, 12);
			this.pidTextBox.ReadOnly = true;
			this.pidTextBox.Size = new System.Drawing.Size(100, 20);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 41);
			this.label2.Text = "Passphrase (PPS):";
			this.ppsTextBox.Location = new System.Drawing.Point(140, 38);
			this.ppsTextBox.ReadOnly = true;
			this.ppsTextBox.Size = new System.Drawing.Size(260, 20);
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 67);
			this.label3.Text = "Passphrase strength:";
			this.strengthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.strengthComboBox.Items.AddRange(new object[] {
			"Full",
			"Weak",
			"None"});
			this.strengthComboBox.Location = new System.Drawing.Point(140, 64);
			this.strengthComboBox.Size = new System.Drawing.Size(100, 21);
			this.strengthComboBox.SelectedIndexChanged += new System.EventHandler(this.strengthComboBox_SelectedIndexChanged);
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 94);
			this.label4.Text = "Name:";
			this.nameTextBox.Location = new System.Drawing.Point(140, 91);
			this.nameTextBox.Size = new System.Drawing.Size(260, 20);
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 120);
			this.label5.Text = "Administrator password:";
			this.passwordTextBox.Location = new System.Drawing.Point(140, 117);
			this.passwordTextBox.PasswordChar = '●';
			this.passwordTextBox.Size = new System.Drawing.Size(260, 20);
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 146);
			this.label6.Text = "Security template:";
			this.templateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.templateComboBox.Location = new System.Drawing.Point(140, 143);
			this.templateComboBox.Size = new System.Drawing.Size(260, 21);
			this.stateLabel.Location = new System.Drawing.Point(12, 174);
			this.stateLabel.Size = new System.Drawing.Size(388, 13);
			this.okButton.Location = new System.Drawing.Point(244, 198);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(325, 198);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(412, 233);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pidTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ppsTextBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.strengthComboBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.passwordTextBox);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.templateComboBox);
			this.Controls.Add(this.stateLabel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Generate One-Touch Key";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.KeyGeneratorForm_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox pidTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox ppsTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox strengthComboBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox templateComboBox;
		private System.Windows.Forms.Label stateLabel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
