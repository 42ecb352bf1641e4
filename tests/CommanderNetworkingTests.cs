/*
 * Exercises the Commander's pages for a connected system: the hardware asset tree and its HTML
 * summary, network filters, policies, heuristics, IPv6 settings and watchdog agents. Each test
 * starts from Connected, then drives the window through the helpers Click, Edit, Key and Node and
 * through PanelDriver, which finds controls by field name and answers dialogs and message boxes
 * queued before the action that raises them. Results are read from tree node texts or from the
 * current panel's list view. Some tests also use the AmtSystem held in a node's Tag to change or
 * inspect the device directly, bypassing the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ManageabilityCommanderTool;
using ManageabilityStack;
using Xunit;

/// <summary>
/// The Commander's jobs on a connected system's hardware asset, networking and watchdogs (C7-C12). The device
/// keeps its state for the whole run, so each test looks for what it added itself.
/// </summary>
public partial class CommanderTests
{
    /// <summary>
    /// The device file's localhost, saved, connected from the Edit menu and expanded.
    /// </summary>
    private TreeNode Connected()
    {
        // Saved reopens the main window with only this system in the saved list, so each test gets
        // a freshly built tree whose Root holds "localhost / admin".
        Saved("localhost", "P@ssw0rd");
        TreeNode system = Connect(Node(Root, "localhost / admin"));
        // Expanding every level matters because Click scrolls a node into view and computes its
        // mouse point from node.Bounds.
        system.ExpandAll();
        return system;
    }

    /// <summary>
    /// Whether the Edit menu, as it opens, shows the item checked.
    /// </summary>
    private bool Checked(string item)
    {
        ToolStripMenuItem edit = PanelDriver.Get<ToolStripMenuItem>(form, "editToolStripMenuItem");
        // Opening the drop-down lets the menu's opening logic set each item's tick for the current
        // selection, and DoEvents pumps that work before the menu is hidden again.
        edit.ShowDropDown();
        Application.DoEvents();
        edit.HideDropDown();
        // The item is read after the menu closes, so the value is the one the opening set.
        return PanelDriver.Get<ToolStripMenuItem>(form, item).Checked;
    }

    /// <summary>
    /// Reads whichever panel is current when called, so it must come after the Click that shows the
    /// wanted panel.
    /// </summary>
    private string[] Rows(int column) => Column(PanelDriver.Get<ListView>(Panel, "listView"), column);

    /// <summary>
    /// Finds the one item whose text is the property name and returns its second column; Single
    /// throws, failing the test, if the property is listed zero times or more than once.
    /// </summary>
    private string Row(string property) => PanelDriver.Get<ListView>(Panel, "listView").Items.Cast<ListViewItem>().Single(i => i.Text == property).SubItems[1].Text;

    [Fact]
    public void C7_HardwareTreeShowsTheDeviceFileAndTheSavedSummaryHoldsIt()
    {
        // The Hardware Asset node's Parent is the system node, whose Tag supplies the AmtSystem
        // passed to the export below.
        TreeNode assets = Node(Connected(), "Hardware Asset");
        Click(assets);
        // The refresh fills the eight category nodes, which are then compared in order; Edit first
        // asserts that the item is offered for the selected node.
        Edit("refreshAssetsToolStripMenuItem");
        Assert.Equal(new[] { "Computer System", "Memory Banks", "Hardware Modules", "Media Device", "Motherboard", "BIOS", "Processor", "Battery" }, Texts(assets));
        Click(Node(assets, "Battery"));
        // The Battery node's panel shows its details as text in a rich text box.
        Assert.Contains("Backup Battery", PanelDriver.Get<RichTextBox>(Panel, "infoRichTextBox").Text);

        // The panel's Save button writes the summary with the executable's folder, which the test host lacks
        // (Assembly.GetEntryAssembly is null in its domain)
        string file = Path.Combine(Path.GetTempPath(), "commander-asset.htm");
        // The test domain's base directory is passed as the folder for the summary to use.
        PrintExportClass.SaveHardwareAssetToFile((AmtSystem)assets.Parent.Tag, file, AppDomain.CurrentDomain.BaseDirectory);
        string html = File.ReadAllText(file);
        // Each listed value must appear somewhere in the exported HTML.
        foreach (string value in new[] { "EC100-0001", "EM2G667", "Example BIOS", "CPU 1", "Backup Battery" }) Assert.Contains(value, html);
    }

    [Fact]
    public void C8_AddsFiltersWithTheFormsChecksRemovesOneAndRefreshes()
    {
        TreeNode system = Connected();
        TreeNode filters = Node(Node(system, "Networking"), "Filters");
        Click(filters);
        // One-element arrays let AnswerMessageBox store the text of the box it answers, so the
        // message can be checked after the dialog has closed.
        string[] noName = new string[1], badAddress = new string[1];
        // The handler is queued first and runs when the Edit click below shows the AddFilterForm.
        PanelDriver.WhenShown<AddFilterForm>(f =>
        {
            Button ok = PanelDriver.Get<Button>(f, "okButton");
            // The answer is queued before OK is clicked with an empty name, so the validation box
            // is answered and its text lands in noName.
            PanelDriver.AnswerMessageBox(DialogResult.OK, noName);
            PanelDriver.Click(ok);
            PanelDriver.Get<TextBox>(f, "nameTextBox").Text = "Web from lab";
            PanelDriver.Get<ComboBox>(f, "ipVersionComboBox").SelectedItem = "IPv6";
            // Non-hex letters make the address fail as IPv6 and raise the second validation
            // message.
            PanelDriver.Get<TextBox>(f, "addressTextBox").Text = "fe80::zz";
            PanelDriver.AnswerMessageBox(DialogResult.OK, badAddress);
            PanelDriver.Click(ok);
            // With a valid address no message is queued, and OK closes the dialog and adds the
            // filter.
            PanelDriver.Get<TextBox>(f, "addressTextBox").Text = "fe80::10";
            PanelDriver.Click(ok);
        });
        Edit("addFilterToolStripMenuItem");
        Assert.Contains("Enter a name for the filter.", noName[0]);
        Assert.Contains("not a valid IPv6 address", badAddress[0]);

        PanelDriver.WhenShown<AddFilterForm>(f =>
        {
            PanelDriver.Get<TextBox>(f, "nameTextBox").Text = "Drop telnet";
            PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
        });
        // The panel's own create button opens the same form, which a second queued handler fills
        // with only a name.
        PanelDriver.Click(PanelDriver.Get<Button>(Panel, "createNewFilterButton"));
        Click(Node(filters, "Web from lab"));
        // The stored address is listed with a "/0" suffix.
        Assert.Equal("fe80::10/0", Row("Address"));

        Click(Node(filters, "Drop telnet"));
        // Delete on the tree removes the selected "Drop telnet" filter; no message-box answer is
        // queued for it.
        Key(Keys.Delete);
        Assert.Contains("Web from lab", Texts(filters));
        Assert.DoesNotContain("Drop telnet", Texts(filters));

        // A filter that another console adds shows on refresh
        ((AmtSystem)system.Tag).CircuitBreaker.AddFilter(new CircuitBreakerFilterType { FilterName = "From elsewhere" });
        // The Filters node is selected again so that the refresh item is offered for it.
        Click(filters);
        Edit("refreshFiltersToolStripMenuItem");
        Assert.Contains("From elsewhere", Texts(filters));
    }

    [Fact]
    public void C9_AddsAPolicyActivatesItOnTheWiredNicDeactivatesAndRemovesIt()
    {
        TreeNode policies = Node(Node(Connected(), "Networking"), "Policies");
        Click(policies);
        // Only a name is entered; everything else on the form keeps its defaults.
        PanelDriver.WhenShown<AddPolicyForm>(f =>
        {
            PanelDriver.Get<TextBox>(f, "nameTextBox").Text = "Isolate";
            PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
        });
        Edit("addPolicyToolStripMenuItem");
        Click(Node(policies, "Isolate"));
        // The first click activates the selected policy on the wired NIC; the second click below
        // deactivates it, and each time Checked reopens the menu to read the tick.
        Edit("wiredNICToolStripMenuItem");
        Assert.True(Checked("wiredNICToolStripMenuItem"));
        // Row reads the policy panel's "Wired NIC" property, which follows the toggle.
        Assert.Equal("Active", Row("Wired NIC"));
        Edit("wiredNICToolStripMenuItem");
        Assert.False(Checked("wiredNICToolStripMenuItem"));
        Assert.Equal("Inactive", Row("Wired NIC"));

        // Yes is queued for the confirmation the Delete key raises, and "Isolate" is still the
        // selected node.
        PanelDriver.AnswerMessageBox(DialogResult.Yes);
        Key(Keys.Delete);
        Assert.DoesNotContain("Isolate", Texts(policies));
    }

    [Fact]
    public void C10_EditsTheHeuristicsAndShowsThemOnReopening()
    {
        Click(Node(Node(Connected(), "Networking"), "Heuristics"));
        PanelDriver.WhenShown<EditHeuristicForm>(f =>
        {
            // The fast-connection check with a rate of 20 and block-all are set, so the panel row
            // below should begin with that rate.
            PanelDriver.Get<CheckBox>(f, "fastCheckBox").Checked = true;
            PanelDriver.Get<NumericUpDown>(f, "fastRateNumericUpDown").Value = 20;
            PanelDriver.Get<CheckBox>(f, "blockAllCheckBox").Checked = true;
            PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
        });
        PanelDriver.Click(PanelDriver.Get<Button>(Panel, "editButton"));
        Assert.StartsWith("20 connections", Row("Fast connection rate"));

        // These values are captured inside the second dialog's handler, since its controls can
        // only be read while it is open.
        bool fast = false, blockAll = false;
        PanelDriver.WhenShown<EditHeuristicForm>(f =>
        {
            fast = PanelDriver.Get<NumericUpDown>(f, "fastRateNumericUpDown").Value == 20;
            blockAll = PanelDriver.Get<CheckBox>(f, "blockAllCheckBox").Checked;
            // Cancel closes the dialog without writing anything back.
            PanelDriver.Click(PanelDriver.Get<Button>(f, "cancelButton"));
        });
        PanelDriver.Click(PanelDriver.Get<Button>(Panel, "editButton"));
        Assert.True(fast && blockAll);
    }

    [Fact]
    public void C11_EnablesIpv6WithAStaticAddressAndShowsItOnReopening()
    {
        TreeNode system = Connected();
        // The port stores a manual interface ID of nine hex digits, more than the dialog takes
        AmtNetworkAdmin network = ((AmtSystem)system.Tag).Network;
        IPv6PortSettings port = network.GetIpv6PortSettings()[0];
        port.InterfaceID = IPv6PortSettings.InterfaceIDType.Manual;
        port.ManualInterfaceID = "123456789";
        network.SetIpv6Settings(port);
        // IPv6 is turned off first so the test can tell whether the rejected OK below enabled it.
        network.EnableIpv6(port.InstanceID, false);
        Click(Node(system, "Networking"));
        string[] idMessage = new string[1], addressMessage = new string[1];
        // It starts true so that, if the handler never runs, the assertion that it is false fails.
        bool enabledAfterIdMessage = true;
        PanelDriver.WhenShown<ManagedIpv6InterfaceEditForm>(f =>
        {
            Button ok = PanelDriver.Get<Button>(f, "okButton");
            PanelDriver.Get<CheckBox>(f, "ipv6EnableCheckBox").Checked = true;
            // OK with the nine-digit ID raises the digit-limit message, which is captured in
            // idMessage.
            PanelDriver.AnswerMessageBox(DialogResult.OK, idMessage);
            PanelDriver.Click(ok);
            // Read straight after the rejected OK to show that nothing reached the device.
            enabledAfterIdMessage = network.IsIpv6Enabled(port.InstanceID);
            // Four digits are accepted; after reconnecting, the device holds them left-padded to
            // eight, "00001234".
            PanelDriver.Get<TextBox>(f, "ipv6IntfIdManualTextBox").Text = "1234";
            // A mistyped address is reported after the disconnect is confirmed, and the dialog stays open
            PanelDriver.Get<TextBox>(f, "ipv6StaticAddrTextBox").Text = "2001:db8::zz";
            // When the next message box shows, which is the disconnect confirmation, this handler
            // queues an OK answer for the address-error box that follows and answers the
            // confirmation Yes.
            PanelDriver.WhenShown<Form>(b => b.GetType().Name.Contains("MessageBox"), b => { PanelDriver.AnswerMessageBox(DialogResult.OK, addressMessage); b.DialogResult = DialogResult.Yes; });
            PanelDriver.Click(ok);
            PanelDriver.Get<TextBox>(f, "ipv6StaticAddrTextBox").Text = "2001:db8::10";
            // With a valid address only the confirmation remains, and it is answered Yes.
            PanelDriver.AnswerMessageBox(DialogResult.Yes);
            PanelDriver.Click(ok);
        });
        PanelDriver.Click(PanelDriver.Get<Button>(Panel, "editButton"));
        // Saving disconnects the system, so its children are cleared; this waits up to five
        // seconds.
        Assert.True(PanelDriver.WaitFor(() => system.Nodes.Count == 0, 5));
        Assert.Contains("up to eight digits", idMessage[0]);
        Assert.False(enabledAfterIdMessage);
        Assert.Contains("static address is not a valid", addressMessage[0]);

        // Reconnecting reloads the settings, so the read-backs below come from the device.
        Connect(system);
        Assert.Equal("00001234", network.GetIpv6PortSettings()[0].ManualInterfaceID);
        Click(Node(system, "Networking"));
        // The Networking panel lists one interface, and its second column is now Enabled.
        Assert.Equal(new[] { "Enabled" }, Rows(1));
        string address = null;
        PanelDriver.WhenShown<ManagedIpv6InterfaceEditForm>(f =>
        {
            // The address is read only when the enable box is ticked, so a disabled interface
            // leaves null and fails the check.
            address = PanelDriver.Get<CheckBox>(f, "ipv6EnableCheckBox").Checked ? PanelDriver.Get<TextBox>(f, "ipv6StaticAddrTextBox").Text : null;
            PanelDriver.Click(PanelDriver.Get<Button>(f, "cancelButton"));
        });
        PanelDriver.Click(PanelDriver.Get<Button>(Panel, "editButton"));
        Assert.Equal("2001:db8::10", address);
    }

    [Fact]
    public void C12_AddsTwoWatchdogsShowsAnAgentsStateAndRemovesOne()
    {
        TreeNode system = Connected();
        TreeNode watchdogs = Node(Node(system, "Networking"), "Watchdogs");
        Click(watchdogs);
        // Each iteration's handler captures its own name, so the two dialogs get "Antivirus" and
        // then "Backup 2".
        foreach (string name in new[] { "Antivirus", "Backup 2" })
        {
            PanelDriver.WhenShown<AddWatchdogAgentForm>(f =>
            {
                PanelDriver.Get<TextBox>(f, "nameTextBox").Text = name;
                // A timeout of 1 is set for each agent.
                PanelDriver.Get<NumericUpDown>(f, "timeoutNumericUpDown").Value = 1;
                PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
            });
            Edit("addWatchdogToolStripMenuItem");
        }
        // A "Backup" watchdog is already on the device, so it is filtered out and only the two
        // added agents are compared, in order.
        Assert.Equal(new[] { "Antivirus", "Backup 2" }, Rows(0).Where(n => n != "Backup"));

        TreeNode antivirus = Node(watchdogs, "Antivirus");
        Click(antivirus);
        // A newly added agent stays NotStarted until it receives a heartbeat.
        Assert.Equal("NotStarted", Row("State"));
        // While the agent on the managed computer sends heartbeats the refresh timer shows it running; then it expires
        AmtWatchdogManager watchdog = ((AmtSystem)system.Tag).Watchdog;
        // Each poll sends a heartbeat for the agent's ID and then reads the row that the panel's
        // refresh timer updates; polling stops once Running shows.
        Assert.True(PanelDriver.WaitFor(() => { watchdog.Heartbeat(((AmtWatchdogAgent)antivirus.Tag).AgentID); return Row("State") == "Running"; }, 3));
        // Once heartbeats stop, the state must reach Expired within five seconds.
        Assert.True(PanelDriver.WaitFor(() => Row("State") == "Expired", 5));

        Click(Node(watchdogs, "Backup 2"));
        PanelDriver.AnswerMessageBox(DialogResult.Yes);
        Key(Keys.Delete);
        // Only "Backup 2" is gone, and "Backup" is listed before "Antivirus".
        Assert.Equal(new[] { "Backup", "Antivirus" }, Texts(watchdogs));
    }
}
