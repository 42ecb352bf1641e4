/*
 * Lists one row per IPv6 port setting, tagged with that settings object. Edit passes the selected
 * object to the IPv6 edit form.
 */
using ManageabilityStack;
using ManageabilityCommanderTool.Properties;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The network interfaces of a system with their IPv6 state; Edit opens the selected one's IPv6 settings.
    /// </summary>
    public class NetworkingPanel : ListPanel
    {
        public NetworkingPanel() : base(Resources.TreeNode_Networking, "Edit IPv6...", "Interface", "IPv6", "Static address") { }

        protected override void Fill()
        {
            foreach (IPv6PortSettings s in computer.Network.GetIpv6PortSettings())
            {
                // The static address column is filled only when a current address is manually
                // configured; otherwise it stays empty.
                bool manual = s.CurrentAddressInfo.Exists(a => a.Type == IPv6PortSettings.AddressType.ManuallyConfiguredAddress);
                Add(s, s.InstanceID, computer.Network.IsIpv6Enabled(s.InstanceID) ? "Enabled" : "Disabled", manual ? s.IPv6Address.ToString() : "");
            }
            // Selecting the first row lets Edit act without a click.
            if (listView.Items.Count > 0) listView.Items[0].Selected = true;
        }

        protected override void Edit()
        {
            // With no row selected, Edit does nothing.
            if (listView.SelectedItems.Count == 0) return;
            new ManagedIpv6InterfaceEditForm(computer, (IPv6PortSettings)listView.SelectedItems[0].Tag).ShowDialog(this);
            // ShowDialog blocks, so the update runs after the form closes and shows its changes.
            UpdatePanel();
        }
    }
}
