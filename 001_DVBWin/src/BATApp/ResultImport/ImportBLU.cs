using System;
using System.Collections.Generic;
using System.Linq;
using Nini.Config;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using System.Globalization;
using ZALRINIA.Aplikacija.BATApp.Resources;
using ZALRINIA.Aplikacija.BATApp.ResultImport.BVS;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.ResultExport.TableClasses;

namespace ZALRINIA.Aplikacija.BATApp.ResultImport
{
    /// <summary>
    /// Reads a BLU results file (ini layout) into samples, test settings and the header tables of
    /// the results page.
    /// </summary>
    public static class ImportBLU
    {
        /// <summary>
        /// Add cell voltages from config file to given results
        /// </summary>
        /// <param name="configSrc">Config file</param>
        /// <param name="results">Results object to updtate (samples are added)</param>
        /// <returns>Returns updated results</returns>
        public static Results getSamplesFromConfigFile(IniConfigSource configSrc, Results results)
        {
            // These four placeholder entries are used only if CP/BLU_Current is missing, and then
            // is_cp stays false and cbl is never indexed.
            string[] cbl = new string[4];
            IConfig config_results = configSrc.Configs["Results"];
            // Only Voltage is checked; Current, Capacity, Time, Power and Resistance are read
            // unconditionally, so all of them must be present whenever Voltage is.
            bool contains_cbl = config_results.Contains("Voltage");
            bool is_cp = false;
            if (contains_cbl)
            {
                string[] voltages = config_results.Get("Voltage").Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                string[] currents = config_results.Get("Current").Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                string[] capacities = config_results.Get("Capacity").Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                string[] times = config_results.Get("Time").Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                string[] powers = config_results.Get("Power").Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                string[] resistances = config_results.Get("Resistance").Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                if (config_results.Contains("CP/BLU_Current"))
                {
                    cbl = config_results.Get("CP/BLU_Current").Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    is_cp = true;
                }
                // The first sample is forced to 00:00:00 so the series always starts at zero. Time
                // must therefore have at least one entry.
                times[0] = "00:00:00";
                // The loop count comes from Voltage. Every other list, including CP/BLU_Current
                // when present, needs at least as many entries or indexing throws.
                for (int i = 0; i < voltages.Length; i++)
                {
                    double voltage = Convert.ToDouble(voltages[i], CultureInfo.InvariantCulture);
                    double current = Convert.ToDouble(currents[i], CultureInfo.InvariantCulture);
                    double capacity = Convert.ToDouble(capacities[i], CultureInfo.InvariantCulture);
                    double power = Convert.ToDouble(powers[i], CultureInfo.InvariantCulture);
                    double resistance = Convert.ToDouble(resistances[i], CultureInfo.InvariantCulture);
                    DateTime time = DateTime.Today;
                    // Each "h:m:s" entry is added to today's midnight, so samples carry today's
                    // date. For example, "01:30:05" becomes today 01:30:05, and "25:00:00" rolls
                    // over to tomorrow 01:00:00.
                    time = time.Add(new TimeSpan(Convert.ToInt32(times[i].Split(new char[] { ':' })[0]), Convert.ToInt32(times[i].Split(new char[] { ':' })[1]), Convert.ToInt32(times[i].Split(new char[] { ':' })[2])));
                    // Without CP/BLU_Current, the CP current of every sample is 0.
                    SampleBLU s = is_cp ? new SampleBLU(time, voltage, current, Convert.ToDouble(cbl[i], CultureInfo.InvariantCulture), power, resistance, capacity) : new SampleBLU(time, voltage, current, 0, power, resistance, capacity);
                    results.BLU_AddSample(s);
                }
            }
            return results;
        }
        /// <summary>
        /// Gets profile data from the config file
        /// </summary>
        /// <param name="configSrc">Config file</param>
        /// <returns>Times and values read, for profile setting</returns>
        public static List<string[]> getProfileValuesFromConfigFile(IniConfigSource configSrc)
        {
            IConfig config_settings = configSrc.Configs["Settings"];
            List<string[]> parameters = new List<string[]>();
            string times = config_settings.Get("Vrijeme");
            string values = config_settings.Get("Vrijednosti");
            // A missing value list or the literal "0_0" means no profile, and an empty list is
            // returned.
            if (values != null && values != "0_0")
            {
                string[] _times = times.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                string[] _values = values.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                // A single value also gives an empty list. Each row is {start, end, value, value},
                // with the first row starting at "0". For example, Vrijeme "10_20" and Vrijednosti
                // "5_6" give {"0","10","5","5"} and {"10","20","6","6"}. Vrijeme needs at least as
                // many entries as Vrijednosti.
                if (_values.Length > 1)
                {
                    parameters.Add(new string[] { "0", _times[0], _values[0], _values[0] });
                    for (int i = 1; i < _values.Length; i++)
                        parameters.Add(new string[] { _times[i - 1], _times[i], _values[i], _values[i] });
                }
            }
            return parameters;
        }
        /// <summary>
        /// Updates the test settings, after loading the file
        /// </summary>
        /// <param name="configSrc">Config file read</param>
        /// <param name="settings">Test settings to update</param>
        /// <param name="settings_table">Test settings to display on results page</param>
        /// <param name="import">Is this an import of a results file</param>
        public static System.Tuple<TestSettings, TestSettings2> updateTestSettings(IniConfigSource configSrc, TestSettings settings, TestSettings2 settings_table, bool import)
        {
            IConfig config_settings = configSrc.Configs["Settings"];
            // On import, the caller's Cell_number, Cell_min and Cell_max are kept, but String_max
            // below still uses them.
            if (!import)
            {
                settings.Cell_number = Convert.ToDouble(config_settings.Get("Num"), CultureInfo.InvariantCulture);
                settings.Cell_min = Convert.ToDouble(config_settings.Get("CEndV"), CultureInfo.InvariantCulture);
                string mode = config_settings.Get("C.Voltage");
                settings.Cell_max = getMaxCell(mode);
            }
            // Only the exact text "1" enables warning limits. Anything else, including a failed
            // read, disables them.
            try
            {
                if (config_settings.Get("WarningLimits") == "1" )
                {
                    settings.Warning_limits = true;
                }
                else {
                    settings.Warning_limits = false;
                }
                
            }
            catch { settings.Warning_limits = false; }
            settings.Capacity_min = Convert.ToDouble(config_settings.Get("EndCapacity"), CultureInfo.InvariantCulture);
            settings.String_min = Convert.ToDouble(config_settings.Get("SEndV"), CultureInfo.InvariantCulture);
            settings.String_warn = Convert.ToDouble(config_settings.Get("SAlarmV"), CultureInfo.InvariantCulture);
            // This must come after Cell_max and Cell_number are set. For example, 1.2 V cells give
            // 1.7 V each, so 10 cells give 17 V.
            settings.String_max = settings.Cell_max * settings.Cell_number;
            // EndTime may be "h:m" or "h:m:s". For example, "2:30" gives Time_min 9000 s and
            // Time_warn 8100 s, which is 90 %.
            string _time = config_settings.Get("EndTime").Replace(" ", "");
            int seconds = 0;
            if (_time.Split(new char[] { ':' }).Length > 2)
            {
                seconds = Convert.ToInt32(_time.Split(new char[] { ':' })[2]);
            }
            TimeSpan timeSpan = new TimeSpan(Convert.ToInt32(_time.Split(new char[] { ':' })[0]), Convert.ToInt32(_time.Split(new char[] { ':' })[1]), seconds);
            settings.Time_min = timeSpan.TotalSeconds;
            settings.Time_warn = timeSpan.TotalSeconds * 0.9;
            string disch_mode = config_settings.Get("Mode");
            // TypeTest must be present. CC_load is set only for CP tests and otherwise keeps its
            // previous value.
            if (config_settings.Get("TypeTest").Contains("CP"))
            {
                string load = config_settings.Get("TypeOfCCMode");
                if (load.Contains("Load") || load.Contains("load"))
                {
                    settings.CC_load = true;
                }
                else
                {
                    settings.CC_load = false;
                }
                settings.CC_mode = true;
            }
            else
            {
                settings.CC_mode = false;
            }
            settings = readMode(settings, disch_mode);
            settings.Test_value = Convert.ToDouble(config_settings.Get("Current"), CultureInfo.InvariantCulture);
            string limits = "";
            try
            {
                limits = config_settings.Get("TypeofLimits");
            }
            catch { }
            // A missing or empty TypeofLimits counts as automatic limits. The same rule is
            // repeated in updateTablesSettingsInfo, so keep the two in step.
            if (limits == null) { limits = ""; }
            if (limits.Contains("Auto") || limits == "")
            {
                settings.Auto_limits = true;
            }
            else
            {
                settings.Auto_limits = false;
            }
            settings_table.Battery_voltage = config_settings.Get("C.Voltage");
            settings_table.Cell_voltage_monitoring_mode = "Manual";
            return new Tuple<TestSettings,TestSettings2> (settings, settings_table);
        }
        /// <summary>
        /// Updates the header for the results page, and results info
        /// </summary>
        /// <param name="configSrc">Config file read</param>
        /// <param name="test_settings">Test settings for results page</param>
        /// <param name="test_info">Test info for results page</param>
        public static System.Tuple<TestSettings2,TestInfo> updateTablesSettingsInfo(IniConfigSource configSrc, TestSettings testSettings, TestSettings2 test_settings, TestInfo test_info)
        {
            IConfig config_settings = configSrc.Configs["Settings"];
            // Uses the same limits rule as updateTestSettings: missing, empty or containing "Auto"
            // means automatic.
            string limits = "";
            try
            {
                limits = config_settings.Get("TypeofLimits");
            }
            catch { }
            if (limits == null) { limits = ""; }
            test_settings.Battery_voltage = config_settings.Get("C.Voltage");
            if (limits.Contains("Auto") || limits == "")
            {
                test_settings.Cell_voltage = config_settings.Get("C.Voltage");
            }
            if (limits.Contains("Auto") || limits == "")
            {
                // Cell_number and Cell_min are taken from testSettings, so these must already be
                // filled, for example by updateTestSettings.
                test_settings.Number_of_cells = testSettings.Cell_number.ToString();
            }
            test_settings.Test_mode = config_settings.Get("TypeTest");
            if (test_settings.Test_mode.Contains("Parallel"))
            {
                test_settings.Number_of_devices = config_settings.Get("DeviceNumbers");
            }
            test_settings.Discharge_mode = config_settings.Get("Mode");
            test_settings.Test_value = config_settings.Get("Current").Replace(',', '.');
            if (limits.Contains("Auto") || limits == "")
            {
                test_settings.Cell_end_voltage = testSettings.Cell_min.ToString();
                test_settings.Cell_warning_voltage = config_settings.Get("CAlarmV");
                // Cell_warn is assigned only here, and only under automatic limits.
                testSettings.Cell_warn = Convert.ToDouble(config_settings.Get("CAlarmV"), CultureInfo.InvariantCulture);
            }
            test_settings.String_end_voltage = config_settings.Get("SEndV");
            test_settings.String_end_capacity = config_settings.Get("EndCapacity");
            test_settings.Discharge_end_time = config_settings.Get("EndTime").Replace(" ", "");
            TimeSpan ts = new TimeSpan(0, 0, 0);
            // The warning time is 90 % of EndTime, truncated to whole seconds. For example,
            // "02:30:00" gives "02:15:00". If EndTime does not parse, Discharge_warning_time is
            // left unchanged.
            if (TimeSpan.TryParse(test_settings.Discharge_end_time, CultureInfo.InvariantCulture, out ts))
            {
                TimeSpan warn = new TimeSpan(0, 0, (int)(ts.TotalSeconds* 0.9));
                test_settings.Discharge_warning_time = warn.ToString(@"hh\:mm\:ss");
            }
            test_settings.String_warning_voltage = config_settings.Get("SAlarmV");
            if (test_settings.Test_mode.Contains("CP"))
            {
                test_settings.Measuring_method = config_settings.Get("TypeOfCCMode");
                test_settings.Measuring_range = config_settings.Get("CPRange");
                test_settings.CP_measuring_offset = config_settings.Get("Offset");
            }
            test_info.Date_and_time = config_settings.Get("Date_Time");
            test_info.Device1 = config_settings.Get("Firmware");
            test_info.Firmware_version = config_settings.Get("Firmware");
            // A new DeviceData is created on every call. AppVersion and SerialNumber are optional,
            // and DeviceName falls back to "BLU".
            test_info.BLU_DeviceData = new DeviceData(null, null, null, null);
            test_info.BLU_DeviceData.FirmwareVersion = config_settings.Get("Firmware");
            if (config_settings.Contains("AppVersion"))
            {
                test_info.BLU_DeviceData.SBC_Version = config_settings.Get("AppVersion");
            }
            if (config_settings.Contains("SerialNumber"))
            {
                test_info.BLU_DeviceData.SerialNumber = config_settings.Get("SerialNumber");
            }
            if (config_settings.Contains("DeviceName"))
            {
                test_info.BLU_DeviceData.DeviceName = config_settings.Get("DeviceName");
            }
            else
            {
                test_info.BLU_DeviceData.DeviceName = "BLU";
            }
            return new Tuple<TestSettings2,TestInfo> (test_settings, test_info);

        }
        /// <summary>
        /// Gets maximum cell voltage based on the cell mode
        /// </summary>
        public static double getMaxCell(string cellVoltage)
        {
            // Only these exact strings match. Any other text, such as "1.20", returns 0. For 2, 6,
            // 12 and 24 the maximum is 1.175 × nominal, for example 12 × 1.175 = 14.1.
            double max = 0;
            switch (cellVoltage)
            {
                case "1.2":
                    max = 1.7;
                    break;
                case "2":
                    max = 2.35;
                    break;
                case "6":
                    max = 7.05;
                    break;
                case "12":
                    max = 14.1;
                    break;
                case "24":
                    max = 28.2;
                    break;
            }
            return max;
        }
        /// <summary>
        /// Sets the type of discharge based on config file
        /// </summary>
        /// <param name="testSettings">Test settings to read into</param>
        /// <param name="_disch_mode">Discharge mode read from config file</param>
        /// <returns>Updated test settings</returns>
        public static TestSettings readMode(TestSettings testSettings, string _disch_mode)
        {
            TestSettings tS = testSettings;
            tS.Discharge_mode = _disch_mode;
            // Matching order decides the result: "current" wins over "power", and anything else
            // becomes type 3. Only lowercase or capitalised spellings match.
            if (_disch_mode.Contains("current") || _disch_mode.Contains("Current"))
            {
                tS.Discharge_type = 1;
            }
            else if (_disch_mode.Contains("power") || _disch_mode.Contains("Power"))
            {
                tS.Discharge_type = 2;
            }
            else
            {
                tS.Discharge_type = 3;
            }
            // Only lowercase "profile" sets Profile_mode, and it is never reset to false here.
            if (_disch_mode.Contains("profile"))
            {
                tS.Profile_mode = true;
            }
            return tS;
        }
    }
}
