/*
 * Holds the viewer's state and its constructors. Each constructor selects one source: live
 * BLU/BVR, a BLU test resumed with its samples, BLU/BVS, IBAR, a binary-serialized new file, an
 * old file path, or a BLU file downloaded from the device. Every constructor runs
 * InitializeComponent and then setParents. Most then load the settings and start the timers that
 * match the monitoring mode. File loading is left to BATViewer_Shown, which dispatches on
 * typeFile. The shown handler also links the IBAR test selectors, so choosing a test on one chart
 * selects it on the others.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.Controls;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using CommonLayer;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BLU;
using System.Timers;
using DevComponents.DotNetBar;

namespace ZALRINIA.Aplikacija.BATApp {
	public partial class BATViewer : Form {
		#region VARIABLES

		public bool IsTayland { get; set; }

		/// <summary>
		/// This is assigned again in setParents. Continuations and showCellSamples use it to run
		/// work on the UI thread.
		/// </summary>
		TaskScheduler uiSch = TaskScheduler.FromCurrentSynchronizationContext();

		/// <summary>
		/// The UI culture at creation time. Worker code applies it to its thread's CurrentCulture.
		/// </summary>
		CultureInfo currentCulture = CultureInfo.CurrentUICulture;

		public List<String> ThailandSerialNumbers = new List<String>{ "17BL615", "17BL708", "17BL709" };

		Task commTask;
		/// <summary>
		/// Starts true and is cleared only while a file loads. FormClosing ignores close requests
		/// while it is false.
		/// </summary>
		bool timer_init_finish = true;
		public BATForm _settingsForm;
		private PauseMenu pause_menu;
		private SetMenu set_menu;
		internal uint fPreviousExecutionState = 0;
		public bool isImportingBVRResults = false;
		internal BLU uredjajBLU = null;
		internal BVR uredjajBVR = null;
		internal BVS uredjajBVS = null;
		internal IBAR uredjajIBAR = null;
		
		public List<bool> TempActiveCellsForImporting = new List<bool>();

		BATForm mainForm = null;
		/// <summary>
		/// testSettings (TestSettings) and test_settings (TestSettings2) are different types. File
		/// loading replaces both together with test_info and results.
		/// </summary>
		internal ResultExport.TestSettings testSettings = new ResultExport.TestSettings();
		Message msg = new Message("");

		ResultExport.BLU.StartValues _startDischargeValues = new ResultExport.BLU.StartValues();

		object _lockObj = new object(), _lockObj2 = new object(), _lockObjBVS_test = new object(), _lockObjBLU_test = new object(), _lockObjBLU_noTest = new object(), _lockObjAutoSave = new object();

		ManualResetEventSlim _bgwResetEvent = new ManualResetEventSlim(false);
		ManualResetEventSlim _bgwResetEventBVR = new ManualResetEventSlim(false);
		ManualResetEventSlim _bgwResetEventBLU_test = new ManualResetEventSlim(false);
		ManualResetEventSlim _bgwResetEventBLU_resume = new ManualResetEventSlim(false);
		ManualResetEventSlim _bgwResetEventBLU_notest = new ManualResetEventSlim(false);
		ManualResetEventSlim _bgwResetEventBVS_test = new ManualResetEventSlim(false);
		ManualResetEventSlim _bgwResetEventAutoSave = new ManualResetEventSlim(false); 
		ManualResetEventSlim _bgwResetEventIBAR = new ManualResetEventSlim(false);

		CustomMessageBox cmb = new CustomMessageBox("");

		/// <summary>
		/// The path of an opened file. It stays empty for live device sessions.
		/// </summary>
		internal string _path = "";
		internal string current_scan = "";
		internal string currentTest = "";

		bool tolerate_error = true;
		int count_error = 0;

		int count_empty = 0;
		int max_for_count_empty = 30;

		/// <summary>
		/// Together with results.updated, this decides whether FormClosing asks to save.
		/// </summary>
		internal bool fileChanged = false;
		/// <summary>
		/// Set by error code 8 in PrijaviGresku.
		/// </summary>
		bool zabrana_cooling = false;
		bool setMenuFlag = false;

		private bool slanje_seta = false;

		internal bool flagSave = false;
		/// <summary>
		/// Set through SetPathAndFileType by the file constructors. It stays none for live device
		/// sessions.
		/// </summary>
		internal FileType typeFile = FileType.none;
		private BLUStatusStart _statusStart = BLUStatusStart.none;

		//Passed Limit
		bool alarmVoltgePrikazan = false;
		bool alarmCapacityPrikazan = false;
		bool alarmVrijemePrikazan = false;

		//END TEST OPTIONS
		bool endVoltageReached = false;
		bool endCapacityreached = false;

		bool u_procesu = false;
		bool u_procesu3 = false;

		bool cancel = false;

		bool _flagShowRemainingTime = false;

		string _responsesBVRCP = "";
		string _responsesBLUTest = "";
		string _responsesBVRTest = "";
		bool isDeviceBVR22 = false;
		bool _bvrInTest = false;
		bool autoResumingBLUStopped = false;
		bool promjena_vrijednosti = false;
		double Old_Test_value = 0;
		List<double> currentEmergencyStopCheckList = new List<double>();
		double currentEmergencyStopValue = 0.3;			

		internal ResultExport.TestInfo test_info = new ResultExport.TestInfo();
		internal ResultExport.TestSettings2 test_settings = new ResultExport.TestSettings2();
		internal ResultExport.Results results = new ResultExport.Results();

		#region Timers
		private System.Timers.Timer timerBVRTestCP;
		private System.Timers.Timer timerBVRTest;
		private System.Timers.Timer timerIBARTest;
		private System.Timers.Timer timerIBARNoTest;
		private System.Timers.Timer timerBVRNoTest;
		private System.Timers.Timer timerBLUNoTest;
		private System.Timers.Timer timerBLUTest;
		private System.Timers.Timer timerBLUCooling;
		private System.Timers.Timer timerBLUResume;
		private System.Timers.Timer timerBVSTest;
		private System.Timers.Timer timerAutoSave;

		#endregion

		//-----DEVICES-----
		internal List<byte> tmpBVS_odgovor = new List<byte>();
		internal int broj_preskocenih = 0;

		int brojac = 0;
		int brojacAmerica = 0;

		bool america = true;
		bool prvi_prolaz_cc = true;
		bool first_in_current = true;

		int trajanjetesta = 0;
		int brojpromjena = 0;
		int cooling = 0;

		internal bool test_startan_bvs = false;

		DateTime vrijeme_starta;
		TimeSpan remaining_time;
		TimeSpan _lastStatusCheck;

		int countBVS_NegativeTime = 0;
		int temp_secondRemaining_bvs = 0;

		internal TimeSpan timeBVR = new TimeSpan(0, 0, 0, 0, 0);

		bool bvs_lostPower = false;
		bool checkSlaves = false;

		int brojacNuleOdgovoraSlave = 0;
		internal Double zeroing_current = 0;
		bool BVSModuleNumChanged = false;
		int index_of_removed_cell = 0;

		bool bvs_warningMessage_ignored = false;
		bool bvs_failMessage_ignored = false;

		byte[] split_bytes = new byte[] { 250, 251 };
		byte[] split_bytes_stop = new byte[] { 253, 254 };

		int maxLimit_BVSZeros = 10;

		bool BVSConnectedFromBegginig = true;
		int _bvrEmptyCounter = 0;
		#endregion

		#region END

		public BATViewer(Form _batForm, ResultExport.TestInfo _testInfo, ResultExport.TestSettings2 _testSettings, BLU blu, BVR bvr, ResultExport.TestSettings _settings) {
			#region Test start
			// setParents needs the controls created by InitializeComponent, so every constructor
			// calls them in this order.
			InitializeComponent();

			setParents();
			SetAllTestSettingsFromConstructor(_testInfo, _testSettings, _settings);

			results.ResetClass();

			mainForm = _batForm as BATForm;
			uredjajBLU = blu;
			uredjajBVR = bvr;

			_startDischargeValues = new ResultExport.BLU.StartValues(testSettings);

			//Sets blu monitoring mode
			gbManual.Visible = true;
			StartUITask(setMonitoringMode);

			this.StartUITask(dischargeValues.setBLUViewer, this);

			trajanjetesta = Convert.ToInt32(testSettings.Time_min);

			// && binds tighter than ||, so the switch is turned on either for a BVR in UI test
			// mode or for any BLU.
			if (bvr != null && testSettings.TestModeBVR == global::CommonLayer.BVR.TestModeBVR.UI || blu != null) { 
				switchButton1.SetValue(true, eEventSource.Code);
			}

			// These are substring checks on the mode string. Each matching device timer starts as
			// soon as the viewer is built.
			if (test_settings.Cell_voltage_monitoring_mode.Contains("BVR")) _setTimerState(TimerType.bvr_test, TimerState.start);

			if (test_settings.Cell_voltage_monitoring_mode.Contains("BVS")) _setTimerState(TimerType.bvs_test, TimerState.start);
			 
			if (testSettings.BLU_detected) {
				_setTimerState(TimerType.blu_noTest, TimerState.start);
			}
			else {
				// Without a detected BLU, the BLU switch and status are hidden and the tool strip
				// is enabled.
				toolStripControl1.setEnabled(true);
				switchButton1.Visible = false;
				this.StartUITask(_enable_BLUControlButtons, false, new List<string> { "" });
				tsslBLU.Visible = false;
			}
			CheckIsTayland(uredjajBLU);
			#endregion
		}

		//Konstruktor za slanje BLU seta u testu
		public BATViewer(ResultExport.TestInfo _testInfo, ResultExport.TestSettings2 _testSettings, BLU blu, ResultExport.TestSettings _settings, List<SampleBLU> _bluSamples) {
			#region Test start
			InitializeComponent();

			setParents();

			// The resume state is set before the settings, and the samples already collected are
			// added to the reset results, so the display continues the running test.
			_statusStart = BLUStatusStart.test_resume;

			SetAllTestSettingsFromConstructor(_testInfo, _testSettings, _settings);

			results.ResetClass();
			results.Blu_samples.AddRange(_bluSamples);

			uredjajBLU = blu;

			_startDischargeValues = new ResultExport.BLU.StartValues(testSettings);

			//Sets blu monitoring mode
			gbManual.Visible = true;
			StartUITask(setMonitoringMode);

			this.StartUITask(dischargeValues.setBLUViewer, this);

			StartUITask(exportBLUResult);

			trajanjetesta = Convert.ToInt32(testSettings.Time_min);

			// The blu_noTest timer starts even though BLU_detected is not checked here.
			_setTimerState(TimerType.blu_noTest, TimerState.start);
			#endregion
		}

		//Novi konstruktor za BVS
		public BATViewer(Form _batForm, ResultExport.TestInfo _testInfo, ResultExport.TestSettings2 _testSettings, BLU blu, BVS bvs, ResultExport.TestSettings _settings) {
			#region Test start
			InitializeComponent();

			setParents();
			SetAllTestSettingsFromConstructor(_testInfo, _testSettings, _settings);

			results.ResetClass();

			mainForm = _batForm as BATForm;
			uredjajBLU = blu;
			uredjajBVS = bvs;

			_startDischargeValues = new ResultExport.BLU.StartValues(testSettings);

			//Sets blu monitoring mode
			gbManual.Visible = true;
			StartUITask(setMonitoringMode);

			this.StartUITask(dischargeValues.setBLUViewer, this);

			// The BVS group is first shown in its stopped state. Then _performStart is called
			// directly.
			this.StartUITask(gbBVS._form_BVSStopped, this);

			

			
			trajanjetesta = Convert.ToInt32(testSettings.Time_min);

			gbBVS._performStart();
			

			if (testSettings.BLU_detected) {
				_setTimerState(TimerType.blu_noTest, TimerState.start);
			}
			else {
				toolStripControl1.setEnabled(true);
				this.StartUITask(_enable_BLUControlButtons, false, new List<string> { "" });
				tsslBLU.Visible = false;
			}
			if (testSettings.StringVoltageBVS || testSettings.StringCurrentBVS)
				this.StartUITask(bluPanel1._form_setStringGraph, StringGraph.charge);

			// The switch is visible whenever a BLU is detected or either BVS string measurement is
			// enabled.
			switchButton1.Visible = testSettings.BLU_detected || testSettings.StringCurrentBVS || testSettings.StringVoltageBVS;
			CheckIsTayland(uredjajBLU);
			#endregion
		}

		//Konstruktor za novi IBAR
		public BATViewer(Form _batForm, ResultExport.TestInfo _testInfo, ResultExport.TestSettings2 _testSettings, IBAR ibar, ResultExport.TestSettings _settings) {
			#region Test start
			InitializeComponent();

			setParents();
			SetAllTestSettingsFromConstructor(_testInfo, _testSettings, _settings);

			results.ResetClass();

			mainForm = _batForm as BATForm;
			uredjajIBAR = ibar;


			// The IBAR constructor does not make gbManual visible first.
			StartUITask(setMonitoringMode);

			_form_IbarConnected();

			//Start testa
			if (test_settings.Cell_voltage_monitoring_mode.Contains("IBAR")) {
				// The device is remote-enabled before its test timer starts. This needs a non-null
				// ibar whenever the mode contains IBAR.
				uredjajIBAR.RemoteEnable();
				_setTimerState(TimerType.ibar_test, TimerState.start);
			}

			#endregion
		}

		//Konstruktor za otvaranje nove datoteke
		public BATViewer(Stream _fileStream, String path) {
			#region Open new file
			InitializeComponent();

			setParents();

			// The stream is deserialized with ResultFileBinder into one model. The model then
			// supplies device data, results, test settings and test info, in that order.
			ResultExport.ModelDischargeTest modelFile = ((ResultExport.ModelDischargeTest)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter() { Binder = new ResultExport.ResultFileBinder() }.Deserialize(_fileStream));

			SetPathAndFileType(path, FileType.new_file);

			// A new BLU object exists before SetDeviceData runs.
			uredjajBLU = new BLU();
			SetDeviceData(modelFile);

			SetResultClass(modelFile);
			SetTestSettings(modelFile);
			SetTestInfo(modelFile);

			setMonitoringMode();
			UpdateGUIFromOpenFilestreamConstructor();
			_form_IbarNotConnected();

			if (testSettings.CC_mode) {
				dischargeValues.SetVisibleCP(testSettings.CC_load);
			}

			SetStatusBarData();
			bluPanel1.SetVisibleFilterButton(true);
			CheckIsTayland(uredjajBLU);
			#endregion
		}

		//Otvaranje stare datoteke
		public BATViewer(String path) {
			#region Open old file
			// Only the path and type are recorded here. The file is read later by openFile_old
			// from BATViewer_Shown.
			InitializeComponent();
			setParents();
			results.ResetClass();
			uredjajBLU = new BLU(); 
			gbManual.Visible = true;
			tsslBLU.Text = TestPlan.DataSetExport.getLocalizableString("FileOpened");
			tsslBVR.Visible = false;
			SetPathAndFileType(path, FileType.old_file);
			setMonitoringMode();
			#endregion
		}

		public BATViewer(String path, bool fromDeviceBLU) {
			#region Open blu file from device
			InitializeComponent();
			setParents();
			results.ResetClass();

			// These preset cell limits apply before the downloaded file is read.
			testSettings.Cell_max = 14.10;
			testSettings.Cell_min = 10.50;

			// This flag makes openFile_startTimer disable the cell results instead of starting
			// bvr_test, unless Auto_limits is set.
			testSettings.blu_downloaded_file = true;

			uredjajBLU = new BLU();
			Text = Path.GetFileNameWithoutExtension(path);
			gbManual.Visible = true;
			tsslBLU.Text = TestPlan.DataSetExport.getLocalizableString("FileOpened");
			SetPathAndFileType(path, FileType.blu_downloaded_file);
			bluPanel1.SetVisibleFilterButton(true);
			setMonitoringMode();
			#endregion
		}

		private void setParents() {
			// Captured again in the constructor, which runs on the UI thread, so uiSch targets
			// this form's synchronization context.
			uiSch = TaskScheduler.FromCurrentSynchronizationContext();

			// Each child control receives this viewer, and each tab also receives the result type
			// it shows.
			this.StartUITask(bluPanel1.setParent, this);

			this.StartUITask(tabCellV.setFields, this, ResultExport.ResultTypeEnum.CellVoltage);
			this.StartUITask(tabCellmV.setFields, this, ResultExport.ResultTypeEnum.IntercellConnectionVoltage);
			this.StartUITask(tabCellT.setFields, this, ResultExport.ResultTypeEnum.CellTemperature);
			this.StartUITask(tabCellATC.setFields, this, ResultExport.ResultTypeEnum.AmbientTemperatureConn);
			this.StartUITask(tabCellDensity.setFields, this, ResultExport.ResultTypeEnum.CellDensity);

			this.StartUITask(tabIBARResistance.setFields, this, ResultExport.ResultTypeEnum.Resistance);
			this.StartUITask(tabIBARVoltage.setFields, this, ResultExport.ResultTypeEnum.Voltage);
			this.StartUITask(tabIBARTemperature.setFields, this, ResultExport.ResultTypeEnum.Temperature);
			this.StartUITask(tabIBARConductance.setFields, this, ResultExport.ResultTypeEnum.Conductance);

			this.StartUITask(gbManual.setParent, this);
			this.StartUITask(gbBVS.setParent, this);
			this.StartUITask(toolStripControl1.setParent, this);
			this.StartUITask(criticalValues1.setParent, this);
			this.StartUITask(bvsDischargeValues.setParent, this);
		}


		private void BATViewer_Shown(object sender, EventArgs e) {
			// BeginInvoke posts the maximize, so it runs after the Shown handler has finished.
			BeginInvoke(new Action(() => WindowState = FormWindowState.Maximized));

			if (uredjajBVR != null) {
				// The BVR group is wired only here, because it needs the device's
				// HasAmbientalTemperature.
				this.StartUITask(gbBVR.setParent, this, uredjajBVR.HasAmbientalTemperature);
				if (uredjajBVR.Tip.TipUredjEnum == TipUredjajaEnum.BVR22) {
					isDeviceBVR22 = true;
				}
			}
			else if (uredjajIBAR != null) {
				gbIBAR.setParent(this);
			}

			switch (typeFile) {
				case FileType.old_file:
					// timer_init_finish is cleared before a file load is scheduled, which blocks
					// closing until the load finishes.
					timer_init_finish = false;
					StartUITask(openFile_old);
				break;
				case FileType.new_file:
					timer_init_finish = false;
					StartUITask(openFile_new);
				break;
				case FileType.blu_downloaded_file:
					timer_init_finish = false;
					this.StartUITask<string>(openFile_blu, _path);
				break;
				case FileType.none:
					StartUITask(bluPanel1.setColors);
				break;
				
			}

			_showLoadingData(true);
			this.StartUITask(dischargeValues.setBLUViewer, this);
			_showLoadingData(false);

			StartUITask(toolStripControl1.loadSettings_enableImport);
			flowBLUBtns.Visible = testSettings.BLU_detected;
			// The selector handlers are attached only after the load is scheduled.
			tabIBARResistance.cbActiveTest.SelectedIndexChanged += CbActiveTest_SelectedIndexChangedResistance;
			tabIBARTemperature.cbActiveTest.SelectedIndexChanged += CbActiveTest_SelectedIndexChangedTemperature;
			tabIBARVoltage.cbActiveTest.SelectedIndexChanged += CbActiveTest_SelectedIndexChangedVoltage;
		}

		private void CbActiveTest_SelectedIndexChangedVoltage(object sender, EventArgs e) {
			int selectedIndex = (sender as ComboBox).SelectedIndex;
			// The target is changed only if it differs, already has a selection, and has enough
			// items. The handler this fires then finds the two tabs already equal, which stops the
			// loop. Example: choosing 2 here while Resistance shows 1 and holds 4 items sets
			// Resistance to 2. The conductance tab is not linked.
			if (
				tabIBARResistance.cbActiveTest.SelectedIndex != selectedIndex &&
				tabIBARResistance.cbActiveTest.SelectedIndex != -1 &&
				tabIBARResistance.cbActiveTest.Items.Count > selectedIndex
				) {
				tabIBARResistance.cbActiveTest.SelectedIndex = (sender as ComboBox).SelectedIndex;
			}
			if (
				tabIBARTemperature.cbActiveTest.SelectedIndex != selectedIndex &&
				tabIBARTemperature.cbActiveTest.SelectedIndex != -1 &&
				tabIBARTemperature.cbActiveTest.Items.Count > selectedIndex
				) {
				tabIBARTemperature.cbActiveTest.SelectedIndex = (sender as ComboBox).SelectedIndex;
			}
		}

		private void CbActiveTest_SelectedIndexChangedTemperature(object sender, EventArgs e) {
			int selectedIndex = (sender as ComboBox).SelectedIndex;
			// Same guards as the voltage handler: the target must differ, have a selection, and
			// have more items than the selected index.
			if (
				tabIBARResistance.cbActiveTest.SelectedIndex != selectedIndex &&
				tabIBARResistance.cbActiveTest.SelectedIndex != -1 &&
				tabIBARResistance.cbActiveTest.Items.Count > selectedIndex
				) {
				tabIBARResistance.cbActiveTest.SelectedIndex = (sender as ComboBox).SelectedIndex;
			}
			if (
				tabIBARVoltage.cbActiveTest.SelectedIndex != selectedIndex &&
				tabIBARVoltage.cbActiveTest.SelectedIndex != -1 &&
				tabIBARVoltage.cbActiveTest.Items.Count > selectedIndex
				) {
				tabIBARVoltage.cbActiveTest.SelectedIndex = (sender as ComboBox).SelectedIndex;
			}
		}

		private void CbActiveTest_SelectedIndexChangedResistance(object sender, EventArgs e) {
			int selectedIndex = (sender as ComboBox).SelectedIndex;
			// Same guards as above, so a change started on any of the three tabs settles after one
			// round of handler calls.
			if (
				tabIBARVoltage.cbActiveTest.SelectedIndex != selectedIndex &&
				tabIBARVoltage.cbActiveTest.SelectedIndex != -1 &&
				tabIBARVoltage.cbActiveTest.Items.Count > selectedIndex
				) {
				tabIBARVoltage.cbActiveTest.SelectedIndex = (sender as ComboBox).SelectedIndex;
			}
			if (
				tabIBARTemperature.cbActiveTest.SelectedIndex != selectedIndex &&
				tabIBARTemperature.cbActiveTest.SelectedIndex != -1 &&
				tabIBARTemperature.cbActiveTest.Items.Count > selectedIndex
				) {
				tabIBARTemperature.cbActiveTest.SelectedIndex = (sender as ComboBox).SelectedIndex;
			}
		}

		#endregion
	}
}
