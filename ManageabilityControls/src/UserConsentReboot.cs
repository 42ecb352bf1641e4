using System;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// Offers to reboot a system whose user has not given consent in time, so that a new
    /// request can be made after the restart.
    /// </summary>
    public partial class UserConsentReboot : Form
    {
        private AmtSystem _system;

        /// <summary>
        /// Initializes the reboot offer.
        /// </summary>
        /// <param name="system">System waiting for user consent.</param>
        public UserConsentReboot(AmtSystem system)
        {
            InitializeComponent();
            _system = system;
        }

        /// <summary>
        /// Handles a click of the Reboot button.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Arguments describing the event.</param>
        private void rebootButton_Click(object sender, EventArgs e)
        {
            if (!_system.Reboot())
            {
                MessageBox.Show(this, "Cannot reboot the system at this time.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
