namespace ManageabilityDirectorTool
{
	partial class AdminAccessControlSetupForm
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
			this.setAdminCheckBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.usernameTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.confirmTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.setAdminCheckBox.AutoSize = true;
			this.setAdminCheckBox.Location = new System.Drawing.Point(14, 12);
			this.setAdminCheckBox.Text = "Set the administrator account";
			this.setAdminCheckBox.CheckedChanged += new System.EventHandler(this.setAdminCheckBox_CheckedChanged);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 43);
			this.label1.Text = "User name:";
			this.usernameTextBox.Location = new System.Drawing.Point(110, 40);
			this.usernameTextBox.Size = new System.Drawing.Size(180, 20);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 69);
			this.label2.Text = "Password:";
			this.passwordTextBox.Location = new System.Drawing.Point(110, 66);
			this.passwordTextBox.Size = new System.Drawing.Size(180, 20);
			this.passwordTextBox.UseSystemPasswordChar = true;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 95);
			this.label3.Text = "Confirm password:";
			this.confirmTextBox.Location = new System.Drawing.Point(110, 92);
			this.confirmTextBox.Size = new System.Drawing.Size(180, 20);
			this.confirmTextBox.UseSystemPasswordChar = true;
			this.okButton.Location = new System.Drawing.Point(134, 126);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(215, 126);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(302, 161);
			this.Controls.Add(this.setAdminCheckBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.usernameTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.passwordTextBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.confirmTextBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Administrator Account";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.CheckBox setAdminCheckBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox usernameTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox confirmTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
