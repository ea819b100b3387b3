/*
 * Plays the part of a BVR unit: commands sleep briefly, live readings are random, and stored
 * results come from BVR20DemoResults. StartNewScan sends the limits through SendSettings, hands
 * out the next memory location, starts the test and sets scanStarted. Polling GetVoltage then
 * returns, per cell and at least 2 s apart, first a voltage line and then a temperature line. The
 * CP path uses SetCPSampleRate and SetOffsetZero to shape GetCurrent. Downloads pick a readType
 * before readBufferByte and use the cell count and limits from the last SendSettings.
 */
using System;
using System.Threading;
using CommonLayer.DMA;
using ZALRINIA.BLL.Uredjaji.Demo.DownloadData;

namespace ZALRINIA.BLL.Uredjaji.Demo
{
    public class BVR20demo : BVRdemo
    {

        int _CellNumbers = 0;
        /// <summary>
        /// Next memory location to hand out, starting at 4; each GetMemoryLocation returns it and
        /// then increments it.
        /// </summary>
        int _memoryLocation = 4;
        double cell_voltage = 0;
        double cell_min = 0;
        double cell_max = 0;
        double string_max = 0;
        double string_min = 0;
        /// <summary>
        /// Offset subtracted from every GetCurrent reading, set by SetOffsetZero.
        /// </summary>
        private double _offsetZeroed = 0;
        /// <summary>
        /// Cell reported by GetVoltage; StartTest resets it to 1, and it rises after each
        /// temperature line without being limited by _CellNumbers.
        /// </summary>
        int cell_number = 1;
        ReadType readType;
        bool scanStarted = false;
        DateTime _lastSample;
        TimeSpan _sampleRate = new TimeSpan(0, 0, 0);
        DateTime _lastSampleCP;
        /// <summary>
        /// Toggles GetVoltage between the voltage line (false) and the temperature line (true) for
        /// the same cell.
        /// </summary>
        bool temp = false;

        public BVR20demo(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {

            _memoryLocation = 4;
            HasAmbientalTemperature = false;
            double _version = 0;
            // Parsed with invariant culture, so "1.10" and "1.7" both reach 1.07 and turn on
            // New_Byte_Results; text that does not parse leaves it unchanged.
            if (double.TryParse(_deviceInfo._firmwareVersion, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out _version) && _version >= 1.07)
            {
                this.New_Byte_Results = true;
            }
        }
        public override bool StartTest()
        {
            cell_number = 1;
            Thread.Sleep(200);
            return true;
        }
        /// <summary>
        /// Setting both sample times to MinValue makes the next GetVoltage or GetCurrent poll
        /// answer at once.
        /// </summary>
        public override bool StopTest()
        {
            Thread.Sleep(200);
            _lastSample = DateTime.MinValue;
            _lastSampleCP = DateTime.MinValue;
            return true;

        }
        /// <summary>
        /// Zero-padded to four digits, e.g. 4 becomes "0004", and the counter is incremented after
        /// reading.
        /// </summary>
        public override string GetMemoryLocation()
        {
            string memory_location = _memoryLocation.ToString().PadLeft(4, '0');

            Thread.Sleep(500);
            _memoryLocation++;
            return memory_location;
        }
        public override void SetCellVoltage(double cell_voltage)
        {
            this.cell_voltage = cell_voltage;
            Thread.Sleep(300);
        }
        /// <summary>
        /// string_limits chooses whether the cell limit or the string limit is set;
        /// SetCellVoltageMaxLimit works the same way.
        /// </summary>
        public override void SetCellVoltageEndLimit(double end_voltage, bool string_limits = false)
        {
            if (!string_limits)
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

        /// <summary>
        /// Sets the minimum number of seconds between GetCurrent readings.
        /// </summary>
        public override void SetCPSampleRate(int rate)
        {
            _sampleRate = new TimeSpan(0, 0, rate);
            Thread.Sleep(300);

        }

        /// <summary>
        /// Returns "I = x A OK" with a random 0 to 2 offset; unlike fixDouble, the number keeps the
        /// current culture's decimal separator.
        /// </summary>
        public override string GetOffsetValue(int range )
        {
            Thread.Sleep(400);
            double offsetValue = BVR11DemoResults.getRandomNumber(0.0, 2.0);
            string ispis = "I = " + offsetValue + "A OK";
            return ispis;
        }

        public override string SetOffsetZero(int range, double _offset)
        {
            string result = "OK";
            _offsetZeroed = _offset;
            Thread.Sleep(400);
            return result;
        }
        public override void RemoteDisable()
        {
            Thread.Sleep(100);
        }
        public override void RemoteEnable()
        {
            Thread.Sleep(300);


        }
        /// <summary>
        /// Runs in order: RemoteEnable, StopTest, cell voltage, cell min and max. String limits are
        /// set only when measures_string_voltage is true, with string max = cell_max × cell_number
        /// (e.g. 2.4 × 24 = 57.6). The sample rate is set only for a positive _seconds.
        /// </summary>
        public override void SendSettings(
        double cell_voltage, double cell_number,
        double cell_min, double cell_max, double string_min, int _seconds)
        {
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
        public override Tuple<string, bool> StartNewScan(double cell_voltage,
        double cell_number, double cell_min, double cell_max, double string_min)
        {
            // −1 keeps the current CP sample rate unchanged.
            SendSettings(cell_voltage, cell_number, cell_min, cell_max, string_min, -1);
            Thread.Sleep(200);

            string memory_location = GetMemoryLocation();

            RemoteEnable();
            bool result = StartTest();
            scanStarted = true;
            return new Tuple<string, bool>(memory_location,result);


        }
      
        /// <summary>
        /// Does not set scanStarted, so GetVoltage stays silent on this path.
        /// </summary>
        public override void StartNewScanCP(int cp_range)
        {
            RemoteEnable();
            StopTest();
            SetCPRange(cp_range);
        }
        public override void StopScan()
        {
            scanStarted = false;
            RemoteEnable();
            StopTest();
            RemoteEnable();
        }

        /// <summary>
        /// Returns an empty string until more than the sample-rate seconds have passed since the
        /// last reading. A reading is a random 1 to 10 minus the offset, rounded to one decimal:
        /// 5.37 − 0.4 = 4.97 gives "5 A".
        /// </summary>
        public override string GetCurrent()
        {
            string answer = "";

            double zbroj = _offsetZeroed;
            if ((DateTime.Now - _lastSampleCP).TotalSeconds > _sampleRate.TotalSeconds)
            {
                
                double current =  Math.Round(BVR11DemoResults.getRandomNumber(1.0, 10.0) - zbroj,1);
                answer = fixDouble(current) + " A" + CR_LF;
                _lastSampleCP = DateTime.Now;
            }
            return answer;
        }
        /// <summary>
        /// Empty unless a scan is running and more than 2 s have passed. With cell_min 1.8 and
        /// cell_max 2.4 the voltage is random between 0.9 and 3.6, e.g. "0001 T000 2.1 V". The next
        /// answer is "0001", then a temperature of 20 to 29 °C on its own line, after which the
        /// cell number moves on.
        /// </summary>
        public override string GetVoltage()
        {

            string answer = "";
            if (scanStarted)
            {
                {
                    if ((DateTime.Now - _lastSample).TotalSeconds > 2)
                    {
                        if (!temp)
                        {
                            double voltage = Math.Round(BVR11DemoResults.getRandomNumber(cell_min - cell_min * 0.5, cell_max + cell_max * 0.5), 1);
                            answer = cell_number.ToString().PadLeft(4, '0') + " T000 " + fixDouble(voltage) + " V" + CR_LF;
                            _lastSample = DateTime.Now;
                            temp = true;
                        }
                        else
                        {
                            double temperature = Math.Round(BVR11DemoResults.getRandomNumber(20.0, 29.0));
                            answer += cell_number.ToString().PadLeft(4, '0') + CR_LF + fixDouble(temperature) + " °C" + CR_LF;
                            cell_number++;
                            _lastSample = DateTime.Now;
                            temp = false;

                        }
                    }
                }

            }

            return answer;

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

        /// <summary>
        /// Returns the canned bytes for the readType chosen by getVoltageTestsByte or
        /// getDensityTestsByte; any other type, including currentResults, gives null.
        /// </summary>
        public override byte[] readBufferByte()
        {
            byte[] byteArray = null;
            switch (readType)
            {
                case ReadType.memoryResults:
                    byteArray = BVR20DemoResults.getMemoryScans();
                    break;
                case ReadType.densityResults:
                    byteArray = BVR20DemoResults.getMemoryScansDensity();
                    break;

            }

            return byteArray;
        }

        /// <summary>
        /// The test number is parsed as an integer; values are built for the cell count and limits
        /// from the last SendSettings.
        /// </summary>
        public override string getTestVoltage(string number)
        {
            Thread.Sleep(1000);
            return BVR20DemoResults.getVoltageResults(Convert.ToInt32(number),_CellNumbers, cell_min, cell_max);
        }

        public override string getTestTemperature(string number)
        {
            Thread.Sleep(1000);

            return BVR20DemoResults.getTemperatureResults(Convert.ToInt32(number), _CellNumbers, 20.0, 29.0);
        }

        public override string getTestDensity(string number)
        {
            Thread.Sleep(1000);

            return BVR20DemoResults.getDensityResults(Convert.ToInt32(number), _CellNumbers, 0.0, 1.0);
        }

        public override DMAModel GetDMAData(String fileNumber)
        {
            Thread.Sleep(1000);
            return BVR20DemoResults.getDMAResults(fileNumber, _CellNumbers);
        }

        public override bool Reconnect()
        {
            Thread.Sleep(300);
            return true;
        }

        /// <summary>
        /// Reports whether a scan is running: true after StartNewScan, false after StopScan.
        /// </summary>
        public override bool GetTestStatus()
        {
            Thread.Sleep(200);
            return scanStarted;
        }

      public string fixDouble(double number)
        {
            return number.ToString().Replace(',', '.');
        }

    }
}
