using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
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
        private static readonly Color[] PlotColors = { Color.Red, Color.Lime, Color.Yellow, Color.Cyan, Color.Magenta, Color.Orange, Color.White };

        private ITrendingAnalysisPresenter _presenter;
        private List<ScatterPlot> _voltagePlots = new List<ScatterPlot>();
        private List<ScatterPlot> _capacityPlots = new List<ScatterPlot>();

        private ScatterGraph graphVoltage;
        private ScatterGraph graphCapacity;
        private XAxis xAxisVoltage;
        private YAxis yAxisVoltage;
        private XAxis xAxisCapacity;
        private YAxis yAxisCapacity;
        private ComboBox cbActiveResult;
        private CheckedListBox clbSignals;
        private TrackBar trackBarPanX;
        private TrackBar trackBarPanY;
        private DataGridView dgvNumericalResults;
        private DataGridView dgvBatteryInfo;

        public TrendingAnalysis(int batteryID, List<ModelDischargeTest> results)
        {
            InitializeComponent();
            _presenter = new TrendingAnalysisPresenter(this, batteryID, results);
        }

        #region ITrendingAnalysisView Members

        public void SetActiveResultDatasource(List<string> resultNames)
        {
            cbActiveResult.DataSource = resultNames;
        }

        public void AddPlotToGraph(int ordinal)
        {
            Color color = PlotColors[(ordinal - 1) % PlotColors.Length];
            ScatterPlot voltagePlot = new ScatterPlot(xAxisVoltage, yAxisVoltage) { LineColor = color };
            ScatterPlot capacityPlot = new ScatterPlot(xAxisCapacity, yAxisCapacity) { LineColor = color };
            graphVoltage.Plots.Add(voltagePlot);
            graphCapacity.Plots.Add(capacityPlot);
            _voltagePlots.Add(voltagePlot);
            _capacityPlots.Add(capacityPlot);
        }

        public void CreateSignalItems(int signalsCount)
        {
            clbSignals.Items.Clear();
            for (int i = 0; i < signalsCount; i++)
                clbSignals.Items.Add((i + 1).ToString(), true);
        }

        public void SetSignalItems()
        {
            for (int i = 0; i < clbSignals.Items.Count && i < cbActiveResult.Items.Count; i++)
            {
                clbSignals.Items[i] = (i + 1) + ": " + cbActiveResult.GetItemText(cbActiveResult.Items[i]);
                clbSignals.SetItemChecked(i, _voltagePlots[i].Visible);
            }
        }

        public void PlotSignals(List<double[]> time, List<double[]> data)
        {
            int resultsCount = _voltagePlots.Count;
            for (int i = 0; i < data.Count; i++)
            {
                if (i < resultsCount)
                    _voltagePlots[i].PlotXY(time[i], data[i]);
                else
                    _capacityPlots[i - resultsCount].PlotXY(time[i], data[i]);
            }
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
            trackBarPanX.Maximum = (int)Math.Ceiling(xAxisMax);
            trackBarPanX.Value = trackBarPanX.Maximum;
            trackBarPanY.Maximum = (int)Math.Ceiling(yAxisMax * 100);
            trackBarPanY.Value = trackBarPanY.Maximum;
        }

        #endregion

        private void clbSignals_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            _voltagePlots[e.Index].Visible = e.NewValue == CheckState.Checked;
            _capacityPlots[e.Index].Visible = e.NewValue == CheckState.Checked;
        }

        private void cbActiveResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < _voltagePlots.Count; i++)
            {
                _voltagePlots[i].LineWidth = i == cbActiveResult.SelectedIndex ? 3F : 1F;
                _capacityPlots[i].LineWidth = i == cbActiveResult.SelectedIndex ? 3F : 1F;
            }
        }

        // The sliders move the end of the time axes and of the voltage axis.
        private void trackBarPanX_Scroll(object sender, EventArgs e)
        {
            foreach (XAxis axis in new[] { xAxisVoltage, xAxisCapacity })
            {
                axis.Mode = AxisMode.Fixed;
                axis.Range = new Range(Math.Min(axis.Range.Minimum, trackBarPanX.Value - 1), trackBarPanX.Value);
            }
        }

        private void trackBarPanY_Scroll(object sender, EventArgs e)
        {
            double maximum = trackBarPanY.Value / 100.0;
            yAxisVoltage.Mode = AxisMode.Fixed;
            yAxisVoltage.Range = new Range(Math.Min(yAxisVoltage.Range.Minimum, maximum - 0.01), maximum);
        }

        private static ScatterGraph NewGraph(string name, XAxis xAxis, YAxis yAxis, string caption)
        {
            xAxis.Mode = AxisMode.AutoScaleExact;
            yAxis.Mode = AxisMode.AutoScaleExact;
            yAxis.Caption = caption;
            ScatterGraph graph = new ScatterGraph() { Name = name, Dock = DockStyle.Fill };
            graph.XAxes.Add(xAxis);
            graph.YAxes.Add(yAxis);
            return graph;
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

        private void InitializeComponent()
        {
            xAxisVoltage = new XAxis();
            yAxisVoltage = new YAxis();
            xAxisCapacity = new XAxis();
            yAxisCapacity = new YAxis();
            graphVoltage = NewGraph("graphVoltage", xAxisVoltage, yAxisVoltage, DBResource.voltageSignalName);
            graphCapacity = NewGraph("graphCapacity", xAxisCapacity, yAxisCapacity, DBResource.capacitySignalName);

            Label lblVoltage = new Label() { Text = DBResource.voltageSignalName, Dock = DockStyle.Top, Height = 18 };
            Label lblCapacity = new Label() { Text = DBResource.capacitySignalName, Dock = DockStyle.Top, Height = 18 };
            trackBarPanX = new TrackBar() { Name = "trackBarPanX", Dock = DockStyle.Bottom, TickStyle = TickStyle.None };
            trackBarPanX.Scroll += trackBarPanX_Scroll;
            trackBarPanY = new TrackBar() { Name = "trackBarPanY", Dock = DockStyle.Right, Orientation = Orientation.Vertical, TickStyle = TickStyle.None };
            trackBarPanY.Scroll += trackBarPanY_Scroll;

            TableLayoutPanel tlpGraphs = new TableLayoutPanel() { Name = "tlpGraphs", Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2 };
            tlpGraphs.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpGraphs.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            Panel pnlVoltage = new Panel() { Dock = DockStyle.Fill };
            pnlVoltage.Controls.Add(graphVoltage);
            pnlVoltage.Controls.Add(trackBarPanY);
            pnlVoltage.Controls.Add(lblVoltage);
            Panel pnlCapacity = new Panel() { Dock = DockStyle.Fill };
            pnlCapacity.Controls.Add(graphCapacity);
            pnlCapacity.Controls.Add(lblCapacity);
            tlpGraphs.Controls.Add(pnlVoltage, 0, 0);
            tlpGraphs.Controls.Add(pnlCapacity, 0, 1);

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

            Controls.Add(tlpGraphs);
            Controls.Add(trackBarPanX);
            Controls.Add(pnlLeft);
            Name = "TrendingAnalysis";
            Text = "Trending analysis";
            ClientSize = new Size(1000, 620);
        }
    }
}
