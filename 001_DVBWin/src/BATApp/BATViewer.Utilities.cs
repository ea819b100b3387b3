/*
 * Fills the BATViewer form's shared fields from a loaded ModelDischargeTest, drives the BLU device
 * through start, resume, pause and continue, and keeps the status strip, buttons and message
 * dialogs in step with device events. Data from a file flows through SetTestInfo, SetTestSettings
 * and SetResultClass into test_info, testSettings, test_settings and results, which cleans up
 * serial numbers, limits, negative resistances, clamp currents and duplicate sample times on the
 * way. CheckParametarsOfTest treats _statusStart as a small state machine: it picks the device
 * command from that state and moves it to test_discharge or test_continue. The _form_ handlers set
 * _statusStart, the tsslBLU text and which flowBLUBtns controls are visible and enabled, while
 * StartUITask queues work on the scheduler in uiSch and restores currentCulture afterwards. All
 * message methods share the single msg dialog and close the previous one before showing a new one.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    using ClosedXML.Excel;
    using CommonLayer;
    using global::CommonLayer.BVR;
    using DevComponents.DotNetBar;
    using ZALRINIA.Aplikacija.BATApp.ResultExport;
    using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
    using ZALRINIA.Aplikacija.BATApp.ResultExport.TableClasses;
    using ZALRINIA.Aplikacija.BATApp.ResultImport;
    using ZALRINIA.Aplikacija.BATApp.Resources;
    using ZALRINIA.Aplikacija.BATApp.TestPlan;
    using ZALRINIA.BLL.Uredjaji;
    using NationalInstruments.UI.WindowsForms;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    
    public partial class BATViewer : Form
    {
        void SetAllTestSettingsFromConstructor(TestInfo _testInfo, TestSettings2 _testSettings, TestSettings _settings)
        {
            test_info = _testInfo;
            test_settings = _testSettings;
            testSettings = _settings;
        }

        void SetPathAndFileType(string path, FileType fileType)
        {
            _path = path;
            typeFile = fileType;
        }

        /// <summary>
        /// IsTayland is false when blu or its Tip is null; otherwise it depends only on whether the
        /// Tip serial number is in ThailandSerialNumbers, the same test VoltageStringFormat makes
        /// against uredjajBLU.
        /// </summary>
        void CheckIsTayland(BLU blu)
        {
            IsTayland = blu != null && blu.Tip != null ? ThailandSerialNumbers.Contains(blu.Tip.SerialNumber) : false;
        }

        /// <summary>
        /// When the file holds no BLU device data, uredjajBLU.Tip is left unchanged; otherwise it
        /// is replaced by a new TipUredjaja built from the stored name, serial number, firmware
        /// version and SBC version.
        /// </summary>
        void SetDeviceData(ModelDischargeTest _model)
        {
            ResultExport.TableClasses.DeviceData bluDeviceData = _model.testInfoParameters.BLU_DeviceData;
            if (bluDeviceData != null)
            {
                uredjajBLU.Tip = new TipUredjaja(
                    bluDeviceData.DeviceName,
                    bluDeviceData.SerialNumber,
                    bluDeviceData.FirmwareVersion,
                    bluDeviceData.SBC_Version
                    );
            }
        }

        /// <summary>
        /// gbManual is made visible only when at least one test result is loaded, so this reads
        /// results.Tests and gives that result only after SetResultClass has filled them. The rest
        /// switches the form to its offline look: the online strip, tsslBVR and gbBVS are hidden
        /// and the offline strip is shown.
        /// </summary>
        void UpdateGUIFromOpenFilestreamConstructor()
        {
            if (results.Tests.Count > 0)
            {
                gbManual.Visible = true;
            }

            tsslBLU.Text = DataSetExport.getLocalizableString("FileOpened");
            tsslBVR.Visible = false;
            gbBVS.Visible = false;
            statusStripOnline.Visible = false;
            statusStripOffline.Visible = true;
        }

        /// <summary>
        /// test_info is replaced by the object MapClassToClass builds from testInfoParameters; the
        /// BVS serial number is then trimmed, and Report_headers is mapped in its own call only
        /// when the file has them.
        /// </summary>
        void SetTestInfo(ModelDischargeTest _model)
        {
            test_info = DataSetExport.MapClassToClass<TestInfo>(_model.testInfoParameters);
            if (test_info.BVS_DeviceData != null)
            {
                CorrectBVSDeviceSN(test_info);
            }
            if (_model.testInfoParameters.Report_headers != null)
            {
                test_info.Report_headers = DataSetExport.MapClassToClass<ReportHeaders>(_model.testInfoParameters.Report_headers);
            }
        }

        private void CorrectBVSDeviceSN(TestInfo testInfo)
        {
            // When the serial number contains a CR LF pair, the last two characters are dropped,
            // e.g. "SN123\r\n" becomes "SN123".
            if (test_info.BVS_DeviceData.SerialNumber.Contains("\r\n"))
            {
                test_info.BVS_DeviceData.SerialNumber = test_info.BVS_DeviceData.SerialNumber.Substring(0, test_info.BVS_DeviceData.SerialNumber.Length - 2);
            }
        }

        /// <summary>
        /// Loads both settings objects from the model and fills in values the file may lack: an
        /// empty monitoring mode instead of null, derived cell and string maxima, and an
        /// Active_cells list with one entry per module.
        /// </summary>
        void SetTestSettings(ModelDischargeTest _model)
        {
            testSettings = _model.testSettings;
            test_settings = DataSetExport.MapClassToClass<TestSettings2>(_model.testSettingsParameters);

            if (test_settings.Cell_voltage_monitoring_mode == null)
            {
                test_settings.Cell_voltage_monitoring_mode = "";
            }

            // Whenever BVS supplied string voltage or current, the string graph is switched to its
            // charge view by a task queued on the uiSch scheduler.
            if (testSettings.StringVoltageBVS || testSettings.StringCurrentBVS)
            {
                StartUITask<StringGraph>(bluPanel1._form_setStringGraph, StringGraph.charge);
            }

            if (_model.testSettings._interfaceSettings != null)
            {
                this.testSettings._interfaceSettings = _model.testSettings._interfaceSettings;
            }

            // A zero Cell_max counts as unset and is derived from the nominal cell voltage; commas
            // become dots so the text has a dot separator whatever culture formatted it.
            if (testSettings.Cell_max == 0)
            {
                testSettings.Cell_max = ImportBLU.getMaxCell(testSettings.Cell_voltage.ToString().Replace(',', '.'));
            }

            // A zero String_max is derived from the per-cell maximum, e.g. Cell_max 2.4 with
            // Cell_number 6 gives 14.4; this relies on Cell_max having just been set above.
            if (testSettings.String_max == 0)
            {
                testSettings.String_max = testSettings.Cell_max * testSettings.Cell_number;
            }

            testSettings.Active_cells = _model.testSettings.Active_cells;
            // A list whose length differs from Module_number is discarded and replaced by all-true
            // entries, e.g. Module_number 4 with three stored flags gives four true values.
            if (testSettings.Active_cells.Count != testSettings.Module_number)
            {
                testSettings.Active_cells = new List<bool>();
                for (int i = 0; i < testSettings.Module_number; i++)
                {
                    testSettings.Active_cells.Add(true);
                }
            }
        }

        void SetResultClass(ModelDischargeTest _model)
        {
            // ResetClass runs before the model's lists are assigned, so nothing from an earlier
            // test is left in results.
            results.ResetClass();
            results.Tests = _model.cell_results;
            results.Blu_samples = _model.blu_samples;
            results.ChargeValues = _model.charge_Values;
            results.VoltageValues = _model.voltage_Values;
            results.MonitoringStatus = _model.monitoring_status;
            results.IbarTests = RemoveNegativeValues(_model.ibar_results);

            SetCorrectViewOfCPValues();

            // Duplicate sample times are resolved only for UI-mode tests sampled once per second
            // or faster. Capacity is then recalculated only when at least one charge value has a
            // non-zero CapacityUIMode; if every one is zero the stored values are kept.
            if (_model.testSettings.TestModeBVR == TestModeBVR.UI && _model.testSettings.sample_rate_seconds <= 1)
            {
                RemoveMultipleIdenticalSamples();

                if (!_model.charge_Values.TrueForAll(a => a.CapacityUIMode == 0))
                {
                    results.CalculateCapacityForUIMode(_model.testSettings.sample_rate_seconds);
                }
            }
        }

        /// <summary>
        /// Works in place: each negative CellResistance in every test is set to 0 and the same list
        /// is returned, so the caller's list changes too.
        /// </summary>
        List<ResultExport.BVR.TestIBAR> RemoveNegativeValues(List<ResultExport.BVR.TestIBAR> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = 0; j < list[i].Cells.Count; j++)
                {
                    if (list[i].Cells[j].CellResistance < 0)
                    {
                        list[i].Cells[j].CellResistance = 0;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// ClampCurrent is set to 0 on all samples only when every sample holds -1; a list holding
        /// any other value, or an empty list, is left untouched.
        /// </summary>
        private void SetCorrectViewOfCPValues()
        {
            if (results.Blu_samples.Count > 0)
            {
                if (results.Blu_samples.TrueForAll(a => a.ClampCurrent.Equals(-1)))
                    results.Blu_samples.ForEach(action: a =>
                    {
                        a.ClampCurrent = 0;
                    });
            }
        }

        /// <summary>
        /// Check if in the list of samples there are some samples with same value of sample time. 
        /// </summary>
        public void RemoveMultipleIdenticalSamples()
        {
            List<DateTime> SampleTimeToUpdate = new List<DateTime>();
            int i = 0,
                id = 1;

            // i advances only when a pair differs, so after a collision the same pair is compared
            // again; the else branch also numbers CP_sampleID from 1 in list order. Trace: times
            // 10:00:05, 10:00:05, 10:00:06 first move the first item to 10:00:04, and the items
            // then get IDs 1, 2 and 3.
            while (i < results.ChargeValues.Count - 1)
            {
                if (results.ChargeValues[i].CP_sampleTime == results.ChargeValues[i + 1].CP_sampleTime)
                {
                    // A duplicate at exactly midnight (TotalSeconds 0) removes the later sample
                    // instead of shifting the earlier one back into the previous day. Any other
                    // duplicate keeps both samples and moves the earlier one's sample time and
                    // real time back one second.
                    if (results.ChargeValues[i + 1].CP_sampleTime.TimeOfDay.TotalSeconds > 0)
                    {
                        SampleTimeToUpdate.Add(results.ChargeValues[i + 1].CP_sampleTime);

                        results.ChargeValues[i].CP_sampleTime = GetCorrectSampleTime(results.ChargeValues[i].CP_sampleTime);
                        results.ChargeValues[i].CP_realTime = GetCorrectSampleTime(results.ChargeValues[i].CP_realTime);
                    }
                    else
                    {
                        results.ChargeValues.RemoveAt(i + 1);
                    }
                }
                else
                {
                    results.ChargeValues[i].CP_sampleID = id;
                    id += 1;
                    i++;
                }
            }

            // The loop stops before the last element, so that element gets the next ID here. An
            // empty list skips both the loop and this step, and a single sample gets ID 1.
            if (i < results.ChargeValues.Count)
            {
                results.ChargeValues[i].CP_sampleID = id;
            }
        }

        /// <summary>
        /// Returns the time one second earlier, e.g. 10:00:05 gives 10:00:04; DateTime is a value
        /// type, so the caller's variable is not changed.
        /// </summary>
        DateTime GetCorrectSampleTime(DateTime sampleTime)
        {
            var tmp = sampleTime;
            return tmp.AddSeconds(-1);
        }

        /// <summary>
        /// Runs the device step for the current _statusStart and leaves it at test_discharge or
        /// test_continue; states outside the four cases fall through with no device call. The
        /// thread culture is set first, so localized text and number formatting below follow
        /// currentCulture.
        /// </summary>
        void CheckParametarsOfTest()
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
            Tuple<TestType, DischageType> ttst;
            ttst = new Tuple<TestType, DischageType>(TestType.none, DischageType.none);

            ttst = getTestDischargeType();

            // Unless setMenuFlag is set, the (int) cast through trajanjetesta drops any fractional
            // part of Time_min.
            if (setMenuFlag == false)
            {
                trajanjetesta = (int)testSettings.Time_min; //prebacivanje trajanja testa u minute i u testsettings
                testSettings.Time_min = trajanjetesta;
            }

            switch (_statusStart)
            {
                case BLUStatusStart.test_new:
                case BLUStatusStart.test_resume:
                    // Only a new test zeroes the device start time; a resume leaves _startTime as
                    // it was.
                    if (_statusStart == BLUStatusStart.test_new)
                    {
                        uredjajBLU._startTime = new TimeSpan(0, 0, 0);
                    }
                    string set_response = setBLUTestType_Starting(ttst.Item1);
                    // Any reply other than exactly "OK" throws with text from getResponseMeaning,
                    // which may be empty; the assignment to test_discharge below is then skipped,
                    // so _statusStart stays unchanged.
                    if (set_response == "OK")
                    {
                        uredjajBLU.StartTest();
                    }
                    else
                    {
                        throw new Exception(getResponseMeaning(ttst.Item1, set_response));
                    }
                    _statusStart = BLUStatusStart.test_discharge;
                    break;

                case BLUStatusStart.test_pause:
                    StartUITask(_form_BLUTestResuming);

                    // VrijednostOriginal writes its number with the current culture, so a comma
                    // separator is replaced to give the device a dot-separated value.
                    string Vinit_value = VrijednostOriginal().Replace(',', '.');

                    // A true result resumes straight into discharge; false sets test_continue, so
                    // the next call to this method sends ContinueTest instead.
                    if (uredjajBLU.SetParametersAftersPause(testSettings.Discharge_type, testSettings.Set_value, testSettings.String_min, testSettings.String_warn, Vinit_value, testSettings.Cell_min))
                    {
                        _statusStart = BLUStatusStart.test_discharge;
                    }
                    else
                    {
                        _statusStart = BLUStatusStart.test_continue;
                    }
                    // BeginInvoke posts the msg.Close call to the form's thread and returns
                    // without waiting for it.
                    this.BeginInvoke(new Action(() =>
                    {
                        msg.Close();
                    }));
                    break;

                case BLUStatusStart.test_continue:
                    // btnStart is re-enabled and the status text updated on the form's thread
                    // through BeginInvoke, after the device has been told to continue.
                    uredjajBLU.ContinueTest();
                    this.BeginInvoke(new Action(() =>
                    {
                        btnStart.Enabled = true;
                        tsslBLU.Text = DataSetExport.getLocalizableString("BLUTestStarting");
                    }));
                    _statusStart = BLUStatusStart.test_discharge;
                    break;
            }
        }

        /// <summary>
        /// Scales Set_value down by discharge type: types 1 and 3 divide by 100 and type 2 by 1000,
        /// e.g. "1250" with type 2 gives 1.25. Set_value is parsed with the invariant culture but
        /// written with the current one; any other type returns an empty string.
        /// </summary>
        private string VrijednostOriginal()
        {
            string originalvrijednost = "";
            switch (testSettings.Discharge_type)
            {
                case 1:
                    originalvrijednost = Convert.ToString(Convert.ToDouble(testSettings.Set_value, CultureInfo.InvariantCulture) / 100);
                    break;
                case 2:
                    originalvrijednost = Convert.ToString(Convert.ToDouble(testSettings.Set_value, CultureInfo.InvariantCulture) / 1000);
                    break;
                case 3:
                    originalvrijednost = Convert.ToString(Convert.ToDouble(testSettings.Set_value, CultureInfo.InvariantCulture) / 100);
                    break;
            }
            return originalvrijednost;
        }

        /// <summary>
        /// Only a "NOK" reply for single_cp or parallel maps to a localized explanation; single,
        /// any other type and any other reply give an empty string.
        /// </summary>
        private string getResponseMeaning(TestType ttype, string set_response)
        {
            string set_reponse_meaning = "";

            switch (ttype)
            {
                case TestType.single:
                    break;
                case TestType.single_cp:
                    if (set_response == "NOK")
                    {
                        set_reponse_meaning = StringResources_BATForm.ResourceManager.GetString("ErrorSettingCPmode", Thread.CurrentThread.CurrentCulture);
                    }
                    break;
                case TestType.parallel:
                    if (set_response == "NOK")
                    {
                        set_reponse_meaning = StringResources_BATForm.ResourceManager.GetString("ErrorSlaveNumberCheckAddresses", Thread.CurrentThread.CurrentCulture);
                    }
                    break;
            }
            return set_reponse_meaning;
        }

        /// <summary>
        /// CC_mode wins over Parallel_mode, and when neither is set the test type is single.
        /// Discharge_type 1, 2 and 3 choose the c, p or r variant, profile or constant by
        /// Profile_mode; any other value leaves the discharge type none.
        /// </summary>
        private Tuple<TestType, DischageType> getTestDischargeType()
        {
            TestType testType = TestType.none;
            DischageType dischargeType = DischageType.none;

            if (testSettings.CC_mode)
            {
                testType = TestType.single_cp;
            }
            else if (testSettings.Parallel_mode)
            {
                testType = TestType.parallel;
            }
            else
            {
                testType = TestType.single;
            }

            switch (testSettings.Discharge_type)
            {
                case 1:
                    if (testSettings.Profile_mode)
                    {
                        dischargeType = DischageType.profile_c;
                    }
                    else
                    {
                        dischargeType = DischageType.constant_c;
                    }
                    break;

                case 2:
                    if (testSettings.Profile_mode)
                    {
                        dischargeType = DischageType.profile_p;
                    }
                    else
                    {
                        dischargeType = DischageType.constant_p;
                    }
                    break;

                case 3:
                    if (testSettings.Profile_mode)
                    {
                        dischargeType = DischageType.profile_r;
                    }
                    else
                    {
                        dischargeType = DischageType.constant_r;
                    }
                    break;
            }
            return new Tuple<TestType, DischageType>(testType, dischargeType);
        }

        /// <summary>
        /// Returns "OK" or "NOK" for single_cp and parallel, "OK" for single without contacting the
        /// device, and an empty string for any other type, which the caller treats as a failure.
        /// </summary>
        private string setBLUTestType_Starting(TestType ttype)
        {
            string set_response = "";

            switch (ttype)
            {
                case TestType.single:
                    set_response = "OK";
                    break;
                case TestType.single_cp:
                    // While prvi_prolaz_cc is set, EnterParallelMode is skipped and the flag is
                    // cleared below, so only the first call in this mode skips the device command.
                    if (prvi_prolaz_cc)
                    {
                        set_response = "OK";
                    }
                    else
                    {
                        set_response = uredjajBLU.EnterParallelMode();

                        // Normalizes the device reply: anything containing "NOK", or lacking "OK",
                        // becomes "NOK". "NOK" has to be checked explicitly because it also
                        // contains "OK".
                        if (set_response.Contains("NOK") || !set_response.Contains("OK"))
                        {
                            set_response = "NOK";
                        }
                        else
                        {
                            set_response = "OK";
                        }
                    }
                    if (prvi_prolaz_cc)
                    {
                        prvi_prolaz_cc = false;
                    }
                    break;

                case TestType.parallel:
                    // The slave count is checked only when a new test starts, and it is the device
                    // count minus one, e.g. Number_of_devices 3 sends "2"; resumes skip the check
                    // and report OK.
                    if (_statusStart == BLUStatusStart.test_new)
                    {
                        int number_of_discharging_devices = Convert.ToInt32(test_settings.Number_of_devices);
                        set_response = uredjajBLU.CheckSlaveNum((number_of_discharging_devices - 1).ToString());

                        if (set_response.Contains("NOK") || !set_response.Contains("OK"))
                        {
                            set_response = "NOK";
                        }
                        else
                        {
                            set_response = "OK";
                        }
                    }
                    else
                    {
                        set_response = "OK";
                    }
                    break;
            }
            return set_response;
        }

        #region StartUITask
        /// <summary>
        /// Queues uiAction on the uiSch scheduler without waiting for it. The task is not returned,
        /// so an exception from the action stays inside the task and never reaches the caller. The
        /// thread culture is set to currentCulture after the action has run.
        /// </summary>
        internal void StartUITask(Action uiAction)
        {
            Task.Factory.StartNew(() =>
            {
                uiAction();
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }, CancellationToken.None,
                    TaskCreationOptions.None,
                    uiSch);
        }

        /// <summary>
        /// The overloads for one to four arguments behave like the one above; the argument values
        /// are fixed when StartUITask is called, not when the task runs.
        /// </summary>
        internal void StartUITask<T>(Action<T> uiAction, T parameter)
        {
            Task.Factory.StartNew(() =>
            {
                uiAction(parameter);
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }, CancellationToken.None,
                    TaskCreationOptions.None,
                    uiSch);
        }

        internal void StartUITask<T1, T2>(Action<T1, T2> uiAction, T1 parameter1, T2 parameter2)
        {
            Task.Factory.StartNew(() =>
            {
                uiAction(parameter1, parameter2);
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }, CancellationToken.None,
                    TaskCreationOptions.None,
                    uiSch);
        }

        internal void StartUITask<T1, T2, T3>(Action<T1, T2, T3> uiAction, T1 parameter1, T2 parameter2, T3 parameter3)
        {
            Task.Factory.StartNew(() =>
            {
                uiAction(parameter1, parameter2, parameter3);
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }, CancellationToken.None,
                    TaskCreationOptions.None,
                    uiSch);
        }

        internal void StartUITask<T1, T2, T3, T4>(Action<T1, T2, T3, T4> uiAction, T1 parameter1, T2 parameter2, T3 parameter3, T4 parameter4)
        {
            Task.Factory.StartNew(() =>
            {
                uiAction(parameter1, parameter2, parameter3, parameter4);
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }, CancellationToken.None,
                    TaskCreationOptions.None,
                    uiSch);
        }
        #endregion

        #region BLU Controll Panel

        /// <summary>
        /// Collapses tlpTop to its first column and hides the BVR/BVS panel, the critical values
        /// and the switch, which is left set to true.
        /// </summary>
        void _disable_CellResults()
        {
            switchButton1.Visible = false;
            switchButton1.Value = true;
            panelBVRBVS.Visible = false;

            criticalValues1.Visible = false;
            tlpTop.ColumnStyles[0].Width = 100;
            tlpTop.ColumnStyles[1].Width = 0;
            tlpTop.ColumnStyles[2].Width = 0;

            toolStripControl1.disableImportCellResultsStringLimit();
        }

        void _show_BLUNoTestVoltage(string voltage)
        {
            dischargeValues.showVoltage(voltage);
            btnStart.Enabled = true;
        }

        /// <summary>
        /// Serial numbers in ThailandSerialNumbers get three decimals below 60 and two from 60 up,
        /// e.g. 12.3456 gives "12.346" and 75.456 gives "75.46"; every other device gets one
        /// decimal, "12.3". uredjajBLU.Tip must be set, since its SerialNumber is read without a
        /// null check, and the decimal separator follows the current culture.
        /// </summary>
        string VoltageStringFormat(double voltage)
        {
            string voltageString;

            if (ThailandSerialNumbers.Contains(uredjajBLU.Tip.SerialNumber))
            {
                voltageString = voltage < 60 ? string.Format("{0:0.000}", voltage) : string.Format("{0:0.00}", voltage);
            }
            else
            {
                voltageString = string.Format("{0:0.0}", voltage);
            }

            return voltageString;
        }

        void _show_BLUNoTestVoltage(double voltage, BatteryStatus battery_status)
        {
            dischargeValues.showVoltage(VoltageStringFormat(voltage));

            // Only ok leaves Start enabled, with Resume enabled unless autoResumingBLUStopped is
            // set; the three fault states disable both buttons and show their message. Any other
            // status leaves the text and the buttons as they were.
            switch (battery_status)
            {
                case BatteryStatus.ok:
                    {
                        tsslBLU.Text = DataSetExport.getLocalizableString("BLUNotInTest");
                        btnStart.Enabled = true;
                        if (!autoResumingBLUStopped)
                        {
                            btnResume.Enabled = true;
                        }
                        else
                        {
                            btnResume.Enabled = false;
                        }
                    }
                    break;
                case BatteryStatus.inverted_polarity:
                    {
                        tsslBLU.Text = StringResources_BATForm.InvertedPolarity;
                        btnStart.Enabled = false;
                        btnResume.Enabled = false;
                    }
                    break;
                case BatteryStatus.not_connected:
                    {
                        tsslBLU.Text = StringResources_BATForm.BatteryNotConnected;
                        btnStart.Enabled = false;
                        btnResume.Enabled = false;
                    }
                    break;
                case BatteryStatus.voltage_not_supported:
                    {
                        tsslBLU.Text = StringResources_BATForm.VoltageGreaterThanAllowed;
                        btnStart.Enabled = false;
                        btnResume.Enabled = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Every control in flowBLUBtns named in except gets the opposite visibility, e.g. (true,
        /// {btnCooling, btnResume}) shows all others and hides those two. btnNewTest is hidden
        /// afterwards whatever the arguments.
        /// </summary>
        void _show_BLUControlButtons(bool visible_invisible, List<string> except)
        {
            foreach (Control c in flowBLUBtns.Controls)
            {
                if (!except.Contains(c.Name))
                {
                    c.Visible = visible_invisible;
                }
                else
                {
                    c.Visible = !visible_invisible;
                }
            }

            btnNewTest.Visible = false;
        }

        /// <summary>
        /// Same inversion for Enabled; in profile mode btnSet is disabled afterwards even when all
        /// controls are enabled, so this method can never turn it on.
        /// </summary>
        void _enable_BLUControlButtons(bool enable_disable, List<string> except)
        {
            foreach (Control c in flowBLUBtns.Controls)
            {
                if (!except.Contains(c.Name))
                {
                    c.Enabled = enable_disable;
                }
                else
                {
                    c.Enabled = !enable_disable;
                }
            }
            if (testSettings.Profile_mode)
            {
                btnSet.Enabled = false;
            }
        }


        /// <summary>
        /// _show_BLUMessage shows a modal dialog, so the toolbar and button changes below happen
        /// only after the user closes it.
        /// </summary>
        void _show_BLUCommunicationError()
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
            tsslBLU.Text = DataSetExport.getLocalizableString("BLUCommunicationError");
            _show_BLUMessage(DataSetExport.getLocalizableString("BLUCommunicationError"), "");

            toolStripControl1.setEnabled(true);

            _show_BLUControlButtons(true, new List<string>() { btnCooling.Name, btnResume.Name });
            _enable_BLUControlButtons(false, new List<string>() { });
        }

        #endregion

        #region Form.cs

        /// <summary>
        /// The progress bar runs as a marquee; the panel is brought to the front only when shown
        /// and is redrawn either way.
        /// </summary>
        void _showLoadingData(bool show)
        {
            pLoadData.Visible = show;
            pbLoad.Visible = show;
            pbLoad.Text = "nekaporuka";
            pbLoad.ProgressType = eProgressItemType.Marquee;

            if (show)
                pLoadData.BringToFront();
            pLoadData.Invalidate();
        }

        /// <summary>
        /// Appends one line to test_info.SBC_last_message, prefixed with the last sample's time of
        /// day when there is one, e.g. "14:03:27 text\r\n"; without a sample the line has no
        /// prefix.
        /// </summary>
        void submitMessage(string warning_message)
        {
            string time_stamp = "";
            if (results.LastSample != null)
            {
                time_stamp = results.LastSample.Sample_time.TimeOfDay.ToString(@"hh\:mm\:ss") + " ";
            }
            test_info.SBC_last_message += time_stamp + warning_message + "\r\n";
        }

        /// <summary>
        /// Logs the message, replaces any open msg with a modal dialog and sounds an alarm after it
        /// closes. The three warnings are recognized by comparing localized text for
        /// currentCulture, which is set first; every other message triggers EndTestAlarm.
        /// </summary>
        void _show_BLUMessage(string warning_message, string notification_message = "")
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;

            submitMessage(warning_message);

            msg.Close();
            msg = new Message(warning_message);

            if (notification_message != "")
            {
                msg.SetNotificationLabel(true, notification_message);
            }

            msg.ShowDialog();

            if (warning_message == DataSetExport.getLocalizableString("DischargeWarningTimeReached")
                || warning_message == DataSetExport.getLocalizableString("StringWarningVoltageReached")
                || warning_message == DataSetExport.getLocalizableString("StringWarningCapacityReached"))
            {
                uredjajBLU.WarningAlarm();
            }
            else
            {
                uredjajBLU.EndTestAlarm();
            }
        }

        /// <summary>
        /// Non-modal: returns at once after replacing msg.
        /// </summary>
        internal void _show_Message(string warning_message)
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
            msg.Close();
            msg = new Message(warning_message);
            msg.Show();
        }

        /// <summary>
        /// Does the same as _show_Message.
        /// </summary>
        internal void _show_bvsMessage(string warning_message)
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
            msg.Close();
            msg = new Message(warning_message);
            msg.Show();
        }

        /// <summary>
        /// Modal variant with optional yes/no buttons and a notification label; it blocks until the
        /// dialog is closed.
        /// </summary>
        internal void _show_Message2(string message_text, bool visible_YesNoButtons, string messageNotification)
        {
            msg.Close();
            msg = new Message(message_text, visible_YesNoButtons);
            msg.SetNotificationLabel(true, messageNotification);
            msg.ChangeFontNotificationlabel();
            msg.ShowDialog();
        }

        internal void CloseMessage()
        {
            msg.Close();
        }

        #endregion

        #region formBLUManager Events

        /// <summary>
        /// Prepares the form for a starting test: brojac and brojpromjena go back to 0, the toolbar
        /// and BLU import are disabled, and every BLU button except Cooling and Resume is shown but
        /// disabled.
        /// </summary>
        void _form_BLUTestStarting()
        {
            brojac = 0;
            brojpromjena = 0;
            btnStart.Text = DataSetExport.getLocalizableString("Start");

            tsslBLU.Text = DataSetExport.getLocalizableString("BLUTestStarting");
            toolStripControl1.setEnableBLUImport(false);
            toolStripControl1.setEnabled(false);

            _show_BLUControlButtons(true, new List<string>() { btnCooling.Name, btnResume.Name });
            _enable_BLUControlButtons(false, new List<string>() { });
        }

        /// <summary>
        /// Same as _form_BLUTestStarting apart from the status text.
        /// </summary>
        void _form_BLUAutoSaveResuming()
        {
            brojac = 0;
            brojpromjena = 0;
            btnStart.Text = DataSetExport.getLocalizableString("Start");

            tsslBLU.Text = DataSetExport.getLocalizableString("BLUTestResuming");
            toolStripControl1.setEnableBLUImport(false);
            toolStripControl1.setEnabled(false);

            _show_BLUControlButtons(true, new List<string>() { btnCooling.Name, btnResume.Name });
            _enable_BLUControlButtons(false, new List<string>() { });
        }

        /// <summary>
        /// Closes the pause and set menus if they are open as modal dialogs, then shows every BLU
        /// button except Stop and Resume, all disabled.
        /// </summary>
        void _form_BLUCooling()
        {
            if (pause_menu != null && pause_menu.Modal)
            {
                pause_menu.Close();
            }
            if (set_menu != null && set_menu.Modal == true)
            {
                set_menu.Close();
            }
            tsslBLU.Text = DataSetExport.getLocalizableString("BLUTestCooling");
            btnStart.Text = DataSetExport.getLocalizableString("Start");

            toolStripControl1.setEnabled(true);

            _show_BLUControlButtons(true, new List<string>() { btnStopBlu.Name, btnResume.Name });
            _enable_BLUControlButtons(false, new List<string>() { });
        }

        /// <summary>
        /// Records the mains interruption in test_info.Note with the local time, then queues the
        /// modal loss-of-power message through StartUITask, so this handler returns without waiting
        /// for the dialog to close.
        /// </summary>
        void _form_BLUCommunicationError()
        {
            tsslBLU.Text = DataSetExport.getLocalizableString("BLULossOfPower");
            btnStart.Text = DataSetExport.getLocalizableString("Start");
            toolStripControl1.setEnabled(true);

            test_info.Note += $"{DateTime.Now.ToString("HH:mm:ss")}{ReportResource.MainsVoltageInterrupted}\r\n";

            _show_BLUControlButtons(true, new List<string>() { btnCooling.Name });
            _enable_BLUControlButtons(false, new List<string>() { });

            StartUITask<string, string>(_show_BLUMessage, DataSetExport.getLocalizableString("BLULossOfPower"), DataSetExport.getLocalizableString("NotificationLabelLossOfPower"));
        }

        /// <summary>
        /// Resets the start state to test_new and clears zabrana_cooling and cooling, so the next
        /// start goes through the new-test branch of CheckParametarsOfTest.
        /// </summary>
        void _form_BLUCoolingStopped()
        {
            _statusStart = BLUStatusStart.test_new;
            zabrana_cooling = false;
            cooling = 0;

            tsslBLU.Text = DataSetExport.getLocalizableString("BLUTestStopped");
            toolStripControl1.setEnabled(true);

            _show_BLUControlButtons(true, new List<string>() { btnCooling.Name, btnResume.Name });
            _enable_BLUControlButtons(false, new List<string>() { });

            toolStripControl1.setEnabled(true);
            msg.Close();
        }

        /// <summary>
        /// message is a resource key passed to getLocalizableString, not display text; _statusStart
        /// goes back to test_new.
        /// </summary>
        void _form_BLUErrorDuringStartingTest(string message)
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
            _statusStart = BLUStatusStart.test_new;
            tsslBLU.Text = DataSetExport.getLocalizableString(message);
            toolStripControl1.setEnabled(true);

            _show_BLUControlButtons(true, new List<string>() { btnCooling.Name, btnResume.Name });
            _enable_BLUControlButtons(false, new List<string>() { });

            toolStripControl1.setEnabled(true);
        }

        /// <summary>
        /// Start is relabelled Continue, and btnStart is the one control in flowBLUBtns left
        /// enabled.
        /// </summary>
        void _form_BLUTestPaused()
        {
            tsslBLU.Text = DataSetExport.getLocalizableString("BLUTestPaused");
            btnStart.Text = DataSetExport.getLocalizableString("Continue");

            _show_BLUControlButtons(true, new List<string>() { btnCooling.Name, btnResume.Name });
            _enable_BLUControlButtons(false, new List<string>() { btnStart.Name });

            toolStripControl1.setEnabled(true);
            msg.Close();
        }

        void _form_BLUTestResuming()
        {
            tsslBLU.Text = DataSetExport.getLocalizableString("BLUTestResuming");
            btnStart.Text = DataSetExport.getLocalizableString("Start");

            _enable_BLUControlButtons(false, new List<string>() { });
        }

        /// <summary>
        /// Sets autoResumingBLUStopped, which keeps Resume disabled in _show_BLUNoTestVoltage and
        /// makes _form_BLUReadyToDischarge do nothing; only btnNewTest stays enabled.
        /// </summary>
        void _stopResumingTest()
        {
            autoResumingBLUStopped = true;
            _enable_BLUControlButtons(false, new List<string>() { btnNewTest.Name });
            msg.Close();
        }

        /// <summary>
        /// _statusStart is set to test_resume before PerformClick, so the simulated Start click
        /// sees the resume state; the except list leaves btnStart enabled.
        /// </summary>
        void _form_BLUTestResumingFinish()
        {
            _statusStart = BLUStatusStart.test_resume;
            tsslBLU.Text = DataSetExport.getLocalizableString("BLUTestStarting");

            toolStripControl1.setEnabled(true);

            _show_BLUControlButtons(true, new List<string>() { btnCooling.Name, btnResume.Name });
            _enable_BLUControlButtons(false, new List<string>() { btnStart.Name });

            toolStripControl1.setEnabled(true);
            msg.Close();
            btnStart.PerformClick();
        }

        /// <summary>
        /// Same as _form_BLUTestResumingFinish except that msg is not closed.
        /// </summary>
        void _form_BLUTestAutoContinuing()
        {
            _statusStart = BLUStatusStart.test_resume;
            tsslBLU.Text = DataSetExport.getLocalizableString("BLUTestStarting");
            toolStripControl1.setEnabled(true);

            _show_BLUControlButtons(true, new List<string>() { btnCooling.Name, btnResume.Name });
            _enable_BLUControlButtons(false, new List<string>() { btnStart.Name });

            toolStripControl1.setEnabled(true);
            btnStart.PerformClick();
        }

        /// <summary>
        /// Does nothing once automatic resuming has been stopped. Otherwise it logs the
        /// continuation in test_info.Note and leaves Resume as the only visible and enabled BLU
        /// button.
        /// </summary>
        void _form_BLUReadyToDischarge()
        {
            if (!autoResumingBLUStopped)
            {
                tsslBLU.Text = DataSetExport.getLocalizableString("BLUNotInTest");
                btnStart.Text = DataSetExport.getLocalizableString("Start");
                test_info.Note += $"{DateTime.Now.ToString("HH:mm:ss")}{ReportResource.TestContinuedBLU}\r\n";

                _show_BLUControlButtons(false, new List<string>() { btnResume.Name });
                _enable_BLUControlButtons(false, new List<string>() { btnResume.Name });
            }
        }
        #endregion

    }


}
