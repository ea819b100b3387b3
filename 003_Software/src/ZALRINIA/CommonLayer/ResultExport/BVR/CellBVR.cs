/*
 * Holds one cell's readings (voltage, temperature, ambient temperature, intercell voltage and
 * density), each with its own timestamp, plus its position number and two terminal connection
 * flags. DefaultCellValue from Settings2 marks a reading that has not been taken, and both
 * constructors set every reading to it. getValue and setValue, and getTimeValue and setTimeValue,
 * let callers address a reading by ResultTypeEnum instead of by property, and getValue also
 * returns voltages as absolute values. A type outside the five handled cases reads as the marker
 * or DateTime.MinValue and is ignored on write.
 */
using System;
using System.Runtime.Serialization;
using CommonLayer.Database.ResultExport;



namespace ZALRINIA.CommonLayer.ResultExport.BVR
{
    [Serializable]
    public class CellBVR
    {
        /* POSITION IN MODULE */
        public int Cell_number { get; set; }

        /* RESULT DATA */

        public double Cell_voltage { get; set; }
        public double Cell_temperature { get; set; }
        public double Ambient_temperature { get; set; }
        public double Cell_inter_voltage { get; set; }
        public double Cell_density { get; set; }

        /// <summary>
        /// Neither constructor sets these, so each timestamp starts as default(DateTime), which
        /// equals DateTime.MinValue, the same value getTimeValue returns for an unhandled type.
        /// </summary>
        public DateTime Time_voltage { get; set; }
        public DateTime Time_temperature { get; set; }
        public DateTime Time_ambient_temperature { get; set; }
        public DateTime Time_inter_voltage { get; set; }
        public DateTime Time_density { get; set; }

        /// <summary>
        /// Called before stored members are applied; it defaults only the ambient reading and the
        /// two connection flags, so these keep a usable value when the stream lacks them.
        /// </summary>
        [OnDeserializing]
        void SetDefault(StreamingContext sc)
        {
            Ambient_temperature = Settings2.Default.DefaultCellValue;

            Connected_neg_terminal = true;
            Connected_pos_terminal = true;
        }

        /// <summary>
        /// Both flags start true on construction, and the deserialization hook sets them to true
        /// again.
        /// </summary>
        public bool Connected_pos_terminal = true;        
        public bool Connected_neg_terminal = true;

        /// <summary>
        /// Leaves Cell_number at 0; use the numbered constructor when the position matters.
        /// </summary>
        public CellBVR()
        {
            Cell_voltage = Settings2.Default.DefaultCellValue;
            Cell_temperature = Settings2.Default.DefaultCellValue;
            Cell_inter_voltage = Settings2.Default.DefaultCellValue;
            Cell_density = Settings2.Default.DefaultCellValue;
            Ambient_temperature = Settings2.Default.DefaultCellValue;

            
        }

        public CellBVR(int number)
        {
            // Only this constructor sets the position; the readings start at the marker exactly as
            // in the parameterless one.
            Cell_number = number;
            
            Cell_voltage = Settings2.Default.DefaultCellValue;
            Cell_temperature = Settings2.Default.DefaultCellValue;
            Cell_inter_voltage = Settings2.Default.DefaultCellValue;
            Cell_density = Settings2.Default.DefaultCellValue;
            Ambient_temperature = Settings2.Default.DefaultCellValue;
        }

        public double getValue(ResultTypeEnum type)
        {
            // Starts at the marker, so the voltage cases return it unchanged when their check
            // fails.
            double value = Settings2.Default.DefaultCellValue;

            switch(type)
            {
                case ResultTypeEnum.CellVoltage:
                    // The marker is returned as stored instead of going through Math.Abs, so
                    // callers can still compare the result with DefaultCellValue; a real reading
                    // of -2.05 comes back as 2.05.
                    if(Cell_voltage != Settings2.Default.DefaultCellValue)
                    {
                        value = Math.Abs(Cell_voltage);
                    }                    
                    break;
                case ResultTypeEnum.CellTemperature:
                    // Temperature, density and ambient readings are returned with their sign, and
                    // the marker is returned as stored.
                    value = Cell_temperature;
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    if (Cell_inter_voltage != Settings2.Default.DefaultCellValue)
                    {
                        value = Math.Abs(Cell_inter_voltage);
                    }
                    break;
                case ResultTypeEnum.CellDensity:
                    value = Cell_density;
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    value = Ambient_temperature;
                    break;
                default:
                    value = Settings2.Default.DefaultCellValue;
                    break;
            }
            return value;
        }
        /// <summary>
        /// A type with no case leaves every reading unchanged and raises no error.
        /// </summary>
        public void setValue(ResultTypeEnum type, double value)
        {
            switch(type)
            {
                case ResultTypeEnum.CellVoltage:
                    Cell_voltage = value;
                    break;
                case ResultTypeEnum.CellTemperature:
                    Cell_temperature = value;
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    Cell_inter_voltage = value;
                    break;
                case ResultTypeEnum.CellDensity:
                    Cell_density = value;
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    Ambient_temperature = value;
                    break;
            }
        }

        public DateTime getTimeValue(ResultTypeEnum type)
        {
            DateTime value = DateTime.MinValue;

            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    value = Time_voltage;
                    break;
                case ResultTypeEnum.CellTemperature:
                    value = Time_temperature;
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    value = Time_inter_voltage;
                    break;
                case ResultTypeEnum.CellDensity:
                    value = Time_density;
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    value = Time_ambient_temperature;
                    break;
                default:
                    value = DateTime.MinValue;
                    break;
            }
            return value;
        }
        /// <summary>
        /// Uses the same mapping as getTimeValue; as in setValue, an unhandled type is silently
        /// ignored.
        /// </summary>
        public void setTimeValue(ResultTypeEnum type, DateTime value)
        {
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    Time_voltage = value;
                    break;
                case ResultTypeEnum.CellTemperature:
                    Time_temperature = value;
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    Time_inter_voltage = value;
                    break;
                case ResultTypeEnum.CellDensity:
                    Time_density = value;
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    Time_ambient_temperature = value;
                    break;
            }
        }




    }
}
