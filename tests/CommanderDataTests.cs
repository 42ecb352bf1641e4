/*
 * Drives the Commander's main window against simulated devices, one test per job on a connected
 * system's data. Each test selects tree nodes, runs menu items by name and answers dialogs through
 * PanelDriver handlers, which are registered before the action that opens the dialog. It then
 * checks the tree texts, the list rows and the state of the device itself. Most tests undo their
 * changes to a device (filters, agents, enterprise entries, power, provisioning state, certificate
 * stores) before they end.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ManageabilityCommanderTool;
using ManageabilityControls;
using ManageabilityStack;
using Xunit;

/// <summary>
/// The Commander's jobs on a connected system's data: storage, logs and alerts, copy and paste, the cache, batch
/// control, certificates, unprovisioning, the web interface and taking control.
/// </summary>
public partial class CommanderTests
{
    /// <summary>
    /// Selects the node, runs its connect item and waits up to 5 until the node has children, which
    /// marks the connection as finished. It returns the node so that calls can chain, as in C18.
    /// </summary>
    private TreeNode Connect(TreeNode node)
    {
        Click(node);
        Edit("connectToolStripMenuItem");
        Assert.True(PanelDriver.WaitFor(() => node.Nodes.Count > 0, 5));
        return node;
    }

    /// <summary>
    /// Text of one column for every row, in display order. Column 0 is the item's own text.
    /// </summary>
    private static string[] Column(ListView list, int column) => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();

    /// <summary>
    /// The first click on add has an empty name, so it only shows the prompt captured in said. Then
    /// three enterprises are added and the third is removed, which leaves Acme and Globex. A block
    /// of 300000 bytes is refused before one of 4096 bytes is accepted.
    /// </summary>
    [Fact]
    public void C13_AddsAndRemovesEnterprisesAndABlockWithinTheSpaceLeft()
    {
        TreeNode storage = Node(Connected(), "Data Storage");
        Click(storage);
        string[] said = new string[1];
        PanelDriver.WhenShown<StorageEnterpriseForm>(f =>
        {
            Button add = PanelDriver.Get<Button>(f, "addButton");
            // said is an array so the handler can hand the message text back to the test after the
            // modal box is dismissed with OK.
            PanelDriver.AnswerMessageBox(DialogResult.OK, said);
            PanelDriver.Click(add);
            foreach (string name in new[] { "Acme", "Globex", "Initech" })
            {
                PanelDriver.Get<TextBox>(f, "nameTextBox").Text = name;
                PanelDriver.Click(add);
            }
            // Index 2 is Initech, the last of the three added.
            PanelDriver.Get<ListBox>(f, "enterpriseListBox").SelectedIndex = 2;
            PanelDriver.Click(PanelDriver.Get<Button>(f, "removeButton"));
            PanelDriver.Click(PanelDriver.Get<Button>(f, "closeButton"));
        });
        Edit("addEditEnterprisesToolStripMenuItem");
        Assert.Contains("Type the name of the enterprise to add.", said[0]);
        Assert.Equal(new[] { "Acme", "Globex" }, Texts(storage));
        Assert.Equal(new[] { "Acme", "Globex" }, Rows(0));

        Click(Node(storage, "Acme"));
        PanelDriver.WhenShown<AllocateStorageForm>(f =>
        {
            PanelDriver.Get<ComboBox>(f, "applicationComboBox").Text = "Inventory Agent";
            PanelDriver.Get<TextBox>(f, "blockTextBox").Text = "Config";
            NumericUpDown size = PanelDriver.Get<NumericUpDown>(f, "sizeNumericUpDown");
            // 300000 is more than the 196608 bytes left, so the first OK only brings up the
            // message and the dialog stays open for the second try with 4096.
            size.Value = 300000;
            PanelDriver.AnswerMessageBox(DialogResult.OK, said);
            PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
            size.Value = 4096;
            PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
        });
        Edit("allocateBlockToolStripMenuItem");
        Assert.Contains("The block is larger than the space left (196608 bytes).", said[0]);
        Click(Node(Node(Node(storage, "Acme"), "Inventory Agent"), "Config"));
        // The block's row gives its size first and its application second.
        Assert.Equal(new[] { "4096 bytes", "Inventory Agent" }, Rows(1).Take(2));

        Edit("removeBlockToolStripMenuItem");
        // With the only block gone, free space equals the total again: 196608 of 196608.
        Assert.Equal("Data Storage: 196608 bytes, 196608 bytes free", PanelDriver.Get<Label>(Panel, "titleLabel").Text);
        // An empty row is still expected between the two enterprises after the block is removed.
        Assert.Equal(new[] { "Acme", "", "Globex" }, Rows(0));
        foreach (string name in new[] { "Acme", "Globex" })
        {
            Click(Node(storage, name));
            Edit("removeEnterpriseToolStripMenuItem");
        }
        Assert.Empty(Texts(storage));
    }

    /// <summary>
    /// An agent with TimeoutInterval 1 gets one heartbeat and then none. The device's alert for the
    /// stopped heartbeats must reach the Event Log rows, the status bar and the alert viewer.
    /// </summary>
    [Fact]
    public void C14_ListsTheLogsAndShowsTheAlertOfAnAgentWhoseHeartbeatsStop()
    {
        TreeNode system = Connected();
        Click(Node(system, "Event Log"));
        Assert.Contains("Chassis intrusion detected", Rows(3));

        AmtWatchdogManager watchdog = ((AmtSystem)system.Tag).Watchdog;
        AmtWatchdogAgent agent = new AmtWatchdogAgent { Name = "Alerting", AgentID = Guid.NewGuid(), TimeoutInterval = 1 };
        watchdog.AddWatchdogAgent(new AmtCompleteWatchdogAgent { Agent = agent });
        watchdog.Heartbeat(agent.AgentID);
        string stopped = "Agent Alerting: the heartbeats stopped";
        Assert.True(PanelDriver.WaitFor(() => Rows(3).Contains(stopped), 5));
        // The agent is removed as soon as its alert is seen, which leaves the device's agents as
        // they were.
        watchdog.RemoveWatchdogAgent(agent);
        // The status bar names the alert's source address.
        Assert.StartsWith("Alert from 127.0.0.1, sequence number ", PanelDriver.Get<ToolStripStatusLabel>(form, "eventToolStripStatusLabel").Text);
        Edit("refreshEventsToolStripMenuItem");
        Assert.Contains(stopped, Rows(3));

        Menu("alertViewerToolStripMenuItem");
        AlertViewer viewer = Application.OpenForms.OfType<AlertViewer>().Single();
        // Column 4 of the alert viewer holds the alert's message.
        Assert.Contains(stopped, Column(PanelDriver.Get<ListView>(viewer, "alertListView"), 4));
        viewer.Close();

        Click(Node(system, "Audit Log"));
        Assert.Contains("Setup started", Rows(3));
    }

    /// <summary>
    /// A filter, a policy that refers to it by handle, and a watchdog agent are added to the first
    /// system. Each one is copied from a folder of that system and pasted into the same folder of
    /// the second, which uses TLS.
    /// </summary>
    [Fact]
    public void C16_CopiesAndPastesAFilterAPolicyAWatchdogAndTheSystems()
    {
        Saved("localhost", "P@ssw0rd", "127.0.0.3", "Secret#2");
        TreeNode from = Node(Root, "localhost / admin"), to = Node(Root, "127.0.0.3 / admin");
        AmtSystem source = (AmtSystem)from.Tag, target = (AmtSystem)to.Tag;
        target.UseTls = true;
        Connect(from);
        Connect(to);
        uint filter = source.CircuitBreaker.AddFilter(new CircuitBreakerFilterType { FilterName = "Copied filter" });
        source.CircuitBreaker.AddPolicy(new CircuitBreakerPolicyType { PolicyName = "Copied policy", FilterCreationHandles = new[] { filter } });
        AmtWatchdogAgent agent = new AmtWatchdogAgent { Name = "Copied agent", AgentID = Guid.NewGuid() };
        source.Watchdog.AddWatchdogAgent(new AmtCompleteWatchdogAgent { Agent = agent });
        string text = null;
        foreach (string[] folderAndItem in new[] { new[] { "Filters", "Copied filter" }, new[] { "Policies", "Copied policy" }, new[] { "Watchdogs", "Copied agent" } })
        {
            TreeNode folder = Node(Node(from, "Networking"), folderAndItem[0]);
            Click(folder);
            Edit("refresh" + folderAndItem[0] + "ToolStripMenuItem");
            Click(Node(folder, folderAndItem[1]));
            Edit("copyToolStripMenuItem");
            // Only the first pass keeps the clipboard text, so text is the filter's.
            if (text == null) text = (string)Clipboard.GetDataObject().GetData(typeof(string));
            Click(Node(Node(to, "Networking"), folderAndItem[0]));
            Edit("pasteToolStripMenuItem");
            Assert.Contains(folderAndItem[1], Texts(Node(Node(to, "Networking"), folderAndItem[0])));
        }
        // A filter as text, in the standard form
        Assert.Contains("<CBFilter>", text);
        // Puts the filter's text back as plain string data. Pasting it must work without the
        // Commander's own clipboard format.
        Clipboard.SetDataObject(new DataObject(typeof(string).FullName, text));
        Click(Node(Node(to, "Networking"), "Filters"));
        Edit("pasteToolStripMenuItem");
        // Three copies: the direct paste, the text paste, and the one that pasting the policy
        // brought along, as the next check confirms through the pasted policy's single filter.
        Assert.Equal(3, target.CircuitBreaker.GetCircuitBreakerFilters().Count(f => f.Filter.FilterName == "Copied filter"));
        uint pasted = target.CircuitBreaker.GetCircuitBreakerPolicies().Single(p => p.Policy.PolicyName == "Copied policy").PolicyCreationHandle;
        Assert.Equal("Copied filter", target.CircuitBreaker.GetTotalPolicy(pasted).Filters.Single().FilterName);
        // Clears the copies from both systems before the system copy below.
        foreach (AmtSystem s in new[] { source, target })
        {
            foreach (CircuitBreakerPolicyInfoType p in s.CircuitBreaker.GetCircuitBreakerPolicies().Where(p => p.Policy.PolicyName == "Copied policy")) s.CircuitBreaker.RemovePolicy(p.PolicyCreationHandle);
            foreach (CircuitBreakerFilterInfoType f in s.CircuitBreaker.GetCircuitBreakerFilters().Where(f => f.Filter.FilterName == "Copied filter")) s.CircuitBreaker.RemoveFilter(f.FilterCreationHandle);
            s.Watchdog.RemoveWatchdogAgent(agent);
        }

        // Copy and paste on the root duplicates both systems. The sorted tree puts each duplicate
        // next to its original.
        Click(Root);
        Key(Keys.Control | Keys.C);
        Key(Keys.Control | Keys.V);
        Assert.Equal(new[] { "127.0.0.3 / admin", "127.0.0.3 / admin", "localhost / admin", "localhost / admin" }, Texts(Root));
    }

    /// <summary>
    /// Both saved systems are connected, and an enterprise is added directly on a device between
    /// fetches. Until the cache is cleared, a fetch keeps showing the old, empty storage. After
    /// clearing, a fetch shows the new entry under both systems.
    /// </summary>
    [Fact]
    public void C18_ClearsAndFetchesTheCacheOfAllSystems()
    {
        Saved("localhost", "P@ssw0rd", "127.0.0.1", "P@ssw0rd");
        TreeNode[] storage = Root.Nodes.Cast<TreeNode>().ToArray().Select(n => Node(Connect(n), "Data Storage")).ToArray();
        AmtSystem other = PanelDriver.ConnectedSystem();
        Action fetch = () =>
        {
            Menu("fetchWebServiceCacheToolStripMenuItem");
            // The fetch runs on a background thread. The form's FetchCacheThread field is null
            // again once that thread has finished.
            Assert.True(PanelDriver.WaitFor(() => PanelDriver.Get<Thread>(form, "FetchCacheThread") == null, 5));
        };
        fetch();
        other.Storage.AddEnterpriseEntry("Cached");
        fetch();
        // The second fetch still shows nothing, so the data came from the cache and not from the
        // device.
        Assert.All(storage, s => Assert.Empty(Texts(s)));

        Menu("clearWebServicesCacheToolStripMenuItem");
        fetch();
        Assert.True(PanelDriver.WaitFor(() => storage.All(s => Texts(s).SequenceEqual(new[] { "Cached" })), 5));
        other.Storage.RemoveEnterpriseEntry(other.Storage.GetEnterpriseEntries()[0]);
        other.Dispose();
    }

    /// <summary>
    /// The batch window sends each command to both saved systems. Powering down and then up leaves
    /// the device switched on for later tests.
    /// </summary>
    [Fact]
    public void C19_BatchWindowPowersTwoSystemsAndOpensAgain()
    {
        Saved("localhost", "P@ssw0rd", "127.0.0.3", "Secret#2");
        ((AmtSystem)Node(Root, "127.0.0.3 / admin").Tag).UseTls = true;
        foreach (var command in new[] { AmtRemoteControl.RemoteControlCommand.PowerDown, AmtRemoteControl.RemoteControlCommand.PowerUp })
        {
            Menu("batchRemoteControlToolStripMenuItem");
            BatchForm batch = Application.OpenForms.OfType<BatchForm>().Single();
            ListView list = PanelDriver.Get<ListView>(batch, "systemsListView");
            PanelDriver.Get<ComboBox>(batch, "commandComboBox").SelectedItem = command;
            PanelDriver.Click(PanelDriver.Get<Button>(batch, "runButton"));
            // Waits up to 10 until column 2 of every row reads the command's name followed by "
            // sent".
            Assert.True(PanelDriver.WaitFor(() => Column(list, 2).All(r => r == command + " sent"), 10));
            Assert.Equal(new[] { "127.0.0.3", "localhost" }, Column(list, 0));
            string power = command == AmtRemoteControl.RemoteControlCommand.PowerUp ? "On" : "Off";
            Assert.Equal(new[] { power, power }, Column(list, 1));
            // 16993 is the TLS port of the system switched to UseTls above, so the device's own
            // power flag must follow the command.
            Assert.Equal(power == "On", AmtDevice.Find("127.0.0.3", 16993).PowerOn);
            PanelDriver.Click(PanelDriver.Get<Button>(batch, "closeButton"));
        }
    }

    /// <summary>
    /// A self-signed root is added to the user's Root store, and two certificates are created in
    /// the manager. The test checks that the root is listed, that the Site certificate's issuer is
    /// the CA, and that the trusted roots are exported to a PEM file.
    /// </summary>
    [Fact]
    public void C20_CreatesListsAndIssuesCertificatesAndExportsTheTrustedRoots()
    {
        X509Certificate2 root = CertificateOperations.CreateSelfSignedCert("Commander Test Root", null, null, 1024, CertificateOperations.SignatureAlgorithm.sha256WithRSAEncryption);
        X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadWrite);
        store.Add(root);
        string pem = Path.Combine(Application.StartupPath, "Trusted Root Certificates.pem");
        // Deletes an earlier export, so the check below can only pass on a file written during
        // this run.
        File.Delete(pem);
        string[] listed = null;
        string[] issuers = null;
        PanelDriver.WhenShown<CertificateManagerForm>(f =>
        {
            ListView list = PanelDriver.Get<ListView>(f, "certificateListView");
            foreach (string name in new[] { "Commander Test CA", "Commander Test Site" })
            {
                // The second is issued by the first, whose private key the personal store must have kept
                PanelDriver.WhenShown<CreateCertificateForm>(c =>
                {
                    PanelDriver.Get<TextBox>(c, "commonNameTextBox").Text = name;
                    PanelDriver.Click(PanelDriver.Get<Button>(c, "generateButton"));
                });
                PanelDriver.Click(PanelDriver.Get<Button>(f, "createButton"));
                // Selects the Personal row just created. The issuer check below expects the Site
                // certificate to be issued by the CA.
                list.Items.Cast<ListViewItem>().First(i => i.Text == "Personal" && i.SubItems[1].Text == name).Selected = true;
            }
            listed = Column(list, 1);
            issuers = Column(list, 2);
            PanelDriver.Click(PanelDriver.Get<Button>(f, "closeButton"));
        });
        Menu("certificateManagerToolStripMenuItem");
        // The stores are cleaned before the asserts, so a failing assert leaves no test
        // certificates behind.
        store.Remove(root);
        store.Close();
        X509Store personal = new X509Store(StoreName.My, StoreLocation.CurrentUser);
        personal.Open(OpenFlags.ReadWrite);
        foreach (X509Certificate2 c in personal.Certificates.Cast<X509Certificate2>().Where(c => c.Subject.Contains("Commander Test")).ToArray()) personal.Remove(c);
        personal.Close();
        Assert.Contains("Commander Test Root", listed);
        Assert.Equal("Commander Test CA", issuers[Array.IndexOf(listed, "Commander Test Site")]);
        // The first 64 Base64 characters of the root's raw bytes must appear in the exported file.
        Assert.Contains(Convert.ToBase64String(root.RawData).Substring(0, 64), File.ReadAllText(pem));
    }

    [Fact]
    public void C21_OpensTheWebInterfaceTakesControlAndUnprovisions()
    {
        Saved("127.0.0.3", "Secret#2");
        TreeNode node = Node(Root, "127.0.0.3 / admin");
        AmtSystem system = (AmtSystem)node.Tag;
        system.UseTls = true;
        Connect(node);
        string[] said = new string[1];
        PanelDriver.AnswerMessageBox(DialogResult.OK, said);
        Edit("openWebInterfaceToolStripMenuItem");
        // The message gives the https address on port 16993 because the system uses TLS.
        Assert.Contains("https://127.0.0.3:16993/", said[0]);

        // Hidden under Mono: its handler opens the system's console on the serial-over-LAN link
        AmtDevice device = AmtDevice.Find("127.0.0.3", 16993);
        // The device's end of the serial link. Bytes written to it must appear on the terminal's
        // screen.
        Stream host = device.OpenSerialHost();
        ToolStripMenuItem takeControl = PanelDriver.Get<ToolStripMenuItem>(form, "takeControlToolStripMenuItem");
        Assert.False(takeControl.Available);
        // The hidden item cannot be clicked, so its handler is invoked directly.
        typeof(MainForm).GetMethod("takeControlToolStripMenuItem_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { takeControl, EventArgs.Empty });
        TerminalForm terminal = Application.OpenForms.OfType<TerminalForm>().Single();
        host.Write(Encoding.ASCII.GetBytes("Hello"), 0, 5);
        Assert.True(PanelDriver.WaitFor(() => new string(PanelDriver.Get<TerminalControl>(terminal, "terminalControl").screen, 0, 5) == "Hello", 5));

        // Confirms the unprovision prompt with Yes.
        PanelDriver.AnswerMessageBox(DialogResult.Yes);
        Edit("unprovisionToolStripMenuItem");
        Assert.Equal("Pre", device.ProvisioningState);
        // Unprovisioning closes the terminal and clears the node's children.
        Assert.True(PanelDriver.WaitFor(() => terminal.IsDisposed && node.Nodes.Count == 0, 5));
        Connect(node);
        // Row 2 of the info list shows the provisioning mode after reconnecting.
        Assert.Equal("PreSetupMode", PanelDriver.Get<ListView>(Panel, "infoListView").Items[2].SubItems[1].Text);
        // Puts the device back in the provisioned state for the tests that follow.
        device.ProvisioningState = "Post";
    }
}
