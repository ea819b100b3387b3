/*
 * Exercises the instrument classes' command protocols against a TestLink, which records every line
 * sent and answers it from a function the test supplies, so each test checks both the exact
 * commands in order and how the replies become results. Attach puts that link into an instrument's
 * private link field by reflection and has to run before any command is issued. IBAR replies are
 * wrapped by Frame so their checksum matches, and IbarReply answers the commands that a listing
 * and a download send. Detection works on static state of Uredjaj, which the first test puts back
 * at its end; the xUnit collection keeps these tests from running alongside others in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Xunit;
using ZALRINIA.BLL.Testiranje;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.CommonLayer.IBAR.Enums;

namespace DVBWin.Tests.BLL
{
    // The instruments' protocols over a link that answers the protocol lines.
    [Collection("Instruments")]
    public class InstrumentProtocolTests
    {
        // The program gives an instrument its link by detection over the ports; here the link is handed to it directly.
        private static void Attach(Uredjaj uredjaj, TestLink link)
        {
            // Depends on the private field being named "comm": if it is renamed, GetField returns
            // null and SetValue throws NullReferenceException, so every test that attaches a link
            // fails before it sends anything.
            typeof(Uredjaj).GetField("comm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uredjaj, link);
        }

        // The IBAR's frames end with "CheckSum:" and the XOR of every character before it, in hex.
        private static string Frame(string body)
        {
            // Folds the ASCII bytes with XOR, so a body whose bytes are 0x41 and 0x42 gets 0x03,
            // written as "03"; an empty body would throw, because Aggregate without a seed needs
            // at least one element.
            byte sum = Encoding.ASCII.GetBytes(body).Aggregate((a, b) => (byte)(a ^ b));
            return body + "CheckSum:" + sum.ToString("X2") + " OK\r\n";
        }

        /// <summary>
        /// Only these three commands get a reply; any other command gets an empty string, so an
        /// unexpected command shows up as an empty reply and as an extra entry in Sent.
        /// </summary>
        private static string IbarReply(string command)
        {
            switch (command)
            {
                // Two tests of string 01: test 0 is marked U and test 1 RU, each with a date
                // written as yy_MM_dd_HH_mm_ss, which the listing test expects as 2024-01-15
                // 10:30:00.
                case "MMT01": return Frame("ST:01:0,U,24_01_15_10_30_00;1,RU,24_01_15_11_00_00;");
                // The second cell's "-NAN" field is expected to come back as
                // double.NegativeInfinity in ResistanceValue.
                case "MMS0000": return Frame("TC:00:00:U:0,1,2.125,2,0.412,24_01_15_10_30_05;1,1,2.131,2,-NAN,24_01_15_10_30_09;");
                // The four values are checked as the resistance reference, voltage reference,
                // resistance warning limit and resistance end limit, in that order.
                case "MML0000": return Frame("LR:00:00:0.5;2.1;0.6;0.7;");
                default: return "";
            }
        }

        [Fact]
        public void IdentifiesTheInstrumentFromItsRgfReply()
        {
            // Only "RGF" gets an answer; its underscore-separated reply gives the type name first
            // and the firmware version second.
            var link = new TestLink(line => line == "RGF" ? "BLU200A_1.75_2.0.7.0_DEMOver\r\n" : "");

            List<Uredjaj> found = Uredjaj.NadjiKonektovanUredjajBLUNastavak(link, false);

            var blu = Assert.IsType<BLU200A>(Assert.Single(found));
            Assert.Equal("BLU200A", blu.Tip.Naziv);
            Assert.Equal(TipUredjajaEnum.BLU200A, blu.Tip.TipUredjEnum);
            Assert.Equal("1.75", blu.Tip.Fw_version);
            Assert.False(blu.BluetoothFlag);
            // Identification sends RGF and nothing more.
            Assert.Equal(new[] { "RGF" }, link.Sent);

            var blu110 = Assert.IsType<BLU110T>(Assert.Single(Uredjaj.NadjiKonektovanUredjajBLUNastavak(new TestLink(line => line == "RGF" ? "BLU110T_1.75_2.0.7.0_DEMOver\r\n" : ""), false)));
            Assert.Equal(TipUredjajaEnum.BLU110T, blu110.Tip.TipUredjEnum);

            // a reply of no known type drops that link only, not another one the program keeps
            var kept = new TestLink(line => "");
            // list_komunikacija is static, so this test sets it to a known single link and empties
            // it again at the end, so no other test sees its value.
            Uredjaj.list_komunikacija = new List<ZALRINIA.Komunikacija.Komunikacija> { kept };
            Assert.Empty(Uredjaj.NadjiKonektovanUredjajBLUNastavak(new TestLink(line => line == "RGF" ? "XYZ_1.0\r\n" : ""), false));
            Assert.Same(kept, Assert.Single(Uredjaj.list_komunikacija));
            Uredjaj.list_komunikacija = new List<ZALRINIA.Komunikacija.Komunikacija>();
        }

        // The BVS's module limit goes out as the module byte 255 (every module), the level + 1 and its hundredths + 1.
        [Fact]
        public void BvsSendsTheModuleLimitForEveryModule()
        {
            var link = new TestLink(line => line.StartsWith("RM") ? "OK" : "");
            var bvs = new BVS(new DeviceInfo("BVS", "1.0", "", "", "", ""));
            Attach(bvs, link);

            Assert.True(bvs.setUModuleLimit(12.5));
            Assert.Equal(new[] { "RM\u00FF\u000D\u0033" }, link.Sent);
        }

        // A DMA density result kept on the BVR, one block a cell; the first block carries the DMA header.
        [Fact]
        public void BvrDownloadsADmaResult()
        {
            const string line = "--------------------------------\n";
            string reply = "DMA 35N\nString 001\nMean: 1\nDate: 2015.12.25\nTime: 11:30:05\nMethod: Density\nMode: Auto\nUnit: g/cm3\nTemperature: 23.4 C\nDensity: 1.2345\n" + line
                + "Mean: 2\nDate: 2015.12.25\nTime: 11:31:10\nMethod: Density\nMode: Auto\nUnit: g/cm3\nTemperature: 23.6 C\nDensity: 1.2367\n" + line + "OK";
            var link = new TestLink(command => command.StartsWith("BRRLL") ? reply : "");
            var bvr = new BVR(new DeviceInfo("BVR22", "1.3", "", "", "", ""));
            Attach(bvr, link);

            var dma = bvr.GetDMAData("001002");

            Assert.Equal(new[] { "BRRLL0001002" }, link.Sent);
            Assert.Equal("0001", dma.StringNo);
            Assert.Equal("0002", dma.TestNo);
            Assert.Equal(new[] { 1, 2 }, dma.CellResults.Select(c => c.MeanNo).ToArray());
            Assert.Equal(new DateTime(2015, 12, 25, 11, 31, 10), dma.CellResults[1].Date);
            Assert.Equal(23.4, dma.CellResults[0].Temperature);
            Assert.Equal(1.2367, dma.CellResults[1].SpecificGravity);
        }

        // An instrument with no link opened says so before any command.
        [Fact]
        public void InstrumentWithoutALinkSaysSo()
        {
            var bvr = new BVR(new DeviceInfo("BVR20", "1.07", "", "", "", ""));

            var ex = Assert.Throws<Exception>(() => bvr.CheckDeviceCommunication());
            Assert.Equal("Communication error!", ex.Message);
        }

        [Fact]
        public void IbarListsAndDownloadsTheTestsOfAString()
        {
            var link = new TestLink(IbarReply);
            var ibar = new IBAR(new DeviceInfo("IBAR", "1.0", "", "", "", ""));
            Attach(ibar, link);

            List<IBARResultType> tests = ibar.GetListOfTests(1);

            Assert.Equal(new[] { "1", "2" }, tests.Select(t => t.TestNumber).ToArray());
            Assert.Equal(new[] { IbarTestType.Voltage, IbarTestType.Resistance }, tests.Select(t => t.TypeOfTest).ToArray());
            Assert.Equal(new DateTime(2024, 1, 15, 10, 30, 0), tests[0].DateOfTest);

            var model = ibar.Download(new List<int> { 1 }, new List<string> { "U" }, 1, new List<DateTime> { tests[0].DateOfTest });

            Assert.Equal(1, model.StringNo);
            var test = Assert.Single(model.Tests);
            Assert.Equal(TestTypeEnum.Voltage, test.TestMode);
            Assert.Equal(new[] { 2.125, 2.131 }, test.CellResults.Select(c => c.VoltageValue).ToArray());
            Assert.Equal(new[] { 0.412, double.NegativeInfinity }, test.CellResults.Select(c => c.ResistanceValue).ToArray());
            Assert.Equal(new DateTime(2024, 1, 15, 10, 30, 9), test.CellResults[1].Time);
            Assert.Equal(0.5, test.ResistanceReferenceValue);
            Assert.Equal(2.1, test.VoltageReferenceValue);
            Assert.Equal(0.6, test.ResistanceWarningLimit);
            Assert.Equal(0.7, test.ResistanceEndLimit);
            Assert.True(test.Comparator);
            Assert.Equal(new[] { "MMT01", "MMS0000", "MML0000" }, link.Sent);
        }

        // A list whose checksum does not match, or that belongs to another string, gives no tests.
        [Fact]
        public void IbarRejectsAListWithABadChecksumOrOfAnotherString()
        {
            // The replacement is made after Frame has computed the checksum, so the body changes
            // while the checksum stays the same and no longer matches.
            var corrupted = new TestLink(line => IbarReply(line).Replace("0,U,", "0,R,"));
            var ibar = new IBAR(new DeviceInfo("IBAR", "1.0", "", "", "", ""));
            Attach(ibar, corrupted);
            Assert.Empty(ibar.GetListOfTests(1));

            // A well-formed frame with a valid checksum, but for string 02 while string 1 was
            // asked for.
            Attach(ibar, new TestLink(line => Frame("ST:02:0,U,24_01_15_10_30_00;")));
            Assert.Empty(ibar.GetListOfTests(1));
        }
    }
}
