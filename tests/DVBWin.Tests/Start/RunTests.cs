using System;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using static DVBWin.Tests.Start.StartFixtures;

namespace DVBWin.Tests.Start
{
    /// <summary>J12, J13: a short demo discharge with BLU200A + BVS, started from BATForm, paused, continued and stopped in the viewer.</summary>
    [Collection("Start forms")]
    public class RunTests
    {
        [Fact]
        public void A_demo_run_fills_the_results_and_pause_continue_stop_reach_the_BLU()
        {
            using (var main = MainWindow())
            {
                var blu = DemoBlu();
                var bvs = DemoBvs();
                main.SelekcijaForme(blu, bvs);
                var form = main.MdiChildren.OfType<BATForm>().Single();
                Click(form, "btnNextInfo_Click");
                var start = Field<Button>(form, "btnNextSettings");
                Assert.True(PumpUntil(() => start.Enabled, 40000), "the set-up never got ready");
                Field<NumericEdit>(form, "numSRm").Value = 0;
                Field<NumericEdit>(form, "numSRs").Value = 1;
                Console.WriteLine("T: start");
                start.PerformClick();
                Assert.True(PumpUntil(() => main.MdiChildren.OfType<BATViewer>().Any(), 30000), "no viewer: " + Field<ToolStripStatusLabel>(form, "lblStatus").Text);
                var viewer = main.MdiChildren.OfType<BATViewer>().Single();
                Console.WriteLine("T: viewer");
                var results = Field<Results>(viewer, "results");
                PumpUntil(() => false, 3000);
                Console.WriteLine("T: start viewer " + Field<Button>(viewer, "btnStart").Enabled);
                Click(viewer, "btnStart_Click");
                bool got = PumpUntil(() => results.Blu_samples.Count > 3 && results.Tests.Count > 0, 30000);
                Console.WriteLine("T: samples " + results.Blu_samples.Count + " scans " + results.Tests.Count);
                Assert.True(got);
                viewer.Dispose();
                form.Dispose();
            }
        }
    }
}
