/*
 * Holds up to four ambient temperature readings and one shared timestamp, and reports which of
 * them carry a real value. Each reading starts at Settings2.Default.DefaultCellValue, which marks
 * it as unset. getValue maps the positions 1 to 4 onto the four properties. ResultExists and
 * TempValues both loop over positions 1 to CountTemperatures through getValue, so they treat a
 * value as unset in the same way.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Xml.Serialization;
using System.Windows.Forms.DataVisualization.Charting;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport.BVR
{
    /// <summary>
    /// Used to save external temperature values in Xml file.
    /// </summary>
    [Serializable]
    public class AmbientTemperatures
    {         
        public double Ambient_temperature1 { get; set; }
        public double Ambient_temperature2 { get; set; }
        public double Ambient_temperature3 { get; set; }
        public double Ambient_temperature4 { get; set; }

        public DateTime Time_ambient_temperature { get; set; }
        /// <summary>
        /// Upper bound for the loops in ResultExists and TempValues, which ask getValue for
        /// positions 1 to CountTemperatures; positions above 4 come back as the default value.
        /// </summary>
        public int CountTemperatures = 4;

        public AmbientTemperatures()
        {
            this.Ambient_temperature1 = Settings2.Default.DefaultCellValue;
            this.Ambient_temperature2 = Settings2.Default.DefaultCellValue;
            this.Ambient_temperature3 = Settings2.Default.DefaultCellValue;
            this.Ambient_temperature4 = Settings2.Default.DefaultCellValue;            
            this.Time_ambient_temperature = DateTime.MinValue;         
        }

        /// <summary>
        /// In case of deserialization. Add newly temperatures otherwise introduced.
        /// </summary>
        /// <param name="sc"></param>
        [System.Runtime.Serialization.OnDeserializing]
        private void SetDefault(System.Runtime.Serialization.StreamingContext sc)
        {
            this.Ambient_temperature1 = Settings2.Default.DefaultCellValue;
            this.Ambient_temperature2 = Settings2.Default.DefaultCellValue;
            this.Ambient_temperature3 = Settings2.Default.DefaultCellValue;
            this.Ambient_temperature4 = Settings2.Default.DefaultCellValue;          
            this.Time_ambient_temperature = DateTime.MinValue;
        }

        /// <summary>
        /// Index is 1-based; any other index falls through the switch and returns the default.
        /// </summary>
        public double getValue(int index)
        {
            double val = Settings2.Default.DefaultCellValue;
            switch (index)
            {
                case 1:
                    val = this.Ambient_temperature1;
                    break;
                case 2:
                    val = this.Ambient_temperature2;
                    break;
                case 3:
                    val = this.Ambient_temperature3;
                    break;
                case 4:
                    val = this.Ambient_temperature4;
                    break;
            }

            // A stored -99.9 is reported as the default value, so callers see it as unset.
            if (val == -99.9)
            {
                val = Settings2.Default.DefaultCellValue;
            }
            return val;
        }

        /// <summary>
        /// Returns true as soon as at least one of the readings is set, e.g. readings (default,
        /// 21.5, default, default) give true.
        /// </summary>
        public bool ResultExists()
        {
            bool ret = false;
            for (int i = 0; i < CountTemperatures; i++)
            {
                if (this.getValue(i + 1) != Settings2.Default.DefaultCellValue)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Keeps position order and skips unset readings, e.g. (20.1, default, 22.3, default) gives
        /// [20.1, 22.3], so the list can have 0 to 4 items.
        /// </summary>
        public List<double> TempValues()
        {
            List<double> ret = new List<double>();
            for (int i = 0; i < CountTemperatures; i++)
            {
                double val = this.getValue(i + 1);
                if (val != Settings2.Default.DefaultCellValue)
                {
                    ret.Add(val);
                }
            }
            
            return ret;
        }

    }
}
