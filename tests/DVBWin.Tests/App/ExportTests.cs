/*
 * Checks how a discharge result turns into tables, chart series and colour classes. A shared
 * helper builds a fresh Results with two scans of two cells, an hour apart, and two BLU samples.
 * Each test passes that result, with the two-cell settings from AppFixtures, to one part of the
 * export: the ExcelExport and DataSetExport table builders, the series getters, the charge-value
 * capacity calculation, the monitoring status table, the colour classing or the critical table.
 * ResetClass is called first, so nothing left by another test in this collection leaks in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.TestPlan;

namespace DVBWin.Tests.App
{
    /// <summary>The tables a result exports; then the rules they rest on (limits, capacity, critical cells).</summary>
    [Collection("App static results")]
    public class ExportTests
    {
        /// <summary>
        /// A fixed start time keeps the expected times and elapsed strings independent of the
        /// clock.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 3, 1, 10, 0, 0);

        /// <summary>
        /// Scan 1 gives cells 2.10 and 1.75, and scan 2 gives 2.05 and 1.85. The two BLU samples
        /// are a minute apart, and the second carries 0.33 as its last argument, which the export
        /// test then finds in column 4.
        /// </summary>
        private static Results Result()
        {
            var results = new Results();
            results.ResetClass();
            results.AddTest(AppFixtures.Scan(T0, 2.10, 1.75), T0);
            results.AddTest(AppFixtures.Scan(T0.AddHours(1), 2.05, 1.85), T0.AddHours(1));
            results.BLU_AddSample(new SampleBLU(DateTime.Today, 4.2, 20, 0, 0.08, 0.21, 0));
            results.BLU_AddSample(new SampleBLU(DateTime.Today.AddMinutes(1), 4.1, 20, 0, 0.08, 0.2, 0.33));
            return results;
        }

        [Fact]
        public void A_result_exports_cell_scan_and_discharge_tables()
        {
            var results = Result();
            var settings = AppFixtures.Settings(2);

            // One column per scan plus the cell column. FillTableValues fills rows into this
            // layout, so row 1 is cell 2: its number as a double, then 1.75 from scan 1 and 1.85
            // from scan 2.
            var byCell = new DataTable();
            byCell.Columns.Add("Cell", typeof(double));
            byCell.Columns.Add("Scan 1", typeof(double));
            byCell.Columns.Add("Scan 2", typeof(double));
            ExcelExport.FillTableValues(settings, results.Tests, byCell, ResultTypeEnum.CellVoltage);
            DataTable t, mv, at, d;
            // The long-form voltage table has one row per cell per scan, so 2 cells × 2 scans = 4
            // rows; the out table t is expected to stay empty for this result.
            var voltages = DataSetExport.newDtResultBVR_v(out t, out mv, out at, out d, results, settings);
            var blu = Assert.Single(DataSetExport.getTablesResults(results));

            Assert.Equal(new object[] { 2.0, 1.75, 1.85 }, byCell.Rows[1].ItemArray);
            Assert.Equal(4, voltages.Rows.Count);
            Assert.Contains(voltages.Rows.Cast<DataRow>(), r => (int)r["Cell"] == 2 && (int)r["Test"] == 2 && (double)r["Value"] == 1.85);
            Assert.Equal(0, t.Rows.Count);
            Assert.Equal(new[] { 4.2, 4.1 }, blu.Rows.Cast<DataRow>().Select(r => (double)r[2]).ToArray());
            Assert.Equal(0.33, blu.Rows[1][4]);
        }

        [Fact]
        public void Each_scan_becomes_a_chart_line_of_its_cell_voltages()
        {
            var results = Result();

            // There is one line per scan. lines[1] is scan 2, and its Y values are that scan's
            // cell voltages in cell order.
            var lines = results.getAllSeriesLine(ResultTypeEnum.CellVoltage);
            // The X values of a single scan's series are the cell numbers, 1 and 2.
            var single = Result().Tests[1].getSeries(ResultTypeEnum.CellVoltage, AppFixtures.Settings(2), "last");

            Assert.Equal(2, lines.Count);
            Assert.Equal(new[] { 2.05, 1.85 }, lines[1].Points.Select(p => p.YValues[0]).ToArray());
            Assert.Equal(new[] { 1.0, 2.0 }, single.Points.Select(p => p.XValue).ToArray());
        }

        [Fact]
        public void Clamp_current_samples_give_capacity_and_the_UI_mode_table()
        {
            var results = Result();
            results.AddNewChargeValue(new CurrentCharge(36.0, T0));
            results.AddNewChargeValue(new CurrentCharge(36.0, T0.AddSeconds(10)));
            results.AddNewChargeValue(new CurrentCharge(72.0, T0.AddSeconds(20)));

            // Capacity builds up sample by sample. With samples 10 s apart, the expected totals 0,
            // 0.1 and 0.3 Ah fit each sample adding its own current × 10 / 3600: first 36 × 10 /
            // 3600 = 0.1, then 72 × 10 / 3600 = 0.2.
            results.CalculateCapacityForUIMode(results.CalculateSampleRate());
            var table = DataSetExport.GetDischargeTableBVR(results);

            Assert.Equal(new[] { 0, 0.1, 0.3 }, results.ChargeValues.Select(c => c.CapacityUIMode).ToArray());
            Assert.Equal(3, table.Rows.Count);
            // Row 2 shows the time elapsed since the first sample, the current, "-" in column 3,
            // and the capacity formatted to four decimals in the current culture.
            Assert.Equal("00:00:20", table.Rows[2][1]);
            Assert.Equal(72.0, table.Rows[2][2]);
            Assert.Equal("-", table.Rows[2][3]);
            Assert.Equal(0.3.ToString("0.0000"), table.Rows[2][4]);
        }

        [Fact]
        public void Monitoring_statuses_read_back_as_texts_with_module_scan_and_sample_rate()
        {
            var logger = new MonitoringLogger(T0, logType.Started, 60);
            logger.AddNewLog(logType.NotResponding, T0.AddMinutes(5), 3, 7);

            // Each log becomes one text row: the time of day and the message. For the start log
            // the row also gives the sample rate, where 60 s is shown as 00:01:00.
            var status = DataSetExport.newDTStatus(logger._logs);

            Assert.Equal("10:00:00 Monitoring started, sample rate 00:01:00", status.Rows[0][0]);
            Assert.Equal("10:05:00 Module 3 is not responding [Scan 7]", status.Rows[1][0]);
        }

        [Fact]
        public void Cell_voltages_are_classed_against_the_end_warning_and_max_limits()
        {
            var settings = AppFixtures.Settings(2);
            var scan = AppFixtures.Scan(T0, 2.0);

            // Classes rise with voltage: 1.75 gives 1, 1.85 gives 2, 2.10 gives 3 and 2.45 gives
            // 4.
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { 1.75, 1.85, 2.10, 2.45 }.Select(v => scan.getColorCode(settings, ResultTypeEnum.CellVoltage, v)).ToArray());
            // With warning limits off, 1.85 leaves class 2 and falls into class 3.
            settings.Warning_limits = false;
            Assert.Equal(3, scan.getColorCode(settings, ResultTypeEnum.CellVoltage, 1.85));
        }

        [Fact]
        public void The_critical_table_holds_each_cells_last_value_lowest_first()
        {
            var results = Result();
            var settings = AppFixtures.Settings(2);

            // Each cell's value is taken from the last scan (cell 1 at 2.05, cell 2 at 1.85) and
            // the rows are ordered by value. Cell 2 therefore comes first, with colour code 2.
            var critical = results.getCriticalTable(ResultTypeEnum.CellVoltage, settings, new TestSettings2 { Cell_voltage_monitoring_mode = "BVR" });

            Assert.Equal(new[] { 2, 1 }, critical.Rows.Cast<DataRow>().Select(r => (int)r[0]).ToArray());
            Assert.Equal(new[] { 1.85, 2.05 }, critical.Rows.Cast<DataRow>().Select(r => (double)r["Value"]).ToArray());
            Assert.Equal(2, critical.Rows[0]["ColorCode"]);
        }
    }
}
