namespace ManageabilityDirectorTool
{
	partial class InterfacesEditForm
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
			this.webUiCheckBox = new System.Windows.Forms.CheckBox();
			this.redirectionPortCheckBox = new System.Windows.Forms.CheckBox();
			this.solCheckBox = new System.Windows.Forms.CheckBox();
			this.iderCheckBox = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.webUiCheckBox.AutoSize = true;
			this.webUiCheckBox.Location = new System.Drawing.Point(16, 14);
			this.webUiCheckBox.Text = "Web interface";
			this.redirectionPortCheckBox.AutoSize = true;
			this.redirectionPortCheckBox.Location = new System.Drawing.Point(16, 38);
			this.redirectionPortCheckBox.Text = "Redirection port";
			this.solCheckBox.AutoSize = true;
			this.solCheckBox.Location = new System.Drawing.Point(16, 62);
			this.solCheckBox.Text = "Serial over LAN";
			this.iderCheckBox.AutoSize = true;
			this.iderCheckBox.Location = new System.Drawing.Point(16, 86);
			this.iderCheckBox.Text = "IDE redirection";
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(74, 116);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(155, 116);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(242, 151);
			this.Controls.Add(this.webUiCheckBox);
			this.Controls.Add(this.redirectionPortCheckBox);
			this.Controls.Add(this.solCheckBox);
			this.Controls.Add(this.iderCheckBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Interfaces";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.CheckBox webUiCheckBox;
		private System.Windows.Forms.CheckBox redirectionPortCheckBox;
		private System.Windows.Forms.CheckBox solCheckBox;
		private System.Windows.Forms.CheckBox iderCheckBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
