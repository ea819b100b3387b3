/*
 * xUnit tests write results into a per-test temporary folder and read them back, checking that the
 * values survive. Results are written either through DVVB.SaveResults or as a DataSet saved as
 * XML. They are read back through a direct BinaryFormatter read, TempFile, ImportDataSetFile and
 * ImportCellResultsFile. TempFile holds static state, so the class joins the "App static results"
 * collection, which keeps xUnit from running it alongside the other tests in that collection.
 * Dispose also puts that state back after every test. The last test checks that a file holding a
 * foreign serialized type is refused before that type's deserialization completes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.ResultImport;
using ZALRINIA.Aplikacija.Resume;

namespace DVBWin.Tests.App
{
    /// <summary>Results saved and opened again (.dvvb, autosave, old XML DataSet results).</summary>
    [Collection("App static results")]
    public class ResultFileTests : IDisposable
    {
        /// <summary>
        /// A fixed instant that gives the scan, the charge entry and most samples repeatable times.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 3, 1, 10, 0, 0);
        /// <summary>
        /// Each test gets its own folder, and its File method supplies every path written here.
        /// </summary>
        private readonly TempFolder temp = new TempFolder();

        /// <summary>
        /// xUnit builds a new instance per test and calls Dispose after it. The TempFile statics
        /// are restored first, so no cached model or redirected path reaches the next test.
        /// </summary>
        public void Dispose()
        {
            ForgetAutosave();
            temp.Dispose();
        }

        /// <summary>TempFile keeps the autosave it read (and its path) in static fields: give them back as the program has them.</summary>
        private static readonly string programTempPath = TempFile.TempPathFile;
        private static void ForgetAutosave()
        {
            TempFile.TempPathFile = programTempPath;
            // Clears the private static "_model" by reflection. If that field were renamed,
            // GetField would return null and this line would throw.
            typeof(TempFile).GetField("_model", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// Writes one scan numbered "0001" whose two cells hold 2.10 and 1.75, plus one charge
        /// current of 20.5 at T0. The call passes no IBAR tests, voltage charges or byte arrays,
        /// along with fixed info and second settings and the caller's settings and samples.
        /// </summary>
        private static void Save(string path, TestSettings settings, params SampleBLU[] samples)
        {
            var scan = AppFixtures.Scan(T0, 2.10, 1.75);
            scan.Scan_number = "0001";
            DVVB.SaveResults(new List<TestBVR> { scan }, new List<TestIBAR>(), samples.ToList(),
                new List<CurrentCharge> { new CurrentCharge(20.5, T0) }, new List<VoltageCharge>(), new List<byte[]>(),
                new TestInfo { Battery_name = "Bank A" }, new TestSettings2 { Cell_voltage_monitoring_mode = "BVR" }, settings, path);
        }

        [Fact]
        public void A_result_saved_by_DVVB_reads_back_as_ModelDischargeTest()
        {
            string path = temp.File("result.dvvb");
            Save(path, AppFixtures.Settings(2), new SampleBLU(T0, 52.0, 20, 0, 1.04, 2.6, 0), new SampleBLU(T0.AddMinutes(1), 51.5, 20, 0, 1.03, 2.58, 0.33));

            ModelDischargeTest model;
            using (var s = File.OpenRead(path))
                model = (ModelDischargeTest)new BinaryFormatter().Deserialize(s);

            Assert.Equal(new[] { 52.0, 51.5 }, model.blu_samples.Select(x => x.Voltage).ToArray());
            Assert.Equal(1.75, model.cell_results[0].Cells[1].Cell_voltage);
            Assert.Equal(20.5, model.charge_Values[0].CP_current);
            Assert.Equal("Bank A", model.testInfoParameters.Battery_name);
            Assert.Equal("BVR", model.testSettingsParameters.Cell_voltage_monitoring_mode);
            Assert.Equal(1.90, model.testSettings._interfaceSettings.Warn_voltage);

            // saved again with fewer samples, the file is as long as that result saved anew
            string fresh = temp.File("fresh.dvvb");
            // Overwrites the two-sample file with a one-sample result. Equal lengths show that no
            // tail of the longer earlier content is left behind.
            Save(path, AppFixtures.Settings(2), new SampleBLU(T0, 52.0, 20, 0, 1.04, 2.6, 0));
            Save(fresh, AppFixtures.Settings(2), new SampleBLU(T0, 52.0, 20, 0, 1.04, 2.6, 0));
            Assert.Equal(new FileInfo(fresh).Length, new FileInfo(path).Length);
        }

        [Fact]
        public void The_autosave_file_is_found_read_shown_and_deleted()
        {
            // Forgets any autosave model cached by an earlier test before pointing TempPathFile
            // into this test's folder.
            ForgetAutosave();
            TempFile.TempPathFile = temp.File("TempDCDVVB");
            var settings = AppFixtures.Settings(2);
            settings.Discharge_type = 1;
            settings.ProfileValues = new List<string[]>();
            // The second sample is 90 seconds after the first, which the table later shows as
            // elapsed time.
            Save(TempFile.TempPathFile, settings, new SampleBLU(DateTime.Today, 52.0, 20, 0, 1.04, 2.6, 0), new SampleBLU(DateTime.Today.AddSeconds(90), 51.5, 19.5, 0, 1.0, 2.64, 0.5));

            Assert.True(TempFile.checkRecentTempFile());
            var info = TempFile._getTestInfo();
            Assert.Equal(2, TempFile.getModelDischargeTest().blu_samples.Count);
            // Row 0 holds the last sample: 51.5 V, 0.5 in column 6, and 90 s shown as "00:01:30".
            DataRow last = info.Item4.Rows[0];
            Assert.Equal("00:01:30", last[1]);
            Assert.Equal(51.5, last[2]);
            Assert.Equal(0.5, last[6]);

            // Once the file is deleted, the same check returns false.
            TempFile.deleteTempFileIfExists();
            Assert.False(TempFile.checkRecentTempFile());
        }

        /// <summary>An old result: a DataSet written as XML with settings, info, BLU results and a voltage scan.</summary>
        private string WriteOldXmlResult()
        {
            // The written values mix comma and dot decimals ("3,6", "4,2", "2,0"), so the reader
            // must accept both; the assertions expect 3.6, 4.2 and 2.0.
            var ds = new DataSet("Result");
            var settings = ds.Tables.Add("dtTestSettings");
            settings.Columns.Add("Name");
            settings.Columns.Add("Value");
            settings.Rows.Add("Number of cells", "2");
            settings.Rows.Add("String END voltage", "3,6");
            settings.Rows.Add("Cell END voltage", "1.8");
            settings.Rows.Add("String ALARM voltage", "3.8");
            settings.Rows.Add("Cell ALARM voltage", "1.9");
            settings.Rows.Add("Cell voltage", "2");
            settings.Rows.Add("Discharge mode", "Constant current");
            settings.Rows.Add("Test mode", "Standard");
            settings.Rows.Add("Test value", "20");
            var info = ds.Tables.Add("dtTestInfo");
            info.Columns.Add("Name");
            info.Columns.Add("Value");
            info.Rows.Add("Battery name", "Bank B");
            info.Rows.Add("DV-Win version", "2.0");
            var blu = ds.Tables.Add("dtResults");
            foreach (var c in new[] { "Sample", "Time", "Voltage", "Current", "Capacity", "Power", "Resistance" }) blu.Columns.Add(c);
            blu.Rows.Add("1", "0h0m0s", "4,2", "20", "0", "0.08", "0.21");
            blu.Rows.Add("2", "0h1m0s", "4.1", "20", "0.33", "0.08", "0.2");
            // The scan name is the suffix after "dtVoltage"; the test later looks it up as "S001".
            var scan = ds.Tables.Add("dtVoltageS001");
            foreach (var c in new[] { "Cell", "Value", "Time" }) scan.Columns.Add(c);
            scan.Rows.Add("1", "2.1", "10:00:00 01/03/2024");
            scan.Rows.Add("2", "2,0", "10:00:01 01/03/2024");
            string path = temp.File("old.dvvb");
            // WriteXml with only a path writes no schema, so every value goes out as text.
            ds.WriteXml(path);
            return path;
        }

        [Fact]
        public void An_old_XML_DataSet_result_opens_with_its_settings_samples_and_scans()
        {
            var results = new Results();
            // Clears the Results object that the import fills.
            results.ResetClass();

            var read = ImportDataSetFile.ReadDataSet(SaveOpenSettings.OpenResult(WriteOldXmlResult()), new TestSettings(), new TestInfo(), new TestSettings2(), results);

            Assert.Equal(2, read.Item1.Cell_number);
            Assert.Equal(3.6, read.Item1.String_min);
            Assert.Equal(1.9, read.Item1.Cell_warn);
            // No written row gives 2.35, so this value comes from the reader rather than from the
            // file.
            Assert.Equal(2.35, read.Item1.Cell_max);
            // The "Constant current" mode row is expected to read as discharge type 1.
            Assert.Equal(1, read.Item1.Discharge_type);
            Assert.Equal("3.8", read.Item2.String_warning_voltage);
            Assert.Equal("Bank B", read.Item3.Battery_name);
            Assert.Equal(new[] { 4.2, 4.1 }, read.Item4.Blu_samples.Select(s => s.Voltage).ToArray());
            Assert.Equal(0.33, read.Item4.Blu_samples[1].Capacity);
            // "0h1m0s" is expected to read as a time of day one minute after midnight.
            Assert.Equal(TimeSpan.FromMinutes(1), read.Item4.Blu_samples[1].Sample_time.TimeOfDay);
            Assert.Equal(new[] { 2.1, 2.0 }, read.Item4.GetResultByScanName("S001").Cells.Select(c => c.Cell_voltage).ToArray());
        }

        [Fact]
        public void Cell_results_import_from_a_dvvb_and_from_an_old_XML_result()
        {
            string dvvb = temp.File("cells.dvvb");
            // Saved with no samples; the file still holds the two-cell scan.
            Save(dvvb, AppFixtures.Settings(2));

            var fromDvvb = ImportCellResultsFile.getCellResultsFromFile(dvvb, AppFixtures.Settings(2));
            // Both formats are expected to yield one scan, with the cell voltages each file holds.
            var fromXml = ImportCellResultsFile.getCellResultsFromFile(WriteOldXmlResult(), AppFixtures.Settings(2));

            Assert.Equal(new[] { 2.10, 1.75 }, fromDvvb.Single().Cells.Select(c => c.Cell_voltage).ToArray());
            Assert.Equal(new[] { 2.1, 2.0 }, fromXml.Single().Cells.Select(c => c.Cell_voltage).ToArray());
        }

        [Serializable]
        public class NotAResult
        {
            public static bool Built;
            [OnDeserialized] private void Done(StreamingContext context) { Built = true; }
        }

        [Fact]
        public void A_file_holding_a_type_that_no_result_is_made_of_is_refused_before_that_type_is_built()
        {
            string path = temp.File("other.dvvb");
            using (var s = File.Create(path))
                new BinaryFormatter().Serialize(s, new NotAResult());
            // Built is static, so it is reset before the read that is checked.
            NotAResult.Built = false;

            // The refusal surfaces as a SerializationException from getDischargeSamplesFromFile.
            Assert.Throws<SerializationException>(() => ImportCellResultsFile.getDischargeSamplesFromFile(path));
            Assert.False(NotAResult.Built);
        }
    }
}
