/*
 * Produces demo device output: a fixed byte sequence for memory scans and a voltage report text
 * with random cell values. getRandomNumber is the shared random source, also called from
 * BVR20DemoResults, and is guarded by a lock because Random is not thread-safe.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALRINIA.BLL.Uredjaji.Demo.DownloadData
{
    public static class BVR11DemoResults
    {
        static readonly Random random = new Random();
        static readonly object syncLock = new object();
        /// <summary>
        /// Scales both bounds by 100, floors them to ints and draws from Random.Next, which
        /// excludes max. It can add a fraction below 1, then divides by 100. For example, 0.6 to
        /// 1.8 gives 60 and 180, so results lie from 0.60 to just under 1.80.
        /// </summary>
        public static double getRandomNumber(double _from, double _to, bool _float = false)
        {
            lock (syncLock)
            { // synchronize
                _from *= 100.0;
                _to *= 100.0;
                int min = (int)Math.Floor(_from);
                int max = (int)Math.Floor(_to);
                double num = random.Next(min, max);
                if (_float)
                    num += random.NextDouble();
                num /= 100.0;
                return num;
            }
        }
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
            returnList.Add(0x33);
            returnList.Add(0x47);
            returnList.Add(0x99);
            returnList.Add(0x6D);
            returnList.Add(0x79);
            returnList.Add(0x4D);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x32);
            returnList.Add(0x47);
            returnList.Add(0x99);
            returnList.Add(0x71);
            returnList.Add(0xEE);
            returnList.Add(0x4D);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x30);
            returnList.Add(0x31);
            returnList.Add(0x47);
            returnList.Add(0x99);
            returnList.Add(0x71);
            returnList.Add(0xB2);
            returnList.Add(0xFA);
            returnList.Add(0xFB);

            return returnList.ToArray();
        }
        public static string getVoltageResults(int scan,int cell_numbers,double min,double max)
        {
            string returnString = "";
            returnString += "Test " + scan.ToString() + ".2" + "\r\n";
            returnString += "Nom Cell Voltage " + "1.20 V" + "\r\n";
            returnString += "Limit min " + min.ToString() + " V" + "\r\n";
            returnString += "Limit max " + max.ToString() + " V" + "\r\n";

            TimeSpan test_time = new TimeSpan();
            // Only scans 1 to 3 get a start time; any other scan starts at 00:00:00.
            switch(scan)
            {
                case 1:
                    test_time = new TimeSpan(14, 13, 0);
                    break;
                case 2:
                    test_time = new TimeSpan(14, 15, 0);
                    break;
                case 3:
                    test_time = new TimeSpan(13, 43, 0);
                    break;
            }

            for (int i = 0; i < cell_numbers; i++)
            {
                // Adding i seconds on each pass makes the offsets cumulative: 0, 1, 3 and 6
                // seconds for the first four cells.
                test_time = test_time.Add(TimeSpan.FromSeconds(i));
                String t_time = test_time.ToString("hh\\:mm\\:ss");

                int M =i+1;
                // Values range from half of min to one and a half times max, so 1.0 and 1.4 give
                // 0.5 to 2.1, rounded to two places. Commas become dots, so the text always uses a
                // dot.
                string cell_vol = Math.Round(BVR11DemoResults.getRandomNumber(min - (min * 0.5), max + (max * 0.5), true), 2).ToString().Replace(',', '.');
                string cell_temp = Math.Round(BVR11DemoResults.getRandomNumber(20, 29, true), 1).ToString().Replace(',', '.');
                returnString += "M" + M + " " + cell_vol + " V" + "; " + cell_temp + "C; " + "25-12-2015 " + t_time + " 3";
                // The last cell gets no line break, so " OK" ends that line.
                if (i != cell_numbers - 1) returnString += "\r\n";
            }
            returnString += " OK";

            return returnString;
        }
    }
}
