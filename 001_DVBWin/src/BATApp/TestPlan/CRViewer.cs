/*
 * Builds and shows a Stimulsoft report for one set of test results, and lets the user choose which
 * tests, cells and time samples appear and edit the header, general data, logo and comments. The
 * constructor gathers the Test, Cell and Time values of the source DataSet blu into paired value
 * and flag lists, makes dataReport as a copy of blu plus the graph table, applies the first row
 * filters and renders once. Each filter method sets a RowFilter on a blu table's DefaultView and
 * swaps the dataReport table of the same name for a filtered copy. refreshReport then binds
 * dataReport, lets setParameters switch bands, charts and pages on or off from the check boxes and
 * row counts, compiles and renders. Template tables lose columns at most once, because the same
 * StiReport object is rendered again on every refresh, and on closing the edited header and
 * general data go back into the main form's test info.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.MiniForms;
using ZALRINIA.Aplikacija.BATApp.Resources;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.TestPlan.Reports;
using ZALRINIA.Aplikacija.Properties;
using Stimulsoft.Report;
using Stimulsoft.Report.Chart;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Components.Table;
using Stimulsoft.Report.Design;
using Stimulsoft.Report.Viewer;
using Stimulsoft.Base;
using Stimulsoft.Base.Drawing;


namespace ZALRINIA.Aplikacija.BATApp.TestPlan
{
	public partial class CRViewer : Form
	{
		/// <summary>
		/// Working copy that the report binds to through RegData. Filtered tables and the edited
		/// GeneralData and HeaderInfo tables replace the tables of the same name here, while blu
		/// keeps every row.
		/// </summary>
		private DataSet dataReport;

		/// <summary>
		/// Unfiltered source data. The filter methods set RowFilter on its tables' DefaultView, and
		/// its row counts decide which buttons, charts and pages exist at all.
		/// </summary>
		private DataSet blu;

		/// <summary>
		/// Graph table from the caller; adaptGraph adds a copy of it to dataReport.
		/// </summary>
		private DataTable images;

		private DataTable filtered_images;

		private TestSettings2 test_settings;

		private TestInfo test_info;

		private ResultExport.TestSettings settings;

		private BATViewer mainForm;

		private IContainer components;

		private OpenFileDialog openFileDialog1;

		private Panel panel1;

		private GroupBox groupBox2;

		private Panel panel3;

		private Panel panelReport;

		private StiReport stiReport1;

		private StiReportDataSource stiReportDataSource2;

		private dataBLU dataBLU1;

		private StiReportDataSource stiReportDataSource1;

		private StiViewerControl stiViewerControl1;

		private Button btnBrowse;

		private CheckBox cbGroup;

		private CheckBox cbLogo;

		private StiReportDataSource stiReportDataSource3;

		private Button btnCompany;

		/// <summary>
		/// Last image path chosen in btnBrowse_Click. It keeps its old value when the dialog is
		/// cancelled and is saved to SettingsReport on closing.
		/// </summary>
		private string logoPath = "";

		private FlowLayoutPanel flowLeft;

		private FlowLayoutPanel flowHeader;

		private Button button2;

		private GroupBox gbCellMeasurement;

		private FlowLayoutPanel flowLayoutPanel3;

		private GroupBox gbData;

		private FlowLayoutPanel flowResult;

		private Button btnRefresh;

		private GroupBox groupBox4;

		private FlowLayoutPanel flowGeneral;

		private GroupBox gbComment;

		private FlowLayoutPanel flowLayoutPanel1;

		private Button btnComment;

		private RadioButton rbChartSizeS;

		private RadioButton rbChartSizeL;

		private GroupBox groupBox1;

		private StiReportDataSource stiReportDataSource4;

		/// <summary>
		/// One flag for each entry of tests at the same index. The two lists must stay the same
		/// length, because the filter methods index both with one counter.
		/// </summary>
		private List<bool> showing_tests = new List<bool>();

		private List<string> tests = new List<string>();

		/// <summary>
		/// Flags for cells, paired by index; all start true, so every cell is shown at first.
		/// </summary>
		private List<bool> showing_cells = new List<bool>();

		private List<string> cells = new List<string>();

		/// <summary>
		/// Paired flags and values for the distinct Test and Cell values of dtIBARResults; all IBAR
		/// flags start true.
		/// </summary>
		private List<bool> IBAR_showing_tests = new List<bool>();

		private List<string> IBARtests = new List<string>();

		private List<bool> IBAR_showing_cells = new List<bool>();

		private List<string> IBARcells = new List<string>();

		/// <summary>
		/// Time values of dtResults in row order, duplicates kept, paired by index with
		/// showing_samples.
		/// </summary>
		private List<string> samples = new List<string>();

		private List<bool> showing_samples = new List<bool>();

		/// <summary>
		/// Time values of dtUIMode, paired by index with showing_samplesUI in the same way as
		/// samples.
		/// </summary>
		private List<string> samplesUI = new List<string>();

		private List<bool> showing_samplesUI = new List<bool>();

		/// <summary>
		/// RowFilter fragment on Test that setCells2Show joins with AND. It stays empty until
		/// setTests2Show runs, and it holds only the fragment from the latest call, whether that
		/// call came from tests or from IBARtests.
		/// </summary>
		private string filter_test = "";

		/// <summary>
		/// RowFilter fragment on [Cell] that setTests2Show joins with AND; empty until
		/// setCells2Show runs.
		/// </summary>
		private string filter_cell = "";

		private StiReportDataSource stiReportDataSource5;

		private StiReportDataSource stiReportDataSource6;

		private CheckBox cbNumericalResults;

		private CheckBox cbGraphicalResults;

		private Button btnCells;

		private Button btnScans;

		private Button btnDischargeSamples;

		private Button btnUI;

		private StiReportDataSource stiReportDataSource7;

		private Button btnIBARCells;

		private Button btnIBARTests;

		private string fileNameDVVB = "";

		/// <summary>
		/// Set once IBARLimits has removed the warning columns, so that later refreshes of the same
		/// template object do not remove further columns.
		/// </summary>
		private bool ibarLimitColumnsDeleted;

		/// <summary>
		/// Order matters here: the Add methods read blu and fill the lists, dataReport must exist
		/// before adaptGraph and the filter calls that replace tables in it, and every filter call
		/// passes refresh false so that the report is rendered only once, at the end.
		/// </summary>
		public CRViewer(DataSet blu, DataTable dtGraphs, string _fileName, ResultExport.TestSettings _settings, TestSettings2 _testSettings, TestInfo _testInfo, Form calling)
		{
			// The as cast gives null when the caller is not a BATViewer; the members that use
			// mainForm expect a BATViewer.
			mainForm = calling as BATViewer;
			InitializeComponent();
			settings = _settings;
			test_settings = _testSettings;
			test_info = _testInfo;
			this.blu = blu;
			fileNameDVVB = _fileName;
			images = dtGraphs;
			filtered_images = images.Copy();
			AddCellResults();
			AddBLUResults();
			AddUIModeResults();
			// flag, flag2 and flag3 record whether dtResults, dtUIMode and dtIBARResults produced
			// any values, and they decide which filters run below.
			bool flag = true;
			bool flag2 = true;
			bool flag3 = true;
			if (samples.Count == 0)
			{
				flag = false;
			}
			if (samplesUI.Count == 0)
			{
				flag2 = false;
			}
			if (IBARtests.Count == 0)
			{
				flag3 = false;
			}

			// TestLimits1 is shown only when dtResults gave at least one sample.
			RedesignLimitTable(flag);
			// The copy has to exist before adaptGraph and the filter calls, which add tables to it
			// and remove tables from it.
			dataReport = blu.Copy();
			adaptGraph();
			// For a downloaded file without Auto_limits, rows and columns are removed from three
			// template tables. This runs only here, so it happens once for each form.
			if (settings.blu_downloaded_file && !settings.Auto_limits)
			{
				(stiReport1.GetComponents()["TBatteryData"] as StiTable).DeleteRows(2, 2);
				(stiReport1.GetComponents()["TestSettings1"] as StiTable).DeleteColumns(4, 4);
				(stiReport1.GetComponents()["TestLimits1"] as StiTable).DeleteColumns(2, 2);
			}
			if (flag)
			{
				setSamples2Show(samples, showing_samples, refresh: false);
			}
			// With no tests, filter_test stays empty and setCells2Show uses its cell fragment
			// alone.
			if (tests.Count > 0)
			{
				setTests2Show(tests, showing_tests, refresh: false);
			}
			if (flag2)
			{
				setSamplesUI2Show(samplesUI, showing_samplesUI, refresh: false);
			}
			// This runs after the CellResults test filter, so filter_test ends up holding the IBAR
			// test fragment and setCells2Show joins the IBAR cell fragment to it. Both calls
			// filter the CellResults, dtBVR_* and dtIBAR_* tables alike.
			if (flag3)
			{
				setTests2Show(IBARtests, IBAR_showing_tests, refresh: false);
				setCells2Show(IBARcells, IBAR_showing_cells, refresh: false);
			}
			// Static Stimulsoft engine option set before the first render. Being static, it
			// applies to every report in the process, not only this one.
			StiOptions.Engine.Image.UseImageCloning = true;
			refreshReport();
		}

		/// <summary>
		/// Adds a copy of images to dataReport. It must run only once, because a DataSet refuses a
		/// second table with the same name and throws DuplicateNameException.
		/// </summary>
		public void adaptGraph()
		{
			dataReport.Tables.Add(images.Copy());
		}

		/// <summary>
		/// Gathers the distinct Test and Cell values of CellResults and dtIBARResults into the
		/// paired lists and hides the buttons of an empty table. For CellResults only the first and
		/// last tests start shown, so tests 1, 2, 3 give flags true, false, true; every cell and
		/// every IBAR test and cell start shown.
		/// </summary>
		public void AddCellResults()
		{
			if (blu.Tables["CellResults"].Rows.Count <= 0)
			{
				btnCells.Visible = false;
				btnScans.Visible = false;
			}
			else
			{
				DataView dataView = new DataView(blu.Tables["CellResults"]);
				// ToTable with distinct true and one column gives one row for each different Test
				// value.
				DataTable dataTable = dataView.ToTable(distinct: true, "Test");
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					tests.Add(dataTable.Rows[i][0].ToString());
					showing_tests.Add(item: false);
				}
				// Index 0 exists because the table has rows, so there is at least one distinct
				// test. With only one test, both lines set the same flag.
				showing_tests[0] = true;
				showing_tests[showing_tests.Count - 1] = true;
				DataTable dataTable2 = dataView.ToTable(distinct: true, "Cell");
				for (int j = 0; j < dataTable2.Rows.Count; j++)
				{
					cells.Add(dataTable2.Rows[j][0].ToString());
					showing_cells.Add(item: true);
				}
			}

			if (blu.Tables["dtIBARResults"].Rows.Count <= 0)
			{
				btnIBARCells.Visible = false;
				btnIBARTests.Visible = false;
			}
			else
			{
				DataView dataView2 = new DataView(blu.Tables["dtIBARResults"]);
				DataTable dataTable3 = dataView2.ToTable(distinct: true, "Test");
				for (int k = 0; k < dataTable3.Rows.Count; k++)
				{
					IBARtests.Add(dataTable3.Rows[k][0].ToString());
					IBAR_showing_tests.Add(item: true);
				}
				DataTable dataTable4 = dataView2.ToTable(distinct: true, "Cell");
				for (int l = 0; l < dataTable4.Rows.Count; l++)
				{
					IBARcells.Add(dataTable4.Rows[l][0].ToString());
					IBAR_showing_cells.Add(item: true);
				}
			}

			// The cell-measurement group is shown when either cell table has rows.
			gbCellMeasurement.Visible = ((blu.Tables["dtIBARResults"].Rows.Count > 0 || blu.Tables["CellResults"].Rows.Count > 0) ? true : false);
		}

		/// <summary>
		/// Lists every Time value of dtResults and, when there are samples, shows the second and
		/// the last one. With five samples the flags are false, true, false, false, true; with one
		/// sample the only flag is true.
		/// </summary>
		public void AddBLUResults()
		{
			if (blu.Tables["dtResults"].Rows.Count <= 0)
			{
				btnDischargeSamples.Visible = false;
				return;
			}
			DataView dataView = new DataView(blu.Tables["dtResults"]);
			// distinct false keeps repeated Time values, so samples stays aligned row for row with
			// dtResults.
			DataTable dataTable = dataView.ToTable(distinct: false, "Time");
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				samples.Add(dataTable.Rows[i][0].ToString());
				showing_samples.Add(item: false);
			}
			if (showing_samples.Count > 0)
			{
				showing_samples[0] = true;
				// With more than one sample, the first one is turned off again and the second is
				// shown in its place.
				if (showing_samples.Count > 1)
				{
					showing_samples[0] = false;
					showing_samples[1] = true;
				}
				showing_samples[showing_samples.Count - 1] = true;
			}
		}

		public void AddUIModeResults()
		{
			// dtUIMode may be missing from blu, so Contains is checked before the table is
			// indexed.
			if (!blu.Tables.Contains("dtUIMode") || blu.Tables["dtUIMode"].Rows.Count <= 0)
			{
				btnUI.Visible = false;
				return;
			}
			DataView dataView = new DataView(blu.Tables["dtUIMode"]);
			DataTable dataTable = dataView.ToTable(distinct: false, "Time");
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				samplesUI.Add(dataTable.Rows[i][0].ToString());
				showing_samplesUI.Add(item: false);
			}
			// The first and last UI samples start shown, for example flags true, false, false,
			// true for four samples.
			if (showing_samplesUI.Count > 0)
			{
				showing_samplesUI[0] = true;
				showing_samplesUI[showing_samplesUI.Count - 1] = true;
			}
		}

		/// <summary>
		/// Binds dataReport, sets component states, compiles and renders. Every setX2Show call with
		/// refresh true, every check-box change and every edit dialog comes through here.
		/// </summary>
		public void refreshReport()
		{
			try
			{
				// dataReport is registered again on each refresh, because the filter and edit
				// methods replace its tables with new DataTable objects.
				stiReport1.RegData(dataReport);
				// Must run before Compile and Render, because it enables or disables bands, charts
				// and pages in the template that those steps use.
				setParameters();
				stiReport1.Compile();
				stiReport1.Render(true);
				stiViewerControl1.SetZoom(100.0);
			}
			catch (Exception ex)
			{
				// A failure in registering, compiling or rendering is shown only in a message box;
				// it is not thrown again.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Applies the check boxes and data to the template. EnablePages reads the Enabled flags
		/// set by the calls before it, so it must stay last. The IBAR parts run only when
		/// dtIBARResults has rows, because CheckIBARChart takes the Max of their values.
		/// </summary>
		public void setParameters()
		{
			Profile();
			Logo(cbLogo.Checked);
			ShowBLUNumericalResults();
			ShowBLUGraphicalResults();
			ShowCellNumericalResults();
			ShowCellGraphicalResults();
			if (blu.Tables["dtIBARResults"].Rows.Count > 0)
			{
				IBARLimits();
				IBARGraph();
			}
			// TableCustomLimits is only ever disabled here, when blu has no dtCustomLimits table;
			// nothing in this code turns it back on.
			if (!blu.Tables.Contains("dtCustomLimits"))
			{
				stiReport1.GetComponents()["TableCustomLimits"].Enabled = false;
			}
			EnablePages();
		}

		/// <summary>
		/// The profile table band needs a Discharge_mode and Profile_mode set; the profile picture
		/// band is always switched off.
		/// </summary>
		private void Profile()
		{
			stiReport1.GetComponents()["DataBandProfileTable"].Enabled = test_settings.Discharge_mode != null && settings.Profile_mode;
			stiReport1.GetComponents()["DataBandProfilePicture"].Enabled = false;
		}

		/// <summary>
		/// Decides the dtResults, note, comment and settings bands of the summary pages, and
		/// relabels the current cell for some test modes.
		/// </summary>
		private void ShowBLUNumericalResults()
		{
			StiComponent stiComponent = stiReport1.GetComponents()["DataBandBLUResults"];
			StiComponent stiComponent2 = stiReport1.GetComponents()["DataBandNote"];
			StiComponent stiComponent3 = stiReport1.GetComponents()["DataBandComment"];
			StiTable stiTable = stiReport1.GetComponentByName("TestSettings1") as StiTable;
			StiTableCell stiTableCell = ((StiContainer)(stiReport1.GetComponentByName("TableBLU") as StiTable)).Components["cellCurrent"] as StiTableCell;
			stiComponent.Enabled = blu.Tables["dtResults"].Rows.Count > 0 && cbNumericalResults.Checked;
			// The note band shows only when the Note of the first GeneralData row is neither "-"
			// nor empty; a GeneralData table with no rows would throw here.
			stiComponent2.Enabled = dataReport.Tables["GeneralData"].Rows[0]["Note"].ToString() != "-" && dataReport.Tables["GeneralData"].Rows[0]["Note"].ToString() != "";
			// The comment band shows when either Comments or Alerts in the first HeaderInfo row is
			// not empty.
			stiComponent3.Enabled = dataReport.Tables["HeaderInfo"].Rows[0]["Comments"].ToString() != "" || dataReport.Tables["HeaderInfo"].Rows[0]["Alerts"].ToString() != "";
			stiTable.Enabled = blu.Tables["SettingsData"].Rows.Count > 0 || blu.Tables["dtResults"].Rows.Count > 0;
			// The null check comes first, so a missing Test_mode leaves the cellCurrent text as
			// the template has it.
			if (test_settings.Test_mode != null && (test_settings.Test_mode.Contains("CP") || test_settings.Test_mode.Contains("Parallel") || test_settings.Test_mode.Contains("CC")))
			{
				stiTableCell.Text.Value = StringResources.TotalCurrent;
			}
		}

		private void ShowBLUGraphicalResults()
		{
			// The discharge graph needs the graphics box checked and rows in dtResults.
			stiReport1.GetComponents()["DataBandDiscGraph"].Enabled = cbGraphicalResults.Checked && blu.Tables["dtResults"].Rows.Count > 0;
			// The charge graph shows only when the discharge graph is off, so at most one of the
			// two is enabled. This reads the Enabled value set on the line before, so the two
			// lines must stay in this order.
			stiReport1.GetComponents()["DataBandChargeGraph"].Enabled = cbGraphicalResults.Checked && !stiReport1.GetComponents()["DataBandDiscGraph"].Enabled && blu.Tables.Contains("dtUIMode") && blu.Tables["dtUIMode"].Rows.Count > 0;
		}

		/// <summary>
		/// Goes through four parallel arrays by index: at i = 1 it checks dtBVR_t, sets ChartScanT
		/// and ChartLineT and passes CellTemperature. A scan and line chart pair is enabled only
		/// when its filtered table in dataReport has rows.
		/// </summary>
		private void ShowCellGraphicalResults()
		{
			stiReport1.GetComponents()["DataBandCellGraph"].Enabled = cbGraphicalResults.Checked;
			ResultTypeEnum[] types = new ResultTypeEnum[4]
			{
				ResultTypeEnum.CellVoltage,
				ResultTypeEnum.CellTemperature,
				ResultTypeEnum.AmbientTemperature,
				ResultTypeEnum.IntercellConnectionVoltage
			};
			string[] tables = new string[4] { "dtBVR_v", "dtBVR_t", "dtBVR_at", "dtBVR_mV" };
			string[] charts = new string[4] { "V", "T", "AT", "mV" };
			for (int i = 0; i < types.Length; i++)
			{
				// The counts come from dataReport, so they follow the current test and cell
				// filters.
				bool hasValues = dataReport.Tables[tables[i]].Rows.Count > 0;
				stiReport1.GetComponents()["ChartScan" + charts[i]].Enabled = hasValues;
				stiReport1.GetComponents()["ChartLine" + charts[i]].Enabled = hasValues;
				if (hasValues)
				{
					// Limits and titles are set only on charts that will show, which also keeps
					// CheckChart away from empty value sets.
					CheckChart("ChartScan" + charts[i], types[i]);
					CheckChartLine("ChartLine" + charts[i], types[i]);
				}
			}
			// The density scan chart gets titles only, through CheckChartLine. Its name has no
			// "Line", so the title ends with the scan-graph suffix.
			stiReport1.GetComponents()["ChartScanD"].Enabled = dataReport.Tables["dtBVR_d"].Rows.Count > 0;
			CheckChartLine("ChartScanD", ResultTypeEnum.CellDensity);
		}

		/// <summary>
		/// Enables the IBAR graph band and each IBAR chart whose table has rows, then sets limits
		/// and titles on the charts that have data.
		/// </summary>
		private void IBARGraph()
		{
			stiReport1.GetComponents()["DataBandIBARGraph"].Enabled = cbGraphicalResults.Checked;
			string[] tables = new string[4] { "dtIBAR_r", "dtIBAR_v", "dtIBAR_t", "dtIBAR_d" };
			foreach (string table in tables)
			{
				// The chart name comes from the table name, so "dtIBAR_r" becomes "ChartIBAR_r".
				// The counts are read from blu, which is not filtered.
				stiReport1.GetComponents()[table.Replace("dt", "Chart")].Enabled = blu.Tables[table].Rows.Count > 0;
			}
			if (blu.Tables["dtIBAR_r"].Rows.Count > 0)
			{
				// The same chart shows conductance or resistance, depending on
				// settings.MeasuresConductance.
				CheckIBARChart("ChartIBAR_r", settings.MeasuresConductance ? ResultTypeEnum.Conductance : ResultTypeEnum.Resistance);
			}
			if (blu.Tables["dtIBAR_v"].Rows.Count > 0)
			{
				CheckIBARChart("ChartIBAR_v", ResultTypeEnum.Voltage);
			}
			if (blu.Tables["dtIBAR_t"].Rows.Count > 0)
			{
				CheckIBARChart("ChartIBAR_t", ResultTypeEnum.Temperature);
			}
			if (blu.Tables["dtIBAR_d"].Rows.Count > 0)
			{
				CheckIBARDeviationGraph("ChartIBAR_d");
			}
		}

		/// <summary>
		/// Chooses which numerical bands render. The five per-quantity table bands are always off.
		/// With numerical results on, cbGroup picks the grouped bands (CellDetailed, IBARCellRes)
		/// when checked and the detailed ones (Detailed, IBARResults) when not.
		/// </summary>
		private void ShowCellNumericalResults()
		{
			StiComponent stiComponent = stiReport1.GetComponents()["DataBandCell"];
			StiComponent stiComponent2 = stiReport1.GetComponents()["DataBandUIMode"];
			StiComponent stiComponent3 = stiReport1.GetComponents()["DataBandVTable"];
			StiComponent stiComponent4 = stiReport1.GetComponents()["DataBandTTable"];
			StiComponent stiComponent5 = stiReport1.GetComponents()["DataBandATTable"];
			StiComponent stiComponent6 = stiReport1.GetComponents()["DataBandDTable"];
			StiComponent stiComponent7 = stiReport1.GetComponents()["DataBandmVTable"];
			StiComponent stiComponent8 = stiReport1.GetComponents()["DataBandDetailed"];
			StiComponent stiComponent9 = stiReport1.GetComponents()["DataBandCellDetailed"];
			StiComponent stiComponent10 = stiReport1.GetComponents()["PageBVRScanValues"];
			StiComponent stiComponent11 = stiReport1.GetComponents()["DataBandIBARResults"];
			StiComponent stiComponent12 = stiReport1.GetComponents()["DataBandIBARCellRes"];
			// These five table bands are switched off whatever the check boxes say.
			stiComponent3.Enabled = false;
			stiComponent4.Enabled = false;
			stiComponent5.Enabled = false;
			stiComponent6.Enabled = false;
			stiComponent7.Enabled = false;
			if (cbNumericalResults.Checked)
			{
				stiComponent.Enabled = true;
				stiComponent2.Enabled = blu.Tables.Contains("dtUIMode") && blu.Tables["dtUIMode"].Rows.Count > 0;
				// The BVR scan-values page needs the BVR monitoring mode and at least one filtered
				// row in dtBVRAmbientTemp.
				stiComponent10.Enabled = test_settings.Cell_voltage_monitoring_mode == "BVR" && dataReport.Tables["dtBVRAmbientTemp"].Rows.Count > 0;
				stiComponent9.Enabled = cbGroup.Checked;
				stiComponent12.Enabled = cbGroup.Checked;
				stiComponent8.Enabled = !cbGroup.Checked;
				stiComponent11.Enabled = !cbGroup.Checked;
			}
			else
			{
				stiComponent10.Enabled = false;
				stiComponent2.Enabled = false;
				stiComponent.Enabled = false;
				stiComponent9.Enabled = false;
				stiComponent8.Enabled = false;
				stiComponent12.Enabled = false;
				stiComponent11.Enabled = false;
			}
		}

		/// <summary>
		/// Shows the two IBAR limit tables only in IBAR monitoring mode. Without warning limits,
		/// the warning columns are removed from both tables at most once for this template.
		/// </summary>
		private void IBARLimits()
		{
			StiTable stiTable = stiReport1.GetComponents()["TableIBARResistanceLimits"] as StiTable;
			StiTable stiTable2 = stiReport1.GetComponents()["TableIBARVoltageLimits"] as StiTable;
			if (test_settings.Cell_voltage_monitoring_mode == "IBAR")
			{
				((StiComponent)stiTable).Enabled = true;
				((StiComponent)stiTable2).Enabled = true;
				// Without the flag, each refresh would remove another set of columns from the same
				// template.
				if (!settings.Warning_limits && !ibarLimitColumnsDeleted)
				{
					stiTable.DeleteColumns(3, 3);
					stiTable2.DeleteColumns(3, 3);
					ibarLimitColumnsDeleted = true;
				}
			}
			else
			{
				((StiComponent)stiTable).Enabled = false;
				((StiComponent)stiTable2).Enabled = false;
			}
		}

		/// <summary>
		/// Draws the IBAR deviation chart with warning and fail lines taken straight from the
		/// resistance or conductance Warn and Fail settings. The y-axis is fixed so that both the
		/// fail line and the largest value fit.
		/// </summary>
		private void CheckIBARDeviationGraph(string chart_name)
		{
			StiChart stiChart = stiReport1.GetComponents()[chart_name] as StiChart;
			double num = double.NegativeInfinity;
			double num2 = double.PositiveInfinity;
			string title = "";
			string title2 = "";
			StiConstantLines stiConstantLines = new StiConstantLines();
			StiConstantLines stiConstantLines2 = new StiConstantLines();
			if (settings.AverageDeviation)
			{
				title = StringResources.AverageDeviation;
				title2 = StringResources.AverageDeviation + " [" + StringResources.ScanGraph + "]";
			}
			else
			{
				title = StringResources.ReferenceDeviation;
				title2 = StringResources.ReferenceDeviation + " [" + StringResources.ScanGraph + "]";
			}
			// Here the settings are used as raw axis values, unlike CheckIBARChart, which scales
			// them from a reference.
			num = (settings.MeasuresConductance ? settings.Cell_conductanceWarn : settings.Cell_resistanceWarn);
			num2 = (settings.MeasuresConductance ? settings.Cell_conductanceFail : settings.Cell_resistanceFail);
			double[] array = (from r in blu.Tables["dtIBAR_d"].AsEnumerable()
							  select r.Field<double>("Value")).ToArray();
			// Max throws on an empty sequence, so the caller runs this only when dtIBAR_d has
			// rows. With fail 40 and a largest value of 25, val is 40 and the axis top is 44.
			double val = Math.Max(num2, array.Max());
			((StiAxis)((StiAxisArea)stiChart.Area).XAxis).Title.Text = StringResources.CellGroupNumber;
			((StiAxis)((StiAxisArea)stiChart.Area).YAxis).Title.Text = title;
			((StiAxis)((StiAxisArea)stiChart.Area).YAxis).Range.Auto = false;
			((StiAxis)((StiAxisArea)stiChart.Area).YAxis).Range.Maximum = val + 0.1 * val;
			stiChart.Title.Text = title2;
			stiConstantLines.AxisValue = num.ToString();
			stiConstantLines.LineColor = Color.Gold;
			stiConstantLines.Text = StringResources.Warning;
			stiConstantLines.AllowApplyStyle = false;
			stiConstantLines.Position = StiConstantLines.StiTextPosition.RightTop;
			stiConstantLines.LineStyle = StiPenStyle.Dash;
			// A limit at plus or minus infinity hides its line instead of placing it off the
			// scale.
			stiConstantLines.Visible = !double.IsInfinity(num);
			stiConstantLines2.AxisValue = num2.ToString();
			stiConstantLines2.LineColor = Color.Red;
			stiConstantLines2.Text = StringResources.Fail.ToUpper();
			stiConstantLines2.AllowApplyStyle = false;
			stiConstantLines2.Position = StiConstantLines.StiTextPosition.LeftBottom;
			stiConstantLines2.LineStyle = StiPenStyle.Dash;
			stiConstantLines2.Visible = !double.IsInfinity(num2);
			// The lines are cleared first because the same chart object is configured again on
			// every refresh; without this the lines would pile up.
			stiChart.ConstantLines.Clear();
			stiChart.ConstantLines.AddRange(new StiConstantLines[1]
			{
				stiConstantLines
			});
			stiChart.ConstantLines.AddRange(new StiConstantLines[1]
			{
				stiConstantLines2
			});
		}

		/// <summary>
		/// Sets the limit lines, axis range and titles of one IBAR scan chart. The lower and upper
		/// lines come from settings by type, and a gold warning line appears when Warning_limits is
		/// set. Callers pass only the four handled types, and only when the table has rows.
		/// </summary>
		private void CheckIBARChart(string chart_name, ResultTypeEnum type)
		{
			StiChart stiChart = stiReport1.GetComponents()[chart_name] as StiChart;
			StiConstantLines stiConstantLines = new StiConstantLines();
			StiConstantLines stiConstantLines2 = new StiConstantLines();
			StiConstantLines stiConstantLines3 = new StiConstantLines();
			double[] array;
			double num = double.NegativeInfinity;
			double num2 = double.PositiveInfinity;
			// For a type outside the four cases, num and num2 stay infinite, which hides both
			// limit lines, and num3 stays 0.
			double val = 1.0;
			double num3 = 0.0;
			string title = "";
			string title2 = "";
			switch (type)
			{
				case ResultTypeEnum.Voltage:
					num = settings.Cell_min;
					num2 = settings.Cell_max;
					val = settings.Cell_warn;
					array = (from r in blu.Tables["dtIBAR_v"].AsEnumerable()
							 select r.Field<double>("Value")).ToArray();
					// Max needs at least one value, which the caller's row check in IBARGraph
					// gives.
					num3 = Math.Max(num2, array.Max());
					stiConstantLines.AxisValue = num.ToString();
					stiConstantLines.LineColor = Color.Red;
					stiConstantLines.Text = StringResources.Min;
					stiConstantLines.AllowApplyStyle = false;
					stiConstantLines.Position = StiConstantLines.StiTextPosition.LeftBottom;
					stiConstantLines.LineStyle = StiPenStyle.Dash;
					stiConstantLines.Visible = !double.IsInfinity(num);
					stiConstantLines2.AxisValue = num2.ToString();
					stiConstantLines2.Text = StringResources.Max;
					stiConstantLines2.LineColor = Color.Blue;
					stiConstantLines2.AllowApplyStyle = false;
					stiConstantLines2.LineStyle = StiPenStyle.Dash;
					stiConstantLines2.Visible = !double.IsInfinity(num2);
					title = StringResources.VoltageV;
					title2 = StringResources.VoltageV + " [" + StringResources.ScanGraph + "]";
					break;
				case ResultTypeEnum.Resistance:
					num = settings.Cell_resistanceRef;
					// Fail and warn are percentages above the reference: with reference 0.5, fail
					// 50 and warn 20, the fail line is at 0.75 and the warning line at 0.6.
					num2 = settings.Cell_resistanceRef * (1.0 + settings.Cell_resistanceFail / 100.0);
					val = settings.Cell_resistanceRef * (1.0 + settings.Cell_resistanceWarn / 100.0);
					array = (from r in blu.Tables["dtIBAR_r"].AsEnumerable()
							 select r.Field<double>("Value")).ToArray();
					num3 = Math.Max(num2, array.Max());
					stiConstantLines.AxisValue = num.ToString();
					stiConstantLines.LineColor = Color.Blue;
					stiConstantLines.Text = StringResources.Reference;
					stiConstantLines.AllowApplyStyle = false;
					stiConstantLines.Position = StiConstantLines.StiTextPosition.LeftBottom;
					stiConstantLines.LineStyle = StiPenStyle.Dash;
					stiConstantLines.Visible = !double.IsInfinity(num);
					stiConstantLines2.AxisValue = num2.ToString();
					stiConstantLines2.Text = StringResources.Fail.ToUpper();
					stiConstantLines2.LineColor = Color.Red;
					stiConstantLines2.AllowApplyStyle = false;
					stiConstantLines2.LineStyle = StiPenStyle.Dash;
					stiConstantLines2.Visible = !double.IsInfinity(num2);
					title = StringResources.ResistancemOhm;
					title2 = StringResources.ResistancemOhm + " [" + StringResources.ScanGraph + "]";
					break;
				case ResultTypeEnum.Conductance:
					num = settings.Cell_conductanceRef;
					// Same percent scaling as resistance, applied to the conductance settings.
					num2 = settings.Cell_conductanceRef * (1.0 + settings.Cell_conductanceFail / 100.0);
					val = settings.Cell_conductanceRef * (1.0 + settings.Cell_conductanceWarn / 100.0);
					array = (from r in blu.Tables["dtIBAR_r"].AsEnumerable()
							 select r.Field<double>("Value")).ToArray();
					num3 = Math.Max(num2, array.Max());
					stiConstantLines.AxisValue = num.ToString();
					stiConstantLines.LineColor = Color.Blue;
					stiConstantLines.Text = StringResources.Reference;
					stiConstantLines.AllowApplyStyle = false;
					stiConstantLines.Position = StiConstantLines.StiTextPosition.LeftBottom;
					stiConstantLines.LineStyle = StiPenStyle.Dash;
					stiConstantLines.Visible = !double.IsInfinity(num);
					stiConstantLines2.AxisValue = num2.ToString();
					stiConstantLines2.Text = StringResources.Fail.ToUpper();
					stiConstantLines2.LineColor = Color.Red;
					stiConstantLines2.AllowApplyStyle = false;
					stiConstantLines2.LineStyle = StiPenStyle.Dash;
					stiConstantLines2.Visible = !double.IsInfinity(num2);
					title = StringResources.ConductanceS;
					title2 = StringResources.ConductanceS + " [" + StringResources.ScanGraph + "]";
					break;
				case ResultTypeEnum.Temperature:
					num = settings._interfaceSettings.Min_temperature;
					num2 = settings._interfaceSettings.Max_temperature;
					val = settings._interfaceSettings.Warn_temperature;
					array = (from r in blu.Tables["dtIBAR_t"].AsEnumerable()
							 select r.Field<double>("Value")).ToArray();
					num3 = Math.Max(num2, array.Max());
					stiConstantLines.AxisValue = num.ToString();
					stiConstantLines.LineColor = Color.Blue;
					stiConstantLines.Text = StringResources.Min;
					stiConstantLines.AllowApplyStyle = false;
					stiConstantLines.Position = StiConstantLines.StiTextPosition.LeftBottom;
					stiConstantLines.LineStyle = StiPenStyle.Dash;
					stiConstantLines.Visible = !double.IsInfinity(num);
					stiConstantLines2.AxisValue = num2.ToString();
					stiConstantLines2.Text = StringResources.Max;
					stiConstantLines2.LineColor = Color.Red;
					stiConstantLines2.AllowApplyStyle = false;
					stiConstantLines2.LineStyle = StiPenStyle.Dash;
					stiConstantLines2.Visible = !double.IsInfinity(num2);
					title = StringResources.TemperatureC;
					title2 = StringResources.TemperatureC + " [" + StringResources.ScanGraph + "]";
					break;
			}
			// The warning line is built for every type and shown only when Warning_limits is set.
			stiConstantLines3.AxisValue = val.ToString();
			stiConstantLines3.Text = StringResources.Warning;
			stiConstantLines3.LineColor = Color.Gold;
			stiConstantLines3.AllowApplyStyle = false;
			stiConstantLines3.Position = StiConstantLines.StiTextPosition.RightTop;
			stiConstantLines3.LineStyle = StiPenStyle.Dash;
			stiConstantLines3.Visible = settings.Warning_limits;
			// Cleared before the three lines are added back, so repeated refreshes keep exactly
			// three constant lines.
			stiChart.ConstantLines.Clear();
			stiChart.ConstantLines.AddRange(new StiConstantLines[1]
			{
				stiConstantLines
			});
			stiChart.ConstantLines.AddRange(new StiConstantLines[1]
			{
				stiConstantLines2
			});
			stiChart.ConstantLines.AddRange(new StiConstantLines[1]
			{
				stiConstantLines3
			});
			((StiAxis)((StiAxisArea)stiChart.Area).YAxis).Range.Auto = false;
			((StiAxis)((StiAxisArea)stiChart.Area).YAxis).Range.Maximum = num3 + 0.1 * num3;
			((StiAxis)((StiAxisArea)stiChart.Area).XAxis).Title.Text = StringResources.CellGroupNumber;
			((StiAxis)((StiAxisArea)stiChart.Area).YAxis).Title.Text = title;
			stiChart.Title.Text = title2;
		}

		/// <summary>
		/// Runs last in setParameters, because the page flags depend on band flags set before it.
		/// </summary>
		private void EnablePages()
		{
			// StatusPage is only ever disabled here, when dtStatus has no rows.
			if (blu.Tables["dtStatus"].Rows.Count == 0)
			{
				((StiComponent)stiReport1.Pages["StatusPage"]).Enabled = false;
			}
			// Cell results show when either kind of result is wanted and CellResults in blu,
			// before filtering, has rows.
			stiReport1.GetComponents()["DataBandCellResults"].Enabled = (cbGraphicalResults.Checked || cbNumericalResults.Checked) && blu.Tables["CellResults"].Rows.Count > 0;
			// The results page needs at least one of its bands: cell results, the discharge graph
			// or the charge graph.
			stiReport1.GetComponents()["PageResults"].Enabled = (cbNumericalResults.Checked || cbGraphicalResults.Checked) && (stiReport1.GetComponents()["DataBandCellResults"].Enabled || stiReport1.GetComponents()["DataBandDiscGraph"].Enabled || stiReport1.GetComponents()["DataBandChargeGraph"].Enabled);
			// The second settings page shows when any of the comment, dtResults or UI-mode bands
			// is enabled.
			stiReport1.GetComponents()["PageSettings2"].Enabled = stiReport1.GetComponents()["DataBandComment"].Enabled || stiReport1.GetComponents()["DataBandBLUResults"].Enabled || stiReport1.GetComponents()["DataBandUIMode"].Enabled;
			stiReport1.GetComponents()["PageIBAR"].Enabled = (cbNumericalResults.Checked || cbGraphicalResults.Checked) && blu.Tables["dtIBARResults"].Rows.Count > 0;
		}

		/// <summary>
		/// Sets the limit lines, y-range and titles of one cell scan chart from the interface
		/// settings for the given type. ShowCellGraphicalResults calls it only when the filtered
		/// table has rows; the values used for the axis top come from blu, before filtering.
		/// </summary>
		public void CheckChart(string chart_name, ResultTypeEnum type)
		{
			StiChart stiChart = stiReport1.GetComponents()[chart_name] as StiChart;
			StiConstantLines stiConstantLines = new StiConstantLines();
			StiConstantLines stiConstantLines2 = new StiConstantLines();
			StiConstantLines stiConstantLines3 = new StiConstantLines();
			double[] array;
			double num = double.NegativeInfinity;
			double num2 = double.PositiveInfinity;
			double val = 1.0;
			double num3 = 0.0;
			string title = "";
			string title2 = "";
			switch (type)
			{
				case ResultTypeEnum.CellVoltage:
					num = settings._interfaceSettings.Min_voltage;
					num2 = settings._interfaceSettings.Max_voltage;
					val = settings._interfaceSettings.Warn_voltage;
					array = (from r in blu.Tables["dtBVR_v"].AsEnumerable()
							 select r.Field<double>("Value")).ToArray();
					// The data maximum is used only when the upper limit is finite and values
					// exist. With max 2.4 and a largest reading of 2.5, num3 is 2.5 and the axis
					// top is 2.75.
					num3 = ((!double.IsInfinity(num2) && array.Count() > 0) ? Math.Max(num2, array.Max()) : num2);
					stiConstantLines.AxisValue = num.ToString();
					stiConstantLines.LineColor = Color.Red;
					stiConstantLines.Text = StringResources.Min;
					stiConstantLines.AllowApplyStyle = false;
					stiConstantLines.Position = StiConstantLines.StiTextPosition.LeftBottom;
					stiConstantLines.LineStyle = StiPenStyle.Dash;
					stiConstantLines.Visible = !double.IsInfinity(num);
					stiConstantLines2.AxisValue = num2.ToString();
					stiConstantLines2.Text = StringResources.Max;
					stiConstantLines2.LineColor = Color.Blue;
					stiConstantLines2.AllowApplyStyle = false;
					stiConstantLines2.LineStyle = StiPenStyle.Dash;
					stiConstantLines2.Visible = !double.IsInfinity(num2);
					title = StringResources.CellVoltageV;
					title2 = StringResources.CellVoltagesV + " [" + StringResources.ScanGraph + "]";
					break;
				case ResultTypeEnum.CellTemperature:
					num = settings._interfaceSettings.Min_temperature;
					num2 = settings._interfaceSettings.Max_temperature;
					val = settings._interfaceSettings.Warn_temperature;
					array = (from r in blu.Tables["dtBVR_t"].AsEnumerable()
							 select r.Field<double>("Value")).ToArray();
					num3 = ((!double.IsInfinity(num2) && array.Count() > 0) ? Math.Max(num2, array.Max()) : num2);
					stiConstantLines.AxisValue = num.ToString();
					stiConstantLines.LineColor = Color.Blue;
					stiConstantLines.Text = StringResources.Min;
					stiConstantLines.AllowApplyStyle = false;
					stiConstantLines.Position = StiConstantLines.StiTextPosition.LeftBottom;
					stiConstantLines.LineStyle = StiPenStyle.Dash;
					stiConstantLines.Visible = !double.IsInfinity(num);
					stiConstantLines2.AxisValue = num2.ToString();
					stiConstantLines2.Text = StringResources.Max;
					stiConstantLines2.LineColor = Color.Red;
					stiConstantLines2.AllowApplyStyle = false;
					stiConstantLines2.LineStyle = StiPenStyle.Dash;
					stiConstantLines2.Visible = !double.IsInfinity(num2);
					title = StringResources.CellTemperatureC;
					title2 = StringResources.CellTemperaturesC + " [" + StringResources.ScanGraph + "]";
					break;
				case ResultTypeEnum.AmbientTemperature:
					num = settings._interfaceSettings.Min_Atemperature;
					num2 = settings._interfaceSettings.Max_Atemperature;
					val = settings._interfaceSettings.Warn_Atemperature;
					array = (from r in blu.Tables["dtBVR_at"].AsEnumerable()
							 select r.Field<double>("Value")).ToArray();
					num3 = ((!double.IsInfinity(num2) && array.Count() > 0) ? Math.Max(num2, array.Max()) : num2);
					stiConstantLines.AxisValue = num.ToString();
					stiConstantLines.LineColor = Color.Blue;
					stiConstantLines.Text = StringResources.Min;
					stiConstantLines.AllowApplyStyle = false;
					stiConstantLines.Position = StiConstantLines.StiTextPosition.LeftBottom;
					stiConstantLines.LineStyle = StiPenStyle.Dash;
					stiConstantLines.Visible = !double.IsInfinity(num);
					stiConstantLines2.AxisValue = num2.ToString();
					stiConstantLines2.Text = StringResources.Max;
					stiConstantLines2.LineColor = Color.Red;
					stiConstantLines2.AllowApplyStyle = false;
					stiConstantLines2.LineStyle = StiPenStyle.Dash;
					stiConstantLines2.Visible = !double.IsInfinity(num2);
					title = StringResources.AmbientTemperatureC;
					title2 = StringResources.AmbientTemperatureC + " [" + StringResources.ScanGraph + "]";
					break;
				case ResultTypeEnum.IntercellConnectionVoltage:
					num = settings._interfaceSettings.Min_intercell_voltage;
					num2 = settings._interfaceSettings.Max_intercell_voltage;
					val = settings._interfaceSettings.Warn_intercell_voltage;
					array = (from r in blu.Tables["dtBVR_mv"].AsEnumerable()
							 select r.Field<double>("Value")).ToArray();
					num3 = ((!double.IsInfinity(num2) && array.Count() > 0) ? Math.Max(num2, array.Max()) : num2);
					stiConstantLines.AxisValue = num.ToString();
					stiConstantLines.LineColor = Color.Blue;
					stiConstantLines.Text = StringResources.Min;
					stiConstantLines.AllowApplyStyle = false;
					stiConstantLines.Position = StiConstantLines.StiTextPosition.LeftBottom;
					stiConstantLines.LineStyle = StiPenStyle.Dash;
					stiConstantLines.Visible = !double.IsInfinity(num);
					stiConstantLines2.AxisValue = num2.ToString();
					stiConstantLines2.Text = StringResources.Max;
					stiConstantLines2.LineColor = Color.Red;
					stiConstantLines2.AllowApplyStyle = false;
					stiConstantLines2.LineStyle = StiPenStyle.Dash;
					stiConstantLines2.Visible = !double.IsInfinity(num2);
					title = StringResources.CellInterVoltagemV;
					title2 = StringResources.InterVoltagemV + " [" + StringResources.ScanGraph + "]";
					break;
			}
			// The lines and axis are set only when a chart with this name exists and is a
			// StiChart.
			if (stiChart != null)
			{
				((StiAxis)((StiAxisArea)stiChart.Area).XAxis).Title.Text = StringResources.CellGroupNumber;
				((StiAxis)((StiAxisArea)stiChart.Area).YAxis).Title.Text = title;
				stiChart.Title.Text = title2;
				// With an infinite upper limit, the y-axis range is left to choose itself.
				if (!double.IsInfinity(num3))
				{
					((StiAxis)((StiAxisArea)stiChart.Area).YAxis).Range.Maximum = num3 + 0.1 * num3;
					((StiAxis)((StiAxisArea)stiChart.Area).YAxis).Range.Auto = false;
				}
				stiConstantLines3.AxisValue = val.ToString();
				stiConstantLines3.Text = StringResources.Warning;
				stiConstantLines3.LineColor = Color.Gold;
				stiConstantLines3.AllowApplyStyle = false;
				stiConstantLines3.Position = StiConstantLines.StiTextPosition.RightTop;
				stiConstantLines3.LineStyle = StiPenStyle.Dash;
				// The warning line is never shown on the intercell connection voltage chart, even
				// with Warning_limits set.
				stiConstantLines3.Visible = (settings.Warning_limits && type != ResultTypeEnum.IntercellConnectionVoltage);
				// Cleared first so that each refresh leaves exactly these three lines on the
				// chart.
				stiChart.ConstantLines.Clear();
				stiChart.ConstantLines.AddRange(new StiConstantLines[1]
				{
					stiConstantLines
				});
				stiChart.ConstantLines.AddRange(new StiConstantLines[1]
				{
					stiConstantLines2
				});
				stiChart.ConstantLines.AddRange(new StiConstantLines[1]
				{
					stiConstantLines3
				});
			}
		}

		/// <summary>
		/// Sets only the axis and chart titles; no limits. The title gets the line-graph suffix,
		/// except for CellDensity, where the chart name picks the suffix.
		/// </summary>
		public void CheckChartLine(string chart_name, ResultTypeEnum type)
		{
			string title = "";
			string title2 = "";
			switch (type)
			{
				case ResultTypeEnum.Voltage:
					title = StringResources.VoltageV;
					title2 = StringResources.VoltageV + " [" + StringResources.LineGraph + "]";
					break;
				case ResultTypeEnum.Resistance:
					title = StringResources.ResistancemOhm;
					title2 = StringResources.ResistancemOhm + " [" + StringResources.LineGraph + "]";
					break;
				case ResultTypeEnum.Conductance:
					title = StringResources.ConductanceS;
					title2 = StringResources.ConductanceS + " [" + StringResources.LineGraph + "]";
					break;
				case ResultTypeEnum.CellVoltage:
					title = StringResources.CellVoltageV;
					title2 = StringResources.CellVoltagesV + " [" + StringResources.LineGraph + "]";
					break;
				case ResultTypeEnum.CellTemperature:
					title = StringResources.CellTemperatureC;
					title2 = StringResources.CellTemperaturesC + " [" + StringResources.LineGraph + "]";
					break;
				case ResultTypeEnum.Temperature:
					title = StringResources.TemperatureC;
					title2 = StringResources.TemperatureC + " [" + StringResources.LineGraph + "]";
					break;
				case ResultTypeEnum.AmbientTemperature:
					title = StringResources.AmbientTemperatureC;
					title2 = StringResources.AmbientTemperatureC + " [" + StringResources.LineGraph + "]";
					break;
				case ResultTypeEnum.IntercellConnectionVoltage:
					title = StringResources.CellInterVoltagemV;
					title2 = StringResources.InterVoltagemV + " [" + StringResources.LineGraph + "]";
					break;
				case ResultTypeEnum.CellDensity:
					title = ReportResource.SpecificGravity;
					// "ChartLineD" would get the line suffix; "ChartScanD" gets the scan suffix.
					if (chart_name.Contains("Line"))
					{
						title2 = ReportResource.SpecificGravity + " [" + StringResources.LineGraph + "]";
					}
					else
					{
						title2 = ReportResource.SpecificGravity + " [" + StringResources.ScanGraph + "]";
					}
					break;
			}
			StiChart stiChart;
			// A name that is missing or is not a chart leaves the titles unset.
			if ((stiChart = stiReport1.GetComponents()[chart_name] as StiChart) != null)
			{
				((StiAxis)((StiAxisArea)stiChart.Area).XAxis).Title.Text = StringResources.CellGroupNumber;
				((StiAxis)((StiAxisArea)stiChart.Area).YAxis).Title.Text = title;
				stiChart.Title.Text = title2;
			}
		}

		/// <summary>
		/// Called once from the constructor. It shows TestLimits1 according to the argument, and
		/// shows TestLimits2 only when CellResults has rows.
		/// </summary>
		public void RedesignLimitTable(bool capacity)
		{
			((StiComponent)(stiReport1.GetComponents()["TestLimits1"] as StiTable)).Enabled = capacity;
			StiTable stiTable = stiReport1.GetComponents()["TestLimits2"] as StiTable;
			if (blu.Tables["CellResults"].Rows.Count == 0)
			{
				((StiComponent)stiTable).Enabled = false;
				return;
			}
			((StiComponent)stiTable).Enabled = true;
			if (!settings.Warning_limits)
			{
				// Without warning limits, columns are removed from TestLimits2. This is not
				// guarded by a flag, so it relies on being called only once.
				stiTable.DeleteColumns(2, 2);
			}
		}

		/// <summary>
		/// Builds a Test filter from the flags, joins it with the cell fragment and applies it to
		/// every cell and IBAR table, replacing their dataReport copies. The shorter list is
		/// written: with the majority shown it lists the hidden tests with NOT IN, otherwise the
		/// shown ones with IN.
		/// </summary>
		public void setTests2Show(List<string> tests, List<bool> showing, bool refresh)
		{
			List<string> list = new List<string>();
			bool flag = false;
			// flag is true only when more flags are true than false; a tie gives false. For flags
			// true, false, false, true it is false.
			if (showing.Where((bool o) => o).Count() > showing.Where((bool o) => !o).Count())
			{
				flag = true;
			}
			for (int i = 0; i < showing.Count; i++)
			{
				// This collects the minority: the hidden tests when flag is true, the shown tests
				// when flag is false.
				if (showing[i] != flag)
				{
					list.Add(tests[i]);
				}
			}
			// The buttons get a grey bullet when nothing is hidden and a blue one when anything is
			// filtered out.
			if (showing.Where((bool p) => !p).Count() == 0)
			{
				btnScans.Image = aplikacijaResource.bullet_grey;
				btnIBARTests.Image = aplikacijaResource.bullet_grey;
			}
			else
			{
				btnScans.Image = aplikacijaResource.bullet_blue;
				btnIBARTests.Image = aplikacijaResource.bullet_blue;
			}
			// Tests 1 and 4 with flag false give "Test IN (1, 4, ", and the trailing ", " is cut
			// below. The values are written unquoted.
			string text = "";
			for (int j = 0; j < list.Count; j++)
			{
				if (text == "")
				{
					text = ((!flag) ? "Test IN (" : "Test NOT IN (");
				}
				text = text + list[j] + ", ";
			}
			// These fallbacks remain only when the list is empty: all shown gives "Test <> 0", and
			// no flags true gives "Test = 0".
			if (flag)
			{
				filter_test = "Test <> 0";
			}
			else
			{
				filter_test = "Test = 0";
			}
			if (list.Count > 0)
			{
				filter_test = text.Substring(0, text.Length - 2);
				filter_test += ")";
			}
			string rowFilter = filter_test;
			// Joining with the current cell fragment keeps an earlier cell choice in force.
			if (filter_cell != "")
			{
				rowFilter = rowFilter + " AND " + filter_cell;
			}
			// DefaultView belongs to the blu table, so this filter stays on it until setCells2Show
			// or the next call here sets a new one.
			DataView dataView = blu.Tables["CellResults"].DefaultView;
			dataView.RowFilter = rowFilter;
			DataView dataView2 = blu.Tables["dtBVR_v"].DefaultView;
			dataView2.RowFilter = rowFilter;
			DataView dataView3 = blu.Tables["dtBVR_t"].DefaultView;
			dataView3.RowFilter = rowFilter;
			DataView dataView4 = blu.Tables["dtBVR_at"].DefaultView;
			dataView4.RowFilter = rowFilter;
			DataView dataView5 = blu.Tables["dtBVR_mV"].DefaultView;
			dataView5.RowFilter = rowFilter;
			DataView dataView6 = blu.Tables["dtIBARResults"].DefaultView;
			dataView6.RowFilter = rowFilter;
			DataView dataView7 = blu.Tables["dtIBAR_r"].DefaultView;
			dataView7.RowFilter = rowFilter;
			DataView dataView8 = blu.Tables["dtIBAR_v"].DefaultView;
			dataView8.RowFilter = rowFilter;
			DataView dataView9 = blu.Tables["dtIBAR_t"].DefaultView;
			dataView9.RowFilter = rowFilter;
			DataView dataView10 = blu.Tables["dtIBAR_d"].DefaultView;
			dataView10.RowFilter = rowFilter;
			DataView dataView11 = blu.Tables["dtBVR_d"].DefaultView;
			dataView11.RowFilter = rowFilter;
			// ToTable keeps the source table name, so the new filtered copy can be found and
			// removed by name on the next call.
			dataReport.Tables.Remove("CellResults");
			dataReport.Tables.Add(dataView.ToTable());
			dataReport.Tables.Remove("dtBVR_v");
			dataReport.Tables.Add(dataView2.ToTable());
			dataReport.Tables.Remove("dtBVR_t");
			dataReport.Tables.Add(dataView3.ToTable());
			dataReport.Tables.Remove("dtBVR_at");
			dataReport.Tables.Add(dataView4.ToTable());
			dataReport.Tables.Remove("dtBVR_mV");
			dataReport.Tables.Add(dataView5.ToTable());
			dataReport.Tables.Remove("dtIBARResults");
			dataReport.Tables.Add(dataView6.ToTable());
			dataReport.Tables.Remove("dtIBAR_r");
			dataReport.Tables.Add(dataView7.ToTable());
			dataReport.Tables.Remove("dtIBAR_v");
			dataReport.Tables.Add(dataView8.ToTable());
			dataReport.Tables.Remove("dtIBAR_t");
			dataReport.Tables.Add(dataView9.ToTable());
			dataReport.Tables.Remove("dtIBAR_d");
			dataReport.Tables.Add(dataView10.ToTable());
			dataReport.Tables.Remove("dtBVR_d");
			dataReport.Tables.Add(dataView11.ToTable());
			// Callers that change several filters pass refresh false and render once afterwards.
			if (refresh)
			{
				refreshReport();
			}
		}

		/// <summary>
		/// Same as setTests2Show, applied to [Cell]: the shorter list of cells goes into an IN or
		/// NOT IN filter, which is joined with filter_test and applied to the same tables, whose
		/// copies in dataReport are replaced.
		/// </summary>
		public void setCells2Show(List<string> cells, List<bool> showing, bool refresh)
		{
			List<string> list = new List<string>();
			bool flag = false;
			if (showing.Where((bool o) => o).Count() > showing.Where((bool o) => !o).Count())
			{
				flag = true;
			}
			for (int i = 0; i < showing.Count; i++)
			{
				if (showing[i] != flag)
				{
					list.Add(cells[i]);
				}
			}
			if (showing.Where((bool p) => !p).Count() == 0)
			{
				btnCells.Image = aplikacijaResource.bullet_grey;
				btnIBARCells.Image = aplikacijaResource.bullet_grey;
			}
			else
			{
				btnCells.Image = aplikacijaResource.bullet_blue;
				btnIBARCells.Image = aplikacijaResource.bullet_blue;
			}
			string text = "";
			for (int j = 0; j < list.Count; j++)
			{
				if (text == "")
				{
					// The column name is bracketed, giving for example "[Cell] NOT IN (3, 7)" when
					// most cells are shown.
					text = ((!flag) ? "[Cell] IN (" : "[Cell] NOT IN (");
				}
				text = text + list[j] + ", ";
			}
			if (flag)
			{
				filter_cell = "[Cell] <> 0";
			}
			else
			{
				filter_cell = "[Cell] = 0";
			}
			if (list.Count > 0)
			{
				filter_cell = text.Substring(0, text.Length - 2);
				filter_cell += ")";
			}
			string rowFilter = filter_cell;
			// Here the cell fragment comes first and the test fragment is added with AND;
			// setTests2Show joins them in the other order.
			if (filter_test != "")
			{
				rowFilter = rowFilter + " AND " + filter_test;
			}
			DataView dataView = blu.Tables["CellResults"].DefaultView;
			dataView.RowFilter = rowFilter;
			DataView dataView2 = blu.Tables["dtBVR_v"].DefaultView;
			dataView2.RowFilter = rowFilter;
			DataView dataView3 = blu.Tables["dtBVR_t"].DefaultView;
			dataView3.RowFilter = rowFilter;
			DataView dataView4 = blu.Tables["dtBVR_at"].DefaultView;
			dataView4.RowFilter = rowFilter;
			DataView dataView5 = blu.Tables["dtBVR_mV"].DefaultView;
			dataView5.RowFilter = rowFilter;
			DataView dataView6 = blu.Tables["dtBVR_d"].DefaultView;
			dataView6.RowFilter = rowFilter;
			DataView dataView7 = blu.Tables["dtIBARResults"].DefaultView;
			dataView7.RowFilter = rowFilter;
			DataView dataView8 = blu.Tables["dtIBAR_r"].DefaultView;
			dataView8.RowFilter = rowFilter;
			DataView dataView9 = blu.Tables["dtIBAR_v"].DefaultView;
			dataView9.RowFilter = rowFilter;
			DataView dataView10 = blu.Tables["dtIBAR_t"].DefaultView;
			dataView10.RowFilter = rowFilter;
			DataView dataView11 = blu.Tables["dtIBAR_d"].DefaultView;
			dataView11.RowFilter = rowFilter;
			dataReport.Tables.Remove("CellResults");
			dataReport.Tables.Add(dataView.ToTable());
			dataReport.Tables.Remove("dtBVR_v");
			dataReport.Tables.Add(dataView2.ToTable());
			dataReport.Tables.Remove("dtBVR_t");
			dataReport.Tables.Add(dataView3.ToTable());
			dataReport.Tables.Remove("dtBVR_at");
			dataReport.Tables.Add(dataView4.ToTable());
			dataReport.Tables.Remove("dtBVR_mV");
			dataReport.Tables.Add(dataView5.ToTable());
			dataReport.Tables.Remove("dtBVR_d");
			dataReport.Tables.Add(dataView6.ToTable());
			dataReport.Tables.Remove("dtIBARResults");
			dataReport.Tables.Add(dataView7.ToTable());
			dataReport.Tables.Remove("dtIBAR_r");
			dataReport.Tables.Add(dataView8.ToTable());
			dataReport.Tables.Remove("dtIBAR_v");
			dataReport.Tables.Add(dataView9.ToTable());
			dataReport.Tables.Remove("dtIBAR_t");
			dataReport.Tables.Add(dataView10.ToTable());
			dataReport.Tables.Remove("dtIBAR_d");
			dataReport.Tables.Add(dataView11.ToTable());
			if (refresh)
			{
				refreshReport();
			}
		}

		/// <summary>
		/// Keeps only the dtResults rows whose Time is among the shown samples. Values are quoted,
		/// so samples a and b give "Time IN ('a', 'b')". Returns early when there are no samples.
		/// </summary>
		public void setSamples2Show(List<string> tests, List<bool> showing, bool refresh)
		{
			if (tests.Count <= 0)
			{
				return;
			}
			List<string> list = new List<string>();
			for (int i = 0; i < showing.Count; i++)
			{
				if (showing[i])
				{
					list.Add(tests[i]);
				}
			}
			if (showing.Where((bool p) => !p).Count() == 0)
			{
				btnDischargeSamples.Image = aplikacijaResource.bullet_grey;
			}
			else
			{
				btnDischargeSamples.Image = aplikacijaResource.bullet_blue;
			}
			string text = "Time IN (";
			for (int j = 0; j < list.Count; j++)
			{
				text = text + "'" + list[j] + "', ";
			}
			// Cuts the trailing ", ". When nothing is selected it cuts "( " instead, leaving "Time
			// IN)", which is handled below.
			text = text.Substring(0, text.Length - 2);
			text += ")";
			// An empty selection becomes an IN filter with one literal, so the expression still
			// parses; rows whose Time differs from that literal are filtered out.
			if (text == "Time IN)")
			{
				text = "Time IN ('DDD')";
			}
			DataView dataView = blu.Tables["dtResults"].DefaultView;
			dataView.RowFilter = text;
			dataReport.Tables.Remove("dtResults");
			dataReport.Tables.Add(dataView.ToTable());
			if (refresh)
			{
				refreshReport();
			}
		}

		/// <summary>
		/// Same as setSamples2Show, applied to dtUIMode and the UI button.
		/// </summary>
		public void setSamplesUI2Show(List<string> tests, List<bool> showing, bool refresh)
		{
			if (tests.Count <= 0)
			{
				return;
			}
			List<string> list = new List<string>();
			for (int i = 0; i < showing.Count; i++)
			{
				if (showing[i])
				{
					list.Add(tests[i]);
				}
			}
			if (showing.Where((bool p) => !p).Count() == 0)
			{
				btnUI.Image = aplikacijaResource.bullet_grey;
			}
			else
			{
				btnUI.Image = aplikacijaResource.bullet_blue;
			}
			string text = "Time IN (";
			for (int j = 0; j < list.Count; j++)
			{
				text = text + "'" + list[j] + "', ";
			}
			text = text.Substring(0, text.Length - 2);
			text += ")";
			if (text == "Time IN)")
			{
				text = "Time IN ('DDD')";
			}
			DataView dataView = blu.Tables["dtUIMode"].DefaultView;
			dataView.RowFilter = text;
			dataReport.Tables.Remove("dtUIMode");
			dataReport.Tables.Add(dataView.ToTable());
			if (refresh)
			{
				refreshReport();
			}
		}

		/// <summary>
		/// Takes an edited GeneralData table, replaces the one in dataReport with a copy, marks the
		/// main form as changed and renders again. The copy keeps the table name, so later lookups
		/// by "GeneralData" still work.
		/// </summary>
		public void setGeneralData(DataTable dv)
		{
			dataReport.Tables.Remove("GeneralData");
			dataReport.Tables.Add(dv.Copy());
			mainForm.fileChanged = true;
			refreshReport();
		}

		/// <summary>
		/// Same as setGeneralData, for HeaderInfo.
		/// </summary>
		public void setHeaderData(DataTable dv)
		{
			dataReport.Tables.Remove("HeaderInfo");
			dataReport.Tables.Add(dv.Copy());
			mainForm.fileChanged = true;
			refreshReport();
		}

		/// <summary>
		/// Decides the report's Logo image on each refresh: stored header bytes when there are more
		/// than one of them, else the built-in ReportLogoDV resource; unchecked hides the image.
		/// </summary>
		private void Logo(bool logoChecked)
		{
			StiImage stiImage = stiReport1.GetComponents()["Logo"] as StiImage;
			if (logoChecked)
			{
				if (test_info.Report_headers.logo != null && test_info.Report_headers.logo.Length > 1)
				{
					stiImage.Image = byteArrayToImage(test_info.Report_headers.logo);
					((StiComponent)stiImage).Enabled = true;
				}
				else
				{
					stiImage.Image = Properties.Resources.ReportLogoDV;
					((StiComponent)stiImage).Enabled = true;
				}
			}
			else
			{
				((StiComponent)stiImage).Enabled = false;
			}
		}

		/// <summary>
		/// Stores the logo check box and last path in SettingsReport.Default and saves them.
		/// </summary>
		private void SaveSettings()
		{
			SettingsReport.Default.Logo = cbLogo.Checked;
			SettingsReport.Default.LogoPath = logoPath;
			SettingsReport.Default.Save();
		}

		/// <summary>
		/// Copies the first GeneralData and HeaderInfo rows of dataReport back into the main form's
		/// test_info and test_settings, so edits made in this form stay after closing. Both tables
		/// need at least one row.
		/// </summary>
		private void SaveTestInfo()
		{
			mainForm.test_info.Station_name = dataReport.Tables["GeneralData"].Rows[0]["StationName"].ToString();
			mainForm.test_info.Location = dataReport.Tables["GeneralData"].Rows[0]["Location"].ToString();
			mainForm.test_info.Battery_name = dataReport.Tables["GeneralData"].Rows[0]["BatteryName"].ToString();
			mainForm.test_info.Battery_code = dataReport.Tables["GeneralData"].Rows[0]["BatteryCode"].ToString();
			mainForm.test_info.Date_and_time = dataReport.Tables["GeneralData"].Rows[0]["DateTime"].ToString();
			mainForm.test_info.Ambient_temp = dataReport.Tables["GeneralData"].Rows[0]["AmbientTemp"].ToString();
			mainForm.test_info.Humidity = dataReport.Tables["GeneralData"].Rows[0]["Humidity"].ToString();
			mainForm.test_info.Pressure = dataReport.Tables["GeneralData"].Rows[0]["Pressure"].ToString();
			mainForm.test_info.Operators_name = dataReport.Tables["GeneralData"].Rows[0]["OperatorName"].ToString();
			mainForm.test_info.Supervisor_name = dataReport.Tables["GeneralData"].Rows[0]["Supervisor"].ToString();
			mainForm.test_info.Manufacturer = dataReport.Tables["GeneralData"].Rows[0]["Manufacturer"].ToString();
			mainForm.test_info.Battery_type = dataReport.Tables["GeneralData"].Rows[0]["BatteryType"].ToString();
			mainForm.test_info.Model = dataReport.Tables["GeneralData"].Rows[0]["ModelSN"].ToString();
			// Cell voltage and number of cells go into test_settings, not test_info.
			mainForm.test_settings.Cell_voltage = dataReport.Tables["GeneralData"].Rows[0]["CellVoltage"].ToString();
			mainForm.test_info.Nominal_cell_capacity = dataReport.Tables["GeneralData"].Rows[0]["NominalCapacity"].ToString();
			mainForm.test_settings.Number_of_cells = dataReport.Tables["GeneralData"].Rows[0]["NumberCells"].ToString();
			mainForm.test_info.Manufacturing_date = dataReport.Tables["GeneralData"].Rows[0]["ManufacturingDate"].ToString();
			mainForm.test_info.Commisioning_date = dataReport.Tables["GeneralData"].Rows[0]["CommissionDate"].ToString();
			mainForm.test_info.Type = dataReport.Tables["GeneralData"].Rows[0]["LoadType"].ToString();
			mainForm.test_info.Note = dataReport.Tables["GeneralData"].Rows[0]["Note"].ToString();
			mainForm.test_info.Report_headers.enabled = true;
			mainForm.test_info.Company_name = dataReport.Tables["HeaderInfo"].Rows[0]["CompanyName"].ToString();
			mainForm.test_info.Address = dataReport.Tables["HeaderInfo"].Rows[0]["Address"].ToString();
			mainForm.test_info.Telephone_number = dataReport.Tables["HeaderInfo"].Rows[0]["Contact"].ToString();
			mainForm.test_info.Report_headers.comments = dataReport.Tables["HeaderInfo"].Rows[0]["Comments"].ToString();
			mainForm.test_info.Report_headers.logo_shown = cbLogo.Checked;
			// The logo is taken back from the report image as PNG bytes, so it holds whatever
			// image Logo last set, even when the logo is unchecked.
			mainForm.test_info.Report_headers.logo = imageToByteArray((stiReport1.GetComponents()["Logo"] as StiImage).Image);
		}

		/// <summary>
		/// Encodes the image as PNG. If saving fails, it returns whatever bytes the stream holds,
		/// which may be none.
		/// </summary>
		private byte[] imageToByteArray(Image imageIn)
		{
			MemoryStream memoryStream = new MemoryStream();
			try
			{
				imageIn.Save(memoryStream, ImageFormat.Png);
				return memoryStream.ToArray();
			}
			catch
			{
				return memoryStream.ToArray();
			}
		}

		/// <summary>
		/// ImageConverter builds an Image from bytes in any format that System.Drawing can read.
		/// </summary>
		private Image byteArrayToImage(byte[] byteArrayIn)
		{
			ImageConverter imageConverter = new ImageConverter();
			return (Image)imageConverter.ConvertFrom(byteArrayIn);
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			refreshReport();
		}

		/// <summary>
		/// Lets the user pick an image, stores it as PNG bytes in the header and renders again, so
		/// that Logo picks it up. Any exception along the way gives one "File cannot be loaded"
		/// message.
		/// </summary>
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			try
			{
				openFileDialog1.FileName = "";
				openFileDialog1.Filter = "Image Files (*.bmp, *.jpg, *.png)|*.bmp;*.jpg;*.png";
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					// A cancelled dialog keeps the earlier logoPath, so the earlier file is loaded
					// again below if it still exists.
					logoPath = openFileDialog1.FileName;
				}
				// The main form is marked as changed whether or not a file was chosen.
				mainForm.fileChanged = true;
				if (logoPath != "" && File.Exists(logoPath))
				{
					Image image = Image.FromFile(logoPath);
					test_info.Report_headers.logo = imageToByteArray(image);
				}
				refreshReport();
			}
			catch (Exception)
			{
				MessageBox.Show("File cannot be loaded", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Saving runs on every close, including when the close was started by code.
		/// </summary>
		private void CRViewer_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveSettings();
			SaveTestInfo();
		}

		/// <summary>
		/// Opens the manual editor on the HeaderInfoField and HeaderInfo tables, with this form as
		/// owner; setHeaderData is the public way to push an edited table back.
		/// </summary>
		private void btnCompany_Click(object sender, EventArgs e)
		{
			new GeneralDataManual(this, dataReport.Tables["HeaderInfoField"], dataReport.Tables["HeaderInfo"])
			{
				StartPosition = FormStartPosition.CenterParent
			}.ShowDialog();
		}

		/// <summary>
		/// Opens the same editor on GeneralDataField and GeneralData.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			new GeneralDataManual(this, dataReport.Tables["GeneralDataField"], dataReport.Tables["GeneralData"])
			{
				StartPosition = FormStartPosition.CenterParent
			}.ShowDialog();
		}

		private void cbLogo_CheckedChanged(object sender, EventArgs e)
		{
			refreshReport();
		}

		/// <summary>
		/// Opens the comment editor with the current comment from the first HeaderInfo row;
		/// SetReportComments accepts the result.
		/// </summary>
		private void btnComment_Click(object sender, EventArgs e)
		{
			ReportComment reportComment = new ReportComment(this, dataReport.Tables["HeaderInfo"].Rows[0]["Comments"].ToString());
			reportComment.ShowDialog();
		}

		/// <summary>
		/// Writes the comment into the first HeaderInfo row and renders again; a non-empty comment
		/// turns on DataBandComment.
		/// </summary>
		public void SetReportComments(string comments)
		{
			dataReport.Tables["HeaderInfo"].Rows[0]["Comments"] = comments;
			refreshReport();
		}

		private void stiViewerControl1_TextEditorClose(object sender, StiTextEditorEventArgs e)
		{
		}

		private void gbData_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Numerical and graphical check boxes take effect at once by rendering again.
		/// </summary>
		private void cbNumericalResults_CheckedChanged(object sender, EventArgs e)
		{
			refreshReport();
		}

		private void cbGraphicalResults_CheckedChanged(object sender, EventArgs e)
		{
			refreshReport();
		}

		/// <summary>
		/// The selection dialogs get the same list objects, so any flag change made there is
		/// visible here. The set methods are public and take a refresh argument, which lets such a
		/// dialog apply its choices.
		/// </summary>
		private void btnUI_Click(object sender, EventArgs e)
		{
			new SelectingTestResultsAdv(samplesUI, showing_samplesUI, this, SelectType.UIMode)
			{
				StartPosition = FormStartPosition.CenterParent
			}.ShowDialog();
		}

		private void btnScans_Click(object sender, EventArgs e)
		{
			new SelectingTestResultsAdv(tests, showing_tests, this, SelectType.scans)
			{
				StartPosition = FormStartPosition.CenterParent
			}.ShowDialog();
		}

		private void btnCells_Click(object sender, EventArgs e)
		{
			new SelectingTestResultsAdv(cells, showing_cells, this, SelectType.cells)
			{
				StartPosition = FormStartPosition.CenterParent
			}.ShowDialog();
		}

		private void btnDischargeSamples_Click(object sender, EventArgs e)
		{
			new SelectingTestResultsAdv(samples, showing_samples, this, SelectType.discharge_samples)
			{
				StartPosition = FormStartPosition.CenterParent
			}.ShowDialog();
		}

		/// <summary>
		/// A grouping change shows only on the next refreshReport, for example from btnRefresh,
		/// where ShowCellNumericalResults reads cbGroup.
		/// </summary>
		private void cbGroup_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void btnIBARCells_Click(object sender, EventArgs e)
		{
			new SelectingTestResultsAdv(IBARcells, IBAR_showing_cells, this, SelectType.IBAR)
			{
				StartPosition = FormStartPosition.CenterParent
			}.ShowDialog();
		}

		/// <summary>
		/// The IBAR test list uses the same SelectType.scans as btnScans.
		/// </summary>
		private void btnIBARTests_Click(object sender, EventArgs e)
		{
			new SelectingTestResultsAdv(IBARtests, IBAR_showing_tests, this, SelectType.scans)
			{
				StartPosition = FormStartPosition.CenterParent
			}.ShowDialog();
		}

		/// <summary>
		/// Disposes the designer container when disposing, then defers to the base Form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: builds the left option panel, binds the viewer to stiReport1 and loads
		/// the report template from the "stiReport1.ReportSource" resource. Numerical, graphical,
		/// logo and group check boxes start checked. Of the data sources created, only
		/// stiReportDataSource7 is added to the report.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CRViewer));
			openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			panel1 = new System.Windows.Forms.Panel();
			panel3 = new System.Windows.Forms.Panel();
			flowLeft = new System.Windows.Forms.FlowLayoutPanel();
			groupBox2 = new System.Windows.Forms.GroupBox();
			flowHeader = new System.Windows.Forms.FlowLayoutPanel();
			cbLogo = new System.Windows.Forms.CheckBox();
			btnBrowse = new System.Windows.Forms.Button();
			btnCompany = new System.Windows.Forms.Button();
			groupBox4 = new System.Windows.Forms.GroupBox();
			flowGeneral = new System.Windows.Forms.FlowLayoutPanel();
			button2 = new System.Windows.Forms.Button();
			gbComment = new System.Windows.Forms.GroupBox();
			flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			btnComment = new System.Windows.Forms.Button();
			gbData = new System.Windows.Forms.GroupBox();
			flowResult = new System.Windows.Forms.FlowLayoutPanel();
			cbNumericalResults = new System.Windows.Forms.CheckBox();
			cbGraphicalResults = new System.Windows.Forms.CheckBox();
			btnCells = new System.Windows.Forms.Button();
			btnScans = new System.Windows.Forms.Button();
			btnDischargeSamples = new System.Windows.Forms.Button();
			btnUI = new System.Windows.Forms.Button();
			btnIBARCells = new System.Windows.Forms.Button();
			btnIBARTests = new System.Windows.Forms.Button();
			gbCellMeasurement = new System.Windows.Forms.GroupBox();
			flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
			cbGroup = new System.Windows.Forms.CheckBox();
			groupBox1 = new System.Windows.Forms.GroupBox();
			rbChartSizeS = new System.Windows.Forms.RadioButton();
			rbChartSizeL = new System.Windows.Forms.RadioButton();
			btnRefresh = new System.Windows.Forms.Button();
			panelReport = new System.Windows.Forms.Panel();
			stiViewerControl1 = new Stimulsoft.Report.Viewer.StiViewerControl();
			stiReport1 = new Stimulsoft.Report.StiReport();
			dataBLU1 = new ZALRINIA.Aplikacija.BATApp.TestPlan.Reports.dataBLU();
			stiReportDataSource7 = new Stimulsoft.Report.Design.StiReportDataSource("dataBLU", dataBLU1);
			stiReportDataSource5 = new Stimulsoft.Report.Design.StiReportDataSource("CRViewer", this);
			stiReportDataSource6 = new Stimulsoft.Report.Design.StiReportDataSource("dataBLU", dataBLU1);
			stiReportDataSource4 = new Stimulsoft.Report.Design.StiReportDataSource("dataBLU", dataBLU1);
			stiReportDataSource3 = new Stimulsoft.Report.Design.StiReportDataSource("dataBLU", dataBLU1);
			panel1.SuspendLayout();
			panel3.SuspendLayout();
			flowLeft.SuspendLayout();
			groupBox2.SuspendLayout();
			flowHeader.SuspendLayout();
			groupBox4.SuspendLayout();
			flowGeneral.SuspendLayout();
			gbComment.SuspendLayout();
			flowLayoutPanel1.SuspendLayout();
			gbData.SuspendLayout();
			flowResult.SuspendLayout();
			gbCellMeasurement.SuspendLayout();
			flowLayoutPanel3.SuspendLayout();
			groupBox1.SuspendLayout();
			panelReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dataBLU1).BeginInit();
			SuspendLayout();
			openFileDialog1.FileName = "openFileDialog1";
			resources.ApplyResources(openFileDialog1, "openFileDialog1");
			resources.ApplyResources(panel1, "panel1");
			panel1.Controls.Add(panel3);
			panel1.Controls.Add(panelReport);
			panel1.Name = "panel1";
			resources.ApplyResources(panel3, "panel3");
			panel3.Controls.Add(flowLeft);
			panel3.Name = "panel3";
			resources.ApplyResources(flowLeft, "flowLeft");
			flowLeft.Controls.Add(groupBox2);
			flowLeft.Controls.Add(groupBox4);
			flowLeft.Controls.Add(gbComment);
			flowLeft.Controls.Add(gbData);
			flowLeft.Controls.Add(gbCellMeasurement);
			flowLeft.Name = "flowLeft";
			resources.ApplyResources(groupBox2, "groupBox2");
			groupBox2.BackColor = System.Drawing.Color.Transparent;
			groupBox2.Controls.Add(flowHeader);
			groupBox2.Name = "groupBox2";
			groupBox2.TabStop = false;
			resources.ApplyResources(flowHeader, "flowHeader");
			flowHeader.Controls.Add(cbLogo);
			flowHeader.Controls.Add(btnBrowse);
			flowHeader.Controls.Add(btnCompany);
			flowHeader.Name = "flowHeader";
			resources.ApplyResources(cbLogo, "cbLogo");
			cbLogo.Checked = true;
			cbLogo.CheckState = System.Windows.Forms.CheckState.Checked;
			cbLogo.Name = "cbLogo";
			cbLogo.UseVisualStyleBackColor = true;
			cbLogo.CheckedChanged += new System.EventHandler(cbLogo_CheckedChanged);
			resources.ApplyResources(btnBrowse, "btnBrowse");
			btnBrowse.Name = "btnBrowse";
			btnBrowse.UseVisualStyleBackColor = true;
			btnBrowse.Click += new System.EventHandler(btnBrowse_Click);
			resources.ApplyResources(btnCompany, "btnCompany");
			btnCompany.Name = "btnCompany";
			btnCompany.UseVisualStyleBackColor = true;
			btnCompany.Click += new System.EventHandler(btnCompany_Click);
			resources.ApplyResources(groupBox4, "groupBox4");
			groupBox4.BackColor = System.Drawing.Color.Transparent;
			groupBox4.Controls.Add(flowGeneral);
			groupBox4.Name = "groupBox4";
			groupBox4.TabStop = false;
			resources.ApplyResources(flowGeneral, "flowGeneral");
			flowGeneral.Controls.Add(button2);
			flowGeneral.Name = "flowGeneral";
			resources.ApplyResources(button2, "button2");
			button2.Name = "button2";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(button2_Click);
			resources.ApplyResources(gbComment, "gbComment");
			gbComment.BackColor = System.Drawing.Color.Transparent;
			gbComment.Controls.Add(flowLayoutPanel1);
			gbComment.Name = "gbComment";
			gbComment.TabStop = false;
			resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
			flowLayoutPanel1.Controls.Add(btnComment);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			resources.ApplyResources(btnComment, "btnComment");
			btnComment.Name = "btnComment";
			btnComment.UseVisualStyleBackColor = true;
			btnComment.Click += new System.EventHandler(btnComment_Click);
			resources.ApplyResources(gbData, "gbData");
			gbData.BackColor = System.Drawing.Color.Transparent;
			gbData.Controls.Add(flowResult);
			gbData.Name = "gbData";
			gbData.TabStop = false;
			gbData.UseCompatibleTextRendering = true;
			gbData.Enter += new System.EventHandler(gbData_Enter);
			resources.ApplyResources(flowResult, "flowResult");
			flowResult.Controls.Add(cbNumericalResults);
			flowResult.Controls.Add(cbGraphicalResults);
			flowResult.Controls.Add(btnCells);
			flowResult.Controls.Add(btnScans);
			flowResult.Controls.Add(btnDischargeSamples);
			flowResult.Controls.Add(btnUI);
			flowResult.Controls.Add(btnIBARCells);
			flowResult.Controls.Add(btnIBARTests);
			flowResult.Name = "flowResult";
			resources.ApplyResources(cbNumericalResults, "cbNumericalResults");
			cbNumericalResults.Checked = true;
			cbNumericalResults.CheckState = System.Windows.Forms.CheckState.Checked;
			cbNumericalResults.Name = "cbNumericalResults";
			cbNumericalResults.UseVisualStyleBackColor = true;
			cbNumericalResults.CheckedChanged += new System.EventHandler(cbNumericalResults_CheckedChanged);
			resources.ApplyResources(cbGraphicalResults, "cbGraphicalResults");
			cbGraphicalResults.Checked = true;
			cbGraphicalResults.CheckState = System.Windows.Forms.CheckState.Checked;
			cbGraphicalResults.Name = "cbGraphicalResults";
			cbGraphicalResults.UseVisualStyleBackColor = true;
			cbGraphicalResults.CheckedChanged += new System.EventHandler(cbGraphicalResults_CheckedChanged);
			resources.ApplyResources(btnCells, "btnCells");
			btnCells.Name = "btnCells";
			btnCells.UseVisualStyleBackColor = true;
			btnCells.Click += new System.EventHandler(btnCells_Click);
			resources.ApplyResources(btnScans, "btnScans");
			btnScans.Name = "btnScans";
			btnScans.UseVisualStyleBackColor = true;
			btnScans.Click += new System.EventHandler(btnScans_Click);
			resources.ApplyResources(btnDischargeSamples, "btnDischargeSamples");
			btnDischargeSamples.Cursor = System.Windows.Forms.Cursors.Default;
			btnDischargeSamples.Name = "btnDischargeSamples";
			btnDischargeSamples.UseVisualStyleBackColor = true;
			btnDischargeSamples.Click += new System.EventHandler(btnDischargeSamples_Click);
			resources.ApplyResources(btnUI, "btnUI");
			btnUI.Cursor = System.Windows.Forms.Cursors.Default;
			btnUI.Name = "btnUI";
			btnUI.UseVisualStyleBackColor = true;
			btnUI.Click += new System.EventHandler(btnUI_Click);
			resources.ApplyResources(btnIBARCells, "btnIBARCells");
			btnIBARCells.Name = "btnIBARCells";
			btnIBARCells.UseCompatibleTextRendering = true;
			btnIBARCells.UseVisualStyleBackColor = true;
			btnIBARCells.Click += new System.EventHandler(btnIBARCells_Click);
			resources.ApplyResources(btnIBARTests, "btnIBARTests");
			btnIBARTests.Name = "btnIBARTests";
			btnIBARTests.UseCompatibleTextRendering = true;
			btnIBARTests.UseVisualStyleBackColor = true;
			btnIBARTests.Click += new System.EventHandler(btnIBARTests_Click);
			resources.ApplyResources(gbCellMeasurement, "gbCellMeasurement");
			gbCellMeasurement.BackColor = System.Drawing.Color.Transparent;
			gbCellMeasurement.Controls.Add(flowLayoutPanel3);
			gbCellMeasurement.Name = "gbCellMeasurement";
			gbCellMeasurement.TabStop = false;
			resources.ApplyResources(flowLayoutPanel3, "flowLayoutPanel3");
			flowLayoutPanel3.Controls.Add(cbGroup);
			flowLayoutPanel3.Controls.Add(groupBox1);
			flowLayoutPanel3.Controls.Add(btnRefresh);
			flowLayoutPanel3.Name = "flowLayoutPanel3";
			resources.ApplyResources(cbGroup, "cbGroup");
			cbGroup.Checked = true;
			cbGroup.CheckState = System.Windows.Forms.CheckState.Checked;
			cbGroup.Name = "cbGroup";
			cbGroup.UseVisualStyleBackColor = true;
			cbGroup.CheckedChanged += new System.EventHandler(cbGroup_CheckedChanged);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Controls.Add(rbChartSizeS);
			groupBox1.Controls.Add(rbChartSizeL);
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			resources.ApplyResources(rbChartSizeS, "rbChartSizeS");
			rbChartSizeS.Checked = true;
			rbChartSizeS.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			rbChartSizeS.Name = "rbChartSizeS";
			rbChartSizeS.TabStop = true;
			rbChartSizeS.UseVisualStyleBackColor = true;
			resources.ApplyResources(rbChartSizeL, "rbChartSizeL");
			rbChartSizeL.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			rbChartSizeL.Name = "rbChartSizeL";
			rbChartSizeL.UseVisualStyleBackColor = true;
			resources.ApplyResources(btnRefresh, "btnRefresh");
			btnRefresh.Name = "btnRefresh";
			btnRefresh.UseVisualStyleBackColor = true;
			btnRefresh.Click += new System.EventHandler(btnRefresh_Click);
			resources.ApplyResources(panelReport, "panelReport");
			panelReport.Controls.Add(stiViewerControl1);
			panelReport.Name = "panelReport";
			resources.ApplyResources(stiViewerControl1, "stiViewerControl1");
			stiViewerControl1.AllowDrop = true;
			stiViewerControl1.Name = "stiViewerControl1";
			stiViewerControl1.PageViewMode = Stimulsoft.Report.Viewer.StiPageViewMode.Continuous;
			stiViewerControl1.Report = stiReport1;
			stiViewerControl1.ShowBookmarksPanel = false;
			stiViewerControl1.ShowCloseButton = false;
			stiViewerControl1.ShowEditor = false;
			stiViewerControl1.ShowOpen = false;
			stiViewerControl1.ShowSendEMail = false;
			stiViewerControl1.ShowSendEMailDocumentFile = false;
			stiViewerControl1.ShowZoom = true;
			stiViewerControl1.TextEditorClose += new StiTextEditorEventHandler(stiViewerControl1_TextEditorClose);
			stiReport1.CookieContainer = null;
			stiReport1.EngineVersion = Stimulsoft.Report.Engine.StiEngineVersion.EngineV2;
			stiReport1.ReferencedAssemblies = new string[8]
			{
				"System.Dll",
				"System.Drawing.Dll",
				"System.Windows.Forms.Dll",
				"System.Data.Dll",
				"System.Xml.Dll",
				"Stimulsoft.Controls.Dll",
				"Stimulsoft.Base.Dll",
				"Stimulsoft.Report.Dll"
			};
			stiReport1.ReportAlias = "Report";
			stiReport1.ReportDataSources.Add(stiReportDataSource7);
			stiReport1.ReportGuid = "f51b1e6e4c844f0583ab77c2f137bfd2";
			stiReport1.ReportName = "Report";
			stiReport1.ReportSource = resources.GetString("stiReport1.ReportSource");
			stiReport1.ReportUnit = Stimulsoft.Report.StiReportUnitType.Centimeters;
			stiReport1.ScriptLanguage = Stimulsoft.Report.StiReportLanguageType.CSharp;
			stiReport1.UseProgressInThread = true;
			dataBLU1.DataSetName = "dataBLU";
			dataBLU1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			stiReportDataSource7.Item = dataBLU1;
			stiReportDataSource7.Name = "dataBLU";
			stiReportDataSource5.Item = this;
			stiReportDataSource5.Name = "CRViewer";
			stiReportDataSource6.Item = dataBLU1;
			stiReportDataSource6.Name = "dataBLU";
			stiReportDataSource4.Item = dataBLU1;
			stiReportDataSource4.Name = "dataBLU";
			stiReportDataSource3.Item = dataBLU1;
			stiReportDataSource3.Name = "dataBLU";
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(panel1);
			Name = "CRViewer";
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(CRViewer_FormClosing);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			panel3.ResumeLayout(false);
			flowLeft.ResumeLayout(false);
			flowLeft.PerformLayout();
			groupBox2.ResumeLayout(false);
			flowHeader.ResumeLayout(false);
			flowHeader.PerformLayout();
			groupBox4.ResumeLayout(false);
			flowGeneral.ResumeLayout(false);
			gbComment.ResumeLayout(false);
			flowLayoutPanel1.ResumeLayout(false);
			gbData.ResumeLayout(false);
			gbData.PerformLayout();
			flowResult.ResumeLayout(false);
			flowResult.PerformLayout();
			gbCellMeasurement.ResumeLayout(false);
			flowLayoutPanel3.ResumeLayout(false);
			flowLayoutPanel3.PerformLayout();
			groupBox1.ResumeLayout(false);
			panelReport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dataBLU1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
