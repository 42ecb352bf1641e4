/*
 * Drives the Director's MainForm from xUnit, looking up its controls, menu items and handlers by
 * field or method name and operating them as a user would. Before each test, the constructor
 * deletes every saved registry value, writes a free TCP port as ProvisioningPort and opens a new
 * form. Dispose closes the form and calls ForgetSetup. The helpers build on one another: Select
 * sets the tree selection, AddByHand and Discover select the Network node before they act, and
 * Connect waits until the device reports Connected and its node has children. Reopen replaces the
 * form, so a test can check what survives a restart through the saved settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ManageabilityControls;
using ManageabilityDirectorTool;
using ManageabilityStack;
using Microsoft.Win32;
using Xunit;
using Res = ManageabilityDirectorTool.Properties.Resources;

/// <summary>
/// The Director's jobs D1-D5 and D14, through its MainForm's own controls, menus and dialogs, on the device stand-in.
/// </summary>
public partial class DirectorTests : IDisposable
{
    /// <summary>
    /// Open assigns a new instance here on every Reopen, and Get looks controls up on the current
    /// instance each time, so helpers never reach controls of a closed form.
    /// </summary>
    private MainForm form;

    /// <summary>
    /// The Director's saved settings: the key that its own code gets as Application.UserAppDataRegistry.
    /// </summary>
    private static readonly RegistryKey saved = PanelDriver.Get<RegistryKey>(new MainForm(new string[0]).provisioningKeyStore, "reg");

    /// <summary>
    /// Starts from empty saved settings.
    /// </summary>
    public DirectorTests()
    {
        // This deletes only values, not subkeys, so no computers, addresses or log lines from an
        // earlier test reach the new form.
        foreach (string name in saved.GetValueNames()) saved.DeleteValue(name);
        // Binding to port 0 lets the operating system choose a free port. The listener is stopped
        // again before the form opens, so the form can use that port number instead of a fixed
        // one.
        System.Net.Sockets.TcpListener port = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Any, 0);
        port.Start();
        saved.SetValue("ProvisioningPort", ((System.Net.IPEndPoint)port.LocalEndpoint).Port);
        port.Stop();
        Open();
    }

    public void Dispose()
    {
        // Close is skipped when the test has already closed the form, as D14 does from its menu,
        // but Dispose still runs in either case.
        if (!form.IsDisposed) form.Close();
        form.Dispose();
        // Runs the cleanup that the rest of this partial class defines, after the form is gone.
        ForgetSetup();
    }

    private void Open()
    {
        form = new MainForm(new string[0]);
        form.Show();
        // DoEvents lets the pending show and load messages run, so the form's startup work is done
        // before a test reads any control.
        Application.DoEvents();
    }

    private void Reopen()
    {
        // The old instance is closed and disposed before the new one opens, so the new form sees
        // only what reached the saved settings.
        form.Close();
        form.Dispose();
        Open();
    }

    private T Get<T>(string field) => PanelDriver.Get<T>(form, field);

    private void Click(string button) => PanelDriver.Click(Get<Button>(button));

    private static void Press(Form f, string button) => PanelDriver.Get<Button>(f, button).PerformClick();

    private void Menu(string item)
    {
        Get<ToolStripMenuItem>(item).PerformClick();
        Application.DoEvents();
    }

    /// <summary>
    /// Each child of this Network node is an added computer, with its AmtSystem object in Tag,
    /// which is what Computer casts.
    /// </summary>
    private TreeNode Network => form.rootNode;

    private void Select(TreeNode node)
    {
        Get<TreeView>("mainTreeView").SelectedNode = node;
        Application.DoEvents();
    }

    private AmtSystem Computer(int i) => (AmtSystem)Network.Nodes[i].Tag;

    private void AddByHand(string host, string password)
    {
        Select(Network);
        // The answers for the add dialog are registered before the click that opens it.
        PanelDriver.AnswerAddSystem(host, password);
        Click("manualAddButton");
    }

    private void Discover(string start, string end)
    {
        Select(Network);
        Get<TextBox>("discoveryStartAddrTextBox").Text = start;
        Get<TextBox>("discoveryEndAddrTextBox").Text = end;
        Click("startDiscoveryButton");
        // When a scan finishes, the start button's text goes back to Discovery_Start. WaitFor
        // polls for that text, with a limit of 10.
        Assert.True(PanelDriver.WaitFor(() => Get<Button>("startDiscoveryButton").Text == Res.Discovery_Start, 10));
    }

    private void Connect(int i)
    {
        Select(Network.Nodes[i]);
        Click("connectButton");
        // It waits for child nodes as well as the Connected state, so the device's sub-nodes exist
        // before a test reads Nodes[0] below the computer.
        Assert.True(PanelDriver.WaitFor(() => Computer(i).State == AmtSystemObjState.Connected && Network.Nodes[i].Nodes.Count > 0, 20));
        Application.DoEvents();
    }

    /// <summary>
    /// Discovers the device that takes TLS, adds it and connects it.
    /// </summary>
    private void AddTlsDevice()
    {
        Discover("127.0.0.3", "127.0.0.3");
        Get<ListView>("discoveryListView").Items[0].Selected = true;
        PanelDriver.AnswerAddSystem(null, "Secret#2");
        Click("addDiscoveredButton");
        Connect(0);
    }

    [Fact]
    public void D1_StartShowsTheTreeAndBringsBackWhatWasSaved()
    {
        // Nodes[0] is the top group, whose four children must appear in this order; Nodes[1] is
        // Network.
        Assert.Equal(new[] { Res.TreeNode_Cert_Mgr, Res.TreeNode_Template, Res.TreeNode_1_Touch, Res.TreeNode_0_Touch },
            Get<TreeView>("mainTreeView").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal(Res.TreeNode_Network, Get<TreeView>("mainTreeView").Nodes[1].Text);
        Assert.True(Get<Panel>("masterDiscoveryPanel").Visible);
        Assert.Contains(AboutForm.VersionString, Get<StatusStrip>("statusStrip1").Items[0].Text);
        Assert.True(form.helloServer.IsListening);

        // Four kinds of saved state are changed before Reopen: a computer, the discovery start
        // address, a log line and a hello message. The checks after Reopen expect each one back.
        AddByHand("localhost", "P@ssw0rd");
        Get<TextBox>("discoveryStartAddrTextBox").Text = "127.0.0.1";
        form.AddProvisioningServerLog("Logged");
        form.HelloMsgList.Add(new AmtHelloServer.AmtHello(new byte[32], new System.Net.IPEndPoint(0x0100007F, 9971)));
        Reopen();

        Assert.Equal("localhost / admin", Network.Nodes[0].Text);
        Assert.Equal("P@ssw0rd", Computer(0).Password);
        Assert.Equal("127.0.0.1", Get<TextBox>("discoveryStartAddrTextBox").Text);
        Assert.Equal("Logged", Get<ListView>("provisioningServerListView").Items[0].SubItems[1].Text);
        Assert.Single(form.HelloMsgList);
        Assert.True(form.helloServer.IsListening);
        // The first call takes the single-instance slot, so a second call from the same process is
        // refused.
        Assert.True(ManageabilityDirectorTool.Program.OneInstanceOnly());
        Assert.False(ManageabilityDirectorTool.Program.OneInstanceOnly());
    }

    [Fact]
    public void D1_ASavedListThatCannotBeReadIsDroppedOnce()
    {
        form.Close();
        // The three bytes give the form a saved computer list that it cannot read. The form is
        // closed first, so no form is open while the value is written.
        saved.SetValue("SystemsSettings2", new byte[] { 1, 2, 3 });
        string[] text = new string[1];
        PanelDriver.AnswerMessageBox(DialogResult.OK, text);
        Open();
        // The message box appears during startup, so the test waits for its text instead of
        // reading it right after Open.
        Assert.True(PanelDriver.WaitFor(() => text[0] != null, 5));
        Assert.StartsWith(Res.MainForm_RegSetting, text[0]);
        // After the warning the unreadable value has been deleted, which is why the warning comes
        // only once, and the tree starts empty.
        Assert.Null(saved.GetValue("SystemsSettings2"));
        Assert.Empty(Network.Nodes);
    }

    [Fact]
    public void D2_DiscoveryFindsTheDevicesAndAddsOne()
    {
        // A start address above the end address makes an empty range, and the start button is
        // disabled for it.
        Get<TextBox>("discoveryStartAddrTextBox").Text = "127.0.0.5";
        Get<TextBox>("discoveryEndAddrTextBox").Text = "127.0.0.1";
        Assert.False(Get<Button>("startDiscoveryButton").Enabled);

        // Only .1 and .3 of the five addresses answer. Each entry reads as address, dash
        // separator, version.
        Discover("127.0.0.1", "127.0.0.5");
        ListView found = Get<ListView>("discoveryListView");
        Assert.Equal(new[] { "127.0.0.1" + Res.DashSeperator + "Version 3.2.1", "127.0.0.3" + Res.DashSeperator + "Version 4.0.0" },
            found.Items.Cast<ListViewItem>().Select(i => i.Text));
        Assert.Equal("Activated", found.Items[1].SubItems[2].Text);
        // Resolving names replaces the address at the start of the entry's text with the host
        // name.
        Menu("resolveNamesToolStripMenuItem");
        Assert.StartsWith("mobile-lab", found.Items[1].Text);

        found.Items[1].Selected = true;
        Application.DoEvents();
        PanelDriver.AnswerAddSystem(null, "Secret#2");
        Click("addDiscoveredButton");
        Assert.Equal("mobile-lab / admin", Network.Nodes[0].Text);
        // UseTls and AmtRev 4 come from the discovered entry; the dialog supplies only the
        // password.
        Assert.True(Computer(0).UseTls);
        Assert.Equal(4, Computer(0).AmtRev);
    }

    [Fact]
    public void D3_AddRemoveClearAndTheLimitOfTwenty()
    {
        AddByHand("127.0.0.1", "P@ssw0rd");
        AddByHand("localhost", "P@ssw0rd");
        Assert.Equal(2, Network.Nodes.Count);

        // mainTreeView_KeyDown is not public, so it is invoked through reflection with a Delete
        // key event. The registered Yes answers the removal prompt.
        Select(Network.Nodes[0]);
        PanelDriver.AnswerMessageBox(DialogResult.Yes);
        form.GetType().GetMethod("mainTreeView_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(form, new object[] { null, new KeyEventArgs(Keys.Delete) });
        Assert.Equal("localhost / admin", Assert.Single(Network.Nodes.Cast<TreeNode>()).Text);

        // Together with localhost, hosts 2 to 20 bring the count to 20. The 21st add is refused,
        // with a message that starts with Error.
        for (int i = 2; i <= 20; i++) AddByHand("host" + i, "x");
        string[] text = new string[1];
        PanelDriver.AnswerMessageBox(DialogResult.OK, text);
        AddByHand("host21", "x");
        Assert.Equal(20, Network.Nodes.Count);
        Assert.StartsWith("Error", text[0]);

        Select(Network);
        PanelDriver.AnswerMessageBox(DialogResult.OK);
        // Clear All asks for confirmation, which the OK registered above answers. Reopen then
        // checks that the empty list is what was saved.
        Menu("clearAllEntriesToolStripMenuItem");
        Assert.Empty(Network.Nodes);
        Reopen();
        Assert.Empty(Network.Nodes);
    }

    [Fact]
    public void D4_ConnectShowsTheDeviceTogglesItsWebInterfaceAndDisconnects()
    {
        AddByHand("localhost", "P@ssw0rd");
        // After connecting, the labels show what the device reported, and the first child node is
        // the security profile.
        Connect(0);
        Assert.Equal(Res.ConnBtn_Disconn, Get<Button>("connectButton").Text);
        Assert.Equal("3.2.1", Get<Label>("iamtVersionLabel").Text);
        Assert.Equal("1.02", Get<Label>("biosVersionLabel").Text);
        Assert.Equal("localhost", Get<Label>("computerNameDomainLabel").Text);
        Assert.Equal(Res.ProvisionSmallBuisness, Get<Label>("provisioningModeLabel").Text);
        Assert.Equal(Res.ProvMode_In_Setup, Get<Label>("provisioningStateLabel").Text);
        Assert.Equal(Res.TreeNode_Sec_Prof, Network.Nodes[0].Nodes[0].Text);

        // Each click flips the web interface state, so two clicks bring it back to enabled.
        Click("webUiToggleButton");
        Assert.Equal(Res.Node_AMTSys_Disabled, Get<Label>("webUiEnabledLabel").Text);
        Click("webUiToggleButton");
        Assert.Equal(Res.Node_AMTSys_Enabled, Get<Label>("webUiEnabledLabel").Text);

        // Double-clicking the connected node disconnects it. The labels then read Label_NA and the
        // node's children are removed.
        form.GetType().GetMethod("mainTreeView_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, null });
        Assert.True(PanelDriver.WaitFor(() => Get<Label>("iamtVersionLabel").Text == Res.Label_NA, 5));
        Assert.Empty(Network.Nodes[0].Nodes);

        // With a wrong password the connect attempt fails, the button goes back to its Connect
        // text and the state stays Disconnected.
        Get<TextBox>("passwordTextBox").Text = "wrong";
        Click("connectButton");
        Assert.True(PanelDriver.WaitFor(() => Get<Button>("connectButton").Text == Res.ConnBtn_Conn, 5));
        Assert.Equal(AmtSystemObjState.Disconnected, Computer(0).State);
    }

    [Fact]
    public void D4_TheTlsPadlockShowsAndSavesTheDeviceCertificate()
    {
        AddTlsDevice();
        Assert.Equal("mobile-lab.lab.example", Get<Label>("computerNameDomainLabel").Text);
        Assert.True(Get<PictureBox>("padlockPictureBox").Visible);

        string[] subject = new string[1];
        // The certificate window is a plain Form titled Certificate whose first control is a
        // ListView. Its first row's second column holds the subject.
        PanelDriver.WhenShown<Form>(f => f.Text == "Certificate", f => { subject[0] = ((ListView)f.Controls[0]).Items[0].SubItems[1].Text; f.Close(); });
        Get<ToolStripMenuItem>("showCertificateToolStripMenuItem").PerformClick();
        Assert.Contains("CN=mobile-lab", subject[0]);

        // A name built from a new GUID keeps the file from clashing with any file already in the
        // temp folder.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cer");
        PanelDriver.AnswerFileDialog(file, "Save");
        Get<ToolStripMenuItem>("saveCertificateToolStripMenuItem").PerformClick();
        // The saved file must hold exactly the raw DER bytes of the first certificate that the
        // device presented.
        Assert.Equal(Computer(0).GetTlsCertificates()[0].RawData, File.ReadAllBytes(file));
        File.Delete(file);
    }

    [Fact]
    public void D5_SaveAndLoadTheComputersAsXmlCopyAndPaste()
    {
        AddByHand("localhost", "P@ssw0rd");
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        PanelDriver.AnswerFileDialog(file, "Save");
        Menu("saveIntelAMTComputersToolStripMenuItem");
        // Save writes XML with the Hostname element. After Clear All, Open reads the file and
        // brings back that single computer.
        Assert.Contains("<Hostname>localhost</Hostname>", File.ReadAllText(file));

        PanelDriver.AnswerMessageBox(DialogResult.OK);
        Menu("clearAllEntriesToolStripMenuItem");
        PanelDriver.AnswerFileDialog(file, "Open");
        Menu("loadIntelAMTComputersToolStripMenuItem");
        Assert.Equal("localhost / admin", Assert.Single(Network.Nodes.Cast<TreeNode>()).Text);
        File.Delete(file);

        Select(Network.Nodes[0]);
        Menu("copyToolStripMenuItem");
        Select(Network);
        // The paste item's Enabled state is set when the context menu is arranged, so that
        // non-public method is invoked before the item is checked.
        form.GetType().GetMethod("mainTreeView_ArrangeContextMenu", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
        Assert.True(Get<ToolStripMenuItem>("pasteToolStripMenuItem").Enabled);
        Menu("pasteToolStripMenuItem");
        Assert.Equal(2, Network.Nodes.Count);
        // The pasted copy keeps the password of the computer it was copied from.
        Assert.Equal("P@ssw0rd", Computer(1).Password);
    }

    [Fact]
    public void D14_AddressResolutionDebugWindowAboutTooltipsAndClose()
    {
        string[] resolved = null;
        // The handler runs when the address resolution window appears: it fills in the name,
        // resolves it, collects column 1 of the results and closes the window so the test can go
        // on.
        PanelDriver.WhenShown<AddressResolveForm>(f =>
        {
            PanelDriver.Get<TextBox>(f, "nameTextBox").Text = "localhost";
            Press(f, "resolveButton");
            resolved = PanelDriver.Get<ListView>(f, "resultListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
            f.Close();
        });
        Menu("addressResolutionToolStripMenuItem");
        Assert.Contains("127.0.0.1", resolved);

        string[] about = new string[1];
        PanelDriver.WhenShown<AboutForm>(f => { about[0] = f.Text; f.Close(); });
        Menu("aboutIntelAMTManagerToolStripMenuItem");
        Assert.Equal("About Manageability Director Tool", about[0]);

        Menu("showManageabilityStackDebugInfoToolStripMenuItem");
        // The debug window is found in OpenForms after the menu call returns, and Single also
        // requires that exactly one such window is open.
        Form debug = Application.OpenForms.OfType<AmtDebugForm>().Single();
        debug.Close();

        // Turning tooltips off deactivates mainToolTip. The setting is kept across Reopen, with
        // the menu item left unchecked.
        Menu("displayToolTipsToolStripMenuItem");
        Assert.False(Get<ToolTip>("mainToolTip").Active);
        Reopen();
        Assert.False(Get<ToolTip>("mainToolTip").Active);
        Assert.False(Get<ToolStripMenuItem>("displayToolTipsToolStripMenuItem").Checked);

        Menu("closeToolStripMenuItem");
        // Either outcome is accepted, because closing the form may dispose it or only hide it.
        Assert.True(form.IsDisposed || !form.Visible);
    }
}
