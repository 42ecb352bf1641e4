/*
 * Builds the tree view's right-click menu and the Edit menu from one shared set of Edit drop-down
 * items. mainTreeView_ArrangeContextMenu stores a bool in each item's Tag saying whether it
 * applies to the selected node. It decides this from the node's Tag type, the system's State, or
 * the node's Text compared with resource strings, then copies those Tags into Visible. Opening the
 * Edit drop-down runs it directly. A mouse down on the tree selects the node under the cursor,
 * runs it, and rebuilds treeContextMenuStrip from copies of the items whose Tag is true. Each copy
 * keeps its source item in its own Tag, so genericPassthruMenuItem_Click can forward the click and
 * only the Edit items need real handlers.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using ManageabilityStack;
using ManageabilityControls;

namespace ManageabilityCommanderTool
{
    public partial class MainForm : Form
    {
        //
        //  Right-Click Context Menu
        //
        #region "Right-Click Context Menu"

        private void mainTreeView_ArrangeContextMenu()
        {
            // With no node selected, every menu item and separator is hidden and its Tag set to
            // false, so later code that unboxes the Tags still finds a bool; items of any other
            // type are skipped because the check is on the exact type.
            TreeNode selectedNode = mainTreeView.SelectedNode;

            if (selectedNode == null)
            {
                foreach (object Object in editToolStripMenuItem.DropDownItems)
                {
                    if (Object.GetType() == typeof(ToolStripMenuItem))
                    {
                        ToolStripMenuItem x = (ToolStripMenuItem)Object;
                        x.Visible = false;
                        x.Tag = false;
                    }
                    else if (Object.GetType() == typeof(ToolStripSeparator))
                    {
                        ToolStripSeparator x = (ToolStripSeparator)Object;
                        x.Visible = false;
                        x.Tag = false;
                    }
                }
                return;
            }

            // State-gating menu options based on context (depth, value, etc)
            if (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(CircuitBreakerPolicyInfoType))
            {
                // Get value from node's tag, containing AmtCircuitBox definition
                CircuitBreakerPolicyInfoType amtcb = (CircuitBreakerPolicyInfoType)selectedNode.Tag;
                // Assumes the policy node sits three levels below its system node, whose Tag is an
                // AmtSystem; a shallower node throws a NullReferenceException and a different Tag
                // type throws an InvalidCastException.
                AmtSystem amt = ((AmtSystem)selectedNode.Parent.Parent.Parent.Tag);

                uint totalRecords;
                uint usedRecords;
                // The count of capability entries gates the interface items: Length 1 offers only
                // the wired item, while Length 2 or more also offers the wireless one.
                CircuitBreakerCapabilitiesType[] capabilities = amt.CircuitBreaker.GetCircuitBreakerCapabilities(out totalRecords, out usedRecords);
                wiredNICToolStripMenuItem.Tag = capabilities.Length > 0;
                wirelessNICToolStripMenuItem.Tag = capabilities.Length > 1;

                // The check marks show whether this policy is active on interface index 0 (wired
                // item) and index 1 (wireless item).
                wiredNICToolStripMenuItem.Checked = amt.CircuitBreaker.IsPolicyActive(amtcb.PolicyCreationHandle, 0u);
                wirelessNICToolStripMenuItem.Checked = amt.CircuitBreaker.IsPolicyActive(amtcb.PolicyCreationHandle, 1u);
            }
            // Adding a system is offered on the root and on MPS server nodes; adding an MPS server
            // only on the root, and only when Simplified is not true.
            addAMTSystemToolStripMenuItem.Tag = (selectedNode == rootNode || (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtMpsServer)));
            addMPSServerToolStripMenuItem1.Tag = (selectedNode == rootNode && this.Simplified != true); //Adding an MPS server
            removeSystemToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtSystem));
            // Starts false and becomes true only for a system node in the Provisioned state.
            unprovisionToolStripMenuItem.Tag = false;
            if (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtSystem))
            {
                AmtSystem Sys = (AmtSystem)selectedNode.Tag;

                if (Sys.State == AmtSystemObjState.Provisioned)
                {
                    unprovisionToolStripMenuItem.Tag = true;
                }
            }
            removeMPSToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtMpsServer));
            openWebInterfaceToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtSystem));
            // Under Mono the take-control item is never offered.
            if (!Utils.IsMono())
            {
                takeControlToolStripMenuItem.Tag = (selectedNode.Tag != null) && (selectedNode.Tag.GetType() == typeof(AmtSystem) &&
                    (((AmtSystem)selectedNode.Tag).State == AmtSystemObjState.Provisioned));
            }
            else
            {
                takeControlToolStripMenuItem.Tag = false;
            }

            // Connect needs the QueryAMTDone state and disconnect needs Provisioned, so the two
            // are never offered together.
            connectToolStripMenuItem.Tag = (selectedNode.Tag != null && (selectedNode.Tag.GetType() == typeof(AmtSystem) &&
                (((AmtSystem)selectedNode.Tag).State == AmtSystemObjState.QueryAMTDone)));
            disconnectToolStripMenuItem.Tag = (selectedNode.Tag != null && (selectedNode.Tag.GetType() == typeof(AmtSystem) &&
                (((AmtSystem)selectedNode.Tag).State == AmtSystemObjState.Provisioned)));

            // Folder nodes such as Filters carry no Tag and are recognised only by matching their
            // Text against the resource string, so the node text and the resource must stay
            // identical.
            refreshFiltersToolStripMenuItem.Tag = (selectedNode.Tag == null && selectedNode.Text.CompareTo(Properties.Resources.TreeNode_Filters) == 0);
            addFilterToolStripMenuItem.Tag = (selectedNode.Tag == null && selectedNode.Text.CompareTo(Properties.Resources.TreeNode_Filters) == 0);
            removeFilterToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(CircuitBreakerFilterInfoType));

            refreshPoliciesToolStripMenuItem.Tag = (selectedNode.Tag == null && selectedNode.Text.CompareTo(Properties.Resources.TreeNode_Policies) == 0);
            addPolicyToolStripMenuItem.Tag = (selectedNode.Tag == null && selectedNode.Text.CompareTo(Properties.Resources.TreeNode_Policies) == 0);
            removePolicyToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(CircuitBreakerPolicyInfoType));
            activateOnToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(CircuitBreakerPolicyInfoType));

            // Because && binds tighter than ||, this is true for a node tagged with a policy, or
            // for any node whose Text equals the Policies or Networking string, whatever its Tag.
            policyMonitorToolStripMenuItem.Tag = (mainTreeView.SelectedNode.Tag != null && mainTreeView.SelectedNode.Tag.GetType() == typeof(CircuitBreakerPolicyInfoType) ||
                mainTreeView.SelectedNode.Text.CompareTo(Properties.Resources.TreeNode_Policies) == 0) ||
                (mainTreeView.SelectedNode.Text.CompareTo(Properties.Resources.TreeNode_Networking) == 0);

            refreshAssetsToolStripMenuItem.Tag = (selectedNode.Tag == null && selectedNode.Text.CompareTo(Properties.Resources.TreeNode_Hardware_Asset) == 0);

            refreshWatchdogsToolStripMenuItem.Tag = (selectedNode.Tag == null && selectedNode.Text.CompareTo(Properties.Resources.TreeNode_Watchdogs) == 0);
            addWatchdogToolStripMenuItem.Tag = (selectedNode.Tag == null && selectedNode.Text.CompareTo(Properties.Resources.TreeNode_Watchdogs) == 0);
            removeWatchdogToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtWatchdogAgent));

            // A storage node offers both refresh and the enterprise editor; enterprise,
            // application and block nodes each offer only their own removal.
            refreshStorageToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtStorage));
            addEditEnterprisesToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtStorage));
            removeEnterpriseToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtEnterprise));
            removeApplicationToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtApplication));
            removeBlockToolStripMenuItem.Tag = (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtStorageBlock));
            // Blocks can be allocated under either an enterprise or an application node.
            allocateBlockToolStripMenuItem.Tag = (selectedNode.Tag != null && (selectedNode.Tag.GetType() == typeof(AmtEnterprise) || selectedNode.Tag.GetType() == typeof(AmtApplication)));

            refreshEventsToolStripMenuItem.Tag = (selectedNode.Tag == null && selectedNode.Text.CompareTo(Properties.Resources.TreeNode_Event_Log) == 0);

            //
            // Take Control option has further context depending on the state of what
            // it's acting upon.

            if ((bool)takeControlToolStripMenuItem.Tag && selectedNode.Tag.GetType() == typeof(AmtSystem))
            {
                // This only changes Enabled, so the item stays visible but greyed out for a TLS
                // system with connection warnings; Enabled is assigned nowhere else here, so for
                // other nodes it keeps its last value.
                bool canTakeControl = true;
                AmtSystem amt = (AmtSystem)selectedNode.Tag;
                if (amt.State != AmtSystemObjState.Provisioned)
                {
                    canTakeControl = false;
                }
                else if (amt.UseTls && amt.Warnings != AmtSystem.AmtConnectWarnings.NoWarnings)
                {
                    canTakeControl = false;
                }
                takeControlToolStripMenuItem.Enabled = canTakeControl;
            }

            //
            // Copy/paste options
            bool copyTag = false;

            // Copy is offered on filter, watchdog and policy nodes, on their folders, on the root,
            // and on a system node, where it copies everything.
            copyTag |= (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(CircuitBreakerFilterInfoType));
            copyTag |= (selectedNode.Tag == null && selectedNode.Text.Equals(Properties.Resources.TreeNode_Filters));
            copyTag |= (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtWatchdogAgent));
            copyTag |= (selectedNode.Tag == null && selectedNode.Text.Equals(Properties.Resources.TreeNode_Watchdogs));
            copyTag |= (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(CircuitBreakerPolicyInfoType));
            copyTag |= (selectedNode.Tag == null && selectedNode.Text.Equals(Properties.Resources.TreeNode_Policies));
            copyTag |= (selectedNode == rootNode);
            copyTag |= (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtSystem)); // copies all

            copyToolStripMenuItem.Tag = copyTag;

            // Paste is offered only on the Filters, Watchdogs and Policies folders and on the
            // root. Tag controls whether it is shown, and Enabled whether the clipboard holds a
            // matching array or single object. For example, a single AmtCompleteWatchdogAgent on
            // the clipboard enables paste on the Watchdogs folder; plain text also counts for
            // filters and policies.
            pasteToolStripMenuItem.Tag = false;
            if (selectedNode.Tag == null && selectedNode.Text.Equals(Properties.Resources.TreeNode_Filters))
            {
                pasteToolStripMenuItem.Tag = true;
                pasteToolStripMenuItem.Enabled = Utils.UnSerializeFromClipboard(typeof(CircuitBreakerFilterType[])) != null ||
                    Utils.UnSerializeFromClipboard(typeof(CircuitBreakerFilterType)) != null || Clipboard.GetDataObject()?.GetData(typeof(string)) != null;
            }
            else if (selectedNode.Tag == null && selectedNode.Text.Equals(Properties.Resources.TreeNode_Watchdogs))
            {
                pasteToolStripMenuItem.Tag = true;
                pasteToolStripMenuItem.Enabled = Utils.UnSerializeFromClipboard(typeof(AmtCompleteWatchdogAgent[])) != null ||
                    Utils.UnSerializeFromClipboard(typeof(AmtCompleteWatchdogAgent)) != null;
            }
            else if (selectedNode.Tag == null && selectedNode.Text.Equals(Properties.Resources.TreeNode_Policies))
            {
                pasteToolStripMenuItem.Tag = true;
                pasteToolStripMenuItem.Enabled = Utils.UnSerializeFromClipboard(typeof(AmtCircuitBreaker.TotalCircuitBreakerPolicy[])) != null ||
                    Utils.UnSerializeFromClipboard(typeof(AmtCircuitBreaker.TotalCircuitBreakerPolicy)) != null || Clipboard.GetDataObject()?.GetData(typeof(string)) != null;
            }
            else if (selectedNode == rootNode)
            {
                pasteToolStripMenuItem.Tag = true;
                pasteToolStripMenuItem.Enabled = Utils.UnSerializeFromClipboard(typeof(AmtSerialSystemSettings[])) != null ||
                    Utils.UnSerializeFromClipboard(typeof(AmtSerialSystemSettings)) != null;
            }

            // Runs after the copy and take-control decisions so it can override them: the node
            // marked MyComputer can never be removed, taken control of, or copied.
            if (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtSystem))
            {
                AmtSystem amt = (AmtSystem)selectedNode.Tag;
                if (amt.MyComputer)
                {
                    removeSystemToolStripMenuItem.Tag = false;
                    takeControlToolStripMenuItem.Tag = false;
                    copyToolStripMenuItem.Tag = false;
                }
            }
            // toolStripMenuItem6 is shown only when copy or paste is shown.
            toolStripMenuItem6.Tag = (bool)copyToolStripMenuItem.Tag || (bool)pasteToolStripMenuItem.Tag;

            //
            // Set the actual context menu's items' visibility using the tags we set above as values
            foreach (object Object in editToolStripMenuItem.DropDownItems)
            {
                // Every item and separator in the Edit drop-down must have received a bool Tag by
                // this point, since unboxing a null Tag throws.
                if (Object.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem x = (ToolStripMenuItem)Object;
                    x.Visible = (bool)x.Tag;
                }
                else if (Object.GetType() == typeof(ToolStripSeparator))
                {
                    ToolStripSeparator x = (ToolStripSeparator)Object;
                    x.Visible = (bool)x.Tag;
                }
            }
        }

        /// <summary>
        /// Recomputes visibility each time the Edit menu opens, so it always reflects the current
        /// selection.
        /// </summary>
        private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            mainTreeView_ArrangeContextMenu();
        }

        private void mainTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            // A click on empty space empties the context menu and leaves the previous selection
            // unchanged.
            TreeNode nodeSelected = mainTreeView.GetNodeAt(e.X, e.Y);
            if (nodeSelected == null)
            {
                treeContextMenuStrip.Items.Clear();
                return;
            }
            else
                mainTreeView.SelectedNode = nodeSelected;

            // The node is selected first because arranging reads mainTreeView.SelectedNode; this
            // runs for any mouse button.
            mainTreeView_ArrangeContextMenu();
            treeContextMenuStrip.Items.Clear();

            ArrayList Sync = new ArrayList();
            Sync.AddRange(editToolStripMenuItem.DropDownItems);
            foreach (object Object in Sync)
            {
                // Each shown separator is recreated as a fresh separator in the context menu.
                if (Object.GetType() == typeof(ToolStripSeparator))
                {
                    ToolStripSeparator item = (ToolStripSeparator)Object;
                    if (item.Tag != null && (bool)item.Tag)
                        treeContextMenuStrip.Items.Add(new ToolStripSeparator());
                }
                else if (Object.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem item = (ToolStripMenuItem)Object;
                    if (item.Tag != null && (bool)item.Tag)
                    {
                        // A fresh item is built rather than adding the original, because a
                        // ToolStripItem belongs to one ToolStrip at a time and adding it here
                        // would take it out of the Edit menu.
                        ToolStripMenuItem newItem = new ToolStripMenuItem();
                        newItem.Text = item.Text;
                        if (item.Tag != null) newItem.Visible = (bool)item.Tag;
                        newItem.Enabled = item.Enabled;
                        newItem.Checked = item.Checked;
                        // Keeping the source item in Tag lets the passthrough handler find it
                        // later.
                        newItem.Tag = item;
                        
                        newItem.Click += new EventHandler(genericPassthruMenuItem_Click);

                        // Sub-items are copied one level deep, hidden ones included, with Visible
                        // taken from their Tag. For example, with one capability entry the
                        // wireless copy is hidden and both check marks carry over. The loop casts
                        // every sub-item to ToolStripMenuItem, so a separator in a sub-menu would
                        // throw.
                        foreach (ToolStripMenuItem subItem in item.DropDownItems)
                        {
                            ToolStripMenuItem newSubItem = new ToolStripMenuItem();
                            newSubItem.Text = subItem.Text;
                            newSubItem.ToolTipText = subItem.ToolTipText;
                            newSubItem.Enabled = subItem.Enabled;
                            if (subItem.Tag != null) newSubItem.Visible = (bool)subItem.Tag;
                            newSubItem.Checked = subItem.Checked;
                            newSubItem.Tag = subItem;
                            
                            newSubItem.Click += new EventHandler(genericPassthruMenuItem_Click);

                            newItem.DropDownItems.Add(newSubItem);
                        }

                        treeContextMenuStrip.Items.Add(newItem);
                    }
                }
            }
        }

        /// <summary>
        /// Context Menu items' click handlers are dynamically assigned in 
        /// mainTreeView_mouseDown() above.
        /// This method performs a click on the menu item that the item was built from.
        /// </summary>
        private void genericPassthruMenuItem_Click(object sender, EventArgs e)
        {
            // The sender is always a copy built in mainTreeView_MouseDown, whose Tag holds its
            // source item.
            ToolStripMenuItem proposedMenuItem = (ToolStripMenuItem)sender;
            ToolStripMenuItem actualMenuItem = (ToolStripMenuItem)proposedMenuItem.Tag;

            // Clicking the source item runs the same handler as the Edit menu, so both menus share
            // one implementation of each action.
            actualMenuItem.PerformClick();
        }
        #endregion
    }
}
