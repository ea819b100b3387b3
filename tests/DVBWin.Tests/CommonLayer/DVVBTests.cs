/*
 * Saves results with DVVB.SaveResults into a .dvvb file and reads them back by deserializing with
 * BinaryFormatter into a ModelDischargeTest. xUnit builds a new instance for each test, so each
 * test gets its own temporary folder. The constructor creates the folder and Dispose removes it.
 * One test covers scans, samples, charge values, statuses and both settings objects. The other
 * checks that saving over a read-only file replaces it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;
using ZALRINIA.CommonLayer.Database.ResultExport;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;

namespace DVBWin.Tests.CommonLayer
{
    public class DVVBTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dvbwin-commonlayer-" + Guid.NewGuid().ToString("N"));

        public DVVBTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // A test leaves a read-only file behind, and Directory.Delete fails on read-only
            // files, so the attributes are reset first.
            foreach (var f in Directory.GetFiles(dir)) File.SetAttributes(f, FileAttributes.Normal);
            Directory.Delete(dir, true);
        }

        private static ModelDischargeTest Read(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                // The cast needs the file to hold a serialized ModelDischargeTest.
                return (ModelDischargeTest)new BinaryFormatter().Deserialize(stream);
            }
        }

        [Fact]
        public void A_result_saved_as_dvvb_reads_back_with_its_scans_samples_statuses_and_settings()
        {
            var t0 = new DateTime(2024, 3, 1, 10, 0, 0);
            var scan = Fixtures.Scan(t0, 2.10, 1.75);
            scan.Scan_number = "0001";
            var samples = new List<SampleBLU> { new SampleBLU(t0, 52.0, 20, 20, 1.04, 2.6, 0) };
            var charge = new List<CurrentCharge> { new CurrentCharge(20.5, t0) };
            // The statuses are the logger's byte arrays, passed through unchanged to the save.
            var statuses = new MonitoringLogger(t0, logType.Started, 60)._logs;
            var info = new TestInfo { Battery_name = "Bank A" };
            var settings = Fixtures.Settings(2);
            string path = Path.Combine(dir, "result.dvvb");

            DVVB.SaveResults(new List<TestBVR> { scan }, samples, charge, statuses, info, new TestSettings2 { Cell_voltage_monitoring_mode = "BVR" }, settings, path);
            var model = Read(path);

            Assert.Equal(1.75, model.cell_results[0].Cells[1].Cell_voltage);
            Assert.Equal(52.0, model.blu_samples[0].Voltage);
            Assert.Equal(20.5, model.charge_Values[0].CP_current);
            // xUnit compares the two byte arrays by content, not by reference.
            Assert.Equal(statuses[0], model.monitoring_status[0]);
            Assert.Equal("Bank A", model.testInfoParameters.Battery_name);
            Assert.Equal("BVR", model.testSettingsParameters.Cell_voltage_monitoring_mode);
            // The interface warning voltage that Fixtures sets to 1.90 survives the round trip.
            Assert.Equal(1.90, model.testSettings._interfaceSettings.Warn_voltage);
            // Fixtures.Scan never sets String_voltage, and it reads back as NegativeInfinity.
            Assert.Equal(double.NegativeInfinity, model.cell_results[0].String_voltage);
        }

        [Fact]
        public void Saving_over_a_read_only_result_file_replaces_it()
        {
            string path = Path.Combine(dir, "old.dvvb");
            var empty = new List<TestBVR>();
            DVVB.SaveResults(empty, new List<SampleBLU>(), new List<CurrentCharge>(), new List<byte[]>(), new TestInfo { Note = "old" }, new TestSettings2(), new TestSettings(), path);
            // Marking the file read-only makes the second save face a file that cannot simply be
            // written over.
            File.SetAttributes(path, FileAttributes.ReadOnly);

            DVVB.SaveResults(empty, new List<SampleBLU>(), new List<CurrentCharge>(), new List<byte[]>(), new TestInfo { Note = "new" }, new TestSettings2(), new TestSettings(), path);

            Assert.Equal("new", Read(path).testInfoParameters.Note);
        }
    }
}
