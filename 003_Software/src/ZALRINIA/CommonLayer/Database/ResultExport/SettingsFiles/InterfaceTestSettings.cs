/*
 * Holds min, warn and max limits for six measured quantities, plus three display colors. The
 * constructor and the OnDeserializing hook both set every max to positive infinity and every min
 * and warn to negative infinity, so any finite reading lies inside a range nobody has set.
 * getStringValues picks one triple through getValues and turns it into three display strings.
 */
using System;
using System.Drawing;

using ZALRINIA.CommonLayer.Database.ResultExport;
using System.Runtime.Serialization;

namespace ZALRINIA.CommonLayer.Database.ResultExport.SettingsFiles
{
    [Serializable]
    public class InterfaceTestSettings
    {
        #region Battery LIMITS
        public double Max_voltageLast { get; set; }
        public double Warn_voltageLast { get; set; }
        public double Min_voltageLast { get; set; }
        // Lower, upper and critical voltage for Battery1(BATTERY-NUVV) and Battery(BATTERY)

        public double Max_voltage { get; set; }
        /// <summary>
        /// The warn default is negative infinity, not a value between min and max, matching the min
        /// default.
        /// </summary>
        public double Warn_voltage { get; set; }
        public double Min_voltage { get; set; }
        // Lower, upper and critical temperature for BATTERY (+ and - pol)

        public double Max_temperature { get; set; }
        public double Min_temperature { get; set; }
        public double Warn_temperature { get; set; }

        // Lower, upper and critical ambient temperature for BATTERY

        public double Max_Atemperature { get; set; }
        public double Min_Atemperature { get; set; }
        public double Warn_Atemperature { get; set; }

        // Lower, upper and critical inter cell voltage voltage for Battery2(BATTERY-NUNIVV) and Battery(BATTERY)
        public double Max_intercell_voltage { get; set; }
        public double Min_intercell_voltage { get; set; }
        public double Warn_intercell_voltage { get; set; }

        // Lower, upper and critical density voltage for Battery3(BATTERY-AKKUSTI) and Battery(BATTERY)
        public double Max_density { get; set; }
        public double Min_density { get; set; }
        public double Warn_density { get; set; }

     

        public Color Critical_color { get; set; }
        public Color Warn_color { get; set; }
        public Color Overvalue_color { get; set; }
        /// <summary>
        /// Deserialization skips the constructor, so this repeats its defaults; values found in the
        /// stream then overwrite them, and fields missing from older streams keep these limits and
        /// colors.
        /// </summary>
        [OnDeserializing()]
        private void SetDefault(StreamingContext sc) 
        {
            Critical_color = Color.Red;
            Warn_color = Color.Gold;
            Overvalue_color = Color.RoyalBlue;
            Max_temperature = Double.PositiveInfinity;
            Min_temperature = Double.NegativeInfinity;
            Warn_temperature = Double.NegativeInfinity;
            Max_Atemperature = Double.PositiveInfinity;
            Min_Atemperature = Double.NegativeInfinity;
            Warn_Atemperature = Double.NegativeInfinity;
            Max_density = Double.PositiveInfinity;
            Min_density = Double.NegativeInfinity;
            Warn_density = Double.NegativeInfinity;
            Max_intercell_voltage = Double.PositiveInfinity;
            Min_intercell_voltage = Double.NegativeInfinity;
            Warn_intercell_voltage = Double.NegativeInfinity;
            Min_voltage = Double.NegativeInfinity;
            Max_voltage = Double.PositiveInfinity;
            Warn_voltage = Double.NegativeInfinity;
            Min_voltageLast = Double.NegativeInfinity;
            Max_voltageLast = Double.PositiveInfinity;
            Warn_voltageLast = Double.NegativeInfinity;
        }
        #endregion Battery LIMITS

        #region ctor
        /// <summary>
        /// Must stay in step with SetDefault above; a new limit needs its default in both places,
        /// or new and deserialized objects will differ.
        /// </summary>
        public InterfaceTestSettings()
        {
            Critical_color = Color.Red;
            Warn_color = Color.Gold;
            Overvalue_color = Color.RoyalBlue;
            Max_temperature = Double.PositiveInfinity;
            Min_temperature = Double.NegativeInfinity;
            Warn_temperature = Double.NegativeInfinity;
            Max_Atemperature = Double.PositiveInfinity;
            Min_Atemperature = Double.NegativeInfinity;
            Warn_Atemperature = Double.NegativeInfinity;
            Max_density = Double.PositiveInfinity;
            Min_density = Double.NegativeInfinity;
            Warn_density = Double.NegativeInfinity;
            Max_intercell_voltage = Double.PositiveInfinity;
            Min_intercell_voltage = Double.NegativeInfinity;
            Warn_intercell_voltage = Double.NegativeInfinity;
            Min_voltage = Double.NegativeInfinity;
            Max_voltage = Double.PositiveInfinity;
            Warn_voltage = Double.NegativeInfinity;
            Min_voltageLast = Double.NegativeInfinity;
            Max_voltageLast = Double.PositiveInfinity;
            Warn_voltageLast = Double.NegativeInfinity;
        }

        #endregion ctor

        /// <summary>
        /// Returns text for [min, warn, max] of the chosen quantity. Entries equal to
        /// Settings2.Default.DefaultCellValue stay "-"; the others are formatted with two decimals,
        /// e.g. 2.1 becomes "2.10". The infinite defaults are formatted, not dashed, unless
        /// DefaultCellValue equals them.
        /// </summary>
        public String[] getStringValues(InterfaceSettingsType _limit)
        {
            var s = new String[] { "-", "-", "-" };

            var d = getValues(_limit);
            for (int i = 0; i < d.Length; i++)
            {
                // Exact double equality works here because getValues copies DefaultCellValue
                // unchanged into slots it does not fill.
                if (d[i] != global::CommonLayer.Database.ResultExport.Settings2.Default.DefaultCellValue)
                {
                    // String.Format uses the current culture, so the decimal separator may be a
                    // comma.
                    s[i] = String.Format("{0:0.00}", d[i] );
                }
            }
            return s;
        }
        /// <summary>
        /// Starts all three slots at DefaultCellValue, so an enum value with no case returns that
        /// value three times, which getStringValues shows as "-", "-", "-".
        /// </summary>
        private double[] getValues(InterfaceSettingsType _limit) 
        {
            var def = global::CommonLayer.Database.ResultExport.Settings2.Default.DefaultCellValue;

            var res = new double[] { def, def, def };
            // Every case writes min at index 0, warn at 1 and max at 2; getStringValues and its
            // callers rely on these positions.
            switch (_limit)
            {
                case InterfaceSettingsType.voltage:
                        res[0] = this.Min_voltage;
                        res[1] = this.Warn_voltage;
                        res[2] = this.Max_voltage;
                    break;

                case InterfaceSettingsType.voltage_last:
                        res[0] = this.Min_voltageLast;
                        res[1] = this.Warn_voltageLast;
                        res[2] = this.Max_voltageLast;
                    break;

                case InterfaceSettingsType.cell_temperature:
                        res[0] = this.Min_temperature;
                        res[1] = this.Warn_temperature;
                        res[2] = this.Max_temperature;
                    break;

                case InterfaceSettingsType.ambient_temperature:
                        res[0] = this.Min_Atemperature;
                        res[1] = this.Warn_Atemperature;
                        res[2] = this.Max_Atemperature;
                    break;

                case InterfaceSettingsType.intercell_voltage:
                        res[0] = this.Min_intercell_voltage;
                        res[1] = this.Warn_intercell_voltage;
                        res[2] = this.Max_intercell_voltage;
                    break;

                case InterfaceSettingsType.density:
                        res[0] = this.Min_density;
                        res[1] = this.Warn_density;
                        res[2] = this.Max_density;
                    break;
                default:
                    break;
            }
            return res;
        }
    }
}
