/*
 * Draws a new key from the main form's provisioningKeyStore when given null, or shows the given
 * key with its passphrase strength locked. On OK it checks the name and password, writes name,
 * password and template to the key, and flushes the store. When the form closes any other way, a
 * key drawn here is removed from the store again.
 */
using System;
using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Generates a One-Touch key, or shows the given one, with what a computer set up with it gets.
    /// </summary>
    public partial class KeyGeneratorForm : Form
    {
        private MainForm form;
        private AmtProvisioningKey key;
        /// <summary>
        /// True when this form drew the key. It allows strength changes and removal on close.
        /// </summary>
        private bool newKey;

        public KeyGeneratorForm(MainForm form, AmtProvisioningKey key)
        {
            InitializeComponent();
            this.form = form;
            newKey = key == null;
            this.key = newKey ? form.provisioningKeyStore.GetNewKey() : key;
            if (!newKey) Text = "One-Touch Key " + key.Pid;
            // Setting the index fires strengthComboBox_SelectedIndexChanged. For a new key this
            // replaces its passphrase with a full one; for a given key the handler returns at
            // once.
            strengthComboBox.SelectedIndex = 0;
            strengthComboBox.Enabled = newKey;
            pidTextBox.Text = this.key.Pid;
            ppsTextBox.Text = this.key.Pps;
            nameTextBox.Text = this.key.ConfigurationProfile;
            passwordTextBox.Text = this.key.AdminPassword;
            templateComboBox.Items.Add("(none)");
            foreach (SecurityTemplate template in form.GetAllSecurityTemplates()) templateComboBox.Items.Add(template.Name);
            // IndexOf gives -1 for a template name no longer listed, or for a null name looked up
            // as "". Math.Max turns that into 0, "(none)".
            templateComboBox.SelectedIndex = Math.Max(0, templateComboBox.Items.IndexOf(this.key.SecurityTemplate ?? ""));
            stateLabel.Text = string.Format("{0}, generated {1}; {2} hello(s), {3} set up", this.key.State, this.key.GenTime, this.key.HelloRequests, this.key.CompletedRequests);
        }

        private void strengthComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!newKey) return;
            // Indices 0, 1 and 2 match the list items Full, Weak and None.
            if (strengthComboBox.SelectedIndex == 0) key.Pps = AmtProvisioningKey.GetFullPps();
            if (strengthComboBox.SelectedIndex == 1) key.Pps = AmtProvisioningKey.GetWeakPps();
            if (strengthComboBox.SelectedIndex == 2) key.Pps = AmtProvisioningKey.GetNullPps();
            ppsTextBox.Text = key.Pps;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The name is trimmed, so a name of spaces alone is rejected.
            if (nameTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Give the key a name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The password is taken as typed, without trimming.
            if (passwordTextBox.Text.Length == 0)
            {
                MessageBox.Show(this, "Give the administrator password that a computer set up with the key gets.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            key.ConfigurationProfile = nameTextBox.Text.Trim();
            key.AdminPassword = passwordTextBox.Text;
            // Index 0 is "(none)" and is stored as null.
            key.SecurityTemplate = templateComboBox.SelectedIndex > 0 ? (string)templateComboBox.SelectedItem : null;
            form.provisioningKeyStore.Flush();
            DialogResult = DialogResult.OK;
        }

        private void KeyGeneratorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, through Cancel or the close box too. A given key is never
            // removed.
            if (newKey && DialogResult != DialogResult.OK) form.provisioningKeyStore.RemoveKey(key);
        }
    }
}
