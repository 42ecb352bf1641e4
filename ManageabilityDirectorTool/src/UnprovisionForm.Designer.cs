namespace ManageabilityDirectorTool
{
	partial class UnprovisionForm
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
			this.fullRadioButton = new System.Windows.Forms.RadioButton();
			this.modeComboBox = new System.Windows.Forms.ComboBox();
			this.partialRadioButton = new System.Windows.Forms.RadioButton();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.fullRadioButton.Checked = true;
			this.fullRadioButton.Location = new System.Drawing.Point(16, 12);
			this.fullRadioButton.Size = new System.Drawing.Size(340, 20);
			this.fullRadioButton.Text = "Full: back to before setup, names and interfaces too, in the mode:";
			this.fullRadioButton.CheckedChanged += new System.EventHandler(this.fullRadioButton_CheckedChanged);
			this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.modeComboBox.Location = new System.Drawing.Point(34, 36);
			this.modeComboBox.Size = new System.Drawing.Size(160, 21);
			this.partialRadioButton.Location = new System.Drawing.Point(16, 66);
			this.partialRadioButton.Size = new System.Drawing.Size(340, 20);
			this.partialRadioButton.Text = "Partial: keep the setup keys and the network settings";
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(194, 98);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "Unprovision";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(275, 98);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(362, 133);
			this.Controls.Add(this.fullRadioButton);
			this.Controls.Add(this.modeComboBox);
			this.Controls.Add(this.partialRadioButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Unprovision";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.RadioButton fullRadioButton;
		private System.Windows.Forms.ComboBox modeComboBox;
		private System.Windows.Forms.RadioButton partialRadioButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
