/*
 * Unprovisions a system, fully in the given mode or partially, as FullReset chooses. A non-Ok
 * status shows an error box. The system is then disconnected whatever the outcome, and that status
 * is returned.
 */
using ManageabilityDirectorTool.Properties;

namespace ManageabilityDirectorTool
{
    public class SecurityTemplateReset : SecurityTemplateChange
    {
        /// <summary>
        /// True calls Unprovision with Mode; false calls PartialUnprovision, and Mode is not used.
        /// </summary>
        public bool FullReset;
        public ManageabilityStack.AmtSecurityAdmin.ProvisioningMode Mode;

        public SecurityTemplateReset(bool fullReset, ManageabilityStack.AmtSecurityAdmin.ProvisioningMode mode) 
        {
            Mode = mode;
            FullReset = fullReset;
        }

        public ManageabilityStack.AmtCallStatus PerformAction(MainForm form, ManageabilityStack.AmtSystem system)
        {
            ManageabilityStack.AmtCallStatus status;

            if (FullReset)
            {
                status = system.SecurityAdmin.Unprovision(Mode);
                if (status != ManageabilityStack.AmtCallStatus.Ok)
                    System.Windows.Forms.MessageBox.Show(form, Resources.MsgBox_Unprov_Err + status.ToString(), Resources.MsgBox_Unprov_Err_Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
            {
                status = system.SecurityAdmin.PartialUnprovision();
                if (status != ManageabilityStack.AmtCallStatus.Ok)
                    System.Windows.Forms.MessageBox.Show(form, Resources.MsgBox_PartUnprov_Err + status.ToString(), Resources.MsgBox_PartUnprov_Err_Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            system.Disconnect(); // Force a disconnection, to try and log back in next time.
            return status;
        }
    }
}
