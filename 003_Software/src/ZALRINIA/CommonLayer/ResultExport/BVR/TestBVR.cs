/*
 * Stores one scan of per-cell readings for a string of numbered cells, together with a string
 * voltage, ambient temperatures and voltage limits, and turns them into display data.
 * getValueTable lays values into a grid of at most 14 rows through createValueTable, and getSeries
 * builds chart points. Both classify each reading through getColorCode, which for voltages first
 * lets FixInterfaceVoltages fill unset thresholds in the shared settings object.
 * Settings2.Default.DefaultCellValue marks a missing reading throughout. The check methods inspect
 * the same cell list to find low cells, broken communication and terminal faults.
 */
using CommonLayer.Database.ResultExport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace ZALRINIA.CommonLayer.ResultExport.BVR
{
    [Serializable()]
    public class TestBVR
    {
        /// <summary>
        /// DefaultCellValue is the "no reading" sentinel, the same value the other methods compare
        /// cell readings against.
        /// </summary>
        private double string_voltage = Settings2.Default.DefaultCellValue;
        /// <summary>
        /// DateTime.MinValue means "no timestamp"; getMinimumTime and getMaximumTime use the same
        /// marker for cell times.
        /// </summary>
        private DateTime time_string_voltage = DateTime.MinValue;
        private double limit_min = 0;
        private double limit_max = 0;
        private string scan_number;
        private int ordinal_number = 0;
        private int string_number = 0;
        private List<CellBVR> cells;
        private AmbientTemperatures ambientTemp = new AmbientTemperatures();

        /// <summary>
        /// Runs before the formatter fills fields. Field initializers do not run on this path, so
        /// without this reset these three fields would start at 0, MinValue and null whenever the
        /// stream lacks them.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void SetDefault(System.Runtime.Serialization.StreamingContext sc)
        {
            string_voltage = Settings2.Default.DefaultCellValue;
            time_string_voltage = DateTime.MinValue;
            ambientTemp = new AmbientTemperatures();
        }

        #region Constructors
        /// <summary>
        /// Constructor for BVR_Test
        /// </summary>
        public TestBVR() { }

        /// <summary>
        /// Constructor for BVR_Test
        /// </summary>
        /// <param name="_test_number"></param>
        /// <param name="_string_number"></param>
        /// <param name="_limit_min"></param>
        /// <param name="_limit_max"></param>
        /// <param name="_cells"></param>
        /// <param name="cell_number"></param>
        public TestBVR(string _test_number, int _string_number, double _limit_min, double _limit_max, List<CellBVR> _cells, int cell_number)
        {
            limit_min = _limit_min;
            limit_max = _limit_max;
            // Pads the scan number with leading zeros to four characters, or to five when it
            // contains "m". For example, "12" becomes "0012" and "7m" becomes "0007m". A null
            // number throws here.
            if (_test_number.Contains("m"))
                scan_number = _test_number.PadLeft(5, '0');
            else
                scan_number = _test_number.PadLeft(4, '0');
            // Ordinal_number stays 0 with this constructor.
            string_number = _string_number;
            // The caller's list is kept by reference, so the padding below and any later edits
            // also change the caller's list.
            cells = _cells;
            // Appends blank cells until the list holds cell_number entries. A longer list is kept
            // as it is and never trimmed.
            if (cells.Count < cell_number)
            {
                do
                {
                    cells.Add(new CellBVR());
                } while (cells.Count < cell_number);
            }
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="_test_number">Scanning number for test</param>
        /// <param name="_ordinal_number">Ordinal number for station</param>
        /// <param name="_string_number">String number</param>
        /// <param name="_limit_min">Minimum voltage</param>
        /// <param name="_limit_max">Maximum voltage</param>
        /// <param name="cell_number">Number of cells</param>
        public TestBVR(string _test_number, int _ordinal_number, int _string_number, double _limit_min, double _limit_max, int cell_number)
        {
            limit_min = _limit_min;
            limit_max = _limit_max;
            if (_test_number.Contains("m"))
                scan_number = _test_number.PadLeft(5, '0');
            else
                scan_number = _test_number.PadLeft(4, '0');            
            string_number = _string_number;
            ordinal_number = _ordinal_number;
            // Builds a fresh list of cell_number blank cells without passing numbers to them,
            // unlike the third constructor.
            cells = new List<CellBVR>();
            for (int i = 0; i < cell_number; i++)
            {
                cells.Add(new CellBVR());
            }
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="_string_number">String number</param>
        /// <param name="_limit_min">Minimum voltage</param>
        /// <param name="_limit_max">Maximum voltage</param>
        /// <param name="cell_number">Number of cells</param>
        public TestBVR(int _string_number, double _limit_min, double _limit_max, int cell_number)
        {
            limit_min = _limit_min;
            limit_max = _limit_max;            
            // With this constructor, Scan_number stays null and Ordinal_number stays 0.
            string_number = _string_number;           
            cells = new List<CellBVR>();
            for (int i = 0; i < cell_number; i++)
            {
                // Cells get numbers 1 to cell_number in list order, so list index i holds cell
                // i+1. getValueTable and getSeries rely on this when they index Active_cells by
                // list position.
                int cell_num = i + 1;
                cells.Add(new CellBVR(cell_num));
            }
        }
        #endregion

        #region  Property Scan_number - String-атрибут Номер проведения опроса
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
        #endregion

        #region Property Ordinal_number - Int32-атрибут Порядковый номер опроса
        public int Ordinal_number
        {
            get
            {
                return ordinal_number;
            }
            set
            {
                ordinal_number = value;
            }
        }
        #endregion

        #region Property Limit_min - Double-атрибут минимальное значение напряжения
        /// <summary>
        /// Limit_min and Limit_max have no setter. Only the parameterized constructors assign them;
        /// the parameterless one leaves both at 0.
        /// </summary>
        public double Limit_min
        {
            get
            {
                return limit_min;
            }
        }
        #endregion

        #region Property Limit_max - Double-атрибут максимальное значение напряжения
        public double Limit_max
        {
            get
            {
                return limit_max;
            }
        }
        #endregion

        #region Property String_number - Int32-атрибут Номер строки
        public int String_number
        {
            get
            {
                return string_number;
            }
        }
        #endregion

        #region Property Cells - Список
        /// <summary>
        /// Exposes the live list, so a caller's additions, removals or replacement change what
        /// every method here reads.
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
        #endregion

        #region Property AmbientTemp - Список
        /// <summary>
        /// The reference is read-only, but the object itself is shared. getValueTable and
        /// ResultsExist read it for the AmbientTemperatureConn type.
        /// </summary>
        public AmbientTemperatures AmbientTemp
        {
            get { return ambientTemp; }
        }
        #endregion

        #region Property String_voltage -- attribute for string voltage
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
        #endregion

        #region Property Time_string_voltage -- attribute for Time string voltage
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
        #endregion

        #region private DataTable createValueTable(int cellNumber, DataTable dt, out int min_rows)- создаем таблицу значений
        /// <summary>
        /// Просто создает таблицу
        /// </summary>
        /// <param name="cellNumber"></param>
        /// <param name="dt"></param>
        /// <param name="min_rows"> число строк в таблице с учетом количества ячеек >14</param>
        /// <returns></returns>
        private DataTable createValueTable(int cellNumber, DataTable dt, out int min_rows)
        {
            int number = Convert.ToInt32(cellNumber);
            // Lays the cells out in blocks of three columns (cell number, value text, color code),
            // one block for each started group of 14 cells. For example, 30 cells give ceil(30/14)
            // = 3 blocks and 9 columns.
            int tables_count = (int)Math.Ceiling((double)number / 14);
            // заполняем заголовчные колонки таблицы
            for (int i = 0; i < tables_count; i++)
            {
                dt.Columns.Add("Cell" + i.ToString(), typeof(string));
                dt.Columns.Add("Value" + i.ToString(), typeof(string));
                dt.Columns.Add("ColorCode" + i.ToString(), typeof(int));
            }
            // The row count is 14, or the cell count when that is smaller, so 5 cells give one
            // block of 5 rows. With 0 cells the table gets no columns and no rows.
            min_rows = Math.Min(14, number);
            for (int i = 0; i < min_rows; i++)
            {
                dt.Rows.Add();
            }
            for (int i = 0; i < number; i++)
            {
                // Zero-based cell i goes to block i / min_rows and row i % min_rows, filling down
                // before across. For example, with 30 cells the 16th (i = 15) lands in block 1,
                // row 1, column 3.
                int column = (int)Math.Floor((double)i / min_rows);
                int row = i - column * min_rows;
                dt.Rows[row][column * 3] = i + 1;
            }
            // Every color-code column is preset to 2. Any slot the caller leaves untouched,
            // including the empty tail rows of the last block, therefore reads as code 2.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (j % 3 == 2)
                        dt.Rows[i][j] = 2;
                }
            }
            return dt;
        }
        #endregion

        #region public DataTable getValueTable - создает таблицу значений для 1 станции
        /// <summary>
        /// создает таблицу значений для 1 станции
        /// </summary>
        /// <param name="type">тип результата</param>
        /// <param name="settings">настройки</param>
        /// <returns>таблица со значениями для одной станции</returns>
        public DataTable getValueTable(ResultTypeEnum type, TestSettings settings)
        {
            int min_rows = 0;
            string defStrType = "";
            string stringFormat = "";
            // Picks the table-name prefix and number format for each type: voltages get three
            // decimals, temperatures two and density four. An unlisted type leaves both empty.
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    defStrType = "Voltage";
                    stringFormat = "{0:0.000}";
                    break;
                case ResultTypeEnum.CellTemperature:
                    defStrType = "Temperature";
                    stringFormat = "{0:0.00}";
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    defStrType = "InterVoltage";
                    stringFormat = "{0:0.000}";
                    break;
                case ResultTypeEnum.CellDensity:
                    defStrType = "Density";
                    stringFormat = "{0:0.0000}";
                    break;
                case ResultTypeEnum.AmbientTemperature:
                case ResultTypeEnum.AmbientTemperatureConn:
                    defStrType = "ATemperature";
                    stringFormat = "{0:0.00}";
                    break;
            }

            // The name combines the prefix and the padded scan number, for example "Voltage_Test
            // No.0012".
            DataTable dt = new DataTable(defStrType + "_Test No." + this.scan_number);
            // The grid is sized by Module_number for cell readings, but by the ambient-temperature
            // count for the AmbientTemperatureConn type.
            if (type != ResultTypeEnum.AmbientTemperatureConn)
            { dt = this.createValueTable(settings.Module_number, dt, out min_rows); }
            else { dt = this.createValueTable(this.ambientTemp.CountTemperatures, dt, out min_rows); }


            if (type != ResultTypeEnum.AmbientTemperatureConn)
            {
                // Cells are placed in grid slots by Cell_number, while Active_cells is indexed by
                // list position k. The two agree when the list holds cell k+1 at index k.
                for (int k = 0; k < this.cells.Count; k++)
                {
                    CellBVR cell = this.cells[k];
                    // Cells numbered outside 1 to Module_number are skipped. A grid slot with no
                    // matching cell keeps an empty value and the preset code 2.
                    if (cell.Cell_number > 0 && cell.Cell_number <= settings.Module_number)
                    {
                        if (cell.getValue(type) != Settings2.Default.DefaultCellValue)
                        {
                            int i = cell.Cell_number - 1;
                            int columnNO = (int)Math.Floor((double)i / min_rows);
                            int rowNO = i - columnNO * min_rows;
                            // The cell numbered Module_number counts as the last one, so
                            // getColorCode judges it against the separate "...Last" voltage
                            // thresholds.
                            var isLastCell = false;
                            if (cell.Cell_number == settings.Module_number)
                                isLastCell = true;
                            int valueColor = getColorCode(settings, type, cell.getValue(type), isLastCell);
                            string value = string.Format(stringFormat, cell.getValue(type));
                            dt.Rows[rowNO][columnNO * 3 + 1] = value;
                            // Inactive cells still show their measured value but get code 5
                            // instead of the classified code; getColorCode itself only returns 1
                            // to 4.
                            if (settings.Active_cells[k])
                            {
                                dt.Rows[rowNO][columnNO * 3 + 2] = valueColor;
                            }
                            else
                            {
                                dt.Rows[rowNO][columnNO * 3 + 2] = 5;
                            }
                        }
                        else if (!settings.Active_cells[k])
                        {
                            int i = cell.Cell_number - 1;
                            int columnNO = (int)Math.Floor((double)i / min_rows);
                            int rowNO = i - columnNO * min_rows;
                            dt.Rows[rowNO][columnNO * 3 + 1] = Settings2.Default.InactiveValue;
                            dt.Rows[rowNO][columnNO * 3 + 2] = 5;
                        }
                        else
                        {
                            int i = cell.Cell_number - 1;
                            int columnNO = (int)Math.Floor((double)i / min_rows);
                            int rowNO = i - columnNO * min_rows;
                            dt.Rows[rowNO][columnNO * 3 + 1] = Settings2.Default.Unresponsive;
                            dt.Rows[rowNO][columnNO * 3 + 2] = 5;
                        }
                    }
                }
            }
            else
            {
                // Ambient sensors are numbered from 1, so grid index i reads sensor i+1. A missing
                // reading shows "-" with the normal code 3, overriding the code computed from the
                // sentinel.
                for (int i = 0; i < this.AmbientTemp.CountTemperatures; i++)
                {
                    int columnNO = (int)Math.Floor((double)i / min_rows);
                    int rowNO = i - columnNO * min_rows;
                    int valueColor = getColorCode(settings, type, this.AmbientTemp.getValue(i + 1), false);
                    double value_amb = this.AmbientTemp.getValue(i + 1);
                    string value = string.Format(stringFormat, this.AmbientTemp.getValue(i + 1));
                    if (value_amb == Settings2.Default.DefaultCellValue) { value = "-"; valueColor = 3; }
                    dt.Rows[rowNO][columnNO * 3 + 1] = value;
                    dt.Rows[rowNO][columnNO * 3 + 2] = valueColor;
                }
            }
            return dt;
        }
        #endregion

        #region getSeries - создает серию из значений определенного типа
        /// <summary>
        /// создает серию из значений определенного типа
        /// </summary>
        /// <param name="type">тип результата</param>
        /// <param name="settings">настройки</param>
        /// <param name="ser_name">имя серии</param>
        /// <returns>серия значений</returns>
        public Series getSeries(ResultTypeEnum type, TestSettings settings, string ser_name)
        {
            Series series = new Series() { Name = ser_name };
            for (int k = 0; k < this.cells.Count; k++)
            {
                CellBVR cell = this.cells[k];

                // Only cells numbered 1 to Module_number that have a reading become points, so
                // missing cells leave gaps in X rather than zero-valued points.
                if (cell.Cell_number > 0 && cell.Cell_number <= settings.Module_number && cell.getValue(type) != Settings2.Default.DefaultCellValue)
                {
                    Color pointColor = Color.Green;
                    var isLastCell = false;
                    if (cell.Cell_number == settings.Module_number)
                        isLastCell = true;
                    // Active cells take the color mapped from their code, with green for normal;
                    // inactive cells are light gray. Active_cells is indexed by list position k,
                    // as in getValueTable.
                    if (settings.Active_cells[k])
                    { pointColor = getColor(settings, getColorCode(settings, type, cell.getValue(type), isLastCell)); }
                    else { pointColor = Color.LightGray; }
                    double yValue = cell.getValue(type);
                    // Intercell voltages are plotted as magnitudes, which matches getColorCode
                    // classifying them by absolute value. For example, -0.012 plots as 0.012.
                    if (type == ResultTypeEnum.IntercellConnectionVoltage)
                    {
                        yValue = Math.Abs(yValue);
                    }
                    DataPoint point = new DataPoint()
                            {
                                XValue = cell.Cell_number,
                                YValues = new double[] { yValue },
                                Color = pointColor
                            };
                    series.Points.Add(point);
                }
            }
            return series;
        }
        #endregion

        #region getMinimumTime - возвращает минимальное время
        /// <summary>
        /// возвращает минимальные значения времени замера определеного параметра
        /// </summary>
        /// <param name="type">тип результата</param>
        /// <returns>минимальное значение времени</returns>
        public DateTime getMinimumTime(ResultTypeEnum type)
        {
            DateTime time = DateTime.MinValue;
            try
            {
                // Cells without a timestamp (MinValue) are excluded. If none remain, Min throws
                // InvalidOperationException, which is swallowed, so the method returns MinValue.
                time = Cells.Where(p => p.getTimeValue(type) != DateTime.MinValue).Min(p => p.getTimeValue(type));
            }
            catch { }

            return time;
        }
        #endregion

        #region getMaximumTime - возвращает максимальное время
        /// <summary>
        /// возвращает максимальные значения времени замера определеного параметра
        /// </summary>
        /// <param name="type">тип результата</param>
        /// <returns>максимальное значение времени</returns>
        public DateTime getMaximumTime(ResultTypeEnum type)
        {
            DateTime time = DateTime.MinValue;
            try
            {
                // Uses the same filter as getMinimumTime; an empty set again yields MinValue
                // through the caught exception.
                time = Cells.Where(p => p.getTimeValue(type) != DateTime.MinValue).Max(p => p.getTimeValue(type));
            }
            catch { }

            return time;
        }
        #endregion

        #region ResultsExist - проверяет есть ли определенный результат для станции
        /// <summary>
        /// проверяет существуют ли результаты
        /// </summary>
        /// <param name="type">тип результата</param>
        /// <returns>true - если определенный тип результата есть</returns>
        public bool ResultsExist(ResultTypeEnum type)
        {
            bool Exist = false;
            // AmbientTemperatureConn is answered by the ambient-temperature object. Every other
            // type is true when at least one cell's value differs from the sentinel, whatever its
            // number or active state.
            if (type != ResultTypeEnum.AmbientTemperatureConn)
            {
                if (this.cells.Count(p => p.getValue(type) != Settings2.Default.DefaultCellValue) > 0)
                    Exist = true;
            }
            else { Exist = this.AmbientTemp.ResultExists(); }
            return Exist;
        }
        #endregion

        #region getNextActiveCell - получить номер активной ячейки (Вспомогательный метод для перенумерации в редакторе)
        public int getNextActiveCell(TestSettings settings, int previous_cell)
        {
            // Steps forward from previous_cell, skipping inactive cells, and stops at the first
            // active cell or at Module_number+1 when none remains. For example, with 5 modules and
            // activity [on, off, off, on, on], previous 1 returns 4 and previous 5 returns 6.
            int next_cell = previous_cell;
            bool incomplete = false;
            do
            {
                next_cell++;
                if (next_cell > settings.Module_number)
                {
                    incomplete = false;
                }
                else if (!settings.Active_cells[next_cell - 1])
                {
                    incomplete = true;
                    continue;
                }
                else
                {
                    incomplete = false;
                }
            } while (incomplete);

            return next_cell;
        }
        #endregion

        #region getLastCellNumber - возвращает номер последней ячейки
        /// <summary>
        /// получить номер последней ячейки для определенного наличия определенного результата
        /// </summary>
        /// <param name="type">тип результата</param>
        /// <returns>номер последней ячейки</returns>
        public int getLastCellNumber(ResultTypeEnum type)
        {
            int LastCellNo = 0;
            // Returns the highest Cell_number among cells that have a reading of the given type,
            // or 0 when none has one. List order does not matter.
            List<int> numbers = this.cells.Where(p => p.getValue(type) != Settings2.Default.DefaultCellValue).Select(o => o.Cell_number).ToList();
            if (numbers.Count > 0)
                LastCellNo = numbers.Max();
            return LastCellNo;
        }
        #endregion

        #region InsertCellShiftNext - вставляет ячейку со смещением последующих ячеек (Вспомогательный метод для перенумерации в редакторе)
        public void InsertCellShiftNext(CellBVR cell)
        {

            // Cell_number acts as a 1-based position, so the new cell goes to index Cell_number-1.
            // A number of 0, or one above Count+1, makes Insert throw ArgumentOutOfRangeException.
            cells.Insert(cell.Cell_number - 1, cell);
            // Adds 1 to the number of every cell after the inserted one, then drops the last
            // element so the list length is unchanged. For example, five cells 1 to 5 plus a new
            // cell 3 become 1, 2, new 3, 4, 5, and the former cell 5 (renumbered 6) is removed.
            if (cell.Cell_number < cells.Count - 1)
            {
                for (int i = cell.Cell_number; i < cells.Count; i++)
                    cells[i].Cell_number++;
            }
            // When the renumbering is skipped, the removal still happens. For example, inserting
            // number 5 into five cells gives 1, 2, 3, 4, new 5, and the old cell 5 at the end is
            // the one dropped.
            cells.RemoveAt(cells.Count - 1);
        }
        #endregion

        #region getToolTip - формирует строку всплывающей подсказки
        /// <summary>
        /// формирует строку всплывающей подсказки
        /// </summary>
        /// <param name="settings">настройки</param>
        /// <param name="type">тип результата</param>
        /// <param name="last_value">значение, для которого формируется подсказка</param>
        /// <returns>строка всплывающей подсказки</returns>
        public string getToolTip(TestSettings settings, ResultTypeEnum type, double last_value)
        {
            string result_tip = "";
            // Only CellVoltage produces text, checking min, then max, then the warning level if
            // warnings are enabled; the first match wins. The other listed types, and unlisted
            // types, return an empty string in every branch.
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    // Runs first so that unset voltage thresholds are filled from the cell limits
                    // before any comparison.
                    FixInterfaceVoltages(settings);
                    if (last_value < settings._interfaceSettings.Min_voltage)
                    {
                        result_tip = "Less than Cell min voltage";
                    }
                    else if (last_value >= settings._interfaceSettings.Max_voltage)
                    {
                        result_tip = "Greater than Cell max voltage";
                    }
                    else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_voltage)
                    {
                        result_tip = "Less than Cell warning voltage";
                    }
                    break;
                case ResultTypeEnum.CellTemperature:
                case ResultTypeEnum.AmbientTemperature:
                    if (last_value < settings._interfaceSettings.Min_temperature)
                    {
                        result_tip = "";
                    }
                    else if (last_value >= settings._interfaceSettings.Max_temperature)
                    {
                        result_tip = "";
                    }
                    else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_temperature)
                    {
                        result_tip = "";
                    }
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    if (last_value < settings._interfaceSettings.Min_intercell_voltage)
                    {
                        result_tip = "";
                    }
                    else if (last_value >= settings._interfaceSettings.Max_intercell_voltage)
                    {
                        result_tip = "";
                    }
                    else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_intercell_voltage)
                    {
                        result_tip = "";
                    }
                    break;
                case ResultTypeEnum.CellDensity:
                    if (last_value < settings._interfaceSettings.Min_density)
                    {
                        result_tip = "";
                    }
                    else if (last_value >= settings._interfaceSettings.Max_density)
                    {
                        result_tip = "";
                    }
                    else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_density)
                    {
                        result_tip = "";
                    }
                    break;
            }
            return result_tip;
        }
        #endregion

        #region FixInterfaceVoltages - если интерфейсных значений не существует или они нулевые
        // исправляем их
        private void FixInterfaceVoltages(TestSettings settings)
        {
            // Treats the voltage thresholds as unset when Min and Max are both 0 or both infinite,
            // and copies Cell_min, Cell_max and Cell_warn into both the normal and the "...Last"
            // thresholds. The write goes into the settings object that was passed in, so it
            // persists for later calls. If only one of the pair is 0 or infinite, nothing changes.
            if (settings._interfaceSettings.Min_voltage == 0 && settings._interfaceSettings.Max_voltage == 0)
            {
                settings._interfaceSettings.Min_voltage = settings.Cell_min;
                settings._interfaceSettings.Max_voltage = settings.Cell_max;
                settings._interfaceSettings.Min_voltageLast = settings.Cell_min;
                settings._interfaceSettings.Max_voltageLast = settings.Cell_max;
                settings._interfaceSettings.Warn_voltage = settings.Cell_warn;
                settings._interfaceSettings.Warn_voltageLast = settings.Cell_warn;
            }
            else if (settings._interfaceSettings.Min_voltage == double.NegativeInfinity && settings._interfaceSettings.Max_voltage == double.PositiveInfinity)
            {
                settings._interfaceSettings.Min_voltage = settings.Cell_min;
                settings._interfaceSettings.Max_voltage = settings.Cell_max;
                settings._interfaceSettings.Min_voltageLast = settings.Cell_min;
                settings._interfaceSettings.Max_voltageLast = settings.Cell_max;
                settings._interfaceSettings.Warn_voltage = settings.Cell_warn;
                settings._interfaceSettings.Warn_voltageLast = settings.Cell_warn;
            }
        }
        #endregion

        #region getColorCode - формируем числовую кодировку для цвета, соответствующего значению
        /// <summary>
        /// формирует числовую кодировку для цвета, соответствующего значению
        /// </summary>
        /// <param name="settings">настройки</param>
        /// <param name="type">тип результата</param>
        /// <param name="last_value">значение</param>
        /// <param name="_last">последняя ячейка?</param>
        /// <returns>числовая кодировка - от 1 до 4, 3 - норма</returns>
        public int getColorCode(TestSettings settings, ResultTypeEnum type, double last_value, bool _last = false)
        {
            // The codes are 1 for the critical range, 2 for warning, 3 for normal and 4 for the
            // range that getColor maps to Overvalue_color. Code 3 stays when no branch matches or
            // the type is unlisted.
            int codeOfColor = 3;
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    FixInterfaceVoltages(settings);
                    // The last cell is judged against its own "...Last" thresholds; every other
                    // cell uses the normal ones. Checks run min, then max, then warning, and the
                    // first match wins. For example, with min 1.8, max 2.4, warn 1.9 and warnings
                    // on: 1.8 gives 1, 1.85 gives 2, 2.0 gives 3 and 2.4 gives 4.
                    if (_last)
                    {
                        if (last_value <= settings._interfaceSettings.Min_voltageLast)
                        {
                            codeOfColor = 1;
                        }
                        else if (last_value >= settings._interfaceSettings.Max_voltageLast)
                        {
                            codeOfColor = 4;
                        }
                        else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_voltageLast)
                        {
                            codeOfColor = 2;
                        }
                        if (last_value <= settings._interfaceSettings.Min_voltageLast)
                        {
                            codeOfColor = 1;
                        }
                    }
                    else
                    {
                        if (last_value <= settings._interfaceSettings.Min_voltage)
                        {
                            codeOfColor = 1;
                        }
                        else if (last_value >= settings._interfaceSettings.Max_voltage)
                        {
                            codeOfColor = 4;
                        }
                        else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_voltage)
                        {
                            codeOfColor = 2;
                        }
                        if (last_value <= settings._interfaceSettings.Min_voltage)
                        {
                            codeOfColor = 1;
                        }
                    }
                    break;
                // Temperature is scored the other way round from voltage. At or below
                // Min_temperature gives 4, at or above Max gives 1, and the warning fires upward
                // at or above Warn_temperature. For example, with min 0, max 50 and warn 40: 45
                // gives 2 and 55 gives 1.
                case ResultTypeEnum.CellTemperature:
                    if (last_value <= settings._interfaceSettings.Min_temperature)
                    {
                        codeOfColor = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_temperature)
                    {
                        codeOfColor = 1;
                    }
                    else if (settings.Warning_limits && last_value >= settings._interfaceSettings.Warn_temperature)
                    {
                        codeOfColor = 2;
                    }
                    break;
                // Ambient readings use the same reversed scheme with their own Min, Max and
                // Warn_Atemperature values. This covers the AmbientTemperatureConn values sent
                // from getValueTable.
                case ResultTypeEnum.AmbientTemperature:
                case ResultTypeEnum.AmbientTemperatureConn:
                    if (last_value <= settings._interfaceSettings.Min_Atemperature)
                    {
                        codeOfColor = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_Atemperature)
                    {
                        codeOfColor = 1;
                    }
                    else if (settings.Warning_limits && last_value >= settings._interfaceSettings.Warn_Atemperature)
                    {
                        codeOfColor = 2;
                    }
                    break;
                // Intercell voltage has only two outcomes: a magnitude at or above
                // Min_intercell_voltage gives 2, and anything smaller stays 3. So -0.05 and 0.05
                // get the same code, and the Warning_limits switch is not consulted.
                case ResultTypeEnum.IntercellConnectionVoltage:
                    if (Math.Abs(last_value) >= settings._interfaceSettings.Min_intercell_voltage)
                    {
                        codeOfColor = 2;
                    }
                    break;
                // Density follows the voltage pattern, without separate last-cell thresholds.
                case ResultTypeEnum.CellDensity:
                    if (last_value <= settings._interfaceSettings.Min_density)
                    {
                        codeOfColor = 1;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_density)
                    {
                        codeOfColor = 4;
                    }
                    else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_density)
                    {
                        codeOfColor = 2;
                    }
                    break;
            }
            return codeOfColor;
        }
        #endregion

        #region getColor - возвращает цвет ячейки, соответствующий коду
        /// <summary>
        /// возвращает цвет ячейки, соответствующий коду
        /// </summary>
        /// <param name="settings">настройки</param>
        /// <param name="color_code">числовой код цвета</param>
        /// <returns>Цвет, удовлетворяющий параметру</returns>
        public Color getColor(TestSettings settings, int color_code)
        {
            // Codes 1, 2 and 4 take their colors from the interface settings. Code 3 and any other
            // code, including the 5 used for inactive or unresponsive slots, give green.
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
            }
            return color;
        }
        #endregion

        #region checkCableIndicator - найти ячейки, с обрывами
        /// <summary>
        /// Проверить, есть ли ячейки, с перепаянными концами
        /// </summary>
        /// <param name="cell_min">алармовое напряжение</param>
        /// <returns>Ячейки с перепаянными концами</returns>
        public List<CellBVR> checkCableIndicator(double cell_min)
        {
            // Only cells at or below cell_min are examined. A cell's own intercell magnitude of 10
            // or more clears its negative-terminal flag.
            foreach (CellBVR cell in this.cells.Where(o => o.Cell_voltage <= cell_min))
            {
                if (Math.Abs(cell.Cell_inter_voltage) >= 10)
                {
                    cell.Connected_neg_terminal = false;
                }
                // The same magnitude on either neighbor clears the positive-terminal flag.
                // Neighbors are found by Cell_number, not by list position.
                if (cells.Find(p => p.Cell_number == cell.Cell_number - 1) != null)
                {
                    if (Math.Abs(cells.Find(p => p.Cell_number == cell.Cell_number - 1).Cell_inter_voltage) >= 10)
                    {
                        cell.Connected_pos_terminal = false;
                    }
                }
                if (cells.Find(p => p.Cell_number == cell.Cell_number + 1) != null)
                {
                    if (Math.Abs(cells.Find(p => p.Cell_number == cell.Cell_number + 1).Cell_inter_voltage) >= 10)
                    {
                        cell.Connected_pos_terminal = false;
                    }
                }
            }
            // Flags are written into the shared CellBVR objects and never set back to true here.
            // The result therefore includes any cell whose flag was already false, even one not
            // examined in this call.
            return cells.Where(o => o.Connected_neg_terminal == false || o.Connected_pos_terminal == false).ToList();
        }
        #endregion

        #region checkCommunicationCables - проверить наличие обрыва коммуникационного кабеля
        /// <summary>
        /// Проверить наличие обрыва коммуникационного кабеля BVR
        /// </summary>
        /// <returns>Tuple<ячейка, направление обрыва> ячейка-первая, с которой были не получены данные, значение + - обрыв со стороны 
        /// платы, значение - - обрыв со стороны от платы</returns>
        public Tuple<CellBVR, int> checkCommunicationCables()
        {
            int direction = 0;
            try
            {
                // First throws when every cell has a voltage reading; the catch then returns
                // (null, 0). That is the same answer as when no break pattern is found.
                CellBVR first_cell = cells.First(o => o.Cell_voltage == Settings2.Default.DefaultCellValue);
                bool cable_found = false;

                // Gives direction -1 when every cell numbered after the first missing one is also
                // missing, i.e. a missing tail; the count test assumes cells are numbered 1 to
                // Count. For example, with ten cells and 7 to 10 missing: the first missing is 7,
                // three later cells are missing, and 10 - 7 = 3 matches. If all cells are missing,
                // this branch wins with cell 1.
                if (first_cell != null && cells.Where(o => o.Cell_number > first_cell.Cell_number && o.Cell_voltage == Settings2.Default.DefaultCellValue).Count() == cells.Count - first_cell.Cell_number)
                {
                    cable_found = true;
                    direction = -1;
                }

                if (!cable_found)
                {
                    // Otherwise gives direction 1 when every cell up to the last missing one is
                    // missing, i.e. a missing head. For example, with cells 1 to 3 missing out of
                    // ten, the last missing is 3 and three cells numbered 3 or below are missing,
                    // so it matches. A gap in the middle, such as 4 and 5, matches neither test
                    // and yields (null, 0).
                    first_cell = cells.Last(o => o.Cell_voltage == Settings2.Default.DefaultCellValue);
                    if (cells.Where(o => o.Cell_number <= first_cell.Cell_number && o.Cell_voltage == Settings2.Default.DefaultCellValue).Count() == first_cell.Cell_number)
                    {
                        cable_found = true;
                        direction = 1;
                    }

                    if (!cable_found)
                    {
                        first_cell = null;
                    }
                }
                return new Tuple<CellBVR, int>(first_cell, direction);
            }
            catch { return new Tuple<CellBVR, int>(null, direction); }
        }
        #endregion

        #region checkAlarmCells - найти ячейки, для которых напряжение меньше алармового
        /// <summary>
        /// найти ячейки, для которых напряжение меньше алармового
        /// </summary>
        /// <param name="cell_min">алармовое напряжение</param>
        /// <param name="_disconnected">ячейка, находящаяся перед потерянной связью
        /// или после потерянной связи (которая тоже отключена)</param>
        /// <param name="step">шаг. если 1 то _disconnected перед потерянной связью, если -1 то после</param>
        /// <returns>список ячеек возможно отвалившихся</returns>
        public List<CellBVR> checkAlarmCells(double cell_min, CellBVR _disconnected, int step)
        {
            List<CellBVR> alarm_cells = new List<CellBVR>();
            // Selects cells with a real reading at or below cell_min; the sentinel is excluded, so
            // missing cells are not reported as low.
            foreach (CellBVR cell in cells.Where(o => o.Cell_voltage <= cell_min && o.Cell_voltage != Settings2.Default.DefaultCellValue))
            {
                // With a boundary cell, step -1 keeps only low cells numbered below it, and any
                // other step keeps those numbered above it. Without a boundary cell, every low
                // cell is returned.
                if (_disconnected != null)
                {

                    if (step == -1 && cell.Cell_number < _disconnected.Cell_number)
                    {
                        alarm_cells.Add(cell);
                    }
                    else if (step != -1 && cell.Cell_number > _disconnected.Cell_number)
                    {
                        alarm_cells.Add(cell);
                    }
                }
                else
                {
                    alarm_cells.Add(cell);
                }
            }
            return alarm_cells;
        }
        #endregion
    }
}
