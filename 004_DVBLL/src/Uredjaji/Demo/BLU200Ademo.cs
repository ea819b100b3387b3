/*
 * Plays the part of a BLU discharge unit: most commands only sleep and answer "OK", and the
 * measurement replies are computed from the class's own state. SendParametarsToBLU stores the test
 * type, test value and profile flag. SendProfile(DataTable) can add a table of time and value
 * points. SetModeCP and DefineMaster switch an extra current field on and off. StartTest resets
 * the test clock. After that, each getResponse call moves the clock on one second and builds a
 * sample line with time, voltage and current from the stored values. PauseTest and ContinueTest
 * write the base _pauseTime, and ContinueTest uses the same elapsed clock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using ZALRINIA.BLL.Uredjaji.Demo.DownloadData;

namespace  ZALRINIA.BLL.Uredjaji.Demo
{

    public class BLU200Ademo : BLU
    {

        /// <summary>
        /// Set by SetZeroOffset and cleared by SetRangeCP; while it is set, getVoltageResponse
        /// reports a current of 0.
        /// </summary>
        bool _offsetZeroed;
        /// <summary>
        /// Counts getResponse calls while cc_mode is on; on the tenth call a new cc_current is
        /// drawn and the count returns to 0.
        /// </summary>
        int countRandom = 0;
        /// <summary>
        /// getResponse takes voltage down from this value by 141/47 = 3 V for each rounded minute
        /// of elapsed test time.
        /// </summary>
        private double _startVoltage = 141.0;
        /// <summary>
        /// Sent in the extra field until the tenth cc_mode sample replaces it.
        /// </summary>
        private double cc_current = 0.5;

        /// <summary>
        /// Elapsed test time: StartTest sets it to zero, each getResponse call adds one second, and
        /// ContinueTest copies it into _pauseTime.
        /// </summary>
        private TimeSpan _startTime;
        /// <summary>
        /// Time of day of the first getResponse after StartTest; a zero value means it has not been
        /// taken yet.
        /// </summary>
        private TimeSpan _firstSample;

        /// <summary>
        /// Kept in step with _valueProfile: the time and value at the same index form one profile
        /// point, and new points are appended to the ones already stored.
        /// </summary>
        private List<TimeSpan> _timesProfile = new List<TimeSpan>();
        private List<double> _valueProfile = new List<double>();
        private double testValue;
        /// <summary>
        /// Raw test type from SendParametarsToBLU, without the +3 added for profiles: 1 gives
        /// constant current, 2 constant power (in kW) and 3 constant resistance in getResponse.
        /// </summary>
        private int discharge_type;
        private bool cc_mode;

        private bool profile;

        public BLU200Ademo(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
            // Fixed struja_ settings for this model; the India version changes only struja_143_260
            // (75 instead of 70).
            this.struja_0_10 = 60.0;
            this.struja_10_20 = 120.0;
            this.struja_20_30 = 240.0;
            this.struja_30_40 = 240.0;
            this.struja_40_60 = 240.0;
            this.struja_60_72 = 210.0;
            this.struja_72_90 = 130.0;
            this.struja_90_130 = 130.0;
            this.struja_130_143 = 140.0;
            if (!DeviceSettings.Default.IndiaVersion)
            {
                this.struja_143_260 = 70.0;
                this.struja_260_300 = 70.0;
            }
            else
            {
                this.struja_143_260 = 75;
                this.struja_260_300 = 70.0;
            }


            this.Umax = 300.0;
            this.podrzava_profile = true;
            this.podrzava_parallel = true;
            this.maxPower = 19700;
            this.DEMO = true;
        }

        public override void setDeviceInfo()
        {
            bool enabled = false;

            
            if (Tip.SBCVersion.StartsWith("2."))
            {
                enabled = true;
                double number = 0;
                if (double.TryParse(Tip.SBCVersion.Replace(".", ""), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out number))
                {
                    if (number > 2060)
                    {
                        StatusCheckImplemented = true;
                    }


                    // Checked after the >2060 test so it can override it: "2.06.105" gives 206105,
                    // which first turns the flag on and then off again.
                    if (number >= 206100 && number <= 206114)
                    {
                        StatusCheckImplemented = false;
                    }
                }
                
            }
            else if (Tip.SBCVersion.StartsWith("1.0.9"))
            {
                enabled = true;
            }
            else
            {
                enabled = false;
            }

            this.ProfileRegulatorImplemented = enabled;

        }

        /// <summary>
        /// Turns each row (start s, end s, start value, end value) into profile points for
        /// getProfileValue, and always returns true after 800 ms. Rounding of the points depends on
        /// discharge_type, so SendParametarsToBLU has to be called first for it to take effect.
        /// </summary>
        public override bool SendProfile(DataTable dt)
        {
            profile = true;
            bool result = false;
            string message = "PROF";
            foreach (DataRow dr in dt.Rows)
            {
                // Equal start and end values make one point at the start second, with a comma
                // decimal separator turned into a dot.
                if (dr[2].ToString() == dr[3].ToString())
                {
                    _timesProfile.Add(new TimeSpan(0, 0, Convert.ToInt32(dr[0])));
                    string value = dr[2].ToString();
                    value = value.Replace(",", ".");
                    _valueProfile.Add(Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    int start = Convert.ToInt32(dr[0]);
                    int end = Convert.ToInt32(dr[1]);
                    
                    // Ramp rows are sampled every 5 s from start up to, but not including, end.
                    // For example 0–20 s from 10 to 30 gives points at 0, 5, 10 and 15 s with
                    // values 10, 15, 20 and 25.
                    for (int i = start; i < end; i+=5)
                    {
                        double top = Convert.ToDouble(dr[3], System.Globalization.CultureInfo.InvariantCulture);
                        double bottom = Convert.ToDouble(dr[2], System.Globalization.CultureInfo.InvariantCulture);
                        double value = (double)(((top - bottom) * (i - start)) / (end - start)) + bottom;

                        if (discharge_type == 1)
                            value = Math.Round(value, 1);
                        else
                            value = Math.Round(value, 2);
                        _timesProfile.Add(new TimeSpan(0, 0, i));
                        _valueProfile.Add(value);
                    }
                }
                // Each row is written as four underscore-joined fields ending in ";", with commas
                // replaced by dots. The whole message is framed by "PROF" and "E".
                message += dr[0].ToString().Replace(',', '.') + "_" + dr[1].ToString().Replace(',', '.') + "_" + dr[2].ToString().Replace(',', '.') + "_" + dr[3].ToString().Replace(',', '.') + ";";
            }

            message += "E";
            Thread.Sleep(300);
            Thread.Sleep(500);
            if ("OK".Contains("OK"))
            {
                result = true;
            }

            return result;

        }

        /// <summary>
        /// Returns the value of the last point whose time is strictly before _span, or 0 if there
        /// is none. With points at 0, 5 and 10 s, a span of 7 s gives the 5 s value. A span of
        /// exactly 5 s still gives the 0 s value, and a span of 0 gives 0.
        /// </summary>
        public double getProfileValue(TimeSpan _span)
        {
            double returnValue = 0;
            int index = _timesProfile.FindLastIndex((p) => { return p < _span;});

            if (index != -1)
            {
                returnValue = _valueProfile[index];
            }

            return returnValue;
        }

        /// <summary>
        /// Only builds the same framed message and returns true after 800 ms. No points are stored,
        /// so getResponse keeps using the stored testValue.
        /// </summary>
        public override bool SendProfile(List<string[]> _values)
        {
            bool result = true;
            string message = "PROF";
            foreach (String[] dr in _values)
            {
                message += dr[0].ToString().Replace(',', '.') + "_" + dr[1].ToString().Replace(',', '.') + "_" + dr[2].ToString().Replace(',', '.') + "_" + dr[3].ToString().Replace(',', '.') + ";";
            }

            message += "E";
            Thread.Sleep(300);
            Thread.Sleep(500);
            return result;
        }

        /// <summary>
        /// Stores test_value, test_type and profile for getResponse and always returns "OK". The
        /// composed message has the fields in argument order, joined by "_", with hours, minutes
        /// and seconds as two digits.
        /// </summary>
        public override string SendParametarsToBLU(double cell_voltage, double cell_number, int test_type, bool profile, double test_value,
            double string_end_v, double string_war_v, int end_h, int end_m, double capacity_end, bool alarm, int end_s, double warnTime)
        {

            testValue = test_value;
            discharge_type = test_type;
            this.profile = profile;
            string result = "OK";

            // The +3 only changes the type written into the message; discharge_type already holds
            // the raw value.
            if (profile)
                test_type += 3;


            string message = cell_voltage.ToString().Replace(',', '.') + "_";
            message += cell_number + "_";
            message += test_type + "_";
            message += test_value.ToString().Replace(',', '.') + "_";
            message += string_end_v.ToString().Replace(',', '.') + "_";
            message += string_war_v.ToString().Replace(',', '.') + "_";
            message += end_h.ToString("00") + "_";
            message += end_m.ToString("00") + "_";
            message += capacity_end.ToString().Replace(',', '.') + "_";
            if (alarm)
                message += "1" + "_";
            else
                message += "0" + "_";

            message += end_s.ToString("00");
            Thread.Sleep(600);

            return result;


        }

        public override string SetSingleMode()
        {
            string double_result = "OK";
            Thread.Sleep(200);
            return double_result;

        }

        /// <summary>
        /// The zeroed flag makes later getVoltageResponse replies report 0 A.
        /// </summary>
        public override string SetZeroOffset()
        {
            string double_result = "OK";

            _offsetZeroed = true;
            Thread.Sleep(300);
            return double_result;


        }


        public override string SetCCMode()
        {
            string double_result = "OK";
            Thread.Sleep(300);
            return double_result;
        }

        /// <summary>
        /// Turns on the fourth, cc_current field in getResponse lines; DefineMaster turns it off.
        /// </summary>
        public override string SetModeCP(bool ON, bool struja_tereta)
        {
            string result = "OK";

            Thread.Sleep(50);
            cc_mode = true;
            Thread.Sleep(300);
            return result;
        }

        /// <summary>
        /// Clears the zero-offset flag, so getVoltageResponse returns random current again.
        /// </summary>
        public override void SetRangeCP(int range)
        {
            Thread.Sleep(50);
              _offsetZeroed = false;
        }


        public override string DefineMaster(string slaveNum)
        {
            cc_mode = false;
            string result = "OK";
            Thread.Sleep(50);
            Thread.Sleep(200);
            return result;
        }

        public override void ClearBuffer()
        {
            Thread.Sleep(50);
        }



        /// <summary>
        /// Reading below −300 gives Inverted. Reading from −300 up to 0 (not inclusive) gives no
        /// error and false. Reading from 0 up to 300 gives NotConnected. Reading of 300 or more
        /// returns true. An exception gives Communication. The demo reading of 19250 always lands
        /// in the true branch.
        /// </summary>
        public override bool CheckPolarisation(double voltagePolarisationCheck, out ErrorType error)
        {
            bool return_value = false;
            error = ErrorType.None;
            try
            {
                double returned_value = Get_Polarization();
                if (returned_value < 0.0)
                {
                    if (Math.Abs(returned_value) > 300.0)
                    {
                        error = ErrorType.Inverted;
                    }
                }
                else if (returned_value >= 0.0)
                {
                    if (returned_value >= 300.0)
                    {
                        return_value = true;
                    }
                    else
                    {
                        error = ErrorType.NotConnected;
                    }
                }
            }
            catch (Exception)
            {
                error = ErrorType.Communication;

            }
            return return_value;

        }

        /// <summary>
        /// Parses the last non-empty CR/LF-separated line with invariant culture; if the parse
        /// fails, 0.0 is returned.
        /// </summary>
        public override double Get_Polarization()
        {
            double return_value = 0.0;
            Thread.Sleep(400);
            string[] pom = "19250\r\n".Split(new string[] { CR_LF }, StringSplitOptions.RemoveEmptyEntries);
            double.TryParse(pom[pom.Length - 1], System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out return_value);
            return return_value;


        }

        public override string GetVoltage()
        {
            Thread.Sleep(20);

            return "";
        }

        /// <summary>
        /// Returns "voltage_attempt_current_status" with CR/LF: a fixed 141 V, attempt 1, a random
        /// current from 0 to 6 A (or 0 once zeroed), and status 1.
        /// </summary>
        public override string getVoltageResponse()
        {
            Thread.Sleep(600);
            double voltage = _startVoltage;
            int pokusaj = 1;
            double current = BVR11DemoResults.getRandomNumber(0.0, 6.0);
            if (_offsetZeroed)
                current = 0;
            
            int status = 1;
           

            return fixDouble(voltage) + "_" + pokusaj + "_" + fixDouble(current) + "_" + status + "\r\n";
        }

        public override string EnterParallelMode()
        {
            Thread.Sleep(200);
            return "OK";
        }

        public override string SendResumeSettings(int _sampleId, int time_h, int time_m, int time_s, int _profileId, double _capacity)
        {
            string result = "OK";
            Thread.Sleep(300);
            return result;

        }

        public override void DisconnectDVBWin()
        {
            Thread.Sleep(200);
        }

        public override void PauseTest(TimeSpan _pausedTime)
        {
            Thread.Sleep(100);
            _pauseTime = _pausedTime;
        }

        public override void ContinueTest()
        {
            Thread.Sleep(100);
            _pauseTime = _startTime;
        }
        public override void SendStatusCheck()
        {
            Thread.Sleep(200);


        }

        /// <summary>
        /// Only the original value text is used, with a comma decimal separator accepted. It
        /// becomes the new testValue for the following samples unless a profile overrides it.
        /// </summary>
        public override void SetParametersAfterSet(int mode, string new_value, int trajanje_testa, string vrijednost_orig)
        {
            testValue = Convert.ToDouble(vrijednost_orig.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            Thread.Sleep(200);
        }

        /// <summary>
        /// Takes the new test value, sends "CONT" and returns true, because the fixed "OK" response
        /// always passes the check.
        /// </summary>
        public override bool SetParametersAftersPause(int mode, string new_value, double end_voltage, double alarm_voltage, string text_value, double cellEndVoltage)
        {
            bool result = false;

            testValue = Convert.ToDouble(text_value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);

            string response = "OK";
            Thread.Sleep(500);
            if (response.Contains("OK"))
            {
                PosaljiKomandu("CONT");
                result = true;
            }
            return result;

        }

        public override void StopCooling()
        {
            Thread.Sleep(200);
        }

        public override void PosaljiKomandu(string komanda)
        {
            Thread.Sleep(200);
           
        }

        public override string ProcitajOdgovor()
        {
            return "";

        }

        /// <summary>
        /// Makes one sample line each call. The clock advances one second per call, not by wall
        /// time. With a profile loaded, testValue follows the profile at that time.
        /// </summary>
        public override string getResponse(bool tolerate)
        {
            if (_firstSample.TotalSeconds == 0)
                _firstSample = DateTime.Now.TimeOfDay;

            // DateTime minus the TimeSpan keeps the millisecond part of the time since the first
            // sample, so the wait is from 0 to 999 ms.
            Thread.Sleep((DateTime.Now - _firstSample).Millisecond);

            _startTime = _startTime.Add(new TimeSpan(0, 0, 1));

            // step is 141/47 = 3. TotalMinutes is rounded half-to-even: after 30 calls, 0.5 min
            // rounds to 0 and gives 141 V; after 31 calls, it rounds to 1 and gives 138 V.
            double step = _startVoltage / (double)47;
            double voltage = Math.Round(_startVoltage - (Math.Round(_startTime.TotalMinutes)) * step,2);
            double current = 0;

            
            

            if (profile && _timesProfile.Count > 0)
            {
                testValue = getProfileValue(_startTime);
            }
            // Current comes from the stored type. For example constant power with 10 kW at 135 V
            // gives 10000/135 ≈ 74.07 A. Any type other than 1, 2 or 3 leaves current at 0.
            switch (discharge_type)
            {
                case 1: //cc
                    current = testValue;
                    break;
                case 2:// cp
                    current = (testValue * 1000) / voltage;
                    break;
                case 3: // cr
                    current = voltage / testValue;
                    break;
            }


            string message = "";
            string time = _startTime.ToString("hh\\:mm\\:ss");


            // Line format is "M" + hh:mm:ss + "_voltage_current", with dots as decimal separators.
            message = "M" + time + "_" + fixDouble(voltage) + "_" + fixDouble(current);

            
            // The random cc_current range is from current/2 − 3 (not below 0) up to current/2. For
            // example 20 A gives 7 to 10 A, and 4 A gives 0 to 2 A.
            double min = current/2 - 3;
            if (min <= 0)
                min = 0;
            if (cc_mode)
            {
                countRandom++;
                if (countRandom > 9)
                {
                    cc_current = BVR11DemoResults.getRandomNumber(min, current / 2);
                    countRandom = 0;

                }
                message += "_" + fixDouble(cc_current);

            }

            message += CR_LF;

            return message;

        }

        /// <summary>
        /// Both clocks must be reset before sampling; a zero _firstSample makes the next
        /// getResponse take a new time of day.
        /// </summary>
        public override void StartTest()
        {
            _startTime = new TimeSpan(0, 0, 0);
            _firstSample = new TimeSpan(0, 0, 0);
            Thread.Sleep(400);
        }

        public override void StopTest()
        {
            Thread.Sleep(200);
        }

        public override void StopAutomaticTest()
        {
            Thread.Sleep(300);
        }

        public override string CheckSlaveNum(string slaveNum)
        {
            string result = "OK";
            Thread.Sleep(200);
            return result;
        }

        /// <summary>
        /// Formats with the current culture, then turns a comma into a dot so replies always use
        /// "." as the decimal separator.
        /// </summary>
        public string fixDouble(double number)
        {
            return number.ToString().Replace(',', '.');
        }

        public override void BLU_SendStatusCheck()
        {
            Thread.Sleep(200);
        }

    }
}
