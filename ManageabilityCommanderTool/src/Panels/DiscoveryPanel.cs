/*
 * Scans an IP address range for machines through one AmtDiscovery instance, lists what it finds,
 * and lets the user add discovered or hand-entered systems to the main form's tree. Setup
 * subscribes to discovery events and loads the saved range from the per-user registry; Cleanup
 * saves the range and stops the scan. Discovery events reach AmtDiscoveryEventSink, which marshals
 * them onto the UI thread with Invoke so that AmtDiscoveryEventSinkEx can update the list and
 * progress bar. The start and end addresses parsed when a scan begins are kept in fields so that a
 * later NewScan event can size the progress bar.
 */
using System;
using System.Windows.Forms;
using System.Net;
using ManageabilityStack;
using ManageabilityControls;
using System.Collections.Generic;

namespace ManageabilityCommanderTool.Panels
{
    public class DiscoveryPanel : UserControl, PanelInterface
    {
        /// <summary>
        /// Lives as long as the panel. The start button toggles it on and off, and Cleanup stops
        /// it.
        /// </summary>
        private AmtDiscovery discovery = new AmtDiscovery();
        private MainForm mainform;
        private TreeView mainTreeView;

        private System.ComponentModel.IContainer components;
        private Panel masterDiscoveryPanel;
        private GroupBox groupBox8;
        private Button manualAddButton;
        private ProgressBar discoveryProgressBar;
        private Button addDiscoveredButton;
        private ListView discoveryListView;
        private ColumnHeader columnHeader3;
        private Button startDiscoveryButton;
        private Label label12;
        private TextBox discoveryEndAddrTextBox;
        private Label label11;
        private TextBox discoveryStartAddrTextBox;
        private Label label8;
        private Label label7;
        private ContextMenuStrip discoveryContextMenuStrip;
        private ToolStripMenuItem addComputerToolStripMenuItem;
        private ToolStripMenuItem resolveNamesToolStripMenuItem;
        private ColumnHeader Method;
        private ColumnHeader pState;

        public DiscoveryPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before any button handler, because those handlers use mainform and
        /// mainTreeView. obj1 and obj2 are not read. Each call adds one more subscription to
        /// OnDiscoveryEvent.
        /// </summary>
        public void Setup(MainForm mainform, Object obj1, Object obj2)
        {
            this.mainform = mainform;
            mainTreeView = mainform.GetTreeView();
            discovery.OnDiscoveryEvent += AmtDiscoveryEventSink;

            // Setup discovery default values
            discoveryStartAddrTextBox.Text = (String)Application.UserAppDataRegistry.GetValue("DiscoveryStartAddr", "192.168.1.1");
            discoveryEndAddrTextBox.Text = (String)Application.UserAppDataRegistry.GetValue("DiscoveryEndAddr", "192.168.1.254");
        }

        /// <summary>
        /// Saves the box contents exactly as typed, whether or not they parse, and then stops any
        /// running scan.
        /// </summary>
        public void Cleanup()
        {
            // Save discovery range
            Application.UserAppDataRegistry.SetValue("DiscoveryStartAddr", discoveryStartAddrTextBox.Text);
            Application.UserAppDataRegistry.SetValue("DiscoveryEndAddr", discoveryEndAddrTextBox.Text);
            discovery.Stop();
        }

        public void PerformAction(String command, Object[] args)
        {
        }

        public void UpdatePanel()
        {
            // Keeps the button caption in step with whether a scan is running.
            if (discovery.IsRunning) { startDiscoveryButton.Text = Properties.Resources.MainForm_DiscoveryBtn_Stop; } else { startDiscoveryButton.Text = Properties.Resources.MainForm_DiscoveryBtn_Start; }
        }

        public void ForceUpdatePanel()
        {
        }

        /// <summary>
        /// Assigned only when a scan starts, and read by the NewScan event to set the progress
        /// bar's maximum.
        /// </summary>
        private IPAddress StartAddress;
        private IPAddress EndAddress;

        private void startDiscoveryButton_Click(object sender, EventArgs e)
        {
            if (discovery.IsRunning == false)
            {
                // Validates the range and sets the button state. The TryParse calls then store the
                // parsed addresses into the fields.
                if (updateDiscoveryInfo() == false) return;
                if (IPAddress.TryParse(discoveryStartAddrTextBox.Text, out StartAddress) == false) return;
                if (IPAddress.TryParse(discoveryEndAddrTextBox.Text, out EndAddress) == false) return;

                // A placeholder maximum that lasts until the first NewScan event replaces it with
                // the size of the address range.
                discoveryProgressBar.Maximum = 2;
                discoveryProgressBar.Value = 0;
                // Locks the list, as the event sink and the name toggle also do.
                lock (discoveryListView) { discoveryListView.Items.Clear(); }
                discovery.Start(StartAddress, EndAddress);
                startDiscoveryButton.Text = Properties.Resources.MainForm_DiscoveryBtn_Stop;
            }
            else
            {
                discovery.Stop();
                // Hides the bar right away instead of waiting for the Finsihed event.
                discoveryProgressBar.Visible = false;
                startDiscoveryButton.Text = Properties.Resources.MainForm_DiscoveryBtn_Start;
            }
        }

        private void manualAddButton_Click(object sender, EventArgs e)
        {
            // With nothing selected or the root selected, the system is added by hostname under
            // the root. With a node tagged with an AmtMpsServer selected, the dialog opens in GUID
            // mode and the system goes under that server. Any other selection does nothing. Port
            // 16992 is fixed in both cases.
            if ((mainTreeView.SelectedNode == null) || (mainTreeView.SelectedNode == mainform.rootNode))
            {
                // Add AMT machine with IP/hostname
                AddSystemForm addSystemForm = new AddSystemForm(false);
                if (addSystemForm.ShowDialog(this) == DialogResult.OK)
                {
                    AmtSystem amtInfo = new AmtSystem(addSystemForm.Hostname, 16992, addSystemForm.Username, addSystemForm.Password, addSystemForm.RememberPassword, false, addSystemForm.ForceIPOption, addSystemForm.IPAddress);
                    mainform.AddComputer(amtInfo);
                    if (mainform.rootNode != null) { mainform.rootNode.Expand(); }

                    mainform.SaveSettings();
                }
            }
            else if ((mainTreeView.SelectedNode != null) && (mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtMpsServer)))
            {
                // The exact-type comparison above excludes subclasses of AmtMpsServer.
                AmtMpsServer mps = (AmtMpsServer)mainTreeView.SelectedNode.Tag;

                // Add an AMT machine with GUID
                AddSystemForm addSystemForm = new AddSystemForm(true);
                if (addSystemForm.ShowDialog(this) == DialogResult.OK)
                {
                    AmtSystem amtInfo = new AmtSystem(addSystemForm.Hostname, 16992, addSystemForm.Username, addSystemForm.Password, addSystemForm.RememberPassword, false, addSystemForm.ForceIPOption, addSystemForm.IPAddress);
                    mps.AddComputer(amtInfo);
                    mainform.AddComputer(amtInfo, mainTreeView.SelectedNode);
                    mainform.SaveSettings();
                }
            }
        }

        private void addDiscoveredButton_Click(object sender, EventArgs e)
        {
            // Acts only on a single selected row that carries a discovered computer.
            if (discoveryListView.SelectedItems.Count != 1) return;
            ListViewItem item = discoveryListView.SelectedItems[0];
            if (item.Tag == null) return;
            AmtDiscovery.AmtDiscoveredComputer computer = (AmtDiscovery.AmtDiscoveredComputer)item.Tag;
            // 16 and 19 are the only image indexes the event sink assigns (16 as the base, 19 for
            // mobile), so only rows it added pass this check.
            if ((item.ImageIndex == 16) || (item.ImageIndex == 19)) {
                // Uses the IP address text, or the resolved name when "resolve names" is checked,
                // to prefill the dialog.
                String hostname = computer.EndPoint.Address.ToString();
                if (resolveNamesToolStripMenuItem.Checked) hostname = computer.Hostname;
                // Add a specific AMT machine
                AddSystemForm addSystemForm = new AddSystemForm(hostname);
                if (addSystemForm.ShowDialog(this) == DialogResult.OK)
                {
                    AmtSystem amtInfo = new AmtSystem(addSystemForm.Hostname, 16992, addSystemForm.Username, addSystemForm.Password, addSystemForm.RememberPassword, false, addSystemForm.ForceIPOption, addSystemForm.IPAddress);
                    // TLS is set only when the discovered provisioning state is ProvisionIn. The
                    // AMT revision values are copied from the discovery result.
                    amtInfo.UseTls = (computer.State == AmtDiscovery.ProvisionState.ProvisionIn);
                    amtInfo.AmtRev = computer.AmtRev;
                    amtInfo.AmtRevMin = computer.AmtRevMin;
                    mainform.AddComputer(amtInfo);
                    if (mainform.rootNode != null) { mainform.rootNode.Expand(); }

                    mainform.SaveSettings();
                }
            }
        }

        private void discoveryStartAddrTextBox_TextChanged(object sender, EventArgs e)
        {
            // Every edit revalidates the range, so the start button's enabled state follows the
            // text.
            updateDiscoveryInfo();
        }

        private void discoveryEndAddrTextBox_TextChanged(object sender, EventArgs e)
        {
            updateDiscoveryInfo();
        }

        // Return TRUE is the current discovery settings are ok.
        private bool updateDiscoveryInfo()
        {
            // Both boxes go through Utils.FilterIpAddress before they are parsed.
            Utils.FilterIpAddress(discoveryStartAddrTextBox);
            Utils.FilterIpAddress(discoveryEndAddrTextBox);

            IPAddress start = null;
            IPAddress end = null;
            try
            {
                start = IPAddress.Parse(discoveryStartAddrTextBox.Text);
                end = IPAddress.Parse(discoveryEndAddrTextBox.Text);
            }
            catch (Exception)
            {
                // Any text that will not parse disables the start button.
                startDiscoveryButton.Enabled = false;
                return false;
            }
            long diff = ManageabilityStack.AmtDiscovery.GetAddressDiff(start, end);
            // A negative difference or one above 65536 disables starting, which also keeps the
            // later int cast of the difference within range.
            if (diff < 0 || diff > 65536)
            {
                startDiscoveryButton.Enabled = false;
                return false;
            }
            startDiscoveryButton.Enabled = true;
            return true;
        }

        private void resolveNamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles the check mark, then rewrites the first column of every row as either the
            // address or the resolved name. The Tag cast assumes every row came from the event
            // sink, which always sets Tag.
            resolveNamesToolStripMenuItem.Checked = !resolveNamesToolStripMenuItem.Checked;
            lock (discoveryListView)
            {
                foreach (ListViewItem item in discoveryListView.Items)
                {
                    AmtDiscovery.AmtDiscoveredComputer computer = (AmtDiscovery.AmtDiscoveredComputer)item.Tag;
                    String hostname = computer.EndPoint.Address.ToString();
                    if (resolveNamesToolStripMenuItem.Checked) hostname = computer.Hostname;
                    item.SubItems[0].Text = hostname + " - " + computer.Info;
                }
            }
        }

        private void discoveryListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The button and the context-menu item share one handler, so they are enabled
            // together.
            addComputerToolStripMenuItem.Enabled = addDiscoveredButton.Enabled = (discoveryListView.SelectedItems.Count == 1) && (discoveryListView.SelectedItems[0].Tag != null);
        }

        private void AmtDiscoveryEventSink(AmtDiscovery amtDiscovery, System.Net.IPEndPoint ep, AmtDiscovery.AmtDiscoveryEvent e, AmtDiscovery.AmtDiscoveredComputer computer)
        {
            // Events are dropped while the main form is disposing. Invoke blocks the discovery
            // caller until the UI handler finishes.
            if (mainform.disposing) return;
            Invoke(new AmtDiscovery.AmtDiscoveryEventHandler(this.AmtDiscoveryEventSinkEx), new Object[] { amtDiscovery, ep, e, computer });
        }

        private void AmtDiscoveryEventSinkEx(AmtDiscovery amtDiscovery, System.Net.IPEndPoint ep, AmtDiscovery.AmtDiscoveryEvent e, AmtDiscovery.AmtDiscoveredComputer computer)
        {
            // Finsihed restores the Start caption and hides the bar. Started shows the bar. Found
            // and not-found events add a row. NonAmtFound and WiredPing only advance progress.
            // NewScan resets progress.
            if (e == AmtDiscovery.AmtDiscoveryEvent.Finsihed) { startDiscoveryButton.Text = Properties.Resources.MainForm_DiscoveryBtn_Start; discoveryProgressBar.Visible = false; }
            else if (e == AmtDiscovery.AmtDiscoveryEvent.Started) { discoveryProgressBar.Visible = true; }
            else if (e == AmtDiscovery.AmtDiscoveryEvent.AmtFoundAuthNo || (e == AmtDiscovery.AmtDiscoveryEvent.AmtNotFound))
            {
                // Find the right image for this computer
                int image = 16;
                // Mobile machines get image 19 (16 + 3), and all others get 16.
                if (computer.IsMobile)
                {
                    image += 3;
                }

                String hostname = computer.EndPoint.Address.ToString();
                if (resolveNamesToolStripMenuItem.Checked) hostname = computer.Hostname;
                // The first column combines the host text and computer.Info. Tag holds the
                // computer so the add and rename actions can use it later.
                ListViewItem item = new ListViewItem(new String[] { hostname + " - " + computer.Info, computer.Method.ToString(), computer.State.ToString(), computer.State.ToString() }, image);
                item.Tag = computer;
                lock (discoveryListView)
                {
                    discoveryListView.Items.Add(item);
                }
                // Of the two row-adding events, only AmtFoundAuthNo advances progress.
                if (e == AmtDiscovery.AmtDiscoveryEvent.AmtFoundAuthNo) discoveryProgressBar.Increment(1);
            }
            else if (e == AmtDiscovery.AmtDiscoveryEvent.NonAmtFound) { discoveryProgressBar.Increment(1); }
            else if (e == AmtDiscovery.AmtDiscoveryEvent.WiredPing) { discoveryProgressBar.Increment(1); }
            else if (e == AmtDiscovery.AmtDiscoveryEvent.NewScan) {
                discoveryProgressBar.Value = 0;
                // Uses the fields set at scan start. The range check in updateDiscoveryInfo keeps
                // this difference at most 65536.
                discoveryProgressBar.Maximum = (int)ManageabilityStack.AmtDiscovery.GetAddressDiff(StartAddress, EndAddress);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The components container owns the context menu strip, so disposing it releases
                // that strip too.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the panel's controls and applies localized text and layout from resources. The
        /// list is single-select and sorted ascending. "Resolve names" starts out checked. The add
        /// button and the add menu item share addDiscoveredButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscoveryPanel));
            this.masterDiscoveryPanel = new System.Windows.Forms.Panel();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.discoveryEndAddrTextBox = new System.Windows.Forms.TextBox();
            this.discoveryStartAddrTextBox = new System.Windows.Forms.TextBox();
            this.manualAddButton = new System.Windows.Forms.Button();
            this.discoveryProgressBar = new System.Windows.Forms.ProgressBar();
            this.addDiscoveredButton = new System.Windows.Forms.Button();
            this.discoveryListView = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.Method = new System.Windows.Forms.ColumnHeader();
            this.pState = new System.Windows.Forms.ColumnHeader();
            this.discoveryContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addComputerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resolveNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startDiscoveryButton = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.masterDiscoveryPanel.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.discoveryContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // masterDiscoveryPanel
            //
            resources.ApplyResources(this.masterDiscoveryPanel, "masterDiscoveryPanel");
            this.masterDiscoveryPanel.Controls.Add(this.groupBox8);
            this.masterDiscoveryPanel.Controls.Add(this.label8);
            this.masterDiscoveryPanel.Controls.Add(this.label7);
            this.masterDiscoveryPanel.Name = "masterDiscoveryPanel";
            //
            // groupBox8
            //
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Controls.Add(this.discoveryEndAddrTextBox);
            this.groupBox8.Controls.Add(this.discoveryStartAddrTextBox);
            this.groupBox8.Controls.Add(this.manualAddButton);
            this.groupBox8.Controls.Add(this.discoveryProgressBar);
            this.groupBox8.Controls.Add(this.addDiscoveredButton);
            this.groupBox8.Controls.Add(this.discoveryListView);
            this.groupBox8.Controls.Add(this.startDiscoveryButton);
            this.groupBox8.Controls.Add(this.label12);
            this.groupBox8.Controls.Add(this.label11);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            //
            // discoveryEndAddrTextBox
            //
            resources.ApplyResources(this.discoveryEndAddrTextBox, "discoveryEndAddrTextBox");
            this.discoveryEndAddrTextBox.Name = "discoveryEndAddrTextBox";
            this.discoveryEndAddrTextBox.TextChanged += new System.EventHandler(this.discoveryEndAddrTextBox_TextChanged);
            //
            // discoveryStartAddrTextBox
            //
            resources.ApplyResources(this.discoveryStartAddrTextBox, "discoveryStartAddrTextBox");
            this.discoveryStartAddrTextBox.Name = "discoveryStartAddrTextBox";
            this.discoveryStartAddrTextBox.TextChanged += new System.EventHandler(this.discoveryStartAddrTextBox_TextChanged);
            //
            // manualAddButton
            //
            resources.ApplyResources(this.manualAddButton, "manualAddButton");
            this.manualAddButton.Name = "manualAddButton";
            this.manualAddButton.UseVisualStyleBackColor = true;
            this.manualAddButton.Click += new System.EventHandler(this.manualAddButton_Click);
            //
            // discoveryProgressBar
            //
            resources.ApplyResources(this.discoveryProgressBar, "discoveryProgressBar");
            this.discoveryProgressBar.Name = "discoveryProgressBar";
            //
            // addDiscoveredButton
            //
            resources.ApplyResources(this.addDiscoveredButton, "addDiscoveredButton");
            this.addDiscoveredButton.Name = "addDiscoveredButton";
            this.addDiscoveredButton.UseVisualStyleBackColor = true;
            this.addDiscoveredButton.Click += new System.EventHandler(this.addDiscoveredButton_Click);
            //
            // discoveryListView
            //
            resources.ApplyResources(this.discoveryListView, "discoveryListView");
            this.discoveryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.Method,
            this.pState});
            this.discoveryListView.ContextMenuStrip = this.discoveryContextMenuStrip;
            this.discoveryListView.FullRowSelect = true;
            this.discoveryListView.GridLines = true;
            this.discoveryListView.MultiSelect = false;
            this.discoveryListView.Name = "discoveryListView";
            this.discoveryListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.discoveryListView.UseCompatibleStateImageBehavior = false;
            this.discoveryListView.View = System.Windows.Forms.View.Details;
            this.discoveryListView.SelectedIndexChanged += new System.EventHandler(this.discoveryListView_SelectedIndexChanged);
            //
            // columnHeader3
            //
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            //
            // Method
            //
            resources.ApplyResources(this.Method, "Method");
            //
            // pState
            //
            resources.ApplyResources(this.pState, "pState");
            //
            // discoveryContextMenuStrip
            //
            this.discoveryContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addComputerToolStripMenuItem,
            this.resolveNamesToolStripMenuItem});
            this.discoveryContextMenuStrip.Name = "discoveryContextMenuStrip";
            resources.ApplyResources(this.discoveryContextMenuStrip, "discoveryContextMenuStrip");
            //
            // addComputerToolStripMenuItem
            //
            resources.ApplyResources(this.addComputerToolStripMenuItem, "addComputerToolStripMenuItem");
            this.addComputerToolStripMenuItem.Name = "addComputerToolStripMenuItem";
            this.addComputerToolStripMenuItem.Click += new System.EventHandler(this.addDiscoveredButton_Click);
            //
            // resolveNamesToolStripMenuItem
            //
            this.resolveNamesToolStripMenuItem.Checked = true;
            this.resolveNamesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.resolveNamesToolStripMenuItem.Name = "resolveNamesToolStripMenuItem";
            resources.ApplyResources(this.resolveNamesToolStripMenuItem, "resolveNamesToolStripMenuItem");
            this.resolveNamesToolStripMenuItem.Click += new System.EventHandler(this.resolveNamesToolStripMenuItem_Click);
            //
            // startDiscoveryButton
            //
            resources.ApplyResources(this.startDiscoveryButton, "startDiscoveryButton");
            this.startDiscoveryButton.Name = "startDiscoveryButton";
            this.startDiscoveryButton.UseVisualStyleBackColor = true;
            this.startDiscoveryButton.Click += new System.EventHandler(this.startDiscoveryButton_Click);
            //
            // label12
            //
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Name = "label12";
            //
            // label11
            //
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Name = "label11";
            //
            // label8
            //
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            //
            // label7
            //
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            //
            // DiscoveryPanel
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.masterDiscoveryPanel);
            this.Name = "DiscoveryPanel";
            this.masterDiscoveryPanel.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.discoveryContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
