using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Exports the zero-touch setup: certificates, admin password and template.
    /// </summary>
    public partial class ExportRemoteSetupForm : Form
    {
        public ExportRemoteSetupForm(MainForm form)
        {
        }
    }
}
