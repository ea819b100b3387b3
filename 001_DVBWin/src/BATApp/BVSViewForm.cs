/*
 * Decodes the BVS monitoring byte stream held in tmpBVS_odgovor into test results, charts, status
 * logs and device LEDs. _BVSResponseProcessing splits the buffer into chunks and sorts each by its
 * length. A chunk is read as an ambient-temperature frame, a not-responding-module frame or a
 * measurement frame. A measurement frame adds a new test to results, fills its cells in parallel
 * and trims blank cells when string sensors are configured. It then pushes charts, string voltage
 * and current, and log lines to the UI through StartUITask, Invoke and BeginInvoke. Each
 * recognised chunk is cut out of the buffer at the end, and IsSpecialBVSModul picks out the
 * string-sensor records that are moved behind the others before numbering.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NationalInstruments.UI;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using System.Timers;
using DevComponents.DotNetBar;
using ZALRINIA.Aplikacija.BATApp.Controls;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using System.Drawing.Imaging;
using ZALRINIA.Aplikacija.BATApp.ResultImport;
using System.Windows.Forms.DataVisualization.Charting;
using ZALRINIA.Aplikacija.BATApp.TestPlan;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATViewer : Form
    {
        #region BVS Methods

        /// <summary>
        /// Returns a flag for whether an error frame named two or more modules with consecutive
        /// indexes, and the number of the first module it named. They stay false and 0 when no
        /// error frame is read. When several error frames arrive in one call, the later frame
        /// overwrites errorCount. The method reads and writes shared form fields such as results,
        /// testSettings, the ignore flags and the removed-cell bookkeeping.
        /// </summary>
        private Tuple<bool, int> _BVSResponseProcessing()
        {
            // Stays MinValue unless a measurement frame is decoded in this call.
            DateTime dt_mjerenje = DateTime.MinValue;

            int errorCount = 0;
            bool hasModuleMissed = false;

            // Splits the raw buffer on the two delimiter bytes held in split_bytes. The buffer
            // itself is only changed after the loop, once every handled chunk is known.
            var BVSResponseSplit = DataSetExport.SplitByDelimeter(split_bytes[0], split_bytes[1], tmpBVS_odgovor.ToArray()).ToList();

            // Each entry is a start offset and a length in tmpBVS_odgovor for a chunk that was
            // handled. They are collected first and removed after the loop.
            List<int[]> delete_indexes = new List<int[]>();

            // The last chunk is never processed or removed here, so the piece after the final
            // delimiter stays in the buffer. When the split gives a single chunk, the loop does
            // nothing.
            for (int i = 0; i < BVSResponseSplit.Count - 1; i++)
            {
                // Set when a neighbour LED is lit or new log lines appear. For measurement frames
                // it decides the CU warning LED at the end.
                bool monitoring_status_changed = false;
                // Only chunks that matched one of the frame layouts are cut from the buffer. Any
                // other length is left in place.
                bool command_is_valid = false;
                byte[] response = BVSResponseSplit[i];

                //AMBIENT 1-4 TESTI
                if (response.Length == 8)
                {
                    // An 8-byte chunk carries four ambient temperatures of two bytes each. A
                    // reading equal to -99.9 is replaced by the configured default cell value, the
                    // same value the blank-cell search below looks for.
                    double default_temp = -99.9d;
                    ResultTypeEnum type = ResultTypeEnum.AmbientTemperatureConn;
                    // The ambient values are attached to the newest test and stamped with the
                    // voltage time of its first cell. At least one test with one cell must already
                    // exist, or the indexing throws.
                    DateTime time1 = results.Tests[results.Tests.Count - 1].Cells[0].Time_voltage;
                    double value1 = ImportBVSLog.getValueSUByteAMB(response[0], response[1]);
                    double value2 = ImportBVSLog.getValueSUByteAMB(response[2], response[3]);
                    double value3 = ImportBVSLog.getValueSUByteAMB(response[4], response[5]);
                    double value4 = ImportBVSLog.getValueSUByteAMB(response[6], response[7]);

                    if(value1 == default_temp)
                    {
                        value1 = Settings2.Default.DefaultCellValue;
                    }
                    if(value2 == default_temp)
                    {
                        value2 = Settings2.Default.DefaultCellValue;
                    }
                    if(value3 == default_temp)
                    {
                        value3 = Settings2.Default.DefaultCellValue;
                    }
                    if (value4 == default_temp)
                    {
                        value4 = Settings2.Default.DefaultCellValue;
                    }

                    results.Tests[results.Tests.Count - 1].AmbientTemp.Ambient_temperature1 = value1;
                    results.Tests[results.Tests.Count - 1].AmbientTemp.Ambient_temperature2 = value2;
                    results.Tests[results.Tests.Count - 1].AmbientTemp.Ambient_temperature3 = value3;
                    results.Tests[results.Tests.Count - 1].AmbientTemp.Ambient_temperature4 = value4;

                    results.Tests[results.Tests.Count - 1].AmbientTemp.Time_ambient_temperature = time1;

                    // Only the ambient chart is refreshed, with no critical table and an empty
                    // series list. BeginInvoke queues this on the UI thread without waiting.
                    this.BeginInvoke(new Action(() =>
                        ShowCellResults(type, results.Tests.Count - 1, null, new List<Series>())
                    ));
                    command_is_valid = true;
                }


                //GREŠKA
                if (response.Length == 128 || response.Length == 123)
                {
                    // A 123- or 128-byte chunk is an error frame. Byte n is nonzero when module
                    // n+1 is not responding. For example, bytes {0,0,5,7,0} flag modules 3 and 4
                    // and set errorCount to 3.
                    monitoring_status_changed = false;
                    byte[] rx = response;
                    List<int> errModule = rx.Select((value, index) => new { index, value })
                          .Where(pair => pair.value > 0)
                          .Select(pair => pair.index).ToList();
                    if (errModule.Count > 0)
                    {
                        errorCount = errModule[0] + 1; //Za ovaj SYS flag je zglavlje i longitudinalna cell 
                        foreach (int err in errModule)
                        {
                            int moduleCount = err + 1;
                            // Every flagged module is logged as not responding, including modules
                            // above the configured count. Only the result handling below is
                            // limited to that count.
                            StartUITask(gbBVS._Log_MonitoringCommand, logType.NotResponding, moduleCount); //log
                            if (moduleCount <= testSettings.Module_number) //Upisivanje rezultata (samo do konfiguriranog broja modula)
                            {
                                // True only for two or more flagged indexes that run without gaps.
                                // For example, {2,3,4} equals Range(2,3) and gives true, while
                                // {2,4} gives false. The value is the same for every module of the
                                // frame.
                                hasModuleMissed = errModule.Count > 1 && Enumerable.Range(errModule.Min(), errModule.Count).SequenceEqual(errModule);
                                // left and right are module numbers, so rx[left - 1] is the byte
                                // of the left neighbour itself.
                                int left = moduleCount - 1;
                                int right = moduleCount + 1;

                                // The left neighbour's LED is lit when that neighbour responded
                                // (its byte is zero) and its number is above 1. This only happens
                                // for flagged module 3 or higher. For example, module 5 flagged
                                // with rx[3] == 0 lights LED 4.
                                if (left > 1 && left <= moduleCount && rx[left - 1] == 0x00)
                                {
                                    monitoring_status_changed = true;
                                    uredjajBVS.setLed(left, true);
                                }
                                if (right < rx.Length && right <= moduleCount && rx[right - 1] == 0x00)
                                {
                                    monitoring_status_changed = true;
                                    uredjajBVS.setLed(right, true);
                                }
                            }

                        }
                    }
                    // The error frame counts as handled even when every byte is zero.
                    command_is_valid = true;
                }
                else //PODATAK
                    if (response.Length != 0 && (response.Length - 3) % 9 == 0)
                    {
                        // A measurement chunk is three time bytes followed by 9-byte module
                        // records, so valid lengths are 3, 12, 21 and so on; a length of 3 holds
                        // only the time. The 8, 123 and 128 sizes never satisfy this test.
                        monitoring_status_changed = false;

                        MonitoringLogger logger = new MonitoringLogger();


                        // A measurement frame counts as a live response: the remaining-time
                        // display is re-enabled, the negative-time counter is reset and the start
                        // time moves to now.
                        _flagShowRemainingTime = true;

                        countBVS_NegativeTime = 0;
                        vrijeme_starta = DateTime.Now;

                        // Any limit above 10 is set to 15. Limits of 10 or less are left
                        // unchanged.
                        if (maxLimit_BVSZeros > 10)
                            maxLimit_BVSZeros = 15;

                        // A power-loss message shown earlier is closed once measurement data
                        // arrives again.
                        if (bvs_lostPower)
                        {
                            StartUITask(CloseMessage);
                            bvs_lostPower = false;
                        }

                        //Vrijeme mjerenja
                        byte[] time_b = response;
                        // The bytes are hour, minute and second, and the date is always today's.
                        // TimeSpan normalises parts that are out of range, so 25 hours ends up as
                        // hour 1 of today.
                        int hour = time_b[0], min = time_b[1], sec = time_b[2];
                        var tsp = new TimeSpan(hour, min, sec);
                        dt_mjerenje = (new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, tsp.Hours, tsp.Minutes, tsp.Seconds));

                        // Each measurement frame adds exactly one test, so index_based always
                        // points at the test created here.
                        TestBVR monitoringBVSTest = new TestBVR(1, testSettings.Cell_min, testSettings.Cell_max, testSettings.Module_number);

                        results.AddTest(monitoringBVSTest, dt_mjerenje);

                        int numberCount = results.Tests.Count;
                        // The scan label is the test count padded to four digits. For example, 7
                        // becomes "0007".
                        current_scan = numberCount.ToString().PadLeft(4, '0');
                        int index_based = numberCount - 1;


                        // Strips the three time bytes. Split(9) then cuts the rest into module
                        // records whose first byte is the device address.
                        byte[] allModules_based = new byte[time_b.Length - 3];
                        Array.Copy(time_b, 3, allModules_based, 0, time_b.Length - 3);

                        MonitoringLogger _monitoringLogger = new MonitoringLogger(dt_mjerenje, testSettings.Module_number, numberCount);
                        var response_splits = allModules_based.Split(9).ToList();
                        // With a string sensor configured, ordinary records are renumbered in
                        // arrival order starting from address 5. String-sensor records, found by
                        // IsSpecialBVSModul, are appended after them with the following addresses.
                        // For example, three ordinary records and one sensor record become
                        // addresses 5, 6, 7 and 8. The record arrays are rewritten in place.
                        int startBVSAddress = 5;
                        if (testSettings.StringCurrentBVS || testSettings.StringVoltageBVS)
                        {
                            var stringModules = response_splits.Where(x => IsSpecialBVSModul(x)).ToList();
                            response_splits.RemoveAll(x => IsSpecialBVSModul(x));
                            response_splits.ForEach(x =>
                            {
                                x[0] = (byte)startBVSAddress;
                                startBVSAddress++;
                            });
                            stringModules.ForEach(x =>
                            {
                                x[0] = (byte)( response_splits[response_splits.Count - 1][0] + 1);
                                response_splits.Add(x);
                            });

                        }
                        //BVS resposne processing
                        Parallel.ForEach(response_splits,
                                delegate (byte[] current_response)
                                {
                                    // Records are decoded concurrently. The address minus 4 gives
                                    // the 1-based module number, so address 5 is module 1. Records
                                    // outside 1 to Module_number are ignored.
                                    if (current_response.Length == 9)
                                    {
                                        int module = current_response[0] - 4;
                                        if (module > 0 && module <= testSettings.Module_number)
                                        {
                                            // Responsiveness is recorded for every module in
                                            // range, active or not. Inactive ones are dropped from
                                            // the log later.
                                            _monitoringLogger.Module_responsive(module);
                                            if (testSettings.Active_cells[module - 1])
                                            {
                                                DateTime time_voltage = dt_mjerenje;
                                                DateTime time_inter_voltage = dt_mjerenje;

                                                DateTime time_temperature = dt_mjerenje;

                                                // Bytes 1 to 3 give the first value. The values 115
                                                // to 119 are treated as sensor codes rather than a
                                                // cell voltage, and those records return before
                                                // Cell_number is set.
                                                double value1 = ImportBVSLog.getValueSUByte(current_response[1], current_response[2], current_response[3]);
                                                if (value1 == 115 || value1 == 116)//NAPON
                                                {

                                                    double value2 = ImportBVSLog.getValueSUByte(current_response[4], current_response[5], current_response[6]);
                                                    // A code-116 reading under 300 is multiplied by 10,
                                                    // so 48.2 becomes 482. Code 115 readings, and
                                                    // readings of 300 or more, are kept as read.
                                                    int value_grid = value1 == 116 && value2 < 300 ? 10 : 1;
                                                    value2 = value2 * value_grid;

                                                    // String voltage goes into the result-wide voltage
                                                    // list, stamped with the current clock rather than
                                                    // the frame time.
                                                    results.AddNewVoltageValue(new VoltageCharge { VoltageValue = value2, RealTime = DateTime.Now });
                                                    return;
                                                }
                                                if (value1 == 117 || value1 == 118 || value1 == 119)//STRUJA Rezervirano: 117 - ACS758 5000 I/O, 118 - ACS758 5000 O, 119 - ACS758 IOV2
                                                {
                                                    double value2 = ImportBVSLog.getValueSUByte(current_response[4], current_response[5], current_response[6]);
                                                    // Code 117 keeps the raw value, while codes 118 and
                                                    // 119 multiply it by 1000. The result is divided by
                                                    // cp_rangeBVS and the zero offset subtracted. For
                                                    // example, code 118 with raw 2.5, range 50 and
                                                    // zeroing 0.1 gives 2.5 * 1000 / 50 - 0.1 = 49.9.
                                                    int type_cp = value1 == 117 ? 1 : 1000;
                                                    value2 = (value2 * type_cp / testSettings.cp_rangeBVS) - zeroing_current;

                                                    CurrentCharge bvrChargeC = new CurrentCharge { CP_current = value2, CP_realTime = DateTime.Now };
                                                    results.AddNewChargeValue(bvrChargeC);
                                                    // Capacity is recalculated from all current samples
                                                    // at the configured sample rate after each new
                                                    // value. The UI is then given the capacity of this
                                                    // sample.
                                                    results.CalculateCurrentCapacityForUIMode(testSettings.Sample_rate);
                                                    StartUITask(bvsDischargeValues.UpdateCapacity, bvrChargeC.CapacityUIMode);
                                                    return;

                                                }
                                                // Each measurement is stored only when its option is
                                                // enabled. Otherwise the cell keeps the value
                                                // TestBVR created it with.
                                                if (testSettings.Voltage_bvs)
                                                {
                                                    double value2 = value1;
                                                    results.Tests[index_based].Cells[module - 1].Cell_voltage = value2;
                                                    results.Tests[index_based].Cells[module - 1].Time_voltage = time_voltage;
                                                }
                                                if (testSettings.InterVoltage_bvs)
                                                {
                                                    //INTER
                                                    double value2 = ImportBVSLog.getValueSUByte(current_response[4], current_response[5], current_response[6]);
                                                    // Inter-cell voltage comes from bytes 4 to 6 of the
                                                    // record.
                                                    results.Tests[index_based].Cells[module - 1].Cell_inter_voltage = value2;
                                                    results.Tests[index_based].Cells[module - 1].Time_inter_voltage = time_inter_voltage;
                                                }
                                                if (testSettings.Temperature_bvs)
                                                {
                                                    //TEMPERATURE
                                                    double value3 = ImportBVSLog.getValueSUByte(current_response[7], current_response[8], 0x00);
                                                    // Temperature comes from bytes 7 and 8, with zero
                                                    // filling the third byte.
                                                    results.Tests[index_based].Cells[module - 1].Cell_temperature = value3;
                                                    results.Tests[index_based].Cells[module - 1].Time_temperature = time_temperature;
                                                }

                                            }
                                            // Cell_number is set for every in-range module, active
                                            // or not. Sensor records returned earlier and never
                                            // reach this line.
                                            results.Tests[index_based].Cells[module - 1].Cell_number = module;
                                        }
                                    }
                                }
                            );
                        if (testSettings.StringCurrentBVS)
                        {
                            BVSModuleNumChanged = false;
                            if (!BVSModuleNumChanged)
                            {
                                // The last cell whose voltage still equals the default value
                                // counts as blank and is removed. Every cell numbered above the
                                // removed index is then shifted down by one. The removal count is
                                // kept on the test and copied to testSettings.removedCells.
                                index_of_removed_cell = results.Tests[index_based].Cells.FindLastIndex(x => x.Cell_voltage == Settings2.Default.DefaultCellValue); //Remove the last blank cell
                                BVSModuleNumChanged = true;
                            }
                            if (index_of_removed_cell != -1)
                            {
                                results.Tests[index_based].Cells.Remove(results.Tests[index_based].Cells[index_of_removed_cell]);
                                results.Tests[index_based].RemovedCells = results.Tests[index_based].RemovedCells + 1;
                            }
                            testSettings.removedCells = results.Tests[index_based].RemovedCells;

                            if (BVSModuleNumChanged && index_of_removed_cell != -1)
                            {
                                //Update the cell number:
                                results.Tests[index_based].Cells = results.Tests[index_based].Cells.Select(x =>
                                {
                                    if (x.Cell_number > index_of_removed_cell)
                                    {
                                        x.Cell_number = x.Cell_number - 1;
                                    }
                                    return x;
                                }).ToList();
                            }
                        }
                        // The same removal runs again for string voltage. With both sensor options
                        // on, up to two blank cells are removed from each new test.
                        if (testSettings.StringVoltageBVS)
                        {
                            BVSModuleNumChanged = false;
                            if (!BVSModuleNumChanged)
                            {
                                index_of_removed_cell = results.Tests[index_based].Cells.FindLastIndex(x => x.Cell_voltage == Settings2.Default.DefaultCellValue); //Remove the last blank cell
                                BVSModuleNumChanged = true;
                            }
                            if (index_of_removed_cell != -1)
                            {
                                results.Tests[index_based].Cells.Remove(results.Tests[index_based].Cells[index_of_removed_cell]);
                                results.Tests[index_based].RemovedCells = results.Tests[index_based].RemovedCells + 1;
                            }
                            testSettings.removedCells = results.Tests[index_based].RemovedCells;

                            if (BVSModuleNumChanged && index_of_removed_cell != -1)
                            {
                                //Update the cell number:
                                results.Tests[index_based].Cells = results.Tests[index_based].Cells.Select(x =>
                                {
                                    if (x.Cell_number > index_of_removed_cell)
                                    {
                                        x.Cell_number = x.Cell_number - 1;
                                    }
                                    return x;
                                }).ToList();
                            }
                        }
                        // When voltage results exist, critical cells come from checkCableIndicator
                        // using the minimum voltage and maximum inter-cell voltage limits.
                        // Otherwise the module logger's collected entries are cleared.
                        if (results.Tests[index_based].ResultsExist(ResultTypeEnum.CellVoltage))
                        {
                            List<CellBVR> criticalCells = results.Tests[index_based].checkCableIndicator(testSettings._interfaceSettings.Min_voltage, testSettings._interfaceSettings.Max_intercell_voltage);
                            // Cell_number - 1 indexes Active_cells, so this filter expects cell
                            // numbers starting at 1.
                            criticalCells = criticalCells.Where(p => p.Cell_number <= testSettings.Module_number && testSettings.Active_cells[p.Cell_number - 1]).ToList();
                            logger = new MonitoringLogger(dt_mjerenje, numberCount, criticalCells, null, -1);
                        }
                        else
                        {
                            logger = new MonitoringLogger(dt_mjerenje, numberCount);
                            _monitoringLogger._logs.Clear();
                        }


                        // The three cell charts are prepared in parallel. The table and series are
                        // built for each type, but a chart is drawn only when its measurement
                        // option is on.
                        Parallel.ForEach(new ResultTypeEnum[] {ResultTypeEnum.CellVoltage,
                        ResultTypeEnum.CellTemperature, ResultTypeEnum.IntercellConnectionVoltage }
                    , delegate (ResultTypeEnum type)
                    {
                        DataTable dt_chart = results.getCriticalTableBVS(type, testSettings);

                        List<Series> seriesList = results.getAllSeriesLine(type, true);
                        bool isCheckBoxChecked = true;
                        switch (type)
                        {
                            case ResultTypeEnum.CellVoltage:
                            isCheckBoxChecked = testSettings.Voltage_bvs;
                            break;
                            case ResultTypeEnum.CellTemperature:
                            isCheckBoxChecked = testSettings.Temperature_bvs;
                            break;
                            case ResultTypeEnum.IntercellConnectionVoltage:
                            isCheckBoxChecked = testSettings.InterVoltage_bvs;
                            break;
                        }
                        if (isCheckBoxChecked)
                        {
                            StartUITask(ShowCellResults, type, index_based, dt_chart, seriesList);
                        }
                    }
                    );

                        // VoltageValues is indexed with the test index. This expects one
                        // string-voltage sample to have been added per measurement frame since the
                        // first test; the current block below expects the same of ChargeValues.
                        if (testSettings.StringVoltageBVS)
                        {
                            bvsDischargeValues.Invoke((MethodInvoker)delegate ()
                            {
                                bvsDischargeValues.UpdateStringVoltage(results.VoltageValues[index_based].VoltageValue);
                            });
                            bluPanel1.Invoke((MethodInvoker)delegate ()
                            {
                                bluPanel1.drawVoltageValue(results.VoltageValues[index_based].SampleTime.TimeOfDay.TotalSeconds, results.VoltageValues[index_based].VoltageValue);
                            });
                            // Each message is shown at most once while its ignore flag stays true.
                            // Because of the else, a value below both limits shows the warning
                            // first, and the end-voltage message only on a later frame.
                            if(testSettings.Warning_limits)
                            {
                                if (results.VoltageValues[index_based].VoltageValue <= testSettings.String_warn && !bvs_warningMessage_ignored)
                                {
                                    StartUITask(_show_bvsMessage, ZALRINIA.Aplikacija.BATApp.TestPlan.DataSetExport.getLocalizableString("StringWarningVoltageReached"));
                                    bvs_warningMessage_ignored = true;
                                }
                                else if (results.VoltageValues[index_based].VoltageValue <= testSettings.String_min && !bvs_failMessage_ignored)
                                {
                                    StartUITask(_show_bvsMessage, ZALRINIA.Aplikacija.BATApp.TestPlan.DataSetExport.getLocalizableString("StringEndVoltageReached"));
                                    bvs_failMessage_ignored = true;
                                }
                            }
                           
                        }
                        if (testSettings.StringCurrentBVS)
                        {
                            bvsDischargeValues.Invoke((MethodInvoker)delegate ()
                            {
                                bvsDischargeValues.UpdateStringCurrent(results.ChargeValues[index_based].CP_current);
                            });
                            bluPanel1.Invoke((MethodInvoker)delegate ()
                            {
                                bluPanel1.drawCP(results.ChargeValues[index_based].CP_sampleTime.TimeOfDay.TotalSeconds, results.ChargeValues[index_based].CP_current);
                            });
                        }
                        // The module logger drops entries for inactive cells and null responses
                        // before its lines can be used.
                        _monitoringLogger.DeleteInactiveCellsFromLog(testSettings.Active_cells);
                        _monitoringLogger.DeleteNullResponses();
                        List<string> newLogs = new List<string>();
                        // Lines from the critical-cell logger take precedence. The module logger's
                        // entries are stored and read only when the critical-cell logger has none.
                        if (logger._logs.Count > 0) //Ako je statusski log dobar, dodat ćemo poruku u log
                        {
                            results.AddNewMonitoringStatuses(logger._logs);
                            newLogs.AddRange(logger.ReadLogger());
                        }
                        else//Dodavanje i u monitoring prvotnih statusa tzv. dobrih statusa jer se logger upisao
                        {
                            if (_monitoringLogger._logs.Count > 0)
                            {
                                results.AddNewMonitoringStatuses(_monitoringLogger._logs);
                            }
                            newLogs.AddRange(_monitoringLogger.ReadLogger());
                        }

                        // Any new log line counts as a status change and lights the CU warning LED
                        // below. A frame with no new lines turns the LED off.
                        if (newLogs.Count > 0)
                        {
                            monitoring_status_changed = true;
                        }
                        // Status lines and the last-scan label are queued on the UI thread in one
                        // call.
                        this.BeginInvoke(new Action(() =>
                        {
                            if (newLogs.Count > 0)
                                foreach (string str in newLogs)
                                {
                                    gbBVS._updateStatus(str);
                                }
                            gbBVS._updateLastScan(current_scan, dt_mjerenje);
                        }));
                        command_is_valid = true;
                        //Postavljanje/brisanje LED lampice upozorenja o greškama na BVR-u
                        if (monitoring_status_changed)
                        {
                            uredjajBVS.setLedCU(true);
                        }
                        else
                        {
                            uredjajBVS.setLedCU(false);
                        }
                    }
                if (command_is_valid)
                {
                    // The start offset sums every earlier chunk plus two delimiter bytes each,
                    // handled or not, because nothing has been removed yet. For example, earlier
                    // chunks of 8 and 30 bytes put the third chunk at 8 + 2 + 30 + 2 = 42.
                    int pocetak = 0;
                    for (int j = 0; j < i; j++)
                    {
                        pocetak = pocetak + BVSResponseSplit[j].Length + 2; // 2 sistemska bajta
                    }
                    int kraj = BVSResponseSplit[i].Length + 2;
                    delete_indexes.Add(new int[] { pocetak, kraj });
                }
            }

            // Ranges are removed from last to first, so each removal leaves the offsets of the
            // ranges still to be removed unchanged. A range that no longer fits the buffer throws,
            // and that exception is swallowed.
            for (int i = delete_indexes.Count - 1; i >= 0; i--)
            {
                try
                {
                    tmpBVS_odgovor.RemoveRange(delete_indexes[i][0], delete_indexes[i][1]);
                }
                catch (Exception)
                {
                }
            }
            return new Tuple<bool, int>(hasModuleMissed, errorCount);
        }
        /// <summary>
        /// Returns true when the second byte of a module record is one of 115 to 119, the same
        /// codes the record loop checks against the decoded first value. The record must have at
        /// least two bytes.
        /// </summary>
        private bool IsSpecialBVSModul(byte[] modul)
        {
            if (modul[1].Equals(115) || modul[1].Equals(116) || modul[1].Equals(117) || modul[1].Equals(118) || modul[1].Equals(119))
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
