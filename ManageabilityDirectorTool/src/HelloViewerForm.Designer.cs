namespace ManageabilityDirectorTool
{
	partial class HelloViewerForm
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
			this.helloListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.detailsTextBox = new System.Windows.Forms.TextBox();
			this.clearButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.helloListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4});
			this.helloListView.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.helloListView.FullRowSelect = true;
			this.helloListView.HideSelection = false;
			this.helloListView.Location = new System.Drawing.Point(12, 12);
			this.helloListView.MultiSelect = false;
			this.helloListView.Size = new System.Drawing.Size(496, 200);
			this.helloListView.UseCompatibleStateImageBehavior = false;
			this.helloListView.View = System.Windows.Forms.View.Details;
			this.helloListView.SelectedIndexChanged += new System.EventHandler(this.helloListView_SelectedIndexChanged);
			this.columnHeader1.Text = "Received";
			this.columnHeader1.Width = 140;
			this.columnHeader2.Text = "From";
			this.columnHeader2.Width = 140;
			this.columnHeader3.Text = "PID";
			this.columnHeader3.Width = 100;
			this.columnHeader4.Text = "Version";
			this.columnHeader4.Width = 60;
			this.detailsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.detailsTextBox.Location = new System.Drawing.Point(12, 218);
			this.detailsTextBox.Multiline = true;
			this.detailsTextBox.ReadOnly = true;
			this.detailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.detailsTextBox.Size = new System.Drawing.Size(496, 90);
			this.clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.clearButton.Location = new System.Drawing.Point(352, 316);
			this.clearButton.Size = new System.Drawing.Size(75, 23);
			this.clearButton.Text = "Clear";
			this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.closeButton.Location = new System.Drawing.Point(433, 316);
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.Text = "Close";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(520, 351);
			this.Controls.Add(this.helloListView);
			this.Controls.Add(this.detailsTextBox);
			this.Controls.Add(this.clearButton);
			this.Controls.Add(this.closeButton);
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Hello Messages";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ListView helloListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.TextBox detailsTextBox;
		private System.Windows.Forms.Button clearButton;
		private System.Windows.Forms.Button closeButton;
	}
}
