/*
 * Exercises how a BVR scan colours each cell. Code 1 is under the end voltage, code 2 is in the
 * warning band, code 3 is normal, code 4 is over the maximum and code 5 is an inactive cell. These
 * codes become the table's ColorCode columns and the chart point colours. The tests also cover the
 * last cell's own limits, the warning switch, temperature limits, wrapping of many cells into
 * column groups, and the checks for disconnected cells and broken communication cables.
 */
using System;
using System.Drawing;
using System.Linq;
using Xunit;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;

namespace DVBWin.Tests.CommonLayer
{
    public class TestBVRColouringTests
    {
        private static readonly DateTime T0 = new DateTime(2024, 3, 1, 10, 0, 0);

        [Fact]
        public void Cell_table_and_chart_points_are_coloured_by_the_limits()
        {
            // cells: under the end voltage, in the warning band, normal, over the maximum, inactive
            var scan = Fixtures.Scan(T0, 1.70, 1.85, 2.10, 2.50, 2.00);
            var settings = Fixtures.Settings(5);
            // Turning off the fifth cell makes it inactive, so it gets code 5 whatever its
            // voltage.
            settings.Active_cells[4] = false;

            var table = scan.getValueTable(ResultTypeEnum.CellVoltage, settings);
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, table.Rows.Cast<System.Data.DataRow>().Select(r => (int)r["ColorCode0"]).ToArray());
            // Value0 holds text, the voltage written with three decimals in the current culture.
            Assert.Equal(string.Format("{0:0.000}", 1.85), table.Rows[1]["Value0"]);

            var series = scan.getSeries(ResultTypeEnum.CellVoltage, settings, "Scan 1");
            // The same five codes as chart colours, from red for code 1 to light grey for code 5.
            Assert.Equal(new[] { Color.Red, Color.Gold, Color.Green, Color.RoyalBlue, Color.LightGray }, series.Points.Select(p => p.Color).ToArray());
        }

        [Fact]
        public void Without_interface_limits_the_cell_limits_of_the_test_apply()
        {
            // No interface limits are set here, so the test's own limits apply. 1.79 is below
            // Cell_min 1.80, giving code 1, and 1.88 is between 1.80 and Cell_warn 1.90, giving
            // code 2.
            var settings = new TestSettings { Cell_number = 2, Cell_min = 1.80, Cell_warn = 1.90, Cell_max = 2.40, Warning_limits = true };
            var scan = Fixtures.Scan(T0, 1.79, 1.88);

            Assert.Equal(1, scan.getColorCode(settings, ResultTypeEnum.CellVoltage, 1.79));
            // The true argument takes the value as the last cell's; with no interface limits, the
            // test limits still decide.
            Assert.Equal(2, scan.getColorCode(settings, ResultTypeEnum.CellVoltage, 1.88, true));
            Assert.Equal("Less than Cell warning voltage", scan.getToolTip(settings, ResultTypeEnum.CellVoltage, 1.88));
        }

        [Fact]
        public void The_last_cell_has_its_own_limits_and_warnings_only_count_when_switched_on()
        {
            var settings = Fixtures.Settings(2);
            settings._interfaceSettings.Min_voltageLast = 1.60;
            settings._interfaceSettings.Warn_voltageLast = 1.70;
            var scan = Fixtures.Scan(T0, 1.75, 1.75);

            Assert.Equal(1, scan.getColorCode(settings, ResultTypeEnum.CellVoltage, 1.75));
            // Treated as the last cell, 1.75 is above that cell's warning level of 1.70, so it is
            // normal (3). Without true, the general limits give 1.
            Assert.Equal(3, scan.getColorCode(settings, ResultTypeEnum.CellVoltage, 1.75, true));

            settings.Warning_limits = false;
            // With warning limits off, the warning band no longer counts, so 1.85 comes out normal
            // (3).
            Assert.Equal(3, scan.getColorCode(settings, ResultTypeEnum.CellVoltage, 1.85));
        }

        [Fact]
        public void Temperatures_are_critical_when_high_and_unread_or_unresponsive_cells_are_marked()
        {
            var settings = Fixtures.Settings(3);
            // Temperature limits are a maximum of 45, a warning level of 35 and a minimum of 5. So
            // 50 is critical (1), 40 is a warning (2), and 2, below the minimum, gets code 4.
            settings._interfaceSettings.Max_temperature = 45;
            settings._interfaceSettings.Warn_temperature = 35;
            settings._interfaceSettings.Min_temperature = 5;
            var scan = new TestBVR(1, 1.8, 2.4, 3);
            scan.Cells[0].Cell_temperature = 50;
            scan.Cells[1].Cell_temperature = 40;
            settings.Active_cells[2] = false;

            var table = scan.getValueTable(ResultTypeEnum.CellTemperature, settings);

            Assert.Equal(1, table.Rows[0]["ColorCode0"]);
            Assert.Equal(2, table.Rows[1]["ColorCode0"]);
            Assert.Equal("INACTIVE", table.Rows[2]["Value0"]);
            Assert.Equal(4, scan.getColorCode(settings, ResultTypeEnum.CellTemperature, 2));

            settings.Active_cells[2] = true;
            // Once the third cell is active again, its temperature, never set, shows as "---" in
            // place of "INACTIVE".
            Assert.Equal("---", scan.getValueTable(ResultTypeEnum.CellTemperature, settings).Rows[2]["Value0"]);
        }

        [Fact]
        public void More_than_fourteen_cells_wrap_into_further_column_groups()
        {
            // Sixteen cells fill 14 rows. The second row's second column group then holds cell 2 +
            // 14 = 16.
            var volts = Enumerable.Repeat(2.1, 16).ToArray();
            var table = Fixtures.Scan(T0, volts).getValueTable(ResultTypeEnum.CellVoltage, Fixtures.Settings(16));

            Assert.Equal(14, table.Rows.Count);
            Assert.Equal(16, Convert.ToInt32(table.Rows[1]["Cell1"]));
        }

        [Fact]
        public void A_cell_under_the_end_voltage_with_high_intercell_voltage_is_flagged_as_disconnected()
        {
            // Cell 2 reads 0.2 V, below the 1.8 V end voltage, with an intercell voltage of 15. It
            // is the only cell flagged, and it is marked as not connected at the negative
            // terminal.
            var scan = Fixtures.Scan(T0, 2.1, 0.2, 2.1);
            scan.Cells[1].Cell_inter_voltage = 15;

            var loose = scan.checkCableIndicator(1.8);

            Assert.False(Assert.Single(loose).Connected_neg_terminal);
        }

        [Fact]
        public void Cells_unread_to_the_end_of_the_string_point_to_a_broken_communication_cable()
        {
            // Only the first two of four cells are read. The unread run up to the end of the
            // string starts at cell 3, and -1 comes back as the second item.
            var scan = new TestBVR(1, 1.8, 2.4, 4);
            scan.Cells[0].Cell_voltage = 2.1;
            scan.Cells[1].Cell_voltage = 2.1;

            var broken = scan.checkCommunicationCables();

            Assert.Equal(3, broken.Item1.Cell_number);
            Assert.Equal(-1, broken.Item2);
        }
    }
}
