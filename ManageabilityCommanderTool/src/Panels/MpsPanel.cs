/*
 * Shows one MPS server: its display name, its HTTP and SOCKS ports with the IP address when known,
 * and one row per system it lists. Setup only stores the server, and all text is built in
 * UpdatePanel, so the panel is blank until the first update. Cleanup clears the server, and
 * UpdatePanel reads it without a null check.
 */
using System.Windows.Forms;
using ManageabilityStack;
using ManageabilityCommanderTool.Properties;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// A management proxy (MPS) server (obj1): its address and ports, and the systems reached through it.
    /// </summary>
    public class MpsPanel : UserControl, PanelInterface
    {
        private AmtMpsServer mps;

        private Label titleLabel;
        private Label portsLabel;
        private ListView systemsListView;
        private ColumnHeader systemColumnHeader;
        private ColumnHeader usernameColumnHeader;
        private ColumnHeader stateColumnHeader;

        public MpsPanel()
        {
            InitializeComponent();
        }

        public void Setup(MainForm parent, object obj1, object obj2)
        {
            mps = (AmtMpsServer)obj1;
        }

        public void Cleanup()
        {
            mps = null;
        }

        public void UpdatePanel()
        {
            AmtNetworkIdentity identity = mps.NetworkNameIdentity;
            titleLabel.Text = identity.DisplayName;
            portsLabel.Text = string.Format("HTTP port {0}, SOCKS port {1}", mps.HttpPort, mps.SocksPort) + (identity.IPAddress != null ? ", address " + identity.IPAddress : "");
            // The rows are rebuilt from scratch on each update.
            systemsListView.Items.Clear();
            foreach (AmtSystem computer in mps.Computers)
            {
                // The state column shows only two values: any state other than Connected,
                // including Connecting, shows the disconnected text.
                systemsListView.Items.Add(new ListViewItem(new string[] { computer.HostNameIdentity.DisplayName, computer.Username, computer.State == AmtSystemObjState.Connected ? Resources.State_Connected : Resources.State_Disconnected }));
            }
        }

        public void ForceUpdatePanel()
        {
            UpdatePanel();
        }

        public void PerformAction(string command, object[] args)
        {
        }

        private void InitializeComponent()
        {
            this.titleLabel = new System.Windows.Forms.Label();
            this.portsLabel = new System.Windows.Forms.Label();
            this.systemsListView = new System.Windows.Forms.ListView();
            this.systemColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.usernameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.stateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.titleLabel.Location = new System.Drawing.Point(10, 12);
            this.titleLabel.Name = "titleLabel";
            // 
            // portsLabel
            // 
            this.portsLabel.AutoSize = true;
            this.portsLabel.Location = new System.Drawing.Point(12, 44);
            this.portsLabel.Name = "portsLabel";
            // 
            // systemsListView
            // 
            this.systemsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.systemsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.systemColumnHeader,
            this.usernameColumnHeader,
            this.stateColumnHeader});
            this.systemsListView.FullRowSelect = true;
            this.systemsListView.GridLines = true;
            this.systemsListView.Location = new System.Drawing.Point(12, 70);
            this.systemsListView.Name = "systemsListView";
            this.systemsListView.Size = new System.Drawing.Size(576, 420);
            this.systemsListView.TabIndex = 0;
            this.systemsListView.UseCompatibleStateImageBehavior = false;
            this.systemsListView.View = System.Windows.Forms.View.Details;
            // 
            // systemColumnHeader
            // 
            this.systemColumnHeader.Text = "System";
            this.systemColumnHeader.Width = 250;
            // 
            // usernameColumnHeader
            // 
            this.usernameColumnHeader.Text = "Username";
            this.usernameColumnHeader.Width = 150;
            // 
            // stateColumnHeader
            // 
            this.stateColumnHeader.Text = "State";
            this.stateColumnHeader.Width = 150;
            // 
            // MpsPanel
            // 
            this.Controls.Add(this.systemsListView);
            this.Controls.Add(this.portsLabel);
            this.Controls.Add(this.titleLabel);
            this.Name = "MpsPanel";
            this.Size = new System.Drawing.Size(600, 500);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
