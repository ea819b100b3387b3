using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using CommonLayer.Database.ResultExport;
using ZALRINIA.CommonLayer.Database.ResultExport;
using ZALRINIA.CommonLayer.ResultExport;
using Xunit;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.BLL.Uredjaji.Demo;

namespace DVBWin.Tests.BLL
{
    // The demo instruments answer without a link. None is opened here, so a call that reached one would throw.
    [Collection("Instruments")]
    public class DemoInstrumentTests
    {
        /// <summary>
        /// Takes the one demo of type T; Single throws if there are none or several.
        /// </summary>
        private static T Demo<T>() where T : Uredjaj
        {
            return Uredjaj.getDemoVersion().OfType<T>().Single();
        }

        [Fact]
        public void Blu200ADemoDischargesAtTheSetCurrent()
        {
            var blu = Demo<BLU200Ademo>();
            // Device info is set before the profile-regulator flag is checked.
            blu.setDeviceInfo();
            Assert.True(blu.ProfileRegulatorImplemented);

            Assert.True(blu.CheckPolarisation(300, out ErrorType error));
            Assert.Equal(ErrorType.None, error);
            Assert.Equal("OK", blu.SendParametarsToBLU(2.0, 60, 1, false, 120, 100, 105, 1, 0, 0, false, 0, 0));
            blu.StartTest();
            // The first reply is skipped; the second is the sample checked below.
            blu.getResponse(false);
            string sample = blu.getResponse(false);

            Assert.EndsWith("\r\n", sample);
            // The sample is one leading character, then fields split by '_': elapsed time and two
            // values. The third equals the 120 sent above.
            string[] values = sample.TrimEnd().Substring(1).Split('_');
            Assert.Equal(TimeSpan.FromSeconds(2), TimeSpan.Parse(values[0], CultureInfo.InvariantCulture));
            Assert.Equal(141.0, double.Parse(values[1], CultureInfo.InvariantCulture));
            Assert.Equal(120.0, double.Parse(values[2], CultureInfo.InvariantCulture));

            Assert.Equal("OK", blu.CheckSlaveNum("1"));
            blu.StopAutomaticTest();
            blu.StopTest();
        }

        // A BVS sample: hour, minute, second, then per module its address (number + 4), voltage and intercell voltage
        // in three bytes each, temperature in two, and the end bytes FA FB.
        [Fact]
        public void BvsDemoSamplesDecodeIntoCellValues()
        {
            var bvs = Demo<BVSdemo>();
            Assert.True(bvs.setFrequency(0, 0, 0));
            // The third argument is the module count: 4 here gives 3 + 4 * 9 + 2 = 41 bytes, and
            // 20 below gives 185.
            Assert.True(bvs.setCellMin(1.8, 0.05, 4, 1.75));
            bvs.setCellMax(2.3, 0.1, 2.35);
            Assert.True(bvs.setUModuleLimit(2.0));
            bvs.SetCustomLimits(new List<CustomLimitsSettings> { new CustomLimitsSettings { CellNo = 1, CellMinV = 1.9 } });
            Assert.True(bvs.startTest());

            byte[] sample = bvs.readBufferByte();

            Assert.Equal(3 + 4 * 9 + 2, sample.Length);
            for (int cell = 0; cell < 4; cell++)
            {
                int at = 3 + cell * 9;
                // The address is the module number plus 4, so the first module is 5.
                Assert.Equal(cell + 1 + 4, sample[at]);
                Assert.InRange(BVS.getValueSUByte(sample[at + 1], sample[at + 2], sample[at + 3]), 2.24, 2.26);
                // Whole degrees are in byte 7 and hundredths in byte 8.
                Assert.InRange(sample[at + 7] + sample[at + 8] * 0.01, 25.0, 26.0);
            }
            // 250 and 251 are the end bytes FA FB.
            Assert.Equal(new byte[] { 250, 251 }, sample.Skip(sample.Length - 2).ToArray());
            Assert.True(bvs.stopTestOld());
        }

        // A run that sets no cell maximum still reads its samples.
        [Fact]
        public void BvsDemoSamplesWithoutACellMaximum()
        {
            var bvs = Demo<BVSdemo>();
            bvs.setCellMin(1.8, 0.05, 20, 1.75);
            bvs.startTest();

            Assert.Equal(3 + 20 * 9 + 2, bvs.readBufferByte().Length);
        }

        // The string modules: the offset read as BATForm reads it (sign, then the value in A), zeroed, and the
        // calibration coefficient sent with the zeroing read back.
        [Fact]
        public void BvsDemoZeroesTheStringCurrentOffset()
        {
            var bvs = Demo<BVSdemo>();
            Assert.True(bvs.StringCurrentModuleExists());
            Assert.True(bvs.StringVoltageModuleExists());
            bvs.StartCPMeasurment();

            Func<double> offsetmA = () =>
            {
                byte[] o = bvs.GetOffsetValue();
                double sign = BVS.getValueSUByte(o[3], o[4], o[5]);
                // Bytes 3–5 hold the sign field and bytes 6–8 the value, giving mA for the range
                // checks.
                return BVS.getValueSUByte(o[6], o[7], o[8]) * (sign == 117 ? 1 : 1000);
            };
            Assert.InRange(offsetmA(), 0, 2000);

            // The offset is zeroed with the current measurement stopped.
            Assert.Equal("OK", bvs.StopIMeasurement());
            Assert.Equal("OK", bvs.SetOffsetZero(0.0123));
            // GetCalibCoeff returns the coefficient that was sent with the zeroing.
            Assert.Equal(0.0123, bvs.GetCalibCoeff());
            Assert.Equal(0, offsetmA());
        }

        // The BVR20 demo's download as the scan panel reads it: the list of kept scans (bytes split at FA FB),
        // a scan's voltages read by BVRImport, its clamp current and its DMA density results.
        [Fact]
        public void Bvr20DemoDownloadIsReadByTheImport()
        {
            // Built directly rather than from getDemoVersion, so the firmware version is chosen
            // here.
            var bvr = new BVR20demo(new DeviceInfo("BVR20", "1.07", "DEMOver", "", "", ""));
            bvr.SendSettings(2.0, 4, 1.8, 2.3, 7.0, 0);
            // The buffer is emptied first, so the read below holds only this download.
            bvr.ResetBufferByte();
            bvr.getVoltageTestsByte();

            // Each piece between FA FB pairs is one kept scan.
            var kept = DataSetExport.SplitByDelimeter(250, 251, bvr.readBufferByte()).ToList();
            Assert.StartsWith("M0001", Encoding.ASCII.GetString(kept[0]));

            bvr.ClearBuffer();
            // Each row is the voltage text and a second field, empty here. Cell_number 4 matches
            // the four cells sent in SendSettings.
            var scan = Assert.Single(BVRImport.toResultBVR_old(new List<string[]> { new[] { bvr.getTestVoltage("1"), "" } }, new TestSettings { Cell_number = 4 }));
            // 1.8 and 2.3 are the limits sent in SendSettings.
            Assert.Equal(1.8, scan.Limit_min);
            Assert.Equal(2.3, scan.Limit_max);
            Assert.Equal(new[] { 1, 2, 3, 4 }, scan.Cells.ConvertAll(c => c.Cell_number).ToArray());
            Assert.All(scan.Cells, c => Assert.InRange(c.Cell_voltage, 0.9, 3.45));
            Assert.Equal(new DateTime(2015, 12, 25, 14, 13, 0), scan.Cells[0].Time_voltage);

            var current = BVRImport.getCPCurrentValues(bvr.getTestCPCurrent("1"));
            Assert.Equal(10, current.Count);
            Assert.All(current, c => Assert.InRange(c.CP_current, 1.0, 10.0));

            // "001002" is string 001 and test 002, each widened to four digits.
            var dma = bvr.GetDMAData("001002");
            Assert.Equal(4, dma.CellResults.Count);
            Assert.Equal("0002", dma.TestNo);
        }

        // The BVR11 demo standing for a BVR22: its kept scans asked by file name, or (older firmware) as the text list
        // that the scan panel splits at "OK " into scan number and date;time.
        [Fact]
        public void Bvr11DemoListsItsScansForTheBvr22Download()
        {
            // Created by type name through reflection from the assembly that holds BVR, and used
            // as a BVR.
            Func<string, BVR> bvr22 = firmware => (BVR)Activator.CreateInstance(typeof(BVR).Assembly.GetType("ZALRINIA.BLL.Uredjaji.BVR11demo"),
                new DeviceInfo("BVR22", firmware, "DEMOver", "", "", ""));

            var bvr = bvr22("1.12");
            bvr.GetFilesName();
            var kept = DataSetExport.SplitByDelimeter(250, 251, bvr.readBufferByte()).ToList();
            Assert.StartsWith("M0003", Encoding.ASCII.GetString(kept[0]));

            var old = bvr22("1.05");
            // Firmware 1.05 gives the text list; 1.12 above gives the byte list.
            Assert.False(old.New_Byte_Results);
            // Each "OK " becomes '>', "END" is dropped, and the first entry splits on spaces into
            // scan number and date;time.
            string[] listed = old.getVoltageTests().Replace("OK ", ">").Replace("END", "").Split('>')[0].Split(' ');
            // Substring(1) drops the entry's first character.
            Assert.Equal("00010001", listed[0].Substring(1));
            Assert.Equal(new DateTime(2015, 12, 25, 14, 13, 0), DateTime.ParseExact(listed[1], "dd-MM-yyyy;HH:mm", CultureInfo.InvariantCulture));
        }

        // After a communication error the viewer reconnects the instrument and asks a BVR whether a test is running.
        [Fact]
        public void DemoInstrumentsReconnectAndReportTheirTest()
        {
            var bvs = Demo<BVSdemo>();
            Assert.True(bvs.resetSlaveAddresses());
            Assert.Contains("K", bvs.ProcitajOdgovor());
            Assert.True(bvs.Reconnect());

            var bvr = new BVR20demo(new DeviceInfo("BVR20", "1.07", "DEMOver", "", "", ""));
            Assert.True(bvr.Reconnect());
            Assert.False(bvr.GetTestStatus());
            // Item2 reports whether the scan started; only after it does GetTestStatus report a
            // test.
            Assert.True(bvr.StartNewScan(2.0, 4, 1.8, 2.3, 7.0).Item2);
            Assert.True(bvr.GetTestStatus());
        }

        [Fact]
        public void Bvr20DemoKeepsItsBatteryList()
        {
            var bvr = new BVR20demo(new DeviceInfo("BVR20", "1.07", "DEMOver", "", "", ""));
            bvr.SetTestMode(2);
            bvr.CreateNewBattery(1, 4, "Maker", "M1", "VRLA");
            bvr.CreateNewBattery(2, 6, "Maker", "M2", "NiCd");
            // A second battery at location 1 takes the place of the first. Once location 2 is
            // deleted, only the later battery is left.
            bvr.CreateNewBattery(1, 8, "Maker", "M1b", "VRLA");
            bvr.DeleteBattery(2);

            var battery = Assert.Single(bvr.ReadDatabase());
            Assert.Equal(1, battery.LocationID);
            Assert.Equal(8, battery.NumberOfCells);
            Assert.Equal("M1b", battery.Model);
        }
    }
}
