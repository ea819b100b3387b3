/*
 * Builds the System.Data tables that feed a test report from a Results object and its settings.
 * These include per-cell measurement tables, limit tables, general, header and settings data,
 * profile, status and image tables. Most builders pair a data table with a second "Field" or
 * header table of localized labels in matching columns, returned through out parameters or Tuples.
 * Measurement builders treat Settings2.Default.DefaultCellValue as "no reading" and skip it.
 * Several methods write back into the passed settings or info objects. The file also has
 * reflection helpers that map objects to name/value tables and back, plus array and byte splitting
 * extensions.
 */
using CommonLayer.Database.ResultExport;
using CommonLayer.Database.ResultExport.Resources;
using ZALRINIA.CommonLayer.Database.ResultExport.SettingsFiles;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace ZALRINIA.CommonLayer.Database.ResultExport
{
    /// <summary>
    /// The data set export.
    /// </summary>
    public static class DataSetExport
    {
        /// <summary>
        /// The new dt CSV results bvr.
        /// </summary>
        /// <param name="mmin">The mmin.</param>
        /// <param name="mmax">The mmax.</param>
        /// <param name="results">The results.</param>
        /// <returns>The <see cref="DataTable"/>.</returns>
        public static DataTable newDtResultBVR(double mmin, double mmax, Results results)
        {
            // Flat table with one row per test and cell; any reading equal to DefaultCellValue
            // leaves its columns as DBNull instead of dropping the row.
            DataTable result = new DataTable();
            result.Columns.Add("Test_no", typeof(Int32));
            result.Columns.Add("Sample No (ID)", typeof(Int32));
            result.Columns.Add("Time V", typeof(string));
            result.Columns.Add("Voltage", typeof(double));
            result.Columns.Add("Time T", typeof(string));
            result.Columns.Add("Temperature", typeof(double));
            result.Columns.Add("Time D", typeof(string));
            result.Columns.Add("Density", typeof(double));
            result.Columns.Add("Min", typeof(double));
            result.Columns.Add("Max", typeof(double));
            result.Columns.Add("PassFail", typeof(string));

            // FilterResults passes results.Tests straight through, so tests are visited in list
            // order.
            foreach (TestBVR t in FilterResults(results))
            {
                // A test adds rows only if it has cell voltage, intercell voltage or cell
                // temperature results; a test with only density or ambient data adds nothing, not
                // even its density.
                if (t.ResultsExist(ResultTypeEnum.CellVoltage)
                    || t.ResultsExist(ResultTypeEnum.IntercellConnectionVoltage)
                    || t.ResultsExist(ResultTypeEnum.CellTemperature))
                {
                    // Cells numbered 0 or below are excluded, as in newDtResultBVR_v.
                    foreach (CellBVR c in t.Cells.Where(p => p.Cell_number > 0))
                    {
                        // An empty row is added and then filled by column name through Rows[Count
                        // - 1], which is the row just added; columns never assigned remain DBNull.
                        result.Rows.Add();
                        result.Rows[result.Rows.Count - 1]["Test_no"] = t.Ordinal_number;
                        result.Rows[result.Rows.Count - 1]["Sample No (ID)"] = c.Cell_number;
                        // The caller's limits are repeated on every row so each row carries its
                        // own Min/Max alongside its PassFail verdict.
                        result.Rows[result.Rows.Count - 1]["Min"] = mmin;
                        result.Rows[result.Rows.Count - 1]["Max"] = mmax;

                        // When voltage is missing, Voltage, Time V and PassFail all stay empty for
                        // this row.
                        if (c.Cell_voltage != Settings2.Default.DefaultCellValue)
                        {
                            string status = "";
                            // Both limits count as failures when equal: with mmin 1.8 and mmax
                            // 2.4, a voltage of 1.8 gives Fail, 2.0 gives Pass and 2.4 gives Fail.
                            if (c.Cell_voltage <= mmin || c.Cell_voltage >= mmax)
                            {
                                status = "Fail";
                            }
                            else
                            {
                                status = "Pass";
                            }

                            result.Rows[result.Rows.Count - 1]["Voltage"] = c.Cell_voltage;
                            // Only the 24-hour time of day is kept; the date part of the timestamp
                            // is dropped.
                            result.Rows[result.Rows.Count - 1]["Time V"] = c.Time_voltage.ToString("HH:mm:ss");
                            result.Rows[result.Rows.Count - 1]["PassFail"] = status;
                        }

                        if (c.Cell_temperature != Settings2.Default.DefaultCellValue)
                        {
                            result.Rows[result.Rows.Count - 1]["Temperature"] = c.Cell_temperature;
                            result.Rows[result.Rows.Count - 1]["Time T"] = c.Time_temperature.ToString("HH:mm:ss");
                        }

                        // Density is exported only for the test whose Ordinal_number is 1; for
                        // every other test Density and Time D stay empty.
                        if (t.Ordinal_number == 1 && c.Cell_density != Settings2.Default.DefaultCellValue)
                        {
                            result.Rows[result.Rows.Count - 1]["Density"] = c.Cell_density;
                            result.Rows[result.Rows.Count - 1]["Time D"] = c.Time_density.ToString("HH:mm:ss");
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The new dt result bvr v.
        /// </summary>
        /// <param name="test_t">The test_t.</param>
        /// <param name="test_mv">The test_mv.</param>
        /// <param name="test_at">The test_at.</param>
        /// <param name="test_d">The test_d.</param>
        /// <param name="results">The results.</param>
        /// <param name="settings">The settings.</param>
        /// <returns>The <see cref="DataTable"/>.</returns>
        public static DataTable newDtResultBVR_v(out DataTable test_t, out DataTable test_mv, out DataTable test_at, out DataTable test_d, Results results, TestSettings settings)
        {
            // Template schema; the four out tables and the working table are cloned from it, so
            // all five share the same six columns.
            DataTable dtReturn = new DataTable("dtBVR_v");
            dtReturn.Columns.Add("Cell", typeof(int));
            dtReturn.Columns.Add("Test", typeof(int));
            dtReturn.Columns.Add("Value", typeof(double));
            dtReturn.Columns.Add("Time", typeof(string));
            dtReturn.Columns.Add("type", typeof(string));
            dtReturn.Columns.Add("color", typeof(string));

            // Out parameters must be assigned before the method returns, so each starts as an
            // empty clone; the loop below replaces it with a filled copy for its result type.
            test_t = dtReturn.Clone();
            test_at = dtReturn.Clone();
            test_mv = dtReturn.Clone();
            test_d = dtReturn.Clone();

            //table of result
            DataTable dt = dtReturn.Clone();

            // Each pass gathers one result type across all tests into the working table. The
            // switch after the inner loop then copies it to CellVoltage → return value,
            // CellTemperature → test_t, intercell → test_mv, ambient → test_at. Density is handled
            // after this loop.
            foreach (ResultTypeEnum type in new ResultTypeEnum[] { ResultTypeEnum.CellVoltage, ResultTypeEnum.CellTemperature, ResultTypeEnum.IntercellConnectionVoltage, ResultTypeEnum.AmbientTemperature })
            {
                // The working table is reused between passes, so its rows are cleared; the Copy
                // made at the end of the previous pass is a separate snapshot and is not affected.
                dt.Rows.Clear(); //reset all dtBVR_v rows

                foreach (TestBVR test in results.Tests)
                {
                    List<DateTime> lstTime = new List<DateTime>();

                    string type_string = "";
                    // Tests without results of this type add no rows to this type's table.
                    if (test.ResultsExist(type))
                    {
                        // type_string becomes the "type" column text for every row of this pass;
                        // the default branch is unreachable because only the four listed types are
                        // iterated.
                        switch (type)
                        {
                            case ResultTypeEnum.CellVoltage:
                                type_string = StringResources.VoltageV;
                                break;
                            case ResultTypeEnum.CellTemperature:
                                type_string = StringResources.TemperatureC;
                                break;
                            case ResultTypeEnum.IntercellConnectionVoltage:
                                type_string = StringResources.InterVoltagemV;
                                break;
                            case ResultTypeEnum.AmbientTemperature:
                                type_string = StringResources.AmbientTemperatureC;
                                break;
                            default:
                                break;
                        }

                        // Any exception raised while collecting this test's rows is caught and
                        // ignored, so the rows not yet added for that test are lost and processing
                        // moves on to the next test.
                        try
                        {
                            //get min datetime from current test
                            DateTime current_datetime = test.getMinimumTime(type);

                            //search unique time
                            if (lstTime.Contains(current_datetime) == false)
                            {
                                //collect the results of the cells
                                foreach (CellBVR row in test.Cells.Where(p => p.Cell_number > 0))
                                {
                                    //marker to parse graph as red thicker
                                    bool module = false;
                                    // The cell matching settings.Module_number is passed to
                                    // getColorCode with the module flag set, which may select a
                                    // different color code for it.
                                    if (row.Cell_number == settings.Module_number)
                                    {
                                        module = true;
                                    }

                                    // getValue(type) yields the reading for the current type; a
                                    // default-valued reading produces no row, so cell lists can
                                    // differ between types.
                                    if (row.getValue(type) != Settings2.Default.DefaultCellValue)
                                    {
                                        // The numeric color code is resolved first, then mapped by
                                        // getColor to a color whose Name is what the "color"
                                        // column stores.
                                        int colorCode = test.getColorCode(settings, type, row.getValue(type), module); //resolve color before 
                                        string color = test.getColor(settings, colorCode).Name;  //resolved name
                                        // Every row of one test uses the test's earliest timestamp
                                        // for this type, not the cell's own measurement time.
                                        string time = current_datetime.ToString("HH:mm:ss");
                                        // A scan number of "0000" appends an asterisk to the time;
                                        // the density block and newDtResultBVR2 apply the same
                                        // marking.
                                        if (test.Scan_number == "0000")
                                        {
                                            time += "*";
                                        }

                                        // Column order of Rows.Add must match the schema: Cell,
                                        // Test, Value, Time, type, color.
                                        dt.Rows.Add(row.Cell_number, test.Ordinal_number, row.getValue(type), time, type_string, color);
                                    }
                                }

                                //search voltage on the string level
                                if (type == ResultTypeEnum.CellVoltage)
                                {
                                    // For cell voltage, a string-level voltage reading is appended
                                    // after the cells of that test.
                                    if (test.String_voltage != Settings2.Default.DefaultCellValue)
                                    {
                                        string time = current_datetime.ToString("HH:mm:ss");
                                        // The string-level row uses 1000 as its cell number so it
                                        // is distinguishable from real cells; its color column
                                        // receives the fixed value 2 instead of a resolved color
                                        // name.
                                        dt.Rows.Add(1000, test.Ordinal_number, test.String_voltage, time, type_string, 2);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // The snapshot is taken after all tests are processed for this type; Copy keeps
                // the schema and the table name "dtBVR_v", which is renamed at the end.
                switch (type)
                {
                    case ResultTypeEnum.CellVoltage:
                        dtReturn = dt.Copy();
                        break;
                    case ResultTypeEnum.CellTemperature:
                        test_t = dt.Copy();
                        break;
                    case ResultTypeEnum.IntercellConnectionVoltage:
                        test_mv = dt.Copy();
                        break;
                    case ResultTypeEnum.AmbientTemperature:
                        test_at = dt.Copy();
                        break;
                    default:
                        break;
                }
            }

            //search in the density measurement - read from the initial measurement
            if (results.Tests.Count > 0)
            {
                // Density comes only from results.Tests[0], the first test in the list, and all
                // its rows share that test's earliest density time.
                DateTime current_datetimeD = results.Tests[0].getMinimumTime(ResultTypeEnum.CellDensity);
                foreach (CellBVR crow in results.Tests[0].Cells.Where(p => p.Cell_number > 0))
                {
                    //marker to parse graph as red thicker
                    bool module = false;
                    // Same module flag rule as in the main loop.
                    if (crow.Cell_number == settings.Module_number)
                    {
                        module = true;
                    }

                    // Cells without a density reading are left out of test_d.
                    if (crow.Cell_density != Settings2.Default.DefaultCellValue)
                    {
                        // Unlike the loop above, the numeric color code itself goes into the color
                        // column rather than a resolved color name.
                        int colorCode = results.Tests[0].getColorCode(settings, ResultTypeEnum.CellDensity, crow.Cell_density, module);

                        string time_str = current_datetimeD.ToString("HH:mm:ss");
                        if (results.Tests[0].Scan_number == "0000")
                        {
                            time_str += "*";
                        }

                        // The density type label is fixed text here, not a resource string.
                        test_d.Rows.Add(crow.Cell_number, results.Tests[0].Ordinal_number, crow.Cell_density, time_str, "Density [g/cm3]", colorCode);
                    }
                }
            }

            // Copies made in the loop all inherited the name "dtBVR_v", so the four out tables are
            // renamed here; the returned table keeps "dtBVR_v".
            test_t.TableName = "dtBVR_t";
            test_at.TableName = "dtBVR_at";
            test_mv.TableName = "dtBVR_mV";
            test_d.TableName = "dtBVR_d";

            return dtReturn;
        }

        /// <summary>
        /// The new dt result bvr 2.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="settings">The settings.</param>
        /// <returns>The <see cref="DataTable"/>.</returns>
        public static DataTable newDtResultBVR2(Results results, TestSettings settings)
        {
            // Long-format table: each reading turns into two rows, time then value, plus a third
            // pass/fail row for cell voltage, all keyed by test and cell. Values are stored as
            // preformatted strings.
            DataTable dtReturn = new DataTable("CellResults");
            // Column order matters because rows below are added positionally: Test, Cell, Type,
            // Column, Value.
            dtReturn.Columns.Add("Test", typeof(int)); // Test Code
            dtReturn.Columns.Add("Cell", typeof(int));//Cell Code
            dtReturn.Columns.Add("Type", typeof(string));
            dtReturn.Columns.Add("Column", typeof(string));
            dtReturn.Columns.Add("Value", typeof(string));

            // The order of this array sets the row order within each cell.
            ResultTypeEnum[] types = { ResultTypeEnum.CellVoltage, ResultTypeEnum.IntercellConnectionVoltage, ResultTypeEnum.CellTemperature, ResultTypeEnum.AmbientTemperature, ResultTypeEnum.CellDensity };


            // No FilterResults call here; every test in results.Tests is included.
            foreach (TestBVR test in results.Tests)
            {
                // Unlike the other builders, there is no Cell_number filter, so cells numbered 0
                // or below are exported too.
                foreach (CellBVR cell in test.Cells)
                {
                    foreach (ResultTypeEnum type in types)
                    {
                        double value = cell.getValue(type);
                        // The escaped colons are literal separators; the time string is built even
                        // for readings that later turn out to be missing.
                        string time = cell.getTimeValue(type).ToString("HH\\:mm\\:ss");

                        // A "0000" scan number appends an asterisk, as in newDtResultBVR_v.
                        if (test.Scan_number == "0000")
                        {
                            time += "*";
                        }

                        // Three decimals by default and two for temperatures, formatted with the
                        // current culture: 2.1234 becomes "2.123", and 25.456 with "0.00" becomes
                        // "25.46".
                        string formatString = "{0:0.000}";
                        string type_string = "";
                        string column_name = "";
                        bool with_status = false;
                        // Sets the group name (Column), unit label (Type), number format and
                        // whether a pass/fail row follows, per result type.
                        switch (type)
                        {
                            case ResultTypeEnum.CellVoltage:
                                column_name = getLocalizableString("CellVoltage");
                                type_string = getLocalizableString("VoltageV");
                                formatString = "{0:0.000}";
                                with_status = true;
                                break;
                            case ResultTypeEnum.IntercellConnectionVoltage:
                                column_name = getLocalizableString("IntercellConnectionVoltage");
                                // The intercell unit label is derived from the voltage label, for
                                // example "Voltage [V]" becomes "Voltage [mV]"; a localized text
                                // without "V]" is used unchanged.
                                type_string = getLocalizableString("VoltageV").Replace("V]", "mV]");
                                formatString = "{0:0.000}";
                                break;
                            case ResultTypeEnum.CellTemperature:
                                column_name = getLocalizableString("CellTemperature");
                                type_string = getLocalizableString("TemperatureC");
                                formatString = "{0:0.00}";
                                break;
                            case ResultTypeEnum.AmbientTemperature:
                                column_name = getLocalizableString("AmbientTemperature");
                                type_string = getLocalizableString("AmbientTemperatureC");
                                formatString = "{0:0.00}";
                                break;
                            case ResultTypeEnum.CellDensity:
                                column_name = getLocalizableString("CellDensity");
                                type_string = getLocalizableString("Densitygcm3");
                                formatString = "{0:0.000}";
                                break;
                            default:
                                break;
                        }


                        // Readings equal to DefaultCellValue produce no rows at all for that type
                        // and cell.
                        if (value != global::CommonLayer.Database.ResultExport.Settings2.Default.DefaultCellValue)
                        {
                            string valueString = String.Format(formatString, value);

                            // The time row comes first and uses the localized "Time" label as its
                            // Type.
                            dtReturn.Rows.Add(test.Ordinal_number, cell.Cell_number, column_name, getLocalizableString("Time"), time);
                            dtReturn.Rows.Add(test.Ordinal_number, cell.Cell_number, column_name, type_string, valueString);

                            // Only cell voltage has with_status set, so only it gets a pass/fail
                            // row.
                            if (with_status)
                            {
                                string status = "";
                                {
                                    // The limits come from settings.Cell_min and
                                    // settings.Cell_max, and equality with either limit is a
                                    // failure: with limits 1.8 and 2.4, a reading of 2.4 gives
                                    // Fail.
                                    if (value <= settings.Cell_min || cell.Cell_voltage >= settings.Cell_max)
                                    {
                                        status = getLocalizableString("Fail");
                                    }
                                    else
                                    {
                                        status = getLocalizableString("Pass");
                                    }
                                }

                                // The status row uses the localized "PassFail" label as its Type,
                                // after the value row.
                                dtReturn.Rows.Add(test.Ordinal_number, cell.Cell_number, column_name, getLocalizableString("PassFail"), status);
                            }
                        }
                    }
                }
            }
            return dtReturn;
        }

        /// <summary>
        /// The new dt limits 2.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="settings_table_info">The settings_table_info.</param>
        /// <param name="alarm">The alarm.</param>
        /// <param name="capacity">The capacity.</param>
        /// <param name="types">The types.</param>
        /// <returns>The <see cref="Tuple{DataTable,DataTable}"/>.</returns>
        public static Tuple<DataTable, DataTable> newDTLimits2(TestSettings settings, TestSettings2 settings_table_info, bool alarm, bool capacity, ResultTypeEnum[] types)
        {
            // First table of the pair: an optional warning-limit row followed by a stop-limit row,
            // all values as strings.
            DataTable dtReturn = new DataTable("dtLimits");
            dtReturn.Columns.Add("Limits", typeof(string));
            dtReturn.Columns.Add("Time", typeof(string));
            dtReturn.Columns.Add("Cell", typeof(string));
            dtReturn.Columns.Add("String", typeof(string));
            dtReturn.Columns.Add("Capacity", typeof(string));

            // The alarm flag alone decides whether the warning row exists; the capacity flag only
            // decides whether the last column is filled or left empty.
            if (alarm == true)
            {
                if (capacity == true)
                {
                    dtReturn.Rows.Add(getLocalizableString("WarningLimit"), settings_table_info.Discharge_warning_time, settings_table_info.Cell_warning_voltage, settings_table_info.String_warning_voltage, settings_table_info.String_warning_capacity);
                }
                else
                {
                    dtReturn.Rows.Add(getLocalizableString("WarningLimit"), settings_table_info.Discharge_warning_time, settings_table_info.Cell_warning_voltage, settings_table_info.String_warning_voltage, "");
                }
            }

            if (capacity == true)
            {
                // The stop row is added in every case, so the table holds one row, or two when
                // alarm is true.
                dtReturn.Rows.Add(getLocalizableString("StopLimit"), settings_table_info.Discharge_end_time, settings_table_info.Cell_end_voltage, settings_table_info.String_end_voltage, settings_table_info.String_end_capacity);
            }
            else
            {
                dtReturn.Rows.Add(getLocalizableString("StopLimit"), settings_table_info.Discharge_end_time, settings_table_info.Cell_end_voltage, settings_table_info.String_end_voltage, "");
            }

            // Second table: one or two rows per requested result type, with columns MIN, MAX and
            // WARN.
            DataTable dtReturn2 = new DataTable("dtLimits3");
            dtReturn2.Columns.Add("Limits", typeof(string));
            dtReturn2.Columns.Add("MIN", typeof(string));
            dtReturn2.Columns.Add("MAX", typeof(string));
            dtReturn2.Columns.Add("WARN", typeof(string));

            // Adding rows for each selected type
            foreach (var type in types)
            {
                string typeName;
                string mergedTypeName;
                string[] settings_volt;
                string[] settings_temp;
                string[] settings_atemp;
                string[] settings_intvoltage;

                // Types other than the four handled cases add nothing.
                switch (type)
                {
                    case ResultTypeEnum.CellVoltage:
                        typeName = getLocalizableString("CellVoltage");
                        mergedTypeName = typeName;
                        // When Module_number equals Cell_number the interface values are shown as
                        // they are. Otherwise group labels are used, and each value is merged with
                        // the cell-level setting as "cell (interface)".
                        if (settings.Module_number == settings.Cell_number)
                        {
                            // The string array is mapped by index: [0] goes to MIN, [2] to MAX and
                            // [1] to WARN; the other cases below use the same mapping.
                            settings_volt = settings._interfaceSettings.getStringValues(InterfaceSettingsType.voltage);
                            dtReturn2.Rows.Add(typeName + " [V]", settings_volt[0], settings_volt[2], settings_volt[1]);

                            // Last cell string enviroment
                            if (settings._interfaceSettings.Min_voltage == settings._interfaceSettings.Min_voltageLast)
                            {
                                // When the last-cell minimum equals the normal minimum, no
                                // separate last-cell row is added; continue moves straight to the
                                // next type.
                                continue;
                            }

                            // In this branch mergedTypeName equals typeName, so the last-cell row
                            // carries the same label as the row above it.
                            string[] settings_volt_last = settings._interfaceSettings.getStringValues(InterfaceSettingsType.voltage_last);
                            dtReturn2.Rows.Add(mergedTypeName + " [V]", settings_volt_last[0], settings_volt_last[2], settings_volt_last[1]);
                        }
                        else
                        {
                            // Group variant: the first row is labelled as the cell group and the
                            // second as the last group.
                            typeName = getLocalizableString("CellVoltageGroup");
                            mergedTypeName = getLocalizableString("CellVoltageGroupLast");

                            settings_volt = settings._interfaceSettings.getStringValues(InterfaceSettingsType.voltage);
                            // Example: Cell_min 1.8 with interface string "1.75" gives the MIN
                            // cell "1.8 (1.75)".
                            dtReturn2.Rows.Add(typeName + " [V]", mergeValues(settings.Cell_min, settings_volt[0]), mergeValues(settings.Cell_max, settings_volt[2]), mergeValues(settings.Cell_warn, settings_volt[1]));

                            // Last cell string enviroment
                            if (settings._interfaceSettings.Min_voltage == settings._interfaceSettings.Min_voltageLast)
                            {
                                continue;
                            }

                            string[] settings_volt_last = settings._interfaceSettings.getStringValues(InterfaceSettingsType.voltage_last);
                            // The last-cell row merges the same cell-level settings with the
                            // voltage_last interface values.
                            dtReturn2.Rows.Add(mergedTypeName + " [V]", mergeValues(settings.Cell_min, settings_volt_last[0]), mergeValues(settings.Cell_max, settings_volt_last[2]), mergeValues(settings.Cell_warn, settings_volt_last[1]));
                        }
                        break;

                    case ResultTypeEnum.CellTemperature:
                        // Temperature, ambient and intercell rows use plain interface strings
                        // without merging.
                        settings_temp = settings._interfaceSettings.getStringValues(InterfaceSettingsType.cell_temperature);
                        dtReturn2.Rows.Add(getLocalizableString("CellTemperature") + " [°C]", settings_temp[0], settings_temp[2], settings_temp[1]);
                        break;

                    case ResultTypeEnum.AmbientTemperature:
                        settings_atemp = settings._interfaceSettings.getStringValues(InterfaceSettingsType.ambient_temperature);
                        dtReturn2.Rows.Add(getLocalizableString("AmbientTemperature") + " [°C]", settings_atemp[0], settings_atemp[2], settings_atemp[1]);
                        break;

                    case ResultTypeEnum.IntercellConnectionVoltage:
                        settings_intvoltage = settings._interfaceSettings.getStringValues(InterfaceSettingsType.intercell_voltage);
                        dtReturn2.Rows.Add(getLocalizableString("IntercellConnectionVoltage") + " [mV]", settings_intvoltage[0], settings_intvoltage[2], settings_intvoltage[1]);
                        break;

                    default:
                        // Unhandled types are skipped; continue and break behave the same here
                        // because nothing follows the switch inside the loop.
                        continue;
                }
            }

            // The Tuple returns the limit rows first and the per-type table second.
            return new Tuple<DataTable, DataTable>(dtReturn, dtReturn2);
        }

        /// <summary>
        /// The merge values.
        /// </summary>
        /// <param name="s1">The s1.</param>
        /// <param name="s2">The s2.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private static string mergeValues(object s1, string s2)
        {
            // s1 is converted through string concatenation, so a null s1 becomes an empty prefix:
            // mergeValues(null, "2") returns " (2)".
            return s1 + " (" + s2 + ")";
        }

        /// <summary>
        /// The new dt limits 2.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="settings_table_info">The settings_table_info.</param>
        /// <param name="capacity">The capacity.</param>
        /// <returns>The <see cref="DataTable"/>.</returns>
        public static DataTable newDTLimits2(TestSettings settings, TestSettings2 settings_table_info, bool capacity)
        {
            // Same limit table as the first part of the other overload, but the warning row
            // depends on settings.Warning_limits instead of an alarm argument, and no per-type
            // table is built.
            DataTable dtReturn = new DataTable("dtLimits");
            dtReturn.Columns.Add("Limits", typeof(string));
            dtReturn.Columns.Add("Time", typeof(string));
            dtReturn.Columns.Add("Cell", typeof(string));
            dtReturn.Columns.Add("String", typeof(string));
            dtReturn.Columns.Add("Capacity", typeof(string));

            // Produces one or two rows depending on the warning flag; the stop row is always
            // present.
            if (settings.Warning_limits == true)
            {
                if (capacity == true)
                {
                    dtReturn.Rows.Add(getLocalizableString("WarningLimit"), settings_table_info.Discharge_warning_time, settings_table_info.Cell_warning_voltage, settings_table_info.String_warning_voltage, settings_table_info.String_warning_capacity);
                }
                else
                {
                    dtReturn.Rows.Add(getLocalizableString("WarningLimit"), settings_table_info.Discharge_warning_time, settings_table_info.Cell_warning_voltage, settings_table_info.String_warning_voltage, "");
                }
            }

            if (capacity == true)
            {
                dtReturn.Rows.Add(getLocalizableString("StopLimit"), settings_table_info.Discharge_end_time, settings_table_info.Cell_end_voltage, settings_table_info.String_end_voltage, settings_table_info.String_end_capacity);
            }
            else
            {
                dtReturn.Rows.Add(getLocalizableString("StopLimit"), settings_table_info.Discharge_end_time, settings_table_info.Cell_end_voltage, settings_table_info.String_end_voltage, "");
            }

            return dtReturn;
        }

        /// <summary>
        /// The new general data.
        /// </summary>
        /// <param name="_settings">The _settings.</param>
        /// <param name="ti">The ti.</param>
        /// <param name="ts">The ts.</param>
        /// <returns>The <see cref="Tuple{DataTable,DataTable,DataTable,DataTable}"/>.</returns>
        public static Tuple<DataTable, DataTable, DataTable, DataTable> newGeneralData(TestSettings _settings, TestInfo ti, TestSettings2 ts)
        {
            //table with data
            DataTable dataTable = new DataTable("GeneralData");
            // One data row plus a parallel label row in a clone of this schema; a reader pairs
            // them by column position.
            dataTable.Columns.Add("StationName", typeof(string));
            dataTable.Columns.Add("Location", typeof(string));
            dataTable.Columns.Add("DateTime", typeof(string));
            dataTable.Columns.Add("AmbientTemp", typeof(string));
            dataTable.Columns.Add("Humidity", typeof(string));
            dataTable.Columns.Add("Supervisor", typeof(string));
            dataTable.Columns.Add("Manufacturer", typeof(string));
            dataTable.Columns.Add("ModelSN", typeof(string));
            dataTable.Columns.Add("Note", typeof(string));
            dataTable.Columns.Add("BatteryName", typeof(string));
            dataTable.Columns.Add("BatteryCode", typeof(string));
            dataTable.Columns.Add("NumberCells", typeof(string));
            dataTable.Columns.Add("CellVoltage", typeof(string));
            dataTable.Columns.Add("CommissionDate", typeof(string));
            dataTable.Columns.Add("CapacityRating", typeof(string));

            //table with header field
            DataTable dataTableField = dataTable.Clone();
            dataTableField.TableName = "GeneralDataField";

            //data
            object model_sn = ti.Model + " " + ti.Battery_serial_number;

            // Two layouts: values and labels are added by position, so each label row lists its
            // labels in the same order as its data row, and column names do not necessarily
            // describe the content.
            if (_settings.blu_downloaded_file == true && _settings.Auto_limits == false)
            {
                // In this layout the commissioning date and nominal capacity sit in positions 12
                // and 13, and the last two positions stay empty. No "-" substitution is applied.
                dataTable.Rows.Add(ti.Station_name, ti.Location, ti.Date_and_time, ti.Ambient_temp, ti.Humidity, ti.Supervisor_name, ti.Manufacturer, model_sn, ti.Note, ti.Battery_name, ti.Battery_code, ti.Commisioning_date, ti.Nominal_cell_capacity, "", "");
                dataTableField.Rows.Add(getLocalizableReportString("StationName"), getLocalizableReportString("Location"), getLocalizableReportString("DateAndTime"), getLocalizableReportString("AmbientTemperature"), ReportResource.ResourceManager.GetString("Humidity"), getLocalizableReportString("SupervisorName"), getLocalizableReportString("ManufacturingDate"), getLocalizableReportString("ModelSN"), getLocalizableReportString("Note"), getLocalizableReportString("BatteryName"), getLocalizableReportString("BatteryCode"), getLocalizableReportString("CommisioningDate"), getLocalizableReportString("CapacityRatingAh"), getLocalizableReportString("NumberOfCells"), getLocalizableReportString("CellVoltage"));
            }
            else
            {
                // In this layout the number of cells and cell voltage come from the TestSettings2
                // argument instead of TestInfo.
                dataTable.Rows.Add(ti.Station_name, ti.Location, ti.Date_and_time, ti.Ambient_temp, ti.Humidity, ti.Supervisor_name, ti.Manufacturer, model_sn, ti.Note, ti.Battery_name, ti.Battery_code, ti.Commisioning_date, ts.Number_of_cells, ts.Cell_voltage, ti.Nominal_cell_capacity);
                dataTableField.Rows.Add(getLocalizableReportString("StationName"), getLocalizableReportString("Location"), getLocalizableReportString("DateAndTime"), getLocalizableReportString("AmbientTemperature"), getLocalizableReportString("Humidity"), getLocalizableReportString("SupervisorName"), getLocalizableReportString("ManufacturingDate"), getLocalizableReportString("ModelSN"), getLocalizableReportString("Note"), getLocalizableReportString("BatteryName"), getLocalizableReportString("BatteryCode"), getLocalizableReportString("CommisioningDate"), getLocalizableReportString("NumberOfCells"), getLocalizableReportString("CellVoltage"), getLocalizableReportString("CapacityRatingAh"));

                // Any value that prints as "" or " " becomes "-" in the single data row, for
                // example an empty Note shows as "-".
                foreach (DataColumn dc in dataTable.Columns)
                {
                    if (dataTable.Rows[0][dc].ToString() == "" || dataTable.Rows[0][dc].ToString() == " ")
                    {
                        dataTable.Rows[0][dc] = "-";
                    }
                }
            }

            //table with headers
            DataTable dataTable2 = new DataTable("HeaderInfo");
            dataTable2.Columns.Add("CompanyName", typeof(string));
            dataTable2.Columns.Add("Address", typeof(string));
            dataTable2.Columns.Add("Contact", typeof(string));
            dataTable2.Columns.Add("Comments", typeof(string));
            dataTable2.Columns.Add("Alerts", typeof(string));

            //field header
            DataTable headerTableField = dataTable2.Copy();
            headerTableField.TableName = "HeaderInfoField";

            //data
            string phone_email = "";
            // When Telephone_number is null the contact stays empty and the e-mail is not added
            // either.
            if (ti.Telephone_number != null)
            {
                //adjust telephone number separatots to get line break as \r\n
                if (ti.Telephone_number.Contains("\r\n"))
                {
                    // Line breaks are rewritten in ti.Telephone_number itself, so the caller's
                    // TestInfo is changed. Each CRLF first becomes "?" so that runs of breaks can
                    // be found.
                    ti.Telephone_number = ti.Telephone_number.Replace("\r\n", "?");
                    string str = "";

                    if (ti.Telephone_number.Contains("??"))
                    {
                        // For a blank line, "a\r\n\r\nb" becomes "a??b"; the span from the first
                        // to the last "?" is "??" and is replaced by a single CRLF, giving
                        // "a\r\nb".
                        str = ti.Telephone_number.Substring(ti.Telephone_number.IndexOf("?"), ti.Telephone_number.LastIndexOf("?") - ti.Telephone_number.IndexOf("?") + 1);
                        ti.Telephone_number = ti.Telephone_number.Replace(str, "\r\n");
                    }
                    else
                    {
                        // With single breaks only, each "?" is turned back into a CRLF by the
                        // replace below, so "a\r\nb" round-trips unchanged.
                        str = "?";
                    }

                    ti.Telephone_number = ti.Telephone_number.Replace(str, "\r\n");

                    if (ti.Telephone_number != null && ti.Telephone_number != "")
                    {
                        phone_email = ti.Telephone_number;
                    }

                    // A non-empty e-mail is appended on its own line after the telephone text.
                    if (ti.E_mail != null && ti.E_mail != "")
                    {
                        phone_email = phone_email + "\r\n" + ti.E_mail;
                    }
                }
                else
                {
                    phone_email = ti.Telephone_number;

                    if (ti.E_mail != null && ti.E_mail != "")
                    {
                        phone_email = phone_email + "\r\n" + ti.E_mail;
                    }
                }
            }

            // A non-empty last message overwrites ti.Report_headers.alerts on the caller's object,
            // prefixing it with the localized "Alerts" label.
            if (ti.SBC_last_message != "")
            {
                ti.Report_headers.alerts = getLocalizableReportString("Alerts") + "\r\n" + ti.SBC_last_message;
            }

            dataTable2.Rows.Add(ti.Company_name, ti.Address, phone_email, ti.Report_headers.comments, ti.Report_headers.alerts);
            headerTableField.Rows.Add(getLocalizableReportString("CompanyName"), getLocalizableReportString("Address"), getLocalizableReportString("Contact"), getLocalizableReportString("ReportComments"), getLocalizableReportString("Alerts"));
            // Tuple order: general data, its labels, header data, header labels.
            return new Tuple<DataTable, DataTable, DataTable, DataTable>(dataTable, dataTableField, dataTable2, headerTableField);
        }

        /// <summary>
        /// The new settings data.
        /// </summary>
        /// <param name="ts">The ts.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="settingsDataField">The settingsDataField.</param>
        /// <returns>The <see cref="DataTable"/>.</returns>
        public static DataTable newSettingsData(TestSettings2 ts, TestSettings settings, out DataTable settingsDataField)
        {
            // One data row of test settings, with its label row returned through
            // settingsDataField; several ts fields are rewritten on the caller's object along the
            // way.
            DataTable dtendTestSettings = new DataTable("SettingsData");
            dtendTestSettings.Columns.Add("TestMode", typeof(string));
            dtendTestSettings.Columns.Add("DischargeMode", typeof(string));
            dtendTestSettings.Columns.Add("TestValue", typeof(string));
            dtendTestSettings.Columns.Add("NumberBLUdevices", typeof(string));
            dtendTestSettings.Columns.Add("CellMeasurementMode", typeof(string));

            settingsDataField = dtendTestSettings.Clone();
            settingsDataField.TableName = "SettingsDataField";

            // Discharge mode logic
            string discharge_mode = "";
            string test_current = "";
            // Profile mode shows the literal "Profile" as the test value and leaves ts.Test_value
            // untouched.
            if (settings.Profile_mode)
            {
                test_current = "Profile";
            }
            else
            {
                double tmpVaue = 0;
                if (ts.Test_value != null)
                {
                    // Accepts a comma or a dot as decimal separator, parses with the invariant
                    // culture and writes the number back with current-culture ToString: "12,5"
                    // becomes 12.5, shown as "12.5" or "12,5" depending on culture. Unparseable
                    // text is kept as it is.
                    if (double.TryParse(ts.Test_value.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out tmpVaue))
                    {
                        ts.Test_value = tmpVaue.ToString();
                    }

                    test_current = ts.Test_value;
                }
                else
                {
                    test_current = "";
                }
            }


            // Number of device logic
            if (settings.BLU_detected || settings.blu_downloaded_file)
            {
                // The device count defaults to "1" only when a BLU flag is set, no count is stored
                // and parallel mode is off.
                if (ts.Number_of_devices == null)
                {
                    if (settings.Parallel_mode == false)
                    {
                        ts.Number_of_devices = ("1");
                    }
                }
            }

            // Discharge_type chooses the label for the test value column of the label row. Type 0
            // also overwrites the value, test mode, discharge mode and device count with "-",
            // including the fields in ts. Values outside 0 to 3 leave the label empty.
            switch (settings.Discharge_type)
            {
                case 0:
                    discharge_mode = getLocalizableString("TestCurrentA");
                    test_current = "-";
                    ts.Test_mode = "-";
                    ts.Discharge_mode = "-";
                    ts.Number_of_devices = "-";
                    break;
                case 1:
                    discharge_mode = getLocalizableString("TestCurrentA");
                    break;
                case 2:
                    discharge_mode = getLocalizableString("TestPowerkW");
                    break;
                case 3:
                    discharge_mode = getLocalizableString("TestResistanceOhm");
                    break;
                default:
                    break;
            }

            string cvmode = "";
            // A null monitoring mode becomes an empty string so the Contains check below cannot
            // throw.
            if (ts.Cell_voltage_monitoring_mode != null)
            {
                cvmode = ts.Cell_voltage_monitoring_mode;
            }

            if (cvmode.Contains("BVS"))
            {
                // For a mode containing "BVS", the Modules resource text has its _XXX_ placeholder
                // replaced by Module_number and is appended in parentheses.
                cvmode = cvmode + "(" + StringResources.Modules.Replace(StringResources._XXX_, (settings.Module_number).ToString()) + ")";
            }

            // getLocalizableDischargeString returns "" for unrecognised modes, including the "-"
            // set for discharge type 0.
            dtendTestSettings.Rows.Add(ts.Test_mode, getLocalizableDischargeString(ts.Discharge_mode), test_current, ts.Number_of_devices, cvmode);
            // The third label is the discharge_mode chosen above, so the value column header
            // follows the discharge type.
            settingsDataField.Rows.Add(getLocalizableReportString("TestMode"), getLocalizableReportString("DischargeMode"), discharge_mode, getLocalizableReportString("NumberofBLUdevices"), getLocalizableReportString("CellMeasurementMode"));
            return dtendTestSettings;
        }

        /// <summary>
        /// The new report header table.
        /// </summary>
        /// <param name="_settings">The _settings.</param>
        /// <returns>The <see cref="DataTable"/>.</returns>
        public static DataTable newReportHeaderTable(TestSettings _settings)
        {
            // A single row of localized report headings, one per named column; the report reads
            // them by column name.
            DataTable reportTable = new DataTable("ReportHeaders");

            reportTable.Columns.Add("TestPlanReport", typeof(string));
            reportTable.Columns.Add("BatteryData", typeof(string));
            reportTable.Columns.Add("Note", typeof(string));
            reportTable.Columns.Add("TestDeviceSettings", typeof(string));
            reportTable.Columns.Add("CellMeasurement", typeof(string));
            reportTable.Columns.Add("Min", typeof(string));
            reportTable.Columns.Add("Max", typeof(string));
            reportTable.Columns.Add("PageNM", typeof(string));
            reportTable.Columns.Add("CellMeasurementsValues", typeof(string));
            reportTable.Columns.Add("CellVoltages", typeof(string));
            reportTable.Columns.Add("Voltage", typeof(string));
            reportTable.Columns.Add("CellTemperatures", typeof(string));
            reportTable.Columns.Add("Temperature", typeof(string));
            reportTable.Columns.Add("CellATemperatures", typeof(string));
            reportTable.Columns.Add("ATemperature", typeof(string));
            reportTable.Columns.Add("CellDensities", typeof(string));
            reportTable.Columns.Add("Density", typeof(string));
            reportTable.Columns.Add("DischargeLimits", typeof(string));
            reportTable.Columns.Add("IntercellVoltages", typeof(string));
            reportTable.Columns.Add("IntercellVoltage", typeof(string));
            reportTable.Columns.Add("Time", typeof(string));
            reportTable.Columns.Add("String", typeof(string));
            reportTable.Columns.Add("Capacity", typeof(string));
            reportTable.Columns.Add("Cell", typeof(string));
            reportTable.Columns.Add("VoltageV", typeof(string));
            reportTable.Columns.Add("TestReport", typeof(string));
            reportTable.Columns.Add("TestResults", typeof(string));
            reportTable.Columns.Add("DischargeMode", typeof(string));
            reportTable.Columns.Add("DischargeGraph", typeof(string));
            reportTable.Columns.Add("Warning", typeof(string));
            reportTable.Columns.Add("LoadProfileConfiguration", typeof(string));
            reportTable.Columns.Add("MonitoringStatuses", typeof(string));
            reportTable.Columns.Add("Pass", typeof(string));
            reportTable.Columns.Add("Fail", typeof(string));
            reportTable.Columns.Add("CellHeader", typeof(string));

            // An empty row is added first so the assignments below can fill Rows[0] by name.
            reportTable.Rows.Add();
            reportTable.Rows[0]["TestPlanReport"] = getLocalizableReportString("TestPlanReport");
            reportTable.Rows[0]["TestReport"] = getLocalizableReportString("TestReport");
            reportTable.Rows[0]["BatteryData"] = getLocalizableReportString("BatteryData");
            reportTable.Rows[0]["Note"] = getLocalizableReportString("Note");
            reportTable.Rows[0]["TestDeviceSettings"] = getLocalizableReportString("TestDeviceSettings");
            reportTable.Rows[0]["CellMeasurement"] = getLocalizableReportString("CellMeasurement");
            reportTable.Rows[0]["Min"] = getLocalizableString("Min");
            reportTable.Rows[0]["Max"] = getLocalizableString("Max");
            reportTable.Rows[0]["PageNM"] = getLocalizableReportString("PageNM");
            reportTable.Rows[0]["CellMeasurementsValues"] = getLocalizableReportString("CellMeasurementValues");
            reportTable.Rows[0]["CellVoltages"] = getLocalizableString("CellVoltagesV");
            reportTable.Rows[0]["Voltage"] = getLocalizableString("VoltageV");
            reportTable.Rows[0]["CellTemperatures"] = getLocalizableString("CellTemperaturesC");
            reportTable.Rows[0]["Temperature"] = getLocalizableString("TemperatureC");
            reportTable.Rows[0]["CellATemperatures"] = getLocalizableString("AmbientTemperatureC");
            reportTable.Rows[0]["ATemperature"] = getLocalizableString("AmbientTemperatureC");
            reportTable.Rows[0]["CellDensities"] = getLocalizableString("CellDensitiesGCM");
            reportTable.Rows[0]["Density"] = getLocalizableString("Density");
            reportTable.Rows[0]["DischargeLimits"] = getLocalizableReportString("DischargeLimits");
            reportTable.Rows[0]["IntercellVoltages"] = getLocalizableString("InterVoltagemV");
            reportTable.Rows[0]["IntercellVoltage"] = getLocalizableString("CellInterVoltagemV");
            reportTable.Rows[0]["Time"] = getLocalizableReportString("Time");
            reportTable.Rows[0]["String"] = getLocalizableReportString("String");
            reportTable.Rows[0]["Capacity"] = getLocalizableReportString("Capacity");
            // Same single-cell versus group rule as newDTLimits2: equal module and cell numbers
            // give "Cell", otherwise "CellGroup".
            if (_settings.Module_number == _settings.Cell_number)
            {
                reportTable.Rows[0]["Cell"] = getLocalizableString("Cell");
            }
            else
            {
                reportTable.Rows[0]["Cell"] = getLocalizableString("CellGroup");
            }
            // ToUpper uses the current culture, so casing follows the thread's culture rules.
            reportTable.Rows[0]["VoltageV"] = getLocalizableString("VoltageV").ToUpper();
            reportTable.Rows[0]["TestResults"] = getLocalizableReportString("TestResults");
            reportTable.Rows[0]["DischargeMode"] = getLocalizableReportString("DischargeMode");
            reportTable.Rows[0]["DischargeGraph"] = getLocalizableReportString("DischargeGraph").ToUpper();
            reportTable.Rows[0]["Warning"] = getLocalizableString("Warning");
            reportTable.Rows[0]["LoadProfileConfiguration"] = getLocalizableReportString("LoadProfileConfiguration").ToUpper();
            reportTable.Rows[0]["MonitoringStatuses"] = getLocalizableReportString("MonitoringStatuses").ToUpper();
            reportTable.Rows[0]["Pass"] = getLocalizableString("Pass");
            reportTable.Rows[0]["Fail"] = getLocalizableString("Fail");
            reportTable.Rows[0]["CellHeader"] = getLocalizableString("Cell").ToUpper();

            return reportTable;
        }

        /// <summary>
        /// The new blu header result table.
        /// </summary>
        /// <returns>The <see cref="DataTable"/>.</returns>
        public static DataTable newBLUHeaderResultTable()
        {
            // Fixed English column names with one row of localized labels in the same order.
            DataTable dtHeader = new DataTable("dtResultsHeader");

            dtHeader.Columns.Add("Sample", typeof(string));
            dtHeader.Columns.Add("Time", typeof(string));
            dtHeader.Columns.Add("Voltage [V]", typeof(string));
            dtHeader.Columns.Add("Test current [A]", typeof(string));
            dtHeader.Columns.Add("Capacity", typeof(string));
            dtHeader.Columns.Add("Power", typeof(string));
            dtHeader.Columns.Add("Test resistance [Ohm]", typeof(string));
            dtHeader.Rows.Add(getLocalizableString("SampleNo"), getLocalizableString("Time"), getLocalizableString("VoltageV"), getLocalizableString("TestCurrentA"), getLocalizableString("TestCapacityAh"), getLocalizableString("TestPowerkW"), getLocalizableString("TestResistanceOhm"));
            return dtHeader;
        }

        /// <summary>
        /// The get index from column.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="name">The name.</param>
        /// <param name="column">The column.</param>
        /// <returns>The <see cref="int?"/>.</returns>
        public static int? getIndexFromColumn(DataTable dt, string name, string column)
        {
            // The column is projected into its own table and read as strings, and the zero-based
            // index of the first row equal to name is returned in table order. No match returns -1
            // rather than null, and a non-string column makes Field<string> throw
            // InvalidCastException.
            var i = new DataView(dt)
                    .ToTable(false, column)
                    .AsEnumerable()
                    .Select(row => row.Field<string>(column))
                    .ToList()
                    .FindIndex(col => col == name);
            return i;
        }

        /// <summary>
        /// The new dt profile.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns>The <see cref="DataTable"/>.</returns>
        public static DataTable newDTProfile(List<string[]> list)
        {
            // Rows are numbered from 1 in list order; each array must have at least four elements,
            // and any extras are ignored.
            DataTable dt = new DataTable("dtProfile");
            dt.Columns.Add("Sample No (ID)", typeof(string));
            dt.Columns.Add("Time t1", typeof(string));
            dt.Columns.Add("Time t2", typeof(string));
            dt.Columns.Add("Value (t1)", typeof(string));
            dt.Columns.Add("Value (t2)", typeof(string));

            int i = 0;
            foreach (string[] sa in list)
            {
                i++;
                // Elements 0 to 3 map in order to t1, t2 and the two values, all kept as the
                // original strings.
                dt.Rows.Add(i.ToString(), sa[0], sa[1], sa[2], sa[3]);
            }

            return dt;
        }

        /// <summary>
        /// The new dt profile time.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="_ts">The _ts.</param>
        /// <returns>The <see cref="Tuple{DataTable,DataTable}"/>.</returns>
        public static Tuple<DataTable, DataTable> newDTProfileTime(List<string[]> list, TestSettings _ts)
        {
            DataTable dt = new DataTable("dtProfile");
            dt.Columns.Add("Sample No (ID)", typeof(string));
            dt.Columns.Add("Time t1", typeof(string));
            dt.Columns.Add("Time t2", typeof(string));
            dt.Columns.Add("Value (t1)", typeof(string));
            dt.Columns.Add("Value (t2)", typeof(string));
            // Empty copy used as the header table; it receives only the single label row.
            DataTable dt2 = dt.Copy();
            dt2.TableName = "dtProfileHeader";

            int i = 0;
            foreach (string[] sa in list)
            {
                i++;
                // sa[0] and sa[1] are whole seconds: "3725" gives 01:02:05. Because "hh" is the
                // hours component, 90000 seconds (one day and one hour) prints as 01:00:00.
                // Non-numeric text makes Convert.ToInt32 throw.
                TimeSpan t1 = new TimeSpan(0, 0, Convert.ToInt32(sa[0]));
                TimeSpan t2 = new TimeSpan(0, 0, Convert.ToInt32(sa[1]));

                dt.Rows.Add(i.ToString(), t1.ToString("hh\\:mm\\:ss"), t2.ToString("hh\\:mm\\:ss"), sa[2], sa[3]);
            }

            string s1 = getLocalizableReportString("StartValue");
            string s2 = getLocalizableReportString("EndValue");
            // The unit suffix follows Discharge_type, for example type 2 gives "[kW]" on both
            // value labels; other types leave the labels without a unit.
            switch (_ts.Discharge_type)
            {
                case 3:
                    s1 += " [Ω]";
                    s2 += " [Ω]";
                    break;
                case 1:
                    s1 += " [A]";
                    s2 += " [A]";
                    break;
                case 2:
                    s1 += " [kW]";
                    s2 += " [kW]";
                    break;
                default:
                    break;
            }

            dt2.Rows.Add(getLocalizableReportString("ProfileNo"), getLocalizableReportString("StartTime"), getLocalizableReportString("EndTime"), s1, s2);

            return new Tuple<DataTable, DataTable>(dt, dt2);
        }

        /// <summary>
        /// The create image table.
        /// </summary>
        /// <param name="profile_graph">The profile_graph.</param>
        /// <param name="blu_voltage">The blu_voltage.</param>
        /// <param name="blu_legend">The blu_legend.</param>
        /// <returns>The <see cref="DataTable"/>.</returns>
        public static DataTable createImageTable(byte[] profile_graph, byte[] blu_voltage, byte[] blu_legend)
        {
            // Nine image slots, but only image1, image2 and image9 are filled; the rest are null
            // in the row.
            DataTable dt = new DataTable("images");

            dt.Columns.Add("image1", typeof(byte[]));//profile
            dt.Columns.Add("image2", typeof(byte[]));//blu voltage
            dt.Columns.Add("image3", typeof(byte[]));//blu temperature
            dt.Columns.Add("image4", typeof(byte[]));//blu ambient temperature
            dt.Columns.Add("image5", typeof(byte[]));//blu density
            dt.Columns.Add("image6", typeof(byte[]));//bvm cell voltage
            dt.Columns.Add("image7", typeof(byte[]));//bvm cell intercell voltage
            dt.Columns.Add("image8", typeof(byte[]));//bvm cell temperature
            dt.Columns.Add("image9", typeof(byte[]));//blu + bvm legend

            dt.Rows.Add(profile_graph, blu_voltage, null, null, null, null, null, null, blu_legend);
            return dt;
        }

        /// <summary>
        /// The to data table.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <typeparam name="T">generic</typeparam>
        /// <returns>The <see cref="DataTable"/>.</returns>
        public static DataTable ToDataTable<T>(T entity) where T : class
        {
            // One row per public property of T, with the display name in the first column and the
            // value in the second.
            PropertyInfo[] propertyInfos = typeof(T).GetProperties();

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Name");
            dataTable.Columns.Add("Value");
            foreach (PropertyInfo property in propertyInfos)
            {
                // Single() requires exactly one DisplayNameAttribute per property, otherwise it
                // throws InvalidOperationException.
                String displayName = property.GetCustomAttributes(typeof(DisplayNameAttribute), true).Cast<DisplayNameAttribute>().Single().DisplayName;
                dataTable.Rows.Add(displayName, property.GetValue(entity, null));
            }
            return dataTable;
        }

        /// <summary>
        /// The map class to class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <typeparam name="T">generic</typeparam>
        /// <returns>The <see cref="T"/>.</returns>
        public static T MapClassToClass<T>(T entity) where T : new()
        {
            // Shallow copy by reflection: properties of the entity's runtime type are looked up by
            // name and set on the new T. Properties are handled alphabetically by name.
            T newClass = new T();
            foreach (var prop in entity.GetType().GetProperties().OrderBy(p => p.Name))
            {
                // Null values are skipped, so the new object keeps its constructor defaults for
                // them.
                if (entity.GetType().GetProperty(prop.Name).GetValue(entity, null) != null)
                {
                    // Each copied property must be writable on T, since SetValue throws for a
                    // read-only property.
                    newClass.GetType().GetProperty(prop.Name).SetValue(newClass, entity.GetType().GetProperty(prop.Name).GetValue(entity, null), null);
                }
            }

            return newClass;
        }

        /// <summary>
        /// The create class description create class from table.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <typeparam name="T">generic</typeparam>
        /// <returns>The <see cref="T"/>.</returns>
        public static T CreateClassFromTable<T>(DataTable dt) where T : new()
        {
            // Reverse of ToDataTable: each row holds a display name in column 0 and a value in
            // column 1, and the value is assigned to the property carrying that DisplayName.
            T entity = new T();
            foreach (DataRow dr in dt.Rows)
            {
                // Rows whose value is DBNull are skipped and leave the property at its default.
                if (dr[1] != System.DBNull.Value)
                {
                    // Two substrings of the label are rewritten in the caller's table before
                    // matching, so the input DataTable is changed.
                    dr[0] = (dr[0].ToString().Replace("ALARM", "WARNING").Replace("DV-Win", "DV-B Win"));
                    string displayName = entity.GetType().GetProperties()[0].GetCustomAttributes(typeof(DisplayNameAttribute), true).Cast<DisplayNameAttribute>().Single().DisplayName;
                    // Every property of T needs exactly one DisplayNameAttribute, because Single()
                    // is evaluated for each property during the search.
                    var PropertyInfo = entity.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(DisplayNameAttribute), true).Cast<DisplayNameAttribute>().Single().DisplayName.Equals(dr[0]));

                    // A label with no matching property makes ElementAt(0) throw; the cell value
                    // is assigned unconverted, so its type must fit the property.
                    entity.GetType().GetProperty(PropertyInfo.ElementAt(0).Name).SetValue(entity, dr[1], null);
                }
            }

            return entity;
        }

        /// <summary>
        /// The from table to list.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns>The <see cref="List{String]}"/>.</returns>
        public static List<string[]> fromTableToList(DataTable dt)
        {
            // A null table yields an empty list; each row must have at least four columns.
            List<string[]> list_return = new List<string[]>();

            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Cells are turned into strings, so DBNull becomes ""; the four-element arrays
                    // have the shape newDTProfile and newDTProfileTime read.
                    list_return.Add(new string[] { dr[0].ToString(), dr[1].ToString(), dr[2].ToString(), dr[3].ToString() });
                }
            }

            return list_return;
        }

        /// <summary>
        /// The split.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="size">The size.</param>
        /// <typeparam name="T">generic</typeparam>
        /// <returns>The <see cref="IEnumerable{T[]}"/>.</returns>
        public static IEnumerable<T[]> Split<T>(this T[] array, int size)
        {
            // Chunks are taken from the front and the last one may be shorter: length 10 with size
            // 4 loops while i < 2.5 and yields [0..3], [4..7], [8,9]. Size must be positive.
            for (var i = 0; i < (float)array.Length / size; i++)
            {
                // Evaluation is deferred: chunks are produced only as the caller enumerates, and
                // each one restarts Skip from the beginning of the array.
                yield return array.Skip(i * size).Take(size).ToArray();
            }
        }

        /// <summary>
        /// The split reverse.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="size">The size.</param>
        /// <typeparam name="T">generic</typeparam>
        /// <returns>The <see cref="IEnumerable{T[]}"/>.</returns>
        public static IEnumerable<T[]> SplitReverse<T>(this T[] array, int size)
        {
            // The short remainder chunk is the array's head and is yielded last, so full chunks
            // come first.
            var outliers = array.Length % size;
            if (outliers == 0)
            {
                outliers = size;
            }

            // Example: length 10 with size 4 gives outliers 2 and loops while i < 1.5, yielding
            // [2..5] and [6..9]. Length 8 with size 4 gives outliers 4 and yields only [4..7]
            // here.
            for (var i = 0; i < (float)array.Length / size - 1; i++)
            {
                yield return array.Skip((i * size) + outliers).Take(size).ToArray();
            }

            // The head chunk comes last: [0,1] for length 10, or [0..3] for length 8. An empty
            // array still yields one empty chunk, since outliers becomes size and the loop does
            // not run.
            yield return array.Take(outliers).ToArray();
        }

        /// <summary>
        /// The split by delimeter.
        /// </summary>
        /// <param name="splitByte1">The splitByte1.</param>
        /// <param name="splitByte2">The splitByte2.</param>
        /// <param name="buffer">The buffer.</param>
        /// <returns>The <see cref="IEnumerable{byte[]}"/>.</returns>
        public static IEnumerable<byte[]> SplitByDelimeter(byte splitByte1, byte splitByte2, byte[] buffer)
        {
            // Splits on a two-byte sequence, splitByte1 followed by splitByte2; the delimiter is
            // removed, while a splitByte1 not followed by splitByte2 stays in the data.
            var list = new List<byte>();
            bool foundSplitByte1 = false;

            foreach (var b in buffer)
            {
                // When no splitByte1 is pending, a byte is either remembered as a possible
                // delimiter start or added as data.
                if (!foundSplitByte1)
                {
                    if (b == splitByte1)
                    {
                        foundSplitByte1 = true;
                    }
                    else
                    {
                        list.Add(b);
                    }

                    continue;
                }

                // The full pair ends the current chunk: [a, d1, d2, b] yields [a] and then, at the
                // end, [b]. ToArray copies the list, so clearing it does not alter the yielded
                // chunk.
                if (b == splitByte2)
                {
                    yield return list.ToArray();
                    foundSplitByte1 = false;
                    list.Clear();
                }
                else
                {
                    // The pending splitByte1 was data after all and is added. If the current byte
                    // is again splitByte1 it becomes the new pending byte: [d1, d1, d2] yields
                    // [d1].
                    list.Add(splitByte1);
                    foundSplitByte1 = b == splitByte1;
                    if (!foundSplitByte1) list.Add(b);
                }
            }

            // The trailing chunk is yielded in every case, so a buffer ending with the delimiter
            // pair produces a final empty array.
            yield return list.ToArray();
        }

        /// <summary>
        /// The get tables results.
        /// </summary>
        /// <param name="r">The r.</param>
        /// <returns>The <see cref="List{DataTable}"/>.</returns>
        public static List<DataTable> getTablesResults(Results r)
        {
            // Holds the numerical results table only when it has at least one row; otherwise the
            // list is empty.
            List<DataTable> dtable = new List<DataTable>();

            DataTable blu = r.BLU_getNumericalResults2();

            if (blu.Rows.Count > 0)
            {
                dtable.Add(blu);
            }

            return dtable;
        }

        /// <summary>
        /// The filter results.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <returns>The <see cref="List{TestBVR}"/>.</returns>
        private static List<TestBVR> FilterResults(Results results)
        {
            // Returns the same list instance, so callers iterate results.Tests directly.
            return results.Tests;
        }

        /// <summary>
        /// The new dt status.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns>The <see cref="DataTable"/>.</returns>
        public static DataTable newDTStatus(List<byte[]> list)
        {
            DataTable dt = new DataTable("dtStatus");
            dt.Columns.Add("Status", typeof(string));

            // The logger is given the raw byte arrays through its _logs field before ReadLogger is
            // called, which turns them into text lines.
            MonitoringLogger monitoringLogger = new MonitoringLogger();
            monitoringLogger._logs = list;
            foreach (string str in monitoringLogger.ReadLogger())
            {
                // Tabs are replaced by single spaces so each status line displays as plain text.
                dt.Rows.Add(str.Replace("\t", " "));
            }

            return dt;
        }

        /// <summary>
        /// The get localizable report string bat form.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string getLocalizableReportStringBatForm(string name)
        {
            // Uses Thread.CurrentThread.CurrentCulture, not the UI culture, to choose the
            // language; an unknown name returns null from ResourceManager.GetString.
            return StringResources_BATForm.ResourceManager.GetString(name, System.Threading.Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// The get localizable report string.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string getLocalizableReportString(string name)
        {
            // Report-resource lookup with the same thread-culture rule; most report labels in this
            // class come through here.
            return ReportResource.ResourceManager.GetString(name, System.Threading.Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// The get localizable discharge string.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string getLocalizableDischargeString(string name)
        {
            // Exact, case-sensitive match on the stored English mode names; anything else,
            // including null and "-", returns an empty string.
            string returnValue = "";
            switch (name)
            {
                case "Constant Current":
                    returnValue = getLocalizableReportString("ConstantCurrent");
                    break;
                case "Constant Power":
                    returnValue = getLocalizableReportString("ConstantPower");
                    break;
                case "Constant Resistance":
                    returnValue = getLocalizableReportString("ConstantResistance");
                    break;
                case "Current profile":
                    returnValue = getLocalizableReportString("CurrentProfile");
                    break;
                case "Power profile":
                    returnValue = getLocalizableReportString("PowerProfile");
                    break;
                case "Resistance profile":
                    returnValue = getLocalizableReportString("ResistanceProfile");
                    break;
                default:
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// The get localizable string.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string getLocalizableString(string name)
        {
            // General string-resource lookup with the thread's CurrentCulture; callers get null
            // for an unknown name, which string concatenation later treats as empty.
            return StringResources.ResourceManager.GetString(name, System.Threading.Thread.CurrentThread.CurrentCulture);
        }
    }
}
