/*
 * Lets the user pick which certificate-authority certificates of the owning MainForm's store the
 * security template trusts, kept as thumbprints. Load shows each authority with its check box set
 * from the template's list, and OK rebuilds that list from the checked items alone.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Chooses the CA certificates of the owner's store that a security template makes the device trust.
    /// </summary>
    public partial class TrustedCertificateEditForm : Form
    {
        private SecurityTemplate template;

        public TrustedCertificateEditForm(SecurityTemplate template)
        {
            InitializeComponent();
            this.template = template;
        }

        private void TrustedCertificateEditForm_Load(object sender, EventArgs e)
        {
            List<string> trusted = new List<string>(template.TrustedRootCertificatesTP ?? new string[0]);
            // Owner must be a MainForm by the time the form loads, or this cast throws.
            foreach (X509Certificate2 cert in ((MainForm)Owner).CertificateStore.Certificates)
            {
                if (!CertificateEditForm.IsAuthority(cert)) continue;
                ListViewItem item = new ListViewItem(new string[] { CertificateOperations.GetCertificateString(cert.Subject), CertificateOperations.GetCertificateString(cert.Issuer) });
                item.Tag = cert;
                // Thumbprints are compared ignoring case.
                item.Checked = trusted.Exists(tp => string.Compare(tp, cert.Thumbprint, true) == 0);
                certificatesListView.Items.Add(item);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<string> trusted = new List<string>();
            foreach (ListViewItem item in certificatesListView.CheckedItems) trusted.Add(((X509Certificate2)item.Tag).Thumbprint);
            // Thumbprints of certificates that were not listed are dropped. With no checked items
            // the template gets null, which Load reads back as an empty list.
            template.TrustedRootCertificatesTP = trusted.Count == 0 ? null : trusted.ToArray();
        }
    }
}
