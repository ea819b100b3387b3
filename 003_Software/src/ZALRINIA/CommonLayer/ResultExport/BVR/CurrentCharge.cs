/*
 * Plain serializable record for one current sample, holding an ID, the current, and a real and a
 * sample timestamp.
 */
using System;

namespace ZALRINIA.CommonLayer.ResultExport.BVR
{
    [Serializable]
    public class CurrentCharge
    {
        public int CP_sampleID { get; set; }
        public double CP_current { get; set; }
        public DateTime CP_realTime { get; set; }
        public DateTime CP_sampleTime { get; set; }
        public CurrentCharge() { }
        /// <summary>
        /// Leaves CP_sampleID at 0 and CP_sampleTime at DateTime.MinValue.
        /// </summary>
        public CurrentCharge(double _value, DateTime _realTime)
        {
            this.CP_current = _value;
            this.CP_realTime = _realTime;
        }
    }
}
