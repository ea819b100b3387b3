/*
 * Stores one BLU sample of a discharge test as a row tied to its ResultItem through ResultID: its
 * time, currents, voltage, power, resistance and capacity.
 */
using System;
using OpenNETCF.ORM;
using ZALRINIA.CommonLayer.ResultExport;

namespace ZALRINIA.DAL.Database.Tables.ResultTables
{
    [Entity(KeyScheme.Identity)]
    public class SampleBLUItem
    {
        [Field(IsPrimaryKey = true)]
        public int ID { get; set; }
        /// <summary>
        /// Set by ResultItem's ID setter rather than here.
        /// </summary>
        [Field]
        public int ResultID { get; set; }
        [Field]
        public int SampleID { get; set; }
        [Field]
        public DateTime SampleTime { get; set; }
        [Field]
        public double CurrentValue { get; set; }
        [Field]
        public double ClampCurrent { get; set; }
        [Field]
        public double Voltage { get; set; }
        [Field]
        public double Power { get; set; }
        [Field]
        public double Resistance { get; set; }
        [Field]
        public double Capacity { get; set; }

        public SampleBLUItem() { }

        /// <summary>
        /// Copies the sample's values, with the source's Current going into CurrentValue; ID and
        /// ResultID stay 0 until assigned.
        /// </summary>
        public SampleBLUItem(SampleBLU sample)
        {
            this.SampleID = sample.Sample_id;
            this.SampleTime = sample.Sample_time;
            this.CurrentValue = sample.Current;
            this.ClampCurrent = sample.ClampCurrent;
            this.Voltage = sample.Voltage;
            this.Power = sample.Power;
            this.Resistance = sample.Resistance;
            this.Capacity = sample.Capacity;
        }
    }
}
