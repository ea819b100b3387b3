namespace ZALRINIA.Aplikacija.BATApp
{
    partial class BATViewer
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (BATViewer));
            this.statusStripOnline =  new System.Windows.Forms.StatusStrip();
            this.tsslBLU =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslSleepMode =  new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslBVR =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslBVR2 =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslBVR3 =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslIBAR =  new System.Windows.Forms.ToolStripStatusLabel();
            this.panelMain =  new System.Windows.Forms.Panel();
            this.panelTool =  new System.Windows.Forms.Panel();
            this.tlpTop =  new System.Windows.Forms.TableLayoutPanel();
            this.criticalValues1 =  new Aplikacija.BATApp.Controls.CriticalValues();
            this.panelBVRBVS =  new System.Windows.Forms.Panel();
            this.gbIBAR =  new Aplikacija.BATApp.Controls.IBARScanPanel();
            this.gbBVR =  new Aplikacija.BATApp.Controls.BVRScanPanel();
            this.gbManual =  new Aplikacija.BATApp.Controls.ManualScanPanel();
            this.gbBVS =  new Aplikacija.BATApp.Controls.BVSScanPanel();
            this.panel2 =  new System.Windows.Forms.Panel();
            this.dischargeValues =  new Aplikacija.BATApp.Controls.DischargeValues();
            this.bvsDischargeValues =  new Aplikacija.BATApp.Controls.BVSDischargeValues();
            this.bvsDischargeValues1 =  new Aplikacija.BATApp.Controls.BVSDischargeValues();
            this.tableLayoutPanel2 =  new System.Windows.Forms.TableLayoutPanel();
            this.flowBLUBtns =  new System.Windows.Forms.FlowLayoutPanel();
            this.btnStart =  new System.Windows.Forms.Button();
            this.btnNewTest =  new System.Windows.Forms.Button();
            this.btnStopBlu =  new System.Windows.Forms.Button();
            this.btnCooling =  new System.Windows.Forms.Button();
            this.btnPause =  new System.Windows.Forms.Button();
            this.btnSet =  new System.Windows.Forms.Button();
            this.btnResume =  new System.Windows.Forms.Button();
            this.flowLayoutPanel4 =  new System.Windows.Forms.FlowLayoutPanel();
            this.switchButton1 =  new DevComponents.DotNetBar.Controls.SwitchButton();
            this.panel4 =  new System.Windows.Forms.Panel();
            this.panelVTD =  new System.Windows.Forms.Panel();
            this.tbMain =  new System.Windows.Forms.TabControl();
            this.tbVoltage =  new System.Windows.Forms.TabPage();
            this.tabCellV =  new Aplikacija.BATApp.Controls.TabCellMeasurements();
            this.tbIBARVoltage =  new System.Windows.Forms.TabPage();
            this.tabIBARVoltage =  new Aplikacija.BATApp.Controls.TabCellResistanceMeasurment();
            this.tbIBARResistance =  new System.Windows.Forms.TabPage();
            this.tabIBARResistance =  new Aplikacija.BATApp.Controls.TabCellResistanceMeasurment();
            this.tbIBARConductance =  new System.Windows.Forms.TabPage();
            this.tabIBARConductance =  new Aplikacija.BATApp.Controls.TabCellResistanceMeasurment();
            this.tbmVoltage =  new System.Windows.Forms.TabPage();
            this.tabCellmV =  new Aplikacija.BATApp.Controls.TabCellMeasurements();
            this.tbTemperature =  new System.Windows.Forms.TabPage();
            this.tabCellT =  new Aplikacija.BATApp.Controls.TabCellMeasurements();
            this.tbIBARTemperature =  new System.Windows.Forms.TabPage();
            this.tabIBARTemperature =  new Aplikacija.BATApp.Controls.TabCellResistanceMeasurment();
            this.tbACTemperature =  new System.Windows.Forms.TabPage();
            this.tabCellATC =  new Aplikacija.BATApp.Controls.TabCellMeasurements();
            this.tbDensity =  new System.Windows.Forms.TabPage();
            this.tabCellDensity =  new Aplikacija.BATApp.Controls.TabCellMeasurements();
            this.bluPanel1 =  new Aplikacija.BATApp.Controls.BLUPanel();
            this.panelReport =  new System.Windows.Forms.Panel();
            this.progressBarX1 =  new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblPanelReport =  new System.Windows.Forms.Label();
            this.pLoadData =  new System.Windows.Forms.Panel();
            this.pbLoad =  new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.pnlDataLoad =  new System.Windows.Forms.Panel();
            this.lblDataLoad =  new System.Windows.Forms.Label();
            this.statusStripOffline =  new System.Windows.Forms.StatusStrip();
            this.tslblDeviceLabel =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblDevice =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblSNLabel =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblSN =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblFirmwareVersionLabel =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblFirmwareVersion =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblSBCVersionLabel =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblSBCVersion =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblDVBWinLabel =  new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblDVBWin =  new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripControl1 =  new Aplikacija.BATApp.Controls.ToolStripControl();
            this.statusStripOnline.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelTool.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.panelBVRBVS.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowBLUBtns.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelVTD.SuspendLayout();
            this.tbMain.SuspendLayout();
            this.tbVoltage.SuspendLayout();
            this.tbIBARVoltage.SuspendLayout();
            this.tbIBARResistance.SuspendLayout();
            this.tbIBARConductance.SuspendLayout();
            this.tbmVoltage.SuspendLayout();
            this.tbTemperature.SuspendLayout();
            this.tbIBARTemperature.SuspendLayout();
            this.tbACTemperature.SuspendLayout();
            this.tbDensity.SuspendLayout();
            this.panelReport.SuspendLayout();
            this.pLoadData.SuspendLayout();
            this.pnlDataLoad.SuspendLayout();
            this.statusStripOffline.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripOnline
            // 
            this.statusStripOnline.ImageScalingSize =  new System.Drawing.Size(20, 20);
            this.statusStripOnline.Items.AddRange(new System.Windows.Forms.ToolStripItem[]  {

            this.tsslBLU,
            this.tsslSleepMode,
            this.toolStripStatusLabel2,
            this.tsslBVR,
            this.tsslBVR2,
            this.tsslBVR3,
            this.tsslIBAR});
            resources.ApplyResources(this.statusStripOnline, "statusStripOnline");
            this.statusStripOnline.Name = "statusStripOnline";
            // 
            // tsslBLU
            // 
            resources.ApplyResources(this.tsslBLU, "tsslBLU");
            this.tsslBLU.ForeColor =  System.Drawing.Color.DimGray;
            this.tsslBLU.Name = "tsslBLU";
            this.tsslBLU.TextChanged += new System.EventHandler(this.tsslBLU_TextChanged);
            // 
            // tsslSleepMode
            // 
            this.tsslSleepMode.Name = "tsslSleepMode";
            resources.ApplyResources(this.tsslSleepMode, "tsslSleepMode");
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            // 
            // tsslBVR
            // 
            resources.ApplyResources(this.tsslBVR, "tsslBVR");
            this.tsslBVR.ForeColor =  System.Drawing.Color.Maroon;
            this.tsslBVR.Name = "tsslBVR";
            this.tsslBVR.TextChanged += new System.EventHandler(this.tsslBVR_TextChanged);
            // 
            // tsslBVR2
            // 
            this.tsslBVR2.Name = "tsslBVR2";
            resources.ApplyResources(this.tsslBVR2, "tsslBVR2");
            // 
            // tsslBVR3
            // 
            resources.ApplyResources(this.tsslBVR3, "tsslBVR3");
            this.tsslBVR3.ForeColor =  System.Drawing.Color.Maroon;
            this.tsslBVR3.Name = "tsslBVR3";
            // 
            // tsslIBAR
            // 
            resources.ApplyResources(this.tsslIBAR, "tsslIBAR");
            this.tsslIBAR.ForeColor =  System.Drawing.Color.Maroon;
            this.tsslIBAR.Name = "tsslIBAR";
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Controls.Add(this.panelTool);
            this.panelMain.Controls.Add(this.tableLayoutPanel2);
            this.panelMain.Controls.Add(this.panel4);
            this.panelMain.Name = "panelMain";
            // 
            // panelTool
            // 
            this.panelTool.Controls.Add(this.tlpTop);
            resources.ApplyResources(this.panelTool, "panelTool");
            this.panelTool.Name = "panelTool";
            // 
            // tlpTop
            // 
            resources.ApplyResources(this.tlpTop, "tlpTop");
            this.tlpTop.Controls.Add(this.criticalValues1, 1, 0);
            this.tlpTop.Controls.Add(this.panelBVRBVS, 2, 0);
            this.tlpTop.Controls.Add(this.panel2, 0, 0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.Paint +=  new System.Windows.Forms.PaintEventHandler(this.tlpTop_Paint);
            // 
            // criticalValues1
            // 
            resources.ApplyResources(this.criticalValues1, "criticalValues1");
            this.criticalValues1.Name = "criticalValues1";
            // 
            // panelBVRBVS
            // 
            this.panelBVRBVS.Controls.Add(this.gbIBAR);
            this.panelBVRBVS.Controls.Add(this.gbBVR);
            this.panelBVRBVS.Controls.Add(this.gbManual);
            this.panelBVRBVS.Controls.Add(this.gbBVS);
            resources.ApplyResources(this.panelBVRBVS, "panelBVRBVS");
            this.panelBVRBVS.Name = "panelBVRBVS";
            // 
            // gbIBAR
            // 
            resources.ApplyResources(this.gbIBAR, "gbIBAR");
            this.gbIBAR.Name = "gbIBAR";
            // 
            // gbBVR
            // 
            resources.ApplyResources(this.gbBVR, "gbBVR");
            this.gbBVR.Name = "gbBVR";
            // 
            // gbManual
            // 
            resources.ApplyResources(this.gbManual, "gbManual");
            this.gbManual.Name = "gbManual";
            // 
            // gbBVS
            // 
            resources.ApplyResources(this.gbBVS, "gbBVS");
            this.gbBVS.Name = "gbBVS";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dischargeValues);
            this.panel2.Controls.Add(this.bvsDischargeValues);
            this.panel2.Controls.Add(this.bvsDischargeValues1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // dischargeValues
            // 
            resources.ApplyResources(this.dischargeValues, "dischargeValues");
            this.dischargeValues.Name = "dischargeValues";
            // 
            // bvsDischargeValues
            // 
            resources.ApplyResources(this.bvsDischargeValues, "bvsDischargeValues");
            this.bvsDischargeValues.Name = "bvsDischargeValues";
            // 
            // bvsDischargeValues1
            // 
            resources.ApplyResources(this.bvsDischargeValues1, "bvsDischargeValues1");
            this.bvsDischargeValues1.Name = "bvsDischargeValues1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.flowBLUBtns, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel4, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // flowBLUBtns
            // 
            this.flowBLUBtns.Controls.Add(this.btnStart);
            this.flowBLUBtns.Controls.Add(this.btnNewTest);
            this.flowBLUBtns.Controls.Add(this.btnStopBlu);
            this.flowBLUBtns.Controls.Add(this.btnCooling);
            this.flowBLUBtns.Controls.Add(this.btnPause);
            this.flowBLUBtns.Controls.Add(this.btnSet);
            this.flowBLUBtns.Controls.Add(this.btnResume);
            resources.ApplyResources(this.flowBLUBtns, "flowBLUBtns");
            this.flowBLUBtns.Name = "flowBLUBtns";
            // 
            // btnStart
            // 
            this.btnStart.BackColor =  System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.EnabledChanged +=  new System.EventHandler(this.btnStart_EnabledChanged);
            this.btnStart.Click +=  new System.EventHandler(this.btnStart_Click);
            // 
            // btnNewTest
            // 
            this.btnNewTest.BackColor =  System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnNewTest, "btnNewTest");
            this.btnNewTest.Name = "btnNewTest";
            this.btnNewTest.UseVisualStyleBackColor = false;
            this.btnNewTest.Click +=  new System.EventHandler(this.btnNewTest_Click);
            // 
            // btnStopBlu
            // 
            this.btnStopBlu.BackColor =  System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnStopBlu, "btnStopBlu");
            this.btnStopBlu.Name = "btnStopBlu";
            this.btnStopBlu.UseVisualStyleBackColor = false;
            this.btnStopBlu.Click +=  new System.EventHandler(this.btnStopBlu_Click);
            // 
            // btnCooling
            // 
            this.btnCooling.BackColor =  System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnCooling, "btnCooling");
            this.btnCooling.Name = "btnCooling";
            this.btnCooling.UseVisualStyleBackColor = false;
            this.btnCooling.Click +=  new System.EventHandler(this.btnCooling_Click);
            // 
            // btnPause
            // 
            this.btnPause.BackColor =  System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnPause, "btnPause");
            this.btnPause.Name = "btnPause";
            this.btnPause.UseVisualStyleBackColor = false;
            this.btnPause.Click +=  new System.EventHandler(this.btnPause_Click);
            // 
            // btnSet
            // 
            this.btnSet.BackColor =  System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.Name = "btnSet";
            this.btnSet.UseVisualStyleBackColor = false;
            this.btnSet.Click +=  new System.EventHandler(this.btnSet_Click);
            // 
            // btnResume
            // 
            this.btnResume.BackColor =  System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnResume, "btnResume");
            this.btnResume.Name = "btnResume";
            this.btnResume.UseVisualStyleBackColor = false;
            this.btnResume.EnabledChanged +=  new System.EventHandler(this.btnResume_EnabledChanged);
            this.btnResume.Click +=  new System.EventHandler(this.btnResume_Click);
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.switchButton1);
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // switchButton1
            // 
            // 
            // switchButton1.BackgroundStyle
            // 
            this.switchButton1.BackgroundStyle.BackColor =  System.Drawing.SystemColors.Control;
            this.switchButton1.BackgroundStyle.BackColor2 =  System.Drawing.SystemColors.Control;
            this.switchButton1.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
            this.switchButton1.BackgroundStyle.Font =  new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((byte)( 0)));
            this.switchButton1.BorderColor =  System.Drawing.Color.Silver;
            this.flowLayoutPanel4.SetFlowBreak(this.switchButton1, true);
            resources.ApplyResources(this.switchButton1, "switchButton1");
            this.switchButton1.Name = "switchButton1";
            this.switchButton1.OffBackColor =  System.Drawing.Color.Transparent;
            this.switchButton1.OffTextColor =  System.Drawing.Color.Black;
            this.switchButton1.OnBackColor =  System.Drawing.Color.Transparent;
            this.switchButton1.OnTextColor =  System.Drawing.Color.Black;
            this.switchButton1.Style =  DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.switchButton1.SwitchBackColor =  System.Drawing.Color.OliveDrab;
            this.switchButton1.SwitchBorderColor =  System.Drawing.Color.OliveDrab;
            this.switchButton1.SwitchWidth = 150;
            this.switchButton1.ValueChanged +=  new System.EventHandler(this.switchButton1_ValueChanged);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.panelVTD);
            this.panel4.Controls.Add(this.bluPanel1);
            this.panel4.Name = "panel4";
            // 
            // panelVTD
            // 
            this.panelVTD.Controls.Add(this.tbMain);
            resources.ApplyResources(this.panelVTD, "panelVTD");
            this.panelVTD.Name = "panelVTD";
            // 
            // tbMain
            // 
            this.tbMain.Controls.Add(this.tbVoltage);
            this.tbMain.Controls.Add(this.tbIBARVoltage);
            this.tbMain.Controls.Add(this.tbIBARResistance);
            this.tbMain.Controls.Add(this.tbIBARConductance);
            this.tbMain.Controls.Add(this.tbmVoltage);
            this.tbMain.Controls.Add(this.tbTemperature);
            this.tbMain.Controls.Add(this.tbIBARTemperature);
            this.tbMain.Controls.Add(this.tbACTemperature);
            this.tbMain.Controls.Add(this.tbDensity);
            resources.ApplyResources(this.tbMain, "tbMain");
            this.tbMain.Name = "tbMain";
            this.tbMain.SelectedIndex = 0;
            // 
            // tbVoltage
            // 
            this.tbVoltage.Controls.Add(this.tabCellV);
            resources.ApplyResources(this.tbVoltage, "tbVoltage");
            this.tbVoltage.Name = "tbVoltage";
            this.tbVoltage.UseVisualStyleBackColor = true;
            // 
            // tabCellV
            // 
            resources.ApplyResources(this.tabCellV, "tabCellV");
            this.tabCellV.Name = "tabCellV";
            // 
            // tbIBARVoltage
            // 
            this.tbIBARVoltage.Controls.Add(this.tabIBARVoltage);
            resources.ApplyResources(this.tbIBARVoltage, "tbIBARVoltage");
            this.tbIBARVoltage.Name = "tbIBARVoltage";
            this.tbIBARVoltage.UseVisualStyleBackColor = true;
            // 
            // tabIBARVoltage
            // 
            resources.ApplyResources(this.tabIBARVoltage, "tabIBARVoltage");
            this.tabIBARVoltage.Name = "tabIBARVoltage";
            // 
            // tbIBARResistance
            // 
            this.tbIBARResistance.Controls.Add(this.tabIBARResistance);
            resources.ApplyResources(this.tbIBARResistance, "tbIBARResistance");
            this.tbIBARResistance.Name = "tbIBARResistance";
            this.tbIBARResistance.UseVisualStyleBackColor = true;
            // 
            // tabIBARResistance
            // 
            resources.ApplyResources(this.tabIBARResistance, "tabIBARResistance");
            this.tabIBARResistance.Name = "tabIBARResistance";
            // 
            // tbIBARConductance
            // 
            this.tbIBARConductance.Controls.Add(this.tabIBARConductance);
            resources.ApplyResources(this.tbIBARConductance, "tbIBARConductance");
            this.tbIBARConductance.Name = "tbIBARConductance";
            this.tbIBARConductance.UseVisualStyleBackColor = true;
            // 
            // tabIBARConductance
            // 
            resources.ApplyResources(this.tabIBARConductance, "tabIBARConductance");
            this.tabIBARConductance.Name = "tabIBARConductance";
            // 
            // tbmVoltage
            // 
            this.tbmVoltage.Controls.Add(this.tabCellmV);
            resources.ApplyResources(this.tbmVoltage, "tbmVoltage");
            this.tbmVoltage.Name = "tbmVoltage";
            this.tbmVoltage.UseVisualStyleBackColor = true;
            // 
            // tabCellmV
            // 
            resources.ApplyResources(this.tabCellmV, "tabCellmV");
            this.tabCellmV.Name = "tabCellmV";
            // 
            // tbTemperature
            // 
            this.tbTemperature.Controls.Add(this.tabCellT);
            resources.ApplyResources(this.tbTemperature, "tbTemperature");
            this.tbTemperature.Name = "tbTemperature";
            this.tbTemperature.UseVisualStyleBackColor = true;
            // 
            // tabCellT
            // 
            resources.ApplyResources(this.tabCellT, "tabCellT");
            this.tabCellT.Name = "tabCellT";
            // 
            // tbIBARTemperature
            // 
            this.tbIBARTemperature.Controls.Add(this.tabIBARTemperature);
            resources.ApplyResources(this.tbIBARTemperature, "tbIBARTemperature");
            this.tbIBARTemperature.Name = "tbIBARTemperature";
            this.tbIBARTemperature.UseVisualStyleBackColor = true;
            // 
            // tabIBARTemperature
            // 
            resources.ApplyResources(this.tabIBARTemperature, "tabIBARTemperature");
            this.tabIBARTemperature.Name = "tabIBARTemperature";
            // 
            // tbACTemperature
            // 
            this.tbACTemperature.Controls.Add(this.tabCellATC);
            resources.ApplyResources(this.tbACTemperature, "tbACTemperature");
            this.tbACTemperature.Name = "tbACTemperature";
            this.tbACTemperature.UseVisualStyleBackColor = true;
            // 
            // tabCellATC
            // 
            resources.ApplyResources(this.tabCellATC, "tabCellATC");
            this.tabCellATC.Name = "tabCellATC";
            // 
            // tbDensity
            // 
            this.tbDensity.Controls.Add(this.tabCellDensity);
            resources.ApplyResources(this.tbDensity, "tbDensity");
            this.tbDensity.Name = "tbDensity";
            this.tbDensity.UseVisualStyleBackColor = true;
            // 
            // tabCellDensity
            // 
            resources.ApplyResources(this.tabCellDensity, "tabCellDensity");
            this.tabCellDensity.Name = "tabCellDensity";
            // 
            // bluPanel1
            // 
            resources.ApplyResources(this.bluPanel1, "bluPanel1");
            this.bluPanel1.Name = "bluPanel1";
            // 
            // panelReport
            // 
            resources.ApplyResources(this.panelReport, "panelReport");
            this.panelReport.BackColor =  System.Drawing.SystemColors.ControlLight;
            this.panelReport.BorderStyle =  System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelReport.Controls.Add(this.progressBarX1);
            this.panelReport.Controls.Add(this.lblPanelReport);
            this.panelReport.Name = "panelReport";
            // 
            // progressBarX1
            // 
            // 
            // progressBarX1.BackgroundStyle
            // 
            this.progressBarX1.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.ProgressType =  DevComponents.DotNetBar.eProgressItemType.Marquee;
            // 
            // lblPanelReport
            // 
            resources.ApplyResources(this.lblPanelReport, "lblPanelReport");
            this.lblPanelReport.BackColor =  System.Drawing.SystemColors.ControlLight;
            this.lblPanelReport.ForeColor =  System.Drawing.SystemColors.ControlDarkDark;
            this.lblPanelReport.Name = "lblPanelReport";
            // 
            // pLoadData
            // 
            resources.ApplyResources(this.pLoadData, "pLoadData");
            this.pLoadData.BackColor =  System.Drawing.SystemColors.ControlLight;
            this.pLoadData.BorderStyle =  System.Windows.Forms.BorderStyle.FixedSingle;
            this.pLoadData.Controls.Add(this.pbLoad);
            this.pLoadData.Name = "pLoadData";
            // 
            // pbLoad
            // 
            resources.ApplyResources(this.pbLoad, "pbLoad");
            // 
            // pbLoad.BackgroundStyle
            // 
            this.pbLoad.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
            this.pbLoad.Name = "pbLoad";
            this.pbLoad.TextVisible = true;
            // 
            // pnlDataLoad
            // 
            resources.ApplyResources(this.pnlDataLoad, "pnlDataLoad");
            this.pnlDataLoad.BackColor =  System.Drawing.SystemColors.ControlLight;
            this.pnlDataLoad.BorderStyle =  System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDataLoad.Controls.Add(this.lblDataLoad);
            this.pnlDataLoad.Name = "pnlDataLoad";
            // 
            // lblDataLoad
            // 
            this.lblDataLoad.BackColor =  System.Drawing.SystemColors.ControlLight;
            this.lblDataLoad.Cursor =  System.Windows.Forms.Cursors.AppStarting;
            this.lblDataLoad.ForeColor =  System.Drawing.SystemColors.ControlDarkDark;
            resources.ApplyResources(this.lblDataLoad, "lblDataLoad");
            this.lblDataLoad.Name = "lblDataLoad";
            // 
            // statusStripOffline
            // 
            this.statusStripOffline.ImageScalingSize =  new System.Drawing.Size(20, 20);
            this.statusStripOffline.Items.AddRange(new System.Windows.Forms.ToolStripItem[]  {

            this.tslblDeviceLabel,
            this.tslblDevice,
            this.tslblSNLabel,
            this.tslblSN,
            this.tslblFirmwareVersionLabel,
            this.tslblFirmwareVersion,
            this.tslblSBCVersionLabel,
            this.tslblSBCVersion,
            this.tslblDVBWinLabel,
            this.tslblDVBWin});
            resources.ApplyResources(this.statusStripOffline, "statusStripOffline");
            this.statusStripOffline.Name = "statusStripOffline";
            // 
            // tslblDeviceLabel
            // 
            this.tslblDeviceLabel.BorderSides =  System.Windows.Forms.ToolStripStatusLabelBorderSides.Left |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Top |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.tslblDeviceLabel.Name = "tslblDeviceLabel";
            resources.ApplyResources(this.tslblDeviceLabel, "tslblDeviceLabel");
            // 
            // tslblDevice
            // 
            this.tslblDevice.BorderSides =  System.Windows.Forms.ToolStripStatusLabelBorderSides.Right |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Top |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.tslblDevice.Name = "tslblDevice";
            resources.ApplyResources(this.tslblDevice, "tslblDevice");
            // 
            // tslblSNLabel
            // 
            this.tslblSNLabel.BorderSides =  System.Windows.Forms.ToolStripStatusLabelBorderSides.Left |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Top |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.tslblSNLabel.Name = "tslblSNLabel";
            resources.ApplyResources(this.tslblSNLabel, "tslblSNLabel");
            // 
            // tslblSN
            // 
            this.tslblSN.BorderSides =  System.Windows.Forms.ToolStripStatusLabelBorderSides.Right |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Top |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.tslblSN.Name = "tslblSN";
            resources.ApplyResources(this.tslblSN, "tslblSN");
            // 
            // tslblFirmwareVersionLabel
            // 
            this.tslblFirmwareVersionLabel.BorderSides =  System.Windows.Forms.ToolStripStatusLabelBorderSides.Left |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Top |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.tslblFirmwareVersionLabel.Name = "tslblFirmwareVersionLabel";
            resources.ApplyResources(this.tslblFirmwareVersionLabel, "tslblFirmwareVersionLabel");
            // 
            // tslblFirmwareVersion
            // 
            this.tslblFirmwareVersion.BorderSides =  System.Windows.Forms.ToolStripStatusLabelBorderSides.Right |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Top |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.tslblFirmwareVersion.Name = "tslblFirmwareVersion";
            resources.ApplyResources(this.tslblFirmwareVersion, "tslblFirmwareVersion");
            // 
            // tslblSBCVersionLabel
            // 
            this.tslblSBCVersionLabel.BorderSides =  System.Windows.Forms.ToolStripStatusLabelBorderSides.Left |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Top |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.tslblSBCVersionLabel.Name = "tslblSBCVersionLabel";
            resources.ApplyResources(this.tslblSBCVersionLabel, "tslblSBCVersionLabel");
            // 
            // tslblSBCVersion
            // 
            this.tslblSBCVersion.BorderSides =  System.Windows.Forms.ToolStripStatusLabelBorderSides.Right |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Top |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.tslblSBCVersion.Name = "tslblSBCVersion";
            resources.ApplyResources(this.tslblSBCVersion, "tslblSBCVersion");
            // 
            // tslblDVBWinLabel
            // 
            this.tslblDVBWinLabel.BorderSides =  System.Windows.Forms.ToolStripStatusLabelBorderSides.Left |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Top |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.tslblDVBWinLabel.Name = "tslblDVBWinLabel";
            resources.ApplyResources(this.tslblDVBWinLabel, "tslblDVBWinLabel");
            // 
            // tslblDVBWin
            // 
            this.tslblDVBWin.BorderSides =  System.Windows.Forms.ToolStripStatusLabelBorderSides.Right |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Top |  System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.tslblDVBWin.Name = "tslblDVBWin";
            resources.ApplyResources(this.tslblDVBWin, "tslblDVBWin");
            // 
            // toolStripControl1
            // 
            resources.ApplyResources(this.toolStripControl1, "toolStripControl1");
            this.toolStripControl1.Name = "toolStripControl1";
            // 
            // BATViewer
            // 
            this.AutoScaleMode =  System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.toolStripControl1);
            this.Controls.Add(this.statusStripOnline);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelReport);
            this.Controls.Add(this.pLoadData);
            this.Controls.Add(this.pnlDataLoad);
            this.Controls.Add(this.statusStripOffline);
            this.Name = "BATViewer";
            this.FormClosing +=  new System.Windows.Forms.FormClosingEventHandler(this.BATViewer_FormClosing);
            this.FormClosed +=  new System.Windows.Forms.FormClosedEventHandler(this.BATViewer_FormClosed);
            this.Load +=  new System.EventHandler(this.BATViewer_Load);
            this.Shown +=  new System.EventHandler(this.BATViewer_Shown);
            this.statusStripOnline.ResumeLayout(false);
            this.statusStripOnline.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelTool.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            this.panelBVRBVS.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.flowBLUBtns.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelVTD.ResumeLayout(false);
            this.tbMain.ResumeLayout(false);
            this.tbVoltage.ResumeLayout(false);
            this.tbIBARVoltage.ResumeLayout(false);
            this.tbIBARResistance.ResumeLayout(false);
            this.tbIBARConductance.ResumeLayout(false);
            this.tbmVoltage.ResumeLayout(false);
            this.tbTemperature.ResumeLayout(false);
            this.tbIBARTemperature.ResumeLayout(false);
            this.tbACTemperature.ResumeLayout(false);
            this.tbDensity.ResumeLayout(false);
            this.panelReport.ResumeLayout(false);
            this.pLoadData.ResumeLayout(false);
            this.pnlDataLoad.ResumeLayout(false);
            this.statusStripOffline.ResumeLayout(false);
            this.statusStripOffline.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
