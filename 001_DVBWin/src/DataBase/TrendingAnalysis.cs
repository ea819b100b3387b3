/*
 * Shows the trend of one battery's results: a voltage plot and a capacity plot per result in two
 * chart areas, with tables of numerical results and battery info. The presenter, built with the
 * battery ID and the results, drives the form through ITrendingAnalysisView. It adds plot pairs,
 * fills the result combo and the signal check list, binds data and sets the pan sliders. User
 * actions then work on the plots directly: checking a signal shows or hides its pair, picking a
 * result thickens its lines, and the sliders move the axis ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ZALRINIA.Aplikacija.DataBase.Presenters;
using ZALRINIA.Aplikacija.DataBase.Resources;
using ZALRINIA.CommonLayer.Database.ResultExport;

namespace ZALRINIA.Aplikacija.DataBase
{
    /// <summary>
    /// Trending of one battery: the voltage and the capacity of each of its results against time,
    /// the numerical results and the battery info of each result.
    /// </summary>
    public class TrendingAnalysis : Form, ITrendingAnalysisView
    {
        /// <summary>
        /// Seven colours are reused in turn. Ordinal 8 gets Red again, as ordinal 1 does.
        /// </summary>
        private static readonly Color[] PlotColors = { Color.Red, Color.Blue, Color.Green, Color.DarkOrange, Color.Purple, Color.Brown, Color.Black };

        private ITrendingAnalysisPresenter _presenter;
        /// <summary>
        /// These two lists run in parallel: entry i of each is the pair made by the (i+1)th
        /// AddPlotToGraph call. The combo, the check list and PlotSignals all index the plots this
        /// way.
        /// </summary>
        private List<Series> _voltagePlots = new List<Series>();
        private List<Series> _capacityPlots = new List<Series>();

        private Chart chartTrending;
        private ChartArea chartAreaVoltage;
        private ChartArea chartAreaCapacity;
        private ComboBox cbActiveResult;
        private CheckedListBox clbSignals;
        private TrackBar trackBarPanX;
        private TrackBar trackBarPanY;
        private DataGridView dgvNumericalResults;
        private DataGridView dgvBatteryInfo;

        public TrendingAnalysis(int batteryID, List<ModelDischargeTest> results)
        {
            InitializeComponent();
            // The controls are built first, so any call the presenter makes back to the view finds
            // them.
            _presenter = new TrendingAnalysisPresenter(this, batteryID, results);
        }

        #region ITrendingAnalysisView Members

        public void SetActiveResultDatasource(List<string> resultNames)
        {
            cbActiveResult.DataSource = resultNames;
        }

        public void AddPlotToGraph(int ordinal)
        {
            // Ordinals count from 1. Ordinal 1 takes colour index 0, and ordinal 9 takes (9-1)%7 =
            // 1, which is Blue. An ordinal below 1 gives a negative index.
            Color color = PlotColors[(ordinal - 1) % PlotColors.Length];
            Series voltagePlot = new Series(DBResource.voltageSignalName + " " + ordinal) { ChartType = SeriesChartType.Line, ChartArea = chartAreaVoltage.Name, Color = color };
            Series capacityPlot = new Series(DBResource.capacitySignalName + " " + ordinal) { ChartType = SeriesChartType.Line, ChartArea = chartAreaCapacity.Name, Color = color };
            // Both plots share the colour, and each goes into its own chart area by name.
            chartTrending.Series.Add(voltagePlot);
            chartTrending.Series.Add(capacityPlot);
            _voltagePlots.Add(voltagePlot);
            _capacityPlots.Add(capacityPlot);
        }

        public void CreateSignalItems(int signalsCount)
        {
            clbSignals.Items.Clear();
            // The items are plain numbers and all start checked. SetSignalItems later replaces the
            // labels.
            for (int i = 0; i < signalsCount; i++)
                clbSignals.Items.Add((i + 1).ToString(), true);
        }

        public void SetSignalItems()
        {
            // The loop stops at the shorter of the two lists. Each i it reaches must also have a
            // voltage plot.
            for (int i = 0; i < clbSignals.Items.Count && i < cbActiveResult.Items.Count; i++)
            {
                clbSignals.Items[i] = (i + 1) + ": " + cbActiveResult.GetItemText(cbActiveResult.Items[i]);
                // SetItemChecked raises ItemCheck, so the handler sets both plots of result i to
                // the voltage plot's state.
                clbSignals.SetItemChecked(i, _voltagePlots[i].Enabled);
            }
        }

        public void PlotSignals(List<double[]> time, List<double[]> data)
        {
            int resultsCount = _voltagePlots.Count;
            // data holds all voltage signals first, then all capacity signals, and time[i] holds
            // the x values for data[i]. With 3 plots, items 0–2 go to voltage plots 0–2 and items
            // 3–5 to capacity plots 0–2.
            for (int i = 0; i < data.Count; i++)
            {
                if (i < resultsCount)
                    _voltagePlots[i].Points.DataBindXY(time[i], data[i]);
                else
                    _capacityPlots[i - resultsCount].Points.DataBindXY(time[i], data[i]);
            }
            chartTrending.Invalidate();
        }

        public void SetNumericalResultsDatasource(DataTable data)
        {
            dgvNumericalResults.DataSource = data;
        }

        public void SetBatteryInfoDatasource(DataTable data)
        {
            dgvBatteryInfo.DataSource = data;
        }

        public void SetPanSliderValues(double xAxisMax, double yAxisMax)
        {
            // The time slider runs in whole units, rounded up. The voltage slider runs in
            // hundredths, so 2.345 gives a maximum of 235. Both sliders start at their maximum,
            // and the axes change only once the user moves a slider.
            trackBarPanX.Maximum = (int)Math.Ceiling(xAxisMax);
            trackBarPanX.Value = trackBarPanX.Maximum;
            trackBarPanY.Maximum = (int)Math.Ceiling(yAxisMax * 100);
            trackBarPanY.Value = trackBarPanY.Maximum;
        }

        #endregion

        private void clbSignals_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // e.NewValue is used because the item's checked state changes only after ItemCheck.
            // Both plots of a result are shown or hidden together.
            _voltagePlots[e.Index].Enabled = e.NewValue == CheckState.Checked;
            _capacityPlots[e.Index].Enabled = e.NewValue == CheckState.Checked;
            chartTrending.Invalidate();
        }

        private void cbActiveResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < _voltagePlots.Count; i++)
            {
                // The selected result's plots are drawn three wide and the rest one wide, with
                // combo item i taken as plot i. With no plots yet, the loop does nothing.
                _voltagePlots[i].BorderWidth = i == cbActiveResult.SelectedIndex ? 3 : 1;
                _capacityPlots[i].BorderWidth = i == cbActiveResult.SelectedIndex ? 3 : 1;
            }
            chartTrending.Invalidate();
        }

        // The sliders move the end of the time axes and of the voltage axis.
        private void trackBarPanX_Scroll(object sender, EventArgs e)
        {
            // Both time axes move together, so voltage and capacity stay aligned in time.
            chartAreaVoltage.AxisX.Maximum = trackBarPanX.Value;
            chartAreaCapacity.AxisX.Maximum = trackBarPanX.Value;
            chartTrending.Invalidate();
        }

        private void trackBarPanY_Scroll(object sender, EventArgs e)
        {
            // Dividing by 100 undoes the slider's scaling, so 235 sets 2.35. Only the voltage axis
            // follows; the capacity axis keeps its own maximum.
            chartAreaVoltage.AxisY.Maximum = trackBarPanY.Value / 100.0;
            chartTrending.Invalidate();
        }

        private static DataGridView NewGrid(string name)
        {
            return new DataGridView()
            {
                Name = name,
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                ColumnHeadersVisible = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.Window
            };
        }

        /// <summary>
        /// The left panel is added last, so it docks first. The time slider then takes the bottom
        /// of the remaining width only, and the graph panel fills the rest. Inside that panel the
        /// vertical slider docks right and the chart fills. On the left, the result combo sits
        /// above the signal list, and the tables fill below.
        /// </summary>
        private void InitializeComponent()
        {
            chartAreaVoltage = new ChartArea("Voltage");
            chartAreaVoltage.AxisY.Title = DBResource.voltageSignalName;
            chartAreaCapacity = new ChartArea("Capacity");
            chartAreaCapacity.AxisY.Title = DBResource.capacitySignalName;
            chartTrending = new Chart() { Name = "chartTrending", Dock = DockStyle.Fill };
            chartTrending.ChartAreas.Add(chartAreaVoltage);
            chartTrending.ChartAreas.Add(chartAreaCapacity);

            trackBarPanX = new TrackBar() { Name = "trackBarPanX", Dock = DockStyle.Bottom, TickStyle = TickStyle.None };
            trackBarPanX.Scroll += trackBarPanX_Scroll;
            trackBarPanY = new TrackBar() { Name = "trackBarPanY", Dock = DockStyle.Right, Orientation = Orientation.Vertical, TickStyle = TickStyle.None };
            trackBarPanY.Scroll += trackBarPanY_Scroll;

            Panel pnlGraphs = new Panel() { Name = "pnlGraphs", Dock = DockStyle.Fill };
            pnlGraphs.Controls.Add(chartTrending);
            pnlGraphs.Controls.Add(trackBarPanY);

            cbActiveResult = new ComboBox() { Name = "cbActiveResult", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            cbActiveResult.SelectedIndexChanged += cbActiveResult_SelectedIndexChanged;
            clbSignals = new CheckedListBox() { Name = "clbSignals", Dock = DockStyle.Top, Height = 90, CheckOnClick = true };
            clbSignals.ItemCheck += clbSignals_ItemCheck;
            dgvNumericalResults = NewGrid("dgvNumericalResults");
            dgvBatteryInfo = NewGrid("dgvBatteryInfo");
            TabControl tabCtrlTables = new TabControl() { Name = "tabCtrlTables", Dock = DockStyle.Fill };
            TabPage tabPageNumerical = new TabPage("Results");
            tabPageNumerical.Controls.Add(dgvNumericalResults);
            TabPage tabPageBatteryInfo = new TabPage(DBResource.batteryInfoTabPageName);
            tabPageBatteryInfo.Controls.Add(dgvBatteryInfo);
            tabCtrlTables.Controls.Add(tabPageNumerical);
            tabCtrlTables.Controls.Add(tabPageBatteryInfo);
            Panel pnlLeft = new Panel() { Name = "pnlLeft", Dock = DockStyle.Left, Width = 280 };
            pnlLeft.Controls.Add(tabCtrlTables);
            pnlLeft.Controls.Add(clbSignals);
            pnlLeft.Controls.Add(cbActiveResult);

            Controls.Add(pnlGraphs);
            Controls.Add(trackBarPanX);
            Controls.Add(pnlLeft);
            Name = "TrendingAnalysis";
            Text = "Trending analysis";
            ClientSize = new Size(1000, 620);
        }
    }
}
