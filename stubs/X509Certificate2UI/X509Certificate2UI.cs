// Stand-in for X509Certificate2UI of System.Security, whose certificate dialog throws under Mono: a plain window
// that lists the certificate's fields.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace System.Security.Cryptography.X509Certificates
{
    /// <summary>
    /// Shows certificates to the user.
    /// </summary>
    public static class X509Certificate2UI
    {
        /// <summary>
        /// Shows the certificate's fields in a modal window owned by the window of hwndParent.
        /// </summary>
        public static void DisplayCertificate(X509Certificate2 certificate, IntPtr hwndParent)
        {
            using (Form form = new Form())
            {
                ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
                list.Columns.Add("Field", 120);
                list.Columns.Add("Value", 360);
                string[,] fields = {
                    { "Subject", certificate.Subject },
                    { "Issuer", certificate.Issuer },
                    { "Serial number", certificate.SerialNumber },
                    { "Valid from", certificate.NotBefore.ToString() },
                    { "Valid to", certificate.NotAfter.ToString() },
                    { "Signature algorithm", certificate.SignatureAlgorithm.FriendlyName },
                    { "Public key", certificate.PublicKey.Oid.FriendlyName + " (" + certificate.PublicKey.Key.KeySize + " bits)" },
                    { "Thumbprint", certificate.Thumbprint } };
                for (int i = 0; i < fields.GetLength(0); i++) list.Items.Add(new ListViewItem(new string[] { fields[i, 0], fields[i, 1] }));
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Text = "Certificate";
                form.ClientSize = new Size(500, 240);
                form.StartPosition = FormStartPosition.CenterParent;
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ShowDialog(Control.FromHandle(hwndParent));
            }
        }
    }
}
