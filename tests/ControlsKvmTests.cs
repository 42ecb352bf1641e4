/*
 * Checks the KVM settings form and the viewer against the device at the local address.
 * OpenSettings builds a new EditKVMForm on each call, so a reopened form shows what the system now
 * holds, not what the last form's controls held. The first test sets five values, confirms them,
 * reopens to read them back, then clears opt-in in a separate save. Its finally block writes fixed
 * values back through system.KVM. The second test grants consent with the device's code, then
 * connects, sends Ctrl+Alt+Del, stops and restarts, checking the device's session flag and counter
 * at each step.
 */
using System.Windows.Forms;
using ManageabilityControls;
using ManageabilityStack;
using Xunit;

/// <summary>
/// Remote desktop (KVM) settings and viewer through EditKVMForm's and KVMViewer's own controls, on the device stand-in.
/// </summary>
public class ControlsKvmTests
{
    private static EditKVMForm OpenSettings(AmtSystem system)
    {
        EditKVMForm form = new EditKVMForm(system);
        form.Show();
        // DoEvents lets the messages queued by Show run before the caller touches the controls.
        Application.DoEvents();
        return form;
    }

    [Fact]
    public void EditKvmFormChangesTheSettings()
    {
        AmtSystem system = PanelDriver.ConnectedSystem();
        EditKVMForm form = OpenSettings(system);
        try
        {
            // Index 3 of the state list, which the reopened form shows as "Enabled - Both Ports".
            PanelDriver.Get<ComboBox>(form, "KvmStateComboBox").SelectedIndex = 3;
            PanelDriver.Get<PasswordControl>(form, "passwordControl").Text = "Kvm#Pas1";
            PanelDriver.Get<NumericUpDown>(form, "numericUpDownOptInTimeout").Value = 120;
            PanelDriver.Get<RadioButton>(form, "Monitor1RadioButton").Checked = true;
            PanelDriver.Get<NumericUpDown>(form, "numericUpDownTCPSessionTimeout").Value = 30;
            PanelDriver.Click(PanelDriver.Get<Button>(form, "okButton"));
            // OK hides the form once the settings are accepted.
            Assert.False(form.Visible);

            form = OpenSettings(system);
            Assert.Equal("Enabled - Both Ports", PanelDriver.Get<ComboBox>(form, "KvmStateComboBox").Text);
            Assert.Equal("Kvm#Pas1", PanelDriver.Get<PasswordControl>(form, "passwordControl").Text);
            Assert.Equal(120, PanelDriver.Get<NumericUpDown>(form, "numericUpDownOptInTimeout").Value);
            Assert.True(PanelDriver.Get<RadioButton>(form, "Monitor1RadioButton").Checked);
            Assert.Equal(30, PanelDriver.Get<NumericUpDown>(form, "numericUpDownTCPSessionTimeout").Value);

            // Opt-in is still checked because the first save never touched it; clearing it alone
            // shows that change is saved on its own.
            Assert.True(PanelDriver.Get<CheckBox>(form, "OptInCheckBox").Checked);
            PanelDriver.Get<CheckBox>(form, "OptInCheckBox").Checked = false;
            PanelDriver.Click(PanelDriver.Get<Button>(form, "okButton"));
            form = OpenSettings(system);
            Assert.False(PanelDriver.Get<CheckBox>(form, "OptInCheckBox").Checked);
        }
        finally
        {
            // The values go back straight through system.KVM, so they are restored even when a
            // form step failed; they are fixed values, not ones read before the test.
            form.Close();
            system.KVM.KVMPort5900Enabled = false;
            system.KVM.KVMOptInRequired = true;
            system.KVM.KVMOptInTimeout = 300;
            system.KVM.KVMDefaultScreen = 0;
            system.KVM.KVMSessionTimeout = 15;
            system.Disconnect();
        }
    }

    [Fact]
    public void KvmViewerConnectsSendsCtrlAltDelAndStops()
    {
        AmtSystem system = PanelDriver.ConnectedSystem();
        AmtDevice device = AmtDevice.Find("127.0.0.1", 16992);
        // Consent is started and answered with the code the device shows before the viewer opens,
        // and SendUserCode must accept it.
        system.UserConsent.StartOptIn();
        Assert.True(system.UserConsent.SendUserCode(uint.Parse(device.Consent.Code)));
        // The counter is read first so the later check compares against this test's starting
        // count, whatever earlier tests sent.
        int ctrlAltDel = device.Kvm.CtrlAltDelCount;
        try
        {
            KVMViewer.ShowKVMForm(system, KVMViewer.ConnectionType.Redirection, null);
            // ShowKVMForm leaves the viewer on system.KVMForm, which is how the test reaches it.
            KVMViewer form = system.KVMForm;
            ToolStripLabel status = PanelDriver.Get<ToolStripLabel>(form, "lbStatus");
            Assert.True(PanelDriver.WaitFor(() => status.Text == "Connected to 127.0.0.1", 5));
            Assert.True(device.Kvm.SessionOpen);

            PanelDriver.Get<ToolStripButton>(form, "AltCtrDelButton").PerformClick();
            Assert.Equal(ctrlAltDel + 1, device.Kvm.CtrlAltDelCount);

            // The OK answer is queued before Stop so the message box that stopping raises does not
            // block the click.
            PanelDriver.AnswerMessageBox(DialogResult.OK);
            PanelDriver.Get<ToolStripButton>(form, "StopButton").PerformClick();
            Assert.True(PanelDriver.WaitFor(() => status.Text == "Disconnected", 5));
            Assert.False(device.Kvm.SessionOpen);
            Assert.True(PanelDriver.Get<ToolStripButton>(form, "StartButton").Enabled);

            PanelDriver.Get<ToolStripButton>(form, "StartButton").PerformClick();
            Assert.True(PanelDriver.WaitFor(() => status.Text == "Connected to 127.0.0.1", 5));
        }
        finally
        {
            // Disposing the viewer must also close the device's session; cancelling opt-in
            // afterwards leaves no consent open for later tests.
            KVMViewer.DisposeKVMForm(system);
            Assert.False(device.Kvm.SessionOpen);
            system.UserConsent.CancelOptIn();
            system.Disconnect();
        }
    }
}
