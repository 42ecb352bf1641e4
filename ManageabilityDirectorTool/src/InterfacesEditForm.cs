/*
 * Shows the template's enabled interfaces and redirection port flag as four check boxes. Only OK
 * writes them back, so Cancel leaves the template as it was.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Edits the interfaces that a security template enables.
    /// </summary>
    public partial class InterfacesEditForm : Form
    {
        private SecurityTemplate template;

        public InterfacesEditForm(SecurityTemplate template)
        {
            InitializeComponent();
            this.template = template;
            // A template without interfaces shows the defaults of a new EnabledInterfaces. That
            // object is not stored unless OK is pressed.
            AmtSecurityAdmin.EnabledInterfaces interfaces = template.EnabledInterfaces ?? new AmtSecurityAdmin.EnabledInterfaces();
            webUiCheckBox.Checked = interfaces.WebUI;
            redirectionPortCheckBox.Checked = template.RedirectionPort;
            solCheckBox.Checked = interfaces.SerialOverLAN;
            iderCheckBox.Checked = interfaces.IdeRedirection;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Builds a new object from the three boxes instead of editing the old one.
            template.EnabledInterfaces = new AmtSecurityAdmin.EnabledInterfaces { WebUI = webUiCheckBox.Checked, SerialOverLAN = solCheckBox.Checked, IdeRedirection = iderCheckBox.Checked };
            template.RedirectionPort = redirectionPortCheckBox.Checked;
        }
    }
}
