/*
 * Runs the Edit menu commands for a system's hardware assets, network filters, policies and
 * watchdog agents. Each handler finds the system by climbing from the selected tree node with
 * SelectedSystem and calls that system's Assets, CircuitBreaker or Watchdog object. It then
 * rebuilds the matching folder with an UpdateTree method and calls mainTreeView_AfterSelect so the
 * right-hand panel redraws. Removals go through SelectFolderOfRemoved, which must read the
 * selected node's parent before the folder is rebuilt, because the rebuild drops the removed
 * item's node.
 */
using System;
using System.Windows.Forms;

using ManageabilityStack;

namespace ManageabilityCommanderTool
{
    public partial class MainForm : Form
    {
        //
        // Edit menu: hardware assets, network filters and policies, watchdogs
        //

        /// <summary>
        /// The system of the selected node or of the node it sits under.
        /// </summary>
        private AmtSystem SelectedSystem()
        {
            // Climbs parents until it reaches a node tagged with a system. A folder such as
            // Filters has a null tag, and an item node has a filter, policy or agent tag, so both
            // lead up to the system node. Returns null when nothing is selected or no ancestor
            // holds a system.
            TreeNode node = mainTreeView.SelectedNode;
            while (node != null && !(node.Tag is AmtSystem)) node = node.Parent;
            return node == null ? null : (AmtSystem)node.Tag;
        }

        /// <summary>
        /// Once the selected item is removed from the system, builds its folder again and selects it, which shows the
        /// folder's panel.
        /// </summary>
        private void SelectFolderOfRemoved(AmtSystem computer, Action<AmtSystem> updateTree)
        {
            // Read before updateTree runs: the update clears the folder's children, which detaches
            // the selected item node, and after that its parent can no longer be reached.
            TreeNode folder = mainTreeView.SelectedNode.Parent;
            updateTree(computer);
            mainTreeView.SelectedNode = folder;
            // The handler is called directly if the assignment did not leave the folder displayed,
            // for instance when the folder was already the selected node and so no selection
            // change fired.
            if (DisplayedNode != folder) mainTreeView_AfterSelect(this, new TreeViewEventArgs(folder));
        }

        private void refreshAssetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem();
            // Clearing the cache makes the rebuild below read the hardware data again rather than
            // reuse what an earlier fetch returned.
            computer.Assets.ClearCache();
            UpdateTreeAssets(computer);
        }

        private void refreshFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateTreeFilters(SelectedSystem());
            // Called with null arguments after the folder is rebuilt, so the displayed panel picks
            // up the new list.
            mainTreeView_AfterSelect(this, null);
        }

        private void addFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adding a filter is handed to the panel shown on the right through the ADDFILTER
            // action, whereas policies and watchdogs open their own dialog here.
            CurrentPanelControl.PerformAction("ADDFILTER", null);
            mainTreeView_AfterSelect(this, null);
        }

        private void removeFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem();
            // The selected node is the filter item itself, so its tag is cast directly, and the
            // filter is removed by its creation handle.
            computer.CircuitBreaker.RemoveFilter(((CircuitBreakerFilterInfoType)mainTreeView.SelectedNode.Tag).FilterCreationHandle);
            SelectFolderOfRemoved(computer, UpdateTreeFilters);
        }

        private void refreshPoliciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateTreePolicies(SelectedSystem());
            mainTreeView_AfterSelect(this, null);
        }

        private void addPolicyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem();
            if (new AddPolicyForm(computer).ShowDialog(this) != DialogResult.OK) return;
            UpdateTreePolicies(computer);
            mainTreeView_AfterSelect(this, null);
        }

        private void removePolicyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem();
            computer.CircuitBreaker.RemovePolicy(((CircuitBreakerPolicyInfoType)mainTreeView.SelectedNode.Tag).PolicyCreationHandle);
            SelectFolderOfRemoved(computer, UpdateTreePolicies);
        }

        /// <summary>
        /// Activates the selected policy on the interface (0 wired, 1 wireless), or deactivates it where its item
        /// is checked.
        /// </summary>
        private void ActivatePolicy(uint nic, ToolStripMenuItem item)
        {
            CircuitBreakerPolicyInfoType policy = (CircuitBreakerPolicyInfoType)mainTreeView.SelectedNode.Tag;
            // The item's checked state reflects whether the policy is active on that interface, so
            // passing its negation toggles it. A checked item deactivates the policy and an
            // unchecked one activates it.
            SelectedSystem().CircuitBreaker.SetPolicyActive(policy.PolicyCreationHandle, nic, !item.Checked);
            mainTreeView_AfterSelect(this, null);
        }

        private void wiredNICToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActivatePolicy(0, wiredNICToolStripMenuItem);
        }

        private void wirelessNICToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActivatePolicy(1, wirelessNICToolStripMenuItem);
        }

        private void addWatchdogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem();
            // A cancelled dialog leaves the tree alone; on OK the watchdog folder is rebuilt to
            // show what the dialog added.
            if (new AddWatchdogAgentForm(computer).ShowDialog(this) != DialogResult.OK) return;
            UpdateTreeWatchdogs(computer);
            mainTreeView_AfterSelect(this, null);
        }

        private void removeWatchdogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem();
            // Unlike filters and policies, an agent is removed by passing its whole object rather
            // than a handle.
            computer.Watchdog.RemoveWatchdogAgent((AmtWatchdogAgent)mainTreeView.SelectedNode.Tag);
            SelectFolderOfRemoved(computer, UpdateTreeWatchdogs);
        }
    }
}
