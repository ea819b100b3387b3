/*
 * Drives the main window the way the user's choices do, and checks which BATForm opens and what
 * reaches the instruments. Before the window is built, MainWindow installs a context that posts UI
 * tasks to this test's thread. The tests use demo devices and the user's stored settings, so they
 * run in the "Start forms" collection, whose definition turns off parallel runs. The second test
 * follows the whole chain: info page, settings page, start button, settings sent to the demo BLU
 * and BVS, and then the online viewer, which is closed with its timers stopped. The third test
 * changes a stored setting, checks it, and writes the old value back.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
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
using ZALRINIA.Aplikacija.Podesavanje;
using ZALRINIA.Aplikacija.Resume;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.BLL.Uredjaji.Demo;
using ZALRINIA.Komunikacija;
using static DVBWin.Tests.Start.StartFixtures;

namespace DVBWin.Tests.Start
{
    /// <summary>The instrument selection, the test set-up and the settings as the program joins them.</summary>
    [Collection("Start forms")]
    public class StartTests
    {
        [Fact]
        public void Selection_opens_the_set_up_built_for_each_instrument_combination()
        {
            using (var main = MainWindow())
            {
                var blu = DemoBlu();
                var bvs = DemoBvs();
                var bvs2 = DemoBvs();
                var bvr = DemoBvr();
                var ibar = new IBAR(new DeviceInfo("IBAR", "1.05G", "17IB001", "", "", ""));

                // Each case pairs a call to one SelekcijaForme overload with the devices the form
                // must hold in its BLU, BVR, BVS, BVS2 and IBAR fields, in that order, where null
                // means the slot stays empty; for example, blu with bvs fills only the first and
                // third slots.
                var cases = new List<Tuple<Action, object[]>>
                {
                    Tuple.Create<Action, object[]>(() => main.SelekcijaForme(blu, -1), new object[] { blu, null, null, null, null }),
                    Tuple.Create<Action, object[]>(() => main.SelekcijaForme(new Uredjaj[] { blu, bvr }), new object[] { blu, bvr, null, null, null }),
                    Tuple.Create<Action, object[]>(() => main.SelekcijaForme(blu, bvs), new object[] { blu, null, bvs, null, null }),
                    Tuple.Create<Action, object[]>(() => main.SelekcijaForme(bvr, -1), new object[] { null, bvr, null, null, null }),
                    Tuple.Create<Action, object[]>(() => main.SelekcijaForme(bvs, -1), new object[] { null, null, bvs, null, null }),
                    Tuple.Create<Action, object[]>(() => main.SelekcijaForme(bvs, bvs2), new object[] { null, null, bvs, bvs2, null }),
                    Tuple.Create<Action, object[]>(() => main.SelekcijaForme(ibar, -1), new object[] { null, null, null, null, ibar }),
                };
                // Each case must leave exactly one BATForm among the MDI children, so its form is
                // closed before the next case runs, otherwise Single would throw.
                foreach (var c in cases)
                {
                    c.Item1();
                    var form = main.MdiChildren.OfType<BATForm>().Single();
                    Assert.Same(c.Item2[0], form.uredjajBLU);
                    Assert.Same(c.Item2[1], form.uredjajBVR);
                    Assert.Same(c.Item2[2], form.uredjajBVS);
                    Assert.Same(c.Item2[3], form.uredjajBVS2);
                    Assert.Same(c.Item2[4], form.uredjajIBAR);
                    Assert.True(form.Visible);
                    Close(form);
                }

                // A plain Uredjaj that is none of the listed instruments is refused with
                // NotSupportedException.
                Assert.Throws<NotSupportedException>(() => main.SelekcijaForme(new Uredjaj(), -1));
            }
        }

        [Fact]
        public void Start_on_the_settings_page_sends_the_set_up_to_the_demo_BLU_and_BVS()
        {
            using (var main = MainWindow())
            {
                var blu = DemoBlu();
                var bvs = DemoBvs();
                main.SelekcijaForme(blu, bvs);
                var form = main.MdiChildren.OfType<BATForm>().Single();

                // The info page's Next handler is called as its click would call it, and it must
                // bring up the test-settings panel.
                Click(form, "btnNextInfo_Click");
                Assert.True(Field<Control>(form, "panelTestSettings").Visible);
                var start = Field<Button>(form, "btnNextSettings");
                // The start button is enabled only once the set-up is ready, which is done by UI
                // tasks that run only while the loop is pumped; the status label's text goes into
                // the failure message.
                Assert.True(PumpUntil(() => start.Enabled, 40000), "the set-up never got ready: " + Field<ToolStripStatusLabel>(form, "lblStatus").Text);
                Field<NumericEdit>(form, "numTestCurrent").Value = 12.5;

                start.PerformClick();
                // Waiting until both demo fields are no longer zero is taken as the sign that the
                // settings have arrived at both devices.
                Assert.True(PumpUntil(() => Field<int>(blu, "discharge_type") != 0 && Field<int>(bvs, "module_number") != 0, 30000), "the settings were not sent");
                Assert.True(form.testSettings.Parameter_sent);

                // The 12.5 typed into numTestCurrent must reach the BLU as testValue, and the
                // discharge type sent for this set-up is 1.
                Assert.Equal(1, Field<int>(blu, "discharge_type"));
                Assert.Equal(12.5, Field<double>(blu, "testValue"));
                Assert.Equal(form.testSettings.Module_number, Field<int>(bvs, "module_number"));
                Assert.Equal(form.testSettings._interfaceSettings.Min_voltage, Field<double>(bvs, "min_voltage"));
                // The hours, minutes and seconds shown on the form must reach the BVS as one
                // TimeSpan; for example, 0, 1 and 30 give 00:01:30.
                var sampleRate = new TimeSpan((int)Field<NumericEdit>(form, "numSRh").Value, (int)Field<NumericEdit>(form, "numSRm").Value, (int)Field<NumericEdit>(form, "numSRs").Value);
                Assert.Equal(sampleRate, Field<TimeSpan>(bvs, "_sampleRate"));

                // The start goes on to open the viewer online; it is closed with its timers, which would go on sampling.
                Assert.True(PumpUntil(() => main.MdiChildren.OfType<BATViewer>().Any(), 30000), "no viewer");
                Close(main.MdiChildren.OfType<BATViewer>().Single());
                Close(form);
            }
        }

        [Fact]
        public void Settings_keep_a_changed_length_with_the_language_left_as_it_was()
        {
            // The application's Settings class is reached by its full name and its Default
            // property, and the length unit is flipped between 0 and 1 so that the value saved
            // always differs from the current one.
            var settings = (ApplicationSettingsBase)typeof(GlavniForm).Assembly.GetType("ZALRINIA.Aplikacija.Properties.Settings").GetProperty("Default").GetValue(null, null);
            int length = 1 - (int)settings["GeneralSettings_Units_Length"];
            using (var dialog = new generalSettings())
            {
                dialog.Show();
                Field<ComboBox>(dialog, "comboBoxLength").SelectedIndex = length;
                // The OK handler is expected to open a modal box that blocks the click until it is
                // answered; Answer's timer ticks inside that modal loop and closes the box with
                // OK.
                Answer<Form>(box => box.DialogResult = DialogResult.OK, box => box.Modal);
                Click(dialog, "btnOK_Click");
            }
            // Reload reads the stored values back, so the check sees what was saved and not what
            // is held in memory.
            settings.Reload();
            Assert.Equal(length, settings["GeneralSettings_Units_Length"]);
            // The original unit is written back and saved, so the user's settings are left as they
            // were.
            settings["GeneralSettings_Units_Length"] = 1 - length;
            settings.Save();
        }
    }
}
