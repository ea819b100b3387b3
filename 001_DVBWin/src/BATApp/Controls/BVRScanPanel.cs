/*
 * Runs a battery tester device from a tabbed panel. The panel starts and stops live cell scans,
 * starts and stops a current (UI/CP) test, lists the tests stored on the device, and imports the
 * ticked ones into the main form's results, charts and critical-value tables. setParent must run
 * first: it binds the owning BATViewer, picks the download and import routines for the device type
 * and firmware, and hides tab pages that do not apply. Most operations stop the main form's timer,
 * show a busy state on the UI thread, call mainForm.uredjajBVR in a background task, then apply
 * results and restart the timer through continuations on uiSch. Locals captured by the lambdas,
 * such as comm_error and the downloaded strings, carry data from one step to the next, and the
 * steps run strictly in order. An exception whose message contains "Communication" leads to the
 * not-connected state; any other caught exception is dropped and the flow carries on as if the
 * call succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ZALRINIA.Aplikacija.BATApp.Resources;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using System.Text;
using ZALRINIA.Aplikacija.BATApp.TestPlan;
using DevComponents.DotNetBar.Controls;
using CommonLayer;
using CommonLayer.BVR;
using CommonLayer.DMA;
using System.Globalization;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    /// <summary>
    /// tabPanel za online i offline ocitavanje rezultata sa BVR-a.
    /// </summary>
    public partial class BVRScanPanel : UserControl
    {
        #region Polja

        /// <summary>
        /// Holds the task chain built by btnNewScan_Click and btnStartCurrent_Click. This class
        /// only assigns it and never waits on it, so a second click can start a new chain while an
        /// older one is still running.
        /// </summary>
        private Task commTask;
        /// <summary>
        /// A new source is created at the start of each scan or current test. Its token gates the
        /// device call and the final UI step of that chain. It is set to null after a successful
        /// start, so any code that wants the token must create a new source first.
        /// </summary>
        private CancellationTokenSource cancelSource;

        /// <summary>
        /// glavna forma aplikacije.
        /// </summary>
        BATViewer mainForm;
        /// <summary>
        /// Set to true by _form_BVRScanInProgress once a new scan has been added to the results.
        /// Cleared by _form_BVRConnectedNewScan whenever the panel returns to its idle, connected
        /// state. btnNewScan_Click reads it.
        /// </summary>
        private bool bvr_scan_started;

        /// <summary>
        /// deo bajtova ispred BVR-22 rezultata koji se salje niz naponski test
        /// </summary>
        private byte[] split_bytes = { 250, 251 };
        /// <summary>
        /// Copied from setParent's second argument. When true, the CP tab page is kept and imports
        /// parse results with the newer converters (toResultBVR_new, toResultBVR22). When false,
        /// the CP page is removed and toResultBVR_old is used.
        /// </summary>
        private bool _VoltageTempResults;

        /// <summary>
        /// A countdown to the next sample, shown in tbSampleRate. It is reset to
        /// testSettings.sample_rate_seconds by setParent and _form_BVRNewScanStarting, and it drops
        /// by half a second on each UpdateTestDuration call.
        /// </summary>
        public TimeSpan sampleRate;
        /// <summary>
        /// Chosen by setParent according to the device generation and invoked by
        /// btnDownloadLast_Click. It stays null until setParent has run.
        /// </summary>
        private FunctionDelegate _downloadDelegate;
        /// <summary>
        /// Chosen by setParent next to _downloadDelegate, so that the import routine always matches
        /// the layout of the rows the download routine put in dgvDownload.
        /// </summary>
        private FunctionDelegate _importDelegate;

        /// <summary>
        /// A re-entry guard for dgvDownload_CellValueChanged. That handler unticks other rows, and
        /// each untick raises the same event again; while this flag is set, those nested calls skip
        /// the unticking logic.
        /// </summary>
        private bool manual_change_value;

        /// <summary>
        /// Set to Cell by the constructor and by btnNewScan_Click, and to UI by
        /// btnStartCurrent_Click.
        /// </summary>
        public TestModeBVR CurrentTestMode { get; set; }

        /// <summary>
        /// Scheduler za rad UI na nit u kojoj je kreiran
        /// </summary>
        TaskScheduler uiSch = TaskScheduler.FromCurrentSynchronizationContext();

        #endregion

        /// <summary>
        /// Delegati sa povratnim vrednostima void i bez parametara koja sluze za ucitavanje rezutata preko UI-ja bez blokiranja.
        /// </summary>
        public delegate void FunctionDelegate();

        #region Konstruktor

        /// <summary>
        /// Builds the designer controls and starts in Cell mode. The panel is not usable until
        /// setParent supplies the main form.
        /// </summary>
        public BVRScanPanel()
        {
            InitializeComponent();
            CurrentTestMode = TestModeBVR.Cell;
        }

        /// <summary>
        /// Metoda koja formi BVRScanPanel postavlja instacu glavne forme BATViewer-a.
        /// </summary>
        public void setParent(Form parent, bool _vtresults)
        {
            // With `as`, a parent that is not a BATViewer gives null, and the very next line then
            // throws NullReferenceException. Every later method also dereferences mainForm.
            mainForm = parent as BATViewer;
            // The whole-second setting becomes a TimeSpan. For example, 90 becomes 00:01:30, and
            // UpdateSampleRate shows it as "00:01:30".
            sampleRate = new TimeSpan(0, 0, mainForm.testSettings.sample_rate_seconds);
            UpdateSampleRate(sampleRate);
            _VoltageTempResults = _vtresults;

            //vt rezultati ili samo cp
            if (!_vtresults)
            {
                tbBVRScan.TabPages.Remove(this.tbCPMode);
            }
            else
            {
                // The string graph shows charge only, unless a BLU sample already exists in the
                // results, in which case both curves are shown.
                var type = StringGraph.charge;
                if(mainForm.results.BLU_SampleExists())
                {
                    type = StringGraph.both;
                }
                mainForm.bluPanel1._form_setStringGraph(type);
                
                // setParent can run more than once, for example through _form_BVRConnectedNewScan,
                // and an earlier call may have removed the CP page. So the page is appended only
                // when it is missing, which avoids inserting it twice.
                if (!tbBVRScan.TabPages.Contains(this.tbCPMode))
                {
                    tbBVRScan.TabPages.Insert(tbBVRScan.TabPages.Count, this.tbCPMode);
                }
            }

            //BVR22
            if (mainForm.uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR22
                || (mainForm.uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR12
                    && Convert.ToDouble(mainForm.uredjajBVR.Tip.Fw_version, CultureInfo.InvariantCulture) >= 1.3))

            {
                // This branch is reached for BVR22, or for BVR12 whose Fw_version parses with the
                // invariant culture to 1.3 or more. Because of the ||, the version string is only
                // parsed for BVR12, and a non-numeric version throws FormatException here.
                _downloadDelegate = DownloadResultBVR22;
                _importDelegate = ImportSelectedResultsBVR22;

                //sakrivati i cp pocetni tab
                tbBVRScan.TabPages.Remove(this.tbCPMode);

                //offline mode
                if (mainForm.testSettings.TestModeBVR == TestModeBVR.Cell)
                {
                    // In Cell mode the manual-entry online page (tbOnlineMode) stays and the BVR22
                    // online scan page goes. Otherwise it is the other way round, so exactly one
                    // of the two online pages remains.
                    tbBVRScan.TabPages.Remove(this.tabPageOnlineScanBVR);
                }
                //online mode
                else
                {
                    tbBVRScan.TabPages.Remove(this.tbOnlineMode);
                }
            }
            //11.5
            else
            {
                // Other devices get the older download and import routines. These produce rows
                // whose scan column is "/" and whose names end in a 4-character test number.
                _downloadDelegate = DownloadResultBVR11;
                _importDelegate = ImportSelectedResults;

                //sakrivati tabPageOnlineScan
                tbBVRScan.TabPages.Remove(this.tabPageOnlineScanBVR);
            }

            //ponovo izabrati online stranicu: Mono ne prikazuje stranicu na mestu uklonjene izabrane
            tbBVRScan.SelectedIndex = -1;
            // Which page index 0 lands on depends on the removals above. The designer order is
            // online scan BVR, online, offline, CP. For BVR22 in Cell mode the pages left are
            // online and offline, so online is selected. For BVR22 in other modes the online scan
            // BVR page is selected. For older devices the online page is selected.
            tbBVRScan.SelectedIndex = 0;
        }

        #endregion

        #region Metode

        #region StartUITask

        /// <summary>
        /// Queues uiAction on uiSch and returns at once without waiting. The returned task is
        /// discarded, so an exception thrown by the action is never observed by the caller.
        /// </summary>
        private void StartUITask(Action uiAction)
        {

            Task.Factory.StartNew(() =>
                                  {
                                      uiAction();
                                  }, CancellationToken.None, TaskCreationOptions.None, uiSch);

        }

        /// <summary>
        /// The same as the parameterless overload, but the argument is captured in the closure when
        /// the call is made.
        /// </summary>
        private void StartUITask<T>(Action<T> uiAction, T parameter)
        {
            Task.Factory.StartNew(() =>
                {
                    uiAction(parameter);
                }, CancellationToken.None, TaskCreationOptions.None, uiSch);
        }

        /// <summary>
        /// Two-argument variant. This file uses it with _form_BVRConnectedNewScan, passing a
        /// throwaway Form and false.
        /// </summary>
        private void StartUITask<T1, T2>(Action<T1, T2> uiAction, T1 parameter1, T2 parameter2)
        {
            Task.Factory.StartNew(() =>
            {
                uiAction(parameter1, parameter2);
            }, CancellationToken.None, TaskCreationOptions.None, uiSch);
        }

        #endregion


        /// <summary>
        /// Metoda koja dodaje novi test u rezultate i prikazuje skeniranje u toku.
        /// </summary>
        private void _BVR_RunNewScan_Add()
        {

            // The new test takes the scan name that the device returned, ordinal Count + 1, and
            // the cell limits and cell count from the current test settings.
            TestBVR test = new TestBVR(mainForm.current_scan,
                                       mainForm.results.Tests.Count + 1, 1,
                                       mainForm.testSettings.Cell_min, mainForm.testSettings.Cell_max,
                                       (int)mainForm.testSettings.Cell_number);
            mainForm.results.AddTest(test);
            // The main form's skip counter is reset so that counting for the new test starts from
            // zero.
            mainForm.broj_preskocenih = 0;
            // Queued rather than called directly, so the status text and the scan views refresh
            // after the test has been added.
            StartUITask(_form_BVRScanInProgress);
        }

        /// <summary>
        /// Public, so that the main form can push live readings. It touches controls directly, so
        /// it must be called on the UI thread.
        /// </summary>
        public void _BVR_UpdateOnlineValues(string scan_number, string string_number, string cell_number, string _value)
        {
            tbCellVoltage.Text = _value;
            tbCellNo1.Text = cell_number;
            tbScanNo.Text = scan_number;
            tbStringNo.Text = string_number;
        }

        public void _BVR_UpdateCPValue(double _value)
        {
            // For example, 12.345 gives "12.3 A". The "0.0" pattern rounds to one decimal and uses
            // the current culture's decimal separator.
            tbCPValue.Text = string.Format("{0:0.0}", _value) + " A";
        }

        /// <summary>
        /// Each page whose Name differs from _except gets `enable`, and the named page gets the
        /// opposite. Callers pass "XX", which matches no page, when every page should get the same
        /// state.
        /// </summary>
        private void _form_enableTabPages(bool enable, string _except)
        {
            foreach (TabPage tab in this.tbBVRScan.TabPages)
            {
                if (tab.Name != _except)
                {
                    tab.Enabled = enable;
                }
                else
                {
                    tab.Enabled = !enable;
                }
            }
        }
        private void _form_BVRNewScanStarting()
        {
            // While a new scan is starting, only the online page stays usable. Every other page is
            // disabled, and the New Scan and BVR22 start buttons are disabled too.
            this.lblStatusBVR.Text = StringResources.BVRNotReady;
            this.lblStatusBVR2.Text = StringResources.NewScanStarting;
            _form_enableTabPages(false, tbOnlineMode.Name);
            this.btnNewScan.Enabled = false;

            btnStartBVR22.Enabled = false;
            // The sample-rate countdown is reset, so each new scan or current test starts from the
            // full interval.
            sampleRate = new TimeSpan(0, 0, mainForm.testSettings.sample_rate_seconds);
            UpdateSampleRate(sampleRate);
        }
        private void _form_BVRCPmodeInProgress()
        {
            this.lblStatusBVR.Text = StringResources.BVRTestReady;
            // BVR22 devices show the UI-mode text, and all other devices show the CP-mode text.
            this.lblStatusBVR2.Text = mainForm.uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR22 ? StringResources.BVRUIModeInProgress : StringResources.BVRCPModeInProgress;

            // Locks every page except CP, then enables the BVR22 online scan page again. On BVR22
            // the CP page has been removed, so this is the page that holds the stop button.
            _form_enableTabPages(false, this.tbCPMode.Name);
            this.tabPageOnlineScanBVR.Enabled = true;
            this.btnStartCP.Enabled = false;
            this.btnStopCP.Enabled = true;

            this.btnStopBVR22.Enabled = true;

        }

        private void _form_BVRScanInProgress()
        {
            // Marks a scan as running, so that btnNewScan_Click can tell a fresh start from a
            // restart.
            bvr_scan_started = true;
            this.btnEnd.Enabled = true;
            this.lblStatusBVR.Text = StringResources.BVRTestReady;
            // The status text uses the current test count. Since _BVR_RunNewScan_Add has just
            // added the test, that count is the number of the new scan.
            this.lblStatusBVR2.Text = StringResources.Scan + " " + mainForm.results.Tests.Count() + " " + StringResources.Inprogress;

            // Both the cell voltage and cell temperature views jump to the newest scan.
            mainForm.tabCellV.refreshScanView(navigationButton.last);
            mainForm.tabCellT.refreshScanView(navigationButton.last);
        }

        /// <summary>
        /// Called while a connection is being made. It switches the main form to the
        /// voltage/temperature tab set and empties the download grid, so no stale device list stays
        /// visible.
        /// </summary>
        public void _form_BVRConnecting()
        {
            mainForm.setTabPagesMode(TabCombinations.v_t);
            dgvDownload.Rows.Clear();
            if (!this.btnDownloadLast.Enabled)
            {
                this.btnDownloadLast.Enabled = true;

            }
            if (!this.btnGetNew.Enabled)
            {
                this.btnGetNew.Enabled = false;
            }

            this.lblStatusBVR.Text = StringResources.BVRConnecting;
        }

        /// <summary>
        /// Metoda koja se poziva na zavrsteku testnog plana ili testa.
        /// </summary>
        public void _form_BVRConnectedNewScan(Form _main, bool _value)
        {
            // The panel is bound to _main only while mainForm is still null. Later calls reuse the
            // existing binding and ignore both arguments.
            if (_main != new Form() && this.mainForm == null)
            {
                setParent(_main, _value);
            }

            // Returns the panel to the idle, connected state: the online status strip and the
            // device group are shown, and the manual group is hidden.
            mainForm.statusStripOffline.Visible = false;
            mainForm.statusStripOnline.Visible = true;
            bvr_scan_started = false;
            this.mainForm.gbBVR.Visible = true;
            this.mainForm.gbManual.Visible = false;
            this.mainForm.tsslBVR.Visible = true;
            this.lblStatusBVR.Text = StringResources.BVRConnected;
            this.lblStatusBVR2.Text = StringResources.StartNewScan;
            // Every tab page is enabled. Start buttons are enabled and stop and end buttons
            // disabled, so the only way forward is a new scan or a new current test.
            _form_enableTabPages(true, "XX");
            this.btnNewScan.Enabled = true;
            this.btnEnd.Enabled = false;

            this.btnStartCP.Enabled = true;
            this.btnStopCP.Enabled = false;

            this.btnStopBVR22.Enabled = false;
            this.btnStartBVR22.Enabled = true;

        }

        private void _form_BVRDownloadInProgress()
        {
            // The grid is disabled and its scrollbars hidden during a download, so the user cannot
            // tick rows while they are being added.
            this.dgvDownload.Enabled = false;
            this.dgvDownload.ScrollBars = ScrollBars.None;
            this.pbDownload.Visible = true;
            this.pbDownload.Text = StringResources.DownloadInProgress;

            // Only the offline page stays usable, and both download buttons are locked until
            // _form_BVRDownloadCompleted runs.
            _form_enableTabPages(false, this.tbOfflineMode.Name);
            this.btnDownloadLast.Enabled = false;
            this.btnGetNew.Enabled = false;
        }

        private void _form_BVRDownloadCompleted()
        {
            // Undoes _form_BVRDownloadInProgress, but enables only btnDownloadLast. btnGetNew
            // stays off until a row is ticked, see dgvDownload_CellValueChanged.
            this.dgvDownload.ScrollBars = ScrollBars.Both;
            this.pbDownload.Visible = false;
            this.btnDownloadLast.Enabled = true;

            _form_enableTabPages(true, "XX");
            this.dgvDownload.Enabled = true;
        }

        private void lblStatusBVR2_TextChanged(object sender, EventArgs e)
        {
            // label5 sits between the two status labels in the flow panel. It is shown only while
            // the second status text is not empty.
            if (lblStatusBVR2.Text != "")
                this.label5.Visible = true;
            else
                this.label5.Visible = false;
        }

        /// <summary>
        /// Colours the status text according to which resource string it holds, then mirrors the
        /// text to the main form's status strip. Every text change therefore also needs mainForm to
        /// be set.
        /// </summary>
        private void lblStatusBVR_TextChanged(object sender, EventArgs e)
        {
            if (this.lblStatusBVR.Text == StringResources.BVRNotConnected
                || this.lblStatusBVR.Text == StringResources.BVSNotConnected
                || this.lblStatusBVR.Text == StringResources.BVRNotReady)
            {
                // Not connected or not ready is shown in maroon.
                this.lblStatusBVR.ForeColor = Color.Maroon;
            }
            else if (this.lblStatusBVR.Text == StringResources.BVSConnecting
                || this.lblStatusBVR.Text == StringResources.BVRConnecting)
            {
                // Connecting is shown in steel blue.
                this.lblStatusBVR.ForeColor = Color.SteelBlue;
            }
            else if (this.lblStatusBVR.Text == StringResources.BVRConnected
                || this.lblStatusBVR.Text == StringResources.BVSConnected)
            {
                // Connected and idle is shown in dim gray.
                this.lblStatusBVR.ForeColor = Color.DimGray;
            }
            else
            {
                // Any other text, such as test ready or a custom status, is shown in dark green.
                this.lblStatusBVR.ForeColor = Color.DarkGreen;
            }
            mainForm.tsslBVR.Text = lblStatusBVR.Text;
        }
        private void btnNewScan_Click(object sender, EventArgs e)
        {
            // The panel is reset to idle before the start sequence. That reset also clears
            // bvr_scan_started, which the first task below reads.
            CurrentTestMode = TestModeBVR.Cell;
            _form_BVRConnectedNewScan(mainForm, true);
            // The periodic device timer is stopped, so it does not poll the device while the scan
            // is being started. Every path below restarts it in some state.
            mainForm._setTimerState(TimerType.bvr_test, TimerState.manual_stop);



            bool greska_komunikacije = false;
            mainForm.isImportingBVRResults = false;

            // Yes is the default, so the scan starts unless a prompt returns No.
            DialogResult dr = DialogResult.Yes;
            bool quest = false;
            bool _started = false;

            // A new token source per click. Canceling it in the first step skips both the device
            // call and the final step.
            cancelSource = new CancellationTokenSource();
            // Step one runs on uiSch because it may show a MessageBox and queues UI changes. The
            // device call that follows is not given uiSch, so it runs in the background.
            commTask = Task.Factory.StartNew(() =>
                {
                    if (bvr_scan_started == false)
                        quest = true;

                    if (!quest)
                    {
                        if (mainForm.results.GetResultByScanName(mainForm.current_scan).getLastCellNumber(ResultTypeEnum.CellVoltage) < mainForm.testSettings.Cell_number)
                        {
                            quest = true;
                            dr = MessageBox.Show(StringResources.VoltageScanUnfinishedStart, StringResources.UnfinishedVoltageScan, MessageBoxButtons.YesNo);
                        }

                        else if (mainForm.results.GetResultByScanName(mainForm.current_scan).getLastCellNumber(ResultTypeEnum.CellTemperature) < mainForm.testSettings.Cell_number)
                            dr = MessageBox.Show(StringResources.TemperatureScanUnfinishedStart, StringResources.UnfinishedTemperatureScan, MessageBoxButtons.YesNo);
                    }

                    // On Yes the starting state is queued. On No the token is canceled and the
                    // timer goes back to normal polling.
                    if (dr == DialogResult.Yes)
                    {
                        StartUITask(_form_BVRNewScanStarting);
                    }
                    else
                    {
                        cancelSource.Cancel();
                        mainForm._setTimerState(TimerType.bvr_test, TimerState.start);
                    }
                }, CancellationToken.None, TaskCreationOptions.None, uiSch).ContinueWith((t3) =>
                {
                    // Ask the device to start a scan with the current cell voltage, cell count,
                    // limits and string minimum. It returns the scan name and whether the scan
                    // really started.
                    try
                    {
                        TestSettings s = mainForm.testSettings;
                        Tuple<string, bool> pair = mainForm.uredjajBVR.StartNewScan(s.Cell_voltage, s.Cell_number, s.Cell_min, s.Cell_max, s.String_min);

                        // current_scan must be set before _BVR_RunNewScan_Add runs, because that
                        // method builds the new TestBVR from it.
                        mainForm.current_scan = pair.Item1;
                        _started = pair.Item2;

                    }
                    catch (Exception ex)
                    {
                        // Any exception here is counted as a communication failure. Unlike the
                        // other handlers in this file, the message is not checked.
                        greska_komunikacije = true;
                    }
                }, cancelSource.Token).ContinueWith((t) =>
                {
                    //da li je greska sa komunikacijom
                    if (greska_komunikacije == false)
                    {
                        //da li je zapocet test
                        if (_started == true)
                        {
                            // The device accepted the start: the test is added to the results and
                            // the in-progress state is shown.
                            _BVR_RunNewScan_Add();
                        }
                        else
                        {
                            // The device answered but did not start a scan, so the panel goes back
                            // to idle. The throwaway Form is ignored, because mainForm is already
                            // set.
                            StartUITask(_form_BVRConnectedNewScan, new Form(), false);
                        }
                        // The timer resumes normal test polling. cancelSource is dropped because
                        // this chain no longer needs it.
                        mainForm._setTimerState(TimerType.bvr_test, TimerState.start);
                        cancelSource = null;
                    }
                    else
                    {
                        //BVR nije spreman nakon greske komunikacije
                        StartUITask(mainForm._form_BVRNotConnected);
                        // After a communication failure the main form shows not-connected, and the
                        // timer switches to the no-test state.
                        mainForm._setTimerState(TimerType.bvr_noTest, TimerState.start);
                    }
                }, cancelSource.Token, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
        }
        
        /// <summary>
        /// Metoda koja vrsi ocitavanje iz UI izabranih testova i ubacuje rezultate u DataGridView dgvDownload
        /// </summary>
        private void ImportSelectedResults()
        {
            // Captured again here, because this method is the import routine for older devices and
            // its UI steps must run on the current UI thread.
            uiSch = TaskScheduler.FromCurrentSynchronizationContext();
            // The import uses the last 4 characters of a row's name as the test number sent to the
            // device. For example, a name ending in "0012" gives "0012".
            int index = 4;

            mainForm._setTimerState(TimerType.bvr_test, TimerState.manual_stop);
            bool comm_error = false;

            // The UI culture is captured here and later assigned as CurrentCulture on the threads
            // that parse results, so number and date parsing follow the UI language.
            CultureInfo currentCulture = CultureInfo.CurrentUICulture;

            string result_densCSV = "";
            string result_cpCurrent = "";
            string result_densTXT = "";

            List<DMAModel> dma_results_all = new List<DMAModel>();
            List<string[]> selected_tests = new List<string[]>();
            List<string[]> selected_results_all = new List<string[]>();

            mainForm.isImportingBVRResults = true;
            // Step one, on the UI thread, locks the panel and gathers the ticked rows. The grid
            // must be read on the UI thread, before the background step uses the list.
            Task.Factory.StartNew(() =>
            {
                this.pbDownload.Text = StringResources.ImportInprogress;
                this.pbDownload.Visible = true;
                this.dgvDownload.ScrollBars = ScrollBars.None;
                _form_enableTabPages(false, tbOfflineMode.Name);
                this.btnGetNew.Enabled = false;
                this.dgvDownload.Enabled = false;

                foreach (DataGridViewRow row in dgvDownload.Rows)
                {
                    // Column 0 is the tick box. Column 1 holds the row name, and column 4 holds
                    // the localized type that _BVRImportDownloaded compares against.
                    if (Convert.ToBoolean(row.Cells[0].Value))
                    {
                        string name = row.Cells[1].Value.ToString();
                        string type = row.Cells[4].Value.ToString();
                        selected_tests.Add(new string[] { name.Substring(name.Length - index), type });
                    }
                }
            }, CancellationToken.None, TaskCreationOptions.AttachedToParent, uiSch)
            .ContinueWith((t1) =>
                 {
                     try
                     {
                         // Step two has no scheduler argument, so it runs in the background. It
                         // fetches every selected test from the device in one pass.
                         Thread.CurrentThread.CurrentCulture = currentCulture;
                         //preuzimanje rezultata
                         Tuple<string,string,string,string,List<DMAModel>,List<string[]>> tupleResults = _BVRImportDownloaded(selected_tests);

                         result_densCSV = tupleResults.Item1;
                         result_densTXT = tupleResults.Item2;
                         result_cpCurrent = tupleResults.Item3;
                         dma_results_all = tupleResults.Item5;
                         selected_results_all=tupleResults.Item6;

                     }
                     catch (Exception e)
                     {
                         // Only messages that contain "Communication" set the flag. Any other
                         // failure leaves all results empty, and the UI step then finds nothing to
                         // apply.
                         if (e.Message.Contains("Communication"))
                         {
                             comm_error = true;
                         }
                     }
                 }, TaskContinuationOptions.AttachedToParent)
            .ContinueWith((t2) =>
            {
                // The UI step runs only if the earlier steps were neither faulted nor canceled. It
                // fills results, charts and tables from the strings that were downloaded.
                Thread.CurrentThread.CurrentCulture = currentCulture;
                //ako nema greske komunikacije
                if (comm_error == false)
                {

                    #region CPCurrent

                    if (result_cpCurrent != "")
                    {
                        // CP current samples replace the existing charge values entirely. Each
                        // sample is plotted at its time of day in seconds, so a sample at 01:00:30
                        // is drawn at x = 3630.
                        List<CurrentCharge> cp_rezultat = BVRImport.getCPCurrentValues(result_cpCurrent);
                        mainForm.bluPanel1.scatterClearData(true);
                        mainForm.results.ChargeValues.Clear();
                        for(int i=0;i<cp_rezultat.Count;i++)
                        {
                            mainForm.results.AddNewChargeValue(cp_rezultat[i]);
                            mainForm.bluPanel1.drawCP(cp_rezultat[i].CP_sampleTime.TimeOfDay.TotalSeconds, cp_rezultat[i].CP_current);
                        }
                    }

                    #endregion

                    #region Density

                    // _exists records whether a density test had to be put in front of existing
                    // tests. If so, every view indexed by test position is redrawn further below.
                    bool _exists = false;
                    if (result_densCSV != "" || result_densTXT != "")
                    {
                        // Density results go into a test named "0000". When there are no tests it
                        // is simply added, and when Tests[0] already has that name it is reused.
                        // Otherwise it is added with a shift, and the code then writes the density
                        // into Tests[0].
                        TestBVR _test = new TestBVR("0000", mainForm.results.Tests.Count + 1, 1,
                                                    mainForm.testSettings.Cell_min, mainForm.testSettings.Cell_max,
                                                    mainForm.testSettings.Module_number);

                        if (mainForm.results.Tests.Count == 0)
                        {
                            mainForm.results.AddTest(_test);
                        }
                        else if (mainForm.results.Tests[0].Scan_number != "0000")
                        {
                            _exists = true;
                            mainForm.results.AddTestWithShift(_test);
                        }

                        // CSV data is used when both CSV and TXT were downloaded, so only one
                        // density format is applied per import.
                        if (result_densCSV != "")
                            mainForm.results.Tests[0] = BVRImport.getDensityValuesCSV(result_densCSV, mainForm.testSettings, mainForm.results.Tests[0]);
                        else
                            mainForm.results.Tests[0] = BVRImport.getDensityValuesTXT(result_densTXT, mainForm.testSettings, mainForm.results.Tests[0]);

                        // Density import also fills cell temperatures, so the temperature table
                        // and chart are rebuilt even when nothing else changed.
                        DataTable dt_critical_temperature = mainForm.results.getCriticalTable(ResultTypeEnum.CellTemperature, mainForm.testSettings, mainForm.test_settings);
                        List<Series> temp_series = mainForm.results.getAllSeriesLine(ResultTypeEnum.CellTemperature);

                        mainForm.tabCellT.showCellSamples(
                            mainForm.results.Tests.Count - 1, temp_series);
                        mainForm.criticalValues1.dgvCriticalTableT.DataSource = dt_critical_temperature;

                        // After the shift, every result type that has data is redrawn, so the
                        // charts and critical tables line up with the new test positions.
                        if (_exists == true)
                        {
                            foreach (ResultTypeEnum res in new[]{
                                ResultTypeEnum.CellVoltage,
                                ResultTypeEnum.CellTemperature,
                                ResultTypeEnum.IntercellConnectionVoltage,
                                ResultTypeEnum.AmbientTemperature})
                            {
                                if (mainForm.results.CheckResults(res) == true)
                                {
                                    DataTable dt_critical = mainForm.results.getCriticalTable(res, mainForm.testSettings, mainForm.test_settings);
                                    List<Series> temp_series2 = mainForm.results.getAllSeriesLine(res);

                                    switch (res)
                                    {
                                        case ResultTypeEnum.CellVoltage:
                                            mainForm.tabCellV.showCellSamples(mainForm.results.Tests.Count - 1, temp_series2);
                                            mainForm.criticalValues1.dgvCriticalTableV.DataSource = dt_critical;
                                            mainForm.tabCellV.refreshScanView(navigationButton.last);
                                            break;
                                        case ResultTypeEnum.CellTemperature:
                                            mainForm.tabCellT.showCellSamples(mainForm.results.Tests.Count - 1, temp_series2);
                                            mainForm.criticalValues1.dgvCriticalTableT.DataSource = dt_critical;
                                            mainForm.tabCellT.refreshScanView(navigationButton.last);
                                            break;
                                        case ResultTypeEnum.IntercellConnectionVoltage:
                                            mainForm.tabCellmV.showCellSamples(mainForm.results.Tests.Count - 1, temp_series2);
                                            mainForm.criticalValues1.dgvCriticalTablemV.DataSource = dt_critical;
                                            mainForm.tabCellmV.refreshScanView(navigationButton.last);
                                            break;
                                        case ResultTypeEnum.CellDensity:
                                            mainForm.tabCellDensity.showCellSamples(mainForm.results.Tests.Count - 1, temp_series2);
                                            mainForm.tabCellDensity.refreshScanView(navigationButton.last);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                    }
                    #endregion

                    #region Results

                    //results voltage i temperature
                    if (selected_results_all.Count > 0)
                    {
                        // Each element of selected_results_all is a pair of voltage text and
                        // temperature text. The converter chosen by _VoltageTempResults turns the
                        // pairs into TestBVR objects.
                        List<TestBVR> tests_result = new List<TestBVR>();

                        //novi format rezultata 
                        if (_VoltageTempResults == true)
                            tests_result = BVRImport.toResultBVR_new(selected_results_all, mainForm.testSettings);
                        //stari rezultati
                        else
                            tests_result = BVRImport.toResultBVR_old(selected_results_all, mainForm.testSettings);

                        foreach (TestBVR test in tests_result)
                        {
                            // Imported tests are appended after any existing tests, and the skip
                            // counter is reset after each one.
                            mainForm.results.AddTest(test);
                            mainForm.broj_preskocenih = 0;
                        }

                        // The voltage table and chart are rebuilt for every import that yields
                        // results. Temperature is rebuilt only for the old format below.
                        DataTable dt_critical_voltage = mainForm.results.getCriticalTable(ResultTypeEnum.CellVoltage, mainForm.testSettings, mainForm.test_settings);
                        List<Series> dt_series_voltage = mainForm.results.getAllSeriesLine(ResultTypeEnum.CellVoltage);
                        mainForm.tabCellV.showCellSamples(mainForm.results.Tests.Count - 1, dt_series_voltage);
                        mainForm.criticalValues1.dgvCriticalTableV.DataSource = dt_critical_voltage;

                        if (this._VoltageTempResults == false)
                        {
                            DataTable dt_critical_temperature = mainForm.results.getCriticalTable(ResultTypeEnum.CellTemperature, mainForm.testSettings, mainForm.test_settings);
                            List<Series> dt_series_temprature = mainForm.results.getAllSeriesLine(ResultTypeEnum.CellTemperature);
                            mainForm.tabCellT.showCellSamples(mainForm.results.Tests.Count - 1, dt_series_temprature);
                            mainForm.criticalValues1.dgvCriticalTableT.DataSource = dt_critical_temperature;
                        }
                        else
                        {
                            DataTable dt_critical_ambtemp = mainForm.results.getCriticalTable(ResultTypeEnum.AmbientTemperature, mainForm.testSettings, mainForm.test_settings);
                            List<Series> dt_series_ambtemp = mainForm.results.getAllSeriesLine(ResultTypeEnum.AmbientTemperature);
                        }


                        // The scan views move to the newest scan only for result types that now
                        // hold data.
                        if (mainForm.results.CheckResults(ResultTypeEnum.CellVoltage) == true)
                        {
                            mainForm.tabCellV.refreshScanView(navigationButton.last);
                        }

                        if (mainForm.results.CheckResults(ResultTypeEnum.CellTemperature) == true)
                        {
                            mainForm.tabCellT.refreshScanView(navigationButton.last);
                        }
                    }
                    #endregion

                    #region Ukloni red
                    // Ticked rows are collected first and then removed from the highest index
                    // down, so removing a row does not shift the rows still to be removed. For
                    // example, ticks at 1 and 3 remove row 3, then row 1.
                    List<int> position = new List<int>();
                    for (int i = 0; i < this.dgvDownload.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dgvDownload.Rows[i].Cells[0].Value) == true)
                        {
                            position.Add(i);
                        }
                    }

                    for (int i = position.Count - 1; i >= 0; i--)
                    {
                        this.dgvDownload.Rows.RemoveAt(position[i]);
                    }

                    #endregion

                    #region Dezabiliranje check boks-ova
                    foreach (DataGridViewRow row in dgvDownload.Rows)
                    {
                        if (Convert.ToBoolean(row.Cells[0].Value) == true)
                        {
                            row.Cells[0].Value = false;
                        }
                    }

                    // All pages are enabled again, and btnGetNew is enabled only while rows remain
                    // that could still be imported.
                    _form_enableTabPages(true, "XX");
                    if (this.dgvDownload.Rows.Count > 0)
                    {
                        this.btnGetNew.Enabled = true;
                    }
                    else
                    {
                        this.btnGetNew.Enabled = false;
                    }
                    #endregion


                }
                // The grid and progress bar are restored on both the success and the
                // communication-error path.
                this.pbDownload.Visible = false;
                this.dgvDownload.ScrollBars = ScrollBars.Both;
                this.dgvDownload.Enabled = true;

                // The timer resumes normal polling, or switches to the no-test state after a
                // communication failure.
                if (comm_error == false)
                {
                    mainForm._setTimerState(TimerType.bvr_test, TimerState.start);
                }
                else
                {
                    StartUITask(mainForm._form_BVRNotConnected);
                    mainForm._setTimerState(TimerType.bvr_noTest, TimerState.start);
                }

            }, CancellationToken.None, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled, uiSch);
        }

        /// <summary>
        /// Metoda koja vrsi komandu za zaustavljanje testa i nakon poruke o uspesnosti akcije poziva odgovaruajucu formu
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Before stopping, the user is warned when the current scan is missing voltage cells
            // or, failing that, temperature cells. In this method the cell count is taken from
            // Module_number.
            DialogResult dr = DialogResult.Yes;
            bool QV = false;
            // getLastCellNumber below Module_number means voltage readings stopped short of the
            // last cell. QV then suppresses the temperature prompt, so at most one dialog appears.
            if (mainForm.results.GetResultByScanName(mainForm.current_scan).getLastCellNumber(ResultTypeEnum.CellVoltage) < mainForm.testSettings.Module_number)
            {
                QV = true;
                dr = MessageBox.Show(StringResources.VoltageScanUnfinishedEnd, StringResources.UnfinishedVoltageScan, MessageBoxButtons.YesNo);
            }

            else if (mainForm.results.GetResultByScanName(mainForm.current_scan).getLastCellNumber(ResultTypeEnum.CellTemperature) < mainForm.testSettings.Module_number
                && QV == false)
                dr = MessageBox.Show(StringResources.TemperatureScanUnfinishedEnd, StringResources.UnfinishedTemperatureScan, MessageBoxButtons.YesNo);

            // Answering No keeps the scan running and only restarts the timer.
            if (dr == DialogResult.Yes)
            {
                // The buttons are locked while the stop command is in flight, so it cannot be sent
                // twice.
                mainForm._setTimerState(TimerType.bvr_test, TimerState.manual_stop);
                this.btnNewScan.Enabled = false;
                this.btnEnd.Enabled = false;
                bool communication_error = false;

                // StopScan runs in a background task started from the click handler. Its outcome
                // is passed through communication_error, not through the task's state.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        this.mainForm.uredjajBVR.StopScan();
                    }
                    catch (Exception memo)
                    {
                        if (memo.Message.Contains("Communication"))
                        {
                            communication_error = true;
                        }
                    }
                }).ContinueWith((t) =>
                    {
                        if (communication_error == false)
                        {
                            // After a successful stop the panel returns to idle and normal polling
                            // resumes. After a communication failure only the timer is switched,
                            // to the no-test state.
                            StartUITask(_form_BVRConnectedNewScan, new Form(), false);
                            mainForm._setTimerState(TimerType.bvr_test, TimerState.start);
                        }
                        else
                        {
                            mainForm._setTimerState(TimerType.bvr_noTest, TimerState.start);
                        }
                    }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
            }
            else
            {
                mainForm._setTimerState(TimerType.bvr_test, TimerState.start);
            }
        }
        #region BVRDownload
        /// <summary>
        /// Metoda koja vrsi download rezultata sa BVR-22
        /// </summary>
        private void DownloadResultBVR22()
        {

            // Lists the tests stored on a BVR22 or newer BVR12 in four ordered steps: mark busy on
            // the UI thread, read voltage and command data in the background, add those rows on
            // the UI thread, read temperature and density in the background, add those rows, then
            // sort.
            mainForm._setTimerState(TimerType.bvr_test, TimerState.stop);
            // The grid is cleared first, so the listing shows only what the device reports now.
            dgvDownload.Rows.Clear();

            string voltage_tests = "";
            bool comm_error = false;
            List<byte[]> split_test_byte = new List<byte[]>();
            // Records the ids added from the voltage list, so the temperature list does not add a
            // second row for the same id.
            List<string> vec_prikazani = new List<string>();
            string temperature_tests = "";
            string density_tests = "";


            // The token from this source gates the final step. Nothing in this method cancels it.
            CancellationTokenSource cts = new CancellationTokenSource();
            CancellationToken ct = cts.Token;
            Task.Factory.StartNew(() =>
            {

                _form_BVRDownloadInProgress();

            }, CancellationToken.None, TaskCreationOptions.None, uiSch)
            .ContinueWith((t1) =>
            {
                try
                {
                    //preuzimanje voltage i cmd rezultata
                    Tuple<string, List<byte[]>> pair_temp = _BVRDownloadLastResultsV();
                    // In text mode Item1 holds the voltage list. In byte mode Item2 holds the
                    // delimiter-split byte pieces.
                    voltage_tests = pair_temp.Item1;
                    split_test_byte = pair_temp.Item2;

                }
                catch (Exception e)
                {
                    if (e.Message.Contains("Communication"))
                    {
                        comm_error = true;
                    }
                }
            }).ContinueWith((t2) =>
            {
                //ako nema greske ->pusni UI
                if (comm_error == false)
                {
                    //populacija dgv-a sa voltage testovima
                    #region Voltage

                    if (voltage_tests != "")
                    {
                        // _BVRDownloadLastResultsV has turned each "OK " into ">", so splitting on
                        // '>' yields one entry per test. Empty entries, such as the one before the
                        // first marker, are skipped.
                        List<string> lista_stringova = voltage_tests.Split('>').ToList();//svaki string je od jednog testa

                        for (int i = 0; i < lista_stringova.Count; i++)
                        {
                            if (lista_stringova[i] != "")
                            {
                                // Each entry is split on spaces: token 0 is the type letter plus
                                // the id, and token 1 is "day-month-year;hour:minute".
                                List<string> test_za_dgv = lista_stringova[i].Split(' ').ToList();

                                string type = "Voltage";//type

                                if (lista_stringova[i][0] == 'T')
                                    type = "Temperature";

                                // The type letter is dropped. Chars 1..3 of the rest give the scan
                                // number and chars 4 onward the string number, so "x01203" gives
                                // scan 12 and string 3. A failed TryParse leaves 0.
                                string temp = test_za_dgv[0].Substring(1);//scan i string
                                double broj_scana, broj_stringa;
                                double.TryParse(temp.Substring(1, 3), NumberStyles.Number, CultureInfo.InvariantCulture, out broj_scana);
                                double.TryParse(temp.Substring(4), NumberStyles.Number, CultureInfo.InvariantCulture, out broj_stringa);

                                //dodajem samo ako se ne ponavlja (dgv.row i residenje)
                                if (mainForm.results.getListOfScans().Contains(temp) == false)
                                {
                                    vec_prikazani.Add(temp);
                                    // The date part is read as day-month-year, and the DateTime is
                                    // built year first. int.Parse throws on malformed fields,
                                    // which faults this UI step.
                                    List<int> datum = test_za_dgv[1].Split(';')[0].Split('-').Select(int.Parse).ToList();
                                    List<int> vreme = test_za_dgv[1].Split(';')[1].Split(':').Select(int.Parse).ToList();
                                    DateTime dt = new DateTime(datum[2], datum[1], datum[0], vreme[0], vreme[1], 0);

                                    // Columns: tick, name, scan, string, type, date/time. Import
                                    // later takes the name's suffix back off as the test id.
                                    this.dgvDownload.Rows.Add(new object[] { false, StringResources.Test + temp, broj_scana.ToString(), broj_stringa.ToString(), type, dt });

                                }
                            }
                        }

                    }
                    #endregion



                    //populacija dgv-a sa CMD testovima
                    #region DMode

                    if (split_test_byte.Count > 0)
                    {
                        // Command (CMD) records are fixed 12-byte blocks in the first delimiter
                        // piece. A block is used only when it is full length and has more than two
                        // distinct byte values, which drops padding.
                        if (split_test_byte[0].Length != 0)
                        {
                            //lista delova od maksimalno 12 karaktera
                            List<byte[]> cmd_testovi = DataSetExport.Split(split_test_byte[0], 12).ToList();

                            for (int i = 0; i < cmd_testovi.Count; i++)
                            {
                                //napravi samo ako ima 12 bajtova 
                                if (cmd_testovi[i].Length == 12 && cmd_testovi[i].Distinct().Count() > 2)
                                {
                                    // Bytes 0..7 are the name as text: the last character gives
                                    // the mode, and the characters before it the id.
                                    byte[] temp_test_byte = new byte[8];

                                    temp_test_byte[0] = cmd_testovi[i][0];
                                    temp_test_byte[1] = cmd_testovi[i][1];
                                    temp_test_byte[2] = cmd_testovi[i][2];
                                    temp_test_byte[3] = cmd_testovi[i][3];
                                    temp_test_byte[4] = cmd_testovi[i][4];
                                    temp_test_byte[5] = cmd_testovi[i][5];
                                    temp_test_byte[6] = cmd_testovi[i][6];
                                    temp_test_byte[7] = cmd_testovi[i][7];

                                    string temp = Encoding.UTF8.GetString(temp_test_byte);

                                    string TestTip = "";
                                    // The mode letter is mapped to a display type. 'T' shares the
                                    // standard-mode label, and any other letter leaves the type
                                    // empty.
                                    switch (temp[temp.Length - 1])
                                    {
                                        case 'S':
                                            TestTip = StringResources.StandardMode;
                                            break;
                                        case 'U':
                                            TestTip = StringResources.UIMode;
                                            break;
                                        case 'D':
                                            TestTip = StringResources.DMAMode;
                                            break;
                                        case 'T':
                                            TestTip = StringResources.StandardMode;
                                            break;
                                        default:
                                            break;
                                    }

                                    // The mode letter is removed. The scan and string numbers are
                                    // then read from the id exactly as in the voltage list.
                                    temp = temp.Remove(temp.Length - 1, 1);

                                    double broj_scana, broj_stringa;
                                    double.TryParse(temp.Substring(1, 3), NumberStyles.Number, CultureInfo.InvariantCulture, out broj_scana);
                                    double.TryParse(temp.Substring(4), NumberStyles.Number, CultureInfo.InvariantCulture, out broj_stringa);

                                    // Bytes 8..9 and 10..11 are two big-endian 16-bit words. The
                                    // first packs date fields as year-1980 in bits 15..9, month in
                                    // bits 8..5 and day in bits 4..0, so low bits 0x0021 give
                                    // month 1, day 1.
                                    int a = (cmd_testovi[i][8] << 8) + cmd_testovi[i][9];
                                    int b = (cmd_testovi[i][10] << 8) + cmd_testovi[i][11];

                                    int year = ((a & 0xFE00) >> 9) + 1980;
                                    int month = (a & 0x01E0) >> 5;
                                    int day = (a & 0x1F);
                                    // The second word packs the hour in bits 15..11 and the minute
                                    // in bits 10..5. For example, 0x7BE0 gives 15:31. Bits 4..0
                                    // are ignored, so seconds are always 0.
                                    int hour = ((b & 0xF800) >> 11);
                                    int minute = (b & 0x07E0) >> 5;

                                    DateTime dt = DateTime.Now;
                                    try
                                    {
                                        // An impossible date, such as month 0, makes the DateTime
                                        // constructor throw. The empty catch then skips this row,
                                        // because the add is inside the try.
                                        dt = new DateTime(year, month, day, hour, minute, 0);
                                        this.dgvDownload.Rows.Add(new object[] { false, temp, broj_scana.ToString(), broj_stringa.ToString(), TestTip, dt });
                                    }
                                    catch { }


                                }

                            }
                        }
                    }

                    #endregion

                }
            }, uiSch).ContinueWith((t3) =>
                {
                    if (comm_error == false)
                    {
                        //preuzimanje rezultata na kraju
                        try
                        {
                            // Temperature text and density bytes are fetched only if the voltage
                            // read succeeded. A new communication failure sets the same flag.
                            Tuple<string, string, List<byte[]>> pair_temp = _BVRDownloadLastResultsTD();
                            temperature_tests = pair_temp.Item1;
                            density_tests = pair_temp.Item2;
                            split_test_byte = pair_temp.Item3;
                        }
                        catch (Exception e)
                        {
                            if (e.Message.Contains("Communication"))
                            {
                                comm_error = true;
                            }
                        }
                    }
                }).ContinueWith((t4) =>
                {
                    //ako nije komunikaciona greska
                    if (comm_error == false)
                    {
                        #region Temperature

                        if (temperature_tests != "")
                        {
                            // Same text layout as the voltage list. Rows are skipped when the id
                            // is already a loaded scan or was listed from the voltage data.
                            List<string> lista_stringova = temperature_tests.Split('>').ToList();//svaki string je od jednog testa

                            for (int i = 0; i < lista_stringova.Count; i++)
                            {
                                if (lista_stringova[i] != "")
                                {
                                    List<string> test_za_dgv = lista_stringova[i].Split(' ').ToList();

                                    string temp = test_za_dgv[0].Substring(1);
                                    double broj_scana, broj_stringa;
                                    double.TryParse(temp.Substring(1, 3), NumberStyles.Number, CultureInfo.InvariantCulture, out broj_scana);
                                    double.TryParse(temp.Substring(4), NumberStyles.Number, CultureInfo.InvariantCulture, out broj_stringa);

                                    //ako vec ne postoji u mainForm.results i u dgvDownload beleži se red sa serija temp
                                    if (mainForm.results.getListOfScans().Contains(temp) == false && vec_prikazani.Contains(temp) == false)
                                    {
                                        List<int> datum = test_za_dgv[1].Split(';')[0].Split('-').Select(int.Parse).ToList();
                                        List<int> vreme = test_za_dgv[1].Split(';')[1].Split(':').Select(int.Parse).ToList();
                                        DateTime dt = new DateTime(datum[2], datum[1], datum[0], vreme[0], vreme[1], 0);

                                        this.dgvDownload.Rows.Add(new object[] { false, temp,
                                                                             broj_scana.ToString(), broj_stringa.ToString(), StringResources.Temperature, dt });
                                    }
                                }
                            }
                        }
                        #endregion

                        #region Density

                        // The density listing is decoded from bytes and split on 'D'. Piece 0 is a
                        // header whose text says whether the device stores CSV or TXT files.
                        bool csv_format = false;
                        bool txt_format = false;
                        List<string> lista_gustina = density_tests.Split('D').ToList();

                        if (lista_gustina.Count > 0)
                        {
                            if (lista_gustina[0].ToUpper().Contains("CSV"))
                                csv_format = true;
                            else if (lista_gustina[0].ToUpper().Contains("TXT"))
                                txt_format = true;

                            for (int i = 1; i < lista_gustina.Count; i++)
                            {
                                // In each later piece, chars 0..3 are the test id and chars 4..6
                                // the file extension. A piece shorter than 7 chars throws
                                // ArgumentOutOfRangeException here.
                                string temp = lista_gustina[i].Substring(0, 4);
                                string temp2 = lista_gustina[i].Substring(4, 3).ToUpper();

                                string type = StringResources.DensityTXT;
                                double broj_scana, broj_stringa;
                                double.TryParse(temp.Substring(1, 3), NumberStyles.Number, CultureInfo.InvariantCulture, out broj_scana);
                                // temp has only 4 chars, so Substring(4) is empty and the string
                                // number parses as 0.
                                double.TryParse(temp.Substring(4), NumberStyles.Number, CultureInfo.InvariantCulture, out broj_stringa);

                                //ako je csv dodati CSV tip
                                if (temp2.Contains("CSV"))
                                {
                                    type = StringResources.DensityCSV;
                                }

                                DateTime dt = DateTime.MinValue;
                                try
                                {
                                    // Chars 7..10 hold the same packed date and time words as the
                                    // command records. The text was decoded with Latin-1, so each
                                    // char keeps its byte value and the shifts work on the raw
                                    // bytes.
                                    int data1 = (lista_gustina[i][7] << 8) + lista_gustina[i][8];
                                    int data2 = (lista_gustina[i][9] << 8) + lista_gustina[i][10];


                                    int year = ((data1 & 0xFE00) >> 9) + 1980;
                                    int month = (data1 & 0x01E0) >> 5;
                                    int day = (data1 & 0x1F);
                                    int hour = ((data2 & 0xF800) >> 11);
                                    int minute = (data2 & 0x07E0) >> 5;

                                    dt = new DateTime(year, month, day, hour, minute, 0);
                                }
                                catch { }


                                //logika distribucije converzije i ispisa
                                if (csv_format == true && type == StringResources.DensityCSV)
                                {
                                    this.dgvDownload.Rows.Add(new object[] { false, StringResources.Test + temp,
                                                                         broj_scana.ToString(), broj_stringa.ToString(), type,dt });
                                }
                                else if (txt_format == true && type == StringResources.DensityTXT)
                                {
                                    this.dgvDownload.Rows.Add(new object[] { false, StringResources.Test + temp,
                                                                         broj_scana.ToString(), broj_stringa.ToString(), type ,dt});
                                }
                                else if (csv_format == false && txt_format == false)
                                {
                                    this.dgvDownload.Rows.Add(new object[] { false, StringResources.Test + temp,
                                                                         broj_scana.ToString(), broj_stringa.ToString(),  type,dt });
                                }
                            }
                        }
                        #endregion
                    }
                    //sorttiranje po datumu
                    this.dgvDownload.Columns[5].ValueType = typeof(DateTime);
                    this.dgvDownload.Columns[5].DefaultCellStyle.Format = "MM/dd/yyyy HH:mm:ss";
                    this.dgvDownload.Sort(this.dgvDownload.Columns[5], ListSortDirection.Descending);

                    // Controls are released, and the timer restarts in the state that matches the
                    // result.
                    _form_BVRDownloadCompleted();
                    if (comm_error == true)
                    {
                        //BVR nije spreman nakon greske komunikacije
                        StartUITask(mainForm._form_BVRNotConnected);
                        mainForm._setTimerState(TimerType.bvr_noTest, TimerState.start);
                    }
                    else
                    {
                        mainForm._setTimerState(TimerType.bvr_test, TimerState.start);
                    }
                }, ct, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
        }

        /// <summary>
        /// Metoda koja vrsi download rezultata sa BVR-a
        /// </summary>
        private void DownloadResultBVR11()
        {

            // Lists stored tests for older devices. The steps and their order are the same as in
            // DownloadResultBVR22, but ids carry no string number, and pattern records are 9 bytes
            // long.
            mainForm._setTimerState(TimerType.bvr_test, TimerState.manual_stop);
            dgvDownload.Rows.Clear();


            string voltage_tests = "";
            bool comm_error = false;
            List<byte[]> split_test_byte = new List<byte[]>();
            List<string> vec_prikazani = new List<string>();
            string temperature_tests = "";
            string density_tests = "";


            CancellationTokenSource cts = new CancellationTokenSource();
            CancellationToken ct = cts.Token;
            Task.Factory.StartNew(() =>
                {
                    _form_BVRDownloadInProgress();

                }, CancellationToken.None, TaskCreationOptions.None, uiSch)
           .ContinueWith((t1) =>
            {
                try
                {
                    //preuzimanje voltage i cmd rezultata
                    Tuple<string, List<byte[]>> pair_temp = _BVRDownloadLastResultsV();
                    voltage_tests = pair_temp.Item1;
                    split_test_byte = pair_temp.Item2;

                }
                catch (Exception e)
                {
                    if (e.Message.Contains("Communication"))
                    {
                        comm_error = true;
                    }
                }
            }).ContinueWith((t2) =>
            {
                //ako nema greske ->pusni UI
                if (comm_error == false)
                {
                    //populacija dgv-a sa voltage testovima
                    #region Voltage

                    if (voltage_tests != "")
                    {
                        List<string> lista_stringova = voltage_tests.Split('>').ToList();//svaki string je od jednog testa

                        for (int i = 0; i < lista_stringova.Count; i++)
                        {
                            if (lista_stringova[i] != "")
                            {
                                List<string> test_za_dgv = lista_stringova[i].Split(' ').ToList();

                                string type = "Voltage";//type

                                if (lista_stringova[i][0] == 'T')
                                    type = "Temperature";

                                // Older ids are a plain test number, so the whole id is parsed as
                                // the number, and the scan column shows "/".
                                string temp = test_za_dgv[0].Substring(1);//scan i string
                                double broj_scana;
                                double.TryParse(temp, NumberStyles.Number, CultureInfo.InvariantCulture, out broj_scana);

                                //dodajem samo ako se ne ponavlja (dgv.row i residenje)
                                if (mainForm.results.getListOfScans().Contains(temp) == false)
                                {
                                    vec_prikazani.Add(temp);
                                    List<int> datum = test_za_dgv[1].Split(';')[0].Split('-').Select(int.Parse).ToList();
                                    List<int> vreme = test_za_dgv[1].Split(';')[1].Split(':').Select(int.Parse).ToList();
                                    DateTime dt = new DateTime(datum[2], datum[1], datum[0], vreme[0], vreme[1], 0);

                                    this.dgvDownload.Rows.Add(new object[] { false, StringResources.Test + temp,
                                                                                  "/", broj_scana.ToString(), type, dt });

                                }
                            }
                        }

                    }
                    #endregion

                    //populacija dgv-a sa temp i voltage patern testovima
                    #region Voltage/Ambient

                    if (split_test_byte.Count > 1)
                    {

                        if (split_test_byte[0].Length > 0)
                        {
                            // Each 9-byte record is laid out as: byte 0 type letter ('T'
                            // temperature, 'C' CP current, anything else voltage), bytes 1..4 test
                            // number text, bytes 5..8 the packed date and time words.
                            List<byte[]> patern_testovi = DataSetExport.Split(split_test_byte[0], 9).ToList();

                            for (int i = 0; i < patern_testovi.Count; i++)
                            {
                                //napravi samo ako ima 9 bajtova i ako ima bar 2 razlicita
                                try
                                {
                                    if (patern_testovi[i].Length == 9 && patern_testovi[i].Distinct().Count() > 2)
                                    {
                                        string test = Encoding.UTF8.GetString(patern_testovi[i]);


                                        byte[] wtf_byte = new byte[4];
                                        string type = StringResources.Voltage;

                                        if (Convert.ToChar(patern_testovi[i][0]) == 'T')
                                        {
                                            type = StringResources.Temperature;
                                        }
                                        if (Convert.ToChar(patern_testovi[i][0]) == 'C')
                                        {
                                            type = StringResources.CPCurrentA;
                                        }

                                        wtf_byte[0] = patern_testovi[i][1];
                                        wtf_byte[1] = patern_testovi[i][2];
                                        wtf_byte[2] = patern_testovi[i][3];
                                        wtf_byte[3] = patern_testovi[i][4];
                                        string temp = Encoding.UTF8.GetString(wtf_byte);


                                        int a = (patern_testovi[i][5] << 8) + patern_testovi[i][6];
                                        int b = (patern_testovi[i][7] << 8) + patern_testovi[i][8];

                                        double broj_scana;
                                        // A record whose number text does not parse is skipped. An
                                        // invalid packed date skips it too, through the empty
                                        // catch.
                                        if (double.TryParse(temp, NumberStyles.Number, CultureInfo.InvariantCulture, out broj_scana))
                                        {
                                            int year = ((a & 0xFE00) >> 9) + 1980;
                                            int month = (a & 0x01E0) >> 5;
                                            int day = (a & 0x1F);
                                            int hour = ((b & 0xF800) >> 11);
                                            int minute = (b & 0x07E0) >> 5;

                                            DateTime dt = DateTime.Now;

                                            try
                                            {
                                                dt = new DateTime(year, month, day, hour, minute, 0);

                                                this.dgvDownload.Rows.Add(new object[] { false, StringResources.Test + temp,
                                                                                             "/", broj_scana.ToString(),  type, dt });
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                catch (Exception)
                                {

                                    throw;
                                }
                            }
                        }
                    }
                    #endregion

                }
            }, uiSch).ContinueWith((t3) =>
                {
                    //ako nema greske ->pusni UI
                    if (comm_error == false)
                    {
                        //preuzimanje rezultata na kraju
                        try
                        {
                            // The temperature and density read replaces split_test_byte, so the
                            // density fallback below reads from the density pieces, not the
                            // pattern pieces.
                            Tuple<string, string, List<byte[]>> pair_temp = _BVRDownloadLastResultsTD();
                            temperature_tests = pair_temp.Item1;
                            density_tests = pair_temp.Item2;
                            split_test_byte = pair_temp.Item3;
                        }
                        catch (Exception e)
                        {
                            if (e.Message.Contains("Communication"))
                            {
                                comm_error = true;
                            }
                        }
                    }
                }).ContinueWith((t4) =>
                {
                    //ako nije komunikaciona greska
                    if (comm_error == false)
                    {
                        #region Temperature

                        if (temperature_tests != "")
                        {
                            List<string> lista_stringova = temperature_tests.Split('>').ToList();//svaki string je od jednog testa

                            for (int i = 0; i < lista_stringova.Count; i++)
                            {
                                if (lista_stringova[i] != "")
                                {
                                    List<string> test_za_dgv = lista_stringova[i].Split(' ').ToList();

                                    string temp = test_za_dgv[0].Substring(1);
                                    double broj_scana;
                                    double.TryParse(temp, NumberStyles.Number, CultureInfo.InvariantCulture, out broj_scana);

                                    //ako vec ne postoji u mainForm.results i u dgvDownload beleži se red sa serija temp
                                    if (mainForm.results.getListOfScans().Contains(temp) == false && vec_prikazani.Contains(temp) == false)
                                    {
                                        List<int> datum = test_za_dgv[1].Split(';')[0].Split('-').Select(int.Parse).ToList();
                                        List<int> vreme = test_za_dgv[1].Split(';')[1].Split(':').Select(int.Parse).ToList();
                                        DateTime dt = new DateTime(datum[2], datum[1], datum[0], vreme[0], vreme[1], 0);

                                        this.dgvDownload.Rows.Add(new object[] { false, StringResources.Test + temp,
                                                                                     "/", broj_scana.ToString(), StringResources.Temperature, dt });
                                    }
                                }
                            }
                        }
                        #endregion

                        #region Density
                        bool csv_format = false;
                        bool txt_format = false;
                        // Same density layout as in DownloadResultBVR22, but the whole 4-char id
                        // is parsed as the test number.
                        List<string> lista_gustina = density_tests.Split('D').ToList();

                        if (lista_gustina.Count > 0)
                        {
                            if (lista_gustina[0].ToUpper().Contains("CSV"))
                                csv_format = true;
                            else if (lista_gustina[0].ToUpper().Contains("TXT"))
                                txt_format = true;

                            for (int i = 1; i < lista_gustina.Count; i++)
                            {
                                string temp = lista_gustina[i].Substring(0, 4);
                                string temp2 = lista_gustina[i].Substring(4, 3).ToUpper();

                                string type = StringResources.DensityTXT;
                                double broj_scana;
                                double.TryParse(temp, NumberStyles.Number, CultureInfo.InvariantCulture, out broj_scana);

                                //ako je csv dodati CSV tip
                                if (temp2.Contains("CSV"))
                                {
                                    type = StringResources.DensityCSV;
                                }

                                DateTime dt = DateTime.MinValue;
                                try
                                {

                                    int data1 = (lista_gustina[i][7] << 8) + lista_gustina[i][8];
                                    int data2 = (lista_gustina[i][9] << 8) + lista_gustina[i][10];

                                    int year = ((data1 & 0xFE00) >> 9) + 1980;
                                    int month = (data1 & 0x01E0) >> 5;
                                    int day = (data1 & 0x1F);
                                    int hour = ((data2 & 0xF800) >> 11);
                                    int minute = (data2 & 0x07E0) >> 5;

                                    dt = new DateTime(year, month, day, hour, minute, 0);
                                }
                                catch
                                {
                                    int data1_orig = (split_test_byte[0][8] << 8) + split_test_byte[0][9];
                                    int data2_orig = (split_test_byte[0][10] << 8) + split_test_byte[0][11];

                                    int year = ((data1_orig & 0xFE00) >> 9) + 1980;
                                    int month = (data1_orig & 0x01E0) >> 5;
                                    int day = (data1_orig & 0x1F);
                                    int hour = ((data2_orig & 0xF800) >> 11);
                                    int minute = (data2_orig & 0x07E0) >> 5;

                                    dt = new DateTime(year, month, day, hour, minute, 0);
                                }


                                //logika distribucije converzije i ispisa
                                if (csv_format == true && type == StringResources.DensityCSV)
                                {
                                    this.dgvDownload.Rows.Add(new object[] { false, StringResources.Test + temp,
                                                                         "/", broj_scana.ToString(),  type, dt });
                                }
                                else if (txt_format == true && type == StringResources.DensityTXT)
                                {
                                    this.dgvDownload.Rows.Add(new object[] { false, StringResources.Test + temp,
                                                                         "/", broj_scana.ToString(), type, dt });
                                }
                                else if (csv_format == false && txt_format == false)
                                {
                                    this.dgvDownload.Rows.Add(new object[] { false, StringResources.Test + temp,
                                                                         "/", broj_scana.ToString(),  type, dt });
                                }
                            }
                        }
                        #endregion
                    }
                    //sorttiranje po datumu
                    this.dgvDownload.Columns[5].ValueType = typeof(DateTime);
                    this.dgvDownload.Columns[5].DefaultCellStyle.Format = "MM/dd/yyyy HH:mm:ss";
                    this.dgvDownload.Sort(this.dgvDownload.Columns[5], ListSortDirection.Descending);

                    _form_BVRDownloadCompleted();

                    int rowCount = dgvDownload.Rows.Count;
                    if (comm_error == true)
                    {
                        //BVR nije spreman nakon greske komunikacije
                        StartUITask(mainForm._form_BVRNotConnected);
                        mainForm._setTimerState(TimerType.bvr_noTest, TimerState.start);
                    }
                    else
                    {
                        mainForm._setTimerState(TimerType.bvr_test, TimerState.start);
                    }
                }, ct, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
        }


        /// <summary>
        /// metoda za preuzimanje rezultata sa BVR-a prvo voltage pa onda CMD.
        /// </summary>
        internal Tuple<string, List<byte[]>> _BVRDownloadLastResultsV()
        {
            // Reads the voltage listing. Text-mode devices fill Item1 and byte-mode devices fill
            // Item2, so callers check both.
            string temp = "";
            List<byte[]> temp2 = new List<byte[]>();

            // The receive buffer is cleared, so the read below does not pick up bytes from an
            // earlier command.
            mainForm.uredjajBVR.ResetBufferByte();
            if (mainForm.uredjajBVR.New_Byte_Results == false)
            {
                // In text mode each "OK " reply prefix becomes a '>' separator and the "END"
                // terminator is removed. The callers split the result on '>'.
                temp = mainForm.uredjajBVR.getVoltageTests().Replace("OK ", ">").Replace("END", "");
            }
            else
            {
                // The newer devices are asked for their file-name list and older ones for the
                // voltage list. The version check works exactly as in setParent.
                if (mainForm.uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR22
                    || (mainForm.uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR12
                        && Convert.ToDouble(mainForm.uredjajBVR.Tip.Fw_version, CultureInfo.InvariantCulture) >= 1.3))
                    mainForm.uredjajBVR.GetFilesName();
                else
                    mainForm.uredjajBVR.getVoltageTestsByte();

                //ocitaj voltage rezultate
                Thread.Sleep(200);
                // One read after a fixed 200 ms pause. Bytes that arrive later are not part of
                // this result.
                var nesto = mainForm.uredjajBVR.readBufferByte();
                // The bytes are cut into pieces at the two split_bytes markers. Piece 0 holds the
                // listing that the callers parse.
                temp2 = DataSetExport.SplitByDelimeter(split_bytes[0], split_bytes[1], nesto).ToList();
            }
            return new Tuple<string, List<byte[]>>(temp, temp2);
        }

        /// <summary>
        /// Citanje rezultata struje
        /// </summary>
        private List<byte[]> _BVRDownloadLastResultsCP()
        {

            // Polls the device for stored current-test data until a delimiter appears or a limit
            // runs out. No method in this class calls it.
            List<byte[]> temp2 = new List<byte[]>();

            mainForm.uredjajBVR.ResetBufferByte();
            mainForm.uredjajBVR.ResetBufferByte();
            mainForm.uredjajBVR.getCurrentTestsByte();

            List<byte> current_bytes = new List<byte>();
            bool petlja = true;

            int broj_iteracija_bez_bajtova = 0;
            int broj_iteracija_bez_testa = 0;
            // Each non-null read resets both counters, appends the bytes and re-splits the whole
            // buffer. More than one piece means a delimiter has arrived, and the loop ends.
            do
            {

                byte[] data_byte = mainForm.uredjajBVR.readBufferByte();
                if (data_byte != null)
                {
                    broj_iteracija_bez_bajtova = 0;
                    broj_iteracija_bez_testa = 0;
                    current_bytes.AddRange(data_byte);
                    temp2 = DataSetExport.SplitByDelimeter(split_bytes[0], split_bytes[1], current_bytes.ToArray()).ToList();
                    if (temp2.Count > 1)
                    {
                        petlja = false;
                    }
                }

                // If no byte has ever arrived, the loop gives up after 1000 empty reads.
                if (current_bytes.Count == 0)
                {
                    broj_iteracija_bez_bajtova = broj_iteracija_bez_bajtova + 1;
                    if (broj_iteracija_bez_bajtova > 1000)
                    {
                        petlja = false;
                    }
                }

                else if (temp2.Count == 1 && data_byte == null)
                {
                    broj_iteracija_bez_testa = broj_iteracija_bez_testa + 1;
                    if (broj_iteracija_bez_testa > 99999)
                    {
                        petlja = false;
                    }
                }
            } while (petlja == true);

            return temp2;
        }

        /// <summary>
        /// metoda za preuzimanje rezultata sa BVR-a prvo temperature pa onda density.
        /// </summary>
        private Tuple<string, string, List<byte[]>> _BVRDownloadLastResultsTD()
        {
            // Returns the temperature text (only for text-mode devices without ambient
            // temperature), the density listing decoded as text, and the raw density pieces.
            string temp = "";
            string temp2 = "";
            List<byte[]> temp3 = new List<byte[]>();
            if (mainForm.uredjajBVR.HasAmbientalTemperature == false)
            {
                if (mainForm.uredjajBVR.New_Byte_Results == false)
                {
                    //ocitaj temperature rezultate
                    temp = mainForm.uredjajBVR.getTemperatureTests().Replace("OK ", ">").Replace("END", "");
                }
                else
                {
                    temp = "";
                }
            }


            //ocitaj density rezultate
            temp3 = new List<byte[]>();
            mainForm.uredjajBVR.ResetBufferByte();
            mainForm.uredjajBVR.ResetBufferByte();
            // Asks for the density listing, then polls it with the same delimiter and read-limit
            // rules as _BVRDownloadLastResultsCP.
            mainForm.uredjajBVR.getDensityTestsByte();

            List<byte> density_bytes = new List<byte>();
            bool petlja = true;

            int broj_iteracija_bez_bajtova = 0;
            int broj_iteracija_bez_testa = 0;
            do
            {

                byte[] data_byte = mainForm.uredjajBVR.readBufferByte();
                if (data_byte != null)
                {
                    broj_iteracija_bez_bajtova = 0;
                    broj_iteracija_bez_testa = 0;
                    density_bytes.AddRange(data_byte);
                    temp3 = DataSetExport.SplitByDelimeter(split_bytes[0], split_bytes[1], density_bytes.ToArray()).ToList();
                    if (temp3.Count > 1)
                    {
                        petlja = false;
                    }
                }

                if (density_bytes.Count == 0)
                {
                    broj_iteracija_bez_bajtova = broj_iteracija_bez_bajtova + 1;
                    if (broj_iteracija_bez_bajtova > 1000)
                    {
                        petlja = false;
                    }
                }

                else if (temp3.Count == 1 && data_byte == null)
                {
                    broj_iteracija_bez_testa = broj_iteracija_bez_testa + 1;
                    if (broj_iteracija_bez_testa > 99999)
                    {
                        petlja = false;
                    }
                }
            } while (petlja == true);

            // Piece 0 is decoded only when a delimiter was seen. Otherwise temp2 stays empty, and
            // splitting it on 'D' yields just a header, so no density rows are added.
            if (temp3.Count > 1)
            {
                if (temp3[0].Length != 0)
                {
                    // Code page 28591 is ISO-8859-1, which maps every byte to the char of the same
                    // value. The callers rely on this to rebuild the packed date words from chars.
                    temp2 = Encoding.GetEncoding(28591).GetString(temp3[0]);
                }
            }

            return new Tuple<string, string, List<byte[]>>(temp, temp2 , temp3);
        }

        /// <summary>
        /// metoda za preuzimanje izabranih rezultata sa BVR-a u matricu string-ova koji su u UI
        /// </summary>
        /// <param name="selected_tests">set testova koji se ocitavaju[test number, type]</param>
        private Tuple<string, string, string, string, List<DMAModel>, List<string[]>> _BVRImportDownloaded(List<string[]> selected_tests)
        {
            // Fetches each selected test by id. The localized type decides which device call is
            // made and which output field receives the result.
            mainForm.uredjajBVR.ResetBufferByte();
            List<string[]> results_all = new List<string[]>();
            string result_densCSV = "";
            string result_densTXT = "";
            DMAModel dma_test = new DMAModel();
            string result_cpCurrent = "";
            string result_stringVoltage = "";
            List<DMAModel> dma_list = new List<DMAModel>();

            // Density and CP results keep only the last test of their kind, because each one
            // overwrites a single string. Voltage and temperature results accumulate in
            // results_all.
            for (int i = 0; i < selected_tests.Count; i++)
            {
                string voltage_test = "";
                string temperature_test = "";
                // The buffer is cleared before each request, so one test's reply does not spill
                // into the next.
                mainForm.uredjajBVR.ClearBuffer();

                // This check stands apart from the else-if chain below, so a CP current row is
                // fetched here and then matches none of the later branches.
                if (selected_tests[i][1] == DataSetExport.getLocalizableString("CPCurrentA"))
                    result_cpCurrent = mainForm.uredjajBVR.getTestCPCurrent(selected_tests[i][0]);

                if (selected_tests[i][1] == DataSetExport.getLocalizableString("Voltage"))
                {
                    //ovde je TipUredjajaEnum za 11.5 - čita rezultate direktno iz TE reda pursots sa potrebnim parametrima
                    voltage_test = mainForm.uredjajBVR.getTestVoltage(selected_tests[i][0]);

                }

                else if (selected_tests[i][1] == DataSetExport.getLocalizableString("Temperature"))
                {
                    //ovde je TipUredjajaEnum za 11.5 - čita rezultate direktno iz TE reda pursots sa potrebnim parametrima
                    temperature_test = mainForm.uredjajBVR.getTestTemperature(selected_tests[i][0]);
                }
                else if (selected_tests[i][1] == DataSetExport.getLocalizableString("DensityTXT"))
                { 
                    result_densTXT = mainForm.uredjajBVR.getTestDensity(selected_tests[i][0]);
                }
                else if (selected_tests[i][1] == DataSetExport.getLocalizableString("DensityCSV"))
                    result_densCSV = mainForm.uredjajBVR.getTestDensity(selected_tests[i][0]);
                else if (selected_tests[i][1] == DataSetExport.getLocalizableString("CellMode"))
                {
                    // Cell mode and standard mode results come through GetResultData and are
                    // treated as voltage text.
                    voltage_test = mainForm.uredjajBVR.GetResultData(selected_tests[i][0]);
                }
                else if (selected_tests[i][1] == DataSetExport.getLocalizableString("StandardMode"))
                {
                    //ovde je TipUredjajaEnum za 12.0 - čita rezultate direktno iz TE reda pursots sa potrebnim parametrima
                    voltage_test = mainForm.uredjajBVR.GetResultData(selected_tests[i][0]);

                }
                else if (selected_tests[i][1] == DataSetExport.getLocalizableString("UIMode"))
                {
                    //ovde je TipUredjajaEnum za 12.0 - čita rezultate direktno iz TE reda pursots sa potrebnim parametrima
                    result_stringVoltage = result_cpCurrent = mainForm.uredjajBVR.GetResultData(selected_tests[i][0]);

                }

                else if (selected_tests[i][1] == DataSetExport.getLocalizableString("DMAMode"))
                {
                    //ovde je TipUredjajaEnum za 12.0 - čita rezultate direktno iz TE reda pursots sa potrebnim parametrima
                    dma_test = mainForm.uredjajBVR.GetDMAData(selected_tests[i][0]);
                    // DMA tests are kept only when they contain at least one cell result.
                    if (dma_test.CellResults.Count > 0)
                        dma_list.Add(dma_test);
                }

                // A pair is added when either side has text. The other side stays empty, because a
                // test fills only one of the two.
                if (voltage_test != "" || temperature_test != "")
                {
                    results_all.Add(new string[] { voltage_test, temperature_test });
                }
            }

            return new Tuple<string, string,string,string, List<DMAModel>, List<string[]>>(result_densCSV,result_densTXT,result_cpCurrent,result_stringVoltage, dma_list, results_all);
        }
        #endregion

        /// <summary>
        /// Metoda koja vrsi preuzimanje rezultata sa BVR-a.
        /// </summary>
        private void btnDownloadLast_Click(object sender, EventArgs e)
        {
            // Runs DownloadResultBVR22 or DownloadResultBVR11 as chosen by setParent. The delegate
            // is null until setParent has run.
            _downloadDelegate.Invoke();
        }
        /// <summary>
        /// Metoda koja vrsi preuzimanje izabranih rezultata sa BVR-a.
        /// </summary>
        private void btnGetNew_Click(object sender, EventArgs e)
        {
            // Runs the import routine that matches the download routine, so the row-name suffix
            // lengths agree.
            _importDelegate.Invoke();
        }

        /// <summary>
        /// Omogucava filtriranje 
        /// </summary>
        private void dgvDownload_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // btnGetNew follows the ticks: it is on while at least one row is ticked.
            this.btnGetNew.Enabled = false;
            foreach (DataGridViewRow row in dgvDownload.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].Value) == true)
                {
                    this.btnGetNew.Enabled = true;
                }
            }

            // Ovo je dodato, da bi se sprečila mogućnost da se istovremeno uđe u petlju za run-time promenu i u petlju za manualnu promenu vrednosti. 
            if (!manual_change_value)
            {
                // Runs only when the current cell is a tick box that has just been ticked. It
                // unticks every other ticked density row and every other ticked CP or UI-mode row.
                if ((sender as DataGridView).CurrentCell is DataGridViewCheckBoxCell && Convert.ToBoolean(((sender as DataGridView).CurrentCell as DataGridViewCheckBoxCell).Value))
                {
                    // Ticked density rows (CSV or TXT) other than the current row will be
                    // unticked, so one import applies at most one density file.
                    List<DataGridViewRow> rows = dgvDownload.Rows.Cast<DataGridViewRow>()
                                           .Where(r => Convert.ToBoolean(r.Cells[0].Value) && (Convert.ToString(r.Cells[4].Value) == StringResources.DensityCSV || Convert.ToString(r.Cells[4].Value) == StringResources.DensityTXT)).ToList();

                    // The same for CP current and UI-mode rows. The import keeps only one current
                    // result, so at most one such row stays ticked.
                    List<DataGridViewRow> rows2 = dgvDownload.Rows.Cast<DataGridViewRow>()
                                           .Where(r => Convert.ToBoolean(r.Cells[0].Value) && (Convert.ToString(r.Cells[4].Value) == StringResources.CPCurrentA || Convert.ToString(r.Cells[4].Value) == StringResources.UIMode)).ToList();
                    // Unticking a row fires this event again. The flag makes those nested calls
                    // only update btnGetNew, and it is cleared once the unticking is done.
                    manual_change_value = true;
                    foreach (DataGridViewRow row in rows)
                    {

                        if (row != (sender as DataGridView).CurrentRow)
                        {
                            manual_change_value = true;
                            row.Cells[0].Value = false;
                        }

                    }

                    foreach (DataGridViewRow row in rows2)
                    {
                        if (row != (sender as DataGridView).CurrentRow)
                        {
                            manual_change_value = true;
                            row.Cells[0].Value = false;
                        }
                    }
                    manual_change_value = false;
                }
            }
        }

        private void dgvDownload_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A tick-box click normally stays in edit mode until the cell loses focus. Committing
            // here makes CellValueChanged fire as soon as the box is clicked.
            dgvDownload.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        private void btnStartCurrent_Click(object sender, EventArgs e)
        {
            CurrentTestMode = TestModeBVR.UI;
            // The main form decides whether the start may go ahead, for example by saving unsaved
            // results first. If it returns false, nothing is started.
            if (!mainForm.SaveBVRResultAfterStart())
            {
                return;
            }
            mainForm._setTimerState(TimerType.bvr_test, TimerState.manual_stop);
            mainForm.isImportingBVRResults = false;
            bool greska_komunikacije = false;

            cancelSource = new CancellationTokenSource();
            // The duration display is reset to 00:00:00. This call also reshows the sample
            // countdown and starts counting it down.
            UpdateTestDuration(new TimeSpan(0, 0, 0));
            commTask = Task.Factory.StartNew(() =>
            {
                // This step already runs on uiSch and only queues the starting state. The queued
                // UI change may run after the device call below has begun.
                StartUITask(_form_BVRNewScanStarting);
            }, CancellationToken.None, TaskCreationOptions.None, uiSch).ContinueWith((t3) =>
                {
                    try
                    {
                        TestSettings s = mainForm.testSettings;
                        // Starts the current test with the configured CP range. Any exception
                        // counts as a communication failure.
                        mainForm.uredjajBVR.StartNewScanCP(s.cp_range);

                    }
                    catch (Exception ex)
                    {
                        greska_komunikacije = true;
                    }
                }, cancelSource.Token).ContinueWith((t) =>
                    {
                        // The in-progress state is queued even after a communication failure. The
                        // timer is then set to no-test, not to the CP test state.
                        StartUITask(_form_BVRCPmodeInProgress);
                        //da li je greska sa komunikacijom
                        if (greska_komunikacije == false)
                        {
                            cancelSource = null;
                            mainForm._setTimerState(TimerType.bvr_cpTest, TimerState.start);
                        }
                        else
                        {
                            //BVR nije spreman nakon greske komunikacije
                            mainForm._setTimerState(TimerType.bvr_noTest, TimerState.start);
                        }
                    }, cancelSource.Token, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);

        }


        private void btnStopCP_Click(object sender, EventArgs e)
        {
            // The sample counter used for capacity calculation is reset, so the next current test
            // computes capacity from its own samples only.
            mainForm.results.ResetSampleNuberForCapacityCalculation();

            bool communication_error = false;
            mainForm._setTimerState(TimerType.bvr_cpTest, TimerState.manual_stop);
            // This task is given uiSch, so the buttons are disabled and StopScan is called on the
            // UI thread.
            Task.Factory.StartNew(() =>
            {
                this.btnStopCP.Enabled = false;
                this.btnStopBVR22.Enabled = false;
                try
                {
                    this.mainForm.uredjajBVR.StopScan();
                }
                catch (Exception memo)
                {
                    if (memo.Message.Contains("Communication"))
                    {
                        communication_error = true;
                    }
                }

            }, CancellationToken.None, TaskCreationOptions.None, uiSch).ContinueWith((t) =>
                  {
                      // After a successful stop, normal polling resumes and the panel returns to
                      // idle.
                      if (communication_error == false)
                      {
                          mainForm._setTimerState(TimerType.bvr_test, TimerState.start);
                          StartUITask(_form_BVRConnectedNewScan, new Form(), false);
                      }
                      else
                      {
                          //BVR nije spreman nakon greske komunikacije
                          mainForm._setTimerState(TimerType.bvr_noTest, TimerState.start);
                      }
                  }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);

            // This check runs right after the stop is scheduled, not after it finishes. With
            // sample rates of one second or less, the main form removes repeated identical
            // samples.
            if (mainForm.testSettings.sample_rate_seconds <= 1)
            {
                mainForm.RemoveMultipleIdenticalSamples();
            }

        }

        /// <summary>
        /// Apdejtovanje stringCurrent polja.
        /// </summary>
        public void UpdateStringCurrent(double value)
        {
            // Uses the current culture's default formatting, so 12.5 may appear as "12,5" under a
            // culture that uses a comma.
            tbStringCurrent.Text = value.ToString();
        }
        public void UpdateCapacity(double value)
        {
            tbCapacity.Text = value.ToString();
        }

        /// <summary>
        /// Apdejtovanje stringVoltage polja.
        /// </summary>
        public void UpdateStringVoltage(double value)
        {
            tbStringVoltage.Text = value.ToString();
        }

        /// <summary>
        /// Apdejtovanje test duration polja.
        /// </summary>
        public void UpdateTestDuration(TimeSpan time)
        {
            // Shows hours, minutes and seconds with two digits each, so 1 h 2 min 5 s gives
            // "01:02:05". The Days part is not shown: 25 hours displays as "01:00:00".
            tbTestDuration.Text = string.Format("{0}:{1}:{2}", time.Hours.ToString("00"), time.Minutes.ToString("00"), time.Seconds.ToString("00"));
            // The countdown is shown before it is decremented.
            UpdateSampleRate(sampleRate);
            // Each call removes 500 ms until the value turns negative, then resets it. For a 5 s
            // interval: 5.0, 4.5, … 0.0, then -0.5 (Milliseconds is -500), then back to 5 s.
            sampleRate = sampleRate.Milliseconds >= 0 ? sampleRate.Add(new TimeSpan(0, 0, 0, 0, -500)) : new TimeSpan(0, 0, mainForm.testSettings.sample_rate_seconds);
        }

        public void UpdateSampleRate(TimeSpan sampleRate)
        {
            // Shows the countdown with the same hh:mm:ss format as the duration. A value of -0.5 s
            // therefore displays as "00:00:00".
            tbSampleRate.Text = string.Format("{0}:{1}:{2}", sampleRate.Hours.ToString("00"), sampleRate.Minutes.ToString("00"), sampleRate.Seconds.ToString("00"));
        }
        #region BVRImport

        /// <summary>
        /// Metoda koja vrsi ocitavanje iz UI izabranih testova i ubacuje rezultate u DataGridView dgvDownload
        /// </summary>
        private void ImportSelectedResultsBVR22()
        {
            // The import for newer devices follows ImportSelectedResults, and adds string voltage,
            // the BVR22 converters and DMA results.
            uiSch = TaskScheduler.FromCurrentSynchronizationContext();
            // Newer rows end in a 6-character id, while density rows still end in a 4-character
            // id.
            int index = 6;

            mainForm._setTimerState(TimerType.bvr_test, TimerState.stop);
            bool comm_error = false;

            CultureInfo currentCulture = CultureInfo.CurrentUICulture;

            string result_densCSV = "";
            string result_cpCurrent = "";
            string result_stringVoltage = "";
            string result_densTXT = "";
            List<DMAModel> dma_results_all = new List<DMAModel>();
            List<string[]> selected_tests = new List<string[]>();

            List<string[]> selected_results_all = new List<string[]>();

            mainForm.isImportingBVRResults = true;

            Task.Factory.StartNew(() =>
            {
                this.pbDownload.Text = StringResources.ImportInprogress;
                this.pbDownload.Visible = true;
                this.dgvDownload.ScrollBars = ScrollBars.None;
                _form_enableTabPages(false, tbOfflineMode.Name);
                this.btnGetNew.Enabled = false;
                this.dgvDownload.Enabled = false;

                //izabrani reze koji se ocitavaju
                foreach (DataGridViewRow row in dgvDownload.Rows)
                {

                    if (Convert.ToBoolean(row.Cells[0].Value))
                    {
                        //poslednjih 6 karaktera (4 za gustinu)
                        string name = row.Cells[1].Value.ToString();
                        string type = row.Cells[4].Value.ToString();
                        // Density rows take their last 4 characters and all other rows their last
                        // 6, matching the ids that DownloadResultBVR22 wrote into the row names.
                        int len = (type == StringResources.DensityCSV || type == StringResources.DensityTXT) ? 4 : index;

                        selected_tests.Add(new string[] { name.Substring(name.Length - len), type });
                    }
                }
            }, CancellationToken.None, TaskCreationOptions.AttachedToParent, uiSch)
            .ContinueWith((t1) =>
            {
                try
                {
                    Thread.CurrentThread.CurrentCulture = currentCulture;
                    //preuzimanje rezultata
                    Tuple<string, string, string,string, List<DMAModel>, List<string[]>> tupleResults = _BVRImportDownloaded(selected_tests);

                    result_densCSV = tupleResults.Item1;
                    result_densTXT = tupleResults.Item2;
                    result_cpCurrent = tupleResults.Item3;
                    result_stringVoltage = tupleResults.Item4;
                    dma_results_all = tupleResults.Item5;
                    selected_results_all = tupleResults.Item6;

                }
                catch (Exception e)
                {
                    if (e.Message.Contains("Communication"))
                    {
                        comm_error = true;
                    }
                }
            }, TaskContinuationOptions.AttachedToParent)
            .ContinueWith((t2) =>
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
                //ako nema greske komunikacije
                if (comm_error == false)
                {

                    #region CP
                    bool _exists = false;
                    if (result_cpCurrent != "")
                    {
                        // CP current is parsed with the BVR22 parser and replaces the existing
                        // charge values entirely.
                        List<CurrentCharge> cp_rezultat = BVRImport.getCPCurrentValuesBVR22(result_cpCurrent);
                        mainForm.bluPanel1.scatterClearData(true);
                        mainForm.results.ChargeValues.Clear();
                        cp_rezultat.ForEach(x => mainForm.results.AddNewChargeValue(x));                        
                    }

                    if (result_stringVoltage != "")
                    {
                        // String voltage replaces the existing voltage values entirely. The plot
                        // is cleared before both series are refilled.
                        List<VoltageCharge> vp_rezultat = BVRImport.getVoltageValues(result_stringVoltage);
                        mainForm.bluPanel1.scatterClearData(true);
                        mainForm.results.VoltageValues.Clear();
                        vp_rezultat.ForEach(x => mainForm.results.AddNewVoltageValue(x));
                    }

                    // Reloads the plot from the stored values, whether or not either series
                    // changed.
                    mainForm.bluPanel1.LoadPlotData();

                    #endregion

                    #region Density
                    if (result_densCSV != "" || result_densTXT != "")
                    {
                        // Density handling is the same as in ImportSelectedResults: a test named
                        // "0000" is reused or created, and the density data is written into
                        // Tests[0].
                        TestBVR _test = new TestBVR("0000", mainForm.results.Tests.Count + 1, 1,
                                                    mainForm.testSettings.Cell_min, mainForm.testSettings.Cell_max,
                                                    mainForm.testSettings.Module_number);

                        if (mainForm.results.Tests.Count == 0)
                        {
                            mainForm.results.AddTest(_test);
                        }
                        else if (mainForm.results.Tests[0].Scan_number != "0000")
                        {
                            _exists = true;
                            mainForm.results.AddTestWithShift(_test);
                        }


                        if (result_densCSV != "")
                            mainForm.results.Tests[0] = BVRImport.getDensityValuesCSV(result_densCSV, mainForm.testSettings, mainForm.results.Tests[0]);
                        else
                            mainForm.results.Tests[0] = BVRImport.getDensityValuesTXT(result_densTXT, mainForm.testSettings, mainForm.results.Tests[0]);

                        DataTable dt_critical_temperature = mainForm.results.getCriticalTable(ResultTypeEnum.CellTemperature, mainForm.testSettings, mainForm.test_settings);
                        List<Series> temp_series = mainForm.results.getAllSeriesLine(ResultTypeEnum.CellTemperature);

                        mainForm.tabCellT.showCellSamples(
                            mainForm.results.Tests.Count - 1, temp_series);
                        mainForm.criticalValues1.dgvCriticalTableT.DataSource = dt_critical_temperature;

                        if (_exists == true)
                        {
                            foreach (ResultTypeEnum res in new[]{
                                ResultTypeEnum.CellVoltage,
                                ResultTypeEnum.CellTemperature,
                                ResultTypeEnum.IntercellConnectionVoltage,
                                ResultTypeEnum.AmbientTemperature})
                            {
                                if (mainForm.results.CheckResults(res) == true)
                                {
                                    DataTable dt_critical = mainForm.results.getCriticalTable(res, mainForm.testSettings, mainForm.test_settings);
                                    List<Series> temp_series2 = mainForm.results.getAllSeriesLine(res);

                                    switch (res)
                                    {
                                        case ResultTypeEnum.CellVoltage:
                                            mainForm.tabCellV.showCellSamples(mainForm.results.Tests.Count - 1, temp_series2);
                                            mainForm.criticalValues1.dgvCriticalTableV.DataSource = dt_critical;
                                            mainForm.tabCellV.refreshScanView(navigationButton.last);
                                            break;
                                        case ResultTypeEnum.CellTemperature:
                                            mainForm.tabCellT.showCellSamples(mainForm.results.Tests.Count - 1, temp_series2);
                                            mainForm.criticalValues1.dgvCriticalTableT.DataSource = dt_critical;
                                            mainForm.tabCellT.refreshScanView(navigationButton.last);
                                            break;
                                        case ResultTypeEnum.IntercellConnectionVoltage:
                                            mainForm.tabCellmV.showCellSamples(mainForm.results.Tests.Count - 1, temp_series2);
                                            mainForm.criticalValues1.dgvCriticalTablemV.DataSource = dt_critical;
                                            mainForm.tabCellmV.refreshScanView(navigationButton.last);
                                            break;
                                        case ResultTypeEnum.CellDensity:
                                            mainForm.tabCellDensity.showCellSamples(mainForm.results.Tests.Count - 1, temp_series2);
                                            mainForm.tabCellDensity.refreshScanView(navigationButton.last);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                    }
                    #endregion

                    #region Results

                    //results voltage i temperature
                    if (selected_results_all.Count > 0)
                    {
                        List<TestBVR> tests_result = new List<TestBVR>();

                        //novi format rezultata 
                        if (_VoltageTempResults == true)
                            tests_result = BVRImport.toResultBVR22(selected_results_all, mainForm.testSettings);
                        //stari rezultati
                        else
                            tests_result = BVRImport.toResultBVR_old(selected_results_all, mainForm.testSettings);

                        foreach (TestBVR test in tests_result)
                        {
                            mainForm.results.AddTest(test);
                            mainForm.broj_preskocenih = 0;
                        }

                        // Views are refreshed only when the converter produced at least one test.
                        // Temperature views are refreshed only for the newer format.
                        if (tests_result.Count != 0)
                        {
                            mainForm.tabCellV.showCellSamples(
                            mainForm.results.Tests.Count - 1,
                            mainForm.results.getAllSeriesLine(ResultTypeEnum.CellVoltage));
                            mainForm.criticalValues1.dgvCriticalTableV.DataSource = mainForm.results.getCriticalTable(ResultTypeEnum.CellVoltage, mainForm.testSettings, mainForm.test_settings);

                            if (_VoltageTempResults == true)
                            {
                                mainForm.criticalValues1.dgvCriticalTableT.DataSource = mainForm.results.getCriticalTable(ResultTypeEnum.CellTemperature, mainForm.testSettings, mainForm.test_settings);
                                mainForm.tabCellT.showCellSamples(
                                    mainForm.results.Tests.Count - 1,
                                    mainForm.results.getAllSeriesLine(ResultTypeEnum.CellTemperature));

                            }


                            if (mainForm.results.CheckResults(ResultTypeEnum.CellVoltage) == true)
                            {
                                mainForm.tabCellV.refreshScanView(navigationButton.last);
                            }

                            if (mainForm.results.CheckResults(ResultTypeEnum.CellTemperature) == true)
                            {
                                mainForm.tabCellT.refreshScanView(navigationButton.last);
                            }
                        }
                    }
                    #endregion

                    #region MAKO
                    // DMA results are merged into the tests, and then every affected view is
                    // redrawn.
                    if (dma_results_all.Count > 0)
                    {
                        FillResultsWithDMA(dma_results_all);
                        ShowResults();
                    }
                    #endregion

                    #region Ukloni red
                    // Ticked rows are removed in reverse index order, as in ImportSelectedResults.
                    List<int> position = new List<int>();
                    for (int i = 0; i < this.dgvDownload.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dgvDownload.Rows[i].Cells[0].Value) == true)
                        {
                            position.Add(i);
                        }
                    }

                    for (int i = position.Count - 1; i >= 0; i--)
                    {
                        this.dgvDownload.Rows.RemoveAt(position[i]);
                    }

                    #endregion

                    #region Dezabiliranje check boks-ova
                    foreach (DataGridViewRow row in dgvDownload.Rows)
                    {
                        if (Convert.ToBoolean(row.Cells[0].Value) == true)
                        {
                            row.Cells[0].Value = false;
                        }
                    }

                    _form_enableTabPages(true, "XX");
                    if (this.dgvDownload.Rows.Count > 0)
                    {
                        this.btnGetNew.Enabled = true;
                    }
                    else
                    {
                        this.btnGetNew.Enabled = false;
                    }
                    #endregion


                }
                // Controls are restored, and the timer is restarted according to comm_error, on
                // both paths.
                this.pbDownload.Visible = false;
                this.dgvDownload.ScrollBars = ScrollBars.Both;
                this.dgvDownload.Enabled = true;

                if (comm_error == false)
                {
                    mainForm._setTimerState(TimerType.bvr_test, TimerState.start);
                }
                else
                {
                    StartUITask(mainForm._form_BVRNotConnected);
                    mainForm._setTimerState(TimerType.bvr_noTest, TimerState.start);
                }

            }, CancellationToken.None, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled, uiSch);
        }

        /// <summary>
        /// Redraws the voltage, density and temperature charts at the last test, and rebuilds the
        /// voltage and temperature critical tables.
        /// </summary>
        private void ShowResults()
        {
            mainForm.tabCellV.showCellSamples(
                            mainForm.results.Tests.Count - 1,
                            mainForm.results.getAllSeriesLine(ResultTypeEnum.CellVoltage));
            mainForm.criticalValues1.dgvCriticalTableV.DataSource = mainForm.results.getCriticalTable(ResultTypeEnum.CellVoltage, mainForm.testSettings, mainForm.test_settings);
            mainForm.tabCellDensity.showCellSamples(mainForm.results.Tests.Count - 1, mainForm.results.getAllSeriesLine(ResultTypeEnum.CellDensity));
            mainForm.tabCellT.showCellSamples(mainForm.results.Tests.Count - 1, mainForm.results.getAllSeriesLine(ResultTypeEnum.CellTemperature));
            mainForm.criticalValues1.dgvCriticalTableT.DataSource = mainForm.results.getCriticalTable(ResultTypeEnum.CellTemperature, mainForm.testSettings, mainForm.test_settings);
        }
        /// <summary>
        /// Each DMA model's specific gravities and temperatures are stored in the first test whose
        /// cells all have density NegativeInfinity. If no test qualifies, a new DMA test is added
        /// instead.
        /// </summary>
        private void FillResultsWithDMA(List<DMAModel> listDMAresults)
        {
            foreach (var dma in listDMAresults)
            {
                List<double> specificGravities = dma.CellResults.Select(a => a.SpecificGravity).ToList();
                List<double> temperature = dma.CellResults.Select(a => a.Temperature).ToList();
                if (mainForm.results.Tests.Count > 0)
                {
                    // TrueForAll returns true for an empty list, so a test with no cells also
                    // qualifies here.
                    TestBVR dma_test = mainForm.results.Tests.Where(a => a.Cells.TrueForAll(b => b.Cell_density.Equals(Double.NegativeInfinity))).FirstOrDefault();
                    // Ordinal_number is 1-based, so subtracting 1 gives the zero-based test index
                    // that AddDMAResults receives.
                    if (dma_test != null)
                        mainForm.results.AddDMAResults(specificGravities, temperature, dma_test.Ordinal_number - 1);
                    else
                        mainForm.results.AddTest(BVRImport.getDMATest(specificGravities, temperature, dma.TestNo));
                }
                else
                {
                    mainForm.results.AddTest(BVRImport.getDMATest(specificGravities, temperature, dma.TestNo));
                }
            }
        }
        #endregion

        #endregion
    }
}
