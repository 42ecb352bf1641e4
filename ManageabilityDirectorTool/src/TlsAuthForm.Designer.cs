namespace ManageabilityDirectorTool
{
	partial class TlsAuthForm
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
			this.passwordRadioButton = new System.Windows.Forms.RadioButton();
			this.tlsRadioButton = new System.Windows.Forms.RadioButton();
			this.localMutualRadioButton = new System.Windows.Forms.RadioButton();
			this.networkMutualRadioButton = new System.Windows.Forms.RadioButton();
			this.mutualRadioButton = new System.Windows.Forms.RadioButton();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.passwordRadioButton.Location = new System.Drawing.Point(16, 12);
			this.passwordRadioButton.Size = new System.Drawing.Size(340, 20);
			this.tlsRadioButton.Location = new System.Drawing.Point(16, 36);
			this.tlsRadioButton.Size = new System.Drawing.Size(340, 20);
			this.localMutualRadioButton.Location = new System.Drawing.Point(16, 60);
			this.localMutualRadioButton.Size = new System.Drawing.Size(340, 20);
			this.networkMutualRadioButton.Location = new System.Drawing.Point(16, 84);
			this.networkMutualRadioButton.Size = new System.Drawing.Size(340, 20);
			this.mutualRadioButton.Location = new System.Drawing.Point(16, 108);
			this.mutualRadioButton.Size = new System.Drawing.Size(340, 20);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(194, 140);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(275, 140);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(362, 175);
			this.Controls.Add(this.passwordRadioButton);
			this.Controls.Add(this.tlsRadioButton);
			this.Controls.Add(this.localMutualRadioButton);
			this.Controls.Add(this.networkMutualRadioButton);
			this.Controls.Add(this.mutualRadioButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TLS Authentication";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.RadioButton passwordRadioButton;
		private System.Windows.Forms.RadioButton tlsRadioButton;
		private System.Windows.Forms.RadioButton localMutualRadioButton;
		private System.Windows.Forms.RadioButton networkMutualRadioButton;
		private System.Windows.Forms.RadioButton mutualRadioButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
