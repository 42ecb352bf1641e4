/*
 * Covers four Director jobs through the main form. Small helpers read a label's text or one column
 * of a list by control name. CertificatesShownBy queues a handler for the next certificate viewer,
 * runs the action that opens it and returns the names listed. Dialog handlers are registered
 * before the click that opens each modal dialog, since that click would not return first. D6 reads
 * a TLS device's security profile and refreshes it after a separate connection changes it. D7
 * toggles zero-touch mode and manages hashes. D8 drives One-Touch keys through generation,
 * deletion, export and the USB viewer. D9 runs the hello server against a device and a bare
 * client.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ManageabilityDirectorTool;
using ManageabilityStack;
using Xunit;
using Res = ManageabilityDirectorTool.Properties.Resources;

/// <summary>
/// The Director's jobs D6-D9: a device's security profile, its zero-touch settings, the One-Touch keys and the hello
/// server, through the MainForm's own controls and dialogs.
/// </summary>
public partial class DirectorTests
{
    private string Label(string name) => Get<Label>(name).Text;

    /// <summary>
    /// Returns one column's text from each row; column 0 is the item text, since SubItems[0] holds
    /// it.
    /// </summary>
    private string[] Column(string list, int column) => Get<ListView>(list).Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();

    private static string[] CertificatesShownBy(Action open)
    {
        string[] names = null;
        // The handler reads the list and closes the viewer, so the click inside open can return
        // with names already set.
        PanelDriver.WhenShown<CertificateViewerForm>(f => { names = PanelDriver.Get<ListView>(f, "certListView").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); f.Close(); });
        open();
        return names;
    }

    [Fact]
    public void D6_TheSecurityProfileShowsTheDeviceRefreshesAndOpensItsCertificates()
    {
        AddTlsDevice();
        // The first child of the first device node is the page whose labels are read below.
        Select(Network.Nodes[0].Nodes[0]);
        Assert.Equal(Res.SOL, Label("spEnabledInterfacesLabel"));
        Assert.Equal(Res.TLSSecurityConsoleAgentAuthentication, Label("spTlsAuthLabel"));
        // Certificate name, trusted-certificate count and trusted FQDN, checked in one assert.
        Assert.Equal(new[] { "mobile-lab", "2", "provisioning.lab.example" }, new[] { Label("spTlsCertLabel"), Label("spTrustedCertLabel"), Label("trustedFqdnLabel") });
        // The key lengths are joined by a comma and a space, with the resource suffix appended
        // directly.
        Assert.Equal("1024, 2048" + Res.Label_bytes, Label("spSupportedKeyLengthsLabel"));
        Assert.Equal(new[] { "2", "65" }, new[] { Label("spActivePowerPackLabel"), Label("spWonSleepTimerLabel2") });
        PanelDriver.Show(Get<GroupBox>("powerSavingGroupBox3"));
        Assert.True(Get<GroupBox>("powerSavingGroupBox3").Visible);

        // A separate connection changes the interfaces outside the form, so the label only follows
        // after the refresh click.
        AmtSystem other = new AmtSystem("127.0.0.3", 16993, "admin", "Secret#2", false, false);
        other.Connect();
        // Connect returns before the state changes, so the test polls for Connected.
        Assert.True(PanelDriver.WaitFor(() => other.State == AmtSystemObjState.Connected, 5));
        other.SecurityAdmin.SetEnabledInterfaces(new AmtSecurityAdmin.EnabledInterfaces { WebUI = true, SerialOverLAN = true });
        Click("settingsRefreshButton");
        Assert.Equal(Res.WebInterface + ", " + Res.SOL, Label("spEnabledInterfacesLabel"));
        // SOL alone again puts the interfaces back as the first check found them, for later tests.
        other.SecurityAdmin.SetEnabledInterfaces(new AmtSecurityAdmin.EnabledInterfaces { SerialOverLAN = true });

        Assert.Equal(new[] { "mobile-lab" }, CertificatesShownBy(() => Click("secProfileViewCertButton")));
        // Two trusted roots in this order, matching the count of 2 shown on the label above.
        Assert.Equal(new[] { "Lab Root CA", "Lab Backup Root CA" }, CertificatesShownBy(() => Click("secProfileViewTrustedCertButton")));
    }

    private static void AddHash(string name, string hash, string[] message = null)
    {
        // With a message array, the error from a refused hash is captured and the handler closes
        // the dialog itself after the refused OK.
        PanelDriver.WhenShown<AddCertificateHashForm>(f =>
        {
            PanelDriver.Get<TextBox>(f, "nameTextBox").Text = name;
            PanelDriver.Get<TextBox>(f, "hashTextBox").Text = hash;
            if (message != null) PanelDriver.AnswerMessageBox(DialogResult.OK, message);
            Press(f, "okButton");
            if (message != null) f.Close();
        });
    }

    private void SelectHash(string name)
    {
        // Selects the matching row and deselects every other, so the buttons act on one hash;
        // DoEvents lets the selection handlers run.
        foreach (ListViewItem item in Get<ListView>("ztcCertHashListView").Items) item.Selected = item.Text == name;
        Application.DoEvents();
    }

    [Fact]
    public void D7_ZeroTouchModeIsToggledAndHashesAddedDisabledAndRemoved()
    {
        AddTlsDevice();
        Select(Network.Nodes[0].Nodes[1]);
        string mode = Label("zeroTouchStatusLabel");
        Click("setRemoteConfigButton");
        // Whatever mode the device starts in, one click must flip it and the second must restore
        // it.
        Assert.Equal(mode == Res.ZT_Status_Enabled ? Res.ZT_Status_Disabled : Res.ZT_Status_Enabled, Label("zeroTouchStatusLabel"));
        Click("setRemoteConfigButton");
        Assert.Equal(mode, Label("zeroTouchStatusLabel"));

        string[] message = new string[1];
        // "12 34 XY" is short and not hexadecimal, so the captured error names the 40-digit rule.
        AddHash("Lab CA", "12 34 XY", message);
        Click("addZtcHashButton");
        Assert.Contains("40 hexadecimal digits", message[0]);
        AddHash("Lab CA", "A1B2C3D4E5F60718293A4B5C6D7E8F9001122334");
        Click("addZtcHashButton");
        // Spaced lowercase input is listed with the spaces gone and the letters upper-cased, as
        // the column check shows.
        AddHash("Backup CA", "00 11 22 33 44 55 66 77 88 99 aa bb cc dd ee ff 00 11 22 33");
        Click("addZtcHashButton");
        Assert.Contains("00112233445566778899AABBCCDDEEFF00112233", Column("ztcCertHashListView", 2));

        SelectHash("Lab CA");
        Click("ztcHashToggleButton");
        Assert.Equal(Res.ZT_Cert_Disabled, Get<ListView>("ztcCertHashListView").Items.Cast<ListViewItem>().Single(i => i.Text == "Lab CA").SubItems[1].Text);
        SelectHash("Backup CA");
        // Yes answers the removal confirmation.
        PanelDriver.AnswerMessageBox(DialogResult.Yes);
        Click("removeZtcHashButton");
        Assert.DoesNotContain("Backup CA", Column("ztcCertHashListView", 0));

        SelectHash("*Example Trust Root");
        // The confirmation is caught as a form whose type name contains "MessageBox"; the handler
        // queues the answer to the error box that follows, capturing its text, then confirms with
        // Yes.
        PanelDriver.WhenShown<Form>(f => f.GetType().Name.Contains("MessageBox"), f => { PanelDriver.AnswerMessageBox(DialogResult.OK, message); f.DialogResult = DialogResult.Yes; });
        Click("removeZtcHashButton");
        // The error text is the resource prefix followed by the NotPermitted status, and the
        // starred entry stays listed.
        Assert.Contains(Res.MsgBox_Del_Hash_Err + AmtCallStatus.NotPermitted, message[0]);
        Assert.Contains("*Example Trust Root", Column("ztcCertHashListView", 0));
    }

    private void GenerateKey(string name, string password, string[] message = null, string template = null)
    {
        Select(Get<TreeNode>("provisioningKeysNode"));
        // With a message array, OK is pressed on the empty form first to capture the validation
        // error; then name, password and an optional template are filled in and OK pressed again.
        PanelDriver.WhenShown<KeyGeneratorForm>(f =>
        {
            if (message != null)
            {
                PanelDriver.AnswerMessageBox(DialogResult.OK, message);
                Press(f, "okButton");
            }
            PanelDriver.Get<TextBox>(f, "nameTextBox").Text = name;
            PanelDriver.Get<TextBox>(f, "passwordTextBox").Text = password;
            if (template != null) PanelDriver.Get<ComboBox>(f, "templateComboBox").SelectedItem = template;
            Press(f, "okButton");
        });
        Click("generateKeyButton");
    }

    private void SelectKeys(params string[] pids)
    {
        // Selects only the rows whose PID is in pids.
        foreach (ListViewItem item in Get<ListView>("provisioningKeysListView").Items) item.Selected = pids.Contains(item.Text);
        Application.DoEvents();
    }

    private void ExportKeys(string file)
    {
        PanelDriver.WhenShown<ExportSetupKeysForm>(f =>
        {
            PanelDriver.Get<TextBox>(f, "fileTextBox").Text = file;
            Press(f, "exportButton");
        });
        Click("exportKeysButton");
    }

    [Fact]
    public void D8_OneTouchKeysAreGeneratedOpenedDeletedExportedAndReadBack()
    {
        string[] message = new string[1];
        // The first call checks the no-name error before its key is made; both calls add a key, so
        // two PIDs follow.
        GenerateKey("Lab desktop", "Prov#1", message);
        Assert.Contains("Give the key a name", message[0]);
        GenerateKey("Spare", "Spare#2");
        string[] pids = Column("provisioningKeysListView", 0);
        Assert.Equal(2, pids.Length);

        string opened = null;
        PanelDriver.WhenShown<KeyGeneratorForm>(f => { opened = PanelDriver.Get<TextBox>(f, "nameTextBox").Text; f.Close(); });
        SelectKeys(pids[0]);
        Click("openKeyButton");
        // The opened dialog's name field must show the key's ConfigurationProfile, looked up by
        // PID in the form's key store.
        Assert.Equal(form.provisioningKeyStore.Keys.Values.Cast<AmtProvisioningKey>().Single(k => k.Pid == pids[0]).ConfigurationProfile, opened);

        SelectKeys(pids[1]);
        // OK answers the delete confirmation; only pids[1] is selected, so pids[0] remains.
        PanelDriver.AnswerMessageBox(DialogResult.OK);
        Click("deleteKeysButton");
        Assert.Equal(new[] { pids[0] }, Column("provisioningKeysListView", 0));

        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        SelectKeys(pids[0]);
        ExportKeys(file);
        string[][] read = null;
        // The USB viewer reads the exported file back, and its single row holds the PID, the value
        // from column 2, "Free" and "Pending".
        PanelDriver.WhenShown<UsbSetupViewerForm>(f =>
        {
            PanelDriver.AnswerFileDialog(file, "Open");
            Press(f, "openButton");
            read = PanelDriver.Get<ListView>(f, "keysListView").Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
            f.Close();
        });
        Menu("uSBSetupFileViewerToolStripMenuItem");
        Assert.Equal(new[] { pids[0], Column("provisioningKeysListView", 2)[0], "Free", "Pending" }, Assert.Single(read));
        File.Delete(file);

        // Hiding keys retitles column 2 with the security-profile heading and blanks it; unhiding
        // brings back the value the USB file held.
        Get<CheckBox>("hideKeysCheckBox").Checked = true;
        Assert.Equal(Res.ListViewTitleSecurityProfile, Get<ListView>("provisioningKeysListView").Columns[2].Text);
        Assert.Equal("", Column("provisioningKeysListView", 2)[0]);
        Get<CheckBox>("hideKeysCheckBox").Checked = false;
        Assert.Equal(read[0][1], Column("provisioningKeysListView", 2)[0]);
    }

    /// <summary>
    /// Column 1 of the server list holds the log text.
    /// </summary>
    private string[] ServerLog() => Column("provisioningServerListView", 1);

    [Fact]
    public void D9_TheHelloServerSetsUpTheDeviceWhoseKeyMatchesAndLogsEachStep()
    {
        Select(Get<TreeNode>("provisioningServerNode"));
        Assert.Equal(Res.provServer_Active, Label("provServerStateLabel"));
        // The first click stops the active server and relabels the button; the second click starts
        // it again.
        Click("provServerButton");
        Assert.Equal(new[] { Res.provServer_Disabled, Res.provServer_Start_Server }, new[] { Label("provServerStateLabel"), Get<Button>("provServerButton").Text });
        // helloServer may be null once stopped, so either null or not listening is accepted.
        Assert.False(form.helloServer != null && form.helloServer.IsListening);
        Click("provServerButton");
        Assert.Equal(Res.provServer_Active, Label("provServerStateLabel"));

        Select(Get<TreeNode>("securityTemplatesNode"));
        // A template is added first so the key can name it in the generator.
        Click("addSecurityTemplateButton");
        GenerateKey("Lab desktop", "Prov#1", template: "New Template");
        string pid = Column("provisioningKeysListView", 0)[0];
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        SelectKeys(pid);
        ExportKeys(file);
        AmtDevice device = AmtDevice.Find("127.0.0.7", 16992);
        // After pointing the device at the form's listening port and giving it the exported file,
        // the test only waits, so the setup follows from these two assignments.
        device.HelloServer = new IPEndPoint(IPAddress.Loopback, form.helloServer.ListenPort);
        device.UsbSetupFile = file;
        // Waits up to 20 for four log lines and a new network node.
        Assert.True(PanelDriver.WaitFor(() => ServerLog().Length == 4 && Network.Nodes[0].Nodes.Count > 0, 20));
        Assert.Equal(new[] { "Hello from 127.0.0.7, PID " + pid, "Set up 127.0.0.7 with the key Lab desktop (" + pid + ")", "Added 127.0.0.7 to the network",
            string.Format(Res.Config_With_Profile, "127.0.0.7", "New Template") }, ServerLog());
        // Once setup is done, the second line of the exported file must end in " 1".
        Assert.EndsWith(" 1", File.ReadAllLines(file)[1]);
        File.Delete(file);
        Assert.Equal("127.0.0.7 / admin", Network.Nodes[0].Text);
        Select(Network.Nodes[0]);
        Assert.Equal(Res.ProvMode_Post_Setup, Label("provisioningStateLabel"));

        using (TcpClient client = new TcpClient(new IPEndPoint(IPAddress.Parse("127.0.0.9"), 0)))
        {
            client.Connect(IPAddress.Loopback, form.helloServer.ListenPort);
            // 32 bytes: 24 zero bytes then eight ASCII characters that no key's PID matches, which
            // the viewer later shows as "ZZZZ-9999".
            client.GetStream().Write(new byte[24].Concat(System.Text.Encoding.ASCII.GetBytes("ZZZZ9999")).ToArray(), 0, 32);
        }
        // Six lines: the four from the setup plus two from this connection, the last naming the
        // unmatched address.
        Assert.True(PanelDriver.WaitFor(() => ServerLog().Length == 6, 5));
        Assert.Equal("No One-Touch key has the PID of 127.0.0.9", ServerLog()[5]);

        Menu("provisioningServerToolStripMenuItem");
        HelloViewerForm viewer = Application.OpenForms.OfType<HelloViewerForm>().Single();
        // Column 2 of the hello viewer lists one PID for each hello received, in arrival order.
        Assert.Equal(new[] { pid, "ZZZZ-9999" }, PanelDriver.Get<ListView>(viewer, "helloListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
        viewer.Close();

        Select(Get<TreeNode>("provisioningServerNode"));
        Click("clearServerLogButton");
        Assert.Empty(ServerLog());
        // The test ends with the server stopped.
        Click("provServerButton");
        Assert.Equal(Res.provServer_Disabled, Label("provServerStateLabel"));
    }
}
