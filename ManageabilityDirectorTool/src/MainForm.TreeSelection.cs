/*
 * Fills the form's right-hand pane whenever the user selects a node in the main tree. The tree
 * selection handler first matches the fixed nodes by identity: the root, the provisioning keys,
 * the provisioning server, the certificates, the security profiles and the zero touch node. Then
 * it matches nodes by the runtime type of their Tag, or, for the zero touch settings node, by its
 * text. Each branch calls RightView to switch panels, rebuilds that panel's lists and labels from
 * shared form state or from a queried device, and returns, so at most one branch runs per
 * selection. Device-backed branches read the AmtSystem stored in the node's own Tag or in its
 * parent's Tag.
 */
using System;
using System.Net.Sockets;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ManageabilityStack;
using ManageabilityControls;
using ManageabilityDirectorTool.Properties;

namespace ManageabilityDirectorTool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Branch order matters: the identity checks for fixed nodes come before the Tag-type
        /// checks, and every branch ends in a return. A node that matches none of the branches
        /// changes nothing in the view. The Tag checks use GetType() == typeof(...), so only exact
        /// types match and derived types fall through.
        /// </summary>
        public void mainTreeView_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            // A null selection is handled together with the root node, which keeps every later
            // branch from dereferencing SelectedNode while it is null.
            if (mainTreeView.SelectedNode == null || mainTreeView.SelectedNode == rootNode)
            {
                RightView(ListViewPanels.Discovery);
                // The button text is re-synced from discovery.IsRunning on each visit, so it shows
                // Stop while discovery runs and Start otherwise, whatever happened while another
                // panel was shown.
                if (discovery.IsRunning)
                {
                    startDiscoveryButton.Text = Properties.Resources.Discovery_Stop;
                }
                else
                {
                    startDiscoveryButton.Text = Properties.Resources.Discovery_Start;
                }
                return;
            }

            // OneTouch Provisioning Keys
            if (mainTreeView.SelectedNode == provisioningKeysNode)
            {
                RightView(ListViewPanels.OneTouch);
                // BeginUpdate and EndUpdate bracket the rebuild so the list repaints once.
                // Items.Clear() makes each visit a full reload from provisioningKeyStore rather
                // than an append.
                provisioningKeysListView.BeginUpdate();
                provisioningKeysListView.Items.Clear();
                // The checkbox chooses what the third column shows: each key's SecurityTemplate
                // when it is checked, or its Pps when it is not. The column header is retitled to
                // match before the rows are built.
                if (hideKeysCheckBox.Checked)
                {
                    provisioningKeysListView.Columns[2].Text = Properties.Resources.ListViewTitleSecurityProfile;
                    foreach (AmtProvisioningKey key in provisioningKeyStore.Keys.Values)
                    {
                        string state = key.State.ToString();
                        // The completed-request count is appended only when it exceeds one. For
                        // example, a key whose State text is "X" and whose CompletedRequests is 3
                        // shows "X (3)", while counts of 0 or 1 show just "X".
                        if (key.CompletedRequests > 1) state += string.Format(" ({0})", key.CompletedRequests.ToString());
                        ListViewItem lvi = new ListViewItem(new String[] { key.Pid.ToString(), state, key.SecurityTemplate });
                        // The row's Tag holds the key object itself, so code that reads the
                        // selected rows gets the AmtProvisioningKey directly rather than parsing
                        // column text.
                        lvi.Tag = key;
                        provisioningKeysListView.Items.Add(lvi);
                    }
                }
                else
                {
                    provisioningKeysListView.Columns[2].Text = Properties.Resources.ListViewTitleStoredKey;
                    foreach (AmtProvisioningKey key in provisioningKeyStore.Keys.Values)
                    {
                        string state = key.State.ToString();
                        if (key.CompletedRequests > 1) state += string.Format(" ({0})", key.CompletedRequests.ToString());
                        ListViewItem lvi = new ListViewItem(new String[] { key.Pid.ToString(), state, key.Pps.ToString() });
                        lvi.Tag = key;
                        provisioningKeysListView.Items.Add(lvi);
                    }
                }
                provisioningKeysListView.EndUpdate();
                // Delete needs at least one selected row and Open needs exactly one. Rows created
                // after the Clear() start unselected, so both buttons come out disabled right
                // after a rebuild.
                deleteKeysButton.Enabled = (provisioningKeysListView.SelectedItems.Count > 0);
                openKeyButton.Enabled = (provisioningKeysListView.SelectedItems.Count == 1);
                return;
            }

            // OneTouch Provisioning Server
            if (mainTreeView.SelectedNode == provisioningServerNode)
            {
                RightView(ListViewPanels.ProvisioningServer);
                // A null helloServer is treated the same as one that is not listening. The port
                // can be edited only while the server is stopped, and the label and button text
                // flip with that state.
                if (helloServer == null || !helloServer.IsListening)
                {
                    provServerPortNumericUpDown.Enabled = true;
                    provServerStateLabel.Text = Properties.Resources.provServer_Disabled;
                    provServerButton.Text = Properties.Resources.provServer_Start_Server;
                }
                else
                {
                    provServerPortNumericUpDown.Enabled = false;
                    provServerStateLabel.Text = Properties.Resources.provServer_Active;
                    provServerButton.Text = Properties.Resources.provServer_Stop_Server;
                }
                // Clearing the log is offered only when the server log list has at least one row.
                clearServerLogButton.Enabled = provisioningServerListView.Items.Count > 0;
                return;
            }

            // Certificates
            if (mainTreeView.SelectedNode == certificatesNode)
            {
                RightView(ListViewPanels.Certificates);
                certificatesListView.BeginUpdate();
                certificatesListView.Items.Clear();
                // Every certificate in CertificateStore gets one row, rebuilt from scratch on each
                // visit.
                foreach (X509Certificate2 cert in CertificateStore.Certificates)
                {
                    // The type text is built by precedence. It starts as a plain certificate,
                    // becomes Root when Subject equals Issuer, and is overridden by Trusted when
                    // IsTrusted holds. It then gets a signing suffix if a private key is present,
                    // plus a no-export suffix if that key cannot be exported. For example, a
                    // trusted self-signed certificate with a non-exportable key ends up as Trusted
                    // + Sign + NoExport.
                    string type = Properties.Resources.CertType_Cer;
                    if (cert.Subject.CompareTo(cert.Issuer) == 0) type = Properties.Resources.CertType_Root;
                    if (this.IsTrusted(cert)) type = Properties.Resources.CertType_Trusted;
                    if (cert.HasPrivateKey) type += Properties.Resources.CertType_Sign;
                    if (cert.HasPrivateKey && CertificateOperations.IsKeyExportable(cert) == false) type += Properties.Resources.CertType_NoExport;

                    // The image index defaults to 1 and becomes 0 when CheckCertificate returns 0.
                    // A non-exportable private key then forces 2, which overrides the check
                    // result.
                    int image = 1;
                    if (CertificateOperations.CheckCertificate(cert) == 0) image = 0;
                    if (cert.HasPrivateKey && CertificateOperations.IsKeyExportable(cert) == false) image = 2;
                    string issuer = CertificateOperations.GetCertificateString(cert.Issuer);
                    // A self-signed certificate shows a fixed self-signed label in the issuer
                    // column instead of its formatted issuer name.
                    if (cert.Subject.CompareTo(cert.Issuer) == 0) issuer = Properties.Resources.CertType_SelfSign;
                    ListViewItem lvi = new ListViewItem(new String[] { type, CertificateOperations.GetCertificateString(cert.Subject), issuer }, image);
                    lvi.Tag = cert;
                    certificatesListView.Items.Add(lvi);
                }
                certificatesListView.EndUpdate();
                return;
            }

            // Security Profiles
            if (mainTreeView.SelectedNode == securityTemplatesNode)
            {
                RightView(ListViewPanels.SecurityProfiles);
                return;
            }

            // Zero Touch Configurator
            if (mainTreeView.SelectedNode == zeroTouchNode)
            {
                RightView(ListViewPanels.RemoteConfiguration);
                remoteConfigCertListView.BeginUpdate();
                remoteConfigCertListView.Items.Clear();
                // This counter counts only the listed certificates that resolve to a trusted root.
                // Listed certificates without a root do not count toward enabling export.
                int remoteConfigCertListItems = 0;
                foreach (X509Certificate2 cert in CertificateStore.Certificates)
                {
                    // Only certificates that pass IsAmtRemoteConfig and whose key is exportable
                    // are listed. All other certificates in the store are skipped entirely.
                    if (CertificateOperations.IsAmtRemoteConfig(cert) && ManageabilityStack.CertificateOperations.IsKeyExportable(cert))
                    {
                        // The image index is 4 when GetTrustedRootCert returns null, and the root
                        // column then stays empty. With a root it becomes 1, and 0 if the
                        // certificate's subject string equals the local FQDN. For example, a
                        // qualifying certificate for the local machine with a known root shows
                        // image 0 and the root's thumbprint.
                        int image = 4;
                        X509Certificate2 root = ManageabilityStack.CertificateOperations.GetTrustedRootCert(cert);
                        string rootStr = "";
                        if (root != null)
                        {
                            remoteConfigCertListItems++;
                            rootStr = CertificateOperations.GetCertThumbprint(root);
                            image = 1;
                            if (CertificateOperations.GetCertificateString(cert.Subject) == ManageabilityStack.Utils.GetLocalFqdn())
                            {
                                image = 0;
                            }
                        }
                        ListViewItem lvi = new ListViewItem(new String[] { CertificateOperations.GetCertificateString(cert.Subject), rootStr }, image);
                        lvi.Tag = cert;
                        remoteConfigCertListView.Items.Add(lvi);
                    }
                }
                // Export needs at least one listed certificate with a trusted root and a non-empty
                // admin password. For example, two listed certificates of which only one has a
                // root give a count of 1, and with a typed password that enables the button.
                exportRemoteConfigButton.Enabled = (remoteConfigCertListItems > 0) && (adminPasswordMaskedTextBox.Text.Length > 0);
                remoteConfigCertListView.EndUpdate();
                // The profile button is tinted LightCoral when the label matches
                // RemoteConfigNoProfileLabel or when no security template can be found for the
                // label's text. Otherwise it copies the export button's BackColor, which serves as
                // the normal color.
                if (ztcProfileLabel.Equals(RemoteConfigNoProfileLabel) || GetSecurityTemplate(ztcProfileLabel.Text) == null)
                {
                    setZtcProfileButton.BackColor = System.Drawing.Color.LightCoral;
                }
                else
                {
                    setZtcProfileButton.BackColor = exportRemoteConfigButton.BackColor;
                }

                return;
            }

            // Security Profile
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(SecurityTemplate)))
            {
                // The template shown here is the object stored in the tree node's Tag. This branch
                // only reads it to fill labels and does not change it.
                RightView(ListViewPanels.SecurityProfile);

                SecurityTemplate template = (SecurityTemplate)mainTreeView.SelectedNode.Tag;

                // Basic Settings
                securityTemplateNameLabel.Text = template.Name;

                // The FQDN list is built as ", a, b", and the first two characters are then
                // dropped. For example, ["a.com", "b.com"] becomes ", a.com, b.com" and then
                // "a.com, b.com". The Length > 2 check keeps Substring from failing on a short
                // string.
                string trustedFqdnList = "";
                if (template.TrustedFqdnCN != null && template.TrustedFqdnCN.Length > 0)
                {
                    foreach (String fqdn in template.TrustedFqdnCN) trustedFqdnList += ", " + fqdn;
                    if (trustedFqdnList.Length > 2) trustedFqdnList = trustedFqdnList.Substring(2);
                    trustedFqdnTemplateLabel.Text = trustedFqdnList;
                    // Several edit buttons across this panel borrow enabledInterfacesEditButton's
                    // BackColor as their normal color, while LightCoral marks a setting that is
                    // missing or unresolved.
                    trustedFqdnEditButton.BackColor = enabledInterfacesEditButton.BackColor;
                }
                else
                {
                    trustedFqdnTemplateLabel.Text = Properties.Resources.Label_NONE;
                    trustedFqdnEditButton.BackColor = System.Drawing.Color.LightCoral;
                }

                // Enabled Interfaces Settings
                if ((template.EnabledInterfaces != null) && (template.EnabledInterfaces.IdeRedirection || template.EnabledInterfaces.SerialOverLAN || template.EnabledInterfaces.WebUI))
                {
                    string enabledInterfaceText = "";
                    if (template.EnabledInterfaces.WebUI) { enabledInterfaceText += ", " + Resources.WebInterface; }
                    if (template.RedirectionPort) { enabledInterfaceText += ", " + Resources.RedirectPort; }
                    if (template.EnabledInterfaces.SerialOverLAN) { enabledInterfaceText += ", " + Resources.SOL; }
                    if (template.EnabledInterfaces.IdeRedirection) { enabledInterfaceText += ", " + Resources.IDER; }
                    enabledInterfacesTemplateLabel.Text = enabledInterfaceText.Substring(2);
                }
                else
                {
                    enabledInterfacesTemplateLabel.Text = Properties.Resources.Label_NONE;
                }

                // TLS Authentication Settings
                int secMode = 0;
                // Each recognised local/remote pair sets the label text and a mode: 0 for password
                // only (local None), 1 for mutual TLS on both sides, and 2 for the mixed
                // combinations. A pair not listed here leaves secMode at 0 and does not set the
                // label text.
                if (template.TlsAthenticationLocal == TlsAthenticationType.None) { tlsAuthTemplateLabel.Text = Resources.PasswordSecurity; }
                if ((template.TlsAthenticationLocal == TlsAthenticationType.Mutual) && (template.TlsAthenticationRemote == TlsAthenticationType.Mutual)) { tlsAuthTemplateLabel.Text = Resources.TLSSecurity; secMode = 1; }
                if ((template.TlsAthenticationLocal == TlsAthenticationType.Mutual) && (template.TlsAthenticationRemote == TlsAthenticationType.ConsoleAuthenticatesAgent)) { tlsAuthTemplateLabel.Text = Resources.TLSSecurityConsoleAuthentication; secMode = 2; }
                if ((template.TlsAthenticationLocal == TlsAthenticationType.ClientAuthenticatesConsole) && (template.TlsAthenticationRemote == TlsAthenticationType.Mutual)) { tlsAuthTemplateLabel.Text = Resources.TLSSecurityAgentAuthentication; secMode = 2; }
                if ((template.TlsAthenticationLocal == TlsAthenticationType.ClientAuthenticatesConsole) && (template.TlsAthenticationRemote == TlsAthenticationType.ConsoleAuthenticatesAgent)) { tlsAuthTemplateLabel.Text = Resources.TLSSecurityConsoleAgentAuthentication; secMode = 2; }
                // rowSize is the vertical distance between two label rows. It is used to shrink
                // the group box by whole rows for the rows hidden in each mode.
                int rowSize = trustedFqdnTemplateLabel.Top - trustedCertTemplateLabel.Top;
                // Mode 0 shrinks the box by three rows and hides the TLS certificate row. Mode 1
                // shrinks it by two rows, shows the certificate row and hides the trusted-roots
                // row. Mode 2 restores the full securityProfileGroupBoxHeight and shows both rows.
                // For example, with rowSize 25 and a full height of 300, the box becomes 225, 250
                // or 300. Mode 0 does not change the trusted-roots row's visibility.
                if (secMode == 0)
                {
                    securityProfileGroupBox.Height = securityProfileGroupBoxHeight - rowSize * 3;
                    label59.Visible = false;
                    certTemplateLabel.Visible = false;
                    certEditButton.Visible = false;
                }
                else if (secMode == 1)
                {
                    securityProfileGroupBox.Height = securityProfileGroupBoxHeight - rowSize * 2;
                    label59.Visible = true;
                    certTemplateLabel.Visible = true;
                    certEditButton.Visible = true;
                    label57.Visible = false;
                    trustedCertTemplateLabel.Visible = false;
                    trustedRootsEditButton.Visible = false;
                }
                else if (secMode == 2)
                {
                    securityProfileGroupBox.Height = securityProfileGroupBoxHeight;
                    label59.Visible = true;
                    certTemplateLabel.Visible = true;
                    certEditButton.Visible = true;
                    label57.Visible = true;
                    trustedCertTemplateLabel.Visible = true;
                    trustedRootsEditButton.Visible = true;
                }

                // The issuing certificate is stored as a thumbprint. Null means none is
                // configured, and a thumbprint that GetCertFromThumpprint cannot resolve shows an
                // invalid-template text. Both cases tint the edit button LightCoral.
                if (template.TLSCertificateIssuerTP == null)
                {
                    certTemplateLabel.Text = Properties.Resources.No_Cert_Issued;
                    certEditButton.BackColor = System.Drawing.Color.LightCoral;
                }
                else
                {
                    X509Certificate2 cert = this.GetCertFromThumpprint(template.TLSCertificateIssuerTP);
                    if (cert == null)
                    {
                        certTemplateLabel.Text = Properties.Resources.Temp_Invalid;
                        certEditButton.BackColor = System.Drawing.Color.LightCoral;
                    }
                    else
                    {
                        certTemplateLabel.Text = string.Format(Properties.Resources.IssueCertificateUsingRoot, CertificateOperations.GetCertificateString(cert.Subject));
                        certEditButton.BackColor = enabledInterfacesEditButton.BackColor;
                    }
                }

                // Only the number of trusted root thumbprints is shown, with a suffix. For
                // example, three thumbprints give "3" followed by the Trust_Cer_Count text.
                if (template.TrustedRootCertificatesTP == null || template.TrustedRootCertificatesTP.Length == 0)
                {
                    trustedCertTemplateLabel.Text = Properties.Resources.Label_NONE;
                    trustedRootsEditButton.BackColor = System.Drawing.Color.LightCoral;
                }
                else
                {
                    trustedCertTemplateLabel.Text = template.TrustedRootCertificatesTP.Length.ToString() + Properties.Resources.Trust_Cer_Count;
                    trustedRootsEditButton.BackColor = enabledInterfacesEditButton.BackColor;
                }

                // Admin Password Setting
                if (template.AdminAclPassword == null)
                    adminNameProfileLabel.Text = Properties.Resources.AdminProfileLabel_Text_Unch;
                else
                    adminNameProfileLabel.Text = Resources.AdminProfileLabel_Text_Name + template.AdminAclEntry;

                // User ACL Setting
                string accountsStr = "";
                // The account summary covers three cases: null or empty shows the none text, one
                // entry shows the singular text, and N entries show N followed by the plural
                // suffix.
                if (template.UserAclEntries == null || template.UserAclEntries.Length == 0)
                    accountsStr = Properties.Resources.Account_None;
                else if (template.UserAclEntries.Length == 1)
                    accountsStr = Properties.Resources.Account_One;
                else
                    accountsStr = template.UserAclEntries.Length.ToString() + Properties.Resources.Account_Multiple;
                userAccountsProfileLabel.Text = accountsStr;

                return;
            }

            // AMT system
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSystem)))
            {
                // The node's Tag is the live AmtSystem, and its State decides between the
                // connected layout and the disconnected layout.
                AmtSystem amtSys = (AmtSystem)mainTreeView.SelectedNode.Tag;
                RightView(ListViewPanels.Connection);

                // Fill in basic settings
                hostnameTextBox.Text = amtSys.HostNameIdentity.DisplayName;
                usernameTextBox.Text = amtSys.Username;
                passwordTextBox.Text = amtSys.Password;
                rememberPasswordCheckBox.Checked = amtSys.RememberPassword;
                webLinkLabel.Text = amtSys.WebURL;

                string statusEnabled = Properties.Resources.Node_AMTSys_Enabled;
                string statusDisabled = Properties.Resources.Node_AMTSys_Disabled;

                if (amtSys.State == AmtSystemObjState.Connected)
                {
                    // The padlock is shown only for TLS connections. The hostname and username
                    // boxes are then narrowed to end 34 pixels before the connect button to make
                    // room for it, and otherwise they end 3 pixels before it.
                    if (amtSys.UseTls)
                    {
                        padlockPictureBox.Visible = true;
                        hostnameTextBox.Width = connectButton.Left - hostnameTextBox.Left - 34;
                        usernameTextBox.Width = connectButton.Left - usernameTextBox.Left - 34;

                    }
                    else
                    {
                        padlockPictureBox.Visible = false;
                        hostnameTextBox.Width = connectButton.Left - hostnameTextBox.Left - 3;
                        usernameTextBox.Width = connectButton.Left - usernameTextBox.Left - 3;
                    }
                    connectButton.Text = Properties.Resources.ConnBtn_Disconn;
                    // While connected, the password and remember option are locked, and the device
                    // actions are enabled.
                    passwordTextBox.Enabled = false;
                    rememberPasswordCheckBox.Enabled = false;
                    webUiToggleButton.Enabled = true;
                    unProvisionButton.Enabled = true;
                    editComputerNameButton.Enabled = true;
                    // Get provisioning mode and state
                    AmtGeneralInfo.ProvisioningMode mode = amtSys.Info.GetProvisioningMode();
                    string modeStr = Properties.Resources.ProvisionSmallBuisness;
                    if (mode == AmtGeneralInfo.ProvisioningMode.Enterprise) { modeStr = Properties.Resources.ProvisionEnterprise; }
                    provisioningModeLabel.Text = modeStr;
                    ProvisioningStateType state = amtSys.Info.GetProvisioningState();

                    // The warning box appears whenever any warning flag is set. Each set flag
                    // appends one line, and NameMismatch picks its TLS or non-TLS wording from
                    // UseTls. For example, a TLS connection flagged NameMismatch | Expired shows
                    // the NameMismatchTls line followed by the CertificateExpired line.
                    connectionWarningGroupBox.Visible = (amtSys.Warnings != AmtSystem.AmtConnectWarnings.None);
                    connectionWarningTextBox.Text = "";
                    if (((amtSys.Warnings & AmtSystem.AmtConnectWarnings.NameMismatch) != 0) && (amtSys.UseTls == true)) connectionWarningTextBox.Text += Resources.NameMismatchTls + "\r\n";
                    if (((amtSys.Warnings & AmtSystem.AmtConnectWarnings.NameMismatch) != 0) && (amtSys.UseTls == false)) connectionWarningTextBox.Text += Resources.NameMismatch + "\r\n";
                    if ((amtSys.Warnings & AmtSystem.AmtConnectWarnings.Expired) != 0) connectionWarningTextBox.Text += Resources.CertificateExpired + "\r\n";
                    if ((amtSys.Warnings & AmtSystem.AmtConnectWarnings.Invalid) != 0) connectionWarningTextBox.Text += string.Format(Resources.CertificateInvalid, amtSys.CertificateError.ToString()) + "\r\n";
                    if ((amtSys.Warnings & AmtSystem.AmtConnectWarnings.Untrusted) != 0) connectionWarningTextBox.Text += Resources.CertificateUntrusted + "\r\n";
                    if ((amtSys.Warnings & AmtSystem.AmtConnectWarnings.AuthCertificatePrivateKeyNoExport) != 0) connectionWarningTextBox.Text += Resources.AuthCertificatePrivateKeyNoExport + "\r\n";
                    if ((amtSys.Warnings & AmtSystem.AmtConnectWarnings.OpenSslNotAvail) != 0) connectionWarningTextBox.Text += Resources.OpenSslNotAvailable + "\r\n";

                    // modeStr is reused here for the provisioning state text. A state outside the
                    // three listed ones leaves the label empty.
                    modeStr = "";
                    if (state == ProvisioningStateType.InSetupMode) modeStr = Properties.Resources.ProvMode_In_Setup;
                    if (state == ProvisioningStateType.PostSetupMode) modeStr = Properties.Resources.ProvMode_Post_Setup;
                    if (state == ProvisioningStateType.PreSetupMode) modeStr = Properties.Resources.ProvMode_Pre_Setup;
                    provisioningStateLabel.Text = modeStr;

                    AmtSecurityAdmin.ProvisioningMode profile = amtSys.SecurityAdmin.GetProvisioningMode();
                    modeStr = Properties.Resources.ProvMode_Unknown;
                    if (profile == AmtSecurityAdmin.ProvisioningMode.Enterprise) modeStr = Properties.Resources.ProvisionEnterprise;
                    if (profile == AmtSecurityAdmin.ProvisioningMode.SmallBusiness) modeStr = Properties.Resources.ProvisionSmallBuisness;
                    if (profile == AmtSecurityAdmin.ProvisioningMode.None) modeStr = Properties.Resources.ProvMode_Current;

                    // The computer name is the device host name, with "." and the domain appended
                    // only when GetDomainName is non-null.
                    computerNameDomainLabel.Text = amtSys.Network.GetHostName();
                    if (amtSys.Network.GetDomainName() != null) computerNameDomainLabel.Text += "." + amtSys.Network.GetDomainName();
                    // The edit-name button is tinted LightCoral when the connection reported a
                    // name mismatch, and otherwise takes the unprovision button's BackColor.
                    if ((amtSys.Warnings & AmtSystem.AmtConnectWarnings.NameMismatch) == 0) { editComputerNameButton.BackColor = unProvisionButton.BackColor; }
                    else { editComputerNameButton.BackColor = System.Drawing.Color.LightCoral; }

                    iamtVersionLabel.Text = amtSys.SecurityAdmin.GetCoreVersion();
                    // A device that returns no BIOS asset shows the unknown-version text.
                    if (amtSys.Assets.GetBios() != null) {
                        biosVersionLabel.Text = amtSys.Assets.GetBios().Version;
                    }
                    else
                    {
                        biosVersionLabel.Text = Properties.Resources.BIOSVer_Label_Unknown;
                    }

                    if (amtSys.SecurityAdmin.WebUiEnabled) { webUiEnabledLabel.Text = statusEnabled; } else { webUiEnabledLabel.Text = statusDisabled; }
                }
                else
                {
                    // In every state other than Connected, the padlock is hidden, the text boxes
                    // return to full width, and all device-derived labels show the N/A text, since
                    // no device data is available.
                    padlockPictureBox.Visible = false;
                    hostnameTextBox.Width = connectButton.Left - hostnameTextBox.Left - 3;
                    usernameTextBox.Width = connectButton.Left - usernameTextBox.Left - 3;
                    string statusNA = Properties.Resources.Label_NA;

                    // Only the Connecting state turns the button into an abort action. Every other
                    // non-connected state offers a plain connect.
                    if (amtSys.State == AmtSystemObjState.Connecting)
                    {
                        connectButton.Text = Properties.Resources.ConnBtn_AbortConn;
                    }
                    else
                    {
                        connectButton.Text = Properties.Resources.ConnBtn_Conn;
                    }

                    passwordTextBox.Enabled = true;
                    rememberPasswordCheckBox.Enabled = true;

                    webUiEnabledLabel.Text = statusNA;
                    webUiEnabledLabel.Enabled = true;
                    webUiToggleButton.Enabled = false;
                    connectionWarningGroupBox.Visible = false;
                    connectionWarningTextBox.Text = "";
                    unProvisionButton.Enabled = false;
                    editComputerNameButton.Enabled = false;

                    computerNameDomainLabel.Text = statusNA;
                    iamtVersionLabel.Text = statusNA;
                    biosVersionLabel.Text = statusNA;
                    provisioningModeLabel.Text = statusNA;
                    provisioningStateLabel.Text = statusNA;
                }
                return;
            }

            // Zero Touch Configuration Settings
            if (mainTreeView.SelectedNode.Tag == null && mainTreeView.SelectedNode.Text == Resources.Zero_Touch_Setting)
            {
                // This node has no Tag of its own and is recognised by its text. Its parent's Tag
                // must be an AmtSystem, otherwise the cast fails.
                AmtSystem amtSys = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;
                RightView(ListViewPanels.RemoteConfigurationSettings);

                // This panel queries the device directly through SecurityAdmin on each selection,
                // for both the zero touch mode and the certificate hash entries.
                if (amtSys.SecurityAdmin.GetZeroTouchConfigurationMode()) 
                { zeroTouchStatusLabel.Text = Properties.Resources.ZT_Status_Enabled; }
                else
                { zeroTouchStatusLabel.Text = Properties.Resources.ZT_Status_Disabled; }

                AmtSecurityAdmin.CertHashEntry[] certs = amtSys.SecurityAdmin.GetCertificateHashEntries();

                ztcCertHashListView.BeginUpdate();
                ztcCertHashListView.Items.Clear();
                // A null or empty hash list leaves the cleared list view empty.
                if (certs != null && certs.Length > 0)
                {
                    foreach (AmtSecurityAdmin.CertHashEntry cert in certs)
                    {
                        String ActiveString = Properties.Resources.ZT_Cert_Disabled;
                        if (cert.Entry.Active == true) ActiveString = Properties.Resources.ZT_Cert_Active;
                        string defaultStr = "";
                        // Default entries are marked by a leading "*" on their friendly name, and
                        // each hash is shown as hex via BytesToHex.
                        if (cert.Entry.Default == true)  defaultStr += "*";
                        ListViewItem lvi = new ListViewItem(new String[] { defaultStr + cert.Entry.FriendlyName, ActiveString, ManageabilityStack.Utils.BytesToHex(cert.Entry.Hash) });
                        lvi.Tag = cert;
                        ztcCertHashListView.Items.Add(lvi);
                    }
                }

                ztcCertHashListView.EndUpdate();
                return;
            }

            // AMT Security Settings
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSecuritySettings)))
            {
                // The profile is fetched again from the parent node's AmtSystem on every
                // selection. Writing it back into the node's Tag replaces the object held from the
                // previous visit, so later reads of this node get the fresh one.
                AmtSystem amtSys = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;
                AmtSecuritySettings settings = amtSys.SecurityAdmin.GetSecurityProfile();
                mainTreeView.SelectedNode.Tag = settings; // Update the current security settings for this node
                RightView(ListViewPanels.SecuritySettings);

                // Basic Settings
                if (settings.TrustedFqdnCN == null || settings.TrustedFqdnCN.Length == 0)
                {
                    trustedFqdnLabel.Text = Properties.Resources.Label_NONE;
                }
                else
                {
                    string fqdns = "";
                    // This uses the same join-then-strip approach as the template branch. Here the
                    // list is known to be non-empty, so the leading ", " is always present for
                    // Substring(2).
                    foreach (String fqdn in settings.TrustedFqdnCN) fqdns += ", " + fqdn;
                    trustedFqdnLabel.Text = fqdns.Substring(2);
                }

                // Enabled Interfaces Settings
                string enabledInterfaces = "";
                if (settings.EnabledInterfaces.WebUI) { enabledInterfaces += ", " + Resources.WebInterface; }
                if (settings.RedirectionPort) { enabledInterfaces += ", " + Resources.RedirectPort; }
                if (settings.EnabledInterfaces.SerialOverLAN) { enabledInterfaces += ", " + Resources.SOL; }
                if (settings.EnabledInterfaces.IdeRedirection) { enabledInterfaces += ", " + Resources.IDER; }
                // When none of the four interface flags is set the string stays empty, so the none
                // text is shown instead of taking a substring.
                if (enabledInterfaces.Length > 0)
                {
                    spEnabledInterfacesLabel.Text = enabledInterfaces.Substring(2);
                }
                else
                {
                    spEnabledInterfacesLabel.Text = Properties.Resources.Label_NONE;
                }

                // TLS Authentication Settings
                int secMode = 0;
                // This uses the same pair-to-mode mapping and row-based group box resizing as the
                // template branch, applied to the security settings panel and its stored
                // securitySettingsGroupBoxHeight.
                if (settings.TlsAthenticationLocal == TlsAthenticationType.None) { spTlsAuthLabel.Text = Resources.PasswordSecurity; }
                if ((settings.TlsAthenticationLocal == TlsAthenticationType.Mutual) && (settings.TlsAthenticationRemote == TlsAthenticationType.Mutual)) { spTlsAuthLabel.Text = Resources.TLSSecurity; secMode = 1; }
                if ((settings.TlsAthenticationLocal == TlsAthenticationType.Mutual) && (settings.TlsAthenticationRemote == TlsAthenticationType.ConsoleAuthenticatesAgent)) { spTlsAuthLabel.Text = Resources.TLSSecurityConsoleAuthentication; secMode = 2; }
                if ((settings.TlsAthenticationLocal == TlsAthenticationType.ClientAuthenticatesConsole) && (settings.TlsAthenticationRemote == TlsAthenticationType.Mutual)) { spTlsAuthLabel.Text = Resources.TLSSecurityAgentAuthentication; secMode = 2; }
                if ((settings.TlsAthenticationLocal == TlsAthenticationType.ClientAuthenticatesConsole) && (settings.TlsAthenticationRemote == TlsAthenticationType.ConsoleAuthenticatesAgent)) { spTlsAuthLabel.Text = Resources.TLSSecurityConsoleAgentAuthentication; secMode = 2; }
                int rowSize = trustedFqdnLabel.Top - spTrustedCertLabel.Top;
                if (secMode == 0)
                {
                    securitySettingsGroupBox.Height = securitySettingsGroupBoxHeight - rowSize * 3;
                    label36.Visible = false;
                    spTlsCertLabel.Visible = false;
                    secProfileViewCertButton.Visible = false;
                }
                else if (secMode == 1)
                {
                    securitySettingsGroupBox.Height = securitySettingsGroupBoxHeight - rowSize * 2;
                    label36.Visible = true;
                    spTlsCertLabel.Visible = true;
                    secProfileViewCertButton.Visible = true;
                    label29.Visible = false;
                    spTrustedCertLabel.Visible = false;
                    secProfileViewTrustedCertButton.Visible = false;
                }
                else if (secMode == 2)
                {
                    securitySettingsGroupBox.Height = securitySettingsGroupBoxHeight;
                    label36.Visible = true;
                    spTlsCertLabel.Visible = true;
                    secProfileViewCertButton.Visible = true;
                    label29.Visible = true;
                    spTrustedCertLabel.Visible = true;
                    secProfileViewTrustedCertButton.Visible = true;
                }

                // Advanced Settings
                enabledInterfaces = "";
                String sBytes = Properties.Resources.Label_bytes;
                String sInstances = Properties.Resources.Label_instances;
                // Null PkiCapabilities sets every capability label to the unsupported text instead
                // of leaving values from a previous selection.
                if (settings.PkiCapabilities != null)
                {
                    foreach (uint l in settings.PkiCapabilities.SupportedKeyLengths) enabledInterfaces += ", " + l;
                    if (enabledInterfaces.Length > 2) enabledInterfaces = enabledInterfaces.Substring(2);
                    spSupportedKeyLengthsLabel.Text = enabledInterfaces + sBytes;
                    spCertChainMaxSizeLabel.Text = settings.PkiCapabilities.CertChainMaxSize + sBytes;
                    spRootCertMaxLabel.Text = "" + settings.PkiCapabilities.RootCertMaxInstances + sInstances + ", " + settings.PkiCapabilities.RootCertMaxSize + sBytes;
                    spFqdnSuffixMaxLabel.Text = "" + settings.PkiCapabilities.FqdnSuffixMaxEntries + sInstances + ", " + settings.PkiCapabilities.FqdnSuffixMaxEntryLength + sBytes;
                    spCrlStoreSizeLabel.Text = settings.PkiCapabilities.CrlStoreSize + sBytes;

                }
                else
                {
                    string unsupportStr = Properties.Resources.Label_Unsupport;
                    spSupportedKeyLengthsLabel.Text = unsupportStr;
                    spCertChainMaxSizeLabel.Text = unsupportStr;
                    spRootCertMaxLabel.Text = unsupportStr;
                    spFqdnSuffixMaxLabel.Text = unsupportStr;
                    spCrlStoreSizeLabel.Text = unsupportStr;
                }


                if (settings.TLSCertificate == null || settings.TLSCertificate.Length == 0)
                {
                    secProfileViewCertButton.Enabled = false;
                    spTlsCertLabel.Text = Properties.Resources.Label_NONE;
                }
                else
                {
                    secProfileViewCertButton.Enabled = true;
                    // Only the first entry of the TLSCertificate array is summarised, by its
                    // subject. An empty or null array disables the view button.
                    spTlsCertLabel.Text = CertificateOperations.GetCertificateString(settings.TLSCertificate[0].Subject);
                }

                if (settings.TrustedRootCertificates == null || settings.TrustedRootCertificates.Length == 0)
                {
                    secProfileViewTrustedCertButton.Enabled = false;
                    spTrustedCertLabel.Text = Properties.Resources.Label_NONE;
                }
                else
                {
                    secProfileViewTrustedCertButton.Enabled = true;
                    // The trusted-root label shows only the count, and the view button is enabled
                    // only when at least one root exists.
                    spTrustedCertLabel.Text = settings.TrustedRootCertificates.Length.ToString();
                }

                spAdminAclLabel.Text = settings.AdminAclEntry;

                // The power-saving display depends on CoreVersionDec. Versions above 1.9 and below
                // 2.5 use the S-state group, and 2.5 or higher use the power-package group. For
                // example, 2.0 takes this first block, 2.5 takes the next block, and 1.5 takes
                // neither, which leaves both groups' visibility as it was.
                if (settings.CoreVersionDec > 1.9f && settings.CoreVersionDec < 2.5f)
                {
                    spActiveStateAcLabel.Text = "S" + settings.ActiveStateAC.ToString();
                    // A value of -1 is shown as not specified. Other values are S-state numbers,
                    // so a value of 3 shows "S3".
                    if (settings.WakeOnNetAccessThresholdAC == -1)
                    {
                        spWonAccessThresholdlabel.Text = Properties.Resources.Label_Not_Spec;
                    }
                    else
                    {
                        spWonAccessThresholdlabel.Text = "S" + settings.WakeOnNetAccessThresholdAC.ToString();
                    }
                    // The sleep timer uses the same -1 convention as the threshold, but its number
                    // is shown without the "S" prefix.
                    if (settings.WakeOnNetAccessSleepTimer == -1)
                    {
                        spWonSleepTimerLabel.Text = Properties.Resources.Label_Not_Spec;
                    }
                    else
                    {
                        spWonSleepTimerLabel.Text = settings.WakeOnNetAccessSleepTimer.ToString();
                    }
                    powerSavingGroupBox2.Visible = true;
                    powerSavingGroupBox3.Visible = false;
                    return;
                }

                if (settings.CoreVersionDec >= 2.5f)
                {
                    // From version 2.5 on, the active power package replaces the S-state fields,
                    // and group box 3 is shown in place of group box 2.
                    spActivePowerPackLabel.Text = (settings.ActivePowerPackage).ToString();
                    if (settings.WakeOnNetAccessSleepTimer == -1)
                    {
                        spWonSleepTimerLabel2.Text = Properties.Resources.Label_Not_Spec;
                    }
                    else
                    {
                        spWonSleepTimerLabel2.Text = settings.WakeOnNetAccessSleepTimer.ToString();
                    }
                    powerSavingGroupBox2.Visible = false;
                    powerSavingGroupBox3.Visible = true;
                    return;
                }
            }
        }

    }

}
