/*
 * A dialog for adding and removing enterprises in a data storage. A name is trimmed and refused
 * when empty, and a failed add shows its status. After each successful add or remove, the list is
 * rebuilt from storage.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityCommanderTool
{
    /// <summary>
    /// Adds and removes the enterprises of a system's data storage.
    /// </summary>
    public class StorageEnterpriseForm : Form
    {
        private AmtStorage storage;

        private ListBox enterpriseListBox;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Button addButton;
        private Button removeButton;
        private Button closeButton;

        public StorageEnterpriseForm(AmtStorage storage)
        {
            InitializeComponent();
            // storage must be set before UpdateList, which reads from it.
            this.storage = storage;
            UpdateList();
        }

        private void UpdateList()
        {
            enterpriseListBox.Items.Clear();
            // Each item keeps the enterprise as its tag, and Remove reads it back from there.
            foreach (AmtEnterprise enterprise in storage.GetEnterpriseEntries()) enterpriseListBox.Items.Add(new Utils.DropDownItem(enterprise.Name, (int)enterprise.Handle, enterprise));
            // Clearing the list drops the selection, so Remove stays disabled until a new pick.
            removeButton.Enabled = false;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // Trimming makes a name of only spaces count as empty.
            string name = nameTextBox.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show(this, "Type the name of the enterprise to add.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            AmtStorageWrapper.AmtStorageStatus status = storage.AddEnterpriseEntry(name);
            if (status != AmtStorageWrapper.AmtStorageStatus.Success)
            {
                Utils.ErrorMessageBox(this, Text, "The enterprise could not be added: " + status);
                // On failure the typed name is kept, so the user can retry.
                return;
            }
            nameTextBox.Clear();
            UpdateList();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // Remove is enabled only while an item is selected, so SelectedItem is not null here.
            storage.RemoveEnterpriseEntry((AmtEnterprise)((Utils.DropDownItem)enterpriseListBox.SelectedItem).Tag);
            UpdateList();
        }

        private void enterpriseListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            removeButton.Enabled = enterpriseListBox.SelectedItem != null;
        }

        /// <summary>
        /// AcceptButton is Add, so pressing Enter adds the typed name.
        /// </summary>
        private void InitializeComponent()
        {
            this.enterpriseListBox = new System.Windows.Forms.ListBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // enterpriseListBox
            // 
            this.enterpriseListBox.Location = new System.Drawing.Point(12, 12);
            this.enterpriseListBox.Name = "enterpriseListBox";
            this.enterpriseListBox.Size = new System.Drawing.Size(260, 160);
            this.enterpriseListBox.TabIndex = 0;
            this.enterpriseListBox.SelectedIndexChanged += new System.EventHandler(this.enterpriseListBox_SelectedIndexChanged);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 189);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Name";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(60, 186);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(212, 20);
            this.nameTextBox.TabIndex = 1;
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(284, 184);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(80, 24);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "Add";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(284, 12);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(80, 24);
            this.removeButton.TabIndex = 3;
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(284, 222);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(80, 24);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "Close";
            // 
            // StorageEnterpriseForm
            // 
            this.AcceptButton = this.addButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(376, 258);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.enterpriseListBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StorageEnterpriseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enterprises";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
