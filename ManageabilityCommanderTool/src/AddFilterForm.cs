/*
 * Collects one network filter's settings in a dialog and, on OK, builds a CircuitBreakerFilterType
 * from them and passes it to the system's CircuitBreaker.AddFilter. The constructor lays out the
 * controls and selects the first item of each list, which through the IP version handler also caps
 * the prefix length. The OK handler checks the name and the address first and returns with the
 * dialog still open if either fails. DialogResult becomes OK only after the AddFilter call
 * returns.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityCommanderTool
{
    /// <summary>
    /// Asks for a network filter and creates it on the system.
    /// </summary>
    public class AddFilterForm : Form
    {
        private AmtSystem computer;

        private Label nameLabel;
        private TextBox nameTextBox;
        private Label directionLabel;
        private ComboBox directionComboBox;
        private Label profileLabel;
        private ComboBox profileComboBox;
        private CheckBox eventCheckBox;
        private Label ipVersionLabel;
        private ComboBox ipVersionComboBox;
        private Label addressLabel;
        private TextBox addressTextBox;
        private NumericUpDown prefixNumericUpDown;
        private Label protocolLabel;
        private ComboBox protocolComboBox;
        private Label portLabel;
        private NumericUpDown portNumericUpDown;
        private Button okButton;
        private Button cancelButton;

        public AddFilterForm(AmtSystem computer)
        {
            this.computer = computer;
            InitializeComponent();
            // Runs after InitializeComponent because the controls exist only then. Selecting IPv4
            // here fires ipVersionComboBox_SelectedIndexChanged, which sets the prefix maximum to
            // 32.
            directionComboBox.SelectedIndex = profileComboBox.SelectedIndex = ipVersionComboBox.SelectedIndex = protocolComboBox.SelectedIndex = 0;
        }

        private void ipVersionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The prefix range follows the address width: IPv6 (index 1) allows 0 to 128, and IPv4
            // allows 0 to 32.
            prefixNumericUpDown.Maximum = ipVersionComboBox.SelectedIndex == 1 ? 128 : 32;
        }

        /// <summary>
        /// The OK button has no DialogResult of its own, so an early return keeps the dialog open
        /// for another try.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            bool ipv6 = ipVersionComboBox.SelectedIndex == 1;
            IPAddress address;
            if (nameTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Enter a name for the filter.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (addressTextBox.Text.Length > 0 && (!IPAddress.TryParse(addressTextBox.Text, out address) || (address.AddressFamily == AddressFamily.InterNetworkV6) != ipv6))
            {
                MessageBox.Show(this, "The address is not a valid " + ipVersionComboBox.Text + " address.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            CircuitBreakerFilterType filter = new CircuitBreakerFilterType();
            filter.FilterName = nameTextBox.Text.Trim();
            // Enum.Parse works from the list text, so each item string must exactly match a member
            // name of its enum, or it throws.
            filter.FilterDirection = (FilterDirectionType)Enum.Parse(typeof(FilterDirectionType), directionComboBox.Text);
            filter.FilterProfile = (FilterProfileType)Enum.Parse(typeof(FilterProfileType), profileComboBox.Text);
            filter.ActionEventOnMatch = eventCheckBox.Checked;
            filter.IPv6 = ipv6;
            filter.Address = addressTextBox.Text;
            // These casts cannot overflow, since the prefix is capped at 128 and the port at
            // 65535.
            filter.PrefixLength = (byte)prefixNumericUpDown.Value;
            filter.Protocol = (FilterProtocolType)Enum.Parse(typeof(FilterProtocolType), protocolComboBox.Text);
            filter.Port = (ushort)portNumericUpDown.Value;
            computer.CircuitBreaker.AddFilter(filter);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.directionLabel = new System.Windows.Forms.Label();
            this.directionComboBox = new System.Windows.Forms.ComboBox();
            this.profileLabel = new System.Windows.Forms.Label();
            this.profileComboBox = new System.Windows.Forms.ComboBox();
            this.eventCheckBox = new System.Windows.Forms.CheckBox();
            this.ipVersionLabel = new System.Windows.Forms.Label();
            this.ipVersionComboBox = new System.Windows.Forms.ComboBox();
            this.addressLabel = new System.Windows.Forms.Label();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.prefixNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.protocolLabel = new System.Windows.Forms.Label();
            this.protocolComboBox = new System.Windows.Forms.ComboBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.portNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.prefixNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Name";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(110, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(200, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // directionLabel
            // 
            this.directionLabel.AutoSize = true;
            this.directionLabel.Location = new System.Drawing.Point(12, 41);
            this.directionLabel.Name = "directionLabel";
            this.directionLabel.Text = "Direction";
            // 
            // directionComboBox
            // 
            this.directionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.directionComboBox.Items.AddRange(new object[] {
            "Receive",
            "Transmit"});
            this.directionComboBox.Location = new System.Drawing.Point(110, 38);
            this.directionComboBox.Name = "directionComboBox";
            this.directionComboBox.Size = new System.Drawing.Size(200, 21);
            this.directionComboBox.TabIndex = 1;
            // 
            // profileLabel
            // 
            this.profileLabel.AutoSize = true;
            this.profileLabel.Location = new System.Drawing.Point(12, 68);
            this.profileLabel.Name = "profileLabel";
            this.profileLabel.Text = "Action";
            // 
            // profileComboBox
            // 
            this.profileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.profileComboBox.Items.AddRange(new object[] {
            "PassWithStatistics",
            "DropWithStatistics",
            "StatisticsOnly"});
            this.profileComboBox.Location = new System.Drawing.Point(110, 65);
            this.profileComboBox.Name = "profileComboBox";
            this.profileComboBox.Size = new System.Drawing.Size(200, 21);
            this.profileComboBox.TabIndex = 2;
            // 
            // eventCheckBox
            // 
            this.eventCheckBox.AutoSize = true;
            this.eventCheckBox.Location = new System.Drawing.Point(110, 93);
            this.eventCheckBox.Name = "eventCheckBox";
            this.eventCheckBox.TabIndex = 3;
            this.eventCheckBox.Text = "Create an event on match";
            // 
            // ipVersionLabel
            // 
            this.ipVersionLabel.AutoSize = true;
            this.ipVersionLabel.Location = new System.Drawing.Point(12, 123);
            this.ipVersionLabel.Name = "ipVersionLabel";
            this.ipVersionLabel.Text = "IP version";
            // 
            // ipVersionComboBox
            // 
            this.ipVersionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ipVersionComboBox.Items.AddRange(new object[] {
            "IPv4",
            "IPv6"});
            this.ipVersionComboBox.Location = new System.Drawing.Point(110, 120);
            this.ipVersionComboBox.Name = "ipVersionComboBox";
            this.ipVersionComboBox.Size = new System.Drawing.Size(80, 21);
            this.ipVersionComboBox.TabIndex = 4;
            this.ipVersionComboBox.SelectedIndexChanged += new System.EventHandler(this.ipVersionComboBox_SelectedIndexChanged);
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.Location = new System.Drawing.Point(12, 150);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Text = "Address / prefix";
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(110, 147);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new System.Drawing.Size(140, 20);
            this.addressTextBox.TabIndex = 5;
            // 
            // prefixNumericUpDown
            // 
            this.prefixNumericUpDown.Location = new System.Drawing.Point(256, 147);
            this.prefixNumericUpDown.Maximum = new decimal(new int[] { 32, 0, 0, 0 });
            this.prefixNumericUpDown.Name = "prefixNumericUpDown";
            this.prefixNumericUpDown.Size = new System.Drawing.Size(54, 20);
            this.prefixNumericUpDown.TabIndex = 6;
            // 
            // protocolLabel
            // 
            this.protocolLabel.AutoSize = true;
            this.protocolLabel.Location = new System.Drawing.Point(12, 176);
            this.protocolLabel.Name = "protocolLabel";
            this.protocolLabel.Text = "Protocol";
            // 
            // protocolComboBox
            // 
            this.protocolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.protocolComboBox.Items.AddRange(new object[] {
            "Any",
            "Tcp",
            "Udp"});
            this.protocolComboBox.Location = new System.Drawing.Point(110, 173);
            this.protocolComboBox.Name = "protocolComboBox";
            this.protocolComboBox.Size = new System.Drawing.Size(80, 21);
            this.protocolComboBox.TabIndex = 7;
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(196, 176);
            this.portLabel.Name = "portLabel";
            this.portLabel.Text = "Port";
            // 
            // portNumericUpDown
            // 
            this.portNumericUpDown.Location = new System.Drawing.Point(236, 173);
            this.portNumericUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.portNumericUpDown.Name = "portNumericUpDown";
            this.portNumericUpDown.Size = new System.Drawing.Size(74, 20);
            this.portNumericUpDown.TabIndex = 8;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(154, 210);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(235, 210);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "Cancel";
            // 
            // AddFilterForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(322, 245);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.directionLabel);
            this.Controls.Add(this.directionComboBox);
            this.Controls.Add(this.profileLabel);
            this.Controls.Add(this.profileComboBox);
            this.Controls.Add(this.eventCheckBox);
            this.Controls.Add(this.ipVersionLabel);
            this.Controls.Add(this.ipVersionComboBox);
            this.Controls.Add(this.addressLabel);
            this.Controls.Add(this.addressTextBox);
            this.Controls.Add(this.prefixNumericUpDown);
            this.Controls.Add(this.protocolLabel);
            this.Controls.Add(this.protocolComboBox);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.portNumericUpDown);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddFilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Filter";
            ((System.ComponentModel.ISupportInitialize)(this.prefixNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
