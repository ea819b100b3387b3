/*
 * Holds test settings entirely as text, including counts, voltages and limits. Many properties
 * reuse the same DisplayName labels as the matching TestSettings members, such as Cell END voltage
 * and Discharge mode.
 */
using System;
using System.ComponentModel;

namespace ZALRINIA.CommonLayer.ResultExport
{
    /// <summary>
    /// This class represents test settings, measurement device, discharge mode, test value and cell limits.
    /// </summary>
    [Serializable()]
    public class TestSettings2
    {
        /* GENERAL */

        [DisplayName("Battery voltage")]
        public String Battery_voltage { get; set; }

        [DisplayName("Cell voltage")]
        public String Cell_voltage { get; set; }

        /// <summary>
        /// Counts are strings here, so a value such as 24 must be converted by the caller before it
        /// can be used for TestSettings.Cell_number.
        /// </summary>
        [DisplayName("Number of strings")]
        public String Number_of_strings { get; set; }

        [DisplayName("Number of cells")]
        public String Number_of_cells { get; set; }

        /// <summary>
        /// DefaultValue only describes a default to component-model consumers and does not assign
        /// one, so Test_mode starts null like the others.
        /// </summary>
        [DisplayName("Test mode")]
        [DefaultValue("")]
        public String Test_mode { get; set; }

        [DisplayName("Number of devices")]
        public String Number_of_devices { get; set; }

        [DisplayName("Discharge mode")]
        public String Discharge_mode { get; set; }

        [DisplayName("Test value")]
        public String Test_value { get; set; }

        [DisplayName("Cell voltage monitoring mode")]
        public String Cell_voltage_monitoring_mode { get; set; }

        [DisplayName("Sample rate")]
        public String Sample_rate { get; set; }

        /* CELL LIMITS */
        [DisplayName("Cell END voltage")]
        public String Cell_end_voltage { get; set; }

        /* STRING LIMITS */
        [DisplayName("String END voltage")]
        public String String_end_voltage { get; set; }

        [DisplayName("String END capacity")]
        public String String_end_capacity { get; set; }

        [DisplayName("Discharge END time")]
        public String Discharge_end_time { get; set; }

        [DisplayName("Cell WARNING voltage")]
        public String Cell_warning_voltage { get; set; }

        [DisplayName("String WARNING voltage")]
        public String String_warning_voltage { get; set; }

        [DisplayName("String WARNING capacity")]
        public String String_warning_capacity { get; set; }

        [DisplayName("Discharge WARNING time")]
        public String Discharge_warning_time { get; set; }

        /* MEASURING CONFIGURATION */
        [DisplayName("Measuring method")]
        public String Measuring_method { get; set; }

        /// <summary>
        /// The unit in the label is only text; the class stores whatever string it is given.
        /// </summary>
        [DisplayName("Measuring range [mV/A]")]
        public String Measuring_range { get; set; }

        [DisplayName("CP measuring offset [A]")]
        public String CP_measuring_offset { get; set; }

        /// <summary>
        /// Shares its label with TestSettings.Cell_max, which is a double there.
        /// </summary>
        [DisplayName("Cell max")]
        public String Cell_max { get; set; }

        /// <summary>
        /// Leaves every property null until a caller assigns it.
        /// </summary>
        public TestSettings2()
        {

        }
    }

}
