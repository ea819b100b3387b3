/*
 * Opens a BATViewer online for a demo BVR the way BATForm does, then drives its BVR scan panel
 * through the panel's private click handlers. After each click the message loop is pumped until a
 * button state or a result list shows the device's reply, and then the results the viewer collects
 * and the demo's own test status are checked. When the panel asks a question, a WinForms timer
 * finds the modal form and answers Yes by setting its DialogResult. Each test closes its viewer
 * through ViewerFixtures.Close, so the polling timers stop with it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.Controls;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.BLL.Uredjaji.Demo;

namespace DVBWin.Tests.Viewer
{
    /// <summary>The BVR scan panel of a viewer opened online for a demo BVR.</summary>
    public class BvrScanPanelTests
    {
        // As BATForm does for a BVR alone: the demo's link opened, the settings sent in _form_PrepareTesting,
        // then the viewer made in _form_ViewerReady with no BLU.
        private static BATViewer OpenOnline(BVR bvr)
        {
            // The test context is installed before any form is made, so the viewer's UI tasks post
            // to this thread, where the pumping runs them.
            ViewerFixtures.UseTestContext();
            bvr.OtvoriDemoKomunikaciju();
            TestSettings s = ViewerFixtures.Settings(4);
            // The settings built by ViewerFixtures.Settings(4) are sent straight to the device and
            // marked as sent, as _form_PrepareTesting leaves them.
            bvr.SendSettings(s.Cell_voltage, s.Cell_number, s.Cell_min, s.Cell_max, s.String_min, s.sample_rate_seconds);
            s.Parameter_sent = true;
            // The viewer is given no BLU, only the BVR and these settings, and the monitoring mode
            // "BVR".
            var viewer = new BATViewer(null, new TestInfo(), new TestSettings2 { Cell_voltage_monitoring_mode = "BVR" }, null, bvr, s);
            viewer.Show();
            // One second of pumping lets the viewer's start-up UI work finish before a test
            // touches its panel.
            ViewerFixtures.Pump(1000);
            return viewer;
        }

        // Answers Yes to the question the panel asks (MessageBox) once it is shown.
        private static Timer AnswerYes()
        {
            // The timer checks every 200 ms, and it disposes itself before setting Yes, so it
            // answers only one question; the caller's using disposes it if no question came.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form asked = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (asked != null)
                {
                    timer.Dispose();
                    asked.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void A_new_scan_is_started_on_the_BVR_and_ended()
        {
            var bvr = new BVR20demo(new DeviceInfo("BVR20", "1.07", "DEMOver", "", "", ""));
            var viewer = OpenOnline(bvr);
            var panel = ViewerFixtures.Field<BVRScanPanel>(viewer, "gbBVR");
            var btnEnd = ViewerFixtures.Field<Button>(panel, "btnEnd");

            // The scan has started once btnEnd becomes enabled.
            ViewerFixtures.Call(panel, "btnNewScan_Click", panel, EventArgs.Empty);
            ViewerFixtures.PumpUntil(() => btnEnd.Enabled, 10000);
            var scan = Assert.Single(ViewerFixtures.ResultsOf(viewer).Tests);
            // The new scan is the only test in the results, numbered "0004", and the demo reports
            // a test as running.
            Assert.Equal("0004", scan.Scan_number);
            Assert.True(bvr.GetTestStatus());

            // The question is answered while btnEnd_Click waits in its modal loop, and the using
            // then disposes the timer.
            using (AnswerYes())
                ViewerFixtures.Call(panel, "btnEnd_Click", panel, EventArgs.Empty);
            ViewerFixtures.PumpUntil(() => ViewerFixtures.Field<Button>(panel, "btnNewScan").Enabled, 10000);
            Assert.False(btnEnd.Enabled);
            Assert.False(bvr.GetTestStatus());
            ViewerFixtures.Close(viewer);
        }

        [Fact]
        public void The_clamp_current_is_measured_from_start_to_stop()
        {
            // BVR11demo is made by reflection from its full type name, with BVR11 device info.
            var bvr = (BVR)Activator.CreateInstance(typeof(BVR).Assembly.GetType("ZALRINIA.BLL.Uredjaji.BVR11demo"), new DeviceInfo("BVR11", "1.05", "DEMOver", "", "", ""));
            var viewer = OpenOnline(bvr);
            var panel = ViewerFixtures.Field<BVRScanPanel>(viewer, "gbBVR");
            var btnStart = ViewerFixtures.Field<Button>(panel, "btnStartCP");
            var current = ViewerFixtures.ResultsOf(viewer).ChargeValues;

            ViewerFixtures.Call(panel, "btnStartCurrent_Click", panel, EventArgs.Empty);
            // Waiting for more than one value shows that sampling goes on rather than giving a
            // single reading.
            ViewerFixtures.PumpUntil(() => current.Count > 1, 10000);
            Assert.NotEmpty(current);
            Assert.False(btnStart.Enabled);
            // Every reading of the demo clamp must fall between 1 and 10.
            Assert.All(current, c => Assert.InRange(c.CP_current, 1.0, 10.0));

            ViewerFixtures.Call(panel, "btnStopCP_Click", panel, EventArgs.Empty);
            ViewerFixtures.PumpUntil(() => btnStart.Enabled, 10000);
            Assert.False(ViewerFixtures.Field<Button>(panel, "btnStopCP").Enabled);
            // After stop, 1.5 s more of pumping must add no values, which shows that sampling has
            // ended.
            int kept = current.Count;
            ViewerFixtures.Pump(1500);
            Assert.Equal(kept, current.Count);
            ViewerFixtures.Close(viewer);
        }

        [Fact]
        public void A_scan_kept_on_the_BVR_is_listed_downloaded_and_shown_in_the_voltage_tab()
        {
            var viewer = OpenOnline(new BVR20demo(new DeviceInfo("BVR20", "1.07", "DEMOver", "", "", "")));
            var panel = ViewerFixtures.Field<BVRScanPanel>(viewer, "gbBVR");
            var list = ViewerFixtures.Field<DataGridView>(panel, "dgvDownload");

            // The device's kept tests are listed, and the wait lasts until there are rows and the
            // list is enabled again.
            ViewerFixtures.Call(panel, "btnDownloadLast_Click", panel, EventArgs.Empty);
            ViewerFixtures.PumpUntil(() => list.Rows.Count > 0 && list.Enabled, 10000);
            // Column 1 holds the test name and column 4 its kind; the "Test0002" voltage row is
            // ticked through the check column 0.
            DataGridViewRow row = list.Rows.Cast<DataGridViewRow>().Single(r => "Test0002".Equals(r.Cells[1].Value) && "Voltage".Equals(r.Cells[4].Value));
            row.Cells[0].Value = true;

            ViewerFixtures.Call(panel, "btnGetNew_Click", panel, EventArgs.Empty);
            var tests = ViewerFixtures.ResultsOf(viewer).Tests;
            ViewerFixtures.PumpUntil(() => tests.Count > 0, 10000);

            var scan = Assert.Single(tests);
            Assert.Equal("0002", scan.Scan_number);
            // The downloaded scan holds cells 1 to 4 in order, timed as the demo records them.
            Assert.Equal(new[] { 1, 2, 3, 4 }, scan.Cells.Select(c => c.Cell_number).ToArray());
            Assert.Equal(new DateTime(2015, 12, 25, 14, 15, 0), scan.Cells[0].Time_voltage);
            var grid = ViewerFixtures.Field<DataGridView>(ViewerFixtures.Field<TabCellMeasurements>(viewer, "tabCellV"), "dgvVoltages");
            // The voltage grid shows values with three decimals in the invariant culture, so the
            // first cell's voltage formatted that way must appear in one of its cells.
            Assert.Contains(scan.Cells[0].Cell_voltage.ToString("0.000", CultureInfo.InvariantCulture),
                grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)));
            // The list still shows three rows after the download.
            Assert.Equal(3, list.Rows.Count);
            ViewerFixtures.Close(viewer);
        }
    }
}
