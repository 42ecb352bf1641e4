using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using ManageabilityControls;
using ManageabilityStack;
using ManageabilityDirectorTool.Properties;

namespace ManageabilityDirectorTool
{
    public partial class MainForm : Form
    {
        #region Certificates

        /// <summary>
        /// True when the certificate is one of the trusted roots of this computer.
        /// </summary>
        private bool IsTrusted(X509Certificate2 cert)
        {
            return CertificateRootStore.Certificates.Contains(cert);
        }

        private X509Certificate2 SelectedCertificate
        {
            get { return certificatesListView.SelectedItems.Count == 0 ? null : (X509Certificate2)certificatesListView.SelectedItems[0].Tag; }
        }

        private void RefreshCertificates()
        {
            if (mainTreeView.SelectedNode == certificatesNode) mainTreeView_AfterSelect(this, null);
        }

        /// <summary>
        /// Creates a root certificate (trusted when the user asks), or with an issuer one that it signs, and stores it.
        /// </summary>
        private void CreateCertificate(X509Certificate2 issuer)
        {
            CreateCertificateForm frm = new CreateCertificateForm(issuer);
            frm.SHA2Support = true;
            if (frm.ShowDialog(this) != DialogResult.OK) return;
            CertificateOperations.AddToStore(CertificateStore, frm.Certificate);
            if (issuer == null && frm.TrustedRoot()) CertificateRootStore.Add(new X509Certificate2(frm.Certificate.RawData));
            RefreshCertificates();
        }

        private void createCertButton_Click(object sender, EventArgs e)
        {
            CreateCertificate(null);
        }

        private void createSignedCertButton_Click(object sender, EventArgs e)
        {
            X509Certificate2 issuer = SelectedCertificate;
            if (issuer == null || !CertificateOperations.IsKeyExportable(issuer))
            {
                MessageBox.Show(this, "Select a certificate with an exportable private key to issue the new certificate.", Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            CreateCertificate(issuer);
        }

        private void viewCertButton_Click(object sender, EventArgs e)
        {
            if (SelectedCertificate != null) X509Certificate2UI.DisplayCertificate(SelectedCertificate, Handle);
        }

        /// <summary>
        /// Saves the certificate as a .cer file, or with its private key as a .pfx file (no password).
        /// </summary>
        private void exportCertButton_Click(object sender, EventArgs e)
        {
            X509Certificate2 cert = SelectedCertificate;
            if (cert == null) return;
            bool withKey = CertificateOperations.IsKeyExportable(cert);
            saveFileDialog.Title = Resources.SaveCertificateTitle;
            saveFileDialog.DefaultExt = Resources.CertificateFileExtension;
            saveFileDialog.Filter = withKey ? "Certificate files (*.cer)|*.cer|Certificates with private key (*.pfx)|*.pfx" : Resources.CertificateFileFilter;
            saveFileDialog.FileName = CertificateOperations.GetCertificateString(cert.Subject);
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return;
            bool pfx = withKey && string.Compare(Path.GetExtension(saveFileDialog.FileName), ".pfx", true) == 0;
            File.WriteAllBytes(saveFileDialog.FileName, pfx ? cert.Export(X509ContentType.Pfx, "") : cert.Export(X509ContentType.Cert));
        }

        private void importCertButton_Click(object sender, EventArgs e)
        {
            openFileDialog.Title = "Import Certificates";
            openFileDialog.Filter = "Certificate files (*.cer;*.pem;*.pfx;*.p12)|*.cer;*.pem;*.pfx;*.p12|All files (*.*)|*.*";
            openFileDialog.FileName = "";
            if (openFileDialog.ShowDialog(this) == DialogResult.OK) ImportCert(new FileInfo(openFileDialog.FileName));
        }

        /// <summary>
        /// Adds the certificates of a file to the store: a .pfx or .p12 file (no password) with their private keys,
        /// a .cer or .pem file without.
        /// </summary>
        private void ImportCert(FileInfo file)
        {
            try
            {
                X509Certificate2Collection certs = new X509Certificate2Collection();
                if (string.Compare(file.Extension, ".pfx", true) == 0 || string.Compare(file.Extension, ".p12", true) == 0)
                    certs.Import(file.FullName, "", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
                else
                    certs.Add(new X509Certificate2(file.FullName));
                foreach (X509Certificate2 cert in certs) CertificateOperations.AddToStore(CertificateStore, cert);
            }
            catch (CryptographicException ex)
            {
                MessageBox.Show(this, file.Name + ": " + ex.Message, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            RefreshCertificates();
        }

        /// <summary>
        /// Makes the selected self-signed certificate a trusted root of this computer.
        /// </summary>
        private void trustCertButton_Click(object sender, EventArgs e)
        {
            X509Certificate2 cert = SelectedCertificate;
            if (cert == null || cert.Subject != cert.Issuer || IsTrusted(cert)) return;
            CertificateRootStore.Add(new X509Certificate2(cert.RawData));
            RefreshCertificates();
        }

        /// <summary>
        /// Removes the selected certificates, with their keys and their trust.
        /// </summary>
        private void deleteCertButton_Click(object sender, EventArgs e)
        {
            if (certificatesListView.SelectedItems.Count == 0) return;
            if (MessageBox.Show(this, "Delete the selected certificates and their private keys?", Resources.RemoveDialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            foreach (ListViewItem item in certificatesListView.SelectedItems)
            {
                X509Certificate2 cert = (X509Certificate2)item.Tag;
                CertificateStore.Remove(cert);
                if (IsTrusted(cert)) CertificateRootStore.Remove(cert);
                CertificateOperations.DeleteStoredKey(cert);
            }
            RefreshCertificates();
        }

        #endregion

        #region Zero-touch setup

        internal string ZtcProfileName { get { return ztcProfileLabel.Text; } }

        /// <summary>
        /// The setup certificates checked on the zero-touch panel.
        /// </summary>
        internal X509Certificate2[] CheckedSetupCertificates
        {
            get
            {
                ArrayList certs = new ArrayList();
                foreach (ListViewItem item in remoteConfigCertListView.CheckedItems) certs.Add(item.Tag);
                return (X509Certificate2[])certs.ToArray(typeof(X509Certificate2));
            }
        }

        #endregion

        #region Security templates

        /// <summary>
        /// Puts the security templates kept in the registry under their node.
        /// </summary>
        private void LoadTemplates()
        {
            SecurityTemplate[] templates = null;
            try
            {
                templates = (SecurityTemplate[])Utils.UnserializeBinary((byte[])Application.UserAppDataRegistry.GetValue("SecurityTemplates"));
            }
            catch (Exception) { }
            if (templates == null) return;
            foreach (SecurityTemplate template in templates) AddTemplateNode(template);
        }

        private TreeNode AddTemplateNode(SecurityTemplate template)
        {
            TreeNode node = new TreeNode(template.Name, 6, 6);
            node.Tag = template;
            securityTemplatesNode.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Keeps the security templates of the tree in the registry.
        /// </summary>
        public void SaveProfiles()
        {
            Application.UserAppDataRegistry.SetValue("SecurityTemplates", Utils.SerializeBinary(GetAllSecurityTemplates()));
        }

        /// <summary>
        /// Applies the changes pending in the system's Tag, on a thread of its own that starts once the window has
        /// handled its current event: a caller that refreshes the view right after reads the computer before the
        /// thread changes or disconnects it.
        /// </summary>
        private void launchSetTemplate(AmtSystem system)
        {
            BeginInvoke(new MethodInvoker(delegate { new Thread(new ParameterizedThreadStart(launchSetTemplateEx)).Start(system); }));
        }

        /// <summary>
        /// Adds a template named "New Template" (with a number when that name is taken) and selects it.
        /// </summary>
        private void addSecurityTemplateButton_Click(object sender, EventArgs e)
        {
            string name = "New Template";
            for (int i = 2; GetSecurityTemplate(name) != null; i++) name = "New Template " + i;
            TreeNode node = AddTemplateNode(new SecurityTemplate(name));
            securityTemplatesNode.Expand();
            SaveProfiles();
            mainTreeView.SelectedNode = node;
        }

        private void removeSecurityProfileButton_Click(object sender, EventArgs e)
        {
            TreeNode node = mainTreeView.SelectedNode;
            if (node == null || !(node.Tag is SecurityTemplate)) return;
            if (MessageBox.Show(this, "Remove the template " + node.Text + "?", Resources.RemoveDialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            node.Remove();
            SaveProfiles();
            mainTreeView.SelectedNode = securityTemplatesNode;
        }

        /// <summary>
        /// Adds the change to those pending in the system's Tag, which launchSetTemplate applies.
        /// </summary>
        internal static void QueueChange(AmtSystem system, SecurityTemplateChange change)
        {
            ArrayList changes = system.Tag as ArrayList ?? new ArrayList();
            changes.Add(change);
            system.Tag = changes;
        }

        /// <summary>
        /// Queues the template on the system and, when the template sets one, its administrator account.
        /// </summary>
        private static void QueueTemplate(AmtSystem system, SecurityTemplate template)
        {
            QueueChange(system, template);
            if (template.AdminAclPassword != null) QueueChange(system, new SecurityTemplateAdminChange(template.AdminAclEntry, template.AdminAclPassword));
        }

        /// <summary>
        /// Applies the selected template to the computers the user picks, on connection.
        /// </summary>
        private void setSecurityProfileButton_Click(object sender, EventArgs e)
        {
            TreeNode node = mainTreeView.SelectedNode;
            if (node == null || !(node.Tag is SecurityTemplate)) return;
            SecurityTemplate template = (SecurityTemplate)node.Tag;
            using (Form picker = new Form())
            {
                CheckedListBox computers = new CheckedListBox { Location = new System.Drawing.Point(12, 28), Size = new System.Drawing.Size(300, 139), CheckOnClick = true };
                foreach (TreeNode n in rootNode.Nodes) computers.Items.Add(n.Text);
                Button ok = new Button { Text = "Apply", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(156, 174) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(237, 174) };
                picker.Controls.AddRange(new Control[] { computers, ok, cancel, new Label { Text = "The computers to apply the template to:", Location = new System.Drawing.Point(12, 9), AutoSize = true } });
                picker.Text = "Apply " + template.Name;
                picker.ClientSize = new System.Drawing.Size(324, 209);
                picker.FormBorderStyle = FormBorderStyle.FixedDialog;
                picker.StartPosition = FormStartPosition.CenterParent;
                picker.AcceptButton = ok;
                picker.CancelButton = cancel;
                if (picker.ShowDialog(this) != DialogResult.OK) return;
                foreach (int i in computers.CheckedIndices)
                {
                    AmtSystem system = (AmtSystem)rootNode.Nodes[i].Tag;
                    QueueTemplate(system, template);
                    launchSetTemplate(system);
                }
            }
        }

        #endregion
    }
}
