using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.Controls;
using DVBWin.Tests.App;

namespace DVBWin.Tests.Viewer
{
    /// <summary>J21: a saved .dvvb result opened in the viewer as the start dialog opens it.</summary>
    [Collection("App static results")]
    public class OpenResultTests : IDisposable
    {
        private readonly TempFolder temp = new TempFolder();

        public void Dispose()
        {
            temp.Dispose();
        }

        [Fact]
        public void An_opened_result_shows_its_samples_in_the_graph_and_its_cells_in_the_tab()
        {
            string path = temp.File("result.dvvb");
            ViewerFixtures.SaveResult(path, ViewerFixtures.Samples(5));

            BATViewer viewer = ViewerFixtures.Open(path);
            try
            {
                BLUPanel blu = ViewerFixtures.Field<BLUPanel>(viewer, "bluPanel1");
                ScatterPlot v = ViewerFixtures.Field<ScatterPlot>(blu, "scatterPlotV");
                Assert.Equal(new[] { 52.0, 51.5, 51.0, 50.5, 50.0 }, v.GetYData());

                TabCellMeasurements tab = ViewerFixtures.Field<TabCellMeasurements>(viewer, "tabCellV");
                DataGridView grid = ViewerFixtures.Field<DataGridView>(tab, "dgvVoltages");
                var shown = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)).ToList();
                Assert.Contains("1.700", shown);
                Assert.Equal("result", viewer.Text);
                Assert.False(ViewerFixtures.Field<Control>(viewer, "pLoadData").Visible);
            }
            finally
            {
                viewer.Dispose();
            }
        }
    }
}
