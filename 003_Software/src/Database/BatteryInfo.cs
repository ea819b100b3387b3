/*
 * A plain data record for one battery: identity, manufacturer, model, dates, cell count, nominal
 * cell voltage, rated capacity and free-text notes. It performs no validation and has no logic of
 * its own.
 */
using System;

namespace CommonLayer.Database
{
    public class BatteryInfo
    {
        public string BatteryId { get; set; }
        public string Manufacturer { get; set; }
        public string BatteryModel { get; set; }
        public DateTime ManufacturingDate { get; set; }
        public int NumberOfCells { get; set; }
        public DateTime CommisionDate { get; set; }
        public string TypeOfLoad { get; set; }
        public double CellVoltage { get; set; }
        public string SerialNumber { get; set; }
        public double RatedCapacity { get; set; }
        public string Notes { get; set; }
    }
}
