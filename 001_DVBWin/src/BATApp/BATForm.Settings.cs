/*
 * Implements the BATForm settings page. The Next handler closes and reopens the device links in a
 * fixed order: the BLU first, then BVR, then BVS. It runs as a task chain that switches between
 * uiSch and other threads, then configures BVR firmware limits, enables the test buttons and
 * restarts the timers. Other handlers zero the BLU offset, reset BVS module addresses and react to
 * discharge-mode changes. A set of helpers turns the string voltage, end voltage, device count and
 * the BLU's per-band current limits into min/max current, power and resistance in testSettings,
 * which _set_MinMaxValues applies to numTestCurrent. loadSettingsFile fills the controls from
 * Settings1 and sets settingsFileLoaded, which gates later limit updates.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Windows.Forms;
using ZALRINIA.BLL.Uredjaji;
using System.Threading.Tasks;
using System.Threading;
using System.Globalization;
using ZALRINIA.Aplikacija.BATApp.Resources;

using CommonLayer.Database.ResultExport;

using System.IO.Ports;

using DevComponents.DotNetBar;
using log4net;
using NationalInstruments.UI;

using System.Resources;
using System.Media;
using Microsoft.Win32;

namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATForm : Form
    {
        /// <summary>
        /// Moves from settings to the test page: it saves the settings, stops the measurement
        /// timers, then reconnects the BLU, BVR and BVS in order on a task chain and prepares the
        /// test controls for whichever links came up.
        /// </summary>
        private void btnNextSettings_Click(object sender, EventArgs e)
        {
            if (uredjajBVS != null)
            {
                // Only a non-DEMO BVS has its CP-offset timer and current measurement stopped
                // before its port is reopened below.
                if (!uredjajBVS.DEMO)
                {
                    StopThreadTimerCPOffsetBVS();
                    uredjajBVS.StopIMeasurement();
                }
            }

            var currentCulture = System.Globalization.CultureInfo.CurrentUICulture;
            // The settings are saved before any port work starts, so the save does not depend on
            // the reconnect succeeding.
            saveSettingsFile();

            // btnNext_Clicked stays true when the sequence completes; the continuation sets it
            // back to false on the cancelled paths and when there is no BLU object.
            btnNext_Clicked = true;

            StopThreadTimerVoltage_test();
            StopThreadTimerCPOffsetBVR2();

            var tuple_types = new Tuple<TestType, DischageType>(TestType.none, DischageType.none);
            // ts and ctt are shared with btnOffsetZero_Click and replaced on every click. The
            // continuation is bound to ctt with NotOnCanceled, so a cancel before it starts skips
            // it entirely. A cancel after it starts is seen at the IsCancellationRequested checks
            // between device stages.
            ts = new CancellationTokenSource();
            ctt = ts.Token;

            double blu_voltage = 0;
            int testModeBVR = 1;

            // The test-mode combo is only read for the BVR types tested here, the second only from
            // firmware 1.3 up. The firmware string is parsed with the invariant culture, so "1.3"
            // reads the same in every locale. Otherwise testModeBVR stays 1.
            if (uredjajBVR != null && ((uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BA_R_PhoenixOmicron) || (uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BA_R_PhoenixRohm && Convert.ToDouble(uredjajBVR.Tip.Fw_version, CultureInfo.InvariantCulture) >= 1.3)))
            {
                testModeBVR = (int)cbBvrTestMode.SelectedValue;
            }

            // This first step runs on uiSch because it changes controls directly: it disables
            // Next, shows panel1 with the reading status, and applies the control format and
            // settings values before any port is touched.
            Task.Factory.StartNew(() =>
            {
                btnNextSettings.Enabled = false;
                StopThreadTimers();

                timerCPOffsetBVR.Enabled = false;
                timerCPOffsetBVR.Stop();
                lblStatus.Text = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.ReadingBLUType;
                panel1.Visible = true;

                _set_ControlRange();
                _updateSettings_AllValues();

            }, CancellationToken.None, TaskCreationOptions.None, uiSch).ContinueWith((t1) =>
            {
                // The continuation is also scheduled on uiSch and is skipped if the first step
                // faulted or ctt was already cancelled.
                BA_BLU_PhoenexUredjaj tempUredjaj = new BA_BLU_PhoenexUredjaj(imaBLU);

                if (!ctt.IsCancellationRequested)
                {

                    // BLU_detected is cleared here and set back to true only once the BLU opens
                    // with ComData present. The discharge-mode and limit helpers further down do
                    // nothing while it is false.
                    testSettings.BLU_detected = false;

                    Application.DoEvents();
                    // Both port-close flags are reset before the close, so their values afterwards
                    // reflect only this close attempt.
                    ClosePortTimer = false;
                    PortTimeClosed = false;

                    try
                    {
                        //// Ako postoji i ako je port otvoren, zatvori port od BLU

                        if (uredjajBLU != null)
                        {
                            uredjajBLU.PortCloseIfOpenedWait();
                        }
                        // If ClosePortTimer has become true while the BLU port was closing,
                        // hStdThread is terminated through TerminateThread.
                        if (ClosePortTimer)
                        {
                            TerminateThread(hStdThread, 0);
                        }


                    }
                    catch (Exception ex)
                    {
                        // A failing close is logged and recorded in ClosePortTimer instead of
                        // stopping the sequence; the BLU is still reopened below.
                        log.Error(ex.ToString() + "--Exception Task_1");
                        ClosePortTimer = true;
                    }
                    finally
                    {
                        if (uredjajBLU != null)
                        {
                            // Whether or not the close succeeded, ComData is pointed back at the
                            // shared izlazniSerijski object and PortTimeClosed is set, so the
                            // reopen starts from that object.
                            uredjajBLU.ComData = izlazniSerijski;
                        }
                        PortTimeClosed = true;

                    }

                    try
                    {
                        //// Ako postoji port od BVS zatvori ga.
                        if (uredjajBVS != null)
                        {
                            // Errors while closing the BVS port are swallowed; the BVS gets its
                            // own open stage further down.
                            uredjajBVS.PortCloseIfOpenedWait();
                        }

                    }
                    catch { }

                    //// BLU - Prvo se otvara BLU posto je tu bitniji faktor jer se preko njega aktivira remote mod za osatle uredjaje


                    if (!ctt.IsCancellationRequested)
                    {
                        // pausedThreadVoltage_test is cleared here; in the BVR stage it chooses
                        // between the path that rebinds izlazniSerijski to the BLU's port and the
                        // plain serial open.
                        pausedThreadVoltage_test = false;

                        if (uredjajBLU is BLU_PhoenexUredjaj && uredjajBLU != null)
                        {
                            textBVS = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.ReadingBLUType;
                            // After PortOpenCloseWait the code treats a null ComData as a failed
                            // BLU connection and anything else as success.
                            uredjajBLU.PortOpenCloseWait();

                            if (uredjajBLU.ComData == null)
                            {
                                bluOpenPort = false;
                                textBVS = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.BLUComFailed;
                            }
                            else
                            {
                                bluOpenPort = true;
                                testSettings.BLU_detected = true;
                                testSettings.BLU_serial_number = uredjajBLU.Tip.SerialNumber;
                            }

                            // Without a BLU link, the BVR and BVS stages are skipped. panel1 is
                            // hidden, the settings table is shown again, and the continuation
                            // returns with btnNext_Clicked still true.
                            if (uredjajBLU.ComData == null)
                            {
                                tempUredjaj = null;
                                tempUredjaj = new BA_BLU_PhoenexUredjaj(imaBLU);
                                StartUITask(() => { panel1.Visible = false; tableLayoutPanel1.Visible = true; });
                                return;
                            }
                        }
                        else
                        {
                            // A missing BLU, or one not of the tested type, counts as not
                            // connected and ends the sequence the same way.
                            bluOpenPort = false;
                            StartUITask(() => { panel1.Visible = false; tableLayoutPanel1.Visible = true; });
                            return;
                        }
                    }

                    //// BA-VR
                    if (!ctt.IsCancellationRequested)
                    {
                        if (uredjajBVR != null)
                        {

                            if (pausedThreadVoltage_test)
                            {

                                // With a serial BLU link, izlazniSerijski.PortNumber is set to the
                                // BLU's port; the loop repeats the assignment until reading the
                                // property back gives that number.
                                if (Settings1.Default.BLUConnectionType == "SERIAL")
                                {
                                    if (uredjajBLU.ComData != null)
                                    {
                                        int bluPort = uredjajBLU.ComData.PortNumber;

                                        while (bluPort != izlazniSerijski.PortNumber)
                                        {
                                            izlazniSerijski.PortNumber = bluPort;
                                        }
                                    }
                                }

                                textBVS = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.ReadingBATType;

                                uredjajBVR.timeVoltage = 800000;

                                Application.DoEvents();

                                // For this BVR/BLU type pairing over serial, the port is rebound
                                // to the BLU's port again and ostaviOtvorenPort is set before the
                                // BVR is opened.
                                if (uredjajBVR is LBA_BA_VR_PhoenixUredjaj && uredjajBLU is BLU_PhoenexUredjaj && uredjajBLU != null && Settings1.Default.BLUConnectionType == "SERIAL")
                                {
                                    int bluPort = uredjajBLU.ComData.PortNumber;
                                    while (bluPort != izlazniSerijski.PortNumber)
                                    {
                                        izlazniSerijski.PortNumber = bluPort;
                                    }
                                    ostaviOtvorenPort = true;
                                }


                                ((LBA_BA_VR_PhoenixUredjaj)uredjajBVR).PortOpenCloseWait();

                                // As with the BLU, a null ComData after the open means failure;
                                // bvrOpenPort keeps the result for the firmware setup after all
                                // stages.
                                if (uredjajBVR.ComData == null)
                                {
                                    bvrOpenPort = false;
                                    textBVS = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.BVRComFailed;

                                }
                                else
                                {
                                    bvrOpenPort = true;
                                }
                            }
                            else
                            {
                                // On this path the BVR is opened with openPortWait only for a
                                // SERIAL BVR connection; with any other connection type
                                // bvrOpenPort keeps its previous value.
                                if (Settings1.Default.BVRConnectionType == "SERIAL")
                                {
                                    textBVS = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.ReadingBATType;

                                    Application.DoEvents();

                                    uredjajBVR.openPortWait();

                                    if (uredjajBVR.ComData == null)
                                    {
                                        bvrOpenPort = false;
                                        textBVS = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.BVRComFailed;

                                    }
                                    else
                                    {
                                        bvrOpenPort = true;
                                    }
                                }

                            }
                        }
                    }

                    //// BVS

                    if (!ctt.IsCancellationRequested)
                    {
                        BA_BA_VS_Ex_PhoenixUredjaj tempUredjajBVS = new BA_BA_VS_Ex_PhoenixUredjaj(imaBVS);

                        if (uredjajBVS != null)
                        {
                            textBVS = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.ReadingBVSType;

                            // For a SERIAL BVS setting, the port target depends on the
                            // converter/connection pair. SERIAL-USB with USB, and SERIAL-BLUETOOTH
                            // with SERIAL-USB, rebind izlazniSerijski to the BLU's port.
                            // SERIAL-BLUETOOTH with BLUETOOTH sets blueBcomport from
                            // TypeConnectBluePortBVS instead.
                            if (Settings1.Default.BVSSettingsConnect == "SERIAL")
                            {
                                if ((Settings1.Default.TypeConnectConverter == "SERIAL-USB" && Settings1.Default.BVSConnectType == "USB"))
                                {
                                    // Reaching this stage means the BLU stage did not return, so
                                    // uredjajBLU is non-null, of the BLU type, and had ComData set
                                    // when it was checked.
                                    if (uredjajBLU.ComData != null)
                                    {
                                        int bluPort = uredjajBLU.ComData.PortNumber;
                                        while (bluPort != izlazniSerijski.PortNumber)
                                        {
                                            izlazniSerijski.PortNumber = bluPort;
                                        }
                                    }

                                }
                                else if (Settings1.Default.TypeConnectConverter == "SERIAL-BLUETOOTH" && Settings1.Default.BVSConnectType == "BLUETOOTH")
                                {
                                    if (uredjajBLU.ComData != null)
                                    {
                                        // Both branches copy portBV into blueBcomport; when the
                                        // setting does not parse, TryParse has set portBV to 0, so
                                        // blueBcomport becomes 0.
                                        bool isOK = int.TryParse(Settings1.Default.TypeConnectBluePortBVS, out int portBV);

                                        if (isOK)
                                        {
                                            int bluPort = portBV;
                                            while (bluPort != blueBcomport)
                                            {
                                                blueBcomport = bluPort;
                                            }
                                        }
                                        else
                                        {
                                            int bluPort = portBV;
                                            while (bluPort != blueBcomport)
                                            {
                                                blueBcomport = bluPort;
                                            }
                                        }
                                    }

                                }
                                else if (Settings1.Default.TypeConnectConverter == "SERIAL-BLUETOOTH" && Settings1.Default.BVSConnectType == "SERIAL-USB")
                                {
                                    if (uredjajBLU.ComData != null)
                                    {
                                        int bluPort = uredjajBLU.ComData.PortNumber;
                                        while (bluPort != izlazniSerijski.PortNumber)
                                        {
                                            izlazniSerijski.PortNumber = bluPort;
                                        }
                                    }
                                }

                                // Separately from the pair above, a BVS of this type with a BLU of
                                // the tested type leaves izlazniSerijski on the BLU's port and
                                // sets ostaviOtvorenPort.
                                if (uredjajBVS is BA_BA_VS_Ex_PhoenixUredjaj && uredjajBLU is BLU_PhoenexUredjaj && uredjajBLU != null)
                                {
                                    int bluPort = uredjajBLU.ComData.PortNumber;
                                    while (bluPort != izlazniSerijski.PortNumber)
                                    {
                                        izlazniSerijski.PortNumber = bluPort;
                                    }
                                    ostaviOtvorenPort = true;
                                }
                            }

                            // The BVS is opened whatever its connection setting; bvsOpenPort
                            // records whether ComData came back.
                            uredjajBVS.PortOpenCloseWait();

                            if (uredjajBVS.ComData == null)
                            {
                                bvsOpenPort = false;
                                textBVS = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.BVSComFailed;

                            }
                            else
                            {
                                bvsOpenPort = true;
                            }
                        }
                    }

                    // A cancel requested during any stage ends here with btnNext_Clicked reset,
                    // before any button or timer is re-enabled.
                    if (ctt.IsCancellationRequested)
                    {
                        btnNext_Clicked = false;
                        return;
                    }
                }
                else
                {
                    btnNext_Clicked = false;
                    return;
                }

                // From here the outcome depends only on the BLU: opened is true exactly when
                // uredjajBLU is of the BLU type and has ComData.
                if (uredjajBLU != null)
                {
                    bool opened = true;

                    if (uredjajBLU is BLU_PhoenexUredjaj)
                    {
                        if (uredjajBLU.ComData == null)
                        {
                            bluOpenPort = false;
                            opened = false;
                        }
                        else
                        {
                            bluOpenPort = true;
                            opened = true;
                        }
                    }
                    else
                    {
                        bluOpenPort = false;
                        opened = false;
                    }

                    //// ide nakon prvog otvaranja porta: nije nikada bio otvaran a uspesno je izvrsen poziv metode
                    if (opened)
                    {
                        // Result settings are rebuilt and passed through Checker.Check before the
                        // test-page buttons are enabled.
                        resultSetting = GetResultSettings();

                        resultSetting = Checker.Check(resultSetting);

                        btnNext.Enabled = true;
                        btnCancel.Enabled = false;
                        btnReset.Enabled = true;

                        // The CP-offset timer is stopped and the voltage timer started while the
                        // BVR firmware setup below talks to the device.
                        timerCPOffsetBVR.Enabled = false;
                        timerCPOffsetBVR.Stop();
                        timerVoltage.Enabled = true;
                        timerVoltage.Start();

                        if (uredjajBVR != null)
                        {
                            if (bvrOpenPort)
                            {
                                if (uredjajBVR.ComData != null)
                                {
                                    if (uredjajBVR.ComData.Connected)
                                    {
                                        // For this BVR type, the firmware version is read once if
                                        // it is still empty. The group data is then read, and
                                        // ISETFULL is set to var_i_mean converted with
                                        // Convert.ToInt32, plus Settings1.OffsetIsetFull.
                                        if (uredjajBVR is BA_R_PhoenixOmicronUredjaj)
                                        {
                                            var omicronBaVrPhoenix = (BA_R_PhoenixOmicronUredjaj)uredjajBVR;

                                            if (string.IsNullOrEmpty(omicronBaVrPhoenix.Tip.Fw_version))
                                            {
                                                omicronBaVrPhoenix.Tip.Fw_version = omicronBaVrPhoenix.GetFirmwareVersion();
                                            }
                                            ResistPackTestGroup = omicronBaVrPhoenix.ReadGrupsData();
                                            omicronBaVrPhoenix.ISETFULL = Convert.ToInt32(ResistPackTestGroup.var_i_mean) + Settings1.Default.OffsetIsetFull;
                                        }
                                        
                                        // The other BVR type is configured only when its firmware
                                        // string contains "v1.1", form_testVR_done is set, and the
                                        // test-VR form's mode is AH or WH.
                                        if (uredjajBVR is BA_R_PhoenixUredjaj)
                                        {
                                            var pUredjaj = (BA_R_PhoenixUredjaj)uredjajBVR;

                                            if (string.IsNullOrEmpty(pUredjaj.Tip.Fw_version))
                                            {
                                                pUredjaj.Tip.Fw_version = ((BA_R_PhoenixUredjaj)uredjajBVR).GetFirmwareVersion();
                                            }

                                            if (pUredjaj.Tip.Fw_version.Contains("v1.1"))
                                            {
                                                if (form_testVR_done)
                                                {
                                                    if (form_testVR.GetMode_Type() == (int)Mode_Type.AH)
                                                    {
                                                        if (uredjajBVR.ComData.Connected)
                                                        {
                                                            // The check parses the three characters after the
                                                            // "v" of "v1.1". For "fw v1.1", IndexOf gives 3 and
                                                            // Substring(4, 3) is "1.1", so 1.1 >= 1.1 holds
                                                            // whenever the Contains test above passed.
                                                            if (Convert.ToDouble(pUredjaj.Tip.Fw_version.Substring(pUredjaj.Tip.Fw_version.IndexOf("v1.1") + 1, 3), CultureInfo.InvariantCulture) >= 1.1)
                                                            {
                                                                // Without ResistPackTestGroup, only the maximum time
                                                                // is written and the test data read back. Each
                                                                // device write has its own try, so a failure is
                                                                // logged and the following write is still attempted.
                                                                if (ResistPackTestGroup == null)
                                                                {
                                                                    try
                                                                    {
                                                                        ((BA_R_PhoenixUredjaj)uredjajBVR).WriteTMax(form_testVR.GetModeTime());
                                                                        ((BA_R_PhoenixUredjaj)uredjajBVR).GetTestDataEs();
                                                                        log.Info("OEM protocol: WriteTMax: " + form_testVR.GetModeTime().ToString());
                                                                    }
                                                                    catch
                                                                    {
                                                                        log.Info("OEM protocol: WriteTMax failed");
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    try
                                                                    {
                                                                        ((BA_R_PhoenixUredjaj)uredjajBVR).WriteTMax(form_testVR.GetModeTime());
                                                                        ((BA_R_PhoenixUredjaj)uredjajBVR).GetTestDataEs();
                                                                        log.Info("OEM protocol: WriteTMax: " + form_testVR.GetModeTime().ToString());
                                                                    }
                                                                    catch
                                                                    {
                                                                        log.Info("OEM protocol: WriteTMax failed");
                                                                    }

                                                                    // With group data present, the AH maximum is also
                                                                    // written, taken from target_ah_mean.
                                                                    try
                                                                    {
                                                                        ((BA_R_PhoenixUredjaj)uredjajBVR).WriteAHMax(ResistPackTestGroup.target_ah_mean);
                                                                        log.Info("OEM protocol: ResistPackTestGroup WriteAHMax: " + ResistPackTestGroup.target_ah_mean.ToString());
                                                                    }
                                                                    catch
                                                                    {
                                                                        log.Info("OEM protocol: ResistPackTestGroup WriteAHMax failed");
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (form_testVR.GetMode_Type() == (int)Mode_Type.WH)
                                                    {
                                                        if (uredjajBVR.ComData.Connected)
                                                        {
                                                            if (Convert.ToDouble(pUredjaj.Tip.Fw_version.Substring(pUredjaj.Tip.Fw_version.IndexOf("v1.1") + 1, 3), CultureInfo.InvariantCulture) >= 1.1)
                                                            {
                                                                if (ResistPackTestGroup == null)
                                                                {
                                                                    try
                                                                    {
                                                                        ((BA_R_PhoenixUredjaj)uredjajBVR).WriteTMax(form_testVR.GetModeTime());
                                                                        ((BA_R_PhoenixUredjaj)uredjajBVR).GetTestDataEs();
                                                                        log.Info("OEM protocol: WriteTMax: " + form_testVR.GetModeTime().ToString());
                                                                    }
                                                                    catch
                                                                    {
                                                                        log.Info("OEM protocol: WriteTMax failed");
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    try
                                                                    {
                                                                        ((BA_R_PhoenixUredjaj)uredjajBVR).WriteTMax(form_testVR.GetModeTime());
                                                                        ((BA_R_PhoenixUredjaj)uredjajBVR).GetTestDataEs();
                                                                        log.Info("OEM protocol: WriteTMax: " + form_testVR.GetModeTime().ToString());
                                                                    }
                                                                    catch
                                                                    {
                                                                        log.Info("OEM protocol: WriteTMax failed");
                                                                    }

                                                                    // The WH maximum is written from target_ah_mean too,
                                                                    // the same group field the AH branch uses.
                                                                    try
                                                                    {
                                                                        ((BA_R_PhoenixUredjaj)uredjajBVR).WriteWHMax(ResistPackTestGroup.target_ah_mean);
                                                                        log.Info("OEM protocol: ResistPackTestGroup WriteWHMax: " + ResistPackTestGroup.target_ah_mean.ToString());
                                                                    }
                                                                    catch
                                                                    {
                                                                        log.Info("OEM protocol: ResistPackTestGroup WriteWHMax failed");
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        timerVoltage.Start();

                        //// Samo na prvo pokretanje ovo test parametri se inicijalizuju
                        if (testSettings != null)
                        {
                            // The alarm-limits checkbox is set to mirror
                            // testSettings.Warning_limits.
                            if (!testSettings.Warning_limits)
                            {
                                cbAlarmLimits.Checked = false;
                            }
                            else
                            {
                                cbAlarmLimits.Checked = true;
                            }
                        }
                        else // Nikad nije otvaran port od bilo kog uredjaja inicijalizuj da je nova sesija
                        {
                            // The session flags return to their initial state: no communication,
                            // first test pending, BLU CC current 0 and settingsFileLoaded false.
                            // Until loadSettingsFile runs again, a discharge-mode change will not
                            // recompute the limits; both SnomionUredjaj branches do the same.
                            komunikacijaNema = true;
                            uspostavljenaKomunikacija = false;
                            firstArrowTest = false;

                            BLU_CC_Current = 0;
                            if (!SnomionUredjaj)
                            {
                                settingsFileLoaded = false;
                            }
                            else
                            {
                                settingsFileLoaded = false;
                            }
                        }
                    }
                    else //// Nije otvoren port od bilo kog uredaja: opet izvrsena nova sesija
                    {
                        // When the BLU has no usable link, the same session reset is applied.
                        komunikacijaNema = true;
                        uspostavljenaKomunikacija = false;
                        firstArrowTest = false;

                        BLU_CC_Current = 0;
                        settingsFileLoaded = false;

                    }

                    // Common tail for both outcomes: reset the offset-type combo, swap panel1 for
                    // the settings table, stop the voltage test thread and restart both timers.
                    cboTypeMode.SelectedIndex = 0;
                    tableLayoutPanel1.Visible = true;
                    panel1.Visible = false;

                    StopThreadTimerVoltage_test();

                    timerVoltage.Start();
                    timerCPOffsetBVR.Enabled = false;
                    timerCPOffsetBVR.Start();

                }
                else
                {
                    // With no BLU object at all, nothing is configured and only btnNext_Clicked is
                    // reset.
                    btnNext_Clicked = false;
                }

            }, ctt, TaskContinuationOptions.LongRunning | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled, uiSch);
        }

        /// <summary>
        /// Zeroes the BLU offset in three steps. A uiSch step disables the buttons and shows the
        /// status; a step without a scheduler calls SetZeroOffset; a final uiSch step reports the
        /// result and re-enables the controls. Like the Next handler, it replaces ts and ctt.
        /// </summary>
        private void btnOffsetZero_Click(object sender, EventArgs e)
        {


            // The voltage test thread is stopped before zeroing, and timerVoltage is started again
            // in the last step.
            StopThreadTimerVoltage_test();

            string off = "";
            int range_off = 0;

            ts = new CancellationTokenSource();
            ctt = ts.Token;

            Task.Factory.StartNew(() =>
            {
                btnOffsetZero.Enabled = false;
                btnNextSettings.Enabled = false;

          

                lblStatus.Text = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.OffsetZeroing;
                panel1.Visible = true;
                panel1.BringToFront();
                btnBack.Enabled = false;

                //// Ispunjenje parametra cc mode

                range_off = Convert.ToInt32(cbCCrange.Text);

            }, CancellationToken.None, TaskCreationOptions.None, uiSch).ContinueWith((t1) =>
            {
                // This step is bound to ctt, so it is skipped when ctt is cancelled; off then
                // stays empty.
                off = uredjajBLU.SetZeroOffset();
            }, ctt).ContinueWith((t2) =>
            {
                // The last step has CancellationToken.None and no continuation options, so it runs
                // even if zeroing was cancelled or threw. An empty off fails the "OK" test and
                // reports OffsetNotzeroed. On cancel the status label is left as it was.
                if (!ctt.IsCancellationRequested)
                {
                    if (off.Contains("OK"))
                    {
                        // In CC mode, the test-current control is unlocked only after zeroing
                        // succeeded.
                        offsetZeroed = true;
                        lblStatus.Text = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.OffsetZeroingDone;

                        if (testSettings.CC_mode)
                        {
                            numTestCurrent.Enabled = true;
                        }
                    }
                    else
                    {
                        lblStatus.Text = ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.OffsetNotzeroed;
                        offsetZeroed = false;
                    }
                }

                btnNextSettings.Enabled = true;
                btnBack.Enabled = true;
                panel1.Visible = false;
                btnOffsetZero.Enabled = true;

                timerVoltage.Start();

            }, CancellationToken.None, TaskContinuationOptions.None, uiSch);
        }

        /// <summary>
        /// Synchronous form of the zeroing step: it calls SetZeroOffset on the calling thread and
        /// sets offsetZeroed from whether the reply contains "OK", without touching any control.
        /// </summary>
        private void ZeroCPOffset()
        {
            string off = "";

            off = uredjajBLU.SetZeroOffset();

            if (off.Contains("OK"))
                offsetZeroed = true;
            else
                offsetZeroed = false;
        }

        /// <summary>
        /// Resets the BVS module addresses after a Yes/No prompt, whose text differs when string
        /// current or string voltage measurement is enabled.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            DialogResult dr = DialogResult.Yes;

            Task.Factory.StartNew(() =>
            {
                btnReset.Enabled = false;
                btnNextSettings.Enabled = false;

                if (cbBVSStringCurrent.Checked || cbBVSStringVoltage.Checked)
                {
                    dr = System.Windows.Forms.MessageBox.Show(ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.AddressModulesAgainContinue1 + " " + ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.SureYouWantToProceed, ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.ResetModuleAddresses, MessageBoxButtons.YesNo);
                }
                else
                {
                    dr = System.Windows.Forms.MessageBox.Show(ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.AddressModulesAgainContinue + " " + ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.SureYouWantToProceed, ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm.ResetModuleAddresses, MessageBoxButtons.YesNo);
                }
            }, CancellationToken.None, TaskCreationOptions.None, uiSch).ContinueWith((t1) =>
            {
                // The second step has no scheduler argument, so it clears the two string
                // checkboxes through Invoke. The reset is sent only when Comm or
                // BluetoothCommunication exists, and the reply is read after a 100 ms pause. Any
                // exception is swallowed.
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    cbBVSStringCurrent.Invoke(new Action(() => { cbBVSStringCurrent.Checked = false; }));
                    cbBVSStringVoltage.Invoke(new Action(() => { cbBVSStringVoltage.Checked = false; }));
                    try
                    {
                        if (uredjajBVS != null)
                        {
                            if (uredjajBVS.Comm != null || uredjajBVS.BluetoothCommunication != null)
                            {
                                uredjajBVS.resetSlaveAddresses();
                                Thread.Sleep(100);
                                uredjajBVS.ProcitajOdgovor();
                            }
                        }
                    }
                    catch { }
                }
            }).ContinueWith((t2) =>
            {
                // The last step runs on uiSch whatever the answer or outcome, re-enabling both
                // buttons.
                btnReset.Enabled = true;
                btnNextSettings.Enabled = true;
            }, uiSch);
        }

        /// <summary>
        /// After a discharge-mode change, it updates the stored mode and labels, locks the end-time
        /// fields in profile mode and reapplies the control format. The limits are recomputed only
        /// once the settings file has been loaded.
        /// </summary>
        private void cbDischargeTypeChanged(object sender, EventArgs e)
        {
            _updateSettings_DischargeMode();

            var type_value = getTestDischargeType();
            _form_setDischargeLabels(type_value.Item2);

            numHourEnd.Enabled = !testSettings.Profile_mode;
            numMinuteEnd.Enabled = !testSettings.Profile_mode;
            numSecondEnd.Enabled = !testSettings.Profile_mode;

            _set_ControlRange();

            if (settingsFileLoaded)
            {
                _updateSettings_MaxValues();
            }

            // Index 3 is profile mode. LoadProfileView gets testSettings and profile_values by
            // ref, and on OK its end and alarm times go into the controls. Unlike the earlier
            // call, the limits here are recomputed without checking settingsFileLoaded.
            if (cbDischargeMode.SelectedIndex == 3)
            {
                var form = new LoadProfileView(this, ref testSettings, ref profile_values);
                var result = form.ShowDialog();

                if (result == DialogResult.OK)
                {
                    profileSettings = form.GetSettings();

                    numHourEnd.Value = profileSettings.End_time_Hours;
                    numMinuteEnd.Value = profileSettings.End_time_Minutes;
                    numSecondEnd.Value = profileSettings.End_time_Seconds;

                    numHourAlarm.Value = profileSettings.New_alarm_time_Hours;
                    numMinuteAlarm.Value = profileSettings.New_alarm_time_Minutes;
                    numSecondAlarm.Value = profileSettings.New_alarm_time_Seconds;

                    // getTestDischargeType is called again so the labels use the state after the
                    // dialog.
                    type_value = getTestDischargeType();

                    _updateSettings_MaxValues();
                    _set_ControlRange();

                    _form_setDischargeLabels(type_value.Item2);
                }
            }
        }

        /// <summary>
        /// Returns the custom limits whose CellMinV differs from the interface Min_voltage or whose
        /// CellMaxmV differs from Max_intercell_voltage. Entries equal on both are dropped, order
        /// is kept, and an empty CustomLimits gives an empty list.
        /// </summary>
        private List<CustomLimitsSettings> FilterCustomLimits()
        {
            var filterCustomLimits = new List<CustomLimitsSettings>();

            foreach (var limited in this.testSettings.CustomLimits)
            {
                if (limited.CellMinV != this.testSettings._interfaceSettings.Min_voltage || limited.CellMaxmV != this.testSettings._interfaceSettings.Max_intercell_voltage)
                {
                    filterCustomLimits.Add(limited);
                }
            }

            return filterCustomLimits;
        }

        /// <summary>
        /// Maps the discharge-mode index to Discharge_type and a mode name: indexes 0, 1 and 2 give
        /// 1, 2 and 3. Index 3 takes the type from the first true flag among CurrentMode, PowerMode
        /// and ResistanceMode, and leaves both fields unchanged if none is set. Nothing happens
        /// until a BLU is detected.
        /// </summary>
        private void _updateSettings_DischargeMode()
        {
            if (testSettings.BLU_detected)
            {
                if (cbDischargeMode.SelectedIndex == 0)
                {
                    testSettings.Discharge_type = 1;
                    testSettings.Discharge_mode = "Constant Current";
                }
                else if (cbDischargeMode.SelectedIndex == 1)
                {
                    testSettings.Discharge_type = 2;
                    testSettings.Discharge_mode = "Constant Power";
                }
                else if (cbDischargeMode.SelectedIndex == 2)
                {
                    testSettings.Discharge_type = 3;
                    testSettings.Discharge_mode = "Constant Resistance";
                }
                else if (cbDischargeMode.SelectedIndex == 3)
                {
                    if (profileSettings.CurrentMode)
                    {
                        testSettings.Discharge_type = 1;
                        testSettings.Discharge_mode = "Current profile";
                    }
                    else if (profileSettings.PowerMode)
                    {
                        testSettings.Discharge_type = 2;
                        testSettings.Discharge_mode = "Power profile";
                    }
                    else if (profileSettings.ResistanceMode)
                    {
                        testSettings.Discharge_type = 3;
                        testSettings.Discharge_mode = "Resistance profile";
                    }
                }

                // With warning limits off, the string alarm voltage is zeroed both in the control
                // and in String_warn.
                if (!testSettings.Warning_limits)
                {
                    numStringAlarmV.Value = 0;
                    testSettings.String_warn = 0;
                }
            }

        }

        /// <summary>
        /// Returns the BLU's maximum current for the half-open voltage band [low, high) that
        /// contains voltageValue. The first edge is 9 when CheckIfIsTayland is true and 10
        /// otherwise, and is also stored in firstVoltageRange. For example, 9.5 V gives
        /// struja_10_20 for a listed serial and struja_0_10 otherwise, and 48 V gives struja_40_60.
        /// Negative values and values of 500 or more return 1.
        /// </summary>
        private double _getCurrentLimitFromVoltage(double voltageValue)
        {
            double CurrentLimitMaxBLU = 0;

            if (CheckIfIsTayland())
            {
                firstVoltageRange = 9;
            }
            else
            {
                firstVoltageRange = 10;
            }

            if (voltageValue >= 0 && voltageValue < firstVoltageRange)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_0_10;
            }
            else if (voltageValue >= firstVoltageRange && voltageValue < 20)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_10_20;
            }
            else if (voltageValue >= 20 && voltageValue < 30)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_20_30;
            }
            else if (voltageValue >= 30 && voltageValue < 40)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_30_40;
            }
            else if (voltageValue >= 40 && voltageValue < 60)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_40_60;
            }
            else if (voltageValue >= 60 && voltageValue < 72)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_60_72;
            }
            else if (voltageValue >= 72 && voltageValue < 90)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_72_90;
            }
            else if (voltageValue >= 90 && voltageValue < 130)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_90_130;
            }
            else if (voltageValue >= 130 && voltageValue < 143)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_130_143;
            }
            else if (voltageValue >= 143 && voltageValue < 260)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_143_260;
            }
            else if (voltageValue >= 260 && voltageValue < 300)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_260_300;
            }
            else if (voltageValue >= 300 && voltageValue < 410)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_300_410;
            }
            else if (voltageValue >= 410 && voltageValue < 480)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_410_480;
            }
            else if (voltageValue >= 480 && voltageValue < 500)
            {
                CurrentLimitMaxBLU = uredjajBLU.struja_480_500;
            }
            else
            {
                CurrentLimitMaxBLU = 1;
            }

            return CurrentLimitMaxBLU;
        }

        /// <summary>
        /// Max_test_value is the smaller of the band limits at the present voltage and at the end
        /// voltage, times the device count. For example, 48 V present and 38 V end with two devices
        /// give min(struja_40_60, struja_30_40) * 2.
        /// </summary>
        private void _updateSettings_MaxCurrentVoltageRange(double bluVoltage, int device_number)
        {
            var voltedge1 = _getCurrentLimitFromVoltage(bluVoltage);
            var voltedge2 = _getCurrentLimitFromVoltage(testSettings.Min_voltage);

            var currentMin = Math.Min(voltedge1, voltedge2);

            testSettings.Max_test_value = currentMin * device_number;


            if (CheckIfIsTayland())
            {
                firstVoltageRange = 9;
            }
            else
            {
                firstVoltageRange = 10;
            }

            // Voltage_range is the upper edge of bluVoltage's band, using the same edges as the
            // current lookup. For example, 130 V falls in [130, 143) and gives 143, and 48 V gives
            // 60. Out-of-band voltages give 0.
            if (bluVoltage >= 0 && bluVoltage < firstVoltageRange)
            {
                testSettings.Voltage_range = 10;
            }
            else if (bluVoltage >= firstVoltageRange && bluVoltage < 20)
            {
                testSettings.Voltage_range = 20;
            }
            else if (bluVoltage >= 20 && bluVoltage < 30)
            {
                testSettings.Voltage_range = 30;
            }
            else if (bluVoltage >= 30 && bluVoltage < 40)
            {
                testSettings.Voltage_range = 40;
            }
            else if (bluVoltage >= 40 && bluVoltage < 60)
            {
                testSettings.Voltage_range = 60;
            }
            else if (bluVoltage >= 60 && bluVoltage < 72)
            {
                testSettings.Voltage_range = 72;
            }
            else if (bluVoltage >= 72 && bluVoltage < 90)
            {
                testSettings.Voltage_range = 90;
            }
            else if (bluVoltage >= 90 && bluVoltage < 130)
            {
                testSettings.Voltage_range = 130;
            }
            else if (bluVoltage >= 130 && bluVoltage < 143)
            {
                testSettings.Voltage_range = 143;
            }
            else if (bluVoltage >= 143 && bluVoltage < 260)
            {
                testSettings.Voltage_range = 260;
            }
            else if (bluVoltage >= 260 && bluVoltage < 300)
            {
                testSettings.Voltage_range = 300;
            }
            else if (bluVoltage >= 300 && bluVoltage < 410)
            {
                testSettings.Voltage_range = 410;
            }
            else if (bluVoltage >= 410 && bluVoltage < 480)
            {
                testSettings.Voltage_range = 480;
            }
            else if (bluVoltage >= 480 && bluVoltage < 500)
            {
                testSettings.Voltage_range = 500;
            }
            else
            {
                testSettings.Voltage_range = 0;
            }
        }

        /// <summary>
        /// Recomputes every current, power and resistance limit from the string-voltage text and
        /// the end voltage. It runs only when both text boxes are non-empty and a BLU is detected.
        /// Any exception, such as unparsable text, is swallowed and leaves whatever was already
        /// assigned.
        /// </summary>
        private void _updateSettings_MaxValues()
        {
            try
            {
                if (txtStringVoltage.Text != "" && cboCellVoltage.Text != "" && testSettings.BLU_detected)
                {

                    var device_number = 1;

                    // Commas become dots, so the text parses with the invariant culture whichever
                    // decimal separator was typed.
                    var bluVoltage = Convert.ToDouble(txtStringVoltage.Text.Replace(',', '.'), CultureInfo.InvariantCulture);

                    testSettings.Min_voltage = Math.Round(numStringEndV.Value, 2);

                    // BLU_CC_Current adds to the limits only when CC mode (or already_cc_mode) is
                    // on and the test-mode index is 1; otherwise it is reset to 0.
                    if ((!testSettings.CC_mode && !already_cc_mode) || cbTestMode.SelectedIndex != 1)
                        BLU_CC_Current = 0;

                    // More than one device counts only in parallel mode with test-mode index 2,
                    // taken from numNumberOfDevices.
                    if (testSettings.Parallel_mode || already_parallel)
                    {
                        if (cbTestMode.SelectedIndex == 2)
                        {
                            device_number = Convert.ToInt32(numNumberOfDevices.FormattedValue);
                        }
                    }

                    goodValues = true;

                    // A string voltage below 0.5 asks the user to connect the battery, except on
                    // the first read; First_read_voltage is cleared at the end of a completed
                    // pass.
                    if (bluVoltage < 0.5 && !First_read_voltage)
                    {
                        lblStatus.Text = StringResources_BATForm.ConnectBattery;
                    }

                    _updateSettings_MaxCurrentVoltageRange(bluVoltage, device_number);

                    // In CC mode the current ceiling is a fixed 1000, and the current and
                    // resistance clips below skip CC mode.
                    testSettings.Max_current = (testSettings.CC_mode) ? 1000 : testSettings.Max_test_value + BLU_CC_Current;

                    // The minimum test value is 0.1 per device for serials in
                    // ThailandSerialNumbers and 1 per device otherwise.
                    testSettings.Min_test_value = ThailandSerialNumbers.Contains(uredjajBLU.Tip.SerialNumber) ? (0.1 * device_number) : device_number;
                    testSettings.Min_current = testSettings.Min_test_value + BLU_CC_Current;
                    // Maximum power uses the lower of present and end voltage, and minimum power
                    // uses the present voltage. With a reading of 0 or less, the end voltage is
                    // used for both.
                    testSettings.Max_power = (bluVoltage > 0) ? (testSettings.Max_current * Math.Min(bluVoltage, testSettings.Min_voltage)) : (testSettings.Max_current * testSettings.Min_voltage);
                    testSettings.Min_power = (bluVoltage > 0) ? (testSettings.Min_current * bluVoltage) : (testSettings.Min_current * testSettings.Min_voltage);

                    var calculatedResistance = (bluVoltage > 0) ? (bluVoltage / testSettings.Min_current) : (testSettings.Min_voltage / testSettings.Min_current);

                    testSettings.Max_resistance = calculatedResistance;

                    // Worked example, non-CC, one device, 48 V present, 42 V end, band limit 100,
                    // maxPower 3000, BLU_CC_Current 0. This gives Max_current 100, Min_current 1,
                    // Max_power 4200, Min_power 48, Max_resistance 48 and Min_resistance 60/100 =
                    // 0.6. Min_resistance is taken before the current clip.
                    if (ThailandSerialNumbers.Contains(uredjajBLU.Tip.SerialNumber))
                    {
                        testSettings.Min_resistance = 0.1;
                    }
                    else if (testSettings.CC_mode)
                    {
                        testSettings.Min_resistance = 0.1;
                    }
                    else
                    {
                        testSettings.Min_resistance = (testSettings.Voltage_range / testSettings.Max_current);
                    }

                    // The BLU power ceiling scales with the device count and adds the CC current
                    // at the end voltage.
                    var maxPowerBLU = uredjajBLU.maxPower * device_number + (BLU_CC_Current * testSettings.Min_voltage);

                    // Continuing the example: 100 * 48 = 4800 is over 3000, so Max_current becomes
                    // 3000/48 = 62.5, and Max_power 4200 is cut to 3000.
                    if (testSettings.Max_current * bluVoltage > maxPowerBLU && !testSettings.CC_mode)
                    {
                        var fixdCurrent = (maxPowerBLU) / bluVoltage;
                        testSettings.Max_current = fixdCurrent;
                    }

                    if (testSettings.Max_power > maxPowerBLU)
                    {
                        testSettings.Max_power = maxPowerBLU;
                    }

                    // Continuing: 48² / 0.6 = 3840 is over 3000, so Min_resistance becomes 2304 /
                    // 3000 = 0.768.
                    if (((bluVoltage * bluVoltage) / testSettings.Min_resistance) > maxPowerBLU && !testSettings.CC_mode)
                    {
                        var fixedResistance = (bluVoltage * bluVoltage) / maxPowerBLU;

                        testSettings.Min_resistance = fixedResistance;
                    }

                    // Power is divided by 1000 and rounded to two places (3000 → 3, 48 → 0.05).
                    // Resistance is rounded to two places (0.768 → 0.77) and current to one.
                    testSettings.Max_power = testSettings.Max_power / 1000;
                    testSettings.Max_power = Math.Round(testSettings.Max_power, 2);
                    testSettings.Min_power = testSettings.Min_power / 1000;
                    testSettings.Min_power = Math.Round(testSettings.Min_power, 2);

                    testSettings.Max_resistance = Math.Round(testSettings.Max_resistance, 2);
                    testSettings.Min_resistance = Math.Round(testSettings.Min_resistance, 2);

                    testSettings.Max_current = Math.Round(testSettings.Max_current, 1);
                    testSettings.Min_current = Math.Round(testSettings.Min_current, 1);

                    // The _r fields keep the test values before any mode scaling, rounded to one
                    // place.
                    testSettings.Min_current_r = Math.Round(testSettings.Min_test_value, 1);

                    testSettings.Max_current_r = Math.Round(testSettings.Max_test_value, 1);

                    First_read_voltage = false;

                    // The new bounds reach numTestCurrent through _set_MinMaxValues, run via
                    // StartUITask.
                    StartUITask(_set_MinMaxValues);
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies the limits to numTestCurrent for the selected mode; current mode falls back to
        /// 1–1.1 when the minimum is not below the maximum. Power and resistance modes also rescale
        /// the test values in place. Power multiplies them by Min_voltage; resistance divides
        /// Voltage_range by them, so range 60, max 100 and min 1 become 0.6 and 60. Each call
        /// scales whatever the fields currently hold.
        /// </summary>
        private void _set_MinMaxValues()
        {
            if (testSettings.BLU_detected)
            {
                if (cbDischargeMode.SelectedIndex == 0)
                {

                    numTestCurrent.Range = (testSettings.Min_current < testSettings.Max_current) ?
                    new Range(testSettings.Min_current, testSettings.Max_current) :
                     new Range(1, 1.1);
                }
                else if (cbDischargeMode.SelectedIndex == 1)
                {
                    numTestCurrent.Range = new Range(testSettings.Min_power, testSettings.Max_power);

                    testSettings.Max_test_value = testSettings.Max_test_value * testSettings.Min_voltage;
                    testSettings.Min_test_value = testSettings.Min_test_value * testSettings.Min_voltage;

                }
                else if (cbDischargeMode.SelectedIndex == 2)
                {
                    numTestCurrent.Range = new Range(testSettings.Min_resistance, testSettings.Max_resistance);

                    testSettings.Max_test_value = (double)testSettings.Voltage_range / testSettings.Max_test_value;
                    testSettings.Min_test_value = (double)testSettings.Voltage_range / testSettings.Min_test_value;
                }
            }

        }

        /// <summary>
        /// Sets numTestCurrent's precision and step per mode: one decimal and 0.1 for current and
        /// resistance, two decimals and 0.01 for power. Profile mode keeps the previous format, and
        /// errors are ignored.
        /// </summary>
        private void _set_ControlRange()
        {
            try
            {
                if (cbDischargeMode.SelectedIndex == 0)
                {
                    numTestCurrent.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(1);
                    numTestCurrent.CoercionInterval = 0.1;
                }
                else if (cbDischargeMode.SelectedIndex == 1)
                {
                    numTestCurrent.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(2);
                    numTestCurrent.CoercionInterval = 0.01;
                }
                else if (cbDischargeMode.SelectedIndex == 2)
                {
                    numTestCurrent.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(1);
                    numTestCurrent.CoercionInterval = 0.1;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Derives string voltages as cell value times cell count, rounded to two places; for
        /// example, 1.75 * 24 = 42. While lockRange is held, a nested call to either converter does
        /// nothing, so the two cannot loop.
        /// </summary>
        private void _set_StringControlValues()
        {
            if (!lockRange)
            {
                lockRange = true;


                numStringEndV.Value = Math.Round(numCellEndV.Value * numNumberOfCells.Value, 2);
                numStringAlarmV.Value = Math.Round(numCellAlarmV.Value * numNumberOfCells.Value, 2);
                numStringMaxV.Value = Math.Round(numCellMaxV.Value * numNumberOfCells.Value, 2);

                lockRange = false;
            }
        }

        /// <summary>
        /// Reverse of the string conversion: string value divided by cell count under the same
        /// lockRange guard; for example, 42 / 24 = 1.75.
        /// </summary>
        private void _set_CellControlValues()
        {
            if (!lockRange)
            {
                lockRange = true;

                numCellEndV.Value = Math.Round(numStringEndV.Value / numNumberOfCells.Value, 2);
                numCellAlarmV.Value = Math.Round(numStringAlarmV.Value / numNumberOfCells.Value, 2);
                numCellMaxV.Value = Math.Round(numStringMaxV.Value / numNumberOfCells.Value, 2);

                lockRange = false;
            }
        }

        /// <summary>
        /// Fills the cell end, alarm and max voltages for the nominal cell-voltage text; any other
        /// text changes nothing. lockRange is held only for end and alarm, so only the max
        /// assignment runs with the guard released.
        /// </summary>
        private void _set_DefaultLimits()
        {
            string cellVoltage = cboCellVoltage.Text;

            if (cellVoltage == "1.2")
            {
                lockRange = true;

                numCellEndV.Value = 1;
                numCellAlarmV.Value = 1.08;

                lockRange = false;

                numCellMaxV.Value = 1.7;
            }
            else if (cellVoltage == "2")
            {
                lockRange = true;

                numCellEndV.Value = 1.75;
                numCellAlarmV.Value = 1.85;

                lockRange = false;

                numCellMaxV.Value = 2.4;
            }
            else if (cellVoltage == "6")
            {
                lockRange = true;

                numCellEndV.Value = 5.25;
                numCellAlarmV.Value = 5.55;

                lockRange = false;

                numCellMaxV.Value = 7.2;
            }
            else if (cellVoltage == "12")
            {
                lockRange = true;

                numCellEndV.Value = 10.5;
                numCellAlarmV.Value = 11.1;

                lockRange = false;

                numCellMaxV.Value = 14.4;
            }
            else if (cellVoltage == "24")
            {
                lockRange = true;

                numCellEndV.Value = 21;
                numCellAlarmV.Value = 22.1;

                lockRange = false;

                numCellMaxV.Value = 28.8;
            }
        }

        /// <summary>
        /// Returns false with no BLU or no type info, otherwise whether the BLU serial is in
        /// ThailandSerialNumbers. It selects the 9 or 10 first band edge.
        /// </summary>
        private bool CheckIfIsTayland()
        {
            if (uredjajBLU == null || uredjajBLU.Tip == null)
            {
                return false;
            }
            else
            {
                return ThailandSerialNumbers.Contains(uredjajBLU.Tip.SerialNumber);
            }
        }

        /// <summary>
        /// Copies the persisted Settings1 values into the controls. settingsFileLoaded is set only
        /// after the last assignment, so it stays unchanged if any assignment throws.
        /// </summary>
        private void loadSettingsFile()
        {
            txtStationName.Text = Settings1.Default.StationName;
            txtLocation.Text = Settings1.Default.Location;
            numAmbient.Value = Settings1.Default.AmbientTemp;
            numHumidity.Value = Settings1.Default.Humidity;
            numPressure.Value = Settings1.Default.Pressure;


            cbAmbTemp.Checked = Settings1.Default.AmbientInfo;
            cbHumidity.Checked = Settings1.Default.HumidityInfo;
            cbPressure.Checked = Settings1.Default.PressureInfo;

            txtManufacturer.Text = Settings1.Default.Manufacturer;
            txtModel.Text = Settings1.Default.BatteryModel;
            txtType.Text = Settings1.Default.BatteryType;
            tbNominalCellCapacity.Text = (Settings1.Default.NominalCellCapacity).ToString();
            txtBatterySerialNumber.Text = Settings1.Default.BatterySerialNumber;
            tbManufacturingDate.Text = Settings1.Default.ManufacturingDate;

            //Novi podaci
            tbCompanyName.Text = Settings1.Default.CompanyName;
            tbAddress.Text = Settings1.Default.Address;
            tbEmail.Text = Settings1.Default.Email;
            tbPhoneNumber.Text = Settings1.Default.Phone;
            tbWebPage.Text = Settings1.Default.WebPage;
            tbOperatorsName.Text = Settings1.Default.Operator;
            tbSupervisorName.Text = Settings1.Default.Supervisor;
            tbBatteryCode.Text = Settings1.Default.BatteryCode;
            tbBatteryName.Text = Settings1.Default.BatteryName;
            tbCommisioningDate.Text = Settings1.Default.CommissioningDate;


            cboCellVoltage.Text = Settings1.Default.CellVoltage.ToString().Replace(',', '.');
            numNumberOfCells.Value = (int)Settings1.Default.CellNumber;
            numNumberOfStrings.Value = Settings1.Default.StringNumber;
            cbAlarmLimits.Checked = Settings1.Default.AlarmON;

            // A stored TestMode not below the item count falls back to index 0.
            if (cbTestMode.Items.Count > Settings1.Default.TestMode)
                cbTestMode.SelectedIndex = Settings1.Default.TestMode;
            else
                cbTestMode.SelectedIndex = 0;

            numNumberOfDevices.Value = Settings1.Default.NumberOfDevices;

            numHourEnd.Value = Settings1.Default.TestEndH;
            numMinuteEnd.Value = Settings1.Default.TestEndM;
            numSecondEnd.Value = Settings1.Default.TestEndS;

            numStringEndV.Value = Settings1.Default.StringEndVoltage;


            numHourAlarm.Value = Settings1.Default.TestAlarmH;
            numMinuteAlarm.Value = Settings1.Default.TestAlarmM;
            numSecondAlarm.Value = Settings1.Default.TestAlarmS;

            // Load-specific controls are filled only when a BLU was detected. The test value comes
            // from TestResistance, and -1 in a stored combo index selects index 0.
            if (testSettings.BLU_detected)
            {


                numTestCurrent.Value = Settings1.Default.TestResistance;

                if (Settings1.Default.TypeOfsetMode != -1)
                {

                    cboTypeMode.SelectedIndex = Settings1.Default.TypeOfsetMode;
                }
                else
                {

                    cboTypeMode.SelectedIndex = 0;
                }

                if (Settings1.Default.TypeCCRange != -1)
                {
                    cbCCrange.SelectedIndex = Settings1.Default.TypeCCRange;
                }
                else
                {

                    cbCCrange.SelectedIndex = 0;
                }

                rbStringLimit.Checked = Settings1.Default.LimitsType;

                // These two assignments decide the radio buttons: LimitsType true selects
                // rbAutoLimit, false selects rbStringLimit.
                rbStringLimit.Checked = !Settings1.Default.LimitsType;
                rbAutoLimit.Checked = Settings1.Default.LimitsType;

                // A stored warning time of 0:00:00 is replaced by 90% of the end time.
                if (numHourAlarm.Value == 0 && numMinuteAlarm.Value == 0 && numSecondAlarm.Value == 0)
                {
                    UpdateWarningTime();
                }

                // A DischargeMode at or beyond the item count, or -1, selects index 0.
                if (Settings1.Default.DischargeMode >= cbDischargeMode.Items.Count)
                {
                    cbDischargeMode.SelectedIndex = 0;
                }
                else if (Settings1.Default.DischargeMode != -1)
                {
                    cbDischargeMode.SelectedIndex = Settings1.Default.DischargeMode;
                }
                else
                {
                    cbDischargeMode.SelectedIndex = 0;
                }

            }

            //// OFFSET 
            numSampleRateBVR.Value = Settings1.Default.CPSampleRateBVR;
            cbUnitSampleRateBVR.SelectedIndex = Settings1.Default.CPUnitBVR;
            cbCPRangeBVR.SelectedIndex = Settings1.Default.CPRangeBVR;

            numStringMaxV.Value = Settings1.Default.StringMaxV;
            numStringAlarmV.Value = Settings1.Default.StringAlarmVoltage;
            numStringEndC.Value = Settings1.Default.StringEndCapacity;
            numStringAlarmC.Value = Settings1.Default.StringAlarmCapacity;
            numStringMaxV.Value = Settings1.Default.StringMaxV;

            cbMonitoringMode.Text = Settings1.Default.CellVoltageMon;

            // ScanNumber holds seconds; this local ts is a TimeSpan that hides the token-source
            // field. For example, 3725 s gives 1 h 2 min 5 s; whole days are not shown because
            // Hours excludes them.
            var ts = new TimeSpan(0, 0, (int)Settings1.Default.ScanNumber);

            numSRh.Value = ts.Hours;
            numSRm.Value = ts.Minutes;
            numSRs.Value = ts.Seconds;

            cbTempBVS.Checked = Settings1.Default.BVSTemperatureSensor;

            numModuleNum.Value = Settings1.Default.BVSModuleNum;
            numMinT.Value = Settings1.Default.LowCellT;
            numWarnT.Value = Settings1.Default.WarnCellT;
            numMaxT.Value = Settings1.Default.HighCellT;

            // The low and warning mV limits are fixed at 0.01 and 1; only the high limit comes
            // from the settings.
            numMinmV.Value = 0.01;
            numWarnmV.Value = 1;
            numMaxmV.Value = Settings1.Default.HighCellmV;

            numResistanceRefValue.Value = Settings1.Default.ResistanceRefValue;
            numResistanceWarnValue.Value = Settings1.Default.ResistanceWarnValue;
            numResistanceFailValue.Value = Settings1.Default.ResistanceFailValue;

            numMinDensity.Value = Settings1.Default.DensityMin;
            numWarnDensity.Value = Settings1.Default.DensityWarn;
            numMaxDensity.Value = Settings1.Default.DensityMax;

            cbCPRangeBVS.SelectedIndex = Settings1.Default.CPRangeBVS;




            settingsFileLoaded = true;
        }

        /// <summary>
        /// Sets the alarm time to 90% of the end time in whole seconds; for example, 2:00:00 = 7200
        /// s gives 6480 s = 1:48:00. Duration() makes a negative span positive, and days are
        /// dropped by the Hours field.
        /// </summary>
        private void UpdateWarningTime()
        {
            var duration = new TimeSpan((int)numHourEnd.Value, (int)numMinuteEnd.Value, (int)numSecondEnd.Value);

            var warningTime = new TimeSpan(0, 0, Convert.ToInt32(0.9 * duration.Duration().TotalSeconds));

            numHourAlarm.Value = warningTime.Hours;
            numMinuteAlarm.Value = warningTime.Minutes;
            numSecondAlarm.Value = warningTime.Seconds;
        }


    }
}
