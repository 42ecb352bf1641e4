/*
 * Reads the zero-touch template name and the checked setup certificates from the main form, and
 * writes them to an XML file. The constructor lists each certificate that has a trusted root. It
 * keeps the certificate in the item's Tag and the root's thumbprint in the second column. The
 * export handler checks its inputs, asks for a file name and writes one RemoteSetup element.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Exports the zero-touch setup to an XML file: the admin password, the template (its name and, base64, its
    /// binary form) and the setup certificates checked on the owner's panel that end in a trusted root, with their
    /// keys (base64 PKCS#12 under the admin password) and the thumbprint of that root, which devices must hold.
    /// </summary>
    public partial class ExportRemoteSetupForm : Form
    {
        private MainForm form;
        private SecurityTemplate template;

        public ExportRemoteSetupForm(MainForm form)
        {
            InitializeComponent();
            this.form = form;
            template = form.GetSecurityTemplate(form.ZtcProfileName);
            profileLabel.Text = template == null ? "None" : template.Name;
            foreach (X509Certificate2 cert in form.CheckedSetupCertificates)
            {
                X509Certificate2 root = CertificateOperations.GetTrustedRootCert(cert);
                // Certificates without a trusted root are left off the list, so they are never
                // exported.
                if (root == null) continue;
                ListViewItem item = new ListViewItem(new string[] { CertificateOperations.GetCertificateString(cert.Subject), CertificateOperations.GetCertThumbprint(root) });
                item.Tag = cert;
                certificatesListView.Items.Add(item);
            }
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            string password = form.GetZtcPassword;
            // Checks run in order and only the first problem is shown. With no certificates and no
            // template, the user sees only the certificate message.
            string problem = certificatesListView.Items.Count == 0 ? "Check on the panel the certificates to export: those with a trusted root." : template == null ? "Choose the template of the zero-touch setup." : AdminAccessControlSetupForm.PasswordWeakness(password);
            if (problem != null)
            {
                MessageBox.Show(this, problem, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Cancelling the save dialog leaves this dialog open with no file written.
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return;
            using (XmlWriter w = XmlWriter.Create(saveFileDialog.FileName, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartElement("RemoteSetup");
                w.WriteElementString("AdminPassword", password);
                w.WriteStartElement("Template");
                w.WriteAttributeString("name", template.Name);
                w.WriteString(Convert.ToBase64String(Utils.SerializeBinary(template)));
                w.WriteEndElement();
                foreach (ListViewItem item in certificatesListView.Items)
                {
                    w.WriteStartElement("Certificate");
                    // The thumbprint comes from the second column filled in the constructor.
                    w.WriteAttributeString("root", item.SubItems[1].Text);
                    // The PKCS#12 data is protected by the admin password written above, so
                    // opening its keys needs that same password.
                    w.WriteString(Convert.ToBase64String(((X509Certificate2)item.Tag).Export(X509ContentType.Pfx, password)));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
