/*
 * Feeds BVRImport the text the BVR exports and checks the TestBVR scans it builds against settings
 * from Fixtures. It also checks clamp current lines and a density CSV. The cases cover the cell
 * mapping of active cells, scans missing their limits, broken current lines, and density rows
 * keyed by cell number.
 */
using System;
using System.Collections.Generic;
using Xunit;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;

namespace DVBWin.Tests.CommonLayer
{
    public class BVRImportTests
    {
        // A scan as the BVR sends it: header, then one line per module "Mn voltage V; ambient°C; date time status"
        private const string Header = "Test 3.2\r\nNom Cell Voltage 2.00 V\r\nLimit min 1,80 V\r\nLimit max 2.40 V\r\nS 6.30 V; 21.5°C; 25-12-2015 14:12:58";
        /// <summary>
        /// Each cell line ends in a trailing number, and the last one also ends in " OK".
        /// </summary>
        private const string Cells = "M1 2.10 V; 21.5°C; 25-12-2015 14:13:00 3\r\nM2 2.05 V; 21.6°C; 25-12-2015 14:13:01 3\r\nM3 1.75 V; 21.7°C; 25-12-2015 14:13:02 3 OK";

        [Fact]
        public void A_BVR_text_export_becomes_scans_with_cell_voltages_limits_and_string_voltage()
        {
            // Each string array is one scan: the header text, then the cell text.
            var scans = BVRImport.toResultBVR_new(new List<string[]> { new[] { Header, Cells } }, Fixtures.Settings(3));

            var scan = Assert.Single(scans);
            Assert.Equal("0002", scan.Scan_number);
            Assert.Equal(3, scan.String_number);
            Assert.Equal(1.80, scan.Limit_min);
            Assert.Equal(2.40, scan.Limit_max);
            // The "S" line gives the string voltage and the time it was taken.
            Assert.Equal(6.30, scan.String_voltage);
            Assert.Equal(new DateTime(2015, 12, 25, 14, 12, 58), scan.Time_string_voltage);
            Assert.Equal(new[] { 1, 2, 3 }, scan.Cells.ConvertAll(c => c.Cell_number).ToArray());
            Assert.Equal(1.75, scan.Cells[2].Cell_voltage);
            Assert.Equal(21.7, scan.Cells[2].Ambient_temperature);
            Assert.Equal(new DateTime(2015, 12, 25, 14, 13, 1), scan.Cells[1].Time_voltage);
        }

        [Fact]
        public void Readings_skip_inactive_cells_and_readings_past_the_last_cell_are_dropped()
        {
            var settings = Fixtures.Settings(3);
            settings.Active_cells[1] = false;

            // Readings go to active cells in order. M1 goes to cell 1, M2 skips inactive cell 2
            // and goes to cell 3, and M3 would go to cell 4 of a three-cell string.
            var scan = BVRImport.toResultBVR_new(new List<string[]> { new[] { Header, Cells } }, settings)[0];

            Assert.Equal(2.10, scan.Cells[0].Cell_voltage);
            Assert.Equal(1, scan.Cells[0].Cell_number);
            Assert.Equal(3, scan.Cells[1].Cell_number);          // M2 belongs to cell 3
            Assert.Equal(2.05, scan.Cells[1].Cell_voltage);
            Assert.Equal(3, scan.Cells.Count);                   // M3 (cell 4) dropped, one empty cell to fill the string
            // No density results exist, because only voltages were read.
            Assert.False(scan.ResultsExist(ResultTypeEnum.CellDensity));
        }

        [Fact]
        public void A_scan_without_its_limits_is_left_out()
        {
            // This header stops before "Limit max" and the string voltage line.
            string noLimit = "Test 3.2\r\nNom Cell Voltage 2.00 V\r\nLimit min 1.80 V";

            // The first scan lacks its limits, so only the second one comes back.
            var scans = BVRImport.toResultBVR_new(new List<string[]> { new[] { noLimit, Cells }, new[] { Header, Cells } }, Fixtures.Settings(3));

            Assert.Single(scans);
        }

        [Fact]
        public void Clamp_current_lines_are_read_and_broken_lines_skipped()
        {
            // "M0002 garbage" has no value or date, so it is skipped. values[1] is the M0003 line.
            string text = "CP current\r\nM0001 12.5 A 25-12-2015 14:13:00\r\nM0002 garbage\r\nM0003 13.0 A 25-12-2015 14:14:00";

            var values = BVRImport.getCPCurrentValues(text);

            Assert.Equal(2, values.Count);
            Assert.Equal(13.0, values[1].CP_current);
            Assert.Equal(new DateTime(2015, 12, 25, 14, 14, 0), values[1].CP_realTime);
        }

        [Fact]
        public void A_density_CSV_fills_density_and_temperature_of_the_first_scan()
        {
            // The row numbered 0002 is matched to cell 2, which is Cells[1]. Its date "25.12.15"
            // and time "11:30" give 2015-12-25 11:30:00.
            string csv = "\"Nr.\",\"Date\",\"Time\",\"Meas.Unit\",\"Value\",\"Unit\",\"Offset\",\"Unit\",\"Alpha\",\"Unit\",\"Temperature\",\"Unit\",\"ID\"\r\n"
                       + "0002,25.12.15\",\"11:30\", \"Density\",1.2345,g/cm3\",,,,,23.0,\"°C\",\"PROBA\"\r\n"
                       + "0009,25.12.15\",\"11:31\", \"Density\",1.2000,g/cm3\",,,,,23.0,\"°C\",\"PROBA\"\r\n";
            var first = new TestBVR(1, 1.8, 2.4, 3);

            // The scan passed in is filled and returned.
            first = BVRImport.getDensityValuesCSV(csv, Fixtures.Settings(3), first);

            Assert.Equal(1.2345, first.Cells[1].Cell_density);
            Assert.Equal(23.0, first.Cells[1].Cell_temperature);
            Assert.Equal(new DateTime(2015, 12, 25, 11, 30, 0), first.Cells[1].Time_density);
            // The check uses "not greater than zero" rather than equality, so it holds whatever
            // value an unset density keeps.
            Assert.False(first.Cells[0].Cell_density > 0);
        }
    }
}
