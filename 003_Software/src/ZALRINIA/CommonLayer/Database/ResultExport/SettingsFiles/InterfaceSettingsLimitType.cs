/*
 * Limit kinds with explicit values; warn sits numerically between min and max.
 */
namespace ZALRINIA.CommonLayer.Database.ResultExport.SettingsFiles
{
    public enum InterfaceSettingsLimitType
    {
        min = 0,
        warn = 1,
        max = 2,
    }
}
