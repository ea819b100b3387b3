/*
 * Exercises Results, which collects BLU discharge samples, BVR cell scans and clamp current
 * values. The tests check the discharge table, the chart series and the critical-cell table built
 * from them. They also cover what happens to duplicate sample times, out-of-order scans, empty
 * scans and more than twenty scans. Each test starts with ResetClass (or a fresh ChargeValues
 * list) so that values left by another test don't reach it.
 */
using System;
using System.Linq;
using Xunit;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;

namespace DVBWin.Tests.CommonLayer
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so tests that share the Results
    /// state don't run side by side.
    /// </summary>
    [Collection("CommonLayer static results")]
    public class ResultsTests
    {
        /// <summary>
        /// A fixed start at 10:00 keeps the expected times of day and scan offsets predictable.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 3, 1, 10, 0, 0);

        [Fact]
        public void Results_builds_discharge_table_cell_series_and_critical_cells_from_samples_and_scans()
        {
            var results = new Results();
            results.ResetClass();
            results.BLU_AddSample(new SampleBLU(T0, 52.0, 20, 20, 1.04, 2.6, 0));
            results.BLU_AddSample(new SampleBLU(T0.AddMinutes(1), 51.5, 20, 20, 1.03, 2.5, 0.33));
            results.AddTest(Fixtures.Scan(T0, 2.10, 1.85, 2.50), T0);
            results.AddTest(Fixtures.Scan(T0.AddMinutes(30), 2.00, 1.70, 2.05), T0.AddMinutes(30));

            var table = results.BLU_getNumericalResults2();
            Assert.Equal("Discharge samples", table.TableName);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(51.5, (double)table.Rows[1]["Voltage [V]"]);
            // The Time column holds the time of day, so the sample at T0 plus one minute reads
            // 10:01.
            Assert.Equal(TimeSpan.FromHours(10).Add(TimeSpan.FromMinutes(1)), (TimeSpan)table.Rows[1]["Time"]);

            // Each scan becomes one series, named by its offset from the first scan, so the scan
            // 30 minutes later reads "30m 00s [Scan 2]".
            var series = results.getAllSeriesLine(ResultTypeEnum.CellVoltage);
            Assert.Equal(2, series.Count);
            Assert.Equal("30m 00s [Scan 2]", series[1].Name);
            Assert.Equal(new[] { 2.00, 1.70, 2.05 }, series[1].Points.Select(p => p.YValues[0]).ToArray());

            // the latest value of each cell, worst first: cell 2 under the end voltage (1), then the others by voltage
            var settings = Fixtures.Settings(3);
            // The latest scan holds 2.00, 1.70 and 2.05. Sorting those values gives 1.70, 2.00,
            // 2.05, which is cells 2, 1, 3, and the first row gets colour code 1.
            var critical = results.getCriticalTable(ResultTypeEnum.CellVoltage, settings, new TestSettings2 { Cell_voltage_monitoring_mode = "BVR" });
            Assert.Equal(new[] { 2, 1, 3 }, critical.Rows.Cast<System.Data.DataRow>().Select(r => (int)r[0]).ToArray());
            Assert.Equal(1, critical.Rows[0]["ColorCode"]);
        }

        [Fact]
        public void A_sample_at_a_time_already_held_replaces_its_values()
        {
            var results = new Results();
            results.ResetClass();
            results.BLU_AddSample(new SampleBLU(T0, 52.0, 20, 20, 1.04, 2.6, 0));
            // This sample has the same time as the last one, so it replaces it. After that the
            // maximum read back is 21, and the 20 that was replaced no longer counts.
            results.BLU_AddSample(new SampleBLU(T0, 50.0, 21, 21, 1.05, 2.4, 0.1));

            Assert.Single(results.Blu_samples);
            Assert.Equal(50.0, results.LastSample.Voltage);
            Assert.Equal(21, results.BLU_getMaxValueSample(1));
        }

        [Fact]
        public void A_scan_older_than_the_last_is_not_added_and_an_empty_scan_is_dropped()
        {
            var results = new Results();
            results.ResetClass();
            results.AddTest(Fixtures.Scan(T0.AddMinutes(10), 2.1), T0.AddMinutes(10));
            // This scan is older than the one already held at T0 plus ten minutes, so it is not
            // added. The scan that stays is numbered with four digits, "0001".
            results.AddTest(Fixtures.Scan(T0, 2.2), T0);
            Assert.Single(results.Tests);
            Assert.Equal("0001", results.Tests[0].Scan_number);

            results.ResetClass();
            // This scan goes straight into the list, without AddTest, and holds no values. The
            // next AddTest drops it, leaving the new scan as ordinal 1.
            results.Tests.Add(new TestBVR(1, 1.8, 2.4, 2));           // no value at all
            results.AddTest(Fixtures.Scan(T0, 2.1, 2.1));
            Assert.Single(results.Tests);
            Assert.Equal(1, results.Tests[0].Ordinal_number);
        }

        [Fact]
        public void More_than_twenty_scans_are_drawn_as_twenty_series_ending_with_the_last()
        {
            var results = new Results();
            results.ResetClass();
            // Adds 45 scans one minute apart. Only the last 20 are drawn, so the final series is
            // scan 45.
            for (int i = 0; i < 45; i++)
            {
                results.AddTest(Fixtures.Scan(T0.AddMinutes(i), 2.1, 2.0), T0.AddMinutes(i));
            }

            var series = results.getAllSeriesLine(ResultTypeEnum.CellVoltage);

            Assert.Equal(20, series.Count);
            Assert.EndsWith("[Scan 45]", series[19].Name);
        }

        [Fact]
        public void Cell_info_list_shows_the_last_voltage_or_a_dash_and_counts_the_cells_of_the_last_group()
        {
            var results = new Results();
            results.ResetClass();
            // Seven cells in three groups of two cells each: groups 1 and 2 hold two cells and
            // group 3 holds the remaining 7 − 2·2 = 3.
            var settings = Fixtures.Settings(7);
            settings.Module_number = 3;
            settings.Cell_per_group = 2;
            var scan = Fixtures.Scan(T0, 4.2, 4.1, 0);
            scan.Cells[2].Cell_voltage = double.NegativeInfinity;   // not read
            results.AddTest(scan, T0);

            var list = results.getInfoList(settings);

            // string.Format builds the expected text, so the decimal separator follows the current
            // culture, as it does in the list.
            Assert.Equal("1 (2 Cells) - [" + string.Format("{0:0.000}", 4.2) + "]", list[0]);
            Assert.Equal("3 (3 Cells) - [-]", list[2]);
        }

        [Fact]
        public void Clamp_current_values_are_numbered_and_timed_from_the_first()
        {
            var results = new Results();
            // ChargeValues is set to a new list first, because this test does not call ResetClass.
            results.ChargeValues = new System.Collections.Generic.List<CurrentCharge>();
            results.AddNewChargeValue(new CurrentCharge(10, T0));
            results.AddNewChargeValue(new CurrentCharge(11, T0.AddMinutes(90)));

            Assert.Equal(2, results.ChargeValues[1].CP_sampleID);
            // The second value comes 90 minutes after the first, so it is numbered 2 and its time
            // of day reads 01:30, the time elapsed since the first.
            Assert.Equal(new TimeSpan(1, 30, 0), results.ChargeValues[1].CP_sampleTime.TimeOfDay);
        }
    }
}
