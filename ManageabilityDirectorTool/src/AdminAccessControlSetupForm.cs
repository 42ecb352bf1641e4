using System;
using System.Linq;
using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Edits the administrator account that a security template sets, or leaves it unchanged.
    /// </summary>
    public partial class AdminAccessControlSetupForm : Form
    {
        public SecurityTemplate securityTemplate;

        public AdminAccessControlSetupForm(SecurityTemplate template)
        {
            InitializeComponent();
            securityTemplate = template;
            setAdminCheckBox.Checked = template.AdminAclPassword != null;
            usernameTextBox.Text = template.AdminAclEntry ?? "admin";
            passwordTextBox.Text = confirmTextBox.Text = template.AdminAclPassword ?? "";
            setAdminCheckBox_CheckedChanged(this, null);
        }

        /// <summary>
        /// Why the password is too weak for a device's account, or null when it is strong: at least eight characters
        /// with a small and a capital letter, a digit and another character.
        /// </summary>
        internal static string PasswordWeakness(string password)
        {
            if (password.Length >= 8 && password.Any(char.IsLower) && password.Any(char.IsUpper) && password.Any(char.IsDigit) && password.Any(c => !char.IsLetterOrDigit(c))) return null;
            return "The password is too weak: it needs at least eight characters, with a small and a capital letter, a digit and a character that is none of these.";
        }

        private void setAdminCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            usernameTextBox.Enabled = passwordTextBox.Enabled = confirmTextBox.Enabled = setAdminCheckBox.Checked;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string problem = null;
            if (setAdminCheckBox.Checked)
            {
                if (usernameTextBox.Text.Trim().Length == 0) problem = "Type the administrator's name.";
                else if (passwordTextBox.Text != confirmTextBox.Text) problem = "The two passwords differ.";
                else problem = PasswordWeakness(passwordTextBox.Text);
            }
            if (problem != null)
            {
                MessageBox.Show(this, problem, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            securityTemplate.AdminAclEntry = setAdminCheckBox.Checked ? usernameTextBox.Text.Trim() : null;
            securityTemplate.AdminAclPassword = setAdminCheckBox.Checked ? passwordTextBox.Text : null;
            DialogResult = DialogResult.OK;
        }
    }
}
