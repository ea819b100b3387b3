/*
 * Holds per-cell measurement records and two time-stamped sample records, all marked serializable.
 * CellIBAR keeps raw readings (voltage, resistance, or a conductance taken as 1/res) alongside
 * display values that AdjustResolution derives by rounding according to per-quantity range
 * indices. getValue and setValue let callers read and write those display values by
 * ResultTypeEnum. Quantities not measured are filled with Settings2.Default.DefaultCellValue as a
 * marker, which readers pass through unchanged. VoltageCharge and CurrentCharge pair a sample
 * value with its times, and one CurrentCharge constructor can pull its time back to one second
 * after the previous sample.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport.BVR
{
    [Serializable]
    public class CellIBAR
    {
        /// <summary>
        /// Range indices choose the rounding precision in AdjustResolution; these initial values (0
        /// for voltage, 1 for resistance and conductance) apply whenever a constructor doesn't set
        /// them.
        /// </summary>
        public int VoltageRange = 0;
        public int ResistanceRange = 1;
        public int ConductanceRange = 1;
        public int CellNumber { get; set; }
        public double CellVoltage { get; set; }
        public double CellResistance { get; set; }
        public double CellConductance { get; set; }

        /// <summary>
        /// Display values derived by AdjustResolution from the raw fields above, or written
        /// directly through setValue; getValue reads these rather than the raw voltage and
        /// resistance.
        /// </summary>
        public double CellResistancemOhm { get; set; }
        public double CellVoltagemV { get; set; }
        public double CellTemperature { get; set; }
        public double Ambient_temperature { get; set; }
        
        public double CellResistanceRefDeviation { get; set; }//od referentne izmerene
        public double CellResistanceAvgDeviation { get; set; }//od povprecne
        /// <summary>
        /// Read through getValue only when its deviation flag is set; nothing in this class
        /// computes the four deviation values.
        /// </summary>
        public double CellConductanceRefDeviation { get; set; }
        public double CellConductanceAvgDeviation { get; set; }

        /// <summary>
        /// Both flags start true and are forced back to true before deserialization, so a record
        /// counts as connected unless stored data says otherwise.
        /// </summary>
        public bool Connected_pos_terminal = true;
        public bool Connected_neg_terminal = true;

        public DateTime CellTime { get; set; }

        /// <summary>
        /// Runs before the serializer fills in stored members, so any of these three that the
        /// stream doesn't carry keep these values; Ambient_temperature gets the default marker only
        /// here, not in either constructor.
        /// </summary>
        [OnDeserializing]
        private void SetDefault(StreamingContext sc)
        {
            Ambient_temperature = Settings2.Default.DefaultCellValue;
            Connected_neg_terminal = true;
            Connected_pos_terminal = true;
        }

        /// <summary>
        /// Marks every measured and derived quantity with the default marker; CellNumber and
        /// CellTime stay at their type defaults (0 and DateTime.MinValue).
        /// </summary>
        public CellIBAR()
        {
            CellVoltage = Settings2.Default.DefaultCellValue;
            CellResistance = Settings2.Default.DefaultCellValue;
            CellConductance = Settings2.Default.DefaultCellValue;

            CellResistancemOhm = Settings2.Default.DefaultCellValue;
            CellVoltagemV = Settings2.Default.DefaultCellValue;
            CellTemperature = Settings2.Default.DefaultCellValue;

            CellResistanceRefDeviation = Settings2.Default.DefaultCellValue;
            CellResistanceAvgDeviation = Settings2.Default.DefaultCellValue;

            CellConductanceRefDeviation = Settings2.Default.DefaultCellValue;
            CellConductanceAvgDeviation = Settings2.Default.DefaultCellValue;
        }

        /// <summary>
        /// Builds a record from one reading. res is kept as a resistance, or inverted to a
        /// conductance when measuresConduc is set, and range goes only to the matching quantity.
        /// Example: res 0.005 with measuresConduc gives CellConductance 200 and leaves
        /// ResistanceRange at 1.
        /// </summary>
        public CellIBAR(int cellNo, double volt, double res, DateTime time, int voltageRange, int range, bool measuresConduc)
        {
            CellTemperature = Settings2.Default.DefaultCellValue;
            CellNumber = cellNo;
            CellVoltage = volt;
            if (measuresConduc)
            {
                // NegativeInfinity passes through instead of being inverted (1/-inf would give
                // -0); a res of 0 yields positive infinity.
                CellConductance = res.Equals(Double.NegativeInfinity) ? Double.NegativeInfinity : (1 / res);
                CellResistance = Settings2.Default.DefaultCellValue;
                ConductanceRange = range;
            }
            else
            {
                CellResistance = res;
                CellConductance = Settings2.Default.DefaultCellValue;
                ResistanceRange = range;
            }
            CellTime = time;
            VoltageRange = voltageRange;
            // Must run after the raw values and ranges are set, since it derives CellVoltagemV and
            // CellResistancemOhm from them and rounds CellConductance in place.
            AdjustResolution();
        }

        /// <summary>
        /// Every recognized type returns the same CellTime; only UNKNOWN or an unlisted value
        /// yields DateTime.MinValue.
        /// </summary>
        public DateTime getTimeValue(ResultTypeEnum type)
        {
            DateTime tmpTime = DateTime.MinValue;
            switch (type)
            {
                case ResultTypeEnum.Voltage:
                     tmpTime = CellTime;
                    break;
                case ResultTypeEnum.Resistance:
                    tmpTime = CellTime;
                    break;
                case ResultTypeEnum.Temperature:
                     tmpTime = CellTime;
                    break;
                case ResultTypeEnum.Conductance:
                            tmpTime = CellTime;
                    break;
                case ResultTypeEnum.UNKNOWN:
                default:
                    tmpTime = DateTime.MinValue;
                    break;
            }

            return tmpTime;
        }
        
        /// <summary>
        /// Temperature returns the raw value, Resistance the milliohm display value, Conductance
        /// the in-place rounded conductance and Voltage the display voltage. With deviation set,
        /// Resistance and Conductance switch to the average or reference deviation chosen by
        /// averageDeviation. Other types give the default marker.
        /// </summary>
        public double getValue(ResultTypeEnum type, bool deviation, bool averageDeviation)
        {
            double tmpvalue = Settings2.Default.DefaultCellValue;

            switch (type)
            {
                case ResultTypeEnum.Temperature:
                    tmpvalue = CellTemperature;
                    break;
                case ResultTypeEnum.Resistance:
                    tmpvalue = deviation ? GetDevitionValue(averageDeviation) :  CellResistancemOhm;
                    break;
                case ResultTypeEnum.Conductance:
                    tmpvalue = deviation ? GetConductanceDeviation(averageDeviation) :  CellConductance;
                    break;
                case ResultTypeEnum.Voltage:
                    // Both paths end with the same value: a stored default marker comes back as
                    // the default marker, anything else as CellVoltagemV.
                    if (CellVoltagemV != Settings2.Default.DefaultCellValue)
                    {
                        tmpvalue = CellVoltagemV;
                    }
                    break;
                default:
                    tmpvalue = Settings2.Default.DefaultCellValue;
                    break;
            }

            return tmpvalue;
        }

        /// <summary>
        /// Writes the display fields, not the raw ones, so a later AdjustResolution call recomputes
        /// Voltage and Resistance from CellVoltage and CellResistance and overwrites what was set
        /// here; Conductance has no separate display field.
        /// </summary>
        public void setValue(ResultTypeEnum type, double value)
        {
            switch (type)
            {
                case ResultTypeEnum.Voltage:
                    this.CellVoltagemV = value;
                    break;
                case ResultTypeEnum.Resistance:
                    this.CellResistancemOhm = value;
                    break;
                case ResultTypeEnum.Temperature:
                    this.CellTemperature = value;
                    break;
                case ResultTypeEnum.Conductance:
                    this.CellConductance = value;
                    break;
                default:

                    break;
            }
        }

        /// <summary>
        /// The type argument is not read; all quantities share one CellTime.
        /// </summary>
        public void setTimeValue(ResultTypeEnum type, DateTime value)
        {
          CellTime = value;
        }

        private double GetDevitionValue(bool averageDeviation)
        {
            if (averageDeviation)
            {
                return this.CellResistanceAvgDeviation;
            }
            else
            {
                return this.CellResistanceRefDeviation;
            }
        }

        private double GetConductanceDeviation(bool averageDeviation)
        {
            if (averageDeviation)
            {
                return this.CellConductanceAvgDeviation;
            }
            else
            {
                return this.CellConductanceRefDeviation;
            }
        }

        /// <summary>
        /// Voltage keeps 3 decimals on range 0 and 2 on range 1. Resistance is scaled by 1000 into
        /// milliohms, then rounded to 3, 2, 1 or 3 decimals for ranges 0 to 3. Example:
        /// CellResistance 0.00123456 gives 1.23456, stored as 1.235 on range 0, 1.23 on range 1 and
        /// 1.2 on range 2. A range outside the listed cases leaves its target field unchanged.
        /// </summary>
        public void AdjustResolution()
        {
            switch (VoltageRange)
            {
                case 0:
                    CellVoltagemV = Math.Round(CellVoltage,3);
                    break;
                case 1:
                    CellVoltagemV = Math.Round(CellVoltage, 2);
                    break;
            }

            switch (ResistanceRange)
            {
                case 0:
                    CellResistancemOhm = Math.Round((CellResistance * 1000),3);
                    break;
                case 1:
                    CellResistancemOhm = Math.Round((CellResistance * 1000),2);
                    break;
                case 2:
                    CellResistancemOhm = Math.Round((CellResistance * 1000), 1);
                    break;

                case 3:
                    CellResistancemOhm = Math.Round((CellResistance * 1000), 3);
                    break;
            }

            // Conductance is rounded in place, so a second call at the same range changes nothing.
            // Range 0 or 3 keeps 1 decimal, 1 keeps 2 and 2 keeps 3.
            switch (ConductanceRange)
            {
                case 0:
                    CellConductance = Math.Round(CellConductance, 1);
                    break;
                case 1:
                    CellConductance = Math.Round (CellConductance, 2);
                    break;
                case 2:
                    CellConductance = Math.Round(CellConductance, 3);
                    break;

                case 3:
                    CellConductance = Math.Round(CellConductance, 1);
                    break;
            }
        }


    }

    /// <summary>
    /// Voltage sample pairing a value with two timestamps; the value constructor sets only
    /// RealTime, leaving VoltageID and SampleTime at their defaults.
    /// </summary>
    [Serializable]
    public class VoltageCharge
    {
        public int VoltageID { get; set; }

        public double VoltageValue { get; set; }

        public DateTime SampleTime { get; set; }

        public DateTime RealTime { get; set; }

        public VoltageCharge()
        {
        }

        public VoltageCharge(double value, DateTime time)
        {
            VoltageValue = value;
            RealTime = time;
        }
    }
        
    /// <summary>
    /// Current sample with real and sample times, plus a CapacityUIMode value that no constructor
    /// here sets.
    /// </summary>
    [Serializable]
    public class CurrentCharge
    {
        public int CP_sampleID { get; set; }

        public double CP_current { get; set; }

        public DateTime CP_realTime { get; set; }

        public DateTime CP_sampleTime { get; set; }

        public double CapacityUIMode { get; set; }

        public CurrentCharge()
        {
        }

        public CurrentCharge(double _value, DateTime _realTime)
        {
            this.CP_current = _value;
            this.CP_realTime = _realTime;
        }

        /// <summary>
        /// Subtracts the previous time's total seconds since midnight from the seconds component (0
        /// to 59) of the new time. When the result exceeds 1, the new time is replaced by the
        /// previous time plus one second. Example: previous 00:00:10 and new 00:00:15 give 15 - 10
        /// = 5, so CP_realTime becomes 00:00:11.
        /// </summary>
        public CurrentCharge(double _value, DateTime _realTime, DateTime prevoious_CP_real_time)
        {
            this.CP_current = _value;
            this.CP_realTime = _realTime;
            
            if (CP_realTime.TimeOfDay.Seconds - prevoious_CP_real_time.TimeOfDay.TotalSeconds > 1 )
            {
                DateTime _new_time = prevoious_CP_real_time.AddSeconds(1);
                CP_realTime = _new_time;
            }
        }
    }
}
