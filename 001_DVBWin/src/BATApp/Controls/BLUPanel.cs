/*
 * Drives a measurement graph panel: eight scatter plots share one time axis in seconds since
 * midnight, each on its own Y axis, apart from the filtered current plot, which reuses the current
 * axis. A BATViewer form must be attached through setParent before most other members run, because
 * they read its testSettings and results. Data arrives either point by point (crtanjeDijagrama,
 * drawCP, drawVoltageValue, with setAxes growing the ranges) or all at once through LoadPlotData,
 * which replots everything and then calls setDefaultAxes. Legend checkboxes, toolbar buttons and
 * two context menus change visibility, zoom and styling, and LoadSettings/SaveSettings round-trip
 * the styling through Settings2.Default.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using System.Windows.Forms;
using NationalInstruments.UI;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.Resources;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    public partial class BLUPanel : UserControl
    {

        /// <summary>
        /// Captured when the control is built, so every task queued on this scheduler later runs
        /// back on the thread that created the control, where touching the graph and axes is
        /// allowed.
        /// </summary>
        TaskScheduler uiSch = TaskScheduler.FromCurrentSynchronizationContext();
        public BLUPanel()
        {
            // Must run first, because every field used below (buttons, plots, axes) is created
            // there.
            InitializeComponent();

            // The two delegates act as toggles: each handler swaps the field to its opposite, so
            // the first filter click turns the filter on and the first points click shows the
            // markers.
            _filterDelegate = TurnOnFilter;
            _pointsDelegate = ShowPoints;
            _plotDataFilter = new PlotDataFilter();
            // Start with the filtered current curve hidden, so that scatterPlotC is the visible
            // current trace until the filter button is pressed.
            scatterPlotCFilter.Visible = false;


        }



        /// <summary>
        /// Swaps the raw current curve for the filtered one and marks the button red; the next
        /// filter click calls TurnOffFilter.
        /// </summary>
        private void TurnOnFilter()
        {
            btnFilter.ForeColor = System.Drawing.Color.Red;
            _filterDelegate = TurnOffFilter;
            scatterPlotCFilter.Visible = true;
            scatterPlotC.Visible = false;
        }


        /// <summary>
        /// Reverses TurnOnFilter: the raw current curve is shown again, the button text goes back
        /// to black, and the next click turns the filter on.
        /// </summary>
        private void TurnOffFilter()
        {
            btnFilter.ForeColor = System.Drawing.Color.Black;
            _filterDelegate = TurnOnFilter;
            scatterPlotCFilter.Visible = false;
            scatterPlotC.Visible = true;
        }

        BATViewer _mainForm;
        /// <summary>
        /// Precondition: parent must be a BATViewer; otherwise the cast yields null and the very
        /// next line throws a NullReferenceException. The order matters, because the two string-BVS
        /// flags set the legend visibility and the checkbox state before the saved styling is
        /// loaded.
        /// </summary>
        public void setParent(Form parent)
        {
            _mainForm = parent as BATViewer;
            SetVisibilityStringBvsGraphs(_mainForm.testSettings.StringCurrentBVS, _mainForm.testSettings.StringVoltageBVS);
            SetCheckedStateStringBvsBox(_mainForm.testSettings.StringCurrentBVS, _mainForm.testSettings.StringVoltageBVS);
            LoadSettings();
        }

        /// <summary>
        /// Only hides or shows the legend entries and their checkboxes; the plots themselves follow
        /// the checkbox state through the CheckedChanged handlers.
        /// </summary>
        private void SetVisibilityStringBvsGraphs(bool stringCurrentBVS, bool stringVoltageBVS)
        {
            lgndCP.Visible = stringCurrentBVS;
            cbPlotCP.Visible = stringCurrentBVS;


            lgndStringVoltage.Visible = stringVoltageBVS;
            cbPlotStringVoltage.Visible = stringVoltageBVS;
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value actually changes, which in
        /// turn shows or hides the matching plot and axis through cbPlot_CheckedChanged_core.
        /// </summary>
        private void SetCheckedStateStringBvsBox(bool stringCurrentBVS, bool stringVoltageBVS)
        {
            cbPlotCP.Checked = stringCurrentBVS;
            cbPlotStringVoltage.Checked = stringVoltageBVS;
        }


        /// <summary>
        /// With true, only the two charge-side plots (CP current and string voltage) are cleared
        /// and the method returns early; with false, only the five sample plots are cleared. No
        /// single call clears both groups.
        /// </summary>
        internal void scatterClearData(bool _chargeValues = false)
        {
            if (_chargeValues)
            {
                scatterPlotCP.ClearData();
                scatterPlotStringVoltage.ClearData();
                return;
            }
            scatterPlotC.ClearData();
            scatterPlotP.ClearData();
            scatterPlotR.ClearData();
            scatterPlotV.ClearData();
            scatterPlotCap.ClearData();
        }

               

        /// <summary>
        /// Parameter item is an index into scatterGraph1.YAxes, whose designer order is V, C, P, R,
        /// CP, string voltage, capacity (0 to 6); the handlers below pass the index that matches
        /// their plot. The plot, its axis and that axis's major grid all follow the checkbox.
        /// </summary>
        private void cbPlot_CheckedChanged_core(int item, CheckBox _cbPlot, ScatterPlot _scatterPlot)
        {
            _scatterPlot.Visible = _cbPlot.Checked;
            scatterGraph1.YAxes[item].MajorDivisions.GridVisible = _cbPlot.Checked;
            _scatterPlot.YAxis.Visible = _cbPlot.Checked;
            // The voltage axis also carries the limit lines (custom divisions), so they are hidden
            // and shown together with the voltage curve. After setColors the list may hold only
            // two of them, which is why the loop uses Count.
            if (item == 0)
            {
                for (int i = 0; i < yAxisV.CustomDivisions.Count; i++)
                {
                    yAxisV.CustomDivisions[i].GridVisible = cbPlotV.Checked;
                }
            }
        }

        private void cbPlotV_CheckedChanged(object sender, EventArgs e)
        {
             cbPlot_CheckedChanged_core(0, cbPlotV, scatterPlotV);
        }

        private void cbPlotC_CheckedChanged(object sender, EventArgs e)
        {
             cbPlot_CheckedChanged_core(1, cbPlotC, scatterPlotC);
        }

        private void cbPlotP_CheckedChanged(object sender, EventArgs e)
        {
             cbPlot_CheckedChanged_core(2, cbPlotP, scatterPlotP);
        }

        private void cbPlotR_CheckedChanged(object sender, EventArgs e)
        {
             cbPlot_CheckedChanged_core(3, cbPlotR, scatterPlotR);
        }

        private void cbPlotCP_CheckedChanged(object sender, EventArgs e)
        {
             cbPlot_CheckedChanged_core(4, cbPlotCP, scatterPlotCP);
        }

        private void cbPlotStringVoltage_CheckedChanged(object sender, EventArgs e)
        {
            cbPlot_CheckedChanged_core(5, cbPlotStringVoltage, scatterPlotStringVoltage);
        }

        private void cbPlotCapacity_CheckedChanged(object sender, EventArgs e)
        {
            cbPlot_CheckedChanged_core(6, cbPlotCapacity, scatterPlotCap);
        }

        /// <summary>
        /// Each legend click closes the shared property-editor menu, which the legends open with a
        /// right-click.
        /// </summary>
        private void lgndV_Click(object sender, EventArgs e)
        {
            this.contextMenuStripPropertyEditor.Close();
        }

        private void lgndC_Click(object sender, EventArgs e)
        {
            this.contextMenuStripPropertyEditor.Close();
        }

        private void lgndP_Click(object sender, EventArgs e)
        {
            this.contextMenuStripPropertyEditor.Close();
        }
        private void lgndR_Click(object sender, EventArgs e)
        {
            this.contextMenuStripPropertyEditor.Close();
        }

        private void lgndCP_Click(object sender, EventArgs e)
        {
            this.contextMenuStripPropertyEditor.Close();
        }

        /// <summary>
        /// A left-click on the graph closes its context menu.
        /// </summary>
        private void scatterGraph1_Click(object sender, EventArgs e)
        {
            contextMenuGrid.Close();
        }


        private void toolCopyImage_Click(object sender, EventArgs e)
        {
            // The image is taken at the graph's current size and placed on the clipboard as a
            // bitmap.
            using (var ms = new MemoryStream())
            Clipboard.SetImage(new System.Drawing.Bitmap(scatterGraph1.ToImage()));
        }

        private void toolSaveImageAs_Click(object sender, EventArgs e)
        {
            // The filter offers png, jpeg and bmp; the default file name has no extension, so the
            // dialog's filter decides which one it gets.
            saveFileDialog1.Filter = "Png image (*.png)|*.png|Jpeg image (*.jpeg)|*.jpeg|Bmp image (*.bmp)|*.bmp";
            
            saveFileDialog1.FileName = "Image1";
            // Png is the default; it is kept for any extension the switch does not match.
            ImageType type=ImageType.Png;
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The extension keeps the case the user typed, so only the lowercase forms match:
                // "chart.bmp" gives Bmp, "chart.jpg" or "chart.jpeg" gives Jpeg, and "chart.BMP"
                // stays Png.
                switch (System.IO.Path.GetExtension(saveFileDialog1.FileName))
                {
                    case ".jpg":
                    case ".jpeg":
                        type = ImageType.Jpeg;
                        break;
                    case ".bmp":
                        type = ImageType.Bmp;
                        break;
                }
                scatterGraph1.ToFile(saveFileDialog1.FileName, type);
            }
        }

        /// <summary>
        /// The new state comes from the X axis grid, not from the menu item's Checked value:
        /// whatever the X grid shows is inverted, and the same new value goes to every visible Y
        /// axis. Hidden Y axes keep their grid setting until cbPlot_CheckedChanged_core sets it
        /// again.
        /// </summary>
        private void toolGrid_CheckedChanged(object sender, EventArgs e)
        {
            bool isOn = this.scatterGraph1.XAxes[0].MajorDivisions.GridVisible;
            this.scatterGraph1.XAxes[0].MajorDivisions.GridVisible = !isOn;
            foreach (YAxis y in this.scatterGraph1.YAxes)
            {
                if (y.Visible)
                {
                    y.MajorDivisions.GridVisible = !isOn;
                }
            }
        }

        /// <summary>
        /// Rebinds the four inline editors of the legend menu, so colour, style and width edit the
        /// given plot and the caption toggle edits the given axis.
        /// </summary>
        private void setProperty_Sources(ScatterPlot plot,YAxis axis_y)
        {
            this.property_LineColor.Source = new PropertyEditorSource(plot, "LineColor");
            this.property_LineStyle.Source = new PropertyEditorSource(plot, "LineStyle");
            this.property_LineWidth.Source = new PropertyEditorSource(plot, "LineWidth");
            this.property_CaptionVisible.Source = new PropertyEditorSource(axis_y, "CaptionVisible");
        }

        /// <summary>
        /// SourceControl is the legend that was right-clicked, so the menu edits that legend's plot
        /// and axis. lgndStringVoltage has no branch here, so opening the menu from it leaves the
        /// editors bound to whichever plot was chosen last.
        /// </summary>
        private void contextMenuStripPropertyEditor_Opening(object sender, CancelEventArgs e)
        {
            if ((this.contextMenuStripPropertyEditor.SourceControl == this.lgndV))
            {
                setProperty_Sources(this.scatterPlotV, this.yAxisV);
            }
            if ((this.contextMenuStripPropertyEditor.SourceControl == this.lgndC)) 
            {
                setProperty_Sources(this.scatterPlotC, this.yAxisC);
            }
            if ((this.contextMenuStripPropertyEditor.SourceControl == this.lgndP))
            {
                setProperty_Sources(this.scatterPlotP, this.yAxisP);
            }
            if ((this.contextMenuStripPropertyEditor.SourceControl == this.lgndR))
            {
                setProperty_Sources(this.scatterPlotR, this.yAxisR);
            }
            if ((this.contextMenuStripPropertyEditor.SourceControl == this.lgndCP))
            {
                setProperty_Sources(this.scatterPlotCP, this.yAxisCP);
            }
            if ((this.contextMenuStripPropertyEditor.SourceControl == this.lgndCapacity))
            {
                setProperty_Sources(this.scatterPlotCap, this.yAxisCap);
            }

        }
        /// <summary>
        /// Adds the limit-line submenus to the graph menu, copies the limit values from
        /// testSettings into the voltage axis divisions, and colours each axis baseline like its
        /// plot.
        /// </summary>
        internal void setColors()
        {
            // The designer puts five items in this menu, so the submenus are added only while the
            // count is still five, which means on the first call; later calls skip straight to the
            // values.
            if(contextMenuGrid.Items.Count == 5)
            {
           
                    // Division 0 is the one the designer labels STOP; these four editors bind its
                    // grid colour, line width, text and display style.
                    NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor p_Color_0 = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor(yAxisV.CustomDivisions[0], "GridColor");

                    NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor p_Width_0 = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor(yAxisV.CustomDivisions[0], "LineWidth");

                    NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor p_Text_0 = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor(yAxisV.CustomDivisions[0], "Text");

                    NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor p_DisplayStyle_0 = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor(yAxisV.CustomDivisions[0], "DisplayStyle");

                
                    // Division 2 is the one the designer labels WAR; the warning submenu is built
                    // from these editors but added only when Warning_limits is set.
                    NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor p_Color_1 = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor(yAxisV.CustomDivisions[2], "GridColor");

                    NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor p_Width_1 = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor(yAxisV.CustomDivisions[2], "LineWidth");

                    NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor p_Text_1 = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor(yAxisV.CustomDivisions[2], "Text");

                    NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor p_DisplayStyle_1 = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor(yAxisV.CustomDivisions[2], "DisplayStyle");


                ToolStripMenuItem m_StopLimit = new ToolStripMenuItem(StringResources.StopLimit, null, new ToolStripMenuItem[] {
                    new ToolStripMenuItem(StringResources.LineColor, null, new ToolStripItem[] {p_Color_0}),
                    new ToolStripMenuItem(StringResources.LineWidth, null, new ToolStripItem[] {p_Width_0}),
                    new ToolStripMenuItem(StringResources.Text, null, new ToolStripItem[] {p_Text_0}),
                    new ToolStripMenuItem(StringResources.DisplayStyle, null, new ToolStripItem[] {p_DisplayStyle_0}),
                });
                ToolStripMenuItem m_WarningLimit = new ToolStripMenuItem(StringResources.WarningLimit, null, new ToolStripMenuItem[] {
                    new ToolStripMenuItem(StringResources.LineColor, null, new ToolStripItem[] {p_Color_1}),
                    new ToolStripMenuItem(StringResources.LineWidth, null, new ToolStripItem[] {p_Width_1}),
                    new ToolStripMenuItem(StringResources.Text, null, new ToolStripItem[] {p_Text_1}),
                    new ToolStripMenuItem(StringResources.DisplayStyle, null, new ToolStripItem[] {p_DisplayStyle_1}),
                });


                contextMenuGrid.Items.Add(m_StopLimit);
                if(_mainForm.testSettings.Warning_limits)
                    contextMenuGrid.Items.Add(m_WarningLimit);
            }

            // Any exception raised while setting the limit values is swallowed, so the baseline
            // colours below are still applied.
            try
            {
                // Designer order of the divisions: 0 takes String_min, 1 takes String_max, 2 takes
                // String_warn.
                yAxisV.CustomDivisions[0].Value = _mainForm.testSettings.String_min;
                yAxisV.CustomDivisions[1].Value = _mainForm.testSettings.String_max;
                if (_mainForm.testSettings.Warning_limits)
                {
                    yAxisV.CustomDivisions[2].Value = _mainForm.testSettings.String_warn;
                }
                else
                {
                    // Without warning limits the third division is removed for good; LoadSettings
                    // and SaveSettings check Count for this reason, and a later call with
                    // Warning_limits set would then index a division that no longer exists and end
                    // in the catch.
                    if (yAxisV.CustomDivisions.Count > 2)
                    {
                        yAxisV.CustomDivisions.RemoveAt(2);
                    }
                }
                
                
            }
            catch { }
            
            
            
            // Each axis baseline takes its plot's line colour, so a curve can be matched to its
            // axis; the PropertyChanged handlers below keep this in step when the user changes a
            // colour.
            yAxisV.BaseLineColor = scatterPlotV.LineColor;
            yAxisC.BaseLineColor = scatterPlotC.LineColor;
            yAxisP.BaseLineColor = scatterPlotP.LineColor;
            yAxisR.BaseLineColor = scatterPlotR.LineColor;
            yAxisCP.BaseLineColor = scatterPlotCP.LineColor;
            yAxisCap.BaseLineColor = scatterPlotCap.LineColor;


            
        }
       
        /// <summary>
        /// Appends one live sample: all five sample plots get a point at the same x, _sekunde. The
        /// axes do not change here; the caller grows them through setAxes with five values.
        /// </summary>
        internal void crtanjeDijagrama(double _voltage,  double _sekunde, double _current, double _power, double _resistance, double _capacity)
        {

            scatterPlotV.PlotXYAppend(_sekunde, _voltage);
            scatterPlotC.PlotXYAppend(_sekunde, _current);
            scatterPlotP.PlotXYAppend(_sekunde, _power);
            scatterPlotR.PlotXYAppend(_sekunde, _resistance);
            scatterPlotCap.PlotXYAppend(_sekunde, _capacity);

        }

        /// <summary>
        /// Precondition: results.ChargeValues must hold at least one entry, because First throws on
        /// an empty sequence. The range spans the smallest to the largest CP_current with 2 added
        /// on each side; for currents 3.5 and 7.2 it becomes 1.5 to 9.2.
        /// </summary>
        internal void drawCP(double _sekunde, double _current)
        {
            yAxisCP.Range =
                new Range
                    (
                    _mainForm.results.ChargeValues.OrderBy(p => p.CP_current).First().CP_current - 2,
                    _mainForm.results.ChargeValues.OrderByDescending(p => p.CP_current).First().CP_current + 2
                    );
            scatterPlotCP.PlotXYAppend(_sekunde, _current);
        }


        /// <summary>
        /// Same pattern as drawCP for the string voltage: VoltageValues must not be empty, and the
        /// range is the minimum minus 2 to the maximum plus 2, for example 48.1 to 52.6 gives 46.1
        /// to 54.6.
        /// </summary>
        internal void drawVoltageValue(double _sekunde, double _voltage)
        {
            yAxisStringVoltage.Range =
                new Range
                    (
                    _mainForm.results.VoltageValues.OrderBy(p => p.VoltageValue).First().VoltageValue - 2,
                    _mainForm.results.VoltageValues.OrderByDescending(p => p.VoltageValue).First().VoltageValue + 2
                    );
            scatterPlotStringVoltage.PlotXYAppend(_sekunde, _voltage);
        }
        /// <summary>
        /// Replots every curve from the stored results in one pass, replacing its data rather than
        /// appending to it.
        /// </summary>
        internal void LoadPlotData()
        {
            double startTime = _mainForm.results.Blu_samples.Count > 0 ? _mainForm.results.Blu_samples[_mainForm.results.Blu_samples.Count - 1].Sample_time.TimeOfDay.TotalSeconds : 0;
            // The filtered current is computed on the calling thread, before the task starts; with
            // no samples it is an empty list, so the filtered plot is cleared.
            List<double> _filteredCurrent = _mainForm.results.Blu_samples.Count > 0 ? _plotDataFilter.GetFilteredArray(_mainForm.results.Blu_samples.Select(x => x.Current).ToList()) : new List<double>();
            // The work is queued on uiSch, so the PlotXY calls run on the control's own thread,
            // after the current message handling has finished rather than during this call.
            Task.Factory.StartNew(
                () =>
                {
                    // The X values are the time of day in seconds: a sample taken at 14:03:20 is
                    // plotted at 14*3600 + 3*60 + 20 = 50600, which the axis labels as HH:mm:ss.
                    scatterPlotV.PlotXY(_mainForm.results.Blu_samples.Select(x => x.Sample_time.TimeOfDay.TotalSeconds).ToArray(), _mainForm.results.Blu_samples.Select(x => x.Voltage).ToArray());
                    scatterPlotC.PlotXY(_mainForm.results.Blu_samples.Select(x => x.Sample_time.TimeOfDay.TotalSeconds).ToArray(), _mainForm.results.Blu_samples.Select(x => x.Current).ToArray());
                    scatterPlotP.PlotXY(_mainForm.results.Blu_samples.Select(x => x.Sample_time.TimeOfDay.TotalSeconds).ToArray(), _mainForm.results.Blu_samples.Select(x => x.Power).ToArray());
                    scatterPlotR.PlotXY(_mainForm.results.Blu_samples.Select(x => x.Sample_time.TimeOfDay.TotalSeconds).ToArray(), _mainForm.results.Blu_samples.Select(x => x.Resistance).ToArray());
                    scatterPlotCap.PlotXY(_mainForm.results.Blu_samples.Select(x => x.Sample_time.TimeOfDay.TotalSeconds).ToArray(), _mainForm.results.Blu_samples.Select(x => x.Capacity).ToArray());

                    scatterPlotCP.PlotXY(_mainForm.results.ChargeValues.Select(x => x.CP_sampleTime.TimeOfDay.TotalSeconds).ToArray(), _mainForm.results.ChargeValues.Select(x => x.CP_current).ToArray());
                    scatterPlotStringVoltage.PlotXY(_mainForm.results.VoltageValues.Select(x => x.SampleTime.TimeOfDay.TotalSeconds).ToArray(), _mainForm.results.VoltageValues.Select(x => x.VoltageValue).ToArray());
                    scatterPlotCFilter.PlotXY(_mainForm.results.Blu_samples.Select(x => x.Sample_time.TimeOfDay.TotalSeconds).ToArray(), _filteredCurrent.ToArray());
                    // Called only after all plots hold the new data, so the ranges are fitted to
                    // what is now shown.
                    setDefaultAxes();
                },
                CancellationToken.None,
                TaskCreationOptions.LongRunning,
                uiSch);
        }

        #region axisPanels
        /// <summary>
        /// Sets fixed ranges that start at zero and run to each series' maximum plus 2, rounded to
        /// an integer; BLU_getMaxValueSample is called with 0 to 4 for voltage, current, power,
        /// resistance and capacity. Convert.ToInt32 rounds to the nearest integer, halves to even,
        /// so a voltage maximum of 12.6 gives 14.6 and a top of 15.
        /// </summary>
        internal void setAxes()
        {
            Task.Factory.StartNew(
                () =>
                {
                    yAxisV.Mode = AxisMode.Fixed;
                    yAxisV.Range = new Range(0, Convert.ToInt32(_mainForm.results.BLU_getMaxValueSample(0) + 2));

                    yAxisC.Mode = AxisMode.Fixed;
                    yAxisC.Range = new Range(0, Convert.ToInt32(_mainForm.results.BLU_getMaxValueSample(1) + 2));

                    yAxisP.Mode = AxisMode.Fixed;
                    yAxisP.Range = new Range(0, Convert.ToInt32(_mainForm.results.BLU_getMaxValueSample(2) + 2));

                    yAxisR.Mode = AxisMode.Fixed;
                    // Resistance is capped before the 2 is added, so the top never exceeds 302; a
                    // maximum of 1250 gives 0 to 302.
                    yAxisR.Range = new Range(0, Math.Min(300, Convert.ToInt32(_mainForm.results.BLU_getMaxValueSample(3))) + 2);

                    yAxisCap.Mode = AxisMode.Fixed;
                    yAxisCap.Range = new Range(0, Convert.ToInt32(_mainForm.results.BLU_getMaxValueSample(4) + 2));
                },
                CancellationToken.None,
                TaskCreationOptions.None,
                uiSch);
        }
        /// <summary>
        /// Fits every axis to its data with a margin: 2 below and above for voltage, current, power
        /// and resistance, and 1 for capacity, each rounded to an integer. It is called from
        /// LoadPlotData and from the zoom-reset button.
        /// </summary>
        internal void setDefaultAxes()
        {

            double _minVoltage = Convert.ToInt32(_mainForm.results.BLU_getMinValueSample(0) - 2);
            double _maxVoltage = Convert.ToInt32(_mainForm.results.BLU_getMaxValueSample(0) + 2);

            double _minCurrent = Convert.ToInt32(_mainForm.results.BLU_getMinValueSample(1) - 2);
            double _maxCurrent = Convert.ToInt32(_mainForm.results.BLU_getMaxValueSample(1) + 2);

            double _minPower = Convert.ToInt32(_mainForm.results.BLU_getMinValueSample(2) - 2);
            double _maxPower = Convert.ToInt32(_mainForm.results.BLU_getMaxValueSample(2) + 2);

            double _minResistance = Convert.ToInt32(_mainForm.results.BLU_getMinValueSample(3) - 2);
            double _maxResistance = Convert.ToInt32(_mainForm.results.BLU_getMaxValueSample(3) + 2);

            double _minCapacity = Convert.ToInt32(_mainForm.results.BLU_getMinValueSample(4) - 1);
            double _maxCapacity = Convert.ToInt32(_mainForm.results.BLU_getMaxValueSample(4) + 1);


            // The sample axes change only when samples exist, so an empty result leaves the
            // previous ranges as they were.
            if (_mainForm.results.Blu_samples.Count > 0)
            {
                yAxisV.Range = new Range(_minVoltage, _maxVoltage);
                yAxisC.Range = new Range(_minCurrent, _maxCurrent);
                yAxisP.Range = new Range(_minPower, _maxPower);
                // The resistance top is capped at 300, for example a maximum of 412.3 gives 414,
                // which is then limited to 300.
                yAxisR.Range = new Range(_minResistance, Math.Min(300, _maxResistance));
                yAxisCap.Range = new Range(_minCapacity, _maxCapacity);
                double endTime = _mainForm.results.Blu_samples[_mainForm.results.Blu_samples.Count - 1].Sample_time.TimeOfDay.TotalSeconds;
            }

            // The CP range is recomputed only with two or more charge values; with one, its axis
            // keeps whatever range it had before.
            if (_mainForm.results.ChargeValues.Count > 1)
            {
                yAxisCP.Range =
                    new Range
                        (
                        _mainForm.results.ChargeValues.OrderBy(p => p.CP_current).First().CP_current - 2,
                        _mainForm.results.ChargeValues.OrderByDescending(p => p.CP_current).First().CP_current + 2
                        );
            }

            // VoltageValues is null-checked here, unlike ChargeValues above; it also needs at
            // least two entries before its range is replaced.
            if (_mainForm.results.VoltageValues != null && _mainForm.results.VoltageValues.Count > 1)
            {
                yAxisStringVoltage.Range =
                    new Range
                        (
                        _mainForm.results.VoltageValues.OrderBy(p => p.VoltageValue).First().VoltageValue - 2,
                        _mainForm.results.VoltageValues.OrderByDescending(p => p.VoltageValue).First().VoltageValue + 2
                        );
            }
        }

        /// <summary>
        /// Grows the five sample axes during live acquisition: the first sample sets each range
        /// from its own value, and later samples only raise a top that has been reached. Negative
        /// values leave a range untouched. The casts truncate, unlike Convert.ToInt32 in setAxes().
        /// </summary>
        internal void setAxes(double v_v, double c_a, double p_kw, double r_ohm, double cap_ah)
        {
            if (_mainForm.results.Blu_samples.Count == 1)
            {
                if (v_v >= 0)
                {
                    // Voltage gets 6 of headroom after truncation, so 12.7 gives 0 to 18.
                    yAxisV.Range = new Range(0, (int)v_v + 6);
                }

                if (c_a >= 0)
                {
                    yAxisC.Range = new Range(0, (int)c_a + 2);
                }

                if (p_kw >= 0)
                {
                    yAxisP.Range = new Range(0, (int)p_kw + 1);
                }

                // On the first sample an infinite resistance is skipped and the axis keeps its
                // designer range.
                if ((r_ohm >= 0) && (!double.IsInfinity(r_ohm)))
                {
                    yAxisR.Range = new Range(0, Math.Min((int)r_ohm, 300) + 2);
                }

                if (cap_ah >= 0)
                {
                    yAxisCap.Range = new Range(0, (int)(cap_ah) + 1);
                }
                  

            }
            else
            {
                // The range grows only once a value reaches the current top, so the axis moves in
                // steps: with a range of 0 to 18, a reading of 18.3 makes it 0 to 24, while 17.9
                // changes nothing.
                if (v_v >= yAxisV.Range.Maximum && v_v >= 0)
                {
                    yAxisV.Range = new Range(0, (int)v_v + 6);
                }

                if (c_a >= yAxisC.Range.Maximum && c_a >= 0)
                {
                    yAxisC.Range = new Range(0, (int)c_a + 2);
                }

                if (p_kw >= yAxisP.Range.Maximum && p_kw >= 0)
                {
                    yAxisP.Range = new Range(0, (int)p_kw + 1);
                }

                // Resistance is clamped to 300 before the comparison, so an infinite or very large
                // value still grows the axis to at most 0 to 302.
                if (r_ohm >= 0)
                {
                    if (r_ohm > 300)
                    {
                        r_ohm = 300;
                    }
                    if (r_ohm > yAxisR.Range.Maximum)
                    {
                        yAxisR.Range = new Range(0, (int)r_ohm + 2);
                    }
                }

                if (cap_ah >= yAxisCap.Range.Maximum && cap_ah >= 0)
                {
                    yAxisCap.Range = new Range(0, (int)cap_ah + 1);
                }
            }



        }

        #endregion

        #region set_Axis_Colors

        /// <summary>
        /// Runs on any property change of the plot, not only on colour, and copies the current line
        /// colour to YAxes[0], the voltage axis in designer order; the Count check covers the
        /// moment the axes collection is still empty.
        /// </summary>
        private void scatterPlotV_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (scatterGraph1.YAxes.Count > 0)
            {
                scatterGraph1.YAxes[0].BaseLineColor = scatterPlotV.LineColor;
            }
        }

        /// <summary>
        /// Same as the voltage handler, for the current plot and YAxes[1].
        /// </summary>
        private void scatterPlotC_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (scatterGraph1.YAxes.Count > 1)
            {
                scatterGraph1.YAxes[1].BaseLineColor = scatterPlotC.LineColor;
            }
        }

        /// <summary>
        /// Same as the voltage handler, for the power plot and YAxes[2].
        /// </summary>
        private void scatterPlotP_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (scatterGraph1.YAxes.Count > 2)
            {
                scatterGraph1.YAxes[2].BaseLineColor = scatterPlotP.LineColor;
            }
        }

        /// <summary>
        /// Same as the voltage handler, for the resistance plot and YAxes[3].
        /// </summary>
        private void scatterPlotR_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (scatterGraph1.YAxes.Count > 3)
            {
                scatterGraph1.YAxes[3].BaseLineColor = scatterPlotR.LineColor;
            }
        }

        /// <summary>
        /// Copies the capacity plot's line colour to the axis at index 4 of the graph's Y axes.
        /// </summary>
        private void scatterPlotCap_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (scatterGraph1.YAxes.Count > 4)
            {
                scatterGraph1.YAxes[4].BaseLineColor = scatterPlotCap.LineColor;
            }
        }
        #endregion

        #region settings
        /// <summary>
        /// Applies the saved line colours and widths, background, grid state, caption visibility
        /// and limit-line style and text.
        /// </summary>
        internal void LoadSettings()
        {
            this.scatterPlotC.LineColor = global::CommonLayer.Database.ResultExport.Settings2.Default.LineCColor;
            this.scatterPlotV.LineColor = global::CommonLayer.Database.ResultExport.Settings2.Default.LineVColor;
            this.scatterPlotP.LineColor = global::CommonLayer.Database.ResultExport.Settings2.Default.LinePColor;
            this.scatterPlotR.LineColor = global::CommonLayer.Database.ResultExport.Settings2.Default.LineRColor;
            this.scatterPlotCap.LineColor = global::CommonLayer.Database.ResultExport.Settings2.Default.LineCapColor;

            this.scatterPlotC.LineWidth = global::CommonLayer.Database.ResultExport.Settings2.Default.LineCWidth;
            this.scatterPlotV.LineWidth = global::CommonLayer.Database.ResultExport.Settings2.Default.LineVWidth;
            this.scatterPlotP.LineWidth = global::CommonLayer.Database.ResultExport.Settings2.Default.LinePWidth;
            this.scatterPlotR.LineWidth = global::CommonLayer.Database.ResultExport.Settings2.Default.LineRWidth;
            this.scatterPlotCap.LineWidth = global::CommonLayer.Database.ResultExport.Settings2.Default.LineCapWidth;

            this.scatterGraph1.PlotAreaColor = global::CommonLayer.Database.ResultExport.Settings2.Default.BackGroundColor;

            // Assigning Checked raises toolGrid_CheckedChanged only if the saved value differs
            // from the current one; the designer starts both the menu item and the grids on, so a
            // saved false flips the grids off.
            this.toolGrid.Checked = global::CommonLayer.Database.ResultExport.Settings2.Default.GridON;

            this.yAxisC.CaptionVisible = global::CommonLayer.Database.ResultExport.Settings2.Default.CaptionVisibleC;
            this.yAxisP.CaptionVisible = global::CommonLayer.Database.ResultExport.Settings2.Default.CaptionVisibleP;
            this.yAxisR.CaptionVisible = global::CommonLayer.Database.ResultExport.Settings2.Default.CaptionVisibleR;
            this.yAxisV.CaptionVisible = global::CommonLayer.Database.ResultExport.Settings2.Default.CaptionVisibleV;
            this.yAxisCap.CaptionVisible = global::CommonLayer.Database.ResultExport.Settings2.Default.CaptionVisibleCap;

            // A saved true means the division shows its value, a saved false means it shows
            // nothing; division 0 is assumed to exist.
            if (global::CommonLayer.Database.ResultExport.Settings2.Default.StopDisplayStyle)
                this.yAxisV.CustomDivisions[0].DisplayStyle = CustomDivisionDisplayStyle.Value;
            else
                this.yAxisV.CustomDivisions[0].DisplayStyle = CustomDivisionDisplayStyle.None;
            this.yAxisV.CustomDivisions[0].Text = global::CommonLayer.Database.ResultExport.Settings2.Default.StopLimitText;

            // Divisions 1 and 2 are guarded by Count because setColors can remove the third one.
            if (this.yAxisV.CustomDivisions.Count>1)
                {

                if (global::CommonLayer.Database.ResultExport.Settings2.Default.MaxDisplayStyle)
                    this.yAxisV.CustomDivisions[1].DisplayStyle = CustomDivisionDisplayStyle.Value;
                else
                    this.yAxisV.CustomDivisions[1].DisplayStyle = CustomDivisionDisplayStyle.None;
                this.yAxisV.CustomDivisions[1].Text = global::CommonLayer.Database.ResultExport.Settings2.Default.MaxLimitText;
                }
            if (this.yAxisV.CustomDivisions.Count >2)
            {
                if (global::CommonLayer.Database.ResultExport.Settings2.Default.WarnDisplayStyle)
                    this.yAxisV.CustomDivisions[2].DisplayStyle = CustomDivisionDisplayStyle.Value;
                else
                    this.yAxisV.CustomDivisions[2].DisplayStyle = CustomDivisionDisplayStyle.None;
                this.yAxisV.CustomDivisions[2].Text = global::CommonLayer.Database.ResultExport.Settings2.Default.WarnLimitText;
            }
        }
        /// <summary>
        /// Writes the current styling back into Settings2.Default and persists it with Save,
        /// mirroring LoadSettings field for field.
        /// </summary>
        internal void SaveSettings()
        {
            global::CommonLayer.Database.ResultExport.Settings2.Default.LineCColor = this.scatterPlotC.LineColor;
            global::CommonLayer.Database.ResultExport.Settings2.Default.LinePColor = this.scatterPlotP.LineColor;
            global::CommonLayer.Database.ResultExport.Settings2.Default.LineVColor = this.scatterPlotV.LineColor;
            global::CommonLayer.Database.ResultExport.Settings2.Default.LineRColor = this.scatterPlotR.LineColor;
            global::CommonLayer.Database.ResultExport.Settings2.Default.LineCapColor = this.scatterPlotCap.LineColor;

            global::CommonLayer.Database.ResultExport.Settings2.Default.LineCWidth = this.scatterPlotC.LineWidth;
            global::CommonLayer.Database.ResultExport.Settings2.Default.LinePWidth = this.scatterPlotP.LineWidth;
            global::CommonLayer.Database.ResultExport.Settings2.Default.LineVWidth = this.scatterPlotV.LineWidth;
            global::CommonLayer.Database.ResultExport.Settings2.Default.LineRWidth = this.scatterPlotR.LineWidth;
            global::CommonLayer.Database.ResultExport.Settings2.Default.LineCapWidth = this.scatterPlotCap.LineWidth;

            global::CommonLayer.Database.ResultExport.Settings2.Default.BackGroundColor = this.scatterGraph1.PlotAreaColor;

            global::CommonLayer.Database.ResultExport.Settings2.Default.GridON = this.toolGrid.Checked;

            global::CommonLayer.Database.ResultExport.Settings2.Default.CaptionVisibleC = this.yAxisC.CaptionVisible;
            global::CommonLayer.Database.ResultExport.Settings2.Default.CaptionVisibleP = this.yAxisP.CaptionVisible;
            global::CommonLayer.Database.ResultExport.Settings2.Default.CaptionVisibleR = this.yAxisR.CaptionVisible;
            global::CommonLayer.Database.ResultExport.Settings2.Default.CaptionVisibleV = this.yAxisV.CaptionVisible;
            global::CommonLayer.Database.ResultExport.Settings2.Default.CaptionVisibleCap = this.yAxisCap.CaptionVisible;
            // Each flag starts true and becomes false only if its division exists and shows None;
            // a missing warning division therefore stores true.
            bool stopDisplayStyle = true;
            bool warnDisplayStyle = true;
            bool maxDisplayStyle = true;




            if ((this.yAxisV.CustomDivisions[0].DisplayStyle) == CustomDivisionDisplayStyle.None)
            {
                stopDisplayStyle = false;
            }
            if(this.yAxisV.CustomDivisions.Count>1)
            {
                if ((this.yAxisV.CustomDivisions[1].DisplayStyle) == CustomDivisionDisplayStyle.None)
                {
                    maxDisplayStyle = false;
                }
                if (this.yAxisV.CustomDivisions.Count > 2 && (this.yAxisV.CustomDivisions[2].DisplayStyle) == CustomDivisionDisplayStyle.None)
                {
                    warnDisplayStyle = false;
                }
            }
            

            global::CommonLayer.Database.ResultExport.Settings2.Default.StopDisplayStyle = stopDisplayStyle;
            global::CommonLayer.Database.ResultExport.Settings2.Default.WarnDisplayStyle = warnDisplayStyle;
            global::CommonLayer.Database.ResultExport.Settings2.Default.MaxDisplayStyle = maxDisplayStyle;

            // The text of a missing division is not written, so its previously saved text is kept.
            global::CommonLayer.Database.ResultExport.Settings2.Default.StopLimitText = this.yAxisV.CustomDivisions[0].Text;
            if (this.yAxisV.CustomDivisions.Count > 1)
            {
                global::CommonLayer.Database.ResultExport.Settings2.Default.MaxLimitText = this.yAxisV.CustomDivisions[1].Text;
            }
            if (this.yAxisV.CustomDivisions.Count > 2)
            {
                global::CommonLayer.Database.ResultExport.Settings2.Default.WarnLimitText = this.yAxisV.CustomDivisions[2].Text;
            }

            global::CommonLayer.Database.ResultExport.Settings2.Default.Save();
        }
        #endregion

        #region images
        /// <summary>
        /// Returns the graph rendered at 1000x600 and the legend strip drawn into a 1000x40 bitmap,
        /// both converted to bytes with ImageConverter. When there are neither samples nor charge
        /// values both items are null, and callers must handle that.
        /// </summary>
        internal Tuple<byte[], byte[]> getImages()
        {
            System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();

            byte[] image = null;
            byte[] image_legend = null;
            if (_mainForm.results.BLU_SampleExists() || _mainForm.results.ChargeValues.Count > 0)
            {
                System.Drawing.Size newSize = new System.Drawing.Size(1000, 600);
                image = (byte[])converter.ConvertTo(new System.Drawing.Bitmap(scatterGraph1.ToImage(newSize)), typeof(byte[]));
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(1000, 40);

                // Only flowLegend's client area is drawn, starting at the bitmap's corner;
                // anything outside 1000x40 is cut off.
                flowLegend.DrawToBitmap(bmp, flowLegend.ClientRectangle);
                image_legend = (byte[])converter.ConvertTo(bmp, typeof(byte[]));
            }

            return new Tuple<byte[], byte[]>(image, image_legend);
        }
        #endregion

        #region StringGraph

        /// <summary>
        /// Parameterless callback type used for the filter and point-marker toggles.
        /// </summary>
        private delegate void VoidActionDelegate();

        /// <summary>
        /// Sets which legend entries and plots are shown for the given graph kind. When
        /// BLU_detected is set, the argument is replaced by discharge whatever was passed.
        /// </summary>
        internal void _form_setStringGraph(StringGraph _type){
            _mainForm.switchButton1.Visible = true;
            if (_mainForm.testSettings.BLU_detected)
                _type = StringGraph.discharge;
            switch (_type)
            {
                default:
                    break;
                // Every legend entry is shown and every checkbox except capacity is checked;
                // CheckCheckBoxes then narrows current, power and resistance to the discharge
                // type, and finally the CP and string voltage entries are forced on. The order
                // matters, because the loop would otherwise undo the narrowing.
                case StringGraph.both:
                    foreach (Control item in flowLegend.Controls)
                    {
                        item.Visible = true;
                        if (item is CheckBox && ((CheckBox)item).Name != "cbPlotCapacity")
                            ((CheckBox)item).Checked = true;
                    }
                    CheckCheckBoxes();
                    cbPlotCP.Visible = true;
                    lgndCP.Visible = true;
                    cbPlotCP.Checked = true;

                    cbPlotStringVoltage.Visible = true;
                    lgndStringVoltage.Visible = true;
                    cbPlotStringVoltage.Checked = true;
                    break;
                // Everything is hidden and unchecked first, including capacity, and then only the
                // CP current and string voltage entries are shown and checked.
                case StringGraph.charge:
                    foreach (Control item in flowLegend.Controls)
                    {
                        item.Visible = false;
                        if (item is CheckBox) ((CheckBox)item).Checked = false;
                    }
                    lgndCP.Visible = true;
                    cbPlotCP.Visible = true;
                    cbPlotCP.Checked = true;

                    lgndStringVoltage.Visible = true;
                    cbPlotStringVoltage.Visible = true;
                    cbPlotStringVoltage.Checked = true;
                    break;
                // Like both, but the CP and string voltage entries end up hidden and unchecked, so
                // only the sample plots remain.
                case StringGraph.discharge:
                    foreach (Control item in flowLegend.Controls)
                    {
                        
                        item.Visible = true;
                        if (item is CheckBox && ((CheckBox)item).Name != "cbPlotCapacity")
                        {
                            ((CheckBox)item).Checked = true;
                        }
                    }
                    CheckCheckBoxes();
                    cbPlotCP.Visible = false;
                    lgndCP.Visible = false;
                    cbPlotCP.Checked = false;

                    lgndStringVoltage.Visible = false;
                    cbPlotStringVoltage.Visible = false;
                    cbPlotStringVoltage.Checked = false;
                    break;
            }
        }
        #endregion

        #region FilterButtons

        /// <summary>
        /// Shows or hides the filter toggle button.
        /// </summary>
        internal void SetVisibleFilterButton(bool flag) {
            btnFilter.Visible = flag;
        }
        /// <summary>
        /// Mouse drags on the graph now zoom in X and Y until another mode is chosen.
        /// </summary>
        private void btnZoomIN_Click(object sender, EventArgs e)
        {
            SetActiveGraphButton(btnZoomIN);
            scatterGraph1.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
        }

        /// <summary>
        /// Turns off drag interaction and then zooms out once by the factor 0.8; each click zooms
        /// out again.
        /// </summary>
        private void btnZoomOUT_Click(object sender, EventArgs e)
        {
            SetActiveGraphButton(btnZoomOUT);
            scatterGraph1.InteractionModeDefault = GraphDefaultInteractionMode.None;
            scatterGraph1.ZoomAroundPoint(0.8f);
        }

        /// <summary>
        /// Resets the graph's zoom and pan and then recomputes the ranges with setDefaultAxes, so
        /// the axes fit the current data rather than the last zoomed view.
        /// </summary>
        private void btnZoomDefault_Click(object sender, EventArgs e)
        {
            scatterGraph1.ResetZoomPan();
            scatterGraph1.InteractionModeDefault = GraphDefaultInteractionMode.None;
            SetActiveGraphButton(btnZoomDefault);
            setDefaultAxes();
        }

        /// <summary>
        /// Calls whichever of TurnOnFilter or TurnOffFilter is current; each one installs the
        /// other.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            _filterDelegate();
        }

        /// <summary>
        /// Mouse drags on the graph now pan in X and Y.
        /// </summary>
        private void btnPan_Click(object sender, EventArgs e)
        {
            SetActiveGraphButton(btnPan);
            scatterGraph1.InteractionModeDefault = GraphDefaultInteractionMode.PanXY;
        }

        /// <summary>
        /// Clears the highlight on the four mode buttons and highlights the one passed in, chosen
        /// by its designer Name; any other button, such as btnFilter, leaves all four cleared.
        /// </summary>
        private void SetActiveGraphButton(Button button)
        {
            btnZoomIN.BackColor = System.Drawing.SystemColors.Control;
            btnZoomOUT.BackColor = System.Drawing.SystemColors.Control;
            btnPan.BackColor = System.Drawing.SystemColors.Control;
            btnZoomDefault.BackColor = System.Drawing.SystemColors.Control;

            switch (button.Name)
            {
                case "btnZoomIN":
                    btnZoomIN.BackColor = System.Drawing.SystemColors.ActiveCaption;
                    break;
                case "btnZoomOUT":
                    btnZoomOUT.BackColor = System.Drawing.SystemColors.ActiveCaption;
                    break;
                case "btnPan":
                    btnPan.BackColor = System.Drawing.SystemColors.ActiveCaption;
                    break;
                case "btnZoomDefault":
                    btnZoomDefault.BackColor = System.Drawing.SystemColors.ActiveCaption;
                    break;
            }
        }

        /// <summary>
        /// Alternates between ShowPoints and HidePoints on each click.
        /// </summary>
        private void btnShowPoints_Click(object sender, EventArgs e)
        {
            _pointsDelegate();
        }

        /// <summary>
        /// Draws a black diamond at every sample of all seven data plots and highlights the button;
        /// the filtered current plot is not changed.
        /// </summary>
        private void ShowPoints()
        {
            btnShowPoints.BackColor = System.Drawing.SystemColors.ActiveCaption;
            scatterPlotV.PointStyle = PointStyle.SolidDiamond;
            scatterPlotV.PointColor = System.Drawing.Color.Black;
            scatterPlotC.PointStyle = PointStyle.SolidDiamond;
            scatterPlotC.PointColor = System.Drawing.Color.Black;
            scatterPlotP.PointStyle = PointStyle.SolidDiamond;
            scatterPlotP.PointColor = System.Drawing.Color.Black;
            scatterPlotR.PointStyle = PointStyle.SolidDiamond;
            scatterPlotR.PointColor = System.Drawing.Color.Black;
            scatterPlotCP.PointStyle = PointStyle.SolidDiamond;
            scatterPlotCP.PointColor = System.Drawing.Color.Black;
            scatterPlotStringVoltage.PointStyle = PointStyle.SolidDiamond;
            scatterPlotStringVoltage.PointColor = System.Drawing.Color.Black;
            scatterPlotCap.PointStyle = PointStyle.SolidDiamond;
            scatterPlotCap.PointColor = System.Drawing.Color.Black;
            _pointsDelegate = HidePoints;
        }

        /// <summary>
        /// Removes the markers again; the point colour stays black, which only matters the next
        /// time markers are shown.
        /// </summary>
        private void HidePoints()
        {
            btnShowPoints.BackColor = System.Drawing.SystemColors.Control;
            scatterPlotV.PointStyle = PointStyle.None;
            scatterPlotC.PointStyle = PointStyle.None;
            scatterPlotP.PointStyle = PointStyle.None;
            scatterPlotR.PointStyle = PointStyle.None;
            scatterPlotCP.PointStyle = PointStyle.None;
            scatterPlotStringVoltage.PointStyle = PointStyle.None;
            scatterPlotCap.PointStyle = PointStyle.None;
            _pointsDelegate = ShowPoints;
        }

        #endregion


        /// <summary>
        /// Keeps the time axis from showing negative seconds after a zoom or pan: a range of -5 to
        /// 55 becomes 0 to 55. Setting the range can raise this event again, but then the minimum
        /// is 0 and nothing more happens.
        /// </summary>
        private void scatterGraph1_XAxisRangeChanged(object sender, XAxisEventArgs e)
        {
            if (e.XAxis.Range.Minimum < 0)
                xASampleTime.Range = new Range(0, e.XAxis.Range.Maximum);
        }

        /// <summary>
        /// Leaves exactly one of current, power and resistance checked for Discharge_type 1, 2 or 3
        /// respectively; any other value leaves the three boxes as they are. Each change goes
        /// through the CheckedChanged handlers, so the plots and axes follow.
        /// </summary>
        internal void CheckCheckBoxes()
        {
           
                switch (_mainForm.testSettings.Discharge_type)
                {
                    default:
                    break;
                    case 1:
                    cbPlotC.Checked = true;
                    cbPlotP.Checked = false;
                    cbPlotR.Checked = false;
                    break;
                    case 2:
                    cbPlotC.Checked = false;
                    cbPlotP.Checked = true;
                    cbPlotR.Checked = false;
                    break;
                    case 3:
                    cbPlotC.Checked = false;
                    cbPlotP.Checked = false;
                    cbPlotR.Checked = true;
                    break;
                }
            

           
        }





        /// <summary>
        /// Disposes the plots, the graph and the axes and sets their fields to null. After this
        /// call, every other member that touches a plot or axis throws a NullReferenceException, so
        /// it must be the last thing done with the panel.
        /// </summary>
        internal void DisposeGraph()
        {
           
            if (scatterPlotCP != null)
            {
                scatterPlotCP.Dispose();
            }
            if (scatterPlotStringVoltage != null)
            {
                scatterPlotStringVoltage.Dispose();
            }
            if (scatterPlotC != null)
            {
                scatterPlotC.Dispose();
            }
            if (scatterPlotP != null)
            {
                scatterPlotP.Dispose();
            }
            if (scatterPlotR != null)
            {
                scatterPlotR.Dispose();
            }
            if (scatterPlotV != null)
            {
                scatterPlotV.Dispose();
            }
            if (scatterPlotCap != null)
            {
                scatterPlotCap.Dispose();
            }
            if (scatterPlot1 != null)
            {
                scatterPlot1.Dispose();
            }
            if (scatterPlot2 != null)
            {
                scatterPlot2.Dispose();
            }

            if (scatterGraph1 != null)
            {
                scatterGraph1.Dispose();
            }


            scatterPlotCP = null;
            scatterPlotStringVoltage = null;
            scatterPlotC = null;
            scatterPlotP = null;
            scatterPlotR = null;
            scatterPlotV = null;
            scatterPlotCap = null;
            scatterPlot1 = null;
            scatterPlot2 = null;
        
            scatterGraph1 = null;

            if (yAxisV != null)
            {
                yAxisV.Dispose();
            }
            yAxisV = null;

            if (yAxisC != null)
            {
                yAxisC.Dispose();
            }
            yAxisC = null;

            if (yAxisP != null)
            {
                yAxisP.Dispose();
            }
            yAxisP = null;

            if (yAxisR != null)
            {
                yAxisR.Dispose();
            }
            yAxisR = null;

            if (yAxisCP != null)
            {
                yAxisCP.Dispose();
            }
            yAxisCP = null;

            if (yAxisCap != null)
            {
                yAxisCap.Dispose();
            }
            yAxisCap = null;

            if (yAxisStringVoltage != null)
            {
                yAxisStringVoltage.Dispose();
            }
            yAxisStringVoltage = null;

            if (xASampleTime != null)
            {
                xASampleTime.Dispose();
            }
            xASampleTime = null;
            

            // Forces a full collection and waits for finalizers, so the disposed graph objects are
            // reclaimed before the method returns; this blocks the calling thread meanwhile.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void scatterGraph1_PlotDataChanged(object sender, XYPlotDataChangedEventArgs e)
        {
        }

        #region BVS
        #endregion

        #region variables
        /// <summary>
        /// Holds TurnOnFilter or TurnOffFilter, whichever the next filter click should run.
        /// </summary>
        private VoidActionDelegate _filterDelegate;
        /// <summary>
        /// Produces the filtered current series that LoadPlotData passes to scatterPlotCFilter.
        /// </summary>
        private PlotDataFilter _plotDataFilter;
        /// <summary>
        /// Holds ShowPoints or HidePoints, whichever the next markers click should run.
        /// </summary>
        private VoidActionDelegate _pointsDelegate;
        #endregion
    }
}
