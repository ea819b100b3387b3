using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ClosedXML.Excel;
using DevComponents.DotNetBar.Controls;
using Microsoft.Win32;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace ZALRINIA.Aplikacija.BATApp
{
    using System.Timers;
    using System.Windows.Forms.DataVisualization.Charting;

    using ZALRINIA.Aplikacija.BATApp.MiniForms;
    using ZALRINIA.Aplikacija.BATApp.ResultExport;
    using ZALRINIA.Aplikacija.BATApp.Resources;
    using ZALRINIA.BLL.Uredjaji;

    using Timer = System.Timers.Timer;
    /// <summary>
    /// class BATForm
    /// partial class BATApp main form
    /// </summary>

    public partial class BATForm : Form
    {
        /// <summary>
        /// Timer for voltage measurement.
        /// </summary>
        private System.Timers.Timer timerVoltage;
        /// <summary>
        /// Timer for uredjajBVR CP offset measurement.
        /// </summary>
        private System.Timers.Timer timerCPOffsetBVR;
        /// <summary>
        /// Timer for uredjajBVS CP offset measurement.
        /// </summary>
        private System.Timers.Timer timerCPOffsetBVS;
        /// <summary>
        /// Cancellation token source.
        /// </summary>
        private System.Threading.CancellationTokenSource ts;
        /// <summary>
        /// Cancellation token.
        /// </summary>
        private System.Threading.CancellationToken ctt;
        private ZALRINIA.Aplikacija.BATApp.MiniForms.CustomizedLimits cl;

        /// <summary>
        /// uredjajBLU
        /// </summary>
        public ZALRINIA.BLL.Uredjaji.BLU uredjajBLU;
        /// <summary>
        /// uredjajBVR
        /// </summary>
        public ZALRINIA.BLL.Uredjaji.BVR uredjajBVR;
        /// <summary>
        /// uredjajBVS
        /// </summary>
        public ZALRINIA.BLL.Uredjaji.BVS uredjajBVS;
        /// <summary>
        /// uredjajBVS2
        /// </summary>
        public ZALRINIA.BLL.Uredjaji.BVS uredjajBVS2;
        /// <summary>
        /// uredjajIBAR
        /// </summary>
        public ZALRINIA.BLL.Uredjaji.IBAR uredjajIBAR;
        /// <summary>
        /// initial_coeff_
        /// </summary>
        private double initial_coeff_;

        /// <summary>
        /// stringVoltageModuleExists
        /// </summary>
        private bool stringVoltageModuleExists = false;

        /// <summary>
        /// stringCurrentModuleExists
        /// </summary>
        private bool stringCurrentModuleExists = false;
        /// <summary>
        /// New coeff.
        /// </summary>
        private double newCoeff;
        private int correctOffsetValuesCounter; //number of correct offset values in a row
        private int incorrectOffsetValuesCounter; //number of incorrect offset values in a row
        private bool lockRange = false; // used so that range wouldn't change continuously
        /// <summary>
        /// If it is time for start PC  timers.
        /// </summary>
        public bool startaj_timer = false;

        /// <summary>
        /// If settings files are loaded.
        /// </summary>
        private bool settingsFileLoaded;
        /// <summary>
        /// If good range of voltage and current.
        /// </summary>
        private bool goodValues = false;
        /// <summary>
        /// If housing checkbox is already checked.
        /// </summary>
        private bool already_parallel = false;
        /// <summary>
        /// If housing checkbox is already checked.
        /// </summary>
        private bool already_single = false;
        /// <summary>
        /// If testing as customized house.
        /// </summary>
        private bool already_cc_mode = false;
        private bool btnNext_Clicked = false;
        /// <summary>
        /// BLU CC current.
        /// </summary>
        private double BLU_CC_Current;

        /// <summary>
        /// Is offset zero-ed or not.
        /// </summary>
        private bool offsetZeroed = false;
        /// <summary>
        /// Range of BVR offset in %.
        /// </summary>
        private int _rangeOff;
        /// <summary>
        /// BVR's database.
        /// </summary>
        List<global::CommonLayer.BVR.BatteryData> _databaseBVR22 = new List<global::CommonLayer.BVR.BatteryData>();

        /// <summary>
        /// Components variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Main group box.
        /// </summary>
        private System.Windows.Forms.GroupBox gbMain;
        /// <summary>
        /// Test info panel.
        /// </summary>
        private System.Windows.Forms.Panel panelTestInfo;
        /// <summary>
        /// Next info button.
        /// </summary>
        private System.Windows.Forms.Button btnNextInfo;
        /// <summary>
        /// Test settings panel.
        /// </summary>
        private System.Windows.Forms.Panel panelTestSettings;
        /// <summary>
        /// Back button.
        /// </summary>
        private System.Windows.Forms.Button btnBack;
        /// <summary>
        /// Next settings button.
        /// </summary>
        private System.Windows.Forms.Button btnNextSettings;
        /// <summary>
        /// Status strip.
        /// </summary>
        private System.Windows.Forms.StatusStrip status;
        /// <summary>
        /// Label for device name.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblStatusDeviceTxt;
        /// <summary>
        /// Device name status.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblStatusDevice;
        /// <summary>
        /// FW version label.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblStatusFWTxt;
        /// <summary>
        /// FW version status.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblStatusFW;
        /// <summary>
        /// Statuse label.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblStatusStatus;
        /// <summary>
        /// Progress status.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Status label.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Label lblOperater;
        /// <summary>
        /// Group box for testing data.
        /// </summary>
        private System.Windows.Forms.GroupBox gbTestData;
        /// <summary>
        /// Discharge type label.
        /// </summary>
        private System.Windows.Forms.Label lblType;
        /// <summary>
        /// Discharge type textbox.
        /// </summary>
        private System.Windows.Forms.TextBox txtType;
        /// <summary>
        /// Model type textbox.
        /// </summary>
        private System.Windows.Forms.TextBox txtModel;
        /// <summary>
        /// Model type label.
        /// </summary>
        private System.Windows.Forms.Label lblModel;
        /// <summary>
        /// Location group box.
        /// </summary>
        private System.Windows.Forms.GroupBox gbLocationData;
        /// <summary>
        /// Location textbox.
        /// </summary>
        private System.Windows.Forms.TextBox txtLocation;
        /// <summary>
        /// Location label.
        /// </summary>
        private System.Windows.Forms.Label lblLocation;
        /// <summary>
        /// Station name textbox.
        /// </summary>
        private System.Windows.Forms.TextBox txtStationName;
        /// <summary>
        /// Station name label.
        /// </summary>
        private System.Windows.Forms.Label lblStationName;
        /// <summary>
        /// Pressure field.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numPressure;
        /// <summary>
        /// Humidity field.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numHumidity;
        /// <summary>
        /// Ambient temperature field.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numAmbient;
        /// <summary>
        /// Nominal cell capacity label.
        /// </summary>
        private System.Windows.Forms.Label lblNominalCellCapacity;
        /// <summary>
        /// Battery SN textbox.
        /// </summary>
        private System.Windows.Forms.TextBox txtBatterySerialNumber;
        /// <summary>
        /// Battery SN label.
        /// </summary>
        private System.Windows.Forms.Label lblBatterySerialNumber;
        /// <summary>
        /// Note textbox.
        /// </summary>
        private System.Windows.Forms.TextBox txtNote;
        /// <summary>
        /// Note label.
        /// </summary>
        private System.Windows.Forms.Label lblNote;
        /// <summary>
        /// Operator tests flow panel.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowOperatorTest;
        /// <summary>
        /// Operator data checkbox.
        /// </summary>
        private System.Windows.Forms.CheckBox cbOperatorData;
        /// <summary>
        /// Operator data group box.
        /// </summary>
        private System.Windows.Forms.GroupBox gbOperatorData;
        /// <summary>
        /// Label for phone number.
        /// </summary>
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Phone number textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbPhoneNumber;
        /// <summary>
        /// Web page textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbWebPage;
        /// <summary>
        /// Company name label.
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Adress label.
        /// </summary>
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Web page label.
        /// </summary>
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Email textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbEmail;
        /// <summary>
        /// Company name textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbCompanyName;
        /// <summary>
        /// Company adress textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbAddress;
        /// <summary>
        /// Email label.
        /// </summary>
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Test equipment checkbox.
        /// </summary>
        private System.Windows.Forms.CheckBox cbTestEquipment;
        /// <summary>
        /// Test equipment group box.
        /// </summary>
        private System.Windows.Forms.GroupBox gbTestEquipment;
        /// <summary>
        /// SN5 textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbSN5;
        /// <summary>
        /// SN4 textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbSN4;
        /// <summary>
        /// SN3 textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbSN3;
        /// <summary>
        /// SN2 textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbSN2;
        /// <summary>
        /// Label for SN5.
        /// </summary>
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// Label for SN4.
        /// </summary>
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Label for SN3.
        /// </summary>
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// Label for SN2.
        /// </summary>
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Device5 textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbDevice5;
        /// <summary>
        /// Device2 textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbDevice2;
        /// <summary>
        /// Device3 textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbDevice3;
        /// <summary>
        /// Device4 textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbDevice4;
        /// <summary>
        /// Label for device5.
        /// </summary>
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Label for device4.
        /// </summary>
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Label for device3.
        /// </summary>
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Label for device2.
        /// </summary>
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// SN1 textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbSN1;
        /// <summary>
        /// Label for SN1.
        /// </summary>
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Device1 textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbDevice1;
        /// <summary>
        /// Label for device1.
        /// </summary>
        private System.Windows.Forms.Label lblDevice1;
        /// <summary>
        /// Mode group box.
        /// </summary>
        private System.Windows.Forms.GroupBox gbMode;
        /// <summary>
        /// Mode flow panel.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowModes;
        /// <summary>
        /// Battery group box.
        /// </summary>
        private System.Windows.Forms.GroupBox gbBattery;
        /// <summary>
        /// Number of strings input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numNumberOfStrings;
        /// <summary>
        /// Number of strings label.
        /// </summary>
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// Nominal cell voltage input.
        /// </summary>
        private System.Windows.Forms.ComboBox cboCellVoltage;
        /// <summary>
        /// Nominal cell voltage label.
        /// </summary>
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// Nominal cell voltage label.
        /// </summary>
        private System.Windows.Forms.Label lblNomCellVoltage;
        /// <summary>
        /// Battery voltage label.
        /// </summary>
        private System.Windows.Forms.Label lblBatteryVoltage;
        /// <summary>
        /// Battery voltage textbox.
        /// </summary>
        private System.Windows.Forms.TextBox txtStringVoltage;
        /// <summary>
        /// Alarm limits checkbox.
        /// </summary>
        private System.Windows.Forms.CheckBox cbAlarmLimits;
        /// <summary>
        /// Test time minute input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numMinuteEnd;
        /// <summary>
        /// Test time hours input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numHourEnd;
        /// <summary>
        /// End string current input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numStringEndC;
        /// <summary>
        /// End string voltage input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numStringEndV;
        /// <summary>
        /// End cell voltage input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numCellEndV;
        /// <summary>
        /// Alarm time minute input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numMinuteAlarm;
        /// <summary>
        /// Alarm time hours input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numHourAlarm;
        /// <summary>
        /// Alarm string current input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numStringAlarmC;
        /// <summary>
        /// Alarm string voltage input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numStringAlarmV;
        /// <summary>
        /// Alarm cell voltage input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numCellAlarmV;
        /// <summary>
        /// Discharge mode input.
        /// </summary>
        private System.Windows.Forms.ComboBox cbDischargeMode;
        /// <summary>
        /// Test mode input.
        /// </summary>
        private System.Windows.Forms.ComboBox cbTestMode;
        /// <summary>
        /// Device number input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numNumberOfDevices;
        /// <summary>
        /// Test mode panel.
        /// </summary>
        private System.Windows.Forms.Panel panelTestMode;
        /// <summary>
        /// Number of devices panel.
        /// </summary>
        private System.Windows.Forms.Panel panelNumOfDevices;
        /// <summary>
        /// Discharge mode panel.
        /// </summary>
        private System.Windows.Forms.Panel panelDischargeMode;
        /// <summary>
        /// Test value panel.
        /// </summary>
        private System.Windows.Forms.Panel panelTestValue;
        /// <summary>
        /// Time fields panel.
        /// </summary>
        private System.Windows.Forms.Panel panelTimeFields;
        /// <summary>
        /// Customized settings group box.
        /// </summary>
        private System.Windows.Forms.GroupBox gbCC;
        /// <summary>
        /// Offset zero button.
        /// </summary>
        private System.Windows.Forms.Button btnOffsetZero;
        /// <summary>
        /// Current offset input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numCCoffset;
        /// <summary>
        /// Type of mode input.
        /// </summary>
        private System.Windows.Forms.ComboBox cboTypeMode;
        /// <summary>
        /// Error provider.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label24;
        /// <summary>
        /// Progress bar.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        /// <summary>
        /// Customized mode range input.
        /// </summary>
        private System.Windows.Forms.ComboBox cbCCrange;
        /// <summary>
        /// Auto limit radiobutton.
        /// </summary>
        private System.Windows.Forms.RadioButton rbAutoLimit;
        /// <summary>
        /// Battery cell min voltage input radiobutton.
        /// </summary>
        private System.Windows.Forms.RadioButton rbStringLimit;
        /// <summary>
        /// Cancel button.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Test time second input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numSecondEnd;
        /// <summary>
        /// Alarm time second input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numSecondAlarm;
        private System.Windows.Forms.Label label29;
        /// <summary>
        /// Sample rate label.
        /// </summary>
        private System.Windows.Forms.Label label42;
        /// <summary>
        /// Sample rate input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numSRs;
        /// <summary>
        /// Sample rate label.
        /// </summary>
        private System.Windows.Forms.Label label40;
        /// <summary>
        /// Sample rate input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numSRm;
        /// <summary>
        /// Sample rate input.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numSRh;
        /// <summary>  
        /// Label for modul address.
        /// </summary>  
        private System.Windows.Forms.Label lblModulAdd;
        /// <summary>
        /// Reset button.
        /// </summary>
        private System.Windows.Forms.Button btnReset;
        /// <summary>
        /// Commissioning date textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbCommisioningDate;
        /// <summary>
        /// Commissioning date label.
        /// </summary>
        private System.Windows.Forms.Label label45;
        /// <summary>
        /// Test start date label.
        /// </summary>
        private System.Windows.Forms.Label label44;
        /// <summary>
        /// Manufacturing date label.
        /// </summary>
        private System.Windows.Forms.Label label43;
        /// <summary>
        /// Battery code textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbBatteryCode;
        /// <summary>
        /// Battery name textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbBatteryName;
        /// <summary>
        /// Pressure sensor checkbox.
        /// </summary>
        private System.Windows.Forms.CheckBox cbPressure;
        /// <summary>
        /// Humidity checkbox.
        /// </summary>
        private System.Windows.Forms.CheckBox cbHumidity;
        /// <summary>
        /// Ambient temperature checkbox.
        /// </summary>
        private System.Windows.Forms.CheckBox cbAmbTemp;
        /// <summary>
        /// Cell measurements flow panel.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        /// <summary>
        /// Range label.
        /// </summary>
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label52;
        /// <summary>
        /// Measurements group box.
        /// </summary>
        private System.Windows.Forms.GroupBox gbCellMeasurement;
        /// <summary>
        /// Flow panel of measurements.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowCellMeasurement;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.FlowLayoutPanel flowRight;
        /// <summary>
        /// BVS temp measurement checkbox.
        /// </summary>
        private System.Windows.Forms.CheckBox cbTempBVS;
        /// <summary>
        /// Limits group box.
        /// </summary>
        private System.Windows.Forms.GroupBox gbLimits;
        /// <summary>
        /// Flow limits panel.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLimits;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tlpLabels;
        private System.Windows.Forms.TableLayoutPanel tlpDischargeTime;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tlpStringCapacity;
        private System.Windows.Forms.TableLayoutPanel tlpCellVoltage;
        private System.Windows.Forms.TableLayoutPanel tlpCellTemperature;
        private System.Windows.Forms.TableLayoutPanel tlpIntercellVoltage;
        private System.Windows.Forms.Label lblDischargeTime;
        /// <summary>
        /// Capacity label.
        /// </summary>
        private System.Windows.Forms.Label lblStringCapacity;
        /// <summary>
        /// Voltage label.
        /// </summary>
        private System.Windows.Forms.Label lblStringVoltage;
        /// <summary>
        /// Cell voltage label.
        /// </summary>
        private System.Windows.Forms.Label lblCellVoltage;
        /// <summary>
        /// Cell temperature label.
        /// </summary>
        private System.Windows.Forms.Label lblCellTemperature;
        /// <summary>
        /// Intercell voltage label.
        /// </summary>
        private System.Windows.Forms.Label lblIntercellVoltage;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label28;
        private NationalInstruments.UI.WindowsForms.NumericEdit numStringMaxV;
        private NationalInstruments.UI.WindowsForms.NumericEdit numCellMaxV;
        private NationalInstruments.UI.WindowsForms.NumericEdit numWarnT;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMaxT;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMinT;
        private NationalInstruments.UI.WindowsForms.NumericEdit numWarnmV;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMaxmV;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMinmV;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TableLayoutPanel tlpStringVoltage;
        private System.Windows.Forms.Label lblDischargeMode;
        private System.Windows.Forms.Label lblTestMode;
        private System.Windows.Forms.Label lblNumOfDevices;
        private System.Windows.Forms.Label lblTestX;
        /// <summary>
        /// Label for sample rate.
        /// </summary>
        private System.Windows.Forms.Label lblSampleRate;
        /// <summary>
        /// Notification icon.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        /// <summary>
        /// Event log.
        /// </summary>
        private System.Diagnostics.EventLog eventLog1;
        /// <summary>
        /// Text label for number of modules.
        /// </summary>
        private System.Windows.Forms.Label lblNumberOfModules;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Test mode label.
        /// </summary>
        private System.Windows.Forms.Label lblBvrTestMode;
        /// <summary>
        /// Test mode combobox.
        /// </summary>
        private System.Windows.Forms.ComboBox cbBvrTestMode;
        /// <summary>
        /// Manufacturing date textbox.
        /// </summary>
        private System.Windows.Forms.TextBox tbManufacturingDate;
        /// <summary>
        /// Battery from database group box.
        /// </summary>
        private System.Windows.Forms.GroupBox gbDatabaseBVR;
        /// <summary>
        /// Create new battery.
        /// </summary>
        private System.Windows.Forms.Button btnNewBattery;
        /// <summary>
        /// Battery from database label.
        /// </summary>
        private System.Windows.Forms.Label lblDatabaseBVR;
        /// <summary>
        /// Battery from database.
        /// </summary>
        private System.Windows.Forms.ComboBox cbBattery;
        /// <summary>
        /// uredjajBVS current checkbox.
        /// </summary>
        private System.Windows.Forms.CheckBox cbBVSStringCurrent;
        /// <summary>
        /// uredjajBVS voltage checkbox.
        /// </summary>
        private System.Windows.Forms.CheckBox cbBVSStringVoltage;
        /// <summary>
        /// Sample rate panel for uredjajBVR.
        /// </summary>
        private System.Windows.Forms.Panel panelSampleRate;
        /// <summary>
        /// Module number panel for uredjajBVR.
        /// </summary>
        private System.Windows.Forms.Panel panelNumberOfModules;
        /// <summary>
        /// Modul adress panel for uredjajBVR.
        /// </summary>
        private System.Windows.Forms.Panel panelModuleAdress;
        /// <summary>
        /// BVR test mode panel.
        /// </summary>
        private System.Windows.Forms.Panel panelBVRTestMode;
        /// <summary>
        /// Delete BVR from measurements.
        /// </summary>
        private System.Windows.Forms.Button btnDelete;
        /// <summary>
        /// Update BVR to checked measurements.
        /// </summary>
        private System.Windows.Forms.Button btnUpdate;
        /// <summary>
        /// Modul number for uredjajBVR.
        /// </summary>
        private DevComponents.Editors.IntegerInput numModuleNum;
        private System.Windows.Forms.TableLayoutPanel tlpInternalResistance;
        /// <summary>
        /// Label for internal resistance.
        /// </summary>
        private System.Windows.Forms.Label lblResistance;
        /// <summary>
        /// Value of reference value for internal resistance.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numResistanceRefValue;
        /// <summary>
        /// Value of warning value for internal resistance.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numResistanceWarnValue;
        /// <summary>
        /// Value of fail value for internal resistance.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numResistanceFailValue;
        /// <summary>
        /// Labels for IBAR measurement.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpLabels3;
        private System.Windows.Forms.Label lblReference;
        private System.Windows.Forms.Label lblWarn;
        private System.Windows.Forms.Label lblFail;
        private NationalInstruments.UI.WindowsForms.NumericEdit numNumberOfCells;
        private NationalInstruments.UI.WindowsForms.NumericEdit numTestCurrent;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblManufacurer;
        private System.Windows.Forms.TextBox txtManufacturer;
        private System.Windows.Forms.TextBox tbNominalCellCapacity;
        private System.Windows.Forms.TextBox tbSupervisorName;
        private System.Windows.Forms.TextBox tbOperatorsName;
        /// <summary>
        /// Panel for uredjajBVS offset.
        /// </summary>
        private System.Windows.Forms.Panel pnlBVSCP;
        /// <summary>
        /// Label for range of CP offset for uredjajBVS.
        /// </summary>
        private System.Windows.Forms.Label label51;
        /// <summary>
        /// Range of CP offset for uredjajBVS.
        /// </summary>
        private System.Windows.Forms.ComboBox cbCPRangeBVS;
        private System.Windows.Forms.Label label53;
        /// <summary>
        /// CP offset for uredjajBVS.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numCPOffsetBVS;
        /// <summary>
        /// Zero offset for uredjajBVS.
        /// </summary>
        private System.Windows.Forms.Button btnZeroBVS;
        /// <summary>
        /// Panel for uredjajBVR offset.
        /// </summary>
        private System.Windows.Forms.Panel pnlBVRCP;
        /// <summary>
        /// Sample rate unit for BVR.
        /// </summary>
        private System.Windows.Forms.ComboBox cbUnitSampleRateBVR;
        /// <summary>
        /// Sample rate for uredjajBVR.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numSampleRateBVR;
        /// <summary>
        /// Label for sample rate for uredjajBVR.
        /// </summary>
        private System.Windows.Forms.Label label37;
        /// <summary>
        /// CP range for uredjajBVR.
        /// </summary>
        private System.Windows.Forms.ComboBox cbCPRangeBVR;
        /// <summary>
        /// sample rate unit for uredjajBVR.
        /// </summary>
        private System.Windows.Forms.Label label34;
        /// <summary>
        /// CP range label for uredjajBVR.
        /// </summary>
        private System.Windows.Forms.Label label36;
        /// <summary>
        /// CP value for uredjajBVR.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numCPOffsetBVR;
        /// <summary>
        /// Zero offset for uredjajBVR.
        /// </summary>
        private System.Windows.Forms.Button btnZeroBVR;
        private System.Windows.Forms.Panel pnlMonitoringMode;
        private System.Windows.Forms.ComboBox cbMonitoringMode;
        private System.Windows.Forms.Label lblMonitoringMode;
        private System.Windows.Forms.RadioButton rbCustomLimits;
        private System.Windows.Forms.TableLayoutPanel tlpSpecificGravity;
        private System.Windows.Forms.Label lblCellDensity;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMinDensity;
        private NationalInstruments.UI.WindowsForms.NumericEdit numWarnDensity;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMaxDensity;
        private System.Windows.Forms.TableLayoutPanel tlpConductance;
        private System.Windows.Forms.Label lblConductance;
        private NationalInstruments.UI.WindowsForms.NumericEdit numConductanceRefValue;
        private NationalInstruments.UI.WindowsForms.NumericEdit numConductanceWarn;
        private NationalInstruments.UI.WindowsForms.NumericEdit numConductanceFail;


        /// <summary>
        /// Prepares the form for testing start.
        /// </summary>
        /// <returns>Test type and discharge type as Tuple</returns>
        Tuple<TestType, DischageType> _form_PrepareTesting()
        {

            // Default result. If any step below throws, the catch drops the exception and the
            // caller gets whatever this holds at that point. That is (none, none) when the failure
            // comes before getTestDischargeType returns.
            Tuple<TestType, DischageType> test = new Tuple<TestType, DischageType>(TestType.none, DischageType.none);

            try
            {
                // Order matters. Inputs are locked and the CC-mode handler is replayed (see
                // _form_registerEvents) before the test type and settings are read. The info and
                // settings tables are built last, from the updated settings.
                _form_StepStatus(ProcessingSteps.preparing);
                _form_enableChanges(false);
                _form_registerEvents();

                test = getTestDischargeType();

                _updateSettings_AllValues();

                createTableForTestInfo();
                createTableForTestSettings();
            }
            catch
            { }

            return test;
        }

        /// <summary>
        /// Gives feedback on processing errors.
        /// </summary>
        /// <param name="_typeOfError">Type of error</param>
        void _form_showProcessingError(ZALRINIA.BLL.Uredjaji.ErrorType _typeOfError)
        {
            // Only the listed ErrorType values assign error. Any other value leaves the member
            // with its previous text, and that text is what gets shown.
            switch (_typeOfError)
            {
                case BLL.Uredjaji.ErrorType.Communication:
                    error = TestPlan.DataSetExport.getLocalizableReportStringBatForm("CommunicationError");
                    break;
                case BLL.Uredjaji.ErrorType.Inverted:
                    error = TestPlan.DataSetExport.getLocalizableReportStringBatForm("InvertedPolarization");
                    break;
                case BLL.Uredjaji.ErrorType.NotConnected:
                    error = TestPlan.DataSetExport.getLocalizableReportStringBatForm("BatteryNotConnected");
                    break;
                case BLL.Uredjaji.ErrorType.WrongValues:
                    error = TestPlan.DataSetExport.getLocalizableReportStringBatForm("PleaseEnterDesiredValuesProfile");
                    break;
                // A BVS limit condition is reported with the generic not-ready message.
                case BLL.Uredjaji.ErrorType.BvsLimit:
                    error = TestPlan.DataSetExport.getLocalizableReportStringBatForm("NotReady");
                    break;
            }

            // The message is passed to _form_ViewerNotReady through StartUITask rather than set on
            // a control directly from here.
            this.StartUITask<string>(_form_ViewerNotReady, (string)error);
        }

        /// <summary>
        /// Sets devices names and SN.
        /// </summary>
        void _form_setDeviceNamesSNs()
        {

            // The combination's enum name lists the devices in order, separated by '_'. For
            // example, a name such as blu_bvr splits into [blu, bvr]. Position i fills
            // tbDevice(i+1) and tbSN(i+1).
            DeviceCombinations deviceCombination = getDeviceCombination();

            List<string> splitDeviceCombination = deviceCombination.ToString().Split('_').ToList();
           

            // The first "bvs" part maps to uredjajBVS and every later one to uredjajBVS2. The
            // counter stops at 1, so a third "bvs" would also read uredjajBVS2.
            int bvsCount = 0;
            for (int i = 0; i < splitDeviceCombination.Count; i++)
            {
                // A part that matches no case still fills its text boxes, with empty strings.
                string name = "", sn = "", fw = "";
                switch (splitDeviceCombination[i])
                {
                    case "blu":
                        name = uredjajBLU.Tip.Naziv;
                        sn = uredjajBLU.Tip.SerialNumber;
                        fw = uredjajBLU.Tip.Fw_version;

                        // A BLU in demo mode switches the whole test to demo. Nothing in this
                        // method sets Demo_version back to false.
                        if (uredjajBLU.DEMO)
                            testSettings.Demo_version = true;
                        break;
                    case "bvr":
                        name = uredjajBVR.Tip.Naziv;
                        sn = uredjajBVR.Tip.SerialNumber;
                        fw = uredjajBVR.Tip.Fw_version;
                        break;
                    case "bvs":
                        if (bvsCount > 0)
                        {
                            name = uredjajBVS2.Tip.Naziv;
                            sn = uredjajBVS2.Tip.SerialNumber;
                            fw = uredjajBVS2.Tip.Fw_version;
                            break;
                        }
                        bvsCount++;
                        name = uredjajBVS.Tip.Naziv;
                        sn = uredjajBVS.Tip.SerialNumber;
                        fw = uredjajBVS.Tip.Fw_version;
                    break;
                    case "ibar":
                        name = uredjajIBAR.Tip.Naziv;
                        sn = uredjajIBAR.Tip.SerialNumber;
                        // The last character of the IBAR firmware string is a suffix. A "G"
                        // anywhere in the string marks a conductance-measuring unit.
                        // _form_setDeviceSettings chooses the conductance or resistance table from
                        // this flag, so this must run before it.
                        testSettings.MeasuresConductance = uredjajIBAR.Tip.Fw_version.Contains("G");
                        // This strips the last character from the device's own Fw_version, in
                        // place. For example, "1.2G" becomes "1.2". Running this method again
                        // strips another character each time. An empty string makes Remove(-1)
                        // throw.
                        uredjajIBAR.Tip.Fw_version = uredjajIBAR.Tip.Fw_version.Remove(uredjajIBAR.Tip.Fw_version.Length - 1);
                        fw = uredjajIBAR.Tip.Fw_version;
                        break;
                }
                // Controls.Find searches all nested children. Only tbDevice1..5 and tbSN1..5
                // exist, so a combination with more than five parts gets null here and the Text
                // assignment throws.
                TextBox tb = this.Controls.Find("tbDevice" + (i + 1), true).FirstOrDefault() as TextBox;
                tb.Text = name;
                // The device name box is locked. The SN box is filled but stays editable.
                tb.Enabled = false;

                TextBox tb2 = this.Controls.Find("tbSN" + (i + 1), true).FirstOrDefault() as TextBox;
                tb2.Text = sn;

                // The status bar accumulates devices. The first sets the text and each later one
                // is wrapped in parentheses. For example, BLU then BVR gives "BLU ( BVR )" and a
                // third gives "BLU ( BVR ) ( X )". This relies on lblStatusDevice starting empty;
                // calling the method again appends to the earlier text.
                if (lblStatusDevice.Text != "")
                {
                    name = lblStatusDevice.Text + " ( " + name + " )";
                    fw = lblStatusFW.Text + " ( " + fw + " )";
                }

                lblStatusDevice.Text = name;
                lblStatusFW.Text = fw;
            }

            // The title ends with the combination name in upper case, with '_' turned into spaces.
            // For example, blu_bvr gives "BLU BVR".
            if(testSettings.Demo_version)
                this.Text = "DEMO TORRIREX-B Win " + deviceCombination.ToString().Replace("_", " ").ToUpper();
            else
                this.Text = "TORRIREX-B Win " + deviceCombination.ToString().Replace("_", " ").ToUpper();
        }

        /// <summary>
        /// Set all setting according to devices.
        /// </summary>
        void _form_setDeviceSettings()
        {
            DeviceCombinations deviceCombination = getDeviceCombination();
            

            // The branches are checked in order bvr, bvs, ibar, and only the first match runs. A
            // combination containing both bvr and bvs gets only the BVR setup. The monitoring mode
            // indices 1, 2, 3 and 0 set in these branches depend on the item order of
            // cbMonitoringMode.
            if (deviceCombination.ToString().Contains("bvr"))
            {
                // The BVR CP offset panel is shown only when the BVR measures string voltage and
                // no BLU is in the combination.
                if (uredjajBVR.measures_string_voltage && !deviceCombination.ToString().Contains("blu"))
                {
                    pnlBVRCP.Visible = true;
                }

                if (uredjajBVR.Tip.TipUredjEnum == BLL.Uredjaji.TipUredjajaEnum.BVR22 ||
                    uredjajBVR.Tip.TipUredjEnum == BLL.Uredjaji.TipUredjajaEnum.BVR200_LT && Convert.ToDouble(uredjajBVR.Tip.Fw_version, CultureInfo.InvariantCulture) >= 1.3)
                {
                    // For these units this overrides the CP panel visibility set just above.
                    pnlBVRCP.Visible = false;
                    numMaxmV.Visible = true;

                    lblBvrTestMode.Visible = true;
                    cbBvrTestMode.Visible = true;
                    // The handler is detached while the data source and members are set. Binding
                    // moves the selection and would otherwise raise
                    // cbBvrTestMode_SelectedValueChanged on a half-configured list. It is
                    // re-attached only after binding is complete.
                    cbBvrTestMode.SelectedValueChanged -= cbBvrTestMode_SelectedValueChanged;
                    cbBvrTestMode.DataSource = GetTestModeOptions(deviceCombination);
                    cbBvrTestMode.DisplayMember = "View";
                    cbBvrTestMode.ValueMember = "Value";
                    cbBvrTestMode.SelectedValueChanged += cbBvrTestMode_SelectedValueChanged;
                    gbDatabaseBVR.Visible = true;
                    tlpStringVoltage.Visible = false;
                    panelBVRTestMode.Visible = true;

                    // The status is set before the database read, so it stays visible while
                    // ReadBvrDatabase runs.
                    lblStatus.Text = StringResources_BATForm.ReadingBVRDataBase;
                    ReadBvrDatabase();
                }

                // In BVR mode the monitoring mode is fixed to the item at index 1 and cannot be
                // changed.
                cbMonitoringMode.SelectedIndex = 1;
                cbMonitoringMode.Enabled = false;
                var monitoringMode = cbMonitoringMode.Text;
            }

            else if (deviceCombination.ToString().Contains("bvs"))
            {
                // The custom limits option is offered only for a BVS that is not in demo mode.
                if (!uredjajBVS.DEMO)
                {
                    rbCustomLimits.Visible = true;
                }
                tlpIntercellVoltage.Visible = true;
                cbMonitoringMode.SelectedIndex = 2;
                cbMonitoringMode.Enabled = false;

                tlpStringVoltage.Visible = true;
            }

            else if (deviceCombination.ToString().Contains("ibar"))
            {
                // MeasuresConductance comes from the IBAR firmware suffix read in
                // _form_setDeviceSettings' companion, _form_setDeviceNamesSNs. Conductance and
                // internal resistance limits are mutually exclusive here.
                if (testSettings.MeasuresConductance)
                {
                    lblReference.Text = StringResources.ReferenceSimens;
                    tlpConductance.Visible = true;
                }

                else
                {
                    tlpInternalResistance.Visible = true;
                }

                tlpSpecificGravity.Visible = false;
                tlpStringVoltage.Visible = false;
                tlpLabels3.Visible = true;
                tlpIntercellVoltage.Visible = false;
                panelModuleAdress.Visible = false;
                cbTempBVS.Visible = false;
                flowLayoutPanel1.Visible = false;
                panelSampleRate.Visible = false;
                panelNumberOfModules.Visible = false;
                cbMonitoringMode.SelectedIndex = 3;
                cbMonitoringMode.Enabled = false;
                var monitoringMode = cbMonitoringMode.Text;
            }

            else
            {
                // With no bvr, bvs or ibar part, cell temperature and intercell limits are hidden
                // and monitoring falls back to index 0. The combo box is left enabled in this
                // case.
                tlpIntercellVoltage.Visible = false;
                tlpCellTemperature.Visible = false;
                cbMonitoringMode.SelectedIndex = 0;
            }

            // Without a BLU there is no discharge, so every discharge, CC and mode control is
            // hidden. Limits are forced to automatic, with the end cell voltage still editable.
            if (!deviceCombination.ToString().Contains("blu"))
            {
                tlpDischargeTime.Visible = false;
                tlpStringCapacity.Visible = false;
                lblDischargeMode.Visible = false;
                panelDischargeMode.Visible = false;
                lblTestMode.Visible = false;
                panelTestMode.Visible = false;
                lblNumOfDevices.Visible = false;
                panelNumOfDevices.Visible = false;
                lblTestX.Visible = false;
                panelTestValue.Visible = false;
                gbCC.Visible = false;
                gbMode.Visible = false;
                rbAutoLimit.Checked = true;
                numCellEndV.Enabled = true;
            }
            else
            {
                // With a BLU present, the settings step stays blocked until Next is enabled again
                // elsewhere.
                btnNextSettings.Enabled = false;
            }

            // Both handlers are called directly with null event args. This brings the dependent
            // limit controls in line with the visibility and radio state set above. Both handlers
            // must therefore accept a null sender state and null args.
            rbStringLimit_CheckedChanged(this, null);
            chkBoxAlarmLimits_CheckedChanged(this, null);
        }

        /// <summary>
        /// Builds the BVR test mode list. Standard (cell) mode is always offered. UI mode is added
        /// only when the combination is exactly bvr alone and the unit is not a BVR200_LT with
        /// firmware 1.3 or newer.
        /// </summary>
        List<ComboBoxItem<global::CommonLayer.BVR.TestModeBVR>> GetTestModeOptions(DeviceCombinations devices)
        {
            // Short-circuit: the firmware text is parsed only for a lone BVR of type BVR200_LT.
            // The same numeric-format rule as in _form_setDeviceSettings applies.
            if (devices == DeviceCombinations.bvr && !(uredjajBVR.Tip.TipUredjEnum == BLL.Uredjaji.TipUredjajaEnum.BVR200_LT && Convert.ToDouble(uredjajBVR.Tip.Fw_version, CultureInfo.InvariantCulture) >= 1.3))
            {
                return new List<ComboBoxItem<global::CommonLayer.BVR.TestModeBVR>>
                        {
                            new ComboBoxItem<global::CommonLayer.BVR.TestModeBVR> { View = Aplikacija.BATApp.Resources.StringResources_BATForm.StandardMode, Value = global::CommonLayer.BVR.TestModeBVR.Cell },
                            new ComboBoxItem<global::CommonLayer.BVR.TestModeBVR> { View = Aplikacija.BATApp.Resources.StringResources_BATForm.UIMode, Value = global::CommonLayer.BVR.TestModeBVR.UI }
                        };
            }
            return new List<ComboBoxItem<global::CommonLayer.BVR.TestModeBVR>>
                            {
                                new ComboBoxItem<global::CommonLayer.BVR.TestModeBVR> { View = Aplikacija.BATApp.Resources.StringResources_BATForm.StandardMode, Value = global::CommonLayer.BVR.TestModeBVR.Cell },
                            };
        }

        /// <summary>
        /// Builds the IBAR test mode list: standard (cell) mode and UR mode, always both.
        /// </summary>
        List<ComboBoxItem<global::CommonLayer.IBAR.TestModeIBAR>> GetTestModeOptionsIBAR()
        {

            return new List<ComboBoxItem<global::CommonLayer.IBAR.TestModeIBAR>>
                            {
                                new ComboBoxItem<global::CommonLayer.IBAR.TestModeIBAR> { View = Aplikacija.BATApp.Resources.StringResources_BATForm.StandardMode, Value = global::CommonLayer.IBAR.TestModeIBAR.Cell },
                                new ComboBoxItem<global::CommonLayer.IBAR.TestModeIBAR> { View = Aplikacija.BATApp.Resources.StringResources_BATForm.URMode, Value = global::CommonLayer.IBAR.TestModeIBAR.UR }
                            };
        }

        /// <summary>
        /// Rebinds the battery list from the in-memory BVR database. Unlike cbBvrTestMode, the
        /// handler is re-attached before DataSource is assigned. Binding the new list therefore
        /// reaches cbBattery_SelectedValueChanged for its initial selection. An empty
        /// _databaseBVR22 binds an empty list.
        /// </summary>
        void UpdateListBatteryItems()
        {
            cbBattery.SelectedValueChanged -= cbBattery_SelectedValueChanged;
            cbBattery.ValueMember = "Value";
            cbBattery.DisplayMember = "View";
            cbBattery.SelectedValueChanged += cbBattery_SelectedValueChanged;
            cbBattery.DataSource = GetListBateries(_databaseBVR22);
        }

        /// <summary>
        /// Resets form.
        /// </summary>
        public void _form_reset()
        {
            // This only flags the timers to start and re-enables the form. No inputs, settings or
            // device fields are cleared here.
            startaj_timer = true;
            this.Enabled = true;
        }
        
        /// <summary>
        /// Enables changes.
        /// </summary>
        /// <param name="on">If on</param>
        void _form_enableChanges(bool on)
        {
            // This covers only the limits, mode, cell measurement, CC and battery groups plus the
            // alarm checkbox and the Next and Back buttons. Test info fields and the status bar
            // are not affected.
            gbLimits.Enabled = on;
            gbMode.Enabled = on;
            gbCellMeasurement.Enabled = on;
            gbCC.Enabled = on;
            gbBattery.Enabled = on;
            cbAlarmLimits.Enabled = on;
            btnNextSettings.Enabled = on;
            btnBack.Enabled = on;
        }
        /// <summary>
        /// Registers Events.
        /// </summary>
        void _form_registerEvents()
        {
            // This subscribes nothing. In CC mode with a BLU detected, it calls the type-mode
            // handler directly (null args) so the CC controls match the current selection before
            // settings are read.
            if (testSettings.BLU_detected && testSettings.CC_mode) {
                cboTypeMode_SelectedIndexChanged(this, null);
            }
        }

        /// <summary>
        /// Status update.
        /// </summary>
        /// <param name="status"></param>
        void _form_setStatus(string status)
        {
            lblStatus.Text = status;
        }

        /// <summary>
        /// Sets a ready status for parallel mode.
        /// </summary>
        void _form_setParallelModeReady(string status)
        {
            // Same effect as _form_setStatus; the text is shown in lblStatus as given.
            lblStatus.Text = status;
        }
    }
}
