using System;
using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Asks for the new name of a security template; a name that another template of the owner has is refused.
    /// </summary>
    public partial class RenameProfileForm : Form
    {
        private string original;

        public RenameProfileForm()
        {
            InitializeComponent();
        }

        public string ProfileName
        {
            get { return nameTextBox.Text.Trim(); }
            set { nameTextBox.Text = original = value; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            MainForm form = Owner as MainForm;
            if (ProfileName.Length == 0)
                MessageBox.Show(this, "Type a name for the template.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (ProfileName != original && form != null && form.GetSecurityTemplate(ProfileName) != null)
                MessageBox.Show(this, "A template named " + ProfileName + " already exists.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                DialogResult = DialogResult.OK;
        }
    }
}
