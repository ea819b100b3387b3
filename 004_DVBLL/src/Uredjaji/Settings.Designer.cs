namespace ZALRINIA.BLL.Uredjaji
{


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.1.0.0")]
    internal sealed partial class DeviceSettings : global::System.Configuration.ApplicationSettingsBase
    {

        private static DeviceSettings defaultInstance = ((DeviceSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DeviceSettings())));


        public static DeviceSettings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IndiaVersion
        {
            get
            {
                return ((bool)(this["IndiaVersion"]));
            }
            set
            {
                this["IndiaVersion"] = value;
            }
        }
    }
}
