/*
 * Stores one cell's readings (voltage, temperature, ambient temperature, intercell connection
 * voltage and density), each with its own timestamp, plus two terminal-connection flags. Callers
 * can read and write readings by ResultTypeEnum through getValue/setValue and the matching
 * timestamps through getTimeValue/setTimeValue. The switches in these four methods cover the same
 * five types, so a value and its timestamp are always found under the same key. Unset readings
 * hold Settings2.Default.DefaultCellValue, and unset timestamps stay at DateTime.MinValue.
 */
using System;

using System.Windows.Forms;
using System.Xml.Serialization;
using System.Windows.Forms.DataVisualization.Charting;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport.BVR
{
    /// <summary>
    /// Used to save parameters for cell (measure values).
    /// </summary>
    [Serializable]
    public class CellBVR
    {
        public int Cell_number { get; set; }
        public double Cell_voltage { get; set; }
        public double Cell_temperature { get; set; }
        public double Ambient_temperature { get; set; }
        public double Cell_inter_voltage { get; set; }
        public double Cell_density { get; set; }
        public DateTime Time_voltage { get; set; }
        public DateTime Time_temperature { get; set; }
        public DateTime Time_ambient_temperature { get; set; }
        public DateTime Time_inter_voltage { get; set; }
        public DateTime Time_density { get; set; }

        /// <summary>
        /// Both terminal flags start as true and are set back to true by SetDefault during
        /// deserialization.
        /// </summary>
        public bool Connected_pos_terminal = true;
        public bool Connected_neg_terminal = true;

        /// <summary>
        /// Parameterless form used for deserialization; Cell_number stays 0 and every timestamp
        /// keeps DateTime's default, which is DateTime.MinValue.
        /// </summary>
        public CellBVR()
        {
            this.Cell_voltage = Settings2.Default.DefaultCellValue;
            this.Cell_temperature = Settings2.Default.DefaultCellValue;
            this.Cell_inter_voltage = Settings2.Default.DefaultCellValue;
            this.Cell_density = Settings2.Default.DefaultCellValue;
            this.Ambient_temperature = Settings2.Default.DefaultCellValue;
        }

        /// <summary>
        /// Same defaults as the parameterless constructor, but also sets the cell number.
        /// </summary>
        public CellBVR(int number)
        {
            this.Cell_number = number;
            this.Cell_voltage = Settings2.Default.DefaultCellValue;
            this.Cell_temperature = Settings2.Default.DefaultCellValue;
            this.Cell_inter_voltage = Settings2.Default.DefaultCellValue;
            this.Cell_density = Settings2.Default.DefaultCellValue;
            this.Ambient_temperature = Settings2.Default.DefaultCellValue;
        }

        /// <summary>
        /// In case of deserialization. Add newly introduced variables.
        /// </summary>
        /// <param name="sc"></param>
        [System.Runtime.Serialization.OnDeserializing]
        private void SetDefault(System.Runtime.Serialization.StreamingContext sc)
        {
            this.Ambient_temperature = Settings2.Default.DefaultCellValue;
            this.Connected_neg_terminal = true;
            this.Connected_pos_terminal = true;
        }

        /// <summary>
        /// A type outside the five handled cases, UNKNOWN included, returns the default value, so
        /// callers can compare the result with DefaultCellValue to tell whether a reading exists.
        /// </summary>
        public double getValue(ResultTypeEnum type)
        {
            double ret = Settings2.Default.DefaultCellValue;
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    if (this.Cell_voltage != Settings2.Default.DefaultCellValue)
                    {
                        ret = Cell_voltage;
                    }
                    break;
                case ResultTypeEnum.CellTemperature:
                    ret = Cell_temperature;
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    if (Cell_inter_voltage != Settings2.Default.DefaultCellValue)
                    {
                        ret = Cell_inter_voltage;
                    }
                    break;
                case ResultTypeEnum.CellDensity:
                    ret = Cell_density;
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    ret = Ambient_temperature;
                    break;
                case ResultTypeEnum.UNKNOWN:
                default:
                    ret = Settings2.Default.DefaultCellValue;
                    break;
            }
            return ret;
        }        

        /// <summary>
        /// Types outside the five handled cases are ignored and leave the cell unchanged; the value
        /// is stored as given, including the default value that marks a reading as unset.
        /// </summary>
        public void setValue(ResultTypeEnum type, double value)
        {
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    this.Cell_voltage = value;
                    break;
                case ResultTypeEnum.CellTemperature:
                    this.Cell_temperature = value;
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    this.Cell_inter_voltage = value;
                    break;
                case ResultTypeEnum.CellDensity:
                    this.Cell_density = value;
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    this.Ambient_temperature = value;
                    break;
            }
            
        }

       
        /// <summary>
        /// Mirrors getValue: UNKNOWN or an unhandled type gives DateTime.MinValue, the same value
        /// an unset timestamp holds.
        /// </summary>
        public DateTime getTimeValue(ResultTypeEnum type)
        {
            DateTime ret = DateTime.MinValue;
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    ret = Time_voltage;
                    break;
                case ResultTypeEnum.CellTemperature:
                    ret = Time_temperature;
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    ret = Time_inter_voltage;
                    break;
                case ResultTypeEnum.CellDensity:
                    ret = Time_density;
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    ret = Time_ambient_temperature;
                    break;
                case ResultTypeEnum.UNKNOWN:
                default:
                    ret = DateTime.MinValue;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Like setValue, an unhandled type changes nothing.
        /// </summary>
        public void setTimeValue(ResultTypeEnum type, DateTime value)
        {
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    this.Time_voltage = value;
                    break;
                case ResultTypeEnum.CellTemperature:
                    this.Time_temperature = value;
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    this.Time_inter_voltage = value;
                    break;
                case ResultTypeEnum.CellDensity:
                    this.Time_density = value;
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    this.Time_ambient_temperature = value;
                    break;
            }

        }

    }
}
