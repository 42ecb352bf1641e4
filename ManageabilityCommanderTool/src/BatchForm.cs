/*
 * Lists systems with checkboxes and sends the chosen remote-control command to each checked one.
 * SetSystems rebuilds the list while keeping the user's unchecked choices. The Run button gathers
 * the checked rows on the UI thread, then a thread-pool work item handles them one after another
 * through Run. Row text is updated back on the UI thread through OnUIThread, and the Run button
 * stays disabled until the whole batch ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityCommanderTool
{
    /// <summary>
    /// Sends one power command to each checked system of the main window, connecting those not connected, and
    /// shows each system's power and result.
    /// </summary>
    public class BatchForm : Form
    {
        private ListView systemsListView;
        private ColumnHeader systemColumnHeader;
        private ColumnHeader powerColumnHeader;
        private ColumnHeader resultColumnHeader;
        private Label commandLabel;
        private ComboBox commandComboBox;
        private Button runButton;
        private Button closeButton;

        public BatchForm(MainForm mainForm)
        {
            InitializeComponent();
            // An owned form stays in front of the main window and is closed along with it.
            Owner = mainForm;
            // The items are the enum values themselves, so SelectedItem casts straight back and
            // each one shows its name.
            commandComboBox.Items.AddRange(new object[] { AmtRemoteControl.RemoteControlCommand.PowerUp, AmtRemoteControl.RemoteControlCommand.PowerDown, AmtRemoteControl.RemoteControlCommand.Reset, AmtRemoteControl.RemoteControlCommand.PowerCycle });
            // A command is always selected, so the cast in runButton_Click never meets null.
            commandComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists the systems, checked unless they were listed and cleared before.
        /// </summary>
        public void SetSystems(AmtSystem[] systems)
        {
            // Remembers only unchecked systems, so new and previously checked systems come out
            // checked. For example, if A is checked and B is cleared, a new list A, B, C gives A
            // checked, B cleared and C checked.
            List<AmtSystem> cleared = new List<AmtSystem>();
            foreach (ListViewItem item in systemsListView.Items) if (!item.Checked) cleared.Add((AmtSystem)item.Tag);
            systemsListView.Items.Clear();
            foreach (AmtSystem system in systems)
            {
                // Empty power and result cells are created so that SubItems[1] and [2] exist for
                // the later updates.
                ListViewItem item = new ListViewItem(new string[] { system.HostNameIdentity.DisplayName, "", "" });
                item.Tag = system;
                item.Checked = !cleared.Contains(system);
                systemsListView.Items.Add(item);
            }
        }

        private void runButton_Click(object sender, EventArgs e)
        {
            AmtRemoteControl.RemoteControlCommand command = (AmtRemoteControl.RemoteControlCommand)commandComboBox.SelectedItem;
            // The rows are copied here on the UI thread because the worker must not read the
            // ListView.
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (ListViewItem item in systemsListView.CheckedItems)
            {
                item.SubItems[2].Text = "Running";
                items.Add(item);
            }
            // Prevents a second batch from being started while one is running.
            runButton.Enabled = false;
            ThreadPool.QueueUserWorkItem(delegate
            {
                // Systems are handled in sequence, so a slow one delays the rest by up to its
                // 10-second connect wait plus the command.
                foreach (ListViewItem item in items) Run((AmtSystem)item.Tag, command, item);
                OnUIThread(delegate { runButton.Enabled = true; });
            });
        }

        /// <summary>
        /// On a worker thread: connects the system if need be and sends it the command.
        /// </summary>
        private void Run(AmtSystem system, AmtRemoteControl.RemoteControlCommand command, ListViewItem item)
        {
            string power = "", result;
            // Only disconnected systems are connected; those already connected or still connecting
            // are used as they are.
            if (system.State == AmtSystemObjState.Disconnected) system.Connect();
            // Polls every 100 ms for up to 10 seconds while the system is Connecting, then tries
            // the command whatever the state has become.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (system.State == AmtSystemObjState.Connecting && DateTime.Now < end) Thread.Sleep(100);
            // Only InvalidOperationException is caught here, and it is shown as Not connected.
            try
            {
                system.Remote.SendRemoteControl(command);
                // The power state is read after the command, so it shows the state right after
                // sending.
                power = system.Remote.GetPowerState() ? "On" : "Off";
                result = command + " sent";
            }
            catch (InvalidOperationException)
            {
                result = "Not connected";
            }
            OnUIThread(delegate
            {
                item.SubItems[1].Text = power;
                item.SubItems[2].Text = result;
            });
        }

        private void OnUIThread(MethodInvoker work)
        {
            // BeginInvoke posts the work without waiting. The IsDisposed check skips updates once
            // the form has been closed.
            if (!IsDisposed) BeginInvoke(work);
        }

        private void InitializeComponent()
        {
            this.systemsListView = new System.Windows.Forms.ListView();
            this.systemColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.powerColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.resultColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.commandLabel = new System.Windows.Forms.Label();
            this.commandComboBox = new System.Windows.Forms.ComboBox();
            this.runButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // systemsListView
            // 
            this.systemsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.systemsListView.CheckBoxes = true;
            this.systemsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.systemColumnHeader,
            this.powerColumnHeader,
            this.resultColumnHeader});
            this.systemsListView.FullRowSelect = true;
            this.systemsListView.GridLines = true;
            this.systemsListView.Location = new System.Drawing.Point(12, 12);
            this.systemsListView.Name = "systemsListView";
            this.systemsListView.Size = new System.Drawing.Size(456, 220);
            this.systemsListView.TabIndex = 0;
            this.systemsListView.UseCompatibleStateImageBehavior = false;
            this.systemsListView.View = System.Windows.Forms.View.Details;
            // 
            // systemColumnHeader
            // 
            this.systemColumnHeader.Text = "System";
            this.systemColumnHeader.Width = 200;
            // 
            // powerColumnHeader
            // 
            this.powerColumnHeader.Text = "Power";
            this.powerColumnHeader.Width = 60;
            // 
            // resultColumnHeader
            // 
            this.resultColumnHeader.Text = "Result";
            this.resultColumnHeader.Width = 170;
            // 
            // commandLabel
            // 
            this.commandLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.commandLabel.AutoSize = true;
            this.commandLabel.Location = new System.Drawing.Point(12, 247);
            this.commandLabel.Name = "commandLabel";
            this.commandLabel.Text = "Command";
            // 
            // commandComboBox
            // 
            this.commandComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.commandComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.commandComboBox.Location = new System.Drawing.Point(80, 244);
            this.commandComboBox.Name = "commandComboBox";
            this.commandComboBox.Size = new System.Drawing.Size(150, 21);
            this.commandComboBox.TabIndex = 1;
            // 
            // runButton
            // 
            this.runButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.runButton.Location = new System.Drawing.Point(240, 242);
            this.runButton.Name = "runButton";
            this.runButton.Size = new System.Drawing.Size(75, 24);
            this.runButton.TabIndex = 2;
            this.runButton.Text = "Run";
            this.runButton.Click += new System.EventHandler(this.runButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(393, 242);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 24);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // BatchForm
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(480, 278);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runButton);
            this.Controls.Add(this.commandComboBox);
            this.Controls.Add(this.commandLabel);
            this.Controls.Add(this.systemsListView);
            this.Name = "BatchForm";
            this.ShowInTaskbar = false;
            this.Text = "Batch Remote Control";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Escape does the same, because closeButton is the CancelButton.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
