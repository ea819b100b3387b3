/*
 * Drives a demo BLU and BVS from the main window through the set-up form, the online viewer, a
 * pause with a new test value, and a stop, and checks the results the viewer collects at each
 * step. TempFile.TempPathFile is pointed at a fresh folder so the run's autosave lands there; the
 * finally block restores the old path and deletes the folder. Before each click the test waits
 * with PumpUntil for a visible state, such as an enabled button or a shown voltage, because the
 * viewer works on timers. The second test checks that PauseMenu's StopThreadTimer returns even
 * before the menu's clock has ticked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.Resume;
using static DVBWin.Tests.Start.StartFixtures;

namespace DVBWin.Tests.Start
{
    /// <summary>A short demo discharge on BLU200A + BVS, started from BATForm, paused, continued and stopped in the viewer.</summary>
    [Collection("Start forms")]
    public class RunTests
    {
        [Fact]
        public void A_demo_run_fills_the_results_and_pause_continue_stop_reach_the_BLU()
        {
            // A new folder for each run keeps this autosave apart from any other; kept holds the
            // static path so it can be put back.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string kept = TempFile.TempPathFile;
            TempFile.TempPathFile = Path.Combine(folder, "TempDCDVVB");
            try
            {
                using (var main = MainWindow())
                {
                    var blu = DemoBlu();
                    main.SelekcijaForme(blu, DemoBvs());
                    var form = main.MdiChildren.OfType<BATForm>().Single();
                    Click(form, "btnNextInfo_Click");
                    var start = Field<Button>(form, "btnNextSettings");
                    // btnNextSettings becomes enabled only once the set-up is ready, which can
                    // take up to the 40000 bound.
                    Assert.True(PumpUntil(() => start.Enabled, 40000), "the set-up never got ready");
                    // 12.5 is the test current that every collected sample is checked against
                    // later.
                    Field<NumericEdit>(form, "numTestCurrent").Value = 12.5;

                    // Start on the settings page: btnStart_Click → _form_PrepareTesting → _form_ViewerReady opens the viewer online.
                    start.PerformClick();
                    Assert.True(PumpUntil(() => main.MdiChildren.OfType<BATViewer>().Any(), 30000), "no viewer: " + Field<ToolStripStatusLabel>(form, "lblStatus").Text);
                    var viewer = main.MdiChildren.OfType<BATViewer>().Single();
                    var results = Field<Results>(viewer, "results");

                    // The viewer's Start is clicked once the BLU's idle voltage is shown, as a user sees it: stopping the idle
                    // timer before its first reading (StopThreadTimerBLU_noTest) would wait for an event never set.
                    var voltage = Field<Label>(Field<Control>(viewer, "dischargeValues"), "lblVoltage");
                    Assert.True(PumpUntil(() => voltage.Text.Any(char.IsDigit) && Field<Button>(viewer, "btnStart").Enabled, 10000), "no idle voltage");
                    Field<Button>(viewer, "btnStart").PerformClick();
                    // More than two samples, at least one scan, and an autosave file on disk
                    // together show that the run is under way.
                    Assert.True(PumpUntil(() => results.Blu_samples.Count > 2 && results.Tests.Count > 0 && File.Exists(TempFile.TempPathFile), 30000),
                        "samples " + results.Blu_samples.Count + ", scans " + results.Tests.Count + ", autosave " + File.Exists(TempFile.TempPathFile));
                    Assert.All(results.Blu_samples, s => Assert.Equal(12.5, s.Current));
                    // Only the first Module_number cells of the last scan are required to read
                    // above zero.
                    Assert.All(results.Tests.Last().Cells.Take(form.testSettings.Module_number), c => Assert.True(c.Cell_voltage > 0));

                    // Pause: the BLU keeps the time of the last sample; the pause menu's new value reaches the BLU on continue,
                    // answered once the menu's pause clock runs (its Continue waits for the clock's first tick).
                    TimeSpan pausedAt = TimeSpan.Zero, lastSample = TimeSpan.MaxValue;
                    Answer<PauseMenu>(menu =>
                    {
                        // Inside the menu, the BLU's _pauseTime is expected to equal the time of
                        // day of the last sample taken before the pause.
                        pausedAt = blu._pauseTime;
                        lastSample = results.LastSample.Sample_time.TimeOfDay;
                        // On continue, 10 replaces the 12.5 test value.
                        Field<NumericEdit>(menu, "numValue").Value = 10;
                        Click(menu, "btnContinue_Click");
                    }, menu => TimeSpan.TryParse(Field<Label>(menu, "lblDuration").Text, out TimeSpan paused) && paused > TimeSpan.Zero);
                    Field<Button>(viewer, "btnPause").PerformClick();
                    // The first sample at 10 shows that the continue and its new value reached the
                    // BLU.
                    Assert.True(PumpUntil(() => results.Blu_samples.Last().Current == 10, 30000), "no samples at the new value");
                    Assert.Equal(lastSample, pausedAt);
                    Assert.Equal(10, Field<double>(blu, "testValue"));

                    // Stop: no more samples, the BLU cools.
                    Field<Button>(viewer, "btnStopBlu").PerformClick();
                    // timerBLUCooling is null until the stop creates it.
                    Assert.True(PumpUntil(() => Field<System.Timers.Timer>(viewer, "timerBLUCooling") != null, 10000), "no cooling");
                    int count = results.Blu_samples.Count;
                    // A condition that is never true makes PumpUntil pump for the whole bound,
                    // which gives the test timer time to add a sample if it were still running.
                    PumpUntil(() => false, 1500);
                    Assert.Equal(count, results.Blu_samples.Count);
                    Assert.False(Field<System.Timers.Timer>(viewer, "timerBLUTest").Enabled);
                    Assert.True(Field<System.Timers.Timer>(viewer, "timerBLUCooling").Enabled);

                    // Both change flags are cleared before closing, so the close finds no unsaved
                    // changes.
                    Set(viewer, "fileChanged", false);
                    results.updated = false;
                    viewer.Close();
                    Assert.True(PumpUntil(() => viewer.IsDisposed, 10000), "the viewer did not close");
                    Close(form);
                }
            }
            finally
            {
                TempFile.TempPathFile = kept;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void The_pause_menu_closes_at_once_before_its_clock_first_ticks()
        {
            // The menu is built with no owner, empty cell lists and profile mode on.
            using (var menu = new PauseMenu(null, new List<string>(), new List<bool>(), new TestSettings { Set_value = "0", Profile_mode = true }))
            {
                menu.Show();
                // StopThreadTimer runs on a pool task, so a call that blocks fails the test when
                // the 3000 bound runs out instead of hanging the test thread.
                Assert.True(System.Threading.Tasks.Task.Run(() => Call(menu, "StopThreadTimer")).Wait(3000), "the pause menu waits for its clock");
            }
        }
    }
}
