using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Renames the host and domain of a device.
    /// </summary>
    public partial class EditComputerNameForm : Form
    {
        public EditComputerNameForm(AmtSystem system)
        {
        }
    }
}
