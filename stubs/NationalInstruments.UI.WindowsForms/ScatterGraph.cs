// Stand-in for NationalInstruments.UI.WindowsForms.ScatterGraph (Measurement Studio): a control holding plots,
// X and Y axes and cursors. It fits AutoScaleExact axes to their plots' data, raises PlotDataChanged,
// XAxisRangeChanged and AfterMoveCursor, zooms and resets the axes' ranges, and draws each visible plot
// as a plain line in its LineColor and LineWidth over the plot area (other styling is kept, not drawn).
// A click in the plot area moves the cursors to the plotted point nearest the clicked X. In the ZoomXY interaction
// mode a rectangle dragged over the plot area is zoomed to; in PanXY (PanX) dragging moves the axes' ranges along.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class ScatterGraph : Control, ISupportInitialize
    {
        private const int Margin = 8;
        private readonly Dictionary<Axis, Range> rangesBeforeZoom = new Dictionary<Axis, Range>();
        private readonly List<ScatterPlot> plotsWatched = new List<ScatterPlot>();
        private readonly List<Axis> axesWatched = new List<Axis>();
        private readonly List<XYCursor> cursorsWatched = new List<XYCursor>();
        private Color plotAreaColor = Color.Black;
        private string caption = string.Empty;
        private Point dragFrom;
        private bool dragging, dragged;
        private Rectangle zoomBox;

        public ScatterGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Plots = new ItemCollection<ScatterPlot>();
            XAxes = new ItemCollection<XAxis>();
            YAxes = new ItemCollection<YAxis>();
            Cursors = new ItemCollection<XYCursor>();
            Annotations = new ItemCollection<object>();
            Plots.Changed += delegate { WatchPlots(); };
            XAxes.Changed += delegate { WatchAxes(); };
            YAxes.Changed += delegate { WatchAxes(); };
            Cursors.Changed += delegate { WatchCursors(); };
        }

        public event XYPlotDataChangedEventHandler PlotDataChanged;

        public event XAxisEventHandler XAxisRangeChanged;

        public event AfterMoveXYCursorEventHandler AfterMoveCursor;

        public ItemCollection<ScatterPlot> Plots { get; private set; }

        public ItemCollection<XAxis> XAxes { get; private set; }

        public ItemCollection<YAxis> YAxes { get; private set; }

        public ItemCollection<XYCursor> Cursors { get; private set; }

        // Notes placed on the graph; kept, not drawn.
        public ItemCollection<object> Annotations { get; private set; }

        // The title drawn above the plot area.
        public string Caption
        {
            get { return caption; }
            set { caption = value; Invalidate(); }
        }

        /// <summary>
        /// Border is only stored in this stub, and no frame is drawn round the control, while
        /// Measurement Studio draws the chosen border.
        /// </summary>
        public Border Border { get; set; }

        public Border PlotAreaBorder { get; set; }

        public Color PlotAreaColor
        {
            get { return plotAreaColor; }
            set { plotAreaColor = value; Invalidate(); }
        }

        /// <summary>
        /// PlotAreaImageAlignment, UseColorGenerator and ZoomAnimation are only stored here. This
        /// stub shows no plot-area image, gives plots no generated colours and zooms in one step,
        /// while Measurement Studio applies each of them.
        /// </summary>
        public ImageAlignment PlotAreaImageAlignment { get; set; }

        public bool UseColorGenerator { get; set; }

        public bool ZoomAnimation { get; set; }

        public GraphDefaultInteractionMode InteractionModeDefault { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        // Narrows (factor > 1) or widens (factor < 1) every axis' range around its middle.
        public void ZoomAroundPoint(float factor)
        {
            if (factor <= 0)
                throw new ArgumentOutOfRangeException("factor");
            foreach (Axis axis in AllAxes())
            {
                Range range = axis.Range;
                if (double.IsInfinity(range.Minimum) || double.IsInfinity(range.Maximum))
                    continue;
                if (!rangesBeforeZoom.ContainsKey(axis))
                    rangesBeforeZoom[axis] = range;
                double middle = (range.Minimum + range.Maximum) / 2;
                double half = (range.Maximum - range.Minimum) / 2 / factor;
                axis.Range = new Range(middle - half, middle + half);
            }
        }

        // Shows the part of the present view that starts at (x, y) and is width wide and height high, all given in
        // parts of the view's width and height counted from the axes' minimum: (0, 0, 0.5, 1) shows the left half,
        // (0, 0, 2, 1) twice the width.
        public void ZoomXY(double x, double y, double width, double height)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentOutOfRangeException(width <= 0 ? "width" : "height");
            foreach (Axis axis in AllAxes())
            {
                Range range = axis.Range;
                if (double.IsInfinity(range.Minimum) || double.IsInfinity(range.Maximum))
                    continue;
                if (!rangesBeforeZoom.ContainsKey(axis))
                    rangesBeforeZoom[axis] = range;
                double start = axis is XAxis ? x : y;
                double part = axis is XAxis ? width : height;
                double span = range.Maximum - range.Minimum;
                axis.Range = new Range(range.Minimum + start * span, range.Minimum + (start + part) * span);
            }
        }

        // Gives the axes back the ranges they had before zooming.
        public void ResetZoomPan()
        {
            foreach (KeyValuePair<Axis, Range> saved in rangesBeforeZoom)
                saved.Key.Range = saved.Value;
            rangesBeforeZoom.Clear();
        }

        public Image ToImage()
        {
            return ToImage(ClientSize);
        }

        public Image ToImage(Size size)
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
                Draw(g, new Rectangle(Point.Empty, bitmap.Size));
            return bitmap;
        }

        public void ToFile(string fileName, ImageType type)
        {
            ImageFormat format = type == ImageType.Jpeg ? ImageFormat.Jpeg : type == ImageType.Bmp ? ImageFormat.Bmp : ImageFormat.Png;
            using (Image image = ToImage())
                image.Save(fileName, format);
        }

        // The clipboard keeps the image until another one replaces it: whoever pastes reads it then.
        public void ToClipboard()
        {
            Clipboard.SetImage(ToImage());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics, ClientRectangle);
            if (!zoomBox.IsEmpty)
                e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, zoomBox);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            dragged = false;
            dragging = e.Button == MouseButtons.Left && InteractionModeDefault != GraphDefaultInteractionMode.None
                && PlotArea(ClientRectangle).Contains(e.Location);
            dragFrom = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging && e.Location != dragFrom)
            {
                dragged = true;
                Rectangle area = PlotArea(ClientRectangle);
                // Every mode other than ZoomXY and None pans in this stub. It always moves along
                // X, and along Y unless the mode is PanX, while Measurement Studio zooms or pans
                // only as each mode names.
                if (InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY)
                    zoomBox = Rectangle.Intersect(area, Rectangle.FromLTRB(Math.Min(dragFrom.X, e.X), Math.Min(dragFrom.Y, e.Y),
                        Math.Max(dragFrom.X, e.X), Math.Max(dragFrom.Y, e.Y)));
                else
                {
                    // the view moves against the drag: right shows earlier values, down shows higher ones
                    double up = InteractionModeDefault == GraphDefaultInteractionMode.PanX ? 0 : (double)(e.Y - dragFrom.Y) / area.Height;
                    ZoomXY((double)(dragFrom.X - e.X) / area.Width, up, 1, 1);
                    dragFrom = e.Location;
                }
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragging && zoomBox.Width > 2 && zoomBox.Height > 2)
            {
                Rectangle area = PlotArea(ClientRectangle);
                ZoomXY((double)(zoomBox.Left - area.Left) / area.Width, (double)(area.Bottom - zoomBox.Bottom) / area.Height,
                    (double)zoomBox.Width / area.Width, (double)zoomBox.Height / area.Height);
            }
            dragging = false;
            zoomBox = Rectangle.Empty;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            Rectangle area = PlotArea(ClientRectangle);
            if (area.Contains(e.Location) && !dragged)
            {
                foreach (XYCursor cursor in Cursors)
                {
                    if (cursor.Plot == null)
                        continue;
                    Range range = XAxisOf(cursor.Plot).Range;
                    cursor.MoveTo(range.Minimum + (e.X - area.Left) * (range.Maximum - range.Minimum) / Math.Max(1, area.Width));
                }
            }
            base.OnMouseClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ScatterPlot plot in plotsWatched)
                    plot.DataChanged -= OnPlotDataChanged;
                foreach (Axis axis in axesWatched)
                    axis.RangeChanged -= OnAxisRangeChanged;
                foreach (XYCursor cursor in cursorsWatched)
                    cursor.Moved -= OnCursorMoved;
            }
            base.Dispose(disposing);
        }

        private void WatchPlots()
        {
            foreach (ScatterPlot plot in plotsWatched)
            {
                plot.DataChanged -= OnPlotDataChanged;
                plot.PropertyChanged -= OnPlotPropertyChanged;
            }
            plotsWatched.Clear();
            foreach (ScatterPlot plot in Plots)
            {
                plot.DataChanged += OnPlotDataChanged;
                plot.PropertyChanged += OnPlotPropertyChanged;
                plotsWatched.Add(plot);
            }
            Invalidate();
        }

        private void WatchAxes()
        {
            foreach (Axis axis in axesWatched)
                axis.RangeChanged -= OnAxisRangeChanged;
            axesWatched.Clear();
            foreach (Axis axis in AllAxes())
            {
                axis.RangeChanged += OnAxisRangeChanged;
                axesWatched.Add(axis);
            }
            Invalidate();
        }

        private void WatchCursors()
        {
            foreach (XYCursor cursor in cursorsWatched)
                cursor.Moved -= OnCursorMoved;
            cursorsWatched.Clear();
            foreach (XYCursor cursor in Cursors)
            {
                cursor.Moved += OnCursorMoved;
                cursorsWatched.Add(cursor);
            }
            Invalidate();
        }

        private void OnPlotDataChanged(object sender, EventArgs e)
        {
            ScatterPlot plot = (ScatterPlot)sender;
            FitAxis(XAxisOf(plot), true);
            FitAxis(YAxisOf(plot), false);
            XYPlotDataChangedEventHandler handler = PlotDataChanged;
            if (handler != null)
                handler(this, new XYPlotDataChangedEventArgs(plot));
            Invalidate();
        }

        private void OnPlotPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        private void OnAxisRangeChanged(object sender, EventArgs e)
        {
            XAxis xAxis = sender as XAxis;
            XAxisEventHandler handler = XAxisRangeChanged;
            if (xAxis != null && handler != null)
                handler(this, new XAxisEventArgs(xAxis));
            Invalidate();
        }

        private void OnCursorMoved(object sender, EventArgs e)
        {
            XYCursor cursor = (XYCursor)sender;
            AfterMoveXYCursorEventHandler handler = AfterMoveCursor;
            if (handler != null && cursor.GetCurrentIndex() >= 0)
                handler(this, new AfterMoveXYCursorEventArgs(cursor));
            Invalidate();
        }

        // Sets an AutoScaleExact axis to the smallest and largest value its plots hold.
        private void FitAxis(Axis axis, bool isX)
        {
            // Only AutoScaleExact axes follow the data in this stub, and an axis in any other mode
            // keeps its range, while Measurement Studio also rescales its loose and chart
            // autoscale modes.
            if (axis == null || axis.Mode != AxisMode.AutoScaleExact)
                return;
            double min = double.PositiveInfinity, max = double.NegativeInfinity;
            foreach (ScatterPlot plot in Plots)
            {
                if ((isX ? (Axis)XAxisOf(plot) : YAxisOf(plot)) != axis)
                    continue;
                foreach (double v in isX ? plot.GetXData() : plot.GetYData())
                {
                    if (double.IsNaN(v) || double.IsInfinity(v))
                        continue;
                    min = Math.Min(min, v);
                    max = Math.Max(max, v);
                }
            }
            if (min <= max)
                axis.FitTo(min, max);
        }

        private XAxis XAxisOf(ScatterPlot plot)
        {
            return plot.XAxis ?? (XAxes.Count > 0 ? XAxes[0] : null);
        }

        private YAxis YAxisOf(ScatterPlot plot)
        {
            return plot.YAxis ?? (YAxes.Count > 0 ? YAxes[0] : null);
        }

        private IEnumerable<Axis> AllAxes()
        {
            foreach (XAxis axis in XAxes)
                yield return axis;
            foreach (YAxis axis in YAxes)
                yield return axis;
        }

        // The plot area within the bounds, below the caption if there is one.
        private Rectangle PlotArea(Rectangle bounds)
        {
            Rectangle area = Rectangle.Inflate(bounds, -Margin, -Margin);
            if (string.IsNullOrEmpty(caption))
                return area;
            return Rectangle.FromLTRB(area.Left, area.Top + Font.Height + 2, area.Right, area.Bottom);
        }

        /// <summary>
        /// This stub draws only the caption, the plot area, the plot lines and a vertical line for
        /// each cursor, with no axis lines, tick labels or grid, unlike Measurement Studio's graph.
        /// </summary>
        private void Draw(Graphics g, Rectangle bounds)
        {
            g.Clear(BackColor);
            Rectangle area = PlotArea(bounds);
            if (!string.IsNullOrEmpty(caption))
                TextRenderer.DrawText(g, caption, Font, new Rectangle(bounds.Left, bounds.Top + 2, bounds.Width, Font.Height + 2), ForeColor,
                    TextFormatFlags.HorizontalCenter);
            if (area.Width <= 0 || area.Height <= 0)
                return;
            using (Brush brush = new SolidBrush(plotAreaColor))
                g.FillRectangle(brush, area);
            // Every Border other than None gives the same thin frame here, while Measurement
            // Studio draws the chosen border style.
            if (PlotAreaBorder != Border.None)
                g.DrawRectangle(SystemPens.ControlDark, area);
            g.SetClip(area);
            foreach (ScatterPlot plot in Plots)
            {
                XAxis xAxis = XAxisOf(plot);
                YAxis yAxis = YAxisOf(plot);
                if (!plot.Visible || xAxis == null || yAxis == null)
                    continue;
                PointF[] points = ToPixels(plot.GetXData(), plot.GetYData(), xAxis.Range, yAxis.Range, area);
                if (points.Length == 0)
                    continue;
                using (Pen pen = new Pen(plot.LineColor, Math.Max(1F, plot.LineWidth)))
                {
                    if (points.Length == 1)
                        g.DrawRectangle(pen, points[0].X - 1, points[0].Y - 1, 2, 2);
                    else
                        g.DrawLines(pen, points);
                }
            }
            foreach (XYCursor cursor in Cursors)
            {
                if (cursor.Plot == null || cursor.GetCurrentIndex() < 0)
                    continue;
                PointF[] at = ToPixels(new[] { cursor.XPosition }, new[] { cursor.YPosition },
                    XAxisOf(cursor.Plot).Range, YAxisOf(cursor.Plot).Range, area);
                if (at.Length == 1)
                    g.DrawLine(SystemPens.ControlDarkDark, at[0].X, area.Top, at[0].X, area.Bottom);
            }
            g.ResetClip();
        }

        // The points on screen, leaving out those that are not numbers or whose axis has no finite width.
        private static PointF[] ToPixels(double[] xs, double[] ys, Range xRange, Range yRange, Rectangle area)
        {
            double xWidth = xRange.Maximum - xRange.Minimum;
            double yHeight = yRange.Maximum - yRange.Minimum;
            List<PointF> points = new List<PointF>();
            if (xWidth <= 0 || yHeight <= 0 || double.IsInfinity(xWidth) || double.IsInfinity(yHeight))
                return points.ToArray();
            for (int i = 0; i < xs.Length && i < ys.Length; i++)
            {
                if (double.IsNaN(xs[i]) || double.IsNaN(ys[i]) || double.IsInfinity(xs[i]) || double.IsInfinity(ys[i]))
                    continue;
                double x = area.Left + (xs[i] - xRange.Minimum) / xWidth * area.Width;
                double y = area.Bottom - (ys[i] - yRange.Minimum) / yHeight * area.Height;
                points.Add(new PointF(Clamp(x), Clamp(y)));
            }
            return points.ToArray();
        }

        private static float Clamp(double pixel)
        {
            return (float)Math.Max(-100000, Math.Min(100000, pixel));
        }
    }
}
