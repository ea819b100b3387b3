/*
 * Lets the user change the colors and line widths of two graph cursors, the line colors of eight
 * plots on a scatter graph, and the series colors of up to two charts, through property editors
 * bound directly to those objects. The constructor first records the current appearance through
 * DefaultAppearanceSettings, then binds the editors and disables any group whose target was not
 * passed in. SetChartTemp binds a second chart after construction. Save stores the grid flag and
 * refreshes the cursor legend, while Cancel hands every object held to SetDefaultAppearance to
 * restore it.
 */
using ZALRINIA.Aplikacija.Comparison.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.Comparison.Common
{
    public partial class AppearanceSettings : Form
    {
        #region Declarations
        /// <summary>
        /// Field initializers give the graph and cursors placeholder instances, so the grid
        /// checkbox handler and Cancel still have objects to act on when the constructor receives
        /// no graph.
        /// </summary>
        public NationalInstruments.UI.WindowsForms.ScatterGraph _sgCapacity = new NationalInstruments.UI.WindowsForms.ScatterGraph();
        public NationalInstruments.UI.XYCursor _cursor1 = new NationalInstruments.UI.XYCursor();
        public NationalInstruments.UI.XYCursor _cursor2 = new NationalInstruments.UI.XYCursor();
       /// <summary>
       /// Stays null unless a graph is passed in; Save checks for that before updating the legend.
       /// </summary>
       public CursorDataItem _legend;
        private System.Windows.Forms.DataVisualization.Charting.Chart _chart;
        /// <summary>
        /// Stays null until SetChartTemp is called, and is passed as null to SetDefaultAppearance
        /// otherwise.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart _chartT;
        #endregion

        #region Constructor 

        public AppearanceSettings(NationalInstruments.UI.XYCursor cursor1, NationalInstruments.UI.XYCursor cursor2,
                                    CursorDataItem legend, NationalInstruments.UI.WindowsForms.ScatterGraph sgCapacity, List<String> resultNames, System.Windows.Forms.DataVisualization.Charting.Chart chart)
        {

            InitializeComponent();

            // resultNames must hold at least two entries, or this indexing throws.
            gbResult1.Text = resultNames[0];
            gbResult2.Text = resultNames[1];

            if (sgCapacity != null)
            {
                _cursor1 = cursor1;
                _cursor2 = cursor2;
                _legend = legend;
                _sgCapacity = sgCapacity;

                // Runs before any editor is bound, so what is recorded is the appearance before
                // edits. At this point _chart has not been assigned yet.
                DefaultAppearanceSettings.SetCurrentAppearanceAsDefault(_cursor1, _cursor2, _sgCapacity, _chart, null);

                pEditorCursor1Color.Source = new NationalInstruments.UI.PropertyEditorSource(cursor1, "Color");
                pEditorCursor1Width.Source = new NationalInstruments.UI.PropertyEditorSource(cursor1, "LineWidth");
                pEditorCursor2Color.Source = new NationalInstruments.UI.PropertyEditorSource(cursor2, "Color");
                pEditorCursor2Width.Source = new NationalInstruments.UI.PropertyEditorSource(cursor2, "LineWidth");

                // Plots 0 to 3 feed the first result group and plots 4 to 7 the second, so the
                // graph needs at least eight plots.
                pEditorResult1Voltage.Source = new NationalInstruments.UI.PropertyEditorSource(sgCapacity.Plots[0], "LineColor");
                pEditorResult1Current.Source = new NationalInstruments.UI.PropertyEditorSource(sgCapacity.Plots[1], "LineColor");
                pEditorResult1Power.Source = new NationalInstruments.UI.PropertyEditorSource(sgCapacity.Plots[2], "LineColor");
                pEditorResult1Resistance.Source = new NationalInstruments.UI.PropertyEditorSource(sgCapacity.Plots[3], "LineColor");

                pEditorResult2Voltage.Source = new NationalInstruments.UI.PropertyEditorSource(sgCapacity.Plots[4], "LineColor");
                pEditorResult2Current.Source = new NationalInstruments.UI.PropertyEditorSource(sgCapacity.Plots[5], "LineColor");
                pEditorResult2Power.Source = new NationalInstruments.UI.PropertyEditorSource(sgCapacity.Plots[6], "LineColor");
                pEditorResult2Resistance.Source = new NationalInstruments.UI.PropertyEditorSource(sgCapacity.Plots[7], "LineColor");

                // Setting Checked raises cbShowGrid_CheckedChanged when the value changes, which
                // applies the stored grid visibility to the graph assigned above.
                cbShowGrid.Checked = DefaultAppearanceSettings._showGrid;

                _sgCapacity.XAxes[0].MajorDivisions.GridColor = System.Drawing.Color.Gainsboro;
                _sgCapacity.YAxes[0].MajorDivisions.GridColor = System.Drawing.Color.Gainsboro;
            }
            else
            {
                gbCursorSettings.Enabled = false;
                gbSignalSettings.Enabled = false;
            }
            if (chart != null)
            {
                _chart = chart;

                // The chart needs at least two series.
                pEditorSeries1Color.Source = new NationalInstruments.UI.PropertyEditorSource(chart.Series[0], "Color");
                pEditorSeries2.Source = new NationalInstruments.UI.PropertyEditorSource(chart.Series[1], "Color");
               
            }
            else
                gbCellsSettings.Enabled = false;
        }

        #endregion
        #region Methods
        public void SetChartTemp(System.Windows.Forms.DataVisualization.Charting.Chart chartT)
        {
            // Turns the temperature group on, since nothing else in this class enables it.
            gbCellSettingsTemp.Enabled = true;
            _chartT = chartT;
            // The temperature chart needs at least two series.
            pEditorSeries1Temp.Source = new NationalInstruments.UI.PropertyEditorSource(chartT.Series[0], "Color");
            pEditorSeries2Temp.Source = new NationalInstruments.UI.PropertyEditorSource(chartT.Series[1], "Color");
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the grid flag is stored here. The colors and widths were already written to the
            // bound objects as they were edited.
            DefaultAppearanceSettings.setGridProperty(cbShowGrid.Checked);
            Close();
            //update legend
            if (_legend != null)
            {
                _legend.UpdateCursorLegend(_cursor1.Color, _cursor2.Color);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            // Restores cursors, plots and charts to the recorded defaults. Without this, edits
            // made before cancelling would stay on screen.
            DefaultAppearanceSettings.SetDefaultAppearance(_cursor1, _cursor2, _sgCapacity, _chart, _chartT);
        }

        private void cbShowGrid_CheckedChanged(object sender, EventArgs e)
        {
            bool checkboxState = cbShowGrid.Checked;
            // Only the first X and first Y axis are affected.
            _sgCapacity.XAxes[0].MajorDivisions.GridVisible = checkboxState;
            _sgCapacity.YAxes[0].MajorDivisions.GridVisible = checkboxState;

        }
        #endregion
    }
}
