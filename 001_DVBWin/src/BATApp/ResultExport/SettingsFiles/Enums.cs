/*
 * Interface settings types name seven measured quantities, and the limit types name the three
 * levels min, warn and max, valued 0 to 2.
 */
namespace ZALRINIA.Aplikacija.BATApp.ResultExport.SettingsFiles
{
    //Interface limits
    public enum InterfaceSettingsType
    {
        voltage,
        voltage_last,
        cell_temperature,
        ambient_temperature,
        intercell_voltage,
        density,
        resistance

    }

    public enum InterfaceSettingsLimitType
    {
        min,
        warn,
        max
    }
}
