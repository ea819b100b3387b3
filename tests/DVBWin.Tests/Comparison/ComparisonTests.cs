/*
 * Runs the comparison feature end to end. Each test instance gets its own temporary directory,
 * since xUnit creates a new instance per test, and Dispose deletes the directory with everything
 * in it. Results are saved there as .dvvb files through DVVB.SaveResults, then loaded through
 * CompareLoaderPresenter, which reports to a recording view. The comparison and cell presenters
 * are built by reflection from their type names and checked against values traced from the saved
 * samples and scans. Finally, the viewer forms are opened on the same loaded results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.Comparison;
using ZALRINIA.Aplikacija.Comparison.Common;
using ZALRINIA.Aplikacija.Comparison.Presenters;
using ZALRINIA.CommonLayer.IBAR.Enums;

namespace DVBWin.Tests.Comparison
{
    public class ComparisonTests : IDisposable
    {
        /// <summary>
        /// A GUID in N format gives each instance a directory name of its own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dvbwin-comparison-" + Guid.NewGuid().ToString("N"));

        public ComparisonTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // What the loader shows, as CompareFileLoader would.
        private class LoaderView : ICompareLoaderView
        {
            /// <summary>
            /// Rows mirrors the loader's result list: each load adds a "name date" line and each
            /// removal drops the line at the same index.
            /// </summary>
            public List<string> Rows = new List<string>();
            public int Refused;
            public int Incompatible;

            public void UpdateResultsList(string filename, string dateTime) { Rows.Add(filename + " " + dateTime); }
            public void RemoveResultItem(int index) { Rows.RemoveAt(index); }
            public void ShowResultsUncompatibilityMessage() { Incompatible++; }
            public void ShowFailedToCompareMessage() { Refused++; }
        }

        /// <summary>
        /// For this empty class to compile, both interfaces must declare no members; one instance
        /// serves either presenter.
        /// </summary>
        private class View : IComparisonViewer, ICellResultViewer
        {
        }

        private static readonly DateTime Start = new DateTime(2026, 1, 5, 10, 0, 0);

        // A discharge saved through the app's DVVB: BLU samples a minute apart, cell scans (one voltage per cell)
        // ten minutes apart.
        private string SaveDischarge(string name, double[] stringVoltages, params double[][] scans)
        {
            // Sample i falls i minutes after Start. Its third argument is 20 + i and its last is
            // 0.3·i, so the last of five samples carries 24 and 1.2.
            var samples = stringVoltages.Select((v, i) => new SampleBLU(Start.AddMinutes(i), v, 20 + i, 20, v * 20, v / 20, 0.3 * i)).ToList();
            // Scan s is numbered s + 1 and is taken 10·s minutes after Start. Each voltage in the
            // scan becomes cell c + 1.
            var tests = scans.Select((scan, s) => new TestBVR((s + 1).ToString(), 1, 1.8, 2.4,
                scan.Select((v, c) => new CellBVR(c + 1) { Cell_voltage = v, Time_voltage = Start.AddMinutes(10 * s) }).ToList(), scan.Length)).ToList();
            // These cell limits feed the comparison's voltage scale. For example, its minimum is
            // 80 % of Cell_min 1.8, which is 1.44.
            var settings = new TestSettings { Cell_max = 2.4, Cell_min = 1.8, Cell_warn = 1.85 };
            return Save(name, tests, new List<TestIBAR>(), samples, settings);
        }

        private string Save(string name, List<TestBVR> tests, List<TestIBAR> ibarTests, List<SampleBLU> samples, TestSettings settings)
        {
            string path = Path.Combine(dir, name + ".dvvb");
            // The charge lists and the byte array list are saved empty. The fixed date is what the
            // loader shows next to each file name.
            DVVB.SaveResults(tests, ibarTests, samples, new List<CurrentCharge>(), new List<VoltageCharge>(), new List<byte[]>(),
                new TestInfo { Date_and_time = "05.01.2026 10:00:00" }, new TestSettings2(), settings, path);
            return path;
        }

        private static IComparisonPresenter ComparisonPresenter(List<CompareModel> results)
        {
            // The presenter types are looked up by full name and constructed with the view and the
            // results, plus the cell number for the cell presenter.
            Type type = typeof(IComparisonPresenter).Assembly.GetType("ZALRINIA.Aplikacija.Comparison.Presenters.ComparisonPresenter");
            return (IComparisonPresenter)Activator.CreateInstance(type, new View(), results);
        }

        private static ICellResultPresenter CellResultPresenter(List<CompareModel> results, int cellNumber)
        {
            Type type = typeof(ICellResultPresenter).Assembly.GetType("ZALRINIA.Aplikacija.Comparison.Presenters.CellResultPresenter");
            return (ICellResultPresenter)Activator.CreateInstance(type, new View(), results, cellNumber);
        }

        private List<CompareModel> LoadTwoDischarges(LoaderView view, out CompareLoaderPresenter loader)
        {
            // coup de fouet: 52.0 V at the start, trough 48.3 V, plateau 49.4 V, end 48.6 V
            string first = SaveDischarge("bank A", new[] { 52.0, 48.3, 49.4, 49.0, 48.6 },
                new[] { 2.10, 2.08, 2.05 }, new[] { 1.95, 1.90, 1.85 });
            // Bank B's cell 1 at 2.12 is the highest cell voltage across both results, which the
            // comparison later reports as its maximum.
            string second = SaveDischarge("bank B", new[] { 51.5, 47.9, 48.8, 48.5, 48.1 },
                new[] { 2.12, 2.09, 2.07 }, new[] { 1.98, 1.80, 1.92 });

            loader = new CompareLoaderPresenter(view);
            loader.AddNewResults(first);
            loader.AddNewResults(second);
            return loader.GetResults();
        }

        [Fact]
        public void Two_saved_results_load_and_the_comparison_shows_their_discharge_and_cell_values()
        {
            var view = new LoaderView();
            CompareLoaderPresenter loader;
            List<CompareModel> results = LoadTwoDischarges(view, out loader);

            // Each row is the file name without its folder or .dvvb extension, followed by the
            // saved date.
            Assert.Equal(new[] { "bank A 05.01.2026 10:00:00", "bank B 05.01.2026 10:00:00" }, view.Rows);

            IComparisonPresenter comparison = ComparisonPresenter(results);
            // The first three string voltages are the coup de fouet values: the start, the trough
            // and the plateau.
            Assert.Equal(new[] { 52.0, 48.3, 49.4 }, comparison.GetCoupDeFouetVoltages(0));
            Assert.Equal(new[] { 51.5, 47.9, 48.8 }, comparison.GetCoupDeFouetVoltages(1));
            Assert.Equal(new[] { 600.0, 601.0, 602.0 }, comparison.GetCoupDeFouetTimes(0));
            // string, open circuit, trough, plateau, end voltage, duration, current, capacity
            Assert.Equal(new[] { 48.1, 51.5, 47.9, 48.8, 48.1, 4, 24, 1.2 }, comparison.GetDataGridValues(1));
            Assert.Equal(1.80 * 0.8, comparison.GetCellVoltageMinimum(), 6);
            Assert.Equal(2.12, comparison.GetCellVoltageMaximum());
            Assert.True(comparison.CheckCapacityExistence() && comparison.CheckVoltageExistence());
            // The result names come first, then the MAX and MIN limit lines.
            Assert.Equal(new[] { "bank A", "bank B", "MAX", "MIN" }, comparison.GetChartsLegend());

            // cell 2 over the test, result 1 then result 2
            ICellResultPresenter cell = CellResultPresenter(results, 2);
            // Cell 2 reads 2.08 in scan 1 and 1.90 in scan 2. The scans are ten minutes apart, so
            // the plot times are 0 and 600 s.
            Assert.Equal(new[] { 2.08, 1.90 }, cell.GetCellVoltagesResult1());
            Assert.Equal(new[] { 2.09, 1.80 }, cell.GetCellVoltagesResult2());
            Assert.Equal(new[] { 0.0, 600.0 }, cell.GetPlotTimeResult1());
            Assert.Equal(new[] { 2.05, 1.85 }, CellResultPresenter(results, 3).GetCellVoltagesResult1());   // the last cell

            // Each form is built on the loaded results and disposed straight away; only its title
            // text is checked.
            using (var viewer = new ComparisonViewer(results))
                Assert.Contains("bank B", viewer.Text);
            using (var cellViewer = new CellResultViewer(results, 2, CellResultType.Voltage))
                Assert.Contains("2", cellViewer.Text);
        }

        [Fact]
        public void Removing_one_of_two_results_leaves_the_other()
        {
            var view = new LoaderView();
            CompareLoaderPresenter loader;
            LoadTwoDischarges(view, out loader);

            // Removing index 0 drops bank A from the presenter and its row from the view together.
            loader.RemoveResult(0);

            Assert.Equal("bank B", loader.GetResults().Single()._name);
            Assert.Equal(new[] { "bank B 05.01.2026 10:00:00" }, view.Rows);
        }

        [Fact]
        public void A_file_that_is_not_a_result_is_refused_and_so_is_a_result_measured_otherwise()
        {
            var view = new LoaderView();
            var loader = new CompareLoaderPresenter(view);
            string text = Path.Combine(dir, "notes.dvvb");
            // Text with a .dvvb extension is still not a result, so it is counted as refused and
            // nothing loads.
            File.WriteAllText(text, "not a result");

            loader.AddNewResults(text);

            Assert.Equal(1, view.Refused);
            Assert.Empty(loader.GetResults());

            // a discharge with BLU samples, then a result with cell scans only
            loader.AddNewResults(SaveDischarge("bank A", new[] { 52.0, 48.3, 49.4 }, new[] { 2.1, 2.0 }));
            // This result has cell scans but no BLU samples, so it can't be compared with bank A.
            // It is counted as incompatible and only bank A stays.
            loader.AddNewResults(SaveDischarge("cells only", new double[0], new[] { 2.1, 2.0 }));

            Assert.Equal(1, view.Incompatible);
            Assert.Equal("bank A", loader.GetResults().Single()._name);
        }

        [Fact]
        public void IBAR_resistance_results_compare_their_cell_resistances_against_fail_and_warning_limits()
        {
            // The warning and fail limits are percentages above the 0.5 mOhm reference. Fail is
            // 0.5·1.5 = 0.75 and warning is 0.5·1.2 = 0.6, which the two temperature fields of the
            // loaded model hold.
            var settings = new TestSettings { Cell_max = 2.4, Cell_min = 1.8, Cell_resistanceRef = 0.5, Cell_resistanceWarn = 20, Cell_resistanceFail = 50 };
            // The reference deviation is (r − 0.5)·200, the percentage above 0.5. For 0.7 mOhm
            // that gives 40.
            Func<double, double[], TestIBAR> test = (avg, resistances) => new TestIBAR
            {
                TestMode = TestTypeEnum.ModeUR,
                ResAvgValue = avg,
                Cells = resistances.Select((r, c) => new CellIBAR { CellNumber = c + 1, CellVoltagemV = 2.1, CellResistancemOhm = r,
                    CellResistanceRefDeviation = (r - 0.5) * 200, CellResistanceAvgDeviation = 0, CellTime = Start }).ToList()
            };
            var view = new LoaderView();
            var loader = new CompareLoaderPresenter(view);
            loader.AddNewResults(Save("ibar 1", new List<TestBVR>(), new List<TestIBAR> { test(0.55, new[] { 0.5, 0.6 }) }, new List<SampleBLU>(), settings));
            loader.AddNewResults(Save("ibar 2", new List<TestBVR>(), new List<TestIBAR> { test(0.65, new[] { 0.7, 0.6 }) }, new List<SampleBLU>(), settings));
            List<CompareModel> results = loader.GetResults();

            IComparisonPresenter comparison = ComparisonPresenter(results);
            Assert.True(comparison.CheckIBARResistanceExistence());
            // For resistance, the limit lines are Fail and Warning in place of MAX and MIN.
            Assert.Equal(new[] { "ibar 1", "ibar 2", "Fail", "Warning" }, comparison.GetChartsLegend());
            // limits: reference 0.5 mOhm raised by the fail and warning percentages
            Assert.Equal(0.75, results[0]._maxCellTemperature, 6);
            Assert.Equal(0.6, results[0]._minCellTemperature, 6);

            ICellResultPresenter cell = CellResultPresenter(results, 1);
            // Cell 1 reads 0.5 mOhm in the first result and 0.7 in the second. The averages are
            // 0.55 and 0.65, and the deviations, rounded to six decimals to drop floating-point
            // noise, are 0 and 40.
            Assert.Equal(new[] { 0.5, 0.7 }, cell.GetShadowValuesResistance());
            Assert.Equal(new[] { 0.55, 0.65 }, cell.GetShadowValuesAvgResistance());
            Assert.Equal(new[] { 0.0, 40.0 }, cell.GetShadowValuesRefDeviation().Select(d => Math.Round(d, 6)));
            Assert.Equal(0.5, cell.ResistanceRefValue);

            using (var viewer = new ComparisonViewer(results))
                Assert.Contains("ibar 2", viewer.Text);
            using (var cellViewer = new CellResultViewer(results, 1, CellResultType.Resistance))
                Assert.Contains("1", cellViewer.Text);
        }
    }
}
