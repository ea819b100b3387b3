/*
 * Defines the serializable records kept with a battery test result. SampleBLU holds one
 * timestamped row of readings. TestInfo holds descriptive site, battery, company and device text
 * plus report header options. TestSettings holds the numeric limits, modes and cell layout used
 * for the test, and TestSettings2 holds settings as display strings. DisplayName attributes supply
 * human labels to components that read them, such as a property grid. TestSettings keeps its cell
 * layout in step through its setters, and deserialization hooks fill in defaults before stored
 * values are applied.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using CommonLayer.BVR;
using ZALRINIA.Aplikacija.BATApp.ResultExport.SettingsFiles;
using CommonLayer.Database.ResultExport;
using CommonLayer.Database;
using CommonLayer;
using ZALRINIA.Aplikacija.BATApp.ResultExport.TableClasses;


namespace ZALRINIA.Aplikacija.BATApp.ResultExport
{
    /// <summary>
    /// One measurement sample: the electrical readings taken at Sample_time. Neither constructor
    /// sets Sample_id, so it stays 0 unless it is assigned afterwards.
    /// </summary>
    [Serializable]
    public class SampleBLU
    {
        public int Sample_id
        { get; set; }
        public DateTime Sample_time
        { get; set; }
        public Double Current
        { get; set; }
        public Double ClampCurrent
        { get; set; }
        public Double Voltage
        { get; set; }
        public Double Power
        { get; set; }
        public Double Resistance
        { get; set; }
        public Double Capacity
        { get; set; }
        /// <summary>
        /// Public parameterless constructor, which lets XmlSerializer and similar serializers
        /// create instances; every property keeps its type default (0, or DateTime.MinValue for
        /// Sample_time).
        /// </summary>
        public SampleBLU()
        {

        }
        /// <summary>
        /// Copies each argument onto its property. The parameter order is time, voltage, current,
        /// clamp current, power, resistance, capacity, which differs from the order the properties
        /// are declared in, so callers must pass voltage before current.
        /// </summary>
        public SampleBLU(DateTime _sample_time, Double voltage, Double current, Double clampCurrent, Double power, Double resistance, Double capacity)
        {
            this.Sample_time = _sample_time;
            this.Voltage = voltage;
            this.Current = current;
            this.ClampCurrent = clampCurrent;
            this.Power = power;
            this.Resistance = resistance;
            this.Capacity = capacity;
        }
    }

    /// <summary>
    /// Descriptive data for one test: station, battery, ambient conditions, manufacturer, company,
    /// operators and software or firmware versions, all held as preformatted strings rather than
    /// typed values. The four DeviceData references start as null and must be assigned before they
    /// are read.
    /// </summary>
    [Serializable]
    public class TestInfo
    {
        [DisplayName("Station name")]
        public string Station_name { get; set; }
        [DisplayName("Location")]
        public string Location { get; set; }
        [DisplayName("Battery name")]
        public string Battery_name { get; set; }
        [DisplayName("Battery type")]
        public string Battery_type { get; set; }
        [DisplayName("Battery code")]
        public string Battery_code { get; set; }

        [DisplayName("Date and Time")]
        public string Date_and_time { get; set; }
        [DisplayName("Ambient temp")]
        public string Ambient_temp { get; set; }
        [DisplayName("Humidity")]
        public string Humidity { get; set; }
        [DisplayName("Pressure")]
        public string Pressure { get; set; }

        [DisplayName("Manufacturer")]
        public string Manufacturer { get; set; }
        [DisplayName("Manufacturing date")]
        public string Manufacturing_date { get; set; }
        [DisplayName("Model")]
        public string Model { get; set; }
        [DisplayName("Commisioning date")]
        public string Commisioning_date { get; set; }
        [DisplayName("Type")]
        public string Type { get; set; }
        [DisplayName("Nominal cell capacity [Ah]")]
        public string Nominal_cell_capacity { get; set; }
        [DisplayName("Battery serial number")]
        public string Battery_serial_number { get; set; }
        [DisplayName("Note")]
        public string Note { get; set; }

        [DisplayName("Company name")]
        public string Company_name { get; set; }
        [DisplayName("Address")]
        public string Address { get; set; }
        [DisplayName("E-mail")]
        public string E_mail { get; set; }
        [DisplayName("Telephone number")]
        public string Telephone_number { get; set; }
        [DisplayName("Department")]
        public string Web_page { get; set; }
        [DisplayName("Operator(s) name")]
        public string Operators_name { get; set; }
        [DisplayName("Supervisor name")]
        public string Supervisor_name { get; set; }

        [DisplayName("Device 1")]
        public string Device1 { get; set; }
        [DisplayName("Device 2")]
        public string Device2 { get; set; }
        [DisplayName("Device 3")]
        public string Device3 { get; set; }
        [DisplayName("Device 4")]
        public string Device4 { get; set; }
        [DisplayName("Device 5")]
        public string Device5 { get; set; }
        [DisplayName("DV-B Win version")]
        public string DV_B_Win_version { get; set; }
        [DisplayName("Firmware version")]
        public string Firmware_version { get; set; }

        /// <summary>
        /// Has no DisplayName label. The constructor sets it to an empty string, while every other
        /// string property starts as null.
        /// </summary>
        public string SBC_last_message { get; set; }

        public DeviceData BLU_DeviceData { get; set; }
        public DeviceData BVR_DeviceData { get; set; }
        public DeviceData BVS_DeviceData { get; set; }
        public DeviceData IBAR_DeviceData { get; set; }

        /// <summary>
        /// A public field rather than a property, created eagerly so a newly built TestInfo already
        /// carries disabled, empty header options.
        /// </summary>
        public ReportHeaders Report_headers = new ReportHeaders();
        public TestInfo()
        {
            SBC_last_message = "";
        }

    }

    /// <summary>
    /// Test parameters: limits for cell voltage, string voltage, capacity, time, resistance,
    /// conductance and density, the discharge mode and value, instrument ranges, sample rate and
    /// which cells are active. Most properties wrap private backing fields declared at the end of
    /// the class, and several of those fields start at 1 instead of 0.
    /// </summary>
    [Serializable]
    public class TestSettings : ICloneable
    {
        /// <summary>
        /// Creates every list so callers can add to them at once. It also switches on the BVS
        /// voltage, intervoltage and temperature flags and the temperature sensor flag, and marks
        /// no BLU file as downloaded.
        /// </summary>
        public TestSettings()
        {
            ProfileValues = new List<string[]> { };
            Active_cells = new List<bool> { };
            indexes_of_inactive_cell = new List<int>();
            VrijemeTajmera = new List<double>();
            NaponiTajmera = new List<double>();
            CustomLimits = new List<CustomLimitsSettings>();
            Voltage_bvs = true;
            InterVoltage_bvs = true;
            Temperature_bvs = true;
            blu_downloaded_file = false;
            bvs_temp_senzor_on = true;
        }
        public double Cell_voltage { get; set; }
        [DisplayName("Cell END voltage")]
        public double Cell_min { get { return cell_min; } set { cell_min = value; } }
        [DisplayName("Cell WARNING voltage")]
        public double Cell_warn { get { return cell_warn; } set { cell_warn = value; } }
        [DisplayName("Cell max")]
        public double Cell_max { get { return cell_max; } set { cell_max = value; } }
        /// <summary>
        /// Stored as a double, but setting it also drives module_number and the Active_cells list.
        /// </summary>
        [DisplayName("Number of cells")]
        public double Cell_number
        {
            get { return cell_number; }
            // Overwrites module_number with the truncated value and rebuilds Active_cells with
            // every cell active. The loop compares against the double, so a fractional count gives
            // one more list entry: 2.5 yields module_number 2 but three true entries (i = 0, 1,
            // 2). Unlike Module_number, this setter leaves indexes_of_inactive_cell untouched.
            set
            {
                cell_number = value;
                module_number = (int)value;
                Active_cells = new List<bool> { };
                for (int i = 0; i < cell_number; i++)
                {
                    Active_cells.Add(true);
                }
            }
        }

        public int Module_number
        {
            get { return module_number; }
            // A value of 0 is ignored, keeping the previous count and list. Any other value
            // replaces Active_cells with that many true entries and empties
            // indexes_of_inactive_cell, so cells disabled earlier become active again. cell_number
            // is not changed. A negative value is stored but gives an empty list, because the loop
            // never runs.
            set
            {
                if (value != 0)
                {
                    module_number = value;
                    Active_cells = new List<bool> { };
                    for (int i = 0; i < module_number; i++)
                    {
                        Active_cells.Add(true);
                    }
                    indexes_of_inactive_cell = new List<int>();
                }
            }
        }
        public int Cell_per_group
        {
            get { return cell_per_group; }
            set { cell_per_group = value; }
        }
        [DisplayName("String END voltage")]
        public double String_min { get { return string_min; } set { string_min = value; } }
        public double String_max { get { return string_max; } set { string_max = value; } }
        [DisplayName("String WARNING voltage")]
        public double String_warn { get { return string_warn; } set { string_warn = value; } }
        [DisplayName("String END capacity")]
        public double Capacity_min { get { return capacity_min; } set { capacity_min = value; } }
        [DisplayName("String WARNING capacity")]
        public double Capacity_warn { get { return capacity_warn; } set { capacity_warn = value; } }
        [DisplayName("Discharge END time")]
        public double Time_min { get { return time_min; } set { time_min = value; } }
        [DisplayName("Discharge WARNING time")]
        public double Time_warn { get { return time_warn; } set { time_warn = value; } }
        [DisplayName("Cell resistance REFERENCE Value")]
        public double Cell_resistanceRef { get { return cell_resistanceRef; } set { cell_resistanceRef = value; } }
        [DisplayName("Cell resistance WARNING Value")]
        public double Cell_resistanceWarn { get { return cell_resistanceWarn; } set { cell_resistanceWarn = value; } }
        [DisplayName("Cell resistance FAIL Value")]
        public double Cell_resistanceFail { get { return cell_resistanceFail; } set { cell_resistanceFail = value; } }
        [DisplayName("Cell conductance REFERENCE Value")]
        public double Cell_conductanceRef { get { return cell_conductanceRef; } set { cell_conductanceRef = value; } }
        [DisplayName("Cell conductance WARNING Value")]
        public double Cell_conductanceWarn { get { return cell_conductanceWarn; } set { cell_conductanceWarn = value; } }
        [DisplayName("Cell resistance FAIL Value")]
        public double Cell_conductanceFail { get { return cell_conductanceFail; } set { cell_conductanceFail = value; } }
        [DisplayName("Cell density Min value")]
        public double Density_Min { get { return density_min; } set { density_min = value; } }
        [DisplayName("Cell density Warning value")]
        public double Density_Warn { get { return density_warn; } set { density_warn = value; } }
        [DisplayName("Cell density Max value")]
        public double Density_Max { get { return density_max; } set { density_max = value; } }

        public bool Auto_limits { get { return auto_limits; } set { auto_limits = value; } }
        public bool Warning_limits { get { return warning_limits; } set { warning_limits = value; } }
        public bool Parallel_mode { get { return parallel_mode; } set { parallel_mode = value; } }
        public bool CC_mode { get { return cc_mode; } set { cc_mode = value; } }
        public bool CC_load { get { return cc_load; } set { cc_load = value; } }
        public bool Profile_mode { get { return profile_mode; } set { profile_mode = value; } }
        public bool BLU_detected { get { return blu_detected; } set { blu_detected = value; } }
        public bool AverageDeviation;
        public bool MeasuresConductance;
        public bool Parameter_sent { get { return parameter_sent; } set { parameter_sent = value; } }
        [DisplayName("Discharge mode")]
        public string Discharge_mode { get { return discharge_mode; } set { discharge_mode = value; } }
        public int Discharge_type { get { return discharge_type; } set { discharge_type = value; } }
        public string Set_value { get { return set_value; } set { set_value = value; } }
        [DisplayName("Test value")]
        public double Test_value { get { return test_value; } set { test_value = value; } }
        public double Min_test_value { get { return min_test_value; } set { min_test_value = value; } }
        public double Max_test_value { get { return max_test_value; } set { max_test_value = value; } }
        public double Min_voltage { get { return min_voltage; } set { min_voltage = value; } }
        public double Max_voltage { get { return max_voltage; } set { max_voltage = value; } }
        public double Min_current { get { return min_current; } set { min_current = value; } }
        public double Max_current { get { return max_current; } set { max_current = value; } }
        public double Min_power { get { return min_power; } set { min_power = value; } }
        public double Max_power { get { return max_power; } set { max_power = value; } }
        public double Min_resistance { get { return min_resistance; } set { min_resistance = value; } }
        public double Max_resistance { get { return max_resistance; } set { max_resistance = value; } }
        public double Min_current_r { get { return min_current_r; } set { min_current_r = value; } }
        public double Max_current_r { get { return max_current_r; } set { max_current_r = value; } }
        public double Voltage_range { get { return voltage_range; } set { voltage_range = value; } }
        [DisplayName("Sample rate")]
        public int Sample_rate { get { return sample_rate; } set { sample_rate = value; } }
        /// <summary>
        /// A public field that is separate from Sample_rate; setting Sample_rate does not update
        /// it.
        /// </summary>
        public int sample_rate_seconds;

        public bool Demo_version { get; set; }
        public bool FlagCustomLimits { get; set; }
        public int Test_unit { get; set; }
        public double BluTotalCapacity { get; set; }
        public bool Allow_periodic_save { get; set; }
        public string BLU_serial_number { get; set; }

        [DisplayName("Cell voltage monitoring mode")]
        public string Cell_device { get { return cell_device; } set { cell_device = value; } }
        public int cp_range;
        public int cp_rangeBVS;
        public int removedCells;
        public bool Voltage_bvs { get; set; }
        public bool InterVoltage_bvs { get; set; }
        public bool Temperature_bvs { get; set; }
        public bool StringVoltageBVS { get; set; }
        public bool StringCurrentBVS { get; set; }
        public List<double> VrijemeTajmera { get; set; }
        public List<double> NaponiTajmera { get; set; }
        public List<String[]> ProfileValues { get; set; }
        /// <summary>
        /// One entry per cell, true when the cell is active. Both count setters replace this list,
        /// so any flags set before Cell_number or Module_number is assigned are lost.
        /// </summary>
        public List<bool> Active_cells { get; set; }
        public List<int> indexes_of_inactive_cell;
        public List<CustomLimitsSettings> CustomLimits { get; set; }
        public bool blu_downloaded_file { get; set; }
        public bool bvs_temp_senzor_on { get; set; }
        public TestModeBVR TestModeBVR { get; set; }

        /// <summary>
        /// Display thresholds and colors for the result interface. The object is built here with
        /// its own infinite bounds, so every limit starts open.
        /// </summary>
        public InterfaceTestSettings _interfaceSettings = new InterfaceTestSettings();

        /// <summary>
        /// Formatter-based deserialization skips the constructor and field initializers, and this
        /// hook runs before stored values are applied. It supplies these flags and cell_per_group =
        /// 1 for streams that lack them, and stored values still overwrite them. The other
        /// initialized backing fields, such as cell_number and test_value, are not reset here and
        /// come from the stream or stay at their type default.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void SetDefault(StreamingContext sc)
        {
            blu_downloaded_file = false;
            bvs_temp_senzor_on = true;
            Demo_version = false;
            cell_per_group = 1;
        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy. The List instances, CustomLimits and
        /// _interfaceSettings are shared with the original, so editing Active_cells or the limits
        /// on the copy also changes the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        /// <summary>
        /// Backing fields. A new object starts with one cell, one module, one cell per group,
        /// reference resistance and conductance of 1, constant-current discharge (type 1), test
        /// value 1 and BVR cell monitoring.
        /// </summary>
        private double cell_number = 1;
        private double cell_min;
        private double cell_warn;
        private double cell_max;

        private int module_number = 1;
        private int cell_per_group = 1;
        private double cell_resistanceRef = 1;
        private double cell_resistanceWarn;
        private double cell_resistanceFail;
        private double cell_conductanceRef = 1;
        private double cell_conductanceWarn;
        private double cell_conductanceFail;
        private double density_min;
        private double density_warn;
        private double density_max;
        private double string_min;
        private double string_warn;
        private double string_max;
        private double capacity_min;
        private double capacity_warn;
        private double time_min;
        private double time_warn;
        private bool auto_limits = false;
        private bool warning_limits = false;
        private bool parallel_mode = false;
        private bool parameter_sent = true;
        private bool cc_mode = false;
        private bool cc_load = false;
        private bool profile_mode = false;
        private bool blu_detected = false;
        private string discharge_mode = "Constant current";
        private int discharge_type = 1;
        private string set_value = "";
        private double test_value = 1;
        private double min_test_value = 1;
        private double max_test_value = 1;
        private double max_current = 1;
        private double min_current = 1;
        private double min_voltage;
        private double max_voltage;
        private double max_power;
        private double min_power;
        private double max_resistance;
        private double min_resistance;
        private double max_current_r;
        private double min_current_r;
        private double voltage_range;
        private int sample_rate;
        private string cell_device = "BVR";
    }

    /// <summary>
    /// Test settings kept purely as strings labeled with DisplayName; nothing in this class
    /// converts them to or from the numeric values in TestSettings.
    /// </summary>
    [Serializable]
    public class TestSettings2
    {
        [DisplayName("Battery voltage")]
        public string Battery_voltage { get; set; }
        [DisplayName("Cell voltage")]
        public string Cell_voltage { get; set; }
        [DisplayName("Number of strings")]
        public string Number_of_strings { get; set; }
        [DisplayName("Number of cells")]
        public string Number_of_cells { get; set; }

        /// <summary>
        /// DefaultValue only tells designers and XmlSerializer what the default is, and
        /// XmlSerializer omits the element when the value equals it. It does not set the property,
        /// which starts as null.
        /// </summary>
        [DisplayName("Test mode")]
        [DefaultValue("")]
        public string Test_mode { get; set; }
        [DisplayName("Number of devices")]
        public string Number_of_devices { get; set; }
        [DisplayName("Discharge mode")]
        public string Discharge_mode { get; set; }
        [DisplayName("Test value")]
        public string Test_value { get; set; }
        [DisplayName("Cell voltage monitoring mode")]
        public string Cell_voltage_monitoring_mode { get; set; }
        [DisplayName("Sample rate")]
        public string Sample_rate { get; set; }
        [DisplayName("Cell END voltage")]
        public string Cell_end_voltage { get; set; }
        [DisplayName("String END voltage")]
        public string String_end_voltage { get; set; }
        [DisplayName("String END capacity")]
        public string String_end_capacity { get; set; }
        [DisplayName("Discharge END time")]
        public string Discharge_end_time { get; set; }
        [DisplayName("Cell WARNING voltage")]
        public string Cell_warning_voltage { get; set; }
        [DisplayName("String WARNING voltage")]
        public string String_warning_voltage { get; set; }
        [DisplayName("String WARNING capacity")]
        public string String_warning_capacity { get; set; }
        [DisplayName("Discharge WARNING time")]
        public string Discharge_warning_time { get; set; }
        [DisplayName("Measuring method")]
        public string Measuring_method { get; set; }
        [DisplayName("Measuring range [mV/A]")]
        public string Measuring_range { get; set; }
        [DisplayName("CP measuring offset [A]")]
        public string CP_measuring_offset { get; set; }
        [DisplayName("Cell max")]
        public string Cell_max { get; set; }

    }
}
