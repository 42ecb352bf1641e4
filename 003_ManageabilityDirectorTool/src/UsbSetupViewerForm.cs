using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Shows the content of a USB setup file.
    /// </summary>
    public partial class UsbSetupViewerForm : Form
    {
        public UsbSetupViewerForm(MainForm form)
        {
        }
    }
}
