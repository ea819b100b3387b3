/*
 * Reads saved battery records in the background and starts a test by checking and configuring the
 * measuring devices. loadDataBatBVR22 disables the edit buttons and shows a wait cursor while
 * ReadingFromBaseBVR22 runs on a worker task, then stores the result and refreshes the list.
 * btnStart_Click first runs _form_PrepareTesting and reads the string voltage on the UI thread. A
 * continuation then works through each device named in getDeviceCombination: it checks voltage and
 * polarity for "blu", sends settings for "bvr", and for "bvs" verifies the slave count and sends
 * settings with retries. It ends by showing ready or not-ready through StartUITask, and it shares
 * the ctt token, the error field and testSettings with the rest of the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Globalization;
using ZALRINIA.BLL;
using ZALRINIA.BLL.Uredjaji;
using System.Threading.Tasks;
using System.IO.Ports;
using log4net;
using ZALRINIA.DAL;
using ZALRINIA.Aplikacija.BATApp.TestPlan;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using DevComponents.DotNetBar;
using System.Windows.Forms.DataVisualization.Charting;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATForm : Form
    {

        /// <summary>
        /// One logger for the declaring type, shared by all instances of the form.
        /// </summary>
        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private async void loadDataBatBVR22()
        {
            // The read starts before the buttons are disabled, so it overlaps the UI changes that
            // follow.
            var t = Task<List<global::CommonLayer.BVR.BatteryData>>.Factory.StartNew(() => ReadingFromBaseBVR22());
            btnNewBattery.Enabled = false;
            btnDelete.Enabled = false;
            btnUpdate.Enabled = false;
            LoadCursor(true);
            // The await resumes on the form's synchronization context, so the list refresh and
            // button changes run on the UI thread.
            _databaseBVR22 = await t;
            UpdateListBatteryItems();
            LoadCursor(false);
            // Only New is turned back on here; Delete and Update stay disabled after loading.
            btnNewBattery.Enabled = true;
            lblStatus.Text = Resources.StringResources_BATForm.Ready;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Both values are written by the first task and read by the continuation, which starts
            // only after that task ends.
            Tuple<TestType, DischageType> tuple_types = null;
            Double blu_voltage = 0.0;
            var currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            int testModeBVR = (int)testSettings.TestModeBVR;

            // The first task is scheduled on the UI context so it can read the text box.
            // ContinueWith is given no scheduler and is called from the click handler, so the
            // continuation runs on the default pool scheduler.
            Task.Factory.StartNew(
                () =>
                {
                    tuple_types = _form_PrepareTesting();
                    Double.TryParse(txtStringVoltage.Text.Replace(',','.'), NumberStyles.Number, CultureInfo.InvariantCulture, out blu_voltage);
                }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext())
                .ContinueWith(
                t =>
                {
                    Thread.CurrentThread.CurrentCulture = currentCulture;
                    DeviceCombinations config = getDeviceCombination();
                    bool noResponseGot = false;
                    String responseMeaning = "";
                    // Device choice is a substring match on the combination's name, so one
                    // combination can enter the blu, bvr and bvs branches in turn.
                    if (config.ToString().Contains("blu"))
                    {
                        ErrorType ipolErr = ErrorType.NoCommunication;
                        bool directStates = false;
                        bool polarisation = false;
                        if (testSettings.Profile_mode && profile_values.getFirstSample() == null)
                        {
                            directStates = true;
                            ipolErr = ErrorType.NoDataInLoadedSamples;
                        }

                        if (!directStates)
                        {
#region check_blu_voltage
                            // Voltages from 0 up to but not including 1 count as not read; for
                            // example, 0.5 V gives VromsNotRead, and any value above Umax is
                            // rejected before the polarity check.
                            if (blu_voltage < 0.0)
                            {
                                ipolErr = ErrorType.NegativeUb;
                            }
                            else if (blu_voltage >= 0.0 && blu_voltage < 1.0)
                            {
                                ipolErr = ErrorType.VromsNotRead;
                            }
                            else if (blu_voltage > uredjajBLU.Umax)
                            {
                                ipolErr = ErrorType.BatteryVoltageTooHigh;
                            }
                            else
                            {
                                polarisation = uredjajBLU.CheckPolarisation(blu_voltage, out ipolErr);
                                if (polarisation)
                                {
                                    if (testSettings.CC_mode)
                                    {
                                        // In CC mode the offset is zeroed before the test type is
                                        // set.
                                        ZeroCPOffset();
                                    }

                                    StartUITask<ProcessingSteps>(_form_StepStatus, ProcessingSteps.preparing);
                                    StartUITask<ProcessingSteps>(_form_StepStatus, ProcessingSteps.processing);
                                    
                                    //provera i postavljanje parametara merenja
                                    
                                    isSettedTestType(tuple_types.Item1);
                                    string testString = setBLUTestType(tuple_types.Item1);
                                    // An empty response meaning means the device accepted the test
                                    // type; any other text is shown as the not-ready reason.
                                    responseMeaning = getResponseMeaning(tuple_types.Item1, testString);
                                    if (responseMeaning != "")
                                    {
                                        noResponseGot = true;
                                        StartUITask<String>(_form_ViewerNotReady, responseMeaning);
                                    }
                                }
                            }
#endregion
                        }

                        // Any blu failure, including a failed polarity check, is shown here with
                        // the error recorded above.
                        if (!polarisation)
                            {
                                noResponseGot = true;
                                _form_showProcessingError(ipolErr);
                            }                        
                    }

                // After cancellation nothing is sent to the devices and no status is shown.
                if (!ctt.IsCancellationRequested)
                {
                    // A blu failure skips all device configuration, because its error has already
                    // been shown.
                    if (!noResponseGot)
                        try
                        {
                            if (config.ToString().Contains("bvr"))
                            { 
                                #region bvr_settings
                                uredjajBVR.SendSettings(
                                    testSettings.Cell_voltage,
                                    testSettings.Cell_number,
                                    testSettings.Cell_min,
                                    testSettings.Cell_max, 
                                    testSettings.String_min,
                                    testSettings.sample_rate_seconds);
                                // SetTestMode is sent only to a plain BVR, or to a BVR_ADP whose
                                // firmware version, parsed invariantly, is at least 1.30. A
                                // version string that cannot be parsed throws and reaches the
                                // outer catch.
                                if(uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR || 
                                    (uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR_ADP && Convert.ToDouble(uredjajBVR.Tip.Fw_version,CultureInfo.InvariantCulture) >= 1.30))
                                uredjajBVR.SetTestMode(testModeBVR);
                                testSettings.Parameter_sent = true;
                                #endregion
                            } 

                            if (config.ToString().Contains("bvs"))
                                {
                                    #region bvs_settings
                                    try
                                    {
                                        // The flag is reset so that only BVS results decide the
                                        // outcome from here on.
                                        noResponseGot = false;
                                        int retry=0;
                                        byte[] slave = new byte[0];
                                        // The loop makes up to six attempts: retry goes from 0 to
                                        // 5, and the loop ends once it reaches 6.
                                        do
                                        {
                                            slave = uredjajBVS.getSlaveStatusResponse();
                                            if (slave != null) break;
                                            ++retry;
                                        } while (retry <= 5);
                                        int numberOfSlaveUnits = 0;
                                        // Slave units are counted as the non-zero bytes of the
                                        // status reply, so {1,0,1,1} gives 3. If no reply arrives,
                                        // the count is 0.
                                        if (slave != null) numberOfSlaveUnits = slave.Count(p => p != 0);
                                        // The message is built with the count substituted, and it
                                        // is shown only if the count differs from Module_number.
                                        error = TestPlan.DataSetExport.getLocalizableReportStringBatForm("IncorrectNumberBVSM")
                                            .Replace(TestPlan.DataSetExport.getLocalizableString("_XXX_"), numberOfSlaveUnits.ToString());
                                        if ((testSettings.Module_number) != numberOfSlaveUnits) noResponseGot = true;
                                        if (!noResponseGot)
                                        {
                                            // The time is taken once, so every retry sends the
                                            // same timestamp.
                                            DateTime DT = DateTime.Now;
                                            bool responseControl = false;
                                            bool responseControl2 = false;
                                            // The hours, minutes and seconds are converted to
                                            // total seconds; for example, 0 h 1 m 30 s gives 90,
                                            // and TimeSpan(0,0,90) splits back into 0, 1 and 30
                                            // for setFrequency.
                                            int srInteger = (int)(new TimeSpan((int)numSRh.Value, (int)numSRm.Value, (int)numSRs.Value)).TotalSeconds;
                                            uredjajBVS.sample_rate = srInteger;
                                            TimeSpan srPeriod = new TimeSpan(0, 0, srInteger);
                                            retry = 0;
                                            // This pattern also allows six attempts, and the loop
                                            // stops at the first success.
                                            do
                                            {
                                                responseControl = uredjajBVS.setDateTime(
                                                    DT.Year, DT.Month, DT.Day, DT.Hour, DT.Minute, DT.Second);
                                            } while (!responseControl && ++retry <= 5);
                                            if (!responseControl) throw new TimeoutException();
                                            retry = 0;
                                            do
                                            {
                                                responseControl2 = uredjajBVS.setFrequency(srPeriod.Hours, srPeriod.Minutes, srPeriod.Seconds);
                                            } while (!responseControl2 && ++retry <= 5);
                                            if (!responseControl2) throw new TimeoutException();
                                            retry = 0;
                                            do
                                            {
                                                // setCellMax is sent only in DEMO mode and its
                                                // result is ignored. Retries depend on setCellMin,
                                                // combined with setUModuleLimit when that limit is
                                                // enabled.
                                                if (uredjajBVS.DEMO)
                                                {
                                                    uredjajBVS.setCellMax(
                                                        testSettings._interfaceSettings.Max_voltage,
                                                        testSettings._interfaceSettings.Max_intercell_voltage,
                                                        testSettings._interfaceSettings.Max_voltageLast); 
                                                }

                                                responseControl = uredjajBVS.setCellMin(
                                                    testSettings._interfaceSettings.Min_voltage,
                                                    testSettings._interfaceSettings.Max_intercell_voltage,
                                                    (int)testSettings.Module_number,
                                                    testSettings._interfaceSettings.Min_voltageLast);
                                                if (testSettings.StringVoltageBVS)
                                                {
                                                    responseControl &= uredjajBVS.setUModuleLimit(
                                                       testSettings.String_min);
                                                }

                                                if (rbCustomLimits.Checked)
                                                {
                                                    // Custom limits are resent on every attempt, and
                                                    // their result does not affect the retry.
                                                    uredjajBVS.SetCustomLimits(FilterCustomLimits());
                                                }
                                            } while (!responseControl && ++retry <= 5);
                                            if (!responseControl) throw new TimeoutException();
                                            testSettings.Parameter_sent = true;
                                        }
                                }
                                catch (Exception)
                                {
                                    error = Resources.StringResources.CommunicationError;
                                    testSettings.Parameter_sent = false;
                                    noResponseGot = true;
                                }
                                #endregion
                            }

                            if (!ctt.IsCancellationRequested)
                                {
                                    // The final status uses the error field, which holds the
                                    // slave-count or communication message set above.
                                    if (noResponseGot)
                                        StartUITask<String>(_form_ViewerNotReady, error);
                                    else
                                        StartUITask(_form_ViewerReady);
                                }
                        }                    

                        catch (Exception)
                        {
                            noResponseGot = true;
                            if (config.ToString().Contains("bvs")) error = TestPlan.DataSetExport.getLocalizableString("CommunicationError") + " " + TestPlan.DataSetExport.getLocalizableString("BVSNotConnected");
                            else error = TestPlan.DataSetExport.getLocalizableString("CommunicationError") + " " + TestPlan.DataSetExport.getLocalizableString("BVRNotConnected");
                            StartUITask<String>(_form_ViewerNotReady, error);
                        }
                    }
                });
        }
    }
}
