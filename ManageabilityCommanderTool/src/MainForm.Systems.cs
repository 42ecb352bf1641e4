/*
 * Builds and keeps up the main window's tree of managed systems and MPS servers, and swaps the
 * single panel shown on the right. The constructor adds the network root and the local computer's
 * node, then restores systems from the registry value SystemsList. SaveSettings writes that value
 * back after each add, remove or paste and on closing. Each system's state and fetch events are
 * hooked when it is added. The UpdateTree methods rebuild a system's folders from fetched data,
 * locating each folder by following node texts down from the system node. RightViewEx keeps one
 * panel in the right pane and disposes the one it replaces, except the discovery panel.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ManageabilityStack;
using ManageabilityControls;
using ManageabilityCommanderTool.Panels;
using ManageabilityCommanderTool.Properties;

namespace ManageabilityCommanderTool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The managed systems and proxy (MPS) servers; mainTreeView.Nodes[0].
        /// </summary>
        public TreeNode rootNode;

        /// <summary>
        /// The local computer's system; mainTreeView.Nodes[1].
        /// </summary>
        private TreeNode computerRootNode;

        /// <summary>
        /// The node whose panel is shown.
        /// </summary>
        private TreeNode DisplayedNode;

        /// <summary>
        /// Simplified mode leaves out the advanced nodes and actions; nothing turns it on in this build.
        /// </summary>
        public bool Simplified;

        /// <summary>
        /// Set once the window closes: the stack's events that come later are dropped.
        /// </summary>
        public bool disposing;

        /// <summary>
        /// Created once at load and kept for the window's life: RightViewEx never disposes it, and
        /// FormClosing cleans it up last.
        /// </summary>
        private DiscoveryPanel discoverypanel;
        /// <summary>
        /// The panel in the right pane; null until a panel is first shown.
        /// </summary>
        private PanelInterface CurrentPanelControl;
        private Thread FetchCacheThread;
        private BatchForm batchForm;

        public MainForm(string[] args)
        {
            InitializeComponent();

            rootNode = new TreeNode(Resources.TreeNode_Network, 4, 5);
            mainTreeView.Nodes.Add(rootNode);

            // Every system created in this file uses port 16992; the local one has an empty
            // username and password.
            AmtSystem local = new AmtSystem("localhost", 16992, "", "", false, false);
            local.MyComputer = true;
            computerRootNode = new TreeNode(Resources.TreeNode_This_Computer);
            mainTreeView.Nodes.Add(computerRootNode);
            // Because MyComputer is set just above, AddComputer makes computerRootNode itself the
            // system's node instead of adding a child.
            AddComputer(local, computerRootNode);

            // Restore the systems saved by SaveSettings
            string saved = (string)Application.UserAppDataRegistry.GetValue("SystemsList", "");
            // An empty string is the default when nothing has been saved, and it skips restoring.
            if (saved.Length > 0)
            {
                foreach (AmtSerialSystemSettings s in (AmtSerialSystemSettings[])Utils.Unserialize(saved, typeof(AmtSerialSystemSettings[]))) AddSaved(s);
            }
            rootNode.Expand();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.Info, "Manageability Commander v" + AboutForm.VersionString);
            // Puts the running version in place of the 0.00 placeholder in the designer's status
            // text.
            mainToolStripStatusLabel.Text = mainToolStripStatusLabel.Text.Replace("0.00", AboutForm.VersionString);
            displayToolTipsToolStripMenuItem.Checked = mainToolTip.Active = Settings.Default.ToolTips;
            // The callback is set process-wide on ServicePointManager, so it decides certificate
            // acceptance for every HTTPS connection the application opens.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(RemoteCertificateValidationCallbackSink);
            trapListener.OnAlert += new AmtTrapListener.AmtNetworkEventHandler(AmtAllNetworkEventSink);
            trapListener.Start();

            discoverypanel = new DiscoveryPanel();
            discoverypanel.Setup(this, null, null);
            // Selecting the root raises the tree's AfterSelect, so a panel is shown from the
            // start.
            mainTreeView.SelectedNode = rootNode;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set first, so stack events arriving while the rest of the shutdown runs are dropped.
            disposing = true;
            trapListener.Stop();
            uiRefreshTimer.Enabled = false;
            // The discovery panel is cleaned up on the next line, so it is skipped here to avoid
            // cleaning it twice.
            if (CurrentPanelControl != discoverypanel) CurrentPanelControl.Cleanup();
            discoverypanel.Cleanup();
            // The tree is saved while its systems are still alive, before they are disposed below.
            SaveSettings();
            Settings.Default.Save();

            ArrayList systems = Utils.GetNodeTagsofTypeRec(rootNode, typeof(AmtSystem));
            // The local system sits outside rootNode, so it is added to the list by hand.
            systems.Add(computerRootNode.Tag);
            foreach (AmtSystem system in systems) system.Dispose();
        }

        public TreeView GetTreeView()
        {
            return mainTreeView;
        }

        //
        // The right side: one panel at a time
        //
        private void RightViewEx(Type panelType)
        {
            // A panel of the same type is kept; the caller sets it up again.
            if (CurrentPanelControl != null && CurrentPanelControl.GetType() == panelType) return;
            // Activator needs panelType to have a public parameterless constructor.
            RightViewEx((PanelInterface)Activator.CreateInstance(panelType));
        }

        private void RightViewEx(PanelInterface panel)
        {
            // Showing the panel that is already shown does nothing, so the panel is neither added
            // twice nor cleaned up.
            if (panel == CurrentPanelControl) return;
            PanelInterface previous = CurrentPanelControl;
            CurrentPanelControl = panel;
            ((Control)panel).Dock = DockStyle.Fill;
            // The new panel is added before the old one is removed and disposed.
            mainSplitContainer.Panel2.Controls.Add((Control)panel);
            if (previous == null) return;
            mainSplitContainer.Panel2.Controls.Remove((Control)previous);
            // The discovery panel lives as long as the window
            if (previous != discoverypanel)
            {
                previous.Cleanup();
                ((Control)previous).Dispose();
            }
        }

        private void uiRefreshTimer_Tick(object sender, EventArgs e)
        {
            // Each tick refreshes only the panel currently shown; FormClosing turns the timer off.
            CurrentPanelControl.UpdatePanel();
        }

        //
        // The body of the information panel (rich text): InfoTextStart, an InfoTextAdd per row, InfoTextEnd
        //
        private string InfoTextStart()
        {
            // Opens an RTF document with one font at 8.5 points (fs17 counts half-points) and a
            // tab stop at 2800 twips, where each row's value starts.
            return @"{\rtf1\ansi\deff0{\fonttbl{\f0 Microsoft Sans Serif;}}\f0\fs17\tx2800 ";
        }

        private string InfoTextAdd(string name, string value)
        {
            // Each row is the bold name and a colon, a tab to the value column, then a paragraph
            // end. Line breaks in the value become an RTF line break plus a tab, so continuation
            // lines stay in the value column. Example: name IP and value a CRLF b give \b
            // IP:\b0\tab a\line\tab b\par.
            return @"\b " + RtfText(name) + @":\b0\tab " + RtfText(value).Replace("\r\n", @"\line\tab ") + @"\par ";
        }

        private string InfoTextEnd()
        {
            return "}";
        }

        private static string RtfText(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s ?? "")
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c > 127) sb.Append(@"\u").Append((int)c).Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        //
        // Systems and MPS servers in the tree
        //
        private string GetNodeName(TreeNode node)
        {
            AmtSystem computer = (AmtSystem)node.Tag;
            // The text joins display name, separator and username, so two entries for the same
            // host with different users are told apart.
            return computer.HostNameIdentity.DisplayName + Resources.SlashSeperator + computer.Username;
        }

        /// <summary>
        /// 14 disconnected, 15 connecting, 16 connected, 17 connected with warnings; 4 more for a mobile system.
        /// </summary>
        private int GetIconIndex(AmtSystem computer)
        {
            // Example: a connected mobile system with warnings gets 14 + 2 + 1 + 4 = 21, while a
            // disconnected desktop stays at 14.
            int iconIndex = 14;
            if (computer.State == AmtSystemObjState.Connected)
            {
                iconIndex += 2;
                if (computer.Warnings != AmtSystem.AmtConnectWarnings.NoWarnings) iconIndex++;
            }
            else if (computer.State == AmtSystemObjState.Connecting)
            {
                iconIndex += 1;
            }
            if (computer.IsMobile) iconIndex += 4;
            return iconIndex;
        }

        public void AddComputer(AmtSystem computer)
        {
            AddComputer(computer, rootNode);
        }

        /// <summary>
        /// Adds the system under parent (the root, an MPS server's node, or the local computer's node, which
        /// becomes the system's own node).
        /// </summary>
        public void AddComputer(AmtSystem computer, TreeNode parent)
        {
            // Handlers are attached on every add, including for restored and pasted systems, so
            // each system in the tree reports state changes and fetch results to the form.
            computer.OnStateChanged += new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);
            computer.OnFetchCompleted += new AmtSystem.FetchHandler(FetchHandler);
            int i = GetIconIndex(computer);
            if (computer.MyComputer)
            {
                // For the local computer the given node is reused: it keeps its text and gets only
                // the tag and icon.
                parent.Tag = computer;
                parent.ImageIndex = parent.SelectedImageIndex = i;
                return;
            }
            TreeNode node = new TreeNode("", i, i);
            node.Tag = computer;
            node.Text = GetNodeName(node);
            Utils.AddTreeNodeSorted(parent, node);
        }

        private void AddMps(AmtMpsServer mps)
        {
            // The server's node holds its systems as children, each hooked through AddComputer
            // like any other.
            TreeNode node = new TreeNode(mps.NetworkNameIdentity.DisplayName, 12, 12);
            node.Tag = mps;
            Utils.AddTreeNodeSorted(rootNode, node);
            foreach (AmtSystem computer in mps.Computers) AddComputer(computer, node);
            rootNode.Expand();
        }

        /// <summary>
        /// Adds a kept system or MPS server.
        /// </summary>
        private void AddSaved(AmtSerialSystemSettings s)
        {
            // An entry counts as an MPS server only with both the MPS flag and the hostname
            // ~~MPS~~; any other entry, including one with only the flag set, is restored as a
            // plain system.
            if (s.MPS && s.Hostname.Equals("~~MPS~~")) AddMps(s.GetMPS());
            else AddComputer(s.GetSystem());
        }

        private AmtSerialSystemSettings[] GetSavedSystems()
        {
            ArrayList list = new ArrayList();
            // Only the root's direct children are listed; the systems under an MPS server travel
            // with that server's own entry.
            foreach (TreeNode node in rootNode.Nodes)
            {
                // Any child whose tag is not exactly AmtSystem is taken to be an MPS server.
                if (node.Tag.GetType() == typeof(AmtSystem)) list.Add(new AmtSerialSystemSettings((AmtSystem)node.Tag));
                else list.Add(new AmtSerialSystemSettings((AmtMpsServer)node.Tag));
            }
            return (AmtSerialSystemSettings[])list.ToArray(typeof(AmtSerialSystemSettings));
        }

        /// <summary>
        /// Keeps the systems and MPS servers (with their systems) for the next start.
        /// </summary>
        public void SaveSettings()
        {
            // Stored as XML under the same SystemsList value that the constructor reads.
            Application.UserAppDataRegistry.SetValue("SystemsList", Utils.Serialize(GetSavedSystems(), typeof(AmtSerialSystemSettings[])));
        }

        //
        // The tree below a connected system, from the data fetched
        //
        private TreeNode SystemNode(AmtSystem computer)
        {
            // The local system's node is known directly; any other is searched for by tag through
            // the whole network tree, MPS servers included.
            return computer.MyComputer ? computerRootNode : Utils.GetNodeWithTagRec(rootNode, computer);
        }

        /// <summary>
        /// The system's folder node found by following the texts, or null.
        /// </summary>
        private TreeNode FolderNode(AmtSystem computer, params string[] path)
        {
            TreeNode node = SystemNode(computer);
            foreach (string text in path)
            {
                if (node == null) return null;
                TreeNode child = null;
                // Only untagged children count as folders, and when several share the text the
                // last one wins. Example: the path Networking, Filters goes from the system node
                // to its untagged Networking child, then to that node's untagged Filters child. A
                // step that finds nothing makes the result null.
                foreach (TreeNode n in node.Nodes) if (n.Tag == null && n.Text == text) child = n;
                node = child;
            }
            return node;
        }

        private static TreeNode AddNode(TreeNode parent, string text, object tag)
        {
            TreeNode node = new TreeNode(text, 6, 6);
            node.Tag = tag;
            // A null tag, as when a Get call returns null, gives a node that is returned but never
            // attached, so missing data leaves no empty entry.
            if (tag != null) parent.Nodes.Add(node);
            return node;
        }

        public void UpdateTreeAssets(AmtSystem computer)
        {
            TreeNode assets = FolderNode(computer, Resources.TreeNode_Hardware_Asset);
            // Without the folder, for example before the system's subtree exists, nothing is
            // fetched or cleared.
            if (assets == null) return;
            AmtHardwareAssets hardware = computer.Assets;
            // The folder is emptied and filled again, so every node below it is a new object after
            // each update.
            assets.Nodes.Clear();
            AddNode(assets, Resources.TreeNode_Computer_System, hardware.GetComputerSystem());
            // The memory and module folders are added even when they stay empty, unlike single
            // records, which AddNode leaves out when null.
            TreeNode banks = new TreeNode(Resources.TreeNode_Memory_Banks, 4, 5);
            assets.Nodes.Add(banks);
            foreach (AmtHardwareMemoryModule m in hardware.GetMemoryModules()) AddNode(banks, Resources.TreeNode_System_Memory, m);
            TreeNode modules = new TreeNode(Resources.TreeNode_Hardware_Modules, 4, 5);
            assets.Nodes.Add(modules);
            foreach (AmtHardwareModule m in hardware.GetModules()) AddNode(modules, m.DeviceIdStr, m);
            foreach (AmtHardwareMediaDevice m in hardware.GetMediaDevices()) AddNode(assets, Resources.TreeNode_Media_Device, m);
            AddNode(assets, Resources.TreeNode_System_Motherboard, hardware.GetBaseBoard());
            AddNode(assets, Resources.TreeNode_System_BIOS, hardware.GetBios());
            foreach (AmtHardwareProcessor p in hardware.GetProcessors()) AddNode(assets, Resources.TreeNode_System_Processor, p);
            foreach (AmtHardwareBattery b in hardware.GetBatteries()) AddNode(assets, Resources.TreeNode_System_Battery, b);
        }

        public void UpdateTreeFilters(AmtSystem computer)
        {
            TreeNode filters = FolderNode(computer, Resources.TreeNode_Networking, Resources.TreeNode_Filters);
            if (filters == null) return;
            filters.Nodes.Clear();
            // Each node is named by the filter and tagged with the whole info record, which
            // carries the creation handle used for removal.
            foreach (CircuitBreakerFilterInfoType f in computer.CircuitBreaker.GetCircuitBreakerFilters()) AddNode(filters, f.Filter.FilterName, f);
        }

        private void UpdateTreePolicies(AmtSystem computer)
        {
            TreeNode policies = FolderNode(computer, Resources.TreeNode_Networking, Resources.TreeNode_Policies);
            if (policies == null) return;
            policies.Nodes.Clear();
            foreach (CircuitBreakerPolicyInfoType p in computer.CircuitBreaker.GetCircuitBreakerPolicies()) AddNode(policies, p.Policy.PolicyName, p);
        }

        private void UpdateTreeWatchdogs(AmtSystem computer)
        {
            TreeNode watchdogs = FolderNode(computer, Resources.TreeNode_Networking, Resources.TreeNode_Watchdogs);
            if (watchdogs == null) return;
            watchdogs.Nodes.Clear();
            foreach (AmtWatchdogAgent agent in computer.Watchdog.GetWatchdogAgents()) AddNode(watchdogs, agent.Name, agent);
        }

        private void UpdateTreeStorage(AmtSystem computer)
        {
            TreeNode node = SystemNode(computer);
            TreeNode storage = node == null ? null : Utils.GetNodeWithTag(node, computer.Storage);
            if (storage == null) return;
            // Checks whether the displayed node is the storage node or lies under it, before the
            // clear below detaches those nodes.
            TreeNode shown = DisplayedNode;
            while (shown != null && shown != storage) shown = shown.Parent;
            storage.Nodes.Clear();
            // Builds three levels: enterprises, each enterprise's applications, and each
            // application's blocks.
            foreach (AmtEnterprise enterprise in computer.Storage.GetEnterpriseEntries())
            {
                TreeNode enterpriseNode = AddNode(storage, enterprise.Name, enterprise);
                foreach (AmtApplication application in computer.Storage.GetApplications(enterprise))
                {
                    TreeNode applicationNode = AddNode(enterpriseNode, application.ApplicationName, application);
                    foreach (AmtStorageBlock block in computer.Storage.GetBlocks(application)) AddNode(applicationNode, block.Name, block);
                }
            }
            // The storage's page is filled again (its Setup fetches the storage, which leads back here); the page of
            // an entry of the storage shows it again, or the storage once the entry is gone
            if (DisplayedNode == storage) CurrentPanelControl.UpdatePanel();
            else if (shown != null) mainTreeView.SelectedNode = Utils.GetNodeWithTagRec(storage, DisplayedNode.Tag) ?? storage;
        }

        //
        // Edit menu: systems and MPS servers
        //
        private void addAMTSystemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = mainTreeView.SelectedNode;
            AmtMpsServer mps = node == null ? null : node.Tag as AmtMpsServer;
            // Systems can be added only to the network root or to an MPS server's node.
            if (node != rootNode && mps == null) return;

            // Behind an MPS server, a system is named by its GUID
            AddSystemForm addSystemForm = new AddSystemForm(mps != null);
            if (addSystemForm.ShowDialog(this) != DialogResult.OK) return;
            AmtSystem computer = new AmtSystem(addSystemForm.Hostname, 16992, addSystemForm.Username, addSystemForm.Password, addSystemForm.RememberPassword, false, addSystemForm.ForceIPOption, addSystemForm.IPAddress);
            // Also registered with the server, so it is among the server's Computers, which
            // removing the server disposes.
            if (mps != null) mps.AddComputer(computer);
            AddComputer(computer, node);
            node.Expand();
            // Only an MPS server's panel is redrawn for the new system.
            if (mps != null) mainTreeView_AfterSelect(this, null);
            SaveSettings();
        }

        private void removeSystemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = mainTreeView.SelectedNode;
            // The type check is exact, so only nodes tagged with AmtSystem itself qualify; the
            // local system is refused just below.
            if (node == null || node.Tag == null || node.Tag.GetType() != typeof(AmtSystem)) return;
            AmtSystem computer = (AmtSystem)node.Tag;
            if (computer.MyComputer) return;

            // Taken off its MPS server first, so the server's saved entry no longer includes it.
            if (node.Parent.Tag is AmtMpsServer) ((AmtMpsServer)node.Parent.Tag).RemoveComputer(computer);
            computer.Dispose();
            node.Remove();
            SaveSettings();
        }

        private void removeMPSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = mainTreeView.SelectedNode;
            if (node == null || node.Tag == null || node.Tag.GetType() != typeof(AmtMpsServer)) return;
            // Every system of the server is disposed before the node goes, and the settings are
            // saved without the server.
            foreach (AmtSystem computer in ((AmtMpsServer)node.Tag).Computers) computer.Dispose();
            node.Remove();
            SaveSettings();
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = mainTreeView.SelectedNode;
            if (node != null && node.Tag is AmtSystem) ((AmtSystem)node.Tag).Connect();
        }

        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = mainTreeView.SelectedNode;
            if (node != null && node.Tag is AmtSystem) ((AmtSystem)node.Tag).Disconnect();
        }

        /// <summary>
        /// Copies a system, or all the systems and MPS servers of the root, or network items (MainForm.SystemActions.cs).
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = mainTreeView.SelectedNode;
            // The root copies every top-level entry as an array, and another system node copies
            // one entry. The local computer falls through to CopyNetworkItems, which copies
            // nothing for a system tag.
            if (node == rootNode) Utils.SerializeToClipboard(GetSavedSystems(), typeof(AmtSerialSystemSettings[]));
            else if (node != null && node.Tag is AmtSystem && !((AmtSystem)node.Tag).MyComputer) Utils.SerializeToClipboard(new AmtSerialSystemSettings((AmtSystem)node.Tag), typeof(AmtSerialSystemSettings));
            else if (node != null) CopyNetworkItems(node);
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Anywhere but the root, paste means network items, which only folders accept.
            if (mainTreeView.SelectedNode != rootNode)
            {
                if (mainTreeView.SelectedNode != null) PasteNetworkItems(mainTreeView.SelectedNode);
                return;
            }
            // Accepts one copied system or the root's whole array, matching the two forms copy
            // writes; anything else gives an empty array.
            AmtSerialSystemSettings[] all = FromClipboard<AmtSerialSystemSettings>();
            if (all.Length == 0) return;
            // Each entry is added as a new node, even if the same system is already in the tree.
            foreach (AmtSerialSystemSettings s in all) AddSaved(s);
            rootNode.Expand();
            SaveSettings();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new AboutForm(Text, Resources.About_SubName).ShowDialog(this);
        }
    }
}
