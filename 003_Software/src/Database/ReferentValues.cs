/*
 * Holds the limits a battery is measured against: paired minimum and maximum bounds for string,
 * cell and intercell voltage, specific gravity, temperatures, capacity and internal resistance. It
 * also carries the test duration and current settings. No code here requires a Min to be below its
 * Max.
 */
namespace CommonLayer.Database
{
    public class ReferentValues
    {
        public int ID { get; set; }
        public double StringVoltageMin { get; set; }
        public double StringVoltageMax { get; set; }
        public double CellVoltageMin { get; set; }
        public double CellVoltageMax { get; set; }
        public double IntercellVoltageMin { get; set; }
        public double IntercellVoltageMax { get; set; }
        public double SpecificGravityMin { get; set; }
        public double SpecificGravityMax { get; set; }
        public double CellTemperatureMin { get; set; }
        public double CellTemperatureMax { get; set; }
        public double AmbientTemperatureMin { get; set; }
        public double AmbientTemperatureMax { get; set; }
        /// <summary>
        /// The test duration is split across three integer fields, so 1 h 30 min is stored as 1, 30
        /// and 0. Nothing here limits minutes or seconds to the range 0–59.
        /// </summary>
        public int TestTimeHours { get; set; }
        public int TestTimeMinutes { get; set; }
        public int TestTimeSeconds { get; set; }
        public double TestCurrent { get; set; }
        public bool IsKtChecked { get; set; }
        public double TestCurrentKt { get; set; }
        public double CapacityAhMin { get; set; }
        public double CapacityAhMax { get; set; }
        public double CapacityPercentMin { get; set; }
        public double CapacityPercentMax { get; set; }
        public double InternalResistanceMin { get; set; }
        public double InternalResistanceMax { get; set; }        
    }
}
