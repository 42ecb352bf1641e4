/*
 * Checks the address range typed for a network scan, enables the Start button when the range is
 * usable, and shows the scan's progress and findings. AmtDiscoveryEventSink uses Invoke to run
 * AmtDiscoveryEventSinkEx on the form's thread, where each event updates the progress bar or adds
 * a row to discoveryListView. Smaller handlers save the remember-password choice, store the
 * tooltip setting and open the about box.
 */
using System;
using System.Net;
using System.Windows.Forms;
using ManageabilityControls;
using ManageabilityStack;
using ManageabilityDirectorTool.Properties;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// The panels that the right pane shows, one per kind of tree node.
    /// </summary>
    enum ListViewPanels
    {
        Discovery,
        Connection,
        ProvisioningServer,
        OneTouch,
        Certificates,
        SecuritySettings,
        SecurityProfile,
        SecurityProfiles,
        RemoteConfiguration,
        RemoteConfigurationSettings
    }

    delegate void SafeAddComputerHandler(AmtSystem computer);

    public partial class MainForm : Form
    {
        #region Discovery

        private void discoveryAddrTextBox_TextChanged(object sender, EventArgs e)
        {
            updateDiscoveryInfo();
        }

        /// <summary>
        /// Enables Start only for a range of at most 65536 IPv4 addresses whose end is not before its start, and
        /// returns whether the range is one.
        /// </summary>
        private bool updateDiscoveryInfo()
        {
            Utils.FilterIpAddress(discoveryStartAddrTextBox);
            Utils.FilterIpAddress(discoveryEndAddrTextBox);
            IPAddress start, end = null;
            // The second address is parsed only when the first one parses, so ok is false if
            // either box fails.
            bool ok = IPAddress.TryParse(discoveryStartAddrTextBox.Text, out start) && IPAddress.TryParse(discoveryEndAddrTextBox.Text, out end);
            if (ok)
            {
                long diff = AmtDiscovery.GetAddressDiff(start, end);
                ok = diff >= 0 && diff < 65536;
            }
            // While a scan runs, the button stays enabled even for an invalid range, so it can
            // still be used; on Finsihed its text returns to Discovery_Start and this check runs
            // again.
            startDiscoveryButton.Enabled = ok || discovery.IsRunning;
            return ok;
        }

        private void AmtDiscoveryEventSink(AmtDiscovery sender, IPEndPoint ep, AmtDiscovery.AmtDiscoveryEvent e, AmtDiscovery.AmtDiscoveredComputer computer)
        {
            // Events that arrive after disposing is set are dropped rather than marshalled to a
            // form being torn down.
            if (disposing) return;
            // Invoke blocks the caller until the UI thread has handled the event, so events are
            // shown in the order they were raised.
            Invoke(new AmtDiscovery.AmtDiscoveryEventHandler(AmtDiscoveryEventSinkEx), new object[] { sender, ep, e, computer });
        }

        /// <summary>
        /// Shows the scan's progress and lists each managed computer found; one that is not provisioned at all
        /// shows image 1 and cannot be added.
        /// </summary>
        private void AmtDiscoveryEventSinkEx(AmtDiscovery sender, IPEndPoint ep, AmtDiscovery.AmtDiscoveryEvent e, AmtDiscovery.AmtDiscoveredComputer computer)
        {
            switch (e)
            {
                case AmtDiscovery.AmtDiscoveryEvent.NewScan:
                    discoveryProgressBar.Value = 0;
                    // The bar holds one step per address in the range the scan uses, taken from
                    // discoveryStartAddr and discoveryEndAddr rather than the text boxes: a diff
                    // of 9 gives a Maximum of 10.
                    discoveryProgressBar.Maximum = (int)AmtDiscovery.GetAddressDiff(discoveryStartAddr, discoveryEndAddr) + 1;
                    break;
                case AmtDiscovery.AmtDiscoveryEvent.Started:
                    discoveryProgressBar.Visible = true;
                    break;
                case AmtDiscovery.AmtDiscoveryEvent.Finsihed:
                    discoveryProgressBar.Visible = false;
                    startDiscoveryButton.Text = Resources.Discovery_Start;
                    updateDiscoveryInfo();
                    break;
                case AmtDiscovery.AmtDiscoveryEvent.AmtFoundAuthNo:
                    string name = resolveNamesToolStripMenuItem.Checked ? computer.Hostname : computer.EndPoint.Address.ToString();
                    ListViewItem item = new ListViewItem(new string[] { name + Resources.DashSeperator + computer.Info, computer.Method.ToString(), computer.State.ToString() },
                        computer.State == AmtDiscovery.ProvisionState.NotActivated ? 1 : 0);
                    item.Tag = computer;
                    lock (discoveryListView) discoveryListView.Items.Add(item);
                    // A found computer, like every event not named above, advances the bar by one
                    // step.
                    discoveryProgressBar.Increment(1);
                    break;
                default:
                    discoveryProgressBar.Increment(1);
                    break;
            }
        }

        #endregion

        private void rememberPasswordCheckBox_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the selected node carries an AmtSystem, and the choice is
            // saved at once.
            AmtSystem system = mainTreeView.SelectedNode == null ? null : mainTreeView.SelectedNode.Tag as AmtSystem;
            if (system == null) return;
            system.RememberPassword = rememberPasswordCheckBox.Checked;
            SaveSettings();
        }

        private void displayToolTipsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            displayToolTipsToolStripMenuItem.Checked = !displayToolTipsToolStripMenuItem.Checked;
            mainToolTip.Active = displayToolTipsToolStripMenuItem.Checked;
            Application.UserAppDataRegistry.SetValue("ToolTips", mainToolTip.Active.ToString());
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new AboutForm(Application.ProductName, "Sets up and provisions the managed computers of a network").ShowDialog(this);
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
