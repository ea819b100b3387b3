// Stand-ins for the axes of NationalInstruments.UI (Measurement Studio): XAxis and YAxis keep their range,
// mode, caption and division settings; in AutoScaleExact mode the graph fits the range to the plotted data.
// The styling settings are kept, not drawn.
using System;
using System.ComponentModel;
using System.Drawing;

namespace NationalInstruments.UI
{
    public class ScaleDivisions
    {
        public ScaleDivisions()
        {
            Interval = 1;
            TickLength = 3;
            GridColor = Color.Gray;
        }

        public double Interval { get; set; }

        public float TickLength { get; set; }

        public Color TickColor { get; set; }

        public bool GridVisible { get; set; }

        public Color GridColor { get; set; }

        public LineStyle GridLineStyle { get; set; }
    }

    public class ScaleLabeledDivisions : ScaleDivisions
    {
        public FormatString LabelFormat { get; set; }
    }

    public class AxisCustomDivision
    {
        public AxisCustomDivision()
        {
            GridColor = Color.Gray;
            TickColor = Color.Black;
            LineWidth = 1F;
            DisplayStyle = CustomDivisionDisplayStyle.Value;
        }

        public double Value { get; set; }

        public string Text { get; set; }

        public bool GridVisible { get; set; }

        public Color GridColor { get; set; }

        public LineStyle GridLineStyle { get; set; }

        public Color TickColor { get; set; }

        public float LineWidth { get; set; }

        public CustomDivisionDisplayStyle DisplayStyle { get; set; }
    }

    public abstract class Axis : Component
    {
        private Range range = new Range(0, 10);

        protected Axis()
        {
            MajorDivisions = new ScaleLabeledDivisions();
            MinorDivisions = new ScaleDivisions();
            CustomDivisions = new ItemCollection<AxisCustomDivision>();
            EditRangeNumericFormatMode = NumericFormatMode.CreateSimpleDoubleMode(2);
            CaptionVisible = true;
            Visible = true;
        }

        // Raised when the range changed, so the graph redraws and reports the new range.
        public event EventHandler RangeChanged;

        public Range Range
        {
            get { return range; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if (value.Equals(range))
                    return;
                range = value;
                OnRangeChanged();
            }
        }

        public AxisMode Mode { get; set; }

        public bool Visible { get; set; }

        public string Caption { get; set; }

        public bool CaptionVisible { get; set; }

        public ScaleLabeledDivisions MajorDivisions { get; private set; }

        public ScaleDivisions MinorDivisions { get; private set; }

        public ItemCollection<AxisCustomDivision> CustomDivisions { get; private set; }

        public bool BaseLineVisible { get; set; }

        public Color BaseLineColor { get; set; }

        public Color OriginLineColor { get; set; }

        public DateTimeFormatMode EditRangeDateTimeFormatMode { get; set; }

        public NumericFormatMode EditRangeNumericFormatMode { get; set; }

        // The range the data minimum and maximum call for; an empty set of data leaves the range as it is.
        internal void FitTo(double minimum, double maximum)
        {
            if (Mode != AxisMode.AutoScaleExact || double.IsNaN(minimum) || double.IsNaN(maximum) || minimum > maximum)
                return;
            if (minimum == maximum)
            {
                minimum -= 0.5;
                maximum += 0.5;
            }
            Range = new Range(minimum, maximum);
        }

        private void OnRangeChanged()
        {
            EventHandler handler = RangeChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    public class XAxis : Axis
    {
    }

    public class YAxis : Axis
    {
        public YAxisPosition Position { get; set; }

        public YAxisPosition CaptionPosition { get; set; }
    }
}
