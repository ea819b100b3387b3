using System;

namespace ZALRINIA.CommonLayer.ResultExport
{
    /// <summary>
    /// Enum tiping for diferent Results Type
    /// </summary>
    public enum ResultTypeEnum
    {
        CellVoltage, 
        CellTemperature,
        IntercellConnectionVoltage,
        CellDensity,
        AmbientTemperature,
        AmbientTemperatureConn,
        /// <summary>
        /// UNKNOWN is last, so the default value is CellVoltage, not UNKNOWN.
        /// </summary>
        UNKNOWN
    }
}
