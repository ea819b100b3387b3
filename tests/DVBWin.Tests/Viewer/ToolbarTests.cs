/*
 * Drives the viewer's toolbar and timers on a result opened from a temp .dvvb file, and checks
 * what they write. Covered are the binary .dvvb that Save writes, the autosave file the resume
 * check finds, and the Excel workbook. That workbook is also read back through BLU_Transfer and
 * DataSetImport. A BVS log is built byte by byte and imported through its scan selection form.
 * Private handlers and fields are reached through ViewerFixtures' reflection helpers. Each test
 * closes its viewer with ViewerFixtures.Close, which clears the changed mark and stops the polling
 * timers so no save question or running timer outlasts the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.ResultImport;
using ZALRINIA.Aplikacija.BATApp.TestEditor.UI;
using ZALRINIA.Aplikacija.BATApp.TestPlan;
using ZALRINIA.Aplikacija.Resume;
using DVBWin.Tests.App;

namespace DVBWin.Tests.Viewer
{
    /// <summary>The viewer's toolbar saving, autosaving, exporting and importing a result.</summary>
    [Collection("App static results")]
    public class ToolbarTests : IDisposable
    {
        /// <summary>
        /// A new instance per test gives each test its own folder, removed in Dispose.
        /// </summary>
        private readonly TempFolder temp = new TempFolder();

        public void Dispose()
        {
            temp.Dispose();
        }

        /// <summary>The viewer opened on a result of five BLU samples, a two-step profile and two scans of three cells.</summary>
        private BATViewer ViewerWithResult()
        {
            var settings = ViewerFixtures.Settings(3);
            // Each profile row holds four strings; the second row starts at "600", which the save
            // and read-back tests look for.
            settings.ProfileValues = new List<string[]> { new[] { "0", "600", "20", "20" }, new[] { "600", "1200", "30", "30" } };
            string path = temp.File("opened.dvvb");
            // Scan 0001 at T0 and scan 0002 ten minutes later, each with three cell voltages; 1.70
            // is the second scan's third cell.
            ViewerFixtures.SaveResult(path, ViewerFixtures.Samples(5), settings,
                ViewerFixtures.Scan("0001", ViewerFixtures.T0, 2.10, 1.85, 1.75), ViewerFixtures.Scan("0002", ViewerFixtures.T0.AddMinutes(10), 2.05, 1.80, 1.70));
            return ViewerFixtures.Open(path);
        }

        [Fact]
        public void Save_writes_the_result_into_its_dvvb_file_and_clears_the_changed_mark()
        {
            var viewer = ViewerWithResult();
            // _path is the file the viewer was opened from, which Save writes back to.
            string path = ViewerFixtures.Field<string>(viewer, "_path");
            // Deleting it first makes the read below see only what performSave wrote.
            File.Delete(path);
            ViewerFixtures.Set(viewer, "fileChanged", true);

            ViewerFixtures.Toolbar(viewer).performSave();
            // Read before Close, which sets fileChanged to false itself.
            bool changed = ViewerFixtures.Field<bool>(viewer, "fileChanged");
            ViewerFixtures.Close(viewer);

            ModelDischargeTest model;
            // The .dvvb file holds a BinaryFormatter-serialised ModelDischargeTest.
            using (var s = File.OpenRead(path))
                model = (ModelDischargeTest)new BinaryFormatter().Deserialize(s);
            Assert.Equal(new[] { 52.0, 51.5, 51.0, 50.5, 50.0 }, model.blu_samples.Select(x => x.Voltage).ToArray());
            Assert.Equal(new[] { "0001", "0002" }, model.cell_results.Select(t => t.Scan_number).ToArray());
            // cell_results[1].Cells[2] is scan 0002's third cell, 1.70.
            Assert.Equal(1.70, model.cell_results[1].Cells[2].Cell_voltage);
            // "Bank A" comes from the TestInfo that ViewerFixtures.SaveResult writes.
            Assert.Equal("Bank A", model.testInfoParameters.Battery_name);
            Assert.Equal("600", model.testSettings.ProfileValues[1][0]);
            Assert.False(changed);
        }

        [Fact]
        public void The_autosave_timer_writes_the_result_where_the_resume_looks_for_it()
        {
            var viewer = ViewerWithResult();
            // Points the temp file into the test folder and removes any earlier one, so the file
            // checked below is the one this handler writes.
            TempFile.TempPathFile = temp.File("TempDCDVVB");
            TempFile.deleteTempFileIfExists();

            // Invokes the private Elapsed handler directly, with null sender and arguments,
            // instead of waiting for the timer.
            ViewerFixtures.Call(viewer, "timerAutoSave_Elapsed", null, null);
            ViewerFixtures.Close(viewer);

            Assert.True(TempFile.checkRecentTempFile());
            using (var s = File.OpenRead(TempFile.TempPathFile))
                Assert.Equal(5, ((ModelDischargeTest)new BinaryFormatter().Deserialize(s)).blu_samples.Count);
        }

        [Fact]
        public void Excel_export_writes_the_BLU_samples_and_one_sheet_a_cell_value_with_a_column_a_scan()
        {
            var viewer = ViewerWithResult();
            string path = temp.File("bank.xlsx");

            ViewerFixtures.Toolbar(viewer).ExportExcel(path);
            ViewerFixtures.Close(viewer);

            using (var wb = new XLWorkbook(path))
            {
                var blu = wb.Worksheet(DataSetExport.DataTablesEnum.BLU_Samples.ToString());
                // Six used rows are the header plus the five samples.
                Assert.Equal(6, blu.RowsUsed().Count());
                // Row 5 is the fourth sample, i = 3, so 52.0 − 0.5·3 = 50.5 in the voltage column.
                Assert.Equal(50.5, blu.Cell(5, 3).GetDouble());
                // Row 6 is the fifth sample, taken four minutes after midnight, written as its
                // time of day.
                Assert.Equal("00:04:00", blu.Cell(6, 2).GetString());

                // The voltage sheet has a row for each cell and, after the cell number column, a
                // column for each scan: row 1 holds scan numbers, and row 4 is cell 3 with 1.75 in
                // scan 0001 and 1.70 in scan 0002.
                var volts = wb.Worksheet(ResultTypeEnum.CellVoltage.ToString());
                Assert.Equal("0002", volts.Cell(1, 3).GetString());
                Assert.Equal(3.0, volts.Cell(4, 1).GetDouble());
                Assert.Equal(1.75, volts.Cell(4, 2).GetDouble());
                Assert.Equal(1.70, volts.Cell(4, 3).GetDouble());
                // No temperature sheet is expected for these scans.
                Assert.False(wb.Worksheets.Contains(ResultTypeEnum.CellTemperature.ToString()));
            }
        }

        [Fact]
        public void A_BLU_workbook_is_read_back_into_samples_and_profile()
        {
            string path = temp.File("blu.xlsx");
            var viewer = ViewerWithResult();
            ViewerFixtures.Toolbar(viewer).ExportExcel(path);
            ViewerFixtures.Close(viewer);
            // Only the profile and sample tables are asked for, listed as their enum values cast
            // to short.
            var include = new List<short> { (short)DataSetExport.DataTablesEnum.BLUProfile, (short)DataSetExport.DataTablesEnum.BLU_Samples };
            var steps = new List<int>();

            // Both calls report progress into steps; the last value reported must be 100.
            var wb = BLU_Transfer.OpenBLUFile(path, (s, pr) => steps.Add(pr));
            // Fresh settings and result objects go in, with the file size in kilobytes; the read
            // tables come back in Item5, samples first and then the profile.
            var read = DataSetImport.ReadBLUDataSet(wb, new TestSettings(), new TestInfo(), new TestSettings2(), new Results(),
                (s, pr) => steps.Add(pr), include, new FileInfo(path).Length / 1024);

            var samples = (List<SampleBLU>)read.Item5[0];
            var profile = (List<string[]>)read.Item5[1];
            Assert.Equal(new[] { 52.0, 51.5, 51.0, 50.5, 50.0 }, samples.Select(x => x.Voltage).ToArray());
            // Only the time of day is compared, so the date the reader gives the sample is not
            // checked.
            Assert.Equal(new TimeSpan(0, 4, 0), samples[4].Sample_time.TimeOfDay);
            // Capacity was i / 3.0, so the fifth sample's is 4/3, compared to six decimals.
            Assert.Equal(4.0 / 3.0, samples[4].Capacity, 6);
            Assert.Equal(new[] { "600", "1200", "30", "30" }, profile[1]);
            Assert.Equal(100, steps.Last());
        }

        /// <summary>A BVS log line: "HH:MM:SS:", 9 ambient bytes, then 10 bytes a cell.</summary>
        private static byte[] ScanLine(string time, params byte[][] cells)
        {
            var line = new List<byte>(Encoding.ASCII.GetBytes(time + ":"));
            // The nine ambient bytes that follow the time on every line.
            line.AddRange(new byte[] { 3, 25, 9, 0x9D, 9, 0x9D, 9, 0x9D, 0 });
            foreach (var c in cells) line.AddRange(c);
            // Each line ends with a line feed (10).
            line.Add(10);
            return line.ToArray();
        }

        [Fact]
        public void A_BVS_log_opens_its_scan_choice_and_imports_the_chosen_scans()
        {
            string opened = temp.File("bvs.dvvb");
            // The opened result has two cells, matching the two cells on each log line, and no
            // scans, so the imported scans are its only ones.
            ViewerFixtures.SaveResult(opened, ViewerFixtures.Samples(2), ViewerFixtures.Settings(2));
            var viewer = ViewerFixtures.Open(opened);
            string path = temp.File("bvs.log");
            // A header line ending in CR LF precedes the scan lines.
            var log = new List<byte>(Encoding.ASCII.GetBytes("01-03-24\r\n"));
            // Two scan lines five minutes apart, each with two ten-byte cells; between the lines
            // only the third byte of each cell differs.
            log.AddRange(ScanLine("10:00:00", new byte[] { 5, 2, 5, 0, 0, 1, 0, 21, 50, 0 }, new byte[] { 6, 1, 95, 0, 0, 2, 0, 22, 0, 0 }));
            log.AddRange(ScanLine("10:05:00", new byte[] { 5, 2, 20, 0, 0, 1, 0, 21, 50, 0 }, new byte[] { 6, 1, 90, 0, 0, 2, 0, 22, 0, 0 }));
            File.WriteAllBytes(path, log.ToArray());

            using (ImportBVSLogSelect select = ViewerFixtures.Toolbar(viewer).ImportBVSLogFile(path))
            {
                // The form is never shown, so its Load handler is invoked directly to fill the
                // list; the two lines appear as a single entry.
                ViewerFixtures.Call(select, "ImportBVSLogSelect_Load", select, EventArgs.Empty);
                var scans = ViewerFixtures.Field<CheckedListBox>(select, "clbScans");
                Assert.Single(scans.Items);
                Assert.Contains("[2 loaded scans]", scans.Items[0].ToString());

                scans.SetItemChecked(0, true);
                // The checked entry is imported through button2_Click, and the form is disposed
                // when the using block ends.
                ViewerFixtures.Call(select, "button2_Click", select, EventArgs.Empty);
            }

            // Pumps half a second so any UI tasks the import posted run before the results are
            // read.
            ViewerFixtures.Pump(500);
            var tests = ViewerFixtures.ResultsOf(viewer).Tests;
            Assert.Equal(2, tests.Count);
            // tests[1] is the second log line; its first cell is expected to read as 2.20.
            Assert.Equal(2.20, tests[1].Cells[0].Cell_voltage, 6);
            // Importing marks the result changed.
            Assert.True(ViewerFixtures.Field<bool>(viewer, "fileChanged"));
            ViewerFixtures.Close(viewer);
        }
    }
}
