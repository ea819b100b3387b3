/*
 * Lets the user change a paused test's settings and resume it. The constructor turns the stored
 * set value into display units, fills the two cell lists and loads the limit boxes. While the
 * dialog is open, a pool-thread timer updates the elapsed-time label. The AfterChangeValue
 * handlers keep the string and cell end, alarm and max limits consistent, scaled by the number of
 * showing cells, with _lockRange stopping them from re-entering one another. Continue or Cancel
 * stops the timer, waits for any tick still running, reports the result through
 * BATViewer.setPauseMenu and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class PauseMenu : Form
    {
        /// <summary>
        /// Taken when the constructor runs; each timer tick shows the time since then.
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// Fires on a thread-pool thread, not the UI thread, so the tick handler must marshal label
        /// updates with BeginInvoke.
        /// </summary>
        private System.Timers.Timer timerTick;
        /// <summary>
        /// Stays null unless the calling form is a BATViewer, yet Continue and Cancel call
        /// setPauseMenu on it.
        /// </summary>
        private BATViewer _mainform;  
        /// <summary>
        /// Lets only one tick run at a time; a tick that can't take the lock at once is skipped
        /// rather than queued.
        /// </summary>
        private object _lockObj = new object();
        private ManualResetEventSlim _bgwResetEvent = new ManualResetEventSlim(true);  //Used to stop closing of form while background timer works

        /// <summary>
        /// Cell names in their original order; an index here matches the same index in showing.
        /// </summary>
        List<String> cells;
        /// <summary>
        /// Holds the caller's own list, not a copy, so Continue writes the new visibility flags
        /// straight into it.
        /// </summary>
        List<bool> showing;
        TestSettings settings;

        /// <summary>
        /// While true, the string-side AfterChangeValue handlers and setStringValues do nothing, so
        /// one limit change can't set off an endless loop of updates.
        /// </summary>
        private bool _lockRange;
        /// <summary>
        /// Limits from the settings, kept so the Show and Not Show buttons can reset the cell boxes
        /// to them.
        /// </summary>
        private double init_end_voltage;
        
        private double init_warning_voltage;
        private double init_end_voltageCell;
        private double init_warning_voltageCell;

        public PauseMenu(System.Windows.Forms.Form callingForm, List<string> _cells, 
                         List<bool> showing_cells, TestSettings testSettings)
        {
            InitializeComponent();
            settings = testSettings;

            string value = testSettings.Set_value;

            // Profile mode has no single set value to edit, so the value box and its labels are
            // hidden.
            if (!testSettings.Profile_mode)
            {
                switch (settings.Discharge_type)
                {
                    // The stored set value is scaled by 100 for current and resistance and by 1000
                    // for power; the display value divides it back out, e.g. "01250" becomes 12.5.
                    case (int)DischageType.constant_c:
                        lblTest.Text = Resources.StringResources.TestCurrent;
                        numValue.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(1);
                        numValue.CoercionInterval = 0.1;
                        numValue.Range = new NationalInstruments.UI.Range(testSettings.Min_current, testSettings.Max_current);
                        value = (Convert.ToDouble(Convert.ToDouble(value) / 100)).ToString();
                        break;
                    case (int)DischageType.constant_p:
                        lblTest.Text = Resources.StringResources.TestPower;
                        lblUnit.Text = "kW";
                        numValue.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(2);
                        numValue.CoercionInterval = 0.01;
                        numValue.Range = new NationalInstruments.UI.Range(testSettings.Min_power, testSettings.Max_power);
                        value = (Convert.ToDouble(Convert.ToDouble(value) / 1000)).ToString();
                        break;
                    case (int)DischageType.constant_r:
                        lblTest.Text = Resources.StringResources.TestResistance;
                        lblUnit.Text = "Ω";
                        numValue.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(2);
                        numValue.CoercionInterval = 0.01;
                        numValue.Range = new NationalInstruments.UI.Range(testSettings.Min_resistance, testSettings.Max_resistance);
                        value = (Convert.ToDouble(Convert.ToDouble(value) / 100)).ToString();
                        // If no case matches, value stays the raw setting and numValue keeps its
                        // designer range of 0 to 23.
                        break;
                }
            }
            else
            {
                //This is profile testing
                lblTest.Visible = false;
                lblUnit.Visible = false;
                numValue.Visible = false;
            }
            
            startTime = DateTime.Now;
            showing = showing_cells;
            cells = _cells;

            #region limits parameters
            if(!testSettings.Warning_limits)
            {
                lblStringWarning.Visible = false;
                numAlarmString.Visible = false;
                lblStringUnit.Visible = false;
                lblCellWarning.Visible = false;
                numAlarmCell.Visible = false;
                lblCellUnit.Visible = false;
            }
            #endregion

            // showing_cells must hold at least as many entries as _cells, or the index will be out
            // of range.
            for (int i = 0; i < cells.Count; i++)
            {
                if (showing_cells[i])
                    lbShowing.Items.Add(cells[i]);
                else
                    lbNotShowing.Items.Add(cells[i]);
            }
            _mainform = callingForm as BATViewer;

            #region Initialization of values for coefficent calculation
            init_end_voltage = testSettings.String_min;
            init_warning_voltage = testSettings.String_warn;
            init_end_voltageCell = testSettings.Cell_min;
            init_warning_voltageCell = testSettings.Cell_warn;
            #endregion

            // Stops the AfterChangeValue handlers from recalculating while the initial values are
            // loaded. The alarm boxes are set before the end boxes, so their BeforeChangeValue
            // checks compare against the end values already in place.
            _lockRange = true;

            // ToString above may give a comma as the decimal separator in some cultures, so it is
            // changed to a dot before parsing with the invariant culture. This runs in profile
            // mode too, so Set_value must still be numeric.
            numValue.Value = System.Convert.ToDouble(value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            numAlarmString.Value = init_warning_voltage;
            numEndString.Value = init_end_voltage;
            numAlarmCell.Value = init_warning_voltageCell;
            numEndCell.Value = init_end_voltageCell;
            //Auto_limits = true, String_End/Alarm are disabled
            if (testSettings.Auto_limits)
            {
                #region Disable Alarm/End String
                numEndString.Enabled = false;
                numAlarmString.Enabled = false;
                #endregion
            }
            else
            {
                #region Disable Alarm/End Cell
                numAlarmCell.Enabled = false;
                numEndCell.Enabled = false;
                #endregion
            }
            _lockRange = false;
            #region timerTick
            timerTick = new System.Timers.Timer();
            timerTick.Elapsed += new ElapsedEventHandler(timerTick_Elapsed);
            #endregion
        }

        private void PauseMenu_Shown(object sender, EventArgs e)
        {
            #region timerTick
            // Started on Shown rather than in the constructor, so the first tick comes after the
            // form's window exists for BeginInvoke.
            timerTick.Interval = 500;
            timerTick.Start();
            #endregion
        }

        private void timerTick_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // TryEnter does not block, so a tick that overlaps one still running returns at once.
            if (Monitor.TryEnter(_lockObj))
            {
                try
                {
                    // Unsignalled while the tick runs; StopThreadTimer waits on it so the form
                    // doesn't close in the middle of a tick.
                    _bgwResetEvent.Reset();
                    
                    TimeSpan dt = DateTime.Now - startTime;
                    this.BeginInvoke(new Action(() =>
                        {   
                            // The "hh" format gives only the hours part of the TimeSpan, so whole
                            // days are not shown.
                            lblDuration.Text = dt.ToString("hh\\:mm\\:ss");
                        }
                        ));
                 }
                catch 
                { 
                }
                finally
                {
                    // Runs even when the tick throws, so StopThreadTimer can never wait forever on
                    // a failed tick.
                    _bgwResetEvent.Set();
                    Monitor.Exit(_lockObj);
                }
                
            }
            
        }

        /// <summary>
        /// Korak testiranja se nastavlja sa novim konfigurisanim vrednostima
        /// Vrednosti se dobijaju preko context menu-a Pause() nakon desnog klika
        /// Mogu se promeniti: struja pražnjenja, end voltage, warning voltage
        /// Tabele koja šalju ćelije na merenje će osvežiti svoj prikaz
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            //stop "while" clock in background thread-a
            StopThreadTimer();
            // A cell counts as showing if its name is in the left list when Continue is pressed,
            // no matter how it got there.
            for (int i = 0; i < cells.Count; i++)
            {
                string cell = cells[i];
                if (lbShowing.Items.Contains(cell))
                    showing[i] = true;
                else
                    showing[i] = false;
            }

            
            // This default text is sent as-is in profile mode or for an unknown discharge type.
            string val = numValue.Value.ToString();

            switch (settings.Discharge_type)
            {
                case (int)DischageType.constant_c:
                    // Reverses the constructor's scaling and pads to five digits, e.g. 12.5
                    // becomes 1250, then "01250".
                    val = (Math.Round(numValue.Value * 100, 0)).ToString();  //Ampers -> mA
                    val = val.PadLeft(5, '0');
                    break;
                case (int)DischageType.constant_p:
                    val = (Math.Round(numValue.Value * 1000, 0)).ToString();  //kW -> W
                    val = val.PadLeft(5, '0');
                    break;
                case (int)DischageType.constant_r:
                    val = (Math.Round(numValue.Value * 100, 0)).ToString();  //Ohm -> mOhma
                    val = val.PadLeft(5, '0');
                    break;
            }

            double stringAlarm = numAlarmString.Value;
            double stringEnd = numEndString.Value;
            double cellAlarm = numAlarmCell.Value;
            double cellEnd = numEndCell.Value;
          
            // The true flag marks these values as changes; Cancel passes false with empty and zero
            // values.
            _mainform.setPauseMenu(val, stringEnd, cellEnd, stringAlarm, cellAlarm, showing, true, numValue.Value);
            
            this.Close();
        }

        /// <summary>
        /// Stop keeps new ticks from starting; Wait then blocks until any tick already running has
        /// set the event. The event starts signalled, so it returns at once when no tick is
        /// running.
        /// </summary>
        private void StopThreadTimer()
        {
            timerTick.Stop();
            _bgwResetEvent.Wait();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            //stop "while" clock in background thread-a
            StopThreadTimer();
            this.Close();
        }

        // nastavak testiranja bez promena
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //stop "while" clock in background thread-a
            StopThreadTimer();
            // Only the visibility list is passed; it is unchanged here because only Continue
            // writes to it.
            _mainform.setPauseMenu("", 0, 0, 0, 0, showing, false, 0);
            this.Close();
        }

        /// <summary>
        /// Button ispod <=Not Show
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            // Moves only the single SelectedItem, even if more than one item is selected.
            if (lbShowing.SelectedItems.Count > 0)
            {
                lbNotShowing.Items.Add(lbShowing.SelectedItem);
                lbShowing.Items.Remove(lbShowing.SelectedItem);
            }

            //number of cells which are showing
            int _groups = getShowingCells();

            // Full-string limits for every cell, e.g. Cell_min 1.75 with Cell_number 6 gives 10.5,
            // scaled by showing cells over total cells.
            double cell_end_voltage = Math.Round(settings.Cell_min * settings.Cell_number, 2);
            double cell_warning_voltage = Math.Round(settings.Cell_warn * settings.Cell_number, 2);
            
            numEndString.Value = cell_end_voltage * (_groups / settings.Cell_number);
            numAlarmString.Value = cell_warning_voltage * (_groups / settings.Cell_number);
            
            // The cell boxes go back to their initial limits after the string boxes change.
            numEndCell.Value = init_end_voltageCell;
            numAlarmCell.Value = init_warning_voltageCell;

            enablingButtons();
        }

        /// <summary>
        /// Button ispod Show=>
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // Mirror of button2_Click_1: moves the selected hidden cell back to the showing list
            // and recalculates the limits the same way.
            if (lbNotShowing.SelectedItems.Count > 0)
            {
                lbShowing.Items.Add(lbNotShowing.SelectedItem);
                lbNotShowing.Items.Remove(lbNotShowing.SelectedItem);
            }

            //number of cells which are showing
            int _groups = getShowingCells();

            double cell_end_voltage = Math.Round(settings.Cell_min * settings.Cell_number, 2);
            double cell_warning_voltage = Math.Round(settings.Cell_warn * settings.Cell_number, 2);

            numEndString.Value = cell_end_voltage * (_groups / settings.Cell_number);
            numAlarmString.Value = cell_warning_voltage * (_groups / settings.Cell_number);
            
            numEndCell.Value = init_end_voltageCell;
            numAlarmCell.Value = init_warning_voltageCell;

            enablingButtons();
        }

        /// <summary>
        /// Keeps the buttons from moving items out of an empty list.
        /// </summary>
        private void enablingButtons()
        {
            //if nothing is selected on the right or on the left, then you can't click any of the Show => or <= Not Show buttons
            if (lbNotShowing.Items.Count == 0)
                btnShow.Enabled = false;
            else
                btnShow.Enabled = true;
            if (lbShowing.Items.Count == 0)
                btnNotShow.Enabled = false;
            else
                btnNotShow.Enabled = true;
        }

        /// <summary>
        /// Makes the string alarm's lower bound follow the end value just entered. Since
        /// out-of-range values are coerced, a lower alarm is raised to at least the end value. If
        /// the text can't be parsed, the old range stays.
        /// </summary>
        private void numEnd_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                numAlarmString.Range = new NationalInstruments.UI.Range( System.Convert.ToDouble(numEndString.FormattedValue.Replace(',', '.'), 
                                                                       System.Globalization.CultureInfo.InvariantCulture), double.PositiveInfinity);
            }
            catch
            {}
        }

        /// <summary>
        /// Runs after InitializeComponent, so GetAll can find the NumericEdits inside
        /// flowLayoutPanel1 too.
        /// </summary>
        private void PauseMenu_Load(object sender, EventArgs e)
        {
            foreach(Control control in GetAll(this, typeof(NumericEdit)))
            {
                control.KeyPress += new KeyPressEventHandler(c_KeyPress);
            }
        }

        /// <summary>
        /// Either separator key is turned into the current culture's decimal separator, e.g. '.'
        /// becomes ',' where the separator is a comma.
        /// </summary>
        private void c_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if(e.KeyChar.ToString() != System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                e.KeyChar = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            }
        }

        /// <summary>
        /// Depth-first search through all nested children. The exact-type test leaves out
        /// subclasses of type.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control,Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAll(ctrl,type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        //Adjusting minmimum parameter in String, Cell
        private void numEndString_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            // The flag stays set while the handler runs, so the changes it makes to other boxes
            // don't run this logic again.
            if (!_lockRange)
            {
                _lockRange = true;
                adjustMinValues();
                adjustWarnMaxValues();
                CheckValues();
                _lockRange = false;
            }
        }

        /// <summary>
        /// Compares against double.NaN's text, so Continue is disabled when either end box shows
        /// NaN.
        /// </summary>
        private void CheckValues()
        {
            if (numEndString.FormattedValue != Double.NaN.ToString() && numEndCell.FormattedValue != Double.NaN.ToString())
                btnContinue.Enabled = true;
            else
                btnContinue.Enabled = false;
        }

        /// <summary>
        /// Splits the string limits across the showing cells, e.g. end 10.5 over 6 cells gives
        /// 1.75. With no cells showing, the double division gives infinity or NaN rather than
        /// throwing.
        /// </summary>
        private void adjustMinValues()
        {
            //number of cells which are showing
            int _groups = getShowingCells();

            numEndCell.Value = Math.Round(numEndString.Value / _groups, 2);
            numAlarmCell.Value = Math.Round(numAlarmString.Value / _groups, 2);
        }

        /// <summary>
        /// Keeps each limit above the one below it. With warning limits off, the chain is end &lt;
        /// max; with them on, it is end &lt; alarm &lt; max, for both string and cell.
        /// </summary>
        private void adjustWarnMaxValues()
        {
            //There's some type of errors, that's why we're rounding the values to reduce the precision!
            if (!settings.Warning_limits)
            {
                #region AFTER CHANGE String_stop -> String_max adjust
                adjustLimitValueBy(numStringMax, numEndString, 2);
                #endregion

                #region AFTER CHANGE Cell_stop -> Cell_max adjust
                adjustLimitValueBy(numCellMax, numEndCell, 2);
                #endregion
            }
            else
            {
                #region AFTER CHANGE String_end -> String_alarm adjust
                adjustLimitValueBy(numAlarmString, numEndString, 2);
                #endregion

                #region AFTER CHANGE String_alarm -> String_max adjust
                adjustLimitValueBy(numStringMax, numAlarmString, 2);
                #endregion
            
                #region AFTER CHANGE Cell_end -> Cell_alarm adjust
                adjustLimitValueBy(numAlarmCell, numEndCell, 2);
                #endregion

                #region AFTER CHANGE Cell_alarm -> Cell_max adjust
                adjustLimitValueBy(numCellMax, numAlarmCell, 2);
                #endregion
            }
        }

        /// <summary>
        /// If adjust is not strictly above byControl after rounding, it is raised by one step, e.g.
        /// end 10.5 and alarm 10.5 give an alarm of 10.51.
        /// </summary>
        private void adjustLimitValueBy(NationalInstruments.UI.WindowsForms.NumericEdit adjust, NationalInstruments.UI.WindowsForms.NumericEdit byControl, int precision)
        {
            if (Math.Round(adjust.Value, precision) <= Math.Round(byControl.Value, precision))
            {
                adjust.Value = Math.Round(byControl.Value + adjust.CoercionInterval, precision);
            }
        }

        /// <summary>
        /// Not guarded here, because setStringValues checks _lockRange itself; adjustWarnMaxValues
        /// then runs either way.
        /// </summary>
        private void numEndCell_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            setStringValues();
            adjustWarnMaxValues();
        }


        /// <summary>
        /// Same as numEndString_AfterChangeValue but without the CheckValues call.
        /// </summary>
        private void numAlarmString_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (!_lockRange)
            {
                _lockRange = true;
                adjustMinValues();
                adjustWarnMaxValues();
                _lockRange = false;
            }
        }

        private void numAlarmCell_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            setStringValues();
            adjustWarnMaxValues();
        }

        /// <summary>
        /// Rejects any new alarm that is not strictly above the string end value, comparing at two
        /// decimals.
        /// </summary>
        private void numAlarmString_BeforeChangeValue(object sender, NationalInstruments.UI.BeforeChangeNumericValueEventArgs e)
        {
            if (Math.Round(e.NewValue,2) > Math.Round(numEndString.Value,2))
                e.Cancel = false;
            else
                e.Cancel = true;
        }

        /// <summary>
        /// The same rule for the cell alarm against the cell end value.
        /// </summary>
        private void numAlarmCell_BeforeChangeValue(object sender, NationalInstruments.UI.BeforeChangeNumericValueEventArgs e)
        {
            if (Math.Round(e.NewValue,2) > Math.Round(numEndCell.Value,2))
                e.Cancel = false;
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Inverse of adjustMinValues: string limits are the cell limits times the showing cells,
        /// e.g. 1.75 times 6 gives 10.5. The max box is updated here too.
        /// </summary>
        private void setStringValues()
        {
            if (!_lockRange)
            {
                _lockRange = true;
                //number of cells which are showing
                int _groups = getShowingCells();
 
                numAlarmString.Value = numAlarmCell.Value * _groups;
                numEndString.Value = numEndCell.Value * _groups;
                numStringMax.Value = numCellMax.Value * _groups;
                _lockRange = false;
            }            
        }
        
        /// <summary>
        /// Returns a cell count, not the number of list entries. Each showing entry before index
        /// Module_number - 1 counts Cell_per_group. Each showing entry from that index on also
        /// counts Cell_number % Module_number. E.g. Cell_number 20, Module_number 3, Cell_per_group
        /// 6, all shown: 6 + 6 + (6 + 2) = 20.
        /// </summary>
        private int getShowingCells()
        {
            List<bool> showingBoolean = new List<bool>();
            for (int i = 0; i < cells.Count; i++)
            {
                string cell = cells[i];
                if (lbShowing.Items.Contains(cell))
                    showingBoolean.Add(true);
                else
                    showingBoolean.Add(false);
            }

            //These are all except the last one
            int grupsx = showingBoolean.Take(settings.Module_number - 1).Where(p => p == true).Count() * settings.Cell_per_group;

            //This is the last group of cells
            int grupsy = showingBoolean.Skip(settings.Module_number - 1).Where(p => p == true).Count() * (settings.Cell_per_group + (int)(settings.Cell_number % settings.Module_number));

            return grupsx + grupsy;
        }
    }
}
