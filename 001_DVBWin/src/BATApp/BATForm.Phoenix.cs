using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZALRINIA.BLL.Uredjaji;

namespace ZALRINIA.Aplikacija.BATApp
{
    /// <summary>
    /// Names used only by btnNextSettings_Click (DV-B_Win/BATForm/BATForm.Designer.cs), which was written for
    /// another instrument family (Phoenix: BA-BLU, BA-VR, BA-VS on serial ports). Nothing in this program holds
    /// them and this program does not take that path: the settings page's button starts the test through
    /// btnStart_Click. They are declared here only so that the method compiles.
    /// </summary>
    public partial class BATForm
    {
        /// <summary>
        /// Zaustavlja sve tajmere forme (napon BLU, CP offset BVR/BVS).
        /// </summary>
        private void StopThreadTimers()
        {
            // btnNextSettings_Click calls this in its first UI step, before any port is closed or
            // reopened.
            StopThreadTimerVoltage_test();
            StopThreadTimerCPOffsetBVR();
            StopThreadTimerCPOffsetBVS();
            StopThreadTimerCPOffsetBVR2();
        }

        #region Phoenix family (not taken by this program)
        /// <summary>
        /// Win32 TerminateThread. btnNextSettings_Click calls it on hStdThread only when
        /// ClosePortTimer is set after the BLU port-close step.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool TerminateThread(IntPtr hThread, uint dwExitCode);

        private IntPtr hStdThread;
        private bool imaBLU, imaBVS;
        private bool ClosePortTimer, PortTimeClosed, pausedThreadVoltage_test, ostaviOtvorenPort;
        private bool bluOpenPort, bvrOpenPort, bvsOpenPort;
        private bool komunikacijaNema, uspostavljenaKomunikacija, firstArrowTest, SnomionUredjaj;
        private string textBVS;
        private int blueBcomport;
        /// <summary>
        /// btnNextSettings_Click gives this to uredjajBLU.ComData after every BLU close attempt. It
        /// also copies the BLU port number into its PortNumber before BVR or BVS use the BLU serial
        /// link.
        /// </summary>
        private ComData izlazniSerijski = new ComData();
        private ResultSettings resultSetting;
        private ResistPackGroup ResistPackTestGroup;
        private bool form_testVR_done;
        private TestVRForm form_testVR;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnNext;

        /// <summary>
        /// Each call returns a new empty instance, and Checker.Check hands it back unchanged.
        /// </summary>
        private ResultSettings GetResultSettings()
        {
            return new ResultSettings();
        }

        /// <summary>
        /// AH is 0 and WH is 1. GetMode_Type below always returns AH as an int.
        /// </summary>
        private enum Mode_Type { AH, WH }

        private class ResultSettings { }

        private static class Checker
        {
            public static ResultSettings Check(ResultSettings settings) { return settings; }
        }

        private class ResistPackGroup
        {
            public double var_i_mean;
            public double target_ah_mean;
        }

        private class TestVRForm : Form
        {
            public int GetMode_Type() { return (int)Mode_Type.AH; }
            public int GetModeTime() { return 0; }
        }

        private class BA_BLU_PhoenexUredjaj
        {
            public BA_BLU_PhoenexUredjaj(bool imaBLU) { }
        }

        private class BLU_PhoenexUredjaj : BLU { }

        private class BA_BA_VS_Ex_PhoenixUredjaj : BVS
        {
            public BA_BA_VS_Ex_PhoenixUredjaj(bool imaBVS) { }
        }

        private class LBA_BA_VR_PhoenixUredjaj : BVR { }

        private class BA_R_PhoenixOmicronUredjaj : BVR
        {
            public int ISETFULL;
            /// <summary>
            /// This returns Tip.Fw_version. When the caller fills an empty Fw_version with it, the
            /// value stays as it was.
            /// </summary>
            public string GetFirmwareVersion() { return Tip.Fw_version; }
            public ResistPackGroup ReadGrupsData() { return new ResistPackGroup(); }
        }

        private class BA_R_PhoenixUredjaj : BVR
        {
            public string GetFirmwareVersion() { return Tip.Fw_version; }
            public void WriteTMax(int time) { }
            public void GetTestDataEs() { }
            public void WriteAHMax(double ah) { }
            public void WriteWHMax(double wh) { }
        }
        #endregion
    }

    /// <summary>
    /// Port calls of the Phoenix devices used by BATForm.btnNextSettings_Click; this program's devices keep their
    /// links open through Uredjaj.OtvoriKomunikaciju, so there is nothing to wait for here.
    /// </summary>
    internal static class PhoenixPortExtensions
    {
        /// <summary>
        /// These do nothing. After each call, btnNextSettings_Click decides success only from
        /// whether the device's ComData is null.
        /// </summary>
        public static void PortCloseIfOpenedWait(this Uredjaj uredjaj) { }
        public static void PortOpenCloseWait(this Uredjaj uredjaj) { }
        public static void openPortWait(this Uredjaj uredjaj) { }
    }
}
