/*
 * Lets the user edit lower, warning and upper limits for cell temperature, ambient temperature,
 * intercell voltage and density, plus three limit colours, and hands them to the calling
 * BATViewer. The constructor hides the warning column when Warning_limits is off, hides rows whose
 * result type is absent, then loads the current values from _settings._interfaceSettings. While
 * editing, the BeforeChangeValue handlers reject warning or upper values that are not above the
 * limit below them. The AfterChangeValue handlers push higher limits up when a lower one overtakes
 * them. Save writes every control back into the shared settings object before passing it on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.ResultExport;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class ScanViewSettings : Form
    {
        /// <summary>
        /// Result of an "as" cast in the constructor, so it is null when the passed form is not a
        /// BATViewer.
        /// </summary>
        private BATViewer _callingForm;
        /// <summary>
        /// Held by reference: setNewValues writes straight into its _interfaceSettings, and its
        /// Warning_limits flag decides which limit chain the handlers enforce.
        /// </summary>
        private TestSettings _settings;

        public ScanViewSettings(Form mainForm, TestSettings settings, List<ResultTypeEnum> types)
        {
            InitializeComponent();
            _callingForm = mainForm as BATViewer;
            _settings = settings;
            
            // Without warning limits the whole middle column and its colour picker are hidden, and
            // the filler label and panel width are reset so the remaining columns line up.
            if (!settings.Warning_limits)
            {
                lblWarn.Visible = false;
                pnlWarnD.Visible = false;
                pnlWarnmV.Visible = false;
                pnlWarnT.Visible = false;
                pnlWarnAT.Visible = false;
                cpbWarn.Visible = false;

                lblEmpty2.Size = new System.Drawing.Size(198, 36);
                flowLayoutPanel1.Width = 416;   
            }

            // Runs after InitializeComponent, because it changes visibility and size on controls
            // that call creates.
            setTabCombinationView(types);
            
            setValues();
        }

        /// <summary>
        /// Each missing result type hides its row label and its three limit panels and adds one to
        /// the count. The density row is never hidden here.
        /// </summary>
        public void setTabCombinationView(List<ResultTypeEnum> tb) 
        {
            int numberOfDeletedTabs = 0;

            if (!tb.Contains(ResultTypeEnum.CellTemperature))
            {
                lblT.Visible = false;
                pnlMinT.Visible = false;
                pnlWarnT.Visible = false;
                pnlMaxT.Visible = false;
                numberOfDeletedTabs++;
            }
            if (!tb.Contains(ResultTypeEnum.AmbientTemperature))
            {
                lblAT.Visible = false;
                pnlMinAT.Visible = false;
                pnlWarnAT.Visible = false;
                pnlMaxAT.Visible = false;
                numberOfDeletedTabs++;
            }
            if (!tb.Contains(ResultTypeEnum.IntercellConnectionVoltage))
            {
                lblmV.Visible = false;
                pnlMinmV.Visible = false;
                pnlWarnmV.Visible = false;
                pnlMaxmV.Visible = false;
                numberOfDeletedTabs++;
            }


            // Shrinks by count times one panel height, minus 10. With a 30 px panel and two hidden
            // rows the panel loses 50 px; with none hidden it grows by 10. The Resize handler then
            // refits the form.
            flowLayoutPanel1.Height -= (numberOfDeletedTabs * (pnlMinAT.Height) - 10);
        }

        /// <summary>
        /// Copies each stored limit into its editor. Hidden rows are still loaded so that saving
        /// writes them back unchanged.
        /// </summary>
        private void setValues()
        {
            this.numMinD.Value = _settings._interfaceSettings.Min_density;
            this.numWarnD.Value = _settings._interfaceSettings.Warn_density;
            this.numMaxD.Value = _settings._interfaceSettings.Max_density;

            this.numMinT.Value = _settings._interfaceSettings.Min_temperature;
            this.numWarnT.Value = _settings._interfaceSettings.Warn_temperature;
            this.numMaxT.Value = _settings._interfaceSettings.Max_temperature;

            this.numMinAT.Value = _settings._interfaceSettings.Min_Atemperature;
            this.numWarnAT.Value = _settings._interfaceSettings.Warn_Atemperature;
            this.numMaxAT.Value = _settings._interfaceSettings.Max_Atemperature;

            this.numMinmV.Value = _settings._interfaceSettings.Min_intercell_voltage;
            this.numWarnmV.Value = _settings._interfaceSettings.Warn_intercell_voltage;
            this.numMaxmV.Value = _settings._interfaceSettings.Max_intercell_voltage;

            this.numMinD.Value = _settings._interfaceSettings.Min_density;
            this.numWarnD.Value = _settings._interfaceSettings.Warn_density;
            this.numMaxD.Value = _settings._interfaceSettings.Max_density;

            // The pickers map in column order: lower column to Critical_color, warning column to
            // Warn_color, upper column to Overvalue_color.
            this.cpbMin.SelectedColor = _settings._interfaceSettings.Critical_color;
            this.cpbWarn.SelectedColor = _settings._interfaceSettings.Warn_color;
            this.cpbMax.SelectedColor = _settings._interfaceSettings.Overvalue_color;

        }

        /// <summary>
        /// Closes without calling setNewValues, so nothing typed is written to the settings object.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// setNewValues must run first so the object passed to the calling form already holds the
        /// edited values.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            setNewValues();

            this._callingForm.setNewInterfaceSettings(this._settings._interfaceSettings);

            Close();
        }

        /// <summary>
        /// Writes all twelve limits whether or not their rows are visible, so hidden rows keep
        /// whatever value their editor holds.
        /// </summary>
        private void setNewValues()
        {   
            this._settings._interfaceSettings.Critical_color = cpbMin.SelectedColor;
            this._settings._interfaceSettings.Warn_color = cpbWarn.SelectedColor;
            this._settings._interfaceSettings.Overvalue_color = cpbMax.SelectedColor;

            this._settings._interfaceSettings.Min_Atemperature = numMinAT.Value;
            this._settings._interfaceSettings.Min_temperature = numMinT.Value;
            this._settings._interfaceSettings.Min_density = numMinD.Value;
            this._settings._interfaceSettings.Min_intercell_voltage = numMinmV.Value;

            this._settings._interfaceSettings.Max_Atemperature = numMaxAT.Value;
            this._settings._interfaceSettings.Max_temperature = numMaxT.Value;
            this._settings._interfaceSettings.Max_density = numMaxD.Value;
            this._settings._interfaceSettings.Max_intercell_voltage = numMaxmV.Value;

            this._settings._interfaceSettings.Warn_Atemperature = numWarnAT.Value;
            this._settings._interfaceSettings.Warn_temperature = numWarnT.Value;
            this._settings._interfaceSettings.Warn_density = numWarnD.Value;
            this._settings._interfaceSettings.Warn_intercell_voltage = numWarnmV.Value;
        }

        /// <summary>
        /// Keeps the form 10 px larger than the panel in each direction. It fires when the
        /// constructor changes the panel width or height.
        /// </summary>
        private void flowLayoutPanel1_Resize(object sender, EventArgs e)
        {
            this.Width = flowLayoutPanel1.Width + 10;
            this.Height = flowLayoutPanel1.Height + 10;
        }

        /// <summary>
        /// The editors sit inside panels nested in the flow panel, so the recursive search is
        /// needed to reach every one of them.
        /// </summary>
        private void ScanViewSettings_Load(object sender, EventArgs e)
        {
            foreach (Control c in GetAll(this, typeof(NationalInstruments.UI.WindowsForms.NumericEdit)))
                c.KeyPress += new KeyPressEventHandler(c_KeyPress);
        }

        /// <summary>
        /// Either '.' or ',' becomes the first character of the current culture's decimal
        /// separator, so both keys enter a decimal point. In a culture using ',', a typed '.'
        /// arrives as ','.
        /// </summary>
        void c_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if (e.KeyChar.ToString() != System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                    e.KeyChar = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            }
        }

        /// <summary>
        /// Walks the tree depth first, yielding descendants of each child before the direct
        /// children. Matching is on the exact type, so subclasses are skipped. The query is lazy
        /// and runs when enumerated.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        /// <summary>
        /// Lower limits have no BeforeChangeValue check. A lower value may move freely, and the
        /// limits above it are raised afterwards instead.
        /// </summary>
        private void numMinT_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            adjustMinWarnMaxValues();
        }

        private void numMinAT_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            adjustMinWarnMaxValues();
        }

        private void numMinmV_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            adjustMinWarnMaxValues();
        }

        private void numMinD_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            adjustMinWarnMaxValues();
        }

        /// <summary>
        /// Restores strict ordering for all four quantities, not only the one edited: lower &lt;
        /// upper, or lower &lt; warning &lt; upper when warning limits are on. Comparisons round to
        /// 1 decimal for temperatures, 2 for intercell voltage and 3 for density. Warning is
        /// adjusted before upper, so upper is compared with the already corrected warning value.
        /// </summary>
        private void adjustMinWarnMaxValues() 
        {
            if (!_settings.Warning_limits)
            {
                adjustLimitValueBy(numMaxT, numMinT, 1);
                adjustLimitValueBy(numMaxmV, numMinmV, 2);
                adjustLimitValueBy(numMaxAT, numMinAT, 1);
                adjustLimitValueBy(numMaxD, numMinD, 3);
            }
            else 
            {
                adjustLimitValueBy(numWarnT, numMinT, 1);
                adjustLimitValueBy(numMaxT, numWarnT, 1);
                adjustLimitValueBy(numWarnAT, numMinAT, 1);
                adjustLimitValueBy(numMaxAT, numWarnAT, 1);
                adjustLimitValueBy(numWarnmV, numMinmV, 2);
                adjustLimitValueBy(numMaxmV, numWarnmV, 2);
                adjustLimitValueBy(numWarnD, numMinD, 3);
                adjustLimitValueBy(numMaxD, numWarnD, 3);
            }
            
        }

        /// <summary>
        /// If adjust is not above byControl once both are rounded, adjust becomes byControl plus
        /// adjust's own CoercionInterval, rounded again. With lower 25.0, warning 24.0 and an
        /// interval of 0.5, warning becomes 25.5.
        /// </summary>
        private void adjustLimitValueBy(NationalInstruments.UI.WindowsForms.NumericEdit adjust, NationalInstruments.UI.WindowsForms.NumericEdit byControl, int precision) 
        {
            if (Math.Round(adjust.Value, precision) <= Math.Round(byControl.Value, precision))
            {
                adjust.Value = Math.Round(byControl.Value + adjust.CoercionInterval, precision);
            }
        }

        /// <summary>
        /// A new warning value can overtake the upper limit, so the upper limit is pushed up here.
        /// </summary>
        private void numWarnT_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            adjustMinWarnMaxValues();
        }

        private void numWarnAT_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            adjustMinWarnMaxValues();
        }

        private void numWarnmV_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            adjustMinWarnMaxValues();
        }

        private void numWarnD_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            adjustMinWarnMaxValues();
        }

        /// <summary>
        /// The floor is the warning value when warning limits are on, otherwise the lower value.
        /// The new value must be strictly above it at one decimal: with a floor of 30.0, an entry
        /// of 30.04 rounds to 30.0 and is cancelled.
        /// </summary>
        private void numMaxT_BeforeChangeValue(object sender, NationalInstruments.UI.BeforeChangeNumericValueEventArgs e)
        {
            double minValue = Math.Round(numMinT.Value, 1);
            if (_settings.Warning_limits) 
            {
                minValue = Math.Round(numWarnT.Value, 1);
            }
            if (Math.Round(e.NewValue, 1) > minValue)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void numMaxAT_BeforeChangeValue(object sender, NationalInstruments.UI.BeforeChangeNumericValueEventArgs e)
        {
            double minValue = Math.Round(numMinAT.Value, 1);
            if (_settings.Warning_limits)
            {
                minValue = Math.Round(numWarnAT.Value, 1);
            }
            if (Math.Round(e.NewValue, 1) > minValue)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same rule as the temperature upper limits, compared at two decimals.
        /// </summary>
        private void numMaxmV_BeforeChangeValue(object sender, NationalInstruments.UI.BeforeChangeNumericValueEventArgs e)
        {

            double minValue = Math.Round(numMinmV.Value, 2);
            if (_settings.Warning_limits)
            {
               minValue = Math.Round(numWarnmV.Value, 2);
            }
            if (Math.Round(e.NewValue, 2) > minValue)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same rule at three decimals for density.
        /// </summary>
        private void numMaxD_BeforeChangeValue(object sender, NationalInstruments.UI.BeforeChangeNumericValueEventArgs e)
        {
            double minValue = Math.Round(numMinD.Value, 3);
            if (_settings.Warning_limits)
            {
                minValue = Math.Round(numWarnD.Value, 3);
            }
            if (Math.Round(e.NewValue, 3) > minValue)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Warning values are checked only against the lower limit. The upper limit is pushed up
        /// afterwards by adjustMinWarnMaxValues rather than blocking the edit here.
        /// </summary>
        private void numWarnD_BeforeChangeValue(object sender, NationalInstruments.UI.BeforeChangeNumericValueEventArgs e)
        {
            if (Math.Round(e.NewValue, 3) > Math.Round(numMinD.Value, 3))
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void numWarnmV_BeforeChangeValue(object sender, NationalInstruments.UI.BeforeChangeNumericValueEventArgs e)
        {
            if (Math.Round(e.NewValue, 2) > Math.Round(numMinmV.Value, 2))
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void numWarnAT_BeforeChangeValue(object sender, NationalInstruments.UI.BeforeChangeNumericValueEventArgs e)
        {
            if (Math.Round(e.NewValue, 1) > Math.Round(numMinAT.Value, 1))
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void numWarnT_BeforeChangeValue(object sender, NationalInstruments.UI.BeforeChangeNumericValueEventArgs e)
        {
            if (Math.Round(e.NewValue, 1) > Math.Round(numMinT.Value, 1))
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }


    }
}
