/*
 * Polls the connected measuring devices on timer threads and turns their text replies into stored
 * results and UI updates. Each data handler takes _lockObj with Monitor.TryEnter, so a tick that
 * overlaps a running one is dropped instead of queued. While it works it resets a reset event, and
 * it sets that event again in finally. The detection timer uses a separate lock, reconnects
 * whichever device object exists and calls the matching Detected method, which starts the cell
 * test, current test or IBAR timer. A shared empty-reply counter decides when a device is shown as
 * disconnected, and exceptions whose message contains "Communication" stop the running timer and
 * start the matching no-test timer.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.Controls;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.TestPlan;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.Komunikacija;
using CommonLayer;
using CommonLayer.BVR;
using Stimulsoft.Report;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using ClosedXML.Excel;


#endregion

#region namespace
namespace ZALRINIA.Aplikacija.BATApp
{
    #region BATViewer

	public partial class BATViewer : Form
	{
        /// <summary>
        /// Current test tick: reads the current reply, tracks connection state, strips control
        /// markers, passes data lines to _BVRCpResponseProcessing and switches to the cell test
        /// timer when the device sends STOP.
        /// </summary>
        private void timerBVRTestCP_Elapsed(object sender, ElapsedEventArgs e)
        {
            #region showing BVR time
            // The duration runs before the lock and adds a fixed 500 ms per tick, so it advances
            // even on skipped ticks and matches wall time only if the timer interval is 500 ms.
            if (results.ChargeValues.Count > 0)
            {
                timeBVR = timeBVR.Add(new TimeSpan(0, 0, 0, 0, 500));
                StartUITask<TimeSpan>(gbBVR.UpdateTestDuration, timeBVR);
            }
            #endregion
           
           

            // TryEnter returns false at once when another handler holds _lockObj, and this tick's
            // device work is then skipped entirely.
            if (System.Threading.Monitor.TryEnter(_lockObj))
            {
                try
                {
                    
                    // The event stays reset while the device is in use, so anything waiting on it
                    // blocks until finally calls Set.
                    _bgwResetEventBVR.Reset();
                    // Timer callbacks run on pool threads, so the form's culture is applied here
                    // before any culture-dependent work.
                    Thread.CurrentThread.CurrentCulture = currentCulture;
                    uredjajBVR.RemoteEnable();

                    bool _stop = false;
                    _responsesBVRCP = uredjajBVR.GetCurrent();

                    // Consecutive empty replies are counted and any non-empty reply resets the
                    // count; the 11th empty reply in a row (count 11 > 10) marks the device as not
                    // connected.
                    if (_responsesBVRCP == "")
                    {
                       _bvrEmptyCounter++;
                    }
                    else
                    {
                        _bvrEmptyCounter = 0;
                    }

                    if (_bvrEmptyCounter > 10)
                    {
                        StartUITask(_form_BVRNotConnected);
                    }
                    else
                    {
                        StartUITask(_form_BVRConnected);
                    }

                    // The STOP marker is removed before parsing and remembered, so the data in the
                    // same reply is still processed before the timer switch below.
                    if (_responsesBVRCP.Contains("STOP"))
                    {
                        _stop = true;
                        _responsesBVRCP = _responsesBVRCP.Replace("STOP", "");
                    }
                    // Every single O and K character is removed, not only the "OK" pair.
                    if (_responsesBVRCP.Contains("OK") || _responsesBVRCP.Contains("O") || _responsesBVRCP.Contains("K"))
                    {
                        _responsesBVRCP = _responsesBVRCP.Replace("OK", "");
                        _responsesBVRCP = _responsesBVRCP.Replace("O", "");
                        _responsesBVRCP = _responsesBVRCP.Replace("K", "");

                    }
                    // A reply is processed only if it contains 'A'; for a BVR22 device it must
                    // also contain 'V', because a voltage field is read from each line.
                    if (_responsesBVRCP.Contains('A'))
                    {
                        if ((_responsesBVRCP.Contains('V') && isDeviceBVR22) || isDeviceBVR22 == false)
                        {
                            _BVRCpResponseProcessing(_responsesBVRCP);
                        }
                        
                    }
                       
                    // On STOP the current test timer is stopped, the panel is reset for a new scan
                    // and the cell test timer takes over.
                    if (_stop)
                    {
                        _setTimerState(TimerType.bvr_cpTest, TimerState.manual_stop);
                        StartUITask(gbBVR._form_BVRConnectedNewScan, this, false);
                        
                        _setTimerState(TimerType.bvr_test, TimerState.start);
                    }
                   
                }
                catch (Exception ex)
                {
                    
                    // Only communication errors change timers; any other exception is swallowed
                    // and the next tick simply tries again.
                    if (ex.Message.Contains("Communication"))
                    {
                        _setTimerState(TimerType.bvr_cpTest, TimerState.manual_stop);
                        StartUITask(_form_BVRNotConnected);

                        _setTimerState(TimerType.bvr_noTest, TimerState.start);
                    }
                  
                }
                finally
                {
                    _bgwResetEventBVR.Set();
                   
                    // Runs only after a successful TryEnter, so each acquisition is released
                    // exactly once.
                    System.Threading.Monitor.Exit(_lockObj);
                }

            }
        }

        /// <summary>
        /// Splits the reply on CRLF and parses each non-empty line. The current is the text before
        /// the first '_' and the first space, with ',' turned into '.'. On BVR22 the voltage is the
        /// text after the first '_', up to its first space. For "12,5 A_48.1 V" the current text is
        /// "12,5" and the voltage text is "48.1", each then passed through CleanString.
        /// </summary>
        private void _BVRCpResponseProcessing(string _responsesBVRCP)
        {
            List<string> allString = _responsesBVRCP.Split(new[] { "\r\n" }, StringSplitOptions.None).ToList();
            // Split always returns at least one element, so this holds for any non-null reply.
            if (allString.Count > 0)
            {
                for (int i = 0; i < allString.Count; i++)
                {

                    // A STOP line resets the panel and hands over from the current timer to the
                    // cell test timer; the Replace only changes the local parameter, not the lines
                    // already split.
                    if (allString[i].Contains("STOP"))
                    {
                        StartUITask(gbBVR._form_BVRConnectedNewScan, this, uredjajBVR.HasAmbientalTemperature);
                        _responsesBVRCP = _responsesBVRCP.Replace("STOP", "");
                        _setTimerState(TimerType.bvr_cpTest, TimerState.manual_stop);
                        _setTimerState(TimerType.bvr_test, TimerState.start);

                    }
                    else if (allString[i] != "")
                    {
                        double cp;

                        // Only a sign and a decimal point are allowed under the invariant culture,
                        // so thousands separators or exponents fail the parse and the current
                        // update is skipped for that line.
                        if (double.TryParse(CleanString(allString[i].Split('_')[0].Split(' ')[0].Replace(',','.')), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out cp))
                        {
                            // Each parsed current is timestamped, stored, shown as a value and
                            // plotted by time of day in seconds.
                            ResultExport.BVR.CurrentCharge currentCharge = new ResultExport.BVR.CurrentCharge(cp, DateTime.Now);
                            results.AddNewChargeValue(currentCharge);
                            StartUITask(gbBVR._BVR_UpdateCPValue, cp);
                            StartUITask(bluPanel1.drawCP, currentCharge.CP_sampleTime.TimeOfDay.TotalSeconds, currentCharge.CP_current);
                            StartUITask(gbBVR.UpdateStringCurrent, currentCharge.CP_current);
                            
                            // Capacity is recalculated from the stored charge values, using the
                            // configured sample rate in seconds, after each new sample.
                            results.CalculateCurrentCapacityForUIMode(testSettings.sample_rate_seconds);
                            StartUITask(gbBVR.UpdateCapacity, currentCharge.CapacityUIMode);

                        }

                        double voltage;
                        

                        // The && short-circuits, so the second '_' segment is read only on BVR22;
                        // a BVR22 line with no '_' makes the index throw, and the timer's catch
                        // swallows it.
                        if (isDeviceBVR22 && double.TryParse(CleanString(allString[i].Split('_')[1].Split(' ')[0].Replace(',','.')), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out voltage))
                        {
                            
                            ResultExport.BVR.VoltageCharge voltageCharge = new ResultExport.BVR.VoltageCharge(voltage, DateTime.Now);
                            results.AddNewVoltageValue(voltageCharge);
                            StartUITask(bluPanel1.drawVoltageValue, voltageCharge.SampleTime.TimeOfDay.TotalSeconds, voltageCharge.VoltageValue);
                            StartUITask(gbBVR.UpdateStringVoltage, voltageCharge.VoltageValue);
                          
                        }

                      
                       
                        
                    }
                }
             }
        }

        /// <summary>
        /// Cell test tick: checks the link, sends the sampling settings once, buffers the voltage
        /// replies and hands each completed buffer to ParseResult on the UI thread.
        /// </summary>
        private void timerBVRTest_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (System.Threading.Monitor.TryEnter(_lockObj))
            {
                try
                {
                    _bgwResetEventBVR.Reset();
                    Thread.CurrentThread.CurrentCulture = currentCulture;
                    // u_procesu3 is set while a tick is working and cleared in finally; the IBAR
                    // handler uses the same flag.
                    if (!u_procesu3)
                    {
                        Console.WriteLine("Timer tick");

                        u_procesu3 = true;
                        // A missing device throws a message containing "Communication", so the
                        // catch stops this timer and starts the no-test timer.
                        if (uredjajBVR != null) uredjajBVR.CheckDeviceCommunication();
                        else throw new Exception("Communication error!");

                       
                        

                        uredjajBVR.RemoteEnable();
                        string _responses = uredjajBVR.GetVoltage();

                        bool _stop = _responses.Contains("STOP");

                        if (_responses == "")
                        {
                            _bvrEmptyCounter++;
                        }
                        else
                        {
                            _bvrEmptyCounter = 0;
                        }

                        // This handler allows 20 consecutive empty replies; the 21st throws so
                        // that the catch performs the disconnect switch.
                        if (_bvrEmptyCounter > 20)
                        {
                            StartUITask(_form_BVRNotConnected);
                            throw new Exception("Communication");
                        }
                        else
                        {
                            StartUITask(_form_BVRConnected);
                        }
                         //SEND SAMPLING PARAMETERS
                        if (!testSettings.Parameter_sent)
                        {
                            // Parameter_sent keeps the settings from being sent again on every
                            // tick for the same testSettings object.
                            uredjajBVR.SendSettings(testSettings.Cell_voltage, testSettings.Cell_number, testSettings.Cell_min, testSettings.Cell_max, testSettings.String_min,testSettings.sample_rate_seconds);
                            testSettings.Parameter_sent = true;
                        }

                        // Replies accumulate across ticks because a line can arrive in pieces.
                        // When a CRLF is present, the whole buffer, possibly several lines, is
                        // parsed once and cleared. Otherwise the partial text waits for the next
                        // tick.
                        _responsesBVRTest += _responses;
                        _responsesBVRTest = _responsesBVRTest.Replace("O", "");
                        _responsesBVRTest = _responsesBVRTest.Replace("K", "");
                        _responsesBVRTest = _responsesBVRTest.Replace("STOP", "");

                        if (_responsesBVRTest.Contains("\r\n"))
                        {
                            // Parsing runs through StartUITask because ParseResult writes to grids
                            // and panel controls.
                            StartUITask(ParseResult, _responsesBVRTest);
                            _responsesBVRTest = "";
                        }
                        // _stop is taken from the raw reply, so a STOP still resets the panel even
                        // though the marker was stripped from the buffer.
                        if (_stop)
                        {
                            StartUITask(gbBVR._form_BVRConnectedNewScan, this, uredjajBVR.HasAmbientalTemperature);
                        }
                       

                    }
                }
                catch (Exception ex)
                {
                    
                    if (ex.Message.Contains("Communication"))
                    {
                        _setTimerState(TimerType.bvr_test, TimerState.manual_stop);
                        StartUITask(_form_BVRNotConnected);
                        _setTimerState(TimerType.bvr_noTest, TimerState.start);
                    }
                   
                }
                finally
                {
                    u_procesu3 = false;
                    _bgwResetEventBVR.Set();
                   
                    System.Threading.Monitor.Exit(_lockObj);
                }
            }
        }

        /// <summary>
        /// IBAR tick: reads no measurements, only checks that remote control is still active, and
        /// treats a disabled-remote reply like a lost link.
        /// </summary>
        private void timerIBARTest_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (System.Threading.Monitor.TryEnter(_lockObj))
            {
                try
                {
                    _bgwResetEventIBAR.Reset();
                    Thread.CurrentThread.CurrentCulture = currentCulture;
                    if (!u_procesu3)
                    {
                        Console.WriteLine("Timer tick");

                        u_procesu3 = true;


                        if (uredjajIBAR != null) uredjajIBAR.CheckDeviceCommunication(); else throw new Exception("Communication error!");
                        
                       
                        string _responses = uredjajIBAR.RemoteCheck();


                        bool _stop = _responses.Contains("Remote control is disabled");

                        // Shares _bvrEmptyCounter with the BVR handlers, with the same limit of
                        // 20.
                        if (_responses == "")
                        {
                            _bvrEmptyCounter++;
                        }
                        else
                        {
                            _bvrEmptyCounter = 0;
                        }

                        if (_bvrEmptyCounter > 20)
                        {
                            StartUITask(_form_IbarNotConnected);
                            throw new Exception("Communication");
                        }
                        else
                        {
                            StartUITask(_form_IbarConnected);
                        }

                        if (_stop)
                        {
                            // Throwing a "Communication" message sends this case down the same
                            // catch path as a lost link.
                            throw new Exception("Communication");
                        }

                    }
                }
                catch (Exception ex)
                {
                   
                    if (ex.Message.Contains("Communication"))
                    {
                        _setTimerState(TimerType.ibar_test, TimerState.manual_stop);
                        StartUITask(_form_IbarNotConnected);

                        _setTimerState(TimerType.ibar_noTest, TimerState.start);
                    }
                  
                   
                 }
                finally
                {
                    u_procesu3 = false;
                    _bgwResetEventIBAR.Set();
                    
                    System.Threading.Monitor.Exit(_lockObj);
                }
            }
        }

        /// <summary>
        /// Removes CRLFs and splits on spaces. The first digit run in the first token is the cell
        /// number. Cell 0 stores the string voltage from the third token. Any other number is
        /// shifted by the skipped-cell count and checked against checkCellStatus before the cell is
        /// filled.
        /// </summary>
        private void ParseResult(string response)
        {
            try
            {
               
                List<string> _cellResults = response.Replace("\r\n", "")
                                                        .Split(' ')
                                                        .ToList(); 

                int _cellNo = -1;
                // If the first token has no digits, the match is empty, TryParse fails and sets
                // _cellNo to 0, so the line is treated as a string voltage.
                int.TryParse(Regex.Match(_cellResults[0], "[0-9]+").Value, out _cellNo);

                if (_cellNo == 0)
                {

                    results.GetResultByScanName(current_scan).String_voltage = Convert.ToDouble(_cellResults[2],CultureInfo.InvariantCulture);
                    StartUITask(() => { tabCellV.refreshScanView(navigationButton.last); });
                }
                else
                {
                    //broj_preskocenih ukazuje koliko ima preskocenih
                    _cellNo += broj_preskocenih;
                
                    // If checkCellStatus points past the reported cell, the gap is added to
                    // broj_preskocenih. For example, with 0 skipped, a report of 4 and a return of
                    // 6 give 2 skipped and cell 6, and a later report of 5 becomes 7.
                    int next_cell = results.checkCellStatus(testSettings, _cellNo);

                    if(_cellNo != next_cell)
                    {
                        int r = next_cell - _cellNo;
                        broj_preskocenih += r;
                        _cellNo = next_cell;

                    }
                   

                    // Cells are stored zero-based, so cell n is at index n - 1, and numbers above
                    // Cell_number are not stored.
                    if (_cellNo <= testSettings.Cell_number)
                    {

                        ResultExport.BVR.CellBVR cell = results.GetResultByScanName(current_scan).Cells[_cellNo - 1];

                        cell.Cell_number = _cellNo;

                        //MODE1 and String mode are different
                        if (response.Contains("V"))
                        {
                            // These defaults are overwritten at once; if a conversion fails, the
                            // empty catch below drops the whole reply.
                            double _cVoltage = Settings2.Default.DefaultCellValue;
                            double _acTemp = Settings2.Default.DefaultCellValue;

                            _cVoltage = Convert.ToDouble(_cellResults[2], CultureInfo.InvariantCulture);
                            // In the voltage format the second token, with 'T' removed, is the
                            // ambient temperature and the third token is the cell voltage.
                            _acTemp = Convert.ToDouble(_cellResults[1].Replace("T", ""), CultureInfo.InvariantCulture);
                          

                            cell.Cell_voltage = _cVoltage;
                            cell.Time_voltage = DateTime.Now;

                            cell.Ambient_temperature = _acTemp;
                            cell.Time_ambient_temperature = DateTime.Now;

                            DataTable criticalTableBVR = results.getCriticalTable(ResultTypeEnum.CellVoltage, testSettings, test_settings);
                           
                            
                            List<System.Windows.Forms.DataVisualization.Charting.Series> series = results.getAllSeriesLine(ResultTypeEnum.CellVoltage, false);
              
                          
                            // The chart and the critical-value grid are rebuilt from all results
                            // on every cell reading; index Tests.Count - 1 selects the last test.
                            tabCellV.showCellSamples(results.Tests.Count - 1, series);
                            criticalValues1.dgvCriticalTableV.DataSource = criticalTableBVR;

                            TestBVR test = results.GetResultByScanName(current_scan);
                            string valueToDisplay = _cVoltage.ToString() + " V";
                            gbBVR._BVR_UpdateOnlineValues(test.Ordinal_number.ToString(), test.String_number.ToString(), _cellNo.ToString(), valueToDisplay);
                        }
                        else
                        {
                            double _cTemp = Settings2.Default.DefaultCellValue;

                            // Without 'V' the second token is read as the cell temperature, and
                            // the scan display shows it with three decimals.
                            _cTemp = Convert.ToDouble(_cellResults[1], CultureInfo.InvariantCulture);
                          

                            cell.Cell_temperature = _cTemp;
                            cell.Time_temperature = DateTime.Now;

                            DataTable criticalTableBVR = results.getCriticalTable(ResultTypeEnum.CellTemperature, testSettings, test_settings);
                           
                            List<System.Windows.Forms.DataVisualization.Charting.Series> series = results.getAllSeriesLine(ResultTypeEnum.CellTemperature, false);
                            tabCellT.showCellSamples(results.Tests.Count - 1, series);
                            criticalValues1.dgvCriticalTableT.DataSource = criticalTableBVR;

                            TestBVR test = results.GetResultByScanName(current_scan);
                            string valueToDisplay = String.Format("{0:0.000}",_cTemp) + " °C";
                            gbBVR._BVR_UpdateOnlineValues(test.Ordinal_number.ToString(), test.String_number.ToString(), _cellNo.ToString(), valueToDisplay); 
                            
                        }
                    }

                    // The scan ends when the adjusted cell number equals Module_number: the device
                    // is told to stop scanning and the panel is reset.
                    if (_cellNo == testSettings.Module_number)
                    {
                        
                        uredjajBVR.StopScan();
                        StartUITask(gbBVR._form_BVRConnectedNewScan, this, uredjajBVR.HasAmbientalTemperature);
                    }
                }
            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Detection tick: uses its own lock, tries to reconnect the first device object that
        /// exists (checked in the order BVR, BVS, IBAR) and on success stops the no-test timer and
        /// runs the detection setup.
        /// </summary>
        private void timerDetect1_Elapsed(object sender, ElapsedEventArgs e)
        {

            if (System.Threading.Monitor.TryEnter(_lockObj2))
            {
                try
                {
                    _bgwResetEvent.Reset();
                    Thread.CurrentThread.CurrentCulture = currentCulture;
                    //BVR - COMM READING
                    if (uredjajBVR != null)
                    {
                        if (uredjajBVR.Reconnect())
                        {
                            StartUITask(_setTimerState, TimerType.bvr_noTest, TimerState.manual_stop);
                           
                            BVRDetected();
                        }
                    }
                    //BVS - COMUNICATION R_TIMER
                    else if (uredjajBVS != null)
                    {
                        if (uredjajBVS.Reconnect())
                        {
                            StartUITask(_setTimerState, TimerType.bvr_noTest, TimerState.manual_stop);
                            
                            BVSDetected();

                          
                                
                        }
                    }                 
                    else if (uredjajIBAR != null)
                    {
                        if (uredjajIBAR.Reconnect())
                        {
                            // For IBAR, remote control is enabled before the IBAR test timer
                            // starts, since that timer treats a disabled remote as a lost link.
                            StartUITask(_setTimerState, TimerType.ibar_noTest, TimerState.manual_stop);
                            IBARDetected();
                            uredjajIBAR.RemoteEnable();
                            _setTimerState(TimerType.ibar_test, TimerState.start);

                        }
                    }
                }
                catch (Exception)
                {
                   
                }
                finally
                {
                    
                    _bgwResetEvent.Set();
                    System.Threading.Monitor.Exit(_lockObj2);
                }
            }
        }

        //Detect device SPP or USB
        private void DetectDevice(ref List<Uredjaj> list)
        {
            // The baud rate choice comes from CheckBaudrate, and the search uses the BVR
            // communication object when one exists, otherwise the BVS one.
            BaudrateType u_type = new BaudrateType();
            u_type = CheckBaudrate(u_type);
            Komunikacija.Komunikacija k = (uredjajBVR != null) ? uredjajBVR.Comm : uredjajBVS.Comm;
            list = Uredjaj.Nadji_USB_Bluetooth_Uredjaje(k, true, u_type);
           

        }

        /// <summary>
        /// Maps the open baud rate of the current device to a search type. The BVS check runs last,
        /// so it decides when both devices exist. With neither match, the value passed in comes
        /// back unchanged.
        /// </summary>
        private BaudrateType CheckBaudrate(BaudrateType _baudrateType)
        {
            if (uredjajBVR != null && uredjajBVR.Tip.BaudrateOpen == 115200)
            {

                _baudrateType = BaudrateType.bvr115200;

            }
            if (uredjajBVS != null)
            {
                if (uredjajBVS.Tip.BaudrateOpen == 57600)
                {
                    _baudrateType = BaudrateType.b57600;
                }
                else
                {
                    _baudrateType = BaudrateType.all;
                }
            }

            return _baudrateType;
        }

        /// <summary>
        /// Sets up the BVS panel, shows a power-return notice if power was lost, and sends the
        /// date, time and sample rate. The test timer starts only from the second detection onward;
        /// the first detection only sets BVSConnectedFromBegginig.
        /// </summary>
        private void BVSDetected()
        {
            StartUITask(gbBVS.setParent,this);
            StartUITask(_form_BVSConnecting);
            StartUITask(_form_BVSNewScanStarted);
            if(bvs_lostPower)
            {
                StartUITask(_show_Message2,"BVS " + DataSetExport.getLocalizableString("BVSReadyToContinue"), false, DataSetExport.getLocalizableString("NotificationLabelBVSPowerReturn"));

            }
            SendDateTimeBVS();
            SendSampleRateBVS();
            if (BVSConnectedFromBegginig)
            {
                _setTimerState(TimerType.bvs_test, TimerState.start);
            }
            else
            {
                BVSConnectedFromBegginig = true;
            }
            u_procesu = false;
        }

        private void IBARDetected()
        {
            StartUITask(gbIBAR.setParent, this);
            StartUITask(_form_IBARConnecting);
            StartUITask(_form_IBARNewScanStarted);
        }

       

        /// <summary>
        /// Resets the empty-reply counter, sets up the BVR panel and asks the user whether to stop
        /// a test already running on the device. It then starts the cell test timer in Cell mode
        /// and the current test timer otherwise.
        /// </summary>
        private void BVRDetected()
        {
            _bvrEmptyCounter = 0;
            StartUITask(gbBVR.setParent, this, uredjajBVR.HasAmbientalTemperature);
            
            
            test_settings.Cell_voltage_monitoring_mode = "BVR";
           
            _bvrInTest = uredjajBVR.GetTestStatus();
            if (_bvrInTest)
            {
                // The answer is read from msg.DialogResult right after this call; only Yes stops
                // the device test and resets the panel.
                _show_Message2(DataSetExport.getLocalizableString("BVRInTest"), true, DataSetExport.getLocalizableString("NotificationLabelBVR"));
                if (msg.DialogResult == DialogResult.Yes)
                {
                    uredjajBVR.StopTest();
                    StartUITask(gbBVR._form_BVRConnectedNewScan, this, uredjajBVR.HasAmbientalTemperature);
                    _bvrInTest = false;
                }
            }
            else
            {
                StartUITask(gbBVR._form_BVRConnectedNewScan, this, uredjajBVR.HasAmbientalTemperature);
            }

            // The early return keeps both test timers from being started at once.
            if (gbBVR.CurrentTestMode == global::CommonLayer.BVR.TestModeBVR.Cell)
            {
                _setTimerState(TimerType.bvr_test, TimerState.start);
                return;
            }
            _setTimerState(TimerType.bvr_cpTest, TimerState.start);
        }


    }
	#endregion

}
#endregion
