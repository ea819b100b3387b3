/*
 * Simulates a BVR11 in memory. The overridden setting calls store their values in private fields
 * and sleep briefly instead of exchanging messages, and readings come from random numbers bounded
 * by those stored values. SendSettings records the cell count and limits that later shape
 * GetVoltage output and the demo voltage and DMA downloads. StopTest clears the sample clocks,
 * StartTest restarts the cell counter, and each new scan takes the next memory location from a
 * counter that starts at 4. Byte downloads depend on the read type chosen by the last list
 * request.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Timers;
using ZALRINIA.BLL.Uredjaji.Demo.DownloadData;
using CommonLayer.DMA;

namespace ZALRINIA.BLL.Uredjaji
{
    /// <summary>
    /// Demo verzija uređaja BVR bez komunikacije
    /// </summary>
    class BVR11demo : Demo.BVRdemo
    {
        private double cell_voltage = 0;

        private double cell_min = 0;
        private double cell_max = 0;

        private double string_max = 0;
        private double string_min = 0;
        /// <summary>
        /// Offset stored by SetOffsetZero and subtracted from every simulated current.
        /// </summary>
        private double _offsetZeroed = 0;
        private ReadType readType;

        /// <summary>
        /// MinValue makes the first GetVoltage or GetCurrent after construction or StopTest produce
        /// a sample at once, since the elapsed time is far above any threshold.
        /// </summary>
        private DateTime _lastSample = DateTime.MinValue;
        private DateTime _lastSampleCP = DateTime.MinValue;
        /// <summary>
        /// Cell count from SendSettings, passed to the demo result builders for voltage and DMA
        /// downloads.
        /// </summary>
        private int _CellNumbers = 0;
        /// <summary>
        /// Memory location for results that will be loaded 
        /// </summary>
        private int _memoryLocation = 4;


        private int cell_number = 1;
        /// <summary>
        /// Zero until SetCPSampleRate runs, so GetCurrent yields a value on any call made after the
        /// clock has moved.
        /// </summary>
        private TimeSpan _sampleRate = new TimeSpan();
        /// <summary>
        /// Constructor
        /// </summary>
        public BVR11demo(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
            _memoryLocation = 4;
            HasAmbientalTemperature = true;
            HasCellTemperature = false;
            double temp = 0;
            if (double.TryParse(_deviceInfo._firmwareVersion, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out temp) && temp >= 1.12)
            {
                New_Byte_Results = true;
                measures_string_voltage = true;
            }
        }
        /// <summary>
        /// Floors both bounds, picks an integer in [from, to) with Random.Next, then optionally
        /// adds a fraction in [0, 1). For example, (1, 10, true) gives 1.0 up to just under 10.
        /// Random.Next throws if the floored from exceeds to.
        /// </summary>
        public double getRandomNumber(double _from, double _to, bool _float)
        {
            int from = (int)Math.Floor(_from);
            int to = (int)Math.Floor(_to);

            Random random = new Random();


            double value = random.Next(from, to);
            if (_float)
            {
                value += random.NextDouble();
            }
            return value;
        }

        public override bool StartTest()
        {
            // Restarts the cell counter that GetVoltage prints and increments.
            cell_number = 1;
            Thread.Sleep(200);
            return true;
        }

        public override bool StopTest()
        {
            Thread.Sleep(200);
            _lastSample = DateTime.MinValue;
            _lastSampleCP = DateTime.MinValue;
            return true;
        }

        public override string GetMemoryLocation()
        {
            // Returns the current counter and then advances it: the first call gives "0004", the
            // next "0005".
            string memory = _memoryLocation.ToString().PadLeft(4, '0');
            Thread.Sleep(500);
            _memoryLocation++;
            return memory;

        }

        public override void SetCellVoltage(double cell_voltage)
        {
            this.cell_voltage = cell_voltage;

            Thread.Sleep(300);
        }

        public override void SetCellVoltageEndLimit(double end_voltage, bool string_limits = false)
        {
            if(!string_limits)
            {
                cell_min = end_voltage;
            }
            else
            {
                string_min = end_voltage;
            }
            Thread.Sleep(200);
        }

        public override void SetCellVoltageMaxLimit(double cell_voltage_max, bool string_limits = false)
        {
            if (!string_limits)
            {
                cell_max = cell_voltage_max;
            }
            else
            {
                string_max = cell_voltage_max;
            }
            Thread.Sleep(200);
        }

        public override void SetCPRange(int range)
        {
            Thread.Sleep(300);
        }

        public override void SetCPSampleRate(int rate)
        {
            _sampleRate = new TimeSpan(0, 0, rate);
            Thread.Sleep(300);
        }

        public override String GetOffsetValue(int range)
        {
            Thread.Sleep(400);
            // Yields 0 up to just under 2, formatted like "I = 1.37A OK".
            double offsetValue = getRandomNumber(0, 2, true);
            return "I = " + fixDouble(offsetValue) + "A OK";
        }
        public override String SetOffsetZero(int range, double _offset)
        {
            String response = "OK";
            _offsetZeroed = _offset;
            Thread.Sleep(400);
            

            return response;
        }
        public override void RemoteDisable()
        {
           
            Thread.Sleep(100);
        }

        public override void RemoteEnable()
        {
            Thread.Sleep(300);
        }

        public override void SendSettings(double cell_voltage, double cell_number, double cell_min, double cell_max, double string_min, int _seconds)
        {
            // Truncated to int. The double parameter cell_number shadows the field of the same
            // name, so the string max below is cell_max times the requested cell count.
            _CellNumbers = (int)cell_number;
            RemoteEnable();
            StopTest();
            SetCellVoltage(cell_voltage);
            SetCellVoltageEndLimit(cell_min);
            SetCellVoltageMaxLimit(cell_max);
            if (measures_string_voltage)
            {
                SetCellVoltageEndLimit(string_min, true);
                SetCellVoltageMaxLimit(cell_max * cell_number, true);

                if (_seconds > 0)
                {
                    SetCPSampleRate(_seconds);
                }
            }
        }

        public override Tuple<string, bool> StartNewScan(double cell_voltage, double cell_number, double cell_min, double cell_max, double string_min)
        {
            SendSettings(cell_voltage, cell_number, cell_min, cell_max, string_min,-1);
            Thread.Sleep(200);
            string location = GetMemoryLocation();
            RemoteEnable();
            bool start = StartTest();
            // Reported as started whatever StartTest returned.
            start = true;
            return new Tuple<string, bool>(location, start);
        }

        public override void StartNewScanCP(int cp_range)
        {
            RemoteEnable();
            StopTest();
            SetCPRange(cp_range);
        }

        public override void StopScan()
        {
            RemoteEnable();
            StopTest();
            RemoteEnable();

        }

        public override string GetCurrent()
        {
            String response = "";
            // Returns an empty string until more than the sample rate in seconds has passed since
            // the last current sample.
            if ((DateTime.Now - _lastSampleCP).TotalSeconds > _sampleRate.TotalSeconds)
            {
                // For example, random 5.37 with 0.2 zeroed gives 5.17, rounded to 5.2 and returned
                // as "5.2 A\r\n".
                double A = Math.Round(getRandomNumber(1, 10, true) - _offsetZeroed, 1);
                response = fixDouble(A) + " A\r\n";
                _lastSampleCP = DateTime.Now;


            }
            return response;
        }

        public override string GetVoltage()
        {
            String response = "";
            // Gives at most one reading every two seconds and returns an empty string in between.
            if ((DateTime.Now - _lastSample).TotalSeconds > 2)
            {
                // Voltage spans about two below the end limit to three above the max. Temperature
                // rounds to a whole number from 20 to 29. A line looks like "3 24T 12.4\r\n".
                double V = Math.Round(getRandomNumber(cell_min - 2, cell_max + 3, true), 1);
                double t = Math.Round(getRandomNumber(20, 29, true));
                response = cell_number + " " + fixDouble(t) + "T " + fixDouble(V) + "\r\n";
                cell_number++;
                _lastSample = DateTime.Now;
            }
            return response;
        }


        public override void getVoltageTestsByte()
        {
            readType = ReadType.memoryResults;
            Thread.Sleep(300);
        }
        public override void getCurrentTestsByte()
        {
            readType = ReadType.currentResults;
            Thread.Sleep(300);
        }
        public override void getDensityTestsByte()
        {
            readType = ReadType.densityResults;
            Thread.Sleep(300);
        }
        public override void ResetBufferByte()
        {
            Thread.Sleep(300);
        }
        public override byte[] readBufferByte()
        {
            byte[] data = null;

            // Only the memory-results read type returns bytes; after the current or density
            // requests this returns null.
            switch (readType)
            {
                case ReadType.memoryResults:
                     data = BVR11DemoResults.getMemoryScans();
                    break;
            }
         return data;
        }
        public override string getTestVoltage(String number)
        {
            Thread.Sleep(1000);
            // The number is parsed as int, and the results are shaped by the cell count and limits
            // recorded by SendSettings.
            return BVR11DemoResults.getVoltageResults(Convert.ToInt32(number),_CellNumbers,cell_min,cell_max);
        }

        public override DMAModel GetDMAData(String fileNumber)
        {
            Thread.Sleep(1000);
            return BVR20DemoResults.getDMAResults(fileNumber, _CellNumbers);
        }

        public override void GetFilesName()
        {
            readType = ReadType.memoryResults;
            Thread.Sleep(300);
        }
        public string fixDouble(double number)
        {
            // Default ToString follows the current culture, so a comma decimal separator is
            // swapped for a period; for example, 5,2 becomes "5.2".
            return number.ToString().Replace(',', '.');
        }
    }



}
