using System;
using System.Drawing;
using System.Windows.Forms;
using ManageabilityStack;
using static ManageabilityStack.Utils;

namespace ManageabilityControls
{
    public partial class StorageAddGroupMemberForm : Form
    {
        /// <summary>
        /// The storage.
        /// </summary>
        LocalStorageInfo Store = null;
        /// <summary>
        /// The application.
        /// </summary>
        AmtStorageApplication App = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageAddGroupMemberForm"/> class.
        /// </summary>
        /// <param name="store">The store.</param>
        /// <param name="app">The app.</param>
        public StorageAddGroupMemberForm(LocalStorageInfo store, AmtStorageApplication app)
        {
            // The fields are set before InitializeComponent, but the list is filled only in Load,
            // so a null store just leaves out the application entries.
            Store = store;
            App = app;
            InitializeComponent();
        }

        /// <summary>
        /// Gets the member.
        /// </summary>
        /// <value>The member.</value>
        public uint Member
        {
            get
            {
                // Valid only after Load has selected index 0. Before that, SelectedItem is null
                // and this throws. The fixed entries carry negative handles, which wrap when cast
                // in an unchecked context: -16 becomes 0xFFFFFFF0 and -15 becomes 0xFFFFFFF1.
                return (uint)((DropDownItem)(permissionComboBox.SelectedItem)).Handle;
            }
        }

        /// <summary>
        /// Handles the Load event of the StorageAddGroupMemberForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void StorageAddGroupMemberForm_Load(object sender, EventArgs e)
        {
            if (this.Owner != null)
            {
                this.Icon = Owner.Icon;
            }

            // These two group entries always occupy indices 0 and 1, ahead of any application
            // entries.
            permissionComboBox.Items.Add(new DropDownItem("Same Enterprise, Vendor, Application", -16, null));
            permissionComboBox.Items.Add(new DropDownItem("Same Enterprise & Vendor", -15, null));
            if (Store != null)
            {
                foreach (AmtStorageApplication app in Store.GetApplications())
                {
                    // Each application entry carries its own handle as the value Member returns.
                    permissionComboBox.Items.Add(new DropDownItem(string.Format("{0}, {1} (Handle {2})", app.Vendor, app.Application, app.Handle), (int)app.Handle, null));
                }
            }
            // The list always holds at least two items, so this index is valid. With DropDownList
            // style, the selection can never become free text.
            permissionComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Handles the Click event of the okButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }
    }
}
