/*
 * Plays the part of a BVS unit and produces binary result frames. setCellMin sets the module count
 * and limits, setCellMax sets the first cell voltage and picks the weak-cell divisor, and
 * setTestCurrent and SetVoltageFromBLU set the load. setFrequency sets the time between frames.
 * After startTest, readBufferByte returns a frame of time bytes, nine bytes per cell and two split
 * bytes whenever the interval has passed. The first scan fills per-cell lists of voltage,
 * temperature and intercell values, and later scans lower each stored voltage from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommonLayer.Database.ResultExport;
using ZALRINIA.BLL.Uredjaji.Demo.DownloadData;

namespace ZALRINIA.BLL.Uredjaji.Demo
{
    public class BVSdemo : BVS
    {
        /*
         * Demo file za BVS 40 14 uredjaj
         */
        private static readonly Random random = new Random();
        /// <summary>
        /// Random from 15 to 19; on the first scan, cells whose number is a multiple of it get a
        /// voltage 10 × divider lower. setCellMax draws it again.
        /// </summary>
        private int randomLosaCelija = random.Next(15, 20);
        /// <summary>
        /// Glavni konstruktor
        /// </summary>
        /// <param name="_deviceInfo">Informacije o uredjaju</param>

        public BVSdemo(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
            DEMO = true;
        }

        double min_voltage = 0;
        double max_voltage = 0;
        double min_voltage_last = 0;
        double max_intercell_voltage = 0;
        double max_voltage_last = 0;
        /// <summary>
        /// Number of finished scans; it rises when the last cell of a scan is produced, and from
        /// then on the per-cell lists are updated instead of appended.
        /// </summary>
        int counterOfScans = 0;
        int counter = 0;
        /// <summary>
        /// Shared across cells, so on the first scan with no test current each cell starts from the
        /// previous cell's voltage.
        /// </summary>
        double voltage = 0;
        double interVoltage = 0;
        /// <summary>
        /// Index into the per-cell lists on later scans; it goes back to 0 after cell
        /// module_number, so module_number has to stay the same as on the first scan.
        /// </summary>
        int i = 0;
        double testCurrent = 0;
        double temperature = 0;
        int module_number = 0;
        TimeSpan _sampleRate;

        DateTime _lastSample;
        List<double> listOfVoltageValues = new List<double>();
        List<double> listOfTemperatures = new List<double>();
        List<double> listOfInterVoltageValues = new List<double>();
        double stringVoltage = 141.0;

        byte[] split_bytes = new byte[] { 250, 251 };
        /// <summary>
        /// String voltage from SetVoltageFromBLU; on the first scan with a test current, each cell
        /// starts from a sixtieth of it.
        /// </summary>
        double voltageBLU = 0; // string voltage
        /// <summary>
        /// Chosen by startTest, getSlaveStatus and the stop commands; readBufferByte returns frames
        /// only for test_start.
        /// </summary>
        private BVSResponseType _responseType;
        private bool BVSisON = false;
        private bool _offsetZeroed;
        private double _calibCoeff = 0;

        /// <summary>
        /// funkcija koja salje string coma za BVS
        /// </summary>
        /// <param name="komanda"></param>
        public override void PosaljiKomandu(string komanda)
        {
            Thread.Sleep(100);
        }

        public override void PosaljiKomanduB(string komanda)
        {
            Thread.Sleep(100);
        }

        public override bool stopTestOld()
        {
            _responseType = BVSResponseType.none;
            Thread.Sleep(300);
            return true;
        }

        public override void stopTestNew()
        {
            _responseType = BVSResponseType.none;
            Thread.Sleep(200);
        }

        public override bool resetSlaveAddresses()
        {
            Thread.Sleep(300);
            return true;
        }

        public override void ClearBuffer()
        {
            Thread.Sleep(300);
        }

        public override bool setDateTime(int year, int month, int day, int hour, int minute, int second)
        {
            Thread.Sleep(300);
            return true;
        }

        public override bool setFrequency(int hours, int minute, int second)
        {
            _sampleRate = new TimeSpan(hours, minute, second);
            Thread.Sleep(300);
            return true;
        }

        public override void setTestCurrent(double test_current)
        {
            testCurrent = test_current;
        }

        public override void setLed(int slave_number, bool on)
        {
            Thread.Sleep(200);
        }

        public override void setLedCU(bool on)
        {
            Thread.Sleep(200);
        }

        public override void getSlaveStatus()
        {
            _responseType = BVSResponseType.slave_status;
            Thread.Sleep(500);
        }

        /// <summary>
        /// Always 60 bytes, each set to 0x01, after 400 ms.
        /// </summary>
        public override byte[] getSlaveStatusResponse()
        {
            Thread.Sleep(400);
            
            byte[] array = new byte[60];

            for (int k = 0; k < array.Length; k++)
            {
                array[k] = 0x01;
            }

            return array;
        }

        /// <summary>
        /// cellLast becomes module_number, the number of cells in each frame.
        /// </summary>
        public override bool setCellMin(double cell_min, double cell_mv_warn, int cellLast, double cell_minLast)
        {
            Thread.Sleep(400);
            min_voltage = cell_min;
            max_intercell_voltage = cell_mv_warn;
            min_voltage_last = cell_minLast;
            module_number = cellLast;

            return true;

        }

        public override bool startTest()
        {
            Thread.Sleep(300);
            _responseType = BVSResponseType.test_start;
            // The default DateTime makes the first readBufferByte after start produce a frame at
            // once.
            _lastSample = new DateTime();
            return true;
        }

        public override byte[] readBufferByte()
        {
            byte[] result = null;
            switch (_responseType)
            {
                case BVSResponseType.test_start:
                    result = readBufferByteResults();
                    break;
                default:
                    break;

            }
            return result;
        }

        private byte[] readBufferByteResults()
        {
            List<byte> list = new List<byte>();

            // Gives an empty array until more than the interval has passed; if setFrequency was
            // never called, the interval is zero and every call produces a frame.
            if ((DateTime.Now - _lastSample).TotalSeconds > _sampleRate.TotalSeconds)
            {
                list = getResults();
                _lastSample = DateTime.Now;
            }

            return list.ToArray();
        }

        /// <summary>
        /// Frame layout is hour, minute and second bytes, then 9 bytes per cell, then the two split
        /// bytes. With 24 cells that is 3 + 216 + 2 = 221 bytes.
        /// </summary>
        private List<byte> getResults()
        {
            //vrijeme sample
            DateTime now = DateTime.Now;
            List<byte> list = new List<byte>();
            list.AddRange(numToByteSequence(now.Hour));
            list.AddRange(numToByteSequence(now.Minute));
            list.AddRange(numToByteSequence(now.Second));

            for (int k = 0; k < module_number; k++)
                list.AddRange(getCellResult(k + 1));

            list.AddRange(split_bytes);


            return list;

        }

        /// <summary>
        /// The intercell value is testCurrent × 0.05 + 0.01 moved by 0.001 × rnd, where rnd is 2 to
        /// 9. At 10 A and rnd 4 this gives 0.51 − 0.004 = 0.506; rnd 9 gives 0.519.
        /// </summary>
        private byte[] getCellResult(int number)
        {
            BVSisON = true;

            //interni otpor
            double interalResistTemp = testCurrent * 0.05 + 0.01;
            double divider;
            // From 30 s up, divider is 0.00015 × seconds / 7, so 70 s gives 0.0015; shorter
            // intervals use the fixed value.
            if (_sampleRate.TotalSeconds >= 30)
            {
                divider = 0.00015 * (Convert.ToDouble(_sampleRate.TotalSeconds) / 7);
            }
            else
            {
                divider = 0.0010714285714285715;
            }

            double testing = BVR11DemoResults.getRandomNumber(-1, 2);
            double rnd = random.Next(2, 10);
            interVoltage = rnd <= 7 ? interalResistTemp - 0.001 * rnd : interalResistTemp + 0.001 * rnd;
            // On later scans each cell drops by divider × testCurrent / 5, e.g. 0.0015 × 100 / 5 =
            // 0.03 V per scan. Its temperature moves by testCurrent × a random −1 to 2 over 1000,
            // so at 100 A and 1 it rises 0.1 °C.
            if (counterOfScans >= 1)
            {
                voltage = listOfVoltageValues[i] - divider * testCurrent / 5;
                listOfVoltageValues[i] = voltage;
                double temp = listOfTemperatures[i];
                listOfTemperatures[i] = temp + (testCurrent * testing / 1000);
                temperature = listOfTemperatures[i];
                listOfInterVoltageValues[i] = interVoltage;
                i++;
                i = number == module_number ? 0 : i;
            }
            else
            {
                // rnd of 6 or less moves the voltage down by divider, higher values move it up.
                if (testCurrent == 0)
                    voltage = rnd <= 6 ? voltage - divider : voltage + divider;
                else
                    voltage = rnd <= 6 ? (voltageBLU / 60) - divider : (voltageBLU / 60) + divider;

                //jedna loša random između 15 i 20
                voltage = number % randomLosaCelija == 0 ? voltage - (10 * divider) : voltage;
                temperature = BVR11DemoResults.getRandomNumber(25.0, 26.0);
                listOfVoltageValues.Add(voltage);
                listOfTemperatures.Add(temperature);
                listOfInterVoltageValues.Add(interVoltage);
            }

            if (number == module_number)
            {
                counterOfScans++;
            }
            return createByteSequence(number, voltage, interVoltage, temperature);
        }

        /// <summary>
        /// Lowers the last string voltage by 0.015 × testCurrent and rounds to two decimals, e.g.
        /// 141 at 100 A gives 139.5; the sign is dropped.
        /// </summary>
        public override double GetStringVoltageDemo(double lastVoltage)
        {
            return Math.Abs(Math.Round(lastVoltage - Math.Round(0.015 * testCurrent,6),2));
        }
        /// <summary>
        /// Nine bytes: cell_number + 4, three voltage bytes, three intercell bytes and two
        /// temperature bytes.
        /// </summary>
        private byte[] createByteSequence(int cell_number, double voltage, double intercell, double temperature)
        {
            byte[] _voltage_sequence = numToByteSequence3(voltage);
            byte[] _intercell_sequence = numToByteSequence3(intercell);
            byte[] _temperature_sequence = numToByteSequence2(temperature);

            return new byte[] { (byte)(cell_number + 4), _voltage_sequence[0], _voltage_sequence[1], _voltage_sequence[2], _intercell_sequence[0], _intercell_sequence[1], _intercell_sequence[2], _temperature_sequence[0], _temperature_sequence[1] };

        }

        /// <summary>
        /// 123 bytes, all zero.
        /// </summary>
        private List<byte> getStatusCheckResults()
        {
            byte[] array = new byte[123];

            for (int k = 0; k < array.Length; k++)
            {
                array[k] = 0x00;
            }

            return array.ToList();
        }
        /// <summary>
        /// Four random ambient temperatures from 21 to 26, two bytes each, eight bytes in total.
        /// </summary>
        private List<byte> getAMBTempResults()
        {

            List<byte> list = new List<byte>();
            list.AddRange(numToByteSequence2(BVR11DemoResults.getRandomNumber(21.0, 26.0)));
            list.AddRange(numToByteSequence2(BVR11DemoResults.getRandomNumber(21.0, 26.0)));
            list.AddRange(numToByteSequence2(BVR11DemoResults.getRandomNumber(21.0, 26.0)));
            list.AddRange(numToByteSequence2(BVR11DemoResults.getRandomNumber(21.0, 26.0)));
            return list;
        }
        private byte[] numToByteSequence(int number)
        {
            byte broj = (byte)number;
            return new byte[] { broj };
        }

        /// <summary>
        /// Integer part and the two decimal digits after rounding to two places: 25.37 gives {25,
        /// 37}.
        /// </summary>
        private byte[] numToByteSequence2(double number)
        {

            int before = (int)number;
            int after = Convert.ToInt32(string.Format("{0:0.00}", number).Replace(',', '.').Split('.')[1]);

            byte byte_number_before = (byte)before;
            byte byte_number_after = (byte)after;
            return new byte[] { byte_number_before, byte_number_after };
        }
        /// <summary>
        /// Integer part, then two bytes each holding two of the four decimal digits: 2.1347 gives
        /// {2, 13, 47} and 0.506 gives {0, 50, 60}.
        /// </summary>
        private byte[] numToByteSequence3(double number)
        {

            int before = (int)number;
            int after = Convert.ToInt32(string.Format("{0:0.0000}", number).Replace(',', '.').Split('.')[1].Substring(0,2));
            int after2 = Convert.ToInt32(string.Format("{0:0.0000}", number).Replace(',', '.').Split('.')[1].Substring(2, 2));

            byte byte_number_before = (byte)before;
            byte byte_number_after = (byte)after;
            byte byte_number_after2 = (byte)after2;
            return new byte[] { byte_number_before, byte_number_after, byte_number_after2 };
        }

        public override void setCellMax(double cell_max, double cell_mv_max, double cell_maxLast)
        {
            randomLosaCelija = random.Next(15, 20);
            max_voltage = cell_max;
            // The first cell on the first scan starts just below the maximum, e.g. 2.4 gives 2.35.
            voltage = cell_max - 0.05;
            max_intercell_voltage = cell_mv_max;
            max_voltage_last = cell_maxLast;

        }

        public override void SetVoltageFromBLU(double voltage)
        {
            this.voltageBLU = voltage;
        }

        public override bool setUModuleLimit(double string_warn)
        {
            Thread.Sleep(400);
            return true;
        }

        public override void SetCustomLimits(List<CustomLimitsSettings> listCustomLimits)
        {
            Thread.Sleep(400);
        }

        public override bool StringCurrentModuleExists()
        {
            Thread.Sleep(300);
            return true;
        }

        public override bool StringVoltageModuleExists()
        {
            Thread.Sleep(300);
            return true;
        }

        /// <summary>
        /// Eleven bytes: three fixed header bytes, the value 1 as {1, 0, 0}, the offset in three
        /// bytes (0 once zeroed) and CR LF.
        /// </summary>
        public override byte[] GetOffsetValue()
        {
            Thread.Sleep(300);
            double offset = BVR11DemoResults.getRandomNumber(0.0, 2.0);
            if (_offsetZeroed)
                offset = 0;

            List<byte> list = new List<byte>() { 0x52, 0x5A, 0x47 };
            list.AddRange(numToByteSequence3(1));
            list.AddRange(numToByteSequence3(offset));
            list.AddRange(new byte[] { 0x0D, 0x0A });
            return list.ToArray();
        }

        /// <summary>
        /// Sets the zeroed flag for GetOffsetValue and keeps the coefficient that GetCalibCoeff
        /// returns.
        /// </summary>
        public override string SetOffsetZero(double offset)
        {
            string result = "OK";
            _offsetZeroed = true;
            _calibCoeff = offset;
            Thread.Sleep(400);
            return result;
        }

        public override double GetCalibCoeff()
        {
            Thread.Sleep(300);
            return _calibCoeff;
        }

        public override void StartCPMeasurment()
        {
            Thread.Sleep(200);
        }

        public override string StopIMeasurement()
        {
            Thread.Sleep(200);
            return "OK";
        }

        public override string ProcitajOdgovor()
        {
            Thread.Sleep(100);
            return "OK";
        }

        public override bool Reconnect()
        {
            Thread.Sleep(300);
            return true;
        }

    }
}
