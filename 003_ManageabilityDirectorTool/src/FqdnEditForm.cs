using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Edits the trusted FQDN list of a security template.
    /// </summary>
    public partial class FqdnEditForm : Form
    {
        public FqdnEditForm(SecurityTemplate template)
        {
        }
    }
}
