/*
 * Handles the security-template, zero-touch and certificate parts of the main window, along with
 * saving, loading, copying and pasting computer lists. Pending template changes sit as an
 * ArrayList in each AmtSystem's Tag. launchSetTemplateEx applies them one at a time while the
 * system is in the SecurityAdmin state, then disconnects and reconnects on a separate thread after
 * a one-second wait. Most handlers check that the selected tree node's Tag has an exact type, then
 * open an edit dialog on that object. They call SaveProfiles only when the dialog returns OK, and
 * call mainTreeView_AfterSelect to redraw the right-hand view.
 */
extern alias SystemSecurity;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net;
using System.IO;
using ManageabilityStack;
using System.Threading;


namespace ManageabilityDirectorTool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Takes an object so it can serve as a thread start routine. If the system is
        /// disconnected, it only starts a connection and returns, leaving the queued changes in Tag
        /// untouched. If the system is already in SecurityAdmin, it drains the queue and then
        /// forces a reconnect.
        /// </summary>
        private void launchSetTemplateEx(object obj)
        {
            AmtSystem system = (AmtSystem)obj;

            try
            {
                // A null Tag means no changes are pending, so there is nothing to connect for.
                if (system.Tag == null) return;
                system.AutoFetchCache = false;
                if ((system.State == AmtSystemObjState.Disconnected) && (system.Tag != null))
                {
                    // Update WS-Management supported ports
                    system.WsManSupport = Properties.Settings.Default.WsmanSupport;

                    // Connect to the computer
                    system.Connect();
                    return;
                }

                // Apply the pending security template changes
                while ((system.State == AmtSystemObjState.SecurityAdmin) && (system.Tag != null))
                {
                    // Each change is removed from the front of the queue before it runs, so a
                    // change that fails or throws is not retried. For example, with Tag = [A, B]:
                    // the first pass removes A and Tag stays [B]; the second removes B, the count
                    // drops to 0, Tag becomes null and the loop ends.
                    ArrayList changes = (ArrayList)system.Tag;
                    SecurityTemplateChange change = (SecurityTemplateChange)(changes[0]);
                    changes.RemoveAt(0);
                    if (changes.Count == 0) system.Tag = null;
                    AmtCallStatus ret = change.PerformAction(this, system);
                    // The comparison is an exact type match, so only a plain SecurityTemplateReset
                    // counts as a reset.
                    if (change.GetType() == typeof(SecurityTemplateReset))
                    {
                        // After a successful reset, the computer's node is removed from the tree
                        // and the method returns at once, skipping the disconnect and reconnect
                        // below. The rest of Tag is not applied.
                        if (ret == AmtCallStatus.AMT_SUCCESS)
                        {
                            rootNode.Nodes.Remove(Utils.GetNodeWithTagRec(rootNode, system));
                            return;
                        }
                    }
                }

                // Reached when the queue is empty or the state has left SecurityAdmin.
                // Reconnecting on another thread lets the system be read again after the changes.
                system.Disconnect();
                HoldAndConnect(system);
                return;
            }
            catch (Exception ex)
            {
                // Any exception from connecting or from a change is shown as raw text and stops
                // the remaining changes. The items still in Tag stay queued.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Starts a new thread for each call, so the caller does not wait through the one-second
        /// delay.
        /// </summary>
        private void HoldAndConnect(AmtSystem system)
        {
            Thread t = new Thread(new ParameterizedThreadStart(HoldAndConnectEx));
            t.Start(system);
        }

        private void HoldAndConnectEx(object obj)
        {
            AmtSystem system = (AmtSystem)obj;
            // Waits one second between the disconnect in launchSetTemplateEx and the new
            // connection.
            Thread.Sleep(1000);

            // Update WS-Management supported ports
            system.WsManSupport = Properties.Settings.Default.WsmanSupport;

            // Connect to the computer
            system.Connect();
        }

        private void trustedFqdnEditButton_Click(object sender, EventArgs e)
        {
            // GetType equality rules out subclasses, so only a node whose Tag is exactly a
            // SecurityTemplate is edited.
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(SecurityTemplate)))
            {
                SecurityTemplate securityTemplate = (SecurityTemplate)mainTreeView.SelectedNode.Tag;

                FqdnEditForm frm = new FqdnEditForm(securityTemplate);
                // The form gets the template itself, and profiles are written to storage only on
                // OK. The view is redrawn whatever the result.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    SaveProfiles();
                }

                mainTreeView_AfterSelect(this, null);
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This menu item acts only on a security-settings node. Its parent node's Tag holds
            // the AmtSystem.
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSecuritySettings)))
            {
                AmtSystem system = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;
                // Clearing the cache before the redraw makes the view fetch the settings again
                // instead of showing stored values.
                system.SecurityAdmin.ClearCache();
                mainTreeView_AfterSelect(this, null);
            }		
        }

        private void enabledInterfacesEditButton_Click(object sender, EventArgs e)
        {
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(SecurityTemplate)))
            {
                SecurityTemplate securityTemplate = (SecurityTemplate)mainTreeView.SelectedNode.Tag;

                InterfacesEditForm frm = new InterfacesEditForm(securityTemplate);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    SaveProfiles();
                }

                mainTreeView_AfterSelect(this, null);
            }
        }

        private void localTlsAuthEditButton_Click(object sender, EventArgs e)
        {
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(SecurityTemplate)))
            {
                SecurityTemplate securityTemplate = (SecurityTemplate)mainTreeView.SelectedNode.Tag;

                TlsAuthForm frm = new TlsAuthForm(securityTemplate);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    SaveProfiles();
                }

                mainTreeView_AfterSelect(this, null);
            }
        }

        private void certEditButton_Click(object sender, EventArgs e)
        {
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(SecurityTemplate)))
            {
                SecurityTemplate securityTemplate = (SecurityTemplate)mainTreeView.SelectedNode.Tag;

                CertificateEditForm frm = new CertificateEditForm(securityTemplate);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    SaveProfiles();
                }

                mainTreeView_AfterSelect(this, null);
            }		
        }

        /// <summary>
        /// Walks CertificateStore.Certificates and returns the first certificate whose thumbprint
        /// matches, ignoring case, so "ab12" matches "AB12". Returns null when nothing matches or
        /// the store is empty.
        /// </summary>
        public X509Certificate2 GetCertFromThumpprint(String thumbprint)
        {
            foreach (X509Certificate2 cert in CertificateStore.Certificates)
            {
                if (String.Compare(cert.Thumbprint, thumbprint, true) == 0)
                {
                    return cert;
                }
            }
            return null;
        }

        private void secProfileViewCertButton_Click(object sender, EventArgs e)
        {
            // Shows the TLS certificate of the selected security-settings node. It does nothing
            // for any other node.
            if ((mainTreeView.SelectedNode.Tag == null) || (mainTreeView.SelectedNode.Tag.GetType() != typeof(AmtSecuritySettings))) return;
            AmtSecuritySettings settings = (AmtSecuritySettings)mainTreeView.SelectedNode.Tag;
            CertificateViewerForm certView = new CertificateViewerForm(settings.TLSCertificate);
            certView.ShowDialog(this);
        }

        private void secProfileViewTrustedCertButton_Click(object sender, EventArgs e)
        {
            // Same as the handler above, but shows the trusted root certificates.
            if ((mainTreeView.SelectedNode.Tag == null) || (mainTreeView.SelectedNode.Tag.GetType() != typeof(AmtSecuritySettings))) return;
            AmtSecuritySettings settings = (AmtSecuritySettings)mainTreeView.SelectedNode.Tag;
            CertificateViewerForm certView = new CertificateViewerForm(settings.TrustedRootCertificates);
            certView.ShowDialog(this);
        }

        /// <summary>
        /// Has the signature of a RemoteCertificateValidationCallback and returns true for every
        /// call.
        /// </summary>
        private bool RemoteCertificateValidationCallbackSink(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // For web requests, copies each element of the built chain into an array and caches it
            // under the request's ConnectionGroupName. Requests with no group name are not cached.
            if (sender.GetType() == typeof(HttpWebRequest))
            {
                HttpWebRequest httpRequest = (HttpWebRequest)sender;
                X509Certificate2[] certs = new X509Certificate2[chain.ChainElements.Count];
                // The array follows chain order, so element 0 is the end certificate the server
                // presented.
                for (int i = 0; i < chain.ChainElements.Count; i++) certs[i] = chain.ChainElements[i].Certificate;
                if (httpRequest.ConnectionGroupName != null)
                {
                    AmtSystem.AddTlsCertificateCache(httpRequest.ConnectionGroupName, certs);
                }
            }
            return true;
        }

        // Return all security templates
        public SecurityTemplate[] GetAllSecurityTemplates()
        {
            // Collects every SecurityTemplate tag found recursively under securityTemplatesNode.
            // The result may be empty but not null.
            return (SecurityTemplate[])Utils.GetNodeTagsofTypeRec(securityTemplatesNode, typeof(SecurityTemplate)).ToArray(typeof(SecurityTemplate));
        }

        // Return the requested security tempate
        public SecurityTemplate GetSecurityTemplate(String name)
        {
            // Name matching uses CompareTo, so it is case-sensitive. When two templates share a
            // name, the first one found wins. Returns null when there is no match.
            SecurityTemplate[] templates = GetAllSecurityTemplates();
            foreach (SecurityTemplate template in templates)
            {
                if (template.Name.CompareTo(name) == 0) return template;
            }
            return null;
        }

        private void adminAccessControlButton_Click(object sender, EventArgs e)
        {
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(SecurityTemplate)))
            {
                SecurityTemplate securityTemplate = (SecurityTemplate)mainTreeView.SelectedNode.Tag;

                AdminAccessControlSetupForm frm = new AdminAccessControlSetupForm(securityTemplate);
                // Only on OK is the saved template put back on the node, as the object the form
                // returns.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    SaveProfiles();
                    mainTreeView.SelectedNode.Tag = frm.securityTemplate;
                    mainTreeView_AfterSelect(this, null);
                }
            }
        }

        private void userAccessControlButton_Click(object sender, EventArgs e)
        {
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(SecurityTemplate)))
            {
                SecurityTemplate securityTemplate = (SecurityTemplate)mainTreeView.SelectedNode.Tag;

                // The form receives the user ACL entries and the admin name. The template is
                // changed only if the dialog returns OK.
                AccessControlSetupForm frm = new AccessControlSetupForm(securityTemplate.UserAclEntries, null);
                frm.AdminName = securityTemplate.AdminAclEntry;
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The edited array replaces the template's entries before SaveProfiles runs,
                    // so the saved profiles include the change.
                    securityTemplate.UserAclEntries = frm.aclArray;
                    SaveProfiles();
                    mainTreeView.SelectedNode.Tag = securityTemplate;
                    mainTreeView_AfterSelect(this, null);
                }
            }
        }

        private void trustedRootsEditButton_Click(object sender, EventArgs e)
        {
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(SecurityTemplate)))
            {
                SecurityTemplate securityTemplate = (SecurityTemplate)mainTreeView.SelectedNode.Tag;

                TrustedCertificateEditForm frm = new TrustedCertificateEditForm(securityTemplate);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    SaveProfiles();
                }

                mainTreeView_AfterSelect(this, null);
            }
        }

        private void editComputerNameButton_Click(object sender, EventArgs e)
        {
            // Unlike the template handlers, this one checks for a null selection first.
            if (mainTreeView.SelectedNode == null) return;
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSystem)))
            {
                AmtSystem system = (AmtSystem)mainTreeView.SelectedNode.Tag;

                EditComputerNameForm frm = new EditComputerNameForm(system);
                // The dialog result is ignored. The view is redrawn in every case, so any change
                // the form made to the system is shown.
                frm.ShowDialog(this);

                mainTreeView_AfterSelect(this, null);
            }
        }

        private void renameProfileButton_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null) return;
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(SecurityTemplate)))
            {
                SecurityTemplate securityTemplate = (SecurityTemplate)mainTreeView.SelectedNode.Tag;

                RenameProfileForm frm = new RenameProfileForm();
                frm.ProfileName = securityTemplate.Name;
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The label is checked against the old name before the template is renamed. If
                    // the zero-touch profile is this template, the label and the
                    // ZtcSecurityProfile registry value take the new name, so the zero-touch
                    // selection stays with the renamed template.
                    if (ztcProfileLabel.Text.Equals(securityTemplate.Name))
                    {
                        ztcProfileLabel.Text = frm.ProfileName;
                        Application.UserAppDataRegistry.SetValue("ZtcSecurityProfile", ztcProfileLabel.Text);
                    }
                    securityTemplate.Name = frm.ProfileName;
                    mainTreeView.SelectedNode.Text = frm.ProfileName;
                    SaveProfiles();
                    {
                        mainTreeView_AfterSelect(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// The toggle and remove buttons are enabled only while a certificate hash row is selected.
        /// </summary>
        private void ztcCertHashListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ztcCertHashListView.SelectedItems.Count == 0)
            {
                ztcHashToggleButton.Enabled = false;
                removeZtcHashButton.Enabled = false;
                return;
            }
            ztcHashToggleButton.Enabled = true;
            removeZtcHashButton.Enabled = true;
        }

        private void ztcHashToggleButton_Click(object sender, EventArgs e)
        {
            if (ztcCertHashListView.SelectedItems.Count == 0) return;
            if (mainTreeView.SelectedNode == null) return;
            // The zero-touch settings node has a null Tag and is identified by its text matching
            // the resource string. Its parent node's Tag holds the AmtSystem.
            if (mainTreeView.SelectedNode.Tag == null && mainTreeView.SelectedNode.Text.CompareTo(ManageabilityDirectorTool.Properties.Resources.Zero_Touch_Setting) == 0)
            {
                AmtSystem system = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;
                // Only the first selected row is acted on, even when several are selected.
                AmtSecurityAdmin.CertHashEntry entry = (AmtSecurityAdmin.CertHashEntry)ztcCertHashListView.SelectedItems[0].Tag;
                // Passes the opposite of the entry's current Active flag, so an active hash is
                // disabled and an inactive one enabled.
                AmtCallStatus status = system.SecurityAdmin.EnableCertificateHashEntry(entry, !entry.Entry.Active);
                if (status != AmtCallStatus.AMT_SUCCESS)
                {
                    MessageBox.Show(this, ManageabilityDirectorTool.Properties.Resources.MsgBox_ZT_Hash_Err + status.ToString(), ManageabilityDirectorTool.Properties.Resources.MsgBox_ZT_Hash_Err_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Redraws even after a failure, so the list shows the state the device now
                // reports.
                mainTreeView_AfterSelect(this, null);
            }
        }

        private void addZtcHashButton_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null) return;
            if (mainTreeView.SelectedNode.Tag == null && mainTreeView.SelectedNode.Text.CompareTo(ManageabilityDirectorTool.Properties.Resources.Zero_Touch_Setting) == 0)
            {
                AmtSystem system = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;

                AddCertificateHashForm frm = new AddCertificateHashForm(system);
                // The form gets the system and does the adding. The view is redrawn only on OK.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    mainTreeView_AfterSelect(this, null);
                }
            }
        }

        private void removeZtcHashButton_Click(object sender, EventArgs e)
        {
            // Also reached from the Delete key, with null EventArgs, so every check here rests on
            // the selection and not on the arguments.
            if (ztcCertHashListView.SelectedItems.Count == 0) return;
            if (mainTreeView.SelectedNode == null) return;
            if (mainTreeView.SelectedNode.Tag == null && mainTreeView.SelectedNode.Text.CompareTo(ManageabilityDirectorTool.Properties.Resources.Zero_Touch_Setting) == 0)
            {
                AmtSystem system = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;
                AmtSecurityAdmin.CertHashEntry entry = (AmtSecurityAdmin.CertHashEntry)ztcCertHashListView.SelectedItems[0].Tag;
                // Nothing is deleted unless the user answers Yes. Only the first selected hash is
                // removed.
                if (MessageBox.Show(this, ManageabilityDirectorTool.Properties.Resources.MsgBox_Remove_Hash, ManageabilityDirectorTool.Properties.Resources.MsgBox_Remove_Hash_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    AmtCallStatus status = system.SecurityAdmin.DeleteCertificateHashEntry(entry);
                    if (status != AmtCallStatus.AMT_SUCCESS)
                    {
                        MessageBox.Show(this, ManageabilityDirectorTool.Properties.Resources.MsgBox_Del_Hash_Err + status.ToString(), ManageabilityDirectorTool.Properties.Resources.MsgBox_Del_Hash_Err_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    mainTreeView_AfterSelect(this, null);
                }
            }
        }

        private void fullUnprovisionButton_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null) return;
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSystem)))
            {
                TreeNode node = mainTreeView.SelectedNode;
                AmtSystem system = (AmtSystem)mainTreeView.SelectedNode.Tag;

                UnprovisionForm frm = new UnprovisionForm(this, system);
                // On OK, launchSetTemplate is called for every AmtSystem found recursively under
                // rootNode, not only the one that was unprovisioned.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    ArrayList computers = Utils.GetNodeTagsofTypeRec(rootNode, typeof(AmtSystem));
                    foreach (AmtSystem s in computers)
                    {
                        launchSetTemplate(s);
                    }
                    mainTreeView_AfterSelect(this, null);
                }
            }
        }

        private void resolveNamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark is toggled first, and every existing row is then rewritten to match
            // the new state.
            resolveNamesToolStripMenuItem.Checked = !resolveNamesToolStripMenuItem.Checked;

            // Locks on the list view object, so other code that locks the same object cannot
            // change the items while they are rewritten.
            lock (discoveryListView)
            {                
                foreach (ListViewItem item in discoveryListView.Items)
                {   
                    AmtDiscovery.AmtDiscoveredComputer computer = (AmtDiscovery.AmtDiscoveredComputer)item.Tag;
                    String hostname = computer.EndPoint.Address.ToString();
                    if (resolveNamesToolStripMenuItem.Checked)
                    {
                        hostname = computer.Hostname;
                    }
                    // The first column shows either the IP address or the stored hostname, then
                    // the separator resource, then the computer's info text.
                    item.SubItems[0].Text = hostname + ManageabilityDirectorTool.Properties.Resources.DashSeperator + computer.Info;
                }
            }
        }

        private void adminHideCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (adminHideCheckBox.Checked == false)
            {
                // A PasswordChar of '\0' shows the text in plain form; any other character masks
                // it.
                adminPasswordMaskedTextBox.PasswordChar = '\x0000';
            }
            else
            {
                adminPasswordMaskedTextBox.PasswordChar = '●';
            }
        }

        private void adminpasswordMaskedTextBox_TextChanged(object sender, EventArgs e)
        {
            // On every change, the password is encrypted with DPAPI in CurrentUser scope, with no
            // extra entropy, and written to ZtcAdminPassword. Only the same Windows user can
            // decrypt it again.
            Application.UserAppDataRegistry.SetValue("ZtcAdminPassword", SystemSecurity::System.Security.Cryptography.ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(adminPasswordMaskedTextBox.Text), null, SystemSecurity::System.Security.Cryptography.DataProtectionScope.CurrentUser));
            // Remote configuration export needs at least one checked certificate and a non-empty
            // admin password. The same rule is applied when the certificate list changes.
            exportRemoteConfigButton.Enabled = (remoteConfigCertListView.CheckedItems.Count > 0 && adminPasswordMaskedTextBox.Text.Length > 0);
        }

        private void setZtcProfileButton_Click(object sender, EventArgs e)
        {
            ProfileSelectionForm frm = new ProfileSelectionForm(this);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen template's name is shown and also saved under ZtcSecurityProfile, so
                // the choice is kept in the registry.
                ztcProfileLabel.Text = frm.SelectedTemplate.Name;
                Application.UserAppDataRegistry.SetValue("ZtcSecurityProfile", ztcProfileLabel.Text);
                // Redraws only when the zero-touch node is the one being shown.
                if (mainTreeView.SelectedNode == zeroTouchNode)
                {
                    mainTreeView_AfterSelect(this, null);
                }
            }
        }

        private void uSBSetupFileViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UsbSetupViewerForm f = new UsbSetupViewerForm(this);
            f.ShowDialog(this);
        }

        private void exportKeysButton_Click(object sender, EventArgs e)
        {
            if (provisioningKeysListView.SelectedItems.Count == 0) return;
            ArrayList list = new ArrayList();
            // Every selected row's Tag is added to the list, so the export dialog receives all
            // selected keys in list order.
            foreach (ListViewItem item in provisioningKeysListView.SelectedItems) { list.Add((AmtProvisioningKey)item.Tag); }
            AmtProvisioningKey[] keys = (AmtProvisioningKey[])list.ToArray(typeof(AmtProvisioningKey));
            ExportSetupKeysForm dialog = new ExportSetupKeysForm(keys);
            dialog.ShowDialog(this);
        }

        private void addressResolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddressResolveForm f = new AddressResolveForm();
            f.ShowDialog(this);
        }

        private void zeroTouchAuthCertListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies the same rule as the password handler, so the export button reflects
            // whichever input changed last.
            exportRemoteConfigButton.Enabled = (remoteConfigCertListView.CheckedItems.Count > 0 && adminPasswordMaskedTextBox.Text.Length > 0);
        }

        private void exportRemoteConfigButton_Click(object sender, EventArgs e)
        {
            ExportRemoteSetupForm frm = new ExportRemoteSetupForm(this);
            frm.ShowDialog(this);
            return;
        }

        private void certificatesListView_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key runs the matching delete handler with null EventArgs, as do the two
            // handlers below.
            if (e.KeyCode == Keys.Delete)
            {
                deleteCertButton_Click(this, null);
            }
        }

        private void provisioningKeysListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                deleteKeysButton_Click(this, null);
            }
        }

        private void ztcCertHashListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                removeZtcHashButton_Click(this, null);
            }
        }

        private void webUiToggleButton_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null) return;
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSystem)))
            {
                TreeNode node = mainTreeView.SelectedNode;
                AmtSystem system = (AmtSystem)mainTreeView.SelectedNode.Tag;
                // WebUI is changed only while the system is in the SecurityAdmin state. The
                // current interface settings are read, WebUI is flipped, and the whole set is
                // written back.
                if (system.State == AmtSystemObjState.SecurityAdmin)
                {
                    AmtSecurityAdmin.EnabledInterfaces interfaces = system.SecurityAdmin.GetEnabledInterfaces();
                    interfaces.WebUI = !interfaces.WebUI;
                    system.SecurityAdmin.SetEnabledInterfaces(interfaces);
                }
                // Redraws only if the same node is still selected after the device calls.
                if (mainTreeView.SelectedNode == node) mainTreeView_AfterSelect(this, null);
            }
        }

        private void saveComputersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog.Title = ManageabilityDirectorTool.Properties.Resources.SaveComputerTitle;
            saveFileDialog.DefaultExt = ManageabilityDirectorTool.Properties.Resources.XmlFileExtension;
            saveFileDialog.FileName = ManageabilityDirectorTool.Properties.Resources.ComputerDefaultFilename;
            saveFileDialog.Filter = ManageabilityDirectorTool.Properties.Resources.XmlFileFilter;
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                ArrayList list = new ArrayList();
                // Only direct children of rootNode are saved, each wrapped in
                // AmtSerialSystemSettings.
                foreach (TreeNode computerNode in rootNode.Nodes)
                {
                    if (computerNode.Tag.GetType() == typeof(AmtSystem))
                        list.Add(new AmtSerialSystemSettings((AmtSystem)computerNode.Tag));
                }
                AmtSerialSystemSettings[] computers = (AmtSerialSystemSettings[])list.ToArray(typeof(AmtSerialSystemSettings));
                // FileMode.Create replaces any existing file. The serialized XML string is written
                // as UTF-8 bytes.
                using (FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.Create))
                {
                    byte[] xml = System.Text.Encoding.UTF8.GetBytes(Utils.Serialize(computers, typeof(AmtSerialSystemSettings[])));
                    fs.Write(xml, 0, xml.Length);
                }
            }
        }

        private void loadComputersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog.Title = ManageabilityDirectorTool.Properties.Resources.OpenComputerTitle;
            openFileDialog.DefaultExt = ManageabilityDirectorTool.Properties.Resources.XmlFileExtension;
            openFileDialog.FileName = ManageabilityDirectorTool.Properties.Resources.ComputerDefaultFilename;
            openFileDialog.Filter = ManageabilityDirectorTool.Properties.Resources.XmlFileFilter;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                byte[] xml;
                using (FileStream fs = new FileStream(openFileDialog.FileName, FileMode.Open))
                {
                    // Reads the whole file with a single Read into a buffer sized to the file
                    // length, then decodes it as UTF-8 before deserializing.
                    xml = new byte[fs.Length];
                    fs.Read(xml, 0, (int)fs.Length);
                }
                String xmlStr = System.Text.Encoding.UTF8.GetString(xml);
                AmtSerialSystemSettings[] computers = (AmtSerialSystemSettings[])Utils.Unserialize(xmlStr, typeof(AmtSerialSystemSettings[]));
                // Loaded computers are added next to the ones already in the tree. The existing
                // list is not cleared.
                foreach (AmtSerialSystemSettings system in computers)
                {
                    // Add a new AMT computer
                    AddComputer(system.GetSystem());
                }
            }
        }

        private void mainTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Removal is offered only for a computer node, and only after the user confirms.
                if ((mainTreeView.SelectedNode != null) && (mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSystem)) &&
                    (MessageBox.Show(this, ManageabilityDirectorTool.Properties.Resources.RemoveSelectedItems, ManageabilityDirectorTool.Properties.Resources.RemoveDialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                {
                    removeSystemToolStripMenuItem_Click(this, null);
                }
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null) return;
            TreeNode node = mainTreeView.SelectedNode;
            // With a computer node selected, one computer goes to the clipboard. With the root
            // selected, the whole list of direct children goes as an array.
            if (node.Tag != null && node.Tag.GetType() == typeof(AmtSystem)) {
                AmtSystem system = (AmtSystem)mainTreeView.SelectedNode.Tag;
                Utils.SerializeToClipboard(new AmtSerialSystemSettings(system), typeof(AmtSerialSystemSettings));
            } else if (node == rootNode) {
                ArrayList list = new ArrayList();
                foreach (TreeNode computerNode in rootNode.Nodes)
                {
                    if (computerNode.Tag.GetType() == typeof(AmtSystem))
                        list.Add(new AmtSerialSystemSettings((AmtSystem)computerNode.Tag));
                }
                AmtSerialSystemSettings[] computers = (AmtSerialSystemSettings[])list.ToArray(typeof(AmtSerialSystemSettings));
                Utils.SerializeToClipboard(computers, typeof(AmtSerialSystemSettings[]));
            }
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null) return;
            TreeNode node = mainTreeView.SelectedNode;

            // Pasting works only on the root node. A single computer is tried first; if the
            // clipboard holds no single computer, an array is tried.
            if (node == rootNode)
            {
                AmtSerialSystemSettings computer = (AmtSerialSystemSettings)Utils.UnSerializeFromClipboard(typeof(AmtSerialSystemSettings));
                if (computer != null) 
                {
                    new TreeNode(computer.Hostname + ManageabilityDirectorTool.Properties.Resources.SlashSeperator + computer.Username, 12, 12);
                    AddComputer(computer.GetSystem());
                    return;
                }
                AmtSerialSystemSettings[] computers = (AmtSerialSystemSettings[])Utils.UnSerializeFromClipboard(typeof(AmtSerialSystemSettings[]));
                if (computers != null)
                {
                    foreach (AmtSerialSystemSettings system in computers) {
                        new TreeNode(system.Hostname + ManageabilityDirectorTool.Properties.Resources.SlashSeperator + system.Username, 12, 12);
                        AddComputer(system.GetSystem());
                    }
                }
            }
        }

        private void padlockPictureBox_DoubleClick(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null) return;
            if ((mainTreeView.SelectedNode.Tag != null) && (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSystem)))
            {
                AmtSystem system = (AmtSystem)mainTreeView.SelectedNode.Tag;
                // Shows only element 0 of the returned certificates, and only when the array is
                // non-empty. In a chain stored in the order
                // RemoteCertificateValidationCallbackSink uses, element 0 is the end certificate.
                X509Certificate2[] certs = system.GetTlsCertificates();
                if ((certs != null) && (certs.Length > 0))
                {
                    X509Certificate2UI.DisplayCertificate(certs[0], this.Handle);
                }
            }
        }
    }
}
