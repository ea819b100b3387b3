/*
 * Kinds of exported result value; UNKNOWN is declared after the ten measured kinds, so its value
 * is 10.
 */
namespace ZALRINIA.Aplikacija.BATApp.ResultExport
{
    public enum ResultTypeEnum
    {
        CellVoltage,
        CellTemperature,
        IntercellConnectionVoltage,
        CellDensity,
        AmbientTemperature,
        AmbientTemperatureConn,
        Voltage,
        Resistance,
        Temperature,
        Conductance,
        UNKNOWN
    }

    
}
