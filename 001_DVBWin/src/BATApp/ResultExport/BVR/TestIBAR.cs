/*
 * Holds the results of one test across a list of CellIBAR cells, together with resistance and
 * conductance averages, reference values and deviations. The results can be turned into a
 * DataTable grid for display or into a chart Series. Both outputs colour each value through
 * getColorCode, which compares it with limits in TestSettings._interfaceSettings, and getColor,
 * which turns the code into a colour. For voltage, getColorCode first calls FixInterfaceVoltages,
 * which may change the passed settings. The Refresh methods set the reference and average before
 * they compute per-cell percentage deviations, because the deviations read those two values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using ZALRINIA.CommonLayer.IBAR;
using ZALRINIA.CommonLayer.IBAR.Enums;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport.BVR
{
    /// <summary>
    /// One test represents what we need for measuring cells. Minimum to be set are TestNumber, StringNumber and CellNumber.
    /// </summary>
    [Serializable]
    public class TestIBAR
    {
        /// <summary>
        /// Helps to define which cells are active in a string.
        /// </summary>
        private List<bool> Active_cells = new List<bool>();

        /// <summary>
        /// Test number. Has to be defined for one test.
        /// </summary>
        public string TestNumber { get; set; }
        /// <summary>
        /// String number. Has to be defined for one test.
        /// </summary>
        public double StringNumber { get; set; }
        /// <summary>
        /// List of cells that where tested in one test. Has to be defined for one test.
        /// </summary>
        public List<CellIBAR> Cells { get; set; }
        /// <summary>
        /// Average for resistance in mOhm.
        /// </summary>
        public double ResAvgValue { get; set; }
        /// <summary>
        /// Reference for resistance in mOhm.
        /// </summary>
        public double ResRefValue { get; set; }
        /// <summary>
        /// Average for conductance in G.
        /// </summary>
        public double ConAvgValue { get; set; }
        /// <summary>
        /// Reference for conductance in G.
        /// </summary>
        public double ConRefValue { get; set; }
        /// <summary>
        /// Increment counter for this test.
        /// </summary>
        public int OrdinalNumber { get; set; }
        /// <summary>
        /// Test mode
        /// </summary>
        public TestTypeEnum TestMode { get; set; }
        /// <summary>
        /// Date and time when the test was started or ended.
        /// </summary>
        public DateTime TestDateTime { get; set; }

        public TestIBAR()
        {

        }

        /// <summary>
        /// avgValue is used in two ways: as a conductance it is inverted and rounded to 2 decimals
        /// (0.004 gives 250), and as a resistance it is multiplied by 1000 (0.004 gives 4 mOhm).
        /// Only the pair of fields for the chosen mode is set, and the other pair stays 0.
        /// </summary>
        public TestIBAR(int testNumber, double stringNumber, List<CellIBAR> cells, TestSettings settings,
                          double avgValue, TestTypeEnum testMode, DateTime dateTime, bool measuresG)
        {
            TestNumber = testNumber.ToString();
            StringNumber = stringNumber;
            Cells = cells;
            TestMode = testMode;
            TestDateTime = dateTime;

            if (measuresG)
            {
                ConAvgValue = Math.Round(1.0 / avgValue, 2);
                ConRefValue = settings.Cell_conductanceRef;
            }
            else
            {
                ResRefValue = settings.Cell_resistanceRef;
                ResAvgValue = avgValue * 1000;
            }
        }
        /// <summary>
        /// Creates cellNumber empty CellIBAR entries, so Cells.Count equals cellNumber before any
        /// values are filled in; TestMode keeps its default.
        /// </summary>
        public TestIBAR(string testNumber, int ordinalNumber, int stringNumber, int cellNumber, DateTime testDate)
        {
            this.TestNumber = testNumber;
            this.StringNumber = stringNumber;
            this.OrdinalNumber = ordinalNumber;
            this.TestDateTime = testDate;
            this.Cells = new List<CellIBAR>();
            for (int i = 0; i < cellNumber; i++)
            {
                this.Cells.Add(new CellIBAR());
            }
        }

        /// <summary>
        /// Lays cells out in column blocks of at most 14 rows, each block taking three columns
        /// (cell number, value, colour code). Example: 30 cells give nb = ceil(30/14) = 3 blocks (9
        /// columns) and min_rows = 14; cell index 20 lands in block floor(20/14) = 1, row 20 - 14 =
        /// 6, so Rows[6][3] = 21. min_rows is returned because callers must use the same row count
        /// to find a cell's slot.
        /// </summary>
        private DataTable createValueTable(int cellNumber, DataTable dt, out int min_rows)
        {
            int nc = Convert.ToInt32(cellNumber);
            int nb = (int)Math.Ceiling((double)nc / 14);

            for (int j = 0; j < nb; j++)
            {
                dt.Columns.Add("Cell" + j, typeof(string));
                dt.Columns.Add("Value" + j, typeof(string));
                dt.Columns.Add("ColorCode" + j, typeof(int));
            }
          
            // Fewer than 14 cells give a single block with one row per cell, e.g. 10 cells give 10
            // rows and 3 columns.
            min_rows = Math.Min(14, nc);
            for (int j = 0; j < min_rows; j++)
            {
                dt.Rows.Add();
            }

            for (int j = 0; j < nc; j++)
            {
                //calculate the column and row numbers for our grid
                int col = (int)Math.Floor((double)j / min_rows);
                int row = j - (col * min_rows);
                //write in grid
                dt.Rows[row][col * 3] = j + 1;
            }
            
            //Null column for colors
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Every third column, the one at index 2, 5, 8 and so on, holds the colour
                    // code, and it is preset to 2 before the values are written.
                    if (j % 3 == 2) //Color code column
                    {
                        dt.Rows[i][j] = 2;
                    }
                }
            }
            
            return dt;
        }

        /// <summary>
        /// Moves forward from previous_cell (1-based) past cells marked false in
        /// settings.Active_cells and stops at the first active one or at the first number past
        /// Module_number. Example: previous_cell 2 with Active_cells [T,T,F,F,T] checks 3 and 4
        /// (inactive) and returns 5; with Module_number 5 and previous_cell 5 it returns 6, which
        /// callers must treat as the end.
        /// </summary>
        public int GetNextActiveCell(TestSettings settings, int previous_cell)
        {
            int cell_num = previous_cell;
            bool inactive = false;
            do
            {
                cell_num++;
                if (cell_num > settings.Module_number)//did we reach the maximum number of strings
                {
                    inactive = false;                    
                }
                else if (settings.Active_cells[cell_num - 1]) //is the cell active
                {
                    inactive = false;
                }
                else //is inactive
                {
                    inactive = true;
                }
            } while (inactive);
            return cell_num;
        }

        /// <summary>
        /// Inserts the cell at its 1-based position, adds 1 to the numbers of the cells after it,
        /// then drops the last element so the list length stays the same. Example: cells 1..5 and a
        /// new cell 2 give 1, new 2, old 2..4 renumbered 3..5; the old cell 5 is removed.
        /// </summary>
        public void InsertCellShiftNext(CellIBAR cell)
        {
            int index = cell.CellNumber - 1;
            this.Cells.Insert(index, cell);

            if (cell.CellNumber < this.Cells.Count - 1)
            {               
                for (int i = cell.CellNumber; i < this.Cells.Count; i++)
                {
                    this.Cells[i].CellNumber = this.Cells[i].CellNumber + 1;
                }
            }
            this.Cells.RemoveAt(this.Cells.Count - 1);
        }

        /// <summary>
        /// Order matters: the deviations read ResRefValue and ResAvgValue, so both are set first.
        /// </summary>
        public void RefreshResistanceValues(double resistanceRefValue)
        {
            SetAverageAndReferenceValue(resistanceRefValue);
            CalculateDeviationsForSpecificTest();
        }

        /// <summary>
        /// Conductance version of RefreshResistanceValues; the argument is stored as ConRefValue.
        /// </summary>
        public void RefreshConductanceValues(double resistanceRefValue) //nm
        {
            SetConductanceAverageAndReferenceValue(resistanceRefValue);
            CalculateConductanceDeviationsForSpecificTest();
        }

        /// <summary>
        /// Fills the grid from createValueTable with formatted values and colour codes. A cell
        /// number outside 1..Cells.Count is skipped, and a type outside the four handled cases
        /// leaves the format empty. The table name combines the type name and OrdinalNumber.
        /// </summary>
        public DataTable getValueTable(ResultTypeEnum type, TestSettings settings)
        {
            int nb;
            string SST = "";
            string decimals = "";
            int number_of_cells = Cells.Count;

            Active_cells = new List<bool>();
            for (int j = 0; j < number_of_cells; j++)
            {
                this.Active_cells.Add(true);
            }
            switch (type)
            {
                case ResultTypeEnum.Voltage:
                    SST = "Voltage";
                    decimals = "{0:0.000}";
                    break;
                case ResultTypeEnum.Resistance:
                    SST = "Resistance";
                    decimals = "{0:0.000}";
                    break;
                case ResultTypeEnum.Temperature:
                    SST = "Temperature";
                    decimals = "{0:0.0}";
                    break;
                case ResultTypeEnum.Conductance:
                    SST = "Conductance";
                    decimals = "{0:0.000}";
                    break;
            }

            DataTable dt = new DataTable(SST + "_Test No." + this.OrdinalNumber);//row collumn
            // nb receives the row count per block from createValueTable, not the block count, and
            // is used below to map a cell number to its row and block.
            dt = createValueTable(number_of_cells, dt, out nb);
            //Null column appropriate values            
            for (int i = 0; i < Cells.Count; i++)
            {
                if (Cells[i].CellNumber > 0 && Cells[i].CellNumber <= number_of_cells)
                {
                    if (Cells[i].getValue(type, false, settings.AverageDeviation) != Settings2.Default.DefaultCellValue)
                    {
                        int value_cell = Cells[i].CellNumber - 1;
                        int col = (int)Math.Floor((double)value_cell / nb);//izvedemo nove indekse za polnilnje table
                        int row = value_cell - (col * nb); //izvedemo nove indekse za polnilnje table
                       
                        bool check = false;
                        // check is false, so for voltage the non-last limits (Min_voltage,
                        // Max_voltage, Warn_voltage) decide the code.
                        int colorCode = getColorCode(settings, type, Cells[i].getValue(type, true, settings.AverageDeviation), check);
                        string s = String.Format(decimals, Cells[i].getValue(type, false, settings.AverageDeviation));
                        dt.Rows[row][col * 3 + 1] = s;
                        
                        if (Active_cells[i] == true)
                        {
                            dt.Rows[row][col * 3 + 2] = colorCode;
                        }
                        else
                        {
                            dt.Rows[row][col * 3 + 2] = 5; //dark gray - inactive
                        }

                    }
                    else if (Active_cells[i] == false)
                    {
                        int value_cell = Cells[i].CellNumber - 1;
                        int lastCol = (int)Math.Floor((double)value_cell / nb);//izvedemo nove indekse za polnilnje table
                        int lastRow = value_cell - (lastCol * nb); //izvedemo nove indekse za polnilnje table
                        dt.Rows[lastRow][lastCol * 3 + 1] = Settings2.Default.InactiveValue;
                        dt.Rows[lastRow][lastCol * 3 + 2] = 5; //dark gray - inactive
                    }
                    else
                    {
                        int value_cell = Cells[i].CellNumber - 1;
                        int uncol = (int)Math.Floor((double)value_cell / nb);//izvedemo nove indekse za polnilnje table
                        int unrow = value_cell - (uncol * nb); //izvedemo nove indekse za polnilnje table
                        dt.Rows[unrow][uncol * 3 + 1] = Settings2.Default.Unresponsive;
                        dt.Rows[unrow][uncol * 3 + 2] = 5; //dark gray - inactive
                    }
                }
            }



            return dt;
        }

        /// <summary>
        /// Returns 1 red, 2 warning, 3 green or 4 blue. Voltage compares the absolute value, so
        /// sign does not matter: with min 1.8, max 2.4, warn 2.0 and warnings on, a reading of -1.9
        /// gives 2. Resistance and conductance use only upper limits and no Warning_limits check.
        /// Temperature gives blue when too low and red when too high, the reverse of voltage. Any
        /// other type stays green.
        /// </summary>
        public int getColorCode(TestSettings settings, ResultTypeEnum type, double last_value, bool _last = false)
        {
            int ret = 3; //green

            switch (type)
            {
                case ResultTypeEnum.Voltage:
                    // Has to run before the limits are read, because it may fill them in on the
                    // shared settings object.
                    FixInterfaceVoltages(settings); // for backward compatibility
                    if (_last)
                    {
                        double min_V = settings._interfaceSettings.Min_voltageLast;
                        double max_V = settings._interfaceSettings.Max_voltageLast;
                        if (Math.Abs(last_value) <= min_V)
                        {
                            ret = 1; //red - lower limit for minimum voltage                           
                        }
                        else if (Math.Abs(last_value) >= max_V)
                        {
                            ret = 4; //blue - upper limit for maximum voltage                           
                        }
                        else if (settings.Warning_limits == true && Math.Abs(last_value) <= settings._interfaceSettings.Warn_voltageLast)
                        {
                            ret = 2; //warning color limit for voltage - goldenrodH = 36, S = 100, V = 100  (colorSpace="0">HSV:(36,100,100))                           
                        }                        
                    }
                    else
                    {
                        double min_V = settings._interfaceSettings.Min_voltage;
                        double max_V = settings._interfaceSettings.Max_voltage;
                        if (Math.Abs(last_value) <= min_V)
                        {
                            ret = 1; //red - lower limit for minimum voltage                           
                        }
                        else if (Math.Abs(last_value) >= max_V)
                        {
                            ret = 4; //blue - upper limit for maximum voltage
                        }
                        else if (settings.Warning_limits == true && Math.Abs(last_value) <= settings._interfaceSettings.Warn_voltage)
                        {
                            ret = 2; //warning color limit for voltage - goldenrodH = 36, S = 100, V = 100  (colorSpace="0">HSV:(36,100,100))
                        }
                    }
                    break;
                case ResultTypeEnum.Resistance:
                    double max_Res = settings._interfaceSettings.Fail_resistance;
                    if (last_value >= max_Res)
                    {
                        ret = 1; //red - upper limit for maximum resistance
                    }
                    else if (last_value >= settings._interfaceSettings.Warn_resistance && last_value <= settings._interfaceSettings.Fail_resistance)
                    {
                        ret = 2; //warning color limit for resistance - gold
                    }
                    break;
                case ResultTypeEnum.Conductance:
                    double max_Cond = settings._interfaceSettings.Fail_conductance;
                    if (last_value >= max_Cond)
                    {
                        ret = 1; //red - upper limit for maximum conductance
                    }
                    else if (last_value >= settings._interfaceSettings.Warn_conductance && last_value <= settings._interfaceSettings.Fail_conductance)
                    {
                        ret = 2; //warning color limit for resistance - gold
                    }
                    break;
                case ResultTypeEnum.Temperature:
                    double min_T = settings._interfaceSettings.Min_temperature;
                    double max_T = settings._interfaceSettings.Max_temperature;
                    if (last_value <= min_T)
                    {
                        ret = 4; //blue - lower limit for minimum temperature
                    }
                    else if (last_value >= max_T)
                    {
                        ret = 1; //red - upper limit for maximum temperature
                    }
                    else if (settings.Warning_limits == true && last_value >= settings._interfaceSettings.Warn_temperature)
                    {
                        ret = 2; //warning color limit for temperature - darkGoldenrodH = 43, S = 100, V = 71(colorSpace="0">HSV:(43,100,71))
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// When the voltage limits are both 0 or both infinite, copies Cell_min, Cell_max and
        /// Cell_warn into the normal and the last limit sets alike. This changes the caller's
        /// settings object, so the copy persists after the call.
        /// </summary>
        private void FixInterfaceVoltages(TestSettings settings)
        {
            if (settings._interfaceSettings.Min_voltage == 0 && settings._interfaceSettings.Max_voltage == 0)
            {
                settings._interfaceSettings.Min_voltage = settings.Cell_min;
                settings._interfaceSettings.Max_voltage = settings.Cell_max;
                settings._interfaceSettings.Min_voltageLast = settings.Cell_min;
                settings._interfaceSettings.Max_voltageLast = settings.Cell_max;
                settings._interfaceSettings.Warn_voltage = settings.Cell_warn;
                settings._interfaceSettings.Warn_voltageLast = settings.Cell_warn;
            }
            else if (settings._interfaceSettings.Min_voltage == Double.NegativeInfinity &&
                     settings._interfaceSettings.Max_voltage == Double.PositiveInfinity)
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
        /// Adds one point per cell that has a value: X is the cell number, Y is the value, and the
        /// colour comes from the same code path as the table. Any exception stops the loop and
        /// returns the points added so far.
        /// </summary>
        public Series getSeries(ResultTypeEnum type, TestSettings settings, string ser_name)
        {
            Series ser = new Series() { Name = ser_name };
            int number_of_cells = Cells.Count;
            try
            {
                for (int i = 0; i < Cells.Count; i++)
                {
                    if (Cells[i].CellNumber > 0 && Cells[i].CellNumber <= number_of_cells)
                    {
                        if (Cells[i].getValue(type, true, settings.AverageDeviation) != Settings2.Default.DefaultCellValue)
                        {
                            Color c = Color.Green;

                            bool check = false;
                            c = getColor(settings, getColorCode(settings, type, Cells[i].getValue(type, true, settings.AverageDeviation), check), type);

                            double d = Cells[i].getValue(type, true, settings.AverageDeviation);
                            DataPoint dp = new DataPoint() { XValue = Cells[i].CellNumber, YValues = new double[] { d }, Color = c };
                            ser.Points.Add(dp);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return ser;
        }

        /// <summary>
        /// Codes not listed here, including the inactive code 5, fall back to green. Warning code 2
        /// is gold for resistance, and for other types it is the configurable Warn_color.
        /// </summary>
        public Color getColor(TestSettings settings, int color_code, ResultTypeEnum type)
        {
            Color ret = Color.Green;

            switch (color_code)
            {
                case 1:
                    ret = Color.Red;
                    break;
                case 2:
                    if (type == ResultTypeEnum.Resistance)
                    {
                        ret = Color.Gold;
                    }
                    else
                    {
                        ret = settings._interfaceSettings.Warn_color;
                    }
                    break;
                case 3:
                    ret = Color.Green;
                    break;
                case 4:
                    ret = Color.RoyalBlue;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Ignores cells whose timestamp is DateTime.MinValue. If no cell has one, Min throws on
        /// the empty sequence and the catch returns DateTime.MinValue.
        /// </summary>
        public DateTime getMinimumTime(ResultTypeEnum type)
        {
            DateTime min_time = DateTime.MinValue;
            try
            {
                min_time = Cells.Where(p => p.getTimeValue(type) != DateTime.MinValue).Min(p => p.getTimeValue(type));
            }
            catch
            {

            }
            return min_time;
        }

        /// <summary>
        /// Deviation is an absolute percentage rounded to 2 decimals, e.g. 4.4 mOhm against a
        /// reference of 4.0 gives |0.4|*100/4 = 10. A cell at NegativeInfinity keeps that value as
        /// its reference deviation, and the average deviation is skipped when the average itself is
        /// NegativeInfinity.
        /// </summary>
        public void CalculateDeviationsForSpecificTest()
        {
            foreach (CellIBAR c in Cells)
            {
                c.CellResistanceRefDeviation = ((c.CellResistancemOhm != Double.NegativeInfinity)) ? (Math.Round(Math.Abs(c.CellResistancemOhm - ResRefValue) * 100 / ResRefValue, 2)) : c.CellResistancemOhm;

                if (!ResAvgValue.Equals(Double.NegativeInfinity))
                {
                    c.CellResistanceAvgDeviation = Math.Round(Math.Abs(c.CellResistancemOhm - ResAvgValue) * 100 / ResAvgValue, 2);
                }

            }
        }

        public void CalculateConductanceDeviationsForSpecificTest()  //nm
        {
            foreach (CellIBAR c in Cells)
            {
                c.CellConductanceRefDeviation = ((c.CellConductance != Double.NegativeInfinity)) ? (Math.Round(Math.Abs(c.CellConductance - ConRefValue) * 100 / ConRefValue, 2)) : c.CellConductance;

                if (!ConAvgValue.Equals(Double.NegativeInfinity))
                {
                    c.CellConductanceAvgDeviation = Math.Round(Math.Abs(c.CellConductance - ConAvgValue) * 100 / ConAvgValue, 2);
                }

            }
        }

        /// <summary>
        /// Average() includes every cell, so one NegativeInfinity value makes the average
        /// NegativeInfinity, and an empty Cells list throws.
        /// </summary>
        public void SetAverageAndReferenceValue(double refValue)
        {
            ResRefValue = refValue;
            ResAvgValue = Math.Round(Cells.Select(a => a.CellResistancemOhm).Average(), 2);
        }

        public void SetConductanceAverageAndReferenceValue(double refValue) //nm
        {
            ConRefValue = refValue;
            ConAvgValue = Math.Round(Cells.Select(a => a.CellConductance).Average(), 2);
        }
    }
}
