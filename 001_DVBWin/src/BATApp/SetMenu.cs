/*
 * A modal dialog for changing a running test's set value (current, power or resistance) and its
 * duration. The constructor scales the stored value into display units and splits the duration
 * into hours, minutes and seconds. Each time field change calls validateTimeValue, which allows
 * Apply only while the chosen duration is later than the test's current point. Apply scales the
 * value back, zero-pads it to five characters and hands it, the duration in seconds and the raw
 * value to the calling BATViewer's setSETmenu. Load routes decimal key presses in every numeric
 * field to the current culture's separator.
 */
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class SetMenu : Form
    {
        private BATViewer _mainForm;
        /// <summary>
        /// Test duration in seconds, as passed to the constructor.
        /// </summary>
        private double trajanjeTesta;

        private TestSettings settings;
        /// <summary>
        /// Wall-clock time when the dialog was built; validateTimeValue measures how long the
        /// dialog has been open from here.
        /// </summary>
        private DateTime startTime;	// the DateTime object
        private TimeSpan vrijeme_zadrzavanja_u_pauzi;
        /// <summary>
        /// Test second at which the dialog opened; added to the time spent in the dialog to get the
        /// test's current point.
        /// </summary>
        private TimeSpan start_time;

        public SetMenu(System.Windows.Forms.Form callingForm, string stara_vrijednost, double trajanje, TestSettings testSettings, int sekunda_otvaranja)
        {
            InitializeComponent();
            start_time = new TimeSpan(0, 0, sekunda_otvaranja);
            settings = testSettings;
            // Null if the caller is not a BATViewer, which would make Apply throw when it calls
            // setSETmenu.
            _mainForm = callingForm as BATViewer;
            if (testSettings.Profile_mode)
            {
                flowTime.Visible = false;
                // Profile mode hides the duration row and shrinks the dialog by that row's height,
                // leaving 10 pixels.
                this.Height = this.Height - flowTime.Height + 10;
            }
            switch (settings.Discharge_type)
            {
                case 1:
                    lblTest.Text = Resources.StringResources.TestCurrent;
                    numValue.CoercionInterval = 0.1;
                    // The range is widened by one coercion step on each side so the configured
                    // limits themselves stay selectable after coercion to 0.1 steps.
                    numValue.Range = new NationalInstruments.UI.Range(testSettings.Min_current - numValue.CoercionInterval, testSettings.Max_current + numValue.CoercionInterval);
                    numValue.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(1);
                    // The stored current is in hundredths, e.g. "1250" becomes 12.5; the string is
                    // then rewritten with '.' so the invariant-culture parse below works under
                    // either decimal separator.
                    stara_vrijednost = Convert.ToDouble(Convert.ToDouble(stara_vrijednost) / 100).ToString();

                    numValue.Value = Convert.ToDouble(stara_vrijednost.Replace(',', '.'), CultureInfo.InvariantCulture);
                    break;
                case 2:
                    lblTest.Text = Resources.StringResources.TestPower;
                    lblUnit.Text = "kW";
                    numValue.Range = new NationalInstruments.UI.Range(testSettings.Min_power, testSettings.Max_power);
                    numValue.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
                    numValue.CoercionInterval = 0.01;
                    // The stored power is divided by 1000 for display in kW, e.g. "1250" becomes
                    // 1.25.
                    stara_vrijednost = Convert.ToDouble(Convert.ToDouble(stara_vrijednost) / 1000).ToString();
                    numValue.Value = Convert.ToDouble(stara_vrijednost.Replace(',', '.'), CultureInfo.InvariantCulture);
                    break;
                case 3:
                    lblTest.Text = Resources.StringResources.TestResistance;
                    lblUnit.Text = "Ω";
                    numValue.Range = new NationalInstruments.UI.Range(testSettings.Min_resistance, testSettings.Max_resistance);
                    numValue.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
                    numValue.CoercionInterval = 0.01;
                    stara_vrijednost = Convert.ToDouble(Convert.ToDouble(stara_vrijednost) / 100).ToString();
                    numValue.Value = Convert.ToDouble(stara_vrijednost.Replace(',', '.'), CultureInfo.InvariantCulture);
                    break;
                default:
                    break;
            }
          
            trajanjeTesta = trajanje;
            startTime = DateTime.Now;
            TimeSpan ts = new TimeSpan(0, 0, (int)trajanjeTesta);
            // The duration is split into fields, e.g. 3725 s gives 1 h, 2 min, 5 s; hours use a
            // floor of the full value, minutes and seconds come from the whole-second TimeSpan.
            numH.Value = Math.Floor(trajanje / 3600);
            numM.Value = ts.Minutes;
            numS.Value = ts.Seconds;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            //ponisti promjene
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            //postavi promjene i aplikuj
            //zovni funkciju iz glavne forme
            string str_stara_vrijednost;
            int int_nova_vrijednost;
            double double_trajanje;
            double_trajanje = numValue.Value;
            str_stara_vrijednost = double_trajanje.ToString().Replace(',', '.');
            // Total requested duration in seconds, e.g. 1 h 2 min 5 s gives 3725.
            int_nova_vrijednost = (Convert.ToInt32(numH.Value) + 0) * 3600 + Convert.ToInt32(numM.Value) * 60 + Convert.ToInt32(numS.Value);
            switch (settings.Discharge_type)
            {
                case 1:
                    {
                        double_trajanje = numValue.Value;
                        // Turns the displayed value back into the stored integer form, e.g. 12.5 A
                        // becomes 1250; power uses 1000 and resistance 100.
                        double_trajanje = Math.Round((Convert.ToDouble(double_trajanje.ToString().Replace(',', '.'), CultureInfo.InvariantCulture) * 100), 0);
                        str_stara_vrijednost = double_trajanje.ToString();
                    }
                    break;
                case 2:
                    {
                        double_trajanje = numValue.Value;
                        double_trajanje = Math.Round((Convert.ToDouble(double_trajanje.ToString().Replace(',', '.'), CultureInfo.InvariantCulture) * 1000), 0);
                        str_stara_vrijednost = double_trajanje.ToString();
                    }
                    break;
                case 3:
                    {
                        double_trajanje = numValue.Value;
                        double_trajanje = Math.Round((Convert.ToDouble(double_trajanje.ToString().Replace(',', '.'), CultureInfo.InvariantCulture) * 100), 0);
                        str_stara_vrijednost = double_trajanje.ToString();
                    }
                    break;
                default:
                    break;
            }
            
            // Left-pads to five characters, e.g. "1250" becomes "01250"; longer values are left as
            // they are.
            str_stara_vrijednost = str_stara_vrijednost.PadLeft(5, '0');
            // Validation is repeated here because the test keeps running while the dialog is open,
            // so a duration that was valid on the last edit may no longer be.
            if (validateTimeValue())
            {
                _mainForm.setSETmenu(str_stara_vrijednost, int_nova_vrijednost, numValue.Value);
                this.Close();
            }
        }

        private void SetMenu_Load(object sender, EventArgs e)
        {
            // Hooks key handling on every NumericEdit in the form, including those inside the
            // nested flow panels.
            var numericEdits = GetAll(this, typeof(NationalInstruments.UI.WindowsForms.NumericEdit));
            foreach (var t in numericEdits)
            {
                t.KeyPress += c_KeyPress;
            }

        }

        private void c_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                // Replaces '.' or ',' with the first character of the current culture's decimal
                // separator, so either key enters a decimal point.
                if (e.KeyChar.ToString() != CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                {
                    e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                }
            }
        }
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            // Recurses through all descendants, then adds the direct children; the exact type
            // comparison leaves out subclasses of the requested type.
            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        private void numH_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            validateTimeValue();
        }

        private void numM_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            validateTimeValue();
        }

        private void numS_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            validateTimeValue();
        }

        private bool validateTimeValue()
        {
            // Time the dialog has been open plus the test second at opening gives the test's
            // current point, e.g. opened at second 100 and open for 30 s gives 130 s.
            vrijeme_zadrzavanja_u_pauzi = DateTime.Now - startTime;
            TimeSpan temp = vrijeme_zadrzavanja_u_pauzi;
            temp = temp.Add(start_time);
            // The requested duration must be strictly later: with the point at 130 s, 0:02:10
            // disables Apply and 0:02:11 enables it.
            if(new TimeSpan((int)numH.Value, (int)numM.Value, (int)numS.Value) <= temp)
            {
                setApplyEnabled(false);
            }
            else
            {
                setApplyEnabled(true);
            }
            
            
            return btnApply.Enabled;
        }

        private void setApplyEnabled(bool _enable)
        {
            btnApply.Enabled = _enable;
            // The warning label is shown exactly when Apply is disabled.
            lblNotValid.Visible = !_enable;
        }
    }
}
