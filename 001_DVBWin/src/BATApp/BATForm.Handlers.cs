/*
 * Event handlers and helpers for the battery test form. A timer callback polls the BLU device for
 * its voltage readings, sorts each reading into a battery status, and pushes values, limits and
 * the test type to the controls through StartUITask or BeginInvoke. The StopThread helpers stop a
 * timer and wait on its reset event, so a tick that is still running finishes before the caller
 * goes on. The text in lblStatus decides whether Next is enabled: many handlers write a message
 * there, and lblStatus_TextChanged turns it into a button state and a colour.
 * _updateSettings_AllValues reads every control into testSettings in one pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using NationalInstruments.UI;
using System.Globalization;
using System.Threading.Tasks;
using ZALRINIA.BLL;
using CommonLayer;
using ZALRINIA.Aplikacija.BATApp.TestPlan;
using ZALRINIA.DAL;
using System.Net.NetworkInformation;
using log4net;
using System.Media;
using CommonLayer.BVR;
using System.Collections.Concurrent;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATForm : Form
    {
        #region Timer Tests
        /// <summary>
        /// Timer callback that reads and parses the device voltage report. Monitor.TryEnter makes a
        /// tick skip, not queue, when the previous tick still holds _lockObjBLU, so slow device I/O
        /// never stacks callbacks. The reset event stays unset for the whole tick, which lets
        /// StopThreadTimerVoltage_test block until the tick is done.
        /// </summary>
        private void timerVoltage_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (Monitor.TryEnter(_lockObjBLU))
            {
                // Starts at 1 so a tick with no parsed record still counts as one module. Each
                // record's int.TryParse overwrites it, and a failed parse leaves it at 0.
                int arrived_modules_number = 1;
                try
                {
                    // Cleared before any device call and set again in finally, so anyone waiting
                    // sees it set only when the tick has fully left the device.
                    _bgwResetEventBLU.Reset();

                    // After Next has been clicked the tick polls nothing, but it still cycles the
                    // reset event and the lock.
                    if (!btnNext_Clicked)
                    {
                        uredjajBLU.GetVoltage();
                        tmpVoltageBLU = uredjajBLU.getVoltageResponse();

                        // Sent on each polled tick after the voltage response is taken and before
                        // that response is parsed.
                        uredjajBLU.BLU_SendStatusCheck();

                        // The response may hold several records, one per CRLF-ended line, each
                        // with four underscore-separated fields: voltage, module count, CC current
                        // and a tag. For example, "12,6_1_0.5_3" gives 12.6 V, 1 module, 0.5 A and
                        // tag 3.
                        var items = tmpVoltageBLU.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        for (int idx = 0; idx < items.Count; idx++)
                        {
                            var istring = items[idx].Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                            if (istring[0] != "")
                            {
                                double Item2 = 0;
                                int Item3 = 0;
                                double Item1;
                                // The voltage field has its comma replaced by a dot so both
                                // decimal styles parse with the invariant culture. The record is
                                // used only if all four fields parse. A record with fewer than
                                // four fields throws here, and the catch below ends the tick.
                                if (double.TryParse(istring[0].Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out Item1)
                                && int.TryParse(istring[1], out arrived_modules_number)
                                && double.TryParse(istring[2], NumberStyles.Number, CultureInfo.InvariantCulture, out Item2)
                                && int.TryParse(istring[3], out Item3))
                                {
                                    BatteryStatus battStatus = BatteryStatus.ok;

                                    // The first match wins: exactly 0 means not connected, a
                                    // negative value means reversed polarity, a value above the
                                    // device Umax is unsupported, and only then is the string
                                    // end-voltage spinner checked against the device minimum. For
                                    // example, -12.4 gives inverted_polarity even if it is also
                                    // below the limits.
                                    if (Item1 == 0){
                                        battStatus = BatteryStatus.not_connected;
                                    } else if (Item1 < 0){
                                        battStatus = BatteryStatus.inverted_polarity;
                                    } else if (Item1 > uredjajBLU.Umax){
                                        battStatus = BatteryStatus.voltage_not_supported;
                                    } else if (IsEndVoltageTooLow()){
                                        battStatus = BatteryStatus.end_voltage_too_low;
                                    }

                                    // Item1, Item2 and battStatus are declared inside the loop
                                    // body, so each queued UI action captures the values of its
                                    // own record.
                                    StartUITask(() => _show_BLUVoltage(Item1, battStatus));

                                    if (testSettings.CC_mode){
                                        StartUITask(() => _show_BLUCCCurent(Item2));
                                    }

                                    //ispravlja limite ukoliko su ispod postavljenih kod pokretanja neophodnih merenja
                                    if (!endLimitsSetter.IsEndVoltageLimitCorrect(Item1, First_read_voltage, testSettings))
                                    {
                                        // The timer thread is not the UI thread, so every control
                                        // write is posted with BeginInvoke. The tick does not wait
                                        // for these writes to run.
                                        cboCellVoltage.BeginInvoke(new Action(() => { cboCellVoltage.SelectedIndex = 1; })); //Upper Limit from module
                                        numNumberOfCells.BeginInvoke(new Action(() => { numNumberOfCells.Value = testSettings.Cell_number; })); //default

                                        numCellEndV.BeginInvoke(new Action(() => { numCellEndV.Value = (double)testSettings.Cell_min; }));
                                        numCellAlarmV.BeginInvoke(new Action(() => { numCellAlarmV.Value = (double)testSettings.Cell_warn; }));
                                        numStringEndV.BeginInvoke(new Action(() => { numStringEndV.Value = (double)testSettings.String_min; }));
                                        numStringAlarmV.BeginInvoke(new Action(() => { numStringAlarmV.Value = (double)testSettings.String_warn; }));
                                        numCellMaxV.BeginInvoke(new Action(() => { numCellMaxV.Value = (double)testSettings.Cell_max; }));
                                        numStringMaxV.BeginInvoke(new Action(() => { numStringMaxV.Value = (double)(testSettings.Cell_max * testSettings.Cell_number); }));
                                    }
                                    #region Odredjivanje tipa testa
                                    // More than one reported module switches to parallel mode
                                    // once. already_parallel guards this so the UI message is not
                                    // posted again on every tick.
                                    if (arrived_modules_number > 1)
                                    {
                                        if (!already_parallel)
                                        {
                                            // Runs on the timer thread; only the "parallel ready"
                                            // message is marshalled to the UI.
                                            _set_BLUSettedTestType(TestType.parallel);
                                            StartUITask(() => _form_setParallelModeReady(Resources.StringResources_BATForm.ParallelModeReady));
                                        }
                                    }
                                    else
                                    {
                                        // With a single module, the tag meaning is shown only
                                        // while no test mode (CC, single or parallel) has been
                                        // chosen yet.
                                        if (!already_cc_mode && !already_single && !already_parallel)
                                        {
                                            StartUITask(() => _form_setTagMeaning(Item3));
                                        }
                                    }
                                    // readfirst makes the max-value and control-range update
                                    // happen only on the first valid record after it was set.
                                    if (readfirst)
                                    {
                                        StartUITask(() => _updateSettings_MaxValues());
                                        StartUITask(() => _set_ControlRange());
                                        readfirst = false;
                                    }
                                    #endregion
                                }
                            }
                            // Removes the handled line from the stored response, so tmpVoltageBLU
                            // shrinks as records are processed. Replace removes every identical
                            // line that ends in CRLF, and a last line without a trailing CRLF
                            // stays in the string.
                            tmpVoltageBLU = tmpVoltageBLU.Replace(items[idx] + "\r\n", "");
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Only exceptions whose message contains "Communication" or "communication"
                    // stop polling and show the error. Any other exception ends this tick quietly,
                    // and the timer keeps running.
                    if (ex.Message.Contains("Communication") || ex.Message.Contains("communication"))
                    {
                        timerVoltage.Stop();
                        StartUITask(() => _showBLUCommunicationError());
                    }
                }
                finally { 
                    // Set before Monitor.Exit, so a caller that was waiting can go on as soon as
                    // the device work is over, even if an exception was caught.
                    _bgwResetEventBLU.Set();
                    Monitor.Exit(_lockObjBLU);
                }
            }
        }
        private void _showBLUCommunicationError()
        {
            lblStatus.Text = Resources.StringResources.BLUCommunicationError;
        }
        /// <summary>
        /// Stops the voltage timer and blocks until the tick in flight has set _bgwResetEventBLU.
        /// Callers use it before talking to the device themselves. When the timer is null or
        /// already disabled, it returns at once without waiting.
        /// </summary>
        private void StopThreadTimerVoltage_test()
        {
            if (timerVoltage != null && timerVoltage.Enabled)
            {
                timerVoltage.Stop();
                _bgwResetEventBLU.Wait();
            }
        }
        #endregion

        #region Timer BVR
        /// <summary>
        /// Same stop-and-wait pattern for the BVR offset timer, using its own reset event.
        /// </summary>
        private void StopThreadTimerCPOffsetBVR()
        {
            if (timerCPOffsetBVR != null && timerCPOffsetBVR.Enabled)
            {
                timerCPOffsetBVR.Stop();
                _bgwResetEventBVR.Wait();
            }
        }
        /// <summary>
        /// Same stop-and-wait pattern for the BVS offset timer.
        /// </summary>
        private void StopThreadTimerCPOffsetBVS()
        {
            if (timerCPOffsetBVS != null && timerCPOffsetBVS.Enabled)
            {
                timerCPOffsetBVS.Stop();
                _bgwResetEventBVS.Wait();
            }
        }
        /// <summary>
        /// Stops the BVR offset timer without waiting on _bgwResetEventBLU's BVR counterpart, so a
        /// tick that is running may still finish after this returns.
        /// </summary>
        private void StopThreadTimerCPOffsetBVR2()
        {
            if (timerCPOffsetBVR != null && timerCPOffsetBVR.Enabled)
            {
                timerCPOffsetBVR.Stop();
            }
        }
        #endregion

        #region Status text label
        /// <summary>
        /// Copies each status message to label24 and maps it to the state of the Next button. Ready
        /// enables Next and shows black. The three mode-ready messages show black but leave Next as
        /// it was. Any other text disables Next and shows dark red.
        /// </summary>
        private void lblStatus_TextChanged(object sender, EventArgs e)
        {
            if (lblStatus.Text != null)
            {
                label24.Text = lblStatus.Text;
                if (lblStatus.Text == Resources.StringResources_BATForm.Ready)
                {
                    btnNextSettings.Enabled = true ;
                    lblStatus.ForeColor = Color.Black;
                }
                else if (lblStatus.Text == Resources.StringResources_BATForm.ParallelModeReady ||
                    lblStatus.Text == Resources.StringResources_BATForm.BatteryCPModeReady ||
                    lblStatus.Text == Resources.StringResources_BATForm.LoadCPModeReady)
                {
                    lblStatus.ForeColor = Color.Black;
                }
                else
                {
                    btnNextSettings.Enabled = false;
                    lblStatus.ForeColor = Color.DarkRed;
                }
            }
        }
        #endregion

        #region VisibleChanged
        /// <summary>
        /// Centres panel1 in the client area whenever its visibility changes. For example, an
        /// 800x600 client and a 200x100 panel give a location of (300,250). Anchor None then keeps
        /// it centred when the form is resized.
        /// </summary>
        private void panel1_VisibleChanged(object sender, EventArgs e)
        {
            this.panel1.Location = new System.Drawing.Point((this.ClientSize.Width / 2) - this.panel1.Size.Width / 2, (this.ClientSize.Height / 2) - this.panel1.Size.Height / 2);
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
        }
        #endregion

        #region cboTypeMode_SelectedIndexChanged
        /// <summary>
        /// Index 0 clears CC_load and index 1 sets it. Any other index, such as -1 for no
        /// selection, leaves CC_load unchanged.
        /// </summary>
        private void cboTypeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboTypeMode.SelectedIndex == 0)
            {
                testSettings.CC_load = false;
            }
            else if (cboTypeMode.SelectedIndex == 1)
            {
                testSettings.CC_load = true;
            }
        }
        #endregion

        #region numNumberOfDevices_AfterChangeValue
        /// <summary>
        /// Recomputes max values and control ranges for the new device count, but only after the
        /// settings file has loaded and only in parallel mode.
        /// </summary>
        private void numNumberOfDevices_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            if (settingsFileLoaded)
            {
                if (testSettings.Parallel_mode || already_parallel)
                {
                    _updateSettings_MaxValues();
                    _set_ControlRange();
                }
            }
        }
        #endregion

        #region cellEndV
        /// <summary>
        /// A new cell end voltage changes the string values that derive from it, then the
        /// min/warn/max values, then the upper bound taken from the cell voltage combo item, which
        /// is parsed with the invariant culture.
        /// </summary>
        private void numCellEndV_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            _set_StringControlValues();
            adjustMinWarnMaxValues();
            adjustMAxValueBy(numCellEndV, Convert.ToDouble(cboCellVoltage.SelectedItem, CultureInfo.InvariantCulture), 2);
        }
        #endregion

        #region numStringEndV_ValueChanged
        private void numStringEndV_ValueChanged(object sender, EventArgs e)
        {
            updateBatteryStatus();
        }
        private void numStringAlarmV_ValueChanged(object sender, EventArgs e)
        {
            updateBatteryStatus();
        }

        /// <summary>
        /// Rebuilds the status message from the string voltage and the end and alarm limits. The
        /// first failing check wins. When goodValues is false and every check passes, the label
        /// keeps its old text. For example, with a voltage of 48.0, an end of 42.0 and an alarm of
        /// 50.0 with alarms on, the result is the warning message.
        /// </summary>
        private void updateBatteryStatus()
        {
            if (txtStringVoltage.Text != "")
            {
                // With alarm limits on, the warning check comes before the end-voltage-too-low
                // check. With alarms off, the warning check is skipped.
                if (cbAlarmLimits.Checked)
                {
                    // Spinner values are read from FormattedValue with the comma changed to a dot,
                    // so they compare correctly whatever the display culture is. Text that is not
                    // a number throws here, because this method has no catch.
                    if (Convert.ToDouble(txtStringVoltage.Text.Replace(',', '.'), CultureInfo.InvariantCulture) < double.Parse(numStringEndV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        lblStatus.Text = Resources.StringResources_BATForm.BatteryVoltageLessThanEnd;
                    } else if (Convert.ToDouble(txtStringVoltage.Text.Replace(',', '.'), CultureInfo.InvariantCulture) < double.Parse(numStringAlarmV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        lblStatus.Text = Resources.StringResources_BATForm.BatteryVoltageLessThanWarning;
                    }
                    else if (IsEndVoltageTooLow())
                    {
                        lblStatus.Text = Resources.StringResources_BATForm.EndVoltageTooLow;
                    } else if (goodValues)
                    {
                        lblStatus.Text = Resources.StringResources_BATForm.Ready;
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtStringVoltage.Text.Replace(',', '.'), CultureInfo.InvariantCulture) < double.Parse(numStringEndV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        lblStatus.Text = Resources.StringResources_BATForm.BatteryVoltageLessThanEnd;
                    }
                    else if (IsEndVoltageTooLow())
                    {
                        lblStatus.Text = Resources.StringResources_BATForm.EndVoltageTooLow;
                    }
                    else if (goodValues)
                    {
                        lblStatus.Text = Resources.StringResources_BATForm.Ready;
                    }
                }
            }
        }
        #endregion

        #region numStringEndC_ValueChanged
        /// <summary>
        /// Caps the alarm capacity range at the end capacity, so the alarm can never be set above
        /// the end value. For example, an end of 100 gives an alarm range of 0 to 100.
        /// </summary>
        private void numStringEndC_ValueChanged(object sender, EventArgs e)
        {
            numStringAlarmC.Range = new Range(0, Convert.ToDouble(numStringEndC.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture));
        }
        #endregion

        #region end/Alarm electric charge changed events
        private void numHourEnd_ValueChanged(object sender, EventArgs e)
        {
            UpdateWarningTime();
        }
        private void numMinuteEnd_ValueChanged(object sender, EventArgs e)
        {
            UpdateWarningTime();
        }
        #endregion
        #region txtStringVoltage_TextChanged
        /// <summary>
        /// Sets the status message from the typed string voltage, with the checks in a different
        /// order from updateBatteryStatus: below end, then end voltage too low, then the alarm
        /// check. Parse errors are swallowed, so partly typed text leaves the label as it was.
        /// </summary>
        private void txtStringVoltage_TextChanged(object sender, EventArgs e)
        {
            if (txtStringVoltage.Text != "")
            {
                try
                {
                    if (Convert.ToDouble(txtStringVoltage.Text.Replace(',', '.'), CultureInfo.InvariantCulture) < double.Parse(numStringEndV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        lblStatus.Text = Resources.StringResources_BATForm.BatteryVoltageLessThanEnd;
                    }
                    else if (IsEndVoltageTooLow())
                    {
                        lblStatus.Text = Resources.StringResources_BATForm.EndVoltageTooLow;
                    }
                    else if (cbAlarmLimits.Checked)
                    {
                        if (Convert.ToDouble(txtStringVoltage.Text.Replace(',', '.'), CultureInfo.InvariantCulture) < double.Parse(numStringAlarmV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture))
                        {
                            lblStatus.Text = Resources.StringResources_BATForm.BatteryVoltageLessThanWarning;
                        }
                        else if (goodValues)
                        {
                            lblStatus.Text = Resources.StringResources_BATForm.Ready;
                        }
                    }
                    else if (goodValues)
                    {
                        lblStatus.Text = Resources.StringResources_BATForm.Ready;
                    }
                }
                catch { }
            }
            // Runs even when the text is empty or failed to parse, so max values always follow the
            // latest input.
            _updateSettings_MaxValues();
        }
        #endregion

        #region cc offset events
        #region cbCCrange_SelectedIndexChanged
        /// <summary>
        /// Changes the device CC range while polling is paused. The combo text is read on the UI
        /// scheduler, SetRangeCP runs on the default scheduler so the device call does not block
        /// the UI, and the timer is restarted on the UI scheduler. The restart continuation runs
        /// whether or not SetRangeCP threw.
        /// </summary>
        private void cbCCrange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (settingsFileLoaded)
            {
                StopThreadTimerVoltage_test();
                int podesen_cc_range = 0;
                Task.Factory.StartNew(() =>
                {
                    // podesen_cc_range is written by the first task and read by the continuation;
                    // ContinueWith ensures the write is done before the read.
                    podesen_cc_range = Convert.ToInt32(cbCCrange.Text);
                }, CancellationToken.None, TaskCreationOptions.AttachedToParent, uiSch).ContinueWith(t1 => { uredjajBLU.SetRangeCP(podesen_cc_range); }).ContinueWith(t => timerVoltage.Start(), CancellationToken.None, TaskContinuationOptions.None, uiSch);
            }
        }

        #endregion

        #region rbStringLimit_CheckedChanged
        /// <summary>
        /// The radio button makes exactly one of the string-voltage and cell-voltage tables
        /// editable at a time. Max values are recomputed only once the settings file has loaded.
        /// </summary>
        private void rbStringLimit_CheckedChanged(object sender, EventArgs e)
        {
            if (settingsFileLoaded)
            {
                _updateSettings_MaxValues();
            }
            tlpStringVoltage.Enabled = rbStringLimit.Checked;
            tlpCellVoltage.Enabled = !rbStringLimit.Checked;
        }
        #endregion

        /// <summary>
        /// An offset beyond ±5 counts as not zeroed. It disables Zero, Next and, in CC mode, the
        /// test current entry. For example, -6.2 blocks the user, while 4.9 lets them continue.
        /// </summary>
        private void numCCoffset_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            double offsetValue = double.Parse(numCCoffset.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);

            if (Math.Abs(offsetValue) > 5)
            {
                // This message is not one lblStatus_TextChanged accepts, so it also keeps Next
                // disabled.
                lblStatus.Text = Resources.StringResources_BATForm.OffsetNotZeroedPleaseZero;
                numCCoffset.ForeColor = Color.DarkRed;
                btnOffsetZero.Enabled = false;
                btnNextSettings.Enabled = false;
                if (testSettings.CC_mode)
                {
                    numTestCurrent.Enabled = false;
                }
            }
            else
            {
                lblStatus.Text = Resources.StringResources_BATForm.OffsetZeroedPressNext;
                numCCoffset.ForeColor = Color.Black;
                btnOffsetZero.Enabled = true;
                btnNextSettings.Enabled = true;
                if (testSettings.CC_mode)
                {
                    numTestCurrent.Enabled = true;
                }
            }

            // The offset is stored even when it is out of range.
            BLU_CC_Current = offsetValue;

            // Ranges are recomputed only once offsetZeroed is set, so values read before zeroing
            // do not change the limits.
            if (offsetZeroed)
            {
                _updateSettings_MaxValues();
                _set_ControlRange();
            }
        }

        #endregion
        #region btnCancel_Click
        /// <summary>
        /// Signals cancellation through ts, then posts the not-ready view with an empty message.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ts.Cancel();

            StartUITask(()=>_form_ViewerNotReady(""));
        }
        #endregion
        #region numSecondEnd_ValueChanged
        private void numSecondEnd_ValueChanged(object sender, EventArgs e)
        {
            UpdateWarningTime();
        }
        #endregion
        #region cbAmbTemp_CheckedChanged
        private void cbAmbTemp_CheckedChanged(object sender, EventArgs e)
        {
            numAmbient.Enabled = cbAmbTemp.Checked;
        }
        #endregion
        #region cbHumidity_CheckedChanged
        private void cbHumidity_CheckedChanged(object sender, EventArgs e)
        {
            numHumidity.Enabled = cbHumidity.Checked;
        }
        #endregion
        #region cbPressure_CheckedChanged
        private void cbPressure_CheckedChanged(object sender, EventArgs e)
        {
            numPressure.Enabled = cbPressure.Checked;
        }
        #endregion

        #region private methodes
        /// <summary>
        /// Copies every settings control into testSettings. Numbers are read from FormattedValue
        /// with comma to dot and parsed with the invariant culture, so the result does not depend
        /// on the display culture. Warning fields are copied only when alarm limits are checked;
        /// otherwise their earlier values stay in testSettings.
        /// </summary>
        private void _updateSettings_AllValues()
        {
            //Auto Limits
            testSettings.Auto_limits = rbAutoLimit.Checked;
            //---------SCADA settings -------------
            testSettings.Cell_number = numNumberOfCells.Value;
            // In BVR and Manual modes each cell counts as its own module, so the cell count is
            // used instead of the module spinner.
            testSettings.Module_number = cbMonitoringMode.Text == "BVR" || cbMonitoringMode.Text=="Manual" ? (int)numNumberOfCells.Value : numModuleNum.Value;
            //end Variables
            testSettings.Capacity_min = Convert.ToDouble(numStringEndC.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            // Joins hours, minutes and seconds into seconds. For example, 1 h 30 min 15 s gives
            // 3600 + 1800 + 15 = 5415.
            testSettings.Time_min = Convert.ToDouble(numHourEnd.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture) * 3600 +
                Convert.ToDouble(numMinuteEnd.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture) * 60 +
                Convert.ToDouble(numSecondEnd.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings.Cell_min = Convert.ToDouble(numCellEndV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings.String_min = Convert.ToDouble(numStringEndV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            //max
            testSettings.Cell_max = Convert.ToDouble(numCellMaxV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings.String_max = Convert.ToDouble(numStringMaxV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            //alarm SCADA settings
            testSettings.Cell_resistanceRef = Convert.ToDouble(numResistanceRefValue.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings.Cell_resistanceFail = Convert.ToDouble(numResistanceFailValue.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings.Cell_resistanceWarn = Convert.ToDouble(numResistanceWarnValue.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);

            testSettings.Cell_conductanceRef = Convert.ToDouble(numConductanceRefValue.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings.Cell_conductanceFail = Convert.ToDouble(numConductanceFail.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings.Cell_conductanceWarn = Convert.ToDouble(numConductanceWarn.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);

            //-------------MinMax settings----------------
            if (cbMonitoringMode.Text == "BVS")
                {
                    // In BVS mode each group holds one cell. The last group also takes the cells
                    // left over from dividing the cells among the modules. For example, 24 cells
                    // and 5 modules leave 4 over, so the last group limits are 5 times the cell
                    // limits.
                    int cell_per_group = 1;
                    testSettings.Cell_per_group = cell_per_group;
                    testSettings._interfaceSettings.Min_voltage = testSettings.Cell_min * cell_per_group;
                    testSettings._interfaceSettings.Max_voltage = testSettings.Cell_max * cell_per_group;
                    testSettings._interfaceSettings.Min_voltageLast = testSettings.Cell_min * (cell_per_group + testSettings.Cell_number % numModuleNum.Value);
                    testSettings._interfaceSettings.Max_voltageLast = testSettings.Cell_max * (cell_per_group + testSettings.Cell_number % numModuleNum.Value);
                }
                else
                {
                    // In every other mode the last group uses the same per-cell limits as the
                    // rest.
                    testSettings._interfaceSettings.Min_voltage = testSettings.Cell_min;
                    testSettings._interfaceSettings.Max_voltage = testSettings.Cell_max;
                    testSettings._interfaceSettings.Min_voltageLast = testSettings.Cell_min;
                    testSettings._interfaceSettings.Max_voltageLast = testSettings.Cell_max;
                }

            testSettings._interfaceSettings.Min_temperature = Convert.ToDouble(numMinT.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings._interfaceSettings.Max_temperature = Convert.ToDouble(numMaxT.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            // Ambient temperature limits copy the cell temperature limits; they have no controls
            // of their own.
            testSettings._interfaceSettings.Min_Atemperature = testSettings._interfaceSettings.Min_temperature;
            testSettings._interfaceSettings.Max_Atemperature = testSettings._interfaceSettings.Max_temperature;
            testSettings._interfaceSettings.Min_intercell_voltage = Convert.ToDouble(numMinmV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings._interfaceSettings.Max_intercell_voltage = Convert.ToDouble(numMaxmV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings._interfaceSettings.Ref_resistance = Convert.ToDouble(numResistanceRefValue.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings._interfaceSettings.Warn_resistance = Convert.ToDouble(numResistanceWarnValue.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings._interfaceSettings.Fail_resistance = Convert.ToDouble(numResistanceFailValue.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings._interfaceSettings.Min_density = Convert.ToDouble(numMinDensity.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings._interfaceSettings.Warn_density = Convert.ToDouble(numWarnDensity.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings._interfaceSettings.Max_density = Convert.ToDouble(numMaxDensity.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings._interfaceSettings.Ref_conductance = Convert.ToDouble(numConductanceRefValue.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings._interfaceSettings.Warn_conductance = Convert.ToDouble(numConductanceWarn.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            testSettings._interfaceSettings.Fail_conductance = Convert.ToDouble(numConductanceFail.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);

            //CC setting
            if (testSettings.Profile_mode && profile_values.getFirstSample() != null)
            {
                // In profile mode the test value is taken from the first profile sample, which is
                // fetched twice. An empty profile falls back to the test current spinner.
                testSettings.Test_value = profile_values.getFirstSample().Value1;
            }
            else
            {
                testSettings.Test_value = numTestCurrent.Value;
            }

            // Must come after Test_value is set, because getSetValue formats it.
            testSettings.Set_value = getSetValue();
            //sample rate
            testSettings.Sample_rate = (int)new TimeSpan((int)numSRh.Value, (int)numSRm.Value, (int)numSRs.Value).TotalSeconds;
            testSettings.bvs_temp_senzor_on = cbTempBVS.Checked;
            testSettings.Temperature_bvs = cbTempBVS.Checked ;
            testSettings.StringCurrentBVS = cbBVSStringCurrent.Checked;
            testSettings.StringVoltageBVS = cbBVSStringVoltage.Checked;
            //WarningLimits
            testSettings.Warning_limits = cbAlarmLimits.Checked;
            if (testSettings.Warning_limits)
            {
                testSettings.Capacity_warn = Convert.ToDouble(numStringAlarmC.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
                testSettings.Time_warn = Convert.ToDouble(numHourAlarm.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture) * 3600 +
                Convert.ToDouble(numMinuteAlarm.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture) * 60 +
                Convert.ToDouble(numSecondAlarm.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
                // Logs the computed warning time in seconds.
                AppSampleLog.Write("Izračunati Time Warn " + testSettings.Time_warn);
                testSettings.Cell_warn = Convert.ToDouble(numCellAlarmV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
                testSettings.String_warn = Convert.ToDouble(numStringAlarmV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
                testSettings._interfaceSettings.Warn_temperature = Convert.ToDouble(numWarnT.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
                testSettings._interfaceSettings.Warn_intercell_voltage = Convert.ToDouble(numWarnmV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
                testSettings._interfaceSettings.Warn_voltage = testSettings.Cell_warn;
            }
            //profile values to BLU
            List<double> napon = new List<double>();
            List<double> vreme = new List<double>();
            // getListForBLU fills both lists through out parameters, so the lists created just
            // above are replaced.
            profile_values.getListForBLU(out napon, out vreme);
            testSettings.VrijemeTajmera = napon;
            testSettings.NaponiTajmera = vreme;
            //profile values to save test plan
            testSettings.ProfileValues = DataSetExport.fromTableToList(toOldProfileTable(profileSettings.DataTable));

            //BVR test parameters
            if (cbUnitSampleRateBVR.SelectedIndex == 0)
            {
                // Index 0 means minutes. For example, 5 gives 300 seconds, and any other index
                // takes the value as seconds.
                testSettings.sample_rate_seconds = ((int)numSampleRateBVR.Value) * 60;
            }
            else
            {
                testSettings.sample_rate_seconds = (int)numSampleRateBVR.Value;
            }
            // Convert.ToInt32 throws if the combo text is not an integer.
            testSettings.cp_range = Convert.ToInt32(cbCPRangeBVR.Text);
            // Falls back to TestModeBVR.Cell when the combo has no selected value.
            testSettings.TestModeBVR = (cbBvrTestMode.SelectedValue!=null) ? (TestModeBVR)cbBvrTestMode.SelectedValue: TestModeBVR.Cell;

            //BVS test parametars
            testSettings.cp_rangeBVS = Convert.ToInt32(cbCPRangeBVS.Text);
        }
        /// <summary>
        /// Builds a table with columns t1, t2, It1 and It2. Columns 1 and 2 of each source row are
        /// parsed as TimeSpan text and stored as whole seconds, for example "00:01:30" becomes 90.
        /// Columns 3 and 4 are copied as they are, and column 0 is ignored. A null source gives an
        /// empty table with the four columns.
        /// </summary>
        private DataTable toOldProfileTable(DataTable dt)
        {
            DataTable ret = new DataTable();
            ret.Columns.Add("t1");
            ret.Columns.Add("t2");
            ret.Columns.Add("It1");
            ret.Columns.Add("It2");
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    TimeSpan t1 = TimeSpan.Parse(dt.Rows[i][1].ToString());
                    TimeSpan t2 = TimeSpan.Parse(dt.Rows[i][2].ToString());
                    ret.Rows.Add((int)t1.TotalSeconds, (int)t2.TotalSeconds, dt.Rows[i][3], dt.Rows[i][4]);
                }
            }
            return ret;
        }
        /// <summary>
        /// True when the string end-voltage spinner is below the device minimum end voltage. The
        /// fixed fallback is used while no device object exists.
        /// </summary>
        private bool IsEndVoltageTooLow()
        {
            double min = (uredjajBLU != null) ? uredjajBLU.minEndVoltageValue : 5.25;
            return  double.Parse(numStringEndV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture) < min;
        }
        /// <summary>
        /// Scales Test_value and left-pads it to five characters. Types 1 and 3 multiply by 100, so
        /// 12.5 gives "01250". Type 2 multiplies by 1000, so 0.75 gives "00750". Any other
        /// discharge type gives an empty string.
        /// </summary>
        private string getSetValue()
        {
            string setValue = "";
            switch (testSettings.Discharge_type)
            {
                case 1: // U CC modu
                case 3: // CP mode
                    setValue = (testSettings.Test_value * 100).ToString().PadLeft(5, '0');
                    break;
                case 2:
                    setValue = (testSettings.Test_value * 1000).ToString().PadLeft(5, '0');
                    break;
            }
            return setValue;
        }

        #endregion

        #region Sample rate validation
        /// <summary>
        /// Raises the sample rate to the minimum when the three spinners add up to less than it.
        /// For example, with a minimum of 0:00:10, an entry of 0:00:05 becomes 0, 0 and 10.
        /// </summary>
        private void sample_rate_checker()
        {
            if (this.GetCurrentTimeSpan() < minimumSampleRateTimeSpan)
            {
                // The handlers are detached while the three spinners are set one by one. Otherwise
                // each write would call this checker again on a half-updated time that can still
                // be below the minimum.
                numSRh.ValueChanged -= numSRh_ValueChanged;
                numSRm.ValueChanged -= numSRm_ValueChanged;
                numSRs.ValueChanged -= numSRs_ValueChanged;
                numSRh.Value = minimumSampleRateTimeSpan.Hours;
                numSRm.Value = minimumSampleRateTimeSpan.Minutes;
                numSRs.Value = minimumSampleRateTimeSpan.Seconds;
                numSRh.ValueChanged += numSRh_ValueChanged;
                numSRm.ValueChanged += numSRm_ValueChanged;
                numSRs.ValueChanged += numSRs_ValueChanged;
            }
        }

        private void numSRs_ValueChanged(object sender, EventArgs e)
        {
            sample_rate_checker();
        }

        private void numSRm_ValueChanged(object sender, EventArgs e)
        {
            sample_rate_checker();
        }

        private void numSRh_ValueChanged(object sender, EventArgs e)
        {
            sample_rate_checker();
        }
        #endregion

         /// <summary>
         /// A new cell maximum only triggers a recompute of the string values derived from the cell
         /// settings.
         /// </summary>
         private void numCellMaxV_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            _set_StringControlValues();
        }
    }
}
