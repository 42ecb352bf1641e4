using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Lists certificates and shows each one.
    /// </summary>
    public partial class CertificateViewerForm : Form
    {
        public CertificateViewerForm(X509Certificate2[] certificates)
        {
        }
    }
}
