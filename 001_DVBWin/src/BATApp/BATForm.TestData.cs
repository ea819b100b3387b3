/*
 * Turns the form's controls into persisted settings, report tables and BLU device commands, and
 * reacts to control changes and device readings. saveSettingsFile copies the form's fields into
 * Settings1.Default and saves them, while createTableForTestInfo and createTableForTestSettings
 * fill test_info and test_settings for the report; the second one also writes Cell_voltage and
 * Cell_min back into the live testSettings object. getTestDischargeType maps the two mode combo
 * boxes to enum values and sets testSettings.Discharge_type as a side effect. setBLUTestType then
 * configures uredjajBLU and records the mode in the already_* flags that isSettedTestType reads,
 * and getResponseMeaning turns the device reply into an error text, where an empty string means
 * success. Device callbacks update lblStatus, and the CC current handler uses two counters
 * together with offsetZeroed to enable or disable the test current and the Next button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.Resources;
using System.Reflection;
using ZALRINIA.BLL.Uredjaji;
using System.Threading;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;
using DevComponents.DotNetBar;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.TableClasses;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATForm : Form
    {
        // Settings1.Default file
        private void saveSettingsFile()
        {
            // Station Info
            Settings1.Default.StationName = txtStationName.Text;
            // Assignments only change the in-memory Settings1.Default; nothing reaches disk until
            // the Save call at the end of this method, so an exception partway through leaves the
            // stored file unchanged.
            Settings1.Default.Location = txtLocation.Text;
            Settings1.Default.AmbientTemp = numAmbient.Value;
            Settings1.Default.Humidity = numHumidity.Value;
            Settings1.Default.Pressure = numPressure.Value;
            // The three check boxes are stored beside their values so the report can later include
            // or leave out ambient temperature, humidity and pressure.
            Settings1.Default.AmbientInfo = cbAmbTemp.Checked;
            Settings1.Default.HumidityInfo = cbHumidity.Checked;
            Settings1.Default.PressureInfo = cbPressure.Checked;
            // Battery Info
            Settings1.Default.Manufacturer = txtManufacturer.Text;
            Settings1.Default.ManufacturingDate = tbManufacturingDate.Text;
            Settings1.Default.BatteryModel = txtModel.Text;
            Settings1.Default.BatteryType = txtType.Text;
            Settings1.Default.NominalCellCapacity = !tbNominalCellCapacity.Text.Equals("") ? Convert.ToDouble(tbNominalCellCapacity.Text, CultureInfo.InvariantCulture) : 0;
            Settings1.Default.BatterySerialNumber = txtBatterySerialNumber.Text;
            // OperatorsData
            Settings1.Default.CompanyName = tbCompanyName.Text;
            Settings1.Default.Address = tbAddress.Text;
            Settings1.Default.Email = tbEmail.Text;
            Settings1.Default.Phone = tbPhoneNumber.Text;
            Settings1.Default.WebPage = tbWebPage.Text;
            Settings1.Default.Operator = tbOperatorsName.Text;
            Settings1.Default.Supervisor = tbSupervisorName.Text;
            Settings1.Default.BatteryCode = tbBatteryCode.Text;
            Settings1.Default.BatteryName = tbBatteryName.Text;
            Settings1.Default.CommissioningDate = tbCommisioningDate.Text;
            // Test settings
            Settings1.Default.CellVoltage = Convert.ToDouble(cboCellVoltage.Text.Replace(',', '.').Replace(',', '.'), CultureInfo.InvariantCulture);
            Settings1.Default.CellNumber = numNumberOfCells.Value;
            Settings1.Default.StringNumber = numNumberOfStrings.Value;
            Settings1.Default.TestEndH = numHourEnd.Value;
            Settings1.Default.TestEndM = numMinuteEnd.Value;
            Settings1.Default.TestEndS = numSecondEnd.Value;
            Settings1.Default.StringEndCapacity = numStringEndC.Value;
            Settings1.Default.AlarmON = cbAlarmLimits.Checked;
            Settings1.Default.TestAlarmH = numHourAlarm.Value;
            Settings1.Default.TestAlarmM = numMinuteAlarm.Value;
            Settings1.Default.TestAlarmS = numSecondAlarm.Value;
            Settings1.Default.CellAlarmVoltage = numCellAlarmV.Value;
            Settings1.Default.CellMaxV = numCellMaxV.Value;
            Settings1.Default.CellEndVoltage = numCellEndV.Value;
            // With auto limits the string fields are stored as the user entered them. With custom
            // limits the string limits are derived from the cell limits, e.g. a cell end of 1.75 V
            // and 6 cells gives a StringEndVoltage of 10.5.
            if (!rbCustomLimits.Checked)
            {
                Settings1.Default.StringAlarmVoltage = numStringAlarmV.Value;
                Settings1.Default.StringMaxV = numStringMaxV.Value;
                Settings1.Default.StringEndVoltage = numStringEndV.Value;
            }
            else
            {
                Settings1.Default.StringEndVoltage = numCellEndV.Value * numNumberOfCells.Value;
                Settings1.Default.StringMaxV = numCellMaxV.Value * numNumberOfCells.Value;
                Settings1.Default.StringAlarmVoltage = numCellAlarmV.Value * numNumberOfCells.Value;
            }
            // StringAlarmCapacity is stored in both limit modes, unlike the three string voltage
            // limits above.
            Settings1.Default.StringAlarmCapacity = numStringAlarmC.Value;
            // Battery calculations values
            Settings1.Default.ResistanceRefValue = numResistanceRefValue.Value;
            Settings1.Default.ResistanceWarnValue = numResistanceWarnValue.Value;
            Settings1.Default.ResistanceFailValue = numResistanceFailValue.Value;
            Settings1.Default.ConductanceFailValue = numConductanceFail.Value;
            Settings1.Default.ConductanceRef = numConductanceRefValue.Value;
            Settings1.Default.ConductanceWarnValue = numConductanceWarn.Value;
            Settings1.Default.DensityMin = numMinDensity.Value;
            Settings1.Default.DensityWarn = numWarnDensity.Value;
            Settings1.Default.DensityMax = numMaxDensity.Value;
            // Test Mode
            Settings1.Default.TestMode = cbTestMode.SelectedIndex;
            Settings1.Default.NumberOfDevices = numNumberOfDevices.Value;
            // Discharge Mode
            Settings1.Default.DischargeMode = cbDischargeMode.SelectedIndex;
            Settings1.Default.TestResistance = numTestCurrent.Value;

            // Battery Monitoring
            Settings1.Default.CellVoltageMon = cbMonitoringMode.Text;
            Settings1.Default.CurrentProfile = profileSettings.CurrentMode;
            Settings1.Default.PowerProfile = profileSettings.PowerMode;
            Settings1.Default.ResistanceProfile = profileSettings.ResistanceMode;
            // The sample rate is flattened to whole seconds, e.g. 0 h 1 min 30 s is stored as 90.
            Settings1.Default.ScanNumber = (int)new TimeSpan((int)numSRh.Value, (int)numSRm.Value, (int)numSRs.Value).TotalSeconds;
            Settings1.Default.BVSTemperatureSensor = cbTempBVS.Checked;
            Settings1.Default.BVSModuleNum = numModuleNum.Value;

            // BVS Type
            Settings1.Default.TypeOfsetMode = cboTypeMode.SelectedIndex;
            Settings1.Default.TypeCCRange = cbCCrange.SelectedIndex;

            // BVR Limits
            Settings1.Default.LimitsType = rbAutoLimit.Checked;
            Settings1.Default.LowCellT = numMinT.Value;
            Settings1.Default.WarnCellT = numWarnT.Value;
            Settings1.Default.HighCellT = numMaxT.Value;

            Settings1.Default.LowCellmV = numMinmV.Value;
            Settings1.Default.WarnCellmV = numWarnmV.Value;
            Settings1.Default.HighCellmV = numMaxmV.Value;

            // Battery Info - changes from Edit settings menu
            Settings1.Default.ManufacturingDate = tbManufacturingDate.Text;

            // BVR i BVS range settings
            Settings1.Default.CPSampleRateBVR = (int)this.numSampleRateBVR.Value;
            Settings1.Default.CPUnitBVR = this.cbUnitSampleRateBVR.SelectedIndex;
            Settings1.Default.CPRangeBVR = this.cbCPRangeBVR.SelectedIndex;
            Settings1.Default.CPRangeBVS = this.cbCPRangeBVS.SelectedIndex;

            // Writes all the values set above in one step.
            Settings1.Default.Save();
        }
        // Table for report info
        private void createTableForTestInfo()
        {
            // The timestamp uses a fixed day/month/year, 24-hour pattern with the invariant
            // culture, so the report text does not depend on the machine's regional settings.
            test_info = new TestInfo()
            {
                Station_name = txtStationName.Text,
                Location = txtLocation.Text,
                Battery_name = tbBatteryName.Text,
                Battery_code = tbBatteryCode.Text,
                Battery_type = txtBatterySerialNumber.Text,
                Date_and_time = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss".Replace(',', '.'), CultureInfo.InvariantCulture)
            };
            // Optional ambient fields are filled only when their check box is ticked; otherwise
            // they keep whatever TestInfo holds by default.
            if (cbAmbTemp.Checked)
                test_info.Ambient_temp = numAmbient.Value.ToString();
            if (cbHumidity.Checked)
                test_info.Humidity = numHumidity.Value.ToString();
            if (cbPressure.Checked)
                test_info.Pressure = numPressure.Text;

            test_info.Manufacturer = txtManufacturer.Text;
            test_info.Manufacturing_date = tbManufacturingDate.Text;
            test_info.Model = txtModel.Text;
            test_info.Commisioning_date = tbCommisioningDate.Text;
            test_info.Type = txtType.Text;
            // An empty capacity box becomes "0" in the report, matching how saveSettingsFile
            // stores it.
            test_info.Nominal_cell_capacity = (tbNominalCellCapacity.Text != "") ? tbNominalCellCapacity.Text : "0";
            test_info.Battery_serial_number = txtBatterySerialNumber.Text;
            test_info.Note = txtNote.Text;

            test_info.Company_name = tbCompanyName.Text;
            test_info.Address = tbAddress.Text;
            test_info.Telephone_number = tbPhoneNumber.Text;
            test_info.Web_page = tbWebPage.Text;
            test_info.Operators_name = tbOperatorsName.Text;
            test_info.Supervisor_name = tbSupervisorName.Text;

            // Each device line is the name and the serial number joined by a space, so two empty
            // boxes give a single space, not an empty string.
            test_info.Device1 = tbDevice1.Text + " " + tbSN1.Text;
            test_info.Device2 = tbDevice2.Text + " " + tbSN2.Text;
            test_info.Device3 = tbDevice3.Text + " " + tbSN3.Text;
            test_info.Device4 = tbDevice4.Text + " " + tbSN4.Text;
            test_info.Device5 = tbDevice5.Text + " " + tbSN5.Text;

            // The application version is read from the running assembly's metadata at report time.
            test_info.DV_B_Win_version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            test_info.Firmware_version = lblStatusFW.Text;
            // Each DeviceData is built from the connected device's Tip fields and is null when
            // that device object is null, which lets the report tell connected and absent devices
            // apart.
            test_info.BLU_DeviceData = uredjajBLU != null ? new DeviceData(uredjajBLU.Tip.Naziv, uredjajBLU.Tip.Fw_version, uredjajBLU.Tip.SerialNumber, uredjajBLU.Tip.SBCVersion) : null;
            test_info.BVR_DeviceData = uredjajBVR != null ? new DeviceData(uredjajBVR.Tip.Naziv, uredjajBVR.Tip.Fw_version, uredjajBVR.Tip.SerialNumber, uredjajBVR.Tip.SBCVersion) : null;
            test_info.BVS_DeviceData = uredjajBVS != null ? new DeviceData(uredjajBVS.Tip.Naziv, uredjajBVS.Tip.Fw_version, uredjajBVS.Tip.SerialNumber, uredjajBVS.Tip.SBCVersion) : null;
            test_info.IBAR_DeviceData = uredjajIBAR != null ? new DeviceData(uredjajIBAR.Tip.Naziv, uredjajIBAR.Tip.Fw_version, uredjajIBAR.Tip.SerialNumber, uredjajIBAR.Tip.SBCVersion) : null;
        }

        // Table for report test settings section
        private void createTableForTestSettings()
        {
            // test_settings is the report copy that holds strings, while testSettings is the live
            // settings object that the BLU commands read; this method writes to both.
            test_settings = new TestSettings2();
            test_settings.Battery_voltage = txtStringVoltage.Text;

            // Cell_voltage is parsed here into the live settings, and a non-numeric combo text
            // throws before any report field below is set.
            testSettings.Cell_voltage = Convert.ToDouble(cboCellVoltage.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
            test_settings.Cell_voltage = cboCellVoltage.Text;
            test_settings.Number_of_strings = numNumberOfStrings.Text;
            test_settings.Number_of_cells = numNumberOfCells.Text;

            // Discharge mode, test mode, device count and test value only reach the report when a
            // BLU device was detected; otherwise those report fields keep their defaults.
            if (testSettings.BLU_detected)
            {
                test_settings.Discharge_mode = testSettings.Discharge_mode;
                test_settings.Test_mode = cbTestMode.Text;
                // In parallel mode the device count comes from the numeric box, and single runs
                // always report "1".
                if (testSettings.Parallel_mode)
                    test_settings.Number_of_devices = numNumberOfDevices.Value.ToString();
                else
                    test_settings.Number_of_devices = "1";

                // In profile mode there is no single test value, so the report shows the localized
                // profile-mode text instead.
                if (!testSettings.Profile_mode)
                    test_settings.Test_value = numTestCurrent.Value.ToString().Replace(',', '.');
                else
                    test_settings.Test_value = StringResources_BATForm.ProfileMode;
            }
            test_settings.Cell_voltage_monitoring_mode = cbMonitoringMode.Text;
            // The sample rate is reported only for monitoring modes whose text mentions BVS, in
            // whole seconds as in saveSettingsFile.
            if (cbMonitoringMode.Text.Contains("BVS"))
                test_settings.Sample_rate = ((int)new TimeSpan((int)numSRh.Value, (int)numSRm.Value, (int)numSRs.Value).TotalSeconds).ToString();
            // End voltage and times
            double cellEnd = 0;
            // With auto limits the cell end voltage is read directly; otherwise it is derived from
            // the string value, e.g. 105 V over 60 cells gives 1.75.
            if (rbAutoLimit.Checked)
                cellEnd = Convert.ToDouble(numCellEndV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            else
                cellEnd = Convert.ToDouble(numStringEndV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture) / numNumberOfCells.Value;
            test_settings.Cell_end_voltage = cellEnd.ToString();
            // As a side effect, the cell end voltage computed for the report also becomes the live
            // Cell_min.
            testSettings.Cell_min = cellEnd;
            test_settings.String_end_voltage = numStringEndV.FormattedValue;
            test_settings.String_end_capacity = numStringEndC.FormattedValue;
            
            // Each part is zero-padded to two digits, so 2 h 5 min 0 s becomes "02:05:00".
            test_settings.Discharge_end_time = numHourEnd.Value.ToString().PadLeft(2, '0') + ":" + numMinuteEnd.Value.ToString().PadLeft(2, '0') + ":" + numSecondEnd.Value.ToString().PadLeft(2, '0');
            // Alarms
            if (cbAlarmLimits.Checked)
            {
                // Alarm values are added only when alarm limits are switched on. The custom-limit
                // cell warning is rounded to two decimals, e.g. 105.5 / 60 = 1.7583 gives 1.76.
                double cellWarn = 0;
                if (rbAutoLimit.Checked)
                    cellWarn = Convert.ToDouble(numCellAlarmV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
                else
                    cellWarn = Math.Round(Convert.ToDouble(numStringAlarmV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture) / numNumberOfCells.Value, 2);
                test_settings.Cell_warning_voltage = cellWarn.ToString();
                test_settings.String_warning_voltage = numStringAlarmV.FormattedValue;
                test_settings.String_warning_capacity = numStringAlarmC.FormattedValue;
                test_settings.Discharge_warning_time = numHourAlarm.Value.ToString().PadLeft(2, '0') + ":" + numMinuteAlarm.Value.ToString().PadLeft(2, '0') + ":" + numSecondAlarm.Value.ToString().PadLeft(2, '0');
            }
            // For CC1-3
            if (cbTestMode.Text.Contains("CC") || cbTestMode.Text.Contains("CP"))
                test_settings.Measuring_method = cboTypeMode.Text;
            // The measuring fields apply to CC and CP modes only, tested on the displayed combo
            // text rather than on its index.
            if (cbTestMode.Text.Contains("CC") || cbTestMode.Text.Contains("CP"))
                test_settings.Measuring_range = cbCCrange.Text;
            if (cbTestMode.Text.Contains("CC") || cbTestMode.Text.Contains("CP"))
                test_settings.CP_measuring_offset = numCCoffset.FormattedValue;
            // Cell_max comes from the live settings, not from a control, so it reflects whatever
            // last set testSettings.Cell_max.
            test_settings.Cell_max = testSettings.Cell_max.ToString();
        }
        // Edit Operator data button event
        private void cbOperatorData_CheckedChanged(object sender, EventArgs e)
        {
            // The operator data group is shown exactly while the check box is ticked.
            if (cbOperatorData.Checked)
                gbOperatorData.Visible = true;
            else
                gbOperatorData.Visible = false;
        }
        // Test Equipment
        private void cbTestEquipment_CheckedChanged(object sender, EventArgs e)
        {
            // The test equipment group is shown exactly while the check box is ticked.
            if (cbTestEquipment.Checked)
                gbTestEquipment.Visible = true;
            else
                gbTestEquipment.Visible = false;
        }
        // Test type set for BLU device
        private void _set_BLUSettedTestType(TestType ttype)
        {
            // All three flags are cleared first, so at most one mode is marked at a time;
            // parallel_cp and none leave them all false.
            already_single = false;
            already_parallel = false;
            already_cc_mode = false;

            switch (ttype)
            {
                case TestType.single:
                    already_single = true;
                    break;

                case TestType.single_cp:
                    already_cc_mode = true;
                    // Marking single_cp also sets offsetZeroed, which
                    // cbTestMode_SelectedIndexChanged later clears if another test mode is chosen.
                    offsetZeroed = true;
                    break;

                case TestType.parallel:
                    already_parallel = true;
                    break;

            }
        }
        // Checking for test type setted for BLU device
        private bool isSettedTestType(TestType ttype)
        {
            // Returns the flag that _set_BLUSettedTestType recorded for the mode; parallel_cp and
            // none always give false.
            bool rezult = false;

            switch (ttype)
            {
                case TestType.single:
                    rezult = already_single;
                    break;

                case TestType.single_cp:
                    rezult = already_cc_mode;
                    break;

                case TestType.parallel:
                    rezult = already_parallel;
                    break;

            }

            return rezult;
        }
        // Test type set for BLU device
        private string setBLUTestType(TestType ttype)
        {
            // Requires uredjajBLU to be non-null. The reply from this first SetSingleMode call is
            // what gets returned for parallel_cp, which has no case below.
            string set_response = "";
            set_response = uredjajBLU.SetSingleMode();
            // The alarm time is sent to the device in seconds, e.g. 0 h 30 min 0 s gives 1800.
            TimeSpan alarm_end = new TimeSpan((int)numHourAlarm.Value, (int)numMinuteAlarm.Value, (int)numSecondAlarm.Value);

            switch (ttype)
            {
                case TestType.single:
                    // Each configured branch follows the same order: switch the device mode,
                    // record it in the flags, send the test parameters, send the profile if
                    // profile mode is on, and then clear the buffer.
                    set_response = uredjajBLU.SetSingleMode();
                    _set_BLUSettedTestType(ttype);
                    uredjajBLU.SendParametarsToBLU(testSettings.Cell_voltage, testSettings.Cell_number,
                                                testSettings.Discharge_type, testSettings.Profile_mode, testSettings.Test_value, testSettings.String_min,
                                                testSettings.String_warn, (int)numHourEnd.Value, (int)numMinuteEnd.Value,
                                                testSettings.Capacity_min, testSettings.Warning_limits,
                                                (int)numSecondEnd.Value, alarm_end.TotalSeconds
                                                );
                    // The profile table is sent only in profile mode and is first converted by
                    // toOldProfileTable.
                    if (testSettings.Profile_mode)
                        uredjajBLU.SendProfile(toOldProfileTable(profileSettings.DataTable));
                    uredjajBLU.ClearBuffer();
                    break;

                case TestType.single_cp:
                    // CP mode is configured only after the offset was zeroed; otherwise no command
                    // is sent and the localized OffsetNotzeroed text is returned as the reply.
                    if (this.offsetZeroed)
                    {
                        // SetModeCP is called with false and then with true, and only the second
                        // reply is kept in set_response.
                        set_response = uredjajBLU.SetModeCP(false, testSettings.CC_load);
                        set_response = uredjajBLU.SetModeCP(true, testSettings.CC_load);
                        _set_BLUSettedTestType(ttype);
                        uredjajBLU.SendParametarsToBLU(testSettings.Cell_voltage, testSettings.Cell_number,
                                                    testSettings.Discharge_type, testSettings.Profile_mode, testSettings.Test_value, testSettings.String_min,
                                                    testSettings.String_warn, (int)numHourEnd.Value, (int)numMinuteEnd.Value,
                                                    testSettings.Capacity_min, testSettings.Warning_limits,
                                                    (int)numSecondEnd.Value, alarm_end.TotalSeconds
                                                    );
                        if (testSettings.Profile_mode)
                            uredjajBLU.SendProfile(toOldProfileTable(profileSettings.DataTable));
                        uredjajBLU.ClearBuffer();
                    }
                    else
                        set_response = StringResources_BATForm.OffsetNotzeroed;
                    break;

                case TestType.parallel:
                    // The argument to DefineMaster is one less than the device count, e.g. 3
                    // devices send "2".
                    int num_devices = Convert.ToInt32(numNumberOfDevices.Value);
                    set_response = uredjajBLU.DefineMaster((num_devices - 1).ToString());
                    _set_BLUSettedTestType(ttype);
                    uredjajBLU.SendParametarsToBLU(testSettings.Cell_voltage, testSettings.Cell_number,
                                                testSettings.Discharge_type, testSettings.Profile_mode, testSettings.Test_value, testSettings.String_min,
                                                testSettings.String_warn, (int)numHourEnd.Value, (int)numMinuteEnd.Value,
                                                testSettings.Capacity_min, testSettings.Warning_limits,
                                                (int)numSecondEnd.Value, alarm_end.TotalSeconds
                                                );
                    if (testSettings.Profile_mode)
                        uredjajBLU.SendProfile(toOldProfileTable(profileSettings.DataTable));
                    uredjajBLU.ClearBuffer();
                    break;
            }

            return set_response;
        }
        // Getting meaning of the result for the test type mode setting
        private string getResponseMeaning(TestType ttype, string set_response)
        {
            // An empty result means the mode was accepted, and any other text is an error message
            // for the user.
            string result = "";
            switch (ttype)
            {
                case TestType.single:
                    // Single mode succeeds only on the exact reply "OK"; any other reply is passed
                    // through as the error text.
                    if (set_response != "OK")
                        result = set_response;
                    break;

                case TestType.single_cp:
                    // For CP mode, a missing offset zero is reported first, whatever the reply
                    // says.
                    if (!this.offsetZeroed)
                        result = StringResources_BATForm.ResourceManager.GetString("OffsetNotzeroed", Thread.CurrentThread.CurrentCulture);
                    else if (!set_response.Contains("OK"))
                        result = StringResources_BATForm.ResourceManager.GetString("ErrorSettingCPmode", Thread.CurrentThread.CurrentCulture);
                    break;

                case TestType.parallel:
                    // "NOK" contains "OK", so it must be rejected explicitly before the plain "OK"
                    // check.
                    if (set_response.Contains("NOK") || !set_response.Contains("OK"))
                        result = StringResources_BATForm.ResourceManager.GetString("ErrorSlaveNumberCheckAddresses", Thread.CurrentThread.CurrentCulture);
                    break;
            }
            return result;
        }
        // Taking testDischarge type
        private Tuple<TestType, DischageType> getTestDischargeType()
        {
            // Indexes that match no case leave the mode as none.
            TestType ttype = TestType.none;
            DischageType discharge = DischageType.none;

            // The mapping depends on the combo item order: 0 single, 1 single_cp, 2 parallel, 3
            // parallel_cp.
            switch (cbTestMode.SelectedIndex)
            {
                case 0:
                    ttype = TestType.single;
                    break;

                case 1:
                    ttype = TestType.single_cp;
                    break;

                case 2:
                    ttype = TestType.parallel;
                    break;

                case 3:
                    ttype = TestType.parallel_cp;
                    break;
            }
            // Besides choosing the enum value, each case writes the numeric Discharge_type sent to
            // the device: 1 for current, 2 for power, 3 for resistance.
            switch (cbDischargeMode.SelectedIndex)
            {
                case 0:
                    testSettings.Discharge_type = 1;
                    discharge = DischageType.constant_c;
                    break;

                case 1:
                    testSettings.Discharge_type = 2;
                    discharge = DischageType.constant_p;
                    break;

                case 2:
                    testSettings.Discharge_type = 3;
                    discharge = DischageType.constant_r;
                    break;

                case 3:
                    // Profile discharge takes the first profile flag that is set, checking
                    // current, then power, then resistance, and falls back to current profile when
                    // none is set.
                    if (profileSettings.CurrentMode)
                    {
                        testSettings.Discharge_type = 1;
                        discharge = DischageType.profile_c;
                    }
                    else if (profileSettings.PowerMode)
                    {
                        testSettings.Discharge_type = 2;
                        discharge = DischageType.profile_p;
                    }
                    else if (profileSettings.ResistanceMode)
                    {
                        testSettings.Discharge_type = 3;
                        discharge = DischageType.profile_r;
                    }
                    else
                    {
                        testSettings.Discharge_type = 1;
                        discharge = DischageType.profile_c;
                    }

                    break;
            }
            return new Tuple<TestType, DischageType>(ttype, discharge);
        }
        // Test mode event
        private void cbTestMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Leaving single_cp while an offset message is displayed resets the status to "---",
            // so the message does not stay on screen for a mode that does not use it.
            Tuple<TestType, DischageType> mode = getTestDischargeType();
            if (mode.Item1 != TestType.single_cp && IsOffsetMsgShown())
                lblStatus.Text = "---";

            _form_setTestType(mode.Item1);
            _form_setDischargeLabels(mode.Item2);

            // Maximum values are only recomputed after the settings file has been loaded.
            if (settingsFileLoaded)
                _updateSettings_MaxValues();

            // offsetZeroed survives only while index 1 (single_cp) stays selected; once cleared
            // here it stays false until _set_BLUSettedTestType marks single_cp again.
            if (this.offsetZeroed)
                this.offsetZeroed = (this.cbTestMode.SelectedIndex == 1);
        }
        // Check box alarm limits data visibility event
        private void chkBoxAlarmLimits_CheckedChanged(object sender, EventArgs e)
        {
            // The warning column of each limits row is its third child. Label panels are skipped,
            // and the row whose third child is numWarnmV keeps that control visible in every case.
            testSettings.Warning_limits = cbAlarmLimits.Checked;
            foreach (Control c in flowLimits.Controls)
                if (c is TableLayoutPanel && c != tlpLabels && c != tlpLabels3)
                {
                    if ((c as TableLayoutPanel).Controls[2].Name != numWarnmV.Name)
                        (c as TableLayoutPanel).Controls[2].Visible = cbAlarmLimits.Checked;

                }

            // After the limits are adjusted, the end and warning values are recomputed only when a
            // string voltage is shown, since the checks below compare against it.
            adjustMinWarnMaxValues();

            if (txtStringVoltage.Text != "")
            {
                // Auto limits derive the string value from the cell value multiplied by the cell
                // count; custom limits derive the cell value from the string value, rounded to two
                // decimals.
                if (testSettings.Auto_limits)
                {
                    testSettings.Cell_min = Convert.ToDouble(numCellEndV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
                    testSettings.String_min = testSettings.Cell_min * testSettings.Cell_number;
                }
                else
                {
                    testSettings.String_min = Convert.ToDouble(numStringEndV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
                    testSettings.Cell_min = Math.Round(testSettings.String_min / testSettings.Cell_number, 2);
                }
                // A battery already below the end voltage gets that message, and the warning check
                // is then skipped.
                if (Convert.ToDouble(txtStringVoltage.Text.Replace(',', '.'), CultureInfo.InvariantCulture) < testSettings.String_min)
                    lblStatus.Text = StringResources_BATForm.BatteryVoltageLessThanEnd;
                else
                {
                    if (testSettings.Warning_limits)
                    {
                        if (testSettings.Auto_limits)
                        {
                            testSettings.Cell_warn = Convert.ToDouble(numCellAlarmV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
                            testSettings.String_warn = testSettings.Cell_warn * testSettings.Cell_number;
                        }
                        else
                        {
                            testSettings.String_warn = Convert.ToDouble(numStringAlarmV.FormattedValue.Replace(',', '.'), CultureInfo.InvariantCulture);
                            testSettings.Cell_warn = Math.Round(testSettings.String_warn / testSettings.Cell_number, 2);
                        }
                        if (Convert.ToDouble(txtStringVoltage.Text.Replace(',', '.'), CultureInfo.InvariantCulture) < testSettings.String_warn)
                            lblStatus.Text = StringResources_BATForm.BatteryVoltageLessThanWarning;
                        else
                        {
                            // Ready is shown only when goodValues is set; otherwise the status
                            // text is left as it was.
                            if (goodValues)
                                lblStatus.Text = StringResources_BATForm.Ready;
                        }
                    }
                    else
                    {
                        if (goodValues)
                            lblStatus.Text = StringResources_BATForm.Ready;
                    }
                }
            }
        }
        // Cell voltage monitoring mode change event
        private void cbMonitoringMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 0, 1 and 3 hide all BVS controls, and only index 2 shows the sample rate,
            // module and reset controls.
            if (cbMonitoringMode.SelectedIndex == 0)
            {
                lblSampleRate.Visible = false;
                lblModulAdd.Visible = false;
                panelTimeFields.Visible = false;
                cbTempBVS.Visible = false;
                lblNumberOfModules.Visible = false;
                panelNumberOfModules.Visible = false;

                cbBVSStringCurrent.Visible = false;
                cbBVSStringVoltage.Visible = false;

                btnReset.Visible = false;
            }
            else if (cbMonitoringMode.SelectedIndex == 1)
            {
                lblSampleRate.Visible = false;
                lblModulAdd.Visible = false;
                panelTimeFields.Visible = false;
                cbTempBVS.Visible = false;
                lblNumberOfModules.Visible = false;
                panelNumberOfModules.Visible = false;

                cbBVSStringCurrent.Visible = false;
                cbBVSStringVoltage.Visible = false;

                btnReset.Visible = false;
            }
            else if (cbMonitoringMode.SelectedIndex == 2)
            {
                lblSampleRate.Visible = true;
                lblModulAdd.Visible = true;
                panelTimeFields.Visible = true;
                cbTempBVS.Visible = true;
                btnReset.Visible = true;
                lblNumberOfModules.Visible = true;
                panelNumberOfModules.Visible = true;

                // The BVS string current and voltage boxes are offered only when no BLU device is
                // present.
                cbBVSStringCurrent.Visible = uredjajBLU == null ? true : false;
                cbBVSStringVoltage.Visible = uredjajBLU == null ? true : false;
            }
            else if (cbMonitoringMode.SelectedIndex == 3)
            {
                lblSampleRate.Visible = false;
                lblModulAdd.Visible = false;
                panelTimeFields.Visible = false;
                cbTempBVS.Visible = false;
                btnReset.Visible = false;
                lblNumberOfModules.Visible = false;
                panelNumberOfModules.Visible = false;

                cbBVSStringCurrent.Visible = false;
                cbBVSStringVoltage.Visible = false;
            }
        }
        // Cell voltage event
        private void cboCellVoltage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Custom limits are cleared before the defaults are reapplied for the new cell
            // voltage. The order matters: maximum values first, then default limits, then the
            // string controls.
            if (rbCustomLimits.Checked)
                testSettings.CustomLimits.Clear();

            _updateSettings_MaxValues();
            _set_DefaultLimits();
            _set_StringControlValues();
        }
        // Refreshing string voltage from BLU device over uart
        private void _show_BLUVoltage(double voltage, BatteryStatus battery_status)
        {
            // Only an ok status leaves an existing message in place, replacing just the "---"
            // placeholder; every other status overwrites the label.
            txtStringVoltage.Text = VoltageStringFormat(voltage);
            switch (battery_status)
            {
                case BatteryStatus.ok:
                    if (lblStatus.Text == "---")
                        lblStatus.Text = StringResources_BATForm.Ready;
                    break;

                case BatteryStatus.inverted_polarity:
                    lblStatus.Text = StringResources_BATForm.InvertedPolarity;
                    break;

                case BatteryStatus.not_connected:
                    lblStatus.Text = StringResources_BATForm.BatteryNotConnected;
                    break;

                case BatteryStatus.voltage_not_supported:
                    lblStatus.Text = StringResources_BATForm.VoltageGreaterThanAllowed;
                    break;

                case BatteryStatus.end_voltage_too_low:
                    lblStatus.Text = StringResources_BATForm.EndVoltageTooLow;
                    break;
            }
        }
        /// <summary>
        /// Requires uredjajBLU to be non-null. Serial numbers in ThailandSerialNumbers get finer
        /// output, e.g. 48.1234 shows as "48.123" and 110.456 as "110.46"; others get one decimal,
        /// "110.5".
        /// </summary>
        private string VoltageStringFormat(double voltage)
        {
            string rezult = "";
            if (ThailandSerialNumbers.Contains(uredjajBLU.Tip.SerialNumber))
                rezult = voltage < 60 ? string.Format("{0:0.000}", voltage) : string.Format("{0:0.00}", voltage);
            else
                rezult = string.Format("{0:0.0}", voltage);
            return rezult;
        }
        // Refreshing BLU cc current from BLU device over uart
        private void _show_BLUCCCurent(double cc_current)
        {
            try
            {
                // Every reading is shown in numCCoffset and stored in BLU_CC_Current before it is
                // checked.
                numCCoffset.Value = cc_current;
                BLU_CC_Current = cc_current;

                if (Math.Abs(cc_current) > 5) // If CC current moduo is greater than 5A, offset is not zeroed
                {
                    // Three readings in a row must agree before the state changes: 6, 7, 2, 6, 6,
                    // 6 disables the test current only at the last reading, because the 2 resets
                    // the count. From then on every further bad reading repeats the message.
                    incorrectOffsetValuesCounter++;
                    this.correctOffsetValuesCounter = 0;
                    if (this.incorrectOffsetValuesCounter >= 3)
                    {
                        numTestCurrent.Enabled = false;
                        ShowMsgOffsetNotZeroed();
                    }
                }
                else
                {
                    this.incorrectOffsetValuesCounter = 0;
                    this.correctOffsetValuesCounter++;
                    // Three good readings in a row re-enable the test current and the Next button;
                    // the message is then set again on each following good reading.
                    if (correctOffsetValuesCounter >= 3)
                    {
                        numTestCurrent.Enabled = true;
                        ShowMsgOffsetZeroed();
                    }
                }
                // While the offset is marked as zeroed, every reading refreshes the maximum values
                // and control ranges.
                if (this.offsetZeroed)
                {
                    _updateSettings_MaxValues();
                    _set_ControlRange();
                }
            }
            catch (Exception)
            {
                // Any exception, for example a value outside numCCoffset's range, is handled as an
                // offset that is not zeroed.
                ShowMsgOffsetNotZeroed();
            }
        }
        // Refreshing BVS current from BVS device over uart
        private void _show_BVSCurrent(double current)
        {
        }
        private void ShowMsgOffsetNotZeroed()
        {
            lblStatus.Text = StringResources_BATForm.OffsetNotZeroedPleaseZero;
            // Both the zero and Next buttons stay disabled until ShowMsgOffsetZeroed enables them
            // again.
            btnOffsetZero.Enabled = false;
            btnNextSettings.Enabled = false;
        }
        private void ShowMsgOffsetZeroed()
        {
            lblStatus.Text = StringResources_BATForm.OffsetZeroedPressNext;
            // Resets the offset field's colour to black together with enabling the buttons.
            numCCoffset.ForeColor = Color.Black;
            btnOffsetZero.Enabled = true;
            btnNextSettings.Enabled = true;
        }
        private bool IsOffsetMsgShown()
        {
            var msg = lblStatus.Text;
            // Compares against the current localized texts, so it only recognises messages set in
            // the same UI language.
            return msg == StringResources_BATForm.OffsetNotZeroedPleaseZero || msg == StringResources_BATForm.OffsetZeroedPressNext;
        }
    }
}
