// Stand-in for NationalInstruments.DataConverter (NationalInstruments.Common, Measurement Studio):
// converts values and arrays between types. A DateTime converts to the seconds since 0001-01-01 00:00:00
// and back, so times can be plotted as doubles and shown again as DateTime.
using System;
using System.Globalization;

namespace NationalInstruments
{
    public static class DataConverter
    {
        private const double TicksPerSecond = TimeSpan.TicksPerSecond;

        public static T Convert<T>(object value)
        {
            return (T)Convert(value, typeof(T));
        }

        public static object Convert(object value, Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;

            if (type.IsArray)
            {
                Array source = value as Array;
                if (source == null)
                    throw new InvalidCastException("Cannot convert " + value.GetType() + " to " + type + ".");
                Type element = type.GetElementType();
                Array result = Array.CreateInstance(element, source.Length);
                for (int i = 0; i < source.Length; i++)
                    result.SetValue(Convert(source.GetValue(i), element), i);
                return result;
            }

            if (type.IsInstanceOfType(value))
                return value;

            if (value is DateTime)
            {
                double seconds = ((DateTime)value).Ticks / TicksPerSecond;
                return System.Convert.ChangeType(seconds, type, CultureInfo.InvariantCulture);
            }

            if (type == typeof(DateTime))
            {
                double seconds = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return new DateTime((long)Math.Round(seconds * TicksPerSecond));
            }

            return System.Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }
    }
}
