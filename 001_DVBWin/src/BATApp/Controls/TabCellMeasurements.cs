/*
 * Displays one kind of battery measurement, chosen by rtype, for a sequence of scans held by the
 * host BATViewer. It shows each scan as a colour-coded grid, as a bar chart per cell, and as a
 * line chart of all scans, with min, max, average and sum boxes beside them. setFields must run
 * first because almost every method reads mainForm's results and settings. Navigation buttons and
 * the scan box lead to refreshScanView, which goes to refreshCellView or refreshCellViewAMB;
 * statistics are posted back through UI-scheduler tasks. The expandable panel edits or inserts a
 * cell value, then EditInsert_refresh_core rebuilds the grid, both charts and the host's critical
 * table, and for inserts the other measurement tabs as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ZALRINIA.Aplikacija.BATApp.Resources;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.UtilityClasses;
using System.Globalization;
using System.Threading.Tasks;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    /// <summary>
    /// The split container's fixed left panel holds scan navigation, the statistics table and the
    /// view toolbar. The right panel stacks the table, bar-chart and line-chart panels plus the
    /// collapsible edit panel, and the toolbar shows one of these panels at a time.
    /// </summary>
    public class TabCellMeasurements : UserControl
    {
        /// <summary>
        /// Measurement kind, set by setFields; it selects the label texts, number format, limit
        /// lines, chart axis titles and which value each cell contributes.
        /// </summary>
        public ResultTypeEnum rtype;
        /// <summary>
        /// Host form that supplies results, both settings objects and the sibling tabs; it stays
        /// null until setFields runs.
        /// </summary>
        public BATViewer mainForm;
        /// <summary>
        /// Bar-chart area; chartIndSeries clears it and ChartInitial rebuilds it on every call.
        /// </summary>
        ChartArea chartArea;
        /// <summary>
        /// Line-chart area; it is built only on the first chartLineIndSeries call, because that
        /// method checks it for null.
        /// </summary>
        ChartArea chartAreaLine;
        /// <summary>
        /// Set by a digit or control keystroke in the scan box so that TextChanged treats the new
        /// text as a jump request; changes made by code leave it false.
        /// </summary>
        private Boolean _KeyPress = false;
        /// <summary>
        /// True while chartLineIndSeries ticks cbSelectAll itself, so cbSelectAll_CheckedChanged
        /// does not reapply every item's check state during the rebuild.
        /// </summary>
        private Boolean manual_change = false;

        /// <summary>
        /// Holds the bar-chart point picked by the last click; chart1_MouseClick clears and sets
        /// it, then passes it to CellTrending.
        /// </summary>
        public DataPoint p;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelVtable;
        private System.Windows.Forms.Panel panelVchart;
        private System.Windows.Forms.Label lblStusTesting;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartV;
        private System.Windows.Forms.Panel panelVline;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartV_line;
        private System.Windows.Forms.Panel panelV_v;
        private System.Windows.Forms.Button btnNextScan2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelV;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton toolStripBtnLine;
        private System.Windows.Forms.ToolStripButton toolStripBtnGraph;
        private System.Windows.Forms.ToolStripButton toolStripBtnTable;
        private System.Windows.Forms.TextBox tbSumV;
        private System.Windows.Forms.TextBox tbAvgV;
        private System.Windows.Forms.TextBox tbMaxV;
        private System.Windows.Forms.TextBox tbMinV;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblAvg;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Button btnPreviousScan2;
        public System.Windows.Forms.TextBox tbCurrentScan;
        private System.Windows.Forms.Button btnNextScan;
        private System.Windows.Forms.Button btnPreviousScan;
        private DevComponents.DotNetBar.ExpandablePanel expP_V;
        private System.Windows.Forms.Button btnConfirm;
        private NationalInstruments.UI.WindowsForms.NumericEdit numValueBVRMan;
        private System.Windows.Forms.Label lblNewValue;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.RadioButton rbInsert;
        private System.Windows.Forms.RadioButton rbEdit;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox cbSelectAll;
        private System.Windows.Forms.Label lblHyroLine;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TableLayoutPanel tlpMins;
        private System.Windows.Forms.Label lblStringVoltage;
        private System.Windows.Forms.TextBox tbStringVoltage;
        private DevComponents.Editors.IntegerInput numCellBVRMan;
        private System.Windows.Forms.Label lblAmbientTemperature;
        private System.Windows.Forms.TextBox tbAmbientTemperature;
        private System.Windows.Forms.GroupBox gbScan;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgvVoltages;

        /// <summary>
        /// Captured when the instance is created, so StartUITask work runs on whatever
        /// synchronization context was current then, normally the UI thread that builds the
        /// control.
        /// </summary>
        private TaskScheduler uiSch = TaskScheduler.FromCurrentSynchronizationContext();
        /// <summary>
        /// Cleared while the user drags a cursor selection on chartV and set again once the
        /// selection ends, so releasing a drag does not also open the trend window.
        /// </summary>
        private Boolean Click = true;
        /// <summary>
        /// Overrides the resource-supplied font of every Label in the tree with a fixed 8.25 pt
        /// regular font after the designer layout is built.
        /// </summary>
        public TabCellMeasurements()
        {
            InitializeComponent();

            dgvVoltages.DoubleBuffered(true);


            foreach (Control c1 in GetAll(this, typeof(Label)))
            {
                c1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Recurses depth-first and returns nested matches before direct children. It compares
        /// exact types, so a control derived from Label is not returned. Example: lblMin inside
        /// tlpMins inside panelV_v inside splitContainer1 is found through four levels of
        /// recursion.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        /// <summary>
        /// Binds the host and the measurement type; call it once before any refresh, because
        /// setLabelsForType appends unit text. The container has to be a BATViewer, since the
        /// following lines read its settings. The ambient-temperature and string-voltage boxes
        /// appear only for cell voltage in "BVR" monitoring mode.
        /// </summary>
        public void setFields(Form container, ResultTypeEnum type)
        {
            mainForm = container as BATViewer;
            rtype = type;
            setLabelsForType();
            SetVisibilityAmbientTemperatureFields(type == ResultTypeEnum.CellVoltage && mainForm.test_settings.Cell_voltage_monitoring_mode == "BVR");
            SetMinMaxOfNumCell(Convert.ToInt32(mainForm.testSettings.Cell_number));
            SetVisibilityStringVoltageFields(type == ResultTypeEnum.CellVoltage && mainForm.test_settings.Cell_voltage_monitoring_mode == "BVR");
        }
        /// <summary>
        /// Shows both extra fields whatever the type or monitoring mode; it is used when results
        /// come from an import rather than from setFields' mode check.
        /// </summary>
        public void ImportSetVisibilityAmbientTemperatureAndStringVoltageFields()
        {
            SetVisibilityAmbientTemperatureFields(true);
            SetVisibilityStringVoltageFields(true);
        }
        private void SetVisibilityAmbientTemperatureFields(Boolean flag)
        {
            lblAmbientTemperature.Visible = flag;
            tbAmbientTemperature.Visible = flag;
        }
        private void SetVisibilityStringVoltageFields(Boolean flag)
        {
            lblStringVoltage.Visible = flag;
            tbStringVoltage.Visible = flag;
        }
        private void SetMinMaxOfNumCell(Int32 value)
        {
            numCellBVRMan.MinValue = 1;
        }
        //na UI thread-u
        private void StartUITask(Action uiAction)
        {
            // The action is queued on uiSch and the caller does not wait, so the text boxes change
            // after the current handler returns. An exception thrown inside the action stays in
            // the task and never reaches the caller's catch block.
            Task.Factory.StartNew(() => uiAction(), CancellationToken.None, TaskCreationOptions.None, uiSch);
        }
        /// <summary>
        /// The parameter is captured in the closure at call time, so the list handed over is the
        /// one built before queuing.
        /// </summary>
        private void StartUITask<T>(Action<T> uiAction, T parameter)
        {
            Task.Factory.StartNew(() => uiAction(parameter), CancellationToken.None, TaskCreationOptions.None, uiSch);
        }
        private void StartUITask<T1, T2>(Action<T1, T2> uiAction, T1 parameter1, T2 parameter2)
        {
            Task.Factory.StartNew(() => uiAction(parameter1, parameter2), CancellationToken.None, TaskCreationOptions.None, uiSch);
        }

        /// <summary>
        /// Writes the ordinal of the test at index into the scan box, which fires TextChanged and
        /// only updates button states because _KeyPress is normally false. A full reload happens
        /// only when index is the newest test, so the view follows new scans but stays put while an
        /// older scan is displayed. The line chart is redrawn from group in every case.
        /// </summary>
        public void showCellSamples(int index, List<Series> group)
        {
            tbCurrentScan.Text = mainForm.results.Tests[index].Ordinal_number.ToString();
            if (index == mainForm.results.Tests.Count - 1)
            {
                refreshScanView(navigationButton.last);
            }
            chartLineIndSeries(group);
        }

        /// <summary>
        /// Same as showCellSamples but without a line chart, for the ambient connection variant.
        /// </summary>
        public void showCellSamplesAmb(int index)
        {
            tbCurrentScan.Text = mainForm.results.Tests[index].Ordinal_number.ToString();
            if (index == mainForm.results.Tests.Count - 1)
            {
                refreshScanView(navigationButton.last);
            }
        }


        /// <summary>
        /// Sets statistic captions for rtype. lblNewValue gets a unit suffix with +=, so each call
        /// adds another suffix. Types without a total hide tbSumV, although refreshLabels still
        /// computes the sum.
        /// </summary>
        private void setLabelsForType()
        {
            switch (rtype)
            {
                case ResultTypeEnum.CellVoltage:
                    lblMin.Text = TabCellResources.MinV;
                    lblMax.Text = TabCellResources.MaxV;
                    lblAvg.Text = TabCellResources.AvgV;
                    lblTotal.Text = TabCellResources.TotV;
                    lblNewValue.Text += " " + TabCellResources._V;
                    // When a BVS device is attached and reports DEMO, the voltage total is hidden.
                    if (mainForm.uredjajBVS != null && mainForm.uredjajBVS.DEMO)
                    {
                        lblTotal.Visible = false;
                        tbSumV.Visible = false;
                    }
                    break;
                case ResultTypeEnum.CellTemperature:
                    lblMin.Text = TabCellResources.MinT;
                    lblMax.Text = TabCellResources.MaxT;
                    lblAvg.Text = TabCellResources.AvgT;
                    lblTotal.Text = "";
                    lblNewValue.Text += " " + TabCellResources._C;
                    tbSumV.Visible = false;
                    break;
                case ResultTypeEnum.AmbientTemperature:
                case ResultTypeEnum.AmbientTemperatureConn:
                    lblMin.Text = TabCellResources.MinAT;
                    lblMax.Text = TabCellResources.MaxAT;
                    lblAvg.Text = TabCellResources.AvgAT;
                    lblTotal.Text = "";
                    lblNewValue.Text += " " + TabCellResources._C;
                    tbSumV.Visible = false;
                    // The connection variant hides the view toolbar and the edit panel, leaving
                    // only the grid that refreshCellViewAMB fills.
                    if (rtype == ResultTypeEnum.AmbientTemperatureConn)
                    {
                        toolStrip3.Visible = false;
                        expP_V.Visible = false;
                    }
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    lblNewValue.Text += " " + TabCellResources._mV;
                    lblMin.Text = TabCellResources.MinmV;
                    lblMax.Text = TabCellResources.MaxmV;
                    lblAvg.Text = TabCellResources.AvgmV;
                    lblTotal.Text = "";
                    tbSumV.Visible = false;
                    break;
                case ResultTypeEnum.CellDensity:
                    lblMin.Text = TabCellResources.MinSG;
                    lblMax.Text = TabCellResources.MaxSG;
                    lblAvg.Text = TabCellResources.AvgSG;
                    tbSumV.Visible = false;
                    lblTotal.Visible = false;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Turns a navigation button into a target ordinal: first gives 1, back or next gives the
        /// current box value minus or plus one, last gives Tests.Count. Example: the box shows "5"
        /// and next gives 6. Bad box text, or any exception thrown by the refresh itself, leads to
        /// a call with -1, which both refresh methods treat as "do nothing".
        /// </summary>
        public void refreshScanView(navigationButton button)
        {
            try
            {
                int next_scan_number = 1;
                switch (button)
                {
                    case navigationButton.first:
                        next_scan_number = 1; break;
                    case navigationButton.back:
                        next_scan_number = Convert.ToInt32(this.tbCurrentScan.Text) - 1; break;
                    case navigationButton.next:
                        next_scan_number = Convert.ToInt32(this.tbCurrentScan.Text) + 1; break;
                    case navigationButton.last:
                        next_scan_number = mainForm.results.Tests.Count; break;
                    default: break;
                }
                if (rtype != ResultTypeEnum.AmbientTemperatureConn)
                {
                    refreshCellView(next_scan_number);
                }
                else
                {
                    refreshCellViewAMB(next_scan_number);
                }
            }
            catch
            {
                if (rtype != ResultTypeEnum.AmbientTemperatureConn)
                {
                    refreshCellView(-1);
                }
                else
                {
                    refreshCellViewAMB(-1);
                }
            }
        }
        /// <summary>
        /// Loads the scan with this ordinal. -1 is a no-op sentinel. The lookup and the series
        /// build sit outside both try blocks, so their failures propagate to the caller. The grid
        /// and the statistics or chart are guarded separately, so a grid failure still lets the
        /// statistics and bar chart update.
        /// </summary>
        private void refreshCellView(int next_scan_number)
        {
            if (next_scan_number != -1)
            {
                TestBVR currentTest = mainForm.results.GetResultByOrdinalNumber(next_scan_number);
                Series s1 = currentTest.getSeries(rtype, this.mainForm.testSettings, currentTest.Scan_number);
                try
                {
                    this.tbCurrentScan.Text = next_scan_number.ToString();
                    // An infinite string voltage stands for "no reading" and is shown as "-".
                    tbStringVoltage.Text = (Double.IsInfinity(currentTest.String_voltage) ? "-" : currentTest.String_voltage.ToString());
                    // 154 cells is the same threshold ChangeColumnsStyle uses. Below it, columns
                    // fill the width; at or above it, they get fixed widths and the grid scrolls.
                    // Keep both values equal.
                    this.dgvVoltages.AutoSizeColumnsMode = currentTest.Cells.Count < 154 ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                    this.dgvVoltages.DataSource = currentTest.getValueTable(rtype, this.mainForm.testSettings);
                    // Column and row styling must follow the DataSource assignment because it
                    // works on the columns and rows the binding just created.
                    this.ChangeColumnsStyle(currentTest.Cells.Count);
                    this.ChangeRowsStyle();
                    UpdateAmbientTemperature(currentTest);
                }
                catch (Exception)
                {
                    this.dgvVoltages.DataSource = null;
                }
                try
                {
                    if (rtype != ResultTypeEnum.AmbientTemperatureConn)
                    {
                        refreshCellValues(currentTest.Cells);
                        chartIndSeries(s1);
                    }
                    else
                    {
                        refreshCellValues(currentTest.AmbientTemp);
                    }
                }
                catch
                {
                    // When reading the cells fails, the statistics are cleared through the
                    // empty-list path and the bar chart is still drawn.
                    refreshCellValues(new List<CellBVR>());
                    if (rtype != ResultTypeEnum.AmbientTemperatureConn)
                    {
                        chartIndSeries(s1);
                    }
                }
            }
        }

        /// <summary>
        /// Only in "BVR" mode: averages the per-cell ambient temperatures and skips infinite
        /// entries. Example: 21.0, 22.0 and +∞ average to 21.5, shown as "21.5"; if every entry is
        /// infinite, "-" is shown. In other modes the box keeps its previous text.
        /// </summary>
        private void UpdateAmbientTemperature(TestBVR tbr)
        {
            if (mainForm.test_settings.Cell_voltage_monitoring_mode == "BVR")
            {
                List<double> l1 = tbr.Cells.Select(x => x.Ambient_temperature).Where(x => !Double.IsInfinity(x)).ToList();
                double avg_amb_tmp = l1.Count > 0 ? l1.Average() : Double.NaN;
                tbAmbientTemperature.Text = (Double.IsNaN(avg_amb_tmp) ? "-" : avg_amb_tmp.ToString("0.0"));
            }
        }
        /// <summary>
        /// Loader for the ambient connection variant. Statistics come from the scan's AmbientTemp
        /// collection instead of its cells, the columns always fill the width, and a failure clears
        /// both the grid and the statistics.
        /// </summary>
        private void refreshCellViewAMB(int next_scan_number)
        {
            if (next_scan_number != -1)
            {
                TestBVR currentTest = mainForm.results.GetResultByOrdinalNumber(next_scan_number);
                try
                {
                    this.tbCurrentScan.Text = next_scan_number.ToString();
                    this.dgvVoltages.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    this.dgvVoltages.DataSource = currentTest.getValueTable(rtype, this.mainForm.testSettings);
                    refreshCellValues(currentTest.AmbientTemp);
                    this.ChangeColumnsStyle(currentTest.Cells.Count);
                    this.ChangeRowsStyle();
                    // Hides the third column of every triple, which holds the state code that
                    // CellFormatting reads to colour the value beside it.
                    for (int i = 0; i < dgvVoltages.Columns.Count; i++)
                    {
                        if (i % 3 == 2)
                        {
                            dgvVoltages.Columns[i].Visible = false;
                        }
                    }
                }
                catch
                {
                    this.dgvVoltages.DataSource = null;
                    refreshCellValues(new AmbientTemperatures());
                }
            }
        }
        /// <summary>
        /// Builds the values for rtype and drops cells that still hold the configured default cell
        /// value. Example: 2.10, 2.12 and one default-valued cell produce statistics over two
        /// values. An empty list or an exception clears the boxes instead.
        /// </summary>
        private void refreshCellValues(List<CellBVR> cells_bvr)
        {
            try
            {
                List<double> l1 = cells_bvr.Select(o => o.getValue(rtype)).Where(o => o != Settings2.Default.DefaultCellValue).ToList();
                if (l1.Count > 0)
                {
                    this.StartUITask<List<double>>(refreshLabels, l1);
                }
                else
                {
                    this.StartUITask(resetLabels);
                }
            }
            catch
            {
                this.StartUITask(resetLabels);
            }
        }
        /// <summary>
        /// Same flow for ambient temperatures, taking the values from TempValues.
        /// </summary>
        private void refreshCellValues(AmbientTemperatures _temps)
        {
            try
            {
                List<double> l1 = _temps.TempValues();
                if (l1.Count > 0)
                {
                    this.StartUITask<List<double>>(refreshLabels, l1);
                }
                else
                {
                    this.StartUITask(resetLabels);
                }
            }
            catch
            {
                this.StartUITask(resetLabels);
            }
        }
        /// <summary>
        /// Runs on the UI thread through StartUITask. The list must be non-empty because Min, Max
        /// and Average throw on an empty list, and both callers check Count first. Example for
        /// voltage with 2.10 and 2.15: min "2.100", max "2.150", avg "2.125", sum "4.250", using
        /// the current culture's decimal separator. For an unlisted type the format stays empty and
        /// every box gets empty text.
        /// </summary>
        private void refreshLabels(List<Double> list)
        {
            String format = "";
            switch (rtype)
            {
                case ResultTypeEnum.CellVoltage:
                case ResultTypeEnum.IntercellConnectionVoltage:
                    format = "{0:0.000}";
                    break;
                case ResultTypeEnum.CellTemperature:
                case ResultTypeEnum.AmbientTemperature:
                case ResultTypeEnum.AmbientTemperatureConn:
                    format = "{0:0.0}";
                    break;
                case ResultTypeEnum.CellDensity:
                    format = "{0:0.0}";
                    break;
                default:
                    break;
            }
            this.tbMinV.Text = String.Format(format, list.Min());
            this.tbMaxV.Text = String.Format(format, list.Max());
            this.tbAvgV.Text = String.Format(format, list.Average());
            this.tbSumV.Text = String.Format(format, list.Sum());
        }
        private void resetLabels()
        {
            this.tbMinV.Text = "";
            this.tbMaxV.Text = "";
            this.tbAvgV.Text = "";
            this.tbSumV.Text = "";
        }
        /// <summary>
        /// Draws one scan's per-cell values as the bar chart. Everything runs inside a catch that
        /// ignores errors, so any step that throws leaves the remaining axis setup undone. With no
        /// points, the status label is shown and Max on the empty sequence ends the setup early.
        /// </summary>
        private void chartIndSeries(Series s)
        {
            try
            {
                if (rtype != ResultTypeEnum.AmbientTemperatureConn)
                {
                    String YString = "";
                    double plusup = 1;
                    if (s.Points.Count > 0)
                    {
                        lblStusTesting.Visible = false;
                    }
                    else
                    {
                        lblStusTesting.Visible = true;
                    }
                    // Clearing the field makes the check below always true, so ChartInitial
                    // rebuilds the area and its limit lines from the current settings each time.
                    chartArea = null;
                    if (chartArea == null)
                    {
                        ChartInitial();
                    }
                    switch (rtype)
                    {
                        case ResultTypeEnum.CellVoltage:
                            YString = StringResources.VoltageV;
                            break;
                        case ResultTypeEnum.CellTemperature:
                            YString = StringResources.TemperatureC;
                            break;
                        case ResultTypeEnum.IntercellConnectionVoltage:
                            YString = StringResources.InterVoltagemV;
                            break;
                        case ResultTypeEnum.AmbientTemperature:
                            YString = StringResources.TemperatureC;
                            break;
                        case ResultTypeEnum.CellDensity:
                            YString = StringResources.SpecificGravity;
                            break;
                        default:
                            break;
                    }
                    chartArea.Visible = true;
                    // One slot is added beyond the point count so the last bar is not on the edge.
                    // Example: 24 cells give an X maximum of 25.
                    this.chartV.ChartAreas[0].AxisX.Maximum = s.Points.Count + 1f;

                    // Old series are disabled and the collection is emptied before the new series
                    // is added, so only this scan is drawn and Series[s.Name] finds it.
                    foreach (Series serie in this.chartV.Series)
                    {
                        serie.Enabled = false;
                    }
                    this.chartV.Series.Clear();
                    this.chartV.Series.Add(s);
                    this.chartV.Series[s.Name].Enabled = true;

                    double Y_max = s.Points.Select(o => o.YValues[0]).ToList().Max();
                    double Y_min = s.Points.Select(o => o.YValues[0]).ToList().Min();
                    if (Math.Abs(Y_max - Y_min) < 1)
                    {
                        Y_min = 0;
                    }

                    // Only the top is fixed, one unit above the highest value; the bottom stays
                    // automatic. Example: a maximum of 2.25 gives a Y maximum of 3.25.
                    this.chartV.ChartAreas[0].AxisY.Maximum = (Y_max + plusup);

                    // With more than 101 X units, i.e. more than 100 cells, the view zooms to the
                    // first 101 units and scrolls from the start. Example: 120 cells give a
                    // maximum of 121, so cells beyond the window are reached with the scroll bar.
                    int viewCell = 101;
                    if (this.chartV.ChartAreas[0].AxisX.Maximum > viewCell)
                    {
                        this.chartV.ChartAreas[0].AxisX.ScaleView.Zoom(0, viewCell);

                        this.chartV.ChartAreas[0].AxisX.ScaleView.Position = 0;
                    }

                    this.chartV.ChartAreas[0].AxisX.Title = StringResources.CellGroupNumber;
                    this.chartV.ChartAreas[0].AxisY.Title = YString;
                    this.chartV.ChartAreas[0].AxisX.TitleFont = new Font("Arial", 10);
                    this.chartV.ChartAreas[0].AxisY.TitleFont = new Font("Arial", 10);

                    // The cursors start at the middle of each axis range. A line width of 0 hides
                    // the cursor lines while still allowing user selection and zoom.
                    double cursorX = (this.chartV.ChartAreas[0].AxisX.Maximum - this.chartV.ChartAreas[0].AxisX.Minimum) / 2;
                    double cursorY = (this.chartV.ChartAreas[0].AxisY.Maximum - this.chartV.ChartAreas[0].AxisY.Minimum) / 2;
                    this.chartV.ChartAreas[0].CursorX.IsUserEnabled = true;
                    this.chartV.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                    this.chartV.ChartAreas[0].CursorX.Position = cursorX;
                    this.chartV.ChartAreas[0].CursorX.LineWidth = 0;
                    this.chartV.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                    this.chartV.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;

                    this.chartV.ChartAreas[0].CursorY.IsUserEnabled = true;
                    this.chartV.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
                    this.chartV.ChartAreas[0].CursorY.Position = cursorY;
                    this.chartV.ChartAreas[0].CursorY.LineWidth = 0;
                    this.chartV.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
                    this.chartV.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = true;
                    if (this.chartV.ChartAreas[0].AxisY.StripLines.Count > 1)
                    {
                        this.chartV.ChartAreas[0].AxisY.StripLines[0].BorderColor = this.mainForm.testSettings._interfaceSettings.Overvalue_color;
                        this.chartV.ChartAreas[0].AxisY.StripLines[0].ForeColor = this.mainForm.testSettings._interfaceSettings.Overvalue_color;
                        this.chartV.ChartAreas[0].AxisY.StripLines[1].BorderColor = this.mainForm.testSettings._interfaceSettings.Critical_color;
                        this.chartV.ChartAreas[0].AxisY.StripLines[1].ForeColor = this.mainForm.testSettings._interfaceSettings.Critical_color;
                        if (this.mainForm.testSettings.Warning_limits)
                        {
                            this.chartV.ChartAreas[0].AxisY.StripLines[2].BorderColor = this.mainForm.testSettings._interfaceSettings.Warn_color;
                            this.chartV.ChartAreas[0].AxisY.StripLines[2].ForeColor = this.mainForm.testSettings._interfaceSettings.Warn_color;
                        }
                    }
                    this.chartV.Show();

                }
            }
            catch
            {

            }
        }
        private void ChartInitial()
        {
            string chartName = "";
            double topLimit = 0, bottomLimit = 0, warnLimit = 0;
            String topString = "", bottomString = ""; 
            switch (rtype)
            {
                case ResultTypeEnum.CellVoltage:
                    chartName = "chartV";
                    bottomString = StringResources.Max;
                    topString = StringResources.Min;
                    topLimit = this.mainForm.testSettings._interfaceSettings.Min_voltage;
                    bottomLimit = this.mainForm.testSettings._interfaceSettings.Max_voltage;
                    warnLimit = this.mainForm.testSettings._interfaceSettings.Warn_voltage;
                    break;
                case ResultTypeEnum.CellTemperature:
                    chartName = "chartT"; 
                    topString = StringResources.Max;
                    bottomString = StringResources.Min;
                    topLimit = this.mainForm.testSettings._interfaceSettings.Max_temperature;
                    bottomLimit = this.mainForm.testSettings._interfaceSettings.Min_temperature;
                    warnLimit = this.mainForm.testSettings._interfaceSettings.Warn_temperature;
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    chartName = "chartmV";
                    bottomString = StringResources.Max;
                    topString = StringResources.Min;
                    topLimit = this.mainForm.testSettings._interfaceSettings.Min_intercell_voltage;
                    bottomLimit = this.mainForm.testSettings._interfaceSettings.Max_intercell_voltage;
                    warnLimit = this.mainForm.testSettings._interfaceSettings.Warn_intercell_voltage;
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    chartName = "chartAT";
                    topString = StringResources.Max;
                    bottomString = StringResources.Min;
                    topLimit = this.mainForm.testSettings._interfaceSettings.Max_Atemperature;
                    bottomLimit = this.mainForm.testSettings._interfaceSettings.Min_Atemperature;
                    warnLimit = this.mainForm.testSettings._interfaceSettings.Warn_Atemperature;
                    break;
                case ResultTypeEnum.CellDensity:
                    chartName = "chartD";
                    topString = StringResources.Max;
                    bottomString = StringResources.Min;
                    topLimit = this.mainForm.testSettings._interfaceSettings.Max_density;
                    bottomLimit = this.mainForm.testSettings._interfaceSettings.Min_density;
                    warnLimit = this.mainForm.testSettings._interfaceSettings.Warn_density;
                    break;
                default:
                    break;
            }
            // Removing every area, including the one made at layout time, means
            // chartV.ChartAreas[0] below is always the new area.
            this.chartV.ChartAreas.Clear();
            chartArea = new ChartArea(chartName);
            this.chartV.ChartAreas.Add(chartArea);
            this.chartV.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            this.chartV.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            this.chartV.ChartAreas[0].AxisY.StripLines.Add(new StripLine());
            this.chartV.ChartAreas[0].AxisY.StripLines[0].BorderColor = this.mainForm.testSettings._interfaceSettings.Overvalue_color;
            this.chartV.ChartAreas[0].AxisY.StripLines[0].ForeColor = this.mainForm.testSettings._interfaceSettings.Overvalue_color;
            this.chartV.ChartAreas[0].AxisY.StripLines[0].BorderWidth = 2;
            this.chartV.ChartAreas[0].AxisY.StripLines[0].StripWidth = 0;
            this.chartV.ChartAreas[0].AxisY.StripLines[0].BorderDashStyle = ChartDashStyle.Dash;
            this.chartV.ChartAreas[0].AxisY.StripLines[0].TextAlignment = StringAlignment.Near;
            this.chartV.ChartAreas[0].AxisY.StripLines[0].TextLineAlignment = StringAlignment.Far;
            this.chartV.ChartAreas[0].AxisY.StripLines[0].Interval = 0;
            this.chartV.ChartAreas[0].AxisY.StripLines[0].IntervalOffset = bottomLimit;
            this.chartV.ChartAreas[0].AxisY.StripLines[0].Text = bottomString;
            this.chartV.ChartAreas[0].AxisY.StripLines[0].Font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
            if (rtype != ResultTypeEnum.IntercellConnectionVoltage)
            {
                this.chartV.ChartAreas[0].AxisY.StripLines.Add(new StripLine());
                this.chartV.ChartAreas[0].AxisY.StripLines[1].Interval = 0;
                this.chartV.ChartAreas[0].AxisY.StripLines[1].IntervalOffset = topLimit;
                this.chartV.ChartAreas[0].AxisY.StripLines[1].BorderWidth = 2;
                this.chartV.ChartAreas[0].AxisY.StripLines[1].BorderColor = Color.Red;
                this.chartV.ChartAreas[0].AxisY.StripLines[1].StripWidth = 0;
                this.chartV.ChartAreas[0].AxisY.StripLines[1].BorderDashStyle = ChartDashStyle.Dash;
                this.chartV.ChartAreas[0].AxisY.StripLines[1].TextAlignment = StringAlignment.Near;
                this.chartV.ChartAreas[0].AxisY.StripLines[1].TextLineAlignment = StringAlignment.Far;
                this.chartV.ChartAreas[0].AxisY.StripLines[1].Text = topString;
                this.chartV.ChartAreas[0].AxisY.StripLines[1].ForeColor = Color.Red;
                this.chartV.ChartAreas[0].AxisY.StripLines[1].Font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
                if (this.mainForm.testSettings.Warning_limits)
                {
                    this.chartV.ChartAreas[0].AxisY.StripLines.Add(new StripLine());
                    this.chartV.ChartAreas[0].AxisY.StripLines[2].Interval = 0;
                    this.chartV.ChartAreas[0].AxisY.StripLines[2].IntervalOffset = warnLimit;
                    this.chartV.ChartAreas[0].AxisY.StripLines[2].BorderColor = this.mainForm.testSettings._interfaceSettings.Warn_color;
                    this.chartV.ChartAreas[0].AxisY.StripLines[2].ForeColor = this.mainForm.testSettings._interfaceSettings.Warn_color;
                    this.chartV.ChartAreas[0].AxisY.StripLines[2].StripWidth = 0;
                    this.chartV.ChartAreas[0].AxisY.StripLines[2].BorderDashStyle = ChartDashStyle.Dash;
                    this.chartV.ChartAreas[0].AxisY.StripLines[2].TextAlignment = StringAlignment.Far;
                    this.chartV.ChartAreas[0].AxisY.StripLines[2].TextLineAlignment = StringAlignment.Near;
                    this.chartV.ChartAreas[0].AxisY.StripLines[2].Text = StringResources.Warning;
                    this.chartV.ChartAreas[0].AxisY.StripLines[2].Font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
                }
            }
            this.chartV.ChartAreas[0].AxisX.Interval = 1;
            this.chartV.ChartAreas[0].AxisX.Minimum = 0;
            // NaN restores automatic Y scaling; chartIndSeries then fixes only the maximum.
            this.chartV.ChartAreas[0].AxisY.Minimum = Double.NaN;
            this.chartV.ChartAreas[0].AxisY.Maximum = Double.NaN;

            // The area stays hidden until chartIndSeries has filled it and switches it back on.
            chartArea.Visible = false;
        }

        /// <summary>
        /// Builds the line-chart area and its bottom legend. It runs only while chartAreaLine is
        /// null, so the legend is added once. IsStartedFromZero is false so the automatic Y range
        /// stays close to the data rather than reaching down to zero.
        /// </summary>
        private void ChartAreaLineInitial_core()
        {
            string chartName = "";
            switch (rtype)
            {
                case ResultTypeEnum.CellVoltage:
                    chartName = "ChartV";
                    break;
                case ResultTypeEnum.CellTemperature:
                    chartName = "ChartT";
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    chartName = "ChartmV";
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    chartName = "ChartAT";
                    break;
                case ResultTypeEnum.CellDensity:
                    chartName = "ChartD";
                    break;
                default:
                    break;
            }
            this.chartV_line.ChartAreas.Clear();
            this.chartAreaLine = new ChartArea(chartName);
            this.chartV_line.ChartAreas.Add(chartAreaLine);
            this.chartV_line.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            this.chartV_line.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            this.chartV_line.ChartAreas[0].AxisX.Minimum = 0;
            this.chartV_line.ChartAreas[0].AxisY.IsStartedFromZero = false;
            this.chartV_line.ChartAreas[0].AxisY.Minimum = Double.NaN;
            this.chartV_line.ChartAreas[0].AxisY.Maximum = Double.NaN;
            this.chartV_line.ChartAreas[0].AxisY.Interval = 0;
            this.chartV_line.ChartAreas[0].AxisX.Interval = 1;
            this.chartV_line.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.LightGray;
            this.chartV_line.ChartAreas[0].AxisX.MinorGrid.LineColor = Color.LightGray;
            this.chartV_line.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.LightGray;
            this.chartV_line.ChartAreas[0].AxisY.MinorGrid.LineColor = Color.LightGray;

            Legend legend = new Legend();
            legend.Alignment = StringAlignment.Center;
            legend.Docking = Docking.Bottom;
            legend.Name = "Legend1";
            legend.MaximumAutoSize = 100;
            chartV_line.Legends.Add(legend);

            chartAreaLine.Visible = false;
        }
        /// <summary>
        /// Draws every scan as its own line and mirrors the series names into checkedListBox1 by
        /// position: existing items are renamed and checked, and new ones are appended checked.
        /// Because each series is enabled when added, the list and the chart agree when this
        /// finishes. An empty list makes Max throw into the catch that ignores errors.
        /// </summary>
        private void chartLineIndSeries(List<Series> series)
        {
            try
            {
                String YString = "";
                if (chartAreaLine == null)
                {
                    ChartAreaLineInitial_core();
                }
                switch (rtype)
                {
                    case ResultTypeEnum.CellVoltage:
                        YString = StringResources.VoltageV;
                        break;
                    case ResultTypeEnum.CellTemperature:
                        YString = StringResources.TemperatureC;
                        break;
                    case ResultTypeEnum.IntercellConnectionVoltage:
                        YString = StringResources.InterVoltagemV;
                        break;
                    case ResultTypeEnum.AmbientTemperature:
                        YString = StringResources.TemperatureC;
                        break;
                    case ResultTypeEnum.CellDensity:
                        YString = StringResources.SpecificGravity;
                        break;
                    default:
                        break;
                }
                chartAreaLine.Visible = true;

                // Sized by the longest series plus one slot. Example: scans of 24 and 26 cells
                // give an X maximum of 27.
                this.chartV_line.ChartAreas[0].AxisX.Maximum = series.Select(q => q.Points.Count).Max() + 1f;
                this.chartV_line.Series.Clear();
                int count_nov = 0;
                foreach (Series s in series)
                {
                    // The flag guards the cbSelectAll assignment below; without it the select-all
                    // handler would rewrite every item's check state and re-enable series on every
                    // loop pass.
                    manual_change = true;
                    count_nov++;
                    this.chartV_line.Series.Add(s);
                    if (checkedListBox1.Items.Count >= count_nov)
                    {
                        checkedListBox1.Items[count_nov - 1] = s.Name;
                        checkedListBox1.SetItemChecked(count_nov - 1, true);
                    }
                    else
                    {
                        checkedListBox1.Items.Add(s.Name, true);
                    }
                    this.cbSelectAll.Checked = true;
                    this.chartV_line.Series[s.Name].BorderWidth = 2;
                    this.chartV_line.Series[s.Name].BorderDashStyle = ChartDashStyle.Solid;
                    this.chartV_line.Series[s.Name].MarkerStyle = MarkerStyle.Cross;
                    manual_change = false;
                }

                this.chartV_line.ChartAreas[0].AxisX.Title = StringResources.CellGroup;
                this.chartV_line.ChartAreas[0].AxisY.Title = YString;
                this.chartV_line.ChartAreas[0].AxisX.TitleFont = new Font("Arial", 10);
                this.chartV_line.ChartAreas[0].AxisY.TitleFont = new Font("Arial", 10);
                this.chartV_line.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                this.chartV_line.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;
                this.chartV_line.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
                this.chartV_line.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = true;
                // Resets Y to automatic and recalculates, so the range fits the newly added
                // series.
                this.chartV_line.ChartAreas[0].AxisY.Interval = 0;
                this.chartV_line.ChartAreas[0].AxisY.Maximum = Double.NaN;
                chartV_line.ChartAreas[0].RecalculateAxesScale();
                this.chartV_line.Show();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebuilds this tab for one scan name after an edit or insert. It refreshes the grid
        /// table, statistics, the host's critical-values table, the bar chart of that scan and the
        /// line chart of all scans for rtype. Styling runs after the grid is bound, as in
        /// refreshCellView.
        /// </summary>
        public void EditInsert_refresh_core(string mem_lokacija)
        {
            DataTable tableCV = new DataTable();
            DataTable tableCV_crit = new DataTable();
            Series s1 = new Series();

            List<Series> listS = new List<Series>();

            tableCV = mainForm.results.GetResultByScanName(mem_lokacija).getValueTable(rtype, mainForm.testSettings);
            refreshCellValues(mainForm.results.GetResultByScanName(mem_lokacija).Cells);
            tableCV_crit = mainForm.results.getCriticalTable(rtype, mainForm.testSettings, mainForm.test_settings);

            s1 = mainForm.results.GetResultByScanName(mem_lokacija).getSeries(rtype, mainForm.testSettings, mem_lokacija);

            listS = mainForm.results.getAllSeriesLine(rtype, false);

            mainForm.criticalValues1.setCriticalTable(rtype, tableCV_crit);

            chartIndSeries(s1);
            chartLineIndSeries(listS);

            dgvVoltages.DataSource = tableCV;
            this.ChangeColumnsStyle(mainForm.results.GetResultByScanName(mem_lokacija).Cells.Count);
            this.ChangeRowsStyle();

            tableCV.Dispose();
            tableCV_crit.Dispose();
        }
        /// <summary>
        /// Same rebuild, but for the scan whose ordinal is in the box. The series name is the
        /// ordinal padded to four digits, for example 7 becomes "0007". Box text that is not a
        /// number does nothing.
        /// </summary>
        public void EditInsert_refresh_core()
        {
            int numberOfScan = 0;
            if (Int32.TryParse(tbCurrentScan.Text, out numberOfScan))
            {
                String scanName = numberOfScan.ToString().PadLeft(4, '0');

                DataTable tableCV = new DataTable();
                DataTable tableCV_crit = new DataTable();
                Series s1 = new Series();

                List<Series> listS = new List<Series>();

                tableCV = mainForm.results.GetResultByOrdinalNumber(numberOfScan).getValueTable(rtype, mainForm.testSettings);
                refreshCellValues(mainForm.results.GetResultByOrdinalNumber(numberOfScan).Cells);

                tableCV_crit = mainForm.results.getCriticalTable(rtype, mainForm.testSettings, mainForm.test_settings);

                s1 = mainForm.results.GetResultByOrdinalNumber(numberOfScan).getSeries(rtype, mainForm.testSettings, scanName);

                listS = mainForm.results.getAllSeriesLine(rtype, false);

                mainForm.criticalValues1.setCriticalTable(rtype, tableCV_crit);

                chartIndSeries(s1);
                chartLineIndSeries(listS);
                dgvVoltages.DataSource = tableCV;
                this.ChangeColumnsStyle(mainForm.results.GetResultByOrdinalNumber(numberOfScan).Cells.Count);
                this.ChangeRowsStyle();

                tableCV.Dispose();
                tableCV_crit.Dispose();
            }
        }

        /// <summary>
        /// Shows one view panel and hides the other two. It disables the active view's button so it
        /// cannot be pressed again and enables the other two. The last argument sets whether the
        /// edit panel is offered with this view.
        /// </summary>
        private void toolStripBtnView_Click_core(ToolStripButton _btnCore, ToolStripButton _btn1, ToolStripButton _btn2, Panel _pCore, Panel _p1, Panel _p2, Boolean isItVisible)
        {
            _btnCore.Enabled = false;
            _btn1.Enabled = true;
            _btn2.Enabled = true;
            _pCore.Visible = true;
            _p1.Visible = false;
            _p2.Visible = false;
            this.expP_V.Visible = isItVisible;
        }
        /// <summary>
        /// Applies the manual edit or insert to the displayed scan, then rebuilds this tab. Any
        /// exception is swallowed, and if it happens before the last line fileChanged is not set.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 cellNum = Convert.ToInt32(this.numCellBVRMan.Value);
                // A comma is turned into a dot before invariant parsing, so "2,135" and "2.135"
                // both give 2.135 whatever the system culture.
                Double newValue = Convert.ToDouble(this.numValueBVRMan.FormattedValue.Replace(",", "."), CultureInfo.InvariantCulture);

                // The ordinal in the box is 1-based, while getListOfScans is indexed from 0.
                // Example: ordinal 3 selects list entry 2.
                Int32 scanNum = Convert.ToInt32(this.tbCurrentScan.Text) - 1;
                String scanName = this.mainForm.results.getListOfScans()[scanNum];

                DateTime time_value = DateTime.Now;
                // Edit works by position, not by search: cell number 5 overwrites Cells[4], stamps
                // it with 5 and records the current time for rtype.
                if (rbEdit.Checked) //ako je promena
                {
                    this.mainForm.results.GetResultByScanName(scanName).Cells[cellNum - 1].Cell_number = cellNum;
                    this.mainForm.results.GetResultByScanName(scanName).Cells[cellNum - 1].setValue(rtype, newValue);
                    this.mainForm.results.GetResultByScanName(scanName).Cells[cellNum - 1].setTimeValue(rtype, time_value);
                }
                else //ako je insert
                {
                    // Insert builds a fresh cell carrying only this type's value and time and
                    // hands it to the scan's InsertCellShiftNext. When the scan is the host's
                    // current_scan, the host's broj_preskocenih counter is incremented as well.
                    CellBVR newCell = new CellBVR();
                    newCell.Cell_number = cellNum;
                    newCell.setValue(rtype, newValue);
                    newCell.setTimeValue(rtype, time_value);
                    this.mainForm.results.GetResultByScanName(scanName).InsertCellShiftNext(newCell);
                    if (scanName == this.mainForm.current_scan)
                    {
                        this.mainForm.broj_preskocenih++;
                    }
                }
                this.EditInsert_refresh_core(scanName);

                // Only inserts change the cell list shared by every type, so only then are the
                // other tabs rebuilt.
                if (!rbEdit.Checked)
                {
                    this.editOtherTypes(rtype, scanName);
                }
                mainForm.fileChanged = true;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Rebuilds the tabs of the other listed measurement types that have results in this scan,
        /// so an inserted cell appears in each of them. The current type is filtered out because
        /// btnConfirm_Click has already refreshed it.
        /// </summary>
        private void editOtherTypes(ResultTypeEnum currentType, String mem_lokacija)
        {
            foreach (ResultTypeEnum type in (new ResultTypeEnum[] { ResultTypeEnum.CellVoltage, ResultTypeEnum.CellTemperature, 
                                                                ResultTypeEnum.AmbientTemperature, ResultTypeEnum.IntercellConnectionVoltage}).Where(p => p != currentType).ToList())
            {
                if (mainForm.results.GetResultByScanName(mem_lokacija).ResultsExist(type))
                {
                    switch (type)
                    {
                        case ResultTypeEnum.CellVoltage:
                            mainForm.tabCellV.EditInsert_refresh_core(mem_lokacija); break;
                        case ResultTypeEnum.CellTemperature:
                            mainForm.tabCellT.EditInsert_refresh_core(mem_lokacija); break;
                        case ResultTypeEnum.IntercellConnectionVoltage:
                            mainForm.tabCellmV.EditInsert_refresh_core(mem_lokacija); break;
                        case ResultTypeEnum.CellDensity:
                            mainForm.tabCellDensity.EditInsert_refresh_core(mem_lokacija); break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// True enables and false disables each chart. A chart is touched only if it has at least
        /// one area.
        /// </summary>
        public void disableChartEventsDurringTest(Boolean enable_disable)
        {

            if (this.chartV.ChartAreas.Count > 0)
            {
                this.chartV.Enabled = enable_disable;
            }
            if (this.chartV_line.ChartAreas.Count > 0)
            {
                this.chartV_line.Enabled = enable_disable;
            }
        }

        /// <summary>
        /// Selects all the text on entry so the first keystroke replaces the old value.
        /// </summary>
        private void numValueBVRMan_Enter(object sender, EventArgs e)
        {
            this.numValueBVRMan.Select(0, this.numValueBVRMan.Text.Length);
        }
        private void numCellBVRMan_Enter(object sender, EventArgs e)
        {
            this.numCellBVRMan.Select();
        }
        //promeni visine i sirine kolona u table viewu
        private void ChangeColumnsStyle(Int32 cellNumber)
        {
            // Grid columns come in triples: the first, the value (index % 3 == 1, coloured by
            // CellFormatting) and a hidden state code. Below 154 cells the columns take the grid's
            // fill mode; otherwise the two visible columns of each triple get a fixed 70 px.
            // Exceptions are rethrown, so refreshCellView's catch clears the grid.
            try
            {
                if (cellNumber < 154)
                {
                    (from DataGridViewColumn s in this.dgvVoltages.Columns select s).ToList().ForEach(s => s.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet);
                }
                else
                {
                    (from DataGridViewColumn r in this.dgvVoltages.Columns where r.Index % 3 == 0 select r).ToList().ForEach(s => s.FillWeight = 70.0f);
                    (from DataGridViewColumn r in this.dgvVoltages.Columns where r.Index % 3 == 0 select r).ToList().ForEach(s => s.Width = 70);

                    (from DataGridViewColumn r in this.dgvVoltages.Columns where r.Index % 3 == 1 select r).ToList().ForEach(s => s.FillWeight = 70.0f);
                    (from DataGridViewColumn r in this.dgvVoltages.Columns where r.Index % 3 == 1 select r).ToList().ForEach(s => s.Width = 70);
                }
                (from DataGridViewColumn r in this.dgvVoltages.Columns where r.Index % 3 == 2 select r).ToList().ForEach(s => s.Visible = false);
            }
            catch (Exception)
            {

                throw;
            }
        }
        private void ChangeRowsStyle()
        {
            // Both operands are integers, so this is integer division before the conversion.
            // Example: a 600 px grid with 24 rows gives 600 / 25 = 24, and the +1 leaves room for
            // an extra row.
            double rowHeightRaw = (this.dgvVoltages.Size.Height / (this.dgvVoltages.Rows.Count + 1));
            int rowHeight = Math.Max((int)Math.Floor(rowHeightRaw), 22); //Mono ne crta tekst u nizim redovima
            // Font size in pixels follows the row height: 20 to 39 gives 13.5 and 40 or more gives
            // 17.5. Example: a 1000 px grid with 19 rows gives a height of 50 and a font of 17.5
            // px.
            float fromHeight = (((rowHeight < 40) && (rowHeight >= 20)) ? 13.5f : ((rowHeight < 20) ? 10.5f : 17.5f));
            this.dgvVoltages.RowTemplate.Height = rowHeight;
            (from DataGridViewRow x in this.dgvVoltages.Rows select x).ToList().ForEach(x => x.Height = rowHeight);
            this.dgvVoltages.Font = new System.Drawing.Font("Microsoft Sans Serif", fromHeight, System.Drawing.GraphicsUnit.Pixel);
        }
        /// <summary>
        /// Colours only value columns, using the integer state in the hidden column to their right:
        /// OVERMAX, WARNING and CRITICAL take the colours from interface settings, and WITHINLIMITS
        /// or any other code gives white. DBNull values keep the default style. The state cell must
        /// hold a boxed int for the cast to succeed.
        /// </summary>
        private void dgvVoltages_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex % 3 != 1) { return; }
            if (e.Value == DBNull.Value) { return; }
            int valueOfState = (int)this.dgvVoltages.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value;
            DataGridViewCellStyle curr = e.CellStyle;
            curr.BackColor = valueOfState == (int)CriticalEnum.OVERMAX ? this.mainForm.testSettings._interfaceSettings.Overvalue_color :
                    (valueOfState == (int)CriticalEnum.WITHINLIMITS ? Color.White :
                   (valueOfState == (int)CriticalEnum.WARNING ? this.mainForm.testSettings._interfaceSettings.Warn_color :
                   (valueOfState == (int)CriticalEnum.CRITICAL ? this.mainForm.testSettings._interfaceSettings.Critical_color : Color.White)));
        }

        /// <summary>
        /// Enables each line-chart series whose list item is checked and disables the rest,
        /// matching them by name. A name with no matching series throws only inside its own
        /// iteration, so the other items are still applied.
        /// </summary>
        private void checkedListBox1_SelectedValueChanged_core()
        {
            foreach (object item in this.checkedListBox1.Items)
            {
                try
                {
                    String s1 = item.ToString();
                    if (this.checkedListBox1.CheckedItems.Contains(item))
                    {
                        this.chartV_line.Series[s1].Enabled = true;
                    }
                    else
                    {
                        this.chartV_line.Series[s1].Enabled = false;
                    }
                }
                catch
                {

                }
            }
        }

        private void checkedListBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            checkedListBox1_SelectedValueChanged_core();
        }


        /// <summary>
        /// This second pair of buttons jumps to the last scan; btnPreviousScan2 jumps to the first.
        /// </summary>
        private void btnNextScan2_Click(object sender, EventArgs e)
        {
            refreshScanView(navigationButton.last);
        }

        /// <summary>
        /// The line view spans all scans, so the single-scan edit panel is hidden there; the bar
        /// and table views show it.
        /// </summary>
        private void toolStripBtnLine_Click(object sender, EventArgs e)
        {
            toolStripBtnView_Click_core(this.toolStripBtnLine, this.toolStripBtnTable, this.toolStripBtnGraph
                                     , this.panelVline, this.panelVtable, this.panelVchart, false);
        }

        private void toolStripBtnGraph_Click(object sender, EventArgs e)
        {
            toolStripBtnView_Click_core(this.toolStripBtnGraph, this.toolStripBtnTable, this.toolStripBtnLine
                                    , this.panelVchart, this.panelVtable, this.panelVline, true);
        }

        private void toolStripBtnTable_Click(object sender, EventArgs e)
        {
            toolStripBtnView_Click_core(this.toolStripBtnTable, this.toolStripBtnGraph, this.toolStripBtnLine
                                    , this.panelVtable, this.panelVchart, this.panelVline, true);
        }

        private void btnPreviousScan2_Click(object sender, EventArgs e)
        {
            refreshScanView(navigationButton.first);
        }

        /// <summary>
        /// Updates the button states from the box value. Example with 10 tests: "1" disables back
        /// and enables next, while "10" enables back and disables next. Empty or non-numeric text
        /// makes the conversion throw, and the catch only clears the keystroke flag.
        /// </summary>
        private void tbCurrentScan_TextChanged(object sender, EventArgs e)
        {
            Int32 index = 0;
            try
            {
                index = Convert.ToInt32(tbCurrentScan.Text);


                List<Button> forBack = new List<Button> { btnPreviousScan, btnPreviousScan2 };
                List<Button> forNext = new List<Button> { btnNextScan, btnNextScan2 };
                if (index > 1)
                {
                    foreach (Button b1 in forBack)
                    {
                        b1.Enabled = true;
                    }
                }
                if (index == 1)
                {
                    foreach (Button b1 in forBack)
                    {
                        b1.Enabled = false;
                    }
                }
                if (index == mainForm.results.Tests.Count)
                {
                    foreach (Button b1 in forNext)
                    {
                        b1.Enabled = false;
                    }
                }
                if (index < mainForm.results.Tests.Count)
                {
                    foreach (Button b1 in forNext)
                    {
                        b1.Enabled = true;
                    }
                }
                // Typing "15" with 10 tests: "1" loads scan 1 first. Then "15" is out of range, so
                // the text is reset to "10". That re-enters this handler with the flag still set
                // and loads scan 10.
                if (_KeyPress)
                {
                    if (index >= 1 && index <= mainForm.results.Tests.Count)
                    {
                        // The flag is cleared before loading because refreshCellView writes this
                        // box. If that raises the handler again, it then only updates the buttons.
                        _KeyPress = false;
                        refreshCellView(index);
                    }
                    else
                    {
                        tbCurrentScan.Text = mainForm.results.Tests.Count.ToString();
                    }
                }
            }
            catch
            {
                _KeyPress = false;
            }
        }

        /// <summary>
        /// Lets only digits and control keys such as Backspace through. Other keys are swallowed
        /// and the flag is reset so they never count as a jump.
        /// </summary>
        private void tbCurrentScan_KeyPress(object sender, KeyPressEventArgs e)
        {
            _KeyPress = true;
            if (!(Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar)))
            {
                _KeyPress = false;
                e.Handled = true;
            }
        }

        private void btnNextScan_Click(object sender, EventArgs e)
        {
            refreshScanView(navigationButton.next);
        }

        private void btnPreviousScan_Click(object sender, EventArgs e)
        {
            refreshScanView(navigationButton.back);
        }

        /// <summary>
        /// Tooltip shows the value and cell number of the bar under the mouse. Outside a data point
        /// the cursor is reset to the default.
        /// </summary>
        private void chartV_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            if (chartV.ChartAreas.Count == 0) { return; }
            string mesto = "";
            switch (this.rtype)
            {
                case ResultTypeEnum.CellVoltage:
                    mesto = StringResources.Voltage; break;
                case ResultTypeEnum.CellTemperature:
                case ResultTypeEnum.AmbientTemperature:
                    mesto = StringResources.Temperature; break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    mesto = StringResources.InterVoltage; break;
                case ResultTypeEnum.CellDensity:
                    mesto = StringResources.SpecificGravity; break;
                default:
                    break;
            }

            int x = e.X;
            int y = e.Y;

            HitTestResult result = chartV.HitTest(x, y);
            if (result.ChartElementType == ChartElementType.DataPoint)
            {
                if (result.Series != null)
                {
                    // Active-cell flags are consulted only when their count equals the number of
                    // points, and are then indexed by the 1-based X value. Example: with 24 flags
                    // and 24 points, hovering X = 5 reads Active_cells[4], and false adds the
                    // disabled-cell line. With any other count the cell counts as active.
                    if (this.mainForm.testSettings.Active_cells.Count == result.Series.Points.Count ? this.mainForm.testSettings.Active_cells[((int)result.Series.Points[result.PointIndex].XValue) - 1] : true)
                    {
                        e.Text = mesto + ": " + result.Series.Points[result.PointIndex].YValues[0].ToString() +
                                    "\r\n" + StringResources.Cell + ": " + result.Series.Points[result.PointIndex].XValue.ToString();
                    }
                    else
                    {
                        e.Text = mesto + ": " + result.Series.Points[result.PointIndex].YValues[0].ToString() +
                                    "\r\n" + StringResources.Cell + ": " + result.Series.Points[result.PointIndex].XValue.ToString() + "\r\n" + StringResources.DisabledCell;
                    }
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A click on a bar highlights it, collects every scan's values and timestamps for rtype,
        /// and opens a maximized CellTrending window for that point. If the full constructor
        /// throws, the reduced constructor is used instead. With no collected values nothing opens,
        /// but the highlight remains.
        /// </summary>
        private void chart1_MouseClick(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.Click)
            {
                //reset
                p = null;

                // Check if user clicked on the columns in the chart.
                var result = chartV.HitTest(e.X, e.Y);
                // Only data-point hits in the first chart area count; clicks on axes, the legend
                // or empty space do nothing.
                if (result.ChartElementType == ChartElementType.DataPoint && result.ChartArea == chartV.ChartAreas[0])
                {
                    for (int i = 0; i < chartV.Series.Count; i++)
                    {
                        if (result.Series == chartV.Series[i])
                        {
                            p = chartV.Series[i].Points[result.PointIndex];

                        }
                    }

                    p.BackSecondaryColor = Color.White;
                    p.BackHatchStyle = ChartHatchStyle.Percent25;
                    p.BorderWidth = 2;



                    List<List<DateTime>> dateAndTime;
                    List<List<Double>> allValues = mainForm.results.getCellList(rtype, out dateAndTime);

                    if (allValues.Count > 0)
                    {
                        try
                        {
                            CellTrending cellTrend = new CellTrending(p, result.Series.Name, allValues, dateAndTime, rtype, this, mainForm.testSettings);
                            cellTrend.BringToFront();
                            cellTrend.WindowState = FormWindowState.Maximized;
                            cellTrend.Show();
                        }
                        catch
                        {
                            CellTrending cellTrend = new CellTrending(p, result.Series.Name, this);
                            cellTrend.BringToFront();
                            cellTrend.WindowState = FormWindowState.Maximized;
                            cellTrend.Show();
                        }
                    }
                }
            }
        }
        private void chart1_SelectionRangeChanged(Object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
        {
            Click = true;
        }

        private void chart1_SelectionRangeChanging(Object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
        {
            Click = false;
        }

        /// <summary>
        /// Tooltip for the line chart. The series name is shown as the scan, because
        /// chartLineIndSeries lists series by name. For density no label text is set, so the
        /// tooltip starts with ": ".
        /// </summary>
        private void chartV_line_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            if (chartV_line.ChartAreas.Count == 0) { return; }
            string format = "";
            switch (this.rtype)
            {
                case ResultTypeEnum.CellVoltage:
                    format = StringResources.Voltage; break;
                case ResultTypeEnum.CellTemperature:
                case ResultTypeEnum.AmbientTemperature:
                    format = StringResources.Temperature; break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    format = StringResources.InterVoltage; break;
                default:
                    break;
            }
            int x = e.X;
            int y = e.Y;

            HitTestResult result = chartV_line.HitTest(x, y);
            if (result.ChartElementType == ChartElementType.DataPoint)
            {
                if (result.Series != null)
                {
                    e.Text = format + ": " + result.Series.Points[result.PointIndex].YValues[0].ToString() +
                    "\r\n" + StringResources.Cell + ": " + result.Series.Points[result.PointIndex].XValue.ToString() +
                    "\r\n" + StringResources.Scan + ": " + result.Series.Name;
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// While the line view is visible, the statistics table and the other plain controls in the
        /// left panel, such as scan navigation, are hidden because they describe a single scan. The
        /// toolbar panel and any other TableLayoutPanel stay visible.
        /// </summary>
        private void panelVline_VisibleChanged(object sender, EventArgs e)
        {
            foreach (Control c1 in panelV_v.Controls)
            {
                if (c1 is TableLayoutPanel)
                {
                    if (c1.Name != tlpMins.Name)
                    {
                        c1.Visible = true;
                    }
                    c1.Visible = (c1.Name != tlpMins.Name ? true : !panelVline.Visible);
                }
                else if (c1 == flowLayoutPanelV)
                {
                    c1.Visible = true;
                }
                else
                {
                    c1.Visible = !panelVline.Visible;
                }
            }
        }

        /// <summary>
        /// A user toggle ticks or unticks every item and then applies the states to the series at
        /// once, since SetItemChecked alone does not enable or disable series. Toggles made by
        /// chartLineIndSeries are skipped through manual_change.
        /// </summary>
        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (!manual_change)
            {
                for (int i = 0; i < this.checkedListBox1.Items.Count; i++)
                {
                    this.checkedListBox1.SetItemChecked(i, this.cbSelectAll.Checked);
                }
                this.checkedListBox1_SelectedValueChanged_core();
            }
        }

        /// <summary>
        /// Only collapses the edit panel; nothing typed there is applied.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (expP_V.Expanded)
            {
                expP_V.Expanded = false;
            }
        }

        /// <summary>
        /// Row heights depend on the grid height, so they are recomputed on every resize.
        /// </summary>
        private void dgvVoltages_Resize(object sender, EventArgs e)
        {
            this.ChangeRowsStyle();
        }

        /// <summary>
        /// Releases the components container when disposing managed resources, then lets the base
        /// control release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree, applies the localized resources and wires every event handler
        /// used above. The edit panel starts collapsed with Edit selected, the cell number input
        /// has a minimum of 1 and starts at 1, and the grid is read-only with no row or column
        /// headers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabCellMeasurements));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelV_v = new System.Windows.Forms.Panel();
            this.gbScan = new System.Windows.Forms.GroupBox();
            this.btnNextScan2 = new System.Windows.Forms.Button();
            this.btnPreviousScan2 = new System.Windows.Forms.Button();
            this.tbCurrentScan = new System.Windows.Forms.TextBox();
            this.btnNextScan = new System.Windows.Forms.Button();
            this.btnPreviousScan = new System.Windows.Forms.Button();
            this.tlpMins = new System.Windows.Forms.TableLayoutPanel();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.tbMinV = new System.Windows.Forms.TextBox();
            this.tbMaxV = new System.Windows.Forms.TextBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblAvg = new System.Windows.Forms.Label();
            this.tbSumV = new System.Windows.Forms.TextBox();
            this.tbAvgV = new System.Windows.Forms.TextBox();
            this.lblStringVoltage = new System.Windows.Forms.Label();
            this.tbStringVoltage = new System.Windows.Forms.TextBox();
            this.lblAmbientTemperature = new System.Windows.Forms.Label();
            this.tbAmbientTemperature = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelV = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnGraph = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnTable = new System.Windows.Forms.ToolStripButton();
            this.panelVtable = new System.Windows.Forms.Panel();
            this.dgvVoltages = new System.Windows.Forms.DataGridView();
            this.panelVchart = new System.Windows.Forms.Panel();
            this.lblStusTesting = new System.Windows.Forms.Label();
            this.chartV = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panelVline = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.lblHyroLine = new System.Windows.Forms.Label();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.chartV_line = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.expP_V = new DevComponents.DotNetBar.ExpandablePanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.numValueBVRMan = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblNewValue = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.rbInsert = new System.Windows.Forms.RadioButton();
            this.rbEdit = new System.Windows.Forms.RadioButton();
            this.numCellBVRMan = new DevComponents.Editors.IntegerInput();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelV_v.SuspendLayout();
            this.gbScan.SuspendLayout();
            this.tlpMins.SuspendLayout();
            this.flowLayoutPanelV.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.panelVtable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVoltages)).BeginInit();
            this.panelVchart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartV)).BeginInit();
            this.panelVline.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartV_line)).BeginInit();
            this.expP_V.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numValueBVRMan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellBVRMan)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelV_v);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelVtable);
            this.splitContainer1.Panel2.Controls.Add(this.panelVchart);
            this.splitContainer1.Panel2.Controls.Add(this.panelVline);
            this.splitContainer1.Panel2.Controls.Add(this.expP_V);
            // 
            // panelV_v
            // 
            this.panelV_v.Controls.Add(this.gbScan);
            this.panelV_v.Controls.Add(this.tlpMins);
            this.panelV_v.Controls.Add(this.flowLayoutPanelV);
            resources.ApplyResources(this.panelV_v, "panelV_v");
            this.panelV_v.Name = "panelV_v";
            // 
            // gbScan
            // 
            this.gbScan.Controls.Add(this.btnNextScan2);
            this.gbScan.Controls.Add(this.btnPreviousScan2);
            this.gbScan.Controls.Add(this.tbCurrentScan);
            this.gbScan.Controls.Add(this.btnNextScan);
            this.gbScan.Controls.Add(this.btnPreviousScan);
            resources.ApplyResources(this.gbScan, "gbScan");
            this.gbScan.Name = "gbScan";
            this.gbScan.TabStop = false;
            // 
            // btnNextScan2
            // 
            this.btnNextScan2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnNextScan2, "btnNextScan2");
            this.btnNextScan2.Name = "btnNextScan2";
            this.btnNextScan2.UseVisualStyleBackColor = false;
            this.btnNextScan2.Click += new System.EventHandler(this.btnNextScan2_Click);
            // 
            // btnPreviousScan2
            // 
            this.btnPreviousScan2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnPreviousScan2, "btnPreviousScan2");
            this.btnPreviousScan2.Name = "btnPreviousScan2";
            this.btnPreviousScan2.UseVisualStyleBackColor = false;
            this.btnPreviousScan2.Click += new System.EventHandler(this.btnPreviousScan2_Click);
            // 
            // tbCurrentScan
            // 
            resources.ApplyResources(this.tbCurrentScan, "tbCurrentScan");
            this.tbCurrentScan.Name = "tbCurrentScan";
            this.tbCurrentScan.TextChanged += new System.EventHandler(this.tbCurrentScan_TextChanged);
            this.tbCurrentScan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCurrentScan_KeyPress);
            // 
            // btnNextScan
            // 
            this.btnNextScan.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnNextScan, "btnNextScan");
            this.btnNextScan.Name = "btnNextScan";
            this.btnNextScan.UseVisualStyleBackColor = false;
            this.btnNextScan.Click += new System.EventHandler(this.btnNextScan_Click);
            // 
            // btnPreviousScan
            // 
            this.btnPreviousScan.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnPreviousScan, "btnPreviousScan");
            this.btnPreviousScan.Name = "btnPreviousScan";
            this.btnPreviousScan.UseVisualStyleBackColor = false;
            this.btnPreviousScan.Click += new System.EventHandler(this.btnPreviousScan_Click);
            // 
            // tlpMins
            // 
            resources.ApplyResources(this.tlpMins, "tlpMins");
            this.tlpMins.Controls.Add(this.lblMin, 2, 0);
            this.tlpMins.Controls.Add(this.lblMax, 2, 1);
            this.tlpMins.Controls.Add(this.tbMinV, 3, 0);
            this.tlpMins.Controls.Add(this.tbMaxV, 3, 1);
            this.tlpMins.Controls.Add(this.lblTotal, 4, 0);
            this.tlpMins.Controls.Add(this.lblAvg, 4, 1);
            this.tlpMins.Controls.Add(this.tbSumV, 5, 0);
            this.tlpMins.Controls.Add(this.tbAvgV, 5, 1);
            this.tlpMins.Controls.Add(this.lblStringVoltage, 6, 1);
            this.tlpMins.Controls.Add(this.tbStringVoltage, 7, 1);
            this.tlpMins.Controls.Add(this.lblAmbientTemperature, 6, 0);
            this.tlpMins.Controls.Add(this.tbAmbientTemperature, 7, 0);
            this.tlpMins.Name = "tlpMins";
            // 
            // lblMin
            // 
            resources.ApplyResources(this.lblMin, "lblMin");
            this.lblMin.BackColor = System.Drawing.Color.Transparent;
            this.lblMin.Name = "lblMin";
            // 
            // lblMax
            // 
            resources.ApplyResources(this.lblMax, "lblMax");
            this.lblMax.BackColor = System.Drawing.Color.Transparent;
            this.lblMax.Name = "lblMax";
            // 
            // tbMinV
            // 
            resources.ApplyResources(this.tbMinV, "tbMinV");
            this.tbMinV.Name = "tbMinV";
            // 
            // tbMaxV
            // 
            resources.ApplyResources(this.tbMaxV, "tbMaxV");
            this.tbMaxV.Name = "tbMaxV";
            // 
            // lblTotal
            // 
            resources.ApplyResources(this.lblTotal, "lblTotal");
            this.lblTotal.Name = "lblTotal";
            // 
            // lblAvg
            // 
            resources.ApplyResources(this.lblAvg, "lblAvg");
            this.lblAvg.Name = "lblAvg";
            // 
            // tbSumV
            // 
            resources.ApplyResources(this.tbSumV, "tbSumV");
            this.tbSumV.Name = "tbSumV";
            // 
            // tbAvgV
            // 
            this.tbAvgV.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.tbAvgV, "tbAvgV");
            this.tbAvgV.Name = "tbAvgV";
            // 
            // lblStringVoltage
            // 
            resources.ApplyResources(this.lblStringVoltage, "lblStringVoltage");
            this.lblStringVoltage.BackColor = System.Drawing.Color.Transparent;
            this.lblStringVoltage.Name = "lblStringVoltage";
            // 
            // tbStringVoltage
            // 
            resources.ApplyResources(this.tbStringVoltage, "tbStringVoltage");
            this.tbStringVoltage.Name = "tbStringVoltage";
            // 
            // lblAmbientTemperature
            // 
            resources.ApplyResources(this.lblAmbientTemperature, "lblAmbientTemperature");
            this.lblAmbientTemperature.BackColor = System.Drawing.Color.Transparent;
            this.lblAmbientTemperature.Name = "lblAmbientTemperature";
            // 
            // tbAmbientTemperature
            // 
            resources.ApplyResources(this.tbAmbientTemperature, "tbAmbientTemperature");
            this.tbAmbientTemperature.Name = "tbAmbientTemperature";
            // 
            // flowLayoutPanelV
            // 
            resources.ApplyResources(this.flowLayoutPanelV, "flowLayoutPanelV");
            this.flowLayoutPanelV.Controls.Add(this.toolStrip3);
            this.flowLayoutPanelV.Name = "flowLayoutPanelV";
            // 
            // toolStrip3
            // 
            this.toolStrip3.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnLine,
            this.toolStripBtnGraph,
            this.toolStripBtnTable});
            resources.ApplyResources(this.toolStrip3, "toolStrip3");
            this.toolStrip3.Name = "toolStrip3";
            // 
            // toolStripBtnLine
            // 
            this.toolStripBtnLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripBtnLine, "toolStripBtnLine");
            this.toolStripBtnLine.Name = "toolStripBtnLine";
            this.toolStripBtnLine.Click += new System.EventHandler(this.toolStripBtnLine_Click);
            // 
            // toolStripBtnGraph
            // 
            resources.ApplyResources(this.toolStripBtnGraph, "toolStripBtnGraph");
            this.toolStripBtnGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnGraph.Name = "toolStripBtnGraph";
            this.toolStripBtnGraph.Click += new System.EventHandler(this.toolStripBtnGraph_Click);
            // 
            // toolStripBtnTable
            // 
            resources.ApplyResources(this.toolStripBtnTable, "toolStripBtnTable");
            this.toolStripBtnTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnTable.Name = "toolStripBtnTable";
            this.toolStripBtnTable.Click += new System.EventHandler(this.toolStripBtnTable_Click);
            // 
            // panelVtable
            // 
            this.panelVtable.Controls.Add(this.dgvVoltages);
            resources.ApplyResources(this.panelVtable, "panelVtable");
            this.panelVtable.Name = "panelVtable";
            // 
            // dgvVoltages
            // 
            this.dgvVoltages.AllowUserToAddRows = false;
            this.dgvVoltages.AllowUserToDeleteRows = false;
            this.dgvVoltages.AllowUserToResizeColumns = false;
            this.dgvVoltages.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvVoltages, "dgvVoltages");
            this.dgvVoltages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVoltages.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvVoltages.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvVoltages.GridColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgvVoltages.Name = "dgvVoltages";
            this.dgvVoltages.ReadOnly = true;
            this.dgvVoltages.RowHeadersVisible = false;
            this.dgvVoltages.RowTemplate.DividerHeight = 1;
            this.dgvVoltages.RowTemplate.ReadOnly = true;
            this.dgvVoltages.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvVoltages.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvVoltages_CellFormatting);
            this.dgvVoltages.Resize += new System.EventHandler(this.dgvVoltages_Resize);
            // 
            // panelVchart
            // 
            this.panelVchart.Controls.Add(this.lblStusTesting);
            this.panelVchart.Controls.Add(this.chartV);
            resources.ApplyResources(this.panelVchart, "panelVchart");
            this.panelVchart.Name = "panelVchart";
            // 
            // lblStusTesting
            // 
            resources.ApplyResources(this.lblStusTesting, "lblStusTesting");
            this.lblStusTesting.ForeColor = System.Drawing.Color.Gray;
            this.lblStusTesting.Name = "lblStusTesting";
            // 
            // chartV
            // 
            chartArea3.Name = "ChartArea1";
            this.chartV.ChartAreas.Add(chartArea3);
            resources.ApplyResources(this.chartV, "chartV");
            this.chartV.Name = "chartV";
            this.chartV.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Pastel;
            this.chartV.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.chartV_GetToolTipText);
            this.chartV.SelectionRangeChanging += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(this.chart1_SelectionRangeChanging);
            this.chartV.SelectionRangeChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(this.chart1_SelectionRangeChanged);
            this.chartV.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseClick);
            // 
            // panelVline
            // 
            resources.ApplyResources(this.panelVline, "panelVline");
            this.panelVline.Controls.Add(this.panel1);
            this.panelVline.Controls.Add(this.chartV_line);
            this.panelVline.Name = "panelVline";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkedListBox1);
            this.panel1.Controls.Add(this.lblHyroLine);
            this.panel1.Controls.Add(this.cbSelectAll);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // checkedListBox1
            // 
            resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.SelectedValueChanged += new System.EventHandler(this.checkedListBox1_SelectedValueChanged);
            // 
            // lblHyroLine
            // 
            resources.ApplyResources(this.lblHyroLine, "lblHyroLine");
            this.lblHyroLine.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblHyroLine.Name = "lblHyroLine";
            // 
            // cbSelectAll
            // 
            resources.ApplyResources(this.cbSelectAll, "cbSelectAll");
            this.cbSelectAll.Checked = true;
            this.cbSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // chartV_line
            // 
            resources.ApplyResources(this.chartV_line, "chartV_line");
            chartArea4.Name = "ChartArea1";
            this.chartV_line.ChartAreas.Add(chartArea4);
            this.chartV_line.Name = "chartV_line";
            this.chartV_line.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Pastel;
            this.chartV_line.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.chartV_line_GetToolTipText);
            // 
            // expP_V
            // 
            this.expP_V.CanvasColor = System.Drawing.SystemColors.Control;
            this.expP_V.CollapseDirection = DevComponents.DotNetBar.eCollapseDirection.TopToBottom;
            this.expP_V.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expP_V.Controls.Add(this.btnCancel);
            this.expP_V.Controls.Add(this.btnConfirm);
            this.expP_V.Controls.Add(this.numValueBVRMan);
            this.expP_V.Controls.Add(this.lblNewValue);
            this.expP_V.Controls.Add(this.label29);
            this.expP_V.Controls.Add(this.rbInsert);
            this.expP_V.Controls.Add(this.rbEdit);
            this.expP_V.Controls.Add(this.numCellBVRMan);
            resources.ApplyResources(this.expP_V, "expP_V");
            this.expP_V.ExpandButtonAlignment = DevComponents.DotNetBar.eTitleButtonAlignment.Left;
            this.expP_V.Expanded = false;
            this.expP_V.ExpandedBounds = new System.Drawing.Rectangle(0, 0, 226, 214);
            this.expP_V.ExpandOnTitleClick = true;
            this.expP_V.Name = "expP_V";
            this.expP_V.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expP_V.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.expP_V.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expP_V.Style.GradientAngle = 90;
            this.expP_V.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expP_V.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.expP_V.TitleStyle.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.expP_V.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expP_V.TitleStyle.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.expP_V.TitleStyle.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.expP_V.TitleStyle.GradientAngle = 90;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // numValueBVRMan
            // 
            this.numValueBVRMan.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.numValueBVRMan.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ArrowKeys | NationalInstruments.UI.NumericEditInteractionModes.Text;
            resources.ApplyResources(this.numValueBVRMan, "numValueBVRMan");
            this.numValueBVRMan.Name = "numValueBVRMan";
            this.numValueBVRMan.Enter += new System.EventHandler(this.numValueBVRMan_Enter);
            // 
            // lblNewValue
            // 
            resources.ApplyResources(this.lblNewValue, "lblNewValue");
            this.lblNewValue.Name = "lblNewValue";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // rbInsert
            // 
            resources.ApplyResources(this.rbInsert, "rbInsert");
            this.rbInsert.Name = "rbInsert";
            this.rbInsert.UseVisualStyleBackColor = true;
            // 
            // rbEdit
            // 
            resources.ApplyResources(this.rbEdit, "rbEdit");
            this.rbEdit.Checked = true;
            this.rbEdit.Name = "rbEdit";
            this.rbEdit.TabStop = true;
            this.rbEdit.UseVisualStyleBackColor = true;
            // 
            // numCellBVRMan
            // 
            this.numCellBVRMan.BackgroundStyle.BorderColor = System.Drawing.Color.Silver;
            this.numCellBVRMan.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numCellBVRMan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numCellBVRMan.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numCellBVRMan.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            resources.ApplyResources(this.numCellBVRMan, "numCellBVRMan");
            this.numCellBVRMan.MinValue = 1;
            this.numCellBVRMan.Name = "numCellBVRMan";
            this.numCellBVRMan.Value = 1;
            // 
            // TabCellMeasurements
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "TabCellMeasurements";
            resources.ApplyResources(this, "$this");
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelV_v.ResumeLayout(false);
            this.gbScan.ResumeLayout(false);
            this.gbScan.PerformLayout();
            this.tlpMins.ResumeLayout(false);
            this.tlpMins.PerformLayout();
            this.flowLayoutPanelV.ResumeLayout(false);
            this.flowLayoutPanelV.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.panelVtable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVoltages)).EndInit();
            this.panelVchart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartV)).EndInit();
            this.panelVline.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartV_line)).EndInit();
            this.expP_V.ResumeLayout(false);
            this.expP_V.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numValueBVRMan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellBVRMan)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
