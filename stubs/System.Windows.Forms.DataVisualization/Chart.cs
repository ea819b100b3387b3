// Stand-in for System.Windows.Forms.DataVisualization.Charting.Chart: keeps its areas, series, legends and titles
// and draws each area's series plainly (columns as bars, lines as lines, other types as points) with the area's
// horizontal strip lines; HitTest finds the data point under a position, SaveImage writes what is drawn.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private const int Margin = 40;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            ChartAreas = new ChartAreaCollection();
            Series = new SeriesCollection();
            Legends = new LegendCollection();
            Titles = new TitleCollection();
            Annotations = new AnnotationCollection();
            ChartAreas.Changed += delegate { Invalidate(); };
            Series.Changed += delegate { Invalidate(); };
        }

        public ChartAreaCollection ChartAreas { get; private set; }
        public SeriesCollection Series { get; private set; }
        /// <summary>
        /// This stub keeps legends and annotations but never draws them, while the library's Chart
        /// draws both.
        /// </summary>
        public LegendCollection Legends { get; private set; }
        public TitleCollection Titles { get; private set; }
        public AnnotationCollection Annotations { get; private set; }
        public ChartColorPalette Palette { get; set; }
        public Color BorderlineColor { get; set; }
        public ChartDashStyle BorderlineDashStyle { get; set; }
        public int BorderlineWidth { get; set; } = 1;
        public object DataSource { get; set; }

        public event EventHandler<ToolTipEventArgs> GetToolTipText;
        public event EventHandler<CursorEventArgs> CursorPositionChanged;
        public event EventHandler<CursorEventArgs> CursorPositionChanging;
        /// <summary>
        /// This stub never raises the SelectionRange, AxisView and AxisScrollBar events, since it
        /// has no user selection, zooming or scroll bars. The library's Chart raises them on those
        /// user actions.
        /// </summary>
        public event EventHandler<CursorEventArgs> SelectionRangeChanged;
        public event EventHandler<CursorEventArgs> SelectionRangeChanging;
        public event EventHandler<ViewEventArgs> AxisViewChanged;
        public event EventHandler<ScrollBarEventArgs> AxisScrollBarClicked;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        /// <summary>
        /// This stub does nothing here, unlike the library's Chart, which fills the series from
        /// DataSource through their value members; points must be added to the series directly.
        /// </summary>
        public void DataBind()
        {
        }

        /// <summary>Areas stacked top to bottom, each taking an equal share of the control.</summary>
        private Rectangle AreaBounds(int index, int count)
        {
            int titleHeight = Titles.Count(t => t.Visible) * 18;
            int h = Math.Max(1, (Height - titleHeight) / Math.Max(1, count));
            return new Rectangle(0, titleHeight + index * h, Width, h);
        }

        private static Rectangle PlotBounds(Rectangle area)
        {
            return new Rectangle(area.X + Margin, area.Y + 10, Math.Max(1, area.Width - Margin - 10), Math.Max(1, area.Height - 10 - Margin / 2));
        }

        private System.Collections.Generic.List<Series> SeriesOf(ChartArea area)
        {
            return Series.Where(s => s.Enabled && (s.ChartArea == area.Name || string.IsNullOrEmpty(s.ChartArea) && ChartAreas.IndexOf(area) == 0)).ToList();
        }

        private void Ranges(ChartArea area, out double xMin, out double xMax, out double yMin, out double yMax)
        {
            var points = SeriesOf(area).SelectMany(s => s.Points).Where(p => !p.IsEmpty && p.YValues.Length > 0).ToList();
            xMin = !double.IsNaN(area.AxisX.Minimum) ? area.AxisX.Minimum : points.Count > 0 ? points.Min(p => p.XValue) - 1 : 0;
            xMax = !double.IsNaN(area.AxisX.Maximum) ? area.AxisX.Maximum : points.Count > 0 ? points.Max(p => p.XValue) + 1 : 1;
            yMin = !double.IsNaN(area.AxisY.Minimum) ? area.AxisY.Minimum : points.Count > 0 ? Math.Min(0, points.Min(p => p.YValues[0])) : 0;
            yMax = !double.IsNaN(area.AxisY.Maximum) ? area.AxisY.Maximum : points.Count > 0 ? points.Max(p => p.YValues[0]) : 1;
            if (area.AxisX.ScaleView.IsZoomed && !double.IsNaN(area.AxisX.ScaleView.Position))
            {
                xMin = area.AxisX.ScaleView.Position;
                xMax = xMin + area.AxisX.ScaleView.Size;
            }
            if (xMax <= xMin) xMax = xMin + 1;
            if (yMax <= yMin) yMax = yMin + 1;
            area.AxisX.DrawnMinimum = xMin;
            area.AxisX.DrawnMaximum = xMax;
            area.AxisY.DrawnMinimum = yMin;
            area.AxisY.DrawnMaximum = yMax;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int y = 0;
            foreach (Title t in Titles.Where(t => t.Visible))
            {
                TextRenderer.DrawText(g, t.Text, t.Font, new Rectangle(0, y, Width, 18), t.ForeColor, TextFormatFlags.HorizontalCenter);
                y += 18;
            }

            var areas = ChartAreas.Where(a => a.Visible).ToList();
            for (int i = 0; i < areas.Count; i++)
                DrawArea(g, areas[i], PlotBounds(AreaBounds(i, areas.Count)));
        }

        private void DrawArea(Graphics g, ChartArea area, Rectangle plot)
        {
            double xMin, xMax, yMin, yMax;
            Ranges(area, out xMin, out xMax, out yMin, out yMax);
            Func<double, float> X = v => plot.Left + (float)((v - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> Y = v => plot.Bottom - (float)((v - yMin) / (yMax - yMin) * plot.Height);

            using (Brush back = new SolidBrush(area.BackColor))
                g.FillRectangle(back, plot);
            g.DrawRectangle(Pens.Gray, plot);
            TextRenderer.DrawText(g, yMax.ToString("0.###"), Font, new Point(2, plot.Top), Color.Black);
            TextRenderer.DrawText(g, yMin.ToString("0.###"), Font, new Point(2, plot.Bottom - 12), Color.Black);
            if (!string.IsNullOrEmpty(area.AxisY.Title))
                TextRenderer.DrawText(g, area.AxisY.Title, Font, new Point(plot.Left + 4, plot.Top + 2), Color.DimGray);
            if (!string.IsNullOrEmpty(area.AxisX.Title))
                TextRenderer.DrawText(g, area.AxisX.Title, Font, new Point(plot.Left + plot.Width / 2 - 40, plot.Bottom + 4), Color.DimGray);

            foreach (StripLine strip in area.AxisY.StripLines)
            {
                // Each strip line is drawn here as a single line at its IntervalOffset; Interval
                // and StripWidth are ignored. The library repeats strips every Interval and fills
                // StripWidth as a band.
                double value = strip.IntervalOffset;
                if (value < yMin || value > yMax) continue;
                using (Pen pen = new Pen(strip.BorderColor.IsEmpty ? Color.Gray : strip.BorderColor, Math.Max(1, strip.BorderWidth)))
                    g.DrawLine(pen, plot.Left, Y(value), plot.Right, Y(value));
                if (!string.IsNullOrEmpty(strip.Text))
                    TextRenderer.DrawText(g, strip.Text, strip.Font, new Point(plot.Right - 80, (int)Y(value) - 14), strip.ForeColor);
            }

            var series = SeriesOf(area);
            float barWidth = Math.Max(2f, (float)(plot.Width / (xMax - xMin) * 0.7));
            for (int si = 0; si < series.Count; si++)
            {
                Series s = series[si];
                Color seriesColor = s.Color.IsEmpty ? DefaultColor(si) : s.Color;
                PointF? last = null;
                foreach (DataPoint p in s.Points)
                {
                    if (p.IsEmpty || p.YValues.Length == 0 || double.IsNaN(p.YValues[0]) || double.IsInfinity(p.YValues[0])) { last = null; continue; }
                    Color c = p.Color.IsEmpty ? seriesColor : p.Color;
                    float px = X(p.XValue), py = Y(Math.Max(yMin, Math.Min(yMax, p.YValues[0])));
                    if (px < plot.Left - 1 || px > plot.Right + 1) continue;
                    switch (s.ChartType)
                    {
                        // Stacked columns are not stacked here but drawn from zero over one
                        // another at the same x, and bars are drawn upright like columns. The
                        // library stacks columns and draws bars horizontally.
                        case SeriesChartType.Column:
                        case SeriesChartType.StackedColumn:
                        case SeriesChartType.Bar:
                        case SeriesChartType.RangeColumn:
                            float baseY = Y(Math.Max(yMin, Math.Min(yMax, 0)));
                            using (Brush b = new SolidBrush(c))
                                g.FillRectangle(b, px - barWidth / 2, Math.Min(py, baseY), barWidth, Math.Max(1, Math.Abs(baseY - py)));
                            if (s.IsValueShownAsLabel || !string.IsNullOrEmpty(p.Label))
                                TextRenderer.DrawText(g, string.IsNullOrEmpty(p.Label) ? p.YValues[0].ToString("0.###") : p.Label, Font, new Point((int)(px - barWidth / 2), (int)py - 14), Color.Black);
                            break;
                        // Splines and step lines are joined by straight segments here, where the
                        // library draws curves and steps.
                        case SeriesChartType.Line:
                        case SeriesChartType.FastLine:
                        case SeriesChartType.Spline:
                        case SeriesChartType.StepLine:
                            if (last.HasValue)
                                using (Pen pen = new Pen(c, Math.Max(1, s.BorderWidth)))
                                    g.DrawLine(pen, last.Value, new PointF(px, py));
                            last = new PointF(px, py);
                            if (s.MarkerStyle != MarkerStyle.None)
                                using (Brush b = new SolidBrush(c))
                                    g.FillEllipse(b, px - 2, py - 2, 4, 4);
                            break;
                        default:
                            using (Brush b = new SolidBrush(c))
                                g.FillEllipse(b, px - 3, py - 3, 6, 6);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A series with no color of its own gets one of six fixed colors by its index, whatever
        /// Palette says; the library takes these colors from the palette.
        /// </summary>
        private static Color DefaultColor(int index)
        {
            Color[] colors = { Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Firebrick, Color.MediumPurple, Color.SaddleBrown };
            return colors[index % colors.Length];
        }

        /// <summary>The data point nearest to (x, y) within an area's plot, else the area or nothing.</summary>
        public HitTestResult HitTest(int x, int y)
        {
            var areas = ChartAreas.Where(a => a.Visible).ToList();
            for (int i = 0; i < areas.Count; i++)
            {
                Rectangle plot = PlotBounds(AreaBounds(i, areas.Count));
                if (!plot.Contains(x, y)) continue;
                ChartArea area = areas[i];
                double xMin, xMax, yMin, yMax;
                Ranges(area, out xMin, out xMax, out yMin, out yMax);
                double best = 12;
                HitTestResult result = new HitTestResult { ChartElementType = ChartElementType.PlottingArea, ChartArea = area };
                foreach (Series s in SeriesOf(area))
                    for (int pi = 0; pi < s.Points.Count; pi++)
                    {
                        DataPoint p = s.Points[pi];
                        if (p.YValues.Length == 0) continue;
                        double px = plot.Left + (p.XValue - xMin) / (xMax - xMin) * plot.Width;
                        double py = plot.Bottom - (Math.Max(yMin, Math.Min(yMax, p.YValues[0])) - yMin) / (yMax - yMin) * plot.Height;
                        bool column = s.ChartType == SeriesChartType.Column || s.ChartType == SeriesChartType.StackedColumn;
                        double d = column ? Math.Abs(px - x) : Math.Sqrt((px - x) * (px - x) + (py - y) * (py - y));
                        if (d < best)
                        {
                            best = d;
                            result = new HitTestResult { ChartElementType = ChartElementType.DataPoint, ChartArea = area, Series = s, PointIndex = pi, Object = p };
                        }
                    }
                return result;
            }
            return new HitTestResult { ChartElementType = ChartElementType.Nothing };
        }

        public HitTestResult HitTest(int x, int y, ChartElementType requestedElement)
        {
            HitTestResult result = HitTest(x, y);
            return result.ChartElementType == requestedElement ? result : new HitTestResult { ChartElementType = ChartElementType.Nothing };
        }

        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            using (Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                bmp.Save(imageStream, Format(format));
            }
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (FileStream fs = File.Create(imageFileName))
                SaveImage(fs, format);
        }

        public void SaveImage(Stream imageStream, ImageFormat format)
        {
            using (Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                bmp.Save(imageStream, format);
            }
        }

        private static ImageFormat Format(ChartImageFormat format)
        {
            switch (format)
            {
                case ChartImageFormat.Jpeg: return ImageFormat.Jpeg;
                case ChartImageFormat.Bmp: return ImageFormat.Bmp;
                case ChartImageFormat.Gif: return ImageFormat.Gif;
                case ChartImageFormat.Tiff: return ImageFormat.Tiff;
                default: return ImageFormat.Png;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            HitTestResult hit = HitTest(e.X, e.Y);
            if (hit.ChartArea != null && hit.ChartArea.CursorX.IsUserEnabled)
            {
                double xMin = hit.ChartArea.AxisX.DrawnMinimum, xMax = hit.ChartArea.AxisX.DrawnMaximum;
                var areas = ChartAreas.Where(a => a.Visible).ToList();
                Rectangle plot = PlotBounds(AreaBounds(areas.IndexOf(hit.ChartArea), areas.Count));
                double position = xMin + (double)(e.X - plot.Left) / plot.Width * (xMax - xMin);
                var args = new CursorEventArgs(hit.ChartArea, hit.ChartArea.AxisX, position);
                CursorPositionChanging?.Invoke(this, args);
                hit.ChartArea.CursorX.Position = args.NewPosition;
                CursorPositionChanged?.Invoke(this, args);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (GetToolTipText == null) return;
            HitTestResult hit = HitTest(e.X, e.Y);
            var args = new ToolTipEventArgs(e.X, e.Y, "", hit);
            // The text a handler sets in the arguments is never shown here, unlike the library,
            // which shows it as the tooltip.
            GetToolTipText(this, args);
        }
    }
}
