// Stand-ins for the format types of NationalInstruments.UI (Measurement Studio): NumericFormatMode and
// DateTimeFormatMode turn a control's value into its text; FormatString keeps an axis label format.
using System;
using System.Globalization;

namespace NationalInstruments.UI
{
    public class NumericFormatMode
    {
        private readonly string format;

        protected NumericFormatMode(string format)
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

        public virtual string FormatDouble(double value)
        {
            return value.ToString(format, CultureInfo.CurrentCulture);
        }
    }

    public class DateTimeFormatMode : NumericFormatMode
    {
        private readonly string dateTimeFormat;

        private DateTimeFormatMode(string dateTimeFormat) : base("G")
        {
            this.dateTimeFormat = dateTimeFormat;
        }

        public static DateTimeFormatMode CreateLongTimeMode()
        {
            return new DateTimeFormatMode(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
        }

        // The value is read as the seconds since 0001-01-01, as DataConverter converts a DateTime.
        public override string FormatDouble(double value)
        {
            return DataConverter.Convert<DateTime>(value).ToString(dateTimeFormat, CultureInfo.CurrentCulture);
        }
    }

    public enum FormatStringMode
    {
        Numeric,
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

        public string FormatDouble(double value)
        {
            if (Mode == FormatStringMode.DateTime)
                return DataConverter.Convert<DateTime>(value).ToString(Format, CultureInfo.CurrentCulture);
            return value.ToString(Format, CultureInfo.CurrentCulture);
        }
    }
}
