/*
 * Looks up the typed name or address through DNS and lists the host name, each alias and each
 * address, one row per value.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Resolves a host name to its addresses, or an address to its host name, through DNS.
    /// </summary>
    public partial class AddressResolveForm : Form
    {
        public AddressResolveForm()
        {
            InitializeComponent();
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Resolve stays disabled while the box is blank or only spaces, so the lookup never
            // gets an empty name.
            resolveButton.Enabled = nameTextBox.Text.Trim().Length > 0;
        }

        private void resolveButton_Click(object sender, EventArgs e)
        {
            // Old results are cleared first so rows from an earlier lookup never mix with these.
            resultListView.Items.Clear();
            string name = nameTextBox.Text.Trim();
            try
            {
                IPHostEntry entry = Dns.GetHostEntry(name);
                resultListView.Items.Add(new ListViewItem(new string[] { "Host name", entry.HostName }));
                foreach (string alias in entry.Aliases) resultListView.Items.Add(new ListViewItem(new string[] { "Alias", alias }));
                foreach (IPAddress address in entry.AddressList) resultListView.Items.Add(new ListViewItem(new string[] { address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? "IPv6 address" : "IPv4 address", address.ToString() }));
            }
            catch (Exception ex)
            {
                // A failed lookup shows its message as a single Error row instead of a dialog.
                resultListView.Items.Add(new ListViewItem(new string[] { "Error", ex.Message }));
            }
        }
    }
}
