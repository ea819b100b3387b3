/*
 * Builds the report DataTables from Results, TestSettings, TestSettings2, a profile list and the
 * monitoring status logs. The tests check the rows, labels and formatting that DataSetExport
 * produces. Results holds shared state, so the class joins the "CommonLayer static results"
 * collection and runs one test at a time with the other tests in it.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using ZALRINIA.CommonLayer.Database.ResultExport;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;

namespace DVBWin.Tests.CommonLayer
{
    [Collection("CommonLayer static results")]
    public class DataSetExportTests
    {
        private static readonly DateTime T0 = new DateTime(2024, 3, 1, 10, 0, 0);

        [Fact]
        public void Report_tables_of_a_result_hold_cell_values_pass_fail_limits_and_headers()
        {
            var results = new Results();
            // This clears whatever other tests left in Results before this test adds its scan and
            // sample.
            results.ResetClass();
            results.AddTest(Fixtures.Scan(T0, 2.10, 1.75), T0);
            results.BLU_AddSample(new SampleBLU(T0, 52.0, 20, 20, 1.04, 2.6, 0));
            var settings = Fixtures.Settings(2);

            var cells = DataSetExport.newDtResultBVR2(results, settings);
            var status = cells.Rows.Cast<DataRow>().Where(r => (string)r["Column"] == "Pass/Fail").Select(r => (string)r["Value"]).ToArray();
            // Cell 1 at 2.10 V passes. Cell 2 at 1.75 V is below the 1.80 V end limit and fails.
            Assert.Equal(new[] { "Pass", "Fail" }, status);
            // The expected text is formatted the same way under the current culture, so the check
            // does not depend on the decimal separator.
            Assert.Contains(cells.Rows.Cast<DataRow>(), r => (int)r["Cell"] == 2 && (string)r["Column"] == "Voltage [V]" && (string)r["Value"] == string.Format("{0:0.000}", 1.75));

            var limits = DataSetExport.newDTLimits2(settings, new TestSettings2 { Cell_end_voltage = "1.80", Cell_warning_voltage = "1.90" }, true, false, new[] { ResultTypeEnum.CellVoltage });
            // Item1 lists the warning limit, then the stop limit. Item2 names the quantity the
            // limits apply to.
            Assert.Equal(new[] { "Warning limit", "Stop limit" }, limits.Item1.Rows.Cast<DataRow>().Select(r => (string)r["Limits"]).ToArray());
            Assert.Equal("Cell voltage [V]", limits.Item2.Rows[0]["Limits"]);

            var headers = DataSetExport.newReportHeaderTable(settings);
            // Every header field must be filled in from the settings.
            Assert.DoesNotContain(headers.Rows[0].ItemArray, v => v is DBNull || string.IsNullOrEmpty((string)v));

            // The one BLU sample gives a single table. Column 2 holds its voltage as a double.
            var blu = Assert.Single(DataSetExport.getTablesResults(results));
            Assert.Equal(52.0, blu.Rows[0][2]);
        }

        [Fact]
        public void Settings_table_names_the_quantity_of_the_discharge_type_and_the_BVS_modules()
        {
            var settings = Fixtures.Settings(24);
            settings.Module_number = 6;
            settings.Discharge_type = 2;
            // "1,5" uses a decimal comma, and the table is expected to show it as 1.5 in the
            // current culture.
            var ts = new TestSettings2 { Discharge_mode = "Constant Power", Test_value = "1,5", Cell_voltage_monitoring_mode = "BVS" };
            DataTable fields;

            var data = DataSetExport.newSettingsData(ts, settings, out fields);

            // With Discharge_type 2, the test-value label is expected to read "Test power [kW]".
            Assert.Equal("Test power [kW]", fields.Rows[0]["TestValue"]);
            Assert.Equal("Constant Power", data.Rows[0]["DischargeMode"]);
            Assert.Equal(1.5.ToString(), data.Rows[0]["TestValue"]);
            // BVS monitoring shows the module count: Module_number 6 gives "BVS(6 modules)".
            Assert.Equal("BVS(6 modules)", data.Rows[0]["CellMeasurementMode"]);
        }

        [Fact]
        public void Profile_and_status_tables_read_their_lists()
        {
            // "3725" is read as seconds: 3725 = 3600 + 120 + 5, which gives 01:02:05.
            // Discharge_type 1 labels column 3 "Start value [A]".
            var profile = DataSetExport.newDTProfileTime(new System.Collections.Generic.List<string[]> { new[] { "0", "3725", "10", "12" } }, new TestSettings { Discharge_type = 1 });
            Assert.Equal("01:02:05", profile.Item1.Rows[0]["Time t2"]);
            Assert.Equal("Start value [A]", profile.Item2.Rows[0][3]);

            var status = DataSetExport.newDTStatus(new MonitoringLogger(T0, logType.Stopped, 0)._logs);
            // A status row is the log's time followed by its text.
            Assert.Equal("10:00:00 Monitoring stopped", status.Rows[0][0]);
        }
    }
}
