/*
 * Serializable record of one BLU measurement: time, voltage, current, clamp current, power,
 * resistance and capacity. The full constructor sets everything except Sample_id, which stays 0
 * unless assigned afterward.
 */
using System;

namespace ZALRINIA.CommonLayer.ResultExport
{
    [Serializable]
    public class SampleBLU
    {
        public int Sample_id { get; set; }
        public DateTime Sample_time { get; set; }
        public double Current { get; set; }
        public double ClampCurrent { get; set; }
        public double Voltage { get; set; }
        public double Power { get; set; }
        public double Resistance { get; set; }
        public double Capacity { get; set; }

        public SampleBLU() { }

        /// <summary>
        /// Arguments run voltage before current, unlike the property order. For example, (now, 2,
        /// 2, 1, 10, 3, 4) gives Voltage 2, Current 2, ClampCurrent 1, Power 10, Resistance 3,
        /// Capacity 4.
        /// </summary>
        public SampleBLU(DateTime _sample_time, double voltage, double current, double clampCurrent, double power, double resistance, double capacity)
        {
            Sample_time = _sample_time;

            Voltage = voltage;
            Current = current;
            ClampCurrent = clampCurrent;

            Power = power;

            Resistance = resistance;
            Capacity = capacity;
        }
    }
}
