/*
 * Holds the lower, warning and upper thresholds for cell voltage, last voltage, cell and ambient
 * temperature, intercell voltage and density, plus resistance and conductance limits and colors
 * for critical, warning and over-limit results. The constructor and the deserialization hook both
 * set the colors and put every min/warn/max bound at negative or positive infinity, so each group
 * starts unbounded. getStringValues asks getValues for one group's three numbers and turns them
 * into text. It shows "-" for any slot equal to the application's DefaultCellValue setting.
 */
using CommonLayer.Database.ResultExport;
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport.SettingsFiles
{
    [Serializable]
    public class InterfaceTestSettings
    {
        public double Max_voltageLast { get;  set; }
        public double Warn_voltageLast { get;  set; }
        public double Min_voltageLast { get;  set; }
        public double Max_voltage { get;  set; }
        public double Warn_voltage { get;  set; }
        public double Min_voltage { get;  set; }

        public double Max_temperature { get;  set; }
        public double Min_temperature { get;  set; }
        public double Warn_temperature { get;  set; }

        public double Max_Atemperature { get;  set; }
        public double Min_Atemperature { get;  set; }
        public double Warn_Atemperature { get;  set; }

        public double Max_intercell_voltage { get;  set; }
        public double Min_intercell_voltage { get;  set; }
        public double Warn_intercell_voltage { get;  set; }

        public double Max_density { get;  set; }
        public double Min_density { get;  set; }
        public double Warn_density { get;  set; }

        public double Warn_resistance { get;  set; }
        public double Fail_resistance { get;  set; }
        public double Ref_resistance { get;  set; }
     
        public double Warn_conductance { get;  set; }
        public double Fail_conductance { get; set; }
        public double Ref_conductance { get;  set; }

        public Color Critical_color { get;  set; }
        public Color Warn_color { get;  set; }
        public Color Overvalue_color { get; set; }


        /// <summary>
        /// Formatter deserialization skips the constructor, and this hook runs before stored values
        /// are applied. It repeats the constructor's defaults, so members missing from a stream get
        /// these colors and infinite bounds instead of Color.Empty and 0. The resistance and
        /// conductance limits are set neither here nor in the constructor, so they start at 0.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void SetDefault(StreamingContext sc)
        {
            Critical_color = Color.Red;
            Warn_color = Color.Gold;
            Overvalue_color = Color.RoyalBlue;

            this.Max_temperature = Double.PositiveInfinity;
            this.Min_temperature = Double.NegativeInfinity;
            this.Warn_temperature = Double.NegativeInfinity;

            this.Max_Atemperature = Double.PositiveInfinity;
            this.Min_Atemperature = Double.NegativeInfinity;
            this.Warn_Atemperature = Double.NegativeInfinity;

            this.Max_density = Double.PositiveInfinity;
            this.Min_density = Double.NegativeInfinity;
            this.Warn_density = Double.NegativeInfinity;

            this.Max_intercell_voltage = Double.PositiveInfinity;
            this.Min_intercell_voltage = Double.NegativeInfinity;
            this.Warn_intercell_voltage = Double.NegativeInfinity;

            this.Min_voltage = Double.NegativeInfinity;
            this.Max_voltage = Double.PositiveInfinity;
            this.Warn_voltage = Double.NegativeInfinity;

            this.Min_voltageLast = Double.NegativeInfinity;
            this.Max_voltageLast = Double.PositiveInfinity;
            this.Warn_voltageLast = Double.NegativeInfinity;

        }
        /// <summary>
        /// Assigns the same values as SetDefault; keep the two in step so new and deserialized
        /// objects start alike.
        /// </summary>
        public InterfaceTestSettings()
        {
            Critical_color = Color.Red;
            Warn_color = Color.Gold;
            Overvalue_color = Color.RoyalBlue;

            this.Max_temperature = Double.PositiveInfinity;
            this.Min_temperature = Double.NegativeInfinity;
            this.Warn_temperature = Double.NegativeInfinity;

            this.Max_Atemperature = Double.PositiveInfinity;
            this.Min_Atemperature = Double.NegativeInfinity;
            this.Warn_Atemperature =  Double.NegativeInfinity;

            this.Max_density = Double.PositiveInfinity;
            this.Min_density = Double.NegativeInfinity;
            this.Warn_density = Double.NegativeInfinity;

            this.Max_intercell_voltage = Double.PositiveInfinity;
            this.Min_intercell_voltage = Double.NegativeInfinity;
            this.Warn_intercell_voltage = Double.NegativeInfinity;

            this.Min_voltage = Double.NegativeInfinity;
            this.Max_voltage = Double.PositiveInfinity;
            this.Warn_voltage = Double.NegativeInfinity;

            this.Min_voltageLast = Double.NegativeInfinity;
            this.Max_voltageLast = Double.PositiveInfinity;
            this.Warn_voltageLast = Double.NegativeInfinity;
        }
        /// <summary>
        /// Returns min, warn and max as text for one limit group. Each slot starts as "-" and is
        /// replaced by the value formatted with two decimals, unless the value equals
        /// DefaultCellValue. For example, a voltage group of 1.8, 1.85 and 2.4 gives "1.80",
        /// "1.85", "2.40". Formatting uses the current culture, so the decimal separator can differ
        /// between machines.
        /// </summary>
        public string[] getStringValues(InterfaceSettingsType _limit)
        {
            string[] values = new string[] { "-", "-", "-" };
            double[] limits = getValues(_limit);
            for (int i = 0; i < limits.Length; i++)
            {
                // Exact floating-point equality: only a value identical to the setting shows as
                // "-", and any other value, an infinite bound included, is formatted.
                if (limits[i] != Properties.Settings.Default.DefaultCellValue)
                {
                    values[i] = string.Format("{0:0.00}", limits[i]);
                }
            }
            return values;
        }
        /// <summary>
        /// Fills all three slots with DefaultCellValue first, so any InterfaceSettingsType the
        /// switch does not handle returns defaults, and getStringValues renders those as "-".
        /// </summary>
        private double[] getValues(InterfaceSettingsType _limit)
        {
            double[] _values = new double[3];
            double _getDefaultValue = Properties.Settings.Default.DefaultCellValue;
            _values[0] = _getDefaultValue;
            _values[1] = _getDefaultValue;
            _values[2] = _getDefaultValue;

            switch (_limit)
            {
                case InterfaceSettingsType.voltage:
                    _values[0] = this.Min_voltage;
                    _values[1] = this.Warn_voltage;
                    _values[2] = this.Max_voltage;
                    break;
                case InterfaceSettingsType.voltage_last:
                    _values[0] = this.Min_voltageLast;
                    _values[1] = this.Warn_voltageLast;
                    _values[2] = this.Max_voltageLast;
                    break;
                case InterfaceSettingsType.cell_temperature:
                    _values[0] = this.Min_temperature;
                    _values[1] = this.Warn_temperature;
                    _values[2] = this.Max_temperature;
                    break;
                case InterfaceSettingsType.ambient_temperature:
                    _values[0] = this.Min_Atemperature;
                    _values[1] = this.Warn_Atemperature;
                    _values[2] = this.Max_Atemperature;
                    break;
                // Only the upper intercell bound is reported. Min_ and Warn_intercell_voltage are
                // not read, and those two slots get DefaultCellValue.
                case InterfaceSettingsType.intercell_voltage:
                    _values[0] = Properties.Settings.Default.DefaultCellValue;
                    _values[1] = Properties.Settings.Default.DefaultCellValue;
                    _values[2] = this.Max_intercell_voltage;
                    break;
                case InterfaceSettingsType.density:
                    _values[0] = this.Min_density;
                    _values[1] = this.Warn_density;
                    _values[2] = this.Max_density;
                    break;
            }
            return _values;
        }

    }
}
