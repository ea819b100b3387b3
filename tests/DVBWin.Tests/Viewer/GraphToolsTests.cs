/*
 * Opens saved results in viewers and checks two things. The BLU panel's filter button shows, and
 * then hides, a smoothed copy of the current. A new viewer draws the voltage line in the colour
 * kept in CommonLayer's Settings2. Both tests use files in a TempFolder that is disposed with the
 * test, and they run in the "App static results" collection.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Linq;
using NationalInstruments.UI;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.Controls;
using DVBWin.Tests.App;

namespace DVBWin.Tests.Viewer
{
    /// <summary>The discharge graph's filter shows the current smoothed over neighbouring samples; its colours are kept.</summary>
    [Collection("App static results")]
    public class GraphToolsTests : IDisposable
    {
        private readonly TempFolder temp = new TempFolder();

        public void Dispose()
        {
            temp.Dispose();
        }

        [Fact]
        public void The_filter_button_shows_the_smoothed_current_and_hides_it_again()
        {
            var samples = ViewerFixtures.Samples(7);
            for (int i = 0; i < samples.Count; i++)
                samples[i].Current = i % 2 == 0 ? 18 : 22;
            string path = temp.File("filter.dvvb");
            ViewerFixtures.SaveResult(path, samples);
            var viewer = ViewerFixtures.Open(path);
            var blu = ViewerFixtures.Field<BLUPanel>(viewer, "bluPanel1");
            var filtered = ViewerFixtures.Field<ScatterPlot>(blu, "scatterPlotCFilter");
            Assert.False(filtered.Visible);

            ViewerFixtures.Call(blu, "btnFilter_Click", blu, EventArgs.Empty);
            ViewerFixtures.Pump(300);

            Assert.True(filtered.Visible);
            var y = filtered.GetYData();
            Assert.Equal(7, y.Length);
            // 19.6 is the mean of 18, 22, 18, 22, 18 around index 2, and 20.4 is the mean of 22,
            // 18, 22, 18, 22 around index 3, so the filter averages five samples centred on each
            // one.
            Assert.Equal(19.6, y[2], 6);
            Assert.Equal(20.4, y[3], 6);
            // The raw current plot keeps the unfiltered values.
            Assert.Equal(new[] { 18.0, 22.0, 18.0 }, ViewerFixtures.Field<ScatterPlot>(blu, "scatterPlotC").GetYData().Take(3).ToArray());

            // A second click hides the filtered plot again.
            ViewerFixtures.Call(blu, "btnFilter_Click", blu, EventArgs.Empty);
            Assert.False(filtered.Visible);
            ViewerFixtures.Close(viewer);
        }

        [Fact]
        public void A_new_viewer_draws_the_graph_in_the_colours_kept_in_the_settings()
        {
            // Settings2 is found by its assembly-qualified name; the colour is changed only in
            // memory and put back in the finally block, so other tests still see the original.
            var kept = (ApplicationSettingsBase)Type.GetType("CommonLayer.Database.ResultExport.Settings2, CommonLayer").GetProperty("Default").GetValue(null);
            object colour = kept["LineVColor"];
            kept["LineVColor"] = Color.DarkViolet;
            string path = temp.File("colours.dvvb");
            ViewerFixtures.SaveResult(path, ViewerFixtures.Samples(3));
            var viewer = ViewerFixtures.Open(path);
            try
            {
                var blu = ViewerFixtures.Field<BLUPanel>(viewer, "bluPanel1");
                Assert.Equal(Color.DarkViolet, ViewerFixtures.Field<ScatterPlot>(blu, "scatterPlotV").LineColor);
            }
            finally
            {
                kept["LineVColor"] = colour;
                ViewerFixtures.Close(viewer);
            }
        }
    }
}
