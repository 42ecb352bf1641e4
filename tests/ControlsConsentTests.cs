/*
 * Drives the consent dialog end to end. Each test reboots the device at the local address and
 * opens the form over a connected system. It presses the request button, types a code derived from
 * the one the device now shows, submits it and returns the state label's text for the test to
 * check. The finally block closes and disposes the form and disconnects the system even when an
 * assertion fails.
 */
using System.Windows.Forms;
using ManageabilityControls;
using ManageabilityStack;
using Xunit;

/// <summary>
/// User consent through UserConsentRequestForm's own controls, on the device stand-in.
/// </summary>
public class ControlsConsentTests
{
    /// <summary>
    /// Requests consent on a freshly rebooted device, types the given code (or the one the device shows) and submits it.
    /// </summary>
    private static string RequestAndSubmit(System.Func<string, string> codeToType, bool expectRefusal)
    {
        AmtSystem system = PanelDriver.ConnectedSystem();
        AmtDevice device = AmtDevice.Find("127.0.0.1", 16992);
        device.Reboot();
        UserConsentRequestForm form = new UserConsentRequestForm(system);
        try
        {
            form.Show();
            Application.DoEvents();
            PanelDriver.Click(PanelDriver.Get<Button>(form, "requestUserConsentButton"));
            Assert.NotNull(device.Consent.Code);
            PanelDriver.Get<TextBox>(form, "consentCodeTextBox").Text = codeToType(device.Consent.Code);
            string[] message = new string[1];
            // The answer is queued before the click because the refusal box is modal and the click
            // would not return until it closed; its text lands in message[0].
            if (expectRefusal) PanelDriver.AnswerMessageBox(DialogResult.OK, message);
            PanelDriver.Click(PanelDriver.Get<Button>(form, "submitCodeButton"));
            if (expectRefusal) Assert.StartsWith("Error", message[0]);
            return PanelDriver.Get<Label>(form, "userConsentStateLabel").Text;
        }
        finally
        {
            form.Close();
            form.Dispose();
            system.Disconnect();
        }
    }

    [Fact]
    public void DeviceCodeGrantsConsent()
    {
        Assert.Equal("Request granted.", RequestAndSubmit(code => code, false));
    }

    [Fact]
    public void WrongCodeIsRefused()
    {
        // Adds one and wraps below a million, padded to six digits: 123456 becomes 123457 and
        // 999999 becomes 000000, so the typed code never equals the device's.
        string label = RequestAndSubmit(code => ((uint.Parse(code) + 1) % 1000000).ToString("D6"), true);
        Assert.StartsWith("A code is now displayed", label);
    }
}
