/*
 * Holds a test's alarm and end thresholds as settable doubles plus a set-value string. The
 * parameterless constructor leaves them at their defaults. The settings constructor copies
 * String_warn, Time_warn, String_min, Time_min, Test_value and Set_value from the given
 * TestSettings.
 */
namespace ZALRINIA.Aplikacija.BATApp.ResultExport.BLU
{
    public class StartValues
    {
        public double _alarm_voltage
        {
            get;
            set;
        }

        public double _alarm_time
        {
            get;
            set;
        }

        public double _end_voltage
        {
            get;
            set;
        }

        public double _end_time
        {
            get;
            set;
        }

        public double _test_value
        {
            get;
            set;
        }

        public string _set_value
        {
            get;
            set;
        }

        public StartValues()
        {
        }

        public StartValues(TestSettings _settings)
        {
            _alarm_voltage = _settings.String_warn;
            _alarm_time = _settings.Time_warn;
            _end_voltage = _settings.String_min;
            _end_time = _settings.Time_min;
            _test_value = _settings.Test_value;
            _set_value = _settings.Set_value;
        }
    }
}
