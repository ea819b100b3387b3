using System;

namespace ZALRINIA.CommonLayer.ResultExport.ProfileValues
{
    public class ProfileSample
    {
        #region *** Property Start_time - временной отрезок старта разделения профиля
        public TimeSpan Start_time { get; set; }
        #endregion

        #region *** Property End_time - временной отрезок конца разделения профиля
        public TimeSpan End_time { get; set; }
        #endregion

        #region *** Property Value1 - значение 1
        /// <summary>
        /// Per the constructor docs, Value1 holds the voltage and Value2 the current.
        /// </summary>
        public double Value1 { get; set; }
        #endregion

        #region *** Property Value2 - значение 2
        public double Value2 { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// Точка профиля, описываемая минимальным и максимальным значениями и временем
        /// </summary>
        /// <param name="_start"> Время начала</param>
        /// <param name="_end"> Время конца</param>
        /// <param name="v1"> Значение напряжения</param>
        /// <param name="v2"> Значение тока</param>
        public ProfileSample(TimeSpan _start, TimeSpan _end, double v1, double v2)
        {
            // Stored as given: nothing checks that _end follows _start, so a zero or negative span
            // is kept.
            Start_time = _start;
            End_time = _end;
            Value1 = v1;
            Value2 = v2;
        }
        #endregion
    }
}
