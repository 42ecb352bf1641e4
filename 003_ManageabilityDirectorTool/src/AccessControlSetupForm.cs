using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Edits user accounts: those of a security template, or of the system when one is given.
    /// </summary>
    public partial class AccessControlSetupForm : Form
    {
        public string AdminName { get; set; }

        public AmtSecurityAdmin.AmtUserAcl[] aclArray { get; private set; }

        public AccessControlSetupForm(AmtSecurityAdmin.AmtUserAcl[] acl, AmtSystem system)
        {
        }
    }
}
