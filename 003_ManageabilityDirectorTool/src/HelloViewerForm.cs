using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Shows the hello messages that the hello server received.
    /// </summary>
    public partial class HelloViewerForm : Form
    {
    }
}
