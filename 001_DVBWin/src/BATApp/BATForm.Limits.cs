/*
 * Validates and keeps ordered the limit fields of the settings form, and drives offset zeroing,
 * the battery database held on the device, module checkboxes, message dialogs and timing fields.
 * Each BeforeChangeValue handler cancels a value that is not strictly above its lower neighbour,
 * and each AfterChangeValue handler calls adjustMinWarnMaxValues to push the upper limits back
 * above the lower ones. Device calls run as task chains: control work on the uiSch scheduler, the
 * device call on the thread pool, then a final UI step. Battery add, update and delete each end by
 * re-reading the whole list into _databaseBVR22, which is bound to cbBattery.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.MiniForms;
using NationalInstruments.UI.WindowsForms;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using NationalInstruments.UI;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.BLL;
using CommonLayer.BVR;
using DevComponents.DotNetBar;

using log4net;
using System.Linq;
using ZALRINIA.Aplikacija.BATApp.Presenters;
using ZALRINIA.Aplikacija.BATApp.Interfaces;
using ZALRINIA.Aplikacija.BATApp.Resources;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATForm : Form
    {

        #region Limit settings
        /// <summary>
        /// Restores strict ordering end &lt; max when alarm limits are off, or end &lt; alarm &lt;
        /// max when on; temperature uses min &lt; (warn &lt;) max. The lower pair is fixed first so
        /// max is compared with the already raised alarm. Example with a 0.01 interval: end 1.80,
        /// alarm 1.75, max 1.80 gives alarm 1.81, then max 1.82.
        /// </summary>
        private void adjustMinWarnMaxValues()
        {            
            if (!cbAlarmLimits.Checked)
            {
                adjustLimitValueBy(numStringMaxV, numStringEndV, 2);
                adjustLimitValueBy(numCellMaxV, numCellEndV, 2);                
                adjustLimitValueBy(numMaxT, numMinT, 1);               
            }
            else
            {
                //string voltages
                adjustLimitValueBy(numStringAlarmV, numStringEndV, 2);
                adjustLimitValueBy(numStringMaxV, numStringAlarmV, 2);
                //cell voltages
                adjustLimitValueBy(numCellAlarmV, numCellEndV, 2);
                adjustLimitValueBy(numCellMaxV, numCellAlarmV, 2);
                //temperature
                adjustLimitValueBy(numWarnT, numMinT, 1);
                adjustLimitValueBy(numMaxT, numWarnT, 1);
            }
        }
        /// <summary>
        /// Raises adjust to one CoercionInterval above byControl only when adjust, rounded to
        /// precision, is equal to or below it; otherwise adjust is left unchanged. Rounding both
        /// sides stops float noise such as 1.8000001 from deciding the comparison.
        /// </summary>
        private void adjustLimitValueBy(NumericEdit adjust, NumericEdit byControl, int precision)
        {
            if (Math.Round(adjust.Value, precision) <= Math.Round(byControl.Value, precision))
                adjust.Value = Math.Round((byControl.Value + adjust.CoercionInterval),precision);
        }
        /// <summary>
        /// Mirror of adjustLimitValueBy: if adjust is at or above cellVoltage at the given
        /// precision, it is lowered to one CoercionInterval below that voltage.
        /// </summary>
        private void adjustMAxValueBy(NumericEdit adjust, double cellVoltage, int precision)
        {
            //maxV
            if (Math.Round(adjust.Value, precision) >= Math.Round(cellVoltage, precision))
                adjust.Value = Math.Round(cellVoltage - adjust.CoercionInterval,precision);  
        }

        //ALARM CELL V//
        private void numCellAlarmV_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // Equal values at two decimals are cancelled, so with end 1.80 a new alarm of 1.80 is
            // refused and 1.81 is accepted.
            if (Math.Round(e.NewValue,2) > Math.Round(numCellEndV.Value,2))
                e.Cancel = false;
            else
                e.Cancel = true;
        }
        private void numCellAlarmV_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Max is pushed above the new alarm before the string controls are set from the cell
            // values.
            adjustMinWarnMaxValues();
            _set_StringControlValues();
        }


        //MAX CELL V//
        private void numCellMaxV_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // The floor for max cell voltage is the end voltage, or the alarm voltage when alarm
            // limits are enabled.
            double v = Math.Round(numCellEndV.Value, 2);
            if (cbAlarmLimits.Checked)
                v = Math.Round(numCellAlarmV.Value, 2);

            if (Math.Round(e.NewValue, 2) > v)
                e.Cancel = false;
            else
                e.Cancel = true;
        }
        //string values
        //string end value
        private void numStringEndV_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // In non-custom mode the cell fields are derived from the string fields first, so the
            // ordering pass and _updateSettings_MaxValues see the new cell values.
            if (!rbCustomLimits.Checked)
                _set_CellControlValues();

            adjustMinWarnMaxValues();
            _updateSettings_MaxValues();
        }




        //string alarm V
        private void numStringAlarmV_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Ordering is restored before the cell values are derived here, which is the opposite
            // order to the end-voltage handler.
            adjustMinWarnMaxValues();
            if (!rbCustomLimits.Checked)
                _set_CellControlValues();
        }
        //string max V
        private void numStringMaxV_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Max is already kept above its floor by numStringMaxV_BeforeChangeValue, so only the
            // cell values are derived here.
            if (!rbCustomLimits.Checked)
                _set_CellControlValues();
        }
        //MAX STRING V//
        private void numStringMaxV_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // Same floor rule as the cell max: end voltage, or alarm voltage when alarm limits are
            // on.
            double v = Math.Round(numStringEndV.Value, 2);
            if (cbAlarmLimits.Checked)
                v = Math.Round(numStringAlarmV.Value, 2);

            if (Math.Round(e.NewValue,2) > v)
                e.Cancel = false;
            else
                e.Cancel = true;
        }

        //ALARM STRING V//
        private void numStringAlarmV_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // The string alarm must be strictly above the string end voltage at two decimals.
            if (Math.Round(e.NewValue, 2) > Math.Round(numStringEndV.Value, 2))
                e.Cancel = false;
            else
                e.Cancel = true;
        }

        //MIN T//
        private void numMinT_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // A raised minimum may leave warn or max at or below it, so ordering is restored here.
            adjustMinWarnMaxValues();
        }
        //WARN T//
        private void numWarnT_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // Temperatures are compared at one decimal, matching the precision passed to
            // adjustLimitValueBy.
            if (Math.Round(e.NewValue, 1) > Math.Round(numMinT.Value, 1))
                e.Cancel = false;
            else
                e.Cancel = true;
        }
        /// <summary>
        /// Max temperature is pushed above the new warn value if needed.
        /// </summary>
        private void numWarnT_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            adjustMinWarnMaxValues();
        }
        //MAX T//
        private void numMaxT_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // The floor for max temperature is min, or warn when alarm limits are enabled.
            double v = Math.Round(numMinT.Value,1);
            if (cbAlarmLimits.Checked)
                v = Math.Round(numWarnT.Value,1);

            if (Math.Round(e.NewValue,1) > v)
                e.Cancel = false;
            else
                e.Cancel = true;
        }          
        #endregion

        /// <summary>
        /// The group box follows the flow panel's size with 10 px of extra width and 20 px of extra
        /// height.
        /// </summary>
        private void flowLimits_SizeChanged_1(object sender, EventArgs e)
        {
            gbLimits.Size = new Size(flowLimits.Width + (10), flowLimits.Height + (20));
        }

        /// <summary>
        /// Limits the sample-rate field by the unit text, 0–99 for "m" and 0–59 for "s"; any other
        /// text leaves the range as it was.
        /// </summary>
        private void cbUnitSampleRateBVR_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch(cbUnitSampleRateBVR.Text)
            {
                case "m":
                    {
                        numSampleRateBVR.Range = new Range(0, 99); break;
                    }
                case "s":
                    {
                        numSampleRateBVR.Range = new Range(0, 59); break;
                    }
            }
        }

        /// <summary>
        /// The offset timer is stopped for the whole zeroing and restarted only in the final UI
        /// step, so its polling does not run beside SetOffsetZero.
        /// </summary>
        private void btnZeroBVR_Click(object sender, EventArgs e)
        {
            StopThreadTimerCPOffsetBVR();
  
            // These locals carry control values from the UI step to the device step and the reply
            // back to the last step; the continuation chain orders those reads and writes.
            string off = "";
            int range_off = 0;
            double _offset = 0.0;
            // The first step runs on uiSch because it reads and changes controls, which the
            // thread-pool device step cannot do.
            Task.Factory.StartNew(() =>
                         {
                             range_off = Convert.ToInt32(cbCPRangeBVR.Text);
                             _offset = numCPOffsetBVR.Value;
                             btnZeroBVR.Enabled = false;
                             lblStatus.Text = StringResources_BATForm.OffsetZeroing;
                             btnNextSettings.Enabled = false;
                             btnBack.Enabled = false;
                             panel1.Visible = true;
                             panel1.BringToFront();
                         }, CancellationToken.None, TaskCreationOptions.None, uiSch).
             ContinueWith((t1) => {
                 // No scheduler is given, so the device call runs off the UI thread. Exceptions
                 // and a null reply both become "", so the step always completes and the final
                 // step (OnlyOnRanToCompletion) still runs.
                 try { off = uredjajBVR.SetOffsetZero(range_off,_offset) ?? ""; } catch (Exception) { off = ""; } }).
             ContinueWith((t2) => {
                                 // Success is recognised only by "OK" appearing anywhere in the
                                 // device reply; offsetZeroed records the outcome for the rest of
                                 // the form.
                                 if (off.Contains("OK")) {
                                     offsetZeroed = true;
                                     lblStatus.Text = StringResources_BATForm.OffsetZeroingDone;
                                 }
                                 else {
                                     lblStatus.Text = StringResources_BATForm.OffsetNotzeroed;
                                     offsetZeroed = false;
                                 }
                                 btnNextSettings.Enabled = true;
                                 btnBack.Enabled = true;
                                 panel1.Visible = false;
                                 panel1.BringToFront();                                                                 
                                 btnZeroBVR.Enabled = true;
                                 // Restarting the timer here, after the buttons are re-enabled,
                                 // resumes offset polling only once zeroing has finished.
                                 timerCPOffsetBVR.Start();
                             }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
        }

        private void numHourEnd_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // Rejects a new hour value that would make the end time zero; any non-zero total is
            // allowed.
            TimeSpan ts = new TimeSpan((int)e.NewValue, (int)numMinuteEnd.Value, (int)numSecondEnd.Value);
            if (ts.TotalSeconds == 0)
                e.Cancel = true;
            else
                e.Cancel = false;
        }

        private void numMinuteEnd_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // Same zero-total check for the minute field of the end time.
            TimeSpan ts = new TimeSpan((int)numHourEnd.Value, (int)e.NewValue, (int)numSecondEnd.Value);
            if (ts.TotalSeconds == 0)
                e.Cancel = true;
            else
                e.Cancel = false;
        }

        /// <summary>
        /// Restores the form after a test window closes and re-enables navigation. When BLU is
        /// detected this is done on uiSch, and only while startaj_timer is true, which is cleared
        /// once the voltage timer is started so a later call does not start it again. When BLU is
        /// detected but startaj_timer is false, the window state and buttons are not touched.
        /// </summary>
        public void ActivateAfterTestClose()
        {

            if (this.testSettings.BLU_detected)
            {
                if (startaj_timer == true)
                {
                    string bufer2 = "OK";
                   
                    Task.Factory.StartNew(() =>
                                        {
                                            this.WindowState = FormWindowState.Normal;
                                            if (bufer2 == "OK")
                                            {
                                                btnNextSettings.Enabled = true;
                                                btnBack.Enabled = true;
                                                _updateSettings_MaxValues();
                                                if (startaj_timer)
                                                    timerVoltage.Start();
                                                startaj_timer = false;
                                            }
                                        }, CancellationToken.None, TaskCreationOptions.None, uiSch);
                }

            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                btnNextSettings.Enabled = true;
                btnBack.Enabled = true;           
            }

            // The BVR timer is started only when a BVR device exists and measures string voltage.
            if (uredjajBVR != null)
                if (uredjajBVR.measures_string_voltage)
                    this.initalizeStartTimerBVR();

            this.BringToFront();
        }

        private void numModuleNum_ValueChanged(object sender, EventArgs e)
        {
            // The module count is stored first, then the minimum sample-rate span is recomputed
            // for that count before sample_rate_checker runs.
            testSettings.Module_number = numModuleNum.Value;           
            minimumSampleRateTimeSpan =_sampleRateBVS.GetMinimumTimeSpan(numModuleNum.Value);
            sample_rate_checker();
        }

        private TimeSpan GetCurrentTimeSpan()
        {
            // Builds the sample rate from the hour, minute and second fields; the casts drop any
            // fraction.
            return new TimeSpan((int) numSRh.Value , (int) numSRm.Value, (int)numSRs.Value);
        }

        #region batery database settings
        private void btnNewBattery_Click(object sender, EventArgs e)
        {
            // GetFirstAvailableLocation returns one below the free slot, so adding 1 gives that
            // slot; an empty list gives location 1 without calling it, since Max would throw on an
            // empty list.
            int newLocation = _databaseBVR22.Count > 0  ? GetFirstAvailableLocation(this._databaseBVR22) :  0;
            IBatteryView batView = new Batery();
            IBatteryPresenter presenter = new BatteryPresenter(uredjajBVR);
            batView.Presenter = presenter;
            presenter.View = batView;
            presenter.Model = new BatteryData {LocationID = newLocation + 1};

            // The list is re-read from the device only when the dialog returns OK.
            if (((Form) batView).ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {           
                lblStatus.Text = StringResources_BATForm.AddingBatteryToBVRDataBase;
                ReadBvrDatabase();            
            }
        }

        /// <summary>
        /// Returns one less than the lowest unused LocationID, or the highest ID when there is no
        /// gap; the list must not be empty. Example: IDs {1,2,4}: max 4, 1 and 2 exist, 3 is
        /// missing, so 2 is returned and the caller uses 3. IDs {1,2,3} return 3 (caller uses 4).
        /// IDs {2,3} return 0 (caller uses 1).
        /// </summary>
        private int GetFirstAvailableLocation(List<BatteryData> listOfBatteries)
        {

            //find max location number
            int max = listOfBatteries.Select(a => a.LocationID).Max();
            
            //find location with minimum number which doesn't exist
            int min = 1;
            var allLocations = listOfBatteries.Select(a => a.LocationID).ToList();
            // Only IDs below max are checked; when the loop finds no gap, max itself is returned.
            while (min < max)
            {
                if (!allLocations.Contains(min))
                {
                    max = min-1;
                    break;
                }
                    min++;
            }

            return max;

        }

        // binding box for locations
        private object GetListBateries(List<BatteryData> _databaseBVR22)
        {
            // Value 0 is the "no battery" entry. cbBattery_SelectedValueChanged finds no battery
            // for it and clears the detail fields.
            List<ComboBoxItem<int>> _list = new List<ComboBoxItem<int>> { new ComboBoxItem<int>(){Value = 0, View = StringResources.NoBattery}};
            // Each entry shows location, manufacturer, type, model and cell count separated by
            // spaces, and its value is the location ID.
            _databaseBVR22.ForEach(x => _list.Add(new ComboBoxItem<int>() { View = x.LocationID + " " + x.Manufacturer + " " + x.BateryType + " " + x.Model + " " + x.NumberOfCells, 
                                                                            Value = x.LocationID }));        
            return _list;
        }
        
        #endregion

        private void cbBvrTestMode_SelectedValueChanged(object sender, EventArgs e)
        {
            TestModeBVR t_mode = (TestModeBVR)cbBvrTestMode.SelectedValue;
           // On a VRSM_603 with firmware 1.3 or higher the panel stays hidden whatever the mode.
           // The version is parsed with the invariant culture so "1.3" reads the same under any
           // locale.
           if (((Uredjaj)uredjajBVR).Tip.TipUredjEnum == TipUredjajaEnum.VRSM_603 && Convert.ToDouble(((Uredjaj)uredjajBVR).Tip.Fw_version, CultureInfo.InvariantCulture) >=1.3) 
           {
               pnlBVRCP.Visible = false;
               return;
           }
           // Otherwise the panel is shown only for the UI test mode.
           if (t_mode != TestModeBVR.UI)
               pnlBVRCP.Visible = false;
           else
               pnlBVRCP.Visible = true;

        }


        /// <summary>
        /// Reads the device database up to three times while the result is null: attempts goes 1→2,
        /// 2→3, 3→4 and the loop stops. Returns null if every read failed, otherwise a copy sorted
        /// by LocationID.
        /// </summary>
        private List<BatteryData> ReadingFromBaseBVR22()
        {
            List<BatteryData> _datafromdatabase = null;
            int attempts = 1;
            do
            {
                _datafromdatabase = uredjajBVR.ReadDatabase();
                attempts++;
            }
            while (_datafromdatabase == null && attempts <= 3);
           
            return _datafromdatabase == null ? _datafromdatabase : _datafromdatabase.OrderBy(x => x.LocationID).ToList();
        }

        private void LoadCursor(bool wait)
        {
            // Sets the wait cursor for every open form of the application, not only this one.
            Application.UseWaitCursor = wait;
        }

        /// <summary>
        /// async void, so callers go on at once. The device read runs on the thread pool, and the
        /// code after await resumes on the UI thread, where the controls are updated.
        /// </summary>
        private async void ReadBvrDatabase()
        {
            List<BatteryData> databaseFromDevice = null;   // list of batteries, filled below
   
            LoadCursor(true);
            // Back stays disabled until the read and the combo rebuild below have finished.
            btnBack.Enabled = false;   //force the operator to complete the upload of the database from BVR         
            
            // uploading bVR database from BVR, if nothing is read we are trying to read it three times
            try { databaseFromDevice = await Task.Run(() => ReadingFromBaseBVR22()); }
            catch (Exception) { databaseFromDevice = null; }

            // fill the batteries to the list            
            _databaseBVR22.Clear();  
            // A failed or faulted read leaves _databaseBVR22 empty, so the combo holds only the
            // "no battery" entry.
            databaseFromDevice?.ForEach(l => _databaseBVR22.Add(l));                       

            //initialize combobox batteries
            cbBattery.DisplayMember = "View";
            // DisplayMember and ValueMember are set before DataSource so the new binding uses View
            // and Value from the start.
            cbBattery.ValueMember = "Value";
            cbBattery.DataSource = GetListBateries(_databaseBVR22);            
            btnBack.Enabled = true;
            LoadCursor(false);
            lblStatus.Text = StringResources.BatteryNotSelected;
        }

       
        private void bntUpdate_Click(object sender, EventArgs e)
        {
            // The cast requires the combo to be bound, so SelectedValue is an int location; the
            // button is enabled only after a selection matched a battery.
            int selectedLocation = (int)cbBattery.SelectedValue;

            IBatteryView batView = new Batery();
            IBatteryPresenter presenter = new BatteryPresenter(uredjajBVR);
            batView.Presenter = presenter;
            presenter.View = batView;
            // The presenter edits the battery whose location matches the selection, taken from the
            // cached list.
            presenter.Model = _databaseBVR22.Find(x => x.LocationID == selectedLocation); 
            presenter.InitializeView();
                        
            if (((Form)batView).ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {             
                lblStatus.Text = StringResources_BATForm.UpdatingBVRDataBase;
                ReadBvrDatabase();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Removes the selected location on the device before the list is re-read.
            int selectedLocation = (int)cbBattery.SelectedValue;
            uredjajBVR.DeleteBattery(selectedLocation);
            lblStatus.Text = StringResources_BATForm.DeletingFromBVRDatabase;
            // Blocks the UI thread for 100 ms before the re-read starts.
            Thread.Sleep(100);
            ReadBvrDatabase();
        }

        private void cbBattery_SelectedValueChanged(object sender, EventArgs e)
        {
            int selectedLocation = (int)cbBattery.SelectedValue;
                
            try
            {
                // First throws when no battery has this location, as for the 0 "no battery" entry.
                // The catch block then takes over.
                BatteryData _battery = _databaseBVR22.First(x => x.LocationID.Equals(selectedLocation));
                txtManufacturer.Text = _battery.Manufacturer;
                txtBatterySerialNumber.Text = _battery.BateryType;
                txtModel.Text = _battery.Model;
                // A stored battery's details are shown read-only, and update and delete become
                // available.
                txtManufacturer.Enabled = false;
                txtBatterySerialNumber.Enabled = false;
                txtModel.Enabled = false;
                btnUpdate.Enabled = true;
                btnDelete.Enabled = true;
            }
            catch (Exception)
            {
                // With no matching battery, update and delete are disabled and the detail fields
                // are cleared and opened for typing.
                btnDelete.Enabled = false;
                btnUpdate.Enabled = false;
                txtManufacturer.Text = "";
                txtBatterySerialNumber.Text = "";
                txtModel.Text = "";
                txtManufacturer.Enabled = true;
                txtBatterySerialNumber.Enabled = true;
                txtModel.Enabled = true;
                btnUpdate.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        private void gbDatabaseBVR_Paint(object sender, PaintEventArgs e)
        {
            // Both status labels are made visible on every repaint of the database group box.
            lblStatus.Visible = true;
            lblStatusStatus.Visible = true;
        }

        private void cbBVSStringCurrent_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box without a string-current module shows a modal message and unchecks
            // it again, which raises this handler once more with Checked false.
            if (cbBVSStringCurrent.Checked && stringCurrentModuleExists == false)
            {
                this.StartUITask(_show_Message2, StringResources_BATForm.StringCurrentModuleNotConnected, StringResources_BATForm.PleaseConnectModules);
                cbBVSStringCurrent.Checked = false;
            }

            // The BVS timer starts and its panel is shown only when checked with the module
            // present; unchecking stops the offset timer and current measurement.
            if (cbBVSStringCurrent.Checked == true && stringCurrentModuleExists == true)
            {                             
                    initalizeStartTimerBVS();
                    pnlBVSCP.Visible = true;            
            }
            else if (cbBVSStringCurrent.Checked == false && stringCurrentModuleExists == true)
            {
                StopThreadTimerCPOffsetBVS();
                uredjajBVS.StopIMeasurement();
                pnlBVSCP.Visible = false;                     
            }          
            // MaxValue is raised before Value is set so the new count is not outside the allowed
            // range. The count is the number of cells plus the special modules.
            numModuleNum.MaxValue = (int)numNumberOfCells.Value + this.GetSpecialModulesNumber();
            numModuleNum.Value = (int)numNumberOfCells.Value + this.GetSpecialModulesNumber();
        }

        private void cbBVSStringVoltage_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as for string current: no module means a message and an unchecked box.
            if (cbBVSStringVoltage.Checked && stringVoltageModuleExists == false)
            {
                this.StartUITask(_show_Message2, StringResources_BATForm.StringVoltageModuleNotConnected, StringResources_BATForm.PleaseConnectModules);
                cbBVSStringVoltage.Checked = false;
            }           
            numModuleNum.MaxValue = (int)numNumberOfCells.Value + this.GetSpecialModulesNumber();
            numModuleNum.Value = (int)numNumberOfCells.Value + this.GetSpecialModulesNumber();
        }

        private void btnZeroBVS_Click(object sender, EventArgs e)
        {
            // The BVS offset timer is stopped first, like BVR zeroing, and restarted only in the
            // final UI step.
            StopThreadTimerCPOffsetBVS();
            string off = "";
            Task.Factory.StartNew(() =>
                        {
                            btnZeroBVS.Enabled = false;
                            lblStatus.Text = StringResources_BATForm.OffsetZeroing;
                            btnNextSettings.Enabled = false;
                            btnBack.Enabled = false;
                            panel1.Visible = true;
                            panel1.BringToFront();
                        }, CancellationToken.None, TaskCreationOptions.None, uiSch).
           ContinueWith((t1) => { try { uredjajBVS.StopIMeasurement(); off = uredjajBVS.SetOffsetZero(newCoeff);  initial_coeff_ = uredjajBVS.GetCalibCoeff(); } catch (Exception) { off = ""; } }).

            ContinueWith((t2) => {
                                    // "OK" in the reply marks success. The final step restarts CP
                                    // measurement before its timer in both outcomes.
                                    if (off.Contains("OK")) {
                                        offsetZeroed = true;
                                        lblStatus.Text = StringResources_BATForm.OffsetZeroingDone;
                                    }
                                    else {
                                        lblStatus.Text = StringResources_BATForm.OffsetNotzeroed;
                                        offsetZeroed = false;
                                    }
                                    btnNextSettings.Enabled = true;
                                    btnBack.Enabled = true;
                                    panel1.Visible = false;
                                    panel1.BringToFront();
                                    btnZeroBVS.Enabled = true;
                                    uredjajBVS.StartCPMeasurment();
                                    timerCPOffsetBVS.Start();
                                }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);

        }

        private void cbCPRangeBVS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen current range as an integer parsed from the combo text.
            testSettings.cp_rangeBVS = Convert.ToInt32(cbCPRangeBVS.Text);
        }

        #region grupni controlori
        private void rbCustomLimits_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is stored before any defaults are applied.
            testSettings.FlagCustomLimits = rbCustomLimits.Checked;

            // Leaving custom mode restores default limits, then sets the string controls from
            // them.
            if (rbCustomLimits.Checked == false)
            {
                _set_DefaultLimits();
                _set_StringControlValues();
            }

            // The three limit tables can be edited only when custom limits are off.
            tlpStringVoltage.Enabled = !rbCustomLimits.Checked;
            tlpCellVoltage.Enabled = !rbCustomLimits.Checked;
            tlpIntercellVoltage.Enabled = !rbCustomLimits.Checked;
        }
        #endregion

        /// <summary>
        /// Accepts control keys, digits and one decimal separator. A typed '.' is replaced by the
        /// current UI culture's separator. ',' is not in the allowed set, so the first check
        /// already marks it handled whatever the culture.
        /// </summary>
        private void tbNominalCellCapacity_KeyPress_1(object sender, KeyPressEventArgs e)
        {                    
            string sep = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)
                        || (e.KeyChar == '.')))
            {
                e.Handled = true;
            }

            // only allow one decimal point

            if (e.KeyChar == '.' || e.KeyChar == ',')
                if (e.KeyChar.ToString() != sep)
                    e.KeyChar = Convert.ToChar(sep);
            // A second separator is refused when the text already contains one.
            if (e.KeyChar == Convert.ToChar(sep) && (sender as TextBox).Text.IndexOf(sep) > -1)
                e.Handled = true;
        }



        #region managing Message instance
        /// <summary>
        /// The previous message window is closed and replaced before the new one is shown, so msg
        /// must already hold an instance. ShowDialog blocks until it is dismissed.
        /// </summary>
        internal void _show_Message2(string message_text, string messageNotification)
        {
            msg.Close();
            msg = new BATApp.Message(message_text);
            msg.SetNotificationLabel(true, messageNotification);
            msg.ChangeFontNotificationlabel();
            msg.ShowDialog();
        }
        private void flowLimits_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// In auto mode the string table is locked and the cell table is editable; off auto mode
        /// the reverse holds.
        /// </summary>
        private void rbAutoLimit_CheckedChanged(object sender, EventArgs e)
        {
            tlpStringVoltage.Enabled = !rbAutoLimit.Checked;
            tlpCellVoltage.Enabled = rbAutoLimit.Checked;
        }

        /// <summary>
        /// Same as the other overload, but also passes whether the yes/no buttons are shown.
        /// </summary>
        internal void _show_Message2(string message_text, bool visible_YesNoButtons, string messageNotification)
        {
            msg.Close();
            msg = new BATApp.Message(message_text, visible_YesNoButtons);
            msg.SetNotificationLabel(true, messageNotification);
            msg.ChangeFontNotificationlabel();
            msg.ShowDialog();
        }

        private void numMinuteAlarm_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // Rejects a new minute value that would make the alarm time zero.
            TimeSpan ts = new TimeSpan((int)numHourAlarm.Value, (int)e.NewValue, (int)numSecondAlarm.Value);
            if (ts.TotalSeconds == 0)
                e.Cancel = true;
            else
                e.Cancel = false;
        }

        private void numSecondAlarm_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // Rejects a new second value that would make the alarm time zero.
            TimeSpan ts = new TimeSpan((int)numHourAlarm.Value, (int)numMinuteAlarm.Value, (int)e.NewValue);
            if (ts.TotalSeconds == 0)
                e.Cancel = true;
            else
                e.Cancel = false;
        }

        private void numHourAlarm_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // Rejects a new hour value that would make the alarm time zero.
            TimeSpan ts = new TimeSpan((int)e.NewValue, (int)numMinuteAlarm.Value, (int)numSecondAlarm.Value);
            if (ts.TotalSeconds == 0)
                e.Cancel = true;
            else
                e.Cancel = false;
        }

        private void numSecondEnd_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            // Rejects a new second value that would make the end time zero.
            TimeSpan ts = new TimeSpan((int)numHourEnd.Value, (int)numMinuteEnd.Value, (int)e.NewValue);
            if (ts.TotalSeconds == 0)
                e.Cancel = true;
            else
                e.Cancel = false;
        }

        private void rbCustomLimits_Click(object sender, EventArgs e)
        {
            // Opens a non-modal window with the cell count, the current cell end, alarm and max
            // voltages and numMaxmV.
            cl = new CustomizedLimits(this, (int)numNumberOfCells.Value, numCellEndV.Value, numCellAlarmV.Value, numCellMaxV.Value,
                                      numMaxmV.Value);
            cl.Show();
        }

        private void status_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void numCPOffsetBVR_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Sets the discharge end time from a load profile and the alarm time to 90% of it.
        /// </summary>
        public void UpdateLoadProfileDischargeTime(int h, int m, int s)
        {
            numHourEnd.Value = h;
            numMinuteEnd.Value = m;
            numSecondEnd.Value = s;

            // alarm time is 90% of the discharge time
            TimeSpan dischargeTime = new TimeSpan(h, m, s);
            // Example: 1:00:00 is 3600 s, so the alarm is 3240 s, 0:54:00. Convert.ToInt32 rounds
            // halves to even, so 0:00:05 gives 4.5 s, which becomes 4 s.
            TimeSpan alarmTime = TimeSpan.FromSeconds(Convert.ToInt32(dischargeTime.TotalSeconds * 90 / 100));
            numHourAlarm.Value = alarmTime.Hours;
            numMinuteAlarm.Value = alarmTime.Minutes;
            numSecondAlarm.Value = alarmTime.Seconds;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer pattern: owned components are freed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }



}
