namespace ManageabilityCommanderTool
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addMPSServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveComputersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadComputersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addAMTSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addMPSServerToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeMPSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unprovisionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openWebInterfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.takeControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshAssetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshPoliciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPolicyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePolicyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.policyMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshWatchdogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addWatchdogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeWatchdogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshStorageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addEditEnterprisesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeEnterpriseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeApplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allocateBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wiredNICToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wirelessNICToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.clearWebServicesCacheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fetchWebServiceCacheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.batchRemoteControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.certificateManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.displayToolTipsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showManageabilityStackDebugInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mainTreeView = new ManageabilityControls.AmtTreeView();
            this.treeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mainImageList = new System.Windows.Forms.ImageList(this.components);
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mainToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.eventToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.uiRefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.mainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mainMenuStrip.SuspendLayout();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(884, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addMPSServerToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveComputersToolStripMenuItem,
            this.loadComputersToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            this.addMPSServerToolStripMenuItem.Name = "addMPSServerToolStripMenuItem";
            this.addMPSServerToolStripMenuItem.Text = "Add &MPS Server...";
            this.addMPSServerToolStripMenuItem.Click += new System.EventHandler(this.addMPSServerToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.saveComputersToolStripMenuItem.Name = "saveComputersToolStripMenuItem";
            this.saveComputersToolStripMenuItem.Text = "&Export System List...";
            this.saveComputersToolStripMenuItem.Click += new System.EventHandler(this.saveComputersToolStripMenuItem_Click);
            this.loadComputersToolStripMenuItem.Name = "loadComputersToolStripMenuItem";
            this.loadComputersToolStripMenuItem.Text = "&Import System List...";
            this.loadComputersToolStripMenuItem.Click += new System.EventHandler(this.loadComputersToolStripMenuItem_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addAMTSystemToolStripMenuItem,
            this.addMPSServerToolStripMenuItem1,
            this.removeSystemToolStripMenuItem,
            this.removeMPSToolStripMenuItem,
            this.unprovisionToolStripMenuItem,
            this.openWebInterfaceToolStripMenuItem,
            this.takeControlToolStripMenuItem,
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.refreshAssetsToolStripMenuItem,
            this.refreshFiltersToolStripMenuItem,
            this.addFilterToolStripMenuItem,
            this.removeFilterToolStripMenuItem,
            this.refreshPoliciesToolStripMenuItem,
            this.addPolicyToolStripMenuItem,
            this.removePolicyToolStripMenuItem,
            this.activateOnToolStripMenuItem,
            this.policyMonitorToolStripMenuItem,
            this.refreshWatchdogsToolStripMenuItem,
            this.addWatchdogToolStripMenuItem,
            this.removeWatchdogToolStripMenuItem,
            this.refreshStorageToolStripMenuItem,
            this.addEditEnterprisesToolStripMenuItem,
            this.removeEnterpriseToolStripMenuItem,
            this.removeApplicationToolStripMenuItem,
            this.removeBlockToolStripMenuItem,
            this.allocateBlockToolStripMenuItem,
            this.refreshEventsToolStripMenuItem,
            this.toolStripMenuItem6,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.editToolStripMenuItem_DropDownOpening);
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "&Edit";
            this.addAMTSystemToolStripMenuItem.Name = "addAMTSystemToolStripMenuItem";
            this.addAMTSystemToolStripMenuItem.Text = "&Add System...";
            this.addAMTSystemToolStripMenuItem.Click += new System.EventHandler(this.addAMTSystemToolStripMenuItem_Click);
            this.addMPSServerToolStripMenuItem1.Name = "addMPSServerToolStripMenuItem1";
            this.addMPSServerToolStripMenuItem1.Text = "Add &MPS Server...";
            this.addMPSServerToolStripMenuItem1.Click += new System.EventHandler(this.addMPSServerToolStripMenuItem_Click);
            this.removeSystemToolStripMenuItem.Name = "removeSystemToolStripMenuItem";
            this.removeSystemToolStripMenuItem.Text = "&Remove System";
            this.removeSystemToolStripMenuItem.Click += new System.EventHandler(this.removeSystemToolStripMenuItem_Click);
            this.removeMPSToolStripMenuItem.Name = "removeMPSToolStripMenuItem";
            this.removeMPSToolStripMenuItem.Text = "Remove MPS Server";
            this.removeMPSToolStripMenuItem.Click += new System.EventHandler(this.removeMPSToolStripMenuItem_Click);
            this.unprovisionToolStripMenuItem.Name = "unprovisionToolStripMenuItem";
            this.unprovisionToolStripMenuItem.Text = "Unprovision";
            this.unprovisionToolStripMenuItem.Click += new System.EventHandler(this.unprovisionToolStripMenuItem_Click);
            this.openWebInterfaceToolStripMenuItem.Name = "openWebInterfaceToolStripMenuItem";
            this.openWebInterfaceToolStripMenuItem.Text = "Open Web Interface";
            this.openWebInterfaceToolStripMenuItem.Click += new System.EventHandler(this.openWebInterfaceToolStripMenuItem_Click);
            this.takeControlToolStripMenuItem.Name = "takeControlToolStripMenuItem";
            this.takeControlToolStripMenuItem.Text = "Take Control";
            this.takeControlToolStripMenuItem.Click += new System.EventHandler(this.takeControlToolStripMenuItem_Click);
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = "&Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Text = "&Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            this.refreshAssetsToolStripMenuItem.Name = "refreshAssetsToolStripMenuItem";
            this.refreshAssetsToolStripMenuItem.Text = "Refresh Hardware Assets";
            this.refreshAssetsToolStripMenuItem.Click += new System.EventHandler(this.refreshAssetsToolStripMenuItem_Click);
            this.refreshFiltersToolStripMenuItem.Name = "refreshFiltersToolStripMenuItem";
            this.refreshFiltersToolStripMenuItem.Text = "Refresh Filters";
            this.refreshFiltersToolStripMenuItem.Click += new System.EventHandler(this.refreshFiltersToolStripMenuItem_Click);
            this.addFilterToolStripMenuItem.Name = "addFilterToolStripMenuItem";
            this.addFilterToolStripMenuItem.Text = "Add Filter...";
            this.addFilterToolStripMenuItem.Click += new System.EventHandler(this.addFilterToolStripMenuItem_Click);
            this.removeFilterToolStripMenuItem.Name = "removeFilterToolStripMenuItem";
            this.removeFilterToolStripMenuItem.Text = "Remove Filter";
            this.removeFilterToolStripMenuItem.Click += new System.EventHandler(this.removeFilterToolStripMenuItem_Click);
            this.refreshPoliciesToolStripMenuItem.Name = "refreshPoliciesToolStripMenuItem";
            this.refreshPoliciesToolStripMenuItem.Text = "Refresh Policies";
            this.refreshPoliciesToolStripMenuItem.Click += new System.EventHandler(this.refreshPoliciesToolStripMenuItem_Click);
            this.addPolicyToolStripMenuItem.Name = "addPolicyToolStripMenuItem";
            this.addPolicyToolStripMenuItem.Text = "Add Policy...";
            this.addPolicyToolStripMenuItem.Click += new System.EventHandler(this.addPolicyToolStripMenuItem_Click);
            this.removePolicyToolStripMenuItem.Name = "removePolicyToolStripMenuItem";
            this.removePolicyToolStripMenuItem.Text = "Remove Policy";
            this.removePolicyToolStripMenuItem.Click += new System.EventHandler(this.removePolicyToolStripMenuItem_Click);
            this.activateOnToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wiredNICToolStripMenuItem,
            this.wirelessNICToolStripMenuItem});
            this.activateOnToolStripMenuItem.Name = "activateOnToolStripMenuItem";
            this.activateOnToolStripMenuItem.Text = "Activate On";
            this.wiredNICToolStripMenuItem.Name = "wiredNICToolStripMenuItem";
            this.wiredNICToolStripMenuItem.Text = "Wired NIC";
            this.wiredNICToolStripMenuItem.Click += new System.EventHandler(this.wiredNICToolStripMenuItem_Click);
            this.wirelessNICToolStripMenuItem.Name = "wirelessNICToolStripMenuItem";
            this.wirelessNICToolStripMenuItem.Text = "Wireless NIC";
            this.wirelessNICToolStripMenuItem.Click += new System.EventHandler(this.wirelessNICToolStripMenuItem_Click);
            this.policyMonitorToolStripMenuItem.Name = "policyMonitorToolStripMenuItem";
            this.policyMonitorToolStripMenuItem.Text = "Policy Monitor";
            this.refreshWatchdogsToolStripMenuItem.Name = "refreshWatchdogsToolStripMenuItem";
            this.refreshWatchdogsToolStripMenuItem.Text = "Refresh Watchdogs";
            this.refreshWatchdogsToolStripMenuItem.Click += new System.EventHandler(this.refreshWatchdogsToolStripMenuItem_Click);
            this.addWatchdogToolStripMenuItem.Name = "addWatchdogToolStripMenuItem";
            this.addWatchdogToolStripMenuItem.Text = "Add Watchdog...";
            this.addWatchdogToolStripMenuItem.Click += new System.EventHandler(this.addWatchdogToolStripMenuItem_Click);
            this.removeWatchdogToolStripMenuItem.Name = "removeWatchdogToolStripMenuItem";
            this.removeWatchdogToolStripMenuItem.Text = "Remove Watchdog";
            this.removeWatchdogToolStripMenuItem.Click += new System.EventHandler(this.removeWatchdogToolStripMenuItem_Click);
            this.refreshStorageToolStripMenuItem.Name = "refreshStorageToolStripMenuItem";
            this.refreshStorageToolStripMenuItem.Text = "Refresh Storage";
            this.refreshStorageToolStripMenuItem.Click += new System.EventHandler(this.refreshStorageToolStripMenuItem_Click);
            this.addEditEnterprisesToolStripMenuItem.Name = "addEditEnterprisesToolStripMenuItem";
            this.addEditEnterprisesToolStripMenuItem.Text = "Add/Edit Enterprises...";
            this.addEditEnterprisesToolStripMenuItem.Click += new System.EventHandler(this.addEditEnterprisesToolStripMenuItem_Click);
            this.removeEnterpriseToolStripMenuItem.Name = "removeEnterpriseToolStripMenuItem";
            this.removeEnterpriseToolStripMenuItem.Text = "Remove Enterprise";
            this.removeEnterpriseToolStripMenuItem.Click += new System.EventHandler(this.removeEnterpriseToolStripMenuItem_Click);
            this.removeApplicationToolStripMenuItem.Name = "removeApplicationToolStripMenuItem";
            this.removeApplicationToolStripMenuItem.Text = "Remove Application";
            this.removeApplicationToolStripMenuItem.Click += new System.EventHandler(this.removeApplicationToolStripMenuItem_Click);
            this.removeBlockToolStripMenuItem.Name = "removeBlockToolStripMenuItem";
            this.removeBlockToolStripMenuItem.Text = "Remove Block";
            this.removeBlockToolStripMenuItem.Click += new System.EventHandler(this.removeBlockToolStripMenuItem_Click);
            this.allocateBlockToolStripMenuItem.Name = "allocateBlockToolStripMenuItem";
            this.allocateBlockToolStripMenuItem.Text = "Allocate Block...";
            this.allocateBlockToolStripMenuItem.Click += new System.EventHandler(this.allocateBlockToolStripMenuItem_Click);
            this.refreshEventsToolStripMenuItem.Name = "refreshEventsToolStripMenuItem";
            this.refreshEventsToolStripMenuItem.Text = "Refresh Events";
            this.refreshEventsToolStripMenuItem.Click += new System.EventHandler(this.refreshEventsToolStripMenuItem_Click);
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.copyToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            this.pasteToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshPanelToolStripMenuItem,
            this.toolStripSeparator3,
            this.clearWebServicesCacheToolStripMenuItem,
            this.fetchWebServiceCacheToolStripMenuItem,
            this.toolStripSeparator4,
            this.batchRemoteControlToolStripMenuItem,
            this.alertViewerToolStripMenuItem,
            this.certificateManagerToolStripMenuItem,
            this.toolStripSeparator5,
            this.displayToolTipsToolStripMenuItem,
            this.showManageabilityStackDebugInfoToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            this.refreshPanelToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshPanelToolStripMenuItem.Name = "refreshPanelToolStripMenuItem";
            this.refreshPanelToolStripMenuItem.Text = "&Refresh";
            this.refreshPanelToolStripMenuItem.Click += new System.EventHandler(this.userPanelUpdate_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.clearWebServicesCacheToolStripMenuItem.Name = "clearWebServicesCacheToolStripMenuItem";
            this.clearWebServicesCacheToolStripMenuItem.Text = "C&lear Web Services Cache";
            this.clearWebServicesCacheToolStripMenuItem.Click += new System.EventHandler(this.clearWebServicesCacheToolStripMenuItem_Click);
            this.fetchWebServiceCacheToolStripMenuItem.Name = "fetchWebServiceCacheToolStripMenuItem";
            this.fetchWebServiceCacheToolStripMenuItem.Text = "&Fetch Web Services Cache";
            this.fetchWebServiceCacheToolStripMenuItem.Click += new System.EventHandler(this.fetchWebServiceCacheToolStripMenuItem_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.batchRemoteControlToolStripMenuItem.Name = "batchRemoteControlToolStripMenuItem";
            this.batchRemoteControlToolStripMenuItem.Text = "&Batch Remote Control...";
            this.batchRemoteControlToolStripMenuItem.Click += new System.EventHandler(this.batchRemoteControlToolStripMenuItem_Click);
            this.alertViewerToolStripMenuItem.Name = "alertViewerToolStripMenuItem";
            this.alertViewerToolStripMenuItem.Text = "&Alert Viewer...";
            this.alertViewerToolStripMenuItem.Click += new System.EventHandler(this.alertViewerToolStripMenuItem_Click);
            this.certificateManagerToolStripMenuItem.Name = "certificateManagerToolStripMenuItem";
            this.certificateManagerToolStripMenuItem.Text = "&Certificate Manager...";
            this.certificateManagerToolStripMenuItem.Click += new System.EventHandler(this.certificateManagerToolStripMenuItem_Click);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.displayToolTipsToolStripMenuItem.Checked = true;
            this.displayToolTipsToolStripMenuItem.CheckOnClick = true;
            this.displayToolTipsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.displayToolTipsToolStripMenuItem.Name = "displayToolTipsToolStripMenuItem";
            this.displayToolTipsToolStripMenuItem.Text = "Display &Tooltips";
            this.displayToolTipsToolStripMenuItem.Click += new System.EventHandler(this.displayToolTipsToolStripMenuItem_Click);
            this.showManageabilityStackDebugInfoToolStripMenuItem.Name = "showManageabilityStackDebugInfoToolStripMenuItem";
            this.showManageabilityStackDebugInfoToolStripMenuItem.Text = "Show Stack &Debug Information";
            this.showManageabilityStackDebugInfoToolStripMenuItem.Click += new System.EventHandler(this.showManageabilityStackDebugInfoToolStripMenuItem_Click);
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 24);
            this.mainSplitContainer.Name = "mainSplitContainer";
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.mainTreeView);
            this.mainSplitContainer.Size = new System.Drawing.Size(884, 515);
            this.mainSplitContainer.SplitterDistance = 260;
            this.mainSplitContainer.TabIndex = 1;
            // 
            // mainTreeView
            // 
            this.mainTreeView.ContextMenuStrip = this.treeContextMenuStrip;
            this.mainTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTreeView.HideSelection = false;
            this.mainTreeView.ImageList = this.mainImageList;
            this.mainTreeView.Location = new System.Drawing.Point(0, 0);
            this.mainTreeView.Name = "mainTreeView";
            this.mainTreeView.Size = new System.Drawing.Size(260, 515);
            this.mainTreeView.TabIndex = 0;
            this.mainToolTip.SetToolTip(this.mainTreeView, "Managed systems: right-click one for what can be done with it.");
            this.mainTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mainTreeView_AfterSelect);
            this.mainTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainTreeView_KeyDown);
            this.mainTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainTreeView_MouseDown);
            // 
            // treeContextMenuStrip
            // 
            this.treeContextMenuStrip.Name = "treeContextMenuStrip";
            // 
            // mainImageList
            // 
            this.mainImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.mainImageList.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolStripStatusLabel,
            this.eventToolStripStatusLabel});
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 539);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(884, 22);
            this.mainStatusStrip.TabIndex = 2;
            // 
            // mainToolStripStatusLabel
            // 
            this.mainToolStripStatusLabel.Name = "mainToolStripStatusLabel";
            this.mainToolStripStatusLabel.Spring = true;
            this.mainToolStripStatusLabel.Text = "Manageability Commander 0.00";
            this.mainToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // eventToolStripStatusLabel
            // 
            this.eventToolStripStatusLabel.Name = "eventToolStripStatusLabel";
            this.eventToolStripStatusLabel.Visible = false;
            // 
            // uiRefreshTimer
            // 
            this.uiRefreshTimer.Interval = 1000;
            this.uiRefreshTimer.Tick += new System.EventHandler(this.uiRefreshTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "MainForm";
            this.Text = "Manageability Commander";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addMPSServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveComputersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadComputersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addAMTSystemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addMPSServerToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem removeSystemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeMPSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unprovisionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openWebInterfaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem takeControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshAssetsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshFiltersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshPoliciesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addPolicyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePolicyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateOnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem policyMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshWatchdogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addWatchdogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeWatchdogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshStorageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addEditEnterprisesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeEnterpriseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeApplicationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeBlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allocateBlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wiredNICToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wirelessNICToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshPanelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem clearWebServicesCacheToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fetchWebServiceCacheToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem batchRemoteControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alertViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem certificateManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem displayToolTipsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showManageabilityStackDebugInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private ManageabilityControls.AmtTreeView mainTreeView;
        private System.Windows.Forms.ContextMenuStrip treeContextMenuStrip;
        private System.Windows.Forms.ImageList mainImageList;
        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel mainToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel eventToolStripStatusLabel;
        private System.Windows.Forms.Timer uiRefreshTimer;
        private System.Windows.Forms.ToolTip mainToolTip;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
