/*
 * Exercises four diagnostics and terminal forms through their own controls, found by name through
 * PanelDriver. D1 compares each boot capability row with the device file's attribute. D2 saves two
 * terminal properties with OK and reads them back in a second, fresh form. D3 round-trips a WMI
 * snapshot through save and open, then feeds agent replies in through a serial driver. D4 writes
 * text and escape sequences to a terminal and inspects its character and colour buffers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ManageabilityControls;
using ManageabilityStack;
using Xunit;

/// <summary>
/// The jobs of the diagnostics and terminal controls: boot capabilities, terminal properties, the diagnostic viewer
/// and the terminal screen.
/// </summary>
public class ControlsDiagnosticsTests
{
    /// <summary>
    /// Turns each row into "column=value" pairs joined by semicolons, with both pairs and rows
    /// sorted, so two lists compare equal whatever their column or row order; a row with Name svc
    /// and State Running gives "Name=svc;State=Running".
    /// </summary>
    private static string[] Rows(ListView list) =>
        list.Items.Cast<ListViewItem>().Select(i => string.Join(";", list.Columns.Cast<ColumnHeader>().Select(c => c.Text + "=" + i.SubItems[c.Index].Text).OrderBy(s => s))).OrderBy(s => s).ToArray();

    [Fact]
    public void D1_BootCapabilitiesListsTheDeviceFileValues()
    {
        AmtSystem system = PanelDriver.ConnectedSystem();
        XmlElement file = AmtDevice.Find("127.0.0.1", 16992).Element["BootCapabilities"];
        using (TerminalBootCapabilities form = new TerminalBootCapabilities(system))
        {
            form.Show();
            ListView list = PanelDriver.Get<ListView>(form, "BootCapabilitesListView");
            // The list must hold exactly 20 rows, however many attributes the file has.
            Assert.Equal(20, list.Items.Count);
            foreach (ListViewItem item in list.Items)
            {
                // The row text with its spaces removed is the attribute name, so a row "Force
                // Boot" would be looked up as "ForceBoot".
                string name = item.Text.Replace(" ", "");
                // A present attribute is parsed and printed back through bool.ToString, giving
                // "True" or "False"; an absent one must show the lowercase "false".
                string expected = file.HasAttribute(name) ? bool.Parse(file.GetAttribute(name)).ToString() : "false";
                Assert.Equal(expected, item.SubItems[1].Text);
            }
        }
        system.Disconnect();
    }

    [Fact]
    public void D2_TerminalPropertiesAreKeptForTheNextOpening()
    {
        bool lockKeyboard;
        // No system is passed, so what the second form shows has to come from what the first one
        // kept when OK was pressed.
        using (TerminalPropertiesForm form = new TerminalPropertiesForm(null))
        {
            form.Show();
            Application.DoEvents();
            CheckBox box = PanelDriver.Get<CheckBox>(form, "lockKeyboardCheckBox");
            // Flipping the current value means the check only passes if the saved value really
            // changed, whatever an earlier run left behind.
            lockKeyboard = box.Checked = !box.Checked;
            ComboBox combo = PanelDriver.Get<ComboBox>(form, "returnKeyComboBox");
            // The return-key choice follows the checkbox, index 0 when checked and 1 when not, so
            // both settings change on every run.
            combo.SelectedIndex = lockKeyboard ? 0 : 1;
            PanelDriver.Click(PanelDriver.Get<Button>(form, "okButton"));
        }
        using (TerminalPropertiesForm form = new TerminalPropertiesForm(null))
        {
            form.Show();
            Application.DoEvents();
            Assert.Equal(lockKeyboard, PanelDriver.Get<CheckBox>(form, "lockKeyboardCheckBox").Checked);
            Assert.Equal(lockKeyboard ? 0 : 1, PanelDriver.Get<ComboBox>(form, "returnKeyComboBox").SelectedIndex);
        }
    }

    [Fact]
    public void D3_DiagnosticViewerSavesASnapshotAsXmlAndOpensIt()
    {
        // A fresh GUID in the name keeps repeated runs from sharing one snapshot file.
        string file = Path.Combine(Path.GetTempPath(), "diag-" + Guid.NewGuid().ToString("N") + ".xml");
        ManagementData services = ManagementData.GetWmiQuery("SELECT Name, State, StartMode FROM Win32_Service");
        string[] rows;
        using (DiagnosticViewerForm form = new DiagnosticViewerForm(ManagementData.ToBinary(new[] { services })))
        {
            form.Show();
            ComboBox combo = PanelDriver.Get<ComboBox>(form, "customRequestComboBox");
            ListView list = PanelDriver.Get<ListView>(form, "customListView");
            // Selecting the first query fills the list; WaitFor polls until the row count equals
            // the number of services, giving up at the limit of 10.
            combo.SelectedIndex = 0;
            Assert.True(PanelDriver.WaitFor(() => list.Items.Count == services.Data.Length, 10));
            // One column for each of the three properties in the SELECT.
            Assert.Equal(3, list.Columns.Count);
            rows = Rows(list);

            // The dialog answer is queued before the menu click so the modal save dialog takes the
            // temp path.
            PanelDriver.AnswerFileDialog(file, "Save");
            PanelDriver.Get<ToolStripMenuItem>(form, "saveToolStripMenuItem").PerformClick();
        }
        // This form is built with no data, so its rows can only come from the file; equal sorted
        // rows prove the save and open round trip.
        using (DiagnosticViewerForm form = new DiagnosticViewerForm())
        {
            form.Show();
            PanelDriver.AnswerFileDialog(file, "Open");
            PanelDriver.Get<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick();
            PanelDriver.Get<ComboBox>(form, "customRequestComboBox").SelectedIndex = 0;
            Assert.Equal(rows, Rows(PanelDriver.Get<ListView>(form, "customListView")));
        }
        File.Delete(file);

        // An agent whose provider answers its query list with no strings lists no queries.
        SerialHighDriver serial = new SerialHighDriver(new MemoryStream());
        using (DiagnosticViewerForm form = new DiagnosticViewerForm(serial, null, null))
        {
            form.Show();
            foreach (SOLResponse reply in new[] { new SOLResponse(10000, 0, new[] { "Provider" }, null), new SOLResponse(10001, 0, null, null) })
            {
                // Each reply is framed as ESC P, the base64 of the channel name, a semicolon, the
                // base64 of the serialized reply and ESC backslash, and handed to ProcessData as
                // one block.
                byte[] block = Encoding.ASCII.GetBytes("\x1bP" + Convert.ToBase64String(Encoding.UTF8.GetBytes("DIAG")) + ";" + Convert.ToBase64String(reply.Serialize()) + "\x1b\\");
                serial.ProcessData(block, 0, block.Length);
            }
            Assert.Empty(PanelDriver.Get<ComboBox>(form, "customRequestComboBox").Items);
        }
    }

    [Fact]
    public void D4_TerminalShowsTextAndObeysEscapeCodes()
    {
        // The system is not connected here; the terminal form is later disposed through it.
        AmtSystem system = new AmtSystem("127.0.0.1", 16992, "admin", "P@ssw0rd", false, false);
        SerialHighDriver serial = new SerialHighDriver(new MemoryStream());
        TerminalForm form = new TerminalForm(system, serial);
        form.Show();
        Application.DoEvents();
        TerminalControl terminal = PanelDriver.Get<TerminalControl>(form, "terminalControl");

        // "ESC[2J" clears the screen after "old text", then "ESC[5;10H" moves to row 5, column 10,
        // counted from one, before "Hello" is written.
        byte[] data = Encoding.ASCII.GetBytes("old text\x1b[2J\x1b[5;10HHello");
        serial.ProcessData(data, 0, data.Length);
        Application.DoEvents();

        // The screen is a flat buffer of 80-column rows: row 5, column 10 is offset 4*80+9 = 329,
        // where the five letters must sit.
        Assert.Equal("Hello", new string(terminal.screen, 4 * 80 + 9, 5));
        // After the clear, the first cells hold '\0' rather than spaces, so nothing of "old text"
        // remains.
        Assert.Equal(new char[8], terminal.screen.Take(8).ToArray());

        // "ESC[m", with no parameters, resets the colours as "ESC[0m" does.
        data = Encoding.ASCII.GetBytes("\x1b[31;44mR\x1b[mN");
        serial.ProcessData(data, 0, data.Length);
        Application.DoEvents();
        byte[] foreground = PanelDriver.Get<byte[]>(terminal, "screenFColor"), background = PanelDriver.Get<byte[]>(terminal, "screenBColor");
        // "R" lands at column 15, offset 4*80+14, right after "Hello", with indices 31-30 = 1 and
        // 44-40 = 4; "N" in the next cell must carry the reset pair 7 and 0.
        Assert.Equal(new byte[] { 1, 4, 7, 0 }, new[] { foreground[4 * 80 + 14], background[4 * 80 + 14], foreground[4 * 80 + 15], background[4 * 80 + 15] });
        // The form is disposed through the system it was opened with, so the check confirms the
        // registered form is the one this test made.
        TerminalForm.DisposeRemotingForm(system);
        Assert.True(form.IsDisposed);
    }
}
