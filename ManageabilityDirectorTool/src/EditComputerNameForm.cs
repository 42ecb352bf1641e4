/*
 * Shows the device's current host and domain names. On OK it checks the typed names, then writes
 * the host name to the device and, only if that succeeds, the domain name. Any failed check or
 * device call shows a warning and keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Renames the host and domain of a connected device.
    /// </summary>
    public partial class EditComputerNameForm : Form
    {
        private AmtSystem system;

        public EditComputerNameForm(AmtSystem system)
        {
            InitializeComponent();
            this.system = system;
            hostTextBox.Text = system.Network.GetHostName();
            domainTextBox.Text = system.Network.GetDomainName();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string host = hostTextBox.Text.Trim(), domain = domainTextBox.Text.Trim();
            string problem = null;
            // The host must be one DNS label, and Uri.CheckHostName accepts dotted names, so dots
            // are refused first: "pc-01" passes, while "pc.lab" and an empty host fail.
            if (host.Contains(".") || Uri.CheckHostName(host) != UriHostNameType.Dns) problem = "The host name is one word of letters, digits and hyphens.";
            else if (domain.Length > 0 && Uri.CheckHostName(domain) != UriHostNameType.Dns) problem = domain + " is not a domain name.";
            else
            {
                AmtCallStatus status = system.Network.SetHostName(host);
                // If the domain call fails, the new host name stays set on the device.
                if (status == AmtCallStatus.Ok) status = system.Network.SetDomainName(domain);
                if (status != AmtCallStatus.Ok) problem = "The device did not take the name: " + status;
            }
            if (problem != null)
            {
                MessageBox.Show(this, problem, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
