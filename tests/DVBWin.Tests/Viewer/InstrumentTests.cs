/*
 * Imports a test kept on an IBAR into an online viewer with no device attached. The IBAR's private
 * comm field is swapped for a TestLink, which answers each command with a fixed frame. The scan
 * panel lists the tests of string 2, one of them is ticked and imported, and the wait lasts until
 * it shows up among the viewer's IBAR tests.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.Controls;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.IBARForms.ViewModels;
using ZALRINIA.BLL.Uredjaji;

namespace DVBWin.Tests.Viewer
{
    /// <summary>The tests kept on an IBAR listed and imported into the viewer, over a test link.</summary>
    [Collection("App static results")]
    public class InstrumentTests
    {
        // The IBAR's frames end with "CheckSum:" and the XOR of every character before it, in hex.
        private static string Frame(string body)
        {
            // The body's bytes are XORed together and written as two hex digits; Aggregate with no
            // seed throws on an empty body, and every body used here has text.
            byte sum = Encoding.ASCII.GetBytes(body).Aggregate((a, b) => (byte)(a ^ b));
            return body + "CheckSum:" + sum.ToString("X2") + " OK\r\n";
        }

        // String 2 of the IBAR (index 01): one voltage+resistance test of two cells.
        private static string IbarReply(string command)
        {
            // Each command the panel sends is matched exactly, and any other command gets an empty
            // reply.
            switch (command)
            {
                case "MMT01": return Frame("ST:01:0,RU,24_01_15_10_30_00;");
                case "MMS0100": return Frame("TC:01:00:R:0,1,2.125,2,0.412,24_01_15_10_30_05;1,1,2.131,2,0.430,24_01_15_10_30_09;");
                case "MML0100": return Frame("LR:01:00:0.5;2.1;0.6;0.7;");
                default: return "";
            }
        }

        [Fact]
        public void The_tests_kept_on_the_IBAR_are_listed_and_the_chosen_one_imported()
        {
            ViewerFixtures.UseTestContext();
            var ibar = new IBAR(new DeviceInfo("IBAR", "1.0", "", "", "", ""));
            // The link is set by reflection on the Uredjaj base class, where the comm field is
            // declared.
            typeof(Uredjaj).GetField("comm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ibar, new DVBWin.Tests.BLL.TestLink(IbarReply));
            var viewer = new BATViewer(null, new TestInfo(), new TestSettings2 { Cell_voltage_monitoring_mode = "" }, ibar, ViewerFixtures.Settings(2));
            viewer.Show();
            ViewerFixtures.Pump(1000);
            var panel = ViewerFixtures.Field<IBARScanPanel>(viewer, "gbIBAR");
            // String 2 in the panel is the string whose replies carry the index 01.
            ViewerFixtures.Field<NumericUpDown>(panel, "numUpDownStringNumber").Value = 2;

            ViewerFixtures.Call(panel, "btnDownloadLast_Click", panel, EventArgs.Empty);
            var list = (BindingList<IbarResultViewModel>)ViewerFixtures.Field<DataGridView>(panel, "dgvDownload").DataSource;
            var listed = Assert.Single(list);
            // The listed test's mode reads "U + R".
            Assert.Equal("U + R", listed.TestMode);

            listed.Selected = true;
            ViewerFixtures.Call(panel, "btnImport_Click_1", panel, EventArgs.Empty);
            var tests = ViewerFixtures.ResultsOf(viewer).IbarTests;
            ViewerFixtures.PumpUntil(() => tests.Count > 0, 30000);

            var test = Assert.Single(tests);
            Assert.Equal(new[] { 1, 2 }, test.Cells.Select(c => c.CellNumber).ToArray());
            // Cells[1] takes 2.131 and 0.430 from the second record of the cell frame, checked to
            // 2 and 3 decimals.
            Assert.Equal(2.131, test.Cells[1].CellVoltage, 2);
            Assert.Equal(0.430, test.Cells[1].CellResistance, 3);
            ViewerFixtures.Close(viewer);
        }
    }
}
