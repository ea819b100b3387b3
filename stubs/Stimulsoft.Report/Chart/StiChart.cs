// Stand-in for Stimulsoft.Report.Chart (Stimulsoft Reports): a chart component with its series, axes, titles and
// constant lines, drawn plainly as lines on a picture when the report is rendered.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Chart
{
	public class StiChart : StiComponent
	{
		/// <summary>
		/// Series take their colours from this fixed list in turn, repeating after the tenth,
		/// rather than from the chart's style as in Stimulsoft.
		/// </summary>
		private static readonly Color[] palette =
		{
			Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkViolet, Color.Goldenrod,
			Color.Teal, Color.Crimson, Color.SaddleBrown, Color.DeepPink, Color.DimGray
		};

		public StiAxisArea Area { get; } = new StiAxisArea();

		public StiTitle Title { get; } = new StiTitle();

		public List<StiConstantLines> ConstantLines { get; } = new List<StiConstantLines>();

		internal List<StiSeries> Series { get; } = new List<StiSeries>();

		internal int Width { get; set; } = 700;

		internal int Height { get; set; } = 320;

		/// <summary>Draws the chart from the tables the report knows by name.</summary>
		internal Bitmap Draw(Func<string, DataTable> table)
		{
			var lines = new List<List<PointF>>();
			foreach (StiSeries series in Series)
			{
				DataTable dt = table(series.DataSourceName);
				if (dt == null || !dt.Columns.Contains(series.ValueColumn))
				{
					continue;
				}
				var rows = dt.Rows.Cast<DataRow>().Where(r => r[series.ValueColumn] != DBNull.Value);
				var groups = string.IsNullOrEmpty(series.SplitColumn) || !dt.Columns.Contains(series.SplitColumn)
					? new[] { rows.ToList() }
					: rows.GroupBy(r => Convert.ToString(r[series.SplitColumn])).Select(g => g.ToList()).ToArray();
				foreach (var group in groups)
				{
					var points = new List<PointF>();
					for (int i = 0; i < group.Count; i++)
					{
						// If an argument does not parse as a number, the point falls back to its
						// position in the group, and the argument's text is never shown, while
						// Stimulsoft would label the axis with it.
						double x = i + 1;
						if (!string.IsNullOrEmpty(series.ArgumentColumn) && dt.Columns.Contains(series.ArgumentColumn)
							&& !double.TryParse(Convert.ToString(group[i][series.ArgumentColumn]), NumberStyles.Float, CultureInfo.CurrentCulture, out x))
						{
							x = i + 1;
						}
						points.Add(new PointF((float)x, (float)Convert.ToDouble(group[i][series.ValueColumn])));
					}
					lines.Add(points);
				}
			}

			var constants = new List<Tuple<StiConstantLines, double>>();
			foreach (StiConstantLines line in ConstantLines)
			{
				if (line.Visible && double.TryParse(line.AxisValue, NumberStyles.Float, CultureInfo.CurrentCulture, out double v) && !double.IsInfinity(v) && !double.IsNaN(v))
				{
					constants.Add(Tuple.Create(line, v));
				}
			}

			var xs = lines.SelectMany(l => l).Select(p => (double)p.X).ToList();
			var ys = lines.SelectMany(l => l).Select(p => (double)p.Y).Concat(constants.Select(c => c.Item2)).ToList();
			double xMin = xs.Count > 0 ? xs.Min() : 0.0;
			double xMax = xs.Count > 0 ? xs.Max() : 1.0;
			double yMin = ys.Count > 0 ? ys.Min() : 0.0;
			double yMax = ys.Count > 0 ? ys.Max() : 1.0;
			// With Auto off, only Maximum is applied, and the minimum still comes from the data,
			// while Stimulsoft's axis range uses both a minimum and a maximum.
			if (!Area.XAxis.Range.Auto)
			{
				xMax = Area.XAxis.Range.Maximum;
			}
			if (!Area.YAxis.Range.Auto)
			{
				yMax = Area.YAxis.Range.Maximum;
			}
			if (xMax <= xMin)
			{
				xMax = xMin + 1.0;
			}
			if (yMax <= yMin)
			{
				yMax = yMin + 1.0;
			}

			var bitmap = new Bitmap(Width, Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (var font = new Font(FontFamily.GenericSansSerif, 8f))
			using (var titleFont = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold))
			{
				g.Clear(Color.White);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				var plot = new RectangleF(60, 40, Width - 80, Height - 80);
				Func<double, float> px = x => plot.Left + (float)((x - xMin) / (xMax - xMin) * plot.Width);
				Func<double, float> py = y => plot.Bottom - (float)((y - yMin) / (yMax - yMin) * plot.Height);

				var center = new StringFormat { Alignment = StringAlignment.Center };
				g.DrawString(Title.Text, titleFont, Brushes.Black, new RectangleF(0, 5, Width, 20), center);
				g.DrawString(Area.YAxis.Title.Text, font, Brushes.Black, plot.Left, 24);
				g.DrawString(Area.XAxis.Title.Text, font, Brushes.Black, new RectangleF(0, Height - 18, Width, 16), center);
				g.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);
				g.DrawString(yMax.ToString("0.###"), font, Brushes.Black, 5, plot.Top - 6);
				g.DrawString(yMin.ToString("0.###"), font, Brushes.Black, 5, plot.Bottom - 6);
				g.DrawString(xMin.ToString("0.###"), font, Brushes.Black, plot.Left - 4, plot.Bottom + 2);
				g.DrawString(xMax.ToString("0.###"), font, Brushes.Black, plot.Right - 14, plot.Bottom + 2);

				g.SetClip(plot);
				for (int i = 0; i < lines.Count; i++)
				{
					var points = lines[i].Select(p => new PointF(px(p.X), py(p.Y))).ToArray();
					using (var pen = new Pen(palette[i % palette.Length], 1.5f))
					{
						if (points.Length > 1)
						{
							g.DrawLines(pen, points);
						}
						foreach (PointF p in points)
						{
							g.DrawEllipse(pen, p.X - 2, p.Y - 2, 4, 4);
						}
					}
				}
				foreach (var constant in constants)
				{
					StiConstantLines line = constant.Item1;
					float y = py(constant.Item2);
					using (var pen = new Pen(line.LineColor, 1.5f))
					using (var brush = new SolidBrush(line.LineColor))
					{
						if (line.LineStyle == StiPenStyle.Dash)
						{
							pen.DashStyle = DashStyle.Dash;
						}
						g.DrawLine(pen, plot.Left, y, plot.Right, y);
						SizeF size = g.MeasureString(line.Text, font);
						if (line.Position == StiConstantLines.StiTextPosition.RightTop)
						{
							g.DrawString(line.Text, font, brush, plot.Right - size.Width - 2, y - size.Height);
						}
						else
						{
							g.DrawString(line.Text, font, brush, plot.Left + 2, y + 1);
						}
					}
				}
			}
			return bitmap;
		}
	}

	/// <summary>One line of a chart: the values of a table's column over another column (or the row number); with a
	/// split column, one line for each of its values.</summary>
	internal class StiSeries
	{
		public string DataSourceName { get; set; } = "";

		public string ArgumentColumn { get; set; } = "";

		public string ValueColumn { get; set; } = "";

		public string SplitColumn { get; set; } = "";
	}

	public class StiAxisArea
	{
		public StiAxis XAxis { get; } = new StiAxis();

		public StiAxis YAxis { get; } = new StiAxis();
	}

	public class StiAxis
	{
		public StiTitle Title { get; } = new StiTitle();

		public StiAxisRange Range { get; } = new StiAxisRange();
	}

	public class StiAxisRange
	{
		/// <summary>True: the axis spans the data; false: it ends at Maximum.</summary>
		public bool Auto { get; set; } = true;

		public double Maximum { get; set; }
	}

	public class StiTitle
	{
		public string Text { get; set; } = "";
	}

	/// <summary>A line across the chart at a value of the value axis, with its label.</summary>
	public class StiConstantLines
	{
		public enum StiTextPosition
		{
			LeftBottom,
			RightTop
		}

		public string AxisValue { get; set; } = "0";

		public Color LineColor { get; set; } = Color.Black;

		public string Text { get; set; } = "";

		/// <summary>
		/// Only stored: the line is drawn in LineColor whatever this is, while Stimulsoft lets the
		/// chart's style recolour it when true.
		/// </summary>
		public bool AllowApplyStyle { get; set; } = true;

		public StiTextPosition Position { get; set; }

		public StiPenStyle LineStyle { get; set; }

		public bool Visible { get; set; } = true;
	}
}
