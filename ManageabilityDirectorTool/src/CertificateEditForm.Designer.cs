namespace ManageabilityDirectorTool
{
	partial class CertificateEditForm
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
			this.issuerListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label2 = new System.Windows.Forms.Label();
			this.organisationTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.countryTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.keySizeComboBox = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Text = "Issue the devices' TLS certificates with:";
			this.issuerListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.issuerListView.FullRowSelect = true;
			this.issuerListView.HideSelection = false;
			this.issuerListView.Location = new System.Drawing.Point(12, 28);
			this.issuerListView.MultiSelect = false;
			this.issuerListView.Size = new System.Drawing.Size(380, 120);
			this.issuerListView.UseCompatibleStateImageBehavior = false;
			this.issuerListView.View = System.Windows.Forms.View.Details;
			this.columnHeader1.Text = "Subject";
			this.columnHeader1.Width = 190;
			this.columnHeader2.Text = "Issuer";
			this.columnHeader2.Width = 170;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 161);
			this.label2.Text = "Organisation:";
			this.organisationTextBox.Location = new System.Drawing.Point(100, 158);
			this.organisationTextBox.Size = new System.Drawing.Size(292, 20);
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 187);
			this.label3.Text = "Country code:";
			this.countryTextBox.Location = new System.Drawing.Point(100, 184);
			this.countryTextBox.MaxLength = 2;
			this.countryTextBox.Size = new System.Drawing.Size(40, 20);
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(160, 187);
			this.label4.Text = "Key size:";
			this.keySizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.keySizeComboBox.Items.AddRange(new object[] { "1024", "1536", "2048" });
			this.keySizeComboBox.Location = new System.Drawing.Point(214, 184);
			this.keySizeComboBox.Size = new System.Drawing.Size(70, 21);
			this.okButton.Location = new System.Drawing.Point(236, 218);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(317, 218);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(404, 253);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.issuerListView);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.organisationTextBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.countryTextBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.keySizeComboBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TLS Certificate";
			this.Load += new System.EventHandler(this.CertificateEditForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView issuerListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox organisationTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox countryTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox keySizeComboBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
