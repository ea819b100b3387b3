/*
 * Battery check results: ok at 0, or one of four error conditions.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum BatteryStatus
    {
        ok,
        inverted_polarity, 
        not_connected,
        voltage_not_supported,
        end_voltage_too_low
    }
}
