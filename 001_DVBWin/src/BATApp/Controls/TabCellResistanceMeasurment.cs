/*
 * A WinForms tab that shows per-cell measurements (voltage, temperature, resistance or
 * conductance, chosen by rtype) for one test at a time, as a value grid, a per-cell bar chart with
 * limit lines, and a line chart comparing all tests. The host form first calls setFields, then
 * ShowIBARCellSamples to fill the test combo and the line chart; picking a test in cbActiveTest
 * runs RefreshCellView, which rebinds the grid, the min/max/avg/sum boxes and the bar chart, and
 * then refreshes the critical tables on the host. Data is read from and edited through
 * mainForm.results, so every path needs mainForm set. The manual edit/insert panel writes a single
 * cell, recomputes reference-based values and then calls EditInsert_refresh_core on this tab and,
 * after an insert, on the sibling tabs. Limit colours set while the bar chart is built are later
 * read by the grid's cell formatting.
 */
namespace ZALRINIA.Aplikacija.BATApp.Controls {
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Drawing;
  using System.Linq;
  using System.Resources;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Windows.Forms;
  using System.Windows.Forms.DataVisualization.Charting;
  using DevComponents.DotNetBar.Controls;
  using ZALRINIA.Aplikacija.BATApp.MiniForms;
  using ZALRINIA.Aplikacija.BATApp.ResultExport;
  using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
  using ZALRINIA.Aplikacija.BATApp.Resources;
  using Settings2 = global::CommonLayer.Database.ResultExport.Settings2;
  using System.Globalization;

  public partial class TabCellResistanceMeasurment : UserControl {
    /// <summary>
    /// Host form; assigned by setFields and dereferenced by almost every method, so setFields must
    /// run before any refresh or event handler.
    /// </summary>
    public BATViewer mainForm;
    /// <summary>
    /// Measurement kind this tab shows; it picks labels, units, limits, colours and which value
    /// each cell reports.
    /// </summary>
    public ResultTypeEnum rtype;
    private IBARSettings settings;
    /// <summary>
    /// Gate for opening the trend window on a bar click: chart1 sets it false while a selection
    /// range is being dragged and true again when the drag ends.
    /// </summary>
    private bool Click = true;
    private ChartArea chartArea;
    private ChartArea chartAreaLine;
    /// <summary>
    /// True while chartLineIndSeries rewrites the checklist, so cbSelectAll_CheckedChanged skips
    /// its own re-check and series toggling during that time.
    /// </summary>
    bool manual_change = false; //ruch kod cekboksova
    /// <summary>
    /// Last bar clicked in the histogram; reset to null on each click and handed to the trend
    /// window.
    /// </summary>
    public DataPoint p = null;
    /// <summary>
    /// Grid and strip-line colours; they are assigned only in ChartInitial, so until the bar chart
    /// has been built once they hold the default empty colour.
    /// </summary>
    private Color critical;
    private Color warning;
    private Color overvalue;

    public TabCellResistanceMeasurment() {
      InitializeComponent();
    }

    /// <summary>
    /// Casts container to BATViewer; any other form leaves mainForm null. The settings button is
    /// shown only for resistance and conductance, the two kinds that toolStripButton1_Click can
    /// recompute.
    /// </summary>
    public void setFields(Form container, ResultTypeEnum type) {
      mainForm = container as BATViewer;
      rtype = type;
      setLabelsForType();

      if (type == ResultTypeEnum.Resistance ||
          type == ResultTypeEnum.Conductance) {
        tsbSettings.Visible = true;
      } else {
        tsbSettings.Visible = false;
      }
    }

    /// <summary>
    /// Builds one entry per test from its ordinal number; the combo index is later used directly as
    /// an index into the results' test list, so both lists must stay in the same order.
    /// </summary>
    public void UpdateTestList(List<TestIBAR> tests) {
      List<string> tests_teksts = new List<string>();
      foreach (TestIBAR test in tests) {
        tests_teksts.Add(StringResources.Test + " " + test.OrdinalNumber);
      }

      cbActiveTest.DataSource = tests_teksts;
    }

    /// <summary>
    /// Labels are localised per kind, and the unit is appended to lblNewValue's existing text
    /// rather than replacing it. Temperature hides the total row, since a sum of temperatures is
    /// not shown.
    /// </summary>
    private void setLabelsForType() {
      switch (rtype) {
        case ResultTypeEnum.Temperature:
          lblMin.Text = TabCellResources.MinT;
          lblMax.Text = TabCellResources.MaxT;
          lblAvg.Text = TabCellResources.AvgT;
          lblTotal.Text = TabCellResources.TotT;
          lblNewValue.Text += " " + TabCellResources._C;
          lblTotal.Visible = false;
          tbSum.Visible = false;
          break;

        case ResultTypeEnum.Resistance:
          lblMin.Text = TabCellResources.MinR;
          lblMax.Text = TabCellResources.MaxR;
          lblAvg.Text = TabCellResources.AvgR;
          lblTotal.Text = TabCellResources.TotR;
          lblNewValue.Text += " [mΩ]";
          break;

        case ResultTypeEnum.Voltage:
          lblMin.Text = TabCellResources.MinV;
          lblMax.Text = TabCellResources.MaxV;
          lblAvg.Text = TabCellResources.AvgV;
          lblTotal.Text = TabCellResources.TotV;
          lblNewValue.Text += " " + TabCellResources._mV;
          break;

        case ResultTypeEnum.Conductance:
          lblMin.Text = TabCellResources.MinG;
          lblMax.Text = TabCellResources.MaxG;
          lblAvg.Text = TabCellResources.AvgG;
          lblTotal.Text = TabCellResources.TotG;
          lblNewValue.Text += " " + TabCellResources._S;
          break;
      }
    }

    /// <summary>
    /// Refreshes everything tied to one test: the value grid, the statistics boxes and the bar
    /// chart. index is a position in the results' test list, as held by cbActiveTest.
    /// </summary>
    public void RefreshCellView(int index) {
      TestIBAR _this_test = mainForm.results.GetIBARTest(index);

      Series current_series = _this_test.getSeries(rtype,
                                                         mainForm.testSettings,
                                                         _this_test.OrdinalNumber.ToString());

      //tabele
      try {
        // Below 220 cells the columns are stretched to fill the grid; at 220 or more they keep
        // fixed widths set in ChangeColumnsStyle so the grid can scroll instead of squeezing.
        dgvIBARValues.AutoSizeColumnsMode = _this_test.Cells.Count < 220
                                              ? DataGridViewAutoSizeColumnsMode.Fill
                                              : DataGridViewAutoSizeColumnsMode.None;
        // The table is read as triples of columns: the second column of each triple holds the
        // displayed value and the third a warning level used by dgvIBARValues_CellFormatting.
        dgvIBARValues.DataSource = _this_test.getValueTable(rtype, mainForm.testSettings);

        ChangeColumnsStyle(_this_test.Cells.Count);
        ChangeRowsStyle();

      }
      catch (Exception) {
        dgvIBARValues.DataSource = null;
      }
      //celije statistika
      RefreshCellValues(_this_test.Cells);

      //hist
      ChartIndSeries(current_series);
    }

    private void ChartInitial() {
      String strChartTitle = "";
      double max_limit = 0,
             min_limit = 0,
             war_limit = 0;
      String min_title = "",
             max_title = "";

      switch (rtype) {
        case ResultTypeEnum.Voltage:
          strChartTitle = "chartV";
          min_title = StringResources.Min;
          max_title = StringResources.Max;

          max_limit = mainForm.testSettings._interfaceSettings.Min_voltage;
          min_limit = mainForm.testSettings._interfaceSettings.Max_voltage;

          war_limit = mainForm.testSettings._interfaceSettings.Warn_voltage;

          overvalue = Color.RoyalBlue;
          critical = Color.Red;
          warning = Color.Gold;
          break;

        case ResultTypeEnum.Temperature:
          strChartTitle = "chartT";
          max_title = StringResources.Min;
          min_title = StringResources.Max;

          max_limit = mainForm.testSettings._interfaceSettings.Max_temperature;
          min_limit = mainForm.testSettings._interfaceSettings.Min_temperature;

          war_limit = mainForm.testSettings._interfaceSettings.Warn_temperature;

          critical = Color.Red;
          overvalue = Color.RoyalBlue;
          warning = Color.Gold;
          break;

        case ResultTypeEnum.Resistance:
          strChartTitle = "chartR";
          min_title = StringResources.Warning;
          max_title = StringResources.Fail;

          max_limit = mainForm.testSettings.Cell_resistanceWarn;
          min_limit = mainForm.testSettings.Cell_resistanceFail;

          // The warning line is drawn 0.01 below the configured warning value; e.g. a setting of
          // 0.25 puts the line at 0.24.
          war_limit = mainForm.testSettings._interfaceSettings.Warn_resistance - 0.01;
          critical = Color.Red;
          warning = Color.Gold;
          overvalue = Color.Red;
          break;

        case ResultTypeEnum.Conductance:
          strChartTitle = "chartG";
          min_title = StringResources.Warning;
          max_title = StringResources.Fail;

          max_limit = mainForm.testSettings.Cell_conductanceWarn;
          min_limit = mainForm.testSettings.Cell_conductanceFail;

          war_limit = mainForm.testSettings._interfaceSettings.Warn_conductance - 0.01;
          critical = Color.Red;
          warning = Color.Gold;
          overvalue = Color.Red;
          break;
      }

      // Clearing first keeps exactly one area, so every later ChartAreas[0] refers to the area
      // created here.
      chartHistogram.ChartAreas.Clear();
      chartArea = new ChartArea(strChartTitle);
      chartHistogram.ChartAreas.Add(chartArea);

      //Omogući zumiranje
      chartHistogram.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
      chartHistogram.ChartAreas[0].AxisX.ScaleView.Zoomable = true;

      // Resistance draws its upper line in gold; the other kinds draw it in red.
      Color max_color = rtype == ResultTypeEnum.Resistance ? Color.Gold : Color.Red;

      chartHistogram.ChartAreas[0].AxisY.StripLines.Add(new StripLine());

      chartHistogram.ChartAreas[0].AxisY.StripLines[0].BorderColor = overvalue;
      chartHistogram.ChartAreas[0].AxisY.StripLines[0].ForeColor = overvalue;
      chartHistogram.ChartAreas[0].AxisY.StripLines[0].BorderWidth = 2;
      // With StripWidth and Interval both 0, each strip line draws once, as a single line at
      // IntervalOffset rather than a repeating band.
      chartHistogram.ChartAreas[0].AxisY.StripLines[0].StripWidth = 0;
      chartHistogram.ChartAreas[0].AxisY.StripLines[0].BorderDashStyle = ChartDashStyle.Dash;
      chartHistogram.ChartAreas[0].AxisY.StripLines[0].TextAlignment = StringAlignment.Near;
      chartHistogram.ChartAreas[0].AxisY.StripLines[0].TextLineAlignment = StringAlignment.Far;
      chartHistogram.ChartAreas[0].AxisY.StripLines[0].Interval = 0;
      chartHistogram.ChartAreas[0].AxisY.StripLines[0].IntervalOffset = min_limit;
      chartHistogram.ChartAreas[0].AxisY.StripLines[0].Text = max_title;
      chartHistogram.ChartAreas[0].AxisY.StripLines[0].Font = new Font(FontFamily.GenericSansSerif, 10,
                                                                             FontStyle.Bold);

      chartHistogram.ChartAreas[0].AxisY.StripLines.Add(new StripLine());

      //Crvena
      chartHistogram.ChartAreas[0].AxisY.StripLines[1].Interval = 0;
      chartHistogram.ChartAreas[0].AxisY.StripLines[1].IntervalOffset = max_limit;
      chartHistogram.ChartAreas[0].AxisY.StripLines[1].BorderWidth = 2;
      chartHistogram.ChartAreas[0].AxisY.StripLines[1].BorderColor = max_color;
      chartHistogram.ChartAreas[0].AxisY.StripLines[1].ForeColor = max_color;
      chartHistogram.ChartAreas[0].AxisY.StripLines[1].StripWidth = 0;
      chartHistogram.ChartAreas[0].AxisY.StripLines[1].BorderDashStyle = ChartDashStyle.Dash;
      chartHistogram.ChartAreas[0].AxisY.StripLines[1].TextAlignment = StringAlignment.Far;
      chartHistogram.ChartAreas[0].AxisY.StripLines[1].TextLineAlignment = StringAlignment.Near;
      chartHistogram.ChartAreas[0].AxisY.StripLines[1].Text = min_title;
      chartHistogram.ChartAreas[0].AxisY.StripLines[1].Font = new Font(FontFamily.GenericSansSerif, 10,
                                                                             FontStyle.Bold);

      // The warning line goes in slot 2 only when this test passes; with no warning line, indexes
      // 0 and 1 are the only strip lines.
      if (mainForm.testSettings.Warning_limits && rtype != ResultTypeEnum.Resistance) {
        chartHistogram.ChartAreas[0].AxisY.StripLines.Add(new StripLine());
        //Narancasta        
        chartHistogram.ChartAreas[0].AxisY.StripLines[2].Interval = 0;
        chartHistogram.ChartAreas[0].AxisY.StripLines[2].IntervalOffset = war_limit;
        chartHistogram.ChartAreas[0].AxisY.StripLines[2].BorderColor = warning;
        chartHistogram.ChartAreas[0].AxisY.StripLines[2].ForeColor = warning;
        chartHistogram.ChartAreas[0].AxisY.StripLines[2].StripWidth = 0;
        chartHistogram.ChartAreas[0].AxisY.StripLines[2].BorderDashStyle = ChartDashStyle.Solid;
        chartHistogram.ChartAreas[0].AxisY.StripLines[2].TextAlignment = StringAlignment.Far;
        chartHistogram.ChartAreas[0].AxisY.StripLines[2].TextLineAlignment = StringAlignment.Far;
        chartHistogram.ChartAreas[0].AxisY.StripLines[2].Text = StringResources.Warning;
        chartHistogram.ChartAreas[0].AxisY.StripLines[2].Font = new Font(FontFamily.GenericSansSerif, 10,
                                                                               FontStyle.Bold);
      }

      // One tick per cell number, starting from 0, so bar N sits on tick N.
      chartHistogram.ChartAreas[0].AxisX.Interval = 1;
      chartHistogram.ChartAreas[0].AxisX.Minimum = 0;

      // Hidden until ChartIndSeries has loaded a series and sets it visible again.
      chartArea.Visible = false;
    }

    /// <summary>
    /// Shows one test's series as the bar chart. The area is rebuilt on every call, because
    /// chartArea is reset to null just before the check. The Y maximum is the largest value plus 1,
    /// raised to the fail or limit threshold plus 10 when it would otherwise fall below that
    /// threshold, so the limit line stays in view. Example: largest value 2.3 and resistance fail
    /// at 5 gives 3.3, which is below 5, so the maximum becomes 15.
    /// </summary>
    private void ChartIndSeries(Series s) {
      double treshold_value = 0;
      switch (rtype) {
        case ResultTypeEnum.Voltage:
          treshold_value = mainForm.testSettings._interfaceSettings.Max_voltage; //postavljamo da je izgled kao da nema vec u tom slucaju
          break;

        case ResultTypeEnum.Temperature:
          treshold_value = mainForm.testSettings._interfaceSettings.Min_temperature;
          break;

        case ResultTypeEnum.Resistance:
          treshold_value = mainForm.testSettings.Cell_resistanceFail;
          break;

        case ResultTypeEnum.Conductance:
          treshold_value = mainForm.testSettings.Cell_conductanceFail;
          break;
      }

      try {
        String y_title = "";
        const double y_gap = 1;

        // The "testing" label is shown when the series has no points.
        if (s.Points.Count > 0) {
          lblStusTesting.Visible = false;
        }
        else {
          lblStusTesting.Visible = true;
        }

        chartArea = null;
        if (chartArea == null) {
          ChartInitial();
        }

        switch (rtype) {
          case ResultTypeEnum.Voltage:
            y_title = StringResources.VoltageV;
            break;

          case ResultTypeEnum.Temperature:
            y_title = StringResources.TemperatureC;
            break;

          case ResultTypeEnum.Resistance:
            y_title = StringResources.ResistanceDeviation;
            break;

          case ResultTypeEnum.Conductance:
            y_title = StringResources.ConductanceDeviation;
            break;
        }

        chartArea.Visible = true;

        chartHistogram.ChartAreas[0].AxisX.Maximum = s.Points.Count + 1;

        // Old series are disabled before the collection is cleared, and the new one is added and
        // enabled by name, so only the current test is drawn.
        foreach (var item in chartHistogram.Series) {
          item.Enabled = false;
        }
        chartHistogram.Series.Clear();
        chartHistogram.Series.Add(s);
        chartHistogram.Series[s.Name].Enabled = true;

        // On an empty series Max throws, and the empty catch below skips the rest of the axis
        // setup, leaving only the label visible.
        int max_x = s.Points.Select(o => (int)o.XValue).ToList().Max();
        double max_y = s.Points.Select(o => o.YValues[0]).ToList().Max(),
               min_y = s.Points.Select(o => o.YValues[0]).ToList().Min();

        if (Math.Abs(max_y - min_y) < 1) {
          min_y = 0;
        }
        double interval = Math.Round(Math.Abs((max_y + y_gap) - min_y) / 5, 2);
        if (interval >= 1) {
          interval = (int)interval;
        }

        chartHistogram.ChartAreas[0].AxisY.Maximum = max_y + y_gap;

        // Long tests are shown 101 cells at a time. The view jumps to the window holding the
        // highest cell number; e.g. max_x 250 gives floor(250/101) = 2 and a start position of
        // 2*101+1 = 203.
        const int max_x_per_window = 101;

        if (chartHistogram.ChartAreas[0].AxisX.Maximum > max_x_per_window) {
          chartHistogram.ChartAreas[0].AxisX.ScaleView.Zoom(0, max_x_per_window);

          //moveview to max_x
          var q = Math.Floor((double)max_x / max_x_per_window);
          chartHistogram.ChartAreas[0].AxisX.ScaleView.Position = ((q * max_x_per_window) + 1);
        }

        chartHistogram.ChartAreas[0].AxisX.Title = StringResources.CellGroupNumber;
        chartHistogram.ChartAreas[0].AxisY.Title = y_title;
        chartHistogram.ChartAreas[0].AxisX.TitleFont = new Font("Arial", 10);
        chartHistogram.ChartAreas[0].AxisY.TitleFont = new Font("Arial", 10);

        // Both cursors start at half the axis span, e.g. AxisX 0 to 251 puts CursorX at 125.5. A
        // line width of 0 hides them while still allowing range selection for zooming.
        double x_position_cursor = ((chartHistogram.ChartAreas[0].AxisX.Maximum
                             - chartHistogram.ChartAreas[0].AxisX.Minimum) / 2),
               y_position_cursor = ((chartHistogram.ChartAreas[0].AxisY.Maximum
                             - chartHistogram.ChartAreas[0].AxisY.Minimum) / 2);

        chartHistogram.ChartAreas[0].CursorX.IsUserEnabled = true;
        chartHistogram.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
        chartHistogram.ChartAreas[0].CursorX.Position = x_position_cursor;
        chartHistogram.ChartAreas[0].CursorX.LineWidth = 0;
        chartHistogram.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
        chartHistogram.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;

        chartHistogram.ChartAreas[0].CursorY.IsUserEnabled = true;
        chartHistogram.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
        chartHistogram.ChartAreas[0].CursorY.Position = y_position_cursor;
        chartHistogram.ChartAreas[0].CursorY.LineWidth = 0;
        chartHistogram.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
        chartHistogram.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = true;

        // Compared after the +1 gap has been applied to AxisY.Maximum, so a threshold just above
        // the data still lifts the axis.
        if (chartHistogram.ChartAreas[0].AxisY.Maximum < treshold_value) {
          chartHistogram.ChartAreas[0].AxisY.Maximum = treshold_value + 10;
        }

        chartHistogram.Show();
      }
      catch { }
    }

    /// <summary>
    /// Builds the line chart's single area and its bottom legend. It runs only while chartAreaLine
    /// is null, which keeps the legend from being added twice.
    /// </summary>
    private void ChartAreaLineInitial_core() {
      String strChartTitle = "";
      switch (rtype) {
        case ResultTypeEnum.Voltage:
          strChartTitle = "ChartV";
          break;

        case ResultTypeEnum.Temperature:
          strChartTitle = "ChartT";
          break;

        case ResultTypeEnum.Resistance:
          strChartTitle = "ChartR";
          break;

        case ResultTypeEnum.Conductance:
          strChartTitle = "ChartG";
          break;
      }

      chart_line.ChartAreas.Clear();
      chartAreaLine = new ChartArea(strChartTitle);
      chart_line.ChartAreas.Add(chartAreaLine);

      //Omogući zumiranje
      chart_line.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
      chart_line.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
      chart_line.ChartAreas[0].AxisX.Minimum = 0;

      //Maknut nulu da se enablea decimal
      chart_line.ChartAreas[0].AxisY.IsStartedFromZero = false;

      chart_line.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.LightGray;
      chart_line.ChartAreas[0].AxisX.MinorGrid.LineColor = Color.LightGray;
      chart_line.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.LightGray;
      chart_line.ChartAreas[0].AxisY.MinorGrid.LineColor = Color.LightGray;

      //legend
      Legend l = new Legend();
      l.Alignment = StringAlignment.Center;
      l.Docking = Docking.Bottom;
      l.Name = "Legend1";
      l.MaximumAutoSize = 100;
      chart_line.Legends.Add(l);

      //hide until table is filled
      chartAreaLine.Visible = false;
    }

    /// <summary>
    /// Entry point used by the host to load all tests: it fills the test combo, then draws one line
    /// per series.
    /// </summary>
    public void ShowIBARCellSamples(List<TestIBAR> testsIbar, List<Series> series) {
      //table
      UpdateTestList(testsIbar);

      //chart_line
      chartLineIndSeries(series);
    }

    /// <summary>
    /// The combo index is used directly as an index into IbarTests.
    /// </summary>
    private void UpdateDateTime(int test) {
      tbDateTime.Text = mainForm.results.IbarTests[test].TestDateTime.ToString("yyyy/MM/dd HH:mm:ss");
    }

    /// <summary>
    /// Draws every series on the line chart and syncs the checklist by position: existing items are
    /// renamed and checked, and missing ones are added checked. The X maximum is the longest
    /// series' point count plus 1. An empty list makes Max throw, which is shown in a message box.
    /// </summary>
    private void chartLineIndSeries(List<Series> series) {
      try {
        String y_title = "";
        if (chartAreaLine == null) {
          ChartAreaLineInitial_core();
        }

        switch (rtype) {
          case ResultTypeEnum.Voltage:
            y_title = StringResources.VoltageV;
            break;

          case ResultTypeEnum.Temperature:
            y_title = StringResources.TemperatureC;
            break;

          case ResultTypeEnum.Resistance:
            y_title = StringResources.ResistancemOhm;
            break;

          case ResultTypeEnum.Conductance:
            y_title = StringResources.ConductanceS;
            break;
        }

        chartAreaLine.Visible = true;

        chart_line.ChartAreas[0].AxisX.Maximum = series.Select(a => a.Points.Count).Max() + 1;

        chart_line.Series.Clear();

        int br = 0;
        foreach (Series s in series) {
          // Set per series so that setting cbSelectAll.Checked below does not fire a re-check of
          // every item while the list is half rebuilt.
          manual_change = true;
          br++;
          chart_line.Series.Add(s);
          //staff about checkboxes
          if (checkedListBox1.Items.Count >= br) {
            checkedListBox1.Items[br - 1] = s.Name;
            checkedListBox1.SetItemChecked(br - 1, true);
          }
          else {
            checkedListBox1.Items.Add(s.Name, true);
          }
          cbSelectAll.Checked = true;

          chart_line.Series[s.Name].BorderWidth = 2;
          chart_line.Series[s.Name].BorderDashStyle = ChartDashStyle.Solid;
          chart_line.Series[s.Name].MarkerStyle = MarkerStyle.Cross;
          manual_change = false;
        }

        chart_line.ChartAreas[0].AxisX.Title = StringResources.CellGroup;
        chart_line.ChartAreas[0].AxisY.Title = y_title;
        chart_line.ChartAreas[0].AxisX.TitleFont = new Font("Arial", 10);
        chart_line.ChartAreas[0].AxisY.TitleFont = new Font("Arial", 10);

        chart_line.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
        chart_line.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;
        chart_line.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
        chart_line.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = true;

        // Forces the axes to rescale for the new series, since the Y axis does not start from
        // zero.
        chart_line.ChartAreas[0].RecalculateAxesScale();
        chart_line.Show();
      }
      catch (Exception ev) {
        MessageBox.Show(ev.Message);
      }
    }

    /// <summary>
    /// Statistics for the grid view: the placeholder default cell value is filtered out, so
    /// unmeasured cells do not affect min, max, average or sum.
    /// </summary>
    private void RefreshCellValues(List<CellIBAR> cells_bvr) {
      List<double> list = cells_bvr.Select(o => o.getValue(rtype, false, mainForm.testSettings.AverageDeviation)).Where(o => o != Settings2.Default.DefaultCellValue).ToList();
      RefreshLabels(list);
    }

    /// <summary>
    /// Temperature uses one decimal place and the other kinds three; an empty list shows "-" in
    /// every box, because Min, Max and Average would throw on an empty list.
    /// </summary>
    private void RefreshLabels(List<double> list) {
      String q = "";

      switch (rtype) {
        case ResultTypeEnum.Voltage:
        case ResultTypeEnum.Resistance:
          q = "{0:0.000}";
          break;

        case ResultTypeEnum.Conductance:
          q = "{0:0.000}";
          break;

        case ResultTypeEnum.Temperature:
          q = "{0:0.0}";
          break;
      }

      tbMin.Text = list.Count == 0 ? "-" : String.Format(q, list.Min());
      tbMax.Text = list.Count == 0 ? "-" : String.Format(q, list.Max());
      tbAvg.Text = list.Count == 0 ? "-" : String.Format(q, list.Average());
      tbSum.Text = list.Count == 0 ? "-" : String.Format(q, list.Sum());
    }

    /// <summary>
    /// Enables each line-chart series whose name matches a checked item. A name with no matching
    /// series makes the indexer throw, and the catch skips that item.
    /// </summary>
    private void checkedListBox1_SelectedValueChanged_core() {
      foreach (object o in checkedListBox1.Items) {
        try {
          string s = o.ToString();
          if (checkedListBox1.CheckedItems.Contains(o))
            chart_line.Series[s].Enabled = true;
          else
            chart_line.Series[s].Enabled = false;
        }
        catch { }
      }
    }

    /// <summary>
    /// Column triples: the third column of each triple, which holds the warning level, is always
    /// hidden. With 220 or more cells, the first two columns of each triple get width 70 and fill
    /// weight 70. Below that, their AutoSizeMode is reset to NotSet so they follow the grid-wide
    /// Fill mode set in RefreshCellView.
    /// </summary>
    private void ChangeColumnsStyle(int cellNumber) {
      try {
        if (cellNumber < 220) {
          dgvIBARValues.Columns.Cast<DataGridViewColumn>().ToList().ForEach(s => {
        s.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
        });
        }
        else {
          dgvIBARValues.Columns.Cast<DataGridViewColumn>().Where(r => r.Index % 3 == 0).ToList().ForEach(s => {
        s.FillWeight = 70F;
        });
          dgvIBARValues.Columns.Cast<DataGridViewColumn>().Where(r => r.Index % 3 == 0).ToList().ForEach(s => {
        s.Width = 70;
        });
          dgvIBARValues.Columns.Cast<DataGridViewColumn>().Where(r => r.Index % 3 == 1).ToList().ForEach(s => {
        s.FillWeight = 70F;
        });
          dgvIBARValues.Columns.Cast<DataGridViewColumn>().Where(r => r.Index % 3 == 1).ToList().ForEach(s => {
        s.Width = 70;
        });
        }

        dgvIBARValues.Columns.Cast<DataGridViewColumn>().Where(r => r.Index % 3 == 2).ToList().ForEach(s => {
          s.Visible = false;
        });
      }
      catch (Exception) {
        throw;
      }
    }

    /// <summary>
    /// Splits the grid height evenly across the rows plus one header-sized slot and scales the font
    /// with the row height. Example: 300 px with 14 rows gives floor(300/15) = 20 px rows and a
    /// 13.5 px font; below 20 px the font is 10.5, and at 40 px or more it is 17.5.
    /// </summary>
    private void ChangeRowsStyle() {
      double x = (double)dgvIBARValues.Size.Height / (dgvIBARValues.Rows.Count + 1);
      int rowHeight = (int)Math.Floor(x);
      float fontSize = rowHeight < 40 && rowHeight >= 20 ? 13.5f : rowHeight < 20 ? 10.5f : 17.5f;
      dgvIBARValues.RowTemplate.Height = rowHeight;
      dgvIBARValues.Rows.Cast<DataGridViewRow>().ToList().ForEach(delegate(DataGridViewRow row) {
        row.Height = rowHeight;
      });

      dgvIBARValues.Font = new Font("Microsoft Sans Serif", fontSize, GraphicsUnit.Pixel);
    }

    /// <summary>
    /// Tooltip for a bar: value and cell number, plus a disabled note when Active_cells marks that
    /// cell inactive. The Active_cells lookup by XValue - 1 is used only when Active_cells has
    /// exactly as many entries as the series has points; otherwise the cell counts as enabled.
    /// </summary>
    private void chartHistogram_GetToolTipText(object sender, ToolTipEventArgs e) {
      if (chartHistogram.ChartAreas.Count != 0) {
        var value = e.Y;

        String strYType = "";

        switch (rtype) {
          case ResultTypeEnum.Voltage:
            strYType = StringResources.Voltage;
            break;

          case ResultTypeEnum.Resistance:
            strYType = StringResources.ResistanceDeviation;
            break;

          case ResultTypeEnum.Temperature:
            strYType = StringResources.Temperature;
            break;

          case ResultTypeEnum.Conductance:
            strYType = StringResources.ConductanceDeviation;
            break;
        }

        HitTestResult res;
        res = chartHistogram.HitTest(e.X, e.Y);
        if (res.ChartElementType == ChartElementType.DataPoint) {
          if (res.Series != null) {
            bool enabled = mainForm.testSettings.Active_cells.Count == res.Series.Points.Count
              ? mainForm.testSettings.Active_cells[(int)res.Series.Points[res.PointIndex].XValue - 1]
              : true;

            if (enabled) {
              e.Text = strYType + ": " + res.Series.Points[res.PointIndex].YValues[0].ToString() + "\r\n" + StringResources.Cell + ": " + res.Series.Points[res.PointIndex].XValue.ToString();
            }
            else {
              e.Text = strYType + ": " + res.Series.Points[res.PointIndex].YValues[0].ToString() + "\r\n" + StringResources.Cell + ": " + res.Series.Points[res.PointIndex].XValue.ToString() + "\r\n" + StringResources.DisabledCell;
            }
          }
        }
        else {
          //change the cursor to default when you hover on the empty areas
          Cursor = Cursors.Default;
        }
      }
    }

    /// <summary>
    /// A bar click opens the cell trending window, unless a range selection on chart1 is in
    /// progress. The clicked point is highlighted, and the window is opened only if the results
    /// hold at least one test list. Conductance or resistance history is chosen by
    /// MeasuresConductance, not by this tab's rtype.
    /// </summary>
    private void chartHistogram_MouseClick(object sender, MouseEventArgs e) {
      if (Click)//ukoliko promenim opseg nece se otici u drugi chart, fali se event dok se ne zavrsi opseg
      {
        p = null;
        var result = chartHistogram.HitTest(e.X, e.Y);
        if (result.ChartElementType == ChartElementType.DataPoint && result.ChartArea == chartHistogram.ChartAreas[0]) {
          // Locates the clicked point in its own series so the highlight changes the point
          // actually drawn.
          for (int i = 0; i < chartHistogram.Series.Count; i++) {
            if (result.Series == chartHistogram.Series[i]) {
              p = chartHistogram.Series[i].Points[result.PointIndex];
            }
          }
          p.BackSecondaryColor = Color.White;
          p.BackHatchStyle = ChartHatchStyle.Percent25;
          p.BorderWidth = 2;
          List<List<DateTime>> test_dates;
          List<List<double>> listOfTests = mainForm.results.GetIBARCellList(rtype, out test_dates);
          double resistanceValue = mainForm.results.GetResistanceByTestCell(result.Series.Name, System.Convert.ToInt32(p.XValue));
          double conductanceValue = mainForm.results.GetConductanceByTestCell(result.Series.Name, System.Convert.ToInt32(p.XValue));
          DateTime testDateTime = mainForm.results.GetTimeByTestCell(result.Series.Name, System.Convert.ToInt32(p.XValue));

          if (listOfTests.Count > 0) {
            try {
              CellTrending ct = new CellTrending(p, result.Series.Name, listOfTests, test_dates, rtype, this, true, mainForm.testSettings);
              if (mainForm.testSettings.MeasuresConductance) {
                ct.SetDefaultViewParametarsAndDraw(conductanceValue, testDateTime, mainForm.testSettings.Cell_conductanceRef, mainForm.results.GetTestConAverageValues());
              }
              else {
                ct.SetDefaultViewParametarsAndDraw(resistanceValue, testDateTime, mainForm.testSettings.Cell_resistanceRef, mainForm.results.GetTestResAverageValues());
              }
              ct.BringToFront();
              ct.WindowState = FormWindowState.Maximized;
              ct.Show();
            }
            catch (Exception) {
              CellTrending ct = new CellTrending(p, result.Series.Name, this) { TopMost = true };
              ct.BringToFront();
              ct.WindowState = FormWindowState.Maximized;
              ct.Show();
            }
          }
        }
      }
    }

    /// <summary>
    /// The selection drag has ended, so bar clicks may open the trend window again.
    /// </summary>
    private void chart1_SelectionRangeChanged(object sender, CursorEventArgs e) { Click = true; }

    private void chart1_SelectionRangeChanging(object sender, CursorEventArgs e) { Click = false; }

    /// <summary>
    /// The line-chart tooltip adds the series name as the scan label, since several tests share one
    /// X position there.
    /// </summary>
    private void chart_line_GetToolTipText(object sender, ToolTipEventArgs e) {
      if (chart_line.ChartAreas.Count != 0) {
        String strYType = "";

        switch (rtype) {
          case ResultTypeEnum.Voltage:
            strYType = StringResources.Voltage;
            break;

          case ResultTypeEnum.Resistance:
            strYType = StringResources.Resistance;
            break;

          case ResultTypeEnum.Temperature:
            strYType = StringResources.Temperature;
            break;

          case ResultTypeEnum.Conductance:
            strYType = StringResources.Conductance;
            break;
        }

        var value = e.Y;
        HitTestResult res;
        res = chart_line.HitTest(e.X, e.Y);
        if (res.ChartElementType == ChartElementType.DataPoint) {
          if (res.Series != null) {
            e.Text = strYType + ": " + res.Series.Points[res.PointIndex].YValues[0].ToString()
                     + "\r\n" + StringResources.Cell + ": " + res.Series.Points[res.PointIndex].XValue.ToString()
                     + "\r\n" + StringResources.Scan + ": " + res.Series.Name;
          }
        }
        else {
          //change the cursor to default when you hover on the empty areas
          Cursor = Cursors.Default;
        }
      }
    }

    /// <summary>
    /// Applies the select-all box to every checklist item, then re-syncs which series are visible.
    /// It is skipped while chartLineIndSeries is rebuilding the list.
    /// </summary>
    private void cbSelectAll_CheckedChanged(object sender, EventArgs e) {
      if (!manual_change) {
        for (int i = 0; i < checkedListBox1.Items.Count; i++) {
          checkedListBox1.SetItemChecked(i, cbSelectAll.Checked);
        }

        checkedListBox1_SelectedValueChanged_core();
      }
    }

    private void btnCancel_Click(object sender, EventArgs e) {
      if (expP_V.Expanded) {
        expP_V.Expanded = false;
      }
    }

    private void dgvIBARValues_Resize(object sender, EventArgs e) {
      ChangeRowsStyle();
    }

    /// <summary>
    /// Switches among the three views: the chosen button is disabled and its panel shown, and the
    /// other two buttons are enabled and their panels hidden. The edit panel is shown only when
    /// isItVisible is true, i.e. in the chart and table views but not the line view.
    /// </summary>
    private void toolStripBtnView_Click_core(ToolStripButton _btnCore, ToolStripButton _btn1, ToolStripButton _btn2, Panel _pCore, Panel _p1, Panel _p2, bool isItVisible) {
      _btnCore.Enabled = false;
      _btn1.Enabled = true;
      _btn2.Enabled = true;

      _pCore.Visible = true;
      _p1.Visible = false;
      _p2.Visible = false;

      expP_V.Visible = isItVisible;
    }

    /// <summary>
    /// Order matters: the date box, this tab's view and the host's critical tables are refreshed
    /// for the same combo index. A null selection, as while the list is empty, does nothing.
    /// </summary>
    public void cbActiveTest_SelectedIndexChanged(object sender, EventArgs e) {
      if (cbActiveTest.SelectedItem == null) return;

      UpdateDateTime(cbActiveTest.SelectedIndex);
      RefreshCellView(cbActiveTest.SelectedIndex);
      RefreshCriticalTables();
    }

    /// <summary>
    /// Relies on ordinal numbers running from 1 in list order, so the last test's ordinal minus 1
    /// is its combo index.
    /// </summary>
    public void SelectLastTest() {
      cbActiveTest.SelectedIndex = mainForm.results.IbarTests.Last().OrdinalNumber - 1;
    }

    /// <summary>
    /// Refreshes three critical tables on the host: conductance or resistance (chosen by
    /// MeasuresConductance), voltage and temperature, each bound to its own grid.
    /// </summary>
    private void RefreshCriticalTables() {
      ResultTypeEnum[] types;
      if (mainForm.testSettings.MeasuresConductance) {
        types = new ResultTypeEnum[] { ResultTypeEnum.Conductance, ResultTypeEnum.Voltage, ResultTypeEnum.Temperature };
      }
      else {
        types = new ResultTypeEnum[] { ResultTypeEnum.Resistance, ResultTypeEnum.Voltage, ResultTypeEnum.Temperature };
      }

      foreach (var type in types) {
        switch (type) {
          case ResultTypeEnum.Temperature:
            mainForm.criticalValues1.dgvCriticalTableIbarT.DataSource = mainForm.results.getCriticalTableIBAR(type,
                                                                                     mainForm.testSettings, mainForm.test_settings);
            break;
          case ResultTypeEnum.Voltage:
            mainForm.criticalValues1.dgvCriticalTableIbarV.DataSource = mainForm.results.getCriticalTableIBAR(type,
                                                                                     mainForm.testSettings, mainForm.test_settings);
            break;

          case ResultTypeEnum.Resistance:
            mainForm.criticalValues1.dgvCriticalTableIbarR.DataSource = mainForm.results.getCriticalTableIBAR(type,
                                                                                     mainForm.testSettings, mainForm.test_settings);
            break;

          case ResultTypeEnum.Conductance:
            mainForm.criticalValues1.dgvCriticalTableIbarG.DataSource = mainForm.results.getCriticalTableIBAR(type,
                                                                                     mainForm.testSettings, mainForm.test_settings);
            break;
        }
      }
    }

    private void toolStripBtnGraph_Click(object sender, EventArgs e) {
      toolStripBtnView_Click_core(toolStripBtnGraph, toolStripBtnTable, toolStripBtnLine, panelVchart, panelVtable, panelVline, true);
    }

    private void toolStripBtnLine_Click(object sender, EventArgs e) {
      toolStripBtnView_Click_core(toolStripBtnLine, toolStripBtnTable, toolStripBtnGraph, panelVline, panelVtable, panelVchart, false);
    }

    private void toolStripBtnTable_Click(object sender, EventArgs e) {
      toolStripBtnView_Click_core(toolStripBtnTable, toolStripBtnGraph, toolStripBtnLine, panelVtable, panelVchart, panelVline, true);
    }

    /// <summary>
    /// Applies the manual edit panel to the selected test. numCellBVRMan is limited to 1 to 256,
    /// and cell N is stored at index N - 1. The value is read from the control's formatted text
    /// with commas turned into dots and parsed with the invariant culture, e.g. "1,250" becomes
    /// 1.25. Any exception is swallowed, so a failed edit leaves fileChanged unset.
    /// </summary>
    private void btnConfirm_Click(object sender, EventArgs e) {
      try {
        int sLt = Convert.ToInt32(numCellBVRMan.Value);
        double value = Convert.ToDouble(numValueBVRMan.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);

        int test = Convert.ToInt32(cbActiveTest.SelectedIndex);

        string currentTest = mainForm.results.getListOfTests()[test];

        // Edit overwrites an existing cell in place; insert builds a new cell stamped with the
        // current time and shifts the following cells along.
        if (rbEdit.Checked) {
          mainForm.results.GetResultByTestName(currentTest).Cells[sLt - 1].CellNumber = sLt;
          mainForm.results.GetResultByTestName(currentTest).Cells[sLt - 1].setValue(rtype, value);
          if (rtype == ResultTypeEnum.Conductance) {
            // Values derived from the reference must be recomputed after the raw value changes;
            // only the conductance or the resistance set is refreshed, depending on this tab's
            // kind.
            mainForm.results.GetResultByTestName(currentTest).RefreshConductanceValues(mainForm.testSettings.Cell_conductanceRef);
          }
          else {
            mainForm.results.GetResultByTestName(currentTest).RefreshResistanceValues(mainForm.testSettings.Cell_resistanceRef);
          }
        }
        else { //rbInsert.Checked
          var currentTime = DateTime.Now;

          var cellTest = new CellIBAR();

          cellTest.CellNumber = sLt;
          cellTest.setValue(rtype, value);
          cellTest.setTimeValue(rtype, currentTime);
          mainForm.results.GetResultByTestName(currentTest).InsertCellShiftNext(cellTest);
          if (rtype == ResultTypeEnum.Conductance) {
            mainForm.results.GetResultByTestName(currentTest).RefreshConductanceValues(mainForm.testSettings.Cell_conductanceRef);
          }
          else {
            mainForm.results.GetResultByTestName(currentTest).RefreshResistanceValues(mainForm.testSettings.Cell_resistanceRef);
          }

          // Inserting into the scan currently being taken increments the host's skipped-cell
          // counter.
          if (currentTest == mainForm.current_scan) {
            mainForm.broj_preskocenih++;
          }
        }

        EditInsert_refresh_core(currentTest);

        // An insert changes cell positions for every measurement kind, so the other tabs are
        // rebuilt too; an edit touches only this kind.
        if (!rbEdit.Checked) { //ukoliko je insert
          editOtherTypes(rtype, currentTest);
        }

        mainForm.fileChanged = true;
      }
      catch {

      }
    }

    /// <summary>
    /// Calls EditInsert_refresh_core on each of the host's per-kind tabs except the one for
    /// currentType, which has already been refreshed by the caller.
    /// </summary>
    private void editOtherTypes(ResultTypeEnum currentType, string mem_lokacija) {
      ResultTypeEnum[] types = new ResultTypeEnum[] {
          ResultTypeEnum.Resistance,
          ResultTypeEnum.Temperature,
          ResultTypeEnum.Voltage,
          ResultTypeEnum.Conductance
        };

      foreach (var type in types.Where(p => p != currentType)) {
        switch (type) {
          case ResultTypeEnum.Resistance:
            mainForm.tabIBARResistance.EditInsert_refresh_core(mem_lokacija);
            break;
          case ResultTypeEnum.Temperature:
            mainForm.tabIBARTemperature.EditInsert_refresh_core(mem_lokacija);
            break;
          case ResultTypeEnum.Voltage:
            mainForm.tabIBARVoltage.EditInsert_refresh_core(mem_lokacija);
            break;
          case ResultTypeEnum.Conductance:
            mainForm.tabIBARConductance.EditInsert_refresh_core(mem_lokacija);
            break;
        }
      }
    }

    /// <summary>
    /// Opens the settings dialog. On OK, resistance or conductance values for every test are
    /// recomputed against the reference in testSettings, and then the selected test is redrawn.
    /// </summary>
    private void toolStripButton1_Click(object sender, EventArgs e) {
      settings = new IBARSettings(mainForm, rtype);

      if (settings.ShowDialog() == DialogResult.OK) {
        foreach (TestIBAR test in mainForm.results.IbarTests) {
          if (rtype == ResultTypeEnum.Conductance) {
            test.RefreshConductanceValues(mainForm.testSettings.Cell_conductanceRef);
          }
          else {
            test.RefreshResistanceValues(mainForm.testSettings.Cell_resistanceRef);
          }
        }
        RefreshCellView(cbActiveTest.SelectedIndex);
      }
    }

    /// <summary>
    /// Colours only the value column of each triple, using the hidden level in the next column: 4
    /// uses overvalue, 2 uses warning, 1 uses critical, and 3 or any other level uses white. Null
    /// values are skipped before the cast.
    /// </summary>
    private void dgvIBARValues_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
      if (e.RowIndex < 0 || e.ColumnIndex < 0)
        return;

      if (e.ColumnIndex % 3 != 1)
        return;

      if (e.Value == DBNull.Value) return;

      int warn_level = (int)dgvIBARValues.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value;
      e.CellStyle.BackColor = warn_level == 4
                                ? overvalue
                                : warn_level == 3
                                ? Color.White
                                : warn_level == 2
                                ? warning
                                : warn_level == 1
                                ? critical
                                : Color.White;
    }

    /// <summary>
    /// Rebuilds this tab for the named test after an edit or insert: statistics, the host's
    /// critical table for this kind, the bar chart, the line chart across all tests, and the grid.
    /// Other tabs call it after an insert, so it reads everything from mainForm.results instead of
    /// this tab's selection.
    /// </summary>
    public void EditInsert_refresh_core(string mem_lokacija) {
      DataTable table = new DataTable();
      DataTable table_summary = new DataTable();

      Series seriesBAR = new Series();

      //chart line init
      List<Series> list_series = new List<Series>();

      //tabele i series
      table = mainForm.results.GetResultByTestName(mem_lokacija)
                              .getValueTable(rtype, mainForm.testSettings);
      //celije
      refreshCellValues(mainForm.results.GetResultByTestName(mem_lokacija).Cells);

      //critical table
      table_summary = mainForm.results.getCriticalTableIBAR(rtype, mainForm.testSettings,
                                                          mainForm.test_settings);

      seriesBAR = mainForm.results.GetResultByTestName(mem_lokacija)
                                  .getSeries(rtype, mainForm.testSettings, mem_lokacija);

      list_series = mainForm.results.GetAllLineIBARSeries(rtype, false);

      mainForm.criticalValues1.setCriticalTable(rtype, table_summary);
      ChartIndSeries(seriesBAR);
      chartLineIndSeries(list_series);
      dgvIBARValues.DataSource = table;
      ChangeColumnsStyle(mainForm.results.GetResultByTestName(mem_lokacija).Cells.Count);
      ChangeRowsStyle();

      table.Dispose();
      table_summary.Dispose();
    }

    /// <summary>
    /// Filters out the default cell value and posts the statistics update to the UI scheduler. An
    /// empty list, or any exception while reading the values, clears the boxes instead.
    /// </summary>
    private void refreshCellValues(List<CellIBAR> cells_ibar) {
      try {
        var list = cells_ibar.Select(o => o.getValue(rtype, false, false)).Where(o => o != Settings2.Default.DefaultCellValue).ToList();
        if (list.Count > 0) {
          StartUITask<List<double>>(refreshLabels, list);
        }
        else {
          StartUITask(resetLabels);
        }
      }
      catch {
        StartUITask(resetLabels);
      }
    }

    /// <summary>
    /// Captured when the control is constructed, so tasks started with it run on that thread's
    /// synchronization context.
    /// </summary>
    private TaskScheduler uiSch = TaskScheduler.FromCurrentSynchronizationContext();

    /// <summary>
    /// Queues the action on uiSch instead of running it inline, so the text boxes are updated on
    /// the scheduler's thread after the current call returns.
    /// </summary>
    private void StartUITask(Action uiAction) {
      Task.Factory.StartNew(
          () => {
            uiAction();
          },
          CancellationToken.None,
          TaskCreationOptions.None,
          uiSch);
    }

    private void StartUITask<T>(Action<T> uiAction, T parameter) {
      Task.Factory.StartNew(
          () => {
            uiAction(parameter);
          },
          CancellationToken.None,
          TaskCreationOptions.None,
          uiSch);
    }

    /// <summary>
    /// Every kind is formatted with two decimals here. It is only ever called with a non-empty
    /// list, since refreshCellValues sends empty lists to resetLabels.
    /// </summary>
    private void refreshLabels(List<double> list) {
      String q = "";

      switch (rtype) {
        case ResultTypeEnum.Conductance:
        case ResultTypeEnum.Resistance:
        case ResultTypeEnum.Temperature:
        case ResultTypeEnum.Voltage:
          q = "{0:0.00}";
          break;
      }

      tbMin.Text = String.Format(q, list.Min());
      tbMax.Text = String.Format(q, list.Max());
      tbAvg.Text = String.Format(q, list.Average());
      tbSum.Text = String.Format(q, list.Sum());
    }

    /// <summary>
    /// Clears the boxes to empty text, unlike RefreshLabels, which shows "-".
    /// </summary>
    private void resetLabels() {
      tbMin.Text = "";
      tbMax.Text = "";
      tbAvg.Text = "";
      tbSum.Text = "";
    }

    private void checkedListBox1_SelectedValueChanged(object sender, EventArgs e) {
      checkedListBox1_SelectedValueChanged_core();
    }
  }
}
