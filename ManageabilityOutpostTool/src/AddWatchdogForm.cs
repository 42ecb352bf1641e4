using System;
using System.Windows.Forms;

namespace ManageabilityOutpostTool
{
    /// <summary>
    /// Asks for a watchdog agent's name, ID and optional process condition, to add or edit it.
    /// </summary>
    public partial class AddWatchdogForm : Form
    {
        /// <summary>
        /// Adds a new agent, with a fresh ID.
        /// </summary>
        public AddWatchdogForm()
        {
            InitializeComponent();
            agentIdTextBox.Text = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Edits an agent: the fields show its values.
        /// </summary>
        public AddWatchdogForm(AmtWatchdogLocal.AmtWatchdog agent)
        {
            InitializeComponent();
            Text = "Edit Watchdog";
            nameTextBox.Text = agent.name;
            agentIdTextBox.Text = agent.agentID.ToString();
            processCheckBox.Checked = (null != agent.processCondition);
            processTextBox.Text = agent.processCondition;
        }

        public string AgentName
        {
            get { return nameTextBox.Text; }
        }

        public Guid AgentID
        {
            get { return new Guid(agentIdTextBox.Text); }
        }

        /// <summary>
        /// The process that must run for the heartbeats to be sent; null for none.
        /// </summary>
        public string AgentProcessCondition
        {
            get { return (processCheckBox.Checked && processTextBox.Text.Length > 0) ? processTextBox.Text : null; }
        }

        private void processCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            processTextBox.Enabled = processCheckBox.Checked;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Guid id;
            if (0 == nameTextBox.Text.Length || !Guid.TryParse(agentIdTextBox.Text, out id))
            {
                MessageBox.Show(this, "Enter a name and an agent ID in GUID form.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
