namespace ZALRINIA.Aplikacija.BATApp.TestPlan.Reports {
    
    
    // Report options kept between runs (CRViewer: logo shown, logo file); written from its callers.
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.1.0.0")]
    internal sealed partial class SettingsReport : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the one shared instance so reads and writes from several threads are
        /// serialised.
        /// </summary>
        private static SettingsReport defaultInstance = ((SettingsReport)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SettingsReport())));
        
        public static SettingsReport Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// User-scoped, so each user keeps their own value. It persists only after Save. The
        /// default True shows the logo.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Logo {
            get {
                return ((bool)(this["Logo"]));
            }
            set {
                this["Logo"] = value;
            }
        }
        
        /// <summary>
        /// The setter takes any string, and no path check is made here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LogoPath {
            get {
                return ((string)(this["LogoPath"]));
            }
            set {
                this["LogoPath"] = value;
            }
        }
    }
}
