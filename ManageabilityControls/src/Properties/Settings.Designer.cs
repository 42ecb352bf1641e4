namespace ManageabilityControls.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string MpsHost {
            get {
                return ((string)(this["MpsHost"]));
            }
            set {
                this["MpsHost"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("8080")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public ushort MpsHttpPort {
            get {
                return ((ushort)(this["MpsHttpPort"]));
            }
            set {
                this["MpsHttpPort"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("4331")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public ushort MpsSocksPort {
            get {
                return ((ushort)(this["MpsSocksPort"]));
            }
            set {
                this["MpsSocksPort"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool LockLocalKeyboard {
            get {
                return ((bool)(this["LockLocalKeyboard"]));
            }
            set {
                this["LockLocalKeyboard"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool TerminalReturnSendLF {
            get {
                return ((bool)(this["TerminalReturnSendLF"]));
            }
            set {
                this["TerminalReturnSendLF"] = value;
            }
        }
    }
}
