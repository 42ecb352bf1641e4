/*
 * Offers the names of all security templates from the main form. OK is enabled only while a name
 * is selected, and clicking it looks the name up again through the main form before the designer's
 * DialogResult closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Chooses one of the security templates.
    /// </summary>
    public partial class ProfileSelectionForm : Form
    {
        private MainForm form;

        /// <summary>
        /// Stays null on Cancel.
        /// </summary>
        public SecurityTemplate SelectedTemplate { get; private set; }

        public ProfileSelectionForm(MainForm form)
        {
            InitializeComponent();
            this.form = form;
            foreach (SecurityTemplate template in form.GetAllSecurityTemplates()) templatesListBox.Items.Add(template.Name);
        }

        private void templatesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            okButton.Enabled = templatesListBox.SelectedItem != null;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            SelectedTemplate = form.GetSecurityTemplate((string)templatesListBox.SelectedItem);
        }
    }
}
