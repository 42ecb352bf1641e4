/*
 * Fills a details list with the hellos kept in the main form's HelloMsgList, one row each with
 * time, sender, PID and version. Selecting a row shows its platform GUID, password flag,
 * certificate hashes and raw data in hex, read back from the row's Tag. Clear empties the shared
 * list itself, then redraws.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Shows the hello messages that the hello server received.
    /// </summary>
    public partial class HelloViewerForm : Form
    {
        private MainForm form;

        public HelloViewerForm(MainForm form)
        {
            InitializeComponent();
            this.form = form;
            // Fills the list at once. ShowHellos is public so it can be called again later.
            ShowHellos();
        }

        /// <summary>
        /// Lists the received hellos again.
        /// </summary>
        public void ShowHellos()
        {
            // BeginUpdate holds off redrawing until EndUpdate, after all rows are added.
            helloListView.BeginUpdate();
            helloListView.Items.Clear();
            foreach (AmtHelloServer.AmtHello hello in form.HelloMsgList)
            {
                ListViewItem item = new ListViewItem(new string[] { hello.ReceivedTime.ToString(), hello.RemoteEndPoint.ToString(), hello.Pid, hello.Version.ToString() });
                // Keeps the hello on the row for the selection handler.
                item.Tag = hello;
                helloListView.Items.Add(item);
            }
            helloListView.EndUpdate();
            // The rows were rebuilt, so nothing is selected and the old details would be stale.
            detailsTextBox.Text = "";
        }

        private void helloListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared, with a count of zero.
            if (helloListView.SelectedItems.Count != 1) return;
            AmtHelloServer.AmtHello hello = (AmtHelloServer.AmtHello)helloListView.SelectedItems[0].Tag;
            string text = "Platform: " + hello.GetGuid() + "\r\nNetwork password changed: " + hello.NetworkPasswordChanged;
            // CertHash may be null; each hash gets a line of its own.
            if (hello.CertHash != null) foreach (byte[] hash in hello.CertHash) text += "\r\nCertificate hash: " + Utils.BytesToHex(hash);
            detailsTextBox.Text = text + "\r\nData: " + Utils.BytesToHex(hello.Data);
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            // Empties the main form's list, not just this view.
            form.HelloMsgList.Clear();
            ShowHellos();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
