/*
 * Reads the files the instruments write and checks the values that land in Results, TestSettings
 * and the scan lists. BLU settings and results come from an INI file through Nini's
 * IniConfigSource. BVS logs go through three calls in order: JoinIncomplete, then DecryptLogTimes,
 * then DecryptDates, which needs the lines and the scans the first two return. BVR text is parsed
 * by BVRImport. Files live in a TempFolder that Dispose removes after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Nini.Config;
using Xunit;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.ResultImport;

namespace DVBWin.Tests.App
{
    /// <summary>Files the instruments leave (BLU INI, BVS log, BVR text export) read into the app's results.</summary>
    [Collection("App static results")]
    public class ImportTests : IDisposable
    {
        private readonly TempFolder temp = new TempFolder();

        public void Dispose()
        {
            temp.Dispose();
        }

        [Fact]
        public void A_BLU_INI_file_gives_samples_profile_and_settings()
        {
            // Values under [Results] are underscore-separated, one per sample, and Vrijeme and
            // Vrijednosti under [Settings] are underscore lists as well.
            string ini = temp.File("test.ini");
            File.WriteAllText(ini,
                "[Settings]\r\nNum=24\r\nCEndV=1.80\r\nC.Voltage=2\r\nWarningLimits=1\r\nEndCapacity=100\r\nSEndV=43.2\r\nSAlarmV=45.6\r\n" +
                "EndTime=05:00\r\nMode=Constant current\r\nTypeTest=Standard\r\nCurrent=20.5\r\nTypeofLimits=String\r\n" +
                "Vrijeme=0_600_1200\r\nVrijednosti=20_25_30\r\n" +
                "[Results]\r\nVoltage=52.1_51.8_51.2\r\nCurrent=20.5_20.5_20.4\r\nCapacity=0_0.34_0.68\r\n" +
                "Time=00:00:07_00:01:00_00:02:00\r\nPower=1.07_1.06_1.04\r\nResistance=2.54_2.53_2.51\r\n");
            var source = new IniConfigSource(ini);
            var results = new Results();
            results.ResetClass();

            // The first sample's Time of 00:00:07 is read as zero, while later samples keep their
            // own times, so the third sample sits at 00:02:00.
            ImportBLU.getSamplesFromConfigFile(source, results);
            // Item1 holds TestSettings and Item2 holds TestSettings2. EndTime 05:00 is read as
            // hours and minutes (5 × 3600 s), Mode "Constant current" becomes Discharge_type 1,
            // and String_max is expected to be Cell_max × cell count, 2.35 × 24.
            var settings = ImportBLU.updateTestSettings(source, new TestSettings(), new TestSettings2(), false);

            Assert.Equal(new[] { 52.1, 51.8, 51.2 }, results.Blu_samples.Select(s => s.Voltage).ToArray());
            Assert.Equal(TimeSpan.Zero, results.Blu_samples[0].Sample_time.TimeOfDay);      // the first sample counts from zero
            Assert.Equal(TimeSpan.FromMinutes(2), results.Blu_samples[2].Sample_time.TimeOfDay);
            Assert.Equal(0.68, results.Blu_samples[2].Capacity);
            Assert.Equal(24, settings.Item1.Cell_number);
            Assert.Equal(2.35, settings.Item1.Cell_max);
            Assert.Equal(2.35 * 24, settings.Item1.String_max, 6);
            Assert.Equal(5 * 3600, settings.Item1.Time_min);
            Assert.Equal(1, settings.Item1.Discharge_type);
            Assert.True(settings.Item1.Warning_limits);
            Assert.False(settings.Item1.Auto_limits);
            Assert.Equal(20.5, settings.Item1.Test_value);
            Assert.Equal("2", settings.Item2.Battery_voltage);
        }

        /// <summary>A BVS log line: "HH:MM:SS:", 9 ambient bytes, then 10 bytes a cell (address+4, V, 0.01 V, 0.0001 V, inter-cell V, .., temperature, .01, pad).</summary>
        private static byte[] ScanLine(string time, params byte[][] cells)
        {
            // The time keeps its trailing colon. The ambient bytes and the cell blocks follow it,
            // and a final byte 10 closes the line.
            var line = new List<byte>(Encoding.ASCII.GetBytes(time + ":"));
            line.AddRange(new byte[] { 3, 25, 9, 0x9D, 9, 0x9D, 9, 0x9D, 0 });     // ambient 1 = 25.3 °C, the others -99.9 (no sensor)
            foreach (var c in cells) line.AddRange(c);
            line.Add(10);
            return line.ToArray();
        }

        [Fact]
        public void A_BVS_log_is_split_into_scans_and_decoded_into_cell_values()
        {
            var log = new List<byte>();
            log.AddRange(Encoding.ASCII.GetBytes("01-03-24\r\n"));
            // Cell 1 has address 5, voltage 2 + 5 × 0.01 = 2.05 and temperature 21 + 50 × 0.01 =
            // 21.5. Cell 2 has address 6 and voltage 1 + 95 × 0.01 = 1.95.
            log.AddRange(ScanLine("10:00:00", new byte[] { 5, 2, 5, 0, 0, 1, 0, 21, 50, 0 }, new byte[] { 6, 1, 95, 0, 0, 2, 0, 22, 0, 0 }));
            // a data byte equal to the line end (10) must not cut the scan in two
            log.AddRange(ScanLine("10:05:00", new byte[] { 5, 2, 10, 0, 0, 1, 0, 21, 50, 0 }, new byte[] { 6, 1, 90, 0, 0, 2, 0, 22, 0, 0 }));
            var settings = AppFixtures.Settings(2);

            // JoinIncomplete rejoins pieces cut at a data byte of 10, so each scan line is whole
            // again. DecryptLogTimes then groups the timed lines into scans: here one scan from
            // 10:00 to 10:05, dated by the 01-03-24 line.
            var lines = ImportBVSLog.JoinIncomplete(log);
            var scans = ImportBVSLog.DecryptLogTimes(lines);
            // Each timed line is decoded into a test with its cells, timed from the date line and
            // the line's own time, so the one scan yields two tests.
            var tests = ImportBVSLog.DecryptDates(lines, settings, scans);

            var scan = Assert.Single(scans);
            Assert.Equal(new DateTime(2024, 3, 1, 10, 0, 0), scan.Start_time);
            Assert.Equal(new DateTime(2024, 3, 1, 10, 5, 0), scan.End_time);
            Assert.Equal(2, tests.Count);
            Assert.Equal(2.05, tests[0].Cells[0].Cell_voltage, 6);
            Assert.Equal(1.95, tests[0].Cells[1].Cell_voltage, 6);
            Assert.Equal(0.02, tests[0].Cells[1].Cell_inter_voltage, 6);
            Assert.Equal(21.5, tests[0].Cells[0].Cell_temperature, 6);
            Assert.Equal(2.10, tests[1].Cells[0].Cell_voltage, 6);
            Assert.Equal(1.90, tests[1].Cells[1].Cell_voltage, 6);
            Assert.Equal(new DateTime(2024, 3, 1, 10, 5, 0), tests[1].Cells[1].Time_voltage);
            Assert.Equal(25.3, tests[0].AmbientTemp.Ambient_temperature1, 6);
            // An ambient sensor reading of -99.9 is expected back as NegativeInfinity rather than
            // as a number.
            Assert.Equal(double.NegativeInfinity, tests[0].AmbientTemp.Ambient_temperature2);
        }

        [Fact]
        public void Negative_BVS_readings_keep_their_sign()
        {
            // The sign of the first byte covers the whole value: -5 with 3 tenths gives -5.3, not
            // -4.7, and -1 with 23 and 45 gives -1.2345.
            Assert.Equal(-5.3, ImportBVSLog.getValueSUByteAMB(unchecked((byte)-5), 3), 6);
            Assert.Equal(-1.2345, ImportBVSLog.getValueSUByte(unchecked((byte)-1), 23, 45), 6);

            var log = new List<byte>(Encoding.ASCII.GetBytes("01-03-24\r\n"));
            // Within a full log the same rule holds: voltage bytes -1 and 50 give -1.5, and
            // temperature bytes -2 and 50 give -2.5.
            log.AddRange(ScanLine("10:00:00", new byte[] { 5, unchecked((byte)-1), 50, 0, 0, 1, 0, unchecked((byte)-2), 50, 0 }));
            log.AddRange(ScanLine("10:05:00", new byte[] { 5, 2, 0, 0, 0, 1, 0, 21, 0, 0 }));
            var lines = ImportBVSLog.JoinIncomplete(log);
            // One-cell settings, so each line carries a single cell block.
            var tests = ImportBVSLog.DecryptDates(lines, AppFixtures.Settings(1), ImportBVSLog.DecryptLogTimes(lines));
            Assert.Equal(-1.5, tests[0].Cells[0].Cell_voltage, 6);
            Assert.Equal(-2.5, tests[0].Cells[0].Cell_temperature, 6);
        }

        // A BVR scan as the instrument sends it: header, then one line per module "Mn voltage V; ambient°C; date time status"
        private const string Header = "Test 3.2\r\nNom Cell Voltage 2.00 V\r\nLimit min 1,80 V\r\nLimit max 2.40 V\r\nS 6.30 V; 21.5°C; 25-12-2015 14:12:58";
        private const string Cells = "M1 2.10 V; 21.5°C; 25-12-2015 14:13:00 3\r\nM2 2.05 V; 21.6°C; 25-12-2015 14:13:01 3\r\nM3 1.75 V; 21.7°C; 25-12-2015 14:13:02 3 OK";

        [Fact]
        public void A_BVR_text_export_becomes_a_scan_and_clamp_current_lines_become_samples()
        {
            var scan = Assert.Single(BVRImport.toResultBVR_new(new List<string[]> { new[] { Header, Cells } }, AppFixtures.Settings(3)));
            // The "M0002 garbage" line does not parse as a value in A with a date and time, so it
            // is skipped: three module lines give two currents.
            var currents = BVRImport.getCPCurrentValues("CP current\r\nM0001 12.5 A; 25-12-2015 14:13:00\r\nM0002 garbage\r\nM0003 13.0 A; 25-12-2015 14:14:00");

            Assert.Equal(1.80, scan.Limit_min);
            Assert.Equal(6.30, scan.String_voltage);
            Assert.Equal(new[] { 2.10, 2.05, 1.75 }, scan.Cells.Select(c => c.Cell_voltage).ToArray());
            Assert.Equal(21.7, scan.Cells[2].Ambient_temperature);
            Assert.Equal(new DateTime(2015, 12, 25, 14, 13, 1), scan.Cells[1].Time_voltage);
            Assert.Equal(new[] { 12.5, 13.0 }, currents.Select(c => c.CP_current).ToArray());
            Assert.Equal(new DateTime(2015, 12, 25, 14, 14, 0), currents[1].CP_realTime);
        }

        [Fact]
        public void A_BVR22_scan_with_an_unreadable_temperature_line_is_read_without_that_line()
        {
            // The T1 line adds a fourth cell holding a temperature. T2 cannot be parsed, so it is
            // left out instead of failing the whole scan.
            var scan = Assert.Single(BVRImport.toResultBVR22(new List<string[]> { new[] { Header, Cells + "\r\nT1 25.0°C; 25-12-2015 14:14:00\r\nT2 unreadable" } }, AppFixtures.Settings(3)));

            Assert.Equal(new[] { 2.10, 2.05, 1.75 }, scan.Cells.Take(3).Select(c => c.Cell_voltage).ToArray());
            Assert.Equal(4, scan.Cells.Count);
            Assert.Equal(25.0, scan.Cells.Last().Cell_temperature);
        }
    }
}
