namespace ManageabilityDirectorTool
{
	partial class CertificateViewerForm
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
			this.certListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.viewButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.certListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3});
			this.certListView.FullRowSelect = true;
			this.certListView.HideSelection = false;
			this.certListView.Location = new System.Drawing.Point(12, 12);
			this.certListView.MultiSelect = false;
			this.certListView.Size = new System.Drawing.Size(460, 160);
			this.certListView.UseCompatibleStateImageBehavior = false;
			this.certListView.View = System.Windows.Forms.View.Details;
			this.certListView.DoubleClick += new System.EventHandler(this.viewButton_Click);
			this.certListView.SelectedIndexChanged += new System.EventHandler(this.certListView_SelectedIndexChanged);
			this.columnHeader1.Text = "Issued to";
			this.columnHeader1.Width = 170;
			this.columnHeader2.Text = "Issued by";
			this.columnHeader2.Width = 170;
			this.columnHeader3.Text = "Expires";
			this.columnHeader3.Width = 90;
			this.viewButton.Enabled = false;
			this.viewButton.Location = new System.Drawing.Point(316, 180);
			this.viewButton.Size = new System.Drawing.Size(75, 23);
			this.viewButton.Text = "View...";
			this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(397, 180);
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.Text = "Close";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(484, 215);
			this.Controls.Add(this.certListView);
			this.Controls.Add(this.viewButton);
			this.Controls.Add(this.closeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Certificates";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ListView certListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button viewButton;
		private System.Windows.Forms.Button closeButton;
	}
}
