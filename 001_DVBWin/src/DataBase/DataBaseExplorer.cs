/*
 * Shows batteries and results in two tabbed grids, with a toolbar, a search panel, and child
 * windows to add, edit, trend and test the selected battery. The constructor builds the controls,
 * creates the presenter, sets the filters for the batteries tab and calls LoadData. LoadData has
 * the presenter read the data and build both grids' sources, then builds a new search presenter
 * over the lists just read. The static Filters lists give each column's header and visibility and
 * the fields offered for search, and each tab keeps its own checked list. Closing any child window
 * reloads everything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonLayer.Database;
using ZALRINIA.Aplikacija.DataBase.Presenters;
using ZALRINIA.Aplikacija.DataBase.Resources;
using ZALRINIA.BLL.Uredjaji;

namespace ZALRINIA.Aplikacija.DataBase
{
    /// <summary>
    /// The battery database window: batteries and results in two grids, the search over them, the column filters,
    /// and the windows that add, edit, trend and test the selected battery.
    /// </summary>
    public class DataBaseExplorer : Form, IDatabaseExplorerView
    {
        private GlavniForm _parentForm;
        private IDatabaseExplorerPresenter _presenter;
        private ISearchDatabasePresenter _searchPresenter;
        /// <summary>
        /// Maps each combo box position to its index in Filters.filtersName, because only checked
        /// filters are listed; with checked flags [true, false, true], combo items 0 and 1 map to
        /// filters 0 and 2.
        /// </summary>
        private List<int> _searchFilterIndexes = new List<int>();
        /// <summary>
        /// One checked list per tab, kept while the other tab is shown; a slot stays null until its
        /// tab has first been left or visited.
        /// </summary>
        private List<bool>[] _tabFiltersChecked = new List<bool>[2];

        private ToolStrip toolStripDatabase;
        private ToolStripButton tsbNewBattery;
        private ToolStripButton tsbEditBattery;
        private ToolStripButton tsbDelete;
        private ToolStripButton tsbImport;
        private ToolStripButton tsbFilters;
        private ToolStripButton tsbTrending;
        private ToolStripButton tsbNewTest;
        private ToolStripButton tsbShowAll;
        private Panel pnlSearch;
        private ComboBox cbSearchFilter;
        private TextBox tbSearchValue;
        private Button btnSearch;
        private TabControl tabCtrlDatabase;
        private TabPage tabPageBatteries;
        private TabPage tabPageResults;
        private DataGridView dgvDatabase;
        private DataGridView dgvResults;

        public DataBaseExplorer(GlavniForm glavniForm)
        {
            InitializeComponent();
            _parentForm = glavniForm;
            _presenter = new DatabaseExplorerPresenter(this);
            // Runs before LoadData so the batteries tab's filter state exists when the grids first
            // bind and SetColumns reads it.
            Filters.SetFilters(0);
            LoadData();
        }

        private void LoadData()
        {
            // ReadData comes first because the data sources and the search presenter are built
            // from the lists it reads; the search presenter is rebuilt on every load so it never
            // searches stale lists.
            _presenter.ReadData();
            _presenter.CreateBatteriesDataSource();
            _presenter.CreateResultsDataSource();
            _searchPresenter = new SearchDatabasePresenter(this, _presenter.ReadBatteries(), _presenter.ReadResults());
            _presenter.UpdateFilters();
        }

        #region IDatabaseExplorerView Members

        public void SetDgvDatabaseDataSource(List<BatteryInfo> batteries)
        {
            dgvDatabase.DataSource = batteries;
            SetDgvDatabaseColumnVisibility();
        }

        public void SetDgvResultsDataSource(DataTable data)
        {
            dgvResults.DataSource = data;
            SetDgvResultsColumnVisibility();
        }

        public void SetDgvDatabaseColumnVisibility()
        {
            SetColumns(dgvDatabase);
        }

        public void SetDgvResultsColumnVisibility()
        {
            SetColumns(dgvResults);
        }

        /// <summary>
        /// Rebuilds the search choices from the checked filters only. The first one is selected
        /// when any exist; otherwise SelectedIndex stays -1 and btnSearch does nothing.
        /// </summary>
        public void AddNewFilters()
        {
            cbSearchFilter.Items.Clear();
            _searchFilterIndexes.Clear();
            for (int i = 0; i < Filters.filtersName.Count; i++)
            {
                if (Filters.filtersChecked[i])
                {
                    cbSearchFilter.Items.Add(Filters.filtersName[i]);
                    _searchFilterIndexes.Add(i);
                }
            }
            if (cbSearchFilter.Items.Count > 0)
                cbSearchFilter.SelectedIndex = 0;
        }

        #endregion

        /// <summary>
        /// Matches columns to filter names by position, stopping at whichever list is shorter, so
        /// extra columns keep their own header and visibility. It also runs on DataBindingComplete,
        /// because binding can create the columns again.
        /// </summary>
        private static void SetColumns(DataGridView grid)
        {
            for (int i = 0; i < grid.Columns.Count && i < Filters.filtersName.Count; i++)
            {
                grid.Columns[i].HeaderText = Filters.filtersName[i];
                grid.Columns[i].Visible = Filters.filtersChecked[i];
            }
        }

        /// <summary>
        /// Returns -1, after a message, when no row is current. Otherwise it returns the battery
        /// whose batteryInfo is the very object bound to the row, or -1 if none is.
        /// </summary>
        private int SelectedBatteryIndex()
        {
            if (dgvDatabase.CurrentRow == null)
            {
                MessageBox.Show(DBResource.noSelectedBatteryMessage);
                return -1;
            }
            object selected = dgvDatabase.CurrentRow.DataBoundItem;
            return _presenter.ReadBatteries().FindIndex(b => b.batteryInfo == selected);
        }

        // The results grid shows a table made row for row from the search's list of results (a search by location marks
        // the other rows deleted): the selected row's result is that list's item at the row's place, found in the full list.
        private int SelectedResultIndex()
        {
            // Expects a current row, which the caller checks first; returns -1 when the matched
            // result is not in the full list.
            DataRow row = ((DataRowView)dgvResults.CurrentRow.DataBoundItem).Row;
            return _presenter.ReadResults().IndexOf(_searchPresenter.ReadResults()[row.Table.Rows.IndexOf(row)]);
        }

        /// <summary>
        /// The child shares this window's MDI parent. The IsDisposed check keeps a child that
        /// closes after this window has gone from reloading it.
        /// </summary>
        private void ShowChild(Form form)
        {
            form.MdiParent = MdiParent;
            form.FormClosed += delegate { if (!IsDisposed) LoadData(); };
            form.Show();
        }

        private void tabCtrlDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            int tab = tabCtrlDatabase.SelectedIndex;
            // With two tabs, 1 - tab is the tab being left: going from 0 to 1 saves the current
            // list into slot 0.
            _tabFiltersChecked[1 - tab] = Filters.filtersChecked;
            if (_tabFiltersChecked[tab] == null)
            {
                // A new list is assigned before SetFilters so the list just saved for the other
                // tab is not changed.
                Filters.filtersChecked = new List<bool>();
                Filters.SetFilters(tab);
            }
            else
                Filters.filtersChecked = _tabFiltersChecked[tab];
            _presenter.UpdateFilters();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (cbSearchFilter.SelectedIndex >= 0)
                _searchPresenter.GetFilters()[_searchFilterIndexes[cbSearchFilter.SelectedIndex]](tbSearchValue.Text);
        }

        private void tsbShowAll_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void tsbNewBattery_Click(object sender, EventArgs e)
        {
            ShowChild(new NewBattery(_parentForm));
        }

        private void tsbEditBattery_Click(object sender, EventArgs e)
        {
            int index = SelectedBatteryIndex();
            if (index >= 0)
                ShowChild(new NewBattery(_parentForm, _presenter.ReadBattery(index)));
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            // Tab 0 deletes the selected battery, the other tab the selected result; nothing is
            // deleted or reloaded unless an index is found.
            if (tabCtrlDatabase.SelectedIndex == 0)
            {
                int index = SelectedBatteryIndex();
                if (index < 0)
                    return;
                _presenter.DeleteBattery(index);
            }
            else
            {
                if (dgvResults.CurrentRow == null)
                    return;
                int index = SelectedResultIndex();
                if (index < 0)
                    return;
                _presenter.DeleteResult(index);
            }
            LoadData();
        }

        private void tsbImport_Click(object sender, EventArgs e)
        {
            _presenter.ImportFiles();
            LoadData();
        }

        private void tsbFilters_Click(object sender, EventArgs e)
        {
            _presenter.EnableCustomFilters(tabCtrlDatabase.SelectedIndex);
        }

        private void tsbTrending_Click(object sender, EventArgs e)
        {
            int index = SelectedBatteryIndex();
            if (index < 0)
                return;
            BatteryModel battery = _presenter.ReadBattery(index);
            // The trend window opens only if at least one result carries this battery's ID;
            // otherwise the click does nothing.
            if (_presenter.ReadResults().Exists(r => r.batteryID == battery.ID))
                ShowChild(new TrendingAnalysis(battery.ID, _presenter.ReadResults()));
        }

        private void tsbNewTest_Click(object sender, EventArgs e)
        {
            int index = SelectedBatteryIndex();
            if (index >= 0)
                ShowChild(new NewTest(_presenter.ReadBattery(index), Uredjaj.getDemoVersion()));
        }

        /// <summary>
        /// Read-only, full-row, single selection, so CurrentRow is the only selection the handlers
        /// read.
        /// </summary>
        private static DataGridView NewGrid(string name)
        {
            return new DataGridView()
            {
                Name = name,
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                BackgroundColor = SystemColors.Window
            };
        }

        private static ToolStripButton NewButton(string text, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Controls added later are docked first, so the tool strip takes the top edge, the search
        /// panel sits below it, and the tab control fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            tsbNewBattery = NewButton("New battery", tsbNewBattery_Click);
            tsbEditBattery = NewButton("Edit battery", tsbEditBattery_Click);
            tsbDelete = NewButton("Delete", tsbDelete_Click);
            tsbImport = NewButton("Import result", tsbImport_Click);
            tsbFilters = NewButton("Columns", tsbFilters_Click);
            tsbTrending = NewButton("Trending", tsbTrending_Click);
            tsbNewTest = NewButton("New test", tsbNewTest_Click);
            tsbShowAll = NewButton("Show all", tsbShowAll_Click);
            toolStripDatabase = new ToolStrip();
            toolStripDatabase.Items.AddRange(new ToolStripItem[] { tsbNewBattery, tsbEditBattery, tsbDelete, tsbImport, tsbFilters, tsbTrending, tsbNewTest, tsbShowAll });
            toolStripDatabase.Name = "toolStripDatabase";

            cbSearchFilter = new ComboBox() { Name = "cbSearchFilter", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(6, 6), Size = new Size(180, 21) };
            tbSearchValue = new TextBox() { Name = "tbSearchValue", Location = new Point(192, 6), Size = new Size(200, 20) };
            btnSearch = new Button() { Name = "btnSearch", Text = "Search", Location = new Point(398, 4), Size = new Size(80, 24) };
            btnSearch.Click += btnSearch_Click;
            pnlSearch = new Panel() { Name = "pnlSearch", Dock = DockStyle.Top, Height = 34 };
            pnlSearch.Controls.Add(cbSearchFilter);
            pnlSearch.Controls.Add(tbSearchValue);
            pnlSearch.Controls.Add(btnSearch);

            dgvDatabase = NewGrid("dgvDatabase");
            dgvDatabase.DataBindingComplete += delegate { SetDgvDatabaseColumnVisibility(); };
            dgvResults = NewGrid("dgvResults");
            dgvResults.DataBindingComplete += delegate { SetDgvResultsColumnVisibility(); };
            tabPageBatteries = new TabPage(DBResource.batteryInfoTabPageName) { Name = "tabPageBatteries" };
            tabPageBatteries.Controls.Add(dgvDatabase);
            tabPageResults = new TabPage("Results") { Name = "tabPageResults" };
            tabPageResults.Controls.Add(dgvResults);
            tabCtrlDatabase = new TabControl() { Name = "tabCtrlDatabase", Dock = DockStyle.Fill };
            tabCtrlDatabase.Controls.Add(tabPageBatteries);
            tabCtrlDatabase.Controls.Add(tabPageResults);
            tabCtrlDatabase.SelectedIndexChanged += tabCtrlDatabase_SelectedIndexChanged;

            Controls.Add(tabCtrlDatabase);
            Controls.Add(pnlSearch);
            Controls.Add(toolStripDatabase);
            Name = "DataBaseExplorer";
            Text = "Battery database";
            ClientSize = new Size(900, 500);
        }
    }
}
