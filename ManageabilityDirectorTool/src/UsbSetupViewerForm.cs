/*
 * Opens a USB setup file and lists each key line, with whether a computer took the key and how the
 * main form's provisioning key store sees it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Shows the keys of a USB setup file, whether a computer took each, and its state in the key store.
    /// </summary>
    public partial class UsbSetupViewerForm : Form
    {
        private MainForm form;

        public UsbSetupViewerForm(MainForm form)
        {
            InitializeComponent();
            this.form = form;
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) != DialogResult.OK) return;
            // The list is cleared and the file name shown before reading, so an unreadable or
            // rejected file leaves an empty list under its name.
            keysListView.Items.Clear();
            fileTextBox.Text = openFileDialog.FileName;
            string[] lines;
            try
            {
                lines = File.ReadAllLines(openFileDialog.FileName);
            }
            catch (Exception ex)
            {
                Utils.FileErrorMessageBox(this, ex);
                return;
            }
            if (lines.Length == 0 || lines[0] != ExportSetupKeysForm.Title)
            {
                MessageBox.Show(this, "This is not a USB setup file.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Each line after the title needs exactly three space-separated fields: the key looked
            // up in the store, the passphrase, and a flag where only "1" means taken. Other lines
            // are skipped.
            for (int i = 1; i < lines.Length; i++)
            {
                string[] key = lines[i].Split(' ');
                if (key.Length != 3) continue;
                // A null lookup is shown as not in the key store.
                AmtProvisioningKey stored = (AmtProvisioningKey)form.provisioningKeyStore.Keys[key[0]];
                keysListView.Items.Add(new ListViewItem(new string[] { key[0], key[1], key[2] == "1" ? "Taken" : "Free", stored == null ? "Not in the key store" : stored.State.ToString() }));
            }
        }
    }
}
