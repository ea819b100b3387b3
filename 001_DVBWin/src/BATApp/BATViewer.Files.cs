/*
 * Handles closing the viewer, fitting its tabs to the cell monitoring mode, turning device error
 * strings into messages, and loading result files into the form. FormClosing never lets the form
 * close by itself: it picks a CloseResult and passes it to CancelAllActions. CancelAllActions
 * stops every timer, stops the devices on a worker task, and then, on the UI scheduler, hands the
 * devices back to the main form and raises the close-completed event. Loading fills the shared
 * testSettings, test_settings, test_info and results objects, then showCellSamples and
 * exportBLUResult push them into the tabs and panels. openFile_startTimer (or openFile_blu) then
 * sets timer_init_finish again, which re-enables closing.
 */
using ClosedXML.Excel;
using DevComponents.DotNetBar;
using ZALRINIA.Aplikacija.BATApp.Args;
using ZALRINIA.Aplikacija.BATApp.Controls;
using ZALRINIA.Aplikacija.BATApp.Resources;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.ResultImport;
using ZALRINIA.Aplikacija.BATApp.TestEditor;
using ZALRINIA.Aplikacija.BATApp.TestPlan;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATViewer : Form
    {
        /// <summary>
        /// Cancel is set before anything else, so this handler never closes the form itself. The
        /// rest only decides which CloseResult CancelAllActions receives, or calls nothing and
        /// leaves the form open.
        /// </summary>
        private void BATViewer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

            e.Cancel = true;


            // timer_init_finish is false while a file from disk is loading: BATViewer_Shown clears
            // it, and openFile_startTimer or openFile_blu sets it again. Until then close requests
            // are ignored.
            if (timer_init_finish)
            {

                // typeFile stays none for the device constructors, which never call
                // SetPathAndFileType, so this branch covers live test sessions.
                if (typeFile == FileType.none)
                {
                    // Starting at No means that when nothing has been recorded, no prompt is shown
                    // and the no_path branch below runs.
                    DialogResult result = DialogResult.No;

                    if (fileChanged || results.updated)
                    {
                        // The prompt appears only if some data exists: BLU samples, scans, charge
                        // values, voltage values or IBAR tests. With none of these, result stays
                        // No.
                        if (results.BLU_SampleExists() || results.getListOfScans().Count > 0 || results.ChargeValues.Count > 0 || results.VoltageValues.Count > 0 || results.IbarTests.Count > 0)
                        {
                            cmb = new CustomMessageBox(DataSetExport.getLocalizableString("WantSaveBeforeClosing"));
                            result = cmb.ShowDialog(this);
                        }

                        // None is treated like No. Any other answer, such as Cancel, matches
                        // neither branch, so nothing is called and the form stays open.
                        if (result == DialogResult.No || result == DialogResult.None)
                        {
                            CancelAllActions(CloseResult.no_path, e.CloseReason);
                        }
                        else if (result == DialogResult.Yes)
                        {
                            CancelAllActions(CloseResult.yes_path, e.CloseReason);
                        }
                    }
                    else
                    {
                        // The session is unchanged, so there is no prompt and autosave_no is
                        // passed.
                        CancelAllActions(CloseResult.autosave_no, e.CloseReason);
                    }
                }
                else
                {
                    // For opened files the prompt appears only when something changed. Yes maps to
                    // autosave_yes and No to autosave_no. Any other answer calls nothing, so the
                    // form stays open.
                    if (fileChanged || results.updated)
                    {
                        cmb = new CustomMessageBox(DataSetExport.getLocalizableString("WantSaveBeforeClosingChanged"));
                        DialogResult result = cmb.ShowDialog(this);

                        if (result == DialogResult.Yes)
                        {
                            CancelAllActions(CloseResult.autosave_yes, e.CloseReason);
                        }
                        else if (result == DialogResult.No)
                        {
                            CancelAllActions(CloseResult.autosave_no, e.CloseReason);
                        }
                    }
                    else
                    {
                        CancelAllActions(CloseResult.autosave_no, e.CloseReason);
                    }
                }
            }
        }

        /// <summary>
        /// A top-level viewer (no MdiParent) ends the message loop with ExitThread when fewer than
        /// two forms remain open. Any exception here is swallowed.
        /// </summary>
        private void BATViewer_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                if (this != null)
                    if (MdiParent == null)
                        if (System.Windows.Forms.Application.OpenForms.Count < 2)
                            System.Windows.Forms.Application.ExitThread();
            }
            catch { }

        }

        /// <summary>
        /// The order matters. All ten timers are stopped first, so no tick can start new device
        /// traffic. Auto-save is finished next. Only then are the devices stopped, on a thread-pool
        /// task. The continuation runs on uiSch with OnlyOnRanToCompletion, so if the device task
        /// faults or is cancelled, the devices are not handed back and the close event is never
        /// raised.
        /// </summary>
        private void CancelAllActions(CloseResult _result, CloseReason _reason)
        {

            _setTimerState(TimerType.blu_resume, TimerState.stop);
            _setTimerState(TimerType.blu_noTest, TimerState.stop);
            _setTimerState(TimerType.blu_cooling, TimerState.stop);
            _setTimerState(TimerType.blu_test, TimerState.stop);
            _setTimerState(TimerType.bvr_cpTest, TimerState.stop);
            _setTimerState(TimerType.bvr_noTest, TimerState.stop);
            _setTimerState(TimerType.bvr_test, TimerState.stop);
            _setTimerState(TimerType.bvs_test, TimerState.stop);
            _setTimerState(TimerType.ibar_test, TimerState.stop);
            _setTimerState(TimerType.ibar_noTest, TimerState.stop);

            finishAutoSave();

            // The device stop commands run off the UI thread, so the calls do not block the form.
            Task.Factory.StartNew(() =>
            {
                // All three BLU stop calls share one try, so an exception from an earlier call
                // skips the later ones.
                if (uredjajBLU != null)
                {
                    try
                    {
                        uredjajBLU.StopAutomaticTest();
                        uredjajBLU.StopTest();
                        uredjajBLU.StopCooling();
                    }
                    catch
                    { }
                }

                if (uredjajIBAR != null)
                {
                    try
                    {
                        uredjajIBAR.RemoteDisable();
                    }
                    catch
                    {
                        tsslIBAR.Text = StringResources.CommunicationError;
                    }
                }

                // BVS and BVR share one try, so an exception from BVS_stop also skips StopScan and
                // RemoteDisable on the BVR.
                try
                {
                    if (uredjajBVS != null)
                        BVS_stop();

                    if (uredjajBVR != null)
                    {
                        uredjajBVR.StopScan();
                        uredjajBVR.RemoteDisable();
                    }
                }
                catch (Exception)
                { }
            }).ContinueWith(t =>
            {
                // This writes this viewer's device objects back only into main-form slots that are
                // already non-null. Empty slots stay empty. Then _form_reset is called on the main
                // form.
                if (mainForm != null)
                {
                    if (mainForm.uredjajBLU != null)
                        mainForm.uredjajBLU = uredjajBLU;

                    if (mainForm.uredjajBVR != null)
                        mainForm.uredjajBVR = uredjajBVR;

                    if (mainForm.uredjajBVS != null)
                        mainForm.uredjajBVS = uredjajBVS;

                    this.mainForm._form_reset();
                }

                // The arguments carry the chosen CloseResult together with the original
                // CloseReason to OnCloseCompleted.
                var result = new ViewerCloseArgs() { _result = _result, _reason = _reason };

                OnCloseCompleted(result);

            }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
        }

        /// <summary>
        /// All four monitoring group boxes are hidden first, then exactly one is shown, based on
        /// test_settings.Cell_voltage_monitoring_mode. The three device modes also copy the mode
        /// string into testSettings.Cell_device. Any other string, including an empty one, falls
        /// through to the manual layout, which leaves Cell_device unchanged.
        /// </summary>
        private void setMonitoringMode()
        {
            string mode = test_settings.Cell_voltage_monitoring_mode;

            gbManual.Visible = false;
            gbBVR.Visible = false;
            gbBVS.Visible = false;
            gbIBAR.Visible = false;

            switch (mode)
            {
                case "BVR":

                    gbBVR.Visible = true;
                    testSettings.Cell_device = mode;

                    setTabPagesMode(TabCombinations.v_t_d);

                    break;
                case "BVS":

                    gbBVS.Visible = true;
                    testSettings.Cell_device = mode;

                    // In BVS mode the temperature tab (t) is kept only when Temperature_bvs is
                    // set.
                    if (testSettings.Temperature_bvs)
                        setTabPagesMode(TabCombinations.v_mv_t_atc_d);
                    else
                        setTabPagesMode(TabCombinations.v_mv_atc_d);

                    // This only ever shows bvsDischargeValues. Nothing in this method hides it
                    // again.
                    if (testSettings.StringCurrentBVS || testSettings.StringVoltageBVS)
                        bvsDischargeValues.Visible = true;

                    break;
                case "IBAR":

                    gbIBAR.Visible = true;
                    testSettings.Cell_device = mode;

                    if (testSettings.MeasuresConductance)
                        setTabPagesMode(TabCombinations.vr_g_tr);
                    else
                        setTabPagesMode(TabCombinations.vr_r_tr);

                    break;
                default:

                    gbManual.Visible = true;
                    tsslBVR.Visible = false;

                    setTabPagesMode(TabCombinations.v_mv_t_d);

                    break;
            }
        }

        /// <summary>
        /// Each TabCombinations name is a list of tab keys joined by '_'. For example, v_mv_atc_d
        /// splits into [v, mv, atc, d]. Removing these from the full set v_mv_t_at_atc_vr_d_r_tr_g
        /// leaves [t, at, vr, r, tr, g]. For each leftover key, criticalValues1.getByComb returns a
        /// tab page (Item1) to remove and a control (Item2) to hide. Tabs are only removed here, so
        /// a later call with a wider combination does not bring them back.
        /// </summary>
        internal void setTabPagesMode(TabCombinations combination)
        {
            var included_combination = combination.ToString().Split('_').ToList();
            var excluded_combination = TabCombinations.v_mv_t_at_atc_vr_d_r_tr_g.ToString().Split('_').ToList().Where(p => !included_combination.Any(p2 => p2 == p)).ToList();

            for (int i = 0; i < excluded_combination.Count; i++)
            {
                var value = criticalValues1.getByComb(this, excluded_combination[i]);

                tbMain.TabPages.Remove(value.Item1);
                value.Item2.Visible = false;

            }
        }

        /// <summary>
        /// The exclusion step is the same as in setTabPagesMode. The second loop also adds every
        /// included tab page back and shows its control, so tabs removed earlier reappear in the
        /// order of the combination name.
        /// </summary>
        internal void setTabPagesIBARImport(TabCombinations combination)
        {
            gbManual.Visible = false;

            var included_combination = combination.ToString().Split('_').ToList();
            var excluded_combination = TabCombinations.v_mv_t_at_atc_vr_d_r_tr_g.ToString().Split('_').ToList().Where(p => !included_combination.Any(p2 => p2 == p)).ToList();

            for (int i = 0; i < excluded_combination.Count; i++)
            {
                var value = criticalValues1.getByComb(this, excluded_combination[i]);

                tbMain.TabPages.Remove(value.Item1);
                value.Item2.Visible = false;

            }

            for (int i = 0; i < included_combination.Count; i++)
            {
                var value = criticalValues1.getByComb(this, included_combination[i]);

                tbMain.TabPages.Add(value.Item1);
                value.Item2.Visible = true;

            }
        }

        /// <summary>
        /// This switches the form to its cooling state and shows the message, unless the message is
        /// the sentinel "EMPTY". brojac is zeroed before the blu_cooling timer starts.
        /// </summary>
        private void PrijaviGreskuCore(string error_code)
        {
            // Applies the culture captured when the form was created to the current thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = currentCulture;
            StartUITask(_form_BLUCooling);

            if (error_code != "EMPTY")
                StartUITask<string>(message => _show_BLUMessage(message, ""), error_code);

            brojac = 0;

            _setTimerState(TimerType.blu_cooling, TimerState.start);
        }

        /// <summary>
        /// Turns a device response into a localized message. An empty ulaz_buffera means the text
        /// in manuelno_zaustavljanje is used as the message instead. The prefix checks run in
        /// sequence and are not exclusive. Because "ES..." also starts with "E", it first goes
        /// through the code switch and is then overwritten by the ES check.
        /// </summary>
        private void PrijaviGresku(string ulaz_buffera, string manuelno_zaustavljanje)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = currentCulture;

            string poruka = "";
            string conv;

            if (ulaz_buffera != "")
            {
                if (ulaz_buffera.StartsWith("S"))
                    poruka = StringResources.TestStoppedCooling;

                if (ulaz_buffera.StartsWith("E"))
                {
                    // The code is the part after the first '_'. For example, "E_6.1" gives conv
                    // "6.1", which maps to Overheating. A buffer with no '_' makes substr[1]
                    // throw, which leaves conv empty, and the default case then gives no message.
                    string[] substr = ulaz_buffera.Split('_');
                    try
                    {
                        conv = substr[1];
                    }
                    catch { conv = ""; }
                    // Code 7 and unknown codes leave poruka empty, so nothing is reported.
                    switch (conv)
                    {
                        case "7": break;
                        case "1": poruka = StringResources.Overcurrent; break;
                        case "2": poruka = StringResources.Overcurrent; break;
                        case "3": poruka = StringResources.FanControlError; break;
                        case "4": poruka = StringResources.MemoryError; break;
                        case "5": poruka = StringResources.CommunicationSBCError; break;
                        case "6.1": poruka = StringResources.Overheating; break;
                        case "6.2": poruka = StringResources.Overheating; break;
                        case "6.3": poruka = StringResources.FansFailure; break;
                        case "6.4": poruka = StringResources.FansFailure; break;
                        case "6.5": poruka = StringResources.InternalCommunicationError; break;
                        // Code 8 also sets zabrana_cooling, and code 13 sets endVoltageReached.
                        // These flags are set as well as the message.
                        case "8": poruka = StringResources.Recovering; zabrana_cooling = true; break;
                        case "9": poruka = StringResources.SlaveNotResponding; break;
                        case "10": poruka = StringResources.LoadCurrentHigher; break;
                        case "11": poruka = StringResources.CommunicationSBCError; break;
                        case "12": poruka = StringResources.DischargeTimeOver; break;
                        case "13": poruka = StringResources.StringEndVoltageReached; endVoltageReached = true; break;
                        case "14": poruka = StringResources.CurrentProbeInverted; break;
                        case "15": poruka = StringResources.CurrentProbeInverted; break;
                        case "16":
                            poruka = StringResources.StringEndCapacityReached;
                            break;
                        case "17": poruka = StringResources.OpenConnectionError; break;
                        case "18": poruka = StringResources.CommunicationError; break;
                        case "19": poruka = StringResources.VoltageSenseConnectionError; break;
                        case "20": poruka = StringResources.CPMaxCurrentReached; break;
                        case "21": poruka = StringResources.Overvoltage; break;
                        case "22": poruka = StringResources.ControlBoardCommunicationError; break;
                        case "23":
                            poruka = StringResources.DetectedErrorOnSlave;
                            break;
                        default: poruka = ""; break;
                    }
                }
                // This check comes after the E switch so that an ES buffer ends as
                // EmergencyStopPressed.
                if (ulaz_buffera.StartsWith("ES"))
                    poruka = StringResources.EmergencyStopPressed;

                if (ulaz_buffera.StartsWith("OC"))
                    poruka = DataSetExport.getLocalizableString("OpenConnectionError");

            }
            else if (manuelno_zaustavljanje != "")
                poruka = manuelno_zaustavljanje;

            // Empty messages are dropped, and so is any message containing "AC". Anything else
            // goes to PrijaviGreskuCore through StartUITask.
            if (poruka != "" && !poruka.Contains("AC"))
                StartUITask(PrijaviGreskuCore, poruka);
        }

        /// <summary>
        /// This is async void, so callers cannot await it, and import exceptions are swallowed
        /// here. With Auto_limits set, normal startup continues through openFile_startTimer.
        /// Otherwise every panelTool control and the cell results are disabled, and
        /// timer_init_finish is set here, because openFile_startTimer is not reached.
        /// </summary>
        private async void openFile_blu(string configPath)
        {

            try
            {
                await ImportBLUFile(configPath, false);
            }
            catch { }

            if (testSettings.Auto_limits)
                openFile_startTimer();
            else
            {
                tsslBVR.Visible = false;
                foreach (var control in panelTool.Controls)
                    ((Control)control).Enabled = false;

                StartUITask(_disable_CellResults);
                timer_init_finish = true;
            }
        }

        /// <summary>
        /// The workbook is opened and read on a pool task. Progress is sent to the UI only when
        /// import is true. Both phases use a divider of 100, and the read phase adds 100 -
        /// progress_divider = 0, so a read-phase value of 40 is reported as 40. The four shared
        /// settings and result objects are replaced on the worker before the task returns. Item5
        /// holds the sample list at index 0 and the profile rows at index 1.
        /// </summary>
        internal async Task ImportBLUFile(string configPath, bool import)
        {
            try
            {
                var result = await Task<List<object>>.Factory.StartNew(() =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = currentCulture;

                    if (import)
                        this.StartUITask<bool, string>(_form_setProgressBar, true, DataSetExportLocalizable.ImportBLUFile);

                    int progress_divider = 100;


                    var include = new List<short>() { (short)DataSetExport.DataTablesEnum.TestSettingsBLU, (short)DataSetExport.DataTablesEnum.BLUProfile,
                        (short)DataSetExport.DataTablesEnum.BLU_Samples , (short)DataSetExport.DataTablesEnum.BLU_ChargeSamples};

                    XLWorkbook wb = TestEditor.UI.BLU_Transfer.OpenBLUFile(configPath, (s, pr) =>
                    {
                        if (import)
                            this.StartUITask<bool, string, int, int>(_form_setProgressBar, true, s, pr, progress_divider);
                    });

                    // The integer division gives whole kibibytes, so a 5000-byte file gives 4.
                    // This value is passed to ReadBLUDataSet.
                    long fileSizeInByte = new FileInfo(configPath).Length / 1024;

                    var result_t = DataSetImport.ReadBLUDataSet(wb, testSettings, test_info, test_settings, results, (s, pr) =>
                    {
                        if (import)
                            this.StartUITask<bool, string, int, int>(_form_setProgressBar, true, s, pr + (100 - progress_divider), progress_divider);
                    }, include, fileSizeInByte);

                    testSettings = result_t.Item1;
                    test_settings = result_t.Item2;
                    test_info = result_t.Item3;
                    results = result_t.Item4;

                    return result_t.Item5;
                });

                // openFile_new is scheduled only after the awaited read, so it sees the replaced
                // objects.
                this.StartUITask(openFile_new);

                if (import)
                { 
                    Task.Factory.StartNew(() => {
                        this.StartUITask<bool, object[]>(_form_setProgressBar, false, new object[]{0, false, testSettings.BluTotalCapacity, timeDivider(testSettings.Test_unit)});
                    });
                }
                    

                // The awaited result is cast back to the sample list and the profile rows. A cast
                // that fails gives null.
                ImportBLUSamples(result[0] as List<SampleBLU>, result[1] as List<string[]>);
                MarkActionTaken();

            }
            catch (OperationCanceledException)
            {

            }
            catch (Exception ex)
            {
                // Any other failure is logged, and its Data entries are shown as "Key: Value"
                // lines in a message box. The progress panel is hidden only for imports. A
                // cancellation, caught above, shows nothing.
                Utility.TryLog(ex, Severity.Error);

                var sb = new StringBuilder();

                foreach (DictionaryEntry item in ex.Data)
                    sb.AppendLine($"{item.Key}: {item.Value}");

                MessageBox.Show($"Data: {sb.ToString()}");

                if (import)
                    ProgressBarVisible(false, "");
            }
            finally
            {
                // This runs after success, cancellation or failure alike. The plot timer always
                // restarts for imports, and the save timer restarts only when periodic save is
                // allowed.
                if (import)
                {
                    timer_Plot.Start();
                    if (testSettings.Allow_periodic_save)
                        timer_Save.Start();
                }
            }
        }

        private void ProgressBarVisible(bool visible, string text)
        {
            // The panel is brought to the front before its visibility changes, so when shown it
            // sits above the other controls.
            panelReport.BringToFront();

            panelReport.Visible = visible;
            lblPanelReport.Text = text;
        }

        /// <summary>
        /// The current samples are replaced, not merged.
        /// </summary>
        internal void ImportBLUSamples(List<SampleBLU> samples, List<string[]> profileValues)
        {
            results.Blu_samples.Clear();
            results.Blu_samples.AddRange(samples);

            testSettings.ProfileValues = profileValues;

            // The third column of the first profile row becomes Test_value. The comma is turned
            // into a dot before an invariant parse, so "12,5" becomes 12.5. An empty profile
            // leaves Test_value unchanged.
            if (testSettings.ProfileValues.Count > 0)
                testSettings.Test_value = Convert.ToDouble(testSettings.ProfileValues[0][2].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);

            SetCorrectViewOfCPValues();
            exportBLUResult();
            toolStripControl1.setEnabled(true);
            this.StartUITask(_enable_BLUControlButtons, false, new List<string>() { "" });
            switchButton1.Visible = true;
            switchButton1.Value = true;
            SetStatusBarData();
            // Marking the results as updated makes FormClosing ask about saving.
            results.updated = true;
        }

        /// <summary>
        /// Reads the dataset stored at _path and replaces the four shared objects. It then fills
        /// the display, sets the monitoring layout and the window title, and finishes through
        /// openFile_startTimer.
        /// </summary>
        private void openFile_old()
        {
            var tuple = ImportDataSetFile.ReadDataSet(SaveOpenSettings.OpenResult(_path), testSettings, test_info, test_settings, results);
            testSettings = tuple.Item1;
            test_settings = tuple.Item2;
            test_info = tuple.Item3;
            results = tuple.Item4;

            showCellSamples();
            exportBLUResult();
            toolStripControl1.setEnabled(true);
            StartUITask(setMonitoringMode);

            Text = Path.GetFileNameWithoutExtension(_path);

            openFile_startTimer();
        }

        /// <summary>
        /// Expects the shared objects to be filled already, either by the stream constructor or by
        /// ImportBLUFile. Demo results get "DEMO " in front of the title.
        /// </summary>
        private void openFile_new()
        {
            showCellSamples();
            exportBLUResult();

            if (testSettings.Demo_version)
                Text = "DEMO " + Path.GetFileNameWithoutExtension(_path);
            else
                Text = Path.GetFileNameWithoutExtension(_path);

            openFile_startTimer();
        }

        private void openFile_startTimer()
        {
            this.StartUITask(_enable_BLUControlButtons, false, new List<string>() { "" });

            // The intercell voltage tab and its critical-value box are dropped when there are no
            // results of that type.
            if (!results.CheckResults(ResultTypeEnum.IntercellConnectionVoltage))
            {
                tbMain.TabPages.Remove(tbmVoltage);
                criticalValues1.gbHighestIntercell.Visible = false;
            }

            // Outside BVS mode, a file downloaded from the device without auto limits only
            // disables the cell results. Every other case starts the bvr_test timer.
            if (test_settings.Cell_voltage_monitoring_mode != "BVS")
            {
                if (testSettings.blu_downloaded_file && !testSettings.Auto_limits)
                    StartUITask(_disable_CellResults);
                else
                    _setTimerState(TimerType.bvr_test, TimerState.start);
            }

            // Setting this re-enables closing, which FormClosing ignores while it is false.
            timer_init_finish = true;
        }

        /// <summary>
        /// The result types are chosen by monitoring mode. Each type gets its own task on uiSch, so
        /// every chart and table update runs on the UI thread in queue order. A type is drawn when
        /// it has results, or when any IBAR test exists at all.
        /// </summary>
        internal void showCellSamples()
        {
            ResultTypeEnum[] ops;

            if (test_settings.Cell_voltage_monitoring_mode == "BVR")
                ops = new ResultTypeEnum[] { ResultTypeEnum.CellTemperature, ResultTypeEnum.CellVoltage, ResultTypeEnum.CellDensity };
            else if (test_settings.Cell_voltage_monitoring_mode == "IBAR")
                ops = new ResultTypeEnum[] { ResultTypeEnum.Resistance, ResultTypeEnum.Voltage, ResultTypeEnum.Temperature, ResultTypeEnum.Conductance };
            else
                ops = new ResultTypeEnum[] { ResultTypeEnum.CellTemperature, ResultTypeEnum.CellVoltage, ResultTypeEnum.IntercellConnectionVoltage, ResultTypeEnum.AmbientTemperature, ResultTypeEnum.AmbientTemperatureConn, ResultTypeEnum.CellDensity
                    ,ResultTypeEnum.Temperature};

            foreach (var type in ops)
            {
                Task.Factory.StartNew(() =>
                {
                    Thread.CurrentThread.CurrentCulture = currentCulture;

                    if (results.CheckResults(type) || results.IbarTests.Count > 0)
                    {
                        var series = results.getAllSeriesLine(type, false);
                        var iBARseries = results.GetAllLineIBARSeries(type, testSettings.AverageDeviation);


                        switch (type)
                        {
                            // Ambient temperature is in the list but has nothing to draw.
                            case ResultTypeEnum.AmbientTemperature:
                                break;
                            case ResultTypeEnum.CellVoltage:
                                // Results.Tests.Count - 1 selects the last test.
                                tabCellV.showCellSamples(results.Tests.Count - 1, series);
                                criticalValues1.dgvCriticalTableV.DataSource = results.getCriticalTable(type, testSettings, test_settings);

                                // CheckIncludedTab puts a tab back at a fixed position (0 to 4) if
                                // setTabPagesMode or openFile_startTimer removed it.
                                CheckIncludedTab(0, tbVoltage);
                                break;
                            case ResultTypeEnum.IntercellConnectionVoltage:
                                tabCellmV.showCellSamples(results.Tests.Count - 1, series);
                                criticalValues1.dgvCriticalTablemV.DataSource = results.getCriticalTable(type, testSettings, test_settings);
                                CheckIncludedTab(1, tbmVoltage);
                                break;
                            case ResultTypeEnum.CellTemperature:
                                tabCellT.showCellSamples(results.Tests.Count - 1, series);
                                ((DataGridView)criticalValues1.dgvCriticalTableT).DataSource = results.getCriticalTable(type, testSettings, test_settings);
                                CheckIncludedTab(2, tbTemperature);
                                break;
                            case ResultTypeEnum.AmbientTemperatureConn:
                                tabCellATC.showCellSamplesAmb(results.Tests.Count - 1);
                                CheckIncludedTab(3, tbACTemperature);
                                break;
                            case ResultTypeEnum.CellDensity:
                                tabCellDensity.showCellSamples(results.Tests.Count - 1, series);
                                CheckIncludedTab(4, tbDensity);
                                break;
                            case ResultTypeEnum.Voltage:
                                tabIBARVoltage.ShowIBARCellSamples(results.IbarTests, iBARseries);
                                tabIBARVoltage.SelectLastTest();

                                criticalValues1.dgvCriticalTableIbarV.DataSource = results.getCriticalTableIBAR(type, testSettings, test_settings);
                                break;
                            case ResultTypeEnum.Resistance:
                                tabIBARResistance.ShowIBARCellSamples(results.IbarTests, iBARseries);
                                tabIBARResistance.SelectLastTest();

                                criticalValues1.dgvCriticalTableIbarR.DataSource = results.getCriticalTableIBAR(type, testSettings, test_settings);
                                break;
                            case ResultTypeEnum.Conductance:
                                tabIBARConductance.ShowIBARCellSamples(results.IbarTests, iBARseries);
                                tabIBARConductance.SelectLastTest();

                                criticalValues1.dgvCriticalTableIbarG.DataSource = results.getCriticalTableIBAR(type, testSettings, test_settings);
                                break;
                            case ResultTypeEnum.Temperature:
                                tabIBARTemperature.ShowIBARCellSamples(results.IbarTests, iBARseries);
                                tabIBARTemperature.SelectLastTest();

                                criticalValues1.dgvCriticalTableIbarT.DataSource = results.getCriticalTableIBAR(type, testSettings, test_settings);
                                break;
                        }
                    }
                }, CancellationToken.None, TaskCreationOptions.None, uiSch);

            }
        }

        /// <summary>
        /// Redraws only the IBAR charts, on the calling thread. Conductance is drawn instead of
        /// resistance when MeasuresConductance is set. The critical tables are not refreshed.
        /// </summary>
        public void RefreshLineChart()
        {
            ResultTypeEnum[] types;

            if (testSettings.MeasuresConductance)
                types = new ResultTypeEnum[] { ResultTypeEnum.Voltage, ResultTypeEnum.Conductance, ResultTypeEnum.Temperature };
            else
                types = new ResultTypeEnum[] { ResultTypeEnum.Voltage, ResultTypeEnum.Resistance, ResultTypeEnum.Temperature };

            foreach (var type in types)
            {

                var iBARseries = results.GetAllLineIBARSeries(type, testSettings.AverageDeviation);

                switch (type)
                {
                    case ResultTypeEnum.Voltage:
                        tabIBARVoltage.ShowIBARCellSamples(results.IbarTests, iBARseries);
                        tabIBARVoltage.SelectLastTest();
                        break;
                    case ResultTypeEnum.Resistance:
                        tabIBARResistance.ShowIBARCellSamples(results.IbarTests, iBARseries);
                        tabIBARResistance.SelectLastTest();
                        break;
                    case ResultTypeEnum.Temperature:
                        tabIBARTemperature.ShowIBARCellSamples(results.IbarTests, iBARseries);
                        tabIBARTemperature.SelectLastTest();
                        break;
                    case ResultTypeEnum.Conductance:
                        tabIBARConductance.ShowIBARCellSamples(results.IbarTests, iBARseries);
                        tabIBARConductance.SelectLastTest();
                        break;
                }
            }
        }

        private void CheckIncludedTab(int index, TabPage tabPage)
        {
            // The tab is inserted only if it is missing, so repeated loads do not add it twice.
            if (!tbMain.TabPages.Contains(tabPage))
            {
                tbMain.TabPages.Insert(index, tabPage);
            }
        }

        private void exportBLUResult()
        {
            this.StartUITask(bluPanel1.setColors);
            bluPanel1.LoadPlotData();

            this.StartUITask(dischargeValues.setBLUViewer, this);

            // The later check wins. With no BLU samples and no charge values, the result is
            // discharge, not charge.
            var stringData = StringGraph.both;

            if (!results.BLU_SampleExists())
                stringData = StringGraph.charge;

            if (results.ChargeValues.Count == 0)
                stringData = StringGraph.discharge;

            this.StartUITask(bluPanel1._form_setStringGraph, stringData);

            // The discharge and BVS value panels get data only when matching samples exist.
            if (results.BLU_SampleExists())
                this.StartUITask(dischargeValues.updateValues, results.LastSample);

            if (results.BVS_SampleExists())
                this.StartUITask(bvsDischargeValues.updateValues, results.LastCurrentCharge, results.LastVoltageCharge);
        }
    }
}
