// Stand-ins for the format types of NationalInstruments.UI (Measurement Studio): NumericFormatMode turns a
// control's value into its text; DateTimeFormatMode and FormatString keep the formats axes are given.
using System;
using System.Globalization;

namespace NationalInstruments.UI
{
    public class NumericFormatMode
    {
        private readonly string format;

        private NumericFormatMode(string format)
        {
            this.format = format;
        }

        // Fixed-point with the given number of digits after the decimal separator.
        public static NumericFormatMode CreateSimpleDoubleMode(int digitsOfPrecision)
        {
            if (digitsOfPrecision < 0)
                throw new ArgumentOutOfRangeException("digitsOfPrecision");
            return new NumericFormatMode("F" + digitsOfPrecision.ToString(CultureInfo.InvariantCulture));
        }

        public string FormatDouble(double value)
        {
            return value.ToString(format, CultureInfo.CurrentCulture);
        }
    }

    public class DateTimeFormatMode
    {
        private DateTimeFormatMode(string format)
        {
            Format = format;
        }

        public string Format { get; private set; }

        public static DateTimeFormatMode CreateLongTimeMode()
        {
            return new DateTimeFormatMode(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
        }
    }

    public enum FormatStringMode
    {
        DateTime
    }

    public class FormatString
    {
        public FormatString(FormatStringMode mode, string format)
        {
            Mode = mode;
            Format = format;
        }

        public FormatStringMode Mode { get; private set; }

        public string Format { get; private set; }
    }
}
