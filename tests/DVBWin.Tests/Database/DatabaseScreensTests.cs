/*
 * Exercises the battery database screens (new battery and new test forms, the explorer with its
 * search and column filters, the trending chart) by setting their controls and clicking their
 * buttons, or by calling their presenters, then checking both the grids and what the adapters read
 * back from the store. xUnit builds a new instance for every test, so each test gets its own
 * TempBatteryDatabase from the field initialiser, and Dispose closes the forms before putting the
 * database back. Forms are shown through Open so that their load-time code runs and each is
 * disposed afterwards. The class joins the database collection because it replaces
 * DatabaseConnection.Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonLayer.Database;
using DVBWin.Tests.DAL;
using System.Windows.Forms.DataVisualization.Charting;
using NationalInstruments.UI.WindowsForms;
using Xunit;
using ZALRINIA.Aplikacija.DataBase;
using ZALRINIA.Aplikacija.DataBase.Presenters;
using ZALRINIA.BLL.Database;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.CommonLayer.Database.ResultExport;
using ZALRINIA.CommonLayer.ResultExport;
using Saved = ZALRINIA.Aplikacija.BATApp.ResultExport;

namespace DVBWin.Tests.Database
{
    // The battery database screens with their presenters, on a new Battery.db in a temp folder.
    [Collection(TempBatteryDatabase.Collection)]
    public class DatabaseScreensTests : IDisposable
    {
        /// <summary>
        /// Created before the constructor runs, so every form and adapter made in a test works on
        /// this temporary file.
        /// </summary>
        private readonly TempBatteryDatabase database = new TempBatteryDatabase();
        private readonly List<Form> forms = new List<Form>();

        public void Dispose()
        {
            // Forms are disposed before the database is restored, because they may still hold data
            // read from it.
            foreach (Form form in forms)
                form.Dispose();
            database.Dispose();
        }

        private T Open<T>(T form) where T : Form
        {
            forms.Add(form);
            // Showing the form runs its Load handlers, which is where the screens fill their grids
            // and lists.
            form.Show();
            return form;
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches child controls at any depth; Single throws if the name is missing or used
            // twice, which keeps a renamed control from passing unnoticed.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static List<string> Column(DataGridView grid, int column)
        {
            // Reads every row including the new-row placeholder, so it suits grids that do not
            // offer one; the results grid is read with that row filtered out.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        private static BatteryModel Battery(string id, string manufacturer)
        {
            return new BatteryModel
            {
                batteryInfo = new BatteryInfo { BatteryId = id, Manufacturer = manufacturer, BatteryModel = "OPzS 600", ManufacturingDate = new DateTime(2015, 6, 1), CommisionDate = new DateTime(2016, 2, 3), NumberOfCells = 110 },
                locationInfo = new LocationInfo { LocationNo = "L-" + id, Location = "TS 1" },
                referentValues = new ReferentValues { CellVoltageMin = 1.8, CellVoltageMax = 2.3 }
            };
        }

        private static ModelDischargeTest Discharge(string name, DateTime start, params double[] volts)
        {
            var test = new ModelDischargeTest { resultName = name };
            // One sample every ten minutes from the start, with the last argument 10, 20, 30 and
            // so on, the values the capacity chart is expected to plot.
            test.blu_samples = volts.Select((v, i) => new SampleBLU(start.AddMinutes(10 * i), v, 60, 60, 0, 0, 10 * (i + 1))).ToList();
            test.cell_results = new List<ZALRINIA.CommonLayer.ResultExport.BVR.TestBVR>();
            return test;
        }

        [Fact]
        public void A_battery_entered_in_NewBattery_shows_in_the_explorer_with_its_location_and_referent_values()
        {
            var form = Open(new NewBattery(null));
            Find<ComboBox>(form, "cbLocationNo").Text = "L-17";
            Find<ComboBox>(form, "cbLocation").Text = "TS Mostar";
            Find<ComboBox>(form, "cbBatteryID").Text = "B-17";
            Find<ComboBox>(form, "cbManufacturer").Text = "Hoppecke";
            Find<ComboBox>(form, "cbBatteryModel").Text = "OPzS 600";
            Find<NumericEdit>(form, "numEditNumberOfCells").Value = 110;
            Find<NumericEdit>(form, "numEditMaxCellVoltage").Value = 2.3;
            Find<NumericEdit>(form, "numEditMinCellVoltage").Value = 1.8;
            Find<ComboBox>(form, "cbMinutes").Text = "30";
            // Saves from the form alone, with no presenter built by the test, so the explorer
            // opened next must read the battery from the store.
            Find<Button>(form, "btnSave").PerformClick();

            var explorer = Open(new DataBaseExplorer(null));
            var grid = Find<DataGridView>(explorer, "dgvDatabase");
            Assert.Equal(new[] { "B-17" }, Column(grid, 0));
            Assert.Equal("Hoppecke", Column(grid, 1)[0]);
            var saved = new BatteryAdapter().ReadItems().Single();
            Assert.Equal("TS Mostar", saved.locationInfo.Location);
            Assert.Equal(110, saved.batteryInfo.NumberOfCells);
            Assert.Equal(1.8, saved.referentValues.CellVoltageMin);
            Assert.Equal(2.3, saved.referentValues.CellVoltageMax);
            // The 30 chosen in cbMinutes is expected back as TestTimeMinutes.
            Assert.Equal(30, saved.referentValues.TestTimeMinutes);
        }

        [Fact]
        public void NewBattery_without_its_mandatory_fields_saves_nothing()
        {
            var form = Open(new NewBattery(null));
            Find<ComboBox>(form, "cbBatteryID").Text = "B-1";
            // Only the battery ID is filled, and both save controls are tried, so neither the
            // button nor the tool strip may store an incomplete battery.
            Find<Button>(form, "btnSave").PerformClick();
            Find<ToolStrip>(form, "toolStripSaving").Items["toolStripBtnSave"].PerformClick();

            Assert.Empty(new BatteryAdapter().ReadItems());
            // The form staying open shows the save was refused and the form not closed.
            Assert.False(form.IsDisposed);
        }

        [Fact]
        public void A_battery_edited_in_NewBattery_keeps_its_row_and_shows_the_new_values()
        {
            new BatteryAdapter().SaveModel(Battery("B-1", "Varta"), 0);
            var explorer = Open(new DataBaseExplorer(null));
            var presenter = new DatabaseExplorerPresenter(explorer);
            presenter.ReadData();

            // The form opens with the first battery from the presenter, so its fields start with
            // the saved values, as the location number shows.
            var form = Open(new NewBattery(null, presenter.ReadBattery(0)));
            Assert.Equal("L-B-1", Find<ComboBox>(form, "cbLocationNo").Text);
            Find<ComboBox>(form, "cbManufacturer").Text = "Hoppecke";
            Find<ComboBox>(form, "cbTown").Text = "Tuzla";
            Find<Button>(form, "btnSave").PerformClick();

            // The presenter is read again and the grid rebuilt, since the edit was saved by
            // another form.
            presenter.ReadData();
            presenter.CreateBatteriesDataSource();
            Assert.Equal(new[] { "Hoppecke" }, Column(Find<DataGridView>(explorer, "dgvDatabase"), 1));
            var edited = presenter.ReadBattery(0);
            Assert.Equal("Tuzla", edited.locationInfo.Town);
            // The maximum cell voltage, not changed on the form, must survive the save.
            Assert.Equal(2.3, edited.referentValues.CellVoltageMax);
        }

        [Fact]
        public void A_battery_deleted_from_the_explorer_leaves_the_grid_and_the_database()
        {
            var adapter = new BatteryAdapter();
            adapter.SaveModel(Battery("B-1", "Varta"), 0);
            adapter.SaveModel(Battery("B-2", "Hoppecke"), 0);
            var explorer = Open(new DataBaseExplorer(null));
            var presenter = new DatabaseExplorerPresenter(explorer);
            presenter.ReadData();

            // Deletes the battery in row 0, B-1, and must remove it from the grid and from the
            // store.
            presenter.DeleteBattery(0);

            Assert.Equal(new[] { "B-2" }, Column(Find<DataGridView>(explorer, "dgvDatabase"), 0));
            Assert.Equal(new[] { "B-2" }, adapter.ReadItems().Select(b => b.batteryInfo.BatteryId));
        }

        [Fact]
        public void A_search_by_manufacturer_keeps_the_one_battery_that_matches()
        {
            var adapter = new BatteryAdapter();
            adapter.SaveModel(Battery("B-1", "Varta"), 0);
            adapter.SaveModel(Battery("B-2", "Hoppecke"), 0);
            var explorer = Open(new DataBaseExplorer(null));

            var filter = Find<ComboBox>(explorer, "cbSearchFilter");
            // Index 1 of filtersName is the manufacturer filter this test selects.
            filter.SelectedIndex = filter.Items.IndexOf(Filters.filtersName[1]);
            Find<TextBox>(explorer, "tbSearchValue").Text = "Hoppecke";
            Find<Button>(explorer, "btnSearch").PerformClick();

            Assert.Equal(new[] { "B-2" }, Column(Find<DataGridView>(explorer, "dgvDatabase"), 0));
        }

        [Fact]
        public void A_search_by_location_keeps_the_results_of_that_location()
        {
            var batteries = new BatteryAdapter();
            batteries.SaveModel(Battery("B-1", "Varta"), 0);
            batteries.SaveModel(Battery("B-2", "Hoppecke"), 0);
            var ids = batteries.ReadItems().Select(b => b.ID).ToList();
            new ResultAdapter().SaveModel(Discharge("first", new DateTime(2024, 1, 1, 8, 0, 0), 2.1), ids[0]);
            new ResultAdapter().SaveModel(Discharge("second", new DateTime(2024, 1, 2, 8, 0, 0), 2.1), ids[1]);
            var explorer = Open(new DataBaseExplorer(null));
            // The presenter is given every battery and result at once, and the search has to
            // narrow the results grid to the location's battery.
            var presenter = new SearchDatabasePresenter(explorer, batteries.ReadItems(), new ResultAdapter().ReadItems());

            presenter.SearchResultsByLocation("L-B-2");

            // The results grid has a new-row placeholder, which is left out before the rows are
            // compared.
            var rows = Find<DataGridView>(explorer, "dgvResults").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
            Assert.Equal(new[] { "B-2" }, rows.Select(r => Convert.ToString(r.Cells[0].Value)));
        }

        [Fact]
        public void Delete_after_a_search_by_location_deletes_the_result_shown()
        {
            var batteries = new BatteryAdapter();
            batteries.SaveModel(Battery("B-1", "Varta"), 0);
            batteries.SaveModel(Battery("B-2", "Hoppecke"), 0);
            var ids = batteries.ReadItems().Select(b => b.ID).ToList();
            new ResultAdapter().SaveModel(Discharge("other", new DateTime(2024, 1, 1, 8, 0, 0), 2.1), ids[0]);
            new ResultAdapter().SaveModel(Discharge("first", new DateTime(2024, 1, 2, 8, 0, 0), 2.1), ids[1]);
            new ResultAdapter().SaveModel(Discharge("second", new DateTime(2024, 1, 3, 8, 0, 0), 2.1), ids[1]);
            var explorer = Open(new DataBaseExplorer(null));
            // Tab 1 is selected so that Delete acts on the results grid rather than on batteries.
            Find<TabControl>(explorer, "tabCtrlDatabase").SelectedIndex = 1;
            var filter = Find<ComboBox>(explorer, "cbSearchFilter");
            // Index 13 of filtersName is the location filter used here.
            filter.SelectedIndex = filter.Items.IndexOf(Filters.filtersName[13]);
            Find<TextBox>(explorer, "tbSearchValue").Text = "L-B-2";
            Find<Button>(explorer, "btnSearch").PerformClick();
            var grid = Find<DataGridView>(explorer, "dgvResults");
            // Row 1 of the filtered grid is "second"; in the full list row 1 would be "first", so
            // the delete has to go by the filtered rows for the assertion to hold.
            grid.CurrentCell = grid.Rows[1].Cells[0];

            Find<ToolStrip>(explorer, "toolStripDatabase").Items.Cast<ToolStripItem>().Single(b => b.Text == "Delete").PerformClick();

            Assert.Equal(new[] { "other", "first" }, new ResultAdapter().ReadItems().Select(r => r.resultName));
        }

        [Fact]
        public void A_search_by_number_of_cells_compares_with_the_number_as_the_grid_shows_it()
        {
            var batteries = new BatteryAdapter();
            batteries.SaveModel(Battery("B-1", "Varta"), 0);
            var small = Battery("B-2", "Varta");
            small.batteryInfo.NumberOfCells = 24;
            batteries.SaveModel(small, 0);
            var explorer = Open(new DataBaseExplorer(null));
            var presenter = new SearchDatabasePresenter(explorer, batteries.ReadItems(), new List<ModelDischargeTest>());

            // Only B-2 has 24 cells; B-1 keeps the 110 set in Battery.
            presenter.SearchBatteriesByNumberOfCells("24");

            Assert.Equal(new[] { "B-2" }, Column(Find<DataGridView>(explorer, "dgvDatabase"), 0));
        }

        [Fact]
        public void Column_filters_hide_the_unchecked_columns_of_the_grid()
        {
            new BatteryAdapter().SaveModel(Battery("B-1", "Varta"), 0);
            var explorer = Open(new DataBaseExplorer(null));
            var presenter = new DatabaseExplorerPresenter(explorer);
            var grid = Find<DataGridView>(explorer, "dgvDatabase");
            Assert.True(grid.Columns[1].Visible);
            // Column 1 is shown at the start and column 3 hidden, so the filters dialog has to
            // change both.
            Assert.False(grid.Columns[3].Visible);

            var filters = Open(new CustomFilters(0, presenter));
            Find<CheckBox>(filters, "cbManufacturer").Checked = false;
            Find<CheckBox>(filters, "cbManufacturingDate").Checked = true;
            Find<Button>(filters, "btnOk").PerformClick();

            Assert.False(grid.Columns[1].Visible);
            Assert.True(grid.Columns[3].Visible);
            // Hiding the manufacturer column also removes its entry from the search filter list.
            Assert.DoesNotContain(Filters.filtersName[1], Find<ComboBox>(explorer, "cbSearchFilter").Items.Cast<string>());
        }

        [Fact]
        public void A_dvvb_result_imported_in_the_explorer_shows_under_its_battery()
        {
            // The result file is written inside the temporary database folder, so it is removed
            // when the database is disposed.
            string folder = Path.GetDirectoryName(database.FileName);
            string file = Path.Combine(folder, "result.dvvb");
            var info = new Saved.TestInfo { Battery_code = "B-9", Manufacturer = "Fiamm", Model = "SGL", Station_name = "TS Zenica", Location = "Zenica" };
            var settings = new Saved.TestSettings { Cell_number = 24, Cell_voltage = 2 };
            var start = new DateTime(2024, 3, 1, 10, 0, 0);
            var samples = new List<Saved.SampleBLU> { new Saved.SampleBLU(start, 52.0, 20, 20, 1.04, 2.6, 0), new Saved.SampleBLU(start.AddMinutes(1), 51.5, 20, 20, 1.03, 2.6, 0.33) };
            // Only BLU samples, test info and settings carry data; every other list passed is
            // empty.
            Saved.DVVB.SaveResults(new List<Saved.BVR.TestBVR>(), new List<Saved.BVR.TestIBAR>(), samples, new List<Saved.BVR.CurrentCharge>(), new List<Saved.BVR.VoltageCharge>(), new List<byte[]>(), info, new Saved.TestSettings2(), settings, file);
            var explorer = Open(new DataBaseExplorer(null));
            var presenter = new DatabaseExplorerPresenter(explorer);
            presenter.ReadData();

            // The dialog is passed with its file name already set.
            presenter.ImportData(new OpenFileDialog { FileName = file });
            presenter.CreateBatteriesDataSource();
            presenter.CreateResultsDataSource();

            Assert.Equal(new[] { "B-9" }, Column(Find<DataGridView>(explorer, "dgvDatabase"), 0));
            var results = Find<DataGridView>(explorer, "dgvResults");
            Assert.Equal(new[] { "B-9" }, Column(results, 0));
            // Column 13 of the results grid holds the station name from the imported file's test
            // info.
            Assert.Equal("TS Zenica", Column(results, 13)[0]);
            var battery = new BatteryAdapter().ReadItems().Single();
            var result = new ResultAdapter().ReadItems().Single();
            // The imported result has to be linked to the battery created from the same file.
            Assert.Equal(battery.ID, result.batteryID);
            Assert.Equal(new[] { 52.0, 51.5 }, result.blu_samples.Select(s => s.Voltage));
        }

        [Fact]
        public void A_scan_kept_in_the_database_reads_back_its_string_number_and_limits_and_no_string_voltage()
        {
            var test = Discharge("scan", new DateTime(2024, 1, 1, 8, 0, 0), 2.1);
            test.cell_results.Add(new ZALRINIA.CommonLayer.ResultExport.BVR.TestBVR("0001", 2, 1.8, 2.3, new List<ZALRINIA.CommonLayer.ResultExport.BVR.CellBVR>(), 3));
            // The second argument is the battery ID the result is saved under.
            new ResultAdapter().SaveModel(test, 1);

            var scan = new ResultAdapter().ReadItems().Single().cell_results.Single();

            Assert.Equal(2, scan.String_number);
            Assert.Equal(new[] { 1.8, 2.3 }, new[] { scan.Limit_min, scan.Limit_max });
            // The string voltage read back is compared with that of a TestBVR built with no
            // arguments.
            Assert.Equal(new ZALRINIA.CommonLayer.ResultExport.BVR.TestBVR().String_voltage, scan.String_voltage);
            // Saved with an empty cell list, the scan reads back three cells, the count given as
            // the constructor's last argument.
            Assert.Equal(3, scan.Cells.Count);
        }

        [Fact]
        public void Trending_of_a_battery_plots_the_voltage_and_capacity_of_each_of_its_results_in_time_order()
        {
            var batteries = new BatteryAdapter();
            batteries.SaveModel(Battery("B-1", "Varta"), 0);
            batteries.SaveModel(Battery("B-2", "Varta"), 0);
            var ids = batteries.ReadItems().Select(b => b.ID).ToList();
            var results = new List<ModelDischargeTest>
            {
                Discharge("2023", new DateTime(2023, 5, 1, 8, 0, 0), 2.15, 2.05, 1.95),
                Discharge("other battery", new DateTime(2023, 6, 1, 8, 0, 0), 2.0),
                Discharge("2024", new DateTime(2024, 5, 1, 9, 0, 0), 2.12, 1.98)
            };
            results[0].batteryID = ids[0];
            results[1].batteryID = ids[1];
            // Two results belong to the first battery and one to the second, which the trending
            // view must leave out.
            results[2].batteryID = ids[0];

            var trending = Open(new TrendingAnalysis(ids[0], results));

            var series = Find<Chart>(trending, "chartTrending").Series;
            var voltage = series.Where(s => s.ChartArea == "Voltage").ToList();
            var capacity = series.Where(s => s.ChartArea == "Capacity").ToList();
            Assert.Equal(2, voltage.Count);
            // X is minutes since midnight: the first result starts at 08:00, giving 480, and its
            // samples follow ten minutes apart at 490 and 500; the 09:00 start gives 540 and 550.
            Assert.Equal(new[] { 480.0, 490.0, 500.0 }, voltage[0].Points.Select(p => p.XValue));
            Assert.Equal(new[] { 2.15, 2.05, 1.95 }, voltage[0].Points.Select(p => p.YValues[0]));
            Assert.Equal(new[] { 540.0, 550.0 }, voltage[1].Points.Select(p => p.XValue));
            Assert.Equal(new[] { 2.12, 1.98 }, voltage[1].Points.Select(p => p.YValues[0]));
            // The capacity values are the 10 and 20 passed as the samples' last argument in
            // Discharge.
            Assert.Equal(new[] { 10.0, 20.0 }, capacity[1].Points.Select(p => p.YValues[0]));
            Assert.Equal(new[] { "2023", "2024" }, Find<ComboBox>(trending, "cbActiveResult").Items.Cast<string>());
            // Two results of the battery with five rows each in the numerical results grid.
            Assert.Equal(2 * 5, Find<DataGridView>(trending, "dgvNumericalResults").Rows.Count);
        }

        [Fact]
        public void A_new_test_saved_for_a_battery_appears_in_the_explorer_results()
        {
            new BatteryAdapter().SaveModel(Battery("B-5", "Varta"), 0);
            var battery = new BatteryAdapter().ReadItems().Single();

            // The demo instrument list from Uredjaj is what puts BLU200A in the test settings
            // grid.
            var form = Open(new NewTest(battery, Uredjaj.getDemoVersion()));
            Assert.Contains("BLU200A", Column(Find<DataGridView>(form, "dgvTestSettings"), 0));
            Find<TextBox>(form, "tbResultName").Text = "Capacity 2025";
            Find<Button>(form, "btnSave").PerformClick();

            var explorer = Open(new DataBaseExplorer(null));
            // The explorer opened after saving must show the new result under B-5 in the results
            // grid.
            Assert.Equal(new[] { "B-5" }, Column(Find<DataGridView>(explorer, "dgvResults"), 0));
            var result = new ResultAdapter().ReadItems().Single();
            Assert.Equal("Capacity 2025", result.resultName);
            Assert.Equal(battery.ID, result.batteryID);
        }
    }
}
