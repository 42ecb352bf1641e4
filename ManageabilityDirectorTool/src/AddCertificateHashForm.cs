/*
 * Checks the typed name and hex hash, then asks the device to store the hash; the dialog closes
 * with OK only when the device reports success.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;
using ManageabilityDirectorTool.Properties;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Adds a certificate hash to the zero-touch hashes of a device.
    /// </summary>
    public partial class AddCertificateHashForm : Form
    {
        private AmtSystem system;

        public AddCertificateHashForm(AmtSystem system)
        {
            InitializeComponent();
            this.system = system;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            byte[] hash = Utils.HexToBytes(hashTextBox.Text);
            if (nameTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Give the hash a name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A null result from HexToBytes also fails here; only a 20-byte result, the size of a
            // SHA-1 hash, goes on.
            if (hash == null || hash.Length != 20)
            {
                MessageBox.Show(this, "The hash is the 20 bytes of a certificate's SHA-1 hash: 40 hexadecimal digits.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            AmtCallStatus status = system.SecurityAdmin.AddCertificateHashEntry(nameTextBox.Text.Trim(), hash, activeCheckBox.Checked);
            // OK has no DialogResult of its own, so after any warning or error the dialog stays
            // open for another try.
            if (status != AmtCallStatus.AMT_SUCCESS)
            {
                MessageBox.Show(this, Resources.MsgBox_ZT_Hash_Err + status.ToString(), Resources.MsgBox_ZT_Hash_Err_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
