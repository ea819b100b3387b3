/*
 * Runs the BATViewer form's buttons for the BLU discharge test: start, resume, pause, stop and
 * cooling. Each handler first switches the relevant timers through _setTimerState, then chains
 * tasks: device calls run in one step, and form-state changes run on the uiSch scheduler or
 * through StartUITask. Start decides whether to go ahead from msg.DialogResult, which is set by
 * the cancel flag that SaveResultAfterStart raises and by an end-reached warning dialog; the later
 * continuations read that same result. The file also keeps the autosave temp file, colours the
 * status-strip labels by their text, asks to save unsaved results, fills the device status bar and
 * finishes the close sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Globalization;
using System.Threading;

using ZALRINIA.Aplikacija.Resume;

using ZALRINIA.Aplikacija.BATApp.Resources;
using ZALRINIA.BLL.Uredjaji;

using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.TestPlan;

using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.Args;


using Task = System.Threading.Tasks.Task;
using TaskScheduler = System.Threading.Tasks.TaskScheduler;
using System.Threading.Tasks;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATViewer : Form
    {
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Clears the flag so the time alarm can be shown again during the coming test; the
            // idle timer is stopped so it does not run alongside the test timers.
            alarmVrijemePrikazan = false;
            _setTimerState(TimerType.blu_noTest, TimerState.stop);
            // Asks to save only for a new test when samples exist that are not yet saved; a Cancel
            // in that prompt sets the cancel flag that the task below reads.
            if (!flagSave && results.Blu_samples.Count > 0 && _statusStart == BLUStatusStart.test_new)
            {
                SaveResultAfterStart();
            }

            // The first step runs on uiSch, so the form-state methods and the msg dialog are used
            // from that scheduler's context.
            Task.Factory.StartNew(() =>
                {

                    Thread.CurrentThread.CurrentCulture = currentCulture;
                    msg.Close();

                    if (_statusStart == BLUStatusStart.test_new)
                    {
                        _form_BLUTestStarting();
                    }
                    else if (_statusStart == BLUStatusStart.test_resume)
                    {
                        _form_BLUAutoSaveResuming();
                    }

                    // The cancel flag is consumed here and reset, so a cancelled save prompt
                    // blocks only this one start.
                    if (cancel == false)
                    {
                        msg.DialogResult = DialogResult.Yes;
                    }
                    else
                    {
                        msg.DialogResult = DialogResult.Cancel;
                        cancel = false;
                    }

                    // When an end limit was already reached, msg is replaced by a warning dialog,
                    // and its answer becomes the DialogResult that every later step checks.
                    if (endVoltageReached || endCapacityreached)
                    {
                        if (msg.DialogResult == DialogResult.Yes)
                        {
                            if (endCapacityreached && endVoltageReached)
                            {
                                msg = new Message(
                                    TestPlan.DataSetExport.getLocalizableString("WarningStringEndReached"), true);
                            }
                            else if (endVoltageReached)
                            {
                                msg = new Message(
                                    TestPlan.DataSetExport.getLocalizableString("WarningStringEndVoltageReached"), true);
                            }
                            else if (endCapacityreached)
                            {
                                msg = new Message(
                                    TestPlan.DataSetExport.getLocalizableString("WarningStringEndCapacityReached"), true);
                            }

                            msg.ShowDialog();
                        }
                    }

                    if (msg.DialogResult == DialogResult.Yes)
                    {
                        // The previous execution state is kept in fPreviousExecutionState, and
                        // ES_CONTINUOUS with ES_SYSTEM_REQUIRED keeps Windows from sleeping while
                        // the test runs.
                        fPreviousExecutionState = NativeMethods.SetThreadExecutionState(NativeMethods.EXECUTION_STATE.ES_CONTINUOUS |
                                                 NativeMethods.EXECUTION_STATE.ES_AWAYMODE_REQUIRED |
                                                 NativeMethods.EXECUTION_STATE.ES_SYSTEM_REQUIRED);
                        SleepModeEnabled(false);

                        if (_statusStart == BLUStatusStart.test_new)
                        {
                            bluPanel1.scatterClearData(false);
                        }
                    }
                    else
                    {
                        // Cancel means the save prompt was cancelled; any other non-Yes answer,
                        // such as a declined end-limit warning, puts the form into the stopped
                        // state.
                        if (msg.DialogResult == DialogResult.Cancel)
                        {
                            _form_BLUStartingCancel();

                        }
                        else
                        {
                            _form_BLUTestStopped();
                        }
                    }
                }, CancellationToken.None, TaskCreationOptions.None, uiSch).
              ContinueWith((t) =>
                {
                    if (msg.DialogResult == DialogResult.Yes)
                    {
                        // Only a new test takes its limits from _startDischargeValues; a resumed
                        // test keeps the settings it already holds.
                        if (_statusStart == BLUStatusStart.test_new)
                        {
                            results.BLU_ResetBluSamples();

                            test_info.SBC_last_message = "";

                            testSettings.String_warn = _startDischargeValues._alarm_voltage;
                            testSettings.String_min = _startDischargeValues._end_voltage;
                            testSettings.Test_value = _startDischargeValues._test_value;
                            testSettings.Set_value = _startDischargeValues._set_value;
                            testSettings.Time_warn = _startDischargeValues._alarm_time;
                            testSettings.Time_min = _startDischargeValues._end_time;

                            trajanjetesta = Convert.ToInt32(testSettings.Time_min);
                            Old_Test_value = testSettings.Test_value;

                            try
                            {
                                test_settings.Cell_end_voltage = testSettings.Cell_min.ToString();
                                test_settings.Cell_warning_voltage = testSettings.Cell_warn.ToString();
                                test_settings.String_end_voltage = testSettings.String_min.ToString();
                                // Commas become dots so the stored test value always uses a dot as
                                // decimal separator, whatever the current culture.
                                test_settings.Test_value = testSettings.Test_value.ToString().Replace(',', '.');
                                test_settings.String_warning_voltage = testSettings.String_warn.ToString();
                                // The limits are held in seconds and stored as hh:mm:ss text, so
                                // 5400 becomes "01:30:00".
                                test_settings.Discharge_end_time = new
                                    TimeSpan(0, 0, (int)testSettings.Time_min).ToString("hh\\:mm\\:ss");
                                test_settings.Discharge_warning_time = new
                                    TimeSpan(0, 0, (int)testSettings.Time_warn).ToString("hh\\:mm\\:ss");
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // The end-reached flags and the emergency-stop current list are reset so
                        // that checks from the last run do not carry over.
                        endCapacityreached = false;
                        endVoltageReached = false;
                        currentEmergencyStopCheckList = new List<double>();

                        america = true;
                        brojacAmerica = 0;

                        flagSave = false;
                        first_in_current = true;

                        // A resumed test, or one paused in parallel mode, gets 60 for
                        // max_for_count_empty; every other start gets 40.
                        if (_statusStart == BLUStatusStart.test_resume ||
                            (_statusStart == BLUStatusStart.test_pause && testSettings.Parallel_mode))
                        {
                            max_for_count_empty = 60;
                        }
                        else
                        {
                            max_for_count_empty = 40;
                        }
                        // Starting autosave deletes any old temp file first, so autosave data from
                        // an earlier run is not mixed in.
                        prepareStartAutoSave();
                    }
                }).
              ContinueWith((t) =>
              {
                  if (msg.DialogResult == DialogResult.Yes)
                  {
                      _setTimerState(TimerType.blu_test, TimerState.start);
                  }

              }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
            
            // This runs as soon as the tasks are queued, without waiting for them, so the demo
            // device receives the Test_value that testSettings holds at that moment.
            if (uredjajBVS != null && uredjajBVS.DEMO)
            {
                uredjajBVS.setTestCurrent(Convert.ToDouble(testSettings.Test_value,CultureInfo.InvariantCulture));
            }

        }

        /// <summary>
        /// Deletes any leftover autosave temp file, then starts the autosave timer. btnStart_Click
        /// uses it when a test begins.
        /// </summary>
        private void prepareStartAutoSave()
        {
            if (File.Exists(TempFile.TempPathFile))
            {
                File.Delete(TempFile.TempPathFile);
            }
            _setTimerState(TimerType.auto_save, TimerState.start);
        }
        /// <summary>
        /// Mirror of prepareStartAutoSave: the timer is stopped before the file is deleted, so a
        /// tick cannot write the file again after it is removed.
        /// </summary>
        private void finishAutoSave()
        {
            _setTimerState(TimerType.auto_save, TimerState.stop);
            if (File.Exists(TempFile.TempPathFile))
            {
                File.Delete(TempFile.TempPathFile);
            }
        }

        /// <summary>
        /// Opens the set menu modally, passing the current set value, the test duration in seconds
        /// and the counter brojac.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            set_menu = new SetMenu(this, testSettings.Set_value, trajanjetesta, testSettings, brojac);
            set_menu.StartPosition = FormStartPosition.CenterParent;
            set_menu.ShowDialog();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            // Both timers stop before the device is paused, so no sample or autosave tick arrives
            // while the pause is being sent.
            _setTimerState(TimerType.blu_test, TimerState.stop);
            _setTimerState(TimerType.auto_save, TimerState.stop);

            Task.Factory.StartNew(() =>
                {
                    // The pause is sent with the time of day of the last recorded sample; this
                    // step has no scheduler argument, so it runs on TaskScheduler.Current as it is
                    // at the time of the call.
                    uredjajBLU.PauseTest(results.LastSample.Sample_time.TimeOfDay);
                }).
                ContinueWith((t) =>
                    {

                        StartUITask(() => _form_BLUTestPaused());

                        // The pause menu opens modally on uiSch with the summary list and active
                        // cells built from testSettings; it opens only if the device pause
                        // finished without an exception.
                        pause_menu = new PauseMenu(this, results.getInfoList(testSettings), testSettings.Active_cells,
                            testSettings);
                        pause_menu.StartPosition = FormStartPosition.CenterParent;
                        pause_menu.ShowDialog();

                    }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);

            
            // In demo mode the simulated test current is set to zero while paused.
            if (uredjajBVS != null && uredjajBVS.DEMO)
            {
                uredjajBVS.setTestCurrent(0);
            }
        }

        /// <summary>
        /// Stopping ends both the test timer and autosave, and deletes the temp file before the
        /// device is told to stop.
        /// </summary>
        private void btnStopBlu_Click(object sender, EventArgs e)
        {
            _setTimerState(TimerType.blu_test, TimerState.stop);
            finishAutoSave();

            Task.Factory.StartNew(() =>
                {
                    // After StopTest, _BLUResponseProcessing(false) handles whatever responses are
                    // still buffered, and the buffer is then emptied so a later test starts with
                    // no old text.
                    uredjajBLU.StopTest();

                    _BLUResponseProcessing(false);

                    _responsesBLUTest = "";

                }).
                ContinueWith((t) =>
                    {
                        StartUITask(() => _form_BLUTestStopped());
                        // Once the stop has completed, the cooling timer starts; the stopped state
                        // is applied through StartUITask.
                        _setTimerState(TimerType.blu_cooling, TimerState.start);

                    }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);

            if (uredjajBVS != null && uredjajBVS.DEMO)
            {
                uredjajBVS.setTestCurrent(0);
            }

        }

        /// <summary>
        /// Ends cooling and returns to the idle timer. The continuation has no scheduler or
        /// OnlyOnRanToCompletion, so it runs even if StopCooling throws.
        /// </summary>
        private void btnCooling_Click(object sender, EventArgs e)
        {
            _setTimerState(TimerType.blu_cooling, TimerState.stop);

            Task.Factory.StartNew(() =>
            {
                uredjajBLU.StopCooling();
            }).
                ContinueWith((t) =>
                    {
                        StartUITask(() => _form_BLUCoolingStopped());
                        _setTimerState(TimerType.blu_noTest, TimerState.start);

                    });

        }

        private void tsslBVR_TextChanged(object sender, EventArgs e)
        {
            // Connection problems are shown in maroon, connecting in steel blue, and connected in
            // dim gray; any other text is shown in dark green.
            if (tsslBVR.Text == StringResources.BVRNotConnected ||
                tsslBVR.Text == StringResources.BVSNotConnected ||
                tsslBVR.Text == StringResources.BVRNotReady ||
                tsslBVR.Text == StringResources.BluetoothOutOfRange)
            {
                tsslBVR.ForeColor = Color.Maroon;
            }
            else if (tsslBVR.Text == StringResources.BVSConnecting || tsslBVR.Text == StringResources.BVRConnecting)
            {
                tsslBVR.ForeColor = Color.SteelBlue;
            }
            else if (tsslBVR.Text == StringResources.BVRConnected || tsslBVR.Text == StringResources.BVSConnected)
            {
                tsslBVR.ForeColor = Color.DimGray;
            }
            else
            {
                tsslBVR.ForeColor = Color.DarkGreen;
            }
        }

        private void tsslBLU_TextChanged(object sender, EventArgs e)
        {
            // Texts that match none of the branches leave the colour as it was, unlike tsslBVR,
            // which always falls back to dark green.
            if (tsslBLU.Text == StringResources.BLUNotInTest || tsslBLU.Text == StringResources.FileOpened)
            {
                tsslBLU.ForeColor = Color.DimGray;
            }
            else if (tsslBLU.Text == StringResources.BLUTestStopped || tsslBLU.Text == StringResources.BLUCommunicationError ||
                tsslBLU.Text == StringResources_BATForm.BatteryNotConnected || tsslBLU.Text == StringResources_BATForm.InvertedPolarity ||
                 tsslBLU.Text == StringResources_BATForm.VoltageGreaterThanAllowed)
            {
                tsslBLU.ForeColor = Color.DarkRed;
            }
            else if (tsslBLU.Text == StringResources.BLUTesting)
            {
                tsslBLU.ForeColor = Color.DarkGreen;
            }
            else if (tsslBLU.Text == StringResources.BLUTestStarting ||
                tsslBLU.Text == StringResources.BLUTestCooling || tsslBLU.Text == StringResources.BLUTestResuming)
            {
                tsslBLU.ForeColor = Color.CadetBlue;
            }
            else if (tsslBLU.Text == StringResources.BLUTestPaused)
            {
                tsslBLU.ForeColor = Color.Orange;
            }

        }

        /// <summary>
        /// The switch shows exactly one of the two views: bluPanel1 when it is on, panelVTD when it
        /// is off.
        /// </summary>
        private void switchButton1_ValueChanged(object sender, EventArgs e)
        {
            panelVTD.Visible = !switchButton1.Value;
            bluPanel1.Visible = switchButton1.Value;
        }

        /// <summary>
        /// This function is called when test is started or ended. Shows or clears the sleep mode status text
        /// </summary>
        /// <param name="enabled">true=enabled, false=disabled</param>
        internal void SleepModeEnabled(bool enabled)
        {
            if (enabled == false)
                tsslSleepMode.Text = TestPlan.DataSetExport.getLocalizableString("SleepModeDisabled");
            else
                tsslSleepMode.Text = "";
        }

        private void BATViewer_Load(object sender, EventArgs e)
        {
            // Shows the loading indicator; the icon is replaced by a clone of itself.
            _showLoadingData(true);

            Icon = Icon.Clone() as Icon;

            if (testSettings.Demo_version)
            {
                this.Text = "DEMO " + this.Text;
            }


            //Test za pokusaj zamjene tacke zarezom
            foreach (var control in GetAll(this, typeof(NumericEdit)))
            {
                control.KeyPress += new KeyPressEventHandler(c_KeyPress);
            }
        }

        /// <summary>
        /// Turns a typed '.' or ',' into the current UI culture's decimal separator. For example,
        /// under a culture that uses ',', a typed '.' is entered as ','. Other keys pass through
        /// unchanged.
        /// </summary>
        private void c_KeyPress(object sender, KeyPressEventArgs e)
        {
            string myculture = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if (e.KeyChar.ToString() != myculture)
                {
                    e.KeyChar = Convert.ToChar(myculture);
                }
            }
        }

        /// <summary>
        /// Walks the control tree recursively and lazily, yielding matches from deeper levels
        /// before the direct children. It uses GetType() == type, so controls of a derived type are
        /// not returned.
        /// </summary>
        internal IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        /// <summary>
        /// Resuming stops the idle timer, shows the resuming state on uiSch, sends the saved
        /// settings and resume point to the device, and then starts the test timer.
        /// </summary>
        private void btnResume_Click(object sender, EventArgs e)
        {
            _setTimerState(TimerType.blu_noTest, TimerState.stop);

            Task.Factory.StartNew(() =>
                {
                    _form_BLUTestResuming();

                }, CancellationToken.None, TaskCreationOptions.None, uiSch).
                ContinueWith((t1) =>
                    {
                        // Single mode is set only when neither parallel nor CC mode is on; in CC
                        // mode prvi_prolaz_cc is set to true for the first pass.
                        if (testSettings.Parallel_mode == false && testSettings.CC_mode == false)
                        {
                            uredjajBLU.SetSingleMode();
                        }

                        if (testSettings.CC_mode)
                        {
                            uredjajBLU.SetModeCP(true, testSettings.CC_load);
                            prvi_prolaz_cc = true;
                        }

                        if (testSettings.Parallel_mode)
                        {
                            // In parallel mode the device count comes from test_settings, and the
                            // value sent is one less than that count; for example, 3 devices send
                            // "2".
                            int num_cells = Convert.ToInt32(test_settings.Number_of_devices);
                            uredjajBLU.DefineMaster((num_cells - 1).ToString());
                        }

                        // The end time is held in seconds and sent split into parts; for example,
                        // 5400 seconds is sent as hours 1, minutes 30, seconds 0.
                        var time_test_duration = new TimeSpan(0, 0, (int)testSettings.Time_min);

                        uredjajBLU.SendParametarsToBLU(
                            testSettings.Cell_voltage,
                            testSettings.Cell_number,
                            testSettings.Discharge_type,
                            testSettings.Profile_mode,
                            testSettings.Test_value,
                            testSettings.String_min,
                            testSettings.String_warn,
                            time_test_duration.Hours,
                            time_test_duration.Minutes,
                            testSettings.Capacity_min,
                            testSettings.Warning_limits,
                            time_test_duration.Seconds,
                            testSettings.Time_warn);

                        if (testSettings.Profile_mode)
                        {
                            uredjajBLU.SendProfile(testSettings.ProfileValues);
                        }


                        // The resume point is the last recorded sample: its id, its time of day
                        // split into hours, minutes and seconds, and its capacity.
                        ZALRINIA.Aplikacija.BATApp.ResultExport.SampleBLU last_sample = results.LastSample;

                        var time = last_sample.Sample_time.TimeOfDay.Add(
                            new TimeSpan(0, 0, 0));
                            
                            uredjajBLU.SendResumeSettings(
                            last_sample.Sample_id,
                            time.Hours,
                            time.Minutes,
                            time.Seconds,
                            0,
                            last_sample.Capacity);

                        // The device buffer is cleared after all settings are sent, before the
                        // test timer starts reading new data.
                        uredjajBLU.ClearBuffer();


                    }).
                ContinueWith((t2) =>
                    {
                        _setTimerState(TimerType.blu_test, TimerState.start);

                        StartUITask(() => _form_BLUTestResumingFinish());
                    }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
        }

        /// <summary>
        /// Removing the FormClosing handler first means the Close() at the end of this method does
        /// not run that handler again.
        /// </summary>
        protected virtual void OnCloseCompleted(ViewerCloseArgs e)
        {
            this.FormClosing -= this.BATViewer_FormClosing;
            switch (e._result)
            {
                // autosave_yes overwrites the file at _path; no_path only stores the panel
                // settings and marks the results saved; yes_path enables the tool strip and runs
                // its save.
                case CloseResult.autosave_yes:
                    toolStripControl1.fileOverwrite(_path);
                    bluPanel1.SaveSettings();
                    break;

                case CloseResult.no_path:
                    bluPanel1.SaveSettings();
                    flagSave = true;
                    break;

                case CloseResult.yes_path:
                    bluPanel1.SaveSettings();
                    toolStripControl1.setEnabled(true);
                    toolStripControl1.performSave();
                    flagSave = true;
                    break;
            }
            StartUITask(() => bluPanel1.DisposeGraph());

            //VIEWER WAS TWO TIMES CLOSED WHEN RESULTS WAS CLOSE OR EXCEL OPEN AND WHEN USER CLOSE IS
            if (e._reason == CloseReason.MdiFormClosing)
            { 
                Application.ExitThread();
                return;
            }

            // Control goes back to the settings form if one exists; otherwise the parent
            // GlavniForm re-enables its menu items.
            if (this._settingsForm != null)
            {
                this._settingsForm.ActivateAfterTestClose();
            }
            else
            {
                (this.ParentForm as GlavniForm).OmoguciMeniItems();
            }

            this.Close();
        }

        /// <summary>
        /// Prompts only when no file type is loaded and the results or file have changed. No or
        /// None stores the settings and marks the results saved, Yes also saves the file, and
        /// Cancel sets the cancel flag for btnStart_Click.
        /// </summary>
        private void SaveResultAfterStart()
        {
            if (typeFile == FileType.none)
            {
                DialogResult dlg_res = DialogResult.No;
                if (fileChanged || results.updated)
                {
                    cmb = new Controls.CustomMessageBox(
                        TestPlan.DataSetExport.getLocalizableString("WantSaveBeforeClosing"));
                    dlg_res = cmb.ShowDialog(this);
                    if (dlg_res == DialogResult.No || dlg_res == DialogResult.None)
                    {
                        bluPanel1.SaveSettings();
                        flagSave = true;
                    }
                    else if (dlg_res == DialogResult.Yes)
                    {
                        bluPanel1.SaveSettings();
                        toolStripControl1.performSave();
                        flagSave = true;
                    }
                    else if (dlg_res == DialogResult.Cancel)
                    {
                        cancel = true;
                    }
                }
            }
        }
        /// <summary>
        /// Asks to save BVR results before clearing them; returns false if the user cancels
        /// </summary>
        public bool SaveBVRResultAfterStart()
        {

            if (typeFile == FileType.none)
            {
                // Returns false only when the user presses Cancel; in every other case it returns
                // true, including when no prompt is shown.
                DialogResult dlg_res = DialogResult.No;
                if (fileChanged || results.updated)
                {
                    cmb = new Controls.CustomMessageBox(
                        TestPlan.DataSetExport.getLocalizableString("WantSaveBeforeClosingChanged"));
                    dlg_res = cmb.ShowDialog(this);
                    if (dlg_res == DialogResult.Cancel)
                        return false;

                    if (dlg_res == DialogResult.No || dlg_res == DialogResult.None)
                    {
                        bluPanel1.SaveSettings();
                        flagSave = true;
                    }
                    else if (dlg_res == DialogResult.Yes)
                    {
                        bluPanel1.SaveSettings();
                        toolStripControl1.performSave();
                        flagSave = true;
                    }


                    // The BVR view is cleared after Yes or No, and also when nothing had changed;
                    // a None answer saves the settings but keeps the data shown.
                    if (dlg_res == DialogResult.Yes || dlg_res == DialogResult.No)
                    {
                        RefreshUIModeView();
                    }
                    
                }
                else
                {
                    RefreshUIModeView();
                }
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Resets the BVR elapsed time to zero and clears the scatter data and the stored voltage
        /// and charge values.
        /// </summary>
        private void RefreshUIModeView()
        {
            timeBVR = new TimeSpan(0,0,0,0,0);
            bluPanel1.scatterClearData(true);
            results.VoltageValues.Clear();
            results.ChargeValues.Clear();
        }

        public void SetStatusBarData()
        {

            // The SBC version label is shown only when a BLU device is present.
            tslblSBCVersion.Visible = test_info.BLU_DeviceData != null;
            tslblSBCVersionLabel.Visible = test_info.BLU_DeviceData != null;

            // A device that is absent contributes empty strings to every field.
            string deviceNameBLU = test_info.BLU_DeviceData != null
                ? test_info.BLU_DeviceData.DeviceName
                : "";
            string deviceNameBVR = test_info.BVR_DeviceData != null
                ? test_info.BVR_DeviceData.DeviceName
                : "";
            string deviceNameBVS = test_info.BVS_DeviceData != null
                ? test_info.BVS_DeviceData.DeviceName
                : "";
            string deviceNameIBAR = test_info.IBAR_DeviceData != null
                ? test_info.IBAR_DeviceData.DeviceName
                : "";

            string serialNumberBLU = test_info.BLU_DeviceData != null
                ? test_info.BLU_DeviceData.SerialNumber
                : "";
            // The BVR serial number has CRLF pairs removed so it stays on one line in the status
            // bar.
            string serialNumberBVR = test_info.BVR_DeviceData != null
                ? test_info.BVR_DeviceData.SerialNumber.Replace("\r\n", "")
                : "";
            string serialNumberBVS = test_info.BVS_DeviceData != null
                ? test_info.BVS_DeviceData.SerialNumber
                : "";
            string serialNumberIBAR = test_info.IBAR_DeviceData != null
                ? test_info.IBAR_DeviceData.SerialNumber
                : "";

            string verBLU = test_info.BLU_DeviceData != null
                ? test_info.BLU_DeviceData.FirmwareVersion
                : "";
            string verBVR = test_info.BVR_DeviceData != null
                ? test_info.BVR_DeviceData.FirmwareVersion
                : "";
            string verBVS = test_info.BVS_DeviceData != null
                ? test_info.BVS_DeviceData.FirmwareVersion
                : "";
            string verIBAR = test_info.IBAR_DeviceData != null
                ? test_info.IBAR_DeviceData.FirmwareVersion
                : "";

            // A "|" is added only between BLU and another device that are both present. For
            // example, BLU and BVS give "BLU|BVS", while BVR and BVS without BLU are joined with
            // no separator.
            string separatorBLUBVR = (test_info.BLU_DeviceData != null && test_info.BVR_DeviceData != null)
                ? "|"
                : "";
            string separatorBLUBVS = (test_info.BLU_DeviceData != null && test_info.BVS_DeviceData != null)
                ? "|"
                : "";
            string separatorBLUIBAR = (test_info.BLU_DeviceData != null && test_info.IBAR_DeviceData != null)
                ? "|"
                : "";

            tslblDevice.Text = deviceNameBLU + separatorBLUBVR + deviceNameBVR + separatorBLUBVS + deviceNameBVS + separatorBLUIBAR + deviceNameIBAR;
            tslblSN.Text = serialNumberBLU + separatorBLUBVR + serialNumberBVR + separatorBLUBVS + serialNumberBVS + separatorBLUIBAR + serialNumberIBAR;
            tslblSBCVersion.Text = test_info.BLU_DeviceData != null
                ? test_info.BLU_DeviceData.SBC_Version
                : "";
            tslblFirmwareVersion.Text = verBLU + separatorBLUBVR + verBVR + separatorBLUBVS + verBVS + separatorBLUIBAR + verIBAR;
            tslblDVBWin.Text = test_info.DV_B_Win_version;

            // The DV-B Win label and value are hidden when no version string is set.
            tslblDVBWinLabel.Visible = test_info.DV_B_Win_version != null;
            tslblDVBWin.Visible = test_info.DV_B_Win_version != null;
        }

        /// <summary>
        /// A new test is started by closing this viewer.
        /// </summary>
        private void btnNewTest_Click(object sender, EventArgs e)
        {
               Close();
        }

        private void btnStart_EnabledChanged(object sender, EventArgs e)
        {
            //pokaziti new test ukoliko postoje spremni rezultati za prikaz
            var buttonvisibility = btnStart.Enabled && results.Blu_samples.Count > 0;
            btnNewTest.Visible = buttonvisibility;
            btnNewTest.Enabled = buttonvisibility;
        }


        /// <summary>
        /// When Start is hidden, the New test button follows the visibility of Resume.
        /// </summary>
        private void btnResume_EnabledChanged(object sender, EventArgs e)
        {
            if (!btnStart.Visible)
                btnNewTest.Visible = btnResume.Visible;
        }

        private void toolStripControl1_Load(object sender, EventArgs e)
        {

        }

        private void tlpTop_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer components container when disposing is true, then runs the base
        /// Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
