/*
 * Exercises the Outpost control panel through a PanelDriver instance, which holds the panel form,
 * reopens it and operates its controls by field name. Results are read back from the panel's
 * labels and lists and also from the registry and service state through RegistryCtlClass and
 * ServiceCtlClass. Each check therefore confirms that a control's action reached the stored state.
 * Many tests first install and start the service, and several then connect with admin and a
 * password. Dispose leaves the cleanup to the driver.
 */
using System;
using System.Windows.Forms;
using ManageabilityControls;
using ManageabilityOutpostTool;
using ManageabilityStack;
using Xunit;
using Res = ManageabilityOutpostServiceControlPanelTool.Properties.Resources;

/// <summary>
/// The jobs of the Outpost service control panel and of its service, through the panel's own controls.
/// </summary>
public class OutpostPanelTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new class instance for each test, so each test gets its own driver and
    /// panel.
    /// </summary>
    private PanelDriver panel = new PanelDriver();

    public void Dispose() => panel.Dispose();

    /// <summary>
    /// Reads a value from the Outpost data key as text, or an empty string when the value is
    /// missing, so the checks compare strings such as True and False.
    /// </summary>
    private string Value(string name) => RegistryCtlClass.OutpostDataRegistry.GetValue(name, "").ToString();

    private void InstallAndStart()
    {
        // The service is installed before it is started, because starting needs the installed
        // service.
        panel.Click("installServiceButton");
        panel.Click("startServiceButton");
    }

    private void Connect(string password)
    {
        panel.Get<TextBox>("amtUsernameTextBox").Text = "admin";
        panel.Get<PasswordControl>("passwordControl").Text = password;
        panel.Click("connectButton");
    }

    [Fact]
    public void O1_StartShowsTheStoredState()
    {
        InstallAndStart();
        // Auto-connect and a live connection are set up before Reopen, so the new panel has to
        // read both back from the stored state.
        panel.Check("autoConnectCheckBox", true);
        Connect("P@ssw0rd");
        panel.Reopen();

        Assert.Equal(Res.StatusInstalled, panel.Text("installStateLabel"));
        Assert.Equal(Res.StatusRunning, panel.Text("serviceStateLabel"));
        Assert.Equal(Res.StatusConnected, panel.Text("connectStateLabel"));
        Assert.True(panel.Get<CheckBox>("autoConnectCheckBox").Checked);
        Assert.Equal("admin", panel.Text("amtUsernameTextBox"));
        Assert.Equal("P@ssw0rd", panel.Get<PasswordControl>("passwordControl").Text);
        Assert.Equal(8, panel.Get<ListView>("serialAgentPermissionsListView").Items.Count);
        Assert.Contains(AboutForm.VersionString, panel.Text("versionLabel"));
    }

    [Fact]
    public void O2_InstallStartStopUninstallAndAutoStart()
    {
        panel.Click("installServiceButton");
        Assert.Equal(Res.StatusInstalled, panel.Text("installStateLabel"));
        Assert.Equal(ServiceCtlClass.ServiceCtlStatus.Stopped, ServiceCtlClass.GetServiceStatus());

        // In the service key, Start 3 is the standard Windows value for demand start and 2 is the
        // value for automatic start.
        panel.Check("autoLaunchServiceCheckBox", false);
        panel.Reopen();
        Assert.False(panel.Get<CheckBox>("autoLaunchServiceCheckBox").Checked);
        Assert.Equal(3, RegistryCtlClass.GetServiceKey().GetValue("Start"));
        panel.Check("autoLaunchServiceCheckBox", true);
        Assert.Equal(2, RegistryCtlClass.GetServiceKey().GetValue("Start"));

        panel.Click("startServiceButton");
        Assert.Equal(ServiceCtlClass.ServiceCtlStatus.Running, ServiceCtlClass.GetServiceStatus());
        Assert.Equal(Res.StatusRunning, panel.Text("serviceStateLabel"));

        panel.Click("stopServiceButton");
        Assert.Equal(ServiceCtlClass.ServiceCtlStatus.Stopped, ServiceCtlClass.GetServiceStatus());
        Assert.Equal(Res.StatusNotRunning, panel.Text("serviceStateLabel"));

        panel.Click("uninstallServiceButton");
        Assert.Equal(ServiceCtlClass.ServiceCtlStatus.NotInstalled, ServiceCtlClass.GetServiceStatus());
        Assert.Equal(Res.StatusNotInstalled, panel.Text("installStateLabel"));
    }

    [Fact]
    public void O3_ConnectAndDisconnectTheLocalDevice()
    {
        InstallAndStart();
        Connect("P@ssw0rd");
        Assert.Equal(Res.StatusConnected, panel.Text("connectStateLabel"));
        // The connection state is stored as the text True or False.
        Assert.Equal("True", Value("Connected"));
        // The PasswordBin bytes, read as UTF-16, must not equal the typed password, so the
        // password is not stored as plain Unicode text.
        Assert.NotEqual("P@ssw0rd", System.Text.Encoding.Unicode.GetString((byte[])RegistryCtlClass.OutpostDataRegistry.GetValue("PasswordBin")));

        panel.Click("disconnectButton");
        Assert.Equal(Res.StatusNotConnected, panel.Text("connectStateLabel"));
        Assert.Equal("False", Value("Connected"));
    }

    [Fact]
    public void O3_WrongPasswordEndsInTheConnectionError()
    {
        InstallAndStart();
        string[] shown = new string[1];
        // The message box text is captured so that its title prefix can be checked. After the
        // failure the connect button is enabled again.
        PanelDriver.AnswerMessageBox(DialogResult.OK, shown);
        Connect("wrong");
        Assert.StartsWith(Res.ConnectionErrorTitle, shown[0]);
        Assert.Equal(Res.StatusNotConnected, panel.Text("connectStateLabel"));
        Assert.True(panel.Get<Button>("connectButton").Enabled);
    }

    [Fact]
    public void O4_AutoConnectConnectsWhenTheServiceStarts()
    {
        InstallAndStart();
        Connect("P@ssw0rd");
        panel.Check("autoConnectCheckBox", true);
        Assert.Equal("True", Value("ConnectAutomatic"));
        // Stopping the service sets Connected to False. With ConnectAutomatic True, the restarted
        // service has to set it to True again within the wait limit.
        panel.Click("stopServiceButton");
        Assert.Equal("False", Value("Connected"));

        panel.Click("startServiceButton");
        Assert.True(RegistryCtlClass.WaitForStringValue("Connected", "True", 10));
    }

    [Fact]
    public void O5_SerialAgentAndItsPermissions()
    {
        InstallAndStart();
        panel.Check("useSerialAgentCheckBox", true);
        Assert.Equal("True", Value("SerialAgent"));
        panel.Check("useSerialAgentCheckBox", false);
        Assert.Equal("False", Value("SerialAgent"));

        ListView list = panel.Get<ListView>("serialAgentPermissionsListView");
        PanelDriver.Show(list);
        list.Items[2].Selected = true;
        Application.DoEvents();
        panel.Click("denyButton");
        // Deny stores 0 and Allow stores 1 for permission 2, the list's second column follows each
        // change, and the Allow survives Reopen.
        Assert.Equal(0, SerialAgentPermissionCtl.GetPermission((SerialAgentPermissionCtl.Permissions)2));
        Assert.Equal(Res.Deny, list.Items[2].SubItems[1].Text);
        list.Items[2].Selected = true;
        Application.DoEvents();
        panel.Click("allowButton");
        Assert.Equal(1, SerialAgentPermissionCtl.GetPermission((SerialAgentPermissionCtl.Permissions)2));

        panel.Reopen();
        Assert.Equal(Res.Allow, panel.Get<ListView>("serialAgentPermissionsListView").Items[2].SubItems[1].Text);
    }

    private void AddWatchdog(string name, string process)
    {
        // The dialog handler is registered before the add click. A null process leaves
        // processCheckBox unchecked and the process text untouched.
        PanelDriver.WhenShown<AddWatchdogForm>(f =>
        {
            PanelDriver.Get<TextBox>(f, "nameTextBox").Text = name;
            PanelDriver.Get<CheckBox>(f, "processCheckBox").Checked = process != null;
            if (process != null) PanelDriver.Get<TextBox>(f, "processTextBox").Text = process;
            PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
        });
        panel.Click("addWatchdogButton");
    }

    [Fact]
    public void O6_WatchdogsAddEditDisableRemove()
    {
        ListView list = panel.Get<ListView>("watchdogListView");
        AddWatchdog("Backup", "backup.exe");
        Assert.Single(list.Items);
        // In WatchdogsEx each watchdog appears between tildes as name, process and then 1 or 0.
        // The later checks show 1 changing to 0 when the watchdog is unchecked.
        Assert.Contains("~Backup~backup.exe~1~", Value("WatchdogsEx"));

        list.Items[0].Selected = true;
        Application.DoEvents();
        PanelDriver.WhenShown<AddWatchdogForm>(f =>
        {
            PanelDriver.Get<TextBox>(f, "nameTextBox").Text = "Mail";
            PanelDriver.Get<CheckBox>(f, "processCheckBox").Checked = false;
            PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
        });
        panel.Click("editWatchdogButton");
        // Editing it to have no process shows None in the process column and leaves the stored
        // process field empty.
        Assert.Equal(Res.None, list.Items[0].SubItems[2].Text);
        Assert.Contains("~Mail~~1~", Value("WatchdogsEx"));

        // Unchecking the item is saved at once, before Reopen, and the new panel shows the item
        // unchecked.
        list.Items[0].Checked = false;
        Application.DoEvents();
        Assert.Contains("~Mail~~0~", Value("WatchdogsEx"));
        panel.Reopen();
        list = panel.Get<ListView>("watchdogListView");
        Assert.False(list.Items[0].Checked);

        list.Items[0].Selected = true;
        Application.DoEvents();
        PanelDriver.AnswerMessageBox(DialogResult.Yes);
        panel.Click("removeWatchdogButton");
        Assert.Empty(list.Items);
        // With the only watchdog removed, the stored list reads as an empty string.
        Assert.Equal("", Value("WatchdogsEx"));
    }

    [Fact]
    public void O7_DebugServiceRunsInThePanel()
    {
        panel.Click("startDebugOutpostButton");
        Assert.Equal(Res.StopDebugOutpost, panel.Text("startDebugOutpostButton"));
        // While the debug service runs inside the panel, a custom command sent through the form
        // takes effect in the registry.
        panel.Form.SendServiceCommand((int)ManageabilityOutpostToolService.OutpostService.OutpostCustomCommand.ENABLE_SERIAL_AGENT);
        Assert.Equal("True", Value("SerialAgent"));
        panel.Click("startDebugOutpostButton");
        Assert.Equal(Res.StartDebugOutpost, panel.Text("startDebugOutpostButton"));

        // The About window is closed as soon as it appears. After closeButton the panel form is no
        // longer visible.
        PanelDriver.WhenShown<AboutForm>(f => f.Close());
        panel.Click("aboutButton");
        panel.Click("closeButton");
        Assert.False(panel.Form.Visible);
    }

    [Fact]
    public void S1_ServiceIsTheLocalAgentOfEnabledWatchdogs()
    {
        InstallAndStart();
        Connect("P@ssw0rd");
        AddWatchdog("Always", null);
        AddWatchdog("Never", "no-such-process");
        // Column 1 of each watchdog row holds its GUID, which is the key used to look up
        // heartbeats.
        Guid always = Guid.Parse(panel.Get<ListView>("watchdogListView").Items[0].SubItems[1].Text);
        Guid never = Guid.Parse(panel.Get<ListView>("watchdogListView").Items[1].SubItems[1].Text);

        // Within the wait limit, the watchdog with no process must send heartbeats to the device
        // at localhost port 16992. The one watching no-such-process must send none.
        AmtDevice device = AmtDevice.Find("localhost", 16992);
        Assert.True(PanelDriver.WaitFor(() => device.WatchdogHeartbeats.ContainsKey(always), 15));
        Assert.False(device.WatchdogHeartbeats.ContainsKey(never));
    }
}
