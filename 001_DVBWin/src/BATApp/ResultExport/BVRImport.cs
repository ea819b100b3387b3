/*
 * Turns line-based instrument text into BVR objects: timestamped current or voltage samples,
 * per-cell density and temperature written into an existing test, and test records built from a
 * header (scan number, limit min and max) plus per-cell "M" and "T" lines. The parsers split on
 * CRLF, pick lines by their first letters, split fields by spaces, semicolons or commas, and build
 * each DateTime part by part. A line that fails is mostly dropped by an empty catch rather than
 * ending the import. The test parsers set tempModuleNumber, call CreateTempListOfActiveCells, then
 * call checkCellStatus, which reads both static fields, so this order must be kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport
{
    /// <summary>
    /// Holds no instance state; every method is static, and the only state kept between calls is
    /// the pair of fields below, which each call overwrites.
    /// </summary>
    public static class BVRImport
    {
        /// <summary>
        /// Highest cell number that checkCellStatus still looks up in tempActiveCells, and the
        /// length CreateTempListOfActiveCells gives that list. The test parsers set it to the count
        /// of M or T lines in the test being read. getDensityValuesCSV sets it to the number of
        /// comma fields in a row instead. It starts at 1.
        /// </summary>
        private static int tempModuleNumber = 1;
        /// <summary>
        /// One flag per cell, with index 0 for cell 1. It is rebuilt on every call to
        /// CreateTempListOfActiveCells, and checkCellStatus moves past any cell whose flag is
        /// false.
        /// </summary>
        private static List<bool> tempActiveCells = new List<bool>();        

        /// <summary>
        /// Reads charge-current samples from lines starting with "M" whose fields are separated by
        /// semicolons. Field 0 holds a label and the current, separated by a space, and field 1
        /// holds "dd-MM-yyyy HH:mm:ss". Lines are split on CRLF only, so text with bare LF line
        /// ends is one line and yields at most one sample. The result keeps input order and is
        /// empty when no line parses.
        /// </summary>
        public static List<ResultExport.BVR.CurrentCharge> getCPCurrentValues(string result)
        {
            List<ResultExport.BVR.CurrentCharge> CurrentCharge = new List<ResultExport.BVR.CurrentCharge>();

            // StringSplitOptions.None keeps empty lines, but the StartsWith("M") filter drops
            // them, so blank lines never reach the parse.
            List<string> results = result.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList().FindAll(x => x.StartsWith("M"));
            for (int i = 0; i < results.Count; i++)
            {
                // Any failure in this block, such as too few fields, a non-numeric value or an
                // impossible date, drops only the current line.
                try
                {
                    List<string> CurrentCharge_List = results[i].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // Takes the second space-separated token of the first field and strips
                    // everything but digits, dots and minus signs, so a token like 12.5A becomes
                    // 12.5. InvariantCulture makes '.' the decimal separator whatever the
                    // machine's locale is.
                    double Current = Convert.ToDouble(CleanString(CurrentCharge_List[0].Split(' ')[1]), CultureInfo.InvariantCulture);

                    // RemoveEmptyEntries lets several spaces separate the date from the time.
                    List<string> Date_List = CurrentCharge_List[1].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // Each date and time part also goes through CleanString, so stray characters
                    // around a number, such as a trailing carriage return or letter, do not stop
                    // the parse.
                    int day = Convert.ToInt32(CleanString(Date_List[0].Split('-')[0]));
                    int month = Convert.ToInt32(CleanString(Date_List[0].Split('-')[1]));
                    int year = Convert.ToInt32(CleanString(Date_List[0].Split('-')[2]));
                    int hour = Convert.ToInt32(CleanString(Date_List[1].Split(':')[0]));
                    int minute = Convert.ToInt32(CleanString(Date_List[1].Split(':')[1]));
                    int second = Convert.ToInt32(CleanString(Date_List[1].Split(':')[2]));

                    // The DateTime constructor throws on out-of-range parts such as month 13, or
                    // day 31 in a 30-day month, and the catch below turns that into a skipped
                    // line.
                    DateTime ValueDate = new DateTime(year, month, day, hour, minute, second);

                    ResultExport.BVR.CurrentCharge currentCharge = new ResultExport.BVR.CurrentCharge(Current, ValueDate);
                    CurrentCharge.Add(currentCharge);
                }
                catch (Exception)
                {
                }

            }

            return CurrentCharge;
        }

        /// <summary>
        /// Keeps only digits, '.' and '-' in their original order, so "-1.2V;" gives "-1.2".
        /// Letters between digits are removed without a separator, so "1a2" becomes "12". A string
        /// with no digits becomes empty, which Convert then rejects.
        /// </summary>
        private static string CleanString(string str)
        {
            return Regex.Replace(str, "[^0-9.-]", "");
        }

        
        /// <summary>
        /// Resets tempActiveCells to tempModuleNumber entries, all true. It must run after
        /// tempModuleNumber is set and before checkCellStatus, because checkCellStatus indexes this
        /// list by cell number. With tempModuleNumber at 0 or below, the list ends up empty.
        /// </summary>
        private static void CreateTempListOfActiveCells()
        {
            tempActiveCells = new List<bool>();
            for (int i = 0; i < tempModuleNumber; i++)
            {
                tempActiveCells.Add(true);
            }
        }

        /// <summary>
        /// Works like getCPCurrentValues, except that the date and time come from semicolon field 2
        /// instead of field 1, and field 1 is not read. A line with only two fields therefore
        /// throws on the index and is skipped.
        /// </summary>
        public static List<ResultExport.BVR.CurrentCharge> getCPCurrentValuesBVR22(string result)
        {
            List<ResultExport.BVR.CurrentCharge> CurrentCharge = new List<ResultExport.BVR.CurrentCharge>();

            List<string> results = result.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList().FindAll(x => x.StartsWith("M"));
            for (int i = 0; i < results.Count; i++)
            {
                try
                {
                    List<string> CurrentCharge_List = results[i].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    double Current = Convert.ToDouble(CleanString(CurrentCharge_List[0].Split(' ')[1]), CultureInfo.InvariantCulture);

                    List<string> Date_List = CurrentCharge_List[2].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    int day = Convert.ToInt32(CleanString(Date_List[0].Split('-')[0]));
                    int month = Convert.ToInt32(CleanString(Date_List[0].Split('-')[1]));
                    int year = Convert.ToInt32(CleanString(Date_List[0].Split('-')[2]));
                    int hour = Convert.ToInt32(CleanString(Date_List[1].Split(':')[0]));
                    int minute = Convert.ToInt32(CleanString(Date_List[1].Split(':')[1]));
                    int second = Convert.ToInt32(CleanString(Date_List[1].Split(':')[2]));

                    DateTime ValueDate = new DateTime(year, month, day, hour, minute, second);
                    
                    ResultExport.BVR.CurrentCharge currentCharge = new ResultExport.BVR.CurrentCharge(Current, ValueDate);
                    CurrentCharge.Add(currentCharge);
                }
                catch
                {
                }

            }

            return CurrentCharge;
        }

        /// <summary>
        /// Fills density and temperature for cells of an existing test from comma-separated rows.
        /// It starts at index 1, so the first line is treated as a header and skipped. Rows are
        /// written in place into first_scan.Cells by cell number, and the same object is returned.
        /// A cell absent from the text keeps its previous values, and a later row for the same cell
        /// overwrites an earlier one.
        /// </summary>
        public static BVR.TestBVR getDensityValuesCSV(string results, TestSettings settings, BVR.TestBVR first_scan)
        {
            List<string> densities = results.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList();
            for (int i = 1; i < densities.Count; i++)
            {
                try
                {
                    // Removes double quotes and backslashes before splitting, so quoted fields
                    // become bare values. A comma inside a quoted field still splits it.
                    List<string> history = densities[i].Replace("\"", "").Replace("\\", "").Split(',').ToList();
                    int cell_number = Convert.ToInt32(history[0]);
                    // Sets the shared cell count to the number of fields in this row. A later
                    // checkCellStatus call sees that value unless a test parser resets it first.
                    tempModuleNumber = history.Count;
                    // Rows for cells above settings.Module_number are skipped. A cell number of 0
                    // or below passes this test but indexes Cells at a negative position, and a
                    // number beyond Cells.Count is out of range too; both throw and are caught.
                    if (cell_number <= settings.Module_number)
                    {
                        // Field 1 is dd.MM.yy, with 2000 added to the two-digit year, and field 2
                        // is HH:mm, with seconds set to zero. Field 4 is density and field 10 is
                        // temperature, both with '.' decimals. Every value is parsed before any
                        // assignment, so a row with fewer than 11 fields throws at field 10 and
                        // leaves that cell fully unchanged.
                        int day = Convert.ToInt32(history[1].Split('.')[0]);
                        int month = Convert.ToInt32(history[1].Split('.')[1]);
                        int year = 2000 + Convert.ToInt32(history[1].Split('.')[2]);
                        int hour = Convert.ToInt32(history[2].Split(':')[0]);
                        int minute = Convert.ToInt32(history[2].Split(':')[1]);
                        double density = Convert.ToDouble(history[4], CultureInfo.InvariantCulture);
                        double temperature = Convert.ToDouble(history[10], CultureInfo.InvariantCulture);

                        DateTime LastTestDatetime = new DateTime(year, month, day, hour, minute, 00);

                        // Cell number N maps to Cells[N - 1], and both time stamps get the same
                        // row time.
                        first_scan.Cells[cell_number - 1].Cell_number = cell_number;
                        first_scan.Cells[cell_number - 1].Cell_density = density;
                        first_scan.Cells[cell_number - 1].Cell_temperature = temperature;
                        first_scan.Cells[cell_number - 1].Time_density = LastTestDatetime;
                        first_scan.Cells[cell_number - 1].Time_temperature = LastTestDatetime;
                    }
                }
                catch
                {
                }
            }
            return first_scan;
        }

        public static BVR.TestBVR getDensityValuesTXT(string results, TestSettings settings, BVR.TestBVR first_scan)
        {
            List<string> densities = results.Split(new string[] { "\r\n\r\n" }, StringSplitOptions.None).ToList();
            for (int i = 0; i < densities.Count; i++)
            {
                try
                {
                    List<string> history = densities[i].Replace(" ", "").Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList();
                    // The cell number is the text before the first '-' of the block's first line.
                    int cell_number = Convert.ToInt32(history[0].Split('-')[0]);

                    if (cell_number <= settings.Module_number)
                    {

                        // The date follows the first '-' and ends at the ',' before the time, and
                        // the two-digit year gets 2000 added. Trace for the first line
                        // "4-dd.MM.yy,HH:mm": cell 4, day dd, month MM, year 20yy, hour HH and
                        // minute mm, all written to Cells[3].
                        int day = Convert.ToInt32(history[0].Split('-')[1].Split('.')[0]);
                        int month = Convert.ToInt32(history[0].Split('-')[1].Split('.')[1]);
                        int year = 2000 + Convert.ToInt32(history[0].Split('-')[1].Split('.')[2].Split(',')[0]);
                        int hour = Convert.ToInt32(history[0].Split(',')[1].Split(':')[0]);
                        // The minute is the text between the first and second ':' of the line, or
                        // to the line's end when there is only one ':'.
                        int minute = Convert.ToInt32(history[0].Split(':')[1]);

                        double density = Convert.ToDouble(history[2].Split('g')[0], CultureInfo.InvariantCulture);
                        double temperature = Convert.ToDouble(history[3].Split(':')[1].Split('?')[0], CultureInfo.InvariantCulture);
                        DateTime LastTestDatetime = new DateTime(year, month, day, hour, minute, 00);
                        first_scan.Cells[cell_number - 1].Cell_number = cell_number;
                        first_scan.Cells[cell_number - 1].Cell_density = density;
                        first_scan.Cells[cell_number - 1].Cell_temperature = temperature;
                        first_scan.Cells[cell_number - 1].Time_density = LastTestDatetime;
                        first_scan.Cells[cell_number - 1].Time_temperature = LastTestDatetime;
                    }
                }
                catch
                {

                }
            }
            return first_scan;
        }

        /// <summary>
        /// Builds one test per entry of results by joining elements 0 and 1 with CRLF into one list
        /// of lines. Each entry must hold at least two strings, and the join and header parsing sit
        /// outside any try, so a malformed header ends the whole call with an exception. Entries
        /// lacking a "Test", "Limit min" or "Limit max" line are skipped. Rows are paired by
        /// position: the j-th "M" line and the j-th "T" line make row j.
        /// </summary>
        public static List<BVR.TestBVR> toResultBVR_old(List<string[]> results, TestSettings settings)
        {
            List<BVR.TestBVR> tests = new List<BVR.TestBVR>();

            for (int i = 0; i < results.Count; i++)
            {
                List<string> lines = (results[i][0] + "\r\n" + results[i][1]).Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList();

                double LimitMin = 0;
                double LimitMax = 0;

                List<BVR.CellBVR> list_of_cells = new List<BVR.CellBVR>();
                int ScanNo = 0;

                int cell_number_voltage = -1;
                // The voltage is used until a voltage line parses. It is not reset per row, so a
                // row whose M line is missing or fails reuses the previous row's voltage and time.
                double cell_voltage = Settings2.Default.DefaultCellValue;
                DateTime datetime_voltage = DateTime.MinValue;

                int cell_number_temperature = -1;
                double cell_temperature = Settings2.Default.DefaultCellValue;
                DateTime datetime_temperature = DateTime.MinValue;

                int InactiveCount = 0;

                int ScanNumberInd = lines.FindIndex(x => x.StartsWith("Test"));
                int LimitMinInd = lines.FindIndex(x => x.StartsWith("Limit min"));
                int LimitMaxInd = lines.FindIndex(x => x.StartsWith("Limit max"));

                // "M" lines carry voltage and "T" lines carry temperature. The "Te" exclusion
                // keeps the "Test" header line out of the temperature list.
                List<string> VoltageList = lines.FindAll(x => x.StartsWith("M"));
                List<string> TemperatureList = lines.FindAll(x => x.StartsWith("T") && !x.StartsWith("Te"));

                // Rows run to the longer of the two lists. With 12 M lines and 10 T lines, rows 10
                // and 11 have no T line: indexing TemperatureList throws, the catch leaves the
                // temperature default and time at DateTime.MinValue, and the row is still added.
                int count_max = Math.Max(VoltageList.Count, TemperatureList.Count);

                // Headers are checked only after the lists are built. A missing header skips this
                // entry without adding a test.
                if (ScanNumberInd == -1 || LimitMinInd == -1 || LimitMaxInd == -1)
                    continue;

                // The scan number is the text starting four characters after "No.", with spaces
                // removed. For example, "Test No. 12" has "No." at index 5, so the substring
                // starts at 9 and gives "12". If "No." is absent, IndexOf gives -1 and the
                // substring starts at index 3.
                ScanNo = Convert.ToInt32(lines[ScanNumberInd].Substring(lines[ScanNumberInd].IndexOf("No.") + 4).Replace(" ", ""));
                // Each limit is the third space-separated token, with a comma turned into a dot,
                // so "Limit min 1,95" gives 1.95 under InvariantCulture.
                LimitMin = Convert.ToDouble(lines[LimitMinInd].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[2].Replace(',', '.'), CultureInfo.InvariantCulture);
                LimitMax = Convert.ToDouble(lines[LimitMaxInd].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[2].Replace(',', '.'), CultureInfo.InvariantCulture);

                for (int j = 0; j < count_max; j++)
                {
                    try
                    {
                        // Items of VoltageList already passed this same test. What stops a row
                        // here is the index, which throws once j passes the list's end.
                        if (VoltageList[j].StartsWith("M"))
                        {
                            // First layout: the tokens are "M<n>" and the voltage, then the date
                            // at token 5 and the time at token 6. If any step throws, the catch
                            // below reparses the line with the second layout.
                            try
                            {
                                #region Voltage

                                List<string> Voltage_List = VoltageList[j].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();

                                // The cell number is the token after its leading "M", so "M7"
                                // gives 7.
                                cell_number_voltage = Convert.ToInt32(Voltage_List[0].Substring(1));
                                // The shared count and flag list are reset for every line before
                                // checkCellStatus reads them.
                                tempModuleNumber = VoltageList.Count;
                                CreateTempListOfActiveCells();

                                // After the reset every flag is true, so a number from 1 to the M
                                // line count comes back unchanged, and a larger one returns at
                                // once too. Only a number of 0 or below throws, on the negative
                                // index.
                                int number = checkCellStatus(settings, cell_number_voltage);
                                
                                // When the number moved, the difference is added to InactiveCount
                                // and the moved number is used.
                                if (cell_number_voltage != number)
                                {
                                    int temp = number - cell_number_voltage;
                                    InactiveCount += temp;
                                    cell_number_voltage = number;
                                }

                                cell_voltage = Convert.ToDouble(Voltage_List[1], CultureInfo.InvariantCulture);
                                int day = Convert.ToInt32(Voltage_List[5].Split('-')[0]);
                                int month = Convert.ToInt32(Voltage_List[5].Split('-')[1]);
                                int year = Convert.ToInt32(Voltage_List[5].Split('-')[2]);
                                int hour = Convert.ToInt32(Voltage_List[6].Split(':')[0]);
                                int minute = Convert.ToInt32(Voltage_List[6].Split(':')[1]);
                                int second = Convert.ToInt32(Voltage_List[6].Split(':')[2]);
                                datetime_voltage = new DateTime(year, month, day, hour, minute, second);

                                #endregion
                            }
                            catch
                            {
                                #region Voltage

                                // Second layout: the date follows a ';' inside token 3, and the
                                // time is token 4. A failure here leaves this block and is
                                // absorbed by the outer catch. The row is still built with
                                // whatever number and voltage were set before the failure.
                                List<string> Voltage_List = VoltageList[j].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();

                                cell_number_voltage = Convert.ToInt32(Voltage_List[0].Substring(1));
                                tempModuleNumber = VoltageList.Count;
                                CreateTempListOfActiveCells();

                                int number = checkCellStatus(settings, cell_number_voltage);
                                if (cell_number_voltage != number)
                                {
                                    int temp = number - cell_number_voltage;
                                    InactiveCount += temp;
                                    cell_number_voltage = number;
                                }

                                cell_voltage = Convert.ToDouble(Voltage_List[1], CultureInfo.InvariantCulture);
                                // Token 3 is split on ';', and its second part is read as
                                // dd-MM-yyyy.
                                int day = Convert.ToInt32(Voltage_List[3].Split(';')[1].Split('-')[0]);
                                int month = Convert.ToInt32(Voltage_List[3].Split(';')[1].Split('-')[1]);
                                int year = Convert.ToInt32(Voltage_List[3].Split(';')[1].Split('-')[2]);

                                int hour = Convert.ToInt32(Voltage_List[4].Split(':')[0]);
                                int minute = Convert.ToInt32(Voltage_List[4].Split(':')[1]);
                                int second = Convert.ToInt32(Voltage_List[4].Split(':')[2]);
                                datetime_voltage = new DateTime(year, month, day, hour, minute, second);

                                #endregion
                            }
                        }
                    }
                    catch { }
                    // Each row's temperature part starts from the voltage cell number, the default
                    // temperature and DateTime.MinValue, so a row without a usable T line still
                    // carries the voltage cell's number.
                    cell_number_temperature = cell_number_voltage;
                    cell_temperature = Settings2.Default.DefaultCellValue;
                    datetime_temperature = DateTime.MinValue;

                    try
                    {
                        if (TemperatureList[j].StartsWith("T") && !TemperatureList[j].StartsWith("Te"))
                        {
                            try
                            {
                                #region Temperature

                                List<string> Temperature_List = TemperatureList[j].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                cell_number_temperature = Convert.ToInt32(Temperature_List[0].Substring(1));

                                tempModuleNumber = TemperatureList.Count;
                                CreateTempListOfActiveCells();

                                int number = checkCellStatus(settings, cell_number_temperature);
                                if (cell_number_temperature != number)
                                {
                                    int temp = number - cell_number_temperature;
                                    InactiveCount += temp;
                                    cell_number_temperature = number;
                                }

                                // The last three characters of token 1 are dropped before parsing,
                                // removing a three-character suffix. Tokens 2 and 3 are the date
                                // and the time.
                                cell_temperature = Convert.ToDouble(Temperature_List[1].Substring(0, Temperature_List[1].Length - 3), CultureInfo.InvariantCulture);
                                int day = Convert.ToInt32(Temperature_List[2].Split('-')[0]);
                                int month = Convert.ToInt32(Temperature_List[2].Split('-')[1]);
                                int year = Convert.ToInt32(Temperature_List[2].Split('-')[2]);
                                int hour = Convert.ToInt32(Temperature_List[3].Split(':')[0]);
                                int minute = Convert.ToInt32(Temperature_List[3].Split(':')[1]);
                                int second = Convert.ToInt32(Temperature_List[3].Split(':')[2]);
                                datetime_temperature = new DateTime(year, month, day, hour, minute, second);

                                #endregion
                            }
                            catch
                            {
                                #region Temperature

                                // The fallback repeats the same parse, so a line that failed above
                                // fails the same way here and is caught by the outer catch. The
                                // number, if already set, stays.
                                List<string> Temperature_List = TemperatureList[j].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                cell_number_temperature = Convert.ToInt32(Temperature_List[0].Substring(1));

                                tempModuleNumber = TemperatureList.Count;
                                CreateTempListOfActiveCells();

                                int number = checkCellStatus(settings, cell_number_temperature);
                                if (cell_number_temperature != number)
                                {
                                    int temp = number - cell_number_temperature;
                                    InactiveCount += temp;
                                    cell_number_temperature = number;
                                }

                                cell_temperature = Convert.ToDouble(Temperature_List[1].Substring(0, Temperature_List[1].Length - 3), CultureInfo.InvariantCulture);
                                int day = Convert.ToInt32(Temperature_List[2].Split('-')[0]);
                                int month = Convert.ToInt32(Temperature_List[2].Split('-')[1]);
                                int year = Convert.ToInt32(Temperature_List[2].Split('-')[2]);
                                int hour = Convert.ToInt32(Temperature_List[3].Split(':')[0]);
                                int minute = Convert.ToInt32(Temperature_List[3].Split(':')[1]);
                                int second = Convert.ToInt32(Temperature_List[3].Split(':')[2]);
                                datetime_temperature = new DateTime(year, month, day, hour, minute, second);
                                #endregion
                            }
                        }

                    }
                    catch { }

                    // The cell takes the temperature line's number, not the voltage line's. When
                    // the j-th M and T lines name different cells, the voltage is filed under the
                    // T line's cell.
                    BVR.CellBVR cell = new BVR.CellBVR();

                    cell.Cell_number = cell_number_temperature;
                    cell.Cell_voltage = cell_voltage;
                    cell.Cell_temperature = cell_temperature;
                    cell.Time_voltage = datetime_voltage;
                    cell.Time_temperature = datetime_temperature;

                    list_of_cells.Add(cell);
                }

                // The second argument is 0, where toResultBVR_new passes the cell count parsed
                // from its header, and the last argument is the number of M lines. list_of_cells
                // holds one entry per row, count_max in all, and CellNumber_Offline is then taken
                // from test.Cells.Count.
                BVR.TestBVR test = new BVR.TestBVR(ScanNo.ToString(), 0, LimitMin, LimitMax, list_of_cells, VoltageList.Count);
                test.CellNumber_Offline = test.Cells.Count;
                tests.Add(test);
            }

            return tests;
        }

        /// <summary>
        /// Builds a test from two parallel lists: entry k of each becomes cell k + 1 with that
        /// density and temperature. temperatures must hold at least as many entries as
        /// specificGravities or indexing throws, and extra temperatures are ignored. Each cell gets
        /// the current local time as its density time. Only Scan_number and Cells are set on the
        /// test.
        /// </summary>
        public static BVR.TestBVR getDMATest(List<double> specificGravities,List<double> temperatures,string ScanNo)
        {
            List<BVR.CellBVR> cells = new List<BVR.CellBVR>();
            for (int k = 0; k < specificGravities.Count; k++)
            {
                ResultExport.BVR.CellBVR cell = new ResultExport.BVR.CellBVR
                {
                    Cell_density = specificGravities[k],
                    Cell_temperature = temperatures[k],
                    Cell_number = k + 1,
                    Time_density = DateTime.Now,
                };
                cells.Add(cell);
            }

            ResultExport.BVR.TestBVR dmaTest = new ResultExport.BVR.TestBVR
            {
                Scan_number = ScanNo,
                Cells = cells
            };
            return dmaTest;
        }

        /// <summary>
        /// Builds one test per entry of results as toResultBVR_old does, but for a layout where
        /// each "M" line carries both a voltage and a temperature. The first line starting with "S"
        /// supplies the test's String_voltage and Time_string_voltage. Entries missing any of the
        /// three header lines add no test. "T" lines are not read.
        /// </summary>
        public static List<BVR.TestBVR> toResultBVR_new(List<string[]> results, TestSettings settings)
        {
            List<BVR.TestBVR> tests = new List<BVR.TestBVR>();

            for (int i = 0; i < results.Count; i++)
            {
                List<string> lines = (results[i][0] + "\r\n" + results[i][1]).Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList();

                double LimitMin = 0;
                double LimitMax = 0;

                List<BVR.CellBVR> list_of_cells = new List<BVR.CellBVR>();
                int ScanNo = 0;

                int number_of_cell = 0;
                int cell_number_voltage = -1;

                double cell_voltage = Settings2.Default.DefaultCellValue;
                DateTime datetime_voltage = DateTime.MinValue;

                double cell_temperature = Settings2.Default.DefaultCellValue;

                double battery_voltage = Settings2.Default.DefaultCellValue;
                DateTime datetime_battery = DateTime.MinValue;

                int ScanNumberInd = lines.FindIndex(x => x.StartsWith("Test"));
                int LimitMinInd = lines.FindIndex(x => x.StartsWith("Limit min"));
                int LimitMaxInd = lines.FindIndex(x => x.StartsWith("Limit max"));

                // Takes the first line starting with "S": token 1 is the voltage, token 4 the date
                // dd-MM-yyyy and token 5 the time. If the date or time fails, battery_voltage
                // stays set while datetime_battery keeps DateTime.MinValue.
                int DateProcessedInd = lines.FindIndex(x => x.StartsWith("S"));
                List<string> VoltageList = lines.FindAll(x => x.StartsWith("M"));

                if (ScanNumberInd != -1 && LimitMinInd != -1 && LimitMaxInd != -1)
                {
                    // For a header "Test N.S", the scan number is the text after the first '.',
                    // and the cell count is the text from index 5 up to that '.'. For example, in
                    // "Test 24.7" the '.' is at index 7, so the count is Substring(5, 2) = "24"
                    // and the scan number is 7. A header without '.' fails to convert and, being
                    // outside any try, ends the call with an exception.
                    ScanNo = Convert.ToInt32(lines[ScanNumberInd].Substring(lines[ScanNumberInd].IndexOf(".") + 1));
                    number_of_cell = Convert.ToInt32(lines[ScanNumberInd].Substring(5, (lines[ScanNumberInd].IndexOf(".") - 5)));

                    LimitMin = Convert.ToDouble(lines[LimitMinInd].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[2].Replace(',', '.'), CultureInfo.InvariantCulture);
                    LimitMax = Convert.ToDouble(lines[LimitMaxInd].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[2].Replace(',', '.'), CultureInfo.InvariantCulture);

                    if (DateProcessedInd != -1)
                    {
                        List<string> DateProcessed_List = lines[DateProcessedInd].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        try
                        {
                            battery_voltage = Convert.ToDouble(DateProcessed_List[1], CultureInfo.InvariantCulture);
                            int day = Convert.ToInt32(DateProcessed_List[4].Split('-')[0]);
                            int month = Convert.ToInt32(DateProcessed_List[4].Split('-')[1]);
                            int year = Convert.ToInt32(DateProcessed_List[4].Split('-')[2]);
                            int hour = Convert.ToInt32(DateProcessed_List[5].Split(':')[0]);
                            int minute = Convert.ToInt32(DateProcessed_List[5].Split(':')[1]);
                            int second = Convert.ToInt32(DateProcessed_List[5].Split(':')[2]);
                            datetime_battery = new DateTime(year, month, day, hour, minute, second);
                        }
                        catch
                        {
                        }
                    }

                    // The shift carries forward: once checkCellStatus moves a number up, every
                    // following M line's number is raised by the same amount.
                    int InactiveCount = 0;
                    for (int j = 0; j < VoltageList.Count; j++)
                    {
                        if (VoltageList[j].StartsWith("M"))
                        {
                            try
                            {
                                List<string> Voltage_List = VoltageList[j].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                // For example, with InactiveCount at 1, the line "M5" becomes cell
                                // 6.
                                cell_number_voltage = Convert.ToInt32(Voltage_List[0].Substring(1)) + InactiveCount;
                                tempModuleNumber = VoltageList.Count;
                                CreateTempListOfActiveCells();

                                int number = checkCellStatus(settings, cell_number_voltage);
                                if (cell_number_voltage != number)
                                {
                                    int temp = number - cell_number_voltage;
                                    InactiveCount += temp;
                                    cell_number_voltage = number;
                                }

                                cell_voltage = Convert.ToDouble(Voltage_List[1], CultureInfo.InvariantCulture);
                                // Token 3, minus its last three characters, is the temperature and
                                // is stored as the ambient temperature. Tokens 4 and 5 are the
                                // date and the time.
                                cell_temperature = Convert.ToDouble(Voltage_List[3].Substring(0, Voltage_List[3].Length - 3), CultureInfo.InvariantCulture);
                                int day = Convert.ToInt32(Voltage_List[4].Split('-')[0]);
                                int month = Convert.ToInt32(Voltage_List[4].Split('-')[1]);
                                int year = Convert.ToInt32(Voltage_List[4].Split('-')[2]);
                                int hour = Convert.ToInt32(Voltage_List[5].Split(':')[0]);
                                int minute = Convert.ToInt32(Voltage_List[5].Split(':')[1]);
                                int second = Convert.ToInt32(Voltage_List[5].Split(':')[2]);
                                datetime_voltage = new DateTime(year, month, day, hour, minute, second);
                            }
                            catch
                            {
                                // A line that fails anywhere above adds no cell, and the loop
                                // moves to the next line.
                                continue;
                            }

                            // Cells whose shifted number exceeds the number of M lines are
                            // dropped. With 10 M lines and a shift of 2, an "M9" line becomes 11
                            // and is not added.
                            if (cell_number_voltage <= VoltageList.Count)
                            {
                                BVR.CellBVR cell = new BVR.CellBVR();

                                cell.Cell_number = cell_number_voltage;
                                cell.Cell_voltage = cell_voltage;
                                cell.Ambient_temperature = cell_temperature;
                                cell.Time_voltage = datetime_voltage;
                                cell.Time_ambient_temperature = datetime_voltage;

                                list_of_cells.Add(cell);
                            }
                        }
                    }

                    // The header's cell count goes to the constructor. CellNumber_Offline is the
                    // number of M lines, including any that failed to parse or were dropped.
                    BVR.TestBVR test = new BVR.TestBVR(ScanNo.ToString(), number_of_cell, LimitMin, LimitMax, list_of_cells, VoltageList.Count);
                    test.CellNumber_Offline = VoltageList.Count;
                    test.String_voltage = battery_voltage;
                    test.Time_string_voltage = datetime_battery;
                    tests.Add(test);
                }
              
            }

            return tests;
        }

        /// <summary>
        /// Handles the header, the "S" line and the M lines as toResultBVR_new does, then adds one
        /// more cell per T line. Both kinds go into the same list, so a cell number can appear
        /// twice: once with an ambient temperature and once with a cell temperature.
        /// </summary>
        public static List<BVR.TestBVR> toResultBVR22(List<string[]> results , TestSettings settings)
        {
            List<BVR.TestBVR> tests = new List<BVR.TestBVR>();

            for (int i = 0; i < results.Count; i++)
            {
                List<string> lines = (results[i][0] + "\r\n" + results[i][1]).Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList();

                double LimitMin = 0;
                double LimitMax = 0;

                List<BVR.CellBVR> list_of_cells = new List<BVR.CellBVR>();
                int ScanNo = 0;

                int number_of_cell = 0;
                int cell_number_voltage = -1;
                int cell_number_temperature = 0;

                double cell_voltage = Settings2.Default.DefaultCellValue;
                DateTime datetime_voltage = DateTime.MinValue;

                double cell_temperature = Settings2.Default.DefaultCellValue;
                DateTime datetime_temperature = DateTime.MinValue;

                double battery_voltage = Settings2.Default.DefaultCellValue;
                DateTime datetime_battery = DateTime.MinValue;

                int ScanNumberInd = lines.FindIndex(x => x.StartsWith("Test"));
                int LimitMinInd = lines.FindIndex(x => x.StartsWith("Limit min"));
                int LimitMaxInd = lines.FindIndex(x => x.StartsWith("Limit max"));

                int DateProcessedInd = lines.FindIndex(x => x.StartsWith("S"));
                List<string> VoltageList = lines.FindAll(x => x.StartsWith("M"));

                // Lines in the first four positions are not searched, so a "Test" header there is
                // not taken as a temperature line. Any line starting with "T" after them is taken,
                // and one that does not parse is skipped by the catches below.
                List<string> TemperatureList = lines.Skip(4).ToList().FindAll(x => x.StartsWith("T"));

                if (ScanNumberInd != -1 && LimitMinInd != -1 && LimitMaxInd != -1)
                {
                    ScanNo = Convert.ToInt32(lines[ScanNumberInd].Substring(lines[ScanNumberInd].IndexOf(".") + 1));
                    number_of_cell = Convert.ToInt32(lines[ScanNumberInd].Substring(5, (lines[ScanNumberInd].IndexOf(".") - 5)));

                    LimitMin = Convert.ToDouble(lines[LimitMinInd].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[2].Replace(',', '.'), CultureInfo.InvariantCulture);
                    LimitMax = Convert.ToDouble(lines[LimitMaxInd].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[2].Replace(',', '.'), CultureInfo.InvariantCulture);

                    if (DateProcessedInd != -1)
                    {
                        List<string> DateProcessed_List = lines[DateProcessedInd].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        try
                        {
                            battery_voltage = Convert.ToDouble(DateProcessed_List[1], CultureInfo.InvariantCulture);
                            int day = Convert.ToInt32(DateProcessed_List[4].Split('-')[0]);
                            int month = Convert.ToInt32(DateProcessed_List[4].Split('-')[1]);
                            int year = Convert.ToInt32(DateProcessed_List[4].Split('-')[2]);
                            int hour = Convert.ToInt32(DateProcessed_List[5].Split(':')[0]);
                            int minute = Convert.ToInt32(DateProcessed_List[5].Split(':')[1]);
                            int second = Convert.ToInt32(DateProcessed_List[5].Split(':')[2]);
                            datetime_battery = new DateTime(year, month, day, hour, minute, second);
                        }
                        catch
                        {
                        }
                    }

                    int InactiveCount = 0;
                    for (int j = 0; j < VoltageList.Count; j++)
                    {
                        if (VoltageList[j].StartsWith("M"))
                        {
                            try
                            {
                                List<string> Voltage_List = VoltageList[j].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                cell_number_voltage = Convert.ToInt32(Voltage_List[0].Substring(1)) + InactiveCount;
                                tempModuleNumber = VoltageList.Count;
                                CreateTempListOfActiveCells();

                                int number = checkCellStatus(settings, cell_number_voltage);
                                if (cell_number_voltage != number)
                                {
                                    int temp = number - cell_number_voltage;
                                    InactiveCount += temp;
                                    cell_number_voltage = number;
                                }

                                cell_voltage = Convert.ToDouble(Voltage_List[1], CultureInfo.InvariantCulture);
                                cell_temperature = Convert.ToDouble(Voltage_List[3].Substring(0, Voltage_List[3].Length - 3), CultureInfo.InvariantCulture);
                                int day = Convert.ToInt32(Voltage_List[4].Split('-')[0]);
                                int month = Convert.ToInt32(Voltage_List[4].Split('-')[1]);
                                int year = Convert.ToInt32(Voltage_List[4].Split('-')[2]);
                                int hour = Convert.ToInt32(Voltage_List[5].Split(':')[0]);
                                int minute = Convert.ToInt32(Voltage_List[5].Split(':')[1]);
                                int second = Convert.ToInt32(Voltage_List[5].Split(':')[2]);
                                datetime_voltage = new DateTime(year, month, day, hour, minute, second);
                            }
                            catch
                            {
                                continue;
                            }
                            if (cell_number_voltage <= VoltageList.Count)
                            {
                                BVR.CellBVR cell = new BVR.CellBVR();

                                cell.Cell_number = cell_number_voltage;
                                cell.Cell_voltage = cell_voltage;
                                cell.Ambient_temperature = cell_temperature;
                                cell.Time_voltage = datetime_voltage;
                                cell.Time_ambient_temperature = datetime_voltage;

                                list_of_cells.Add(cell);
                            }
                        }
                    }

                    // Temperature cells use the values left behind by the M loop for voltage and
                    // its time. cell_temperature is overwritten by each T line before use.
                    for (int j = 0; j < TemperatureList.Count; j++)
                    {

                        try
                        {
                            #region Temperature

                            List<string> Temperature_List = TemperatureList[j].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            // The T line's number is taken as written. Unlike on M lines,
                            // InactiveCount is not added here, though shifts found here still add
                            // to it.
                            cell_number_temperature = Convert.ToInt32(Temperature_List[0].Substring(1));

                            tempModuleNumber = TemperatureList.Count;
                            CreateTempListOfActiveCells();

                            int number = checkCellStatus(settings, cell_number_temperature);
                            if (cell_number_temperature != number)
                            {
                                int temp = number - cell_number_temperature;
                                InactiveCount += temp;
                                cell_number_temperature = number;
                            }

                            cell_temperature = Convert.ToDouble(Temperature_List[1].Substring(0, Temperature_List[1].Length - 3), CultureInfo.InvariantCulture);
                            int day = Convert.ToInt32(Temperature_List[2].Split('-')[0]);
                            int month = Convert.ToInt32(Temperature_List[2].Split('-')[1]);
                            int year = Convert.ToInt32(Temperature_List[2].Split('-')[2]);
                            int hour = Convert.ToInt32(Temperature_List[3].Split(':')[0]);
                            int minute = Convert.ToInt32(Temperature_List[3].Split(':')[1]);
                            int second = Convert.ToInt32(Temperature_List[3].Split(':')[2]);
                            datetime_temperature = new DateTime(year, month, day, hour, minute, second);

                            #endregion
                        }
                        catch
                        {
                            // The retry is the same parse as the attempt above. If it fails too,
                            // continue skips the line and no cell is added.
                            try
                            {
                            #region Temperature

                            List<string> Temperature_List = TemperatureList[j].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            cell_number_temperature = Convert.ToInt32(Temperature_List[0].Substring(1));

                            tempModuleNumber = TemperatureList.Count;
                            CreateTempListOfActiveCells();

                            int number = checkCellStatus(settings, cell_number_temperature);
                            if (cell_number_temperature != number)
                            {
                                int temp = number - cell_number_temperature;
                                InactiveCount += temp;
                                cell_number_temperature = number;
                            }

                            cell_temperature = Convert.ToDouble(Temperature_List[1].Substring(0, Temperature_List[1].Length - 3), CultureInfo.InvariantCulture);
                            int day = Convert.ToInt32(Temperature_List[2].Split('-')[0]);
                            int month = Convert.ToInt32(Temperature_List[2].Split('-')[1]);
                            int year = Convert.ToInt32(Temperature_List[2].Split('-')[2]);
                            int hour = Convert.ToInt32(Temperature_List[3].Split(':')[0]);
                            int minute = Convert.ToInt32(Temperature_List[3].Split(':')[1]);
                            int second = Convert.ToInt32(Temperature_List[3].Split(':')[2]);
                            datetime_temperature = new DateTime(year, month, day, hour, minute, second);

                            #endregion
                            }
                            catch
                            {
                                continue;
                            }
                        }

                        // Cell_voltage and Time_voltage here are whatever the M loop left, the
                        // same for every T cell.
                        BVR.CellBVR cell = new BVR.CellBVR();

                        cell.Cell_number = cell_number_temperature;
                        cell.Cell_voltage = cell_voltage;
                        cell.Cell_temperature = cell_temperature;
                        cell.Time_voltage = datetime_voltage;
                        cell.Time_temperature = datetime_temperature;

                        list_of_cells.Add(cell);
                    }
                    BVR.TestBVR test = new BVR.TestBVR(ScanNo.ToString(), number_of_cell, LimitMin, LimitMax, list_of_cells, VoltageList.Count);
                    // test.Cells is read after construction. The list passed in holds one entry
                    // per kept M line plus one per parsed T line, while the constructor's last
                    // argument is still the M line count.
                    test.CellNumber_Offline = test.Cells.Count;
                    test.String_voltage = battery_voltage;
                    test.Time_string_voltage = datetime_battery;
                    tests.Add(test);
                }
               
            }

            return tests;
        }

        /// <summary>
        /// Returns the first cell number at or above cell_number whose flag in tempActiveCells is
        /// true, or the first number above tempModuleNumber if no such flag exists. Callers must
        /// set tempModuleNumber and rebuild tempActiveCells first, or the list can be shorter than
        /// the count. The flag for cell n sits at index n - 1, so a number of 0 or below throws.
        /// Example: with 5 cells and cells 3 and 4 flagged false, input 3 returns 5.
        /// </summary>
        public static int checkCellStatus(TestSettings settings, int cell_number)
        {
            bool repeat = false;
            do
            {
                if (cell_number>tempModuleNumber)
                {
                    repeat = false;
                }
                else if(tempActiveCells[cell_number-1])
                {
                    repeat = false;
                }
                else
               {
                    repeat = true;
                    cell_number++;
                }

            } while (repeat);
            return cell_number;
        }

        /// <summary>
        /// Voltage counterpart of getCPCurrentValuesBVR22: on each "M" line, semicolon field 1
        /// holds the voltage and field 2 the date and time, and field 0 is not read. It is visible
        /// only within its assembly.
        /// </summary>
        internal static List<ResultExport.BVR.VoltageCharge> getVoltageValues(string result)
        {
            List<ResultExport.BVR.VoltageCharge> VoltageCharge = new List<ResultExport.BVR.VoltageCharge>();

            List<string> results = result.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList().FindAll(x => x.StartsWith("M"));
            for (int i = 0; i < results.Count; i++)
            {
                try
                {
                    List<string> VoltageCharge_List = results[i].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // CleanString strips any label or unit around the number, so a field like
                    // "U=2.13V" gives 2.13.
                    double Voltage = Convert.ToDouble(CleanString(VoltageCharge_List[1]), CultureInfo.InvariantCulture);

                    List<string> Date_List = VoltageCharge_List[2].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    int day = Convert.ToInt32(CleanString(Date_List[0].Split('-')[0]));
                    int month = Convert.ToInt32(CleanString(Date_List[0].Split('-')[1]));
                    int year = Convert.ToInt32(CleanString(Date_List[0].Split('-')[2]));
                    int hour = Convert.ToInt32(CleanString(Date_List[1].Split(':')[0]));
                    int minute = Convert.ToInt32(CleanString(Date_List[1].Split(':')[1]));
                    int second = Convert.ToInt32(CleanString(Date_List[1].Split(':')[2]));

                    // As in the current parsers, an impossible date throws here and only this line
                    // is dropped.
                    DateTime ValueDate = new DateTime(year, month, day, hour, minute, second);

                    ResultExport.BVR.VoltageCharge voltageCharge = new ResultExport.BVR.VoltageCharge(Voltage, ValueDate);
                    VoltageCharge.Add(voltageCharge);
                }
                catch
                {
                }

            }

            return VoltageCharge;
        }
    }
}
