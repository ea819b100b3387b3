/*
 * Stores one battery's referent limits as a database row. Each voltage, gravity, temperature,
 * capacity and resistance measurement has a min/max pair, and the row also holds the test duration
 * and test current settings. The two converting constructors copy these values from a
 * ReferentValues object. One leaves ID for the store to assign, and the other sets it to a given
 * value.
 */
using CommonLayer.Database;
using OpenNETCF.ORM;

namespace ZALRINIA.DAL.Database.Tables
{
    /// <summary>
    /// KeyScheme.Identity has the store generate ID when a row is inserted, so ID needs no value
    /// before insert.
    /// </summary>
    [Entity(KeyScheme.Identity)]
    public class ReferentValuesItem
    {
        [Field(IsPrimaryKey = true)]
		public int ID { get; set; }
		/// <summary>
		/// Links the limits to a battery row; neither converting constructor sets it, so it stays 0
		/// until assigned separately.
		/// </summary>
		[Field]
		public int BatteryID { get; set; }
		[Field]
		public double StringVoltageMin { get; set; }
		[Field]
		public double StringVoltageMax { get; set; }
		[Field]
		public double CellVoltageMin { get; set; }
		[Field]
		public double CellVoltageMax { get; set; }
		[Field]
		public double IntercellVoltageMin { get; set; }
		[Field]
		public double IntercellVoltageMax { get; set; }
		[Field]
		public double SpecificGravityMin { get; set; }
		[Field]
		public double SpecificGravityMax { get; set; }
		[Field]
		public double CellTemperatureMin { get; set; }
		[Field]
		public double CellTemperatureMax { get; set; }
		[Field]
		public double AmbientTemperatureMin { get; set; }
		[Field]
		public double AmbientTemperatureMax { get; set; }
		/// <summary>
		/// Duration is kept as three separate whole-number parts rather than one span; for example,
		/// 1h 30m 0s is stored as 1, 30 and 0.
		/// </summary>
		[Field]
		public int TestTimeHours { get; set; }
		[Field]
		public int TestTimeMinutes { get; set; }
		[Field]
		public int TestTimeSeconds { get; set; }
		[Field]
		public double TestCurrent { get; set; }
		/// <summary>
		/// Flag saved alongside TestCurrentKt; the constructors copy both as they are, without
		/// checking one against the other.
		/// </summary>
		[Field]
		public bool IsKtChecked { get; set; }
		[Field]
		public double TestCurrentKt { get; set; }
		[Field]
		public double CapacityAhMin { get; set; }
		[Field]
		public double CapacityAhMax { get; set; }
		[Field]
		public double CapacityPercentMin { get; set; }
		[Field]
		public double CapacityPercentMax { get; set; }
		[Field]
		public double InternalResistanceMin { get; set; }
		[Field]
		public double InternalResistanceMax { get; set; }

        /// <summary>
        /// Parameterless constructor that lets the ORM create instances when reading rows.
        /// </summary>
        public ReferentValuesItem() { }

        /// <summary>
        /// Copies every limit and setting field from the entity, and a null entity throws on the
        /// first read. ID and BatteryID keep their default of 0, which fits an insert where the
        /// identity key is generated.
        /// </summary>
        public ReferentValuesItem( ReferentValues entity )
        {
            this.StringVoltageMin = entity.StringVoltageMin;
            this.StringVoltageMax = entity.StringVoltageMax;
            this.CellVoltageMin = entity.CellVoltageMin;
            this.CellVoltageMax = entity.CellVoltageMax;
            this.IntercellVoltageMin = entity.IntercellVoltageMin;
            this.IntercellVoltageMax = entity.IntercellVoltageMax;
            this.SpecificGravityMin = entity.SpecificGravityMin;
            this.SpecificGravityMax = entity.SpecificGravityMax;
            this.CellTemperatureMin = entity.CellTemperatureMin;
            this.CellTemperatureMax = entity.CellTemperatureMax;
            this.AmbientTemperatureMin = entity.AmbientTemperatureMin;
            this.AmbientTemperatureMax = entity.AmbientTemperatureMax;
            this.TestTimeHours = entity.TestTimeHours;
            this.TestTimeMinutes = entity.TestTimeMinutes;
            this.TestTimeSeconds = entity.TestTimeSeconds;
            this.TestCurrent = entity.TestCurrent;
            this.IsKtChecked = entity.IsKtChecked;
            this.TestCurrentKt = entity.TestCurrentKt;
            this.CapacityAhMin = entity.CapacityAhMin;
            this.CapacityAhMax = entity.CapacityAhMax;
            this.CapacityPercentMin = entity.CapacityPercentMin;
            this.CapacityPercentMax = entity.CapacityPercentMax;
            this.InternalResistanceMin = entity.InternalResistanceMin;
            this.InternalResistanceMax = entity.InternalResistanceMax;
        }

        /// <summary>
        /// Does the same copy as the constructor above but also sets ID, for a row that already has
        /// a key; BatteryID is still left at 0.
        /// </summary>
        public ReferentValuesItem( ReferentValues entity, int referentValuesID )
        {
            this.ID = referentValuesID;
            this.StringVoltageMin = entity.StringVoltageMin;
            this.StringVoltageMax = entity.StringVoltageMax;
            this.CellVoltageMin = entity.CellVoltageMin;
            this.CellVoltageMax = entity.CellVoltageMax;
            this.IntercellVoltageMin = entity.IntercellVoltageMin;
            this.IntercellVoltageMax = entity.IntercellVoltageMax;
            this.SpecificGravityMin = entity.SpecificGravityMin;
            this.SpecificGravityMax = entity.SpecificGravityMax;
            this.CellTemperatureMin = entity.CellTemperatureMin;
            this.CellTemperatureMax = entity.CellTemperatureMax;
            this.AmbientTemperatureMin = entity.AmbientTemperatureMin;
            this.AmbientTemperatureMax = entity.AmbientTemperatureMax;
            this.TestTimeHours = entity.TestTimeHours;
            this.TestTimeMinutes = entity.TestTimeMinutes;
            this.TestTimeSeconds = entity.TestTimeSeconds;
            this.TestCurrent = entity.TestCurrent;
            this.IsKtChecked = entity.IsKtChecked;
            this.TestCurrentKt = entity.TestCurrentKt;
            this.CapacityAhMin = entity.CapacityAhMin;
            this.CapacityAhMax = entity.CapacityAhMax;
            this.CapacityPercentMin = entity.CapacityPercentMin;
            this.CapacityPercentMax = entity.CapacityPercentMax;
            this.InternalResistanceMin = entity.InternalResistanceMin;
            this.InternalResistanceMax = entity.InternalResistanceMax;
        }
    }
}
