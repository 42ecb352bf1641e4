/*
 * Picks a full or partial unprovisioning for one device and, on OK, queues a SecurityTemplateReset
 * for it through MainForm; the mode combo only matters for a full reset.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;
using ManageabilityDirectorTool.Properties;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Chooses a full (with the mode the device then has) or partial unprovisioning of a device, and queues it on the
    /// device.
    /// </summary>
    public partial class UnprovisionForm : Form
    {
        /// <summary>
        /// Parallel to the combo items by index: the first item, the current mode, maps to None,
        /// and Small Business at index 2 maps to SmallBusiness.
        /// </summary>
        private static readonly AmtSecurityAdmin.ProvisioningMode[] modes = { AmtSecurityAdmin.ProvisioningMode.None, AmtSecurityAdmin.ProvisioningMode.Enterprise, AmtSecurityAdmin.ProvisioningMode.SmallBusiness };

        private AmtSystem system;

        public UnprovisionForm(MainForm form, AmtSystem system)
        {
            InitializeComponent();
            this.system = system;
            Text += " " + system.HostNameIdentity.DisplayName;
            modeComboBox.Items.AddRange(new object[] { Resources.ProvMode_Current, Resources.ProvisionEnterprise, Resources.ProvisionSmallBuisness });
            modeComboBox.SelectedIndex = 0;
        }

        private void fullRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            modeComboBox.Enabled = fullRadioButton.Checked;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The selected mode is passed even for a partial reset, while the combo is disabled.
            MainForm.QueueChange(system, new SecurityTemplateReset(fullRadioButton.Checked, modes[modeComboBox.SelectedIndex]));
        }
    }
}
