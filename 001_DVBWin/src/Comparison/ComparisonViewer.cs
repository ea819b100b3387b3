/*
 * Compares two results on two tabs, taking every range, series and label from a
 * ComparisonPresenter built over the same result list. The constructor builds the discharge tab
 * only when capacity data exists. It fills the cells tab from cell voltages, temperatures, or IBAR
 * resistances or conductances, removing graphs and tabs left empty. On the discharge graph each
 * result adds one plot per signal, result 1 first, and one cursor per result feeds the cursor
 * strip. A double click in the cells table opens CellResultViewer for that cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using ZALRINIA.Aplikacija.Comparison.Common;
using ZALRINIA.Aplikacija.Comparison.Controls;
using ZALRINIA.Aplikacija.Comparison.Presenters;
using ZALRINIA.Aplikacija.Comparison.Resources;

namespace ZALRINIA.Aplikacija.Comparison
{
    /// <summary>
    /// Compares two results: their discharges (voltage, current, power and resistance over the test, with cursors,
    /// coup de fouet and the main values side by side) and their cells (cell values of the last scan). A click on a
    /// cell opens that cell over the whole test.
    /// </summary>
    public class ComparisonViewer : Form, IComparisonViewer
    {
        #region Fields

        private IComparisonPresenter _presenter;

        /// <summary>
        /// Index 0 is result 1 and index 1 is result 2 throughout; CellResultViewer receives this
        /// same list.
        /// </summary>
        private List<CompareModel> _results;

        /// <summary>
        /// Holds one name per result, labelling cursor rows, group boxes and cell columns by result
        /// index.
        /// </summary>
        private string[] _legend;

        private ToolStrip toolStrip;
        private ToolStripButton tsbAppearanceSettings;
        private TabControl tabControl;
        private TabPage tabDischarge;
        private TabPage tabCells;
        private ScatterGraph sgCapacity;
        private XYCursor cursor1;
        private XYCursor cursor2;
        private CursorDataItem cursorData;
        private FlowLayoutPanel pnlSignals;
        private GroupBox gbResult1;
        private GroupBox gbResult2;
        private DataGridView dgvResult1;
        private DataGridView dgvResult2;
        private DataGridView dgvCells;
        private ScatterGraph sgCells;
        private ScatterGraph sgCellsT;

        /// <summary>
        /// Sets what the lower cell chart and its columns show; it stays Temperature unless IBAR
        /// resistance, or failing that conductance, exists.
        /// </summary>
        private CellResultType _cellsTType = CellResultType.Temperature;

        #endregion

        #region Constructor

        public ComparisonViewer(List<CompareModel> results)
        {
            InitializeComponent();

            _results = results;
            _presenter = new ComparisonPresenter(this, results);
            _legend = _presenter.GetChartsLegend();

            Text = Resource.comparisonTitle + ": " + string.Join(" / ", _presenter.GetResultNames().ToArray());

            // Without capacity data the tab is removed and sgCapacity is set to null, which the
            // appearance handler checks for.
            if (_presenter.CheckCapacityExistence())
            {
                SetDischargeGraph();
                SetCursors();
                SetDataGrids();
            }
            else
            {
                tabControl.TabPages.Remove(tabDischarge);
                sgCapacity = null;
            }

            bool cellVoltages = _presenter.CheckVoltageExistence() || _presenter.CheckIBARVoltageExistence();
            if (cellVoltages)
                SetCellsChart();
            else
                sgCells.Visible = false;

            // Settled before SetCellsChartTemperature, which takes its title, unit and column type
            // from it; resistance wins when both IBAR kinds exist.
            if (_presenter.CheckIBARResistanceExistence())
                _cellsTType = CellResultType.Resistance;
            else if (_presenter.CheckIBARConductanceExistence())
                _cellsTType = CellResultType.Conductance;

            bool cellTemperatures = _presenter.CheckTemperatureExistence() || _cellsTType != CellResultType.Temperature;
            if (cellTemperatures)
                SetCellsChartTemperature();
            else
                sgCellsT.Visible = false;

            if (!cellVoltages && !cellTemperatures)
                tabControl.TabPages.Remove(tabCells);
        }

        #endregion

        #region Discharge

        private void SetDischargeGraph()
        {
            XAxis xAxis = new XAxis();
            xAxis.Mode = AxisMode.Fixed;
            // The x axis runs from 0, since every plotted time is shifted to start at 0.
            xAxis.Range = new Range(0, _presenter.GetMaxTime());
            xAxis.Caption = Resource.testDuration + " [min]";
            sgCapacity.XAxes.Add(xAxis);

            // Signal i takes ranges[i], so this array bounds the number of signals at four.
            Range[] ranges = new Range[] { _presenter.GetVoltageRange(), _presenter.GetCurrentRange(), _presenter.GetPowerRange(), _presenter.GetResistanceRange() };
            string[] signals = _presenter.GetSignalItemsNames();
            YAxis[] yAxes = new YAxis[signals.Length];
            for (int i = 0; i < signals.Length; i++)
            {
                yAxes[i] = new YAxis();
                yAxes[i].Mode = AxisMode.Fixed;
                yAxes[i].Range = ranges[i];
                yAxes[i].Caption = signals[i];
                sgCapacity.YAxes.Add(yAxes[i]);
            }

            Color[] colors1 = new Color[] { Color.Yellow, Color.Red, Color.Lime, Color.Cyan };
            Color[] colors2 = new Color[] { Color.Orange, Color.Magenta, Color.Green, Color.DodgerBlue };
            // Result 1's plots are added first: with four signals, plots 0-3 are result 1 and
            // plots 4-7 are result 2, an order the cursors and check boxes depend on.
            AddPlots(_presenter.GetPlotValuesResult1(), _presenter.GetResult1()._testTime, xAxis, yAxes, colors1);
            AddPlots(_presenter.GetPlotValuesResult2(), _presenter.GetResult2()._testTime, xAxis, yAxes, colors2);

            // coup de fouet: start, trough and plateau of each result's voltage
            for (int r = 0; r < 2; r++)
            {
                ScatterPlot coupDeFouet = new ScatterPlot(xAxis, yAxes[0]);
                coupDeFouet.LineColor = Color.White;
                coupDeFouet.PointStyle = PointStyle.SolidDiamond;
                sgCapacity.Plots.Add(coupDeFouet);
                // Coup de fouet times are absolute, so each is shifted by its result's first test
                // time to match the zero-based axis; both sets go on the voltage axis.
                double start = _results[r]._testTime.First();
                coupDeFouet.PlotXY(_presenter.GetCoupDeFouetTimes(r).Select(t => t - start).ToArray(), _presenter.GetCoupDeFouetVoltages(r));
            }

            // Only the x axis and the first, voltage, y axis get grid lines.
            xAxis.MajorDivisions.GridVisible = DefaultAppearanceSettings._showGrid;
            yAxes[0].MajorDivisions.GridVisible = DefaultAppearanceSettings._showGrid;

            for (int i = 0; i < signals.Length; i++)
            {
                CheckBox cbSignal = new CheckBox();
                cbSignal.Text = signals[i];
                cbSignal.Checked = true;
                cbSignal.AutoSize = true;
                cbSignal.Tag = i;
                cbSignal.CheckedChanged += cbSignal_CheckedChanged;
                pnlSignals.Controls.Add(cbSignal);
            }
        }

        /// <summary>
        /// values[i] goes on yAxes[i] in colors[i], so values may not outnumber the axes or
        /// colours. Times become relative to the first sample: 600, 660, 720 become 0, 60, 120.
        /// </summary>
        private void AddPlots(List<double[]> values, double[] testTime, XAxis xAxis, YAxis[] yAxes, Color[] colors)
        {
            double[] time = testTime.Select(t => t - testTime[0]).ToArray();
            for (int i = 0; i < values.Count; i++)
            {
                ScatterPlot plot = new ScatterPlot(xAxis, yAxes[i]);
                plot.LineColor = colors[i];
                sgCapacity.Plots.Add(plot);
                plot.PlotXY(time, values[i]);
            }
        }

        private void cbSignal_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cbSignal = (CheckBox)sender;
            int signal = (int)cbSignal.Tag;
            // Both results' plots of the signal toggle together: tag 2 switches plots 2 and 6, as
            // result 2's plots start at index 4.
            sgCapacity.Plots[signal].Visible = cbSignal.Checked;
            sgCapacity.Plots[signal + 4].Visible = cbSignal.Checked;
        }

        private void SetCursors()
        {
            cursor1.Color = Color.Yellow;
            cursor2.Color = Color.Orange;
            // Each cursor rides its result's first signal plot, drawn in the same colour: plot 0
            // for result 1 and plot 4 for result 2.
            cursor1.Plot = sgCapacity.Plots[0];
            cursor2.Plot = sgCapacity.Plots[4];
            sgCapacity.Cursors.Add(cursor1);
            sgCapacity.Cursors.Add(cursor2);
            sgCapacity.AfterMoveCursor += sgCapacity_AfterMoveCursor;

            // Sets up two strip rows, one per cursor, and fills both before any move.
            cursorData.SetCursorData(_presenter.GetCursorDataNames(), _presenter.GetCursorDataUnits(), 2);
            cursorData.UpdateCursorLegend(cursor1.Color, cursor2.Color);
            UpdateCursorData(0, cursor1);
            UpdateCursorData(1, cursor2);
        }

        private void sgCapacity_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            // Any cursor other than cursor1 updates row 1.
            UpdateCursorData(e.Cursor == cursor1 ? 0 : 1, e.Cursor);
        }

        private void UpdateCursorData(int resultIndex, XYCursor cursor)
        {
            int index = cursor.GetCurrentIndex();
            if (index < 0)
                return;

            List<double[]> values = _presenter.GetCursorDataValues(resultIndex);
            // Every presenter series is read at the cursor's index, so each must be at least as
            // long as the plot the cursor rides.
            double[] atCursor = values.Select(v => v[index]).ToArray();
            // test time from the start of the test
            atCursor[1] = values[1][index] - values[1][0];
            // With times 600, 660, 720 and the cursor at index 2, the time entry shows 120.
            cursorData.UpdateCursorValues(resultIndex, _legend[resultIndex], atCursor);
        }

        private void SetDataGrids()
        {
            gbResult1.Text = _legend[0];
            gbResult2.Text = _legend[1];

            // These are parallel arrays: row i pairs valueNames[i] and units[i] with each result's
            // values[i].
            string[] valueNames = _presenter.GetDataGridValuesNames();
            string[] units = _presenter.GetDataGridValuesUnits();
            double[] values1 = _presenter.GetDataGridValues(0);
            double[] values2 = _presenter.GetDataGridValues(1);

            string[] columns1 = _presenter.GetDataGrid1ColumnNames();
            dgvResult1.ColumnCount = columns1.Length;
            for (int i = 0; i < columns1.Length; i++)
                dgvResult1.Columns[i].HeaderText = columns1[i];

            string[] columns2 = _presenter.GetDataGrid2ColumnNames();
            dgvResult2.ColumnCount = columns2.Length;
            for (int i = 0; i < columns2.Length; i++)
                dgvResult2.Columns[i].HeaderText = columns2[i];

            for (int i = 0; i < valueNames.Length; i++)
            {
                dgvResult1.Rows.Add(valueNames[i], values1[i], units[i]);
                // The second grid has no name column; its row i matches the named row i of the
                // first grid.
                dgvResult2.Rows.Add(values2[i], units[i]);
            }
        }

        #endregion

        #region Cells

        private void SetCellsChart()
        {
            // Only each result's last scan is charted and tabled.
            List<double[]> lastScans = _results.Select(r => r._cellVoltages.Last()).ToList();
            // Limit lines come from result 1's maximum and minimum; the axis top is raised to
            // result 1's maximum when that exceeds the presenter's, keeping the line in view.
            SetCellChart(sgCells, lastScans, _presenter.GetResult1()._maxCellVoltage, _presenter.GetResult1()._minCellVoltage,
                _presenter.GetCellVoltageMinimum(), Math.Max(_presenter.GetCellVoltageMaximum(), _presenter.GetResult1()._maxCellVoltage),
                Resource.cellVoltage + " [V]");
            AddCellColumns(CellResultType.Voltage, lastScans, "[V]");
        }

        private void SetCellsChartTemperature()
        {
            List<double[]> lastScans = _results.Select(r => r._cellTemperatures.Last()).ToList();
            // The axis top is the highest last-scan value of either result (0 for an empty scan),
            // or result 1's maximum limit if that is higher.
            double max = Math.Max(lastScans.Max(s => s.DefaultIfEmpty(0).Max()), _presenter.GetResult1()._maxCellTemperature);
            string title = _cellsTType == CellResultType.Resistance ? Resource.resistance :
                           _cellsTType == CellResultType.Conductance ? BATApp.Resources.StringResources.Conductance :
                           BATApp.Resources.StringResources.Temperature;
            string unit = _cellsTType == CellResultType.Resistance ? "[mΩ]" : _cellsTType == CellResultType.Conductance ? "[S]" : "[°C]";
            SetCellChart(sgCellsT, lastScans, _presenter.GetResult1()._maxCellTemperature, _presenter.GetResult1()._minCellTemperature,
                _presenter.GetCellTemperatureMinimum(), max, title + " " + unit);
            AddCellColumns(_cellsTType, lastScans, unit);
        }

        private void SetCellChart(ScatterGraph graph, List<double[]> cellValues, double maxLimit, double minLimit, double axisMin, double axisMax, string title)
        {
            // The longest result sets the cell count, and hence the x range and the limit-line
            // length.
            int cells = cellValues.Max(c => c.Length);
            graph.Caption = title;

            XAxis xAxis = new XAxis();
            xAxis.Mode = AxisMode.Fixed;
            // Half a cell of space on each side centres cells 1 to cells on the axis.
            xAxis.Range = new Range(0.5, cells + 0.5);
            xAxis.Caption = BATApp.Resources.StringResources.Cell;
            graph.XAxes.Add(xAxis);

            YAxis yAxis = new YAxis();
            yAxis.Mode = AxisMode.Fixed;
            // The margin is at least 0.1, else 5 % of the span: axisMin 1.8 and axisMax 2.4 span
            // 0.6, 5 % of that is 0.03, so the margin is 0.1 and the range is 1.7 to 2.5.
            double margin = Math.Max(0.1, 0.05 * (axisMax - axisMin));
            yAxis.Range = new Range(axisMin - margin, axisMax + margin);
            yAxis.Caption = title;
            graph.YAxes.Add(yAxis);

            // There is one colour per result, so cellValues may hold at most two results.
            Color[] colors = new Color[] { Color.RoyalBlue, Color.Orange };
            for (int r = 0; r < cellValues.Count; r++)
            {
                ScatterPlot plot = new ScatterPlot(xAxis, yAxis);
                plot.LineColor = colors[r];
                plot.PointStyle = PointStyle.SolidSquare;
                graph.Plots.Add(plot);
                plot.PlotXY(Enumerable.Range(1, cellValues[r].Length).Select(c => (double)c).ToArray(), cellValues[r]);
            }

            // MAX and MIN (IBAR: fail and warning) limits
            double[] limits = new double[] { maxLimit, minLimit };
            Color[] limitColors = new Color[] { Color.Red, Color.DarkOrange };
            for (int l = 0; l < limits.Length; l++)
            {
                ScatterPlot limit = new ScatterPlot(xAxis, yAxis);
                limit.LineColor = limitColors[l];
                limit.LineStyle = LineStyle.Dash;
                graph.Plots.Add(limit);
                limit.PlotXY(new double[] { 0.5, cells + 0.5 }, new double[] { limits[l], limits[l] });
            }
        }

        // One column per result in the cells' table; a double click on a value opens that cell.
        private void AddCellColumns(CellResultType type, List<double[]> cellValues, string unit)
        {
            int cells = cellValues.Max(c => c.Length);
            // Only the first call adds the cell-number column and one row per cell of its longest
            // result; later calls reuse those rows and drop values past the last one.
            if (dgvCells.ColumnCount == 0)
            {
                dgvCells.Columns.Add("cell", BATApp.Resources.StringResources.Cell);
                for (int cell = 1; cell <= cells; cell++)
                    dgvCells.Rows.Add((object)cell);
            }

            for (int r = 0; r < cellValues.Count; r++)
            {
                // The column is named from the type and result index, e.g. Voltage0; its Tag keeps
                // the type that the double-click handler passes on.
                int column = dgvCells.Columns.Add(type.ToString() + r, _legend[r] + " " + unit);
                dgvCells.Columns[column].Tag = type;
                for (int cell = 0; cell < cellValues[r].Length && cell < dgvCells.Rows.Count; cell++)
                    dgvCells.Rows[cell].Cells[column].Value = cellValues[r][cell];
            }
        }

        private void dgvCells_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // The cell-number column has no Tag, so a click there opens the type of the first
            // value column; row 0 is cell 1.
            object type = e.ColumnIndex > 0 ? dgvCells.Columns[e.ColumnIndex].Tag : dgvCells.Columns[1].Tag;
            int cellNumber = e.RowIndex + 1;

            CellResultViewer cellViewer = new CellResultViewer(_results, cellNumber, (CellResultType)type);
            cellViewer.MdiParent = MdiParent;
            cellViewer.Show();
        }

        #endregion

        #region Appearance

        private void tsbAppearanceSettings_Click(object sender, EventArgs e)
        {
            // the cells are drawn on scatter graphs, not charts: their colours are not among these settings
            AppearanceSettings settings = new AppearanceSettings(cursor1, cursor2, cursorData, sgCapacity, _presenter.GetResultNames(), null);
            // The dialog is modal; the graph is redrawn afterwards to show any change, and the
            // redraw is skipped when the discharge tab was removed.
            settings.ShowDialog(this);
            sgCapacity?.Invalidate();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Builds the controls and wires the toolbar, double-click and resize handlers. Docking
        /// takes controls from the last one added, so the right panel, bottom strip and top signals
        /// claim their space before the graph fills the rest; in tabCells the table and the top
        /// graph do the same. On resize, sgCells gets half the tab's height when both cell graphs
        /// are visible and all of it otherwise.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip = new ToolStrip();
            tsbAppearanceSettings = new ToolStripButton();
            tabControl = new TabControl();
            tabDischarge = new TabPage();
            tabCells = new TabPage();
            sgCapacity = new ScatterGraph();
            cursor1 = new XYCursor();
            cursor2 = new XYCursor();
            cursorData = new CursorDataItem();
            pnlSignals = new FlowLayoutPanel();
            gbResult1 = new GroupBox();
            gbResult2 = new GroupBox();
            dgvResult1 = new DataGridView();
            dgvResult2 = new DataGridView();
            dgvCells = new DataGridView();
            sgCells = new ScatterGraph();
            sgCellsT = new ScatterGraph();
            SuspendLayout();
            //
            // toolStrip
            //
            tsbAppearanceSettings.Text = Resource.appearanceSettings;
            tsbAppearanceSettings.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbAppearanceSettings.Click += new EventHandler(tsbAppearanceSettings_Click);
            toolStrip.Items.Add(tsbAppearanceSettings);
            //
            // tabDischarge: graph on the left, signals, cursor values and the results' values below
            //
            tabDischarge.Text = Resource.tabDischarge;
            sgCapacity.Dock = DockStyle.Fill;
            sgCapacity.PlotAreaColor = Color.Black;
            pnlSignals.Dock = DockStyle.Top;
            pnlSignals.Height = 28;
            cursorData.Dock = DockStyle.Bottom;
            cursorData.Height = 80;
            foreach (DataGridView dgv in new DataGridView[] { dgvResult1, dgvResult2 })
            {
                dgv.Dock = DockStyle.Fill;
                dgv.AllowUserToAddRows = false;
                dgv.ReadOnly = true;
                dgv.RowHeadersVisible = false;
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgv.BackgroundColor = SystemColors.Window;
            }
            gbResult1.Controls.Add(dgvResult1);
            gbResult2.Controls.Add(dgvResult2);
            gbResult1.Dock = DockStyle.Top;
            gbResult1.Height = 260;
            gbResult2.Dock = DockStyle.Fill;
            Panel pnlValues = new Panel();
            pnlValues.Dock = DockStyle.Right;
            pnlValues.Width = 340;
            pnlValues.Controls.Add(gbResult2);
            pnlValues.Controls.Add(gbResult1);
            tabDischarge.Controls.Add(sgCapacity);
            tabDischarge.Controls.Add(pnlSignals);
            tabDischarge.Controls.Add(cursorData);
            tabDischarge.Controls.Add(pnlValues);
            //
            // tabCells: cell voltages above, cell temperatures (IBAR: resistances or conductances) below
            //
            tabCells.Text = Resource.tabCells;
            dgvCells.Dock = DockStyle.Left;
            dgvCells.Width = 360;
            dgvCells.AllowUserToAddRows = false;
            dgvCells.ReadOnly = true;
            dgvCells.RowHeadersVisible = false;
            dgvCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvCells.BackgroundColor = SystemColors.Window;
            dgvCells.CellDoubleClick += new DataGridViewCellEventHandler(dgvCells_CellDoubleClick);
            sgCells.Dock = DockStyle.Top;
            sgCells.Height = 300;
            sgCells.PlotAreaColor = Color.Black;
            sgCellsT.Dock = DockStyle.Fill;
            sgCellsT.PlotAreaColor = Color.Black;
            tabCells.Controls.Add(sgCellsT);
            tabCells.Controls.Add(sgCells);
            tabCells.Controls.Add(dgvCells);
            tabCells.Resize += delegate { sgCells.Height = sgCells.Visible && sgCellsT.Visible ? tabCells.ClientSize.Height / 2 : tabCells.ClientSize.Height; };
            //
            // tabControl
            //
            tabControl.Dock = DockStyle.Fill;
            tabControl.TabPages.Add(tabDischarge);
            tabControl.TabPages.Add(tabCells);
            //
            // ComparisonViewer
            //
            ClientSize = new Size(1000, 700);
            Controls.Add(tabControl);
            Controls.Add(toolStrip);
            Name = "ComparisonViewer";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
