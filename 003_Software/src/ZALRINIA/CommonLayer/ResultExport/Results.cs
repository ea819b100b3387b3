/*
 * Holds the measurement results as static lists shared by every Results instance: battery scans
 * (TestBVR, each a list of cells), discharge samples (SampleBLU), charge values and monitoring
 * status bytes. Callers add scans through the AddTest variants, which keep Ordinal_number and the
 * four-digit Scan_number in step with list position. Readers turn that shared state into
 * DataTables, chart Series, info strings and per-cell value lists. getColorCode sorts a value into
 * four classes against limits in TestSettings, and the critical-cell tables and sorting are built
 * on those classes. ResetClass clears the shared lists between measurements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using ZALRINIA.CommonLayer.ResultExport.BVR;
using System.Data;
using ZALRINIA.CommonLayer.Database.ResultExport;
using System.Windows.Forms;
using CommonLayer.Database.ResultExport.Resources;
using CommonLayer.Database.ResultExport;
using CommonLayer.Database.ResultExport.Enums;

namespace ZALRINIA.CommonLayer.ResultExport
{
	/// <summary>
	/// Every collection lives in a static field, so a new Results() sees and changes the same data
	/// as every other instance; only the updated flag belongs to each instance.
	/// </summary>
	public class Results
	{

        /// <summary>
        /// Set to true by the methods that append or insert a scan; nothing in this class sets it
        /// back to false.
        /// </summary>
        public bool updated;
		private static List<CurrentCharge> chargeValues = new List<CurrentCharge>();
		private static List<TestBVR> tests = new List<TestBVR>();
		private static List<SampleBLU> blu_samples = new List<SampleBLU>();
		public static List<byte[]> monitoringStatus = new List<byte[]>();

		/// <summary>
		/// The setter replaces the shared list for all instances, not just for this one.
		/// </summary>
		public List<CurrentCharge> ChargeValues
		{
			get { return Results.chargeValues; }
			set { Results.chargeValues = value; }
		}
		public List<TestBVR> Tests
		{
			get { return Results.tests; }
			set { Results.tests = value; }
		}
		public List<SampleBLU> Blu_samples
		{
		    get { return Results.blu_samples; }
		    set { Results.blu_samples = value; }
		}
        /// <summary>
        /// Returns the most recently appended discharge sample, or null when no sample has been
        /// stored.
        /// </summary>
        public SampleBLU LastSample
        {
            get
            {
                if (blu_samples.Count > 0)
                {
                    return blu_samples[blu_samples.Count - 1];
                }
                else
                {
                    return null;
                }
            }
        }
		/// <summary>
		/// A null assignment is ignored, so the shared status list is never replaced by null.
		/// </summary>
		public List<byte[]> MonitoringStatus
		{
			get { return Results.monitoringStatus; }
			set
			{
				if (value != null)
				{
					Results.monitoringStatus = value;
				}
			}
		}

		public Results()
		{}
		/// <summary>
		/// The sample ID is the 1-based position in the list. The sample time is today's date plus
		/// the time elapsed since the first stored charge value. Whole days are dropped, so an
		/// elapsed time of 1 day 2 h 3 min gives 02:03:00.
		/// </summary>
		public void AddNewChargeValue(CurrentCharge _chargeValue)
		{
			Results.chargeValues.Add(_chargeValue);
			Results.chargeValues[Results.chargeValues.Count - 1].CP_sampleID = Results.chargeValues.Count;
			TimeSpan elapsed = Results.chargeValues[Results.chargeValues.Count - 1].CP_realTime - Results.chargeValues[0].CP_realTime;
			Results.chargeValues[Results.chargeValues.Count - 1].CP_sampleTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, elapsed.Hours, elapsed.Minutes, elapsed.Seconds);
		}
		public void AddNewMonitoringStatuses(List<byte[]> status)
		{
			// An empty batch leaves the list untouched.
			if (status.Count > 0)
			{
				Results.monitoringStatus.AddRange(status);
			}
		}

        public bool BLU_SampleExists()
        {
            bool samples_exist = false;
            if (blu_samples.Count > 0) samples_exist = true;
            return samples_exist;
        }
        public void BLU_ResetBluSamples()
        {
            blu_samples.Clear();
        }
        /// <summary>
        /// Samples are keyed by Sample_time. A new sample with a time already present overwrites
        /// the measured values of the stored object, which keeps its Sample_id and position.
        /// Otherwise the sample is appended with a 0-based Sample_id equal to its index.
        /// </summary>
        public void BLU_AddSample(SampleBLU _sample)
        {
            if (blu_samples.Count(p => p.Sample_time == _sample.Sample_time) > 0)
            {
                SampleBLU sample_bluNEW = blu_samples.Find(p => p.Sample_time == _sample.Sample_time);
                blu_samples[blu_samples.IndexOf(sample_bluNEW)].Voltage = _sample.Voltage;
                blu_samples[blu_samples.IndexOf(sample_bluNEW)].Current = _sample.Current;
                blu_samples[blu_samples.IndexOf(sample_bluNEW)].ClampCurrent = _sample.ClampCurrent;
                blu_samples[blu_samples.IndexOf(sample_bluNEW)].Power = _sample.Power;
                blu_samples[blu_samples.IndexOf(sample_bluNEW)].Resistance = _sample.Resistance;
                blu_samples[blu_samples.IndexOf(sample_bluNEW)].Capacity = _sample.Capacity;
            }
            else
            {
                _sample.Sample_id = blu_samples.Count;
                blu_samples.Add(_sample);
            }
        }
        /// <summary>
        /// Channel 0 is voltage, 1 current, 2 power and 3 resistance; any other channel returns 0.
        /// Max() would throw on an empty sequence, so an empty list is forced to case -1.
        /// </summary>
        public double BLU_getMaxValueSample(int kanal)
        {
            double max_val = 0;
            if (blu_samples.Count == 0)
            {
                kanal = -1;
            }
            switch (kanal)
            {
                case 0:
                    max_val = blu_samples.Select(p => p.Voltage).Max();

                    break;
                case 1:
                    max_val = blu_samples.Select(p => p.Current).Max();
                    
                    break;
                case 2:
                    max_val = blu_samples.Select(p => p.Power).Max();
                    
                    break;
                case 3:
                    max_val = blu_samples.Select(p => p.Resistance).Max();
                    // Resistance is capped at 300 for the maximum, so one very high reading cannot
                    // stretch the scale past that value.
                    if (max_val > 300) max_val = 300;
                    
                    
                    break;
                case -1:
                    max_val = 0;
                    break;
            }
            return max_val;
        }
        /// <summary>
        /// Channel 5 returns each sample's time of day in seconds, so 01:02:03 becomes 3723. An
        /// unknown channel gives an empty list, and all channels list values in stored sample
        /// order.
        /// </summary>
        public List<double> BLU_getListBLUSamples(int kanal)
        {
            List<double> returning_list = new List<double>();
            switch (kanal)
            {
                case 0:

                    returning_list = blu_samples.Select(p => p.Voltage).ToList();

                    break;
                case 1:

                    returning_list = blu_samples.Select(p => p.Current).ToList();

                    break;
                case 2:

                    returning_list = blu_samples.Select(p => p.Power).ToList();

                    break;
                case 3:

                    returning_list = blu_samples.Select(p => p.Resistance).ToList();

                    break;
                case 4:

                    returning_list = blu_samples.Select(p => p.Capacity).ToList();

                    break;
                case 5:

                    returning_list = blu_samples.Select(p => p.Sample_time.TimeOfDay.TotalSeconds).ToList();

                    break;
            }
            return returning_list;
        }
        /// <summary>
        /// Time is rendered as an hh:mm:ss string. Capacity comes before power in both this table
        /// and the localized variant below.
        /// </summary>
        public DataTable BLU_getNumericalResults()
        {
            DataTable result_table = new DataTable("dtResults");
            result_table.Columns.Add("Sample", typeof(int));
            result_table.Columns.Add("Time", typeof(string));
            result_table.Columns.Add("Voltage [V]", typeof(double));
            result_table.Columns.Add("Test current [A]", typeof(double));
            result_table.Columns.Add("Capacity [Ah]", typeof(double));
            result_table.Columns.Add("Test power [kW]", typeof(double));
            result_table.Columns.Add("Test resistance [Ohm]", typeof(double));
            foreach (SampleBLU sample in blu_samples)
            {
                string time_format = sample.Sample_time.TimeOfDay.ToString("hh\\:mm\\:ss");
                result_table.Rows.Add(sample.Sample_id, time_format, sample.Voltage, sample.Current, sample.Capacity, sample.Power, sample.Resistance);
            }
            return result_table;
        }
        /// <summary>
        /// Same rows as BLU_getNumericalResults, but with localized headers and the time kept as a
        /// TimeSpan column rather than text.
        /// </summary>
        public DataTable BLU_getNumericalResults2()
        {
            DataTable result_table = new DataTable(StringResources.DischargeSamples);
            result_table.Columns.Add(StringResources.Samples, typeof(int));
            result_table.Columns.Add(StringResources.Time, typeof(TimeSpan));
            result_table.Columns.Add(StringResources.VoltageV, typeof(double));
            result_table.Columns.Add(StringResources.TestCurrentA, typeof(double));
            result_table.Columns.Add(StringResources.TestCapacityAh, typeof(double));
            result_table.Columns.Add(StringResources.TestPowerkW, typeof(double));
            result_table.Columns.Add(StringResources.TestResistanceOhm, typeof(double));
            foreach (SampleBLU sample in blu_samples)
            {
                result_table.Rows.Add(
                    sample.Sample_id,
                    sample.Sample_time.TimeOfDay,
                    sample.Voltage,
                    sample.Current,
                    sample.Capacity,
                    sample.Power,
                    sample.Resistance);
            }
            return result_table;
        }
		/// <summary>
		/// Scans with no results are removed first, and the new ordinal is counted on what remains.
		/// The Scan_number supplied with the test is kept as is.
		/// </summary>
		public void AddTest(TestBVR _test)
		{
			CheckIfExistEmptyTestAndRemove();
			_test.Ordinal_number = tests.Count + 1;
			Results.tests.Add(_test);
		    updated = true;
		}
        /// <summary>
        /// Expects a stored scan with the same Scan_number and at least as many cells as the
        /// incoming one. Only readings that differ from DefaultCellValue are copied, each together
        /// with its timestamp, so a partial rescan fills gaps without erasing earlier values.
        /// </summary>
        public void OverwriteScan(TestBVR _test)
        {
            int scan_index = Results.tests.FindIndex(p => p.Scan_number == _test.Scan_number);     //getting the index of scan in question
            for (int i = 0; i < _test.Cells.Count; i++)
            {
                if (_test.Cells[i].Cell_voltage != Settings2.Default.DefaultCellValue)
                {
                    Results.tests[scan_index].Cells[i].Cell_voltage = _test.Cells[i].Cell_voltage;
                    Results.tests[scan_index].Cells[i].Time_voltage = _test.Cells[i].Time_voltage;
                }
                if (_test.Cells[i].Cell_temperature != Settings2.Default.DefaultCellValue)
                {
                    Results.tests[scan_index].Cells[i].Cell_temperature = _test.Cells[i].Cell_temperature;
                    Results.tests[scan_index].Cells[i].Time_temperature = _test.Cells[i].Time_temperature;
                }
            }
        }
		/// <summary>
		/// Puts the scan at the front: every existing ordinal moves up by one and the new scan
		/// becomes ordinal 1. Scan numbers are not renumbered here.
		/// </summary>
		public void AddTestWithShift(TestBVR _test)
		{
			CheckIfExistEmptyTestAndRemove();
            foreach(TestBVR test in tests)
            {
                test.Ordinal_number += 1;
            }
			_test.Ordinal_number = 1;
			Results.tests.Insert(0, _test);
		    updated = true;
		}
		/// <summary>
		/// A scan is appended only when its time is later than the voltage time of the last scan's
		/// first cell; otherwise it is silently dropped. The Scan_number is the new count padded to
		/// four digits, so the 7th scan is "0007". Each stored test needs at least one cell.
		/// </summary>
		public void AddTest(TestBVR _test, DateTime _time)
		{
			if (Results.tests.Count > 0)
			{
				if (Results.tests[Results.tests.Count - 1].Cells[0].Time_voltage < _time)
				{
                    _test.Scan_number = (Results.tests.Count + 1).ToString().PadLeft(4, '0');
					_test.Ordinal_number = Results.tests.Count + 1;
					Results.tests.Add(_test);
				    updated = true;
				}
			}
			else
			{
                _test.Scan_number = (Results.tests.Count + 1).ToString().PadLeft(4, '0');
				_test.Ordinal_number = Results.tests.Count + 1;
				Results.tests.Add(_test);
			    updated = true;
			}
		}

        /// <summary>
        /// Fits the scan to the configured module count. Cells numbered above Module_number are
        /// removed, then blank CellBVR objects are appended until the count matches. With 24
        /// modules and 20 cells, 4 blanks are added.
        /// </summary>
        public void AddTestExisting(TestBVR _test, TestSettings settings)
        {
            _test.Scan_number = (Results.tests.Count + 1).ToString().PadLeft(4, '0');
            _test.Ordinal_number = Results.tests.Count + 1;
            _test.Cells.RemoveAll(p => p.Cell_number > settings.Module_number);
            if (_test.Cells.Count < settings.Module_number)
            {
                List<CellBVR> empty_cell = new List<CellBVR>();
                for (int i = 0; i < (settings.Module_number - _test.Cells.Count); i++)
                {
                    empty_cell.Add(new CellBVR());
                }
                _test.Cells.AddRange(empty_cell);
            }
            Results.tests.Add(_test);
            updated = true;
        }
        /// <summary>
        /// Inserts a scan in time order, keyed by the voltage time of its first cell, and skips it
        /// if a scan with exactly that time exists. With stored times 10, 20 and 30 at ordinals 1
        /// to 3, a scan at 25 gets last_indes 1, ordinal 3 and index 2. The scan at 30 then becomes
        /// ordinal 4, "0004". This assumes the list is already sorted by time.
        /// </summary>
        public void AddTestWithShiftOther(TestBVR _test)
        {
            DateTime _testTimeSpan = _test.Cells[0].getTimeValue(ResultTypeEnum.CellVoltage);
            if(!tests.Exists(p=> p.Cells[0].getTimeValue(ResultTypeEnum.CellVoltage) == _testTimeSpan))
            {
                int last_indes = tests.FindLastIndex(p => p.Cells[0].getTimeValue(ResultTypeEnum.CellVoltage) < _testTimeSpan);
                int ord_num = last_indes + 2;
                _test.Ordinal_number = ord_num;
                _test.Scan_number = ord_num.ToString().PadLeft(4, '0');
                tests.Insert(last_indes + 1, _test);

                foreach(TestBVR test in tests.Where(p=> p.Cells[0].getTimeValue(ResultTypeEnum.CellVoltage) > _testTimeSpan))
                {
                    int ord_num2 = test.Ordinal_number + 1;
                    test.Ordinal_number = ord_num2;
                    test.Scan_number = ord_num2.ToString().PadLeft(4, '0');
                }
            }
        }
        //Provera da li postoji prazan rezultat (bez ikakvih vrednosti za napone ili temperature)
        private void CheckIfExistEmptyTestAndRemove()	
		{
			// Runs before AddTest and AddTestWithShift append or insert, so blank placeholder
			// scans never stay in the list ahead of the new one.
			Results.tests.RemoveAll(EmptyResults);
		}
		/// <summary>
		/// Density is not among the checked types, so a scan holding only density values counts as
		/// empty and is removed.
		/// </summary>
		private bool EmptyResults(TestBVR tbvr)
		{
			bool empty_results = false;
			if (!tbvr.ResultsExist(ResultTypeEnum.CellVoltage) && !tbvr.ResultsExist(ResultTypeEnum.CellTemperature) && !tbvr.ResultsExist(ResultTypeEnum.IntercellConnectionVoltage) && !tbvr.ResultsExist(ResultTypeEnum.AmbientTemperature))
			{
				empty_results = true;
			}
			return empty_results;
		}
        /// <summary>
        /// getting table for selected measurement type
        /// </summary>
        /// <param name="type"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        private DataTable getCriticalCellTable(ResultTypeEnum type, TestSettings settings, bool no_check)
        {
            // Each measurement type picks its column header, number format and sort direction for
            // the value column. Voltage sorts ascending so the lowest cells come first; the other
            // types sort descending so the highest come first. A type not listed leaves all three
            // empty.
            string value_header = "";
            string value_format = "";
            string additional_filter = "";
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    value_header = DataSetExport.getLocalizableString("VoltageV");
                    value_format = "{0:0.000}";
                    additional_filter = "";
                    break;
                case ResultTypeEnum.CellTemperature:
                case ResultTypeEnum.AmbientTemperature:
                    value_header = DataSetExport.getLocalizableString("TemperatureC");
                    value_format = "{0:0.00}";
                    additional_filter = " DESC";
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    value_header = DataSetExport.getLocalizableString("VoltagemV");
                    value_format = "{0:0.000}";
                    additional_filter = " DESC";
                    break;
                case ResultTypeEnum.CellDensity:
                    value_header = DataSetExport.getLocalizableString("Density");
                    value_format = "{0:0.0000}";
                    additional_filter = " DESC";
                    break;
            }
            //Data table on which the filtering will be made
            DataTable critical_cell_table = new DataTable();
            // When cells are grouped into modules (Module_number differs from Cell_number), the
            // first column is labelled as a cell group.
            string CELL = DataSetExport.getLocalizableString("Cell");
            if (settings.Module_number != settings.Cell_number)
            {
                CELL = DataSetExport.getLocalizableString("CellGroup");
            }
            critical_cell_table.Columns.Add("#" + CELL, typeof(int));
            critical_cell_table.Columns.Add(value_header, typeof(string));
            critical_cell_table.Columns.Add("ColorCode", typeof(int));
            critical_cell_table.Columns.Add("Value", typeof(double));

            for (int i = 0; i < settings.Module_number; i++)
            {
                int cell_number = i + 1;
                // Active_cells is indexed from 0 while cell numbers start at 1. Inactive cells get
                // no row at all.
                if (cell_number <= settings.Module_number && settings.Active_cells[i])
                {
                    // The row is added before the value is known. If no value is found, its
                    // columns stay null and the ColorCode filter further down drops it.
                    critical_cell_table.Rows.Add();
                    double last_value = Settings2.Default.DefaultCellValue;
                    // In the default mode the latest reading across all scans is used. In no_check
                    // mode only the last scan is read, at position cell_number - 1, and any
                    // failure there leaves the default value.
                    if (!no_check)
                    {
                        last_value = getLastCellValue(type, cell_number);
                    }
                    else
                    {
                        try
                        {
                            last_value = tests[tests.Count - 1].Cells[cell_number - 1].getValue(type);
                        }
                        catch
                        {
                        }
                    }
                    if (last_value != Settings2.Default.DefaultCellValue)
                    {
                        bool lastCell = false;
                        if (cell_number == settings.Module_number)
                        {
                            lastCell = true;
                        }
                        int color_code = getColorCode(settings, type, last_value, lastCell);

                        // The color code is computed first (it takes the absolute value itself),
                        // then the stored and displayed intercell value is made positive.
                        if (type == ResultTypeEnum.IntercellConnectionVoltage)
                        {
                            last_value = Math.Abs(last_value);
                        }
                        string last = string.Format(value_format, last_value);    //last voltage or temp from the group cell
                        critical_cell_table.Rows[critical_cell_table.Rows.Count - 1][0] = cell_number;
                        critical_cell_table.Rows[critical_cell_table.Rows.Count - 1][1] = last;
                        critical_cell_table.Rows[critical_cell_table.Rows.Count - 1][2] = color_code;
                        critical_cell_table.Rows[critical_cell_table.Rows.Count - 1][3] = last_value;
                    }
                }
            }
            DataView dv = critical_cell_table.DefaultView;
            string colorCode = critical_cell_table.Columns[2].ColumnName;
            string colorFloat = critical_cell_table.Columns[3].ColumnName;
            // Rows are ordered by color class ascending (class 1 first), then by value in the
            // direction chosen per type. The filter keeps every row that has a color code and
            // discards the empty rows.
            dv.Sort = colorCode + " ASC, " + colorFloat + additional_filter;
            dv.RowFilter = "ColorCode IN (1, 2, 3, 4)";
            // ToTable copies the sorted, filtered view, which is why the working table can be
            // disposed before returning.
            DataTable filtered_table = dv.ToTable();
            critical_cell_table.Dispose();
            return filtered_table;
        }
        /// <summary>
        /// Pairs every cell of every scan with its scan's ordinal and keeps the given cell number.
        /// It takes the reading with the latest timestamp for the type, using the higher ordinal to
        /// break ties. When no such cell exists, First throws and the default value is returned.
        /// </summary>
        private double getLastCellValue(ResultTypeEnum type, int cell_number)
        {
            double last_value = Settings2.Default.DefaultCellValue;
            try
            {
                last_value = tests.SelectMany(s => s.Cells, (s, q) => new { Cell = q, Ordinal_number = s.Ordinal_number }).Where(p => p.Cell.Cell_number == cell_number).OrderByDescending(t => t.Cell.getTimeValue(type)).ThenByDescending(f => f.Ordinal_number).First().Cell.getValue(type);
            }
            catch
            {
                last_value = Settings2.Default.DefaultCellValue;
            }
            return last_value;
        }
        /// <summary>
        /// A monitoring mode containing "BVS" switches to last-scan mode. A null mode is written
        /// back into the caller's settings as "BVR" and also uses last-scan mode.
        /// </summary>
        public DataTable getCriticalTable(ResultTypeEnum type, TestSettings settings, TestSettings2 test_settings)
		{
            bool no_check = false;
            if (test_settings.Cell_voltage_monitoring_mode != null)
            {
                if (test_settings.Cell_voltage_monitoring_mode.Contains("BVS")) no_check = true;
            }
            else
            {
                test_settings.Cell_voltage_monitoring_mode = "BVR";
                no_check = true;
            }
            return getCriticalCellTable(type, settings, no_check);
		}
        public DataTable getCriticalTableBVS(ResultTypeEnum type, TestSettings settings)
        {
            return getCriticalCellTable(type, settings, true);
        }
        /// <summary>
        /// Builds one line per module, such as "3 (2 Cells) - [2.105]", or "[-]" when no voltage
        /// exists. Every module counts Cell_per_group cells, and the last also takes the remainder.
        /// With Cell_per_group 2, Cell_number 26 and Module_number 12, the last module shows 2 + 26
        /// % 12 = 4.
        /// </summary>
        public List<string> getInfoList(TestSettings settings)
        {
            List<string> ret_list = new List<string>();
            for (int i = 0; i < settings.Module_number; i++)
            {
                int cell_number = i + 1;
                if (cell_number <= settings.Module_number)
                {
                    double lastVoltage = getLastCellValue(ResultTypeEnum.CellVoltage, cell_number);
                    int module_cell_number = 0;
                    if (cell_number != settings.Module_number)
                    {
                        module_cell_number = settings.Cell_per_group;
                    }
                    else
                    {
                        module_cell_number = settings.Cell_per_group + (int)(settings.Cell_number % settings.Module_number);
                    }
                    string cellString = global::CommonLayer.Database.ResultExport.Resources.StringResources.Cell;
                    if (module_cell_number > 1)
                    {
                        cellString = global::CommonLayer.Database.ResultExport.Resources.StringResources.Cells;
                    }
                    if (lastVoltage != Settings2.Default.DefaultCellValue)
                    {
                        ret_list.Add(cell_number + " (" + module_cell_number + " " + cellString + ") - " + "[" + String.Format("{0:0.000}", lastVoltage) + "]");
                    }
                    else
                    {
                        ret_list.Add(cell_number + " (" + module_cell_number + " " + cellString + ") - [-]");
                    }
                }
            }
            return ret_list;
        }
		/// <summary>
		/// With _first set, the start is the earliest time in the first stored scan. Otherwise it
		/// is the earliest time across all scans holding the type. DateTime.MinValue is returned
		/// when nothing qualifies.
		/// </summary>
		private DateTime getStartTimeMeasurement(ResultTypeEnum type, bool _first)
		{
			DateTime return_date = DateTime.MinValue;
			if (!_first)
			{
				List<TestBVR> test_filter = tests.Where(p => p.ResultsExist(type)).ToList();
				if (test_filter.Count > 0)
				{
					return_date = test_filter.Min(p => p.getMinimumTime(type));
				}
			}
			else if (tests.Count > 0)
			{
				return_date = tests[0].getMinimumTime(type);
			}
			return return_date;
		}
		private List<Series> getAllSeriesLines(ResultTypeEnum type, bool all_series, int max_num, bool _bvs_mode)
		{
			List<Series> return_list = new List<Series>();
			string areaName = "";
            // Connection ambient temperature is never charted and yields no series.
            if (type == ResultTypeEnum.AmbientTemperatureConn) return new List<System.Windows.Forms.DataVisualization.Charting.Series>();
			switch (type)
			{
				case ResultTypeEnum.CellVoltage:
					areaName = "ChartV";
					break;
				case ResultTypeEnum.CellTemperature:
					areaName = "ChartT";
					break;
				case ResultTypeEnum.IntercellConnectionVoltage:
					areaName = "ChartmV";
					break;
				case ResultTypeEnum.AmbientTemperature:
					areaName = "ChartAT";
					break;
			}
			//Pronalazenje minimuma vremena za ceo grafik
			DateTime time_min = getStartTimeMeasurement(type, _bvs_mode);

			//Pronalazenje Series za prikaz
			List<TestBVR> plot_list = new List<TestBVR>();
			if (!all_series)
			{
				// Sampled mode relies on each Ordinal_number being position + 1. With 45 scans and
				// max_num 20 the increment is 2, giving ordinals 1, 3, 5 and so on. The final slot
				// is then replaced by the newest scan so it always appears. Scans are not filtered
				// by type in this path.
				int increment = (int)(Math.Floor((double)tests.Count / (double)max_num));
				plot_list.Add(tests[0]);
				for (int i = 1; i < max_num; i++)
				{
					plot_list.Add(tests[plot_list[i - 1].Ordinal_number + increment - 1]);
				}
                plot_list[plot_list.Count - 1] = tests[tests.Count - 1];
			}
			if (all_series)
			{
				plot_list = tests.Where(p => p.ResultsExist(type)).ToList();
			}
			//Pronalazenje red_number za svako meranje posebno
			foreach (TestBVR test in plot_list)
			{
				// The legend shows time since the chart start. Over 2 days it reads "DDd HHh MMm",
				// over 59 minutes "HHh MMm", over 1 minute "MMm SSs", and otherwise seconds. For
				// example, 3725 s gives "01h 02m".
				TimeSpan span_diff = test.getMinimumTime(type) - time_min;
				string str_dif = "";
				if (span_diff.TotalDays > 2)
				{
                    str_dif = ((int)(span_diff.TotalDays)).ToString().PadLeft(2, '0') + "d " + ((int)(span_diff.TotalHours - ((int)span_diff.TotalDays * 24))).ToString().PadLeft(2, '0') + "h " + ((int)(span_diff.TotalMinutes - ((int)span_diff.TotalHours * 60))).ToString().PadLeft(2, '0') + "m";
				}
				else if (span_diff.TotalMinutes > 59)
				{
                    str_dif = ((int)(span_diff.TotalHours)).ToString().PadLeft(2, '0') + "h " + ((int)(span_diff.TotalMinutes - ((int)span_diff.TotalHours * 60))).ToString().PadLeft(2, '0') + "m";
				}
				else if (span_diff.TotalMinutes > 1)
				{
                    str_dif = ((int)(span_diff.TotalMinutes)).ToString().PadLeft(2, '0') + "m " + ((int)(span_diff.TotalSeconds - ((int)span_diff.TotalMinutes * 60))).ToString().PadLeft(2, '0') + "s";
				}
				else
				{
                    str_dif = ((int)(span_diff.TotalSeconds)).ToString().PadLeft(2, '0') + "s";//rounding to the nearest second
				}
				string series_name = str_dif + " [Scan " + test.Ordinal_number +"]";
                // A scan numbered "0000" is flagged with an asterisk in its legend.
                if (test.Scan_number == "0000")
                {
                    series_name += "*";
                }
				Series series = new Series() { Name = series_name };
				series.Legend = "Legend1";
				series.LegendText = series_name;
				series.ChartArea = areaName;
				series.ChartType = SeriesChartType.Line;
				// X is the cell number and Y the reading. Cells without a reading or with a
				// non-positive number are left out, so a series can have gaps.
				foreach (CellBVR cell in test.Cells.Where(p => p.getValue(type) != Settings2.Default.DefaultCellValue && p.Cell_number > 0))
				{
					double value = cell.getValue(type);
					if (type == ResultTypeEnum.IntercellConnectionVoltage)
					{
						value = Math.Abs(value);
					}
					series.Points.Add(new DataPoint() { XValue = cell.Cell_number, YValues = new double[] { value } });
				}
				return_list.Add(series);
			}
			return return_list;
		}

		public List<Series> getAllSeriesLine(ResultTypeEnum type, bool _bvs = false)
		{
			// Up to 20 scans are all drawn; above that, 20 are sampled. With no scans the type
			// becomes UNKNOWN and an empty list comes back.
			int max_num = 20;
			bool all_series = true;
			if (tests.Count == 0)
			{
				type = ResultTypeEnum.UNKNOWN;
			}

			if (tests.Count > max_num)
			{
				all_series = false;
			}
			return getAllSeriesLines(type, all_series, max_num, _bvs);
		}
		private bool ResultExisting(ResultTypeEnum type)
		{
			bool return_value = false;
			if (tests.Where(p => p.ResultsExist(type)).Count() > 0)
			{
				return_value = true;
			}
			return return_value;
		}
		/// <summary>
		/// With no scans the type is replaced by UNKNOWN before the lookup.
		/// </summary>
		public bool CheckResults(ResultTypeEnum type)
		{
			if (Results.tests.Count == 0)
			{
				type = ResultTypeEnum.UNKNOWN;
			}
			return ResultExisting(type);
		}
		/// <summary>
		/// Scans with no valid cell for the type are skipped entirely, so the two output lists stay
		/// parallel: each values list has a matching times list of the same length.
		/// </summary>
		public List<List<double>> getCellList(ResultTypeEnum type, out List<List<DateTime>> cell_times)
		{
			List<List<double>> return_list = new List<List<double>>();		//Lista lista za x-osu
			cell_times = new List<List<DateTime>>();		//Lista crtanja za y-osu
			List<List<CellBVR>> temp_cells = new List<List<CellBVR>>();
			foreach (TestBVR test in tests)
			{
				temp_cells.Add(test.Cells.Where(p => p.getValue(type) != Settings2.Default.DefaultCellValue && p.getTimeValue(type) != DateTime.MinValue).ToList());
			}
			foreach (List<CellBVR> cell in temp_cells.Where(p => p.Count > 0))
			{
				return_list.Add(cell.Select(p => p.getValue(type)).ToList());
				cell_times.Add(cell.Select(p => p.getTimeValue(type)).ToList());
			}
			return return_list;
		}
		/// <summary>
		/// returning the color code depending on measurement type and LIMITS
		/// </summary>
		/// <param name="settings"></param>
		/// <param name="type"></param>
		/// <param name="last_value"></param>
		/// <param name="lastCell"></param>
		public int getColorCode(TestSettings settings, ResultTypeEnum type, double last_value, bool lastCell = false)
		{
			int color_right = 3;
			switch (type)
			{
				case ResultTypeEnum.CellVoltage:
					if (lastCell)
					{
						if (last_value <= settings._interfaceSettings.Min_voltageLast)
						{
							color_right = 1;
						}
						else if (last_value >= settings._interfaceSettings.Max_voltageLast)
						{
							color_right = 4;
						}
						else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_voltageLast)
						{
							color_right = 2;
						}
						// don't want to mark it
						if (last_value <= settings._interfaceSettings.Min_voltageLast)
						{
							color_right = 1;
						}
					}
					else
					{
						if (last_value <= settings._interfaceSettings.Min_voltage)
						{
							color_right = 1;
						}
						else if (last_value >= settings._interfaceSettings.Max_voltage)
						{
							color_right = 4;
						}
						else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_voltage)
						{
							color_right = 2;
						}

						// don't want to mark it
						if (last_value <= settings._interfaceSettings.Min_voltage)
						{
							color_right = 1;
						}
					}
					break;
				// Temperature limits run the other way from voltage: too cold gives 4, too hot
				// gives 1, and at or above the warning level gives 2.
				case ResultTypeEnum.CellTemperature:
					if (last_value <= settings._interfaceSettings.Min_temperature)
					{
						color_right = 4;
					}
					else if (last_value >= settings._interfaceSettings.Max_temperature)
					{
						color_right = 1;
					}
					else if (settings.Warning_limits && last_value >= settings._interfaceSettings.Warn_temperature)
					{
						color_right = 2;
					}
					break;
                case ResultTypeEnum.AmbientTemperature:
                    if (last_value <= settings._interfaceSettings.Min_Atemperature)
                    {
                        color_right = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_Atemperature)
                    {
                        color_right = 1;
                    }
                    else if (settings.Warning_limits && last_value >= settings._interfaceSettings.Warn_Atemperature)
                    {
                        color_right = 2;
                    }
                    break;
				// Intercell voltage is only ever 2 or 3, judged on its absolute value against a
				// single limit.
				case ResultTypeEnum.IntercellConnectionVoltage:
					if (Math.Abs(last_value) >= settings._interfaceSettings.Min_intercell_voltage)
					{
						color_right = 2;
					}
					break;
				case ResultTypeEnum.CellDensity:
					if (last_value <= settings._interfaceSettings.Min_density)
					{
						color_right = 1;
					}
					else if (last_value >= settings._interfaceSettings.Max_density)
					{
						color_right = 4;
					}
					else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_density)
					{
						color_right = 2;
					}
					break;
			}
			return color_right;
		}

		//scan number Based
		public List<string> getListOfScans()
		{
			return Results.tests.Select(p => p.Scan_number).ToList();
		}
		/// <summary>
		/// Returns null when no scan carries that number.
		/// </summary>
		public TestBVR GetResultByScanName(string scan_number)
		{
			TestBVR test = null;

			int index = Results.tests.FindIndex(p => p.Scan_number == scan_number);
			if (index != -1)
			{
				test = Results.tests[index];
			}
			return test;
		}
		/// <summary>
		/// Ordinals are read as 1-based positions. Any failed lookup is reported as an Exception
		/// with the message "EMPTY".
		/// </summary>
		public TestBVR GetResultByOrdinalNumber(int ord_num)
		{
			try
			{
				return tests[ord_num - 1];
			}
			catch
			{
				throw new Exception("EMPTY");
				}
		}
		public bool ResultExists(string scan_number)
		{
			bool return_value= false;
			if (Results.tests.Select(p => p).Where(p => p.Scan_number == scan_number).Count() > 0)
			{
				return_value = true;
			}
			return return_value;
		}

		/// <summary>
		/// The charge values and the updated flag are left as they are.
		/// </summary>
		public void ResetClass()
		{
            blu_samples.Clear();
			tests.Clear();
			monitoringStatus.Clear();
		}

		/// <summary>
		/// Returns {0} when consider_all is false, otherwise the indexes 0 to count - 1, which is
		/// empty when no scans are stored. The local array shadows the static tests list.
		/// </summary>
		public int[] testNumbers(bool consider_all)
		{
			int num = 0;
			if (!consider_all)
			{
				num = 1;
			}
			else
			{
				num = Results.tests.Count;
			}
			int[] tests = new int[num];
			for (int i = 0; i < tests.Length; i++)
			{
				tests[i] = i;
			}

			return tests;
		}
		/// <summary>
		/// Walks forward from cell_number past inactive cells. It returns the first active cell, or
		/// the first number above Module_number. With Active_cells {true, false, false, true},
		/// starting at 2 gives 4. cell_number must be at least 1.
		/// </summary>
		public int checkCellStatus(TestSettings settings, int cell_number)
		{
                bool incor_cell = false;
                do
                {
                    if (cell_number > settings.Module_number)
                    {
                        incor_cell = false;
                    }
                    else if (settings.Active_cells[cell_number - 1])
                    {
                        incor_cell = false;
                    }
                    else
                    {
                        incor_cell = true;
                        cell_number++;
                    }
                } while (incor_cell);
			return cell_number;
		}

		/// <summary>
		/// Checks the four charted types in the order voltage, cell temperature, ambient
		/// temperature, intercell voltage. It leaves out _except and any type with no stored
		/// results.
		/// </summary>
		internal List<ResultTypeEnum> getExistingResultTypes(ResultTypeEnum _except)
		{
			List<ResultTypeEnum> _rez = new List<ResultTypeEnum>();
			foreach (ResultTypeEnum type in (new ResultTypeEnum[] { ResultTypeEnum.CellVoltage, ResultTypeEnum.CellTemperature, ResultTypeEnum.AmbientTemperature, ResultTypeEnum.IntercellConnectionVoltage }).Where(t => (t != _except)))
			{
				if (CheckResults(type))
				{
					_rez.Add(type);
				}
			}
			return _rez;
		}
    }
}
