/*
 * Holds the settings for one test run: cell, string, capacity and time limits; cell and module
 * counts with a per-cell active flag list; discharge mode and test value; device ranges; and flags
 * for detected or enabled hardware features. Most values are plain backing fields behind
 * pass-through properties. The exceptions are Cell_number and Module_number, whose setters rebuild
 * Active_cells with every entry true. The constructor creates every list property, so none is null
 * after construction, and a deserialization hook resets a few flags and cell_per_group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALRINIA.CommonLayer.ResultExport.BVR;
using ZALRINIA.CommonLayer.Database.ResultExport.SettingsFiles;

namespace ZALRINIA.CommonLayer.ResultExport
{
    /// <summary>
    /// This class represents test settings, measurement device, discharge mode, test value and cell limits.
    /// </summary>
    [Serializable()]
    public class TestSettings
    {
        /* CELL LIMITS */
        private double cell_min;

        [DisplayName("Cell END voltage")]
        public double Cell_min
        {
            get { return this.cell_min; }
            set { this.cell_min = value; }
        }

        private double cell_warn;

        [DisplayName("Cell WARNING voltage")]
        public double Cell_warn
        {
            get { return this.cell_warn; }
            set { this.cell_warn = value; }
        }

        private double cell_max;

        [DisplayName("Cell max")]
        public double Cell_max
        {
            get { return this.cell_max; }
            set { this.cell_max = value; }
        }
        public double Cell_voltage
        {
            get;
            set;
        }


        /* GENERAL */
        private double cell_number = 1;
        /// <summary>
        /// Kept as a double although it counts cells; the setter casts it to int when copying it to
        /// module_number.
        /// </summary>
        [DisplayName("Number of cells")]
        public double Cell_number
        {
            get { return this.cell_number; }
            set 
            {
                this.cell_number = value;
                // Writes the field directly rather than through Module_number, so the zero check
                // there is skipped: setting 0 gives module_number 0 and an empty Active_cells.
                this.module_number = (int)value;       //The first one sets the Module number
                // Any earlier active or inactive flags are discarded; setting 24 gives
                // module_number 24 and 24 entries of true, so per-cell flags must be set after the
                // count.
                this.Active_cells = new List<bool>();
                for (int i = 0; i < this.cell_number; i++)
                {
                    this.Active_cells.Add(true);
                }

            }
        }

        /// <summary>
        /// Starts at 1 while Active_cells starts empty, because field initializers do not run the
        /// setters.
        /// </summary>
        private int module_number = 1;
        public int Module_number
        {
            get { return this.module_number; }
            set 
            {
                // Zero is ignored and leaves both the count and Active_cells untouched; a negative
                // value is stored and yields an empty list.
                if(value != 0)
                {
                    this.module_number = value;
                    this.Active_cells = new List<bool>();
                    for (int i = 0; i < this.module_number; i++)
                    {
                        this.Active_cells.Add(true);
                    }
                }
            }
        }

        /// <summary>
        /// Also reset to 1 by the deserialization hook.
        /// </summary>
        private int cell_per_group = 1;

        public int Cell_per_group
        {
            get { return this.cell_per_group; }
            set { this.cell_per_group = value; }
        }

        public bool Demo_version { get; set; } // detection of demo mode

        /* STRING LIMITS */
        private double string_min;

        [DisplayName("String END voltage")]
        public double String_min
        {
            get { return this.string_min; }
            set { this.string_min = value; }
        }

        private double string_max;
        public double String_max
        {
            get { return this.string_max; }
            set { this.string_max = value; }
        }

        private double string_warn;

        [DisplayName("String WARNING voltage")]
        public double String_warn
        {
            get { return this.string_warn; }
            set { this.string_warn = value; }
        }

        private double capacity_min;

        [DisplayName("String END capacity")]
        public double Capacity_min
        {
            get { return this.capacity_min; }
            set { this.capacity_min = value; }
        }

        private double capacity_warn;

        [DisplayName("String WARNING capacity")]
        public double Capacity_warn
        {
            get { return this.capacity_warn; }
            set { this.capacity_warn = value; }
        }

        private double time_min;

        [DisplayName("Discharge END time")]
        public double Time_min
        {
            get { return this.time_min; }
            set { this.time_min = value; }
        }

        private double time_warn;

        [DisplayName("Discharge WARNING time")]
        public double Time_warn
        {
            get { return this.time_warn; }
            set { this.time_warn = value; }
        }

        private bool auto_limits;

        public bool Auto_limits
        {
            get { return this.auto_limits; }
            set { this.auto_limits = value; }
        }

        private bool warning_limits;

        public bool Warning_limits
        {
            get { return this.warning_limits; }
            set { this.warning_limits = value; }
        }

        private bool parallel_mode;

        public bool Parallel_mode
        {
            get { return this.parallel_mode; }
            set { this.parallel_mode = value; }
        }

        
        private bool cc_mode;
        public bool CC_mode
        {
            get { return this.cc_mode;}
            set { this.cc_mode = value;}
        }

        
        private bool  cc_load;
        public bool CC_load
        {
            get { return this.cc_load;}
            set { this.cc_load = value; }                                                
        }

        private bool profile_mode;
            public bool Profile_mode
            {
                get { return this.profile_mode; }
                set { this.profile_mode = value; }
            }

        /// <summary>
        /// Both lists start empty from the constructor, and no code in this class ties their
        /// lengths together.
        /// </summary>
        public List<double> VrijemeTajmera { get; set; }


        public List<double> NaponiTajmera { get; set; }

        private bool blu_detected = false;

        /// <summary>
        /// Each entry is a string array; the constructor starts the list empty.
        /// </summary>
        public List<string[]> ProfileValues { get; set; }
            
        
        
        public bool BLU_detected
        {
            get { return this.blu_detected; }
            set { this.blu_detected = value; }
        }
        /// <summary>
        /// Replaced with a new all-true list whenever Cell_number or Module_number is set, so a
        /// reference taken before that no longer reflects this object.
        /// </summary>
        public List<bool> Active_cells { get; set; }       
        public bool blu_downloaded_file { get; set; }

        public bool bvs_temp_senzor_on { get; set; }
        

        /// <summary>
        /// Starts true without being set in the constructor or the deserialization hook.
        /// </summary>
        private bool parameter_sent = true;
        public bool Parameter_sent
        {
            get { return this.parameter_sent; }
            set { this.parameter_sent = value; }
        }

        /// <summary>
        /// Default mode text; Discharge_type below is a separate number that defaults to 1, and
        /// neither setter changes the other.
        /// </summary>
        private string discharge_mode = "Constant current";
        [DisplayName("Discharge mode")]
        public string Discharge_mode
        {
            get { return this.discharge_mode; }
            set { this.discharge_mode = value; }
        }

        private int discharge_type = 1;
        public int Discharge_type
        {
            get { return this.discharge_type; }
            set { this.discharge_type = value; }
        }

        private string set_value = "";
        public string Set_value
        {
            get { return this.set_value; }
            set { this.set_value = value; }
        }

        /// <summary>
        /// The test value and the minimum and maximum test value and current bounds all start at 1;
        /// the setters accept any number without range checks, so a minimum may exceed its maximum.
        /// </summary>
        private double test_value = 1;

        [DisplayName("Test value")]
        public double Test_value
        {
            get { return this.test_value; }
            set { this.test_value = value; }
        }

        private double min_test_value = 1;
        public double Min_test_value
        {
            get { return this.min_test_value; }
            set { this.min_test_value = value; }
        }

        private double max_test_value = 1;
        public double Max_test_value
        {
            get { return this.max_test_value; }
            set { this.max_test_value = value; }
        }

        private double min_voltage;
        public double Min_voltage
        {
            get { return this.min_voltage; }
            set { this.min_voltage = value; }
        }

        private double max_voltage;
        public double Max_voltage
        {
            get { return this.max_voltage; }
            set { this.max_voltage = value; }
        }

        private double max_current = 1;
        public double Max_current
        {
            get { return this.max_current; }
            set { this.max_current = value; }
        }

        private double min_current = 1;
        public double Min_current
        {
            get { return this.min_current; }
            set { this.min_current = value; }
        }

        /// <summary>
        /// Min_power reads and writes min_power, and Max_power reads and writes max_power; the same
        /// holds for the resistance and current_r pairs below, whatever order their fields are
        /// declared in.
        /// </summary>
        private double max_power;
        public double Min_power
        {
            get { return this.min_power; }
            set { this.min_power = value; }
        }

        
        private double min_power;
        public double Max_power
        {
            get { return this.max_power; }
            set { this.max_power = value; }
        }

        private double max_resistance;
        public double Min_resistance
        {
            get { return this.min_resistance; }
            set { this.min_resistance = value; }
        }

        private double min_resistance;
        public double Max_resistance
        {
            get { return this.max_resistance; }
            set { this.max_resistance = value; }
        }

        private double max_current_r;
        public double Min_current_r
        {
            get { return this.min_current_r; }
            set { this.min_current_r = value; }
        }

        private double min_current_r;
        public double Max_current_r
        {
            get { return this.max_current_r; }
            set { this.max_current_r = value; }
        }

        private double voltage_range;
        public double Voltage_range
        {
            get { return this.voltage_range; }
            set { this.voltage_range = value; }
        }

        /// <summary>
        /// Stored as given with no unit conversion; sample_rate_seconds below is a separate public
        /// field that this setter does not update.
        /// </summary>
        private int sample_rate;
        [DisplayName("Sample rate")]
        public int Sample_rate
        {
            get { return this.sample_rate; }
            set { this.sample_rate = value; }
        }

        public int sample_rate_seconds;



        /// <summary>
        /// Free text that defaults to BVR; no setter validates it.
        /// </summary>
        private string cell_device = "BVR";
        [DisplayName("Cell voltage monitoring mode")]
        public string Cell_device
        {
            get { return cell_device; }
            set { cell_device = value; }
        }

        /// <summary>
        /// Public field with no accessor logic; it starts at 0.
        /// </summary>
        public int cp_range;

        public bool Voltage_bvs { get; set; }
        public bool InterVoltage_bvs { get; set; }
        public bool Temperature_bvs { get; set; }
        

        /// <summary>
        /// Creates every list so callers can add to them without null checks, and switches on the
        /// three BVS measurement flags and the temperature sensor flag.
        /// </summary>
        public TestSettings()
        {
            ProfileValues = new List<string[]>();
            Active_cells = new List<bool>();
            VrijemeTajmera = new List<double>();
            NaponiTajmera = new List<double>();
            Voltage_bvs = true;
            InterVoltage_bvs = true;
            Temperature_bvs = true;
            blu_downloaded_file = false;

            bvs_temp_senzor_on = true;
        }

        /// <summary>
        /// Each instance gets its own InterfaceTestSettings from this initializer.
        /// </summary>
        public InterfaceTestSettings _interfaceSettings = new InterfaceTestSettings();

        // Settings - add default values when not defined in settings files
        [OnDeserializing]
        void SetDefault(StreamingContext sc)
        {
            // Runs before stored members are applied, so values read from the stream replace these
            // four; cell_per_group is reset to 1 here, matching its initializer.
            blu_downloaded_file = false;
            bvs_temp_senzor_on = true;
            Demo_version = false;
            cell_per_group = 1;
        }


        
    }
}
