/*
 * Maps one measured cell from a scan into a database row, keyed to its ScanItem through ScanID.
 */
using System;
using OpenNETCF.ORM;
using ZALRINIA.CommonLayer.ResultExport.BVR;

namespace ZALRINIA.DAL.Database.Tables.ResultTables
{
    [Entity(KeyScheme.Identity)]
    public class CellItem
    {
        [Field(IsPrimaryKey = true)]
		public int ID { get; set; }
		[Field]
		public int ScanID { get; set; }
		[Field]
		public int CellNumber { get; set; }
		[Field]
		public double CellVoltage { get; set; }
		[Field]
		public double CellTemperature { get; set; }
		[Field]
		public double AmbientTemperature { get; set; }
		[Field]
		public double CellInterVoltage { get; set; }
		[Field]
		public double CellDensity { get; set; }
		/// <summary>
		/// Taken from the source cell's Time_voltage value.
		/// </summary>
		[Field]
		public DateTime RecordingTime { get; set; }
		[Field]
		public bool NegTerminalConnected { get; set; }
		[Field]
		public bool PosTerminalConnected { get; set; }
      
        public CellItem() { }

        /// <summary>
        /// Copies each measurement and both terminal flags from the CellBVR. ScanID is left at 0
        /// and gets its value when the owning ScanItem's ID is assigned.
        /// </summary>
        public CellItem( CellBVR cell )
        {
            this.CellNumber = cell.Cell_number;
            this.CellVoltage = cell.Cell_voltage;
            this.CellTemperature = cell.Cell_temperature;
            this.AmbientTemperature = cell.Ambient_temperature;
            this.CellInterVoltage = cell.Cell_inter_voltage;
            this.CellDensity = cell.Cell_density;
            this.RecordingTime = cell.Time_voltage;
            this.NegTerminalConnected = cell.Connected_neg_terminal;
            this.PosTerminalConnected = cell.Connected_pos_terminal;
        }
    }
}
