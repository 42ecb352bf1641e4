using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Edits the administrator account of a security template.
    /// </summary>
    public partial class AdminAccessControlSetupForm : Form
    {
        public SecurityTemplate securityTemplate;

        public AdminAccessControlSetupForm(SecurityTemplate template)
        {
        }
    }
}
