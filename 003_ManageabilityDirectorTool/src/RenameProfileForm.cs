using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Asks for the new name of a security template.
    /// </summary>
    public partial class RenameProfileForm : Form
    {
        public string ProfileName { get; set; }
    }
}
