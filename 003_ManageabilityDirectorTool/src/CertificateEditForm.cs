using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Chooses the certificate that issues the TLS certificates of a security template.
    /// </summary>
    public partial class CertificateEditForm : Form
    {
        public CertificateEditForm(SecurityTemplate template)
        {
        }
    }
}
