using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Edits the interfaces that a security template enables.
    /// </summary>
    public partial class InterfacesEditForm : Form
    {
        public InterfacesEditForm(SecurityTemplate template)
        {
        }
    }
}
