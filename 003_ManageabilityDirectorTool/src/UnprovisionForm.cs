using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Chooses a full or partial unprovisioning of a device.
    /// </summary>
    public partial class UnprovisionForm : Form
    {
        public UnprovisionForm(MainForm form, AmtSystem system)
        {
        }
    }
}
