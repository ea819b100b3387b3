/*
 * Holds four ambient temperature readings for one scan as a single table row, linked to its
 * ScanItem through ScanID.
 */
using OpenNETCF.ORM;
using ZALRINIA.CommonLayer.ResultExport.BVR;

namespace ZALRINIA.DAL.Database.Tables.ResultTables
{
    [Entity(KeyScheme.Identity)]
    public class AmbientTemperaturesItem
    {
        [Field(IsPrimaryKey = true)]
		public int ID { get; set; }
		/// <summary>
		/// Foreign key to ScanItem, filled in by ScanItem's ID setter rather than by the
		/// constructor.
		/// </summary>
		[Field]
		public int ScanID { get; set; }
		[Field]
		public double AmbientTemperature1 { get; set; }
		[Field]
		public double AmbientTemperature2 { get; set; }
		[Field]
		public double AmbientTemperature3 { get; set; }
		[Field]
		public double AmbientTemperature4 { get; set; }

        public AmbientTemperaturesItem() { }

        /// <summary>
        /// Copies the four readings; ID and ScanID stay 0 until the store and the owning scan set
        /// them.
        /// </summary>
        public AmbientTemperaturesItem( AmbientTemperatures temperatures )
        {
            this.AmbientTemperature1 = temperatures.Ambient_temperature1;
            this.AmbientTemperature2 = temperatures.Ambient_temperature2;
            this.AmbientTemperature3 = temperatures.Ambient_temperature3;
            this.AmbientTemperature4 = temperatures.Ambient_temperature4;
        }
    }
}
