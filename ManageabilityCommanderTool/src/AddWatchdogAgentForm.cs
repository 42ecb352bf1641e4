/*
 * Registers a watchdog agent on the system through Watchdog.AddWatchdogAgent, with a name, a GUID
 * agent ID, a timeout and, optionally, one policy to activate on expiry. The constructor proposes
 * a fresh GUID. It lists a None entry followed by every policy returned by
 * GetCircuitBreakerPolicies.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;

using static ManageabilityStack.Utils;

namespace ManageabilityCommanderTool
{
    /// <summary>
    /// Asks for a watchdog agent, and the policy to activate when it expires, and registers it on the system.
    /// </summary>
    public class AddWatchdogAgentForm : Form
    {
        private AmtSystem computer;

        private Label nameLabel;
        private TextBox nameTextBox;
        private Label agentIdLabel;
        private TextBox agentIdTextBox;
        private Label timeoutLabel;
        private NumericUpDown timeoutNumericUpDown;
        private Label policyLabel;
        private ComboBox policyComboBox;
        private Button okButton;
        private Button cancelButton;

        public AddWatchdogAgentForm(AmtSystem computer)
        {
            this.computer = computer;
            InitializeComponent();
            agentIdTextBox.Text = Guid.NewGuid().ToString();
            // The None entry carries a null tag, which okButton_Click reads as no expiry policy.
            // Selecting index 0 below makes it the default.
            policyComboBox.Items.Add(new DropDownItem("None", 0, null));
            foreach (CircuitBreakerPolicyInfoType p in computer.CircuitBreaker.GetCircuitBreakerPolicies())
                policyComboBox.Items.Add(new DropDownItem(p.Policy.PolicyName, 0, p.PolicyCreationHandle));
            policyComboBox.SelectedIndex = 0;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Guid id;
            // The name and the GUID are checked together and share one message. TryParse also
            // fills id, which is used below.
            if (nameTextBox.Text.Trim().Length == 0 || !Guid.TryParse(agentIdTextBox.Text, out id))
            {
                MessageBox.Show(this, "Enter a name and an agent ID in GUID form.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            AmtCompleteWatchdogAgent agent = new AmtCompleteWatchdogAgent();
            // The control limits the timeout to 1 through 65535 seconds, so the ushort cast always
            // fits.
            agent.Agent = new AmtWatchdogAgent { Name = nameTextBox.Text.Trim(), AgentID = id, TimeoutInterval = (ushort)timeoutNumericUpDown.Value };
            object policy = ((DropDownItem)policyComboBox.SelectedItem).Tag;
            // With None chosen, ExpiredPolicies keeps whatever value a new object has. Otherwise
            // it holds the single selected policy handle.
            if (policy != null) agent.ExpiredPolicies = new uint[] { (uint)policy };
            computer.Watchdog.AddWatchdogAgent(agent);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.agentIdLabel = new System.Windows.Forms.Label();
            this.agentIdTextBox = new System.Windows.Forms.TextBox();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.timeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.policyLabel = new System.Windows.Forms.Label();
            this.policyComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).BeginInit();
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
            this.nameTextBox.Location = new System.Drawing.Point(130, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(250, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // agentIdLabel
            // 
            this.agentIdLabel.AutoSize = true;
            this.agentIdLabel.Location = new System.Drawing.Point(12, 41);
            this.agentIdLabel.Name = "agentIdLabel";
            this.agentIdLabel.Text = "Agent ID";
            // 
            // agentIdTextBox
            // 
            this.agentIdTextBox.Location = new System.Drawing.Point(130, 38);
            this.agentIdTextBox.Name = "agentIdTextBox";
            this.agentIdTextBox.Size = new System.Drawing.Size(250, 20);
            this.agentIdTextBox.TabIndex = 1;
            // 
            // timeoutLabel
            // 
            this.timeoutLabel.AutoSize = true;
            this.timeoutLabel.Location = new System.Drawing.Point(12, 67);
            this.timeoutLabel.Name = "timeoutLabel";
            this.timeoutLabel.Text = "Timeout (seconds)";
            // 
            // timeoutNumericUpDown
            // 
            this.timeoutNumericUpDown.Location = new System.Drawing.Point(130, 64);
            this.timeoutNumericUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.timeoutNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.timeoutNumericUpDown.Name = "timeoutNumericUpDown";
            this.timeoutNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.timeoutNumericUpDown.TabIndex = 2;
            this.timeoutNumericUpDown.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // policyLabel
            // 
            this.policyLabel.AutoSize = true;
            this.policyLabel.Location = new System.Drawing.Point(12, 93);
            this.policyLabel.Name = "policyLabel";
            this.policyLabel.Text = "On expiry, activate";
            // 
            // policyComboBox
            // 
            this.policyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.policyComboBox.Location = new System.Drawing.Point(130, 90);
            this.policyComboBox.Name = "policyComboBox";
            this.policyComboBox.Size = new System.Drawing.Size(250, 21);
            this.policyComboBox.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(224, 127);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(305, 127);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            // 
            // AddWatchdogAgentForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(392, 162);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.agentIdLabel);
            this.Controls.Add(this.agentIdTextBox);
            this.Controls.Add(this.timeoutLabel);
            this.Controls.Add(this.timeoutNumericUpDown);
            this.Controls.Add(this.policyLabel);
            this.Controls.Add(this.policyComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddWatchdogAgentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Watchdog";
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
