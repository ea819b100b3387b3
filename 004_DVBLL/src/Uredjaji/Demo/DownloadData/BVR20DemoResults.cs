/*
 * Builds demo output for a second device type. It produces fixed byte sequences for memory scan
 * lists, text reports for voltage, temperature and current tests, a CSV text of density readings,
 * and a DMAModel of density cells. Random values come from BVR11DemoResults.getRandomNumber, so
 * all demo classes share one locked Random. fixDouble turns a culture's decimal comma into a dot
 * in numbers written to text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLayer.DMA;

namespace ZALRINIA.BLL.Uredjaji.Demo.DownloadData
{
    public static class BVR20DemoResults
    {
        /// <summary>
        /// Returns a new array on each call, holding the same fixed bytes.
        /// </summary>
        public static byte[] getMemoryScans()
        {
            List<byte> returnList = new List<byte>();
            returnList.Add(0x4D);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x31);
            returnList.Add(0x47);
            returnList.Add(0x99);
            returnList.Add(0x6D);
            returnList.Add(0x79);
            returnList.Add(0x54);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x31);
            returnList.Add(0x47);
            returnList.Add(0x99);
            returnList.Add(0x71);
            returnList.Add(0xEE);
            returnList.Add(0x4D);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x32);
            returnList.Add(0x47);
            returnList.Add(0x99);
            returnList.Add(0x71);
            returnList.Add(0xB2);
            returnList.Add(0xFA);
            returnList.Add(0xFB);

            return returnList.ToArray();
        }
        /// <summary>
        /// A separate fixed byte sequence for density scans, also rebuilt on each call.
        /// </summary>
        public static byte[] getMemoryScansDensity()
        {
            List<byte> returnList = new List<byte>();
            returnList.Add(0x44);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x32);
            returnList.Add(0x63);
            returnList.Add(0x73);
            returnList.Add(0x76);
            returnList.Add(0x47);
            returnList.Add(0x99);
            returnList.Add(0x71);
            returnList.Add(0xEE);
            returnList.Add(0xFA);
            returnList.Add(0xFB);

            return returnList.ToArray();
        }


        public static string getVoltageResults(int scan, int cell_numbers, double min, double max)
        {
            string returnString = "";
            // The scan number is left-padded to four digits, so 7 becomes 0007.
            returnString += "Test No. " + scan.ToString().PadLeft(4, '0') + "\r\n";
            returnString += "Nom Cell Voltage " + "1.20 V" + "\r\n";
            returnString += "Limit min " + fixDouble(min) + " V" + "\r\n";
            returnString += "Limit max " + fixDouble(max) + " V" + "\r\n";

            TimeSpan test_time = new TimeSpan();
            // Only scans 1 to 3 get a start time; other scans start at 00:00:00.
            switch (scan)
            {
                case 1:
                    test_time = new TimeSpan(14, 13, 0);
                    break;
                case 2:
                    test_time = new TimeSpan(14, 15, 0);
                    break;
                case 3:
                    test_time = new TimeSpan(14, 43, 0);
                    break;
            }

            for (int i = 0; i < cell_numbers; i++)
            {
                // Offsets accumulate, with each cell i seconds after the previous one, so four
                // cells fall at 0, 1, 3 and 6 seconds.
                test_time = test_time.Add(TimeSpan.FromSeconds(i));
                String t_time = test_time.ToString("hh\\:mm\\:ss");

                int M = i + 1;
                // The voltage ranges from half of min to one and a half times max, rounded to two
                // places, while the temperature column is fixed text.
                string cell_vol = Math.Round(BVR11DemoResults.getRandomNumber(min - (min * 0.5), max + (max * 0.5), true), 2).ToString().Replace(',', '.');
                returnString += "M" + M + " " + cell_vol + " V" + ";      " + "T0 C" + "; " + "25-12-2015 " + t_time + " 3";
                if (i != cell_numbers - 1) returnString += "\r\n";
            }
            returnString += " OK";

            return returnString;
        }
        /// <summary>
        /// Writes the same header as the voltage report, voltage wording included, followed by
        /// T-prefixed lines in degrees Celsius.
        /// </summary>
        public static string getTemperatureResults(int scan, int cell_numbers, double min, double max)
        {
            string returnString = "";
            returnString += "Test No. " + scan.ToString().PadLeft(4, '0') + "\r\n";
            returnString += "Nom Cell Voltage " + "1.20 V" + "\r\n";
            returnString += "Limit min " + fixDouble(min) + " V" + "\r\n";
            returnString += "Limit max " + fixDouble(max) + " V" + "\r\n";

            TimeSpan test_time = new TimeSpan();
            // For the same scan number, each start time is one minute later than in the voltage
            // report.
            switch (scan)
            {
                case 1:
                    test_time = new TimeSpan(14, 14, 0);
                    break;
                case 2:
                    test_time = new TimeSpan(14, 16, 0);
                    break;
                case 3:
                    test_time = new TimeSpan(14, 44, 0);
                    break;
            }

            for (int i = 0; i < cell_numbers; i++)
            {
                test_time = test_time.Add(TimeSpan.FromSeconds(i));
                String t_time = test_time.ToString("hh\\:mm\\:ss");

                int M = i + 1;
                string cell_vol = Math.Round(BVR11DemoResults.getRandomNumber(min - (min * 0.5), max + (max * 0.5), true), 2).ToString().Replace(',', '.');
                // Each line ends with a space, so the last line has two spaces before OK.
                returnString += "T" + M + " " + cell_vol + "°C" + ";       " + "25-12-2015 " + t_time + " ";
                if (i != cell_numbers - 1) returnString += "\r\n";
            }
            returnString += " OK";

            return returnString;
        }

        /// <summary>
        /// Returns a row of quoted column names, then one row per reading, each preceded by a line
        /// break, and ends with a line break. Zero readings give only the column row and the line
        /// break.
        /// </summary>
        public static string getDensityResults(int scan, int cell_number, double min, double max)
        {
            string returnString = "";
            returnString = "\"Nr.\",\"Date\",\"Time\",\"Meas.Unit\",\"Value\",\"Unit\",\"Offset\",\"Unit\",\"Alpha\",\"Unit\",\"Temperature\",\"Unit\",\"ID\"";

            for (int i = 0; i < cell_number; i++)
            {
                // Row numbers start at 1 and are padded to four digits, so the third row is 0003.
                string nr = (i + 1).ToString().PadLeft(4, '0');
                // The value is rounded to four places and later written through fixDouble, so it
                // always uses a dot.
                double value = Math.Round((double)BVR11DemoResults.getRandomNumber(min - (min * 0.5), max + (max * 0.5), true), 4);
                returnString += "\r\n";
                returnString += nr + ",";
                returnString += "25.12.15\",\"11:30\", \"Density\",";
                returnString += fixDouble(value) + ",g/cmł\",,,,,23.0,\"°C\",\"PROBA\"";
            }
            returnString += "\r\n";

            return returnString;
        }
        /// <summary>
        /// Every sample line ends with a line break and OK follows on its own line. Zero samples
        /// give only the scan line and OK.
        /// </summary>
        public static string getCurrentResults(int scan, int samples, double min, double max)
        {
            string returnString = "";
            returnString += "Test No. " + scan.ToString().PadLeft(4, '0') + "\r\n";

            TimeSpan test_time = new TimeSpan(14, 13, 0);
            for (int i = 0; i < samples; i++)
            {
                // The fixed 10-second step is added before formatting, so the first sample is
                // stamped 14:13:10 and the next 14:13:20.
                test_time = test_time.Add(TimeSpan.FromSeconds(10));
                String t_time = test_time.ToString("hh\\:mm\\:ss");

                int M = i + 1;
                // Unlike the other reports, the current is drawn directly between min and max, not
                // widened, and rounded to one place.
                string current = Math.Round(BVR11DemoResults.getRandomNumber(min, max, true), 1).ToString().Replace(',', '.');
                returnString += "M" + M + " " + current + " A " + "25-12-2015 " + t_time + "\r\n";
            }
            returnString += "OK";

            return returnString;
        }

        /// <summary>
        /// Fills cell_numbers density cells, then reads StringNo and TestNo from the first six
        /// characters of fileNumber. A shorter string makes Substring throw after the cells are
        /// built.
        /// </summary>
        public static DMAModel getDMAResults(string fileNumber, int cell_numbers)
        {
            DMAModel dma = new DMAModel();
            dma.CellResults = new List<CellModelDMA>();
            DateTime test_time = new DateTime(2015, 12, 25, 11, 30, 0);

            for (int i = 0; i < cell_numbers; i++)
            {
                // Each cell's time is i seconds after one fixed start, a linear step unlike the
                // cumulative one in the text reports. Specific gravity lies from 1.20 to just
                // under 1.30, rounded to four places.
                dma.CellResults.Add(new CellModelDMA()
                {
                    MeanNo = i + 1,
                    Date = test_time.AddSeconds(i),
                    Method = "Density",
                    Temperature = 23.0,
                    SpecificGravity = Math.Round(BVR11DemoResults.getRandomNumber(1.2, 1.3, true), 4)
                });
            }
            // Characters 0 to 2 become StringNo and characters 3 to 5 become TestNo, each padded
            // to four digits, so 012345 gives 0012 and 0345.
            dma.StringNo = fileNumber.Substring(0, 3).PadLeft(4, '0');
            dma.TestNo = fileNumber.Substring(3, 3).PadLeft(4, '0');
            return dma;
        }

        /// <summary>
        /// Formats with the current culture and then swaps commas for dots, so 1,25 from a
        /// comma-decimal culture becomes 1.25.
        /// </summary>
        public static string fixDouble(double number)
        {
            return number.ToString().Replace(',', '.');
        }
    }
}
