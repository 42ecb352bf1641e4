namespace ManageabilityDirectorTool
{
	partial class AccessControlSetupForm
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
			this.usersListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.accessComboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.realmsCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.addButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.usersListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3});
			this.usersListView.FullRowSelect = true;
			this.usersListView.HideSelection = false;
			this.usersListView.Location = new System.Drawing.Point(12, 12);
			this.usersListView.Size = new System.Drawing.Size(440, 110);
			this.usersListView.UseCompatibleStateImageBehavior = false;
			this.usersListView.View = System.Windows.Forms.View.Details;
			this.usersListView.SelectedIndexChanged += new System.EventHandler(this.usersListView_SelectedIndexChanged);
			this.columnHeader1.Text = "User";
			this.columnHeader1.Width = 110;
			this.columnHeader2.Text = "Access";
			this.columnHeader2.Width = 70;
			this.columnHeader3.Text = "Features";
			this.columnHeader3.Width = 240;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 135);
			this.label1.Text = "User name:";
			this.nameTextBox.Location = new System.Drawing.Point(90, 132);
			this.nameTextBox.Size = new System.Drawing.Size(150, 20);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 161);
			this.label2.Text = "Password:";
			this.passwordTextBox.Location = new System.Drawing.Point(90, 158);
			this.passwordTextBox.Size = new System.Drawing.Size(150, 20);
			this.passwordTextBox.UseSystemPasswordChar = true;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 187);
			this.label3.Text = "Access:";
			this.accessComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.accessComboBox.Location = new System.Drawing.Point(90, 184);
			this.accessComboBox.Size = new System.Drawing.Size(150, 21);
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(252, 135);
			this.label4.Text = "Features:";
			this.realmsCheckedListBox.CheckOnClick = true;
			this.realmsCheckedListBox.Location = new System.Drawing.Point(310, 132);
			this.realmsCheckedListBox.Size = new System.Drawing.Size(142, 109);
			this.addButton.Location = new System.Drawing.Point(12, 218);
			this.addButton.Size = new System.Drawing.Size(75, 23);
			this.addButton.Text = "Add";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			this.removeButton.Enabled = false;
			this.removeButton.Location = new System.Drawing.Point(93, 218);
			this.removeButton.Size = new System.Drawing.Size(75, 23);
			this.removeButton.Text = "Remove";
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(296, 254);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(377, 254);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(464, 289);
			this.Controls.Add(this.usersListView);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.passwordTextBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.accessComboBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.realmsCheckedListBox);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "User Accounts";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ListView usersListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox accessComboBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckedListBox realmsCheckedListBox;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
