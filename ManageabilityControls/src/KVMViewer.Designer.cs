namespace ManageabilityControls {
    partial class KVMViewer {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager b = new System.ComponentModel.ComponentResourceManager(typeof(KVMViewer));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.SettingsDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.scaleingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.colorScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullAllAvailableColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.medium32768ColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.veryLow256ColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.defaultVisableMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.primaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secondaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.StartButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.StopButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.RefreshButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AltCtrDelButton = new System.Windows.Forms.ToolStripButton();
            this.lbConnectionMode = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.lbStatus = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TLSButton = new System.Windows.Forms.ToolStripButton();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.panelCenterFrameRemote = new System.Windows.Forms.Panel();
            this.panelRightMain = new System.Windows.Forms.Panel();
            this.panelLeftMain = new System.Windows.Forms.Panel();
            this.panelButtomMain = new System.Windows.Forms.Panel();
            this.panelButtomMiddle = new System.Windows.Forms.Panel();
            this.panelButtomRight = new System.Windows.Forms.Panel();
            this.panelButtomLeft = new System.Windows.Forms.Panel();
            this.panelTopMain = new System.Windows.Forms.Panel();
            this.panelTopRight = new System.Windows.Forms.Panel();
            this.panelTopLeft = new System.Windows.Forms.Panel();
            this.panelCenterRemote = new System.Windows.Forms.Panel();
            this.panelRemote = new System.Windows.Forms.Panel();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.panelCenterFrameRemote.SuspendLayout();
            this.panelButtomMain.SuspendLayout();
            this.panelTopMain.SuspendLayout();
            this.panelCenterRemote.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingsDropDown,
            this.toolStripSeparator2,
            this.StartButton,
            this.toolStripSeparator5,
            this.StopButton,
            this.toolStripSeparator6,
            this.RefreshButton,
            this.toolStripSeparator1,
            this.AltCtrDelButton,
            this.lbConnectionMode,
            this.toolStripSeparator7});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(843, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // SettingsDropDown
            // 
            this.SettingsDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SettingsDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scaleingToolStripMenuItem,
            this.toolStripSeparator8,
            this.colorScaleToolStripMenuItem,
            this.toolStripSeparator4,
            this.defaultVisableMonitorToolStripMenuItem});
            this.SettingsDropDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SettingsDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SettingsDropDown.Name = "SettingsDropDown";
            this.SettingsDropDown.Size = new System.Drawing.Size(69, 22);
            this.SettingsDropDown.Text = "Settings";
            // 
            // scaleingToolStripMenuItem
            // 
            this.scaleingToolStripMenuItem.Checked = true;
            this.scaleingToolStripMenuItem.CheckOnClick = true;
            this.scaleingToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.scaleingToolStripMenuItem.Name = "scaleingToolStripMenuItem";
            this.scaleingToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.scaleingToolStripMenuItem.Text = "Screen Scaling";
            this.scaleingToolStripMenuItem.Click += new System.EventHandler(this.scaleingToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(215, 6);
            // 
            // colorScaleToolStripMenuItem
            // 
            this.colorScaleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fullAllAvailableColorsToolStripMenuItem,
            this.medium32768ColorsToolStripMenuItem,
            this.veryLow256ColorsToolStripMenuItem});
            this.colorScaleToolStripMenuItem.Name = "colorScaleToolStripMenuItem";
            this.colorScaleToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.colorScaleToolStripMenuItem.Text = "Color Level";
            // 
            // fullAllAvailableColorsToolStripMenuItem
            // 
            this.fullAllAvailableColorsToolStripMenuItem.Name = "fullAllAvailableColorsToolStripMenuItem";
            this.fullAllAvailableColorsToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.fullAllAvailableColorsToolStripMenuItem.Text = "Full (All Available Colors)";
            this.fullAllAvailableColorsToolStripMenuItem.Click += new System.EventHandler(this.FullColor_Click);
            // 
            // medium32768ColorsToolStripMenuItem
            // 
            this.medium32768ColorsToolStripMenuItem.Name = "medium32768ColorsToolStripMenuItem";
            this.medium32768ColorsToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.medium32768ColorsToolStripMenuItem.Text = "Medium (32768 Colors)";
            this.medium32768ColorsToolStripMenuItem.Click += new System.EventHandler(this.MediumColor_Click);
            // 
            // veryLow256ColorsToolStripMenuItem
            // 
            this.veryLow256ColorsToolStripMenuItem.Name = "veryLow256ColorsToolStripMenuItem";
            this.veryLow256ColorsToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.veryLow256ColorsToolStripMenuItem.Text = "Very Low (256 Colors)";
            this.veryLow256ColorsToolStripMenuItem.Click += new System.EventHandler(this.LowColor_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(215, 6);
            // 
            // defaultVisableMonitorToolStripMenuItem
            // 
            this.defaultVisableMonitorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.primaryToolStripMenuItem,
            this.secondaryToolStripMenuItem});
            this.defaultVisableMonitorToolStripMenuItem.Name = "defaultVisableMonitorToolStripMenuItem";
            this.defaultVisableMonitorToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.defaultVisableMonitorToolStripMenuItem.Text = "Default Visable Monitor";
            // 
            // primaryToolStripMenuItem
            // 
            this.primaryToolStripMenuItem.CheckOnClick = true;
            this.primaryToolStripMenuItem.Name = "primaryToolStripMenuItem";
            this.primaryToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.primaryToolStripMenuItem.Text = "Primary";
            this.primaryToolStripMenuItem.Click += new System.EventHandler(this.primaryToolStripMenuItem_click);
            // 
            // secondaryToolStripMenuItem
            // 
            this.secondaryToolStripMenuItem.CheckOnClick = true;
            this.secondaryToolStripMenuItem.Name = "secondaryToolStripMenuItem";
            this.secondaryToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.secondaryToolStripMenuItem.Text = "Secondary";
            this.secondaryToolStripMenuItem.Click += new System.EventHandler(this.secondaryToolStripMenuItem_click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // StartButton
            // 
            this.StartButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartButton.Image = global::ManageabilityControls.Properties.Resources.start;
            this.StartButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StartButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(53, 22);
            this.StartButton.Text = "Start";
            this.StartButton.Click += new System.EventHandler(this.Start);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // StopButton
            // 
            this.StopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StopButton.Image = global::ManageabilityControls.Properties.Resources.stop;
            this.StopButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StopButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(53, 22);
            this.StopButton.Text = "Stop";
            this.StopButton.Click += new System.EventHandler(this.Stop);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RefreshButton.Image = global::ManageabilityControls.Properties.Resources.refresh;
            this.RefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(75, 22);
            this.RefreshButton.Text = "Refresh";
            this.RefreshButton.Click += new System.EventHandler(this.RefreshScreen);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // AltCtrDelButton
            // 
            this.AltCtrDelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.AltCtrDelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AltCtrDelButton.Image = ((System.Drawing.Image)(b.GetObject("AltCtrDelButton.Image")));
            this.AltCtrDelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AltCtrDelButton.Name = "AltCtrDelButton";
            this.AltCtrDelButton.Size = new System.Drawing.Size(81, 22);
            this.AltCtrDelButton.Text = "Ctrl+Alt+Del";
            this.AltCtrDelButton.Click += new System.EventHandler(this.AltCtrDelButton_Click);
            // 
            // lbConnectionMode
            // 
            this.lbConnectionMode.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lbConnectionMode.ForeColor = System.Drawing.Color.MediumBlue;
            this.lbConnectionMode.Name = "lbConnectionMode";
            this.lbConnectionMode.Size = new System.Drawing.Size(144, 22);
            this.lbConnectionMode.Text = "Connection Mode: Port 5900";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbStatus,
            this.toolStripSeparator3,
            this.TLSButton});
            this.toolStrip2.Location = new System.Drawing.Point(0, 534);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(843, 25);
            this.toolStrip2.TabIndex = 4;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // lbStatus
            // 
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(38, 22);
            this.lbStatus.Text = "Ready";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // TLSButton
            // 
            this.TLSButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TLSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TLSButton.Image = global::ManageabilityControls.Properties.Resources.Padlock2;
            this.TLSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TLSButton.Name = "TLSButton";
            this.TLSButton.Size = new System.Drawing.Size(23, 22);
            this.TLSButton.Text = "toolStripButton2";
            this.TLSButton.ToolTipText = "TLS Certificate";
            this.TLSButton.Click += new System.EventHandler(this.TLSButton_Click);
            // 
            // panelCenter
            // 
            this.panelCenter.BackColor = System.Drawing.Color.Transparent;
            this.panelCenter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelCenter.Controls.Add(this.panelCenterFrameRemote);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(0, 25);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Padding = new System.Windows.Forms.Padding(4);
            this.panelCenter.Size = new System.Drawing.Size(843, 509);
            this.panelCenter.TabIndex = 5;
            // 
            // panelCenterFrameRemote
            // 
            this.panelCenterFrameRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCenterFrameRemote.AutoScroll = true;
            this.panelCenterFrameRemote.BackColor = System.Drawing.Color.Transparent;
            this.panelCenterFrameRemote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelCenterFrameRemote.Controls.Add(this.panelRightMain);
            this.panelCenterFrameRemote.Controls.Add(this.panelLeftMain);
            this.panelCenterFrameRemote.Controls.Add(this.panelButtomMain);
            this.panelCenterFrameRemote.Controls.Add(this.panelTopMain);
            this.panelCenterFrameRemote.Controls.Add(this.panelCenterRemote);
            this.panelCenterFrameRemote.Location = new System.Drawing.Point(-4, -6);
            this.panelCenterFrameRemote.Margin = new System.Windows.Forms.Padding(15);
            this.panelCenterFrameRemote.Name = "panelCenterFrameRemote";
            this.panelCenterFrameRemote.Size = new System.Drawing.Size(846, 514);
            this.panelCenterFrameRemote.TabIndex = 3;
            // 
            // panelRightMain
            // 
            this.panelRightMain.AutoScroll = true;
            this.panelRightMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelRightMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRightMain.Location = new System.Drawing.Point(840, 6);
            this.panelRightMain.Name = "panelRightMain";
            this.panelRightMain.Size = new System.Drawing.Size(6, 502);
            this.panelRightMain.TabIndex = 4;
            // 
            // panelLeftMain
            // 
            this.panelLeftMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelLeftMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftMain.Location = new System.Drawing.Point(0, 6);
            this.panelLeftMain.Name = "panelLeftMain";
            this.panelLeftMain.Size = new System.Drawing.Size(6, 502);
            this.panelLeftMain.TabIndex = 3;
            // 
            // panelButtomMain
            // 
            this.panelButtomMain.Controls.Add(this.panelButtomMiddle);
            this.panelButtomMain.Controls.Add(this.panelButtomRight);
            this.panelButtomMain.Controls.Add(this.panelButtomLeft);
            this.panelButtomMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtomMain.Location = new System.Drawing.Point(0, 508);
            this.panelButtomMain.Name = "panelButtomMain";
            this.panelButtomMain.Size = new System.Drawing.Size(846, 6);
            this.panelButtomMain.TabIndex = 2;
            // 
            // panelButtomMiddle
            // 
            this.panelButtomMiddle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelButtomMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtomMiddle.Location = new System.Drawing.Point(6, 0);
            this.panelButtomMiddle.Name = "panelButtomMiddle";
            this.panelButtomMiddle.Size = new System.Drawing.Size(834, 6);
            this.panelButtomMiddle.TabIndex = 7;
            // 
            // panelButtomRight
            // 
            this.panelButtomRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelButtomRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtomRight.Location = new System.Drawing.Point(840, 0);
            this.panelButtomRight.Name = "panelButtomRight";
            this.panelButtomRight.Size = new System.Drawing.Size(6, 6);
            this.panelButtomRight.TabIndex = 6;
            // 
            // panelButtomLeft
            // 
            this.panelButtomLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelButtomLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtomLeft.Location = new System.Drawing.Point(0, 0);
            this.panelButtomLeft.Name = "panelButtomLeft";
            this.panelButtomLeft.Size = new System.Drawing.Size(6, 6);
            this.panelButtomLeft.TabIndex = 5;
            // 
            // panelTopMain
            // 
            this.panelTopMain.Controls.Add(this.panelTopRight);
            this.panelTopMain.Controls.Add(this.panelTopLeft);
            this.panelTopMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopMain.Location = new System.Drawing.Point(0, 0);
            this.panelTopMain.Name = "panelTopMain";
            this.panelTopMain.Size = new System.Drawing.Size(846, 6);
            this.panelTopMain.TabIndex = 1;
            // 
            // panelTopRight
            // 
            this.panelTopRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTopRight.Location = new System.Drawing.Point(840, 0);
            this.panelTopRight.Name = "panelTopRight";
            this.panelTopRight.Size = new System.Drawing.Size(6, 6);
            this.panelTopRight.TabIndex = 4;
            // 
            // panelTopLeft
            // 
            this.panelTopLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelTopLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTopLeft.Location = new System.Drawing.Point(0, 0);
            this.panelTopLeft.Name = "panelTopLeft";
            this.panelTopLeft.Size = new System.Drawing.Size(6, 6);
            this.panelTopLeft.TabIndex = 4;
            // 
            // panelCenterRemote
            // 
            this.panelCenterRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCenterRemote.AutoScroll = true;
            this.panelCenterRemote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelCenterRemote.Controls.Add(this.panelRemote);
            this.panelCenterRemote.Location = new System.Drawing.Point(3, 3);
            this.panelCenterRemote.Name = "panelCenterRemote";
            this.panelCenterRemote.Size = new System.Drawing.Size(841, 507);
            this.panelCenterRemote.TabIndex = 0;
            // 
            // panelRemote
            // 
            this.panelRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRemote.AutoScroll = true;
            this.panelRemote.Location = new System.Drawing.Point(15, 12);
            this.panelRemote.Name = "panelRemote";
            this.panelRemote.Size = new System.Drawing.Size(810, 481);
            this.panelRemote.TabIndex = 0;
            // 
            // KVMViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 559);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(b.GetObject("$this.Icon")));
            this.Name = "KVMViewer";
            this.Text = "KVM View Form";
            this.ResizeBegin += new System.EventHandler(this.KVMViewer_ResizeBegin);
            this.Shown += new System.EventHandler(this.KVMViewer_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.KVMViewer_FormClosed);
            this.ResizeEnd += new System.EventHandler(this.KVMViewer_ResizeEnd);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panelCenter.ResumeLayout(false);
            this.panelCenterFrameRemote.ResumeLayout(false);
            this.panelButtomMain.ResumeLayout(false);
            this.panelTopMain.ResumeLayout(false);
            this.panelCenterRemote.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton StartButton;
        private System.Windows.Forms.ToolStripButton StopButton;
        private System.Windows.Forms.ToolStripButton AltCtrDelButton;
        private System.Windows.Forms.ToolStripButton RefreshButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel lbConnectionMode;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel lbStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton TLSButton;
        private System.Windows.Forms.ToolStripDropDownButton SettingsDropDown;
        private System.Windows.Forms.ToolStripMenuItem scaleingToolStripMenuItem;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Panel panelCenterFrameRemote;
        private System.Windows.Forms.Panel panelRightMain;
        private System.Windows.Forms.Panel panelLeftMain;
        private System.Windows.Forms.Panel panelButtomMain;
        private System.Windows.Forms.Panel panelButtomMiddle;
        private System.Windows.Forms.Panel panelButtomRight;
        private System.Windows.Forms.Panel panelButtomLeft;
        private System.Windows.Forms.Panel panelTopMain;
        private System.Windows.Forms.Panel panelTopRight;
        private System.Windows.Forms.Panel panelTopLeft;
        private System.Windows.Forms.Panel panelCenterRemote;
        private System.Windows.Forms.Panel panelRemote;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem colorScaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem fullAllAvailableColorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem medium32768ColorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem veryLow256ColorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultVisableMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem primaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem secondaryToolStripMenuItem;

    }
}
