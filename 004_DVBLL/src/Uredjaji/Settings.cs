/*
 * Adds an empty public constructor and two empty handlers, for setting changes and settings
 * saving, to the generated DeviceSettings class.
 */
namespace ZALRINIA.BLL.Uredjaji
{
    internal sealed partial class DeviceSettings
    {

        public DeviceSettings()
        {
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e)
        {
        }

        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
