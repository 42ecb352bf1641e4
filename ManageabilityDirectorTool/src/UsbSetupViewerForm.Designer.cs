namespace ManageabilityDirectorTool
{
	partial class UsbSetupViewerForm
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
			this.fileTextBox = new System.Windows.Forms.TextBox();
			this.openButton = new System.Windows.Forms.Button();
			this.keysListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.closeButton = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Text = "USB setup file:";
			this.fileTextBox.Location = new System.Drawing.Point(100, 12);
			this.fileTextBox.ReadOnly = true;
			this.fileTextBox.Size = new System.Drawing.Size(381, 20);
			this.openButton.Location = new System.Drawing.Point(487, 10);
			this.openButton.Size = new System.Drawing.Size(75, 23);
			this.openButton.Text = "Open...";
			this.openButton.Click += new System.EventHandler(this.openButton_Click);
			this.keysListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4});
			this.keysListView.FullRowSelect = true;
			this.keysListView.Location = new System.Drawing.Point(12, 40);
			this.keysListView.Size = new System.Drawing.Size(550, 200);
			this.keysListView.UseCompatibleStateImageBehavior = false;
			this.keysListView.View = System.Windows.Forms.View.Details;
			this.columnHeader1.Text = "PID";
			this.columnHeader1.Width = 80;
			this.columnHeader2.Text = "Passphrase";
			this.columnHeader2.Width = 280;
			this.columnHeader3.Text = "Computer";
			this.columnHeader3.Width = 70;
			this.columnHeader4.Text = "Key store";
			this.columnHeader4.Width = 100;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(487, 248);
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.Text = "Close";
			this.openFileDialog.Filter = "USB setup files (*.txt)|*.txt|All files (*.*)|*.*";
			this.openFileDialog.Title = "USB Setup File";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(574, 283);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.fileTextBox);
			this.Controls.Add(this.openButton);
			this.Controls.Add(this.keysListView);
			this.Controls.Add(this.closeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "USB Setup File Viewer";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox fileTextBox;
		private System.Windows.Forms.Button openButton;
		private System.Windows.Forms.ListView keysListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
	}
}
