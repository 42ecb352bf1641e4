/*
 * Tests single dialogs from ManageabilityControls on their own, without the main window. Run
 * queues a PanelDriver handler that fills the controls and clicks a button when that exact form
 * instance appears, then shows the form modally. Afterwards each test reads the form's result
 * properties. The tests cover a root certificate and a server certificate it issues, the storage
 * group and member dialogs, and the MPS server dialog, which remembers its last values for the
 * next instance.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ManageabilityControls;
using ManageabilityStack;
using Xunit;

/// <summary>
/// The certificate, storage and proxy server dialogs, driven through their own controls.
/// </summary>
public class ControlsCertificatesStorageTests
{
    /// <summary>
    /// Shows the dialog modally while act fills it in and clicks its button; returns how it closed.
    /// </summary>
    private static DialogResult Run<T>(T form, System.Action<T> act) where T : Form
    {
        // The predicate matches only this instance, so the handler does not fire for another open
        // form of the same type.
        PanelDriver.WhenShown<T>(f => f == form, act);
        // ShowDialog blocks until the button clicked in act closes the form.
        DialogResult result = form.ShowDialog();
        // Results such as Certificate or GroupName are still read from the form after it is
        // disposed.
        form.Dispose();
        return result;
    }

    [Fact]
    public void CertificateIssuedByNewRootVerifiesAgainstIt()
    {
        // With no issuer passed, the generated certificate becomes the root for the next one.
        CreateCertificateForm rootForm = new CreateCertificateForm(null);
        Assert.Equal(DialogResult.OK, Run(rootForm, f => PanelDriver.Click(PanelDriver.Get<Button>(f, "generateButton"))));
        X509Certificate2 root = rootForm.Certificate;

        // The root is passed as the issuer, and SHA2Support is set before the SHA-256 digest is
        // chosen.
        CreateCertificateForm form = new CreateCertificateForm(root) { SHA2Support = true };
        Assert.Equal(DialogResult.OK, Run(form, f =>
        {
            PanelDriver.Get<ComboBox>(f, "certTypeComboBox").SelectedItem = "TLS Server / Web Site";
            PanelDriver.Get<TextBox>(f, "commonNameTextBox").Text = "server.example.com";
            PanelDriver.Get<ComboBox>(f, "digestComboBox").SelectedItem = "sha256WithRSAEncryption";
            PanelDriver.Click(PanelDriver.Get<Button>(f, "generateButton"));
        }));
        X509Certificate2 cert = form.Certificate;

        Assert.True(root.HasPrivateKey && cert.HasPrivateKey);
        Assert.Equal("CN=server.example.com", cert.Subject.Split(',')[0]);
        Assert.Equal("sha256RSA", cert.SignatureAlgorithm.FriendlyName);
        X509EnhancedKeyUsageExtension eku = cert.Extensions.OfType<X509EnhancedKeyUsageExtension>().Single();
        // This OID is the TLS server-authentication usage, which matches the chosen certificate
        // type.
        Assert.Equal("1.3.6.1.5.5.7.3.1", eku.EnhancedKeyUsages[0].Value);
        X509Chain chain = new X509Chain();
        chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
        // Revocation is not checked, and an unknown authority is allowed because the root is
        // supplied only through ExtraStore.
        chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
        chain.ChainPolicy.ExtraStore.Add(root);
        Assert.True(chain.Build(cert));
        // Chain element 1 is the issuer directly above the leaf, so it must be the root that was
        // just created.
        Assert.Equal(root.Thumbprint, chain.ChainElements[1].Certificate.Thumbprint);
    }

    [Fact]
    public void GroupFormReturnsNameAndPermission()
    {
        StorageAddGroupForm form = new StorageAddGroupForm();
        Assert.Equal(DialogResult.OK, Run(form, f =>
        {
            PanelDriver.Get<TextBox>(f, "groupNameTextBox").Text = "Backups";
            PanelDriver.Get<ComboBox>(f, "permissionComboBox").SelectedItem = "Read / Write";
            PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
        }));
        Assert.Equal("Backups", form.GroupName);
        Assert.Equal(AmtStorageWrapper.AmtStorageGroupPermission.ReadWrite, form.GroupPermission);
    }

    [Fact]
    public void MemberFormReturnsChosenApplication()
    {
        AmtSystem system = PanelDriver.ConnectedSystem();
        // The storage info built from the connected system supplies the applications that the
        // combo box offers.
        StorageAddGroupMemberForm form = new StorageAddGroupMemberForm(new LocalStorageInfo(system), null);
        Assert.Equal(DialogResult.OK, Run(form, f =>
        {
            ComboBox box = PanelDriver.Get<ComboBox>(f, "permissionComboBox");
            // The application is chosen by the start of its display text.
            box.SelectedItem = box.Items.Cast<object>().Single(i => i.ToString().StartsWith("Example Vendor, Backup Agent"));
            PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
        }));
        // The chosen application comes back as member value 2, and the system is then
        // disconnected.
        Assert.Equal(2u, form.Member);
        system.Disconnect();
    }

    [Fact]
    public void MpsFormReturnsHostAndPortsAndKeepsThem()
    {
        AddMpsForm form = new AddMpsForm();
        Assert.Equal(DialogResult.OK, Run(form, f =>
        {
            PanelDriver.Get<TextBox>(f, "hostnameTextBox").Text = "localhost";
            PanelDriver.Get<NumericUpDown>(f, "httpNumericUpDown").Value = 8081;
            PanelDriver.Get<NumericUpDown>(f, "socksNumericUpDown").Value = 4332;
            PanelDriver.Get<RadioButton>(f, "forceIPv4RadioButton").Checked = true;
            PanelDriver.Click(PanelDriver.Get<Button>(f, "okButton"));
        }));
        Assert.Equal("localhost", form.Hostname);
        Assert.Equal(8081, form.HttpPort);
        Assert.Equal(4332, form.SocksPort);
        Assert.Equal(ForceIPOption.v4, form.ForceIPOption);
        // Forcing IPv4 resolves "localhost" to 127.0.0.1.
        Assert.Equal("127.0.0.1", form.IPAddress.ToString());

        AddMpsForm again = new AddMpsForm();
        // The second instance is cancelled, yet it still shows the first one's host and ports.
        Assert.Equal(DialogResult.Cancel, Run(again, f => PanelDriver.Click(PanelDriver.Get<Button>(f, "cancelButton"))));
        Assert.Equal("localhost", again.Hostname);
        Assert.Equal(8081, again.HttpPort);
        Assert.Equal(4332, again.SocksPort);
    }
}
