using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// Dialog that asks for a managed system to add: its host name (or, behind a proxy server, its GUID), the
    /// account to use and how its address is chosen.
    /// </summary>
    public partial class AddSystemForm : Form
    {
        private bool guidMode;
        private IPAddress ipAddress;

        /// <summary>
        /// Creates the dialog; with guidMode true the system sits behind a proxy server and is named by its GUID,
        /// so no IP option applies.
        /// </summary>
        public AddSystemForm(bool guidMode)
        {
            InitializeComponent();
            this.guidMode = guidMode;
            if (guidMode)
            {
                hostnameLabel.Text = "System GUID:";
                ipGroupBox.Enabled = false;
            }
            UpdateInfo();
        }

        /// <summary>
        /// Creates the dialog with the host name filled in.
        /// </summary>
        public AddSystemForm(string hostname) : this(false)
        {
            hostnameTextBox.Text = hostname;
        }

        public string Hostname { get { return hostnameTextBox.Text.Trim(); } }

        public string Username { get { return usernameTextBox.Text; } }

        public string Password { get { return passwordControl.Text; } }

        public bool RememberPassword { get { return rememberPasswordCheckBox.Checked; } }

        public ForceIPOption ForceIPOption
        {
            get
            {
                if (forceIPv4RadioButton.Checked) return ForceIPOption.ForceIPv4;
                if (forceIPv6RadioButton.Checked) return ForceIPOption.ForceIPv6;
                return ForceIPOption.ForceNone;
            }
        }

        /// <summary>
        /// The address to use when an IP version is forced (the typed or resolved one), else null.
        /// </summary>
        public IPAddress IPAddress { get { return ipAddress; } }

        private void AddSystemForm_Load(object sender, EventArgs e)
        {
            if (Owner != null) Icon = Owner.Icon;
        }

        private void UpdateInfo()
        {
            IPAddress address = null;
            bool isIP = !guidMode && IPAddress.TryParse(Hostname, out address);
            // A literal address fixes the IP version.
            useDefaultRadioButton.Enabled = forceIPv4RadioButton.Enabled = forceIPv6RadioButton.Enabled = !isIP;
            if (isIP)
            {
                if (address.AddressFamily == AddressFamily.InterNetworkV6) forceIPv6RadioButton.Checked = true;
                else forceIPv4RadioButton.Checked = true;
            }
            Guid guid;
            okButton.Enabled = Hostname.Length > 0 && Username.Length > 0 && (!guidMode || Guid.TryParse(Hostname, out guid));
        }

        private void inputChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            ipAddress = null;
            if (ForceIPOption != ForceIPOption.ForceNone)
            {
                AddressFamily family = ForceIPOption == ForceIPOption.ForceIPv4 ? AddressFamily.InterNetwork : AddressFamily.InterNetworkV6;
                try
                {
                    foreach (IPAddress a in Dns.GetHostAddresses(Hostname))
                    {
                        if (a.AddressFamily == family) { ipAddress = a; break; }
                    }
                }
                catch (Exception) { }
                if (ipAddress == null)
                {
                    MessageBox.Show(this, "The host name could not be resolved to an IPv" + (family == AddressFamily.InterNetwork ? "4" : "6") + " address.", "DNS Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
