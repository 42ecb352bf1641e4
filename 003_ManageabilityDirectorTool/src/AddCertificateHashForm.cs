using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Adds a certificate hash to the zero-touch hashes of a device.
    /// </summary>
    public partial class AddCertificateHashForm : Form
    {
        public AddCertificateHashForm(AmtSystem system)
        {
        }
    }
}
