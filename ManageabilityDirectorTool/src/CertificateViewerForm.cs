/*
 * Fills a list with one row per certificate, showing its subject, issuer and expiry date, and
 * keeps the certificate itself in the row's Tag. The View button and a double click on the list
 * both open the selected certificate in the system's certificate dialog.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Lists certificates and shows each one.
    /// </summary>
    public partial class CertificateViewerForm : Form
    {
        public CertificateViewerForm(X509Certificate2[] certificates)
        {
            InitializeComponent();
            foreach (X509Certificate2 cert in certificates)
            {
                ListViewItem item = new ListViewItem(new string[] { CertificateOperations.GetCertificateString(cert.Subject), CertificateOperations.GetCertificateString(cert.Issuer), cert.NotAfter.ToShortDateString() });
                item.Tag = cert;
                certListView.Items.Add(item);
            }
            // An empty array leaves nothing selected, so View stays disabled as the designer sets
            // it.
            if (certListView.Items.Count > 0) certListView.Items[0].Selected = true;
        }

        private void certListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            viewButton.Enabled = certListView.SelectedItems.Count == 1;
        }

        private void viewButton_Click(object sender, EventArgs e)
        {
            // The list's double click also comes here, so a call with no single row selected does
            // nothing.
            if (certListView.SelectedItems.Count != 1) return;
            X509Certificate2UI.DisplayCertificate((X509Certificate2)certListView.SelectedItems[0].Tag, Handle);
        }
    }
}
