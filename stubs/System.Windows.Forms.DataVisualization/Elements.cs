// Stand-in for System.Windows.Forms.DataVisualization.Charting (series, points, areas, axes, strip lines, legends,
// titles and their enums): plain objects keeping what the program sets on them; the Chart control draws them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100, Column, StackedColumn, StackedColumn100, Area, SplineArea, StackedArea, StackedArea100, Pie, Doughnut, Stock, Candlestick, Range, SplineRange, RangeBar, RangeColumn, Radar, Polar, ErrorBar, BoxPlot, Renko, ThreeLineBreak, Kagi, PointAndFigure, Funnel, Pyramid }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum ChartHatchStyle { None, BackwardDiagonal, Cross, DarkDownwardDiagonal, DarkHorizontal, DarkUpwardDiagonal, DarkVertical, DashedDownwardDiagonal, DashedHorizontal, DashedUpwardDiagonal, DashedVertical, DiagonalBrick, DiagonalCross, Divot, DottedDiamond, DottedGrid, ForwardDiagonal, Horizontal, HorizontalBrick, LargeCheckerBoard, LargeConfetti, LargeGrid, LightDownwardDiagonal, LightHorizontal, LightUpwardDiagonal, LightVertical, NarrowHorizontal, NarrowVertical, OutlinedDiamond, Percent05, Percent10, Percent20, Percent25, Percent30, Percent40, Percent50, Percent60, Percent70, Percent75, Percent80, Percent90, Plaid, Shingle, SmallCheckerBoard, SmallConfetti, SmallGrid, SolidDiamond, Sphere, Trellis, Vertical, Wave, Weave, WideDownwardDiagonal, WideUpwardDiagonal, ZigZag }
    public enum ChartColorPalette { None, Bright, Grayscale, Excel, Light, Pastel, EarthTones, SemiTransparent, Berry, Chocolate, Fire, SeaGreen, BrightPastel }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum Docking { Top, Right, Bottom, Left }
    public enum ChartValueType { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime, Date, Time, DateTimeOffset }
    public enum ChartImageFormat { Jpeg, Png, Bmp, Tiff, Gif, Emf, EmfDual, EmfPlus }
    public enum ChartElementType { Nothing, Title, PlottingArea, Axis, TickMarks, Gridlines, StripLines, AxisLabelImage, AxisLabels, AxisTitle, ScrollBarThumbTracker, ScrollBarSmallDecrement, ScrollBarSmallIncrement, ScrollBarLargeDecrement, ScrollBarLargeIncrement, ScrollBarZoomReset, DataPoint, DataPointLabel, LegendArea, LegendTitle, LegendHeader, LegendItem, Annotation }
    public enum AxisEnabled { Auto, True, False }
    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum LegendStyle { Column, Row, Table }
    public enum GradientStyle { None, LeftRight, TopBottom, Center, DiagonalLeft, DiagonalRight, HorizontalCenter, VerticalCenter }

    /// <summary>Named element of a chart (area, series, legend, title).</summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    /// <summary>A collection of named chart elements, reachable by index or by name.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        internal event EventHandler Changed;

        public T this[string name]
        {
            get
            {
                T found = FindByName(name);
                if (found == null)
                    throw new ArgumentException("No chart element named " + name);
                return found;
            }
        }

        public T FindByName(string name)
        {
            return this.FirstOrDefault(x => x.Name == name);
        }

        public int IndexOf(string name)
        {
            T found = FindByName(name);
            return found == null ? -1 : IndexOf(found);
        }

        /// <summary>
        /// Names are not checked here, so two elements may share a name, unlike the library
        /// collection, which throws an ArgumentException when a name is already in use.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        public ChartArea Add(string name)
        {
            ChartArea area = new ChartArea(name);
            Add(area);
            return area;
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        public Series Add(string name)
        {
            Series series = new Series(name);
            Add(series);
            return series;
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        public Legend Add(string name)
        {
            Legend legend = new Legend(name);
            Add(legend);
            return legend;
        }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        public Title Add(string text)
        {
            Title title = new Title(text);
            Add(title);
            return title;
        }
    }

    public class AnnotationCollection : Collection<Annotation>
    {
    }

    public class Annotation
    {
        public string Name { get; set; }
    }

    /// <summary>Properties a series and each of its points share.</summary>
    public class DataPointCustomProperties : ChartNamedElement
    {
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public Color BackSecondaryColor { get; set; }
        public ChartHatchStyle BackHatchStyle { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public Color MarkerColor { get; set; }
        public Color MarkerBorderColor { get; set; }
        public string Label { get; set; } = "";
        public Color LabelForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public string ToolTip { get; set; } = "";
        public string LegendText { get; set; } = "";
        public string AxisLabel { get; set; } = "";
        public bool IsValueShownAsLabel { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public string LabelFormat { get; set; } = "";
        public object Tag { get; set; }
    }

    public class DataPoint : DataPointCustomProperties
    {
        public DataPoint()
        {
            YValues = new double[] { 0 };
        }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }

        public DataPoint(double xValue, double[] yValues)
        {
            XValue = xValue;
            YValues = yValues;
        }

        public double XValue { get; set; }

        public double[] YValues { get; set; }

        public bool IsEmpty { get; set; }

        public void SetValueXY(object xValue, params object[] yValue)
        {
            XValue = ToDouble(xValue);
            YValues = yValue.Select(ToDouble).ToArray();
        }

        public void SetValueY(params object[] yValue)
        {
            YValues = yValue.Select(ToDouble).ToArray();
        }

        internal static double ToDouble(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToOADate();
            if (value is TimeSpan)
                return ((TimeSpan)value).TotalDays;
            return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public DataPoint Clone()
        {
            return (DataPoint)MemberwiseClone();
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            point.SetValueXY(xValue, yValue);
            Add(point);
            return Count - 1;
        }

        public int AddY(params object[] yValue)
        {
            DataPoint point = new DataPoint();
            point.SetValueXY(Count + 1, yValue);
            Add(point);
            return Count - 1;
        }

        public DataPoint FindMaxByValue()
        {
            return this.OrderByDescending(p => p.YValues[0]).FirstOrDefault();
        }

        public DataPoint FindMinByValue()
        {
            return this.OrderBy(p => p.YValues[0]).FirstOrDefault();
        }

        public void DataBindXY(System.Collections.IEnumerable xValue, params System.Collections.IEnumerable[] yValues)
        {
            Clear();
            var xs = xValue.Cast<object>().ToList();
            // Only the first Y source is read and any further ones are ignored in this stub,
            // unlike the library, which fills one Y value per point from each source.
            var ys = yValues[0].Cast<object>().ToList();
            for (int i = 0; i < xs.Count && i < ys.Count; i++)
                AddXY(xs[i], ys[i]);
        }
    }

    public class Series : DataPointCustomProperties
    {
        public Series()
        {
            Points = new DataPointCollection();
            Enabled = true;
            ChartArea = "";
            Legend = "";
        }

        public Series(string name)
            : this()
        {
            Name = name;
        }

        public DataPointCollection Points { get; private set; }
        public SeriesChartType ChartType { get; set; }
        public bool Enabled { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public bool IsXValueIndexed { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        public Color ShadowColor { get; set; }
        public int ShadowOffset { get; set; }

        /// <summary>Named custom attributes (PointWidth, DrawingStyle, ...).</summary>
        public string this[string name]
        {
            get { string v; return custom.TryGetValue(name, out v) ? v : null; }
            set { custom[name] = value; }
        }

        private readonly Dictionary<string, string> custom = new Dictionary<string, string>();
    }

    public class StripLine
    {
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public double StripWidth { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public string Text { get; set; } = "";
        public Color ForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public string ToolTip { get; set; } = "";
    }

    public class StripLinesCollection : Collection<StripLine>
    {
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Gainsboro;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public int LineWidth { get; set; } = 1;
        public double Interval { get; set; }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
        public string Format { get; set; } = "";
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color ForeColor { get; set; } = Color.Black;
        public int Angle { get; set; }
        public double Interval { get; set; }
        public bool IsEndLabelVisible { get; set; } = true;
    }

    public class AxisScrollBar
    {
        public bool Enabled { get; set; } = true;
        public bool IsPositionedInside { get; set; } = true;
        public double Size { get; set; } = 14;
        public Color BackColor { get; set; }
        public Color ButtonColor { get; set; }
    }

    /// <summary>The visible part of an axis: a zoomed view from Position over Size, or the whole axis when not zoomed.</summary>
    public class AxisScaleView
    {
        public bool Zoomable { get; set; } = true;
        public double Position { get; set; } = double.NaN;
        public double Size { get; set; } = double.NaN;
        public double SmallScrollSize { get; set; } = double.NaN;
        public double SmallScrollMinSize { get; set; } = double.NaN;
        public bool IsZoomed { get { return !double.IsNaN(Size); } }
        public double ViewMinimum { get; internal set; }
        public double ViewMaximum { get; internal set; }

        public void Zoom(double viewStart, double viewEnd)
        {
            Position = viewStart;
            Size = viewEnd - viewStart;
        }

        public void ZoomReset()
        {
            Position = double.NaN;
            Size = double.NaN;
        }

        /// <summary>
        /// The count is ignored and the whole zoom is cleared in this stub, unlike the library,
        /// which steps back that many views through its zoom history.
        /// </summary>
        public void ZoomReset(int numberOfViews)
        {
            ZoomReset();
        }

        public void Scroll(double newPosition)
        {
            Position = newPosition;
        }
    }

    public class Axis
    {
        public Axis()
        {
            ScaleView = new AxisScaleView();
            ScrollBar = new AxisScrollBar();
            StripLines = new StripLinesCollection();
            MajorGrid = new Grid();
            MinorGrid = new Grid() { Enabled = false };
            LabelStyle = new LabelStyle();
            CustomLabels = new Collection<CustomLabel>();
        }

        public double Maximum { get; set; } = double.NaN;
        public double Minimum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color TitleForeColor { get; set; } = Color.Black;
        public Color LineColor { get; set; } = Color.Black;
        public int LineWidth { get; set; } = 1;
        public AxisEnabled Enabled { get; set; }
        public bool IsMarginVisible { get; set; } = true;
        public bool IsStartedFromZero { get; set; } = true;
        public bool IsLabelAutoFit { get; set; } = true;
        public bool IsReversed { get; set; }
        public bool IsLogarithmic { get; set; }
        public AxisScaleView ScaleView { get; private set; }
        public AxisScrollBar ScrollBar { get; private set; }
        public StripLinesCollection StripLines { get; private set; }
        public Grid MajorGrid { get; set; }
        public Grid MinorGrid { get; set; }
        public LabelStyle LabelStyle { get; set; }
        public Collection<CustomLabel> CustomLabels { get; private set; }

        /// <summary>Minimum and maximum the axis is drawn with: the set ones, else those of the data.</summary>
        internal double DrawnMinimum;
        internal double DrawnMaximum;
    }

    public class CustomLabel
    {
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public string Text { get; set; }
    }

    public class Cursor
    {
        public double Position { get; set; } = double.NaN;
        public double SelectionStart { get; set; } = double.NaN;
        public double SelectionEnd { get; set; } = double.NaN;
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public double Interval { get; set; } = 1;
        public Color LineColor { get; set; } = Color.Red;
        public int LineWidth { get; set; } = 1;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public Color SelectionColor { get; set; } = Color.LightGray;
        public bool AutoScroll { get; set; } = true;
        public DateTimeIntervalType IntervalType { get; set; }

        public void SetCursorPosition(double newPosition)
        {
            Position = newPosition;
        }

        public void SetSelectionPosition(double newStart, double newEnd)
        {
            SelectionStart = newStart;
            SelectionEnd = newEnd;
        }
    }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis();
            AxisY = new Axis();
            AxisX2 = new Axis();
            AxisY2 = new Axis();
            CursorX = new Cursor();
            CursorY = new Cursor();
            Position = new ElementPosition();
            InnerPlotPosition = new ElementPosition();
            Visible = true;
        }

        public ChartArea(string name)
            : this()
        {
            Name = name;
        }

        public Axis AxisX { get; set; }
        public Axis AxisY { get; set; }
        public Axis AxisX2 { get; set; }
        public Axis AxisY2 { get; set; }
        public Cursor CursorX { get; private set; }
        public Cursor CursorY { get; private set; }
        public bool Visible { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; }
        public ElementPosition Position { get; private set; }
        public ElementPosition InnerPlotPosition { get; private set; }
        public string AlignWithChartArea { get; set; } = "";

        /// <summary>The axes' drawn ranges are worked out again from the series when the chart is drawn.</summary>
        public void RecalculateAxesScale()
        {
        }
    }

    public class Legend : ChartNamedElement
    {
        public Legend()
        {
            Enabled = true;
        }

        public Legend(string name)
            : this()
        {
            Name = name;
        }

        public bool Enabled { get; set; }
        public Docking Docking { get; set; } = Docking.Right;
        public StringAlignment Alignment { get; set; }
        public LegendStyle LegendStyle { get; set; }
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public string Title { get; set; } = "";
        public bool IsDockedInsideChartArea { get; set; }
        public float MaximumAutoSize { get; set; } = 50;
        public string DockedToChartArea { get; set; } = "";
        public ElementPosition Position { get; } = new ElementPosition();
    }

    public class Title : ChartNamedElement
    {
        public Title()
        {
            Text = "";
            Visible = true;
        }

        public Title(string text)
            : this()
        {
            Text = text;
        }

        public Title(string text, Docking docking)
            : this(text)
        {
            Docking = docking;
        }

        public string Text { get; set; }
        public bool Visible { get; set; }
        public Docking Docking { get; set; } = Docking.Top;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color ForeColor { get; set; } = Color.Black;
        public StringAlignment Alignment { get; set; }
    }

    /// <summary>What lies under a point of the chart.</summary>
    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public ChartArea ChartArea { get; internal set; }
        public Series Series { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
        public object Object { get; internal set; }
        public Axis Axis { get; internal set; }
    }

    public class ToolTipEventArgs : EventArgs
    {
        public ToolTipEventArgs(int x, int y, string text, HitTestResult result)
        {
            X = x;
            Y = y;
            Text = text;
            HitTestResult = result;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
        public string Text { get; set; }
        public HitTestResult HitTestResult { get; private set; }
    }

    public class CursorEventArgs : EventArgs
    {
        public CursorEventArgs(ChartArea chartArea, Axis axis, double newPosition)
        {
            ChartArea = chartArea;
            Axis = axis;
            NewPosition = newPosition;
            NewSelectionStart = double.NaN;
            NewSelectionEnd = double.NaN;
        }

        public ChartArea ChartArea { get; private set; }
        public Axis Axis { get; private set; }
        public double NewPosition { get; set; }
        public double NewSelectionStart { get; set; }
        public double NewSelectionEnd { get; set; }
    }

    public class ScrollBarEventArgs : EventArgs
    {
        public ChartArea ChartArea { get; internal set; }
        public Axis Axis { get; internal set; }
        public bool IsHandled { get; set; }
    }

    public class ViewEventArgs : EventArgs
    {
        public ChartArea ChartArea { get; internal set; }
        public Axis Axis { get; internal set; }
        public double NewPosition { get; set; }
        public double NewSize { get; set; }
    }
}
