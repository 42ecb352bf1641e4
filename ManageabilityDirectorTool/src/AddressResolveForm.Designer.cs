namespace ManageabilityDirectorTool
{
	partial class AddressResolveForm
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
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.resolveButton = new System.Windows.Forms.Button();
			this.resultListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Text = "Name or address:";
			this.nameTextBox.Location = new System.Drawing.Point(110, 12);
			this.nameTextBox.Size = new System.Drawing.Size(224, 20);
			this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
			this.resolveButton.Enabled = false;
			this.resolveButton.Location = new System.Drawing.Point(340, 10);
			this.resolveButton.Size = new System.Drawing.Size(75, 23);
			this.resolveButton.Text = "Resolve";
			this.resolveButton.Click += new System.EventHandler(this.resolveButton_Click);
			this.resultListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.resultListView.FullRowSelect = true;
			this.resultListView.Location = new System.Drawing.Point(12, 40);
			this.resultListView.Size = new System.Drawing.Size(403, 160);
			this.resultListView.UseCompatibleStateImageBehavior = false;
			this.resultListView.View = System.Windows.Forms.View.Details;
			this.columnHeader1.Text = "Kind";
			this.columnHeader1.Width = 100;
			this.columnHeader2.Text = "Value";
			this.columnHeader2.Width = 280;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(340, 208);
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.Text = "Close";
			this.AcceptButton = this.resolveButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(427, 243);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.resolveButton);
			this.Controls.Add(this.resultListView);
			this.Controls.Add(this.closeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Address Resolution";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Button resolveButton;
		private System.Windows.Forms.ListView resultListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button closeButton;
	}
}
