using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Chooses the certificate that issues the TLS certificates of a security template (a CA certificate of the owner's
    /// store with an exportable private key; none selected: no TLS certificate), and what the issued ones say.
    /// </summary>
    public partial class CertificateEditForm : Form
    {
        private SecurityTemplate template;

        public CertificateEditForm(SecurityTemplate template)
        {
            InitializeComponent();
            this.template = template;
            organisationTextBox.Text = template.IssueOrganisation;
            countryTextBox.Text = template.IssueCountryCode;
            keySizeComboBox.Text = template.IssueKeySize.ToString();
        }

        private void CertificateEditForm_Load(object sender, EventArgs e)
        {
            foreach (X509Certificate2 cert in ((MainForm)Owner).CertificateStore.Certificates)
            {
                if (!IsAuthority(cert) || !CertificateOperations.IsKeyExportable(cert)) continue;
                ListViewItem item = new ListViewItem(new string[] { CertificateOperations.GetCertificateString(cert.Subject), CertificateOperations.GetCertificateString(cert.Issuer) });
                item.Tag = cert;
                item.Selected = string.Compare(cert.Thumbprint, template.TLSCertificateIssuerTP, true) == 0;
                issuerListView.Items.Add(item);
            }
        }

        /// <summary>
        /// True for a certificate that may sign others (a CA certificate).
        /// </summary>
        internal static bool IsAuthority(X509Certificate2 cert)
        {
            X509BasicConstraintsExtension constraints = cert.Extensions["2.5.29.19"] as X509BasicConstraintsExtension;
            return constraints != null && constraints.CertificateAuthority;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (countryTextBox.Text.Length != 2)
            {
                MessageBox.Show(this, "The country code has two letters.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            template.TLSCertificateIssuerTP = issuerListView.SelectedItems.Count == 0 ? null : ((X509Certificate2)issuerListView.SelectedItems[0].Tag).Thumbprint;
            template.IssueOrganisation = organisationTextBox.Text;
            template.IssueCountryCode = countryTextBox.Text.ToUpperInvariant();
            template.IssueKeySize = int.Parse(keySizeComboBox.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
