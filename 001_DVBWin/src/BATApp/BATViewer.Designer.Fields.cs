/*
 * Declares the BATViewer form's controls as fields of the partial class, so that its other parts
 * reach them by name: the progress code drives panelReport, progressBarX1 and bluPanel1, and the
 * autosave timer calls toolStripControl1. Fields marked internal can also be read by other classes
 * of the assembly, as BVSScanPanel does with tbMain, while private ones are reachable only from
 * BATViewer's own code. These lines only declare the controls and give them no values.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    partial class BATViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Internal, so code outside the form can reach the online status strip; statusStripOffline
        /// further down is a second, separate strip.
        /// </summary>
        internal System.Windows.Forms.StatusStrip statusStripOnline;
        private System.Windows.Forms.ToolStripStatusLabel tsslBLU;
        private System.Windows.Forms.ToolStripStatusLabel tsslSleepMode;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// Only tsslBVR of the BVR status labels is internal; tsslBVR2 and tsslBVR3 stay private.
        /// </summary>
        internal System.Windows.Forms.ToolStripStatusLabel tsslBVR;
        private System.Windows.Forms.ToolStripStatusLabel tsslBVR2;
        private System.Windows.Forms.ToolStripStatusLabel tsslBVR3;
        private System.Windows.Forms.ToolStripStatusLabel tsslIBAR;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelTool;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        internal ZALRINIA.Aplikacija.BATApp.Controls.CriticalValues criticalValues1;
        private System.Windows.Forms.Panel panelBVRBVS;
        private ZALRINIA.Aplikacija.BATApp.Controls.IBARScanPanel gbIBAR;
        internal ZALRINIA.Aplikacija.BATApp.Controls.BVRScanPanel gbBVR;
        internal ZALRINIA.Aplikacija.BATApp.Controls.ManualScanPanel gbManual;
        /// <summary>
        /// BVSScanPanel stops the viewer's bvs_test timer and the BVS test through its mainForm
        /// reference.
        /// </summary>
        private ZALRINIA.Aplikacija.BATApp.Controls.BVSScanPanel gbBVS;
        private System.Windows.Forms.Panel panel2;
        private ZALRINIA.Aplikacija.BATApp.Controls.DischargeValues dischargeValues;
        /// <summary>
        /// Both fields have the same BVSDischargeValues type; each is its own control instance.
        /// </summary>
        private ZALRINIA.Aplikacija.BATApp.Controls.BVSDischargeValues bvsDischargeValues;
        private ZALRINIA.Aplikacija.BATApp.Controls.BVSDischargeValues bvsDischargeValues1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowBLUBtns;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnNewTest;
        private System.Windows.Forms.Button btnStopBlu;
        private System.Windows.Forms.Button btnCooling;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnResume;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        internal DevComponents.DotNetBar.Controls.SwitchButton switchButton1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panelVTD;
        /// <summary>
        /// BVSScanPanel._enable_ChartClicks walks every page of this tab control and switches chart
        /// clicks only on TabCellMeasurements children.
        /// </summary>
        internal System.Windows.Forms.TabControl tbMain;
        internal System.Windows.Forms.TabPage tbVoltage;
        internal ZALRINIA.Aplikacija.BATApp.Controls.TabCellMeasurements tabCellV;
        internal System.Windows.Forms.TabPage tbIBARVoltage;
        /// <summary>
        /// The IBAR tabs are TabCellResistanceMeasurment, not TabCellMeasurements, so
        /// _enable_ChartClicks leaves their charts as they are.
        /// </summary>
        internal ZALRINIA.Aplikacija.BATApp.Controls.TabCellResistanceMeasurment tabIBARVoltage;
        internal System.Windows.Forms.TabPage tbIBARResistance;
        internal ZALRINIA.Aplikacija.BATApp.Controls.TabCellResistanceMeasurment tabIBARResistance;
        internal System.Windows.Forms.TabPage tbIBARConductance;
        internal ZALRINIA.Aplikacija.BATApp.Controls.TabCellResistanceMeasurment tabIBARConductance;
        internal System.Windows.Forms.TabPage tbmVoltage;
        internal ZALRINIA.Aplikacija.BATApp.Controls.TabCellMeasurements tabCellmV;
        internal System.Windows.Forms.TabPage tbTemperature;
        internal ZALRINIA.Aplikacija.BATApp.Controls.TabCellMeasurements tabCellT;
        internal System.Windows.Forms.TabPage tbIBARTemperature;
        internal ZALRINIA.Aplikacija.BATApp.Controls.TabCellResistanceMeasurment tabIBARTemperature;
        internal System.Windows.Forms.TabPage tbACTemperature;
        private ZALRINIA.Aplikacija.BATApp.Controls.TabCellMeasurements tabCellATC;
        internal System.Windows.Forms.TabPage tbDensity;
        internal ZALRINIA.Aplikacija.BATApp.Controls.TabCellMeasurements tabCellDensity;
        /// <summary>
        /// After an import, _form_setProgressBar calls setDefaultAxes on this panel, and the
        /// one-shot plot timer calls LoadPlotData half a second after it starts.
        /// </summary>
        internal ZALRINIA.Aplikacija.BATApp.Controls.BLUPanel bluPanel1;
        /// <summary>
        /// _form_setProgressBar brings this panel to the front and sets its visibility and
        /// lblPanelReport's text.
        /// </summary>
        private System.Windows.Forms.Panel panelReport;
        /// <summary>
        /// Its maximum is fixed at 100, and the value is clamped to 0..100 from progress * divider
        /// / 100; for example, 80 and 50 give 40.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private System.Windows.Forms.Label lblPanelReport;
        /// <summary>
        /// A loading panel with its own pbLoad bar, apart from panelReport; the progress methods
        /// shown do not touch it.
        /// </summary>
        internal System.Windows.Forms.Panel pLoadData;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbLoad;
        private System.Windows.Forms.Panel pnlDataLoad;
        private System.Windows.Forms.Label lblDataLoad;
        internal System.Windows.Forms.StatusStrip statusStripOffline;
        /// <summary>
        /// The offline strip holds caption and value labels in pairs: device, serial number,
        /// firmware, SBC version and program.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tslblDeviceLabel;
        private System.Windows.Forms.ToolStripStatusLabel tslblDevice;
        private System.Windows.Forms.ToolStripStatusLabel tslblSNLabel;
        private System.Windows.Forms.ToolStripStatusLabel tslblSN;
        private System.Windows.Forms.ToolStripStatusLabel tslblFirmwareVersionLabel;
        private System.Windows.Forms.ToolStripStatusLabel tslblFirmwareVersion;
        private System.Windows.Forms.ToolStripStatusLabel tslblSBCVersionLabel;
        private System.Windows.Forms.ToolStripStatusLabel tslblSBCVersion;
        private System.Windows.Forms.ToolStripStatusLabel tslblDVBWinLabel;
        private System.Windows.Forms.ToolStripStatusLabel tslblDVBWin;
        /// <summary>
        /// timer_Save_Tick calls fileOverwrite on this control with the autosave path every 60000
        /// ms while the timer runs.
        /// </summary>
        private ZALRINIA.Aplikacija.BATApp.Controls.ToolStripControl toolStripControl1;
    }
}
