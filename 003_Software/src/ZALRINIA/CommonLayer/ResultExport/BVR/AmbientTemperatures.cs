/*
 * Holds up to four ambient temperature readings and one shared timestamp, with DefaultCellValue
 * from Settings2 marking a reading as absent. getValue maps an index from 1 to 4 onto the four
 * properties and turns both an unknown index and a stored -99.9 into that marker. ResultExists and
 * TempValues loop over indexes 1 to CountTemperatures through getValue, so they apply the same
 * filtering. The constructor and the deserialization hook both start every reading at the marker
 * and the timestamp at DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using CommonLayer.Database.ResultExport;
using System.Runtime.Serialization;


namespace ZALRINIA.CommonLayer.ResultExport.BVR
{
    [Serializable]
    public class AmbientTemperatures
    {
        public double Ambient_temperature1 { get; set; }
        public double Ambient_temperature2 { get; set; }
        public double Ambient_temperature3 { get; set; }        
        public double Ambient_temperature4 { get; set; }
        public DateTime Time_ambient_temperature { get; set; }

        /// <summary>
        /// Upper bound for the loops in ResultExists and TempValues; an index above 4 falls through
        /// getValue's switch and counts as absent.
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

       // Settings - add default values when not defined in settings files
        [OnDeserializing]
        void SetDefault(StreamingContext sc)
        {
            // Runs before stored members are applied, so a reading missing from the stream keeps
            // the marker.
            Ambient_temperature1 = Settings2.Default.DefaultCellValue;
            Ambient_temperature2 = Settings2.Default.DefaultCellValue;
            Ambient_temperature3 = Settings2.Default.DefaultCellValue;
            Ambient_temperature4 = Settings2.Default.DefaultCellValue;
            Time_ambient_temperature = DateTime.MinValue;
        }

        public double getValue(int index)
        {
            double temperature = Settings2.Default.DefaultCellValue;

            switch(index)
            {
                case 1:
                    temperature = Ambient_temperature1;
                    break;
                case 2:
                    temperature = Ambient_temperature2;
                    break;
                case 3:
                    temperature = Ambient_temperature3;
                    break;
                case 4:
                    temperature = Ambient_temperature4;
                    break;
            }
            // This is an exact comparison: a stored -99.9 is reported as the marker, so it never
            // reaches ResultExists or TempValues as a reading.
            if(temperature == -99.9)
            {
                temperature = Settings2.Default.DefaultCellValue;
            }
            return temperature;
        }

        public bool ResultExists()
        {
            bool exists = false;

            for (int i = 0; i < CountTemperatures; i++ )
            {
                if (getValue(i + 1) != Settings2.Default.DefaultCellValue)
                {
                    exists = true;
                }
            }
            return exists;

        }

        public List<double> TempValues()
        {
            List<double> values = new List<double>();
            // Example: readings 21.5, marker, -99.9 and 22.0 give the list [21.5, 22.0]; an empty
            // list means ResultExists is false.
            for (int i = 0; i < CountTemperatures; i++ )
            {
                double retValue = this.getValue(i + 1);
                if(retValue != Settings2.Default.DefaultCellValue)
                {
                    values.Add(retValue);
                }

            }
            return values;

        }
    }
}
