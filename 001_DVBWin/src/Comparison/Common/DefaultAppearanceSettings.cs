/*
 * Holds one saved copy of the comparison graph's appearance in static fields.
 * SetCurrentAppearanceAsDefault records cursor colours and widths, every plot's line colour and
 * every chart series' colour, and SetDefaultAppearance writes them back. Because the fields are
 * static, each save replaces the previous one for all viewers.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace ZALRINIA.Aplikacija.Comparison.Common
{
    /// <summary>
    /// Keeps the appearance of the comparison's cursors, plots and cell charts as it was when
    /// AppearanceSettings opened, so that Cancel can give it back, and whether the graph's grid is shown.
    /// </summary>
    public static class DefaultAppearanceSettings
    {
        /// <summary>
        /// Read when ComparisonViewer builds its graph and applied on restore; setGridProperty
        /// changes it.
        /// </summary>
        public static bool _showGrid = true;

        // the graph whose appearance was kept
        private static ScatterGraph _graph;
        private static Color _cursor1Color;
        private static float _cursor1Width;
        private static Color _cursor2Color;
        private static float _cursor2Width;
        /// <summary>
        /// Colours are kept by position, in the order of graph.Plots and chart.Series.
        /// </summary>
        private static List<Color> _plotColors = new List<Color>();
        private static List<Color> _seriesColors = new List<Color>();
        private static List<Color> _seriesTempColors = new List<Color>();

        public static void setGridProperty(bool showGrid)
        {
            _showGrid = showGrid;
        }

        public static void SetCurrentAppearanceAsDefault(XYCursor cursor1, XYCursor cursor2, ScatterGraph graph, Chart chart, Chart chartT)
        {
            // Stores a reference, not a copy, so restore can tell whether it gets the same graph;
            // a null chart below saves an empty list.
            _graph = graph;
            _cursor1Color = cursor1.Color;
            _cursor1Width = cursor1.LineWidth;
            _cursor2Color = cursor2.Color;
            _cursor2Width = cursor2.LineWidth;

            _plotColors = new List<Color>();
            foreach (ScatterPlot plot in graph.Plots)
                _plotColors.Add(plot.LineColor);

            _seriesColors = SeriesColors(chart);
            _seriesTempColors = SeriesColors(chartT);
        }

        public static void SetDefaultAppearance(XYCursor cursor1, XYCursor cursor2, ScatterGraph graph, Chart chart, Chart chartT)
        {
            // Cursors, plots and grid are restored only on the saved graph; for another graph or
            // null, only the series colours are applied.
            if (graph != null && graph == _graph)
            {
                cursor1.Color = _cursor1Color;
                cursor1.LineWidth = _cursor1Width;
                cursor2.Color = _cursor2Color;
                cursor2.LineWidth = _cursor2Width;

                // Stops at the shorter list: with 10 saved colours and 12 plots, the last two
                // plots keep their current colours.
                for (int i = 0; i < graph.Plots.Count && i < _plotColors.Count; i++)
                    graph.Plots[i].LineColor = _plotColors[i];

                graph.XAxes[0].MajorDivisions.GridVisible = _showGrid;
                graph.YAxes[0].MajorDivisions.GridVisible = _showGrid;
            }

            SetSeriesColors(chart, _seriesColors);
            SetSeriesColors(chartT, _seriesTempColors);
        }

        private static List<Color> SeriesColors(Chart chart)
        {
            List<Color> colors = new List<Color>();
            if (chart != null)
            {
                foreach (Series series in chart.Series)
                    colors.Add(series.Color);
            }
            return colors;
        }

        private static void SetSeriesColors(Chart chart, List<Color> colors)
        {
            if (chart == null)
                return;
            // Uses the same positional rule as the plots; a null chart is skipped.
            for (int i = 0; i < chart.Series.Count && i < colors.Count; i++)
                chart.Series[i].Color = colors[i];
        }
    }
}
