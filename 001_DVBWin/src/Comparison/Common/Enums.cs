/*
 * Cell result quantities: temperature, voltage, resistance and conductance.
 */
namespace ZALRINIA.Aplikacija.Comparison.Common
{

    public enum CellResultType
    {
        Temperature,
        Voltage,
        Resistance,
        Conductance
    }
}
