/*
 * Parses text readings into result objects: timestamped current values from lines starting with M,
 * per-cell density and temperature readings from CSV or blank-line-separated text, and per-test
 * lists of cell voltage records. The density parsers write into the Cells of a TestBVR passed in
 * and return that same object, while the two toResultBVR variants build new TestBVR objects, one
 * per input string pair. Cell numbers read from voltage and temperature lines go through
 * checkCellStatus, which moves them past cells switched off in TestSettings.Active_cells, and the
 * resulting shift carries on to every later line of the same test. A line that fails to parse is
 * mostly dropped silently by an empty catch, so a malformed line costs only that record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using ZALRINIA.CommonLayer.ResultExport.BVR;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.Database.ResultExport;
using Settings2 = global::CommonLayer.Database.ResultExport.Settings2;

namespace ZALRINIA.CommonLayer.ResultExport
{
    public static class BVRImport
    {
        /// <summary>
        /// Returns one CurrentCharge per line that starts with M and splits on spaces into at least
        /// five tokens: token 1 is the value, token 3 a day-month-year date and token 4 an
        /// hour:minute:second time, while token 2 is not read. For example, tokens M1, 2.5, x,
        /// dd-mm-yyyy, 10:15:30 give the value 2.5 at 10:15:30 on that date. The year is taken as
        /// written, not offset by 2000.
        /// </summary>
        public static List<CurrentCharge> getCPCurrentValues(string result)
        {
            List<CurrentCharge> chargeValues = new List<CurrentCharge>();
            // Only CRLF breaks split the text; with bare LF line ends the whole input is one line
            // and at most one record can come out.
            List<string> cp_currentValues = result.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList().FindAll(x => x.StartsWith("M"));
            
            for (int i = 0; i < cp_currentValues.Count; i++)
            {
                try
                {
                    // A parse failure, a short token list or an impossible date such as month 13
                    // throws, and the empty catch drops just this line; empty input gives an empty
                    // list.
                    List<string> splited_message = cp_currentValues[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    double value = Convert.ToDouble(splited_message[1], System.Globalization.CultureInfo.InvariantCulture);
                    int day = Convert.ToInt32(splited_message[3].Split('-')[0]);
                    int month = Convert.ToInt32(splited_message[3].Split('-')[1]);
                    int year = Convert.ToInt32(splited_message[3].Split('-')[2]);

                    int hour = Convert.ToInt32(splited_message[4].Split(':')[0]);
                    int minute = Convert.ToInt32(splited_message[4].Split(':')[1]);
                    int second = Convert.ToInt32(splited_message[4].Split(':')[2]);
                    DateTime time = new DateTime(year, month, day, hour, minute, second);

                    CurrentCharge temp = new CurrentCharge(value, time);
                    chargeValues.Add(temp);
                }
                catch { }
            }

            return chargeValues;
        }

        /// <summary>
        /// Fills density and temperature into first_scan from CSV text and returns the same object,
        /// so the caller's TestBVR is changed in place. Columns used are 0 cell number, 1 date as
        /// day.month.two-digit year, 2 hour:minute, 4 density and 10 temperature; the other columns
        /// are ignored.
        /// </summary>
        public static TestBVR getDensityValuesCSV(string results, TestSettings settings, TestBVR first_scan)
        {
            List<string> densities = results.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList();

            // Starts at 1 to skip the header row.
            for (int i = 1; i < densities.Count; i++)
            {
                try
                {
                    // Quotes and backslashes are stripped before splitting on commas, so quoted
                    // fields come out bare; a comma inside a quoted field would still split it and
                    // shift the columns.
                    List<string> message = densities[i].Replace("\"","").Replace("\\","").Split(',').ToList();

                    int cell_number = Convert.ToInt32(message[0]);

                    // Cells above Module_number are ignored; a cell number of 0 or below, or one
                    // beyond the size of Cells, throws on the index below and the row is dropped
                    // by the catch.
                    if (cell_number <= settings.Module_number)
                    {
                        int day = Convert.ToInt32(message[1].Split('.')[0]);
                        int month = Convert.ToInt32(message[1].Split('.')[1]);
                        // Two-digit years map into 2000 to 2099, e.g. 21 becomes 2021.
                        int year = 2000 + Convert.ToInt32(message[1].Split('.')[2]);
                        int hour = Convert.ToInt32(message[2].Split(':')[0]);
                        int minute = Convert.ToInt32(message[2].Split(':')[1]);

                        double density = Convert.ToDouble(message[4], System.Globalization.CultureInfo.InvariantCulture);
                        double temperature = Convert.ToDouble(message[10], System.Globalization.CultureInfo.InvariantCulture);

                        DateTime time = new DateTime(year, month, day, hour, minute, 0);
                        // Cells are addressed by cell number minus one; a cell that appears in
                        // several rows keeps the values of the last one.
                        first_scan.Cells[cell_number - 1].Cell_number = cell_number;
                        
                        first_scan.Cells[cell_number - 1].Cell_density = density;
                        first_scan.Cells[cell_number - 1].Cell_temperature = temperature;

                        // Density and temperature get the same timestamp, with seconds set to 0.
                        first_scan.Cells[cell_number - 1].Time_density = time;
                        first_scan.Cells[cell_number - 1].Time_temperature = time;
                    }
                }
                catch { }
            }

            return first_scan;
        }

        public static TestBVR getDensityValuesTXT(string results, TestSettings settings, TestBVR first_scan)
        {
            List<string> densities = results.Split(new string[] { "\r\n\r\n" }, StringSplitOptions.None).ToList();

            for (int i = 0; i < densities.Count; i++)
            {
                try
                {
                    // Removing every space first lets the fixed separators below find the fields,
                    // e.g. 3 - dd.mm.yy , 14:30 becomes 3-dd.mm.yy,14:30.
                    List<string> message = ((densities[i].Replace(" ", "")).Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList());

                    // From 3-dd.mm.yy,14:30 this reads cell 3; the date comes from the part after
                    // the first dash, the hour from between the first comma and the colon and the
                    // minute from after the first colon, giving 14 and 30.
                    int cell_number = Convert.ToInt32(message[0].Split('-')[0]);

                    if (cell_number <= settings.Module_number)
                    {
                        int day = Convert.ToInt32(message[0].Split('-')[1].Split('.')[0]);
                        int month = Convert.ToInt32(message[0].Split('-')[1].Split('.')[1]);
                        int year = 2000 + Convert.ToInt32(message[0].Split('-')[1].Split('.')[2].Split(',')[0]);
                        int hour = Convert.ToInt32(message[0].Split(',')[1].Split(':')[0]);
                        int minute = Convert.ToInt32(message[0].Split(':')[1]);

                        double density = Convert.ToDouble(message[2].Split('g')[0], System.Globalization.CultureInfo.InvariantCulture);
                        double temperature = Convert.ToDouble(message[3].Split(':')[1].Split('?')[0], System.Globalization.CultureInfo.InvariantCulture);

                        DateTime time = new DateTime(year, month, day, hour, minute, 0);
                        first_scan.Cells[cell_number - 1].Cell_number = cell_number;

                        first_scan.Cells[cell_number - 1].Cell_density = density;
                        first_scan.Cells[cell_number - 1].Cell_temperature = temperature;

                        first_scan.Cells[cell_number - 1].Time_density = time;
                        first_scan.Cells[cell_number - 1].Time_temperature = time;
                    }
                }
                catch { }
            }

            return first_scan;
        }

        /// <summary>
        /// Builds one TestBVR per input pair, whose first two strings are joined with CRLF and read
        /// as one text. The header line starting with Test gives the test number, the Limit min and
        /// Limit max lines give the third token of each as the limits, and lines starting with M
        /// and with T (but not Te) give voltage and temperature readings that are paired by
        /// position.
        /// </summary>
        public static List<TestBVR> toResultBVR_old(List<string[]> results, TestSettings settings)
        {
           
            List<TestBVR> result = new List<TestBVR>();
            for (int a = 0; a < results.Count; a++)
            {
                // Each array must hold at least two strings; a shorter one throws out of the
                // method.
                List<string> message = (results[a][0] + "\r\n" + results[a][1]).Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList();

                double min = 0;
                double max = 0;

                List<CellBVR> values = new List<CellBVR>();
                int testNo = 0;

                int cell_number = -1;
                double cell_voltage = Settings2.Default.DefaultCellValue;
                DateTime time_voltage = DateTime.MinValue;

                int temp_cell_number = -1;
                double temp_cell_temperature = Settings2.Default.DefaultCellValue;
                DateTime temp_time_temperature = DateTime.MinValue;

                double string_voltage = Settings2.Default.DefaultCellValue;
                DateTime time_string_voltage = DateTime.MinValue;

                int testHeaderIndex = message.FindIndex(x => x.StartsWith("Test"));
                int indexMinMessage = message.FindIndex(x => x.StartsWith("Limit min"));
                int indexMaxMessage = message.FindIndex(x => x.StartsWith("Limit max"));

                List<string> voltageMessages = message.FindAll(x => x.StartsWith("M"));
                // Excluding Te keeps the Test header out of the temperature list.
                List<string> temperatureMessages = message.FindAll(x => x.StartsWith("T") && (!x.StartsWith("Te")));

                // Runs to the longer of the two lists; once the shorter list runs out, its index
                // throws into the empty catch, so those rows reuse the last voltage values or get
                // the default temperature and DateTime.MinValue.
                int maxLineN = Math.Max(voltageMessages.Count, temperatureMessages.Count);

                int deviationNo = 0;

                // Entries lacking the header or either limit are skipped and add no TestBVR.
                if ((testHeaderIndex == -1) || (indexMinMessage == -1) || (indexMaxMessage == -1))
                {
                    continue;
                }

                // Takes everything from four characters after No., i.e. past No. and one more
                // character, with spaces removed. This line and the two limit lines are parsed
                // outside any try, so a malformed value throws out of the whole method rather than
                // skipping the entry.
                testNo = Convert.ToInt32(message[testHeaderIndex].Substring(message[testHeaderIndex].IndexOf("No.") + 4).Replace(" ",""));

                // The comma becomes a dot so decimal commas parse under the invariant culture,
                // e.g. 2,15 reads as 2.15.
                min = Convert.ToDouble(message[indexMinMessage].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[2].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                max = Convert.ToDouble(message[indexMaxMessage].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[2].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                for (int i = 0; i < maxLineN; i++)
                {
                    try
                    {
                        if (voltageMessages[i].StartsWith("M"))
                        {
                            try
                            {
                                List <string> voltageMessage = voltageMessages[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                // The number after M plus the shift built up by earlier lines of
                                // this test.
                                cell_number = Convert.ToInt32(voltageMessage[0].Substring(1)) + deviationNo;

                                // Example: with Module_number 4 and cell 2 inactive, M2 gives 2,
                                // checkCellStatus returns 3, deviationNo becomes 1 and cell 3 is
                                // recorded; the next line, M3, is then read as 4.
                                int cell_status = checkCellStatus(settings, cell_number);

                                if (cell_number != cell_status)
                                {
                                    int diff = cell_status - cell_number;
                                    deviationNo += diff;
                                    cell_number = cell_status;
                                }
                                cell_voltage = Convert.ToDouble(voltageMessage[1], System.Globalization.CultureInfo.InvariantCulture);
                                // First layout: value in token 1, day-month-year in token 5 and
                                // time in token 6.
                                int day = Convert.ToInt32(voltageMessage[5].Split('-')[0]);
                                int month = Convert.ToInt32(voltageMessage[5].Split('-')[1]);
                                int year = Convert.ToInt32(voltageMessage[5].Split('-')[2]);

                                int hour = Convert.ToInt32(voltageMessage[6].Split(':')[0]);
                                int minute = Convert.ToInt32(voltageMessage[6].Split(':')[1]);
                                int second = Convert.ToInt32(voltageMessage[6].Split(':')[2]);
                                time_voltage = new DateTime(year, month, day, hour, minute, second);
                            }
                            catch
                            {
                                // Second layout, tried when the first throws: the date is the part
                                // after a semicolon in token 3 and the time is token 4. If this
                                // also throws, the outer catch leaves the previous voltage values
                                // in place.
                                List<string> voltageMessage = voltageMessages[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                cell_number = Convert.ToInt32(voltageMessage[0].Substring(1)) + deviationNo;

                                int cell_status = checkCellStatus(settings, cell_number);

                                if (cell_number != cell_status)
                                {
                                    int diff = cell_status - cell_number;
                                    deviationNo += diff;
                                    cell_number = cell_status;
                                }
                                cell_voltage = Convert.ToDouble(voltageMessage[1], System.Globalization.CultureInfo.InvariantCulture);

                                int day = Convert.ToInt32(voltageMessage[3].Split(';')[1].Split('-')[0]);
                                int month = Convert.ToInt32(voltageMessage[3].Split(';')[1].Split('-')[1]);
                                int year = Convert.ToInt32(voltageMessage[3].Split(';')[1].Split('-')[2]);

                                int hour = Convert.ToInt32(voltageMessage[4].Split(':')[0]);
                                int minute = Convert.ToInt32(voltageMessage[4].Split(':')[1]);
                                int second = Convert.ToInt32(voltageMessage[4].Split(':')[2]);
                                time_voltage = new DateTime(year, month, day, hour, minute, second);
                            }

                        } 
                    }
                    catch { }
                    // Defaults for this row: unless a temperature line at the same index parses,
                    // the record carries the voltage's cell number, the default temperature and
                    // DateTime.MinValue.
                    temp_cell_number = cell_number;
                    temp_cell_temperature = Settings2.Default.DefaultCellValue;
                    temp_time_temperature = DateTime.MinValue;
                    try
                    {
                        if (temperatureMessages[i].StartsWith("T") && (!temperatureMessages[i].StartsWith("Te")))
                        {
                            try
                            {
                                List<string> temperatureMessage = temperatureMessages[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                // Temperature cell numbers are shifted the same way and can raise
                                // deviationNo as well, which then also moves later voltage lines.
                                temp_cell_number = Convert.ToInt32(temperatureMessage[0].Substring(1)) + deviationNo;
                                int cell_status = checkCellStatus(settings, temp_cell_number);

                                if (temp_cell_number != cell_status)
                                {
                                    int diff = cell_status - temp_cell_number;
                                    deviationNo += diff;
                                    temp_cell_number = cell_status;

                                }
                                // Drops the last three characters of the token, so 23.5abc reads
                                // as 23.5; a token of three characters or fewer throws.
                                temp_cell_temperature = Convert.ToDouble(temperatureMessage[1].Substring(0, temperatureMessage[1].Length - 3), System.Globalization.CultureInfo.InvariantCulture);
                                int day = Convert.ToInt32(temperatureMessage[2].Split('-')[0]);
                                int month = Convert.ToInt32(temperatureMessage[2].Split('-')[1]);
                                int year = Convert.ToInt32(temperatureMessage[2].Split('-')[2]);

                                int hour = Convert.ToInt32(temperatureMessage[3].Split(':')[0]);
                                int minute = Convert.ToInt32(temperatureMessage[3].Split(':')[1]);
                                int second = Convert.ToInt32(temperatureMessage[3].Split(':')[2]);

                                temp_time_temperature = new DateTime(year, month, day, hour, minute, second);
                            }
                            catch
                            {
                                // Same parse again; a second failure reaches the outer catch and
                                // the defaults set above stay.
                                List<string> temperatureMessage = temperatureMessages[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                temp_cell_number = Convert.ToInt32(temperatureMessage[0].Substring(1)) + deviationNo;
                                int cell_status = checkCellStatus(settings, temp_cell_number);

                                if (temp_cell_number != cell_status)
                                {
                                    int diff = cell_status - temp_cell_number;
                                    deviationNo += diff;
                                    temp_cell_number = cell_status;
                                   
                                }
                                temp_cell_temperature = Convert.ToDouble(temperatureMessage[1].Substring(0, temperatureMessage[1].Length - 3), System.Globalization.CultureInfo.InvariantCulture);
                                int day = Convert.ToInt32(temperatureMessage[2].Split('-')[0]);
                                int month = Convert.ToInt32(temperatureMessage[2].Split('-')[1]);
                                int year = Convert.ToInt32(temperatureMessage[2].Split('-')[2]);

                                int hour = Convert.ToInt32(temperatureMessage[3].Split(':')[0]);
                                int minute = Convert.ToInt32(temperatureMessage[3].Split(':')[1]);
                                int second = Convert.ToInt32(temperatureMessage[3].Split(':')[2]);

                                temp_time_temperature = new DateTime(year, month, day, hour, minute, second);
                            }
                        }

                    }
                    catch { }
                    // The record is filed under the temperature line's cell number, which can
                    // differ from the voltage's when the two lists are not aligned; cells past
                    // Module_number are dropped.
                    if (temp_cell_number <= settings.Module_number)
                    {
                        CellBVR cell_data = new CellBVR();
                        cell_data.Cell_number = temp_cell_number;
                        cell_data.Cell_voltage = cell_voltage;
                        cell_data.Cell_temperature = temp_cell_temperature;
                        cell_data.Time_voltage = time_voltage;
                        cell_data.Time_temperature = temp_time_temperature;
                        values.Add(cell_data);
                    }
                }

                // Test order is always passed as 0 for this layout.
                TestBVR test = new TestBVR(testNo.ToString(), 0, min, max, values, settings.Module_number);
                result.Add(test);
            }
            return result;
        }

        /// <summary>
        /// Builds one TestBVR per input pair for the layout in which each M line carries both cell
        /// voltage and ambient temperature, and an optional S line carries the string voltage.
        /// Unlike toResultBVR_old, a line that fails to parse adds no record, and no temperature
        /// lines are read.
        /// </summary>
        public static List<TestBVR> toResultBVR_new(List<string[]> results, TestSettings settings)
        {

            List<TestBVR> result = new List<TestBVR>();
            for (int a = 0; a < results.Count; a++)
            {
                List<string> message = (results[a][0] + "\r\n" + results[a][1]).Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList();

                double min = 0;
                double max = 0;

                List<CellBVR> values = new List<CellBVR>();
                int testNo = 0;
                int testOrder = 0;

                int cell_number = -1;
                double cell_voltage = Settings2.Default.DefaultCellValue;
                DateTime time_voltage = DateTime.MinValue;

                double amb_temperature = Settings2.Default.DefaultCellValue;
                DateTime time_amb_temperature = DateTime.MinValue;

                double string_voltage = Settings2.Default.DefaultCellValue;
                DateTime time_string_voltage = DateTime.MinValue;

                int testHeaderIndex = message.FindIndex(x => x.StartsWith("Test"));
                int indexMinMessage = message.FindIndex(x => x.StartsWith("Limit min"));
                int indexMaxMessage = message.FindIndex(x => x.StartsWith("Limit max"));
                // The first line starting with S, if any, holds the string voltage.
                int indexVt = message.FindIndex(x => x.StartsWith("S"));

                List<string> voltageMessages = message.FindAll(x => x.StartsWith("M"));

                // Entries lacking the header or either limit produce no TestBVR.
                if ((testHeaderIndex != -1) && (indexMinMessage != -1) && (indexMaxMessage != -1))
                {
                    // For a header Test 2.7, the number is the text after the first dot, 7, and
                    // the order is the text from index 5 up to the dot, 2; index 5 assumes the
                    // header begins with Test and one more character. As in the older layout, a
                    // malformed header or limit throws out of the method.
                    testNo = Convert.ToInt32(message[testHeaderIndex].Substring(message[testHeaderIndex].IndexOf(".") + 1));
                    testOrder = Convert.ToInt32(message[testHeaderIndex].Substring(5, message[testHeaderIndex].IndexOf(".") - 5));
                    min = Convert.ToDouble(message[indexMinMessage].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[2].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                    max = Convert.ToDouble(message[indexMaxMessage].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[2].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                 
                    // String voltage is token 1, with date in token 4 and time in token 5; on
                    // failure the time stays DateTime.MinValue, though a value parsed before the
                    // failure is kept.
                    if (indexVt != -1)
                    {
                        List<string> message_Vt = message[indexVt].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        try
                        {
                            string_voltage = Convert.ToDouble(message_Vt[1], System.Globalization.CultureInfo.InvariantCulture);
                            int day = Convert.ToInt32(message_Vt[4].Split('-')[0]);
                            int month = Convert.ToInt32(message_Vt[4].Split('-')[1]);
                            int year = Convert.ToInt32(message_Vt[4].Split('-')[2]);

                            int hour = Convert.ToInt32(message_Vt[5].Split(':')[0]);
                            int minute = Convert.ToInt32(message_Vt[5].Split(':')[1]);
                            int second = Convert.ToInt32(message_Vt[5].Split(':')[2]);
                            time_string_voltage = new DateTime(year, month, day, hour, minute, second);
                        } 
                        catch
                        {
                        }
                    }
                    // The cell shift restarts at 0 for each test.
                    int deviationNo = 0;
                    for (int i = 0; i < voltageMessages.Count; i++)
                    {
                        if (voltageMessages[i].StartsWith("M"))
                        {
                            try
                            {
                                List<string> voltageMessage = voltageMessages[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                cell_number = Convert.ToInt32(voltageMessage[0].Substring(1)) + deviationNo;

                                int cell_status = checkCellStatus(settings, cell_number);

                                if (cell_number != cell_status)
                                {
                                    int diff = cell_status - cell_number;
                                    deviationNo += diff;
                                    cell_number = cell_status;
                                }
                                cell_voltage = Convert.ToDouble(voltageMessage[1], System.Globalization.CultureInfo.InvariantCulture);

                                // Ambient temperature is token 3 minus its last three characters,
                                // and it shares the voltage line's timestamp.
                                amb_temperature = Convert.ToDouble(voltageMessage[3].Substring(0, voltageMessage[3].Length - 3), System.Globalization.CultureInfo.InvariantCulture);

                                int day = Convert.ToInt32(voltageMessage[4].Split('-')[0]);
                                int month = Convert.ToInt32(voltageMessage[4].Split('-')[1]);
                                int year = Convert.ToInt32(voltageMessage[4].Split('-')[2]);

                                int hour = Convert.ToInt32(voltageMessage[5].Split(':')[0]);
                                int minute = Convert.ToInt32(voltageMessage[5].Split(':')[1]);
                                int second = Convert.ToInt32(voltageMessage[5].Split(':')[2]);
                                time_voltage = new DateTime(year, month, day, hour, minute, second);
                                time_amb_temperature = new DateTime(year, month, day, hour, minute, second);
                            }
                            catch
                            {
                                // A line that fails anywhere in the parse adds no record.
                                continue;
                            }

                            // Lines whose shifted cell number exceeds Module_number are dropped,
                            // including those pushed past the end by inactive cells.
                            if (cell_number <= settings.Module_number) 
                            {
                                CellBVR cell_data = new CellBVR();
                                cell_data.Cell_number = cell_number;
                                cell_data.Cell_voltage = cell_voltage;
                                cell_data.Ambient_temperature = amb_temperature;
                                cell_data.Time_voltage = time_voltage;
                                cell_data.Time_ambient_temperature = time_amb_temperature;
                                values.Add(cell_data);
                            }
                        }
                    }

                    TestBVR test = new TestBVR(testNo.ToString(), testOrder, min, max, values, settings.Module_number);
                    test.String_voltage = string_voltage;
                    test.Time_string_voltage = time_string_voltage;
                    result.Add(test);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns cell_number itself if that cell is active or above Module_number, otherwise the
        /// next active cell number, or Module_number + 1 when none follows. Example with
        /// Module_number 4 and Active_cells true, false, false, true: 2 returns 4, 1 returns 1, 5
        /// returns 5. cell_number must be at least 1 and Active_cells must hold at least
        /// Module_number entries, or the index throws.
        /// </summary>
        public static int checkCellStatus(TestSettings settings, int cell_number)
        {
            bool deviationNo = false;
            do
            {
                if (cell_number > settings.Module_number)
                {
                    deviationNo = false;
                }
                else
                {
                    if (settings.Active_cells[cell_number-1])
                    {
                        deviationNo = false;
                    }
                    else
                    {
                        deviationNo = true;
                        cell_number++;
                    }
                }
            } while (deviationNo);

            return cell_number;
        }
    }
}
