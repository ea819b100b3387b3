/*
 * Drives the BAT viewer's device workflow for BLU, BVR, IBAR and BVS units by pushing settings to
 * the devices, updating the form's status labels and group boxes, and switching polling timers on
 * and off. Each device state has one System.Timers.Timer, created on first use by _setTimerState
 * and then reused, so callers move between states by stopping one timer and starting another.
 * Device calls that must not block the form go through Task.Factory.StartNew on the uiSch
 * scheduler, followed by continuations that restart polling or show results. Menu callbacks write
 * new values into both testSettings and test_settings, then rebuild the _startDischargeValues
 * snapshot so later steps see the edited values. Several BVS setters retry until the device
 * confirms, and two of them have no retry limit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.Controls;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.BLL;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;
using System.Collections.Concurrent;
using ZALRINIA.Aplikacija.BATApp.TestPlan;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BLU;
using System.Timers;
using System.Threading.Tasks;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATViewer : Form
    {
        /// <summary>
        /// Re-sends the full test setup, the optional profile and the resume point from the last
        /// stored sample, so the BLU can continue a discharge it already started. When that work
        /// finishes, it starts the BLU idle polling timer.
        /// </summary>
        private void SendParamaterasForREsuming()
        {
            // Runs on the uiSch scheduler. The ContinueWith below has no options, so the idle
            // timer starts even if one of the sends throws.
            Task.Factory.StartNew(() =>
            {
                // Time_min is in seconds and is split into its components, so 3725 is sent as 1
                // hour, 2 minutes and 5 seconds. Seconds go in a later argument slot than hours
                // and minutes.
                uredjajBLU.SendParametarsToBLU(testSettings.Cell_voltage, testSettings.Cell_number, testSettings.Discharge_type,
                    testSettings.Profile_mode, testSettings.Test_value, testSettings.String_min, testSettings.String_warn, new TimeSpan(0, 0, (int)testSettings.Time_min).Hours,
                    new TimeSpan(0, 0, (int)testSettings.Time_min).Minutes, testSettings.Capacity_min,
                    testSettings.Warning_limits, new TimeSpan(0, 0, (int)testSettings.Time_min).Seconds, testSettings.Time_warn);

                // The profile table is only sent in profile mode, after the base parameters.
                if (testSettings.Profile_mode)
                    uredjajBLU.SendProfile(testSettings.ProfileValues);

                // results.LastSample must exist here, because its id, time of day and capacity
                // define where the resumed test continues.
                SampleBLU samp = results.LastSample;
                TimeSpan time = samp.Sample_time.TimeOfDay.Add(new TimeSpan(0, 0, 0));
                // Only the time of day is sent. A sample taken at 14:05:09 is sent as 14, 5, 9,
                // followed by a fixed 0 and the stored capacity.
                uredjajBLU.SendResumeSettings(samp.Sample_id, time.Hours, time.Minutes, time.Seconds, 0, samp.Capacity);

                // The buffer is cleared last, so replies to the setup commands above are not read
                // later as sample data.
                uredjajBLU.ClearBuffer();


            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, uiSch).ContinueWith((Task t1) =>
            {
                // The polling timer is restarted only after every resume command has been issued.
                _setTimerState(TimerType.blu_noTest, TimerState.start);

            });
        }


        /// <summary>
        /// Resets the elapsed-time counter brojac to zero before switching into cooling, then
        /// closes the open message box.
        /// </summary>
        private void _form_BLUTestStopped()
        {
            brojac = 0;
            _form_BLUCooling();
            msg.Close();
        }

        /// <summary>
        /// Puts the form back to its not-in-test state after a BLU start is cancelled: it closes
        /// the prompt, re-enables Start and resets the labels.
        /// </summary>
        private void _form_BLUStartingCancel()
        {
            msg.Close();

            btnStart.Enabled = true;

            tsslBLU.Text = DataSetExport.getLocalizableString("BLUNotInTest");
            btnStart.Text = DataSetExport.getLocalizableString("Start");
        }

        /// <summary>
        /// Manages every polling timer in one place. The first call for a TimerType creates its
        /// timer, even when that call is a stop. start is ignored if the timer is already enabled.
        /// stop hands off to that timer's StopThread helper. manual_stop only halts the timer and
        /// leaves any other state alone. A TimerType without a case does nothing.
        /// </summary>
        internal void _setTimerState(TimerType _timer, TimerState _state)
        {
            // The state checks in each case are independent ifs, and because _state has one value,
            // at most one of them runs.
            switch (_timer)
            {
                case TimerType.bvr_test:

                    // Timers are created lazily and kept, so the Elapsed handler is attached once
                    // and repeated starts do not stack extra handlers.
                    if (timerBVRTest == null)
                    {
                        timerBVRTest = new System.Timers.Timer();
                        timerBVRTest.Interval = 500;
                        timerBVRTest.Elapsed += new ElapsedEventHandler(timerBVRTest_Elapsed);
                    }

                    // Checking Enabled first makes start idempotent, so a running timer is not
                    // restarted.
                    if (_state == TimerState.start && (timerBVRTest.Enabled == false))
                        timerBVRTest.Start();

                    if (_state == TimerState.stop)
                        StopThreadTimerBVR_test();

                    if (_state == TimerState.manual_stop)
                        timerBVRTest.Stop();

                    break;

                case TimerType.bvr_noTest:

                    if (timerBVRNoTest == null)
                    {
                        timerBVRNoTest = new System.Timers.Timer();
                        timerBVRNoTest.Interval = 500;
                        // The BVR and IBAR idle timers share timerDetect1_Elapsed and
                        // StopThreadTimerDetect, so both idle states run the same detection
                        // routine.
                        timerBVRNoTest.Elapsed += new ElapsedEventHandler(timerDetect1_Elapsed);
                    }

                    if (_state == TimerState.start && (timerBVRNoTest.Enabled == false))
                        timerBVRNoTest.Start();

                    if (_state == TimerState.stop)
                        StopThreadTimerDetect();

                    if (_state == TimerState.manual_stop)
                        timerBVRNoTest.Stop();

                    break;

                case TimerType.ibar_test:

                    if (timerIBARTest == null)
                    {
                        
                        timerIBARTest = new System.Timers.Timer();
                        timerIBARTest.Interval = 500;
                        timerIBARTest.Elapsed += new ElapsedEventHandler(timerIBARTest_Elapsed);
                    }


                    if (_state == TimerState.start && (timerIBARTest.Enabled == false))
                        timerIBARTest.Start();

                    if (_state == TimerState.stop)
                        StopThreadTimerIBAR_test();

                    if (_state == TimerState.manual_stop)
                        timerIBARTest.Stop();

                    break;

                case TimerType.ibar_noTest:

                    if (timerIBARNoTest == null)
                    {
                        timerIBARNoTest = new System.Timers.Timer();
                        timerIBARNoTest.Interval = 500;
                        timerIBARNoTest.Elapsed += new ElapsedEventHandler(timerDetect1_Elapsed);
                    }

                    if (_state == TimerState.start && (timerIBARNoTest.Enabled == false))
                        timerIBARNoTest.Start();

                    if (_state == TimerState.stop)
                        StopThreadTimerDetect();

                    if (_state == TimerState.manual_stop)
                        timerIBARNoTest.Stop();

                    break;

                // The BVR constant-power timer gets its 500 ms interval through the constructor
                // rather than through the Interval property.
                case TimerType.bvr_cpTest:

                    if (timerBVRTestCP == null)
                    {
                        timerBVRTestCP = new System.Timers.Timer(500);
                        timerBVRTestCP.Elapsed += new ElapsedEventHandler(timerBVRTestCP_Elapsed);
                    }

                    if (_state == TimerState.start && (timerBVRTestCP.Enabled == false))
                        timerBVRTestCP.Start();

                    if (_state == TimerState.stop)
                        StopThreadTimerBVR_cpTest();

                    if (_state == TimerState.manual_stop)
                        timerBVRTestCP.Stop();

                    break;

                case TimerType.blu_noTest:

                    if (timerBLUNoTest == null)
                    {
                        timerBLUNoTest = new System.Timers.Timer();
                        timerBLUNoTest.Interval = 500;
                        timerBLUNoTest.Elapsed += new ElapsedEventHandler(timerBLUNoTest_Elapsed);
                    }

                    if (_state == TimerState.start && (timerBLUNoTest.Enabled == false))
                        timerBLUNoTest.Start();

                    if (_state == TimerState.stop)
                        StopThreadTimerBLU_noTest();

                    if (_state == TimerState.manual_stop)
                        timerBLUNoTest.Stop();

                    break;

                case TimerType.blu_test:

                    if (timerBLUTest == null)
                    {
                        timerBLUTest = new System.Timers.Timer();
                        timerBLUTest.Interval = 500;
                        timerBLUTest.Elapsed += new ElapsedEventHandler(timerBLUTest_Elapsed);
                    }

                    if (_state == TimerState.start && (timerBLUTest.Enabled == false))
                        timerBLUTest.Start();

                    if (_state == TimerState.stop)
                        StopThreadTimerBLU_test();

                    if (_state == TimerState.manual_stop)
                        timerBLUTest.Stop();

                    break;

                case TimerType.blu_cooling:

                    if (timerBLUCooling == null)
                    {
                        timerBLUCooling = new System.Timers.Timer();
                        timerBLUCooling.Interval = 500;
                        timerBLUCooling.Elapsed += new ElapsedEventHandler(timerBLUCooling_Elapsed);
                    }

                    if (_state == TimerState.start && (timerBLUCooling.Enabled == false))
                        timerBLUCooling.Start();

                    if (_state == TimerState.stop)
                        StopThreadTimerBLU_cooling();

                    if (_state == TimerState.manual_stop)
                        timerBLUCooling.Stop();

                    break;
                // Polls about every 500 ms for a BLU that is coming back after an interrupted
                // test. Its Elapsed handler is timerBLUResume_Elapsed.
                case TimerType.blu_resume:

                    if (timerBLUResume == null)
                    {
                        timerBLUResume = new System.Timers.Timer();
                        timerBLUResume.Interval = 500;
                        timerBLUResume.Elapsed += new ElapsedEventHandler(timerBLUResume_Elapsed);
                    }

                    if (_state == TimerState.start && (timerBLUResume.Enabled == false))
                        timerBLUResume.Start();

                    if (_state == TimerState.stop)
                        StopThreadTimerBLU_resume();

                    if (_state == TimerState.manual_stop)
                        timerBLUResume.Stop();

                    break;

                // BVS test polling is faster than the other timers, at 250 ms.
                case TimerType.bvs_test:

                    if (timerBVSTest == null)
                    {
                        timerBVSTest = new System.Timers.Timer();
                        timerBVSTest.Interval = 250;
                        timerBVSTest.Elapsed += new ElapsedEventHandler(timerBVSTest_Elapsed);
                    }

                    // The remaining-time flag is cleared before polling starts, so the first ticks
                    // do not show a stale remaining time.
                    if (_state == TimerState.start && (timerBVSTest.Enabled == false))
                    {
                        _flagShowRemainingTime = false;
                        timerBVSTest.Start();
                    }
                    if (_state == TimerState.stop)
                        StopThreadTimerBVS_test();

                    if (_state == TimerState.manual_stop)
                        timerBVSTest.Stop();

                    break;

                // Auto-save ticks once per second.
                case TimerType.auto_save:

                    if (timerAutoSave == null)
                    {
                        timerAutoSave = new System.Timers.Timer();
                        timerAutoSave.Interval = 1000;
                        timerAutoSave.Elapsed += new ElapsedEventHandler(timerAutoSave_Elapsed);
                    }

                    if (_state == TimerState.start && (timerAutoSave.Enabled == false))
                        timerAutoSave.Start();


                    if (_state == TimerState.stop)
                        StopThreadTimerAutoSave();

                    if (_state == TimerState.manual_stop)
                        timerAutoSave.Stop();

                    break;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread at each resume-timer tick. It checks whether the BLU
        /// answers on its existing port, and if so it hands over to DetectedBLU, which stops this
        /// timer and starts idle polling.
        /// </summary>
        private void timerBLUResume_Elapsed(object sender, ElapsedEventArgs e)
        {
            // TryEnter does not block, so a tick that arrives while _lockObjBLU_test is held is
            // skipped rather than queued behind the lock.
            if (Monitor.TryEnter(_lockObjBLU_test))
            {
                try
                {

                    // The reset event stays unsignalled until a device is actually found on this
                    // tick.
                    _bgwResetEventBLU_resume.Reset();
                    // Timer threads do not inherit the form's culture, so it is set here before
                    // any formatting or parsing.
                    Thread.CurrentThread.CurrentCulture = currentCulture;
                    // u_procesu is a second guard against re-entry. It is cleared on every path,
                    // including the catch, so a failed tick does not block later ones.
                    if (!u_procesu)
                    {
                        u_procesu = true;
                        bool found = false;

                        // Any non-empty list counts as found. The contents of the list are not
                        // checked.
                        List<Uredjaj> _BLUPostoji = DetectBLUDevice();

                        if (_BLUPostoji.Count > 0)
                            found = true;

                        if (found)
                        {
                            _bgwResetEventBLU_resume.Set();
                            DetectedBLU();
                            u_procesu = false;
                        }
                        else
                        {
                            _bgwResetEventBLU_resume.Reset();
                            u_procesu = false;
                        }
                    }
                   
                }
                catch
                {
                    // On any exception the port is closed, so the next tick's detection starts
                    // without the failed connection held open.
                    u_procesu = false;
                    CloseBLUCommunication();
                }
                finally
                {
                    // Releases the lock in finally so an exception cannot leave later ticks locked
                    // out.
                    Monitor.Exit(_lockObjBLU_test);

                }
            }
        }

        /// <summary>
        /// Closes the port only when both the device and its communication object exist, so it can
        /// be called before a BLU is set up.
        /// </summary>
        private void CloseBLUCommunication()
        {
            if (uredjajBLU != null)
                if (uredjajBLU.Commucation != null)
                    ((Uredjaj)uredjajBLU).ZatvoriKomunikaciju();
        }

        /// <summary>
        /// Runs once a resuming BLU answers. It stops the resume timer, switches the form to
        /// ready-to-discharge, shows a continue prompt and starts idle polling.
        /// </summary>
        private void DetectedBLU()
        {
            // manual_stop only halts the timer, which avoids the StopThread helper while this code
            // is still running inside that timer's tick.
            _setTimerState(TimerType.blu_resume, TimerState.manual_stop);
            StartUITask(new Action(_form_BLUReadyToDischarge));

            // The SBC version string is reduced to its digits, so "3.1.80" becomes 3180 and passes
            // this check. Only such devices, when not in CC mode, get the first continue text; all
            // others get the alternative text.
            if (GetInt_OF_SBCVersion(uredjajBLU.Tip.SBCVersion) >= 3180 && !this.testSettings.CC_mode)
                StartUITask<string, string>(_show_BLUMessage, DataSetExport.getLocalizableString("BLUReadyToDischarge"), DataSetExport.getLocalizableString("NotificationLabelContinueTest"));
            else
                StartUITask<string, string>(_show_BLUMessage, DataSetExport.getLocalizableString("BLUReadyToDischarge"), DataSetExport.getLocalizableString("NotificationLabelContinueTest2"));

            _setTimerState(TimerType.blu_noTest, TimerState.start);
        }
        /// <summary>
        /// uredjaj must be a BLU, because the cast uses as and the next line reads the result. The
        /// device takes over the detected connection and then loads its device info over it.
        /// </summary>
        private void DetectedBLU(Uredjaj uredjaj, int i)
        {

            uredjajBLU = uredjaj as BLU;
            uredjajBLU.Commucation = (uredjaj.Comm);
            uredjajBLU.setDeviceInfo();

        }
        /// <summary>
        /// Searches for the BLU on the port already held by uredjajBLU at the 115200 baud setting,
        /// so uredjajBLU must be set before resume polling starts.
        /// </summary>
        private List<Uredjaj> DetectBLUDevice()
        {
            return Uredjaj.NadjiKonektovanUredjajBLUNastavak(uredjajBLU.Comm, false, BaudrateType.bvr115200);
        }


        /// <summary>
        /// Shows the BVR as not connected and hides its panel.
        /// </summary>
        internal void _form_BVRNotConnected()
        {
            tsslBVR.Visible = true;
            tsslBVR.Text = DataSetExport.getLocalizableString("BVRNotConnected");
            gbBVR.Visible = false;
        }

        /// <summary>
        /// Shows the BVR panel and hides the manual panel, so the two panels do not appear
        /// together.
        /// </summary>
        internal void _form_BVRConnected()
        {
            tsslBVR.Visible = true;
            tsslBVR.Text = DataSetExport.getLocalizableString("BVRConnected");
            gbBVR.Visible = true;
            gbManual.Visible = false;
        }

        internal void _form_IbarNotConnected()
        {
            tsslIBAR.Visible = true;
            tsslIBAR.Text = DataSetExport.getLocalizableString("IBARNotConnected");
            gbIBAR.Visible = false;
        }

        /// <summary>
        /// With an IBAR connected, the BLU and BVR status labels are hidden and only the IBAR panel
        /// is shown.
        /// </summary>
        internal void _form_IbarConnected()
        {
            tsslIBAR.Visible = true;
            tsslIBAR.Text = DataSetExport.getLocalizableString("IBARConnected");
            tsslBLU.Visible = false;
            tsslBVR.Visible = false;
            gbIBAR.Visible = true;
            gbManual.Visible = false;
        }

        /// <summary>
        /// Stops a BVS test, switches all its LEDs off, and passes any bytes the stop command
        /// returned to _BVSResponseProcessing through tmpBVS_odgovor.
        /// </summary>
        internal void BVS_stop()
        {
            List<byte> stop_bvs_odgovor = new List<byte>();
            // If the stop command throws, the response stays empty, and the LEDs are still
            // switched off below.
            try
            {
                stop_bvs_odgovor.AddRange(uredjajBVS.stopTestNew2());
            }
            catch
            {
            }

            uredjajBVS.SetAllDiodOff();

            // The reply is split at the split_bytes_stop delimiter pair, and the pieces are joined
            // again without their delimiters into tmpBVS_odgovor.
            List<byte[]> odg = DataSetExport.SplitByDelimeter(split_bytes_stop[0], split_bytes_stop[1], stop_bvs_odgovor.ToArray()).ToList();

            for (int i = 0; i < odg.Count; i++)
                tmpBVS_odgovor.AddRange(odg[i]);

            // Processing runs only if bytes arrived, and the buffer is cleared afterwards so they
            // are not processed twice.
            if (tmpBVS_odgovor.Count > 0)
            {
                _BVSResponseProcessing();
                tmpBVS_odgovor.Clear();
            }

            // The LEDs are switched off again after processing.
            uredjajBVS.SetAllDiodOff();
        }

        /// <summary>
        /// Shows the BVS panel for a new scan, hides the manual panel and closes the waiting
        /// message.
        /// </summary>
        private void _form_BVSNewScanStarted()
        {
            tsslBVR.Text = DataSetExport.getLocalizableString("BVSConnected");


            gbBVS.Visible = true;
            gbManual.Visible = false;
            msg.Close();

        }

        private void _form_IBARNewScanStarted()
        {
            tsslIBAR.Text = DataSetExport.getLocalizableString("IBARConnected");


            gbIBAR.Visible = true;
            gbManual.Visible = false;
            msg.Close();

        }

        private void _form_BVSNotConnected()
        {
            _flagShowRemainingTime = false;
            tsslBVR.Visible = true;
            tsslBVR.Text = DataSetExport.getLocalizableString("BVSNotConnected");
            gbBVS.Visible = false;


            gbManual.Visible = true;
            gbBVS._enable_ChartClicks(true);
        }

        /// <summary>
        /// Sets up the BVS tab layout before the status label reports that a connection is in
        /// progress.
        /// </summary>
        private void _form_BVSConnecting()
        {
            setTabPagesMode(TabCombinations.v_mv_t_atc_d);
            tsslBVR.Text = DataSetExport.getLocalizableString("BVSConnecting");


        }
        /// <summary>
        /// Clears the IBAR test table and chooses the tab layout for conductance or resistance
        /// before reporting that a connection is in progress.
        /// </summary>
        private void _form_IBARConnecting()
        {
            tsslIBAR.Visible = true;


            if (testSettings.MeasuresConductance)
            {
                setTabPagesMode(TabCombinations.vr_g_tr);
            }
            else
            {
                setTabPagesMode(TabCombinations.vr_r_tr);
            }

            gbIBAR.ResetTestsTable();

            tsslIBAR.Text = DataSetExport.getLocalizableString("IBARConnecting");


        }

        /// <summary>
        /// Sends the PC's current date and time to the BVS. The timestamp is read once, so every
        /// retry sends the same value.
        /// </summary>
        private void SendDateTimeBVS()
        {
            DateTime now = DateTime.Now;
            bool flag = false;
            int retry = 0;
            // ++retry runs only after a failure, so there are at most 6 attempts: the first one
            // and 5 retries. If all fail, the method returns without reporting it.
            do
            {
                flag = uredjajBVS.setDateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            }
            while (!flag && ++retry <= 5);
        }

        /// <summary>
        /// Sends the sample interval to the BVS with the same limit of 6 attempts. Any exception is
        /// swallowed.
        /// </summary>
        private void SendSampleRateBVS()
        {
            try
            {
                bool flag = false;
                int retry = 0;
                // Sample_rate is in seconds, so 90 is sent as 0 hours, 1 minute and 30 seconds.
                // Hours is only the hour component, so the rate must stay below one day.
                TimeSpan tim = new TimeSpan(0, 0, testSettings.Sample_rate);
                do
                {
                    flag = uredjajBVS.setFrequency(tim.Hours, tim.Minutes, tim.Seconds);
                }
                while (!flag && ++retry <= 5);
            }
            catch { }
        }

        /// <summary>
        /// Sends the cell end-voltage limits and the module count. This loop has no retry limit, so
        /// the caller blocks until the BVS confirms.
        /// </summary>
        private void SendCellMinSettingsBVS()
        {
            bool flag = false;
            do
            {
                flag = uredjajBVS.setCellMin(testSettings._interfaceSettings.Min_voltage, testSettings._interfaceSettings.Max_intercell_voltage,
                    testSettings.Module_number, testSettings._interfaceSettings.Min_voltageLast);
            }
            while (!flag);
        }

        /// <summary>
        /// Sends the string warning voltage as the module limit, also retrying with no limit until
        /// the device accepts it.
        /// </summary>
        private void SendUModuleSettingsBVS()
        {
            bool flag = false;
            do
            {
                flag = uredjajBVS.setUModuleLimit(testSettings.String_warn);
            }
            while (!flag);
        }

        /// <summary>
        /// Applies a set value and duration edited during a test. The value always changes, but the
        /// duration changes only if it is longer than the time already counted in brojac. The
        /// method ends by rebuilding the start snapshot and raising setMenuFlag.
        /// </summary>
        internal void setSETmenu(string new_value, int new_time,
                double _value)
        {
            /***************************************************************************************UPDATE SET VALUE*/
            testSettings.Set_value = new_value;
            // test_settings keeps a text copy, and a comma decimal separator is turned into a dot
            // so the text reads the same in any culture.
            test_settings.Test_value = _value.ToString().Replace(',', '.');
            // Old_Test_value is captured before testSettings.Test_value is overwritten, so it
            // holds the previous value.
            Old_Test_value = testSettings.Test_value;
            // Discharge type 2 keeps two decimals and every other type keeps one, so 1.234 becomes
            // 1.23 or 1.2.
            testSettings.Test_value = (testSettings.Discharge_type == 2) ? Math.Round(_value, 2) : Math.Round(_value, 1);
            if (testSettings.Discharge_type == 3)
                promjena_vrijednosti = true;

            // A new duration that is not longer than brojac is ignored, so the end time cannot be
            // moved to a moment that has already passed.
            if (new_time > brojac)
            {
                this.trajanjetesta = new_time;
                testSettings.Time_min = new_time;
                // The warning time is 90 percent of the duration, so 600 s gives a warning at 540
                // s.
                testSettings.Time_warn = (double)new_time * 0.9;

                // hh is the hour component of the TimeSpan, so 600 s is written as 00:10:00.
                test_settings.Discharge_end_time = new TimeSpan(0, 0, (int)testSettings.Time_min).ToString(@"hh\:mm\:ss");

                if (testSettings.Warning_limits)
                    test_settings.Discharge_warning_time = new TimeSpan(0, 0, (int)testSettings.Time_warn).ToString(@"hh\:mm\:ss");

            }

            // Only a demo BVS gets the new current directly. Real devices get it through the other
            // paths.
            if (uredjajBVS != null)
                if (uredjajBVS.DEMO)
                    uredjajBVS.setTestCurrent(Convert.ToDouble(_value, System.Globalization.CultureInfo.InvariantCulture));
            // The snapshot is rebuilt after every field change above, so it reflects the new
            // values.
            _startDischargeValues = new StartValues(testSettings);
            /***************************************************************************************UPDATE SET VALUE*/
            setMenuFlag = true;
        }

        /// <summary>
        /// Applies changed BVS scan settings. The BVS test timer is stopped, changes are logged and
        /// cell flags updated on uiSch, the old test is stopped and the new sample rate sent, and
        /// then either the scan restarts or the form falls back to not-connected. The
        /// greska_komunikacije flag, captured by the closures, carries any communication failure
        /// between the steps.
        /// </summary>
        internal void setScanSettingsmenu(TestSettings settings, List<bool> cells_active, List<bool> changed, bool change)
        {
            _setTimerState(TimerType.bvs_test, TimerState.stop);
            bool greska_komunikacije = false;
            /****************************LOGGER BLOCK****************************/
            commTask = Task.Factory.StartNew(() =>
            {
                MonitoringLogger l = new MonitoringLogger();


                // changed is indexed by measurement: 0 is cell voltage, 1 is intercell voltage and
                // 2 is ambient temperature. The new state is read from testSettings, so those
                // flags must already be updated when this runs. A changed flag beyond index 2 is
                // logged as deactivated with an empty label.
                for (int i = 0; i < changed.Count; i++)
                {
                    logType currentlog = logType.NULL;
                    string _auxVoltage = "";

                    if (changed[i])
                    {
                        bool new_state = false;
                        switch (i)
                        {
                            case 0:
                                new_state = testSettings.Voltage_bvs;
                                _auxVoltage = DataSetExport.getLocalizableString("CellVoltage");
                                break;
                            case 1:
                                new_state = testSettings.InterVoltage_bvs;
                                _auxVoltage = DataSetExport.getLocalizableString("IntercellConnectionVoltage");
                                break;
                            case 2:
                                new_state = testSettings.Temperature_bvs;
                                _auxVoltage = DataSetExport.getLocalizableString("AmbientTemperature");
                                break;
                        }
                        if (new_state)
                            currentlog = logType.ActivatedMeasurement;
                        else
                            currentlog = logType.DeactivatedMeasurement;

                        l.AddNewLog(currentlog, DateTime.Now, _auxVoltage);
                    }

                }

                // Only the first Active_cells.Count minus removedCells entries are compared, so
                // cells_active must have at least that many entries. Cell numbers are logged from
                // 1.
                for (int i = 0; i < testSettings.Active_cells.Count - testSettings.removedCells; i++)
                    if (testSettings.Active_cells[i] != cells_active[i])
                    {
                        logType currentlog = logType.NULL;
                        if (cells_active[i])
                            currentlog = logType.Activated;
                        else
                            currentlog = logType.Deactivated;

                        l.AddNewLog(currentlog, DateTime.Now, i + 1, -1);
                    }


                // Null entries are dropped before the log is stored in the results and shown in
                // the BVS status list.
                l.DeleteNullResponses();
                results.AddNewMonitoringStatuses(l._logs);

                foreach (string s in l.ReadLogger())
                    gbBVS._updateStatus(s);

                // Active_cells now refers to the caller's list, so the Add calls below also grow
                // cells_active.
                testSettings.Active_cells = cells_active;
                // When a cell was removed, the string voltage and string current channels are
                // added back as active. The inactive flags at or after the removed position are
                // then shifted up by one slot.
                if (testSettings.removedCells > 0)
                {
                    if (testSettings.StringVoltageBVS)
                        testSettings.Active_cells.Add(true);
                    if (testSettings.StringCurrentBVS)
                        testSettings.Active_cells.Add(true);
                    testSettings.indexes_of_inactive_cell = new List<int>();
                    testSettings.indexes_of_inactive_cell = cells_active
                        .Select((a, b) => new { Value = a, Index = b })
                        .Where(x => x.Value == false)
                        .Select(c => c.Index)
                        .ToList();

                    // Example with index_of_removed_cell 2 and flags [T,F,T,F,T]: the inactive
                    // indexes are 1 and 3, every slot from 2 up is set true, and index 3 moves to
                    // 4, which gives [T,F,T,T,F].
                    for (int i = index_of_removed_cell; i < testSettings.Active_cells.Count; i++)
                        testSettings.Active_cells[i] = true;
                    foreach (int index in testSettings.indexes_of_inactive_cell)
                        if (index >= index_of_removed_cell)
                            testSettings.Active_cells[index + 1] = false;
                }

                gbBVS._form_ScanSettingsOpening();
            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, uiSch)
                .ContinueWith(t3 =>
                {
                    // This continuation has no options, so it runs even if the logging step
                    // faulted. A failed stop only sets the flag and does not abort the sequence.
                    try
                    {
                        uredjajBVS.stopTestOld();
                    }
                    catch { greska_komunikacije = true; }
                     // The new sample rate is sent only when the caller reports a change. After 6
                     // failed attempts, TimeoutException sends control to the catch, which sets
                     // the error flag.
                     if (change)
                    {
                        try
                        {
                            bool flag = false;
                            int retry = 0;
                            TimeSpan tim = new TimeSpan(0, 0, settings.Sample_rate);
                            do
                            {
                                flag = uredjajBVS.setFrequency(tim.Hours, tim.Minutes, tim.Seconds);
                            }
                            while (!flag && ++retry <= 5);
                            if (!flag) throw new TimeoutException();
                        }
                        catch { greska_komunikacije = true; }
                    } 
                })
                .ContinueWith(t =>
                {
                    // This step runs on uiSch only if the previous continuation ran to completion.
                    // It either restarts the scan or shows not-connected and starts the BVR
                    // detection timer.
                    if (!greska_komunikacije)
                        gbBVS._performStart();
                    else{
                        StartUITask(new Action(() => _form_BVSNotConnected()));
                        _setTimerState(TimerType.bvr_noTest, TimerState.start);
                   }
                }, System.Threading.CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
            /****************************LOGGER BLOCK****************************/
        }

        /// <summary>
        /// Applies the settings saved in the pause menu and then resumes the BLU by clicking Start,
        /// with _statusStart set to test_pause. If saved is false, nothing is changed and the test
        /// is simply resumed.
        /// </summary>
        internal void setPauseMenu(string new_value, double end_string, double end_cell, double alarm_string, double alarm_cell,
            List<bool> showing_cells,bool saved , double _value)
        {
            if (saved)
            {
                /***************************************************UPDATE AFTER TEST PAUSE*/
                if (!testSettings.Profile_mode)
                {
                    // In profile mode the profile table drives the load, so the single test value
                    // is left untouched.
                    test_settings.Test_value = _value.ToString().Replace(',', '.');
                    testSettings.Test_value = (testSettings.Discharge_type == 2) ? Math.Round(_value, 2) : Math.Round(_value, 1);
                }
                    testSettings.Set_value = new_value;

                // End and warning limits are rounded to two decimals before the per-group voltages
                // are derived from them.
                testSettings.Cell_min = Math.Round(end_cell, 2);
                testSettings.Cell_warn = Math.Round(alarm_cell, 2);
                testSettings.String_min = Math.Round(end_string, 2);
                testSettings.String_warn = Math.Round(alarm_string, 2);
                // Group limits are the per-cell limit times the cells per group. For example, a
                // Cell_min of 1.8 with Cell_per_group 6 gives 10.8.
                testSettings._interfaceSettings.Min_voltage = testSettings.Cell_min * testSettings.Cell_per_group;
                testSettings._interfaceSettings.Warn_voltage = testSettings.Cell_warn * testSettings.Cell_per_group;
                // The last group also takes the remainder of Cell_number divided by Module_number.
                // With 25 cells, 4 modules and 6 cells per group, the last group has 7 cells, so
                // its limit is 12.6 for a Cell_min of 1.8.
                testSettings._interfaceSettings.Min_voltageLast = testSettings.Cell_min * (testSettings.Cell_per_group + (testSettings.Cell_number % testSettings.Module_number));
                testSettings._interfaceSettings.Warn_voltageLast = testSettings.Cell_warn * (testSettings.Cell_per_group + (testSettings.Cell_number % testSettings.Module_number));

                test_settings.Cell_end_voltage = testSettings.Cell_min.ToString();
                test_settings.Cell_warning_voltage = testSettings.Cell_warn.ToString();
                test_settings.String_end_voltage = testSettings.String_min.ToString();
                test_settings.String_warning_voltage = testSettings.String_warn.ToString();

                // The shown-cell flags replace the active-cell list, and setColors then repaints
                // the BLU panel on the UI thread.
                testSettings.Active_cells = showing_cells;

                StartUITask(new Action(bluPanel1.setColors));
                /***************************************************UPDATE AFTER TEST PAUSE*/
            }

            // The snapshot is rebuilt whether or not anything was saved.
            _startDischargeValues = new StartValues(testSettings);
            // The status is set before the click is queued, so the Start handler sees a paused
            // test rather than a new start.
            _statusStart = BLUStatusStart.test_pause;


            StartUITask<bool>(toolStripControl1.setEnabled, false);

            // The toolstrip is disabled, and a queued Start click resumes the test.
            StartUITask(new Action(btnStart.PerformClick));
        }

        /// <summary>
        /// Stores new interface settings and refreshes each cell-measurement tab. Only controls
        /// placed directly on a tab page are checked; nested controls are not searched.
        /// </summary>
        internal void setNewInterfaceSettings(ResultExport.SettingsFiles.InterfaceTestSettings _interface)
        {
            testSettings._interfaceSettings = _interface;
            foreach (TabPage tp in tbMain.TabPages)

                foreach (Control c in tp.Controls)
                {

                    if (c is TabCellMeasurements)

                        ((TabCellMeasurements)c).EditInsert_refresh_core();
                }
        }



        /// <summary>
        /// Works out the allowed set-value range for constant-power testing by discharge type: 1 is
        /// current, 2 is power and 3 is resistance. The result depends on whether the CC load is in
        /// use. Other discharge types leave the limits unchanged.
        /// </summary>
        private void setMinMaxCP(double _struja_cc, double _total_c)
        {
            switch (testSettings.Discharge_type)
            {
                case 1:
                    if (testSettings.CC_load)
                    {
                        testSettings.Max_current = 1000;
                        // With the CC load, _struja_cc is negative, so adding it lowers the
                        // minimum. Without the CC load, a minimum of 5, a total of 30 and a
                        // _struja_cc of 10 give 25.
                        testSettings.Min_current = Math.Round(testSettings.Min_test_value + _struja_cc, 1); // struja je -
                    }
                    else
                    {
                        testSettings.Max_current = 1000;
                        testSettings.Min_current = Math.Round(testSettings.Min_test_value + _total_c - _struja_cc, 1);
                    }
                    break;
                case 2:
                    if (testSettings.CC_load)
                    {
                        // Power limits are current times voltage divided by 1000. A _struja_cc of
                        // 20 at a Min_voltage of 48 adds 0.96 to the minimum.
                        testSettings.Max_power = Math.Round((1000 * testSettings.Min_voltage) / 1000, 2);
                        testSettings.Min_power = Math.Round(testSettings.Min_test_value + ((_struja_cc * testSettings.Min_voltage) / 1000), 2);
                    }
                    else
                    {
                        testSettings.Max_power = Math.Round((1000 * testSettings.Min_voltage) / 1000, 2);
                        testSettings.Min_power = Math.Round(testSettings.Min_test_value + (((_total_c - _struja_cc) * testSettings.Min_voltage) / 1000), 2);
                    }

                    break;
                case 3:
                    if (testSettings.CC_load)
                    {
                        // The maximum resistance is the voltage range divided by the smallest
                        // current, and the minimum is the voltage range divided by 1000, so a
                        // range of 60 gives a minimum of 0.06.
                        testSettings.Max_resistance = Math.Round(testSettings.Voltage_range / (testSettings.Min_current_r + _struja_cc), 2);
                        testSettings.Min_resistance = Math.Round(testSettings.Voltage_range / 1000, 2);
                    }
                    else
                    {
                        testSettings.Max_resistance = Math.Round(testSettings.Voltage_range / (testSettings.Min_current_r + _total_c), 2);
                        testSettings.Min_resistance = Math.Round(testSettings.Voltage_range / 1000, 2);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps only digits, dots and minus signs, so "-12.5 V" becomes "-12.5".
        /// </summary>
        private static string CleanString(string str)
        {
            return System.Text.RegularExpressions.Regex.Replace(str, "[^0-9.-]", "");
        }

        /// <summary>
        /// Removes every non-digit and parses what remains, so "3.1.80" gives 3180. A string with
        /// no digits throws FormatException.
        /// </summary>
        private int GetInt_OF_SBCVersion(string str)
        {
            return Convert.ToInt32(System.Text.RegularExpressions.Regex.Replace(str, "[^0-9]", ""));
        }
    }
}
