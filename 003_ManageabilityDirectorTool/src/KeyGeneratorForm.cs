using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Generates a One-Touch key, or shows the given one.
    /// </summary>
    public partial class KeyGeneratorForm : Form
    {
        public KeyGeneratorForm(MainForm form, AmtProvisioningKey key)
        {
        }
    }
}
