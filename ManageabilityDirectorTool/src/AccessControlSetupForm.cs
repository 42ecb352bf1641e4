/*
 * Lists a template's user accounts, one row per account with the account object in the row's Tag,
 * and edits them through the boxes below the list. Selecting a row copies its account into the
 * boxes. Add builds an account from the boxes and puts it in place of any row with the same name.
 * OK collects the Tag objects in row order into aclArray, which the caller reads once the dialog
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Edits the user accounts of a security template: name, password, the features each may use and from where.
    /// </summary>
    public partial class AccessControlSetupForm : Form
    {
        /// <summary>
        /// The administrator's name, which no user may take.
        /// </summary>
        public string AdminName { get; set; }

        /// <summary>
        /// Set only when OK is clicked, so it stays null if the dialog is cancelled.
        /// </summary>
        public AmtSecurityAdmin.AmtUserAcl[] aclArray { get; private set; }

        public AccessControlSetupForm(AmtSecurityAdmin.AmtUserAcl[] acl, AmtSystem system)
        {
            InitializeComponent();
            foreach (object access in Enum.GetValues(typeof(AmtSecurityAdmin.AmtUserAcl.AclAccess))) accessComboBox.Items.Add(access);
            // The access box is a drop-down list that starts on its first value, so Add always
            // finds an access value selected.
            accessComboBox.SelectedIndex = 0;
            foreach (object realm in Enum.GetValues(typeof(AmtSecurityAdmin.AmtUserAcl.AclRealms))) realmsCheckedListBox.Items.Add(realm);
            if (acl != null) foreach (AmtSecurityAdmin.AmtUserAcl account in acl) ShowAccount(account);
        }

        private void ShowAccount(AmtSecurityAdmin.AmtUserAcl acl)
        {
            // Any row already holding this user name is removed first, so adding an existing name
            // replaces its row instead of adding a second one.
            foreach (ListViewItem item in usersListView.Items) if (item.Text == acl.Username) item.Remove();
            usersListView.Items.Add(new ListViewItem(new string[] { acl.Username, acl.Access.ToString(), acl.Realms.ToString() }) { Tag = acl });
        }

        private void usersListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            removeButton.Enabled = usersListView.SelectedItems.Count > 0;
            if (usersListView.SelectedItems.Count == 0) return;
            AmtSecurityAdmin.AmtUserAcl acl = (AmtSecurityAdmin.AmtUserAcl)usersListView.SelectedItems[0].Tag;
            nameTextBox.Text = acl.Username;
            passwordTextBox.Text = acl.Password;
            accessComboBox.SelectedItem = acl.Access;
            // Each realm item is checked when its flag bit is set in the account's Realms, so an
            // account with two realm flags shows those two items checked.
            for (int i = 0; i < realmsCheckedListBox.Items.Count; i++)
                realmsCheckedListBox.SetItemChecked(i, (acl.Realms & (AmtSecurityAdmin.AmtUserAcl.AclRealms)realmsCheckedListBox.Items[i]) != 0);
        }

        /// <summary>
        /// Adds the account of the boxes, in place of the one of the same name.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            // The checks run in order: empty name, then the administrator's name, then the
            // password rule, where a null result means the password is accepted.
            string problem = name.Length == 0 ? "Type the user's name." : name == AdminName ? name + " is the administrator's name." : AdminAccessControlSetupForm.PasswordWeakness(passwordTextBox.Text);
            if (problem != null)
            {
                MessageBox.Show(this, problem, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            AmtSecurityAdmin.AmtUserAcl acl = new AmtSecurityAdmin.AmtUserAcl { Username = name, Password = passwordTextBox.Text, Access = (AmtSecurityAdmin.AmtUserAcl.AclAccess)accessComboBox.SelectedItem };
            // Realms starts empty and gains the bit of each checked item.
            foreach (AmtSecurityAdmin.AmtUserAcl.AclRealms realm in realmsCheckedListBox.CheckedItems) acl.Realms |= realm;
            ShowAccount(acl);
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in usersListView.SelectedItems) item.Remove();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<AmtSecurityAdmin.AmtUserAcl> acl = new List<AmtSecurityAdmin.AmtUserAcl>();
            foreach (ListViewItem item in usersListView.Items) acl.Add((AmtSecurityAdmin.AmtUserAcl)item.Tag);
            aclArray = acl.ToArray();
        }
    }
}
