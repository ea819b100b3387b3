/*
 * Checks that a saved .dvvb result opens in BATViewer, both directly through ViewerFixtures.Open
 * and through glavniDijalog.OtvoriRezultat into the main window. It also checks that the viewer's
 * toolbar opens another file in place of the current viewer. Results are written into a per-test
 * TempFolder by ViewerFixtures.SaveResult. Shown pumps the message loop until the named viewer is
 * the only BATViewer MDI child and its polling timers have ticked. AnswerSave must be called
 * before a toolbar open that raises the save question, since the question comes up during the
 * open. The class shares the "App static results" collection, so xUnit runs it one test after
 * another with the other classes in that collection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NationalInstruments.UI;
using Xunit;
using ZALRINIA.Aplikacija;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.Controls;
using DVBWin.Tests.App;
using DVBWin.Tests.Start;

namespace DVBWin.Tests.Viewer
{
    /// <summary>A saved result opened in the viewer as the start dialog opens it, and from the viewer's toolbar.</summary>
    [Collection("App static results")]
    public class OpenResultTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test writes into its own folder,
        /// which Dispose removes afterwards.
        /// </summary>
        private readonly TempFolder temp = new TempFolder();

        public void Dispose()
        {
            temp.Dispose();
        }

        [Fact]
        public void An_opened_result_shows_its_samples_in_the_graph_and_its_cells_in_the_tab()
        {
            string path = temp.File("result.dvvb");
            // Samples(5) gives voltages 52.0 − 0.5·i for i = 0..4, the sequence the V plot must
            // hold; the two default scans supply the cell values.
            ViewerFixtures.SaveResult(path, ViewerFixtures.Samples(5));

            BATViewer viewer = ViewerFixtures.Open(path);
            // try/finally disposes the viewer even when an assertion fails.
            try
            {
                // Controls are reached by their field names through reflection, so renaming a
                // designer field breaks these lookups.
                BLUPanel blu = ViewerFixtures.Field<BLUPanel>(viewer, "bluPanel1");
                ScatterPlot v = ViewerFixtures.Field<ScatterPlot>(blu, "scatterPlotV");
                Assert.Equal(new[] { 52.0, 51.5, 51.0, 50.5, 50.0 }, v.GetYData());

                TabCellMeasurements tab = ViewerFixtures.Field<TabCellMeasurements>(viewer, "tabCellV");
                DataGridView grid = ViewerFixtures.Field<DataGridView>(tab, "dgvVoltages");
                // Flattens every cell of every row to a string; the second scan's third cell,
                // 1.70, is expected somewhere in the grid with three decimals, as "1.700".
                var shown = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)).ToList();
                Assert.Contains("1.700", shown);
                // The window title is the file name without its extension.
                Assert.Equal("result", viewer.Text);
                Assert.False(ViewerFixtures.Field<Control>(viewer, "pLoadData").Visible);
            }
            finally
            {
                viewer.Dispose();
            }
        }

        /// <summary>
        /// The viewer of that name, alone in the main window, once its result is shown as a user sees it: its cell timer,
        /// and the detection it hands over to, have ticked (the viewer's closing waits for their first tick).
        /// </summary>
        private static BATViewer Shown(GlavniForm main, string name)
        {
            // Evaluated anew on each pump: a viewer counts only once timer_init_finish is set and
            // each of its two polling timers is stopped or has signalled its first tick.
            Func<BATViewer> viewer = () => main.MdiChildren.OfType<BATViewer>().FirstOrDefault(v => v.Text == name && ViewerFixtures.Field<bool>(v, "timer_init_finish")
                && Ticked(v, "timerBVRTest", "_bgwResetEventBVR") && Ticked(v, "timerBVRNoTest", "_bgwResetEvent"));
            // The count also waits for a viewer being replaced to be gone, so after a toolbar open
            // the test sees only the new one; the wait fails after 20 seconds with the name.
            Assert.True(StartFixtures.PumpUntil(() => viewer() != null && main.MdiChildren.OfType<BATViewer>().Count() == 1, 20000), "no viewer " + name + " alone");
            // Queried again because the delegate finds the viewer afresh each time rather than
            // keeping it from the wait.
            return viewer();
        }

        private static bool Ticked(BATViewer viewer, string timer, string tick)
        {
            // A timer field that is null or not enabled counts as ticked; otherwise its reset
            // event must be set.
            return ViewerFixtures.Field<System.Timers.Timer>(viewer, timer)?.Enabled != true || ViewerFixtures.Field<ManualResetEventSlim>(viewer, tick).IsSet;
        }

        private static void AnswerSave(string button)
        {
            // Controls.Find searches all child controls; Single throws unless the box holds
            // exactly one control of that name.
            StartFixtures.Answer<CustomMessageBox>(box => ((Button)box.Controls.Find(button, true).Single()).PerformClick());
        }

        [Fact]
        public void Open_from_the_toolbar_closes_the_viewer_through_its_question_and_shows_the_opened_result_in_its_place()
        {
            string a = temp.File("a.dvvb"), b = temp.File("b.dvvb");
            ViewerFixtures.SaveResult(a, ViewerFixtures.Samples(5));
            ViewerFixtures.SaveResult(b, ViewerFixtures.Samples(3));
            using (var main = StartFixtures.MainWindow())
            {
                // OtvoriRezultat reports true when the result opened; the viewer appears
                // asynchronously, hence Shown.
                Assert.True(glavniDijalog.OtvoriRezultat(a, main));
                BATViewer viewerA = Shown(main, "a");
                // Marking the result changed makes the viewer ask whether to save before it closes
                // for the next open.
                ViewerFixtures.Set(viewerA, "fileChanged", true);

                // Cancel is expected to stop the close, and with it the open of b.
                AnswerSave("btnCancel");
                ViewerFixtures.Toolbar(viewerA).OpenFile(b);
                // Pumps the full second regardless, giving a wrongly started replacement time to
                // appear before the asserts.
                StartFixtures.PumpUntil(() => false, 1000);
                Assert.Same(viewerA, Shown(main, "a"));
                Assert.Equal(5, ViewerFixtures.ResultsOf(viewerA).Blu_samples.Count);

                // No closes viewer a without saving, so b replaces it and a ends up disposed.
                AnswerSave("btnNo");
                ViewerFixtures.Toolbar(viewerA).OpenFile(b);
                BATViewer viewerB = Shown(main, "b");
                Assert.True(viewerA.IsDisposed);
                // Samples(3) gives 52.0, 51.5 and 51.0.
                Assert.Equal(new[] { 52.0, 51.5, 51.0 }, ViewerFixtures.ResultsOf(viewerB).Blu_samples.Select(s => s.Voltage).ToArray());
                // noviToolStripMenuItem is expected disabled while a viewer is open.
                Assert.False(StartFixtures.Field<ToolStripMenuItem>(main, "noviToolStripMenuItem").Enabled);
                StartFixtures.Close(viewerB);
            }
        }

        [Fact]
        public void Open_from_the_toolbar_opens_an_old_XML_result_and_a_BLU_file_as_the_start_dialog_does()
        {
            string a = temp.File("a.dvvb"), old = temp.File("old.dvvb"), blu = temp.File("blu.dvvb");
            ViewerFixtures.SaveResult(a, ViewerFixtures.Samples(5));
            // Builds a result in an older XML layout: a DataSet named Result with Name/Value
            // tables for info and settings and a dtResults table of samples, all values strings.
            // Written under a .dvvb name, it must be told apart from a binary result by its
            // content.
            var ds = new DataSet("Result");
            DataTable info = ds.Tables.Add("dtTestInfo"), settings = ds.Tables.Add("dtTestSettings"), samples = ds.Tables.Add("dtResults");
            info.Columns.Add("Name");
            info.Columns.Add("Value");
            info.Rows.Add("DV-Win version", "7");
            settings.Columns.Add("Name");
            settings.Columns.Add("Value");
            settings.Rows.Add("Number of cells", "2");
            settings.Rows.Add("Cell voltage", "2");
            settings.Rows.Add("Discharge mode", "Constant current");
            settings.Rows.Add("Test mode", "Standard");
            settings.Rows.Add("Test value", "20");
            foreach (var c in new[] { "Sample", "Time", "Voltage", "Current", "Capacity", "Power", "Resistance" }) samples.Columns.Add(c);
            samples.Rows.Add("1", "0h0m0s", "4.2", "20", "0", "0.08", "0.21");
            samples.Rows.Add("2", "0h1m0s", "4.1", "20", "0.33", "0.08", "0.2");
            ds.WriteXml(old);

            using (var main = StartFixtures.MainWindow())
            {
                Assert.True(glavniDijalog.OtvoriRezultat(a, main));
                BATViewer viewer = Shown(main, "a");
                // The exported workbook is renamed to a .dvvb name, so this open too has to
                // recognise a BLU workbook by content rather than extension.
                ViewerFixtures.Toolbar(viewer).ExportExcel(temp.File("blu.xlsx"));
                File.Move(temp.File("blu.xlsx"), blu);

                ViewerFixtures.Toolbar(viewer).OpenFile(old);
                viewer = Shown(main, "old");
                // The two XML rows' Voltage strings come back as 4.2 and 4.1.
                Assert.Equal(new[] { 4.2, 4.1 }, ViewerFixtures.ResultsOf(viewer).Blu_samples.Select(s => s.Voltage).ToArray());

                // Answers No to the save question this open can raise, so the XML viewer closes
                // without being saved.
                AnswerSave("btnNo");
                ViewerFixtures.Toolbar(viewer).OpenFile(blu);
                viewer = Shown(main, "blu");
                // The workbook's samples arrive after the viewer is shown, so the count is polled
                // for up to 10 seconds; the 5 are those exported from result a.
                Assert.True(StartFixtures.PumpUntil(() => ViewerFixtures.ResultsOf(viewer).Blu_samples.Count == 5, 10000), "the BLU file's samples");
                StartFixtures.Close(viewer);
            }
        }
    }
}
