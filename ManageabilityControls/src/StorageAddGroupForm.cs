/*
 * Dialog that asks for a storage group's name and permission; okButton_Click closes it with
 * DialogResult.OK, and the caller then reads GroupName and GroupPermission.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// This class is the Add Group form.
    /// </summary>
    public partial class StorageAddGroupForm : Form
    {
        /// <summary>
        /// The constructor method of the class
        /// </summary>
        public StorageAddGroupForm()
        {
            InitializeComponent();            
            // Preselects the first permission, so GroupPermission starts at enum value 1 instead
            // of 0 from index -1.
            permissionComboBox.SelectedIndex = 0;
        }

        public string GroupName
        {
            get
            {
                return groupNameTextBox.Text;
            }
        }

        public AmtStorageWrapper.AmtStorageGroupPermission GroupPermission
        {
            get
            {
                // Combo position plus one: the first item gives enum value 1, the second gives 2.
                return (AmtStorageWrapper.AmtStorageGroupPermission)(permissionComboBox.SelectedIndex + 1);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void StorageAddGroupForm_Load(object sender, EventArgs e)
        {
            // The dialog takes its owner's icon only when it was shown with an owner.
            if (this.Owner != null)
            {
                this.Icon = Owner.Icon;
            }
        }        
    }
}
