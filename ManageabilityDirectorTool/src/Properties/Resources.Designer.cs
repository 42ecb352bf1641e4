namespace ManageabilityDirectorTool.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ManageabilityDirectorTool.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Account_Multiple { get { return ResourceManager.GetString("Account_Multiple", resourceCulture); } }
        internal static string Account_None { get { return ResourceManager.GetString("Account_None", resourceCulture); } }
        internal static string Account_One { get { return ResourceManager.GetString("Account_One", resourceCulture); } }
        internal static string AdminProfileLabel_Text_Name { get { return ResourceManager.GetString("AdminProfileLabel_Text_Name", resourceCulture); } }
        internal static string AdminProfileLabel_Text_Unch { get { return ResourceManager.GetString("AdminProfileLabel_Text_Unch", resourceCulture); } }
        internal static string Amt1NotSupported { get { return ResourceManager.GetString("Amt1NotSupported", resourceCulture); } }
        internal static string AuthCertificatePrivateKeyNoExport { get { return ResourceManager.GetString("AuthCertificatePrivateKeyNoExport", resourceCulture); } }
        internal static string BIOSVer_Label_Unknown { get { return ResourceManager.GetString("BIOSVer_Label_Unknown", resourceCulture); } }
        internal static string CertType_Cer { get { return ResourceManager.GetString("CertType_Cer", resourceCulture); } }
        internal static string CertType_NoExport { get { return ResourceManager.GetString("CertType_NoExport", resourceCulture); } }
        internal static string CertType_Root { get { return ResourceManager.GetString("CertType_Root", resourceCulture); } }
        internal static string CertType_SelfSign { get { return ResourceManager.GetString("CertType_SelfSign", resourceCulture); } }
        internal static string CertType_Sign { get { return ResourceManager.GetString("CertType_Sign", resourceCulture); } }
        internal static string CertType_Trusted { get { return ResourceManager.GetString("CertType_Trusted", resourceCulture); } }
        internal static string CertificateExpired { get { return ResourceManager.GetString("CertificateExpired", resourceCulture); } }
        internal static string CertificateFileExtension { get { return ResourceManager.GetString("CertificateFileExtension", resourceCulture); } }
        internal static string CertificateFileFilter { get { return ResourceManager.GetString("CertificateFileFilter", resourceCulture); } }
        internal static string CertificateInvalid { get { return ResourceManager.GetString("CertificateInvalid", resourceCulture); } }
        internal static string CertificateUntrusted { get { return ResourceManager.GetString("CertificateUntrusted", resourceCulture); } }
        internal static string ComputerDefaultFilename { get { return ResourceManager.GetString("ComputerDefaultFilename", resourceCulture); } }
        internal static string Config_With_Account { get { return ResourceManager.GetString("Config_With_Account", resourceCulture); } }
        internal static string Config_With_Profile { get { return ResourceManager.GetString("Config_With_Profile", resourceCulture); } }
        internal static string ConfirmRemoveAllComputers { get { return ResourceManager.GetString("ConfirmRemoveAllComputers", resourceCulture); } }
        internal static string ConfirmRemoveAllEntires { get { return ResourceManager.GetString("ConfirmRemoveAllEntires", resourceCulture); } }
        internal static string ConnBtn_AbortConn { get { return ResourceManager.GetString("ConnBtn_AbortConn", resourceCulture); } }
        internal static string ConnBtn_Conn { get { return ResourceManager.GetString("ConnBtn_Conn", resourceCulture); } }
        internal static string ConnBtn_Disconn { get { return ResourceManager.GetString("ConnBtn_Disconn", resourceCulture); } }
        internal static string DashSeperator { get { return ResourceManager.GetString("DashSeperator", resourceCulture); } }
        internal static string Discovery_Start { get { return ResourceManager.GetString("Discovery_Start", resourceCulture); } }
        internal static string Discovery_Stop { get { return ResourceManager.GetString("Discovery_Stop", resourceCulture); } }
        internal static string IDER { get { return ResourceManager.GetString("IDER", resourceCulture); } }
        internal static string IncorrectTime { get { return ResourceManager.GetString("IncorrectTime", resourceCulture); } }
        internal static string IssueCertificateUsingRoot { get { return ResourceManager.GetString("IssueCertificateUsingRoot", resourceCulture); } }
        internal static string Label_NA { get { return ResourceManager.GetString("Label_NA", resourceCulture); } }
        internal static string Label_NONE { get { return ResourceManager.GetString("Label_NONE", resourceCulture); } }
        internal static string Label_Not_Spec { get { return ResourceManager.GetString("Label_Not_Spec", resourceCulture); } }
        internal static string Label_Plural { get { return ResourceManager.GetString("Label_Plural", resourceCulture); } }
        internal static string Label_Unsupport { get { return ResourceManager.GetString("Label_Unsupport", resourceCulture); } }
        internal static string Label_bytes { get { return ResourceManager.GetString("Label_bytes", resourceCulture); } }
        internal static string Label_instances { get { return ResourceManager.GetString("Label_instances", resourceCulture); } }
        internal static string ListViewTitleSecurityProfile { get { return ResourceManager.GetString("ListViewTitleSecurityProfile", resourceCulture); } }
        internal static string ListViewTitleStoredKey { get { return ResourceManager.GetString("ListViewTitleStoredKey", resourceCulture); } }
        internal static string MainForm_RegSetting { get { return ResourceManager.GetString("MainForm_RegSetting", resourceCulture); } }
        internal static string MainForm_Reg_ErrStr { get { return ResourceManager.GetString("MainForm_Reg_ErrStr", resourceCulture); } }
        internal static string MessageBoxTitle { get { return ResourceManager.GetString("MessageBoxTitle", resourceCulture); } }
        internal static string MsgBox_Admin_Limit { get { return ResourceManager.GetString("MsgBox_Admin_Limit", resourceCulture); } }
        internal static string MsgBox_Admin_Limit_Title { get { return ResourceManager.GetString("MsgBox_Admin_Limit_Title", resourceCulture); } }
        internal static string MsgBox_Del_Hash_Err { get { return ResourceManager.GetString("MsgBox_Del_Hash_Err", resourceCulture); } }
        internal static string MsgBox_Del_Hash_Err_Title { get { return ResourceManager.GetString("MsgBox_Del_Hash_Err_Title", resourceCulture); } }
        internal static string MsgBox_Del_Key { get { return ResourceManager.GetString("MsgBox_Del_Key", resourceCulture); } }
        internal static string MsgBox_Del_Key_OneTouch { get { return ResourceManager.GetString("MsgBox_Del_Key_OneTouch", resourceCulture); } }
        internal static string MsgBox_PartUnprov_Err { get { return ResourceManager.GetString("MsgBox_PartUnprov_Err", resourceCulture); } }
        internal static string MsgBox_PartUnprov_Err_Title { get { return ResourceManager.GetString("MsgBox_PartUnprov_Err_Title", resourceCulture); } }
        internal static string MsgBox_Remove_Hash { get { return ResourceManager.GetString("MsgBox_Remove_Hash", resourceCulture); } }
        internal static string MsgBox_Remove_Hash_Title { get { return ResourceManager.GetString("MsgBox_Remove_Hash_Title", resourceCulture); } }
        internal static string MsgBox_SetACLEx_Err { get { return ResourceManager.GetString("MsgBox_SetACLEx_Err", resourceCulture); } }
        internal static string MsgBox_SetACLEx_Err_Title { get { return ResourceManager.GetString("MsgBox_SetACLEx_Err_Title", resourceCulture); } }
        internal static string MsgBox_SetACL_Err { get { return ResourceManager.GetString("MsgBox_SetACL_Err", resourceCulture); } }
        internal static string MsgBox_SetACL_Err_Title { get { return ResourceManager.GetString("MsgBox_SetACL_Err_Title", resourceCulture); } }
        internal static string MsgBox_SetTLSCert_No_Setup { get { return ResourceManager.GetString("MsgBox_SetTLSCert_No_Setup", resourceCulture); } }
        internal static string MsgBox_SetTLSKeyCert { get { return ResourceManager.GetString("MsgBox_SetTLSKeyCert", resourceCulture); } }
        internal static string MsgBox_SetTLSKeyCert_Err { get { return ResourceManager.GetString("MsgBox_SetTLSKeyCert_Err", resourceCulture); } }
        internal static string MsgBox_Unprov_Err { get { return ResourceManager.GetString("MsgBox_Unprov_Err", resourceCulture); } }
        internal static string MsgBox_Unprov_Err_Title { get { return ResourceManager.GetString("MsgBox_Unprov_Err_Title", resourceCulture); } }
        internal static string MsgBox_ZT_Hash_Err { get { return ResourceManager.GetString("MsgBox_ZT_Hash_Err", resourceCulture); } }
        internal static string MsgBox_ZT_Hash_Err_Title { get { return ResourceManager.GetString("MsgBox_ZT_Hash_Err_Title", resourceCulture); } }
        internal static string NameMismatch { get { return ResourceManager.GetString("NameMismatch", resourceCulture); } }
        internal static string NameMismatchTls { get { return ResourceManager.GetString("NameMismatchTls", resourceCulture); } }
        internal static string No_Cert_Issued { get { return ResourceManager.GetString("No_Cert_Issued", resourceCulture); } }
        internal static string Node_AMTSys_Disabled { get { return ResourceManager.GetString("Node_AMTSys_Disabled", resourceCulture); } }
        internal static string Node_AMTSys_Enabled { get { return ResourceManager.GetString("Node_AMTSys_Enabled", resourceCulture); } }
        internal static string OnceInstanceError { get { return ResourceManager.GetString("OnceInstanceError", resourceCulture); } }
        internal static string OpenComputerTitle { get { return ResourceManager.GetString("OpenComputerTitle", resourceCulture); } }
        internal static string OpenSslNotAvailable { get { return ResourceManager.GetString("OpenSslNotAvailable", resourceCulture); } }
        internal static string PasswordSecurity { get { return ResourceManager.GetString("PasswordSecurity", resourceCulture); } }
        internal static string Program_MsgBox_0 { get { return ResourceManager.GetString("Program_MsgBox_0", resourceCulture); } }
        internal static string Program_MsgBox_1 { get { return ResourceManager.GetString("Program_MsgBox_1", resourceCulture); } }
        internal static string ProvMode_Current { get { return ResourceManager.GetString("ProvMode_Current", resourceCulture); } }
        internal static string ProvMode_In_Setup { get { return ResourceManager.GetString("ProvMode_In_Setup", resourceCulture); } }
        internal static string ProvMode_Post_Setup { get { return ResourceManager.GetString("ProvMode_Post_Setup", resourceCulture); } }
        internal static string ProvMode_Pre_Setup { get { return ResourceManager.GetString("ProvMode_Pre_Setup", resourceCulture); } }
        internal static string ProvMode_Unknown { get { return ResourceManager.GetString("ProvMode_Unknown", resourceCulture); } }
        internal static string ProvisionEnterprise { get { return ResourceManager.GetString("ProvisionEnterprise", resourceCulture); } }
        internal static string ProvisionSmallBuisness { get { return ResourceManager.GetString("ProvisionSmallBuisness", resourceCulture); } }
        internal static string RedirectPort { get { return ResourceManager.GetString("RedirectPort", resourceCulture); } }
        internal static string RemoveDialogTitle { get { return ResourceManager.GetString("RemoveDialogTitle", resourceCulture); } }
        internal static string RemoveSelectedItems { get { return ResourceManager.GetString("RemoveSelectedItems", resourceCulture); } }
        internal static string SOL { get { return ResourceManager.GetString("SOL", resourceCulture); } }
        internal static string SampleCertificateCountryCode { get { return ResourceManager.GetString("SampleCertificateCountryCode", resourceCulture); } }
        internal static string SampleOrganisation { get { return ResourceManager.GetString("SampleOrganisation", resourceCulture); } }
        internal static string SaveCertificateTitle { get { return ResourceManager.GetString("SaveCertificateTitle", resourceCulture); } }
        internal static string SaveComputerTitle { get { return ResourceManager.GetString("SaveComputerTitle", resourceCulture); } }
        internal static string SlashSeperator { get { return ResourceManager.GetString("SlashSeperator", resourceCulture); } }
        internal static string TLSSecurity { get { return ResourceManager.GetString("TLSSecurity", resourceCulture); } }
        internal static string TLSSecurityAgentAuthentication { get { return ResourceManager.GetString("TLSSecurityAgentAuthentication", resourceCulture); } }
        internal static string TLSSecurityConsoleAgentAuthentication { get { return ResourceManager.GetString("TLSSecurityConsoleAgentAuthentication", resourceCulture); } }
        internal static string TLSSecurityConsoleAuthentication { get { return ResourceManager.GetString("TLSSecurityConsoleAuthentication", resourceCulture); } }
        internal static string Temp_Invalid { get { return ResourceManager.GetString("Temp_Invalid", resourceCulture); } }
        internal static string TreeNode_0_Touch { get { return ResourceManager.GetString("TreeNode_0_Touch", resourceCulture); } }
        internal static string TreeNode_1_Touch { get { return ResourceManager.GetString("TreeNode_1_Touch", resourceCulture); } }
        internal static string TreeNode_Cert_Mgr { get { return ResourceManager.GetString("TreeNode_Cert_Mgr", resourceCulture); } }
        internal static string TreeNode_Conf_Server { get { return ResourceManager.GetString("TreeNode_Conf_Server", resourceCulture); } }
        internal static string TreeNode_Network { get { return ResourceManager.GetString("TreeNode_Network", resourceCulture); } }
        internal static string TreeNode_Sec_Prof { get { return ResourceManager.GetString("TreeNode_Sec_Prof", resourceCulture); } }
        internal static string TreeNode_Template { get { return ResourceManager.GetString("TreeNode_Template", resourceCulture); } }
        internal static string Trust_Cer_Count { get { return ResourceManager.GetString("Trust_Cer_Count", resourceCulture); } }
        internal static string Unknown { get { return ResourceManager.GetString("Unknown", resourceCulture); } }
        internal static string WebInterface { get { return ResourceManager.GetString("WebInterface", resourceCulture); } }
        internal static string XmlFileExtension { get { return ResourceManager.GetString("XmlFileExtension", resourceCulture); } }
        internal static string XmlFileFilter { get { return ResourceManager.GetString("XmlFileFilter", resourceCulture); } }
        internal static string ZT_Cert_Active { get { return ResourceManager.GetString("ZT_Cert_Active", resourceCulture); } }
        internal static string ZT_Cert_Disabled { get { return ResourceManager.GetString("ZT_Cert_Disabled", resourceCulture); } }
        internal static string ZT_Status_Disabled { get { return ResourceManager.GetString("ZT_Status_Disabled", resourceCulture); } }
        internal static string ZT_Status_Enabled { get { return ResourceManager.GetString("ZT_Status_Enabled", resourceCulture); } }
        internal static string Zero_Touch_Setting { get { return ResourceManager.GetString("Zero_Touch_Setting", resourceCulture); } }
        internal static string provServer_Active { get { return ResourceManager.GetString("provServer_Active", resourceCulture); } }
        internal static string provServer_Disabled { get { return ResourceManager.GetString("provServer_Disabled", resourceCulture); } }
        internal static string provServer_Start_Server { get { return ResourceManager.GetString("provServer_Start_Server", resourceCulture); } }
        internal static string provServer_Stop_Server { get { return ResourceManager.GetString("provServer_Stop_Server", resourceCulture); } }
    }
}
