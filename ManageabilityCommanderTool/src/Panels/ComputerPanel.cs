/*
 * Shows one managed system's sign-in fields, a connect/disconnect button, its connection state and
 * a fixed table of device properties. Setup binds the system and loads its stored username,
 * password and remember flag into the fields. UpdatePanel is then called again and again: it polls
 * State, works out whether the last connection attempt failed, and refills the table. The button
 * writes the fields back to the system before it connects. Cleanup drops the system, and
 * UpdatePanel expects a bound system because it reads computer without a null check.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;
using ManageabilityCommanderTool.Properties;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// A managed system (obj1): its account, connect and disconnect, and what its device tells once connected.
    /// </summary>
    public class ComputerPanel : UserControl, PanelInterface
    {
        private MainForm mainform;
        private AmtSystem computer;
        // A connection attempt seen under way, and whether the last one failed
        private bool connecting;
        private bool failed;

        private Label titleLabel;
        private Label usernameLabel;
        private TextBox usernameTextBox;
        private Label passwordLabel;
        private TextBox passwordTextBox;
        private CheckBox rememberPasswordCheckBox;
        private Button connectButton;
        private Label stateLabel;
        private ListView infoListView;
        private ColumnHeader nameColumnHeader;
        private ColumnHeader valueColumnHeader;

        public ComputerPanel()
        {
            InitializeComponent();
        }

        public void Setup(MainForm mainform, object obj1, object obj2)
        {
            this.mainform = mainform;
            // Fields reload only when a different system arrives, so text typed for the same
            // system survives a repeat Setup. Switching systems also resets the connecting and
            // failed tracking, so one system's failure is not shown for another.
            if (obj1 != computer)
            {
                computer = (AmtSystem)obj1;
                connecting = failed = false;
                usernameTextBox.Text = computer.Username;
                passwordTextBox.Text = computer.Password;
                rememberPasswordCheckBox.Checked = computer.RememberPassword;
            }
            // The title is recomputed on every Setup, even for the same system.
            titleLabel.Text = computer.MyComputer ? Resources.TreeNode_This_Computer : computer.HostNameIdentity.DisplayName;
        }

        public void Cleanup()
        {
            computer = null;
        }

        public void UpdatePanel()
        {
            AmtSystemObjState state = computer.State;
            // connecting latches while Connecting is seen, and the first poll after it decides
            // failed. Polls of Connecting, Connecting, then Disconnected set failed to true, and
            // the failed text stays until a later attempt reaches Connected. An attempt that
            // starts and ends between two polls never sets connecting, so failed keeps its old
            // value.
            if (state == AmtSystemObjState.Connecting) connecting = true;
            else if (connecting)
            {
                failed = state != AmtSystemObjState.Connected;
                connecting = false;
            }

            bool disconnected = state == AmtSystemObjState.Disconnected;
            // Credentials are editable only while Disconnected. The button is disabled only while
            // Connecting, and its text tells what a click will do.
            usernameTextBox.Enabled = passwordTextBox.Enabled = rememberPasswordCheckBox.Enabled = disconnected;
            connectButton.Text = disconnected ? Resources.ConnBtn_Connect : Resources.ConnBtn_Disconnect;
            connectButton.Enabled = state != AmtSystemObjState.Connecting;
            if (state == AmtSystemObjState.Connected) stateLabel.Text = Resources.State_Connected;
            else if (state == AmtSystemObjState.Connecting) stateLabel.Text = Resources.State_Connecting;
            else stateLabel.Text = failed ? Resources.State_Failed : Resources.State_Disconnected;

            // There is one slot per designer row, and indices 0 to 7 follow the item order in
            // InitializeComponent. When not connected, only the host is set, and the null slots
            // become empty strings, which clears values left from an earlier connection.
            string[] values = new string[infoListView.Items.Count];
            values[0] = computer.HostNameIdentity.DisplayName;
            if (state == AmtSystemObjState.Connected)
            {
                values[1] = computer.AmtRev + "." + computer.AmtRevMin;
                values[2] = computer.Info.GetProvisioningState().ToString();
                values[3] = computer.Info.GetProvisioningMode().ToString();
                // The domain is appended only when non-null: "pc1" and "corp.local" give
                // "pc1.corp.local", and a null domain gives "pc1".
                values[4] = computer.Network.GetHostName() + (computer.Network.GetDomainName() != null ? "." + computer.Network.GetDomainName() : "");
                values[5] = computer.UseTls.ToString();
                values[6] = computer.Warnings.ToString();
                values[7] = computer.WebURL;
            }
            for (int i = 0; i < values.Length; i++) infoListView.Items[i].SubItems[1].Text = values[i] ?? "";
        }

        public void ForceUpdatePanel()
        {
            UpdatePanel();
        }

        public void PerformAction(string command, object[] args)
        {
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            // Every state except Disconnected disconnects. Because the button is disabled while
            // Connecting, this is normally Connected.
            if (computer.State != AmtSystemObjState.Disconnected)
            {
                computer.Disconnect();
                return;
            }
            // Typed values go into the system before Connect so the attempt uses them. Settings
            // are saved before connecting for every system except MyComputer.
            computer.Username = usernameTextBox.Text;
            computer.Password = passwordTextBox.Text;
            computer.RememberPassword = rememberPasswordCheckBox.Checked;
            if (!computer.MyComputer) mainform.SaveSettings();
            computer.Connect();
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] { "Host", "" });
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] { "Firmware version", "" });
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] { "Provisioning state", "" });
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] { "Provisioning mode", "" });
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] { "Device name", "" });
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] { "TLS", "" });
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] { "Warnings", "" });
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] { "Web interface", "" });
            this.titleLabel = new System.Windows.Forms.Label();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.rememberPasswordCheckBox = new System.Windows.Forms.CheckBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.stateLabel = new System.Windows.Forms.Label();
            this.infoListView = new System.Windows.Forms.ListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.valueColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.titleLabel.Location = new System.Drawing.Point(10, 12);
            this.titleLabel.Name = "titleLabel";
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new System.Drawing.Point(12, 50);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Text = "Username";
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.Location = new System.Drawing.Point(100, 47);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size(180, 20);
            this.usernameTextBox.TabIndex = 0;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(12, 76);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Text = "Password";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(100, 73);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(180, 20);
            this.passwordTextBox.TabIndex = 1;
            // 
            // rememberPasswordCheckBox
            // 
            this.rememberPasswordCheckBox.AutoSize = true;
            this.rememberPasswordCheckBox.Location = new System.Drawing.Point(100, 99);
            this.rememberPasswordCheckBox.Name = "rememberPasswordCheckBox";
            this.rememberPasswordCheckBox.TabIndex = 2;
            this.rememberPasswordCheckBox.Text = "Remember password";
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(296, 45);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(90, 24);
            this.connectButton.TabIndex = 3;
            this.connectButton.Text = "Connect";
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // stateLabel
            // 
            this.stateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.stateLabel.Location = new System.Drawing.Point(12, 126);
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.Size = new System.Drawing.Size(576, 30);
            // 
            // infoListView
            // 
            this.infoListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.infoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.valueColumnHeader});
            this.infoListView.FullRowSelect = true;
            this.infoListView.GridLines = true;
            this.infoListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8});
            this.infoListView.Location = new System.Drawing.Point(12, 160);
            this.infoListView.Name = "infoListView";
            this.infoListView.Size = new System.Drawing.Size(576, 330);
            this.infoListView.TabIndex = 4;
            this.infoListView.UseCompatibleStateImageBehavior = false;
            this.infoListView.View = System.Windows.Forms.View.Details;
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Property";
            this.nameColumnHeader.Width = 150;
            // 
            // valueColumnHeader
            // 
            this.valueColumnHeader.Text = "Value";
            this.valueColumnHeader.Width = 400;
            // 
            // ComputerPanel
            // 
            this.Controls.Add(this.infoListView);
            this.Controls.Add(this.stateLabel);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.rememberPasswordCheckBox);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.usernameTextBox);
            this.Controls.Add(this.usernameLabel);
            this.Controls.Add(this.titleLabel);
            this.Name = "ComputerPanel";
            this.Size = new System.Drawing.Size(600, 500);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
