/*
 * Covers certificates, security templates, zero-touch export, unprovisioning and renaming through
 * the main form. ForgetSetup empties the user's My and Root stores and copies each device's fields
 * back from a fresh load of the device file, so a test that calls it and then Reopen starts from a
 * known state. CreateCertificate and Edit register a handler for a modal dialog before clicking
 * the button that opens it. EditedTemplate builds the one template both D11 tests check, once
 * after a restart and once after applying it to a device.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using ManageabilityControls;
using ManageabilityDirectorTool;
using ManageabilityStack;
using Xunit;
using Res = ManageabilityDirectorTool.Properties.Resources;

/// <summary>
/// The Director's jobs D10-D13: certificate manager, security templates, zero-touch setup, unprovisioning and renaming.
/// </summary>
public partial class DirectorTests
{
    /// <summary>
    /// Empties the user's certificate stores and gives the devices back the state of the device file.
    /// </summary>
    private static void ForgetSetup()
    {
        // Both stores are emptied, so every certificate the Director created or imported is gone.
        foreach (StoreName name in new[] { StoreName.My, StoreName.Root })
        {
            X509Store store = new X509Store(name, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            // The collection is copied to an array first because the loop removes from the store
            // it reads.
            foreach (X509Certificate2 cert in store.Certificates.Cast<X509Certificate2>().ToArray()) store.Remove(cert);
            store.Close();
        }
        // The same device objects are kept, as their serial-over-LAN listeners are.
        string file = Environment.GetEnvironmentVariable("AMT_DEVICES") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AmtDevices.xml");
        // Load is non-public and is reached by reflection; it returns a list of devices read from
        // the file.
        var read = (System.Collections.Generic.List<AmtDevice>)typeof(AmtDevice).GetMethod("Load", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { file });
        // Every instance field except those starting with "sol" is copied onto the existing object
        // with the same address; a device absent from the file makes Find return null, and
        // GetValue then throws.
        foreach (AmtDevice d in AmtDevice.Devices)
            foreach (FieldInfo f in typeof(AmtDevice).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.Name.StartsWith("sol")) f.SetValue(d, f.GetValue(read.Find(r => r.Address == d.Address)));
    }

    private ListView Certificates => Get<ListView>("certificatesListView");

    private TreeNode Node(string field) => Get<TreeNode>(field);

    /// <summary>
    /// The listed certificate that is (or is not) self-signed.
    /// </summary>
    private ListViewItem Listed(bool root) => Certificates.Items.Cast<ListViewItem>().Single(i => (i.SubItems[2].Text == Res.CertType_SelfSign) == root);

    /// <summary>
    /// Creates a root certificate, or with an issuer selected in the list a server certificate, through 002's dialog.
    /// </summary>
    private void CreateCertificate(bool trusted, bool signed = false)
    {
        // The certificates node is selected first so the create buttons are on screen.
        Select(Node("certificatesNode"));
        PanelDriver.WhenShown<CreateCertificateForm>(f =>
        {
            // Index 1 of the type list switches the dialog to an issued certificate.
            if (signed) PanelDriver.Get<ComboBox>(f, "certTypeComboBox").SelectedIndex = 1;
            PanelDriver.Get<CheckBox>(f, "trustedCertCheckBox").Checked = trusted;
            Press(f, "generateButton");
        });
        // For an issued certificate, the root row is selected as the issuer before the click.
        if (signed) Listed(true).Selected = true;
        Click(signed ? "createSignedCertButton" : "createCertButton");
    }

    private void Edit<T>(string button, Action<T> act) where T : Form
    {
        // Registers act for the next dialog of type T, then clicks the button that opens it.
        PanelDriver.WhenShown<T>(act);
        Click(button);
    }

    [Fact]
    public void D10_CertificatesAreCreatedIssuedViewedExportedDeletedImportedAndTrusted()
    {
        // Empty stores make the count of 2 below exact.
        ForgetSetup();
        Reopen();
        CreateCertificate(false);
        CreateCertificate(false, true);
        Assert.Equal(2, Certificates.Items.Count);
        Assert.Equal("Sample Root Certificate", Listed(true).SubItems[1].Text);
        Assert.Equal(Res.CertType_Root + Res.CertType_Sign, Listed(true).Text);
        Assert.Equal("Sample Root Certificate", Listed(false).SubItems[2].Text);
        // The issued certificate's icon is 1 while its root is untrusted and becomes 0 once the
        // root is trusted.
        Assert.Equal(1, Listed(false).ImageIndex);

        Listed(true).Selected = true;
        Click("trustCertButton");
        Assert.Equal(Res.CertType_Trusted + Res.CertType_Sign, Listed(true).Text);
        Assert.Equal(0, Listed(false).ImageIndex);

        Listed(false).Selected = true;
        X509Certificate2 issued = (X509Certificate2)Listed(false).Tag;
        string[] subject = new string[1];
        // The viewer is matched by its "Certificate" title; the first row of its first control
        // holds the subject in the second cell.
        PanelDriver.WhenShown<Form>(f => f.Text == "Certificate", f => { subject[0] = ((ListView)f.Controls[0]).Items[0].SubItems[1].Text; f.Close(); });
        Click("viewCertButton");
        Assert.Equal(issued.Subject, subject[0]);

        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pfx");
        // Export writes a .pfx to the temp path; the delete then leaves only the root.
        PanelDriver.AnswerFileDialog(file, "Save");
        Click("exportCertButton");
        PanelDriver.AnswerMessageBox(DialogResult.Yes);
        Click("deleteCertButton");
        Assert.Single(Certificates.Items);

        PanelDriver.AnswerFileDialog(file, "Open");
        Click("importCertButton");
        // The imported certificate is found by thumbprint and must come back with its private key.
        ListViewItem back = Certificates.Items.Cast<ListViewItem>().Single(i => ((X509Certificate2)i.Tag).Thumbprint == issued.Thumbprint);
        Assert.True(((X509Certificate2)back.Tag).HasPrivateKey);
        back.Selected = true;
        PanelDriver.AnswerMessageBox(DialogResult.Yes);
        Click("deleteCertButton");

        // A drop is simulated by calling the private drag handlers with a file-drop data object;
        // DragEnter must accept it before DragDrop imports the file.
        DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
        form.GetType().GetMethod("certificatesListView_DragEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, drop });
        Assert.Equal(DragDropEffects.All, drop.Effect);
        form.GetType().GetMethod("certificatesListView_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, drop });
        Assert.Equal(2, Certificates.Items.Count);
        File.Delete(file);

        Reopen();
        Select(Node("certificatesNode"));
        // After the restart, each certificate's public and private moduli must match, showing each
        // key pair came back whole.
        foreach (X509Certificate2 kept in Certificates.Items.Cast<ListViewItem>().Select(i => i.Tag))
            Assert.Equal(kept.GetRSAPublicKey().ExportParameters(false).Modulus, kept.GetRSAPrivateKey().ExportParameters(true).Modulus);
    }

    /// <summary>
    /// Two templates, one renamed (not to a name taken) and edited in each editor, the other removed.
    /// </summary>
    private SecurityTemplate EditedTemplate()
    {
        // A trusted root is created first so the certificate and trusted-roots editors have an
        // item at index 0.
        CreateCertificate(true);
        Select(Node("securityTemplatesNode"));
        Click("addSecurityTemplateButton");
        Select(Node("securityTemplatesNode"));
        Click("addSecurityTemplateButton");
        string[] text = new string[1];
        Edit<RenameProfileForm>("renameProfileButton", f =>
        {
            PanelDriver.Get<TextBox>(f, "nameTextBox").Text = "New Template";
            // "New Template" is already taken by the other template, so the first OK is refused
            // and its message captured; "Office" is then accepted.
            PanelDriver.AnswerMessageBox(DialogResult.OK, text);
            Press(f, "okButton");
            PanelDriver.Get<TextBox>(f, "nameTextBox").Text = "Office";
            Press(f, "okButton");
        });
        Assert.Contains("already exists", text[0]);
        Assert.Equal("Office", Get<Label>("securityTemplateNameLabel").Text);

        // Each editor opens from its own button on the template page and is confirmed with OK; D11
        // reads the results from the template labels.
        Edit<TlsAuthForm>("localTlsAuthEditButton", f => { PanelDriver.Get<RadioButton>(f, "localMutualRadioButton").Checked = true; Press(f, "okButton"); });
        Edit<FqdnEditForm>("trustedFqdnEditButton", f => { PanelDriver.Get<TextBox>(f, "fqdnTextBox").Text = "corp.example"; Press(f, "okButton"); });
        Edit<InterfacesEditForm>("enabledInterfacesEditButton", f =>
        {
            foreach (string box in new[] { "webUiCheckBox", "solCheckBox", "iderCheckBox" }) PanelDriver.Get<CheckBox>(f, box).Checked = true;
            Press(f, "okButton");
        });
        Edit<CertificateEditForm>("certEditButton", f => { PanelDriver.Get<ListView>(f, "issuerListView").Items[0].Selected = true; Press(f, "okButton"); });
        Edit<TrustedCertificateEditForm>("trustedRootsEditButton", f => { PanelDriver.Get<ListView>(f, "certificatesListView").Items[0].Checked = true; Press(f, "okButton"); });
        Edit<AdminAccessControlSetupForm>("adminAccessControlButton", f =>
        {
            PanelDriver.Get<CheckBox>(f, "setAdminCheckBox").Checked = true;
            // "password" is refused as too weak and the message captured; the stronger one that
            // follows is the password a device takes when the template is applied.
            PanelDriver.Get<TextBox>(f, "passwordTextBox").Text = PanelDriver.Get<TextBox>(f, "confirmTextBox").Text = "password";
            PanelDriver.AnswerMessageBox(DialogResult.OK, text);
            Press(f, "okButton");
            PanelDriver.Get<TextBox>(f, "passwordTextBox").Text = PanelDriver.Get<TextBox>(f, "confirmTextBox").Text = "N3w#Secret";
            Press(f, "okButton");
        });
        Assert.Contains("too weak", text[0]);
        Edit<AccessControlSetupForm>("userAccessControlButton", f =>
        {
            PanelDriver.Get<TextBox>(f, "nameTextBox").Text = "operator";
            PanelDriver.Get<TextBox>(f, "passwordTextBox").Text = "Op3rator!";
            // Item 2 of the realms list is checked for the new account, and addButton adds the
            // account before OK.
            PanelDriver.Get<CheckedListBox>(f, "realmsCheckedListBox").SetItemChecked(2, true);
            Press(f, "addButton");
            Press(f, "okButton");
        });

        // Nodes[0] is the template that was not renamed; once it is removed, the remaining node is
        // the one D11 finds named Office.
        Select(Node("securityTemplatesNode").Nodes[0]);
        PanelDriver.AnswerMessageBox(DialogResult.Yes);
        Click("removeSecurityProfileButton");
        return (SecurityTemplate)Node("securityTemplatesNode").Nodes[0].Tag;
    }

    [Fact]
    public void D11_TemplatesAreEditedInEachEditorAndKeptAcrossStarts()
    {
        ForgetSetup();
        Reopen();
        // The returned template is not needed here; only what was saved matters after Reopen.
        EditedTemplate();
        Reopen();
        // Single confirms the removed template stayed removed across the restart.
        TreeNode office = Assert.Single(Node("securityTemplatesNode").Nodes.Cast<TreeNode>());
        Select(office);
        Assert.Equal("Office", Get<Label>("securityTemplateNameLabel").Text);
        Assert.Equal("corp.example", Get<Label>("trustedFqdnTemplateLabel").Text);
        Assert.Equal(Res.WebInterface + ", " + Res.SOL + ", " + Res.IDER, Get<Label>("enabledInterfacesTemplateLabel").Text);
        Assert.Equal(Res.TLSSecurityConsoleAuthentication, Get<Label>("tlsAuthTemplateLabel").Text);
        Assert.Equal(string.Format(Res.IssueCertificateUsingRoot, "Sample Root Certificate"), Get<Label>("certTemplateLabel").Text);
        // One trusted root, so the label reads "1" followed by the resource suffix.
        Assert.Equal("1" + Res.Trust_Cer_Count, Get<Label>("trustedCertTemplateLabel").Text);
        // The admin name stays "admin"; only its password was set.
        Assert.Equal(Res.AdminProfileLabel_Text_Name + "admin", Get<Label>("adminNameProfileLabel").Text);
        Assert.Equal(Res.Account_One, Get<Label>("userAccountsProfileLabel").Text);
    }

    [Fact]
    public void D11_ATemplateAppliedToAComputerShowsInItsSecurityProfile()
    {
        ForgetSetup();
        Reopen();
        EditedTemplate();
        AddByHand("localhost", "P@ssw0rd");
        Connect(0);
        Select(Node("securityTemplatesNode").Nodes[0]);
        // The apply dialog is matched by its title; checking item 0 picks the computer and the
        // accept button confirms.
        PanelDriver.WhenShown<Form>(f => f.Text == "Apply Office", f => { ((CheckedListBox)f.Controls[0]).SetItemChecked(0, true); f.AcceptButton.PerformClick(); });
        Click("setSecurityProfileButton");
        // Applying changes the device password, so the test waits up to 20 for the stored password
        // to match, for a reconnection and for the node's children.
        Assert.True(PanelDriver.WaitFor(() => Computer(0).Password == "N3w#Secret" && Computer(0).State == AmtSystemObjState.Connected && Network.Nodes[0].Nodes.Count > 0, 20));
        Assert.True(Computer(0).UseTls);

        Select(Network.Nodes[0]);
        Assert.Equal(Res.ProvMode_Post_Setup, Get<Label>("provisioningStateLabel").Text);
        Select(Network.Nodes[0].Nodes[0]);
        Assert.Equal("corp.example", Get<Label>("trustedFqdnLabel").Text);
        Assert.Equal(Res.WebInterface + ", " + Res.SOL + ", " + Res.IDER, Get<Label>("spEnabledInterfacesLabel").Text);
        Assert.Equal(Res.TLSSecurityConsoleAuthentication, Get<Label>("spTlsAuthLabel").Text);
        // The TLS certificate is named after the device's host.
        Assert.Equal("localhost", Get<Label>("spTlsCertLabel").Text);
        Assert.Equal("1", Get<Label>("spTrustedCertLabel").Text);
        Assert.Equal("admin", Get<Label>("spAdminAclLabel").Text);
        // The server log records the applied template in the same format D9 checks.
        Assert.Contains(string.Format(Res.Config_With_Profile, "localhost", "Office"), Get<ListView>("provisioningServerListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

        // With TLS but no certificate to issue, a template leaves a device without TLS, and its connection, as they were
        AddByHand("127.0.0.7", "Setup#7");
        Connect(0);
        Select(Node("securityTemplatesNode"));
        Click("addSecurityTemplateButton");
        // The new template only selects plain TLS, with no certificate set.
        Edit<TlsAuthForm>("localTlsAuthEditButton", f => { PanelDriver.Get<RadioButton>(f, "tlsRadioButton").Checked = true; Press(f, "okButton"); });
        PanelDriver.WhenShown<Form>(f => f.Text == "Apply New Template", f => { ((CheckedListBox)f.Controls[0]).SetItemChecked(0, true); f.AcceptButton.PerformClick(); });
        Click("setSecurityProfileButton");
        // The device first drops its connection and then reconnects; both waits are needed to tell
        // the new connection from the old one.
        Assert.True(PanelDriver.WaitFor(() => Computer(0).State != AmtSystemObjState.Connected, 20));
        Assert.True(PanelDriver.WaitFor(() => Computer(0).State == AmtSystemObjState.Connected && Network.Nodes[0].Nodes.Count > 0, 20));
        Assert.False(Computer(0).UseTls);
    }

    [Fact]
    public void D12_TheZeroTouchSetupIsExportedWithACertificateAPasswordAndATemplate()
    {
        ForgetSetup();
        Reopen();
        // A trusted root and a certificate it issued, so the setup list offers the issued one
        // alone.
        CreateCertificate(true);
        CreateCertificate(false, true);
        Select(Node("securityTemplatesNode"));
        Click("addSecurityTemplateButton");
        Select(Node("zeroTouchNode"));
        // The profile dialog picks the first and only template, named "New Template".
        PanelDriver.WhenShown<ProfileSelectionForm>(f => { PanelDriver.Get<ListBox>(f, "templatesListBox").SelectedIndex = 0; Press(f, "okButton"); });
        Click("setZtcProfileButton");
        Assert.Equal("New Template", Get<Label>("ztcProfileLabel").Text);
        ListView setup = Get<ListView>("remoteConfigCertListView");
        X509Certificate2 cert = (X509Certificate2)Assert.Single(setup.Items.Cast<ListViewItem>()).Tag;
        // Checking the row chooses the certificate to export.
        setup.Items[0].Checked = true;

        string[] text = new string[1];
        Get<MaskedTextBox>("adminPasswordMaskedTextBox").Text = "weak";
        // The weak password is refused at export; the handler captures the message and closes the
        // dialog itself.
        PanelDriver.WhenShown<ExportRemoteSetupForm>(f => { PanelDriver.AnswerMessageBox(DialogResult.OK, text); Press(f, "exportButton"); f.Close(); });
        Click("exportRemoteConfigButton");
        Assert.Contains("too weak", text[0]);

        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        Get<MaskedTextBox>("adminPasswordMaskedTextBox").Text = "Zero#T0uch";
        // With a strong password, the export goes to a temp XML file that is read and deleted
        // straight away.
        PanelDriver.WhenShown<ExportRemoteSetupForm>(f => { PanelDriver.AnswerFileDialog(file, "Save"); Press(f, "exportButton"); });
        Click("exportRemoteConfigButton");
        XmlDocument doc = new XmlDocument();
        doc.Load(file);
        File.Delete(file);
        Assert.Equal("Zero#T0uch", doc.SelectSingleNode("/RemoteSetup/AdminPassword").InnerText);
        Assert.Equal("New Template", doc.SelectSingleNode("/RemoteSetup/Template/@name").Value);
        XmlElement exported = (XmlElement)doc.SelectSingleNode("/RemoteSetup/Certificate");
        Assert.Equal(((X509Certificate2)Listed(true).Tag).Thumbprint, exported.GetAttribute("root"));
        // The certificate is stored as base64 bytes that load with the admin password, and must
        // give the same thumbprint with a private key.
        X509Certificate2 back = new X509Certificate2(Convert.FromBase64String(exported.InnerText), "Zero#T0uch");
        Assert.Equal(cert.Thumbprint, back.Thumbprint);
        Assert.True(back.HasPrivateKey);

        // The password comes back at the next start, but is not kept as text
        object stored = saved.GetValue("ZtcAdminPassword");
        // The stored value may be a string or bytes; either way it must not hold the password as
        // plain text.
        Assert.DoesNotContain("Zero#T0uch", stored as string ?? System.Text.Encoding.UTF8.GetString((byte[])stored));
        Reopen();
        // The password comes back after the restart, so it is stored in a form the Director can
        // turn back.
        Assert.Equal("Zero#T0uch", Get<MaskedTextBox>("adminPasswordMaskedTextBox").Text);
    }

    [Fact]
    public void D13_ADeviceRenamedAndUnprovisionedPartlyAnotherFully()
    {
        AddTlsDevice();
        Edit<EditComputerNameForm>("editComputerNameButton", f =>
        {
            // "lab.01" contains a dot and is refused as more than one word; "lab-01" is then
            // accepted.
            PanelDriver.Get<TextBox>(f, "hostTextBox").Text = "lab.01";
            string[] text = new string[1];
            PanelDriver.AnswerMessageBox(DialogResult.OK, text);
            Press(f, "okButton");
            Assert.Contains("one word", text[0]);
            PanelDriver.Get<TextBox>(f, "hostTextBox").Text = "lab-01";
            Press(f, "okButton");
        });
        // The domain part is kept; only the host changed.
        Assert.Equal("lab-01.lab.example", Get<Label>("computerNameDomainLabel").Text);

        Edit<UnprovisionForm>("unProvisionButton", f => { PanelDriver.Get<RadioButton>(f, "partialRadioButton").Checked = true; Press(f, "okButton"); });
        // Partial unprovisioning removes the device from the network list; added back by hand, it
        // shows as in setup, in enterprise mode, with the new name kept.
        Assert.True(PanelDriver.WaitFor(() => Network.Nodes.Count == 0, 10));
        AddByHand("127.0.0.3", "Secret#2");
        Connect(0);
        Assert.Equal(Res.ProvMode_In_Setup, Get<Label>("provisioningStateLabel").Text);
        Assert.Equal(Res.ProvisionEnterprise, Get<Label>("provisioningModeLabel").Text);
        Assert.Equal("lab-01.lab.example", Get<Label>("computerNameDomainLabel").Text);

        AddByHand("localhost", "P@ssw0rd");
        Connect(1);
        // Index 1 of the mode list is chosen for the second device; the list drops to one node,
        // and once re-added the device shows as before setup.
        Edit<UnprovisionForm>("unProvisionButton", f => { PanelDriver.Get<ComboBox>(f, "modeComboBox").SelectedIndex = 1; Press(f, "okButton"); });
        Assert.True(PanelDriver.WaitFor(() => Network.Nodes.Count == 1, 10));
        AddByHand("localhost", "P@ssw0rd");
        Connect(1);
        Assert.Equal(Res.ProvisionEnterprise, Get<Label>("provisioningModeLabel").Text);
        Assert.Equal(Res.ProvMode_Pre_Setup, Get<Label>("provisioningStateLabel").Text);
    }
}
