/*
 * Sets a system's admin account and, on success, makes the client use the new credentials.
 * PerformAction logs first. If Password is non-null it calls SetAdminAclEntryEx: a failure shows a
 * warning and returns at once, while success disconnects, stores Username and Password on the
 * system, saves settings and relabels the system's tree node. A null password leaves the device
 * unchanged and returns Ok.
 */
using System;
using ManageabilityDirectorTool.Properties;

namespace ManageabilityDirectorTool {

    public class SecurityTemplateAdminChange : SecurityTemplateChange
    {
        public String Username;
        public String Password;

        public SecurityTemplateAdminChange(String username, String password)
        {
            Username = username;
            Password = password;            
        }

        public ManageabilityStack.AmtCallStatus PerformAction(MainForm form, ManageabilityStack.AmtSystem system)
        {
            ManageabilityStack.AmtCallStatus status = ManageabilityStack.AmtCallStatus.Ok;
            form.AddProvisioningServerLog(string.Format(Resources.Config_With_Account, system.HostNameIdentity.DisplayName));

            // Admin ACL Entry
            if (Password != null)
            {
                status = system.SecurityAdmin.SetAdminAclEntryEx(Username, Password);
                if (status != ManageabilityStack.AmtCallStatus.Ok)
                {
                    System.Windows.Forms.MessageBox.Show(form, Resources.MsgBox_SetACLEx_Err + status.ToString(), Resources.MsgBox_SetACLEx_Err_Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return status;
                }
                // Disconnecting before the swap makes the next session log in with the new
                // account.
                system.Disconnect();
                system.Username = Username;
                system.Password = Password;
                form.SaveSettings();

                // Update the Icon
                System.Windows.Forms.TreeNode node = ManageabilityStack.Utils.GetNodeWithTag(form.rootNode, system);
                // The label becomes "display name / user" so the tree shows which account is in
                // use.
                node.Text = system.HostNameIdentity.DisplayName + " / " + system.Username;
            }

            return status;
        }
    }
}
