/*
 * Works on results saved to a temp folder and opened in a viewer, through the viewer's toolbar and
 * tabs. The tests import a BLU workbook or a BLU INI file, add the cell results of another result
 * file, enter a cell voltage by hand, and change the IBAR resistance limits. After each action the
 * message loop is pumped so the UI work can finish. Then the tests check the viewer's results, its
 * plots or grids, and its fileChanged flag. OpenResult writes a sample result of the given size
 * and opens it, and the tests share static results, which is why they use the "App static results"
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.Editors;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.Controls;
using ZALRINIA.Aplikacija.BATApp.MiniForms;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using DVBWin.Tests.App;
using DVBWin.Tests.Start;

namespace DVBWin.Tests.Viewer
{
    /// <summary>BLU files and another result imported into an opened result; a cell value entered by hand;
    /// new IBAR resistance limits recolour the cells.</summary>
    [Collection("App static results")]
    public class ImportAndEntryTests : IDisposable
    {
        private readonly TempFolder temp = new TempFolder();

        public void Dispose()
        {
            temp.Dispose();
        }

        private BATViewer OpenResult(string name, int samples)
        {
            string path = temp.File(name);
            ViewerFixtures.SaveResult(path, ViewerFixtures.Samples(samples));
            return ViewerFixtures.Open(path);
        }

        [Fact]
        public void A_BLU_workbook_imported_from_the_toolbar_replaces_the_discharge_samples_and_graph()
        {
            // The workbook is made by the toolbar's own Excel export of a five-sample result, so
            // the import reads the format the viewer writes.
            string workbook = temp.File("blu.xlsx");
            var source = OpenResult("source.dvvb", 5);
            ViewerFixtures.Toolbar(source).ExportExcel(workbook);
            ViewerFixtures.Close(source);

            var viewer = OpenResult("target.dvvb", 2);
            var plotV = ViewerFixtures.Field<ScatterPlot>(ViewerFixtures.Field<BLUPanel>(viewer, "bluPanel1"), "scatterPlotV");
            ViewerFixtures.Toolbar(viewer).ImportBLU(workbook);
            // The target starts with two samples, so a voltage plot of length 5 shows that the
            // graph was redrawn from the imported samples.
            ViewerFixtures.PumpUntil(() => plotV.GetYData().Length == 5, 30000);

            var results = ViewerFixtures.ResultsOf(viewer);
            // The exported voltages, 52.0 down to 50.0 in steps of 0.5, must come back in order in
            // both the results and the plot.
            Assert.Equal(new[] { 52.0, 51.5, 51.0, 50.5, 50.0 }, results.Blu_samples.Select(s => s.Voltage).ToArray());
            Assert.Equal(new[] { 52.0, 51.5, 51.0, 50.5, 50.0 }, plotV.GetYData());
            Assert.True(ViewerFixtures.Field<bool>(viewer, "fileChanged"));
            ViewerFixtures.Close(viewer);
        }

        [Fact]
        public void A_BLU_INI_file_imported_from_the_toolbar_gives_the_samples_and_profile()
        {
            string ini = temp.File("test.ini");
            // The INI file has a [Settings] and a [Results] section, and its lists are separated
            // by underscores; each result list has three values, and the profile has three time
            // points and three values.
            File.WriteAllText(ini,
                "[Settings]\r\nNum=3\r\nCEndV=1.80\r\nC.Voltage=2\r\nWarningLimits=1\r\nEndCapacity=100\r\nSEndV=5.4\r\nSAlarmV=5.7\r\n" +
                "EndTime=05:00\r\nMode=Constant current\r\nTypeTest=Standard\r\nCurrent=20.5\r\nTypeofLimits=String\r\n" +
                "Vrijeme=0_600_1200\r\nVrijednosti=20_25_30\r\n" +
                "[Results]\r\nVoltage=6.3_6.2_6.1\r\nCurrent=20.5_20.5_20.4\r\nCapacity=0_0.34_0.68\r\n" +
                "Time=00:00:07_00:01:00_00:02:00\r\nPower=0.13_0.13_0.12\r\nResistance=0.31_0.30_0.30\r\n");
            var viewer = OpenResult("target.dvvb", 2);

            ViewerFixtures.Toolbar(viewer).ImportBLU(ini);
            // The import fills both the samples and the profile, so the wait lasts until both
            // counts reach 3.
            ViewerFixtures.PumpUntil(() => ViewerFixtures.ResultsOf(viewer).Blu_samples.Count == 3 && ViewerFixtures.SettingsOf(viewer).ProfileValues.Count == 3, 30000);

            var results = ViewerFixtures.ResultsOf(viewer);
            Assert.Equal(new[] { 6.3, 6.2, 6.1 }, results.Blu_samples.Select(s => s.Voltage).ToArray());
            Assert.Equal(3, ViewerFixtures.SettingsOf(viewer).ProfileValues.Count);
            ViewerFixtures.Close(viewer);
        }

        [Fact]
        public void Cell_results_of_another_result_are_added_after_the_scans_of_this_one()
        {
            string other = temp.File("other.dvvb");
            // The other result holds one scan, "0001", of three cells, taken an hour after T0.
            ViewerFixtures.SaveResult(other, ViewerFixtures.Samples(1), ViewerFixtures.Settings(3),
                ViewerFixtures.Scan("0001", ViewerFixtures.T0.AddHours(1), 1.99, 1.98, 1.97));
            var viewer = OpenResult("target.dvvb", 2);

            ViewerFixtures.Toolbar(viewer).ImportCellResults(other);
            ViewerFixtures.Pump(500);

            var tests = ViewerFixtures.ResultsOf(viewer).Tests;
            // The target's two scans plus the imported one make three, with the imported scan
            // last; its third cell holds 1.97.
            Assert.Equal(3, tests.Count);
            Assert.Equal(1.97, tests[2].Cells[2].Cell_voltage);
            ViewerFixtures.Close(viewer);
        }

        [Fact]
        public void A_value_entered_by_hand_on_the_voltage_tab_changes_the_cell_of_the_shown_scan()
        {
            var viewer = OpenResult("manual.dvvb", 2);
            var tab = ViewerFixtures.Field<TabCellMeasurements>(viewer, "tabCellV");
            // Scan 2 is shown and the tab is put into edit mode, so the hand-entered 1.95 goes to
            // cell 2 of that scan.
            tab.tbCurrentScan.Text = "2";
            ViewerFixtures.Field<RadioButton>(tab, "rbEdit").Checked = true;
            ViewerFixtures.Field<IntegerInput>(tab, "numCellBVRMan").Value = 2;
            ViewerFixtures.Field<NumericEdit>(tab, "numValueBVRMan").Value = 1.95;

            ViewerFixtures.Call(tab, "btnConfirm_Click", tab, EventArgs.Empty);
            ViewerFixtures.Pump(300);

            var results = ViewerFixtures.ResultsOf(viewer);
            // Tests[1] is scan 2 and Cells[1] is cell 2; cell 2 of scan 1 must keep its 1.85.
            Assert.Equal(1.95, results.Tests[1].Cells[1].Cell_voltage, 6);
            Assert.Equal(1.85, results.Tests[0].Cells[1].Cell_voltage, 6);
            var grid = ViewerFixtures.Field<DataGridView>(tab, "dgvVoltages");
            Assert.Contains("1.950", grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)));
            Assert.True(ViewerFixtures.Field<bool>(viewer, "fileChanged"));
            ViewerFixtures.Close(viewer);
        }

        [Fact]
        public void New_IBAR_resistance_limits_recolour_the_cells_by_their_deviation_from_the_new_reference()
        {
            var settings = ViewerFixtures.Settings(2);
            // The reference 0.5, warning 10 and failure 30 are written to both TestSettings and
            // its interface settings.
            settings.Cell_resistanceRef = settings._interfaceSettings.Ref_resistance = 0.5;
            settings.Cell_resistanceWarn = settings._interfaceSettings.Warn_resistance = 10;
            settings.Cell_resistanceFail = settings._interfaceSettings.Fail_resistance = 30;
            var test = new TestIBAR("1", 1, 1, 2, ViewerFixtures.T0);
            test.Cells[0] = new CellIBAR { CellNumber = 1, CellResistancemOhm = 0.5, CellTime = ViewerFixtures.T0 };
            test.Cells[1] = new CellIBAR { CellNumber = 2, CellResistancemOhm = 0.62, CellTime = ViewerFixtures.T0 };
            // The deviations are worked out against 0.5 before saving; cell 1 sits on the
            // reference and gets colour code 3, while cell 2 at 0.62 gets code 2.
            test.RefreshResistanceValues(0.5);
            string path = temp.File("ibar.dvvb");
            DVVB.SaveResults(new List<TestBVR>(), new List<TestIBAR> { test }, ViewerFixtures.Samples(2), new List<CurrentCharge>(), new List<VoltageCharge>(),
                new List<byte[]>(), new TestInfo(), new TestSettings2 { Cell_voltage_monitoring_mode = "IBAR" }, settings, path);
            var viewer = ViewerFixtures.Open(path);
            try
            {
                var tab = ViewerFixtures.Field<TabCellResistanceMeasurment>(viewer, "tabIBARResistance");
                var grid = ViewerFixtures.Field<DataGridView>(tab, "dgvIBARValues");
                Func<int[]> colours = () => ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => (int)r["ColorCode0"]).ToArray();
                Assert.Equal(new[] { 3, 2 }, colours());

                // Answer's timer accepts the IBARSettings dialog with a new reference of 0.62 once
                // the dialog is shown.
                StartFixtures.Answer<IBARSettings>(form =>
                {
                    form.num1.Value = 0.62M;
                    form.AcceptButton.PerformClick();
                });
                // The toolbar button opens the dialog with ShowDialog, and the timer answers it
                // inside that modal loop.
                ViewerFixtures.Field<ToolStripButton>(tab, "tsbSettings").PerformClick();
                ViewerFixtures.Pump(300);

                // Against 0.62, cell 1 at 0.5 deviates by (0.62 - 0.5) / 0.62 = 19.35% and cell 2
                // by 0, so the two cells' colour codes swap to 2 and 3.
                Assert.Equal(new[] { 19.35, 0 }, ViewerFixtures.ResultsOf(viewer).IbarTests[0].Cells.Select(c => c.CellResistanceRefDeviation).ToArray());
                Assert.Equal(new[] { 2, 3 }, colours());
            }
            finally
            {
                ViewerFixtures.Close(viewer);
            }
        }
    }
}
