/*
 * Tests for the battery-test set-up form and the resume offer, driven through the main window with
 * the StartFixtures helpers that read private fields, click handlers and pump the message loop
 * until a condition holds or a timeout in milliseconds runs out. Each test opens a set-up with
 * `OpenSetUp`, works its child forms and asserts on the form's state or on what it would send. A
 * dialog that a step will open is answered by a handler registered with `Answer<T>` before that
 * step runs. The resume tests write a serialized `ModelDischargeTest` to a throwaway temp path
 * first, then restore the shared `TempFile` state afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CommonLayer.Database.ResultExport;
using NationalInstruments.UI.WindowsForms;
using Xunit;
using ZALRINIA.Aplikacija;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.MiniForms;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.Resume;
using static DVBWin.Tests.Start.StartFixtures;

namespace DVBWin.Tests.Start
{
    /// <summary>The set-up's profile, custom limits and BVR battery list, and the resume offer.</summary>
    [Collection("Start forms")]
    public class SetUpTests
    {
        /// <summary>
        /// Opens the set-up for the given devices and returns it. `Single` throws when no `BATForm`
        /// or more than one is open, so every test must close its set-up before another one opens.
        /// </summary>
        private static BATForm OpenSetUp(GlavniForm main, params ZALRINIA.BLL.Uredjaji.Uredjaj[] devices)
        {
            main.SelekcijaForme(devices);
            return main.MdiChildren.OfType<BATForm>().Single();
        }

        /// <summary>
        /// Two runs in a row: each waits for Start to enable, opens the viewer, waits for an idle
        /// voltage reading, then closes both forms.
        /// </summary>
        [Fact]
        public void Set_ups_opened_again_with_the_kept_values_get_ready_and_the_viewer_offers_only_Start_at_idle()
        {
            using (var main = MainWindow())
            {
                // Closing the first set-up keeps its values in Settings1; the second starts from them, as after a restart.
                for (int run = 1; run <= 2; run++)
                {
                    var form = OpenSetUp(main, DemoBlu(), DemoBvs());
                    // Moving past the info page is what starts the set-up's readiness work; the
                    // Start button is polled for up to 40 s.
                    Click(form, "btnNextInfo_Click");
                    var start = Field<Button>(form, "btnNextSettings");
                    Assert.True(PumpUntil(() => start.Enabled, 40000), "set-up " + run + " never got ready: '" + Field<ToolStripStatusLabel>(form, "lblStatus").Text + "'");
                    start.PerformClick();
                    Assert.True(PumpUntil(() => main.MdiChildren.OfType<BATViewer>().Any(), 30000), "set-up " + run + " opened no viewer");

                    var viewer = main.MdiChildren.OfType<BATViewer>().Single();
                    var voltage = Field<Label>(Field<Control>(viewer, "dischargeValues"), "lblVoltage");
                    Assert.True(PumpUntil(() => voltage.Text.Any(char.IsDigit), 10000), "no idle voltage");
                    // `Where` keeps the array order, so the result is compared with a one-element
                    // array. Of the seven buttons, only `btnStart` may be both visible and enabled
                    // while the viewer is idle.
                    var offered = new[] { "btnStart", "btnNewTest", "btnStopBlu", "btnCooling", "btnPause", "btnSet", "btnResume" }
                        .Where(b => Field<Button>(viewer, b).Visible && Field<Button>(viewer, b).Enabled);
                    Assert.Equal(new[] { "btnStart" }, offered.ToArray());
                    Close(viewer);
                    // The closing handler is invoked directly with a user close before the form
                    // itself is closed.
                    Call(form, "BATForm_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                    Close(form);
                }
            }
        }

        /// <summary>
        /// Enters two profile rows, reopens the profile to switch it to power, then clears it,
        /// checking what the set-up takes each time.
        /// </summary>
        [Fact]
        public void A_profile_entered_in_LoadProfileView_sets_the_discharge_and_alarm_times()
        {
            using (var main = MainWindow())
            {
                var form = OpenSetUp(main, DemoBlu());
                Click(form, "btnNextInfo_Click");
                Assert.True(PumpUntil(() => Field<Button>(form, "btnNextSettings").Enabled, 40000), "set-up never got ready");
                string unit = null;
                double maximum = 0;
                // Rows added: minutes 0 to 10 at 20, then up to minute 20 at 30. The unit label
                // and the limit of `numValue1` are read before any value is typed.
                Answer<LoadProfileView>(view =>
                {
                    unit = Field<Label>(view, "lblJedinica1").Text;
                    maximum = Field<NumericEdit>(view, "numValue1").Range.Maximum;
                    Field<NumericEdit>(view, "numM_end").Value = 10;
                    Field<NumericEdit>(view, "numS_end").Value = 0;
                    Field<NumericEdit>(view, "numValue1").Value = 20;
                    Field<NumericEdit>(view, "numValue2").Value = 20;
                    Click(view, "btnAdd_Click");
                    Field<NumericEdit>(view, "numM_end").Value = 20;
                    Field<NumericEdit>(view, "numS_end").Value = 0;
                    Field<NumericEdit>(view, "numValue1").Value = 30;
                    Field<NumericEdit>(view, "numValue2").Value = 30;
                    Click(view, "btnAdd_Click");
                    Click(view, "btnOk_Click");
                });

                // Selecting index 3 brings up the profile view that the handler above answers.
                Field<ComboBox>(form, "cbDischargeMode").SelectedIndex = 3;

                var profile = Field<ProfileSettings>(form, "profileSettings");
                Assert.Equal("A", unit);
                // In current mode the first value's upper limit is the set-up's `Max_current`.
                Assert.Equal(form.testSettings.Max_current, maximum);
                Assert.True(profile.CurrentMode);
                Assert.Equal(2, profile.DataTable.Rows.Count);
                // The last row ends at minute 20, which becomes the end time and locks it; the
                // alarm lands at minute 18.
                Assert.Equal(20, Field<NumericEdit>(form, "numMinuteEnd").Value);
                Assert.Equal(18, Field<NumericEdit>(form, "numMinuteAlarm").Value);
                Assert.False(Field<NumericEdit>(form, "numMinuteEnd").Enabled);

                // opened again over the kept profile, then switched to power
                int rowsOnOpen = -1, rowsAfterSwitch = -1;
                // Resetting to 0 first makes the later switch to 3 a real index change, so the
                // view opens again.
                Field<ComboBox>(form, "cbDischargeMode").SelectedIndex = 0;
                Answer<LoadProfileView>(view =>
                {
                    // The view reopens with the two kept rows. Checking the power radio leaves one
                    // row and changes the unit to kW.
                    rowsOnOpen = ((DataTable)Field<DataGridView>(view, "dataGridTabela").DataSource).Rows.Count;
                    Field<RadioButton>(view, "rbPowerMode").Checked = true;
                    rowsAfterSwitch = ((DataTable)Field<DataGridView>(view, "dataGridTabela").DataSource).Rows.Count;
                    unit = Field<Label>(view, "lblJedinica1").Text;
                    Click(view, "btnOk_Click");
                });
                Field<ComboBox>(form, "cbDischargeMode").SelectedIndex = 3;

                Assert.Equal(2, rowsOnOpen);
                Assert.Equal(1, rowsAfterSwitch);
                Assert.Equal("kW", unit);
                profile = Field<ProfileSettings>(form, "profileSettings");
                Assert.True(profile.PowerMode);
                Assert.Equal(1, profile.DataTable.Rows.Count);

                // every sample cleared, then OK: the set-up refuses a zero discharge time and keeps its own
                Field<ComboBox>(form, "cbDischargeMode").SelectedIndex = 0;
                // Clearing every row and pressing OK leaves an empty table, while the end time
                // reads 10.
                Answer<LoadProfileView>(view => { Click(view, "btnClearAll_Click"); Click(view, "btnOk_Click"); });
                Field<ComboBox>(form, "cbDischargeMode").SelectedIndex = 3;

                Assert.Equal(0, Field<ProfileSettings>(form, "profileSettings").DataTable.Rows.Count);
                Assert.Equal(10, Field<NumericEdit>(form, "numMinuteEnd").Value);
                Close(form);
            }
        }

        /// <summary>
        /// With six cells, the limits grid has one row per cell. Only cells whose value was edited
        /// end up in the list the start would send.
        /// </summary>
        [Fact]
        public void Custom_limits_keep_one_row_a_cell_and_the_start_sends_only_the_changed_cells()
        {
            using (var main = MainWindow())
            {
                var form = OpenSetUp(main, DemoBlu(), DemoBvs());
                Field<NumericEdit>(form, "numNumberOfCells").Value = 6;
                Click(form, "rbCustomLimits_Click");
                var limits = Application.OpenForms.OfType<CustomizedLimits>().Single();
                var grid = limits.Controls.OfType<DataGridView>().Single();
                Assert.Equal(6, grid.Rows.Count);

                // Row index 2 is cell 3. Adding 0.1 to the end voltage ensures the cell holds a
                // value different from the default.
                grid.Rows[2].Cells[1].Value = (Field<NumericEdit>(form, "numCellEndV").Value + 0.1).ToString();
                Click(limits, "btnSave_Click");

                // All six rows are stored and the custom-limits flag is set, even though only one
                // row changed.
                Assert.Equal(6, form.testSettings.CustomLimits.Count);
                Assert.True(form.testSettings.FlagCustomLimits);
                // Settings are refreshed from the controls before filtering. The edited row at
                // index 2 comes back as `CellNo` 3, and it is the only entry.
                Call(form, "_updateSettings_AllValues");
                var sent = (List<CustomLimitsSettings>)Call(form, "FilterCustomLimits");
                Assert.Equal(new[] { 3 }, sent.Select(l => l.CellNo).ToArray());
                Close(form);
            }
        }

        /// <summary>
        /// Adds a battery to a BVR22's list, selects it, and then deletes it, checking both the
        /// combo box and the device's own database.
        /// </summary>
        [Fact]
        public void A_battery_added_to_the_BVR22_list_is_listed_sets_the_cell_count_at_Next_and_can_be_deleted()
        {
            using (var main = MainWindow())
            {
                var bvr = DemoBvr("BVR22");
                var form = OpenSetUp(main, bvr);
                var batteries = Field<ComboBox>(form, "cbBattery");

                // Answers the battery dialog that `btnNewBattery_Click` opens: 18 cells, then OK.
                Answer<Batery>(view =>
                {
                    Field<TextBox>(view, "txtManufacturer").Text = "Hoppecke";
                    Field<TextBox>(view, "txtModel").Text = "OPzS";
                    Field<TextBox>(view, "txtType").Text = "VLA";
                    Field<NumericUpDown>(view, "numCells").Value = 18;
                    Click(view, "btnOk_Click");
                });
                Click(form, "btnNewBattery_Click");
                // The list grows from one item to two, and the device's database records 18 cells
                // under location 1.
                Assert.True(PumpUntil(() => batteries.Items.Count == 2, 10000));
                Assert.Equal(18, bvr.ReadDatabase().Single(b => b.LocationID == 1).NumberOfCells);

                // Choosing the new battery and going to the next page copies its 18 cells into the
                // set-up and locks that field.
                batteries.SelectedIndex = 1;
                Click(form, "btnNextInfo_Click");
                Assert.Equal(18, Field<NumericEdit>(form, "numNumberOfCells").Value);
                Assert.False(Field<NumericEdit>(form, "numNumberOfCells").Enabled);

                // Deleting brings the list back to its single item and leaves the device's
                // database empty.
                Click(form, "btnDelete_Click");
                Assert.True(PumpUntil(() => batteries.Items.Count == 1, 10000));
                Assert.Empty(bvr.ReadDatabase());
                Close(form);
            }
        }

        // An autosave as an interrupted run leaves it: 24 cells, one BLU sample of 50.5 V.
        private static void WriteAutosave()
        {
            // `ProfileValues` is an empty list rather than null, and the sample with id 7 is the
            // one the resume tests look for.
            var settings = new TestSettings { Cell_number = 24, ProfileValues = new List<string[]>() };
            var model = new ModelDischargeTest
            {
                testInfoParameters = new TestInfo { Battery_name = "Bank A" },
                testSettingsParameters = new TestSettings2(),
                testSettings = settings,
                blu_samples = new List<SampleBLU> { new SampleBLU { Sample_id = 7, Voltage = 50.5, Current = 20 } },
            };
            using (var s = File.Create(TempFile.TempPathFile))
                new BinaryFormatter().Serialize(s, model);
            // TempFile's static `_model` field is set to null so the next read meets only the file
            // just written.
            Set(typeof(TempFile), "_model", null);
        }

        /// <summary>
        /// Runs `test` with `TempFile` pointed at a fresh folder that holds the autosave. The
        /// `finally` block restores the old path, clears `_model` again and deletes the folder even
        /// when the test fails, so later tests see none of this state.
        /// </summary>
        private static void WithAutosave(Action test)
        {
            // A GUID named folder keeps each run's autosave apart from earlier runs and from a
            // real one.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string kept = TempFile.TempPathFile;
            try
            {
                TempFile.TempPathFile = Path.Combine(folder, "TempDCDVVB");
                WriteAutosave();
                test();
            }
            finally
            {
                TempFile.TempPathFile = kept;
                Set(typeof(TempFile), "_model", null);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Answering No shows the saved sample first, then removes the autosave and opens no
        /// viewer.
        /// </summary>
        [Fact]
        public void The_resume_offer_shows_the_interrupted_test_and_no_deletes_its_autosave()
        {
            WithAutosave(() =>
            {
                using (var main = MainWindow())
                {
                    DataTable lastSample = null;
                    Answer<ResumeDialog>(dialog =>
                    {
                        var tabs = dialog.Controls.OfType<TabControl>().Single();
                        // The fourth tab's grid holds the samples; column 2 of its one row carries
                        // the 50.5 V voltage.
                        lastSample = (DataTable)tabs.TabPages[3].Controls.OfType<DataGridView>().Single().DataSource;
                        dialog.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.No).PerformClick();
                    });
                    // The dialog handler above runs during this call, so `lastSample` is set once
                    // it returns.
                    main.PrikaziResume(DemoBlu());

                    Assert.Equal(1, lastSample.Rows.Count);
                    Assert.Equal(50.5, (double)lastSample.Rows[0][2]);
                    // After No, the autosave is no longer reported as recent.
                    Assert.False(TempFile.checkRecentTempFile());
                    Assert.Empty(main.MdiChildren.OfType<BATViewer>());
                }
            });
        }

        /// <summary>
        /// Answering Yes opens a viewer rebuilt from the autosave and keeps the file.
        /// </summary>
        [Fact]
        public void Yes_to_the_resume_offer_rebuilds_the_viewer_of_the_interrupted_test_from_its_autosave()
        {
            WithAutosave(() =>
            {
                using (var main = MainWindow())
                {
                    var blu = DemoBlu();
                    Answer<ResumeDialog>(dialog => dialog.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.Yes).PerformClick());
                    main.PrikaziResume(blu);

                    var viewer = main.MdiChildren.OfType<BATViewer>().Single();
                    var results = Field<Results>(viewer, "results");
                    // The rebuilt results carry the single 50.5 V sample and the 24 cells from
                    // `WriteAutosave`. The viewer holds the same BLU object that was passed in,
                    // not a copy.
                    Assert.Equal(new[] { 50.5 }, results.Blu_samples.Select(s => s.Voltage).ToArray());
                    Assert.Equal(24, Field<TestSettings>(viewer, "testSettings").Cell_number);
                    Assert.Same(blu, Field<ZALRINIA.BLL.Uredjaji.BLU>(viewer, "uredjajBLU"));
                    // The autosave is still there after Yes.
                    Assert.True(TempFile.checkRecentTempFile());
                    Close(viewer);
                }
            });
        }
    }
}
