/*
 * Models one scan of a battery string as a list of per-cell results and turns it into exported
 * views: a DataTable laid out in groups of up to 14 rows with a color code per value, a chart
 * Series of colored points, time ranges and existence checks. A value equal to
 * Settings2.Default.DefaultCellValue means no reading; such values are skipped or shown as marker
 * text throughout. Color codes come from getColorCode, or from getCustomLimitsColorCode when
 * TestSettings.FlagCustomLimits is set, and getColor maps them to colors. The CheckDCO methods use
 * voltages to flag cells with open terminals, find a run of unanswering cells at either end, and
 * list low cells on the answering side. getColorCode may write fallback limits into the settings
 * object it is given, so later callers see those values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport.BVR
{
    [Serializable]
    public class TestBVR
    {
        /// <summary>
        /// Runs before a serialized instance is filled in, because field initializers do not run on
        /// deserialization. It restores the no-reading voltage, DateTime.MinValue, an empty ambient
        /// temperature set and an empty active list, so fields absent from the stream keep these
        /// values instead of zero or null.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void SetDefault(System.Runtime.Serialization.StreamingContext sc)
        {
            string_voltage = Settings2.Default.DefaultCellValue;
            time_string_voltage = DateTime.MinValue;
            ambientTemp = new AmbientTemperatures();
            Active_cells = new List<bool>();
        }

        /// <summary>
        /// The string voltage starts as the no-reading value and its time as DateTime.MinValue
        /// until a reading is stored.
        /// </summary>
        private double string_voltage = Settings2.Default.DefaultCellValue;
        private DateTime time_string_voltage = DateTime.MinValue;
        private AmbientTemperatures ambientTemp = new AmbientTemperatures();
        private int cellNumber_Offline = 1;

        private double limit_min;
        private double limit_max;
        private string scan_number;
        private int ordinal_number; // redni broj testa
        private int string_number;
        private List<CellBVR> cells;
        private int removedCells = 0;
        /// <summary>
        /// getValueTable rebuilds this with one true entry per cell. It is indexed by list position
        /// k, not by Cell_number.
        /// </summary>
        private List<bool> Active_cells = new List<bool> { };

        public TestBVR() { }
        /// <summary>
        /// Stores the caller's list itself rather than a copy, so changes made through Cells also
        /// affect that list. The list is padded with default cells until it has cell_number
        /// entries; a longer list is kept as it is. A test number containing "m" is zero-padded to
        /// five characters and any other to four: "7" becomes "0007" and "7m" becomes "0007m".
        /// </summary>
        public TestBVR(string _test_number, int _string_number, double _limit_min, double _limit_max, List<CellBVR> _cells, int cell_number)
        {
            limit_min = _limit_min;
            limit_max = _limit_max;
            if (_test_number.Contains("m"))
            {
                scan_number = _test_number.PadLeft(5, '0');
            }
            else
            {
                scan_number = _test_number.PadLeft(4, '0');
            }
            string_number = _string_number;
            cells = _cells;

            if (cells.Count < cell_number)
            {
                do
                {
                    cells.Add(new CellBVR());
                } while (cells.Count < cell_number);
            }
        }
        /// <summary>
        /// Builds cell_number cells with CellBVR's parameterless constructor. The four-argument
        /// constructor below passes the 1-based numbers k + 1 instead.
        /// </summary>
        public TestBVR(string _test_number, int _ordinal_number, int _string_number, double _limit_min, double _limit_max, int cell_number)
        {
            limit_min = _limit_min;
            limit_max = _limit_max;
            if (_test_number.Contains("m"))
            {
                scan_number = _test_number.PadLeft(5, '0');
            }
            else
            {
                scan_number = _test_number.PadLeft(4, '0');
            }
            string_number = _string_number;
            ordinal_number = _ordinal_number; // redni broj testa

            cells = new List<CellBVR>();
            for (int k = 0; k < cell_number; k++)
            {
                cells.Add(new CellBVR());
            }
        }

        /// <summary>
        /// Numbers the cells 1 to cell_number and leaves scan_number null. The table name in
        /// getValueTable then ends right after "Test No.", because concatenating null adds nothing.
        /// </summary>
        public TestBVR(int _string_number, double _limit_min, double _limit_max, int cell_number)
        {
            limit_min = _limit_min;
            limit_max = _limit_max;
            string_number = _string_number;
            cells = new List<CellBVR>();
            for (int k = 0; k < cell_number; k++)
            {
                cells.Add(new CellBVR(k + 1));
            }
        }

        public string Scan_number
        {
            get
            {
                return scan_number;
            }
            set
            {
                scan_number = value;
            }
        }

        // redni broj testa
        public int Ordinal_number
        {
            get { return ordinal_number; }
            set { ordinal_number = value; }
        }

        public double Limit_min
        {
            get
            {
                return limit_min;
            }
        }


        public double Limit_max
        {
            get
            {
                return limit_max;
            }
        }

        public int String_number
        {
            get { return string_number; }
        }

        /// <summary>
        /// Replacing the list changes what every later table, series and check reads. Active_cells
        /// is resized to the new list only on the next getValueTable call.
        /// </summary>
        public List<CellBVR> Cells
        {
            get
            {
                return cells;
            }
            set
            {
                cells = value;
            }
        }

        public AmbientTemperatures AmbientTemp
        {
            get { return ambientTemp; }
        }

        public double String_voltage
        {
            get
            {
                return string_voltage;
            }
            set
            {
                string_voltage = value;
            }
        }

        public DateTime Time_string_voltage
        {
            get
            {
                return time_string_voltage;
            }
            set
            {
                time_string_voltage = value;
            }
        }

        public int CellNumber_Offline
        {
            get { return cellNumber_Offline; }
            set { cellNumber_Offline = value; }
        }


        public int RemovedCells
        {
            get
            {
                return removedCells;
            }
            set
            {
                removedCells = value;
            }
        }

        /// <summary>
        /// Lays the cells out column by column in groups of up to 14 rows. Each group gets Cell,
        /// Value and ColorCode columns; the Cell columns are filled with 1-based numbers and every
        /// ColorCode cell starts at 2. With zero cells, no columns or rows are added. Example: 30
        /// cells give ceil(30 / 14) = 3 groups, so 9 columns and 14 rows.
        /// </summary>
        private DataTable createValueTable(int cellNumber, DataTable dt, out int min_rows)
        {
            int cellCnt = Convert.ToInt32(cellNumber);
            int vertical_tables = Convert.ToInt32(Math.Ceiling(cellCnt / 14.0));
            for (int k = 0; k < vertical_tables; k++)
            {
                dt.Columns.Add("Cell" + k, typeof(string));
                dt.Columns.Add("Value" + k, typeof(string));
                dt.Columns.Add("ColorCode" + k, typeof(int));
            }

            // Every group shares this row count, so fewer than 14 cells give a single group of
            // exactly cellCnt rows.
            min_rows = Math.Min(14, cellCnt);
            for (int k = 0; k < min_rows; k++)
            {
                dt.Rows.Add();
            }
            for (int k = 0; k < cellCnt; k++)
            {
                // k / min_rows picks the group and the remainder picks the row. Example with 14
                // rows: k = 29 (cell 30) goes to group 2, row 1, column 6.
                int i = (int)Math.Floor(1.0 * k / min_rows);
                int j = k - i * min_rows;
                dt.Rows[j][i * 3] = k + 1;
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Column indexes 2, 5, 8 and so on are the ColorCode columns.
                    if (j % 3 == 2) dt.Rows[i][j] = 2;
                }
            }
            return dt;
        }

        /// <summary>
        /// Creates the empty grid via createValueTable, then writes each cell's formatted value and
        /// color code at the slot given by its Cell_number, not its list index. Cells whose
        /// Cell_number is outside 1..Cells.Count are skipped, so their slots keep only the number
        /// and code 2. For AmbientTemperatureConn the grid is sized by
        /// AmbientTemp.CountTemperatures and filled from the ambient sensors instead.
        /// </summary>
        public DataTable getValueTable(ResultTypeEnum type, TestSettings settings)
        {
            int min_rows = 0;
            string tableName = "";
            string formatValue = "";
            int cellCnt = cells.Count;
            // Reset on every call so its length matches the current cell count, since it is
            // indexed by k below.
            Active_cells = new List<bool> { };

            for (int i = 0; i < cellCnt; i++)
            {
                Active_cells.Add(true);
            }

            // The switch sets only the table-name prefix and the numeric format. A type not listed
            // leaves both empty, which makes string.Format return an empty string for every value.
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    {
                        tableName = "Voltage";
                        formatValue = "{0:0.000}";
                        break;
                    }
                case ResultTypeEnum.CellTemperature:
                    {
                        tableName = "Temperature";
                        formatValue = "{0:0.0}";
                        break;
                    }
                case ResultTypeEnum.IntercellConnectionVoltage:
                    {
                        tableName = "InterVoltage";
                        formatValue = "{0:0.000}";
                        break;
                    }
                case ResultTypeEnum.CellDensity:
                    {
                        tableName = "Density";
                        formatValue = "{0:0.0000}";
                        break;
                    }
                case ResultTypeEnum.AmbientTemperature:
                case ResultTypeEnum.AmbientTemperatureConn:
                    {
                        tableName = "ATemperature";
                        formatValue = "{0:0.0}";
                        break;
                    }
                default: break;
            }

            // Example: CellVoltage with scan number 0007 gives the name "Voltage_Test No.0007".
            DataTable dt = new DataTable(tableName + "_Test No." + scan_number);

            if (type != ResultTypeEnum.AmbientTemperatureConn)
            {
                dt = createValueTable(cellCnt, dt, out min_rows);
            }
            else
            {
                dt = createValueTable(AmbientTemp.CountTemperatures, dt, out min_rows);
            }

            if (type != ResultTypeEnum.AmbientTemperatureConn)
            {

                for (int k = 0; k < cells.Count; k++)
                {
                    if (cells[k].Cell_number > 0 && cells[k].Cell_number <= cellCnt)
                    {
                        // A reading equal to DefaultCellValue means none was taken. Such cells get
                        // marker text and code 5 in the else branch.
                        if (cells[k].getValue(type) != Settings2.Default.DefaultCellValue)
                        {
                            // The position comes from Cell_number, so cells stored out of order
                            // still land in their numbered slot. Example with 14 rows: Cell_number
                            // 16 gives pos 15, group 1, row 1, so the value goes in column 4 and
                            // the code in column 5.
                            int pos = cells[k].Cell_number - 1;
                            int i = (int)Math.Floor(1.0 * pos / min_rows);
                            int j = pos - i * min_rows;
                            int colorCode = 3;
                            bool _last = false;
                            // Custom limits are looked up by pos, the zero-based cell number.
                            if (settings.FlagCustomLimits)
                            {
                                colorCode = getCustomLimitsColorCode(pos, settings, type, cells[k].getValue(type));
                            }
                            else
                            {
                                colorCode = getColorCode(settings, type, cells[k].getValue(type), _last);
                            }
                            // The first list entry's intercell reading always gets code 3,
                            // whatever the limits.
                            if (type == ResultTypeEnum.IntercellConnectionVoltage && k == 0)
                            {
                                colorCode = 3;
                            }

                            string display = string.Format(formatValue, cells[k].getValue(type));
                            dt.Rows[j][i * 3 + 1] = display;
                            // An inactive entry gets code 5 instead of the computed code.
                            if (Active_cells[k])
                            {
                                dt.Rows[j][i * 3 + 2] = colorCode;
                            }
                            else dt.Rows[j][i * 3 + 2] = 5;

                        }
                        else
                        {
                            // When a cell has no reading, an inactive cell shows
                            // Settings2.Default.InactiveValue and an active one shows
                            // Unresponsive, both with code 5.
                            if (Active_cells[k] == false)
                            {
                                int pos = cells[k].Cell_number - 1;
                                int i = (int)Math.Floor(1.0 * pos / min_rows);
                                int j = pos - i * min_rows;
                                dt.Rows[j][i * 3 + 1] = Settings2.Default.InactiveValue;
                                dt.Rows[j][i * 3 + 2] = 5;
                            }
                            else
                            {
                                int pos = cells[k].Cell_number - 1;
                                int i = (int)Math.Floor(1.0 * pos / min_rows);
                                int j = pos - i * min_rows;
                                dt.Rows[j][i * 3 + 1] = Settings2.Default.Unresponsive;
                                dt.Rows[j][i * 3 + 2] = 5;
                            }
                        }
                    }
                }
            }
            else
            {
                // Ambient sensors are numbered from 1, hence getValue(k + 1). Here j is the group
                // and i the row, the reverse of the naming above.
                for (int k = 0; k < AmbientTemp.CountTemperatures; k++)
                {
                    int j = (int)Math.Floor(1.0 * k / min_rows);
                    int i = k - j * min_rows;
                    // Both ambient types are colored with the AmbientTemperature limits. A sensor
                    // with no reading is then shown as "-" with code 3.
                    int colorCode = getColorCode(settings, ResultTypeEnum.AmbientTemperature, AmbientTemp.getValue(k + 1), false);
                    double temp_value = AmbientTemp.getValue(k + 1);
                    string display = string.Format(formatValue, AmbientTemp.getValue(k + 1));
                    if (temp_value == Settings2.Default.DefaultCellValue)
                    {
                        display = "-";
                        colorCode = 3;
                    }
                    dt.Rows[i][j * 3 + 1] = display;
                    dt.Rows[i][j * 3 + 2] = colorCode;
                }
            }
            return dt;
        }

        /// <summary>
        /// Adds one chart point per in-range cell that has a reading, with X = Cell_number and Y =
        /// the value. The color uses the same code rules as getValueTable, mapped through getColor.
        /// An exception stops adding points, and the series is returned with the points gathered so
        /// far.
        /// </summary>
        public Series getSeries(ResultTypeEnum type, TestSettings settings, string ser_name)
        {
            Series series = new Series() { Name = ser_name };
            int cellCnt = cells.Count;
            try
            {
                for (int k = 0; k < cells.Count; k++)
                {
                    if (cells[k].Cell_number > 0 && cells[k].Cell_number <= cellCnt && cells[k].getValue(type) != Settings2.Default.DefaultCellValue)
                    {
                        Color color = Color.Green;
                        bool _last = false;
                        if (settings.FlagCustomLimits)
                        {
                            color = getColor(settings, getCustomLimitsColorCode(k, settings, type, cells[k].getValue(type)));
                        }
                        else
                        {
                            color = getColor(settings, getColorCode(settings, type, cells[k].getValue(type), _last));
                        }

                        if (type == ResultTypeEnum.IntercellConnectionVoltage && k == 0)
                        {
                            color = Color.Green;
                        }
                        double display = cells[k].getValue(type);
                        DataPoint point = new DataPoint() { XValue = cells[k].Cell_number, YValues = new double[] { display }, Color = color };
                        series.Points.Add(point);
                    }
                }
            }
            catch (Exception)
            {
            }
            return series;
        }

        /// <summary>
        /// Returns the earliest time for the type that is not DateTime.MinValue. When no cell has
        /// such a time, Min on the empty sequence throws, and the catch keeps DateTime.MinValue as
        /// the result.
        /// </summary>
        public DateTime getMinimumTime(ResultTypeEnum type)
        {
            DateTime mtime = DateTime.MinValue;

            try
            {
                mtime = (from p in Cells where p.getTimeValue(type) != DateTime.MinValue select p.getTimeValue(type)).Min();
            }
            catch
            {

            }

            return mtime;
        }

        /// <summary>
        /// Returns the latest time for the type in the same way; when no cell has a time set, the
        /// result is DateTime.MinValue.
        /// </summary>
        public DateTime getMaximumTime(ResultTypeEnum type)
        {
            DateTime mtime = DateTime.MinValue;

            try
            {
                mtime = (from p in Cells where p.getTimeValue(type) != DateTime.MinValue select p.getTimeValue(type)).Max();
            }
            catch
            {

            }

            return mtime;
        }

        /// <summary>
        /// True when at least one cell has a reading other than DefaultCellValue. The ambient
        /// connection type defers to AmbientTemp.ResultExists instead.
        /// </summary>
        public bool ResultsExist(ResultTypeEnum type)
        {
            bool rez = false;

            if (type != ResultTypeEnum.AmbientTemperatureConn)
            {
                if ((from p in cells where p.getValue(type) != Settings2.Default.DefaultCellValue select p).Count() > 0)
                {
                    rez = true;
                }
            }
            else
            {
                rez = AmbientTemp.ResultExists();
            }

            return rez;
        }

        /// <summary>
        /// Steps forward from the 1-based previous_cell past cells whose settings.Active_cells flag
        /// is false, and returns the first active one. If no active cell remains, it returns a
        /// number above Module_number. Example: with Module_number 5, flags [T, F, F, T, T] and
        /// previous_cell 1, it tries 2 and 3, finds them inactive, and returns 4.
        /// </summary>
        public int getNextActiveCell(TestSettings settings, int previous_cell)
        {
            int next_cell = previous_cell;
            bool t = false;
            do
            {
                next_cell += 1;
                if (next_cell > settings.Module_number)
                {
                    t = false;
                }
                else if (settings.Active_cells[next_cell - 1] == true)
                {
                    t = false;
                }
                else
                {
                    t = true;
                }
            } while (t == true);

            return next_cell;
        }

        /// <summary>
        /// Returns the highest Cell_number that has a reading for the type, or 0 when no cell has
        /// one.
        /// </summary>
        public int getLastCellNumber(ResultTypeEnum type)
        {
            int lcn = 0;
            List<int> results_numbers = (from p in cells where p.getValue(type) != Settings2.Default.DefaultCellValue select p.Cell_number).ToList();
            if (results_numbers.Count > 0)
            {
                lcn = results_numbers.Max();
            }
            return lcn;
        }

        /// <summary>
        /// Inserts the cell at list index Cell_number - 1, renumbers the later entries to match
        /// their new positions, then drops the last entry so the list keeps its length. Cell_number
        /// must be between 1 and Count + 1, or Insert throws. Example: with cells 1 to 5, inserting
        /// a cell numbered 2 puts it at index 1, renumbers indexes 2 to 5 as 3 to 6, and removes
        /// the one now numbered 6.
        /// </summary>
        public void InsertCellShiftNext(CellBVR cell)
        {
            cells.Insert(cell.Cell_number - 1, cell);
            // Renumbering runs only when Cell_number is less than the new Count - 1; an insert at
            // either of the last two positions leaves the numbers as they were.
            if (cell.Cell_number < (cells.Count - 1))
            {
                for (int k = cell.Cell_number; k < cells.Count; k++)
                {
                    cells[k].Cell_number = k + 1;
                }
            }
            cells.RemoveAt(cells.Count - 1);
        }

        /// <summary>
        /// Treats interface voltage limits that are both 0, or that are negative and positive
        /// infinity, as unset. In either case it copies Cell_min, Cell_max and Cell_warn into both
        /// the normal and the Last limits. The change is made on the caller's settings object and
        /// stays there for later calls.
        /// </summary>
        private void FixInterfaceVoltages(TestSettings settings)
        {
            if ((settings._interfaceSettings.Min_voltage == 0.0) && (settings._interfaceSettings.Max_voltage == 0.0))
            {
                settings._interfaceSettings.Min_voltage = settings.Cell_min;
                settings._interfaceSettings.Max_voltage = settings.Cell_max;
                settings._interfaceSettings.Min_voltageLast = settings.Cell_min;
                settings._interfaceSettings.Max_voltageLast = settings.Cell_max;
                settings._interfaceSettings.Warn_voltage = settings.Cell_warn;
                settings._interfaceSettings.Warn_voltageLast = settings.Cell_warn;
            }
            else if ((settings._interfaceSettings.Min_voltage == Double.NegativeInfinity) && (settings._interfaceSettings.Max_voltage == Double.PositiveInfinity))
            {
                settings._interfaceSettings.Min_voltage = settings.Cell_min;
                settings._interfaceSettings.Max_voltage = settings.Cell_max;
                settings._interfaceSettings.Min_voltageLast = settings.Cell_min;
                settings._interfaceSettings.Max_voltageLast = settings.Cell_max;
                settings._interfaceSettings.Warn_voltage = settings.Cell_warn;
                settings._interfaceSettings.Warn_voltageLast = settings.Cell_warn;
            }
        }

        /// <summary>
        /// Returns 1, 2, 3 or 4, which getColor maps to the critical, warning, green and overvalue
        /// colors; 3 is the result for in-range values and unlisted types. Cell voltage compares
        /// the absolute value, and a warning code needs settings.Warning_limits. Example: with min
        /// 1.8, max 2.4, warn 1.9 and warnings on, 1.85 gives 2. Both temperature types are
        /// reversed: at or below min gives 4, at or above max gives 1.
        /// </summary>
        public int getColorCode(TestSettings settings, ResultTypeEnum type, double last_value, bool _last = false)
        {
            int cc = 3;
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    FixInterfaceVoltages(settings);
                    // _last selects the separate ...Last limits. getValueTable and getSeries
                    // always pass false.
                    if (_last == true)
                    {
                        double min = settings._interfaceSettings.Min_voltageLast;
                        double max = settings._interfaceSettings.Max_voltageLast;
                        if (Math.Abs(last_value) <= min)
                        {
                            cc = 1;
                        }
                        else if (Math.Abs(last_value) >= max)
                        {
                            cc = 4;
                        }
                        else if ((settings.Warning_limits) && (Math.Abs(last_value) <= settings._interfaceSettings.Warn_voltageLast))
                        {
                            cc = 2;
                        }
                        if (Math.Abs(last_value) <= min)
                        {
                            cc = 1;
                        }
                    }
                    else
                    {
                        double min = settings._interfaceSettings.Min_voltage;
                        double max = settings._interfaceSettings.Max_voltage;
                        if (Math.Abs(last_value) <= min)
                        {
                            cc = 1;
                        }
                        else if (Math.Abs(last_value) >= max)
                        {
                            cc = 4;
                        }
                        else if ((settings.Warning_limits) && (Math.Abs(last_value) <= settings._interfaceSettings.Warn_voltage))
                        {
                            cc = 2;
                        }
                    }
                    break;
                case ResultTypeEnum.CellTemperature:
                    if (last_value <= settings._interfaceSettings.Min_temperature)
                    {
                        cc = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_temperature)
                    {
                        cc = 1;
                    }
                    else if ((settings.Warning_limits) && (last_value >= settings._interfaceSettings.Warn_temperature))
                    {
                        cc = 2;
                    }
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    if (last_value <= settings._interfaceSettings.Min_Atemperature)
                    {
                        cc = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_Atemperature)
                    {
                        cc = 1;
                    }
                    else if ((settings.Warning_limits) && (last_value >= settings._interfaceSettings.Warn_Atemperature))
                    {
                        cc = 2;
                    }
                    break;
                // Intercell voltage has only an upper limit: a magnitude at or above it gives 1,
                // otherwise 3.
                case ResultTypeEnum.IntercellConnectionVoltage:
                    if (Math.Abs(last_value) >= settings._interfaceSettings.Max_intercell_voltage)
                    {
                        cc = 1;
                    }
                    break;
                // Density is checked like voltage, but on the signed value: low gives 1, high
                // gives 4, and at or below the warning level gives 2.
                case ResultTypeEnum.CellDensity:
                    if (last_value <= settings._interfaceSettings.Min_density)
                    {
                        cc = 1;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_density)
                    {
                        cc = 4;
                    }
                    else if ((settings.Warning_limits) && (last_value <= settings._interfaceSettings.Warn_density))
                    {
                        cc = 2;
                    }
                    break;
                default: break;
            }
            return cc;
        }

        /// <summary>
        /// Uses the same codes as getColorCode, but voltage and intercell limits come from
        /// settings.CustomLimits[i], so i must be a valid index into that list. The other types
        /// still use the interface limits, and FixInterfaceVoltages is not applied here.
        /// </summary>
        public int getCustomLimitsColorCode(int i, TestSettings settings, ResultTypeEnum type, double last_value)
        {
            int cc = 3;
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    if (Math.Abs(last_value) <= settings.CustomLimits[i].CellMinV)
                    {
                        cc = 1;
                    }
                    else if (Math.Abs(last_value) >= settings.CustomLimits[i].CellMaxV)
                    {
                        cc = 4;
                    }
                    else if ((settings.Warning_limits) && (Math.Abs(last_value) <= settings.CustomLimits[i].CellWarnV))
                    {
                        cc = 2;
                    }
                    break;
                case ResultTypeEnum.CellTemperature:
                    if (last_value <= settings._interfaceSettings.Min_temperature)
                    {
                        cc = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_temperature)
                    {
                        cc = 1;
                    }
                    else if ((settings.Warning_limits) && (last_value >= settings._interfaceSettings.Warn_temperature))
                    {
                        cc = 2;
                    }
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    if (last_value <= settings._interfaceSettings.Min_Atemperature)
                    {
                        cc = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_Atemperature)
                    {
                        cc = 1;
                    }
                    else if ((settings.Warning_limits) && (last_value >= settings._interfaceSettings.Warn_Atemperature))
                    {
                        cc = 2;
                    }
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    if (Math.Abs(last_value) >= settings.CustomLimits[i].CellMaxmV)
                    {
                        cc = 1;
                    }
                    break;
                case ResultTypeEnum.CellDensity:
                    if (last_value <= settings._interfaceSettings.Min_density)
                    {
                        cc = 1;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_density)
                    {
                        cc = 4;
                    }
                    else if ((settings.Warning_limits) && (last_value <= settings._interfaceSettings.Warn_density))
                    {
                        cc = 2;
                    }
                    break;
                default: break;
            }
            return cc;
        }

        /// <summary>
        /// Codes 1, 2 and 4 take the configured critical, warning and overvalue colors. Code 3 and
        /// any other code, including 5, give green.
        /// </summary>
        public Color getColor(TestSettings settings, int color_code)
        {
            Color color = Color.Green;
            switch (color_code)
            {
                case 1:
                    color = settings._interfaceSettings.Critical_color;
                    break;
                case 2:
                    color = settings._interfaceSettings.Warn_color;
                    break;
                case 3:
                    color = Color.Green;
                    break;
                case 4:
                    color = settings._interfaceSettings.Overvalue_color;
                    break;
                default: break;
            }
            return color;
        }

        #region CheckDCO
        /// <summary>
        /// Checks each cell at or below half of cell_min; for example, cell_min 1.8 gives a 0.9
        /// threshold. Such a cell's negative terminal is marked open when its own intercell
        /// magnitude reaches intercell_max. Its positive terminal is marked open when either
        /// neighbouring cell number's intercell magnitude does. Returns every cell with either flag
        /// false, including flags cleared earlier, since nothing here sets them back to true.
        /// </summary>
        public List<CellBVR> checkCableIndicator(double cell_min, double intercell_max)
        {
            foreach (CellBVR cell in (from o in cells where o.Cell_voltage <= (cell_min * 0.5) select o))
            {
                if (Math.Abs(cell.Cell_inter_voltage) >= intercell_max)
                {
                    cell.Connected_neg_terminal = false;
                }
                if ((cells.Find(p => p.Cell_number == (cell.Cell_number - 1)) != null) && (Math.Abs(cells.Find(p => p.Cell_number == (cell.Cell_number - 1)).Cell_inter_voltage) >= intercell_max))
                {
                    cell.Connected_pos_terminal = false;
                }
                if ((cells.Find(p => p.Cell_number == (cell.Cell_number + 1)) != null) && (Math.Abs(cells.Find(p => p.Cell_number == (cell.Cell_number + 1)).Cell_inter_voltage) >= intercell_max))
                {
                    cell.Connected_pos_terminal = false;
                }
            }
            return (from o in cells where ((o.Connected_neg_terminal == false) || (o.Connected_pos_terminal == false)) select o).ToList();
        }

        /// <summary>
        /// Looks for a run of cells with no voltage reading at the end or at the start of the
        /// string, assuming cells numbered 1..Count. If every cell after the first unanswering one
        /// is also unanswering, it returns that cell with step -1. Otherwise, if every cell up to
        /// the last unanswering one is unanswering, it returns that cell with step 1; if neither
        /// holds, it returns (null, 0). Example with 10 cells: no reading on 8 to 10 gives (cell 8,
        /// -1); no reading on 1 to 3 gives (cell 3, 1).
        /// </summary>
        public Tuple<CellBVR, int> checkCommunicationCables()
        {
            int step = 0;
            try
            {
                // With no unanswering cell, First throws, and the catch returns (null, 0).
                CellBVR first_cell = (from o in cells where o.Cell_voltage == Settings2.Default.DefaultCellValue select o).First();
                bool flag = false;

                if ((first_cell != null) && ((from o in cells where (o.Cell_number > first_cell.Cell_number) && (o.Cell_voltage == Settings2.Default.DefaultCellValue) select o).Count() == (cells.Count - first_cell.Cell_number)))
                {
                    flag = true;
                    step = -1;
                }
                if (flag == false)
                {
                    first_cell = (from o in cells where o.Cell_voltage == Settings2.Default.DefaultCellValue select o).Last();
                    if ((from o in cells where (o.Cell_number <= first_cell.Cell_number) && (o.Cell_voltage == Settings2.Default.DefaultCellValue) select o).Count() == first_cell.Cell_number)
                    {
                        flag = true;
                        step = 1;
                    }
                    if (flag == false)
                    {
                        first_cell = null;
                    }
                }
                return new Tuple<CellBVR, int>(first_cell, step);
            }
            catch
            {
                return new Tuple<CellBVR, int>(null, step);
            }
        }

        /// <summary>
        /// Lists cells that have a reading at or below cell_min. With a boundary cell from
        /// checkCommunicationCables, step -1 keeps only cells numbered below it and any other step
        /// keeps only cells above it, which is the answering side of the run. With a null boundary,
        /// every low cell is returned.
        /// </summary>
        public List<CellBVR> checkAlarmCells(double cell_min, CellBVR _disconnected, int step)
        {
            List<CellBVR> rez = new List<CellBVR> { };
            foreach (CellBVR cell in (from o in cells where o.Cell_voltage <= cell_min && o.Cell_voltage != Settings2.Default.DefaultCellValue select o))
            {
                if (_disconnected != null)
                {
                    if (step == -1)
                    {
                        if (cell.Cell_number < _disconnected.Cell_number)
                        {
                            rez.Add(cell);
                        }
                    }
                    else
                    {
                        if (cell.Cell_number > _disconnected.Cell_number)
                        {
                            rez.Add(cell);
                        }
                    }
                }
                else
                {
                    rez.Add(cell);
                }
            }
            return rez;
        }
        #endregion
    }
}
