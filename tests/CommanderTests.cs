/*
 * Runs the Commander's main window inside the test process and drives it as a user would. The
 * constructor deletes the SystemsList value from the user registry and opens a window, and Dispose
 * closes it and deletes the value again, so saved systems do not carry over between tests. Helpers
 * find controls by field name through PanelDriver, raise the tree's protected mouse and key
 * handlers by reflection, open the Edit menu so item availability is recomputed, and pump messages
 * with DoEvents after each step. Reopen and Saved close the window and open a new one, which is
 * how the tests check what the Commander keeps between runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ManageabilityCommanderTool.Panels;
using ManageabilityControls;
using ManageabilityStack;
using Xunit;
using Commander = ManageabilityCommanderTool.MainForm;

/// <summary>
/// The Commander's jobs through its own main window, menus, panels and dialogs, on the device stand-in. Each test
/// starts with no saved systems.
/// </summary>
public partial class CommanderTests : IDisposable
{
    /// <summary>
    /// Replaced on every Open, so the helpers always read the window that is currently open.
    /// </summary>
    private Commander form;

    public CommanderTests()
    {
        // The false argument means a missing value is not treated as an error.
        Application.UserAppDataRegistry.DeleteValue("SystemsList", false);
        Open();
    }

    private void Open()
    {
        // An empty argument array gives a start with no command-line options.
        form = new Commander(new string[0]);
        form.Show();
        // Pumping messages lets the window finish loading before tests inspect it.
        Application.DoEvents();
    }

    /// <summary>
    /// Closes the window (which saves the systems), changes the saved list if asked, and starts again.
    /// </summary>
    private void Reopen(string saved = null)
    {
        // The window is closed first so that it saves its systems; a list given here then
        // overwrites what it saved.
        form.Close();
        form.Dispose();
        if (saved != null) Application.UserAppDataRegistry.SetValue("SystemsList", saved);
        Open();
    }

    public void Dispose()
    {
        form.Close();
        form.Dispose();
        Application.UserAppDataRegistry.DeleteValue("SystemsList", false);
    }

    private TreeView Tree => PanelDriver.Get<TreeView>(form, "mainTreeView");

    private TreeNode Root => Tree.Nodes[0];

    /// <summary>
    /// Typed as object because the current panel's type varies; PanelDriver.Get looks up controls
    /// on it by name.
    /// </summary>
    private object Panel => PanelDriver.Get<object>(form, "CurrentPanelControl");

    private string[] Texts(TreeNode node) => node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

    /// <summary>
    /// Single throws if no child or several children have the text, which fails the test.
    /// </summary>
    private TreeNode Node(TreeNode parent, string text) => parent.Nodes.Cast<TreeNode>().Single(n => n.Text == text);

    /// <summary>
    /// Clicks the node, which selects it and arranges the Edit menu for it.
    /// </summary>
    private void Click(TreeNode node)
    {
        // EnsureVisible scrolls the node on screen so its Bounds are valid; the click lands two
        // pixels inside its top-left corner.
        node.EnsureVisible();
        // OnMouseDown is protected on Control, so reflection calls it on the tree with a single
        // left-button press at that point.
        typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0) });
        Application.DoEvents();
    }

    private void Key(Keys key)
    {
        // Key events reach the tree through its protected OnKeyDown in the same way; the tests use
        // this for Delete.
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Tree, new object[] { new KeyEventArgs(key) });
        Application.DoEvents();
    }

    /// <summary>
    /// Opens the Edit menu and clicks the item, which must be offered.
    /// </summary>
    private void Edit(string item)
    {
        ToolStripMenuItem edit = PanelDriver.Get<ToolStripMenuItem>(form, "editToolStripMenuItem");
        // Opening the drop-down sets each item's Available and Enabled state for the current
        // selection before the item is checked.
        edit.ShowDropDown();
        Application.DoEvents();
        ToolStripMenuItem i = PanelDriver.Get<ToolStripMenuItem>(form, item);
        // Fails with the item's name if it is hidden or disabled for the selection.
        Assert.True(i.Available && i.Enabled, item + " is not offered");
        edit.HideDropDown();
        // The drop-down is closed before the click, and DoEvents then pumps whatever the item's
        // handler posted.
        i.PerformClick();
        Application.DoEvents();
    }

    private void Menu(string item)
    {
        // Clicks the item directly, without opening a menu or checking whether it is offered.
        PanelDriver.Get<ToolStripMenuItem>(form, item).PerformClick();
        Application.DoEvents();
    }

    private void AddMps(string host)
    {
        // Selecting Root is what makes the add-MPS item available in the Edit menu.
        Click(Root);
        PanelDriver.WhenShown<AddMpsForm>(f =>
        {
            PanelDriver.Get<TextBox>(f, "hostnameTextBox").Text = host;
            PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
        });
        Edit("addMPSServerToolStripMenuItem1");
    }

    /// <summary>
    /// Starts with these systems saved, as a previous run leaves them.
    /// </summary>
    private void Saved(params string[] hostAndPassword)
    {
        // Arguments come in host and password pairs; integer division drops an odd last string, so
        // six strings give three systems.
        AmtSerialSystemSettings[] list = new AmtSerialSystemSettings[hostAndPassword.Length / 2];
        // Every system uses port 16992 and user "admin", and the two flags are passed as true and
        // false.
        for (int i = 0; i < list.Length; i++) list[i] = new AmtSerialSystemSettings(new AmtSystem(hostAndPassword[2 * i], 16992, "admin", hostAndPassword[2 * i + 1], true, false));
        // The serialized array becomes the SystemsList value that the reopened window loads.
        Reopen(Utils.Serialize(list, typeof(AmtSerialSystemSettings[])));
    }

    private ListView Scan(string from, string to)
    {
        DiscoveryPanel discovery = PanelDriver.Get<DiscoveryPanel>(form, "discoverypanel");
        PanelDriver.Get<TextBox>(discovery, "discoveryStartAddrTextBox").Text = from;
        PanelDriver.Get<TextBox>(discovery, "discoveryEndAddrTextBox").Text = to;
        Button start = PanelDriver.Get<Button>(discovery, "startDiscoveryButton");
        // A disabled start button makes the helper return null; C3 relies on this for a reversed
        // range.
        if (!start.Enabled) return null;
        PanelDriver.Click(start);
        // The button's text returns to "Start" when the scan ends, and the wait allows five
        // seconds.
        Assert.True(PanelDriver.WaitFor(() => start.Text == "Start", 5));
        return PanelDriver.Get<ListView>(discovery, "discoveryListView");
    }

    [Fact]
    public void C1_StartsOnTheDiscoveryPanelAndSinksExceptionsToTheirFile()
    {
        Assert.Equal(new[] { "Managed Systems", "This Computer" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        // The second top-level node's Tag is the AmtSystem marked as this computer.
        Assert.True(((AmtSystem)Tree.Nodes[1].Tag).MyComputer);
        Assert.IsType<DiscoveryPanel>(Panel);

        // The file is deleted first so that the check sees only this call's write.
        File.Delete("Exceptions-Commander.txt");
        ManageabilityCommanderTool.Program.ExceptionSink(this, new ThreadExceptionEventArgs(new InvalidOperationException("sunk")));
        Assert.Contains("sunk", File.ReadAllText("Exceptions-Commander.txt"));
    }

    [Fact]
    public void C2_DiagViewerOptionOpensTheDiagnosticViewerAndDebugWritesTheLog()
    {
        bool shown = false;
        // The start runs on its own, without the test's window, and its message loop is ended as a thread's: after
        // earlier tests' windows on this thread, closing the viewer alone at times left Mono's loop waiting for a
        // quit that it never posted
        form.Close();
        form.Dispose();
        // Ending the thread's message loop once the viewer shows lets the invoked Main return.
        PanelDriver.WhenShown<DiagnosticViewerForm>(f => { shown = true; Application.ExitThread(); });
        // Main is static and non-public, so reflection invokes it with the debug and
        // diagnostic-viewer options.
        typeof(ManageabilityCommanderTool.Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new[] { "-debug", "-diagviewer" } });
        // A new window is opened so that Dispose has one to close.
        Open();
        Assert.True(shown);
        Assert.True(File.Exists("DebugLog-Commander.txt"));
    }

    [Fact]
    public void C3_DiscoveryListsTheDevicesOfTheRangeAndKeepsIt()
    {
        // With the start after the end, the start button is disabled and Scan returns null.
        Assert.Null(Scan("127.0.0.5", "127.0.0.1"));
        ListView found = Scan("127.0.0.1", "127.0.0.5");
        // The texts are sorted so the assertion does not depend on the order in which devices
        // answer.
        Assert.Equal(new[] { "localhost - Version 3.2.1", "mobile-lab - Version 4.0.0" }, found.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));

        Reopen();
        // The scanned range is stored in the registry when the window closes.
        Assert.Equal("127.0.0.1", Application.UserAppDataRegistry.GetValue("DiscoveryStartAddr"));
        Assert.Equal("127.0.0.5", Application.UserAppDataRegistry.GetValue("DiscoveryEndAddr"));
    }

    [Fact]
    public void C4_AddsFromTheListAndByHandAndKeepsThemForTheNextStart()
    {
        ListView found = Scan("127.0.0.1", "127.0.0.5");
        found.Items.Cast<ListViewItem>().Single(i => i.Text.StartsWith("mobile-lab")).Selected = true;
        // The dialog answer is queued before the button that opens the add dialog is clicked.
        PanelDriver.AnswerAddSystem(null, "Secret#2");
        PanelDriver.Click(PanelDriver.Get<Button>(PanelDriver.Get<DiscoveryPanel>(form, "discoverypanel"), "addDiscoveredButton"));

        Click(Root);
        PanelDriver.AnswerAddSystem("localhost", "P@ssw0rd");
        Edit("addAMTSystemToolStripMenuItem");
        Assert.Equal(new[] { "localhost / admin", "mobile-lab / admin" }, Texts(Root));

        Reopen();
        Assert.Equal(new[] { "localhost / admin", "mobile-lab / admin" }, Texts(Root));
        AmtSystem tls = (AmtSystem)Node(Root, "mobile-lab / admin").Tag;
        // The restored mobile-lab system keeps UseTls, and it connects within five seconds.
        Assert.True(tls.UseTls);
        tls.Connect();
        Assert.True(PanelDriver.WaitFor(() => tls.State == AmtSystemObjState.Connected, 5));
    }

    [Fact]
    public void C5_RemovesSystemsByMenuAndDeleteKeyAndAnMpsServer()
    {
        // Three systems are saved, which leaves one after two removals.
        Saved("localhost", "P@ssw0rd", "127.0.0.1", "P@ssw0rd", "127.0.0.3", "Secret#2");
        AddMps("mps.example");

        Click(Node(Root, "localhost / admin"));
        Edit("removeSystemToolStripMenuItem");
        Click(Node(Root, "127.0.0.1 / admin"));
        // The Delete key removes the selected system just as the menu item does.
        Key(Keys.Delete);
        Click(Node(Root, "mps.example"));
        Edit("removeMPSToolStripMenuItem");
        // Only the third saved system is left at the root after the two systems and the MPS server
        // are removed.
        Assert.Equal(new[] { "127.0.0.3 / admin" }, Texts(Root));

        Reopen();
        Assert.Equal(new[] { "127.0.0.3 / admin" }, Texts(Root));
    }

    [Fact]
    public void C6_ConnectsShowsTheSystemAndDisconnects()
    {
        // The second system's password is wrong, which the end of the test relies on.
        Saved("localhost", "P@ssw0rd", "127.0.0.1", "wrong");
        TreeNode node = Connect(Node(Root, "localhost / admin"));
        Assert.Equal(new[] { "Hardware Asset", "Networking", "Data Storage", "Event Log", "Audit Log" }, Texts(node));
        Assert.Equal(new[] { "Filters", "Policies", "Watchdogs", "Heuristics" }, Texts(Node(node, "Networking")));
        // The image index is 16 while connected and, as checked below, 14 after disconnecting.
        Assert.Equal(16, node.ImageIndex);
        ListView info = PanelDriver.Get<ListView>(Panel, "infoListView");
        Assert.Equal(new[] { "localhost", "3.2", "InSetupMode", "SmallBusiness", "localhost", "False", "None", "http://localhost:16992/" },
            info.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

        Click(Node(node, "Hardware Asset"));
        // The refresh fills the hardware sub-nodes, which the next line needs.
        PanelDriver.Click(PanelDriver.Get<Button>(Panel, "refreshHardwareButton"));
        Click(Node(Node(node, "Hardware Asset"), "Memory Banks"));
        Assert.Equal("Memory Banks", PanelDriver.Get<Label>(Panel, "titleLabel").Text);

        Click(node);
        Edit("disconnectToolStripMenuItem");
        // Disconnecting clears the node's children asynchronously, so the test waits up to five
        // seconds.
        Assert.True(PanelDriver.WaitFor(() => node.Nodes.Count == 0, 5));
        Assert.Equal(14, node.ImageIndex);

        Click(Node(Root, "127.0.0.1 / admin"));
        PanelDriver.Click(PanelDriver.Get<Button>(Panel, "connectButton"));
        Label state = PanelDriver.Get<Label>(Panel, "stateLabel");
        // With the wrong password, the state label ends up starting with "Not connected".
        Assert.True(PanelDriver.WaitFor(() => state.Text.StartsWith("Not connected"), 5));
    }

    [Fact]
    public void C15_AddsAnMpsServerAndASystemBehindIt()
    {
        AddMps("mps.example");
        TreeNode mps = Node(Root, "mps.example");
        Click(mps);
        Assert.IsType<MpsPanel>(Panel);
        string guid = "4c4c4544-0042-3510-8051-c4c04f4d3132", unknown = "ffffffff-0000-0000-0000-000000000000";
        foreach (string system in new[] { guid, unknown })
        {
            PanelDriver.AnswerAddSystem(system, "P@ssw0rd");
            Edit("addAMTSystemToolStripMenuItem");
        }
        Assert.Equal(new[] { guid + " / admin", unknown + " / admin" }, Texts(mps));
        // The MPS panel's systems list shows both GUIDs in the order they were added.
        Assert.Equal(new[] { guid, unknown }, Column(PanelDriver.Get<ListView>(Panel, "systemsListView"), 0));

        // Restored behind the server, the system connects to the device of its platform GUID
        Reopen();
        mps = Node(Root, "mps.example");
        Connect(Node(mps, guid + " / admin"));
        ListView info = PanelDriver.Get<ListView>(Panel, "infoListView");
        // Skip and Take compare the second to fourth rows of the info list.
        Assert.Equal(new[] { "3.2", "InSetupMode", "SmallBusiness" }, Column(info, 1).Skip(1).Take(3));

        Click(Node(mps, unknown + " / admin"));
        PanelDriver.Click(PanelDriver.Get<Button>(Panel, "connectButton"));
        Label state = PanelDriver.Get<Label>(Panel, "stateLabel");
        // The second GUID's connect attempt ends in "Not connected".
        Assert.True(PanelDriver.WaitFor(() => state.Text.StartsWith("Not connected"), 5));
    }

    [Fact]
    public void C17_ExportsAndImportsTheSystemList()
    {
        Saved("localhost", "P@ssw0rd");
        AddMps("mps.example");
        string file = Path.Combine(Path.GetTempPath(), "commander-systems.xml");
        File.Delete(file);
        PanelDriver.AnswerFileDialog(file, "Save");
        Menu("saveComputersToolStripMenuItem");
        // The exported XML stores the MPS server with that marker hostname.
        Assert.Contains("<Hostname>~~MPS~~</Hostname>", File.ReadAllText(file));

        // An empty saved list starts the window with no systems.
        Reopen("");
        Assert.Empty(Texts(Root));
        PanelDriver.AnswerFileDialog(file, "Open");
        Menu("loadComputersToolStripMenuItem");
        Assert.Equal(new[] { "localhost / admin", "mps.example" }, Texts(Root));
    }

    [Fact]
    public void C22_ShowsTheDebugWindowAndTurnsTooltipsOff()
    {
        Menu("showManageabilityStackDebugInfoToolStripMenuItem");
        // Single fails unless exactly one debug window is open.
        Form debug = Application.OpenForms.OfType<AmtDebugForm>().Single();
        debug.Close();

        Menu("displayToolTipsToolStripMenuItem");
        // Turning the option off deactivates the tooltip and clears the saved setting; the second
        // click turns it back on.
        Assert.False(PanelDriver.Get<ToolTip>(form, "mainToolTip").Active);
        Assert.False(ManageabilityCommanderTool.Properties.Settings.Default.ToolTips);
        Menu("displayToolTipsToolStripMenuItem");
        Assert.True(PanelDriver.Get<ToolTip>(form, "mainToolTip").Active);
    }
}
