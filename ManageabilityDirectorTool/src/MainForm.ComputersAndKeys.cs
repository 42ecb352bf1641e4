/*
 * Manages the main form's list of managed computers, network discovery, provisioning keys and the
 * tree's context menu. Button handlers read the dialogs and controls, build AmtSystem objects, add
 * them through AddComputer and then write every computer node to the per-user registry with
 * SaveSettings. AmtSystem fetch and state callbacks are passed through Invoke, so the tree is only
 * changed on the thread that owns the form. On each mouse down the tree's context menu is rebuilt:
 * mainTreeView_ArrangeContextMenu first stores a bool visibility flag in each Edit menu item's
 * Tag, and those items are then mirrored into the context menu. Hello messages are queued under a
 * lock and handed to one worker thread.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;
using System.Diagnostics;
using ManageabilityStack;
using ManageabilityControls;
using System.Net;
using System.Net.NetworkInformation;
using ManageabilityDirectorTool.Properties;

namespace ManageabilityDirectorTool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Toggles the scan. When discovery is not running it validates the settings and both range
        /// addresses, then starts it. When it is running it stops it. Any failed check returns
        /// silently, so nothing starts and the button text stays the same.
        /// </summary>
        private void startDiscoveryButton_Click(object sender, EventArgs e)
        {
            if (!discovery.IsRunning)
            {
                // A false result from updateDiscoveryInfo aborts the start before either address
                // field is parsed.
                if (!updateDiscoveryInfo()) return;
                // TryParse writes straight into the discoveryStartAddr field. On a parse failure
                // the method returns before that field is used.
                if (!IPAddress.TryParse(discoveryStartAddrTextBox.Text, out discoveryStartAddr)) return;
                if (!IPAddress.TryParse(discoveryEndAddrTextBox.Text, out discoveryEndAddr)) return;

                // The progress bar is reset to 0 out of 2 for each new scan.
                discoveryProgressBar.Maximum = 2;
                discoveryProgressBar.Value = 0;
                // The list is cleared under a lock on the list view object, so the clear is
                // serialized with any other code that locks the same object.
                lock (discoveryListView)
                {
                    discoveryListView.Items.Clear();
                }
                discovery.Start(discoveryStartAddr, discoveryEndAddr);
                startDiscoveryButton.Text = Resources.Discovery_Stop;
            }
            else
            {
                // Stopping hides the progress bar. The start branch does not set Visible itself.
                discovery.Stop();
                discoveryProgressBar.Visible = false;
                startDiscoveryButton.Text = Resources.Discovery_Start;
            }
        }

        /// <summary>
        /// Adds exactly one selected discovered computer. Items with a null Tag or image index 1
        /// are rejected, which is the same test the selection handler uses to enable this button.
        /// </summary>
        private void addDiscoveredButton_Click(object sender, EventArgs e)
        {
            if (discoveryListView.SelectedItems.Count != 1) return;
            ListViewItem item = discoveryListView.SelectedItems[0];
            if (item.Tag == null || item.ImageIndex == 1) return;
            AmtDiscovery.AmtDiscoveredComputer computer = (AmtDiscovery.AmtDiscoveredComputer)item.Tag;
            // The address offered in the dialog is the IP address. When name resolution is
            // checked, the discovered Hostname is offered instead.
            string address = computer.EndPoint.Address.ToString();
            if (resolveNamesToolStripMenuItem.Checked)
                address = computer.Hostname;
            AddSystemForm addSystem = new AddSystemForm(address);
            if (addSystem.ShowDialog(this) == DialogResult.OK)
            {
                // Every system added this way uses port 16992, with the host, credentials and
                // remember flag taken from the dialog.
                AmtSystem amtSystem = new AmtSystem(addSystem.Hostname, 16992, addSystem.Username, addSystem.Password,
                    addSystem.RememberPassword, true);
                // TLS is switched on only when discovery reported the computer as Activated. Any
                // other provisioning state leaves UseTls false.
                amtSystem.UseTls = (computer.State == AmtDiscovery.ProvisionState.Activated);
                // Both revision numbers are carried over from the discovery result, so they are
                // set on the system before any connection is made.
                amtSystem.AmtRev = computer.AmtRev;
                amtSystem.AmtRevMin = computer.AmtRevMin;
                AddComputer(amtSystem);
                rootNode.Expand();
                SaveSettings();
            }
        }

        /// <summary>
        /// Casts each direct child's Tag of rootNode to AmtSystem, wraps it in
        /// AmtSerialSystemSettings and binary-serializes the whole list. Any child of rootNode
        /// whose Tag is not an AmtSystem would make the cast throw, so only computer nodes may sit
        /// directly under the root.
        /// </summary>
        public void SaveSettings()
        {
            ArrayList list = new ArrayList();
            foreach (TreeNode computerNode in rootNode.Nodes)
            {
                AmtSystem amtSystem = (AmtSystem)computerNode.Tag;
                list.Add(new AmtSerialSystemSettings(amtSystem));
            }

            // The registry value "SystemsSettings2" is overwritten whole on every call. An empty
            // tree writes an empty list.
            Application.UserAppDataRegistry.SetValue("SystemsSettings2", Utils.SerializeBinary(list));
        }

        /// <summary>
        /// Swaps the right pane of splitContainer1 to the panel for the given view. A panel that is
        /// already shown is left in place. Enum values without a case leave the pane unchanged, but
        /// the Fixed3D border is still applied to whatever sits at index 0.
        /// </summary>
        void RightView(ListViewPanels v)
        {
            switch (v)
            {
                case ListViewPanels.Discovery:
                    if (!splitContainer1.Panel2.Controls.Contains(masterDiscoveryPanel))
                    {
                        splitContainer1.Panel2.Controls.Add(masterDiscoveryPanel);
                        // Add appends, so the pane briefly holds the old panel at index 0 and the
                        // new one at index 1. RemoveAt(0) drops the old panel and moves the new
                        // one to index 0. This relies on the pane holding exactly one control
                        // beforehand.
                        splitContainer1.Panel2.Controls.RemoveAt(0);
                    }
                    break;
                case ListViewPanels.Connection:
                    if (!splitContainer1.Panel2.Controls.Contains(masterConnectPanel))
                    {
                        splitContainer1.Panel2.Controls.Add(masterConnectPanel);
                        splitContainer1.Panel2.Controls.RemoveAt(0);
                    }
                    break;
                case ListViewPanels.ProvisioningServer:
                    if (!splitContainer1.Panel2.Controls.Contains(configurationServerPanel))
                    {
                        splitContainer1.Panel2.Controls.Add(configurationServerPanel);
                        splitContainer1.Panel2.Controls.RemoveAt(0);
                    }
                    break;
                case ListViewPanels.OneTouch:
                    if (!splitContainer1.Panel2.Controls.Contains(oneTouchPanel))
                    {
                        splitContainer1.Panel2.Controls.Add(oneTouchPanel);
                        splitContainer1.Panel2.Controls.RemoveAt(0);
                    }
                    break;
                case ListViewPanels.Certificates:
                    if (!splitContainer1.Panel2.Controls.Contains(certificatesPanel))
                    {
                        splitContainer1.Panel2.Controls.Add(certificatesPanel);
                        splitContainer1.Panel2.Controls.RemoveAt(0);
                    }
                    break;
                case ListViewPanels.SecuritySettings:
                    if (!splitContainer1.Panel2.Controls.Contains(securitySettingsPanel))
                    {
                        splitContainer1.Panel2.Controls.Add(securitySettingsPanel);
                        splitContainer1.Panel2.Controls.RemoveAt(0);
                    }
                    break;
                case ListViewPanels.SecurityProfile:
                    if (!splitContainer1.Panel2.Controls.Contains(securityTemplatePanel))
                    {
                        splitContainer1.Panel2.Controls.Add(securityTemplatePanel);
                        splitContainer1.Panel2.Controls.RemoveAt(0);
                    }
                    break;
                case ListViewPanels.SecurityProfiles:
                    if (!splitContainer1.Panel2.Controls.Contains(securityTemplatesPanel))
                    {
                        splitContainer1.Panel2.Controls.Add(securityTemplatesPanel);
                        splitContainer1.Panel2.Controls.RemoveAt(0);
                    }
                    break;
                case ListViewPanels.RemoteConfiguration:
                    if (!splitContainer1.Panel2.Controls.Contains(zeroTouchPanel))
                    {
                        splitContainer1.Panel2.Controls.Add(zeroTouchPanel);
                        splitContainer1.Panel2.Controls.RemoveAt(0);
                    }
                    break;
                case ListViewPanels.RemoteConfigurationSettings:
                    if (!splitContainer1.Panel2.Controls.Contains(zeroTouchSettingsPanel))
                    {
                        splitContainer1.Panel2.Controls.Add(zeroTouchSettingsPanel);
                        splitContainer1.Panel2.Controls.RemoveAt(0);
                    }
                    break;
            }
            ((Panel)splitContainer1.Panel2.Controls[0]).BorderStyle = BorderStyle.Fixed3D;
        }

        /// <summary>
        /// The button and the menu item always get the same value. An item with image index 1
        /// counts as not addable even when it has a Tag.
        /// </summary>
        private void discoveryListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection change (in)validates the add-system button and menu item.
            this.addComputerToolStripMenuItem.Enabled = this.addDiscoveredButton.Enabled = 
                ((discoveryListView.SelectedItems.Count == 1) &&
                (discoveryListView.SelectedItems[0].Tag != null) &&
                !(discoveryListView.SelectedItems[0].ImageIndex == 1));
        }

        /// <summary>
        /// Manual entry follows the same path as adding a discovered computer, but sets neither
        /// UseTls nor the revision numbers, because there is no discovery result to copy them from.
        /// </summary>
        private void manualAddButton_Click(object sender, EventArgs e)
        {
            AddSystemForm addSystem = new AddSystemForm(false);

            if (addSystem.ShowDialog(this) == DialogResult.OK)
            {
                AmtSystem amtSystem = new AmtSystem(addSystem.Hostname, 16992, addSystem.Username, addSystem.Password,
                    addSystem.RememberPassword, true);
                AddComputer(amtSystem);
                rootNode.Expand();
                SaveSettings();
            }
        }

        /// <summary>
        /// Once the form is disposing, nothing is marshalled. Otherwise Invoke runs FetchHandlerEx
        /// on the thread that owns the form's handle and blocks the caller until it returns.
        /// </summary>
        private void FetchHandler(AmtSystem computer, object fetch)
        {
            if (disposing) return;
            Invoke(new AmtSystem.FetchHandler(FetchHandlerEx), new object[2] { computer, fetch });
        }

        /// <summary>
        /// Only a null fetch result on a Connected system triggers launchSetTemplate. Every other
        /// fetch result is ignored. Exceptions are shown in a message box instead of travelling
        /// back through Invoke to the caller.
        /// </summary>
        private void FetchHandlerEx(AmtSystem computer, object fetch)
        {
            try
            {
                if (fetch == null && computer.State == AmtSystemObjState.Connected)
                {
                    launchSetTemplate(computer);
                }
            }
            catch (Exception e) { MessageBox.Show(e.ToString()); }
        }

        /// <summary>
        /// Marshals state changes the same way FetchHandler does, skipping the Invoke while the
        /// form is disposing.
        /// </summary>
        private void SystemStateChangedHandler(AmtSystem system)
        {
            if (disposing) return;
            Invoke(new AmtSystem.ObjectStateHandler(SystemStateChangedHandlerEx), new object[1] { system });
        }

        /// <summary>
        /// Refreshes a computer's icon and children after a state change. A Connected system with a
        /// null Tag gets its child nodes and runs two checks that can disconnect it. In every other
        /// case its children are removed. If the node is selected, the right pane is re-rendered.
        /// </summary>
        private void SystemStateChangedHandlerEx(AmtSystem computer)
        {
            TreeNode comNode = Utils.GetNodeWithTagRec(rootNode, computer);
            // A system whose node has already been removed from the tree is ignored.
            if (comNode == null) return;

            // Between BeginUpdate and EndUpdate the tree does not repaint, so the icon and child
            // changes appear together.
            mainTreeView.BeginUpdate();

            int iconIndex = GetIconIndex(computer);
            comNode.ImageIndex = iconIndex;
            comNode.SelectedImageIndex = iconIndex;
            if (computer.State == AmtSystemObjState.Connected && computer.Tag == null)
            {
                // Children are built only when none exist, so repeated Connected notifications do
                // not add duplicate nodes.
                if (comNode.Nodes.Count == 0)
                {
                    TreeNode profileNode = new TreeNode(Resources.TreeNode_Sec_Prof, 4, 5);
                    // The profile node's Tag holds the profile fetched at this moment. Later
                    // notifications do not replace it while the children still exist.
                    profileNode.Tag = computer.SecurityAdmin.GetSecurityProfile();
                    comNode.Nodes.Add(profileNode);
                    // The remote configuration settings node is added only when ZeroTouchSupport
                    // returns exactly true.
                    if (computer.SecurityAdmin.ZeroTouchSupport() == true)
                    {
                        TreeNode zeroTouchSettingsNode = new TreeNode(Resources.Zero_Touch_Setting, 4, 5);
                        comNode.Nodes.Add(zeroTouchSettingsNode);
                    }
                }
                // CompareTo is a culture-sensitive comparison, and any non-zero result counts as a
                // mismatch with the admin ACL entry, which leads to a warning and a disconnect.
                if (computer.Username.CompareTo(computer.SecurityAdmin.GetAdminAclEntry()) != 0)
                {
                    MessageBox.Show(this, Resources.MsgBox_Admin_Limit, Resources.MsgBox_Admin_Limit_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    computer.Disconnect();
                }
                // This check runs independently of the admin check. A system failing both shows
                // two warnings and gets two Disconnect calls.
                if (computer.AmtRev == 1)
                {
                    MessageBox.Show(this, Resources.Amt1NotSupported, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    computer.Disconnect();
                }
            }
            else
            {
                comNode.Nodes.Clear();
            }

            mainTreeView.EndUpdate();

            // Calling the AfterSelect handler with null arguments re-runs the selection logic,
            // which redraws the right pane for this node.
            if (mainTreeView.SelectedNode == comNode)
                mainTreeView_AfterSelect(this, null);
        }

        /// <summary>
        /// The exact GetType comparison means only nodes tagged with AmtSystem itself are acted on,
        /// not subclasses. A Connected or Connecting system is disconnected. Any other state takes
        /// the password from the text box, applies the WS-Man setting and connects.
        /// </summary>
        private void connectButton_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null) return;
            if (mainTreeView.SelectedNode.Tag != null && mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSystem))
            {
                // The node is remembered so the pane is refreshed only if the selection did not
                // move while Connect or Disconnect ran.
                TreeNode reselectNode = mainTreeView.SelectedNode;
                AmtSystem amtSystem = (AmtSystem)mainTreeView.SelectedNode.Tag;
                if (amtSystem.State == AmtSystemObjState.Connected || amtSystem.State == AmtSystemObjState.Connecting)
                {
                    amtSystem.Disconnect();
                }
                else
                {
                    // Settings are rewritten only when the password actually changed and the
                    // system remembers passwords. Otherwise the new password is kept only in
                    // memory.
                    if (amtSystem.Password != passwordTextBox.Text)
                    {
                        amtSystem.Password = passwordTextBox.Text;
                        if (amtSystem.RememberPassword) SaveSettings(); //Password changed->save settings.
                    }
                    // The global WS-Man setting is copied in before every connect, so a changed
                    // setting takes effect on the next connection.
                    amtSystem.WsManSupport = ManageabilityDirectorTool.Properties.Settings.Default.WsmanSupport;
                    amtSystem.Connect();
                }
                if (mainTreeView.SelectedNode == reselectNode)
                    mainTreeView_AfterSelect(this, null);
            }
        }

        private void webLinkLabel_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null) return;
            if (mainTreeView.SelectedNode.Tag != null && mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSystem))
            {
                AmtSystem amtSystem = (AmtSystem)mainTreeView.SelectedNode.Tag;
                try
                {
                    // Any exception from Process.Start is swallowed, so an unopenable URL does
                    // nothing.
                    Process.Start(amtSystem.WebURL);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Any mouse button selects the node under the pointer and rebuilds the context menu. A
        /// press on empty space clears the menu, so it shows no items.
        /// </summary>
        private void mainTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode node = mainTreeView.GetNodeAt(e.X, e.Y);
            if (node == null)
            {
                treeContextMenuStrip.Items.Clear();
                return;
            }
            // The selection is set first because mainTreeView_ArrangeContextMenu reads
            // SelectedNode.
            mainTreeView.SelectedNode = node;

            // Determines additional menu items to show...
            mainTreeView_ArrangeContextMenu();

            // Creates a reflection of the editToolStripMenuItem drop down items in the context menu...
            treeContextMenuStrip.Items.Clear();
            // Each Edit menu item is mirrored by a new item instead of being reused. A
            // ToolStripItem can belong to only one owner, so adding the original to the context
            // menu would take it out of the Edit menu.
            ArrayList ctxPropItems = new ArrayList();
            ctxPropItems.AddRange(editToolStripMenuItem.DropDownItems);

            foreach (object item in ctxPropItems)
            {
                if (item.GetType() == typeof(ToolStripSeparator))
                {
                    ToolStripSeparator tss = (ToolStripSeparator)item;
                    // A separator is copied only when its Tag is true. A null Tag counts as
                    // hidden.
                    if ((tss.Tag != null) && ((bool)tss.Tag))
                    {
                        treeContextMenuStrip.Items.Add(new ToolStripSeparator());
                    }
                }
                else if (item.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem tsmi = (ToolStripMenuItem)item;

                    ToolStripMenuItem childItem = new ToolStripMenuItem();
                    childItem.Text = tsmi.Text;
                    // A null Tag leaves the copy at its default visibility instead of hiding it.
                    if (tsmi.Tag != null)
                        childItem.Visible = ((bool)tsmi.Tag);
                    childItem.Enabled = tsmi.Enabled;
                    childItem.Checked = tsmi.Checked;
                    // The copy keeps a reference to its original in Tag, which
                    // genericPassthruMenuItem_Click uses to forward the click.
                    childItem.Tag = tsmi;
                    childItem.Click += new System.EventHandler(this.genericPassthruMenuItem_Click);
                    //Child Items
                    foreach (ToolStripMenuItem tsmiChild in tsmi.DropDownItems)
                    {
                        // Submenu items are copied only one level deep. Deeper drop-downs are not
                        // mirrored.
                        ToolStripMenuItem childTSMI = new ToolStripMenuItem();
                        childTSMI.Text = tsmiChild.Text;
                        childTSMI.ToolTipText = tsmiChild.ToolTipText;
                        childTSMI.Enabled = tsmiChild.Enabled;
                        if (tsmiChild.Tag != null)
                            childTSMI.Visible = ((bool)tsmiChild.Tag);
                        childTSMI.Checked = tsmiChild.Checked;
                        childTSMI.Tag = tsmiChild;
                        childTSMI.Click += new System.EventHandler(this.genericPassthruMenuItem_Click);
                        childItem.DropDownItems.Add(childTSMI);
                    }

                    treeContextMenuStrip.Items.Add(childItem);
                }
            }
        }

        /// <summary>
        /// Forwards a click on a mirrored item to the Edit menu item it came from, so the
        /// original's own Click handler does the work.
        /// </summary>
        private void genericPassthruMenuItem_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            ToolStripMenuItem tsmiOriginal = (ToolStripMenuItem)tsmi.Tag;
            tsmiOriginal.PerformClick();
        }
        /// <summary>
        /// Stores a bool visibility flag in each Edit menu item's Tag based on the selected node,
        /// then copies every flag to Visible. The final loop casts each menu item's and separator's
        /// Tag to bool, so each of them needs a bool Tag before it runs. With no selection, every
        /// item is hidden and marked false.
        /// </summary>
        private void mainTreeView_ArrangeContextMenu()
        {
            TreeNode node = mainTreeView.SelectedNode;
            if (node == null)
            {
                foreach (ToolStripMenuItem item in editToolStripMenuItem.DropDownItems)
                {
                    item.Visible = false;
                    item.Tag = false;
                }
                return;
            }
            //The conditional logic below is such that the text
            //shown on the right click menu is context sensitive and we show only
            //relevant options to the user as compared to the main edit menu
            //drop down
            addAMTSystemToolStripMenuItem.Tag = (node == rootNode);
            // System-only items are offered when the node's Tag is exactly an AmtSystem. Profile
            // items need a SecurityTemplate, and Refresh needs AmtSecuritySettings.
            removeComputerToolStripMenuItem.Tag = (node.Tag != null && node.Tag.GetType() == typeof(AmtSystem));
            openWebInterfaceToolStripMenuItem.Tag = (node.Tag != null && node.Tag.GetType() == typeof(AmtSystem));
            // Connect is offered only for Disconnected systems and Disconnect only for Connected
            // ones, so a Connecting system shows neither.
            connectToolStripMenuItem.Tag = (node.Tag != null && node.Tag.GetType() == typeof(AmtSystem) && ((AmtSystem)node.Tag).State == AmtSystemObjState.Disconnected);
            disconnectToolStripMenuItem.Tag = (node.Tag != null && node.Tag.GetType() == typeof(AmtSystem) && ((AmtSystem)node.Tag).State == AmtSystemObjState.Connected);
            addSecurityTemplateToolStripMenuItem.Tag = (node == securityTemplatesNode); 
            removeProfileToolStripMenuItem.Tag = (node.Tag != null && node.Tag.GetType() == typeof(SecurityTemplate)); 
            renameProfileToolStripMenuItem.Tag = (node.Tag != null && node.Tag.GetType() == typeof(SecurityTemplate));
            setProfileToolStripMenuItem.Tag = (node.Tag != null && node.Tag.GetType() == typeof(SecurityTemplate));
            refreshToolStripMenuItem.Tag = (node.Tag != null && node.Tag.GetType() == typeof(AmtSecuritySettings));
           
            // Copy is offered on the root node and on any system node, whatever its connection
            // state.
            bool canCopy = false;
            if (node == rootNode) canCopy = true; //Connected System Entries
            if (node.Tag != null && node.Tag.GetType() == typeof(AmtSystem)) canCopy = true; //Connected Systems

            if (canCopy == true) //if the node is a root or a connected system, accept copy
                copyToolStripMenuItem.Tag = true;
            else
                copyToolStripMenuItem.Tag = false;
                
            // Paste is shown only on the root node. On other nodes it is hidden, and its Enabled
            // flag keeps whatever value it had before.
            pasteToolStripMenuItem.Tag = false; //false by default or not otherwise
            if (node == rootNode) //if the node is a main systems root, offer to paste
            {
                pasteToolStripMenuItem.Tag = true;
                // The clipboard is tried first as an array of settings, then as a single entry.
                // Paste is enabled if either form deserializes.
                AmtSerialSystemSettings[] paste = Utils.UnSerializeFromClipboard(typeof(AmtSerialSystemSettings[])) as AmtSerialSystemSettings[];
                if (paste != null)
                    pasteToolStripMenuItem.Enabled = true;
                else
                {
                    AmtSerialSystemSettings singlePaste = Utils.UnSerializeFromClipboard(typeof(AmtSerialSystemSettings)) as AmtSerialSystemSettings;
                    if (singlePaste != null)
                        pasteToolStripMenuItem.Enabled = true;
                    else
                        pasteToolStripMenuItem.Enabled = false;
                }

            }
            // toolStripMenuItem6's Tag is true whenever Copy or Paste is shown, and false
            // otherwise.
            if ((bool)copyToolStripMenuItem.Tag || (bool)pasteToolStripMenuItem.Tag)
                toolStripMenuItem6.Tag = true;
            else
                toolStripMenuItem6.Tag = false;           

            //Applies changes from menu item tags to menu items...
            foreach (object item in editToolStripMenuItem.DropDownItems)
            {
                // Only exact ToolStripMenuItem and ToolStripSeparator types are updated. Other
                // item kinds keep their current visibility.
                if (item.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem tsi = (ToolStripMenuItem)item;
                    tsi.Visible = (bool)(tsi.Tag);
                }
                else if (item.GetType() == typeof(ToolStripSeparator))
                {
                    ToolStripSeparator tss = (ToolStripSeparator)item;
                    tss.Visible = (bool)(tss.Tag);
                }
            }
        }

        /// <summary>
        /// Disconnects the system and detaches both event handlers, so no more callbacks reach the
        /// form for this object. It then removes the node and saves, so the registry no longer
        /// lists the system.
        /// </summary>
        private void removeSystemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null) return;
            if (mainTreeView.SelectedNode.Tag != null && mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSystem))
            {
                AmtSystem amtSystem = (AmtSystem)mainTreeView.SelectedNode.Tag;
                amtSystem.Disconnect();
                amtSystem.OnStateChanged -= new AmtSystem.ObjectStateHandler(this.SystemStateChangedHandler);
                amtSystem.OnFetchCompleted -= new AmtSystem.FetchHandler(this.FetchHandler);
                mainTreeView.SelectedNode.Remove();
                SaveSettings();
            }
        }

        private void showManageabilityStackDebugInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtDebugForm.ShowForm();
        }

        /// <summary>
        /// Opens the key generator with no key, unlike the double-click path, which passes the
        /// selected key. The view refreshes only when the dialog returns OK.
        /// </summary>
        private void generateKeyButton_Click(object sender, EventArgs e)
        {
            KeyGeneratorForm frm = new KeyGeneratorForm(this, null);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                mainTreeView_AfterSelect(this, null);
            }
        }

        /// <summary>
        /// Re-renders the view first, then stores the flag as the string "True" or "False" under
        /// the per-user registry value HideProvisioningKeys.
        /// </summary>
        private void hideKeysCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            mainTreeView_AfterSelect(this, null);
            Application.UserAppDataRegistry.SetValue("HideProvisioningKeys", hideKeysCheckBox.Checked.ToString());
        }

        /// <summary>
        /// Edits the single selected key. The view is refreshed whatever the dialog returns.
        /// </summary>
        private void provisioningKeysListView_DoubleClick(object sender, EventArgs e)
        {
            if (provisioningKeysListView.SelectedItems.Count != 1) return;
            AmtProvisioningKey key = (AmtProvisioningKey)provisioningKeysListView.SelectedItems[0].Tag;
            KeyGeneratorForm frm = new KeyGeneratorForm(this, key);
            frm.ShowDialog(this);
            mainTreeView_AfterSelect(this, null);
        }

        private void provisioningKeysListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Export and Delete work on one or more keys. Open needs exactly one key selected.
            exportKeysButton.Enabled = deleteKeysButton.Enabled = (provisioningKeysListView.SelectedItems.Count > 0);
            openKeyButton.Enabled = (provisioningKeysListView.SelectedItems.Count == 1);
        }

        /// <summary>
        /// Asks for confirmation with the count and an optional plural suffix. For example, 3
        /// selected gives "3" with Label_Plural, while 1 gives "1" with an empty suffix. Keys are
        /// removed from the store by Pid, and Flush runs once after all removals.
        /// </summary>
        private void deleteKeysButton_Click(object sender, EventArgs e)
        {
            if (provisioningKeysListView.SelectedItems.Count == 0) return;
            string pluralExtension = String.Empty;
            if (provisioningKeysListView.SelectedItems.Count > 1)
            {
                pluralExtension = Resources.Label_Plural;
            }
            if (MessageBox.Show(this, String.Format(Resources.MsgBox_Del_Key, provisioningKeysListView.SelectedItems.Count.ToString(), pluralExtension), Resources.MsgBox_Del_Key_OneTouch, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                foreach (ListViewItem item in provisioningKeysListView.SelectedItems)
                {
                    AmtProvisioningKey key = (AmtProvisioningKey)item.Tag;
                    provisioningKeyStore.Keys.Remove(key.Pid);
                }
                provisioningKeyStore.Flush();
                mainTreeView_AfterSelect(this, null);
            }
        }

        #region HelloServer
        /// <summary>
        /// State changes of the hello server are ignored.
        /// </summary>
        public void HelloServerStateChangeSink(AmtHelloServer sender)
        {
            return;
        }

        /// <summary>
        /// Adds each hello message to the pending list under that list's lock. A worker thread
        /// running HelloServerSinkEx is created only while HelloRequestHandler is null. Because the
        /// check and the start happen inside the same lock, two concurrent messages cannot both
        /// create a thread.
        /// </summary>
        void HelloServerSink(AmtHelloServer sender, AmtHelloServer.AmtHello msg)
        {
            lock (HelloRequestPendingList)
            {
                HelloRequestPendingList.Add(msg);
                if (HelloRequestHandler == null)
                {
                    HelloRequestHandler = new Thread(new ThreadStart(HelloServerSinkEx));
                    HelloRequestHandler.Start();
                }
            }
        }
        #endregion

    }
}
