using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Chooses one of the security templates.
    /// </summary>
    public partial class ProfileSelectionForm : Form
    {
        public SecurityTemplate SelectedTemplate { get; private set; }

        public ProfileSelectionForm(MainForm form)
        {
        }
    }
}
