/*
 * A Windows Forms panel that shows the circuit-breaker filter capabilities reported by an
 * AmtSystem, and opens a dialog to add a filter. Setup stores the main form, its tree view, the
 * computer and a filter array. UpdatePanel reads capability records from the computer and rebuilds
 * the list view, and it does nothing once Cleanup has cleared the computer. The add path can start
 * from the button or from PerformAction with "ADDFILTER". It shows AddFilterForm for the computer
 * that owns the selected tree node and asks the main form to refresh its filters when the dialog
 * returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ManageabilityStack;


namespace ManageabilityCommanderTool.Panels {
    public class NetworkFiltersPanel : System.Windows.Forms.UserControl, PanelInterface {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel filtersPanel;
        private System.Windows.Forms.Button createNewFilterButton;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.ListView filtersInfoListView;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.Label filtersCountLabel;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;

        // Variables
        MainForm mainform;
        /// <summary>
        /// Taken from the main form in Setup. The add-filter handler reads its selected node, so
        /// Setup must run before that handler, or the handler throws a null reference.
        /// </summary>
        TreeView mainTreeView;
        ManageabilityStack.AmtSystem computer;
        /// <summary>
        /// Only its Length is read, for the count label. UpdatePanel assumes it is non-null
        /// whenever computer is set.
        /// </summary>
        ManageabilityStack.CircuitBreakerFilterInfoType[] cbs;

        protected override void Dispose( bool disposing ) {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// Sizes, positions and texts come from the resource file through ApplyResources rather
        /// than from code. Suspending layout until every child is added and configured avoids
        /// repeated relayouts.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( NetworkFiltersPanel ) );
            this.filtersPanel = new System.Windows.Forms.Panel();
            this.createNewFilterButton = new System.Windows.Forms.Button();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.filtersInfoListView = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.filtersCountLabel = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.filtersPanel.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.SuspendLayout();
            // 
            // filtersPanel
            // 
            this.filtersPanel.Controls.Add( this.createNewFilterButton );
            this.filtersPanel.Controls.Add( this.groupBox13 );
            this.filtersPanel.Controls.Add( this.label50 );
            this.filtersPanel.Controls.Add( this.label51 );
            resources.ApplyResources( this.filtersPanel, "filtersPanel" );
            this.filtersPanel.Name = "filtersPanel";
            // 
            // createNewFilterButton
            // 
            resources.ApplyResources( this.createNewFilterButton, "createNewFilterButton" );
            this.createNewFilterButton.Name = "createNewFilterButton";
            this.createNewFilterButton.UseVisualStyleBackColor = true;
            this.createNewFilterButton.Click += new System.EventHandler( this.createNewFilterButton_Click );
            // 
            // groupBox13
            // 
            resources.ApplyResources( this.groupBox13, "groupBox13" );
            this.groupBox13.Controls.Add( this.filtersInfoListView );
            this.groupBox13.Controls.Add( this.filtersCountLabel );
            this.groupBox13.Controls.Add( this.label49 );
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // filtersInfoListView
            // 
            resources.ApplyResources( this.filtersInfoListView, "filtersInfoListView" );
            this.filtersInfoListView.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader11} );
            this.filtersInfoListView.FullRowSelect = true;
            this.filtersInfoListView.GridLines = true;
            this.filtersInfoListView.MultiSelect = false;
            this.filtersInfoListView.Name = "filtersInfoListView";
            this.filtersInfoListView.UseCompatibleStateImageBehavior = false;
            this.filtersInfoListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader10
            // 
            resources.ApplyResources( this.columnHeader10, "columnHeader10" );
            // 
            // columnHeader11
            // 
            resources.ApplyResources( this.columnHeader11, "columnHeader11" );
            // 
            // filtersCountLabel
            // 
            resources.ApplyResources( this.filtersCountLabel, "filtersCountLabel" );
            this.filtersCountLabel.Name = "filtersCountLabel";
            // 
            // label49
            // 
            resources.ApplyResources( this.label49, "label49" );
            this.label49.Name = "label49";
            // 
            // label50
            // 
            resources.ApplyResources( this.label50, "label50" );
            this.label50.BackColor = System.Drawing.Color.Transparent;
            this.label50.Name = "label50";
            // 
            // label51
            // 
            resources.ApplyResources( this.label51, "label51" );
            this.label51.BackColor = System.Drawing.Color.Transparent;
            this.label51.Name = "label51";
            // 
            // NetworkFiltersPanel
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.filtersPanel );
            this.Name = "NetworkFiltersPanel";
            this.filtersPanel.ResumeLayout( false );
            this.groupBox13.ResumeLayout( false );
            this.groupBox13.PerformLayout();
            this.ResumeLayout( false );

        }


        /// <summary>
        /// Builds the controls only. The panel holds no data until Setup is called.
        /// </summary>
        public NetworkFiltersPanel() {
            InitializeComponent();
        }

        /// <summary>
        /// obj1 must be an AmtSystem and obj2 a filter info array, or the casts throw.
        /// </summary>
        public void Setup( MainForm mainform, object obj1, object obj2 ) {
            this.mainform = mainform;
            this.mainTreeView = mainform.GetTreeView();
            this.computer = (ManageabilityStack.AmtSystem)obj1;
            this.cbs = (ManageabilityStack.CircuitBreakerFilterInfoType[])obj2;
        }

        /// <summary>
        /// With computer cleared, UpdatePanel returns without doing anything.
        /// </summary>
        public void Cleanup() {
            computer = null;
            cbs = null;
        }

        /// <summary>
        /// The command match is exact and case-sensitive, and args is not read. Any other command
        /// is ignored, and a null command throws.
        /// </summary>
        public void PerformAction( string command, object[] args ) {

            if ((command.Equals( "ADDFILTER" ))) {
                // The handler never reads its EventArgs, so null is accepted here.
                createNewFilterButton_Click( this, null );
            }
        }

        public void UpdatePanel() {
            // If we don't have a computer, don't do anything.
            if (computer == null) return;

            uint totalRecords;
            uint usedRecords;
            // Each returned capability entry becomes a block of seven rows below. Of the two out
            // values, only usedRecords is displayed.
            CircuitBreakerCapabilitiesType[] capabilities = computer.CircuitBreaker.GetCircuitBreakerCapabilities( out totalRecords, out usedRecords );

            // Shows the number of known filters against used records, e.g. 3 filters and 5 used
            // records give "3", the separator, then "5". cbs must be set whenever computer is.
            filtersCountLabel.Text = cbs.Length + ManageabilityCommanderTool.Properties.Resources.SlashSeperator + usedRecords;

            // Cleared first so repeated updates don't append duplicate rows.
            filtersInfoListView.Items.Clear();
            int filterNum = 0;
            foreach (CircuitBreakerCapabilitiesType cap in capabilities) {
                filterNum++;
                // Each hardware entry gets a header row with an empty value, followed by six
                // detail rows.
                filtersInfoListView.Items.Add( new ListViewItem( new string[2] { cap.HardwareDescription, "" } ) );
                // Starts at None; the three checks below are mutually exclusive, so None remains
                // only when neither protocol is capable.
                string antiSpoofStr = ManageabilityCommanderTool.Properties.Resources.LV_AntiSpoof_None;
                if (cap.IPv4_AntiSpoofingCapable == true && cap.IPv6_AntiSpoofingCapable == true) antiSpoofStr = ManageabilityCommanderTool.Properties.Resources.LV_AntiSpoof_Both;
                if (cap.IPv4_AntiSpoofingCapable == false && cap.IPv6_AntiSpoofingCapable == true) antiSpoofStr = ManageabilityCommanderTool.Properties.Resources.LV_AntiSpoof_V6;
                // For example, IPv4 capable and IPv6 not capable leaves the V4 text.
                if (cap.IPv4_AntiSpoofingCapable == true && cap.IPv6_AntiSpoofingCapable == false) antiSpoofStr = ManageabilityCommanderTool.Properties.Resources.LV_AntiSpoof_V4;
                filtersInfoListView.Items.Add( new ListViewItem( new string[2] { ManageabilityCommanderTool.Properties.Resources.LV_AntiSpoof_Str, antiSpoofStr } ) );
                // Counter and filter limits are shown as Rx, separator, Tx.
                filtersInfoListView.Items.Add( new ListViewItem( new string[2] { ManageabilityCommanderTool.Properties.Resources.LV_Info_V4_Counter, cap.IPv4_MaxRxCounters + ManageabilityCommanderTool.Properties.Resources.SlashSeperator + cap.IPv4_MaxTxCounters } ) );
                filtersInfoListView.Items.Add( new ListViewItem( new string[2] { ManageabilityCommanderTool.Properties.Resources.LV_Info_V4_Flt, cap.IPv4_MaxRxFilters + ManageabilityCommanderTool.Properties.Resources.SlashSeperator + cap.IPv4_MaxTxFilters } ) );
                filtersInfoListView.Items.Add( new ListViewItem( new string[2] { ManageabilityCommanderTool.Properties.Resources.LV_Info_V6_Counter, cap.IPv6_MaxRxCounters + ManageabilityCommanderTool.Properties.Resources.SlashSeperator + cap.IPv6_MaxTxCounters } ) );
                filtersInfoListView.Items.Add( new ListViewItem( new string[2] { ManageabilityCommanderTool.Properties.Resources.LV_Info_V6_Flt, cap.IPv6_MaxRxFilters + ManageabilityCommanderTool.Properties.Resources.SlashSeperator + cap.IPv6_MaxTxFilters } ) );
                // The ratio has no Rx/Tx pair, so it is shown alone in its default string form.
                filtersInfoListView.Items.Add( new ListViewItem( new string[2] { ManageabilityCommanderTool.Properties.Resources.LV_Info_V6_V4, cap.IPv6_To_IPv4_Ratio.ToString() } ) );
            }
        }

        public void ForceUpdatePanel() {
            // No implementation.
        }

        // Add a network filter
        private void createNewFilterButton_Click( object sender, EventArgs e ) {
            // With no selected node, the click does nothing.
            if (mainTreeView.SelectedNode == null) return;
            // Acts only on the filters node, which has no Tag and is matched by its resource text.
            if ((mainTreeView.SelectedNode.Tag == null) && (mainTreeView.SelectedNode.Text.CompareTo( ManageabilityCommanderTool.Properties.Resources.TreeNode_Filters ) == 0)) {
                // Takes the computer from the grandparent node's Tag, not the panel's field, so
                // the dialog targets the computer that owns the selected filters node.
                ManageabilityStack.AmtSystem computer = (ManageabilityStack.AmtSystem)mainTreeView.SelectedNode.Parent.Parent.Tag;
                // Parent.Parent assumes the filters node sits exactly two levels below the
                // computer node. Any other tree shape makes this line throw.
                System.Windows.Forms.DialogResult result;
                // The using block disposes the dialog after ShowDialog returns, and the result is
                // captured before that happens.
                using (AddFilterForm form = new AddFilterForm( computer )) result = form.ShowDialog( this );
                // The tree is refreshed only when the dialog returns OK; a cancel leaves it
                // unchanged.
                if (result == System.Windows.Forms.DialogResult.OK) {
                    // The computer passed is the one taken from the tree, so the refresh matches
                    // the node the user selected.
                    mainform.UpdateTreeFilters( computer );
                }
            }
        }

    }
}
