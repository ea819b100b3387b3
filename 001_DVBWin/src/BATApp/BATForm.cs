/*
 * Settings form for a battery discharge test that works with whichever measuring devices the
 * caller passes in. Each constructor hands its devices to setDevices, which keeps only those with
 * a cable or Bluetooth link, loads saved settings and fills the device fields.
 * getDeviceCombination later reduces those fields to one combination value, which picks the viewer
 * constructor once processing is ready. Moving to the settings panel starts 500 ms timers for the
 * BLU voltage and, for some BVR units, the current offset; the offset ticks run on pool threads,
 * guard themselves with a lock and reset event, and reach the controls only through BeginInvoke.
 * Closing the form saves the settings, stops polling and closes Bluetooth links.
 */
using DevComponents.DotNetBar;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultImport;
using ZALRINIA.Aplikacija.BATApp.Resources;
using ZALRINIA.BLL.Uredjaji;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonLayer.BVR;
using System.Timers;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATForm : Form
    {
        #region Declarations

        #region Set Tag Meaning
        /// <summary>
        /// Maps a test-mode tag onto the form: every listed tag selects the single_cp test type.
        /// The single_cp tags set cboTypeMode to index 0 and the single_load_cp tags set it to
        /// index 1, while the 30/60/120 suffix picks cbCCrange index 0, 1 or 2. For example
        /// single_load_cp_60 gives type mode 1 and range index 1. A tag outside these six cases
        /// leaves the form unchanged.
        /// </summary>
        private void _form_setTagMeaning(int tag_num)
        {
            switch (tag_num)
            {
                #region CP mode settings
                case (int)BLU.TestMode_TAG_.single_cp_30:                    
                    _set_BLUSettedTestType(TestType.single_cp);
                    _form_setStatus(StringResources_BATForm.BatteryCPModeReady);
                    numTestCurrent.Enabled = true;
                    cboTypeMode.SelectedIndex = 0;
                    cbCCrange.SelectedIndex = 0;
                    break;
                case (int)BLU.TestMode_TAG_.single_cp_60:
                    _set_BLUSettedTestType(TestType.single_cp);
                    _form_setStatus(StringResources_BATForm.BatteryCPModeReady);
                    numTestCurrent.Enabled = true;
                    cboTypeMode.SelectedIndex = 0;
                    cbCCrange.SelectedIndex = 1;
                    break;
                case (int)BLU.TestMode_TAG_.single_cp_120:
                    _set_BLUSettedTestType(TestType.single_cp);
                    _form_setStatus(StringResources_BATForm.BatteryCPModeReady);
                    numTestCurrent.Enabled = true;
                    cboTypeMode.SelectedIndex = 0;
                    cbCCrange.SelectedIndex = 2;
                    break;
                #endregion
                #region Load CP mode settings
                case (int)BLU.TestMode_TAG_.single_load_cp_30:
                    _set_BLUSettedTestType(TestType.single_cp);
                    _form_setStatus(StringResources_BATForm.LoadCPModeReady);
                    numTestCurrent.Enabled = true;
                    cboTypeMode.SelectedIndex = 1;
                    cbCCrange.SelectedIndex = 0;
                    break;
                case (int)BLU.TestMode_TAG_.single_load_cp_60:
                    _set_BLUSettedTestType(TestType.single_cp);
                    _form_setStatus(StringResources_BATForm.LoadCPModeReady);
                    numTestCurrent.Enabled = true;
                    cboTypeMode.SelectedIndex = 1;
                    cbCCrange.SelectedIndex = 1;
                    break;
                case (int)BLU.TestMode_TAG_.single_load_cp_120:
                    _set_BLUSettedTestType(TestType.single_cp);
                    _form_setStatus(StringResources_BATForm.LoadCPModeReady);
                    numTestCurrent.Enabled = true;
                    cboTypeMode.SelectedIndex = 1;
                    cbCCrange.SelectedIndex = 2;
                    break;
                #endregion
            }
        }
        #endregion
        #region Set Test Type
        /// <summary>
        /// Shows or hides the device-count and CC controls and sets the Parallel_mode and CC_mode
        /// flags for the chosen type. numTestCurrent is enabled first so each case starts from the
        /// same state. single_cp disables it only when already_cc_mode is false, while parallel_cp
        /// always disables it. Single modes force numNumberOfDevices to 1; parallel modes keep the
        /// count the user entered. An unlisted type only re-enables numTestCurrent.
        /// </summary>
        private void _form_setTestType(TestType ttype)
        {
            numTestCurrent.Enabled = true;
            switch (ttype)
            {
                #region Single Type
                case TestType.single:
                    
                    lblNumOfDevices.Visible = false;
                    panelNumOfDevices.Visible = false;
                    gbCC.Visible = false;
                    testSettings.Parallel_mode = false;
                    testSettings.CC_mode = false;
                    numNumberOfDevices.Value = 1;
                    break;
                #endregion

                #region Single Type + CP
                case TestType.single_cp:
                    
                    lblNumOfDevices.Visible = false;
                    panelNumOfDevices.Visible = false;
                    gbCC.Visible = true;
                    testSettings.CC_mode = true;
                    testSettings.Parallel_mode = false;
                    numNumberOfDevices.Value = 1;
                    if (!already_cc_mode)
                        numTestCurrent.Enabled = false;
                    break;
                #endregion

                #region Parallel Type
                case TestType.parallel:
                    
                    lblNumOfDevices.Visible = true;
                    panelNumOfDevices.Visible = true;
                    gbCC.Visible = false;
                    testSettings.Parallel_mode = true;
                    testSettings.CC_mode = false;
                    break;
                #endregion

                #region Parallel Type + CP
                case TestType.parallel_cp:
                    
                    lblNumOfDevices.Visible = true;
                    panelNumOfDevices.Visible = true;
                    gbCC.Visible = true;
                    testSettings.Parallel_mode = true;
                    testSettings.CC_mode = true;
                    numTestCurrent.Enabled = false;
                    break;
                    #endregion
            }
        }

        #endregion
        #region Set DischargeLabels

        /// <summary>
        /// Picks the unit label for the constant-value field and sets Profile_mode. Constant
        /// current, power and resistance show the field with the matching text, while the three
        /// profile types hide it and leave the label text empty. Without a detected BLU the field
        /// stays hidden for every type, overriding the profile check above it.
        /// </summary>
        void _form_setDischargeLabels(DischageType dtype) {
            string test_value_str = "";
            bool profile_mode = false;
            switch (dtype)
            {
                case DischageType.constant_c:
                    test_value_str = StringResources.TestCurrentA;                            
                    break;
                case DischageType.constant_p:
                    test_value_str = StringResources.TestPowerkW;      
                    break;
                case DischageType.constant_r:
                    test_value_str = StringResources.TestResistanceOhm;             
                    break;
                case DischageType.profile_c:
                    profile_mode = true;
                    break;
                case DischageType.profile_p:
                    profile_mode = true;     
                    break;
                case DischageType.profile_r:
                    profile_mode = true;     
                    break;
                default:
                    break;
            }
            lblTestX.Visible = !profile_mode;
            panelTestValue.Visible = !profile_mode;
            testSettings.Profile_mode = profile_mode;
            if (!testSettings.BLU_detected)
            {
                lblTestX.Visible = false;
                panelTestValue.Visible = false;
            }
            lblTestX.Text = test_value_str;
        }

        #endregion
        #region Hide Profile/Parallel
        /// <summary>
        /// Removes the fourth discharge-mode entry when the BLU device lacks profile support.
        /// Because the count must be exactly four, a second call after the item is gone removes
        /// nothing.
        /// </summary>
        void _form_hideProfileMode() {
            if (!uredjajBLU.podrzava_profile)
            {
                if (cbDischargeMode.Items.Count == 4)
                    cbDischargeMode.Items.RemoveAt(3);
            }
        }

        /// <summary>
        /// Trims cbTestMode to its first two entries when the BLU device lacks parallel support.
        /// The loop removes from the end, so with five items it removes indexes 4, 3 and 2 in turn.
        /// A list of two or fewer items is left alone.
        /// </summary>
        void _form_hideParallelMode() {
            if (!uredjajBLU.podrzava_parallel)
            {                
                if (cbTestMode.Items.Count > 2)
                {
                    do
                    {
                        cbTestMode.Items.RemoveAt(cbTestMode.Items.Count - 1);
                    } while (cbTestMode.Items.Count > 2);
                }
            }
        }
        #endregion
        #region StepStatus
        /// <summary>
        /// Writes the step text into lblStatus and shows panel1 above the other controls.
        /// BringToFront runs only while the panel is still hidden. Steps other than preparing and
        /// processing leave the text unchanged but still show the panel.
        /// </summary>
        void _form_StepStatus(ProcessingSteps step) {
            switch (step)
            {
                case ProcessingSteps.preparing:
                    lblStatus.Text = StringResources_BATForm.Preparing;    
                    break;
                case ProcessingSteps.processing:
                    lblStatus.Text = StringResources_BATForm.ProcessingData;
                    break;
            }
            if (!panel1.Visible)
            {
                panel1.Visible = true;
                panel1.BringToFront();
            }
        }
        #endregion

        #region ViewerReady / ViewerNotReady
        /// <summary>
        /// Hides the progress panel, re-enables editing and opens the result viewer as an MDI child
        /// of this form's parent. This form stays disabled while the viewer is open.
        /// </summary>
        private void _form_ViewerReady()
        {
            lblStatus.Text = StringResources_BATForm.Ready;
            panel1.Visible = false;
            _form_enableChanges(true);
            btnNextSettings.Enabled = false;
            btnNext_Clicked = false;

            BATViewer viewer1 = null;
            
            DeviceCombinations dc = getDeviceCombination();
            // The constructor is chosen by the text of the enum name. bvs, blu_bvs, bvs_bvs and
            // blu_bvs_bvs all contain "bvs" and pass the BLU and first BVS device. ibar passes
            // only the IBAR device. none, blu, bvr and blu_bvr fall through to the BLU/BVR
            // overload, where either device may be null.
            if (dc.ToString().Contains("bvs"))
            {
                viewer1 = new BATViewer(this, test_info, test_settings, uredjajBLU, uredjajBVS, testSettings);
            }
            else if (dc.ToString().Contains("ibar"))
            {
                viewer1 = new BATViewer(this, test_info, test_settings, uredjajIBAR, testSettings);
            }
            else
            {
                viewer1 = new BATViewer(this, test_info, test_settings, uredjajBLU, uredjajBVR, testSettings);
            }
            viewer1._settingsForm = this;
            viewer1.MdiParent = this.MdiParent;
            viewer1.Show();
            viewer1.WindowState = FormWindowState.Maximized;

            this.Enabled = false;                                  

            // Subscribed after Show, so closing this viewer instance clears the two BVS string
            // checkboxes.
            viewer1.FormClosed += new FormClosedEventHandler(BATviewer_FormClosed);            
        }

        /// <summary>
        /// Unchecks both string-module checkboxes when the viewer closes, so neither string current
        /// nor string voltage stays selected for the next run.
        /// </summary>
        private void BATviewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            cbBVSStringCurrent.Checked = false;
            cbBVSStringVoltage.Checked = false;
        }

        /// <summary>
        /// Reports a failed preparation. A null or empty message is replaced by the generic
        /// try-again text, and the same text goes to lblStatus and a warning box. Next is
        /// re-enabled so the user can retry, and the voltage timer restarts only if
        /// initalizeStartTimerBLU created it earlier.
        /// </summary>
        private void _form_ViewerNotReady(String error_msg)
        {
            if (error_msg == "" || error_msg == null)
                error_msg = StringResources_BATForm.NotReadyTryAgain;

            lblStatus.Text = error_msg;
            btnBack.Enabled = true;
            panel1.Visible = false;
            _form_enableChanges(true);
            MessageBox.Show(error_msg, StringResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            btnNextSettings.Enabled = true;
            btnNext_Clicked = false;           
            if (timerVoltage != null)
                timerVoltage.Start();
        }
        #endregion
        #region GetDeviceCombination
        /// <summary>
        /// Reduces which device fields are set to one combination value. The checks run in order
        /// and a later match overwrites an earlier one. With BLU, BVS and BVS2 set, the BLU+BVS
        /// check first gives blu_bvs and the check two below replaces it with blu_bvs_bvs; with
        /// only BVS and BVS2, bvs is replaced by bvs_bvs. A set not covered, such as BLU, BVR and
        /// BVS without BVS2, stays none. IBAR counts only when BLU, BVR and BVS are all null.
        /// </summary>
        private DeviceCombinations getDeviceCombination()
        {
            DeviceCombinations dc = DeviceCombinations.none;
            if (uredjajBLU != null && uredjajBVR == null && uredjajBVS == null)
                dc = DeviceCombinations.blu;

            if (uredjajBLU == null && uredjajBVR != null && uredjajBVS == null)
                dc = DeviceCombinations.bvr;

            if (uredjajBLU == null && uredjajBVR == null && uredjajBVS != null)
                dc = DeviceCombinations.bvs;

            if (uredjajBLU != null && uredjajBVR != null && uredjajBVS == null)
                dc = DeviceCombinations.blu_bvr;

            if (uredjajBLU != null && uredjajBVR == null && uredjajBVS != null)
                dc = DeviceCombinations.blu_bvs;

            if (uredjajBVS != null && uredjajBVS2 != null && uredjajBLU == null && uredjajBVR == null)
                dc = DeviceCombinations.bvs_bvs;
            
            if (uredjajBLU != null && uredjajBVS != null && uredjajBVS2 != null)
                dc = DeviceCombinations.blu_bvs_bvs;

            if (uredjajBLU == null && uredjajBVR == null && uredjajBVS == null && (uredjajIBAR != null))
                dc = DeviceCombinations.ibar;
            return dc;
        }
        /// <summary>
        /// Stores the passed devices and applies them to the form. A BLU device is accepted only
        /// with a non-null Comm, and only it sets BLU_detected and trims the parallel and profile
        /// modes. BVR and BVS are accepted over Comm or, failing that, over Bluetooth. Saved
        /// settings are loaded only after all devices are stored, then device names and settings
        /// are written to the controls, so those steps see the final device fields.
        /// </summary>
        private void setDevices(BLU _blu_device, BVR _bvr_device, BVS _bvs_device, BVS _bvs_device2, IBAR _ibar_device)
        {
            if (_blu_device != null && _blu_device.Comm != null)
            {
                uredjajBLU = _blu_device;
                uredjajBLU.Commucation = _blu_device.Comm;
                uredjajBLU.setDeviceInfo();
                testSettings.BLU_detected = true;
                _form_hideParallelMode();
                _form_hideProfileMode();
            }
            if (_bvr_device != null)
            {
                if (_bvr_device.Comm != null)
                {
                    uredjajBVR = _bvr_device;
                }
                else if (_bvr_device.BluetoothFlag)
                {
                    uredjajBVR = _bvr_device;
                    uredjajBVR.BluetoothCommunication = _bvr_device.BluetoothCommunication;
                    // Only a Bluetooth BVR_B_H2_2_10 gets the newer result flags. Its firmware
                    // string is parsed with invariant culture: "1.12" gives 1.12 and qualifies,
                    // "1.11" does not, and an unparsable version leaves both flags as they were.
                    double num;
                    if (uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR_B_H2_2_10) { 
                        if(Double.TryParse(uredjajBVR.Tip.Fw_version,NumberStyles.Number, NumberFormatInfo.InvariantInfo, out num))
                        {
                            if(num >= 1.12)
                            {
                                uredjajBVR.New_Byte_Results = true;
                                uredjajBVR.measures_string_voltage =true;
                            }
                        }
                    }
                }
            }
            if (_bvs_device != null)
            {
                if (_bvs_device.Comm != null)
                {
                    uredjajBVS = _bvs_device;
                }
                else if (_bvs_device.BluetoothFlag)
                {
                    uredjajBVS = _bvs_device;
                    uredjajBVS.BluetoothCommunication = _bvs_device.BluetoothCommunication;
                }
                uredjajBVS.stopTestNew();
            }
            if (_bvs_device2 != null)
            {
                if (_bvs_device2.Comm != null || _bvs_device2.BluetoothFlag)
                {
                    uredjajBVS2 = _bvs_device2;
                    // A second BVS also sets the string count control to 2.
                    numNumberOfStrings.Value = 2;
                }
                if (uredjajBVS2 != null)
                    uredjajBVS2.stopTestNew();
            }
            if (_ibar_device != null) {
                uredjajIBAR = _ibar_device;
            }
            loadSettingsFile();
            _form_setDeviceNamesSNs();
            _form_setDeviceSettings();
        }
        #endregion

        #region Start Timer
        /// <summary>
        /// Creates the 500 ms BLU voltage timer. System.Timers.Timer raises Elapsed on a pool
        /// thread, so its handler cannot touch controls directly.
        /// </summary>
        private void initalizeStartTimerBLU()
        {
            timerVoltage = new System.Timers.Timer
            {
                Interval = 500
            };
            timerVoltage.Elapsed += timerVoltage_Elapsed;
            timerVoltage.Start();
        }
        /// <summary>
        /// Sends the BVR remote-enable, stop and remote-enable commands on a background task, then
        /// starts the 500 ms offset timer on the UI scheduler. The continuation runs only when the
        /// task completed normally, and the captured comm_error flag keeps the timer off if any
        /// command threw. Next stays disabled until the first tick re-enables it.
        /// </summary>
        private void initalizeStartTimerBVR()
        {
            bool comm_error = false;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    uredjajBVR.RemoteEnable();
                    uredjajBVR.StopTest();
                    uredjajBVR.RemoteEnable();
                }
                catch (Exception)
                {
                    comm_error = true;
                }
            }).ContinueWith(t =>
            {
                if (!comm_error)
                {
                    btnNextSettings.Enabled = false;
                    timerCPOffsetBVR = new System.Timers.Timer
                    {
                        Interval = 500
                    };
                    timerCPOffsetBVR.Elapsed += timerCPOffsetBVR_Elapsed;
                    timerCPOffsetBVR.Start();
                }
            }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
        }
        /// <summary>
        /// Same pattern for BVS. The calibration coefficient read here becomes initial_coeff_, the
        /// base from which CalculateBVSOffsetCurrent derives newCoeff, and CP measurement starts
        /// before the timer begins polling offsets.
        /// </summary>
        private void initalizeStartTimerBVS()
        {
            bool comm_error = false;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    initial_coeff_ = uredjajBVS.GetCalibCoeff();
                    uredjajBVS.StartCPMeasurment();
                }
                catch (Exception)
                {
                    comm_error = true;
                }
            }).ContinueWith(t =>
            {
                if (!comm_error)
                {
                    btnNextSettings.Enabled = false;
                    timerCPOffsetBVS = new System.Timers.Timer
                    {
                        Interval = 500
                    };
                    timerCPOffsetBVS.Elapsed += timerCPOffsetBVS_Elapsed;
                    timerCPOffsetBVS.Start();
                }
            }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, uiSch);
        }

        /// <summary>
        /// Each reset event is cleared while a tick of its timer runs and set when the tick ends,
        /// so it is signaled whenever no tick is in progress. The lock objects let a tick be
        /// skipped while the previous one is still running.
        /// </summary>
        ManualResetEventSlim _bgwResetEventBLU = new ManualResetEventSlim(false);
        ManualResetEventSlim _bgwResetEventBVR = new ManualResetEventSlim(false);
        ManualResetEventSlim _bgwResetEventBVS = new ManualResetEventSlim(false);
        object _lockObjBLU = new object();
        object _lockObjBVR = new object();

        /// <summary>
        /// Polls the BVS offset. TryEnter makes an overlapping tick return at once instead of
        /// queuing behind a slow device read. Both control updates go through BeginInvoke because
        /// this runs on a pool thread, and Next is re-enabled on every tick. Any exception stops
        /// the timer, and the finally block always signals the event and releases the lock.
        /// </summary>
        private void timerCPOffsetBVS_Elapsed(object sender, ElapsedEventArgs e)
        {
            bool lockTaken = System.Threading.Monitor.TryEnter(_lockObjBVR);
            if (lockTaken)
            {
                try
                {
                    _bgwResetEventBVS.Reset();
                    this.BeginInvoke(new Action(() => {
                        btnNextSettings.Enabled = true;
                    }));
                    double offset = CalculateBVSOffsetCurrent();
                    this.BeginInvoke(new Action(() => {
                        numCPOffsetBVS.Value = offset; 
                    }));
                }
                catch (Exception)
                {
                    timerCPOffsetBVS.Stop();
                }
                finally
                {
                    _bgwResetEventBVS.Set();
                    System.Threading.Monitor.Exit(_lockObjBVR);
                }
            }
        }

        /// <summary>
        /// Copies string limits into the controls. The minimum goes to the end-voltage field, the
        /// maximum to the max field and the warning value to the alarm field.
        /// </summary>
        public void RefreshStringLimits(double stringMinVoltage, double stringMaxVoltage, double stringWarnVoltage)
        {
            numStringAlarmV.Value = stringWarnVoltage;
            numStringEndV.Value = stringMinVoltage;
            numStringMaxV.Value = stringMaxVoltage;
        }

        /// <summary>
        /// Decodes the BVS offset reply: bytes 3–5 give the algebraSign value and bytes 6–8 a
        /// magnitude. When algebraSign equals 117 the magnitude is used as is; otherwise it is
        /// multiplied by 1000. newCoeff is initial_coeff_ minus that result divided by 1000, and
        /// the return value is the result divided by cp_rangeBVS. For example, magnitude 2 with
        /// algebraSign 117, initial_coeff_ 1.5 and cp_rangeBVS 4 gives newCoeff 1.498 and an offset
        /// of 0.5.
        /// </summary>
        private double CalculateBVSOffsetCurrent()
        {
            byte[] offsetVal = uredjajBVS.GetOffsetValue();
            double algebraSign = ImportBVSLog.getValueSUByte(offsetVal[3], offsetVal[4], offsetVal[5]);
            double temp = ImportBVSLog.getValueSUByte(offsetVal[6], offsetVal[7], offsetVal[8]) * (algebraSign == 117 ? 1 : 1000);
            newCoeff = -temp / 1000 + initial_coeff_;
            return temp / testSettings.cp_rangeBVS;
        }

        /// <summary>
        /// Polls the BVR offset for the range chosen in cbCPRangeBVR. The range is read inside
        /// BeginInvoke, which does not wait, so each tick uses the _rangeOff stored by an earlier
        /// tick. On the first tick _rangeOff is still 0, so no request is sent.
        /// </summary>
        private void timerCPOffsetBVR_Elapsed(object sender, ElapsedEventArgs e)
        {
            bool lockTaken = System.Threading.Monitor.TryEnter(_lockObjBVR);
            if (lockTaken)
            {
                try
                {
                    _bgwResetEventBVR.Reset();

                    this.BeginInvoke(new Action(() =>
                    {
                        if (cbCPRangeBVR.Text != "")
                            _rangeOff = Convert.ToInt32(cbCPRangeBVR.Text);
                        btnNextSettings.Enabled = true;
                    }));

                    if (_rangeOff != 0)
                    {
                        // The reply is cut at each "OK" and only the first piece is parsed: the
                        // text after "=" up to the first 'A', with spaces removed, read with
                        // invariant culture. For example "X = 0.25 A" yields "0.25" and sets the
                        // offset control to 0.25. A piece without both "=" and "A", or an
                        // unparsable number, leaves the control as it was.
                        string[] offsetStr = uredjajBVR.GetOffsetValue(_rangeOff).Split(new string[] { "OK" }, StringSplitOptions.RemoveEmptyEntries);
                        if (offsetStr.Length > 0)
                        {
                            if (offsetStr[0].Contains("=") && offsetStr[0].Contains("A"))
                            {
                                // using + 1 to jump to the actual value( skip the = sign )
                                double _offset;
                                if (Double.TryParse(offsetStr[0].Substring(offsetStr[0].IndexOf("=") + 1).Split(new char[] { 'A' })[0].Replace(" ", ""), NumberStyles.Number, NumberFormatInfo.InvariantInfo, out _offset))
                                {
                                    this.BeginInvoke(new Action(() => { 
                                        numCPOffsetBVR.Value = _offset; 
                                    }));
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    timerCPOffsetBVR.Stop();
                }
                finally
                {
                    _bgwResetEventBVR.Set();
                    System.Threading.Monitor.Exit(_lockObjBVR);
                }
            }
        }

        /// <summary>
        /// Starts polling once the settings panel opens: the voltage timer when a BLU was detected,
        /// and the BVR offset timer only for a BVR whose measures_string_voltage flag is set. No
        /// BVS timer is started here.
        /// </summary>
        private void inital()
        {
            if (testSettings.BLU_detected) {
                initalizeStartTimerBLU();
            }
            if (uredjajBVR != null && uredjajBVR.measures_string_voltage) {
                initalizeStartTimerBVR();
            }
        }       
        #endregion
        #region References

        /// <summary>
        /// Captures the scheduler of the thread that creates the form. Continuations and UI tasks
        /// queued to it run on that thread, which is why they may touch controls.
        /// </summary>
        private TaskScheduler uiSch = TaskScheduler.FromCurrentSynchronizationContext();
        CultureInfo currentCulture = CultureInfo.CurrentUICulture;

        private global::ZALRINIA.Aplikacija.BATApp.ResultExport.TestInfo test_info = new global::ZALRINIA.Aplikacija.BATApp.ResultExport.TestInfo();
        private global::ZALRINIA.Aplikacija.BATApp.ResultExport.TestSettings2 test_settings = new global::ZALRINIA.Aplikacija.BATApp.ResultExport.TestSettings2();
        private global::ZALRINIA.Aplikacija.BATApp.ResultExport.ProfileValues.ProfileValues profile_values = new global::ZALRINIA.Aplikacija.BATApp.ResultExport.ProfileValues.ProfileValues();
        private ProfileSettings profileSettings = new ProfileSettings();

        public global::ZALRINIA.Aplikacija.BATApp.ResultExport.TestSettings testSettings = new global::ZALRINIA.Aplikacija.BATApp.ResultExport.TestSettings();
        TimeSpan minimumSampleRateTimeSpan = new TimeSpan(0, 0, 1);

        EndLimitsSetter endLimitsSetter = new EndLimitsSetter();

        private Message msg = new Message("");

        public List<string> ThailandSerialNumbers = new List<string> { "17BL615", "17BL708", "17BL709" };

        #endregion
        #region Delegats

        double firstVoltageRange = 10.0;
        bool readfirst = true;
        bool First_read_voltage = true;
        string tmpVoltageBLU = "";
        #endregion
        #region my vars
        string error = "";
        #endregion

        #region BVS SampleRate variable
        BLL.Uredjaji.SettingsObjects.SampleRateBVS _sampleRateBVS = new BLL.Uredjaji.SettingsObjects.SampleRateBVS();
        #endregion 
        #endregion
        #region Form constructors
        /// <summary>
        /// Each constructor builds the controls first, because setDevices writes to them. It then
        /// replaces testSettings with a new instance before setDevices sets BLU_detected on it.
        /// </summary>
        public BATForm(BLU _bluDevice, Boolean _bvr, BVR _bvrDevice = null)
        {
            InitializeComponent();
            testSettings = new TestSettings();
            setDevices(_bluDevice, _bvrDevice, null, null, null);
        }

        public BATForm(BLU _uredjajBLU, BVS _uredjajBVS)
        {
            InitializeComponent();
            testSettings = new TestSettings();
            setDevices(_uredjajBLU, null, _uredjajBVS, null, null);
        }

        public BATForm(BVR _uredjajBVR) 
        {
            InitializeComponent();
            testSettings = new TestSettings();
            setDevices(null, _uredjajBVR, null, null, null);
        }

        public BATForm(BVS _uredjajBVS)
        {
            InitializeComponent();
            testSettings = new TestSettings();
            setDevices(null, null, _uredjajBVS, null, null);
        }
        
        public BATForm(BVS _uredjajBVS, BVS _uredjajBVS2)
        {
            InitializeComponent();
            testSettings = new TestSettings();
            setDevices(null, null, _uredjajBVS, _uredjajBVS2, null);
        }

        public BATForm(IBAR _uredjajIBAR) 
        {
            InitializeComponent();
            testSettings = new TestSettings();
            setDevices(null, null, null, null, _uredjajIBAR);
        }
        #endregion
        #region BATForm_Load
        /// <summary>
        /// Applies limits and the discharge mode, then routes every NumericEdit's key presses
        /// through c_KeyPress. The discharge-type handler is attached only after the initial labels
        /// are set, so selection changes made earlier in this method don't reach it. String-module
        /// detection is queried only for a real, non-demo BVS.
        /// </summary>
        private void BATForm_Load(object sender, EventArgs e)
        {
            _updateSettings_MaxValues();
            foreach (Control c in GetAll(this, typeof(NationalInstruments.UI.WindowsForms.NumericEdit)))
            {
                c.KeyPress += this.c_KeyPress;
            }
            _updateSettings_DischargeMode();
            var dtype = getTestDischargeType();
            _form_setDischargeLabels(dtype.Item2);
            cbDischargeMode.SelectedIndexChanged += this.cbDischargeTypeChanged;
            if (uredjajBVS != null && !uredjajBVS.DEMO)
            {
                stringVoltageModuleExists = uredjajBVS.StringVoltageModuleExists();
                stringCurrentModuleExists = uredjajBVS.StringCurrentModuleExists();
            }
        }

        /// <summary>
        /// Turns either '.' or ',' into the current UI culture's decimal separator. In a culture
        /// that uses a comma, typing '.' enters ','. Other keys pass through unchanged.
        /// </summary>
        private void c_KeyPress(object sender, KeyPressEventArgs e)
        {
            // use the culture separator to determine which key to present
            string decimalSeparator= CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            if(e.KeyChar == '.' || e.KeyChar == ',')
                if(e.KeyChar .ToString()!= decimalSeparator)
                {
                    e.KeyChar = Convert.ToChar(decimalSeparator);
                }
        }

        /// <summary>
        /// Returns controls of exactly the given type at any depth below control, with children of
        /// nested containers listed first. Subclasses don't match, because the type is compared
        /// with ==. The result is lazy, so the tree is walked only when it is enumerated.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type) 
        {
            var controls = control.Controls.Cast<Control>();
            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }
        #endregion
        #region BATForm_FormClosing
        /// <summary>
        /// Stops the BVR offset timer at once, then queues the BLU shutdown on the UI scheduler, so
        /// it runs on the UI thread after the current handler returns. Any error while stopping the
        /// voltage timer or disconnecting is swallowed, so closing goes on.
        /// </summary>
        private void CancelAllActions()
        {
            StopThreadTimerCPOffsetBVR();
            Task.Factory.StartNew(() =>
            {
                if (uredjajBLU != null)
                {
                    try
                    {
                        if (testSettings.BLU_detected)
                        {
                            StopThreadTimerVoltage_test();
                            uredjajBLU.DisconnectDVBWin();
                        }
                    }
                    catch { }
                }
            }, CancellationToken.None, TaskCreationOptions.None, uiSch);
        }

        /// <summary>
        /// Saves the settings while the controls still hold the user's values. It then cancels
        /// polling and closes any Bluetooth links before the parent form re-enables its menu items.
        /// </summary>
        private void BATForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveSettingsFile();
            CancelAllActions();
            if (uredjajBVS != null && uredjajBVS.BluetoothFlag)
                uredjajBVS.CloseBluetooth();
            if (uredjajBVR != null && uredjajBVR.BluetoothFlag)
                uredjajBVR.CloseBluetooth();
            if (this.ParentForm != null) {
                (this.ParentForm as GlavniForm).OmoguciMeniItems();
                return;
            }
        }

        private void BATForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        #endregion

        #region NumNumberOfCell Change Event
        /// <summary>
        /// Counts the checked string modules, from 0 to 2. They take module slots on top of the
        /// cells.
        /// </summary>
        public int GetSpecialModulesNumber()
        {
            int _specialModules = 0;

            if (cbBVSStringCurrent.Checked)
                _specialModules++;

            if (cbBVSStringVoltage.Checked)
                _specialModules++;

            return _specialModules;
        }
        /// <summary>
        /// Sets both the maximum and the current module number to cells plus string modules; 12
        /// cells with both boxes checked gives 14. The maximum is set before the value, so the new
        /// value never exceeds the limit in force when it is assigned. Custom limits are cleared on
        /// every change of the cell count.
        /// </summary>
        private void numNumberOfCells_ValueChanged(object sender, EventArgs e)
        {
            numModuleNum.MaxValue = (int)numNumberOfCells.Value + GetSpecialModulesNumber();
            numModuleNum.Value = (int)numNumberOfCells.Value + GetSpecialModulesNumber();
            _set_StringControlValues();
            testSettings.CustomLimits.Clear();
        }
        #endregion

        #region started work

        /// <summary>
        /// Runs the action on the UI scheduler. The culture is set after the action returns, so it
        /// affects later work on the UI thread, not this action. The generic overloads below do the
        /// same with one to three arguments, captured when the task is queued.
        /// </summary>
        private void StartUITask(Action uiAction)
        {
            Task.Factory.StartNew(() =>
            {
                uiAction();
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }, CancellationToken.None, TaskCreationOptions.None, uiSch);
        }

        private void StartUITask<T>(Action<T> uiAction, T parameter)
        {
            Task.Factory.StartNew(() =>
            {
                uiAction(parameter);
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }, CancellationToken.None, TaskCreationOptions.None, uiSch);
        }

        private void StartUITask<T1, T2>(Action<T1, T2> uiAction, T1 parameter1, T2 parameter2)
        {
            Task.Factory.StartNew(() =>
            {
                uiAction(parameter1, parameter2);
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }, CancellationToken.None, TaskCreationOptions.None, uiSch);
        }
        private void StartUITask<T1, T2, T3>(Action<T1, T2, T3> uiAction, T1 parameter1, T2 parameter2, T3 parameter3)
        {
            Task.Factory.StartNew(() =>
            {
                uiAction(parameter1, parameter2, parameter3);
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }, CancellationToken.None, TaskCreationOptions.None, uiSch);
        }
        #endregion

        #region BACK/NEXT

        /// <summary>
        /// Switches from the info panel to the settings panel. For a BVR22, or a BVR_B_H2_2_10 with
        /// firmware 1.3 or newer, the selected battery location is sent to the device. Location 0,
        /// also used when nothing is selected, restores the saved cell number and leaves it
        /// editable. A positive location fixes the count from that battery's database entry.
        /// Polling timers start last, once the panel is shown.
        /// </summary>
        private void btnNextInfo_Click(object sender, EventArgs e)
        {
            lblStatus.Visible = true;
            lblStatusStatus.Visible = true;
            panelTestInfo.Visible = false;
            panelTestSettings.Visible = true;
            if (uredjajBVR != null)
            {
                if (uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR22)
                {
                    int bateryLocation = 0;
                    if (cbBattery.SelectedValue != null)
                    {
                        bateryLocation = (int)cbBattery.SelectedValue;
                    }
                    uredjajBVR.SetBattery(bateryLocation);
                    if (bateryLocation > 0)
                    {
                        BatteryData battery = _databaseBVR22.Find(x => x.LocationID == bateryLocation);
                        numNumberOfCells.Value = battery.NumberOfCells;
                        numNumberOfCells.Enabled = false;
                    }
                    else
                    {
                        numNumberOfCells.Value = Settings1.Default.CellNumber;
                        numNumberOfCells.Enabled = true;
                    }
                }
                else if (uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR_B_H2_2_10 && Convert.ToDouble(uredjajBVR.Tip.Fw_version, CultureInfo.InvariantCulture) >= 1.3)
                {
                    int bateryLocation = 0;
                    if (cbBattery.SelectedValue != null)
                    {
                        bateryLocation = (int)cbBattery.SelectedValue;
                    }
                    uredjajBVR.SetBattery(bateryLocation);
                    if (bateryLocation > 0)
                    {
                        BatteryData battery = _databaseBVR22.Find(x => x.LocationID == bateryLocation);
                        numNumberOfCells.Value = battery.NumberOfCells;
                        numNumberOfCells.Enabled = false;
                    }
                    else
                    {
                        numNumberOfCells.Value = Settings1.Default.CellNumber;
                        numNumberOfCells.Enabled = true;
                    }
                }

            }
            inital();
        }

        /// <summary>
        /// Returns to the info panel, keeping the status labels visible only for a BVR22. The
        /// status text resets to "---" and BVR offset polling is stopped.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (uredjajBVR != null)
            {
                if (uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR22)
                {
                    lblStatus.Visible = true;
                    lblStatusStatus.Visible = true;
                }
                else
                {
                    lblStatus.Visible = false;
                    lblStatusStatus.Visible = false;
                }
            }
            else
            {
                lblStatus.Visible = false;
                lblStatusStatus.Visible = false;
            }
            lblStatus.Text = "---";
            panelTestSettings.Visible = false;
            panelTestInfo.Visible = true;
            StopThreadTimerCPOffsetBVR2();
        }
        #endregion
    }
}
