/*
 * Lets the user install, start and stop a Windows service, save AMT credentials and manage
 * watchdogs and serial-agent permissions for it. The form and the service share state through
 * registry values under RegistryCtlClass.OutpostDataRegistry and the service key. A typical action
 * writes registry values, sends a custom command through SendServiceCommand, checks the result
 * with RegistryCtlClass.WaitForStringValue, then calls ChangeUIStatus. Watchdogs are kept in the
 * ListView, with each item's Tag holding an AmtWatchdog, and are saved as one '~'-separated
 * string. While debugService is set, commands go to an in-process service object instead of the
 * installed service.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using ManageabilityOutpostTool;
using ManageabilityOutpostToolService;
using Microsoft.Win32;
using ManageabilityControls;
using ManageabilityStack;
using System.Security.Principal;
using System.ServiceProcess;

namespace ManageabilityOutpostServiceControlPanelTool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The executable name contains spaces, so it is wrapped in quotes before it is passed to
        /// ServiceCtlClass.InstallService.
        /// </summary>
        private static string Service = "\"Manageability Outpost Tool Service.exe\"";
        /// <summary>
        /// Non-null only between the two clicks of startDebugOutpostButton; while it is set,
        /// SendServiceCommand routes every command to this object instead of the installed service.
        /// </summary>
        private ManageabilityOutpostToolService.OutpostService debugService = null;
        /// <summary>
        /// Used by MainForm_Load to decrypt the PasswordBin registry value and by
        /// connectButton_Click to encrypt it, both with the LocalMachine store.
        /// </summary>
        CryptProtectClass cp = new CryptProtectClass(CryptProtectClass.cpStore.LocalMachine);
        
        /// <summary>
        /// True only while SyncWdFromRegistry rebuilds the watchdog list. ItemChecked then fires
        /// for items being added, and this flag stops SyncWdToRegistry from saving a half-built
        /// list over the registry value.
        /// </summary>
        bool UpdatingUI = false;

        /// <summary>
        /// Each value selects one case in ChangeUIStatus. The values come in pairs for install, run
        /// and connect state, and each case only touches the controls of its own pair.
        /// </summary>
        private enum uiStatus
        {
            Installed,
            Uninstalled,
            Started,
            Stopped,
            Connected,
            Disconnected
        }

        /// <summary>
        /// Constructor for Main Dialog
        /// </summary>
        public MainForm()
        {
            // Wires every designer event handler, so setting control properties from here on can
            // raise CheckedChanged and similar events.
            InitializeComponent();
        }

        /// <summary>
        /// MainForm Loaded event handler.
        /// Update screen based on service status and Registry.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            //Remove custom Branding 
            versionLabel.Text = versionLabel.Text.Replace("0.00", AboutForm.VersionString);
            versionLabel.Text = Utils.FilterStrEx(versionLabel.Text);
            this.Text = Utils.FilterStrEx(this.Text);

            // Auto Start is set within the Service path; read before ChangeUIStatus(Installed) checks the box.
            int rk = ((int)RegistryCtlClass.GetServiceKey().GetValue("Start", (int)ServiceStartMode.Manual)).CompareTo((int)ServiceStartMode.Automatic);

            // Get the current service install status and update the UI accordingly.
            ServiceCtlClass.ServiceCtlStatus status = ServiceCtlClass.GetServiceStatus();

            // ChangeUIStatus(Installed) checks the auto-launch box, and its handler then writes
            // Automatic to the service key. The value read into rk beforehand keeps the real start
            // mode.
            if (status != ServiceCtlClass.ServiceCtlStatus.NotInstalled)
            {
                ChangeUIStatus(uiStatus.Installed);

                // The registry Connected value is only consulted while the service is running. A
                // stopped service leaves the connect controls as the designer set them.
                if (ServiceCtlClass.ServiceCtlStatus.Running == status)
                {
                    ChangeUIStatus(uiStatus.Started);
                    string strConnected = RegistryCtlClass.OutpostDataRegistry.GetValue("Connected", Boolean.FalseString).ToString();
                    if (0 == strConnected.CompareTo(Boolean.TrueString))
                    {
                        ChangeUIStatus(uiStatus.Connected);
                    }
                }
            }
            // Loads watchdogs before the check boxes are set. UpdatingUI is false again by then,
            // so later check changes save normally.
            SyncWdFromRegistry();

            // rk is 0 only when Start equals Automatic (2). For Manual (3), 3.CompareTo(2) is 1,
            // so the box becomes unchecked, and its handler writes Manual back over the Automatic
            // just written.
            autoLaunchServiceCheckBox.Checked = (0 == rk) ? true : false;

            // Auto Connect is set from the registry
            string str = RegistryCtlClass.OutpostDataRegistry.GetValue("ConnectAutomatic", Boolean.FalseString).ToString();
            // Only the exact string "True" counts, matching what
            // autoConnectCheckBox_CheckedChanged writes with bool.ToString. Turning the box on
            // here also fires that handler, which rewrites the same value.
            autoConnectCheckBox.Checked = 0 == str.CompareTo(Boolean.TrueString);

            // Check SOL Status
            str = RegistryCtlClass.OutpostDataRegistry.GetValue("SerialAgent", Boolean.FalseString).ToString();
            // Setting Checked to true raises useSerialAgentCheckBox_CheckedChanged. That sends
            // ENABLE_SERIAL_AGENT and waits on SerialAgent even though the registry already reads
            // True.
            useSerialAgentCheckBox.Checked = 0 == str.CompareTo(Boolean.TrueString);

            // Restore AMT login credentials.
            amtUsernameTextBox.Text = (string)RegistryCtlClass.OutpostDataRegistry.GetValue("Username", "admin");

            // Clear the password, then restore it from the encrypted PasswordBin registry key.
            passwordControl.Text = "";

            // A missing value yields the empty default array, and a zero length skips decryption,
            // so the password box stays empty.
            byte[] binPassword = (byte[])RegistryCtlClass.OutpostDataRegistry.GetValue("PasswordBin", new byte[] { }, RegistryValueOptions.DoNotExpandEnvironmentNames);
            if (0 != binPassword.Length)
                passwordControl.Text = cp.ByteArrayToStr(cp.Decrypt(binPassword, null));

            // Populate SOL permission options list
            UpdatePermissionsListView();
        }

        /// <summary>
        /// Close Button handler
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Install Service button handler.
        /// </summary>
        private void installServiceButton_Click(object sender, EventArgs e)
        {
            ServiceCtlClass.GetServiceStatus();

            // Blocks the UI thread and checks the status once a second until the service no longer
            // reports NotInstalled.
            ServiceCtlClass.InstallService(Service, true);
            while (ServiceCtlClass.ServiceCtlStatus.NotInstalled == ServiceCtlClass.GetServiceStatus())
                Thread.Sleep(1000);

            // Because the service now exists, the auto-launch box checked by the Installed case
            // makes its handler write Start = Automatic.
            ChangeUIStatus(uiStatus.Installed);
        }

        /// <summary>
        /// Uninstall Service button handler.
        /// </summary>
        private void uninstallServiceButton_Click(object sender, EventArgs e)
        {
            // Polls once a second until the status becomes NotInstalled. The Uninstalled case then
            // unchecks auto-launch, but its handler sees NotInstalled and writes nothing.
            ServiceCtlClass.InstallService(Service, false);
            while (ServiceCtlClass.ServiceCtlStatus.NotInstalled != ServiceCtlClass.GetServiceStatus())
                Thread.Sleep(1000);

            ChangeUIStatus(uiStatus.Uninstalled);
        }

        /// <summary>
        /// Start Service button handler
        /// </summary>
        private void startServiceButton_Click(object sender, EventArgs e)
        {
            ServiceCtlClass.StartService();
            // Marked as started without checking the result of StartService. The Connected value
            // then decides whether the connect controls switch to the connected state.
            ChangeUIStatus(uiStatus.Started);

            string str = RegistryCtlClass.OutpostDataRegistry.GetValue("Connected", Boolean.FalseString).ToString();
            if (0 == str.CompareTo(Boolean.TrueString))
            {
                ChangeUIStatus(uiStatus.Connected);
            }
        }

        /// <summary>
        /// Stop Service button handler
        /// </summary>
        private void stopServiceButton_Click(object sender, EventArgs e)
        {
            ServiceCtlClass.StopService();
            // Stopped disables the whole configuration group but leaves connectStateLabel and the
            // connect buttons as they were.
            ChangeUIStatus(uiStatus.Stopped);
        }

        /// <summary>
        /// Connect Local AMT button handler.
        /// This will update Registry with provisioning credentials and
        /// Notify the Service of a "Connect" such the the AMT will be provisioned.
        /// </summary>
        private void connectButton_Click(object sender, EventArgs e)
        {
            // An empty password makes the click do nothing, with no message.
            if (0 == passwordControl.Text.Length)
                return;

            // The inputs are disabled before the blocking wait so they cannot be edited while the
            // service connects.
            connectButton.Enabled = false;
            amtUsernameTextBox.Enabled = false;
            passwordControl.Enabled = false;
            passwordControl.Hidden = false;

            // Protect our AMT credentials...
            byte[] pwbin = cp.Encrypt(cp.StrToByteArray(passwordControl.Text), null);
            // Both credentials are written before CONNECT_LOCAL_AMT is sent, so the command always
            // follows the stored values.
            RegistryCtlClass.OutpostDataRegistry.SetValue("PasswordBin", pwbin, RegistryValueKind.Binary);
            RegistryCtlClass.OutpostDataRegistry.SetValue("Username", amtUsernameTextBox.Text);

            // Notify service that AMT needs to be connected
            SendServiceCommand((int)OutpostService.OutpostCustomCommand.CONNECT_LOCAL_AMT);

            // Wait for Connection
            if (!RegistryCtlClass.WaitForStringValue("Connected", Boolean.TrueString, 30 /* Seconds */))
            {
                // On timeout, the Disconnected case re-enables the inputs. passwordControl.Hidden
                // is set back to true only on success.
                MessageBox.Show(this, Properties.Resources.LocalAmtConnectionFailed, Properties.Resources.ConnectionErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                ChangeUIStatus(uiStatus.Disconnected);
            }
            else
            {
                passwordControl.Hidden = true;
                ChangeUIStatus(uiStatus.Connected);
            }
        }

        /// <summary>
        /// Disconnect Button handler
        /// Notify Service to disconnect from AMT.
        /// </summary>
        private void disconnectButton_Click(object sender, EventArgs e)
        {
            // Passes -1 as the wait argument, unlike the 30 used by connectButton_Click.
            SendServiceCommand((int)OutpostService.OutpostCustomCommand.DISCONNECT_LOCAL_AMT);

            // Wait for Disconnection
            if (!RegistryCtlClass.WaitForStringValue("Connected", Boolean.FalseString, -1 /* Seconds */))
            {
                MessageBox.Show(this, Properties.Resources.LocalAmtDisconnectFailed, Properties.Resources.ConnectionErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // On failure the connect controls are left unchanged.
                return;
            }
            ChangeUIStatus(uiStatus.Disconnected);
        }

        /// <summary>
        /// Change the UI to reflect the selected state.
        /// </summary>
        private void ChangeUIStatus(uiStatus status)
        {
            // Callers combine cases to set the full state, for example Installed, then Started,
            // then Connected in MainForm_Load. Each case leaves the other groups alone.
            switch (status)
            {
                case uiStatus.Installed:
                    installServiceButton.Enabled = false;
                    uninstallServiceButton.Enabled = true;
                    installStateLabel.Text = Properties.Resources.StatusInstalled;

                    // Assigning Checked raises autoLaunchServiceCheckBox_CheckedChanged, which
                    // writes the Start value when the service is installed.
                    autoLaunchServiceCheckBox.Checked = true;
                    ServiceStategroupBox.Enabled = true;
                    break;

                case uiStatus.Uninstalled:
                    installServiceButton.Enabled = true;
                    uninstallServiceButton.Enabled = false;
                    installStateLabel.Text = Properties.Resources.StatusNotInstalled;

                    autoLaunchServiceCheckBox.Checked = false;
                    ServiceStategroupBox.Enabled = false;
                    // Uninstalled disables both lower groups. Installed re-enables only the state
                    // group, and the config group waits for Started.
                    ServiceConfiggroupBox.Enabled = false;
                    break;

                case uiStatus.Started:
                    startServiceButton.Enabled = false;
                    stopServiceButton.Enabled = true;
                    serviceStateLabel.Text = Properties.Resources.StatusRunning;
                    ServiceConfiggroupBox.Enabled = true;
                    break;

                case uiStatus.Stopped:
                    startServiceButton.Enabled = true;
                    stopServiceButton.Enabled = false;
                    serviceStateLabel.Text = Properties.Resources.StatusNotRunning;
                    ServiceConfiggroupBox.Enabled = false;
                    break;

                case uiStatus.Connected:
                    connectButton.Enabled = false;
                    disconnectButton.Enabled = true;
                    amtUsernameTextBox.Enabled = false;
                    passwordControl.Enabled = false;
                    connectStateLabel.Text = Properties.Resources.StatusConnected;
                    break;

                case uiStatus.Disconnected:
                    connectButton.Enabled = true;
                    disconnectButton.Enabled = false;
                    amtUsernameTextBox.Enabled = true;
                    passwordControl.Enabled = true;
                    connectStateLabel.Text = Properties.Resources.StatusNotConnected;
                    break;
            }
        }

        /// <summary>
        /// Auto Launch Check handler
        /// Set or Clear Service Auto Start State.
        /// </summary>
        private void autoLaunchServiceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Writes to the service key only while the service exists. Automatic is stored as
            // DWORD 2 and Manual as DWORD 3.
            if (ServiceCtlClass.GetServiceStatus() != ServiceCtlClass.ServiceCtlStatus.NotInstalled)
            {
                if (autoLaunchServiceCheckBox.Checked)
                {
                    RegistryCtlClass.GetServiceKey().SetValue("Start", (int)ServiceStartMode.Automatic, RegistryValueKind.DWord);
                }
                else
                {
                    RegistryCtlClass.GetServiceKey().SetValue("Start", (int)ServiceStartMode.Manual, RegistryValueKind.DWord);
                }
            }
        }

        /// <summary>
        /// Auto Connect Check box handler -- Update Registry so that service will Auto Connect on ServiceControl() Start.
        /// </summary>
        private void autoConnectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Stores "True" or "False", the same strings MainForm_Load compares against
            // Boolean.TrueString.
            RegistryCtlClass.OutpostDataRegistry.SetValue("ConnectAutomatic", autoConnectCheckBox.Checked.ToString());
        }

        /// <summary>
        /// Use SOL Agent Check box handler -- Notify the service and wait for the Registry to reflect the new state.
        /// </summary>
        private void useSerialAgentCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Send to Service. Service Double Checks Valid AMT and Creds.
            if (useSerialAgentCheckBox.Checked)
            {
                // If the wait fails, a message is shown and the check box keeps the state the user
                // chose.
                SendServiceCommand((int)OutpostService.OutpostCustomCommand.ENABLE_SERIAL_AGENT);
                // Wait for Connection
                if (!RegistryCtlClass.WaitForStringValue("SerialAgent", Boolean.TrueString /* Expected*/, -1 /* Seconds */))
                {
                    MessageBox.Show(this, Properties.Resources.EnableSerialAgentFailed, Properties.Resources.SerialAgentErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                SendServiceCommand((int)OutpostService.OutpostCustomCommand.DISABLE_SERIAL_AGENT);
                if (!RegistryCtlClass.WaitForStringValue("SerialAgent", Boolean.FalseString /* Expected*/, -1))
                {
                    MessageBox.Show(this, Properties.Resources.DisableSerialAgentFailed, Properties.Resources.SerialAgentErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
        }

        /// <summary>
        /// Update the SOL permission Listview with the correct information from Registry.
        /// </summary>
        private void UpdatePermissionsListView()
        {
            // Builds exactly eight rows in permission order. The allow and deny handlers use each
            // row's Index as the permission number, so this list must stay unsorted and in this
            // order.
            for (int p = 0; p < 8; p++)
            {
                // GetPermission's result is used as an index into PermissionStatus to get the
                // displayed text.
                string[] item = { SerialAgentPermissionCtl.PermissionDesc[p], SerialAgentPermissionCtl.PermissionStatus[SerialAgentPermissionCtl.GetPermission((SerialAgentPermissionCtl.Permissions)p)] };
                serialAgentPermissionsListView.Items.Insert(p, new ListViewItem(item));
            }
        }

        /// <summary>
        /// Syncronize the Tag and ListView using strings. Used to save sync
        /// changes to the registry.
        /// </summary>
        void SyncWdToRegistry()
        {
            // Skipped during SyncWdFromRegistry so the registry string is not rebuilt from a
            // partial list.
            if (UpdatingUI)
                return;

            string s = "";
            foreach (ListViewItem itm in watchdogListView.Items)
            {
                if (null != itm)
                {
                    AmtWatchdogLocal.AmtWatchdog agent = (AmtWatchdogLocal.AmtWatchdog)itm.Tag;
                    String check = "0";
                    if (itm.Checked)
                        check = "1";
                    // Each item adds four fields, each followed by '~': guid, name, process
                    // condition, and 1 or 0 for the check box. For example, a checked agent "Web"
                    // with condition "w3wp" becomes "<guid>~Web~w3wp~1~". A null condition adds an
                    // empty field.
                    s = s + agent.agentID.ToString() + "~" + agent.name + "~" + agent.processCondition + "~" + check + "~";
                }
            }
            // The whole string is rewritten on every call, so the registry always mirrors the
            // current list order and checks.
            RegistryCtlClass.OutpostDataRegistry.SetValue("WatchdogsEx", s);
        }

        /// <summary>
        /// Update the watchdog ListView from the Registry.
        /// </summary>
        void SyncWdFromRegistry()
        {
            string s = (string)RegistryCtlClass.OutpostDataRegistry.GetValue("WatchdogsEx", "");
            // A value shorter than 3 characters returns before Clear, so the list already shown is
            // left unchanged.
            if (3 > s.Length)
                return;

            // The trailing '~' leaves one empty entry at the end. Two watchdogs give 9 entries, so
            // the loop runs for i = 0 and i = 4 and stops before 8.
            string[] entries = s.Split('~');

            watchdogListView.BeginUpdate();
            watchdogListView.Items.Clear();
            // Set after Clear but before any Add, so ItemChecked raised by adding checked items is
            // ignored.
            UpdatingUI = true;

            for (int i = 0; i < entries.Length - 1; i += 4)
            {
                try
                {
                    String check = entries[i + 3];
                    String process = entries[i + 2];
                    String name = entries[i + 1];
                    // An entry whose first field is not a valid GUID throws here. The catch drops
                    // only that entry.
                    Guid guid = new Guid(entries[i]);

                    AmtWatchdogLocal.AmtWatchdog agent = new AmtWatchdogLocal.AmtWatchdog(name, guid);
                    if (process.Length > 0)
                        agent.processCondition = process;

                    // An empty condition is shown as the None resource text, and processCondition
                    // keeps the constructor's value.
                    string p = Properties.Resources.None;
                    if (process.Length > 0)
                        p = process;

                    String[] item = { name, guid.ToString(), p };
                    ListViewItem litem = new ListViewItem(item);

                    litem.Tag = agent;
                    litem.Checked = check.Equals("1");

                    // The designer sets ascending sorting, so items are ordered by name and their
                    // positions do not follow the registry order.
                    watchdogListView.Items.Add(litem);
                }
                catch (Exception)
                {
                    // Ignore
                }

            }
            UpdatingUI = false;
            watchdogListView.EndUpdate();
        }

        /// <summary>
        /// Add Watchdog UI Button Handler.
        /// </summary>
        private void addWatchdogButton_Click(object sender, EventArgs e)
        {
            AddWatchdogForm f = new AddWatchdogForm();
            if (DialogResult.OK == f.ShowDialog(this))
            {
                AmtWatchdogLocal.AmtWatchdog agent = new AmtWatchdogLocal.AmtWatchdog(f.AgentName, f.AgentID);
                agent.processCondition = f.AgentProcessCondition;

                string p = Properties.Resources.None;
                // This tests for null, while SyncWdFromRegistry tests Length. An empty condition
                // therefore shows as blank here but as None after a reload.
                if (f.AgentProcessCondition != null)
                    p = f.AgentProcessCondition;

                ListViewItem item = new ListViewItem(new[] { f.AgentName, f.AgentID.ToString(), p });

                // New watchdogs start enabled, which is saved as "1" in the registry string.
                item.Checked = true;
                item.Tag = agent;

                watchdogListView.Items.Add(item);
                // The registry is updated before ADD_WATCHDOG is sent, so the command always
                // follows the new value.
                SyncWdToRegistry();
                SendServiceCommand((int)OutpostService.OutpostCustomCommand.ADD_WATCHDOG);
            }
        }

        /// <summary>
        /// Edit Watchdog UI Button Handler
        /// </summary>
        private void editWatchdogButton_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this only rejects an empty selection.
            if (watchdogListView.SelectedItems.Count != 1)
                return;

            ListViewItem itm = watchdogListView.SelectedItems[0];
            AmtWatchdogLocal.AmtWatchdog a = (AmtWatchdogLocal.AmtWatchdog)itm.Tag;
            AddWatchdogForm f = new AddWatchdogForm(a);

            if (DialogResult.OK == f.ShowDialog(this))
            {
                // Changes the Tag's AmtWatchdog object in place. SyncWdToRegistry reads these
                // fields, so they must be updated before it runs.
                a.agentID = f.AgentID;
                a.name = f.AgentName;
                a.processCondition = f.AgentProcessCondition;

                // SubItems[0] is the item's own text, which is the name column.
                itm.SubItems[0].Text = f.AgentName;
                itm.SubItems[1].Text = f.AgentID.ToString();

                string p = Properties.Resources.None;
                if (f.AgentProcessCondition != null)
                    p = f.AgentProcessCondition;
                itm.SubItems[2].Text = p;

                itm.Tag = a;
                SyncWdToRegistry();
                SendServiceCommand((int)OutpostService.OutpostCustomCommand.UPDATE_WATCHDOG);
            }
        }

        /// <summary>
        /// Remove Watchdog UI Button Handler
        /// </summary>
        private void removeWatchdogButton_Click(object sender, EventArgs e)
        {
            if (watchdogListView.SelectedItems.Count != 1)
                return;

            // Removal happens only after a Yes answer. The Delete key reaches this handler too.
            if (DialogResult.Yes == MessageBox.Show(this, Properties.Resources.RemoveSelectedWatchdogQ, Properties.Resources.Watchdog, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                ListViewItem itm = watchdogListView.SelectedItems[0];
                watchdogListView.Items.Remove(itm);
                SyncWdToRegistry();
                SendServiceCommand((int)OutpostService.OutpostCustomCommand.REMOVE_WATCHDOG);
            }
        }

        /// <summary>
        /// About Display Button Handler
        /// </summary>
        private void aboutButton_Click(object sender, EventArgs e)
        {
             new AboutForm(Properties.Resources.ProductName, Properties.Resources.ProductSubName).ShowDialog(this);
        }

        /// <summary>
        /// SOL permission list selection change Handler
        /// </summary>
        private void PermissionListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Allow and Deny are enabled together, only while at least one permission row is
            // selected.
            denyButton.Enabled = allowButton.Enabled = (serialAgentPermissionsListView.SelectedItems.Count > 0);
        }

        /// <summary>
        /// SOL permission enable UI Button Handler
        /// </summary>
        private void allowButton_Click(object sender, EventArgs e)
        {
            // Applies the permission to every selected row. lvi.Index is the permission number
            // because of how UpdatePermissionsListView builds the list, and 1 means allowed.
            foreach (ListViewItem lvi in serialAgentPermissionsListView.SelectedItems)
            {
                // Update  SerialAgent permission
                SerialAgentPermissionCtl.SetPermission((SerialAgentPermissionCtl.Permissions)lvi.Index, 1 /* allowed */);
                lvi.SubItems[1].Text = Properties.Resources.Allow;
            }

            // One UPDATE_SERIAL_AGENT_PERMISSIONS command is sent after all rows change, not one
            // per row.
            SendServiceCommand((int)OutpostService.OutpostCustomCommand.UPDATE_SERIAL_AGENT_PERMISSIONS);
            // Clearing the selection raises SelectedIndexChanged, which disables both buttons
            // again.
            serialAgentPermissionsListView.SelectedItems.Clear();
        }

        /// <summary>
        /// SOL permission disable UI Button Handler
        /// </summary>
        private void denyButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in serialAgentPermissionsListView.SelectedItems)
            {

                // Update  SerialAgent permission
                SerialAgentPermissionCtl.SetPermission((SerialAgentPermissionCtl.Permissions)lvi.Index, 0 /* denied */);
                // 0 means denied. The second column shows the Deny resource text.
                lvi.SubItems[1].Text = Properties.Resources.Deny;
            }

            SendServiceCommand((int)OutpostService.OutpostCustomCommand.UPDATE_SERIAL_AGENT_PERMISSIONS);
            serialAgentPermissionsListView.SelectedItems.Clear();
        }

        /// <summary>
        /// Watchdog Selected Change Handler
        /// </summary>
        private void watchdogListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edit and Remove require a selection, and their handlers also check for exactly one.
            if (watchdogListView.SelectedItems.Count > 0)
            {
                editWatchdogButton.Enabled = true;
                removeWatchdogButton.Enabled = true;
            }
            else
            {
                editWatchdogButton.Enabled = false;
                removeWatchdogButton.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles an in-process OutpostService. The first click creates and starts it, and the
        /// second stops it, shuts it down and clears the field. The button text shows the next
        /// action.
        /// </summary>
        private void startDebugOutpostButton_Click(object sender, EventArgs e)
        {
            if (null == debugService)
            {
                debugService = new ManageabilityOutpostToolService.OutpostService();
                debugService.DebugStart(null);
                startDebugOutpostButton.Text = Properties.Resources.StopDebugOutpost;
            }
            else
            {
                startDebugOutpostButton.Text = Properties.Resources.StartDebugOutpost;
                // Stops the instance, then shuts it down, and only then sets the field to null, so
                // SendServiceCommand falls back to the installed service.
                debugService.DebugStop();
                debugService.DebugShutdown();
                debugService = null;
            }
        }

        /// <summary>
        /// Every command from this form goes through here. The target is chosen at call time by
        /// whether debugService is set.
        /// </summary>
        public void SendServiceCommand(int command)
        {
            if (null != debugService)
                debugService.DebugCustomCommand(command);
            else
                ServiceCtlClass.SendCommand(command);
        }

        /// <summary>
        /// Reuses the toggle handler to stop and shut down a running debug instance before the form
        /// closes. That handler does not use its arguments.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (null != debugService)
                startDebugOutpostButton_Click(null, null);

        }

        /// <summary>
        /// Each check-box change outside a reload saves the whole list and sends UPDATE_WATCHDOG.
        /// </summary>
        private void watchdogListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (UpdatingUI)
                return;

            SyncWdToRegistry();
            SendServiceCommand((int)OutpostService.OutpostCustomCommand.UPDATE_WATCHDOG);
        }

        /// <summary>
        /// Watchdog delete handler
        /// </summary>
        private void watchdogListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Passes null EventArgs, which removeWatchdogButton_Click does not read, so the
                // same confirmation and selection checks apply.
                removeWatchdogButton_Click(this, null);
            }
        }

        private void wgRefreshButton_Click(object sender, EventArgs e)
        {
            // Reloads from the registry, replacing the list unless the stored string is shorter
            // than 3 characters.
            SyncWdFromRegistry();
        }
    }
}
