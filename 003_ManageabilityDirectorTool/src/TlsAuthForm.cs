using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Edits the TLS authentication of a security template.
    /// </summary>
    public partial class TlsAuthForm : Form
    {
        public TlsAuthForm(SecurityTemplate template)
        {
        }
    }
}
