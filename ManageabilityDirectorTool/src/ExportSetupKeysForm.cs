/*
 * Lists the given keys by PID and profile and lets the user type or browse for a file path. On
 * Export it writes the title line followed by one line for each key. A blank path or a write error
 * shows a message and keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Exports One-Touch keys to a USB setup file: its title line, then one key a line: the PID, the passphrase and
    /// 0, which a computer that takes the key turns to 1.
    /// </summary>
    public partial class ExportSetupKeysForm : Form
    {
        /// <summary>
        /// Written as the file's first line, ahead of the key lines.
        /// </summary>
        public const string Title = "One-Touch USB setup file";

        private AmtProvisioningKey[] keys;

        public ExportSetupKeysForm(AmtProvisioningKey[] keys)
        {
            InitializeComponent();
            this.keys = keys;
            foreach (AmtProvisioningKey key in keys) keysListView.Items.Add(new ListViewItem(new string[] { key.Pid, key.ConfigurationProfile }));
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK) fileTextBox.Text = saveFileDialog.FileName;
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            if (fileTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Choose the file to write.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            List<string> lines = new List<string>();
            lines.Add(Title);
            // Fields are joined by single spaces, so PID 1234-ABCD with passphrase P@ss1 gives
            // "1234-ABCD P@ss1 0". An empty key array yields a file with the title line alone.
            foreach (AmtProvisioningKey key in keys) lines.Add(key.Pid + " " + key.Pps + " 0");
            try
            {
                // The whole text is built before this call, so no line is written until every line
                // is ready. WriteAllLines replaces any file already at the path.
                File.WriteAllLines(fileTextBox.Text.Trim(), lines.ToArray());
            }
            catch (Exception ex)
            {
                Utils.FileErrorMessageBox(this, ex);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
