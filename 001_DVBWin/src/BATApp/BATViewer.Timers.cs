/*
 * Runs the background timer ticks of the viewer: each tick handler talks to a BLU or BVS device,
 * turns the replies into samples, checks limits and hands every screen update to the UI thread
 * through BeginInvoke or StartUITask. Each handler enters its own lock object with
 * Monitor.TryEnter, so a tick that fires while the previous one is still running is simply
 * skipped. It also resets a matching reset event on entry and sets it again in finally. The
 * StopThreadTimer methods stop a timer and then wait on that event, so they return only after a
 * tick in progress has finished. Errors are told apart by exception message: text containing
 * "Communication" or "PowerComm" switches the timers to another state, while most other exceptions
 * are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Timers;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using ZALRINIA.BLL.Uredjaji;
using DevComponents.DotNetBar;
using NationalInstruments;
using CommonLayer;
using ZALRINIA.BLL;
using System.Threading.Tasks;
using ZALRINIA.Aplikacija.BATApp.TestPlan;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.Resume;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATViewer : Form
    {
        
      

        /// <summary>
        /// Consumes the text collected in _responsesBLUTest one CRLF-terminated line at a time.
        /// Each line holding an 'M' record becomes a SampleBLU that is checked against the voltage,
        /// capacity, current and time limits and then drawn. A processed line is cut from the
        /// buffer, and the last, possibly partial line is left there for the next tick. With
        /// checkError false, unrecognised lines are dropped quietly instead of stopping the test.
        /// </summary>
        private void _BLUResponseProcessing(bool checkError = true)
        {
            // The handler runs on a timer thread, so culture-dependent formatting here, such as
            // Convert.ToString of the set value below, follows currentCulture only because it is
            // set on each tick.
            Thread.CurrentThread.CurrentCulture = currentCulture;
            if (testSettings.Profile_mode)
            {
                int profileLength = testSettings.NaponiTajmera.Count;
            }

            // The element after the final CRLF is empty when the buffer ends in CRLF, or an
            // incomplete line otherwise. The loop bound of Count - 1 leaves it in the buffer until
            // the rest of that line arrives.
            List<String> responses = _responsesBLUTest.Split(new[] { "\r\n" }, StringSplitOptions.None).ToList<string>();

            for (int i = 0; i < responses.Count - 1; i++)
            {
                // formiranje rezultata
                if (responses[i].Contains("M"))
                {

                    // Everything before the last 'M' is discarded, and the record is split on '_'.
                    // For example "xxM01:02:03_48.5_12.3" gives ["M01:02:03", "48.5", "12.3"]:
                    // time, string voltage and current.
                    string[] parts = responses[i].Substring(responses[i].LastIndexOf('M')).Split('_');
                    if (parts.Length > 2)
                    {
                        if (first_in_current)
                        {
                            first_in_current = false;
                        }
                        string time = parts[0].Substring(1);
                        TimeSpan timeOfSample = new TimeSpan(Convert.ToInt32(time.Split(':')[0]), Convert.ToInt32(time.Split(':')[1]), Convert.ToInt32(time.Split(':')[2]));
                        // brojac holds the sample's time of day in seconds and is compared with
                        // Time_min and Time_warn below. "01:02:03" gives 3600 + 120 + 3 = 3723.
                        brojac = (timeOfSample.Hours) * 3600 + (timeOfSample.Minutes) * 60 + (timeOfSample.Seconds);
                        bool soTimeCheck = true;
                        if (results.LastSample != null)
                        {
                            // A sample whose time of day is not later than the last stored sample
                            // is ignored. This keeps a repeated line from being stored twice when
                            // the device sends a record again.
                            if (timeOfSample.TotalSeconds <= results.LastSample.Sample_time.TimeOfDay.TotalSeconds)
                            {
                                soTimeCheck = false;
                            }
                        }
                        if (soTimeCheck)
                        {
                            // Commas are turned into dots before parsing with the invariant
                            // culture, so "48,5" and "48.5" both give 48.5.
                            double string_voltage = Convert.ToDouble(parts[1].Replace(',', '.'), CultureInfo.InvariantCulture);
                            double current = Convert.ToDouble(parts[2].Replace(',', '.'), CultureInfo.InvariantCulture);
                            double current_CP = 0;
                            double capacity = 0;
                            double power = 0;
                            double resistance = 0;

                            // The fourth field is read only when the record has exactly four parts
                            // and CC_mode is set. Otherwise current_CP stays 0 in the stored
                            // sample.
                            if (parts.Length == 4 && testSettings.CC_mode)
                            {
                                // zadnji mjerni rezultat za CP mode.
                                current_CP = Convert.ToDouble(parts[3].Replace(',', '.'), CultureInfo.InvariantCulture);
                                setMinMaxCP(current_CP, current);
                            }

                            // Falling below String_min stops the test timer. The current sample is
                            // still completed and stored by the steps that follow.
                            if (string_voltage < testSettings.String_min)
                            {
                                _setTimerState(TimerType.blu_test, TimerState.manual_stop);
                                PrijaviGresku("", DataSetExport.getLocalizableString("StringEndVoltageReached"));
                                endVoltageReached = true;
                            }
                            if (testSettings.Warning_limits)
                            {
                                // Each alarm...Prikazan flag latches its warning, so the message
                                // appears once per crossing. It clears when the value moves back
                                // past the warning level, and the next crossing shows the message
                                // again.
                                if (string_voltage <= testSettings.String_warn)
                                {
                                    if (!alarmVoltgePrikazan)
                                    {
                                        alarmVoltgePrikazan = true;

                                        StartUITask(_show_BLUMessage, DataSetExport.getLocalizableString("StringWarningVoltageReached"), "");
                                    }
                                }
                                else
                                {
                                    alarmVoltgePrikazan = false;
                                }
                            }
                            // Negative current is clamped to 0 before it reaches the
                            // open-connection check and the capacity sum.
                            if (current < 0)
                            {
                                current = 0;
                            }
                            // Open-connection check: every accepted current goes into a window. If
                            // ten samples in a row stay below the threshold, the test stops. A
                            // single sample at or above the threshold clears the window, so
                            // counting starts over.
                            currentEmergencyStopCheckList.Add(current);
                            if (!america)
                            {
                                if (IsTayland)
                                {
                                    currentEmergencyStopValue = 0.05;
                                }
                                else
                                {
                                    currentEmergencyStopValue = 0.3;
                                }
                                // This fires when the tenth value has been added and all ten are
                                // below the threshold. The window is not cleared here, so the next
                                // sample makes it 11 long and the else branch resets it.
                                if (currentEmergencyStopCheckList.Max() < currentEmergencyStopValue && currentEmergencyStopCheckList.Count == 10)
                                {
                                    // The stop is skipped in profile mode when the smallest
                                    // profile value lies in [0, 1). There, low current is
                                    // expected.
                                    if (!(testSettings.Profile_mode && 0 <= testSettings.NaponiTajmera.Min() && testSettings.NaponiTajmera.Min() < 1))
                                    {
                                        // Open connection emergency stop
                                        _setTimerState(TimerType.blu_test, TimerState.manual_stop);
                                        PrijaviGresku("", DataSetExport.getLocalizableString("OpenConnectionEmergencyStop"));
                                    }

                                }
                                else
                                {
                                    if (currentEmergencyStopCheckList.Max() >= currentEmergencyStopValue || currentEmergencyStopCheckList.Count >= 10)
                                        currentEmergencyStopCheckList.Clear();
                                }
                            }
                            else
                            {
                                // While america is set, the current check is skipped. After seven
                                // samples it is cleared and the window is emptied, so checking
                                // begins from a clean window.
                                brojacAmerica++;
                                if (brojacAmerica >= 7)
                                {
                                    america = false;
                                    currentEmergencyStopCheckList.Clear();
                                }
                            }

                            double previousCapacity = 0;

                            if (results.LastSample != null)
                            {
                                previousCapacity = results.LastSample.Capacity;
                            }
                            // Capacity adds current/3600 per sample to the previous capacity,
                            // which treats each sample as one second of flow. Previous 1.2345 with
                            // current 36 gives 1.2445.
                            capacity = Math.Round(previousCapacity + (current / 3600), 4);

                            // If the time field carries a fourth colon-separated value, that value
                            // replaces the summed capacity. A sample at 00:00:00 always starts at
                            // capacity 0.
                            if (time.Split(':').Length > 3)
                            {
                                capacity = Convert.ToDouble(time.Split(':')[3], CultureInfo.InvariantCulture);
                            }
                            if (timeOfSample.TotalSeconds < 1)
                            {
                                capacity = 0;
                            }
                            // Power is voltage times current divided by 1000, rounded to 2
                            // decimals, so 48 and 25 give 1.2.
                            power = Math.Round(string_voltage * current / 1000, 2);
                            resistance = Math.Round(string_voltage / current, 2);

                            // For discharge type 3, a measured resistance within ±0.9 of the
                            // comparison value is snapped to that value. With a comparison value
                            // of 10, a measurement of 10.5 is stored as 10.
                            if (testSettings.Discharge_type == 3)
                            {
                                double auxNumber = CalculateValueForCompareResistance(resistance);
                                if (resistance < auxNumber + 0.9 && resistance > auxNumber - 0.9)
                                {
                                    resistance = auxNumber;
                                }
                            }
                            // The stored timestamp combines today's date with the device's time of
                            // day.
                            ResultExport.SampleBLU sampleOfResult = new SampleBLU(new DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, System.DateTime.Today.Day, timeOfSample.Hours, timeOfSample.Minutes, timeOfSample.Seconds), string_voltage, current, current_CP, power, resistance, capacity);
                            results.BLU_AddSample(sampleOfResult);
                            // Capacity above Capacity_min ends the test and sets
                            // endCapacityreached. The sample has already been stored at this
                            // point.
                            if (capacity > testSettings.Capacity_min)
                            {
                                _setTimerState(TimerType.blu_test, TimerState.manual_stop);
                                PrijaviGresku("", DataSetExport.getLocalizableString("StringEndCapacityReached"));
                                endCapacityreached = true;
                            }
                            if (testSettings.Warning_limits)
                            {
                                if (capacity >= testSettings.Capacity_warn)
                                {
                                    if (!alarmCapacityPrikazan)
                                    {
                                        alarmCapacityPrikazan = true;
                                        StartUITask(_show_BLUMessage, DataSetExport.getLocalizableString("StringWarningCapacityReached"), "");
                                    }
                                }
                                else
                                {
                                    alarmCapacityPrikazan = false;
                                }
                            }

                            // prikazi vrijednosti na tabu
                            this.BeginInvoke(new Action(() =>
                            {
                                tsslBLU.Text = DataSetExport.getLocalizableString("BLUTesting");

                                // In BVS demo mode, the displayed voltage is replaced by a demo
                                // value, which is also pushed to the BVS device and checked
                                // against String_min.
                                if (uredjajBVS != null && uredjajBVS.DEMO)
                                {
                                    results.LastSample.Voltage = GetStringVoltageBVSDemo(results.LastSample.Voltage);
                                    uredjajBVS.SetVoltageFromBLU(results.LastSample.Voltage);
                                    if (results.LastSample.Voltage < testSettings.String_min)
                                    {
                                        PrijaviGresku("", DataSetExport.getLocalizableString("StringEndVoltageReached"));
                                    }
                                }

                                dischargeValues.updateValues(results.LastSample);

                                bluPanel1.setAxes(results.LastSample.Voltage, results.LastSample.Current, results.LastSample.Power, results.LastSample.Resistance, results.LastSample.Capacity);
                                bluPanel1.crtanjeDijagrama(results.LastSample.Voltage, results.LastSample.Sample_time.TimeOfDay.TotalSeconds, results.LastSample.Current, results.LastSample.Power, results.LastSample.Resistance, results.LastSample.Capacity);


                            }));
                            // After a set-value change from the menu, the new value is sent once.
                            // The divisor depends on the discharge type: 100 for types 1 and 3,
                            // 1000 for type 2. So "2500" with type 2 becomes "2.5". For other
                            // types setValue stays empty.
                            if (setMenuFlag)
                            {
                                string setValue = "";
                                switch (testSettings.Discharge_type)
                                {
                                    case 1:
                                        setValue = Convert.ToString(Convert.ToDouble(testSettings.Set_value, CultureInfo.InvariantCulture) / 100);
                                        break;
                                    case 2:
                                        setValue = Convert.ToString(Convert.ToDouble(testSettings.Set_value, CultureInfo.InvariantCulture) / 1000);
                                        break;
                                    case 3:
                                        setValue = Convert.ToString(Convert.ToDouble(testSettings.Set_value, CultureInfo.InvariantCulture) / 100);
                                        break;
                                }
                                // slanje_seta stays true while SetParametersAfterSet runs, which
                                // keeps a second send from starting at the same time.
                                if (!slanje_seta)
                                {
                                    slanje_seta = true;
                                    uredjajBLU.SetParametersAfterSet(testSettings.Discharge_type, testSettings.Set_value, trajanjetesta, setValue);
                                    slanje_seta = false;
                                }
                                setMenuFlag = false;
                            }
                            // The test ends once brojac passes Time_min. In BVS demo mode it also
                            // ends when brojac equals Time_min exactly.
                            if (brojac > testSettings.Time_min || (uredjajBVS != null && uredjajBVS.DEMO && brojac >= testSettings.Time_min))
                            {
                                _setTimerState(TimerType.blu_test, TimerState.manual_stop);
                                PrijaviGresku("", DataSetExport.getLocalizableString("DischargeTimeOver"));
                            }

                            if (testSettings.Warning_limits)
                            {
                                if (brojac >= testSettings.Time_warn)
                                {
                                    if (!alarmVrijemePrikazan)
                                    {
                                        alarmVrijemePrikazan = true;

                                        StartUITask(_show_BLUMessage, DataSetExport.getLocalizableString("DischargeWarningTimeReached"), "");
                                    }
                                }
                                else
                                {
                                    alarmVrijemePrikazan = false;
                                }
                            }
                            StartUITask(_enable_BLUControlButtons, true, new List<String> { btnStart.Name });
                        }
                    }
                }
                else if (_responsesBLUTest.Contains("AC"))
                {
                    _responsesBLUTest = "";
                }
                else if(checkError)
                {
                    timerBLUTest.Stop();
                    StartUITask(PrijaviGresku, responses[i], "");
                }
                // The processed line and its CRLF are cut from the buffer. Any copies of the same
                // text elsewhere in the buffer are cut too.
                _responsesBLUTest = _responsesBLUTest.Replace(responses[i] + "\r\n", "");
            }
        }
        /// <summary>
        /// While promjena_vrijednosti is set after a test value change, resistance is compared with
        /// Old_Test_value. Once a measurement comes within 0.9 of the new Test_value, the flag
        /// clears for good. With old 5 and new 10, a reading of 5.3 returns 5, and a reading of 9.5
        /// returns 10 and clears the flag.
        /// </summary>
        private double CalculateValueForCompareResistance(double _blu_resistance)
        {
            double compareResistenace = 0;
            if (promjena_vrijednosti)
            {
                compareResistenace = Old_Test_value;
                if (Math.Abs(_blu_resistance - testSettings.Test_value) <= 0.9)
                {
                    promjena_vrijednosti = false;
                    compareResistenace = testSettings.Test_value;
                }
            }
            else
            {
                compareResistenace = testSettings.Test_value;
            }
            return compareResistenace;
        }
        /// <summary>
        /// Drives a running BVS test. The first tick starts the test on the device. Later ticks
        /// count down the sample period, poll slave status, collect reply bytes and pass them to
        /// _BVSResponseProcessing. Repeated overdue countdowns or missing slave replies are treated
        /// as a power or communication loss.
        /// </summary>
        private void timerBVSTest_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
            if (Monitor.TryEnter(_lockObjBVS_test))  // try to take a semaphore
            {
                try
                {
                    // While this event stays reset, StopThreadTimerBVS_test blocks. The finally
                    // block sets it again.
                    _bgwResetEventBVS_test.Reset();
                    // u_procesu3 is a second guard besides the monitor and is cleared in finally.
                    if (!u_procesu3)
                    {
                        u_procesu3 = true;

                        if (uredjajBVS != null)
                        {
                            uredjajBVS.CheckDeviceCommunication();
                        }
                        else 
                        {
                            BVSConnectedFromBegginig = false;
                            // A missing device is reported as a "Communication" failure, which
                            // takes the not-connected path in the catch below.
                            throw new Exception("Communication error!");
                        }
                        // The first tick after a start or a power loss clears the reply buffer,
                        // records the start time and shows a full Sample_rate as the remaining
                        // time.
                        if (!test_startan_bvs)
                        {
                            
                            test_startan_bvs = uredjajBVS.startTest();
                            tmpBVS_odgovor.Clear();
                            StartUITask(gbBVS._Log_MonitoringCommand, ResultExport.BVR.logType.Started, testSettings.Sample_rate);
                            vrijeme_starta = DateTime.Now;
                            maxLimit_BVSZeros = 15;
                            remaining_time = new TimeSpan(0, 0, testSettings.Sample_rate);
                            StartUITask(gbBVS._form_BVSRemainingTime, remaining_time);
                            test_startan_bvs = true;
                        }
                        else
                        {
                            TimeSpan prolaziloVrijeme = DateTime.Now - vrijeme_starta;
                            // The remaining time goes negative once the period is overdue. With
                            // Sample_rate 60 and 75 seconds elapsed, it is -15.
                            int secondRemaining = testSettings.Sample_rate - (int)prolaziloVrijeme.TotalSeconds;
                            remaining_time = new TimeSpan(0, 0, secondRemaining);
                            // 03.09.2019 - amandmani -----
                            if (secondRemaining < 0 && secondRemaining != temp_secondRemaining_bvs)
                            {
                                temp_secondRemaining_bvs = secondRemaining;
                                countBVS_NegativeTime++;
                            }
                            if (countBVS_NegativeTime > maxLimit_BVSZeros)
                            {
                                countBVS_NegativeTime = 0;
                                temp_secondRemaining_bvs = 0;
                                bvs_lostPower = true;
                                throw new Exception("PowerComm");
                            }
                            if (_flagShowRemainingTime)
                            {
                                StartUITask(gbBVS._form_BVSRemainingTime, remaining_time);
                            }
                            // Slave status is polled only while the remaining time is above 0 and
                            // at most Sample_rate - statusPeriod. Polls are at least statusPeriod
                            // apart. With Sample_rate 60 and statusPeriod 10, polls happen at 50,
                            // 40, 30 and so on. Outside that window, _lastStatusCheck is reset to
                            // zero.
                            if (testSettings.Sample_rate >= uredjajBVS.statusPeriodCheck)
                            {
                                TimeSpan over_TIME = new TimeSpan(0, 0, testSettings.Sample_rate);
                                if (remaining_time.TotalSeconds > 0 && remaining_time.TotalSeconds <= over_TIME.TotalSeconds - uredjajBVS.statusPeriod)
                                {
                                    if (Math.Abs(_lastStatusCheck.TotalSeconds - remaining_time.TotalSeconds) >= uredjajBVS.statusPeriod)
                                    {
                                        _lastStatusCheck = remaining_time;
                                        uredjajBVS.getSlaveStatus();
                                        checkSlaves = true;
                                        brojacNuleOdgovoraSlave = 0;
                                    }
                                }
                                else
                                {
                                    _lastStatusCheck = new TimeSpan(0, 0, 0);
                                }
                            }
                            byte[] rezultat = uredjajBVS.readBufferByte();
                            if (rezultat != null)
                            {
                                checkSlaves = false;
                                // Any bytes received clear checkSlaves. When both the new chunk
                                // and the buffer start with the value 75, the first byte of the
                                // buffer is dropped.
                                tmpBVS_odgovor.AddRange(rezultat);
                                if (tmpBVS_odgovor.Count > 0 && rezultat[0] == 75 && tmpBVS_odgovor[0] == 75)
                                {
                                    tmpBVS_odgovor.RemoveAt(0);
                                } 
                            } 
                            else if (checkSlaves)
                            {
                                brojacNuleOdgovoraSlave++;
                                if(brojacNuleOdgovoraSlave >= 5)
                                {
                                    brojacNuleOdgovoraSlave = 0;
                                    checkSlaves = false;
                                    bvs_lostPower = true;
                                    throw new Exception("PowerComm");
                                }
                            }
                            
                                // Item1 true ends the test. Item2 is passed to the stop routine as
                                // cellStop.
                                var result = _BVSResponseProcessing();
                                if (result.Item1)
                                {
                                    _flagShowRemainingTime = false;

                                    gbBVS.manualStop = true;
                                    // 06.09.2019 - dodato da stopira ako test zavrsava a baterija nije napunila 
                                    gbBVS.cellStop = result.Item2;
                                    StartUITask(gbBVS._performStop);
                                }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // "Communication error!" and device failures with "Communication" in their
                    // message stop the test and switch to the BVR no-test timer.
                    if (exc.Message.Contains("Communication"))
                    {
                        _setTimerState(TimerType.bvs_test, TimerState.manual_stop);
                        StartUITask(_form_BVSNotConnected);
                        
                        _setTimerState(TimerType.bvr_noTest, TimerState.start);
                    }

                    else if(exc.Message.Contains("PowerComm"))
                    {
                        // Clearing test_startan_bvs makes the next start issue startTest again. An
                        // open Bluetooth link is closed before polling falls back to the no-test
                        // timer.
                        test_startan_bvs = false;
                       
                        _setTimerState(TimerType.bvs_test, TimerState.manual_stop);
                        StartUITask(_form_BVSNotConnected);
                        StartUITask(_show_Message2, DataSetExport.getLocalizableString("BVSPowerSupplyError"), false, DataSetExport.getLocalizableString("NotificationLabelLossOfPower"));
                        
                        if (uredjajBVS.BluetoothFlag)
                        {
                            uredjajBVS.CloseBluetooth();
                        }
                        _setTimerState(TimerType.bvr_noTest, TimerState.start);
                        
                    }
                    
                }
                finally
                {
                    u_procesu3 = false;
                    _bgwResetEventBVS_test.Set();
                    Monitor.Exit(_lockObjBVS_test);
                }
            }
        }

        /// <summary>
        /// Passes the last voltage to the BVS device's demo generator. The only caller shown checks
        /// uredjajBVS for null first.
        /// </summary>
        public double GetStringVoltageBVSDemo(double lastValue)
       {
            return uredjajBVS.GetStringVoltageDemo(lastValue);
        }
        
        /// <summary>
        /// Routes cell samples to the tab for the given result type. Voltage, temperature and
        /// intercell types also bind the critical-values table. Ambient temperature only shows
        /// samples, and other types do nothing.
        /// </summary>
        private void ShowCellResults(ResultTypeEnum type, int index, DataTable dt_lowest, List<Series> group)
        {
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    tabCellV.showCellSamples(index, group);
                    criticalValues1.dgvCriticalTableV.DataSource = dt_lowest;
                    break;
                case ResultTypeEnum.CellTemperature:
                    tabCellT.showCellSamples(index, group);
                    criticalValues1.dgvCriticalTableT.DataSource = dt_lowest;
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    tabCellmV.showCellSamples(index, group);
                    criticalValues1.dgvCriticalTablemV.DataSource = dt_lowest;
                    break;
                case ResultTypeEnum.AmbientTemperatureConn:
                    tabCellATC.showCellSamplesAmb(index);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Resumes an interrupted BLU test. The first task runs on the UI scheduler to close the
        /// message and show the resuming state. The next step is scheduled from the calling thread
        /// without a scheduler, so it runs off the UI thread. It resends all test parameters, the
        /// profile, and the last sample's id, time and capacity, so the device continues from the
        /// stored results.
        /// </summary>
        private void RunAutomaticContinueTest()
        {
            _setTimerState(TimerType.blu_noTest, TimerState.manual_stop);

			
            Task.Factory.StartNew(() =>
            {
                msg.Close();
                _form_BLUTestResuming();

            }, CancellationToken.None, TaskCreationOptions.None, uiSch)
            
                .ContinueWith(t1 =>
                {
                    if (testSettings.CC_mode)
                    {
                        prvi_prolaz_cc = true;
                    }
                    // Time_min is truncated to whole seconds and sent as hours, minutes and
                    // seconds. 5400 becomes 1, 30 and 0.
                    TimeSpan test_time = new TimeSpan(0, 0, (int)testSettings.Time_min);
                    uredjajBLU.SendParametarsToBLU(testSettings.Cell_voltage, testSettings.Cell_number, testSettings.Discharge_type, testSettings.Profile_mode, testSettings.Test_value,
                    testSettings.String_min, testSettings.String_warn, test_time.Hours, test_time.Minutes, testSettings.Capacity_min, testSettings.Warning_limits, test_time.Seconds, testSettings.Time_warn);
                    if (testSettings.Profile_mode)
                    {
                        uredjajBLU.SendProfile(testSettings.ProfileValues);
                    }
                    ResultExport.SampleBLU lastSample = results.LastSample;
                    TimeSpan time = lastSample.Sample_time.TimeOfDay.Add(new TimeSpan(0, 0, 0));
                    uredjajBLU.SendResumeSettings(lastSample.Sample_id, time.Hours, time.Minutes, time.Seconds, 0, lastSample.Capacity);
                    uredjajBLU.ClearBuffer();

                }).ContinueWith(t2 =>
                {
                    _form_BLUTestAutoContinuing();
                }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
        }
        /// <summary>
        /// Polls voltage and status while no test is running. An "AC" reply resumes the test
        /// automatically, a "NOR" reply cancels resuming, and any other reply is parsed into a
        /// voltage shown with a connection status.
        /// </summary>
        private void timerBLUNoTest_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
            if (Monitor.TryEnter(_lockObjBLU_noTest))  // try to take a semaphore
            {
                try
                {
                    _bgwResetEventBLU_notest.Reset();
                    uredjajBLU.GetVoltage();
                    uredjajBLU.BLU_SendStatusCheck();
                    string voltage_response = uredjajBLU.getVoltageResponse();
                    
                    // 03.09.2019 - provjeriti da li onda u responsu vidi AC - da bi krenuo da skenira test kada se BLU reset-uje bez nestanka struje.
                    if (voltage_response.Contains("AC"))
                    {                     
                        RunAutomaticContinueTest();
                        voltage_response = "";
                    }
                    // 12.09.2019 - ako failuje AC komanda, baca NORMAL
                    else if(voltage_response.Contains("NOR"))
                    {
                        StartUITask(_stopResumingTest);
                        voltage_response = "";
                    }
                    else if (voltage_response != "")
                    {
                        // When the first field holds an 'M' record, that field is dropped and the
                        // voltage comes from the next one. "M12:00:00_48.2" and "48.2" both give
                        // 48.2.
                        string[] parts = voltage_response.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts[0] != "")
                        {
                            if (parts[0].Contains("M"))
                            {
                                parts[0] = parts[0].Substring(parts[0].LastIndexOf('M'));
                                List<string> list = parts.ToList();
                                list.RemoveAt(0);
                                parts = list.ToArray();
                            }
                            double voltage;
                            if (Double.TryParse(parts[0].Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out voltage))
                            {
                                BatteryStatus status = BatteryStatus.ok; // default OK

                                // 0 means not connected, a negative value means inverted polarity,
                                // and a value above Umax is not supported. Anything else is ok.
                                if (voltage == 0)
                                {
                                    status = BatteryStatus.not_connected;

                                }
                                else if (voltage < 0)
                                {
                                    status = BatteryStatus.inverted_polarity;
                                }
                                else if (voltage > uredjajBLU.Umax)
                                {
                                    status = BatteryStatus.voltage_not_supported;
                                }

                                StartUITask(_show_BLUNoTestVoltage, voltage, status);
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    if (exc.Message.Contains("Communication"))
                    {
                        _setTimerState(TimerType.blu_noTest, TimerState.manual_stop);
                        StartUITask(_show_BLUCommunicationError);
                    }
                }
                finally
                {
                    _bgwResetEventBLU_notest.Set();
                    Monitor.Exit(_lockObjBLU_noTest);
                }
            }
        }

		  /// <summary>
		  /// Runs a BLU test tick. Until the discharge has started, it checks the test parameters.
		  /// During discharge, it reads the device reply, tracks errors and silences, and feeds the
		  /// reply into _BLUResponseProcessing. Too many empty replies hand over to the resume
		  /// timer.
		  /// </summary>
		  private void timerBLUTest_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
            if (Monitor.TryEnter(_lockObjBLU_test))  // try to take a semaphore
            {
				// response is declared outside the try so the FormatException handler can remove
				// this tick's text from the buffer.
				string response = "";
                try
                {
                    _bgwResetEventBLU_test.Reset();
                    if (_statusStart != BLUStatusStart.test_discharge)
                    {
                        CheckParametarsOfTest();
                    }
                    else
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            if (!btnStopBlu.Enabled)
                            {
                                btnStopBlu.Enabled = true;
                            }
                        }));
                        response = uredjajBLU.getResponse(tolerate_error).Replace("\0", "");
                        uredjajBLU.SendStatusCheck();

                        if (results.LastSample != null)
                        {
                            // Empty replies count only once the last sample is later than both the
                            // start time and the pause time. Any non-empty reply resets the count.
                            if(results.LastSample.Sample_time.TimeOfDay > uredjajBLU._startTime)
                            {
                                // puno duplih provjera i pretvaranja iz jednog tipa u drug, jer se iz starog koda nastavio TimeSpan, a MBT radi sa DataTimeim - to se može izrefaktorisati ako na to bude potrebe.
                                if (results.LastSample.Sample_time.TimeOfDay > uredjajBLU._pauseTime)
                                {
                                    if (response == "")
                                    {
                                        count_empty++;
                                    }
                                    else
                                    {
                                        count_empty = 0;
                                    }
                                }
                            }                            
                        }

                        // The COMM_ERROR marker is removed before buffering. From the third error
                        // on, tolerate_error is false for later getResponse calls.
                        if (response.Contains("COMM_ERROR"))
                        {
                            response = response.Replace("COMM_ERROR", "");
                            count_error++;
                        }
                        
                        if(count_error > 2)
                        {
                           
                            tolerate_error = false;
                            count_error = 0;
                        }
                        _responsesBLUTest += response.Replace("$", "");
                        _BLUResponseProcessing();
                        // After more than max_for_count_empty empty replies, the test and autosave
                        // timers stop and the resume timer starts.
                        if (count_empty > max_for_count_empty)
                        {
                            count_empty = 0;
                              autoResumingBLUStopped = false;
                            _setTimerState(TimerType.blu_test, TimerState.manual_stop);
                            _setTimerState(TimerType.auto_save, TimerState.manual_stop);
                            StartUITask(_form_BLUCommunicationError);
                            
                            _setTimerState(TimerType.blu_resume, TimerState.start);
                            

                        }
                        
                    }
                }
                catch (Exception exc)
                {
                    if (exc.Message.Contains("Communication"))
                    {
                        _setTimerState(TimerType.blu_test, TimerState.manual_stop);

                        StartUITask(_show_BLUCommunicationError);
                    }
                   
                    else if(exc is FormatException)
                    {                        
                        // uvedeno brisanje responsa zbog problema dupliranja odgovora u buffer-u
                        // ovo je radjeno na prosluli nacin i u Full softu i mislim da tako ispravno bi trebalo biti
                        _responsesBLUTest = _responsesBLUTest.Replace(response, "");
                    }

                    else
                    {
                        // Any other failure ends the test, shows the message and returns to
                        // no-test polling.
                        _setTimerState(TimerType.blu_test, TimerState.manual_stop);

                        StartUITask(_show_Message, exc.Message.ToString());

						      StartUITask(_form_BLUErrorDuringStartingTest, exc.Message.ToString());

                        _setTimerState(TimerType.blu_noTest, TimerState.start);
                    }
                   
                }
                finally
                {
                    _bgwResetEventBLU_test.Set();
                    Monitor.Exit(_lockObjBLU_test);
                }
            }
        }
        
        /// <summary>
        /// Polls the device while cooling runs. It shares _lockObjBLU_test and its reset event with
        /// the test timer, so a cooling tick and a test tick never overlap. Cooling ends on a "C"
        /// reply terminated by CRLF, or on the 500th tick, when StopCooling is sent explicitly.
        /// </summary>
        private void timerBLUCooling_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (Monitor.TryEnter(_lockObjBLU_test))  // try to take a semaphore
            {
                try
                {
                    _statusStart = BLUStatusStart.test_new;
                    _bgwResetEventBLU_test.Reset();
                    cooling++;
                    uredjajBLU.BLU_SendStatusCheck();
                    string odgovor = uredjajBLU.ProcitajOdgovor();
                    // SetThreadExecutionState returns the previous state, or 0 on failure. After
                    // the old state is restored, ES_CONTINUOUS alone clears the keep-awake request
                    // so the system may sleep again.
                    if (NativeMethods.SetThreadExecutionState(fPreviousExecutionState) != 0)
                    {
                        NativeMethods.SetThreadExecutionState(0x80000000); // ES_CONTINUOUS
                        SleepModeEnabled(true);
                    }
                    // The cooling button is enabled from the sixth tick on, unless zabrana_cooling
                    // forbids it.
                    if (cooling > 5 && !zabrana_cooling)
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            btnCooling.Enabled = true;
                        }));
                    }
                    if (odgovor.StartsWith("C") && odgovor.EndsWith("\r\n"))
                    {
                        _setTimerState(TimerType.blu_cooling, TimerState.manual_stop);
                        StartUITask(_form_BLUCoolingStopped);
                        _setTimerState(TimerType.blu_noTest, TimerState.start);
                    }
                    else if (cooling == 500)
                    {
                        uredjajBLU.StopCooling();
                        StartUITask(_form_BLUCoolingStopped);
                        _setTimerState(TimerType.blu_cooling, TimerState.manual_stop);
                        _setTimerState(TimerType.blu_noTest, TimerState.start);
                    }
                }
                catch (Exception exc)
                {
                    if (exc.Message.Contains("Communication"))
                    {
                        _setTimerState(TimerType.blu_cooling, TimerState.manual_stop);

                        StartUITask(_show_BLUCommunicationError);

                        _setTimerState(TimerType.blu_noTest, TimerState.start);
                    }
                }
                finally
                {
                    _bgwResetEventBLU_test.Set();
                    Monitor.Exit(_lockObjBLU_test);
                }
            }
        }

        /// <summary>
        /// Overwrites the temp file with the current results. Any failure is swallowed, so the save
        /// is simply tried again on the next tick.
        /// </summary>
        private void timerAutoSave_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (Monitor.TryEnter(_lockObjAutoSave))  // try to take a semaphore
            {
                try
                {
                    _bgwResetEventAutoSave.Reset();
                    toolStripControl1.fileOverwrite(TempFile.TempPathFile);
                }
                catch (Exception)
                {
                }
                finally
                {
                    _bgwResetEventAutoSave.Set();
                    Monitor.Exit(_lockObjAutoSave);
                }
            }
        }
        /// <summary>
        /// Each StopThreadTimer method stops its timer and then waits until an Elapsed call in
        /// progress has set its event. It waits only if the timer was enabled.
        /// </summary>
        private void StopThreadTimerBVR_test()
        {
            if (timerBVRTest != null)
            {
                if (timerBVRTest.Enabled)
                {
                    timerBVRTest.Stop();
                    _bgwResetEventBVR.Wait(); // ceka se da se vrati odgovor, da se ne bi stopirao timer dok ceka za odgovor
                }

            }
        }
        private void StopThreadTimerIBAR_test()
        {
            if (timerIBARTest != null)
            {
                if(timerIBARTest.Enabled)
                {
                    timerIBARTest.Stop();
                    _bgwResetEventIBAR.Wait();
                }
            }
        }
        /// <summary>
        /// The CP timer waits on the same event as the BVR test timer, so it also waits for a BVR
        /// tick in progress.
        /// </summary>
        private void StopThreadTimerBVR_cpTest()
        {
            if (timerBVRTestCP != null)
            {
                if (timerBVRTestCP.Enabled)
                {
                    timerBVRTestCP.Stop();
                    _bgwResetEventBVR.Wait();
                }
            }
        }
        private void StopThreadTimerDetect()
        {

            if (timerBVRNoTest != null)
            {
             
                if (timerBVRNoTest.Enabled)
                {
                    timerBVRNoTest.Stop();
                    _bgwResetEvent.Wait();
                }                
            }
        }
        private void StopThreadTimerBVS_test()
        {
			   if (timerBVSTest != null) 
            {
                if (timerBVSTest.Enabled)
                {
                    timerBVSTest.Stop();
					 _bgwResetEventBVS_test.Wait();
                }
            }           
		    
        }
        private void StopThreadTimerBLU_noTest()
        {
            if (timerBLUNoTest != null)
            {
                if (timerBLUNoTest.Enabled)
                {
                    timerBLUNoTest.Stop();
                    _bgwResetEventBLU_notest.Wait();
                }
            }
        }

        private void StopThreadTimerBLU_test()
        {
           if (timerBLUTest != null) 
            {
                if (timerBLUTest.Enabled) 
                {
                    timerBLUTest.Stop();
                    _bgwResetEventBLU_test.Wait();                   
                }
            }
        }
        /// <summary>
        /// The cooling timer uses the BLU test event, matching the lock it shares with the test
        /// handler.
        /// </summary>
        private void StopThreadTimerBLU_cooling()
        {
            if (timerBLUCooling != null)
            {
                if (timerBLUCooling.Enabled)
                {
                    timerBLUCooling.Stop();
                    _bgwResetEventBLU_test.Wait();
                }
            }
        }
        private void StopThreadTimerBLU_resume()
        {
            if (timerBLUResume != null)
            {
                if (timerBLUResume.Enabled)
                {
                    timerBLUResume.Stop();
                    _bgwResetEventBLU_resume.Wait();
                }
            }
        }
        /// <summary>
        /// The temp file is deleted only after the last save has finished, so a running save cannot
        /// write it again. If the delete fails, the file is left in place.
        /// </summary>
        private void StopThreadTimerAutoSave()
        {
            if (timerAutoSave != null)
            {
                if (timerAutoSave.Enabled)
                {
                    timerAutoSave.Stop();
                    _bgwResetEventAutoSave.Wait();

                    if (File.Exists(TempFile.TempPathFile))
                    {
                        try
                        {
                            File.Delete(TempFile.TempPathFile);
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }        
    }
}
