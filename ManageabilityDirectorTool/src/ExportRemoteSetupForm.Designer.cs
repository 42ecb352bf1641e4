namespace ManageabilityDirectorTool
{
	partial class ExportRemoteSetupForm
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
			this.certificatesListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label2 = new System.Windows.Forms.Label();
			this.profileLabel = new System.Windows.Forms.Label();
			this.exportButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Text = "Setup certificates to export, with their private keys:";
			this.certificatesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.certificatesListView.FullRowSelect = true;
			this.certificatesListView.Location = new System.Drawing.Point(12, 28);
			this.certificatesListView.Size = new System.Drawing.Size(420, 120);
			this.certificatesListView.UseCompatibleStateImageBehavior = false;
			this.certificatesListView.View = System.Windows.Forms.View.Details;
			this.columnHeader1.Text = "Certificate";
			this.columnHeader1.Width = 150;
			this.columnHeader2.Text = "Trusted root thumbprint";
			this.columnHeader2.Width = 250;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 158);
			this.label2.Text = "Template:";
			this.profileLabel.Location = new System.Drawing.Point(80, 158);
			this.profileLabel.Size = new System.Drawing.Size(352, 13);
			this.exportButton.Location = new System.Drawing.Point(276, 182);
			this.exportButton.Size = new System.Drawing.Size(75, 23);
			this.exportButton.Text = "Export...";
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(357, 182);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.saveFileDialog.DefaultExt = "xml";
			this.saveFileDialog.FileName = "Zero-touch setup.xml";
			this.saveFileDialog.Filter = "Zero-touch setup (*.xml)|*.xml|All files (*.*)|*.*";
			this.saveFileDialog.Title = "Export the Zero-Touch Setup";
			this.AcceptButton = this.exportButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(444, 217);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.certificatesListView);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.profileLabel);
			this.Controls.Add(this.exportButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export Zero-Touch Setup";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView certificatesListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label profileLabel;
		private System.Windows.Forms.Button exportButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
	}
}
