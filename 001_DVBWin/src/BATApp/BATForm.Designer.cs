namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class BATForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BATForm));
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.panelTestSettings = new System.Windows.Forms.Panel();
            this.gbBattery = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblBatteryVoltage = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtStringVoltage = new System.Windows.Forms.TextBox();
            this.lblNomCellVoltage = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cboCellVoltage = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.numNumberOfStrings = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.numNumberOfCells = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.gbLimits = new System.Windows.Forms.GroupBox();
            this.flowLimits = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbStringLimit = new System.Windows.Forms.RadioButton();
            this.rbAutoLimit = new System.Windows.Forms.RadioButton();
            this.rbCustomLimits = new System.Windows.Forms.RadioButton();
            this.tlpLabels = new System.Windows.Forms.TableLayoutPanel();
            this.label21 = new System.Windows.Forms.Label();
            this.cbAlarmLimits = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tlpDischargeTime = new System.Windows.Forms.TableLayoutPanel();
            this.lblDischargeTime = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.numHourEnd = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.numMinuteEnd = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label25 = new System.Windows.Forms.Label();
            this.numSecondEnd = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.numHourAlarm = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label26 = new System.Windows.Forms.Label();
            this.numMinuteAlarm = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label28 = new System.Windows.Forms.Label();
            this.numSecondAlarm = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.tlpStringCapacity = new System.Windows.Forms.TableLayoutPanel();
            this.lblStringCapacity = new System.Windows.Forms.Label();
            this.numStringEndC = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numStringAlarmC = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.tlpStringVoltage = new System.Windows.Forms.TableLayoutPanel();
            this.lblStringVoltage = new System.Windows.Forms.Label();
            this.numStringEndV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numStringAlarmV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numStringMaxV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.tlpCellVoltage = new System.Windows.Forms.TableLayoutPanel();
            this.lblCellVoltage = new System.Windows.Forms.Label();
            this.numCellEndV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numCellAlarmV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numCellMaxV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.tlpCellTemperature = new System.Windows.Forms.TableLayoutPanel();
            this.lblCellTemperature = new System.Windows.Forms.Label();
            this.numMinT = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numWarnT = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numMaxT = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.tlpSpecificGravity = new System.Windows.Forms.TableLayoutPanel();
            this.lblCellDensity = new System.Windows.Forms.Label();
            this.numMinDensity = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numWarnDensity = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numMaxDensity = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.tlpIntercellVoltage = new System.Windows.Forms.TableLayoutPanel();
            this.lblIntercellVoltage = new System.Windows.Forms.Label();
            this.numMinmV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numWarnmV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numMaxmV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.tlpLabels3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblReference = new System.Windows.Forms.Label();
            this.lblWarn = new System.Windows.Forms.Label();
            this.lblFail = new System.Windows.Forms.Label();
            this.tlpInternalResistance = new System.Windows.Forms.TableLayoutPanel();
            this.lblResistance = new System.Windows.Forms.Label();
            this.numResistanceRefValue = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numResistanceWarnValue = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numResistanceFailValue = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.tlpConductance = new System.Windows.Forms.TableLayoutPanel();
            this.lblConductance = new System.Windows.Forms.Label();
            this.numConductanceRefValue = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numConductanceWarn = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numConductanceFail = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNextSettings = new System.Windows.Forms.Button();
            this.flowRight = new System.Windows.Forms.FlowLayoutPanel();
            this.gbMode = new System.Windows.Forms.GroupBox();
            this.flowModes = new System.Windows.Forms.FlowLayoutPanel();
            this.lblDischargeMode = new System.Windows.Forms.Label();
            this.panelDischargeMode = new System.Windows.Forms.Panel();
            this.cbDischargeMode = new System.Windows.Forms.ComboBox();
            this.lblTestMode = new System.Windows.Forms.Label();
            this.panelTestMode = new System.Windows.Forms.Panel();
            this.cbTestMode = new System.Windows.Forms.ComboBox();
            this.lblNumOfDevices = new System.Windows.Forms.Label();
            this.panelNumOfDevices = new System.Windows.Forms.Panel();
            this.numNumberOfDevices = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblTestX = new System.Windows.Forms.Label();
            this.panelTestValue = new System.Windows.Forms.Panel();
            this.numTestCurrent = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.gbCC = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.label46 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cboTypeMode = new System.Windows.Forms.ComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.cbCCrange = new System.Windows.Forms.ComboBox();
            this.label50 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.numCCoffset = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.btnOffsetZero = new System.Windows.Forms.Button();
            this.label52 = new System.Windows.Forms.Label();
            this.gbCellMeasurement = new System.Windows.Forms.GroupBox();
            this.flowCellMeasurement = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlMonitoringMode = new System.Windows.Forms.Panel();
            this.cbMonitoringMode = new System.Windows.Forms.ComboBox();
            this.lblMonitoringMode = new System.Windows.Forms.Label();
            this.panelBVRTestMode = new System.Windows.Forms.Panel();
            this.cbBvrTestMode = new System.Windows.Forms.ComboBox();
            this.lblBvrTestMode = new System.Windows.Forms.Label();
            this.pnlBVRCP = new System.Windows.Forms.Panel();
            this.cbUnitSampleRateBVR = new System.Windows.Forms.ComboBox();
            this.numSampleRateBVR = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label37 = new System.Windows.Forms.Label();
            this.cbCPRangeBVR = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.numCPOffsetBVR = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.btnZeroBVR = new System.Windows.Forms.Button();
            this.panelSampleRate = new System.Windows.Forms.Panel();
            this.lblSampleRate = new System.Windows.Forms.Label();
            this.panelTimeFields = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.numSRs = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label40 = new System.Windows.Forms.Label();
            this.numSRm = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numSRh = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.panelNumberOfModules = new System.Windows.Forms.Panel();
            this.numModuleNum = new DevComponents.Editors.IntegerInput();
            this.lblNumberOfModules = new System.Windows.Forms.Label();
            this.panelModuleAdress = new System.Windows.Forms.Panel();
            this.lblModulAdd = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.cbTempBVS = new System.Windows.Forms.CheckBox();
            this.cbBVSStringCurrent = new System.Windows.Forms.CheckBox();
            this.pnlBVSCP = new System.Windows.Forms.Panel();
            this.label51 = new System.Windows.Forms.Label();
            this.cbCPRangeBVS = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.numCPOffsetBVS = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.btnZeroBVS = new System.Windows.Forms.Button();
            this.cbBVSStringVoltage = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.label24 = new System.Windows.Forms.Label();
            this.panelTestInfo = new System.Windows.Forms.Panel();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.gbTestData = new System.Windows.Forms.GroupBox();
            this.txtManufacturer = new System.Windows.Forms.TextBox();
            this.tbNominalCellCapacity = new System.Windows.Forms.TextBox();
            this.lblManufacurer = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.tbManufacturingDate = new System.Windows.Forms.TextBox();
            this.tbBatteryCode = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.tbBatteryName = new System.Windows.Forms.TextBox();
            this.tbCommisioningDate = new System.Windows.Forms.TextBox();
            this.txtBatterySerialNumber = new System.Windows.Forms.TextBox();
            this.lblBatterySerialNumber = new System.Windows.Forms.Label();
            this.lblNominalCellCapacity = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.txtType = new System.Windows.Forms.TextBox();
            this.txtModel = new System.Windows.Forms.TextBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.gbLocationData = new System.Windows.Forms.GroupBox();
            this.cbPressure = new System.Windows.Forms.CheckBox();
            this.cbHumidity = new System.Windows.Forms.CheckBox();
            this.cbAmbTemp = new System.Windows.Forms.CheckBox();
            this.numPressure = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numHumidity = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numAmbient = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtStationName = new System.Windows.Forms.TextBox();
            this.lblStationName = new System.Windows.Forms.Label();
            this.btnNextInfo = new System.Windows.Forms.Button();
            this.flowOperatorTest = new System.Windows.Forms.FlowLayoutPanel();
            this.cbOperatorData = new System.Windows.Forms.CheckBox();
            this.gbOperatorData = new System.Windows.Forms.GroupBox();
            this.tbSupervisorName = new System.Windows.Forms.TextBox();
            this.tbOperatorsName = new System.Windows.Forms.TextBox();
            this.tbPhoneNumber = new System.Windows.Forms.TextBox();
            this.tbWebPage = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbCompanyName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblOperater = new System.Windows.Forms.Label();
            this.cbTestEquipment = new System.Windows.Forms.CheckBox();
            this.gbTestEquipment = new System.Windows.Forms.GroupBox();
            this.tbSN5 = new System.Windows.Forms.TextBox();
            this.tbSN4 = new System.Windows.Forms.TextBox();
            this.tbSN3 = new System.Windows.Forms.TextBox();
            this.tbSN2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tbDevice5 = new System.Windows.Forms.TextBox();
            this.tbDevice2 = new System.Windows.Forms.TextBox();
            this.tbDevice3 = new System.Windows.Forms.TextBox();
            this.tbDevice4 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbSN1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbDevice1 = new System.Windows.Forms.TextBox();
            this.lblDevice1 = new System.Windows.Forms.Label();
            this.gbDatabaseBVR = new System.Windows.Forms.GroupBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnNewBattery = new System.Windows.Forms.Button();
            this.lblDatabaseBVR = new System.Windows.Forms.Label();
            this.cbBattery = new System.Windows.Forms.ComboBox();
            this.status = new System.Windows.Forms.StatusStrip();
            this.lblStatusDeviceTxt = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatusDevice = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatusFWTxt = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatusFW = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatusStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.eventLog1 = new System.Diagnostics.EventLog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.gbMain.SuspendLayout();
            this.panelTestSettings.SuspendLayout();
            this.gbBattery.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfStrings)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfCells)).BeginInit();
            this.gbLimits.SuspendLayout();
            this.flowLimits.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tlpLabels.SuspendLayout();
            this.tlpDischargeTime.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHourEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinuteEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSecondEnd)).BeginInit();
            this.flowLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHourAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinuteAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSecondAlarm)).BeginInit();
            this.tlpStringCapacity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStringEndC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStringAlarmC)).BeginInit();
            this.tlpStringVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStringEndV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStringAlarmV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStringMaxV)).BeginInit();
            this.tlpCellVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCellEndV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellAlarmV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellMaxV)).BeginInit();
            this.tlpCellTemperature.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWarnT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxT)).BeginInit();
            this.tlpSpecificGravity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWarnDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDensity)).BeginInit();
            this.tlpIntercellVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinmV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWarnmV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxmV)).BeginInit();
            this.tlpLabels3.SuspendLayout();
            this.tlpInternalResistance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numResistanceRefValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numResistanceWarnValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numResistanceFailValue)).BeginInit();
            this.tlpConductance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConductanceRefValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConductanceWarn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConductanceFail)).BeginInit();
            this.flowRight.SuspendLayout();
            this.gbMode.SuspendLayout();
            this.flowModes.SuspendLayout();
            this.panelDischargeMode.SuspendLayout();
            this.panelTestMode.SuspendLayout();
            this.panelNumOfDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfDevices)).BeginInit();
            this.panelTestValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTestCurrent)).BeginInit();
            this.gbCC.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCCoffset)).BeginInit();
            this.gbCellMeasurement.SuspendLayout();
            this.flowCellMeasurement.SuspendLayout();
            this.pnlMonitoringMode.SuspendLayout();
            this.panelBVRTestMode.SuspendLayout();
            this.pnlBVRCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleRateBVR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCPOffsetBVR)).BeginInit();
            this.panelSampleRate.SuspendLayout();
            this.panelTimeFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSRs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSRm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSRh)).BeginInit();
            this.panelNumberOfModules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModuleNum)).BeginInit();
            this.panelModuleAdress.SuspendLayout();
            this.pnlBVSCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCPOffsetBVS)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelTestInfo.SuspendLayout();
            this.gbTestData.SuspendLayout();
            this.gbLocationData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHumidity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAmbient)).BeginInit();
            this.flowOperatorTest.SuspendLayout();
            this.gbOperatorData.SuspendLayout();
            this.gbTestEquipment.SuspendLayout();
            this.gbDatabaseBVR.SuspendLayout();
            this.status.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
            this.SuspendLayout();
            
            // gbMain
            this.gbMain.Controls.Add( this.panelTestSettings );
            this.gbMain.Controls.Add( this.panelTestInfo );
            resources.ApplyResources( this.gbMain, "gbMain" );
            this.gbMain.Name = "gbMain";
            this.gbMain.TabStop = false;
            
            // panelTestSettings
            this.panelTestSettings.Controls.Add( this.gbBattery );
            this.panelTestSettings.Controls.Add( this.gbLimits );
            this.panelTestSettings.Controls.Add( this.btnBack );
            this.panelTestSettings.Controls.Add( this.btnNextSettings );
            this.panelTestSettings.Controls.Add( this.flowRight );
            this.panelTestSettings.Controls.Add( this.panel1 );
            resources.ApplyResources( this.panelTestSettings, "panelTestSettings" );
            this.panelTestSettings.Name = "panelTestSettings";

            // gbBattery
            this.gbBattery.Controls.Add( this.flowLayoutPanel4 );
            resources.ApplyResources( this.gbBattery, "gbBattery" );
            this.gbBattery.Name = "gbBattery";
            this.gbBattery.TabStop = false;
            
            // flowLayoutPanel4
            this.flowLayoutPanel4.Controls.Add( this.lblBatteryVoltage );
            this.flowLayoutPanel4.Controls.Add( this.panel4 );
            this.flowLayoutPanel4.Controls.Add( this.lblNomCellVoltage );
            this.flowLayoutPanel4.Controls.Add( this.panel5 );
            this.flowLayoutPanel4.Controls.Add( this.label18 );
            this.flowLayoutPanel4.Controls.Add( this.panel2 );
            this.flowLayoutPanel4.Controls.Add( this.label17 );
            this.flowLayoutPanel4.Controls.Add( this.panel3 );
            resources.ApplyResources( this.flowLayoutPanel4, "flowLayoutPanel4" );
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            
            // lblBatteryVoltage
            resources.ApplyResources( this.lblBatteryVoltage, "lblBatteryVoltage" );
            this.lblBatteryVoltage.Name = "lblBatteryVoltage";
            
            // panel4
            this.panel4.Controls.Add( this.txtStringVoltage );
            resources.ApplyResources( this.panel4, "panel4" );
            this.panel4.Name = "panel4";
            
            // txtStringVoltage
            this.txtStringVoltage.BackColor = System.Drawing.Color.LightGray;
            this.txtStringVoltage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStringVoltage.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources( this.txtStringVoltage, "txtStringVoltage" );
            this.txtStringVoltage.Name = "txtStringVoltage";
            this.txtStringVoltage.ReadOnly = true;
            this.txtStringVoltage.TabStop = false;
            this.txtStringVoltage.TextChanged += new System.EventHandler( this.txtStringVoltage_TextChanged );
            
            // lblNomCellVoltage
            resources.ApplyResources( this.lblNomCellVoltage, "lblNomCellVoltage" );
            this.lblNomCellVoltage.Name = "lblNomCellVoltage";
            
            // panel5
            this.panel5.Controls.Add( this.cboCellVoltage );
            resources.ApplyResources( this.panel5, "panel5" );
            this.panel5.Name = "panel5";
            
            // cboCellVoltage
            resources.ApplyResources( this.cboCellVoltage, "cboCellVoltage" );
            this.cboCellVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCellVoltage.FormatString = "N1";
            this.cboCellVoltage.FormattingEnabled = true;
            this.cboCellVoltage.Items.AddRange( new object[] {
            resources.GetString( "cboCellVoltage.Items" ),
            resources.GetString( "cboCellVoltage.Items1" ),
            resources.GetString( "cboCellVoltage.Items2" ),
            resources.GetString( "cboCellVoltage.Items3" ),
            resources.GetString( "cboCellVoltage.Items4" )} );
            this.cboCellVoltage.Name = "cboCellVoltage";
            this.cboCellVoltage.SelectedIndexChanged += new System.EventHandler( this.cboCellVoltage_SelectedIndexChanged );
            
            // label18
            resources.ApplyResources( this.label18, "label18" );
            this.label18.Name = "label18";
            
            // panel2
            this.panel2.Controls.Add( this.numNumberOfStrings );
            resources.ApplyResources( this.panel2, "panel2" );
            this.panel2.Name = "panel2";
            
            // numNumberOfStrings
            resources.ApplyResources( this.numNumberOfStrings, "numNumberOfStrings" );
            this.numNumberOfStrings.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numNumberOfStrings.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numNumberOfStrings) ).Name = "numNumberOfStrings";
            this.numNumberOfStrings.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numNumberOfStrings.Range = new NationalInstruments.UI.Range( 1D, 200D );
            this.numNumberOfStrings.Value = 1D;
            
            // label17
            resources.ApplyResources( this.label17, "label17" );
            this.label17.Name = "label17";
            
            // panel3
            this.panel3.Controls.Add( this.numNumberOfCells );
            resources.ApplyResources( this.panel3, "panel3" );
            this.panel3.Name = "panel3";
            
            // numNumberOfCells
            resources.ApplyResources( this.numNumberOfCells, "numNumberOfCells" );
            this.numNumberOfCells.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numNumberOfCells.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numNumberOfCells) ).Name = "numNumberOfCells";
            this.numNumberOfCells.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numNumberOfCells.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            this.numNumberOfCells.ValueChanged += new System.EventHandler( this.numNumberOfCells_ValueChanged );
            
            // gbLimits
            this.gbLimits.Controls.Add( this.flowLimits );
            resources.ApplyResources( this.gbLimits, "gbLimits" );
            this.gbLimits.Name = "gbLimits";
            this.gbLimits.TabStop = false;
            
            // flowLimits
            this.flowLimits.Controls.Add( this.flowLayoutPanel1 );
            this.flowLimits.Controls.Add( this.tlpLabels );
            this.flowLimits.Controls.Add( this.tlpDischargeTime );
            this.flowLimits.Controls.Add( this.tlpStringCapacity );
            this.flowLimits.Controls.Add( this.tlpStringVoltage );
            this.flowLimits.Controls.Add( this.tlpCellVoltage );
            this.flowLimits.Controls.Add( this.tlpCellTemperature );
            this.flowLimits.Controls.Add( this.tlpSpecificGravity );
            this.flowLimits.Controls.Add( this.tlpIntercellVoltage );
            this.flowLimits.Controls.Add( this.tlpLabels3 );
            this.flowLimits.Controls.Add( this.tlpInternalResistance );
            this.flowLimits.Controls.Add( this.tlpConductance );
            resources.ApplyResources( this.flowLimits, "flowLimits" );
            this.flowLimits.Name = "flowLimits";
            this.flowLimits.SizeChanged += new System.EventHandler( this.flowLimits_SizeChanged_1 );
            this.flowLimits.Paint += new System.Windows.Forms.PaintEventHandler( this.flowLimits_Paint );
            
            // flowLayoutPanel1
            this.flowLayoutPanel1.Controls.Add( this.rbStringLimit );
            this.flowLayoutPanel1.Controls.Add( this.rbAutoLimit );
            this.flowLayoutPanel1.Controls.Add( this.rbCustomLimits );
            resources.ApplyResources( this.flowLayoutPanel1, "flowLayoutPanel1" );
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            
            // rbStringLimit
            this.rbStringLimit.Checked = true;
            resources.ApplyResources( this.rbStringLimit, "rbStringLimit" );
            this.rbStringLimit.Name = "rbStringLimit";
            this.rbStringLimit.TabStop = true;
            this.rbStringLimit.UseVisualStyleBackColor = true;
            this.rbStringLimit.CheckedChanged += new System.EventHandler( this.rbStringLimit_CheckedChanged );
            
            // rbAutoLimit
            resources.ApplyResources( this.rbAutoLimit, "rbAutoLimit" );
            this.rbAutoLimit.Name = "rbAutoLimit";
            this.rbAutoLimit.UseVisualStyleBackColor = true;
            this.rbAutoLimit.CheckedChanged += new System.EventHandler( this.rbAutoLimit_CheckedChanged );
            
            // rbCustomLimits
            resources.ApplyResources( this.rbCustomLimits, "rbCustomLimits" );
            this.rbCustomLimits.Name = "rbCustomLimits";
            this.rbCustomLimits.UseVisualStyleBackColor = true;
            this.rbCustomLimits.CheckedChanged += new System.EventHandler( this.rbCustomLimits_CheckedChanged );
            this.rbCustomLimits.Click += new System.EventHandler( this.rbCustomLimits_Click );
            
            // tlpLabels
            resources.ApplyResources( this.tlpLabels, "tlpLabels" );
            this.tlpLabels.Controls.Add( this.label21, 0, 0 );
            this.tlpLabels.Controls.Add( this.cbAlarmLimits, 1, 0 );
            this.tlpLabels.Controls.Add( this.label31, 2, 0 );
            this.tlpLabels.Name = "tlpLabels";
            
            // label21
            resources.ApplyResources( this.label21, "label21" );
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label21.Name = "label21";
            
            // cbAlarmLimits
            resources.ApplyResources( this.cbAlarmLimits, "cbAlarmLimits" );
            this.errorProvider1.SetIconAlignment( this.cbAlarmLimits, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject( "cbAlarmLimits.IconAlignment" ))) );
            this.cbAlarmLimits.Name = "cbAlarmLimits";
            this.cbAlarmLimits.UseVisualStyleBackColor = true;
            this.cbAlarmLimits.CheckedChanged += new System.EventHandler( this.chkBoxAlarmLimits_CheckedChanged );
            
            // label31
            resources.ApplyResources( this.label31, "label31" );
            this.label31.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label31.Name = "label31";
            
            // tlpDischargeTime
            resources.ApplyResources( this.tlpDischargeTime, "tlpDischargeTime" );
            this.tlpDischargeTime.Controls.Add( this.lblDischargeTime, 0, 0 );
            this.tlpDischargeTime.Controls.Add( this.flowLayoutPanel3, 0, 1 );
            this.tlpDischargeTime.Controls.Add( this.flowLayoutPanel7, 1, 1 );
            this.tlpDischargeTime.Name = "tlpDischargeTime";
            
            // lblDischargeTime
            resources.ApplyResources( this.lblDischargeTime, "lblDischargeTime" );
            this.tlpDischargeTime.SetColumnSpan( this.lblDischargeTime, 3 );
            this.lblDischargeTime.Name = "lblDischargeTime";
            
            // flowLayoutPanel3
            this.flowLayoutPanel3.Controls.Add( this.numHourEnd );
            this.flowLayoutPanel3.Controls.Add( this.label10 );
            this.flowLayoutPanel3.Controls.Add( this.numMinuteEnd );
            this.flowLayoutPanel3.Controls.Add( this.label25 );
            this.flowLayoutPanel3.Controls.Add( this.numSecondEnd );
            resources.ApplyResources( this.flowLayoutPanel3, "flowLayoutPanel3" );
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            
            // numHourEnd
            resources.ApplyResources( this.numHourEnd, "numHourEnd" );
            this.numHourEnd.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numHourEnd.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numHourEnd) ).Name = "numHourEnd";
            this.numHourEnd.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numHourEnd.Range = new NationalInstruments.UI.Range( 0D, 23D );
            this.numHourEnd.ValueChanged += new System.EventHandler( this.numHourEnd_ValueChanged );
            this.numHourEnd.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numHourEnd_BeforeChangeValue );
            
            // label10
            resources.ApplyResources( this.label10, "label10" );
            this.label10.Name = "label10";
            
            // numMinuteEnd
            resources.ApplyResources( this.numMinuteEnd, "numMinuteEnd" );
            this.numMinuteEnd.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numMinuteEnd.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numMinuteEnd) ).Name = "numMinuteEnd";
            this.numMinuteEnd.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numMinuteEnd.Range = new NationalInstruments.UI.Range( 0D, 59D );
            this.numMinuteEnd.Value = 1D;
            this.numMinuteEnd.ValueChanged += new System.EventHandler( this.numMinuteEnd_ValueChanged );
            this.numMinuteEnd.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numMinuteEnd_BeforeChangeValue );
            
            // label25
            resources.ApplyResources( this.label25, "label25" );
            this.label25.Name = "label25";
            
            // numSecondEnd
            resources.ApplyResources( this.numSecondEnd, "numSecondEnd" );
            this.numSecondEnd.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numSecondEnd.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numSecondEnd) ).Name = "numSecondEnd";
            this.numSecondEnd.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numSecondEnd.Range = new NationalInstruments.UI.Range( 0D, 59D );
            this.numSecondEnd.Value = 1D;
            this.numSecondEnd.ValueChanged += new System.EventHandler( this.numSecondEnd_ValueChanged );
            this.numSecondEnd.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numSecondEnd_BeforeChangeValue );
            
            // flowLayoutPanel7
            this.flowLayoutPanel7.Controls.Add( this.numHourAlarm );
            this.flowLayoutPanel7.Controls.Add( this.label26 );
            this.flowLayoutPanel7.Controls.Add( this.numMinuteAlarm );
            this.flowLayoutPanel7.Controls.Add( this.label28 );
            this.flowLayoutPanel7.Controls.Add( this.numSecondAlarm );
            resources.ApplyResources( this.flowLayoutPanel7, "flowLayoutPanel7" );
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            
            // numHourAlarm
            resources.ApplyResources( this.numHourAlarm, "numHourAlarm" );
            this.numHourAlarm.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numHourAlarm.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numHourAlarm) ).Name = "numHourAlarm";
            this.numHourAlarm.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numHourAlarm.Range = new NationalInstruments.UI.Range( 0D, 23D );
            this.numHourAlarm.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numHourAlarm_BeforeChangeValue );
            
            // label26
            resources.ApplyResources( this.label26, "label26" );
            this.label26.Name = "label26";
            
            // numMinuteAlarm
            resources.ApplyResources( this.numMinuteAlarm, "numMinuteAlarm" );
            this.numMinuteAlarm.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numMinuteAlarm.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numMinuteAlarm) ).Name = "numMinuteAlarm";
            this.numMinuteAlarm.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numMinuteAlarm.Range = new NationalInstruments.UI.Range( 0D, 59D );
            this.numMinuteAlarm.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numMinuteAlarm_BeforeChangeValue );
            
            // label28
            resources.ApplyResources( this.label28, "label28" );
            this.label28.Name = "label28";
            
            // numSecondAlarm
            resources.ApplyResources( this.numSecondAlarm, "numSecondAlarm" );
            this.numSecondAlarm.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numSecondAlarm.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numSecondAlarm) ).Name = "numSecondAlarm";
            this.numSecondAlarm.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numSecondAlarm.Range = new NationalInstruments.UI.Range( 0D, 59D );
            this.numSecondAlarm.Value = 1D;
            this.numSecondAlarm.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numSecondAlarm_BeforeChangeValue );
            
            // tlpStringCapacity
            resources.ApplyResources( this.tlpStringCapacity, "tlpStringCapacity" );
            this.tlpStringCapacity.Controls.Add( this.lblStringCapacity, 0, 0 );
            this.tlpStringCapacity.Controls.Add( this.numStringEndC, 0, 1 );
            this.tlpStringCapacity.Controls.Add( this.numStringAlarmC, 1, 1 );
            this.tlpStringCapacity.Name = "tlpStringCapacity";
            
            // lblStringCapacity
            resources.ApplyResources( this.lblStringCapacity, "lblStringCapacity" );
            this.tlpStringCapacity.SetColumnSpan( this.lblStringCapacity, 3 );
            this.lblStringCapacity.Name = "lblStringCapacity";
            
            // numStringEndC
            resources.ApplyResources( this.numStringEndC, "numStringEndC" );
            this.numStringEndC.CoercionInterval = 0.01;
            this.numStringEndC.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numStringEndC.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numStringEndC) ).Name = "numStringEndC";
            this.numStringEndC.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numStringEndC.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numStringEndC.Value = 1D;
            this.numStringEndC.ValueChanged += new System.EventHandler( this.numStringEndC_ValueChanged );
            
            // numStringAlarmC
            resources.ApplyResources( this.numStringAlarmC, "numStringAlarmC" );
            this.numStringAlarmC.CoercionInterval = 0.01;
            this.numStringAlarmC.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numStringAlarmC.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numStringAlarmC) ).Name = "numStringAlarmC";
            this.numStringAlarmC.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numStringAlarmC.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            
            // tlpStringVoltage
            resources.ApplyResources( this.tlpStringVoltage, "tlpStringVoltage" );
            this.tlpStringVoltage.Controls.Add( this.lblStringVoltage, 0, 0 );
            this.tlpStringVoltage.Controls.Add( this.numStringEndV, 0, 1 );
            this.tlpStringVoltage.Controls.Add( this.numStringAlarmV, 1, 1 );
            this.tlpStringVoltage.Controls.Add( this.numStringMaxV, 2, 1 );
            this.tlpStringVoltage.Name = "tlpStringVoltage";
            
            // lblStringVoltage
            resources.ApplyResources( this.lblStringVoltage, "lblStringVoltage" );
            this.tlpStringVoltage.SetColumnSpan( this.lblStringVoltage, 3 );
            this.lblStringVoltage.Name = "lblStringVoltage";
            
            // numStringEndV
            resources.ApplyResources( this.numStringEndV, "numStringEndV" );
            this.numStringEndV.CoercionInterval = 0.01;
            this.numStringEndV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numStringEndV.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numStringEndV) ).Name = "numStringEndV";
            this.numStringEndV.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numStringEndV.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            this.numStringEndV.ValueChanged += new System.EventHandler( this.numStringEndV_ValueChanged );
            this.numStringEndV.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler( this.numStringEndV_AfterChangeValue );
            
            // numStringAlarmV
            resources.ApplyResources( this.numStringAlarmV, "numStringAlarmV" );
            this.numStringAlarmV.CoercionInterval = 0.01;
            this.numStringAlarmV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numStringAlarmV.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numStringAlarmV) ).Name = "numStringAlarmV";
            this.numStringAlarmV.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numStringAlarmV.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            this.numStringAlarmV.ValueChanged += new System.EventHandler( this.numStringAlarmV_ValueChanged );
            this.numStringAlarmV.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numStringAlarmV_BeforeChangeValue );
            this.numStringAlarmV.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler( this.numStringAlarmV_AfterChangeValue );
            
            // numStringMaxV
            resources.ApplyResources( this.numStringMaxV, "numStringMaxV" );
            this.numStringMaxV.CoercionInterval = 0.01;
            this.numStringMaxV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numStringMaxV.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numStringMaxV) ).Name = "numStringMaxV";
            this.numStringMaxV.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numStringMaxV.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            this.numStringMaxV.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numStringMaxV_BeforeChangeValue );
            this.numStringMaxV.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler( this.numStringMaxV_AfterChangeValue );
            
            // tlpCellVoltage
            resources.ApplyResources( this.tlpCellVoltage, "tlpCellVoltage" );
            this.tlpCellVoltage.Controls.Add( this.lblCellVoltage, 0, 0 );
            this.tlpCellVoltage.Controls.Add( this.numCellEndV, 0, 1 );
            this.tlpCellVoltage.Controls.Add( this.numCellAlarmV, 1, 1 );
            this.tlpCellVoltage.Controls.Add( this.numCellMaxV, 2, 1 );
            this.tlpCellVoltage.Name = "tlpCellVoltage";
            
            // lblCellVoltage
            resources.ApplyResources( this.lblCellVoltage, "lblCellVoltage" );
            this.tlpCellVoltage.SetColumnSpan( this.lblCellVoltage, 3 );
            this.lblCellVoltage.Name = "lblCellVoltage";
            
            // numCellEndV
            resources.ApplyResources( this.numCellEndV, "numCellEndV" );
            this.numCellEndV.CoercionInterval = 0.01;
            this.numCellEndV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numCellEndV.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numCellEndV) ).Name = "numCellEndV";
            this.numCellEndV.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numCellEndV.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numCellEndV.Value = 0.01D;
            this.numCellEndV.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler( this.numCellEndV_AfterChangeValue );
            
            // numCellAlarmV
            resources.ApplyResources( this.numCellAlarmV, "numCellAlarmV" );
            this.numCellAlarmV.CoercionInterval = 0.01;
            this.numCellAlarmV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numCellAlarmV.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numCellAlarmV) ).Name = "numCellAlarmV";
            this.numCellAlarmV.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numCellAlarmV.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numCellAlarmV.Value = 0.01D;
            this.numCellAlarmV.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numCellAlarmV_BeforeChangeValue );
            this.numCellAlarmV.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler( this.numCellAlarmV_AfterChangeValue );
            
            // numCellMaxV
            resources.ApplyResources( this.numCellMaxV, "numCellMaxV" );
            this.numCellMaxV.CoercionInterval = 0.01;
            this.numCellMaxV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numCellMaxV.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numCellMaxV) ).Name = "numCellMaxV";
            this.numCellMaxV.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numCellMaxV.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numCellMaxV.Value = 0.01D;
            this.numCellMaxV.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numCellMaxV_BeforeChangeValue );
            this.numCellMaxV.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler( this.numCellMaxV_AfterChangeValue );
            
            // tlpCellTemperature
            resources.ApplyResources( this.tlpCellTemperature, "tlpCellTemperature" );
            this.tlpCellTemperature.Controls.Add( this.lblCellTemperature, 0, 0 );
            this.tlpCellTemperature.Controls.Add( this.numMinT, 0, 1 );
            this.tlpCellTemperature.Controls.Add( this.numWarnT, 1, 1 );
            this.tlpCellTemperature.Controls.Add( this.numMaxT, 2, 1 );
            this.tlpCellTemperature.Name = "tlpCellTemperature";
            
            // lblCellTemperature
            resources.ApplyResources( this.lblCellTemperature, "lblCellTemperature" );
            this.tlpCellTemperature.SetColumnSpan( this.lblCellTemperature, 3 );
            this.lblCellTemperature.Name = "lblCellTemperature";
            
            // numMinT
            resources.ApplyResources( this.numMinT, "numMinT" );
            this.numMinT.CoercionInterval = 0.1D;
            this.numMinT.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numMinT) ).Name = "numMinT";
            this.numMinT.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numMinT.Range = new NationalInstruments.UI.Range( 0.1D, double.PositiveInfinity );
            this.numMinT.Value = 0.1D;
            this.numMinT.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler( this.numMinT_AfterChangeValue );
            
            // numWarnT
            resources.ApplyResources( this.numWarnT, "numWarnT" );
            this.numWarnT.CoercionInterval = 0.1D;
            this.numWarnT.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numWarnT) ).Name = "numWarnT";
            this.numWarnT.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numWarnT.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numWarnT.Value = 0.01D;
            this.numWarnT.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numWarnT_BeforeChangeValue );
            this.numWarnT.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler( this.numWarnT_AfterChangeValue );
            
            // numMaxT
            resources.ApplyResources( this.numMaxT, "numMaxT" );
            this.numMaxT.CoercionInterval = 0.1D;
            this.numMaxT.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numMaxT) ).Name = "numMaxT";
            this.numMaxT.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numMaxT.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numMaxT.Value = 0.01D;
            this.numMaxT.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler( this.numMaxT_BeforeChangeValue );
            
            // tlpSpecificGravity
            resources.ApplyResources( this.tlpSpecificGravity, "tlpSpecificGravity" );
            this.tlpSpecificGravity.Controls.Add( this.lblCellDensity, 0, 0 );
            this.tlpSpecificGravity.Controls.Add( this.numMinDensity, 0, 1 );
            this.tlpSpecificGravity.Controls.Add( this.numWarnDensity, 1, 1 );
            this.tlpSpecificGravity.Controls.Add( this.numMaxDensity, 2, 1 );
            this.tlpSpecificGravity.Name = "tlpSpecificGravity";
            
            // lblCellDensity
            resources.ApplyResources( this.lblCellDensity, "lblCellDensity" );
            this.tlpSpecificGravity.SetColumnSpan( this.lblCellDensity, 3 );
            this.lblCellDensity.Name = "lblCellDensity";
            
            // numMinDensity
            resources.ApplyResources( this.numMinDensity, "numMinDensity" );
            this.numMinDensity.CoercionInterval = 0.01;
            this.numMinDensity.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 3 );
            this.numMinDensity.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numMinDensity) ).Name = "numMinDensity";
            this.numMinDensity.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numMinDensity.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numMinDensity.Value = 1.2D;
            
            // numWarnDensity
            resources.ApplyResources( this.numWarnDensity, "numWarnDensity" );
            this.numWarnDensity.CoercionInterval = 0.01;
            this.numWarnDensity.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 3 );
            this.numWarnDensity.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numWarnDensity) ).Name = "numWarnDensity";
            this.numWarnDensity.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numWarnDensity.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numWarnDensity.Value = 1.21D;
            
            // numMaxDensity
            resources.ApplyResources( this.numMaxDensity, "numMaxDensity" );
            this.numMaxDensity.CoercionInterval = 0.01;
            this.numMaxDensity.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 3 );
            this.numMaxDensity.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numMaxDensity) ).Name = "numMaxDensity";
            this.numMaxDensity.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numMaxDensity.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numMaxDensity.Value = 1.3D;
            
            // tlpIntercellVoltage
            resources.ApplyResources( this.tlpIntercellVoltage, "tlpIntercellVoltage" );
            this.tlpIntercellVoltage.Controls.Add( this.lblIntercellVoltage, 0, 0 );
            this.tlpIntercellVoltage.Controls.Add( this.numMinmV, 0, 1 );
            this.tlpIntercellVoltage.Controls.Add( this.numWarnmV, 1, 1 );
            this.tlpIntercellVoltage.Controls.Add( this.numMaxmV, 2, 1 );
            this.tlpIntercellVoltage.Name = "tlpIntercellVoltage";
            
            // lblIntercellVoltage
            resources.ApplyResources( this.lblIntercellVoltage, "lblIntercellVoltage" );
            this.tlpIntercellVoltage.SetColumnSpan( this.lblIntercellVoltage, 3 );
            this.lblIntercellVoltage.Name = "lblIntercellVoltage";
            
            // numMinmV
            resources.ApplyResources( this.numMinmV, "numMinmV" );
            this.numMinmV.CoercionInterval = 0.01;
            this.numMinmV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numMinmV.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numMinmV) ).Name = "numMinmV";
            this.numMinmV.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numMinmV.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numMinmV.Value = 0.01D;
            
            // numWarnmV
            resources.ApplyResources( this.numWarnmV, "numWarnmV" );
            this.numWarnmV.CoercionInterval = 0.01;
            this.numWarnmV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numWarnmV.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numWarnmV) ).Name = "numWarnmV";
            this.numWarnmV.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numWarnmV.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numWarnmV.Value = 0.01D;
            
            // numMaxmV
            resources.ApplyResources( this.numMaxmV, "numMaxmV" );
            this.numMaxmV.CoercionInterval = 0.01;
            this.numMaxmV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numMaxmV.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numMaxmV) ).Name = "numMaxmV";
            this.numMaxmV.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numMaxmV.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numMaxmV.Value = 0.01D;
            
            // tlpLabels3
            resources.ApplyResources( this.tlpLabels3, "tlpLabels3" );
            this.tlpLabels3.Controls.Add( this.lblReference, 0, 0 );
            this.tlpLabels3.Controls.Add( this.lblWarn, 1, 0 );
            this.tlpLabels3.Controls.Add( this.lblFail, 2, 0 );
            this.tlpLabels3.Name = "tlpLabels3";
            
            // lblReference
            resources.ApplyResources( this.lblReference, "lblReference" );
            this.lblReference.BackColor = System.Drawing.SystemColors.Control;
            this.lblReference.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblReference.Name = "lblReference";
            
            // lblWarn
            resources.ApplyResources( this.lblWarn, "lblWarn" );
            this.lblWarn.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblWarn.Name = "lblWarn";
            
            // lblFail
            resources.ApplyResources( this.lblFail, "lblFail" );
            this.lblFail.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblFail.Name = "lblFail";
            
            // tlpInternalResistance
            resources.ApplyResources( this.tlpInternalResistance, "tlpInternalResistance" );
            this.tlpInternalResistance.Controls.Add( this.lblResistance, 0, 0 );
            this.tlpInternalResistance.Controls.Add( this.numResistanceRefValue, 0, 1 );
            this.tlpInternalResistance.Controls.Add( this.numResistanceWarnValue, 1, 1 );
            this.tlpInternalResistance.Controls.Add( this.numResistanceFailValue, 2, 1 );
            this.tlpInternalResistance.Name = "tlpInternalResistance";
            this.tlpInternalResistance.SetColumnSpan( this.lblResistance, 3 );
            
            // lblResistance
            resources.ApplyResources( this.lblResistance, "lblResistance" );
            this.lblResistance.Name = "lblResistance";
            
            // numResistanceRefValue
            resources.ApplyResources( this.numResistanceRefValue, "numResistanceRefValue" );
            this.numResistanceRefValue.CoercionInterval = 0.01;
            this.numResistanceRefValue.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numResistanceRefValue.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numResistanceRefValue) ).Name = "numResistanceRefValue";
            this.numResistanceRefValue.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numResistanceRefValue.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numResistanceRefValue.Value = 10D;
            
            // numResistanceWarnValue
            resources.ApplyResources( this.numResistanceWarnValue, "numResistanceWarnValue" );
            this.numResistanceWarnValue.CoercionInterval = 0.01;
            this.numResistanceWarnValue.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numResistanceWarnValue.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numResistanceWarnValue) ).Name = "numResistanceWarnValue";
            this.numResistanceWarnValue.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numResistanceWarnValue.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numResistanceWarnValue.Value = 15D;
            
            // numResistanceFailValue
            resources.ApplyResources( this.numResistanceFailValue, "numResistanceFailValue" );
            this.numResistanceFailValue.CoercionInterval = 0.01;
            this.numResistanceFailValue.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numResistanceFailValue.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numResistanceFailValue) ).Name = "numResistanceFailValue";
            this.numResistanceFailValue.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numResistanceFailValue.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numResistanceFailValue.Value = 30D;
            
            // tlpConductance
            resources.ApplyResources( this.tlpConductance, "tlpConductance" );
            this.tlpConductance.Controls.Add( this.lblConductance, 0, 0 );
            this.tlpConductance.Controls.Add( this.numConductanceRefValue, 0, 1 );
            this.tlpConductance.Controls.Add( this.numConductanceWarn, 1, 1 );
            this.tlpConductance.Controls.Add( this.numConductanceFail, 2, 1 );
            this.tlpConductance.Name = "tlpConductance";
            this.tlpConductance.SetColumnSpan( this.lblConductance, 3 );
            
            // lblConductance
            resources.ApplyResources( this.lblConductance, "lblConductance" );
            this.lblConductance.Name = "lblConductance";
            
            // numConductanceRefValue
            resources.ApplyResources( this.numConductanceRefValue, "numConductanceRefValue" );
            this.numConductanceRefValue.CoercionInterval = 0.01;
            this.numConductanceRefValue.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numConductanceRefValue.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numConductanceRefValue) ).Name = "numConductanceRefValue";
            this.numConductanceRefValue.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numConductanceRefValue.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numConductanceRefValue.Value = 200D;
            
            // numConductanceWarn
            resources.ApplyResources( this.numConductanceWarn, "numConductanceWarn" );
            this.numConductanceWarn.CoercionInterval = 0.01;
            this.numConductanceWarn.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numConductanceWarn.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numConductanceWarn) ).Name = "numConductanceWarn";
            this.numConductanceWarn.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numConductanceWarn.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numConductanceWarn.Value = 15D;
            
            // numConductanceFail
            resources.ApplyResources( this.numConductanceFail, "numConductanceFail" );
            this.numConductanceFail.CoercionInterval = 0.01;
            this.numConductanceFail.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numConductanceFail.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numConductanceFail) ).Name = "numConductanceFail";
            this.numConductanceFail.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numConductanceFail.Range = new NationalInstruments.UI.Range( 0.01D, double.PositiveInfinity );
            this.numConductanceFail.Value = 30D;
            
            // btnBack
            resources.ApplyResources( this.btnBack, "btnBack" );
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler( this.btnBack_Click );
            
            // btnNextSettings
            resources.ApplyResources( this.btnNextSettings, "btnNextSettings" );
            this.btnNextSettings.Name = "btnNextSettings";
            this.btnNextSettings.UseVisualStyleBackColor = true;
            this.btnNextSettings.Click += new System.EventHandler( this.btnStart_Click );
            
            // flowRight
            this.flowRight.Controls.Add( this.gbMode );
            this.flowRight.Controls.Add( this.gbCellMeasurement );
            resources.ApplyResources( this.flowRight, "flowRight" );
            this.flowRight.Name = "flowRight";
            
            // gbMode
            this.gbMode.Controls.Add( this.flowModes );
            resources.ApplyResources( this.gbMode, "gbMode" );
            this.gbMode.Name = "gbMode";
            this.gbMode.TabStop = false;
            
            // flowModes
            this.flowModes.Controls.Add( this.lblDischargeMode );
            this.flowModes.Controls.Add( this.panelDischargeMode );
            this.flowModes.Controls.Add( this.lblTestMode );
            this.flowModes.Controls.Add( this.panelTestMode );
            this.flowModes.Controls.Add( this.lblNumOfDevices );
            this.flowModes.Controls.Add( this.panelNumOfDevices );
            this.flowModes.Controls.Add( this.lblTestX );
            this.flowModes.Controls.Add( this.panelTestValue );
            this.flowModes.Controls.Add( this.gbCC );
            resources.ApplyResources( this.flowModes, "flowModes" );
            this.flowModes.Name = "flowModes";
            
            // lblDischargeMode
            resources.ApplyResources( this.lblDischargeMode, "lblDischargeMode" );
            this.lblDischargeMode.Name = "lblDischargeMode";
            
            // panelDischargeMode
            this.panelDischargeMode.Controls.Add( this.cbDischargeMode );
            resources.ApplyResources( this.panelDischargeMode, "panelDischargeMode" );
            this.panelDischargeMode.Name = "panelDischargeMode";
            
            // cbDischargeMode
            resources.ApplyResources( this.cbDischargeMode, "cbDischargeMode" );
            this.cbDischargeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDischargeMode.FormattingEnabled = true;
            this.cbDischargeMode.Items.AddRange( new object[] {
            resources.GetString( "cbDischargeMode.Items" ),
            resources.GetString( "cbDischargeMode.Items1" ),
            resources.GetString( "cbDischargeMode.Items2" ),
            resources.GetString( "cbDischargeMode.Items3" )} );
            this.cbDischargeMode.Name = "cbDischargeMode";
            
            // lblTestMode
            resources.ApplyResources( this.lblTestMode, "lblTestMode" );
            this.lblTestMode.Name = "lblTestMode";
            
            // panelTestMode
            this.panelTestMode.Controls.Add( this.cbTestMode );
            resources.ApplyResources( this.panelTestMode, "panelTestMode" );
            this.panelTestMode.Name = "panelTestMode";
            
            // cbTestMode
            resources.ApplyResources( this.cbTestMode, "cbTestMode" );
            this.cbTestMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTestMode.FormattingEnabled = true;
            this.cbTestMode.Items.AddRange( new object[] {
            resources.GetString( "cbTestMode.Items" ),
            resources.GetString( "cbTestMode.Items1" ),
            resources.GetString( "cbTestMode.Items2" )} );
            this.cbTestMode.Name = "cbTestMode";
            this.cbTestMode.SelectedIndexChanged += new System.EventHandler( this.cbTestMode_SelectedIndexChanged );
            
            // lblNumOfDevices
            resources.ApplyResources( this.lblNumOfDevices, "lblNumOfDevices" );
            this.lblNumOfDevices.Name = "lblNumOfDevices";
            
            // panelNumOfDevices
            this.panelNumOfDevices.Controls.Add( this.numNumberOfDevices );
            resources.ApplyResources( this.panelNumOfDevices, "panelNumOfDevices" );
            this.panelNumOfDevices.Name = "panelNumOfDevices";
            
            // numNumberOfDevices
            resources.ApplyResources( this.numNumberOfDevices, "numNumberOfDevices" );
            this.numNumberOfDevices.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numNumberOfDevices.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numNumberOfDevices) ).Name = "numNumberOfDevices";
            this.numNumberOfDevices.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numNumberOfDevices.Range = new NationalInstruments.UI.Range( 2D, 10D );
            this.numNumberOfDevices.Value = 2D;
            this.numNumberOfDevices.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler( this.numNumberOfDevices_AfterChangeValue );
            
            // lblTestX
            resources.ApplyResources( this.lblTestX, "lblTestX" );
            this.lblTestX.Name = "lblTestX";
            
            // panelTestValue
            this.panelTestValue.Controls.Add( this.numTestCurrent );
            resources.ApplyResources( this.panelTestValue, "panelTestValue" );
            this.panelTestValue.Name = "panelTestValue";
            
            // numTestCurrent
            resources.ApplyResources( this.numTestCurrent, "numTestCurrent" );
            this.numTestCurrent.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 2 );
            this.numTestCurrent.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            ( (System.Windows.Forms.Control)(this.numTestCurrent) ).Name = "numTestCurrent";
            this.numTestCurrent.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numTestCurrent.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            this.numTestCurrent.Value = 1D;
            
            // gbCC
            this.gbCC.Controls.Add( this.flowLayoutPanel5 );
            resources.ApplyResources( this.gbCC, "gbCC" );
            this.gbCC.Name = "gbCC";
            this.gbCC.TabStop = false;
            
            // flowLayoutPanel5
            resources.ApplyResources( this.flowLayoutPanel5, "flowLayoutPanel5" );
            this.flowLayoutPanel5.Controls.Add( this.label46 );
            this.flowLayoutPanel5.Controls.Add( this.panel6 );
            this.flowLayoutPanel5.Controls.Add( this.label49 );
            this.flowLayoutPanel5.Controls.Add( this.panel7 );
            this.flowLayoutPanel5.Controls.Add( this.label50 );
            this.flowLayoutPanel5.Controls.Add( this.panel8 );
            this.flowLayoutPanel5.Controls.Add( this.btnOffsetZero );
            this.flowLayoutPanel5.Controls.Add( this.label52 );
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            
            // label46
            resources.ApplyResources( this.label46, "label46" );
            this.label46.Name = "label46";
            
            // panel6
            this.panel6.Controls.Add( this.cboTypeMode );
            resources.ApplyResources( this.panel6, "panel6" );
            this.panel6.Name = "panel6";
            
            // cboTypeMode
            resources.ApplyResources( this.cboTypeMode, "cboTypeMode" );
            this.cboTypeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeMode.FormattingEnabled = true;
            this.cboTypeMode.Items.AddRange( new object[] {
            resources.GetString( "cboTypeMode.Items" ),
            resources.GetString( "cboTypeMode.Items1" )} );
            this.cboTypeMode.Name = "cboTypeMode";
            this.cboTypeMode.SelectedIndexChanged += new System.EventHandler( this.cboTypeMode_SelectedIndexChanged );
            
            // label49
            resources.ApplyResources( this.label49, "label49" );
            this.label49.Name = "label49";
            
            // panel7
            this.panel7.Controls.Add( this.cbCCrange );
            resources.ApplyResources( this.panel7, "panel7" );
            this.panel7.Name = "panel7";
            
            // cbCCrange
            resources.ApplyResources( this.cbCCrange, "cbCCrange" );
            this.cbCCrange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCCrange.FormattingEnabled = true;
            this.cbCCrange.Items.AddRange( new object[] {
            resources.GetString( "cbCCrange.Items" ),
            resources.GetString( "cbCCrange.Items1" ),
            resources.GetString( "cbCCrange.Items2" )} );
            this.cbCCrange.Name = "cbCCrange";
            this.cbCCrange.SelectedIndexChanged += new System.EventHandler( this.cbCCrange_SelectedIndexChanged );
            
            // label50
            resources.ApplyResources( this.label50, "label50" );
            this.label50.Name = "label50";
            
            // panel8
            this.panel8.Controls.Add( this.numCCoffset );
            resources.ApplyResources( this.panel8, "panel8" );
            this.panel8.Name = "panel8";
            
            // numCCoffset
            ( (NationalInstruments.UI.WindowsForms.NumericEdit)(this.numCCoffset) ).BackColor = System.Drawing.Color.LightGray;
            ( (System.Windows.Forms.UpDownBase)(this.numCCoffset) ).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources( this.numCCoffset, "numCCoffset" );
            this.numCCoffset.InteractionMode = default( NationalInstruments.UI.NumericEditInteractionModes );
            ( (System.Windows.Forms.Control)(this.numCCoffset) ).Name = "numCCoffset";
            this.numCCoffset.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler( this.numCCoffset_AfterChangeValue );
            
            // btnOffsetZero
            resources.ApplyResources( this.btnOffsetZero, "btnOffsetZero" );
            this.btnOffsetZero.Name = "btnOffsetZero";
            this.btnOffsetZero.UseVisualStyleBackColor = true;
            this.btnOffsetZero.Click += new System.EventHandler( this.btnOffsetZero_Click );
            
            // label52
            resources.ApplyResources( this.label52, "label52" );
            this.label52.Name = "label52";
            
            // gbCellMeasurement
            resources.ApplyResources( this.gbCellMeasurement, "gbCellMeasurement" );
            this.gbCellMeasurement.Controls.Add( this.flowCellMeasurement );
            this.gbCellMeasurement.Name = "gbCellMeasurement";
            this.gbCellMeasurement.TabStop = false;
            
            // flowCellMeasurement
            resources.ApplyResources( this.flowCellMeasurement, "flowCellMeasurement" );
            this.flowCellMeasurement.Controls.Add( this.pnlMonitoringMode );
            this.flowCellMeasurement.Controls.Add( this.panelBVRTestMode );
            this.flowCellMeasurement.Controls.Add( this.pnlBVRCP );
            this.flowCellMeasurement.Controls.Add( this.panelSampleRate );
            this.flowCellMeasurement.Controls.Add( this.panelNumberOfModules );
            this.flowCellMeasurement.Controls.Add( this.panelModuleAdress );
            this.flowCellMeasurement.Controls.Add( this.cbTempBVS );
            this.flowCellMeasurement.Controls.Add( this.cbBVSStringCurrent );
            this.flowCellMeasurement.Controls.Add( this.pnlBVSCP );
            this.flowCellMeasurement.Controls.Add( this.cbBVSStringVoltage );
            this.flowCellMeasurement.Name = "flowCellMeasurement";
            
            // pnlMonitoringMode
            this.pnlMonitoringMode.Controls.Add( this.cbMonitoringMode );
            this.pnlMonitoringMode.Controls.Add( this.lblMonitoringMode );
            resources.ApplyResources( this.pnlMonitoringMode, "pnlMonitoringMode" );
            this.pnlMonitoringMode.Name = "pnlMonitoringMode";
            
            // cbMonitoringMode
            this.cbMonitoringMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonitoringMode.FormattingEnabled = true;
            this.cbMonitoringMode.Items.AddRange( new object[] {
            resources.GetString( "cbMonitoringMode.Items" ),
            resources.GetString( "cbMonitoringMode.Items1" ),
            resources.GetString( "cbMonitoringMode.Items2" ),
            resources.GetString( "cbMonitoringMode.Items3" )} );
            resources.ApplyResources( this.cbMonitoringMode, "cbMonitoringMode" );
            this.cbMonitoringMode.Name = "cbMonitoringMode";
            this.cbMonitoringMode.SelectedIndexChanged += new System.EventHandler( this.cbMonitoringMode_SelectedIndexChanged );
            
            // lblMonitoringMode
            resources.ApplyResources( this.lblMonitoringMode, "lblMonitoringMode" );
            this.lblMonitoringMode.Name = "lblMonitoringMode";
            
            // panelBVRTestMode
            this.panelBVRTestMode.Controls.Add( this.cbBvrTestMode );
            this.panelBVRTestMode.Controls.Add( this.lblBvrTestMode );
            resources.ApplyResources( this.panelBVRTestMode, "panelBVRTestMode" );
            this.panelBVRTestMode.Name = "panelBVRTestMode";
            
            // cbBvrTestMode
            this.cbBvrTestMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBvrTestMode.FormattingEnabled = true;
            resources.ApplyResources( this.cbBvrTestMode, "cbBvrTestMode" );
            this.cbBvrTestMode.Name = "cbBvrTestMode";
            this.cbBvrTestMode.SelectedValueChanged += new System.EventHandler( this.cbBvrTestMode_SelectedValueChanged );
            
            // lblBvrTestMode
            resources.ApplyResources( this.lblBvrTestMode, "lblBvrTestMode" );
            this.lblBvrTestMode.Name = "lblBvrTestMode";
            
            // pnlBVRCP
            this.pnlBVRCP.Controls.Add( this.cbUnitSampleRateBVR );
            this.pnlBVRCP.Controls.Add( this.numSampleRateBVR );
            this.pnlBVRCP.Controls.Add( this.label37 );
            this.pnlBVRCP.Controls.Add( this.cbCPRangeBVR );
            this.pnlBVRCP.Controls.Add( this.label34 );
            this.pnlBVRCP.Controls.Add( this.label36 );
            this.pnlBVRCP.Controls.Add( this.numCPOffsetBVR );
            this.pnlBVRCP.Controls.Add( this.btnZeroBVR );
            resources.ApplyResources( this.pnlBVRCP, "pnlBVRCP" );
            this.pnlBVRCP.Name = "pnlBVRCP";
            
            // cbUnitSampleRateBVR
            this.cbUnitSampleRateBVR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnitSampleRateBVR.FormattingEnabled = true;
            this.cbUnitSampleRateBVR.Items.AddRange( new object[] {
            resources.GetString( "cbUnitSampleRateBVR.Items" ),
            resources.GetString( "cbUnitSampleRateBVR.Items1" )} );
            resources.ApplyResources( this.cbUnitSampleRateBVR, "cbUnitSampleRateBVR" );
            this.cbUnitSampleRateBVR.Name = "cbUnitSampleRateBVR";
            
            // numSampleRateBVR
            this.numSampleRateBVR.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numSampleRateBVR.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            resources.ApplyResources( this.numSampleRateBVR, "numSampleRateBVR" );
            ( (System.Windows.Forms.Control)(this.numSampleRateBVR) ).Name = "numSampleRateBVR";
            this.numSampleRateBVR.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numSampleRateBVR.Range = new NationalInstruments.UI.Range( 1D, 1000D );
            this.numSampleRateBVR.Value = 1D;
            
            // label37
            resources.ApplyResources( this.label37, "label37" );
            this.label37.Name = "label37";
            
            // cbCPRangeBVR
            this.cbCPRangeBVR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCPRangeBVR.FormattingEnabled = true;
            this.cbCPRangeBVR.Items.AddRange( new object[] {
            resources.GetString( "cbCPRangeBVR.Items" ),
            resources.GetString( "cbCPRangeBVR.Items1" )} );
            resources.ApplyResources( this.cbCPRangeBVR, "cbCPRangeBVR" );
            this.cbCPRangeBVR.Name = "cbCPRangeBVR";
            
            // label34
            resources.ApplyResources( this.label34, "label34" );
            this.label34.Name = "label34";
            
            // label36
            resources.ApplyResources( this.label36, "label36" );
            this.label36.Name = "label36";
            
            // numCPOffsetBVR
            ( (NationalInstruments.UI.WindowsForms.NumericEdit)(this.numCPOffsetBVR) ).BackColor = System.Drawing.Color.LightGray;
            ( (System.Windows.Forms.UpDownBase)(this.numCPOffsetBVR) ).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numCPOffsetBVR.InteractionMode = default( NationalInstruments.UI.NumericEditInteractionModes );
            resources.ApplyResources( this.numCPOffsetBVR, "numCPOffsetBVR" );
            ( (System.Windows.Forms.Control)(this.numCPOffsetBVR) ).Name = "numCPOffsetBVR";
            this.numCPOffsetBVR.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler( this.numCPOffsetBVR_AfterChangeValue );
            
            // btnZeroBVR
            resources.ApplyResources( this.btnZeroBVR, "btnZeroBVR" );
            this.btnZeroBVR.Name = "btnZeroBVR";
            this.btnZeroBVR.UseVisualStyleBackColor = true;
            this.btnZeroBVR.Click += new System.EventHandler( this.btnZeroBVR_Click );
            
            // panelSampleRate
            this.panelSampleRate.Controls.Add( this.lblSampleRate );
            this.panelSampleRate.Controls.Add( this.panelTimeFields );
            resources.ApplyResources( this.panelSampleRate, "panelSampleRate" );
            this.panelSampleRate.Name = "panelSampleRate";
            
            // lblSampleRate
            resources.ApplyResources( this.lblSampleRate, "lblSampleRate" );
            this.lblSampleRate.Name = "lblSampleRate";
            
            // panelTimeFields
            this.panelTimeFields.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelTimeFields.Controls.Add( this.label29 );
            this.panelTimeFields.Controls.Add( this.label42 );
            this.panelTimeFields.Controls.Add( this.numSRs );
            this.panelTimeFields.Controls.Add( this.label40 );
            this.panelTimeFields.Controls.Add( this.numSRm );
            this.panelTimeFields.Controls.Add( this.numSRh );
            resources.ApplyResources( this.panelTimeFields, "panelTimeFields" );
            this.panelTimeFields.Name = "panelTimeFields";
            
            // label29
            resources.ApplyResources( this.label29, "label29" );
            this.label29.Name = "label29";
            
            // label42
            resources.ApplyResources( this.label42, "label42" );
            this.label42.Name = "label42";
            
            // numSRs
            this.numSRs.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numSRs.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            resources.ApplyResources( this.numSRs, "numSRs" );
            ( (System.Windows.Forms.Control)(this.numSRs) ).Name = "numSRs";
            this.numSRs.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numSRs.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            this.numSRs.Value = 1D;
            this.numSRs.ValueChanged += new System.EventHandler( this.numSRs_ValueChanged );
            
            // label40
            resources.ApplyResources( this.label40, "label40" );
            this.label40.Name = "label40";
            
            // numSRm
            this.numSRm.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numSRm.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            resources.ApplyResources( this.numSRm, "numSRm" );
            ( (System.Windows.Forms.Control)(this.numSRm) ).Name = "numSRm";
            this.numSRm.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numSRm.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            this.numSRm.Value = 1D;
            this.numSRm.ValueChanged += new System.EventHandler( this.numSRm_ValueChanged );
            
            // numSRh
            this.numSRh.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode( 0 );
            this.numSRh.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            resources.ApplyResources( this.numSRh, "numSRh" );
            ( (System.Windows.Forms.Control)(this.numSRh) ).Name = "numSRh";
            this.numSRh.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numSRh.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            this.numSRh.ValueChanged += new System.EventHandler( this.numSRh_ValueChanged );
            
            // panelNumberOfModules
            this.panelNumberOfModules.Controls.Add( this.numModuleNum );
            this.panelNumberOfModules.Controls.Add( this.lblNumberOfModules );
            resources.ApplyResources( this.panelNumberOfModules, "panelNumberOfModules" );
            this.panelNumberOfModules.Name = "panelNumberOfModules";
            
            // numModuleNum
            this.numModuleNum.BackgroundStyle.BorderColor = System.Drawing.Color.Silver;
            this.numModuleNum.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numModuleNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numModuleNum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numModuleNum.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            resources.ApplyResources( this.numModuleNum, "numModuleNum" );
            this.numModuleNum.MinValue = 1;
            ( (System.Windows.Forms.Control)(this.numModuleNum) ).Name = "numModuleNum";
            this.numModuleNum.Value = 1;
            this.numModuleNum.ValueChanged += new System.EventHandler( this.numModuleNum_ValueChanged );
            
            // lblNumberOfModules
            resources.ApplyResources( this.lblNumberOfModules, "lblNumberOfModules" );
            this.lblNumberOfModules.Name = "lblNumberOfModules";
            
            // panelModuleAdress
            this.panelModuleAdress.Controls.Add( this.lblModulAdd );
            this.panelModuleAdress.Controls.Add( this.btnReset );
            resources.ApplyResources( this.panelModuleAdress, "panelModuleAdress" );
            this.panelModuleAdress.Name = "panelModuleAdress";
            
            // lblModulAdd
            resources.ApplyResources( this.lblModulAdd, "lblModulAdd" );
            this.lblModulAdd.Name = "lblModulAdd";
            
            // btnReset
            resources.ApplyResources( this.btnReset, "btnReset" );
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler( this.button1_Click_1 );
            
            // cbTempBVS
            this.cbTempBVS.Checked = true;
            this.cbTempBVS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.flowCellMeasurement.SetFlowBreak( this.cbTempBVS, true );
            resources.ApplyResources( this.cbTempBVS, "cbTempBVS" );
            this.cbTempBVS.Name = "cbTempBVS";
            this.cbTempBVS.UseVisualStyleBackColor = true;
            
            // cbBVSStringCurrent
            this.flowCellMeasurement.SetFlowBreak( this.cbBVSStringCurrent, true );
            resources.ApplyResources( this.cbBVSStringCurrent, "cbBVSStringCurrent" );
            this.cbBVSStringCurrent.Name = "cbBVSStringCurrent";
            this.cbBVSStringCurrent.UseVisualStyleBackColor = true;
            this.cbBVSStringCurrent.CheckedChanged += new System.EventHandler( this.cbBVSStringCurrent_CheckedChanged );
            
            // pnlBVSCP
            this.pnlBVSCP.Controls.Add( this.label51 );
            this.pnlBVSCP.Controls.Add( this.cbCPRangeBVS );
            this.pnlBVSCP.Controls.Add( this.label53 );
            this.pnlBVSCP.Controls.Add( this.numCPOffsetBVS );
            this.pnlBVSCP.Controls.Add( this.btnZeroBVS );
            resources.ApplyResources( this.pnlBVSCP, "pnlBVSCP" );
            this.pnlBVSCP.Name = "pnlBVSCP";
            
            // label51
            resources.ApplyResources( this.label51, "label51" );
            this.label51.Name = "label51";
            
            // cbCPRangeBVS
            this.cbCPRangeBVS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCPRangeBVS.FormattingEnabled = true;
            this.cbCPRangeBVS.Items.AddRange( new object[] {
            resources.GetString( "cbCPRangeBVS.Items" ),
            resources.GetString( "cbCPRangeBVS.Items1" )} );
            resources.ApplyResources( this.cbCPRangeBVS, "cbCPRangeBVS" );
            this.cbCPRangeBVS.Name = "cbCPRangeBVS";
            this.cbCPRangeBVS.SelectedIndexChanged += new System.EventHandler( this.cbCPRangeBVS_SelectedIndexChanged );
            
            // label53
            resources.ApplyResources( this.label53, "label53" );
            this.label53.Name = "label53";
            
            // numCPOffsetBVS
            ( (NationalInstruments.UI.WindowsForms.NumericEdit)(this.numCPOffsetBVS) ).BackColor = System.Drawing.Color.LightGray;
            ( (System.Windows.Forms.UpDownBase)(this.numCPOffsetBVS) ).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numCPOffsetBVS.InteractionMode = default( NationalInstruments.UI.NumericEditInteractionModes );
            resources.ApplyResources( this.numCPOffsetBVS, "numCPOffsetBVS" );
            ( (System.Windows.Forms.Control)(this.numCPOffsetBVS) ).Name = "numCPOffsetBVS";
            
            // btnZeroBVS
            resources.ApplyResources( this.btnZeroBVS, "btnZeroBVS" );
            this.btnZeroBVS.Name = "btnZeroBVS";
            this.btnZeroBVS.UseVisualStyleBackColor = true;
            this.btnZeroBVS.Click += new System.EventHandler( this.btnZeroBVS_Click );
            
            // cbBVSStringVoltage
            this.flowCellMeasurement.SetFlowBreak( this.cbBVSStringVoltage, true );
            resources.ApplyResources( this.cbBVSStringVoltage, "cbBVSStringVoltage" );
            this.cbBVSStringVoltage.Name = "cbBVSStringVoltage";
            this.cbBVSStringVoltage.UseVisualStyleBackColor = true;
            this.cbBVSStringVoltage.CheckedChanged += new System.EventHandler( this.cbBVSStringVoltage_CheckedChanged );
            
            // panel1
            this.panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panel1.Controls.Add( this.btnCancel );
            this.panel1.Controls.Add( this.progressBarX1 );
            this.panel1.Controls.Add( this.label24 );
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.Name = "panel1";
            this.panel1.VisibleChanged += new System.EventHandler( this.panel1_VisibleChanged );
            
            // btnCancel
            this.btnCancel.FlatAppearance.BorderSize = 0;
            resources.ApplyResources( this.btnCancel, "btnCancel" );
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            
            // progressBarX1
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.progressBarX1, "progressBarX1" );
            ( (System.Windows.Forms.Control)(this.progressBarX1) ).Name = "progressBarX1";
            this.progressBarX1.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            
            // label24
            resources.ApplyResources( this.label24, "label24" );
            this.label24.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label24.Name = "label24";
            
            // panelTestInfo
            this.panelTestInfo.Controls.Add( this.txtNote );
            this.panelTestInfo.Controls.Add( this.lblNote );
            this.panelTestInfo.Controls.Add( this.gbTestData );
            this.panelTestInfo.Controls.Add( this.gbLocationData );
            this.panelTestInfo.Controls.Add( this.btnNextInfo );
            this.panelTestInfo.Controls.Add( this.flowOperatorTest );
            resources.ApplyResources( this.panelTestInfo, "panelTestInfo" );
            this.panelTestInfo.Name = "panelTestInfo";
            
            // txtNote
            resources.ApplyResources( this.txtNote, "txtNote" );
            this.txtNote.Name = "txtNote";
            
            // lblNote
            resources.ApplyResources( this.lblNote, "lblNote" );
            this.lblNote.Name = "lblNote";
            
            // gbTestData
            this.gbTestData.Controls.Add( this.txtManufacturer );
            this.gbTestData.Controls.Add( this.tbNominalCellCapacity );
            this.gbTestData.Controls.Add( this.lblManufacurer );
            this.gbTestData.Controls.Add( this.label19 );
            this.gbTestData.Controls.Add( this.label43 );
            this.gbTestData.Controls.Add( this.tbManufacturingDate );
            this.gbTestData.Controls.Add( this.tbBatteryCode );
            this.gbTestData.Controls.Add( this.label44 );
            this.gbTestData.Controls.Add( this.tbBatteryName );
            this.gbTestData.Controls.Add( this.tbCommisioningDate );
            this.gbTestData.Controls.Add( this.txtBatterySerialNumber );
            this.gbTestData.Controls.Add( this.lblBatterySerialNumber );
            this.gbTestData.Controls.Add( this.lblNominalCellCapacity );
            this.gbTestData.Controls.Add( this.lblType );
            this.gbTestData.Controls.Add( this.txtType );
            this.gbTestData.Controls.Add( this.txtModel );
            this.gbTestData.Controls.Add( this.lblModel );
            this.gbTestData.Controls.Add( this.label45 );
            resources.ApplyResources( this.gbTestData, "gbTestData" );
            this.gbTestData.Name = "gbTestData";
            this.gbTestData.TabStop = false;
            
            // txtManufacturer
            this.txtManufacturer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtManufacturer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.txtManufacturer, "txtManufacturer" );
            this.txtManufacturer.Name = "txtManufacturer";
            
            // tbNominalCellCapacity
            resources.ApplyResources( this.tbNominalCellCapacity, "tbNominalCellCapacity" );
            this.tbNominalCellCapacity.Name = "tbNominalCellCapacity";
            this.tbNominalCellCapacity.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.tbNominalCellCapacity_KeyPress_1 );
            
            // lblManufacurer
            resources.ApplyResources( this.lblManufacurer, "lblManufacurer" );
            this.lblManufacurer.Name = "lblManufacurer";
            
            // label19
            resources.ApplyResources( this.label19, "label19" );
            this.label19.Name = "label19";
            
            // label43
            resources.ApplyResources( this.label43, "label43" );
            this.label43.Name = "label43";
            
            // tbManufacturingDate
            this.tbManufacturingDate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbManufacturingDate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbManufacturingDate, "tbManufacturingDate" );
            this.tbManufacturingDate.Name = "tbManufacturingDate";
            
            // tbBatteryCode
            this.tbBatteryCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbBatteryCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbBatteryCode, "tbBatteryCode" );
            this.tbBatteryCode.Name = "tbBatteryCode";
            
            // label44
            resources.ApplyResources( this.label44, "label44" );
            this.label44.Name = "label44";
            
            // tbBatteryName
            this.tbBatteryName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbBatteryName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbBatteryName, "tbBatteryName" );
            this.tbBatteryName.Name = "tbBatteryName";
            
            // tbCommisioningDate
            this.tbCommisioningDate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbCommisioningDate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbCommisioningDate, "tbCommisioningDate" );
            this.tbCommisioningDate.Name = "tbCommisioningDate";
            
            // txtBatterySerialNumber
            this.txtBatterySerialNumber.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBatterySerialNumber.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.txtBatterySerialNumber, "txtBatterySerialNumber" );
            this.txtBatterySerialNumber.Name = "txtBatterySerialNumber";
            
            // lblBatterySerialNumber
            resources.ApplyResources( this.lblBatterySerialNumber, "lblBatterySerialNumber" );
            this.lblBatterySerialNumber.Name = "lblBatterySerialNumber";
            
            // lblNominalCellCapacity
            resources.ApplyResources( this.lblNominalCellCapacity, "lblNominalCellCapacity" );
            this.lblNominalCellCapacity.Name = "lblNominalCellCapacity";
            
            // lblType
            resources.ApplyResources( this.lblType, "lblType" );
            this.lblType.Name = "lblType";
            
            // txtType
            this.txtType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.txtType, "txtType" );
            this.txtType.Name = "txtType";
            
            // txtModel
            this.txtModel.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtModel.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.txtModel, "txtModel" );
            this.txtModel.Name = "txtModel";
            
            // lblModel
            resources.ApplyResources( this.lblModel, "lblModel" );
            this.lblModel.Name = "lblModel";
            
            // label45
            resources.ApplyResources( this.label45, "label45" );
            this.label45.Name = "label45";
            
            // gbLocationData
            this.gbLocationData.Controls.Add( this.cbPressure );
            this.gbLocationData.Controls.Add( this.cbHumidity );
            this.gbLocationData.Controls.Add( this.cbAmbTemp );
            this.gbLocationData.Controls.Add( this.numPressure );
            this.gbLocationData.Controls.Add( this.numHumidity );
            this.gbLocationData.Controls.Add( this.numAmbient );
            this.gbLocationData.Controls.Add( this.txtLocation );
            this.gbLocationData.Controls.Add( this.lblLocation );
            this.gbLocationData.Controls.Add( this.txtStationName );
            this.gbLocationData.Controls.Add( this.lblStationName );
            resources.ApplyResources( this.gbLocationData, "gbLocationData" );
            this.gbLocationData.Name = "gbLocationData";
            this.gbLocationData.TabStop = false;
            
            // cbPressure
            this.cbPressure.Checked = true;
            this.cbPressure.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources( this.cbPressure, "cbPressure" );
            this.cbPressure.Name = "cbPressure";
            this.cbPressure.UseVisualStyleBackColor = true;
            this.cbPressure.CheckedChanged += new System.EventHandler( this.cbPressure_CheckedChanged );
            
            // cbHumidity
            this.cbHumidity.Checked = true;
            this.cbHumidity.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources( this.cbHumidity, "cbHumidity" );
            this.cbHumidity.Name = "cbHumidity";
            this.cbHumidity.UseVisualStyleBackColor = true;
            this.cbHumidity.CheckedChanged += new System.EventHandler( this.cbHumidity_CheckedChanged );
            
            // cbAmbTemp
            this.cbAmbTemp.Checked = true;
            this.cbAmbTemp.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources( this.cbAmbTemp, "cbAmbTemp" );
            this.cbAmbTemp.Name = "cbAmbTemp";
            this.cbAmbTemp.UseVisualStyleBackColor = true;
            this.cbAmbTemp.CheckedChanged += new System.EventHandler( this.cbAmbTemp_CheckedChanged );
            
            // numPressure
            ( (System.Windows.Forms.UpDownBase)(this.numPressure) ).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numPressure.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            resources.ApplyResources( this.numPressure, "numPressure" );
            ( (System.Windows.Forms.Control)(this.numPressure) ).Name = "numPressure";
            this.numPressure.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numPressure.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            
            // numHumidity
            this.numHumidity.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            resources.ApplyResources( this.numHumidity, "numHumidity" );
            ( (System.Windows.Forms.Control)(this.numHumidity) ).Name = "numHumidity";
            this.numHumidity.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numHumidity.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            
            // numAmbient
            this.numAmbient.InteractionMode = ( NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text );
            resources.ApplyResources( this.numAmbient, "numAmbient" );
            ( (System.Windows.Forms.Control)(this.numAmbient) ).Name = "numAmbient";
            this.numAmbient.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numAmbient.Range = new NationalInstruments.UI.Range( 0D, double.PositiveInfinity );
            
            // txtLocation
            this.txtLocation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtLocation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.txtLocation, "txtLocation" );
            this.txtLocation.Name = "txtLocation";
            
            // lblLocation
            resources.ApplyResources( this.lblLocation, "lblLocation" );
            this.lblLocation.Name = "lblLocation";
            
            // txtStationName
            this.txtStationName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtStationName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.txtStationName, "txtStationName" );
            this.txtStationName.Name = "txtStationName";
            
            // lblStationName
            resources.ApplyResources( this.lblStationName, "lblStationName" );
            this.lblStationName.Name = "lblStationName";
            
            // btnNextInfo
            resources.ApplyResources( this.btnNextInfo, "btnNextInfo" );
            this.btnNextInfo.Name = "btnNextInfo";
            this.btnNextInfo.UseVisualStyleBackColor = true;
            this.btnNextInfo.Click += new System.EventHandler( this.btnNextInfo_Click );
            
            // flowOperatorTest
            this.flowOperatorTest.Controls.Add( this.cbOperatorData );
            this.flowOperatorTest.Controls.Add( this.gbOperatorData );
            this.flowOperatorTest.Controls.Add( this.cbTestEquipment );
            this.flowOperatorTest.Controls.Add( this.gbTestEquipment );
            this.flowOperatorTest.Controls.Add( this.gbDatabaseBVR );
            resources.ApplyResources( this.flowOperatorTest, "flowOperatorTest" );
            this.flowOperatorTest.Name = "flowOperatorTest";
            
            // cbOperatorData
            resources.ApplyResources( this.cbOperatorData, "cbOperatorData" );
            this.cbOperatorData.Name = "cbOperatorData";
            this.cbOperatorData.UseVisualStyleBackColor = true;
            this.cbOperatorData.CheckedChanged += new System.EventHandler( this.cbOperatorData_CheckedChanged );
            
            // gbOperatorData
            this.gbOperatorData.Controls.Add( this.tbSupervisorName );
            this.gbOperatorData.Controls.Add( this.tbOperatorsName );
            this.gbOperatorData.Controls.Add( this.tbPhoneNumber );
            this.gbOperatorData.Controls.Add( this.tbWebPage );
            this.gbOperatorData.Controls.Add( this.label1 );
            this.gbOperatorData.Controls.Add( this.tbEmail );
            this.gbOperatorData.Controls.Add( this.tbAddress );
            this.gbOperatorData.Controls.Add( this.label2 );
            this.gbOperatorData.Controls.Add( this.label3 );
            this.gbOperatorData.Controls.Add( this.tbCompanyName );
            this.gbOperatorData.Controls.Add( this.label4 );
            this.gbOperatorData.Controls.Add( this.label5 );
            this.gbOperatorData.Controls.Add( this.label11 );
            this.gbOperatorData.Controls.Add( this.lblOperater );
            resources.ApplyResources( this.gbOperatorData, "gbOperatorData" );
            this.gbOperatorData.Name = "gbOperatorData";
            this.gbOperatorData.TabStop = false;
            
            // tbSupervisorName
            this.tbSupervisorName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbSupervisorName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbSupervisorName, "tbSupervisorName" );
            this.tbSupervisorName.Name = "tbSupervisorName";
            
            // tbOperatorsName
            this.tbOperatorsName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbOperatorsName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbOperatorsName, "tbOperatorsName" );
            this.tbOperatorsName.Name = "tbOperatorsName";
            
            // tbPhoneNumber
            this.tbPhoneNumber.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbPhoneNumber.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbPhoneNumber, "tbPhoneNumber" );
            this.tbPhoneNumber.Name = "tbPhoneNumber";
            
            // tbWebPage
            this.tbWebPage.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbWebPage.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbWebPage, "tbWebPage" );
            this.tbWebPage.Name = "tbWebPage";
            
            // label1
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            
            // tbEmail
            this.tbEmail.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbEmail.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbEmail, "tbEmail" );
            this.tbEmail.Name = "tbEmail";
            
            // tbAddress
            this.tbAddress.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbAddress.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbAddress, "tbAddress" );
            this.tbAddress.Name = "tbAddress";
            
            // label2
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            
            // label3
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Name = "label3";
            
            // tbCompanyName
            this.tbCompanyName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbCompanyName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbCompanyName, "tbCompanyName" );
            this.tbCompanyName.Name = "tbCompanyName";
            
            // label4
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Name = "label4";
            
            // label5
            resources.ApplyResources( this.label5, "label5" );
            this.label5.Name = "label5";
            
            // label11
            resources.ApplyResources( this.label11, "label11" );
            this.label11.Name = "label11";
            
            // lblOperater
            resources.ApplyResources( this.lblOperater, "lblOperater" );
            this.lblOperater.Name = "lblOperater";
            
            // cbTestEquipment
            resources.ApplyResources( this.cbTestEquipment, "cbTestEquipment" );
            this.cbTestEquipment.Name = "cbTestEquipment";
            this.cbTestEquipment.UseVisualStyleBackColor = true;
            this.cbTestEquipment.CheckedChanged += new System.EventHandler( this.cbTestEquipment_CheckedChanged );
            
            // gbTestEquipment
            this.gbTestEquipment.Controls.Add( this.tbSN5 );
            this.gbTestEquipment.Controls.Add( this.tbSN4 );
            this.gbTestEquipment.Controls.Add( this.tbSN3 );
            this.gbTestEquipment.Controls.Add( this.tbSN2 );
            this.gbTestEquipment.Controls.Add( this.label16 );
            this.gbTestEquipment.Controls.Add( this.label15 );
            this.gbTestEquipment.Controls.Add( this.label14 );
            this.gbTestEquipment.Controls.Add( this.label13 );
            this.gbTestEquipment.Controls.Add( this.tbDevice5 );
            this.gbTestEquipment.Controls.Add( this.tbDevice2 );
            this.gbTestEquipment.Controls.Add( this.tbDevice3 );
            this.gbTestEquipment.Controls.Add( this.tbDevice4 );
            this.gbTestEquipment.Controls.Add( this.label12 );
            this.gbTestEquipment.Controls.Add( this.label9 );
            this.gbTestEquipment.Controls.Add( this.label8 );
            this.gbTestEquipment.Controls.Add( this.label7 );
            this.gbTestEquipment.Controls.Add( this.tbSN1 );
            this.gbTestEquipment.Controls.Add( this.label6 );
            this.gbTestEquipment.Controls.Add( this.tbDevice1 );
            this.gbTestEquipment.Controls.Add( this.lblDevice1 );
            resources.ApplyResources( this.gbTestEquipment, "gbTestEquipment" );
            this.gbTestEquipment.Name = "gbTestEquipment";
            this.gbTestEquipment.TabStop = false;
            
            // tbSN5
            this.tbSN5.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbSN5.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbSN5, "tbSN5" );
            this.tbSN5.Name = "tbSN5";
            
            // tbSN4
            this.tbSN4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbSN4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbSN4, "tbSN4" );
            this.tbSN4.Name = "tbSN4";
            
            // tbSN3
            this.tbSN3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbSN3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbSN3, "tbSN3" );
            this.tbSN3.Name = "tbSN3";
            
            // tbSN2
            this.tbSN2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbSN2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbSN2, "tbSN2" );
            this.tbSN2.Name = "tbSN2";
            
            // label16
            resources.ApplyResources( this.label16, "label16" );
            this.label16.Name = "label16";
            
            // label15
            resources.ApplyResources( this.label15, "label15" );
            this.label15.Name = "label15";
            
            // label14
            resources.ApplyResources( this.label14, "label14" );
            this.label14.Name = "label14";
            
            // label13
            resources.ApplyResources( this.label13, "label13" );
            this.label13.Name = "label13";
            
            // tbDevice5
            this.tbDevice5.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbDevice5.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbDevice5, "tbDevice5" );
            this.tbDevice5.Name = "tbDevice5";
            
            // tbDevice2
            this.tbDevice2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbDevice2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbDevice2, "tbDevice2" );
            this.tbDevice2.Name = "tbDevice2";
            
            // tbDevice3
            this.tbDevice3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbDevice3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbDevice3, "tbDevice3" );
            this.tbDevice3.Name = "tbDevice3";
            
            // tbDevice4
            this.tbDevice4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbDevice4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbDevice4, "tbDevice4" );
            this.tbDevice4.Name = "tbDevice4";
            
            // label12
            resources.ApplyResources( this.label12, "label12" );
            this.label12.Name = "label12";
            
            // label9
            resources.ApplyResources( this.label9, "label9" );
            this.label9.Name = "label9";
            
            // label8
            resources.ApplyResources( this.label8, "label8" );
            this.label8.Name = "label8";
            
            // label7
            resources.ApplyResources( this.label7, "label7" );
            this.label7.Name = "label7";
            
            // tbSN1
            this.tbSN1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbSN1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbSN1, "tbSN1" );
            this.tbSN1.Name = "tbSN1";
            
            // label6
            resources.ApplyResources( this.label6, "label6" );
            this.label6.Name = "label6";
            
            // tbDevice1
            this.tbDevice1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbDevice1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources( this.tbDevice1, "tbDevice1" );
            this.tbDevice1.Name = "tbDevice1";
            
            // lblDevice1
            resources.ApplyResources( this.lblDevice1, "lblDevice1" );
            this.lblDevice1.Name = "lblDevice1";
            
            // gbDatabaseBVR
            this.gbDatabaseBVR.Controls.Add( this.btnDelete );
            this.gbDatabaseBVR.Controls.Add( this.btnUpdate );
            this.gbDatabaseBVR.Controls.Add( this.btnNewBattery );
            this.gbDatabaseBVR.Controls.Add( this.lblDatabaseBVR );
            this.gbDatabaseBVR.Controls.Add( this.cbBattery );
            resources.ApplyResources( this.gbDatabaseBVR, "gbDatabaseBVR" );
            this.gbDatabaseBVR.Name = "gbDatabaseBVR";
            this.gbDatabaseBVR.TabStop = false;
            this.gbDatabaseBVR.Paint += new System.Windows.Forms.PaintEventHandler( this.gbDatabaseBVR_Paint );
            
            // btnDelete
            resources.ApplyResources( this.btnDelete, "btnDelete" );
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler( this.btnDelete_Click );
            
            // btnUpdate
            resources.ApplyResources( this.btnUpdate, "btnUpdate" );
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler( this.bntUpdate_Click );
            
            // btnNewBattery
            resources.ApplyResources( this.btnNewBattery, "btnNewBattery" );
            this.btnNewBattery.Name = "btnNewBattery";
            this.btnNewBattery.UseVisualStyleBackColor = true;
            this.btnNewBattery.Click += new System.EventHandler( this.btnNewBattery_Click );
            
            // lblDatabaseBVR
            resources.ApplyResources( this.lblDatabaseBVR, "lblDatabaseBVR" );
            this.lblDatabaseBVR.Name = "lblDatabaseBVR";
            
            // cbBattery
            this.cbBattery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBattery.FormattingEnabled = true;
            resources.ApplyResources( this.cbBattery, "cbBattery" );
            this.cbBattery.Name = "cbBattery";
            this.cbBattery.SelectedValueChanged += new System.EventHandler( this.cbBattery_SelectedValueChanged );
            
            // status
            resources.ApplyResources( this.status, "status" );
            this.status.ImageScalingSize = new System.Drawing.Size( 20, 20 );
            this.status.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.lblStatusDeviceTxt,
            this.lblStatusDevice,
            this.lblStatusFWTxt,
            this.lblStatusFW,
            this.lblStatusStatus,
            this.toolStripStatusLabel1,
            this.lblStatus} );
            this.status.Name = "status";
            this.status.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler( this.status_ItemClicked );
            
            // lblStatusDeviceTxt
            this.lblStatusDeviceTxt.BorderSides = ( (System.Windows.Forms.ToolStripStatusLabelBorderSides)(((( System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top ) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right ) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom ) ) );
            this.lblStatusDeviceTxt.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lblStatusDeviceTxt.Name = "lblStatusDeviceTxt";
            resources.ApplyResources( this.lblStatusDeviceTxt, "lblStatusDeviceTxt" );
            
            // lblStatusDevice
            this.lblStatusDevice.BorderSides = ( (System.Windows.Forms.ToolStripStatusLabelBorderSides)(((( System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top ) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right ) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom ) ) );
            this.lblStatusDevice.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lblStatusDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources( this.lblStatusDevice, "lblStatusDevice" );
            this.lblStatusDevice.Name = "lblStatusDevice";
            
            // lblStatusFWTxt
            this.lblStatusFWTxt.BorderSides = ( (System.Windows.Forms.ToolStripStatusLabelBorderSides)(((( System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top ) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right ) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom ) ) );
            this.lblStatusFWTxt.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lblStatusFWTxt.Name = "lblStatusFWTxt";
            resources.ApplyResources( this.lblStatusFWTxt, "lblStatusFWTxt" );
            
            // lblStatusFW
            this.lblStatusFW.BorderSides = ( (System.Windows.Forms.ToolStripStatusLabelBorderSides)(((( System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top ) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right ) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom ) ) );
            this.lblStatusFW.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources( this.lblStatusFW, "lblStatusFW" );
            this.lblStatusFW.Name = "lblStatusFW";
            
            // lblStatusStatus
            this.lblStatusStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources( this.lblStatusStatus, "lblStatusStatus" );
            this.lblStatusStatus.Name = "lblStatusStatus";
            
            // toolStripStatusLabel1
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources( this.toolStripStatusLabel1, "toolStripStatusLabel1" );
            
            // lblStatus
            this.lblStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources( this.lblStatus, "lblStatus" );
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TextChanged += new System.EventHandler( this.lblStatus_TextChanged );
            
            // errorProvider1
            this.errorProvider1.ContainerControl = this;
            
            // notifyIcon1
            resources.ApplyResources( this.notifyIcon1, "notifyIcon1" );
            
            // eventLog1
            this.eventLog1.SynchronizingObject = this;
            
            // timer1
            this.timer1.Interval = 500;
            
            // BATForm
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources( this, "$this" );
            this.Controls.Add( this.gbMain );
            this.Controls.Add( this.status );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "BATForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.BATForm_FormClosing );
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.BATForm_FormClosed );
            this.Load += new System.EventHandler( this.BATForm_Load );
            this.gbMain.ResumeLayout( false );
            this.panelTestSettings.ResumeLayout( false );
            this.gbBattery.ResumeLayout( false );
            this.flowLayoutPanel4.ResumeLayout( false );
            this.panel4.ResumeLayout( false );
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout( false );
            this.panel2.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)(this.numNumberOfStrings) ).EndInit();
            this.panel3.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)(this.numNumberOfCells) ).EndInit();
            this.gbLimits.ResumeLayout( false );
            this.flowLimits.ResumeLayout( false );
            this.flowLayoutPanel1.ResumeLayout( false );
            this.tlpLabels.ResumeLayout( false );
            this.tlpDischargeTime.ResumeLayout( false );
            this.tlpDischargeTime.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)(this.numHourEnd) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numMinuteEnd) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numSecondEnd) ).EndInit();
            this.flowLayoutPanel7.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)(this.numHourAlarm) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numMinuteAlarm) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numSecondAlarm) ).EndInit();
            this.tlpStringCapacity.ResumeLayout( false );
            this.tlpStringCapacity.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.numStringEndC) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numStringAlarmC) ).EndInit();
            this.tlpStringVoltage.ResumeLayout( false );
            this.tlpStringVoltage.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.numStringEndV) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numStringAlarmV) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numStringMaxV) ).EndInit();
            this.tlpCellVoltage.ResumeLayout( false );
            this.tlpCellVoltage.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.numCellEndV) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numCellAlarmV) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numCellMaxV) ).EndInit();
            this.tlpCellTemperature.ResumeLayout( false );
            this.tlpCellTemperature.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.numMinT) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numWarnT) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numMaxT) ).EndInit();
            this.tlpSpecificGravity.ResumeLayout( false );
            this.tlpSpecificGravity.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.numMinDensity) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numWarnDensity) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numMaxDensity) ).EndInit();
            this.tlpIntercellVoltage.ResumeLayout( false );
            this.tlpIntercellVoltage.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.numMinmV) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numWarnmV) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numMaxmV) ).EndInit();
            this.tlpLabels3.ResumeLayout( false );
            this.tlpLabels3.PerformLayout();
            this.tlpInternalResistance.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)(this.numResistanceRefValue) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numResistanceWarnValue) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numResistanceFailValue) ).EndInit();
            this.tlpConductance.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)(this.numConductanceRefValue) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numConductanceWarn) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numConductanceFail) ).EndInit();
            this.flowRight.ResumeLayout( false );
            this.gbMode.ResumeLayout( false );
            this.flowModes.ResumeLayout( false );
            this.panelDischargeMode.ResumeLayout( false );
            this.panelTestMode.ResumeLayout( false );
            this.panelNumOfDevices.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)(this.numNumberOfDevices) ).EndInit();
            this.panelTestValue.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)(this.numTestCurrent) ).EndInit();
            this.gbCC.ResumeLayout( false );
            this.flowLayoutPanel5.ResumeLayout( false );
            this.flowLayoutPanel5.PerformLayout();
            this.panel6.ResumeLayout( false );
            this.panel7.ResumeLayout( false );
            this.panel8.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)(this.numCCoffset) ).EndInit();
            this.gbCellMeasurement.ResumeLayout( false );
            this.flowCellMeasurement.ResumeLayout( false );
            this.pnlMonitoringMode.ResumeLayout( false );
            this.pnlMonitoringMode.PerformLayout();
            this.panelBVRTestMode.ResumeLayout( false );
            this.panelBVRTestMode.PerformLayout();
            this.pnlBVRCP.ResumeLayout( false );
            this.pnlBVRCP.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.numSampleRateBVR) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numCPOffsetBVR) ).EndInit();
            this.panelSampleRate.ResumeLayout( false );
            this.panelSampleRate.PerformLayout();
            this.panelTimeFields.ResumeLayout( false );
            this.panelTimeFields.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.numSRs) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numSRm) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numSRh) ).EndInit();
            this.panelNumberOfModules.ResumeLayout( false );
            this.panelNumberOfModules.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.numModuleNum) ).EndInit();
            this.panelModuleAdress.ResumeLayout( false );
            this.panelModuleAdress.PerformLayout();
            this.pnlBVSCP.ResumeLayout( false );
            this.pnlBVSCP.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.numCPOffsetBVS) ).EndInit();
            this.panel1.ResumeLayout( false );
            this.panelTestInfo.ResumeLayout( false );
            this.panelTestInfo.PerformLayout();
            this.gbTestData.ResumeLayout( false );
            this.gbTestData.PerformLayout();
            this.gbLocationData.ResumeLayout( false );
            this.gbLocationData.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.numPressure) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numHumidity) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.numAmbient) ).EndInit();
            this.flowOperatorTest.ResumeLayout( false );
            this.flowOperatorTest.PerformLayout();
            this.gbOperatorData.ResumeLayout( false );
            this.gbOperatorData.PerformLayout();
            this.gbTestEquipment.ResumeLayout( false );
            this.gbTestEquipment.PerformLayout();
            this.gbDatabaseBVR.ResumeLayout( false );
            this.gbDatabaseBVR.PerformLayout();
            this.status.ResumeLayout( false );
            this.status.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)(this.errorProvider1) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.eventLog1) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

    }
}
