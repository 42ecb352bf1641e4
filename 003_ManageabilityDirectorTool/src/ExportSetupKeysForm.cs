using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Exports One-Touch keys to a USB setup file.
    /// </summary>
    public partial class ExportSetupKeysForm : Form
    {
        public ExportSetupKeysForm(AmtProvisioningKey[] keys)
        {
        }
    }
}
