/*
 * Plots how one selected cell's measurement has changed over a series of tests, on a
 * NationalInstruments scatter graph with a cursor that reads out value, time and deviations. The
 * data arrives as one list per test, each holding a value per cell, plus a parallel list of times.
 * For the clicked cell (the DataPoint's X value) the code takes entry cell-1 from every test,
 * sorts the time/value pairs and plots them on scatterPlot1. SetLimits draws horizontal warning
 * and fail lines from TestSettings across the current X range. The shared extents (MinY, MaxY,
 * MinX, MaxX), the brojac counter and the GroupSignalItem list are built up by the draw methods.
 * When the form closes, the DataPoint is handed back to whichever caller form was set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NationalInstruments.UI;
using System.Windows.Forms.DataVisualization.Charting;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using System.Drawing.Printing;
using ZALRINIA.Aplikacija.BATApp.Controls;
using ZALRINIA.Aplikacija.Comparison.Resources;
using ZALRINIA.Aplikacija.Comparison.Controls;
using ZALRINIA.Aplikacija.BATApp.Resources;
using NationalInstruments;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class CellTrending : Form
    {
        /// <summary>
        /// Upper Y extent over every non-placeholder value of every included test, not just the
        /// selected cell. It starts at 0 and only grows, so the Y range always reaches at least 1.
        /// </summary>
        double MaxY = 0;
        /// <summary>
        /// Seeded from the first value of the first test before drawing, then only lowered. The Y
        /// axis runs from MinY-1 to MaxY+1.
        /// </summary>
        double MinY = 0;
        /// <summary>
        /// Seeded from the first time of the first test, then only lowered while tests are scanned.
        /// </summary>
        DateTime MinX;
        /// <summary>
        /// Set only when the caller is a TabCellMeasurements; otherwise null, and Cell_FormClosed
        /// falls back to ibarForm.
        /// </summary>
        TabCellMeasurements pozvanaForma;
        TabCellResistanceMeasurment ibarForm;
        private ResultTypeEnum rtype;
        /// <summary>
        /// Hides Form.Name with "new", so assigning Name in this class sets this string field and
        /// leaves the control's Name property unchanged.
        /// </summary>
        private new string Name;
        /// <summary>
        /// Length of the longest per-test list, i.e. the highest cell count seen. It bounds the
        /// loop that looks for the selected cell and is never reset, so it only grows.
        /// </summary>
        private int max;
        /// <summary>
        /// False while the series and legend items are being built, true once the group item has
        /// been added.
        /// </summary>
        public bool init;
        /// <summary>
        /// Group legend item covering all series; checkAllActive sets its checkbox to the AND of
        /// the individual series checkboxes.
        /// </summary>
        private groupSignalItem gr;

        /// <summary>
        /// Builds only the designer controls; no data, result type or settings are stored.
        /// </summary>
        public CellTrending()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows only the clicked point: the first Y value goes to lblValue and the X value (the
        /// cell number) to lblCellNumber. No history lists are stored, so SetSettings never runs.
        /// </summary>
        public CellTrending(
            System.Windows.Forms.DataVisualization.Charting.DataPoint p,
            string type,
            Control pozvana)
        {
            InitializeComponent();
            k = p;
            pozvanaForma = pozvana as TabCellMeasurements;
            lblValue.Text = k.YValues[0].ToString();
            lblCellNumber.Text = k.XValue.ToString();
            Name = type;

            SetLimits();
        }

        /// <summary>
        /// Voltage-style path that draws immediately. The lists are indexed [test][cell], and the
        /// time list must be shaped the same way as the value list.
        /// </summary>
        public CellTrending(
            System.Windows.Forms.DataVisualization.Charting.DataPoint p,
            string type,
            List<List<double>> sviNAponi,
            List<List<DateTime>> vrijemeVoltage,
            ResultTypeEnum _rtype,
            Control pozvana,
            TestSettings test_Settings)
        {
            InitializeComponent();
            rtype = _rtype;
            k = p;
            pozvanaForma = pozvana as TabCellMeasurements;
            lblValue.Text = k.YValues[0].ToString();
            lblCellNumber.Text = k.XValue.ToString();
            testSettings = test_Settings;


            Name = type;
            VariableValues = sviNAponi;
            VariableValueTime = vrijemeVoltage;

            // Empty input skips all plotting; the [0][0] reads below need the first test to hold
            // at least one value and one time.
            if (VariableValues.Count != 0)
            {
                for (int i = 0; i < sviNAponi.Count; i++)
                {
                    if (sviNAponi[i].Count > max)
                        max = sviNAponi[i].Count;
                }
                init = false;

                MinY = sviNAponi[0][0];
                MinX = vrijemeVoltage[0][0];

                // Only the iteration where i+1 equals the cell number draws anything. For cell 5
                // only i = 4 calls DrawBVRTrendingGraph(5, ...). If the cell number is above max,
                // nothing is drawn.
                for (int i = 0; i < max; i++)
                {
                    if (i + 1 == Convert.ToInt16(k.XValue))
                    {
                        {
                            DrawBVRTrendingGraph(i + 1, sviNAponi, vrijemeVoltage, i + 1 == Convert.ToInt16(k.XValue), true);
                        }
                    }
                }

                // After the visible series is drawn the combo holds one entry. Selecting index 0
                // fires cbVoltageSeries_SelectedIndexChanged, which binds the property editors to
                // Plots[0]. That is scatterPlot1, because the visible series reuses it and the
                // designer adds it first.
                if (cbVoltageSeries.Items.Count != 0)
                {
                    cbVoltageSeries.SelectedIndex = 0;
                }
                // Created after SetSettings has filled GroupSignalItem, so the group item is built
                // from the complete list.
                gr = new groupSignalItem(GroupSignalItem, this);
                this.flowLayoutPanel2.Controls.Add(gr);
                init = true;

                // Needs at least one entry in GroupSignalItem, which the single draw call above
                // provides.
                this.checkAllActive();
            }

            // Runs after SetSettings has fixed the X range, so the cursor starts at the earliest
            // padded time.
            trendCursor.XPosition = scatterPlot1.XAxis.Range.Minimum;

            // Must follow drawing, because DrawLimits spans the X range as it stands at this call.
            // With no data the limit lines cover the designer range of 0 to 30.
            SetLimits();
        }

        /// <summary>
        /// Test spec
        /// </summary>
        public CellTrending(
            System.Windows.Forms.DataVisualization.Charting.DataPoint p,
            string testNumber,
            List<List<double>> values,
            List<List<DateTime>> valuesAndTime,
            ResultTypeEnum _rtype,
            Control userControl,
            bool ibar,
            TestSettings test_settings)
        {
            // Stores the data without drawing or filling labels. The caller must then call
            // SetDefaultViewParametarsAndDraw to plot the trend and set the labels and limits.
            InitializeComponent();
            rtype = _rtype;
            k = p;
            this.ibarForm = userControl as TabCellResistanceMeasurment;
            this.testSettings = test_settings;


            Name = testNumber;
            this.VariableValues = values;
            this.VariableValueTime = valuesAndTime;
        }

        #region Variable, cell and test spec
        /// <summary>
        /// One inner list per test, holding one value per cell. Cell n sits at index n-1.
        /// </summary>
        private List<List<double>> VariableValues = new List<List<double>>();
        private List<List<double>> Temperature = new List<List<double>>();
        /// <summary>
        /// Parallel to VariableValues: the time of each cell measurement in each test.
        /// </summary>
        private List<List<DateTime>> VariableValueTime = new List<List<DateTime>>();
        /// <summary>
        /// Starts at DateTime.MinValue and only grows as tests are scanned.
        /// </summary>
        private DateTime MaxX = DateTime.MinValue;
        /// <summary>
        /// The clicked point. Its X value is the 1-based cell number; the same object is handed
        /// back to the caller on close.
        /// </summary>
        private DataPoint k = new DataPoint();
        /// <summary>
        /// Index given to each signalItem, starting at 1 and incremented once per drawn series.
        /// </summary>
        private int brojac = 1;
        /// <summary>
        /// Resistance
        /// </summary>
        private double SelectedCellResistance { get; set; }
        /// <summary>
        /// Resistance time
        /// </summary>
        private DateTime SelectedCellTime { get; set; }
        /// <summary>
        /// Reference used by both deviation formulas and by SetLabels; it holds a conductance
        /// reference when the result type is Conductance. A zero value makes the deviation infinite
        /// or NaN rather than throwing.
        /// </summary>
        private double ResistanceRefValue { get; set; }
        /// <summary>
        /// List of the all cells values in the test to calculate average etc.
        /// </summary>
        private List<double> TestAverageValues { get; set; }

        /// <summary>
        /// Raised only while checkAllActive unchecks gr programmatically, then left false.
        /// </summary>
        public bool lockAutoscaleForAllSelect = true;
        /// <summary>
        /// One signalItem per drawn series, in drawing order. checkAllActive reads it starting from
        /// index 0.
        /// </summary>
        List<signalItem> GroupSignalItem = new List<signalItem>();

        /// <summary>
        /// Result of the last checkAllActive: true only when every series checkbox is checked.
        /// </summary>
        public bool AllActive = true;

        private TestSettings testSettings { get; set; }
        #endregion

        #region Basic stuff and draw limit lines

        /// <summary>
        /// Chooses the warning and fail levels for the result type. Resistance and conductance
        /// levels are a percentage above the reference, computed as ref × (1 + percent/100).
        /// Voltage types use Cell_min as the fail line. The ambient and default cases draw nothing.
        /// Each call adds new legend entries to flpLimits.
        /// </summary>
        private void SetLimits()
        {
            switch (rtype)
            {
                case ResultTypeEnum.Voltage:
                    this.DrawLimits(testSettings.Cell_warn, testSettings.Cell_min, testSettings.Warning_limits);
                    break;
                case ResultTypeEnum.Resistance:
                    this.DrawLimits(testSettings.Cell_resistanceRef * (1 + testSettings.Cell_resistanceWarn / 100),
                        testSettings.Cell_resistanceRef * (1 + testSettings.Cell_resistanceFail / 100),
                        testSettings.Warning_limits);
                    break;
                case ResultTypeEnum.Temperature:
                    this.DrawLimits(testSettings._interfaceSettings.Warn_temperature, testSettings._interfaceSettings.Max_temperature, testSettings.Warning_limits);
                    break;
                case ResultTypeEnum.Conductance:
                    this.DrawLimits(testSettings.Cell_conductanceRef * (1 + testSettings.Cell_conductanceWarn / 100),
                        testSettings.Cell_conductanceRef * (1 + testSettings.Cell_conductanceFail / 100), 
                        testSettings.Warning_limits);
                    break;
                case ResultTypeEnum.CellVoltage:
                    this.DrawLimits(testSettings.Cell_warn, testSettings.Cell_min, testSettings.Warning_limits);
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    this.DrawLimits(testSettings._interfaceSettings.Warn_intercell_voltage, testSettings._interfaceSettings.Max_intercell_voltage, testSettings.Warning_limits); //    "Intercell connection voltage(mV)";
                    break;
                case ResultTypeEnum.CellTemperature:
                    this.DrawLimits(testSettings._interfaceSettings.Warn_temperature, testSettings._interfaceSettings.Max_temperature, testSettings.Warning_limits);
                    break;
                case ResultTypeEnum.CellDensity:
                    this.DrawLimits(testSettings._interfaceSettings.Warn_density, testSettings._interfaceSettings.Min_density, testSettings.Warning_limits);
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    break;
                case ResultTypeEnum.AmbientTemperatureConn:
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Each limit is a two-point line from the X-axis minimum to its maximum at a constant Y.
        /// The fail line is always drawn; the warning line and its legend entry appear only when
        /// hasWarning is true.
        /// </summary>
        private void DrawLimits(double warnValue, double failValue, Boolean hasWarning)
        {
            failPlot.PlotXY(new double[] { this.xAxis1.Range.Minimum, this.xAxis1.Range.Maximum },
                  new double[] { failValue, failValue });
            flpLimits.Controls.Add(
                new ZALRINIA.Aplikacija.Comparison.Controls.SignalItem(Aplikacija.Comparison.Resources.Resource.Fail, failPlot));

            if (hasWarning)
            {
                warningPlot.PlotXY(new double[] { this.xAxis1.Range.Minimum, this.xAxis1.Range.Maximum },
                    new double[] { warnValue, warnValue });
                flpLimits.Controls.Add(
                    new ZALRINIA.Aplikacija.Comparison.Controls.SignalItem(ZALRINIA.Aplikacija.BATApp.Resources.StringResources.Warning, warningPlot));
            }


        }

        /// <summary>
        /// Only Resistance and Conductance reveal the reference, deviation and average labels;
        /// every other type keeps the designer visibility. The reference is rounded to 3 decimals,
        /// e.g. 0.12345 is shown as "0.123 mΩ".
        /// </summary>
        public void SetLabels()
        {
            switch (rtype)
            {
                case ResultTypeEnum.Resistance:
                    lblResDev.Visible = true;
                    lblResistanceDeviation.Visible = true;
                    lblReferenceValue.Visible = true;
                    lblRefV.Visible = true;
                    this.lblStringAvg.Visible = true;
                    this.lblStringAvgDev.Visible = true;
                    this.lblStringAvgDevValue.Visible = true;
                    this.lblStringAvgValue.Visible = true;

                    this.lblReferenceValue.Text = Math.Round(ResistanceRefValue, 3).ToString() + " mΩ";
                    this.lblCellNumber.Text = k.XValue.ToString();
                    break;
                case ResultTypeEnum.Conductance:
                    lblResDev.Visible = true;
                    lblResistanceDeviation.Visible = true;
                    lblReferenceValue.Visible = true;
                    lblRefV.Visible = true;
                    this.lblStringAvg.Visible = true;
                    this.lblStringAvgDev.Visible = true;
                    this.lblStringAvgDevValue.Visible = true;
                    this.lblStringAvgValue.Visible = true;

                    this.lblReferenceValue.Text = Math.Round(ResistanceRefValue, 3).ToString() + " S";
                    this.lblCellNumber.Text = k.XValue.ToString();
                    break;
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Entry point for the resistance/conductance path after the third constructor. The values
        /// are stored before drawing because the cursor handler later reads ResistanceRefValue and
        /// TestAverageValues. TestAverageValues is indexed by test, in the same order as the outer
        /// VariableValues list.
        /// </summary>
        public void SetDefaultViewParametarsAndDraw(double resistance, DateTime time, double referencevalue, List<double> avgValues)
        {
            this.SelectedCellResistance = resistance;
            this.SelectedCellTime = time;
            this.ResistanceRefValue = referencevalue;
            TestAverageValues = avgValues;
            // Get graph
            if (VariableValues.Count != 0)
            {
                this.GetIBARTrendingGraph();
            }

            this.SetLabels();
            this.SetLimits();
        }

        /// <summary>
        /// ANDs every series checkbox into AllActive and mirrors the result on gr. Reading
        /// GroupSignalItem[0] requires at least one series; the null check cannot fail because the
        /// list is created with the form. Both branches clear the graph annotations.
        /// </summary>
        public void checkAllActive()
        {
            if (GroupSignalItem != null)
            {
                AllActive = GroupSignalItem[0].checkBoxItem.Checked;
            }

            for (int i = 1; i < GroupSignalItem.Count; i++)
            {
                AllActive = AllActive && GroupSignalItem[i].checkBoxItem.Checked;
            }

            if (AllActive)
            {
                gr.checkBoxItem.Checked = true;
                this.scatterGraph1.Annotations.Clear();

            }
            else
            {
                lockAutoscaleForAllSelect = true;
                gr.checkBoxItem.Checked = false;
                lockAutoscaleForAllSelect = false;
                this.scatterGraph1.Annotations.Clear();

            }
        }

        #region Charts
        /// <summary>
        /// Same sequence as the voltage constructor but with DrawIBARTrendingGraph. max is not
        /// reset, so it keeps any larger value found earlier. The first test must contain at least
        /// one value and one time.
        /// </summary>
        public void GetIBARTrendingGraph()
        {
            for (int i = 0; i < VariableValues.Count; i++)
            {
                if (VariableValues[i].Count > max)
                    max = VariableValues[i].Count;
            }
            init = false;

            MinY = VariableValues[0][0];
            MinX = VariableValueTime[0][0];

            for (int i = 0; i < max; i++)
            {
                if (i + 1 == Convert.ToInt16(k.XValue))
                {
                    DrawIBARTrendingGraph(i + 1, VariableValues, VariableValueTime, i + 1 == Convert.ToInt16(k.XValue), true);

                }
            }

            if (cbVoltageSeries.Items.Count != 0)
            {
                cbVoltageSeries.SelectedIndex = 0;
            }
            gr = new groupSignalItem(GroupSignalItem, this);
            this.flowLayoutPanel2.Controls.Add(gr);
            init = true;

            this.checkAllActive();
            // Shows the limit plots once the trend has been drawn.
            this.failPlot.Visible = true;
            this.warningPlot.Visible = true;
        }

        /// <summary>
        /// The parameter k hides the DataPoint field and is the 1-based cell number. Tests whose
        /// values are all the default placeholder, or whose times are all DateTime.MinValue, are
        /// skipped. For the rest, the extents are taken over the whole test with placeholders
        /// excluded, and entry k-1 is picked. The label format set here is later replaced by
        /// SetSettings on the same axis.
        /// </summary>
        private void DrawBVRTrendingGraph(int k, List<List<double>> sviNAponi, List<List<DateTime>> vrijemeVoltage, bool visible, bool dots)
        {
            List<double> XValue = new List<double>();
            List<double> YValue = new List<double>();
            ((ScaleLabeledDivisions)((NationalInstruments.UI.Axis)this.scatterPlot1.XAxis).MajorDivisions).LabelFormat = new FormatString(FormatStringMode.DateTime, "HH:mm:ss");
            for (int i = 0; i < sviNAponi.Count; i++)
            {
                List<DateTime> ValueTime = vrijemeVoltage[i];
                List<double> Value = sviNAponi[i];
                if (Value.Any(o => o != Settings2.Default.DefaultCellValue) && ValueTime.Any(o => o != DateTime.MinValue))
                {


                    double tempMaxY = Value.Where(o => o != Settings2.Default.DefaultCellValue).Max();
                    if (tempMaxY > MaxY)
                        MaxY = tempMaxY;

                    double tempMinY = Value.Where(o => o != Settings2.Default.DefaultCellValue).Min();
                    if (tempMinY < MinY)
                        MinY = tempMinY;

                    DateTime tempMaxX = ValueTime.Where(o => o != DateTime.MinValue).Max();
                    if (tempMaxX > MaxX)
                        MaxX = tempMaxX;

                    DateTime tempMinX = ValueTime.Where(o => o != DateTime.MinValue).Min(); ;
                    if (tempMinX < MinX)
                        MinX = tempMinX;


                    // X and Y are appended under separate length checks, unlike
                    // DrawIBARTrendingGraph, which requires both lists to be long enough.
                    if (ValueTime.Count >= k)
                        XValue.Add(DataConverter.Convert<double>(ValueTime[k - 1]));

                    if (Value.Count >= k)
                        YValue.Add(Convert.ToDouble(Value[k - 1]));
                }
            }

            SetSettings(k, XValue, YValue, dots, visible);

            brojac++;
        }
        /// <summary>
        ///ibar i time as list of ibar and time
        /// </summary>
        private void DrawIBARTrendingGraph(int k, List<List<double>> allValues, List<List<DateTime>> allTime, bool visible, bool dots)
        {
            List<double> XValue = new List<double>();
            List<double> YValue = new List<double>();


            for (int i = 0; i < allValues.Count; i++)
            {
                List<DateTime> ValueTime = allTime[i];
                List<double> Value = allValues[i]; // svi naponi xtog xelije
                if (Value.Any(o => o != Settings2.Default.DefaultCellValue) && ValueTime.Any(o => o != DateTime.MinValue))
                {


                    double tempMaxY = Value.Where(o => o != Settings2.Default.DefaultCellValue).Max();
                    if (tempMaxY > MaxY)
                        MaxY = tempMaxY;

                    double tempMinY = Value.Where(o => o != Settings2.Default.DefaultCellValue).Min();
                    if (tempMinY < MinY)
                        MinY = tempMinY;

                    DateTime tempMaxX = ValueTime.Where(o => o != DateTime.MinValue).Max();
                    if (tempMaxX > MaxX)
                        MaxX = tempMaxX;

                    DateTime tempMinX = ValueTime.Where(o => o != DateTime.MinValue).Min(); ;
                    if (tempMinX < MinX)
                        MinX = tempMinX;


                    if (ValueTime.Count >= k && Value.Count >= k)
                    {
                        // double.Equals treats NaN as equal to NaN, so this test detects NaN,
                        // which a != comparison would not.
                        if (!Value[k - 1].Equals(Double.NaN))
                        {
                            XValue.Add(DataConverter.Convert<double>(ValueTime[k - 1]));
                            YValue.Add(Convert.ToDouble(Value[k - 1]));
                        }
                    }
                }
            }

            SetSettings(k, XValue, YValue, dots, visible);

            brojac++;
        }


        /// <summary>
        /// Turns the x/y pairs into one series. The visible series reuses scatterPlot1, which
        /// already carries the cursor and sits at Plots[0]; any other series is a new plot added to
        /// the graph. A legend signalItem is created for each series.
        /// </summary>
        private void SetSettings(int m, List<double> x, List<double> y, Boolean dots, Boolean visible)
        {
            ScatterPlot tempScatterPlot = new ScatterPlot();
            this.scatterPlot1.XAxis.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, "0:yyyy/MM/dd HH:mm:ss");
            // Sortiranje x i odgovarajuce vrijednosti y
            SortedDictionary<double, double> sorted = new SortedDictionary<double, double>();
            for (int i = 0; i < x.Count; i++)
            {
                if (!sorted.Select(a => a.Key).Contains(x[i]))
                    sorted.Add(x[i], y[i]);
            }

            switch (rtype)
            {
                case ResultTypeEnum.CellVoltage:
                    scatterPlot1.YAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader3;
                    scatterGraph1.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader;
                    scatterPlot1.XAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.DateTime;
                    break;
                case ResultTypeEnum.CellTemperature:
                    scatterPlot1.YAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader4;
                    scatterGraph1.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader2;
                    scatterPlot1.XAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.DateTime;
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:       //"Intercell connection voltage(mV)";
                    scatterPlot1.YAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader5;
                    scatterGraph1.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader1;
                    scatterPlot1.XAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.DateTime;
                    break;
                case ResultTypeEnum.Voltage:
                    scatterPlot1.YAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader3;
                    scatterGraph1.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader;
                    scatterPlot1.XAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.DateTime;
                    break;
                case ResultTypeEnum.Resistance:
                    scatterPlot1.YAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader7;
                    scatterGraph1.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader6;
                    scatterPlot1.XAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.DateTime;
                    break;
                case ResultTypeEnum.Temperature:
                    scatterPlot1.YAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader4;
                    scatterGraph1.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader2;
                    scatterPlot1.XAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.DateTime;
                    break;
                case ResultTypeEnum.Conductance:
                    scatterPlot1.YAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader9;
                    scatterGraph1.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.plotHeader8;
                    scatterPlot1.XAxis.Caption = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.DateTime;
                    break;
                case ResultTypeEnum.CellDensity:       //"Cell density (g/cm3)";
                    break;
                case ResultTypeEnum.AmbientTemperature:       // "Ambient temperature(°C)";
                    break;
                case ResultTypeEnum.AmbientTemperatureConn:       //"Ambient temperature interconnections(°C)";
                    break;
            }

            signalItem v = new signalItem(this);
            v.legendItem.Items[0].Text = ZALRINIA.Aplikacija.BATApp.Resources.StringResources.Cell + m.ToString();
            v.Index = brojac;
            v.NumberOfItems = 1;

            if (visible)
            {
                tempScatterPlot = scatterPlot1;
            }
            else
            {
                this.scatterGraph1.Plots.Add(tempScatterPlot);
            }

            // Appends, so these points are added to whatever the plot already holds.
            tempScatterPlot.PlotXYAppend(sorted.Select(a => a.Key).ToArray(), sorted.Select(a => a.Value).ToArray());
            // Padded by 1 around the extents of all cells in the included tests. MinY 1.9 and MaxY
            // 2.3 give a range of 0.9 to 3.3.
            tempScatterPlot.YAxis.Range = (new Range(MinY - 1, MaxY + 1));
            if (dots)
            {
                tempScatterPlot.PointColor = Color.Green;
                tempScatterPlot.PointStyle = PointStyle.SolidSquare;
            }

            tempScatterPlot.Visible = visible;

            // Only the visible series gets a combo entry, which keeps combo index 0 aligned with
            // Plots[0].
            if (tempScatterPlot.Visible)
            {
                this.cbVoltageSeries.Items.Add(ZALRINIA.Aplikacija.BATApp.Resources.StringResources.Cell + m.ToString());
                trendCursor.Plot = tempScatterPlot;

                // x must be non-empty here, because Max on an empty list throws. Times 1000 and
                // 2000 give step 1000 and a range of 900 to 2100. A single point has span 0, so
                // step becomes 10 and the range is the point ±1.
                double step = x.Max() - x.Min();
                if (step == 0)
                {
                    step = 10;
                }
                tempScatterPlot.XAxis.Mode = AxisMode.Fixed;
                tempScatterPlot.XAxis.Range = (new Range(x.Min() - 0.1 * step, x.Max() + 0.1 * step)); // Don't use range auto - automatic scaling changes because of the state and temerature values added
            }
            v.legendItem.Items[0].Source = tempScatterPlot;

            v.Scatterplot = tempScatterPlot;

            // The series checkbox starts in the same state as the plot's visibility.
            v.checkBoxItem.Checked = tempScatterPlot.Visible;
            flowLayoutPanel1.Controls.Add(v);
            GroupSignalItem.Add(v);
        }
        #endregion

        /// <summary>
        /// Changes the same DataPoint object in place, resetting its secondary back colour, hatch
        /// and border width, and returns it.
        /// </summary>
        private DataPoint ChangeDataPoint(DataPoint p)
        {
            p.BackSecondaryColor = Color.White;
            p.BackHatchStyle = ChartHatchStyle.None;
            p.BorderWidth = 0;


            return p;
        }

        /// <summary>
        /// The ratio is rounded to 3 decimals before scaling, so the percentage has 0.1 resolution.
        /// A value of 2.1 against a reference of 2.0 gives 0.05, shown as 5 %.
        /// </summary>
        private double CalculateDeviationForACell(double resistanceValue)
        {
            return (Math.Round((resistanceValue - ResistanceRefValue) / (ResistanceRefValue), 3)) * 100;
        }

        /// <summary>
        /// Same formula as the resistance case, applied against the reference stored in
        /// ResistanceRefValue.
        /// </summary>
        private double CalculateConductanceDeviationForACell(double condValue)
        {
            return (Math.Round((condValue - ResistanceRefValue) / (ResistanceRefValue), 3)) * 100;
        }

        /// <summary>
        /// Returns the point to whichever caller form is set. Any exception in this block,
        /// including when neither caller was set, is swallowed so closing goes ahead.
        /// </summary>
        private void Cell_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (pozvanaForma != null)
                {
                    pozvanaForma.p = ChangeDataPoint(k);
                }
                else
                {
                    ibarForm.p = ChangeDataPoint(k);
                }
            }
            catch
            { }
        }

        private void Cell_Load(object sender, EventArgs e)
        {

        }
        #region Buttons
        /// <summary>
        /// X factor 0.6 and Y factor 1, so only the time axis changes; toolStripButton2 uses 1.25.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            float zoomFactor = 0.6f;
            scatterGraph1.ZoomXY(0, 0, zoomFactor, 1);
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            float zoomFactor = 1.25f;
            scatterGraph1.ZoomXY(0, 0, zoomFactor, 1);
        }

        /// <summary>
        /// Brings back the axis ranges in place before any interactive zoom or pan.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this.scatterGraph1.ResetZoomPan();
        }

        /// <summary>
        /// Acts on every plot in the graph, including failPlot and warningPlot, so the limit lines
        /// also show green squares while the option is on.
        /// </summary>
        private void showPointsValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (showPointsValueToolStripMenuItem.Checked == true)
            {
                for (int i = 0; i < this.scatterGraph1.Plots.Count; i++)
                {
                    this.scatterGraph1.Plots[i].PointColor = Color.Green;
                    this.scatterGraph1.Plots[i].PointStyle = PointStyle.SolidSquare;
                }
            }
            else
            {
                if (showPointsValueToolStripMenuItem.Checked == false)
                {
                    for (int i = 0; i < this.scatterGraph1.Plots.Count; i++)
                    {
                        this.scatterGraph1.Plots[i].PointStyle = PointStyle.None;
                    }
                }
            }
        }
        /// <summary>
        /// Binds the four editors to the plot at the combo's index. This relies on combo entries
        /// and Plots sharing the same order.
        /// </summary>
        private void cbVoltageSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            propertyEditor4.Source = new PropertyEditorSource(this.scatterGraph1.Plots[cbVoltageSeries.SelectedIndex], "LineColor");
            propertyEditor3.Source = new PropertyEditorSource(this.scatterGraph1.Plots[cbVoltageSeries.SelectedIndex], "LineStyle");
            propertyEditor2.Source = new PropertyEditorSource(this.scatterGraph1.Plots[cbVoltageSeries.SelectedIndex], "FillMode");
            propertyEditor1.Source = new PropertyEditorSource(this.scatterGraph1.Plots[cbVoltageSeries.SelectedIndex], "LineWidth");
        }

        private void propertyEditor4_SourceValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// FilterIndex is 1-based and follows the order of the filter string: 1 png, 2 jpeg, 3 bmp.
        /// </summary>
        private void saveAsImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Png image (*.png)|*.png|Jpeg image (*.jpeg)|*.jpeg|Bmp image(*.bmp)|*.bmp";
            saveFileDialog1.OverwritePrompt = true;
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                switch (saveFileDialog1.FilterIndex)
                {
                    case 1:
                        this.scatterGraph1.ToFile(saveFileDialog1.FileName, ImageType.Png);
                        break;
                    case 2:
                        scatterGraph1.ToFile(saveFileDialog1.FileName, ImageType.Jpeg);
                        break;
                    case 3:
                        scatterGraph1.ToFile(saveFileDialog1.FileName, ImageType.Bmp);
                        break;
                    default:
                        break;
                }
            }
        }

        private void copyToClipboardToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.scatterGraph1.ToClipboard();
        }

        /// <summary>
        /// CheckOnClick has already toggled Checked when Click fires, so the panel follows the new
        /// state.
        /// </summary>
        private void changeColorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            expandablePanelColor.Visible = changeColorsToolStripMenuItem.Checked;
        }
        #endregion
        /// <summary>
        /// Maps a cursor X position back to a test index by looking for the test whose time for
        /// this cell converts to exactly that double. It uses the same NaN rule as
        /// DrawIBARTrendingGraph. The first match wins, which agrees with SetSettings keeping the
        /// first of duplicate times. Returns -1 when no test matches.
        /// </summary>
        private int GetTestIndex(double xPosition)
        {
            int cell = Convert.ToInt16(k.XValue);
            for (int i = 0; i < VariableValueTime.Count && i < VariableValues.Count; i++)
            {
                if (VariableValueTime[i].Count >= cell && VariableValues[i].Count >= cell
                    && !double.IsNaN(VariableValues[i][cell - 1])
                    && DataConverter.Convert<double>(VariableValueTime[i][cell - 1]) == xPosition)
                    return i;
            }
            return -1;
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Formats the cursor's Y value with the unit for the result type and turns its X value
        /// back into a date for lblDate. For Resistance and Conductance it also shows the deviation
        /// from the reference and from the test average. Example: Y 2.2 with an average of 2.0
        /// gives "10.0 %".
        /// </summary>
        private void scatterGraph1_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            double yValue = this.trendCursor.YPosition;
            double refValue;
            int testIndex;
           
            switch (rtype)
            {
                case ResultTypeEnum.CellVoltage:
                    lblValue.Text = Math.Round(yValue, 3) + " V";
                    this.lblDate.Text = DataConverter.Convert<String>(DataConverter.Convert<DateTime>(Math.Round(trendCursor.XPosition, 3)).ToString("yyyy/MM/dd HH:mm:ss"));
                    break;
                case ResultTypeEnum.CellTemperature:
                    lblValue.Text = Math.Round(yValue, 2) + " °C";
                    this.lblDate.Text = DataConverter.Convert<String>(DataConverter.Convert<DateTime>(Math.Round(trendCursor.XPosition, 3)).ToString("yyyy/MM/dd HH:mm:ss"));
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:       //"Intercell connection voltage(mV)";
                    lblValue.Text = yValue + " mV";
                    this.lblDate.Text = DataConverter.Convert<String>(DataConverter.Convert<DateTime>(Math.Round(trendCursor.XPosition, 3)).ToString("yyyy/MM/dd HH:mm:ss"));
                    break;
                case ResultTypeEnum.Voltage:
                    lblValue.Text = Math.Round(yValue, 3) + " V";
                    this.lblDate.Text = DataConverter.Convert<String>(DataConverter.Convert<DateTime>(Math.Round(trendCursor.XPosition, 3)).ToString("yyyy/MM/dd HH:mm:ss"));
                    break;
                case ResultTypeEnum.Resistance:
                    lblValue.Text = yValue + " mΩ";
                    lblResistanceDeviation.Text = CalculateDeviationForACell(yValue) + " %";
                    this.lblDate.Text = DataConverter.Convert<String>(DataConverter.Convert<DateTime>(Math.Round(trendCursor.XPosition, 3)).ToString("yyyy/MM/dd HH:mm:ss"));
                    testIndex = GetTestIndex(trendCursor.XPosition);
                    // With no matching test, the average labels keep their previous text.
                    if (testIndex < 0 || testIndex >= TestAverageValues.Count)
                        break;
                    refValue = TestAverageValues[testIndex];
                    this.lblStringAvgValue.Text = refValue + " mΩ";
                    this.lblStringAvgDevValue.Text = ((yValue - refValue) / refValue * 100).ToString("0.0") + " %";
                    break;
                case ResultTypeEnum.Temperature:
                    lblValue.Text = Math.Round(yValue, 3) + " °C";
                    this.lblDate.Text = DataConverter.Convert<String>(DataConverter.Convert<DateTime>(Math.Round(trendCursor.XPosition, 3)).ToString("yyyy/MM/dd HH:mm:ss"));
                    break;
                case ResultTypeEnum.Conductance:
                    lblValue.Text = Math.Round(yValue, 3) + " S";
                    lblResistanceDeviation.Text = CalculateConductanceDeviationForACell(yValue) + " %";
                    this.lblDate.Text = DataConverter.Convert<String>(DataConverter.Convert<DateTime>(Math.Round(trendCursor.XPosition, 3)).ToString("yyyy/MM/dd HH:mm:ss"));
                    testIndex = GetTestIndex(trendCursor.XPosition);
                    if (testIndex < 0 || testIndex >= TestAverageValues.Count)
                        break;
                    refValue = TestAverageValues[testIndex];
                    this.lblStringAvgValue.Text = refValue + " S";
                    this.lblStringAvgDevValue.Text = ((yValue - refValue) / refValue * 100).ToString("0.0") + " %";
                    break;
                case ResultTypeEnum.CellDensity:       //"Cell density (g/cm3)";
                    break;
                case ResultTypeEnum.AmbientTemperature:       // "Ambient temperature(°C)";
                    break;
                case ResultTypeEnum.AmbientTemperatureConn:       //"Ambient temperature interconnections(°C)";
                    break;
                default:
                    break;
            }
        }

        private void legend2_ItemsChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {

        }

        /// <summary>
        /// Toggles between ZoomXY and no interaction; the gray back colour marks the active mode.
        /// </summary>
        private void toolBtnManualZoom_Click(object sender, EventArgs e)
        {
            if (scatterGraph1.InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY)
            {
                scatterGraph1.InteractionModeDefault = GraphDefaultInteractionMode.None;
                toolBtnManualZoom.BackColor = Color.Transparent;
            }
            else
            {
                toolBtnManualZoom.BackColor = Color.LightGray;
                scatterGraph1.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
            }
        }

        /// <summary>
        /// PanX pans the time axis only; a second click returns to no interaction.
        /// </summary>
        private void toolBtnPan_Click(object sender, EventArgs e)
        {
            if (scatterGraph1.InteractionModeDefault == GraphDefaultInteractionMode.PanX)
            {
                scatterGraph1.InteractionModeDefault = GraphDefaultInteractionMode.None;
                toolBtnPan.BackColor = Color.Transparent;
            }
            else
            {
                scatterGraph1.InteractionModeDefault = GraphDefaultInteractionMode.PanX;
                toolBtnPan.BackColor = Color.LightGray;
            }
        }
    }
}
