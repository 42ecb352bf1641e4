namespace ManageabilityDirectorTool
{
	partial class ExportSetupKeysForm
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
			this.keysListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label2 = new System.Windows.Forms.Label();
			this.fileTextBox = new System.Windows.Forms.TextBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.exportButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Text = "Keys to export:";
			this.keysListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.keysListView.Location = new System.Drawing.Point(12, 30);
			this.keysListView.Size = new System.Drawing.Size(380, 120);
			this.keysListView.UseCompatibleStateImageBehavior = false;
			this.keysListView.View = System.Windows.Forms.View.Details;
			this.columnHeader1.Text = "PID";
			this.columnHeader1.Width = 100;
			this.columnHeader2.Text = "Name";
			this.columnHeader2.Width = 250;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 163);
			this.label2.Text = "USB setup file:";
			this.fileTextBox.Location = new System.Drawing.Point(100, 160);
			this.fileTextBox.Size = new System.Drawing.Size(211, 20);
			this.browseButton.Location = new System.Drawing.Point(317, 158);
			this.browseButton.Size = new System.Drawing.Size(75, 23);
			this.browseButton.Text = "Browse...";
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			this.exportButton.Location = new System.Drawing.Point(236, 192);
			this.exportButton.Size = new System.Drawing.Size(75, 23);
			this.exportButton.Text = "Export";
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(317, 192);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.saveFileDialog.DefaultExt = "txt";
			this.saveFileDialog.FileName = "Setup.txt";
			this.saveFileDialog.Filter = "USB setup files (*.txt)|*.txt|All files (*.*)|*.*";
			this.saveFileDialog.Title = "USB Setup File";
			this.AcceptButton = this.exportButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(404, 227);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.keysListView);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.fileTextBox);
			this.Controls.Add(this.browseButton);
			this.Controls.Add(this.exportButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export One-Touch Keys";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView keysListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox fileTextBox;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.Button exportButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
	}
}
