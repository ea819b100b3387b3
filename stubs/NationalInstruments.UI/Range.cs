// Stand-in for NationalInstruments.UI.Range (Measurement Studio): a closed interval [Minimum, Maximum]
// that numeric controls keep their value in and axes show.
using System;
using System.Globalization;

namespace NationalInstruments.UI
{
    [Serializable]
    public sealed class Range
    {
        private readonly double minimum;
        private readonly double maximum;

        public Range(double minimum, double maximum)
        {
            if (double.IsNaN(minimum) || double.IsNaN(maximum) || minimum > maximum)
                throw new ArgumentException("The minimum of a range must not be greater than its maximum.");
            this.minimum = minimum;
            this.maximum = maximum;
        }

        public double Minimum { get { return minimum; } }

        public double Maximum { get { return maximum; } }

        public bool Contains(double value)
        {
            return value >= minimum && value <= maximum;
        }

        // The value itself when inside, else the nearer end.
        public double Coerce(double value)
        {
            if (value < minimum)
                return minimum;
            if (value > maximum)
                return maximum;
            return value;
        }

        public override bool Equals(object obj)
        {
            Range other = obj as Range;
            return other != null && other.minimum.Equals(minimum) && other.maximum.Equals(maximum);
        }

        public override int GetHashCode()
        {
            return minimum.GetHashCode() ^ (maximum.GetHashCode() * 397);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}, {1}", minimum, maximum);
        }
    }
}
