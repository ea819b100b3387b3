namespace ZALRINIA.Aplikacija.Properties {
    
    
    // The application settings (generalSettings, KonekcijeSettings, InterfaceTestSettings, Program); written from its callers.
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.1.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-Infinity")]
        public double DefaultCellValue {
            get {
                return ((double)(this["DefaultCellValue"]));
            }
            set {
                this["DefaultCellValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GeneralSettings_SelectedStandard {
            get {
                return ((int)(this["GeneralSettings_SelectedStandard"]));
            }
            set {
                this["GeneralSettings_SelectedStandard"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("H1")]
        public string GeneralSettings_T_Primary_Phase1 {
            get {
                return ((string)(this["GeneralSettings_T_Primary_Phase1"]));
            }
            set {
                this["GeneralSettings_T_Primary_Phase1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("H2")]
        public string GeneralSettings_T_Primary_Phase2 {
            get {
                return ((string)(this["GeneralSettings_T_Primary_Phase2"]));
            }
            set {
                this["GeneralSettings_T_Primary_Phase2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("H3")]
        public string GeneralSettings_T_Primary_Phase3 {
            get {
                return ((string)(this["GeneralSettings_T_Primary_Phase3"]));
            }
            set {
                this["GeneralSettings_T_Primary_Phase3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("H0")]
        public string GeneralSettings_T_Primary_Neutral {
            get {
                return ((string)(this["GeneralSettings_T_Primary_Neutral"]));
            }
            set {
                this["GeneralSettings_T_Primary_Neutral"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("X1")]
        public string GeneralSettings_T_Secondary_Phase1 {
            get {
                return ((string)(this["GeneralSettings_T_Secondary_Phase1"]));
            }
            set {
                this["GeneralSettings_T_Secondary_Phase1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("X2")]
        public string GeneralSettings_T_Secondary_Phase2 {
            get {
                return ((string)(this["GeneralSettings_T_Secondary_Phase2"]));
            }
            set {
                this["GeneralSettings_T_Secondary_Phase2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("X3")]
        public string GeneralSettings_T_Secondary_Phase3 {
            get {
                return ((string)(this["GeneralSettings_T_Secondary_Phase3"]));
            }
            set {
                this["GeneralSettings_T_Secondary_Phase3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("X0")]
        public string GeneralSettings_T_Secondary_Neutral {
            get {
                return ((string)(this["GeneralSettings_T_Secondary_Neutral"]));
            }
            set {
                this["GeneralSettings_T_Secondary_Neutral"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Y1")]
        public string GeneralSettings_T_Tertiary_Phase1 {
            get {
                return ((string)(this["GeneralSettings_T_Tertiary_Phase1"]));
            }
            set {
                this["GeneralSettings_T_Tertiary_Phase1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Y2")]
        public string GeneralSettings_T_Tertiary_Phase2 {
            get {
                return ((string)(this["GeneralSettings_T_Tertiary_Phase2"]));
            }
            set {
                this["GeneralSettings_T_Tertiary_Phase2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Y3")]
        public string GeneralSettings_T_Tertiary_Phase3 {
            get {
                return ((string)(this["GeneralSettings_T_Tertiary_Phase3"]));
            }
            set {
                this["GeneralSettings_T_Tertiary_Phase3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Y0")]
        public string GeneralSettings_T_Tertiary_Neutral {
            get {
                return ((string)(this["GeneralSettings_T_Tertiary_Neutral"]));
            }
            set {
                this["GeneralSettings_T_Tertiary_Neutral"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GeneralSettings_Units_Frequency {
            get {
                return ((int)(this["GeneralSettings_Units_Frequency"]));
            }
            set {
                this["GeneralSettings_Units_Frequency"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GeneralSettings_Units_Length {
            get {
                return ((int)(this["GeneralSettings_Units_Length"]));
            }
            set {
                this["GeneralSettings_Units_Length"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GeneralSettings_Units_Temperature {
            get {
                return ((int)(this["GeneralSettings_Units_Temperature"]));
            }
            set {
                this["GeneralSettings_Units_Temperature"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
    }
}
