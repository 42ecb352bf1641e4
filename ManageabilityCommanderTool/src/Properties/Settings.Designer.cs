namespace ManageabilityCommanderTool.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string RemoteManagementTargetHost {
            get {
                return ((string)(this["RemoteManagementTargetHost"]));
            }
            set {
                this["RemoteManagementTargetHost"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("16996")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public int RemoteManagementTargetPort {
            get {
                return ((int)(this["RemoteManagementTargetPort"]));
            }
            set {
                this["RemoteManagementTargetPort"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public byte StorageViewType {
            get {
                return ((byte)(this["StorageViewType"]));
            }
            set {
                this["StorageViewType"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool WsmanSupport {
            get {
                return ((bool)(this["WsmanSupport"]));
            }
            set {
                this["WsmanSupport"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("admin")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string SBCredentialChangeUser {
            get {
                return ((string)(this["SBCredentialChangeUser"]));
            }
            set {
                this["SBCredentialChangeUser"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string SBCredentialChangePassword {
            get {
                return ((string)(this["SBCredentialChangePassword"]));
            }
            set {
                this["SBCredentialChangePassword"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool ToolTips {
            get {
                return ((bool)(this["ToolTips"]));
            }
            set {
                this["ToolTips"] = value;
            }
        }
    }
}
