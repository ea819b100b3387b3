/*
 * Measurement kinds with explicit values 0 through 5, no gaps, so numbers stay fixed.
 */
namespace ZALRINIA.CommonLayer.Database.ResultExport.SettingsFiles
{
    public enum InterfaceSettingsType
    {
        voltage = 0,
        voltage_last = 1,
        cell_temperature = 2,
        ambient_temperature = 3,
        intercell_voltage = 4,
        density = 5,
    }
}
