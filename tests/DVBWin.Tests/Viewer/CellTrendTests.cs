/*
 * Saves a three-sample result to a temporary file, opens it in a viewer, clicks the voltage chart
 * where cell 3's data point is drawn, and checks the trend window that opens. The test shares
 * static results with other tests, so it runs in the "App static results" collection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.Controls;
using DVBWin.Tests.App;

namespace DVBWin.Tests.Viewer
{
    /// <summary>A click on a cell of the voltage tab's chart opens that cell's trend over the scans.</summary>
    [Collection("App static results")]
    public class CellTrendTests : IDisposable
    {
        private readonly TempFolder temp = new TempFolder();

        public void Dispose()
        {
            temp.Dispose();
        }

        [Fact]
        public void A_click_on_a_cell_of_the_chart_opens_its_trend()
        {
            string path = temp.File("trend.dvvb");
            ViewerFixtures.SaveResult(path, ViewerFixtures.Samples(3));
            var viewer = ViewerFixtures.Open(path);
            var tab = ViewerFixtures.Field<TabCellMeasurements>(viewer, "tabCellV");
            var chart = ViewerFixtures.Field<Chart>(tab, "chartV");

            // Every other pixel of the chart is hit-tested until one finds a data point whose X
            // value is 3, so the click lands on cell 3 whatever the chart's layout.
            var click = Enumerable.Range(0, chart.Width / 2).SelectMany(x => Enumerable.Range(0, chart.Height / 2).Select(y => new { x = 2 * x, y = 2 * y }))
                .First(c => { var hit = chart.HitTest(c.x, c.y); return hit.ChartElementType == ChartElementType.DataPoint && ((DataPoint)hit.Object).XValue == 3; });
            // The handler gets the chart as its sender, as a real mouse click would pass it.
            ViewerFixtures.Call(tab, "chart1_MouseClick", chart, new MouseEventArgs(MouseButtons.Left, 1, click.x, click.y, 0));
            ViewerFixtures.Pump(300);

            var trend = Application.OpenForms.OfType<CellTrending>().Single();
            try
            {
                Assert.Equal("3", ViewerFixtures.Field<Label>(trend, "lblCellNumber").Text);
                var plot = ViewerFixtures.Field<NationalInstruments.UI.ScatterPlot>(trend, "scatterPlot1");
                // Cell 3's trend plots one voltage per saved scan: 1.75, then 1.70.
                Assert.Equal(new[] { 1.75, 1.70 }, plot.GetYData());
            }
            finally
            {
                // The finally block disposes the trend window and the viewer even when an
                // assertion fails.
                trend.Dispose();
                ViewerFixtures.Close(viewer);
            }
        }
    }
}
