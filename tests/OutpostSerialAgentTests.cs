using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ManageabilityControls;
using ManageabilityOutpostToolService;
using ManageabilityStack;
using Xunit;
using Permissions = ManageabilityOutpostTool.SerialAgentPermissionCtl.Permissions;

/// <summary>
/// The serial agent's job: the diagnostic viewer, in interactive mode on the console end of the device's
/// serial-over-LAN link, asks the Outpost service's agent, within the permissions set in the panel.
/// </summary>
public class OutpostSerialAgentTests : IDisposable
{
    private PanelDriver panel = new PanelDriver();
    private AmtSystem system;
    private SerialHighDriver link;
    private DiagnosticViewerForm viewer;
    private ComboBox combo;
    private ListView table;

    /// <summary>
    /// The data blocks that reach the console, with the HRESULT of a "DIAG" block.
    /// </summary>
    private List<string> answers = new List<string>();

    public void Dispose()
    {
        viewer?.Close();
        link?.Close();
        system?.Disconnect();
        panel.Dispose();
    }

    /// <summary>
    /// Starts the service with the agent on and only the given permissions allowed, and opens the viewer on the
    /// console end of a connected system's link.
    /// </summary>
    private void OpenViewer(params Permissions[] allowed)
    {
        panel.Click("installServiceButton");
        panel.Click("startServiceButton");
        Select(allowed);
        panel.Click("allowButton");
        panel.Check("useSerialAgentCheckBox", true);

        system = PanelDriver.ConnectedSystem();
        link = new SerialHighDriver(system.OpenSerialConsole());
        link.ProcessDataBlockEvent += (s, name, data) => { lock (answers) answers.Add(name == "DIAG" ? "DIAG " + new SOLResponse(data).HRESULT : name); };
        link.Start();
        viewer = new DiagnosticViewerForm(link, "agent", system);
        viewer.Show();
        combo = PanelDriver.Get<ComboBox>(viewer, "customRequestComboBox");
        table = PanelDriver.Get<ListView>(viewer, "customListView");
    }

    private void Select(params Permissions[] permissions)
    {
        ListView list = panel.Get<ListView>("serialAgentPermissionsListView");
        PanelDriver.Show(list);
        foreach (Permissions p in permissions) list.Items[(int)p].Selected = true;
        Application.DoEvents();
    }

    private int Answers()
    {
        lock (answers) return answers.Count;
    }

    private void Choose(string query) => combo.SelectedItem = combo.Items.Cast<object>().First(i => i.ToString() == query);

    private bool Shows(string wmiQuery)
    {
        string[] expected = ManagementData.GetWmiQuery("WMI||" + wmiQuery).Data.SelectMany(h => h.Values.Cast<string>()).OrderBy(s => s).ToArray();
        return PanelDriver.WaitFor(() => expected.SequenceEqual(table.Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)).OrderBy(s => s)), 10);
    }

    [Fact]
    public void S1_ViewerListsTheAgentsProvidersAndRunsTheirQueries()
    {
        OpenViewer((Permissions[])Enum.GetValues(typeof(Permissions)));
        Assert.True(PanelDriver.WaitFor(() => combo.Items.Count == 7, 10));
        Assert.All(combo.Items.Cast<object>(), i => Assert.StartsWith("Get", i.ToString()));

        Choose("Get All Win32 Service Information");
        Assert.True(Shows("SELECT * FROM Win32_Service"));
        Choose("Get All Processes");
        Assert.True(Shows("SELECT * FROM Win32_Process"));

        panel.Check("useSerialAgentCheckBox", false);
        int before = Answers();
        Choose("Get BIOS");
        PanelDriver.WaitFor(() => false, 1);
        Assert.Equal(before, Answers());
    }

    [Fact]
    public void S1_DeniedWmiQueriesFailWhileAllowedQueriesAnswer()
    {
        // The provider lists are not allowed, so the viewer keeps its own WMI queries.
        OpenViewer(Permissions.RunProviderQueries, Permissions.ServiceInformation, Permissions.RunWmiQueries);
        Assert.True(PanelDriver.WaitFor(() => Answers() == 1, 10));
        Choose("SELECT DeviceID, FreeSpace, Size FROM Win32_LogicalDisk");
        Assert.True(Shows("SELECT DeviceID, FreeSpace, Size FROM Win32_LogicalDisk"));

        Select(Permissions.RunWmiQueries);
        panel.Click("denyButton");
        Choose("SELECT * FROM Win32_OperatingSystem");
        PanelDriver.Get<ToolStripMenuItem>(viewer, "getAllServiceInformationToolStripMenuItem").PerformClick();
        Assert.True(Shows("SELECT * FROM Win32_Service"));
        lock (answers) Assert.Equal(new[] { "DIAG " + OutpostService.E_ACCESSDENIED, "WMIQ", "DIAG " + OutpostService.E_ACCESSDENIED, "DIAG 0" }, answers);
    }
}
