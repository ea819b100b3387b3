/*
 * Holds six initial values copied from a test settings object: two alarm values, two end values, a
 * test value and a set value. The parameterless constructor leaves them at type defaults, to be
 * filled through the setters.
 */
namespace ZALRINIA.CommonLayer.ResultExport.BLU
{
    public class StartValues
    {
        #region Property alarm_voltage - начальное значение напряжения аларма (из плана)
        public double _alarm_voltage { get; set; }
        #endregion

        #region Property alarm_time - начальное время аларма (из плана)
        public double _alarm_time { get; set; }
        #endregion

        #region Property end_voltage - начальное значение конечного напряжения (из плана)
        public double _end_voltage { get; set; }
        #endregion

        #region Property end_time - начальное время падения напряжения (из плана)
        public double _end_time { get; set; }
        #endregion

        #region Property test_value - начальное значение тестового тока (из плана)
        public double _test_value { get; set; }
        #endregion

        #region Property set_value - начальное значение тока на момент установления (из плана)
        public string _set_value { get; set; }
        #endregion

        public StartValues() { }

        /// <summary>
        /// Copies String_warn, Time_warn, String_min, Time_min, Test_value and Set_value one to
        /// one. A null settings argument throws NullReferenceException on the first read.
        /// </summary>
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
