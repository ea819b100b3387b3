/*
 * Checks the viewer's view settings and the rules the cell views rest on. Covered are scan view
 * limits saved from the toolbar's ScanViewSettings form, and resistance limits that IBARSettings
 * writes only on OK. Also checked are the state getColorCode gives a cell value, and the seconds
 * BATViewer's private timeDivider returns for each time unit. The last test checks how a
 * CellTrending's all-signals box and its cell boxes drive each other and the plots' visibility.
 * Dialog buttons are pressed by invoking their private click handlers through ViewerFixtures.Call,
 * so no dialog is shown modally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.MiniForms;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.UtilityClasses;
using ZALRINIA.Aplikacija.Comparison.Controls;
using DVBWin.Tests.App;

namespace DVBWin.Tests.Viewer
{
    /// <summary>The cell views and the rules they rest on: limits, classification, time axis.</summary>
    [Collection("App static results")]
    public class ViewSettingsTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own folder, removed in Dispose.
        /// </summary>
        private readonly TempFolder temp = new TempFolder();

        public void Dispose()
        {
            temp.Dispose();
        }

        /// <summary>
        /// Every result here holds three samples and one scan of three cells; the settings passed
        /// in decide the limits the viewer loads.
        /// </summary>
        private BATViewer OpenResult(TestSettings settings)
        {
            string path = temp.File("opened.dvvb");
            ViewerFixtures.SaveResult(path, ViewerFixtures.Samples(3), settings, ViewerFixtures.Scan("0001", ViewerFixtures.T0, 2.10, 1.85, 1.75));
            return ViewerFixtures.Open(path);
        }

        [Fact]
        public void Scan_view_settings_saved_from_the_toolbar_change_the_viewer_limits()
        {
            var viewer = OpenResult(ViewerFixtures.Settings(3));

            // The form is disposed once its save handler has run; the limits are read afterwards
            // from the viewer.
            using (ScanViewSettings form = ViewerFixtures.Toolbar(viewer).OpenScanViewSettings())
            {
                // numMaxT and numWarnD end up in Max_temperature and Warn_density, as the asserts
                // below check.
                ViewerFixtures.Field<NumericEdit>(form, "numMaxT").Value = 45;
                ViewerFixtures.Field<NumericEdit>(form, "numWarnD").Value = 1.21;
                ViewerFixtures.Call(form, "btnSave_Click", form, EventArgs.Empty);
            }

            // Read before Close disposes the viewer.
            var limits = ViewerFixtures.SettingsOf(viewer)._interfaceSettings;
            ViewerFixtures.Close(viewer);
            Assert.Equal(45, limits.Max_temperature);
            Assert.Equal(1.21, limits.Warn_density);
        }

        [Fact]
        public void IBAR_settings_OK_writes_the_resistance_limits_and_Cancel_keeps_them()
        {
            var settings = ViewerFixtures.Settings(3);
            settings.Cell_resistanceRef = 0.3;
            settings.Cell_resistanceWarn = 0.4;
            settings.Cell_resistanceFail = 0.5;
            var viewer = OpenResult(settings);
            // The viewer works on its own TestSettings deserialised from the file, so that object,
            // not the one passed in, is the one checked.
            settings = ViewerFixtures.SettingsOf(viewer);

            using (var cancelled = new IBARSettings(viewer, ResultTypeEnum.Resistance))
            {
                // num2 shows the warning limit.
                Assert.Equal(0.4M, cancelled.num2.Value);
                cancelled.num2.Value = 0.9M;
            }
            // Disposing the form without OK leaves the setting at 0.4.
            Assert.Equal(0.4, settings.Cell_resistanceWarn);

            using (var form = new IBARSettings(viewer, ResultTypeEnum.Resistance))
            {
                form.num2.Value = 0.45M;
                form.num3.Value = 0.6M;
                // OK writes num2 to the warning limit and num3 to the fail limit, and copies the
                // fail limit into the interface settings as well.
                ViewerFixtures.Call(form, "btnOK_Click", form, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(0.45, settings.Cell_resistanceWarn);
            Assert.Equal(0.6, settings.Cell_resistanceFail);
            Assert.Equal(0.6, settings._interfaceSettings.Fail_resistance);
            ViewerFixtures.Close(viewer);
        }

        [Fact]
        public void Cell_values_get_the_state_the_cell_tabs_colour_them_by()
        {
            var settings = ViewerFixtures.Settings(4);
            // Four cells with one value for each state, under the limits AppFixtures' settings
            // give.
            var scan = ViewerFixtures.Scan("0001", ViewerFixtures.T0, 1.75, 1.85, 2.10, 2.45);

            Assert.Equal((int)CriticalEnum.CRITICAL, scan.getColorCode(settings, ResultTypeEnum.CellVoltage, 1.75));
            Assert.Equal((int)CriticalEnum.WARNING, scan.getColorCode(settings, ResultTypeEnum.CellVoltage, 1.85));
            Assert.Equal((int)CriticalEnum.WITHINLIMITS, scan.getColorCode(settings, ResultTypeEnum.CellVoltage, 2.10));
            Assert.Equal((int)CriticalEnum.OVERMAX, scan.getColorCode(settings, ResultTypeEnum.CellVoltage, 2.45));

            // With warning limits off, a value in the warning band counts as within limits.
            settings.Warning_limits = false;
            Assert.Equal((int)CriticalEnum.WITHINLIMITS, scan.getColorCode(settings, ResultTypeEnum.CellVoltage, 1.85));
        }

        [Theory]
        [InlineData(0, 1)]
        [InlineData(1, 60)]
        [InlineData(2, 3600)]
        public void The_time_axis_is_divided_by_the_seconds_of_the_test_unit(int unit, int seconds)
        {
            // timeDivider is private and static, so it is found by reflection and invoked with no
            // target; units 0, 1 and 2 give 1, 60 and 3600 seconds.
            Assert.Equal(seconds, (int)typeof(BATViewer).GetMethod("timeDivider", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Invoke(null, new object[] { unit }));
        }

        [Fact]
        public void The_all_signals_box_of_a_cell_trend_shows_and_hides_every_cell_and_follows_them()
        {
            using (var trend = new CellTrending())
            {
                // Two checked signal items, each with its own plot, are put into the trend's
                // private GroupSignalItem list and gathered under a group item set as gr.
                var items = new List<signalItem>();
                for (int i = 0; i < 2; i++)
                {
                    var item = new signalItem(trend) { Scatterplot = new ScatterPlot() };
                    item.checkBoxItem.Checked = true;
                    items.Add(item);
                }
                ViewerFixtures.Set(trend, "GroupSignalItem", items);
                var all = new groupSignalItem(items, trend);
                ViewerFixtures.Set(trend, "gr", all);
                trend.init = true;
                // With every item checked, checkAllActive checks the group box.
                trend.checkAllActive();
                Assert.True(all.checkBoxItem.Checked);

                // Unchecking one item unchecks the group box and hides that item's plot only.
                items[1].checkBoxItem.Checked = false;
                Assert.False(all.checkBoxItem.Checked);
                Assert.False(items[1].Scatterplot.Visible);
                Assert.True(items[0].Scatterplot.Visible);

                // Checking the group box shows every plot again; unchecking it hides them all.
                all.checkBoxItem.Checked = true;
                Assert.True(items[1].Scatterplot.Visible);

                all.checkBoxItem.Checked = false;
                Assert.False(items[0].Scatterplot.Visible);
                Assert.False(items[1].Scatterplot.Visible);
            }
        }
    }
}
