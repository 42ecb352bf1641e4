using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Chooses the trusted root certificates of a security template.
    /// </summary>
    public partial class TrustedCertificateEditForm : Form
    {
        public TrustedCertificateEditForm(SecurityTemplate template)
        {
        }
    }
}
