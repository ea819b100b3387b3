/*
 * Builds the named DataTables that feed spreadsheet export and the printed report from battery
 * test results, settings and job information. Result builders walk the tests cell by cell and
 * result type by result type. They either write one long-format row per attribute (Test, Cell,
 * Type, Column, Value) or one row per cell into separate per-quantity tables handed back through
 * out parameters. Header and limit builders write single rows of localized captions or limit
 * values, and their column names let a report pair a caption row with its value row. Localized
 * text is read from resource managers at the current thread culture, and numeric text is
 * normalized by ChackSeparator and ChackData. The class keeps no state of its own, but some
 * builders write back into the objects or tables they receive, so a second call can see changed
 * input.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using System.Threading.Tasks;
using System.Windows.Forms;
using ClosedXML.Excel;
using System.Reflection;
using System.ComponentModel;

using ZALRINIA.CommonLayer.IBAR.Enums;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.CommonLayer.IBAR;
using CommonLayer.Database.ResultExport;
using ZALRINIA.Aplikacija.BATApp.Resources;
using SettingsFiles = ZALRINIA.Aplikacija.BATApp.ResultExport.SettingsFiles;
using System.Drawing;

namespace ZALRINIA.Aplikacija.BATApp.TestPlan
{
    /// <summary>
    /// Class to prepare data set for export into excel and stimulsoft report
    /// </summary>
    public static class DataSetExport
    {
        public enum DataTablesEnum { TestSettingsBLU, BLUProfile, BLU_Samples, BLU_ChargeSamples }

        #region DataSets for IBAR

        /// <summary>
        /// Create IBAR Results table
        /// </summary>
        /// <param name="tests"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static DataTable newIBARResults(List<TestIBAR> tests, TestSettings settings)
        {
            // Both flags live outside the test and cell loops. Once any cell of any test has a
            // finite temperature, hasTemperature stays true for every later test. hasValue keeps
            // whatever the previous result type left in it until a switch case assigns it again.
            bool hasValue = false, hasTemperature = false;
            // Long format: each row holds one attribute of one cell in one test. Column carries
            // the localized label (date, unit, deviation or pass/fail) and Value its text, so a
            // single cell produces many rows.
            var dt = new DataTable("dtIBARResults");
            dt.Columns.Add("Test", typeof(int));
            dt.Columns.Add("Cell", typeof(int));
            dt.Columns.Add("Type", typeof(string));
            dt.Columns.Add("Column", typeof(string));
            dt.Columns.Add("Value", typeof(string));
            ResultTypeEnum[] resultTypes;
            // The order of this array sets the order of the rows written for each cell: primary
            // quantity first, then voltage, then cell temperature.
            if (settings.MeasuresConductance)
            {
                resultTypes = new ResultTypeEnum[]{
                    ResultTypeEnum.Conductance, ResultTypeEnum.Voltage, 
                    ResultTypeEnum.CellTemperature, 
                };
            }
            else
            {
                resultTypes = new ResultTypeEnum[]{
                    ResultTypeEnum.Resistance, ResultTypeEnum.Voltage, 
                    ResultTypeEnum.CellTemperature, 
                };
            }

            foreach (TestIBAR test in tests)
            {
                // A cell temperature of infinity marks a missing reading. One finite reading in
                // this test is enough to switch temperature rows on.
                foreach (CellIBAR c in test.Cells)
                {
                    if (!double.IsInfinity(c.CellTemperature))
                    {
                        hasTemperature = true;
                    }
                }

                foreach (CellIBAR c in test.Cells)
                {
                    foreach (ResultTypeEnum number in resultTypes)
                    {
                        // Because value starts at 0, a result type with no matching case below
                        // reaches the sentinel comparison with 0 rather than with a cell reading.
                        double value = 0;
                        // The time is taken per cell and per result type. In a custom format the
                        // '/' is replaced by the current culture's date separator, so the Date
                        // text depends on the culture.
                        string time = c.getTimeValue(number).ToString("dd/MM/yyyy HH:mm:ss");
                        string format = "{0:0.000}"; ;
                        string units = "";
                        string type = "";
                        bool addPassFail = false;
                        
                        // When temperatures exist, CellTemperature rows are written with one
                        // decimal and no pass/fail row. hasValue is set false so that no Date row
                        // goes in front of them.
                        if (hasTemperature)
                        {
                            switch (number)
                            {
                                case ResultTypeEnum.Temperature:
                                    break;
                                case ResultTypeEnum.Resistance:
                                    type = getLocalizableString("Cell_resistance");
                                    units = getLocalizableString("ResistancemOhm");
                                    value = c.CellResistancemOhm;
                                    hasValue = true;
                                    addPassFail = true;
                                    format = "{0:0.000}";
                                    break;
                                case ResultTypeEnum.Conductance:
                                    type = getLocalizableString("Conductance");
                                    units = getLocalizableString("ConductanceS");
                                    value = c.CellConductance;
                                    hasValue = true;
                                    addPassFail = true;
                                    format = "{0:0.000}";
                                    break;
                                case ResultTypeEnum.Voltage:
                                    type = getLocalizableString("CellVoltage");
                                    units = getLocalizableString("VoltageV");
                                    value = c.CellVoltagemV;
                                    hasValue = true;
                                    addPassFail = true;
                                    format = "{0:0.000}";
                                    break;
                                case ResultTypeEnum.CellTemperature:
                                    type = getLocalizableString("CellTemperature");
                                    units = getLocalizableString("TemperatureC");
                                    value = c.CellTemperature;
                                    hasValue = false;
                                    addPassFail = false;
                                    format = "{0:0.0}";
                                    break;
                            }
                        }
                        else
                        {
                            switch (number)
                            {
                                // continue jumps to the next result type of the same cell. Without
                                // any finite temperature, no temperature rows are written at all,
                                // not even placeholders.
                                case ResultTypeEnum.CellTemperature:
                                    continue;
                                case ResultTypeEnum.Resistance:
                                    type = getLocalizableString("Cell_resistance");
                                    units = getLocalizableString("ResistancemOhm");
                                    value = c.CellResistancemOhm;
                                    hasValue = true;
                                    addPassFail = true;
                                    format = "{0:0.000}";
                                    break;
                                case ResultTypeEnum.Conductance:
                                    type = getLocalizableString("Conductance");
                                    units = getLocalizableString("ConductanceS");
                                    value = c.CellConductance;
                                    hasValue = true;
                                    addPassFail = true;
                                    format = "{0:0.000}";
                                    break;
                                case ResultTypeEnum.Voltage:
                                    type = getLocalizableString("CellVoltage");
                                    units = getLocalizableString("VoltageV");
                                    value = c.CellVoltagemV;
                                    hasValue = true;
                                    addPassFail = true;
                                    format = "{0:0.000}";
                                    break;
                                case ResultTypeEnum.Temperature:
                                    break;
                            }
                        }
                        // DefaultCellValue is the sentinel for a missing reading. An equal value
                        // goes to the else branch further down, which writes '-' placeholders
                        // instead of the number and the grade.
                        if (value != Settings2.Default.DefaultCellValue)
                        {
                            // string.Format uses the current culture. For example, 12.3456 with
                            // "{0:0.000}" becomes 12.346, printed with the culture's decimal
                            // separator.
                            var ch = string.Format(format, value);
                            // The Date row has an empty Type. It sits in front of the value rows
                            // of this result type without being grouped with them.
                            if (hasValue)
                            {
                                dt.Rows.Add(new object[] { test.OrdinalNumber, c.CellNumber,
                                    "", getLocalizableString("Date"), time
                                });
                            }
                            // In ModeU tests the resistance or conductance value is shown as '-'.
                            // The deviation row and the pass/fail row below are still added.
                            if (number == ResultTypeEnum.Resistance || number == ResultTypeEnum.Conductance)
                            {
                                if (test.TestMode == TestTypeEnum.ModeU)
                                {
                                    ch = "-";
                                }
                            }
                            dt.Rows.Add(new object[] { 
                                test.OrdinalNumber, c.CellNumber, type, units, ch
                            });
                            #region Deviations
                            // Exactly one deviation row follows a resistance or conductance row.
                            // It holds the average deviation when settings.AverageDeviation is set
                            // and the reference deviation otherwise. An infinite deviation prints
                            // '-'; a finite one uses default double formatting, not the
                            // three-decimal format.
                            if (number == ResultTypeEnum.Resistance)
                            {
                                if (settings.AverageDeviation)
                                {
                                    string columnAvgDevi = getLocalizableString("AverageDeviation");
                                    string valueAvgDevi = !double.IsInfinity(c.CellResistanceAvgDeviation) ? c.CellResistanceAvgDeviation.ToString() : "-";
                                    dt.Rows.Add(new object[] { test.OrdinalNumber, c.CellNumber, type, columnAvgDevi, valueAvgDevi });
                                }
                                else
                                {
                                    string columnRefDevi = getLocalizableString("ReferenceDeviation");
                                    string valueRefDevi = !double.IsInfinity(c.CellResistanceRefDeviation) ? c.CellResistanceRefDeviation.ToString() : "-";
                                    dt.Rows.Add(new object[] { test.OrdinalNumber, c.CellNumber, type, columnRefDevi, valueRefDevi });
                                }
                            }
                            else if (number == ResultTypeEnum.Conductance)
                            {
                                if (settings.AverageDeviation)
                                {
                                    string columnAvgDevi = getLocalizableString("AverageDeviation");
                                    string valueAvgDevi = !double.IsInfinity(c.CellConductanceAvgDeviation) ? c.CellConductanceAvgDeviation.ToString() : "-";
                                    dt.Rows.Add(new object[] { test.OrdinalNumber, c.CellNumber, type, columnAvgDevi, valueAvgDevi });
                                }
                                else
                                {
                                    string columnRefDevi = getLocalizableString("ReferenceDeviation");
                                    string valueRefDevi = !double.IsInfinity(c.CellConductanceRefDeviation) ? c.CellConductanceRefDeviation.ToString() : "-";
                                    dt.Rows.Add(new object[] { test.OrdinalNumber, c.CellNumber, type, columnRefDevi, valueRefDevi });
                                }
                            }
                            #endregion
                            if (addPassFail)
                            {
                                string passFail = "";

                                // Resistance is graded only in ModeUR tests and conductance only
                                // in ModeUG tests; every other combination gets '-'. Grading
                                // compares the chosen deviation with the Warn and Fail limits.
                                // With Warn 20 and Fail 50, a deviation of 10 gives Pass, 30 gives
                                // Warning1 and 60 gives the Fail text. Pass and Warning1 come from
                                // the string resources, Fail from the report resources.
                                if (number == ResultTypeEnum.Resistance && test.TestMode == TestTypeEnum.ModeUR)
                                {
                                    if (!settings.AverageDeviation)
                                    {
                                        if (c.CellResistanceRefDeviation < settings.Cell_resistanceWarn)
                                            passFail = getLocalizableString("Pass");
                                        else if (c.CellResistanceRefDeviation > settings.Cell_resistanceWarn && c.CellResistanceRefDeviation < settings.Cell_resistanceFail)
                                            passFail = getLocalizableString("Warning1");
                                        else
                                            passFail = getLocalizableReportString("Fail");
                                    }
                                    else
                                    {
                                        if (c.CellResistanceAvgDeviation < settings.Cell_resistanceWarn)
                                            passFail = getLocalizableString("Pass");
                                        else if (c.CellResistanceAvgDeviation > settings.Cell_resistanceWarn && c.CellResistanceAvgDeviation < settings.Cell_resistanceFail)
                                            passFail = getLocalizableString("Warning1");
                                        else
                                            passFail = getLocalizableReportString("Fail");
                                    }
                                }
                                else if (number == ResultTypeEnum.Conductance && test.TestMode == TestTypeEnum.ModeUG)
                                {
                                    // This is the same three-way grading as for resistance. It
                                    // uses the conductance Warn and Fail limits and the deviation
                                    // kind chosen by settings.AverageDeviation.
                                    if (!settings.AverageDeviation)
                                    {
                                        if (c.CellConductanceRefDeviation < settings.Cell_conductanceWarn)
                                            passFail = getLocalizableString("Pass");
                                        else if (c.CellConductanceRefDeviation > settings.Cell_conductanceWarn && c.CellConductanceRefDeviation < settings.Cell_conductanceFail)
                                            passFail = getLocalizableString("Warning1");
                                        else
                                            passFail = getLocalizableReportString("Fail");
                                    }
                                    else
                                    {
                                        if (c.CellConductanceAvgDeviation < settings.Cell_conductanceWarn)
                                            passFail = getLocalizableString("Pass");
                                        else if (c.CellConductanceAvgDeviation > settings.Cell_conductanceWarn && c.CellConductanceAvgDeviation < settings.Cell_conductanceFail)
                                            passFail = getLocalizableString("Warning1");
                                        else
                                            passFail = getLocalizableReportString("Fail");
                                    }
                                }
                                else
                                {
                                    passFail = "-";
                                }
                                // Voltage replaces the '-' set above. With warning limits on, a
                                // reading at or below Cell_warn but above Cell_min warns, and one
                                // at or below Cell_min fails. With Cell_min 1.8 and Cell_warn 1.9,
                                // 1.85 warns, 1.75 fails and 2.1 passes. Without warning limits
                                // only the Cell_min test applies.
                                if (number == ResultTypeEnum.Voltage)
                                {
                                    if (settings.Warning_limits)
                                    {
                                        if (value <= settings.Cell_warn && value > settings.Cell_min)
                                        {
                                            passFail = getLocalizableString("Warning1");
                                        }
                                        else if (value <= settings.Cell_min)
                                        {
                                            passFail = getLocalizableReportString("Fail");
                                        }
                                        else
                                        {
                                            passFail = getLocalizableString("Pass");
                                        }
                                    }
                                    else
                                    {
                                        passFail = value <= settings.Cell_min ? getLocalizableReportString("Fail") : getLocalizableString("Pass");
                                    }
                                }
                                // The grade row reuses this result type's Type so it groups with
                                // the value row, under the localized PassFail column label.
                                dt.Rows.Add(new object[] { 
                                    test.OrdinalNumber, c.CellNumber, type, getLocalizableString("PassFail"), passFail
                                });
                            }
                        }
                        else
                        {
                            // hasValue here is whatever the switch above last left in it.
                            // Resistance, conductance and voltage placeholders get a Date row in
                            // front; a temperature placeholder does not. No deviation rows are
                            // written for a missing reading, and CellTemperature gets no pass/fail
                            // placeholder.
                            if (hasValue)
                            {
                                dt.Rows.Add(new object[] { test.OrdinalNumber, c.CellNumber,
                                    "", getLocalizableString("Date"), time
                                });
                            }
                            dt.Rows.Add(new object[] { 
                                test.OrdinalNumber, c.CellNumber, type, units, "-"
                            });
                            if (number != ResultTypeEnum.CellTemperature)
                            {
                                dt.Rows.Add(new object[] { 
                                    test.OrdinalNumber, c.CellNumber, type, getLocalizableString("PassFail"), "-"
                                });
                            }
                        }
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Create IBAR Values table
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static DataTable newIBARLimits(TestSettings settings)
        {
            // The result is a single wide row. Header texts, limit values and group labels for the
            // primary quantity and for voltage sit side by side, so a report can read each one by
            // column name.
            var dt = new DataTable("dtIBARLimits");

            // Resistance is the default. The block below overwrites all five values when the job
            // measures conductance.
            string limitType = getLocalizableString("Resistance");
            string limitUnits = " [mΩ]";
            string refValue = settings.Cell_resistanceRef.ToString();
            string warnValue = settings.Cell_resistanceWarn.ToString();
            string failValue = settings.Cell_resistanceFail.ToString();

            dt.Columns.Add("ResistanceRefHeader", typeof(string));
            dt.Columns.Add("ResistanceWarnHeader", typeof(string));
            dt.Columns.Add("ResistanceFailHeader", typeof(string));
            dt.Columns.Add("ResistanceRefValue", typeof(string));
            dt.Columns.Add("ResistanceWarnValue", typeof(string));
            dt.Columns.Add("ResistanceFailValue", typeof(string));
            dt.Columns.Add("ResistanceLimits", typeof(string));
            dt.Columns.Add("VoltageMinHeader", typeof(string));
            dt.Columns.Add("VoltageMaxHeader", typeof(string));
            dt.Columns.Add("VoltageWarnHeader", typeof(string));
            dt.Columns.Add("VoltageMinValue", typeof(string));
            dt.Columns.Add("VoltageMaxValue", typeof(string));
            dt.Columns.Add("VoltageWarnValue", typeof(string));
            dt.Columns.Add("VoltageLimits", typeof(string));

            if (settings.MeasuresConductance)
            {
                limitType = getLocalizableString("Conductance");
                limitUnits = " [S]";
                refValue = settings.Cell_conductanceRef.ToString();
                warnValue = settings.Cell_conductanceWarn.ToString();
                failValue = settings.Cell_conductanceFail.ToString();
            }
            // Values must follow the column order declared above. The warn and fail limits are
            // labelled as percentages and the voltage limits as volts. Numbers use default double
            // formatting in the current culture, and the Fail caption is upper-cased with that
            // culture's rules.
            dt.Rows.Add(new object[] { 
                getLocalizableString("Reference") + limitUnits, 
                getLocalizableString("Warning")+" [%]",
                getLocalizableReportString("Fail").ToUpper()+" [%]",
                refValue, 
                warnValue,
                failValue,                
                limitType,
                getLocalizableString("Min")+" (" + getLocalizableString("End") + ") [V]",
                getLocalizableString("Max")+" [V]",
                getLocalizableString("Warning")+" [V]",
                settings.Cell_min.ToString(), 
                settings.Cell_max.ToString(),
                settings.Cell_warn.ToString(), 
                getLocalizableString("Voltage")                
            });
            return dt;
        }
        #endregion
        #region DataSets for BVR/BVS
        /// <summary>
        /// Creates DataTable to hold values from IBAR tests.
        /// </summary>
        public static DataTable newDtResultIBAR_r(out DataTable test_v, out DataTable test_d, out DataTable test_t, Results results, TestSettings settings)
        {
            // Four tables share this schema. The returned table gets the primary quantity
            // (resistance or conductance), test_v voltage, test_t temperature and test_d the
            // deviations. Rows come from results.IbarTests, and only cells with a positive number
            // and a non-sentinel value produce them.
            var dt = new DataTable("dtIBAR_r");
            dt.Columns.Add("Cell", typeof(int));
            dt.Columns.Add("Test", typeof(int));
            dt.Columns.Add("Value", typeof(double));
            dt.Columns.Add("Time", typeof(string));
            dt.Columns.Add("Type", typeof(string));
            dt.Columns.Add("Color", typeof(string));
            // Clone copies the schema and the table name but no rows. The names of the out tables
            // are set at the end.
            test_v = dt.Clone();
            test_d = dt.Clone();
            test_t = dt.Clone();


            // dt2 is a scratch table reused for each result type. It is cleared at the start of a
            // type, filled over all tests, then copied into its target table by the switch after
            // the test loop.
            var dt2 = test_v.Clone();
            ResultTypeEnum[] resultTypes;
            if (settings.MeasuresConductance)
            {
                resultTypes = new ResultTypeEnum[]{ 
                ResultTypeEnum.Conductance, 
                ResultTypeEnum.Voltage, ResultTypeEnum.Temperature, 

                };
            }
            else
            {
                resultTypes = new ResultTypeEnum[]{
                    ResultTypeEnum.Resistance, ResultTypeEnum.Voltage, ResultTypeEnum.Temperature, 
                };
            }

            // This list uses ResultTypeEnum.Temperature rather than CellTemperature. The cell
            // switch below maps it to the cell temperature reading.
            foreach (ResultTypeEnum rt in resultTypes)
            {
                dt2.Rows.Clear();
                // Every type in resultTypes has a case in the switch below, so val is always
                // reassigned for each cell before it is compared.
                double val = 0;
                foreach (TestIBAR test in results.IbarTests)
                {
                    var tempTimes = new List<DateTime>();
                    foreach (CellIBAR cell in test.Cells)
                    {
                        string unit = "";
                        switch (rt)
                        {
                            case ResultTypeEnum.Voltage:
                                unit = Resources.StringResources.VoltageV;
                                val = cell.CellVoltagemV;
                                break;
                            case ResultTypeEnum.Resistance:
                                unit = Resources.StringResources.ResistanceOhm;
                                val = cell.CellResistancemOhm;
                                break;
                            case ResultTypeEnum.Conductance:
                                unit = Resources.StringResources.ConductanceS;
                                val = cell.CellConductance;
                                break;
                            case ResultTypeEnum.Temperature:
                                unit = Resources.StringResources.TemperatureC;
                                val = cell.CellTemperature;
                                break;
                        }
                        // An exception for a cell, whether from the time, colour or value lookups,
                        // is swallowed. Only that cell's rows are lost and the export carries on.
                        try
                        {
                            // getMinimumTime gives one timestamp per test and result type, so
                            // every cell row of a test shows the same time.
                            var time = test.getMinimumTime(rt);
                            if (cell.CellNumber > 0 && !tempTimes.Contains(time))
                            {
                                // moduleColor marks the cell whose number equals
                                // settings.Module_number, so the colour lookup can treat that cell
                                // separately.
                                bool moduleColor = cell.CellNumber == settings.Module_number;
                                if (val != Settings2.Default.DefaultCellValue)
                                {
                                    // The colour code is derived from cell.getValue with the
                                    // deviation flag, not from val. The colour therefore follows
                                    // the graded quantity while the Value column holds the raw
                                    // reading.
                                    var colorNumber = test.getColorCode(settings, rt, cell.getValue(rt, true, settings.AverageDeviation), moduleColor);
                                    string colorName, timeString;

                                    var color = test.getColor(settings, colorNumber, rt);
                                    colorName = color.Name;
                                    timeString = time.ToString("HH:mm:ss");
                                    // A test numbered "0000" gets an asterisk after its time, for
                                    // example 10:15:00*.
                                    if (test.TestNumber == "0000")
                                    {
                                        timeString += "*";
                                    };
                                    switch (rt)
                                    {
                                        case ResultTypeEnum.Resistance:

                                            // For resistance and conductance, the Type column
                                            // carries the deviation label rather than the unit, in
                                            // both dt2 and test_d. The deviation is the average
                                            // one when AverageDeviation is set and it is finite,
                                            // the reference one when the flag is clear and it is
                                            // finite, and 0 otherwise. With AverageDeviation false
                                            // and an infinite reference deviation, test_d receives
                                            // 0.
                                            unit = settings.AverageDeviation ? Resources.StringResources.AverageDeviation : Resources.StringResources.ReferenceDeviation;
                                            double devR = !double.IsInfinity(cell.CellResistanceAvgDeviation) && settings.AverageDeviation ? cell.CellResistanceAvgDeviation : 0;
                                            devR = !double.IsInfinity(cell.CellResistanceRefDeviation) && !settings.AverageDeviation ? cell.CellResistanceRefDeviation : devR;
                                            dt2.Rows.Add(new object[] {cell.CellNumber, test.OrdinalNumber,
                                        val, timeString, unit, colorName});
                                            // Deviation rows go straight into test_d, which is
                                            // never routed through dt2. They carry the constant 2
                                            // in the Color column instead of a colour name, stored
                                            // there as text.
                                            test_d.Rows.Add(new object[] {cell.CellNumber, test.OrdinalNumber,
                                        devR, timeString, unit, 2});
                                            break;
                                        case ResultTypeEnum.Conductance:
                                            double devC = !double.IsInfinity(cell.CellConductanceAvgDeviation) && settings.AverageDeviation ? cell.CellConductanceAvgDeviation : 0;
                                            devC = !double.IsInfinity(cell.CellConductanceRefDeviation) && !settings.AverageDeviation ? cell.CellConductanceRefDeviation : devC;
                                            unit = settings.AverageDeviation ? Resources.StringResources.AverageDeviation : Resources.StringResources.ReferenceDeviation;
                                            dt2.Rows.Add(new object[] {cell.CellNumber, test.OrdinalNumber,
                                        val, timeString, unit, colorName});
                                            test_d.Rows.Add(new object[] {cell.CellNumber, test.OrdinalNumber,
                                        devC, timeString, unit, 2});
                                            break;
                                        // Voltage and temperature rows also store the constant 2
                                        // as their colour, not the colour name computed above.
                                        case ResultTypeEnum.Voltage:
                                            dt2.Rows.Add(new object[] {cell.CellNumber, test.OrdinalNumber,
                                        val, timeString, unit,2});
                                            break;
                                        case ResultTypeEnum.Temperature:
                                            dt2.Rows.Add(new object[] {cell.CellNumber, test.OrdinalNumber,
                                        val, timeString, unit,2});
                                            break;
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                }
                // Copy keeps dt2's table name, inherited from dtIBAR_r. The returned table keeps
                // that name, while the three out tables are renamed after the loop.
                switch (rt)
                {
                    case ResultTypeEnum.Resistance:
                        dt = dt2.Copy();
                        break;
                    case ResultTypeEnum.Conductance:
                        dt = dt2.Copy();
                        break;
                    case ResultTypeEnum.Voltage:
                        test_v = dt2.Copy();
                        break;
                    case ResultTypeEnum.Temperature:
                        test_t = dt2.Copy();
                        break;
                }
            }
            test_v.TableName = "dtIBAR_v";
            test_d.TableName = "dtIBAR_d";
            test_t.TableName = "dtIBAR_t";
            return dt;
        }
        /// <summary>
        /// Creates DataTable to hold values from BVR tests.
        /// Supposing job has only BVR results. For BVS 
        /// which is now working in the field this shouldn't be a problem.
        /// </summary>
        public static DataTable newDtResultBVR_v(out DataTable test_t, out DataTable test_mv, out DataTable test_at, out DataTable test_d, Results results, TestSettings settings)
        {
            // This follows the same pattern as newDtResultIBAR_r for scan results. The returned
            // table holds cell voltages, test_t cell temperatures, test_mv intercell voltages,
            // test_at ambient temperatures and test_d densities.
            var dt = new DataTable("dtBVR_v");
            dt.Columns.Add("Cell", typeof(int));
            dt.Columns.Add("Test", typeof(int));
            dt.Columns.Add("Value", typeof(double));
            dt.Columns.Add("Time", typeof(string));
            dt.Columns.Add("type", typeof(string));
            dt.Columns.Add("color", typeof(string));
            test_t = dt.Clone();
            test_at = dt.Clone();
            test_mv = dt.Clone();
            test_d = dt.Clone();

            var dt2 = dt.Clone();

            // Each of the four scan quantities fills dt2 in turn. The switch after the test loop
            // copies it out.
            foreach (ResultTypeEnum rt in new ResultTypeEnum[]{ 
                ResultTypeEnum.CellVoltage, ResultTypeEnum.CellTemperature, 
                ResultTypeEnum.IntercellConnectionVoltage, ResultTypeEnum.AmbientTemperature,})
            {
                dt2.Rows.Clear();
                foreach (TestBVR test in results.Tests)
                {
                    var tempTimes = new List<DateTime>();

                    // Tests without results for this quantity are skipped before a unit is even
                    // chosen.
                    if (test.ResultsExist(rt))
                    {
                        string unit = "";
                        switch (rt)
                        {
                            case ResultTypeEnum.CellVoltage:
                                unit = Resources.StringResources.VoltageV;
                                break;
                            case ResultTypeEnum.CellTemperature:
                                unit = Resources.StringResources.TemperatureC;
                                break;
                            case ResultTypeEnum.IntercellConnectionVoltage:
                                unit = Resources.StringResources.InterVoltagemV;
                                break;
                            case ResultTypeEnum.AmbientTemperature:
                                unit = Resources.StringResources.AmbientTemperatureC;
                                break;

                        }
                        // The try covers the whole cell loop of one test. An exception there,
                        // including one from the colour lookup, drops the remaining cells of that
                        // test for this quantity, and the loop moves on to the next test.
                        try
                        {
                            var time = test.getMinimumTime(rt);
                            if (!tempTimes.Contains(time))
                            {
                                // Cells numbered 0 or below are left out.
                                foreach (CellBVR cell in test.Cells.Where(p => p.Cell_number > 0))
                                {
                                    bool moduleColor = false;
                                    if (cell.Cell_number == settings.Module_number)
                                    {
                                        moduleColor = true;
                                    }
                                    // A cell holding the sentinel DefaultCellValue for this
                                    // quantity produces no row.
                                    if (cell.getValue(rt) != Settings2.Default.DefaultCellValue)
                                    {
                                        var colorNumber = test.getColorCode(settings, rt, cell.getValue(rt), moduleColor);
                                        // This overload of getColor takes no result type, unlike
                                        // the call in the IBAR builder.
                                        string colorName = test.getColor(settings, colorNumber).Name;
                                        string timeString = time.ToString("HH:mm:ss");
                                        if (test.Scan_number == "0000")
                                        {
                                            timeString += "*";
                                        }
                                        dt2.Rows.Add(new object[] {cell.Cell_number, test.Ordinal_number,
                                        cell.getValue(rt) ,timeString ,unit, colorName});
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                }

                switch (rt)
                {
                    case ResultTypeEnum.CellVoltage:
                        dt = dt2.Copy();
                        break;
                    case ResultTypeEnum.CellTemperature:
                        test_t = dt2.Copy();
                        break;
                    case ResultTypeEnum.IntercellConnectionVoltage:
                        test_mv = dt2.Copy();
                        break;
                    case ResultTypeEnum.AmbientTemperature:
                        test_at = dt2.Copy();
                        break;
                }
            }

            // Density is taken from the first test only, and this block sits outside any try, so
            // an exception here reaches the caller. Its Color column holds the numeric colour code
            // rather than a colour name, and its Type holds the localized specific gravity label.
            if (results.Tests.Count > 0)
            {
                var time = results.Tests[0].getMinimumTime(ResultTypeEnum.CellDensity);
                foreach (CellBVR cell in results.Tests[0].Cells.Where(p => p.Cell_number > 0))
                {
                    bool moduleColor = false;
                    if (cell.Cell_number == settings.Module_number)
                    {
                        moduleColor = true;
                    }
                    if (cell.Cell_density != Settings2.Default.DefaultCellValue)
                    {
                        var colorNumber = results.Tests[0].getColorCode(settings, ResultTypeEnum.CellDensity, cell.Cell_density, moduleColor);
                        string timeString = time.ToString("HH:mm:ss");
                        if (results.Tests[0].Scan_number == "0000")
                        {
                            timeString += "*";
                        }
                        test_d.Rows.Add(new object[] {cell.Cell_number, results.Tests[0].Ordinal_number,
                                        cell.Cell_density ,timeString,getLocalizableReportString("SpecificGravity"), colorNumber});
                    }
                }
            }

            // The tables copied from dt2 still carry the name dtBVR_v, so each out table is given
            // its own name here.
            test_t.TableName = "dtBVR_t";
            test_at.TableName = "dtBVR_at";
            test_mv.TableName = "dtBVR_mV";
            test_d.TableName = "dtBVR_d";
            return dt;
        }

        /// <summary>
        /// Creates DataTable to hold values from BVR tests.
        /// Supposing job has only BVR results. For BVS 
        /// which is now working in the field this shouldn't be a problem.
        /// </summary>
        public static DataTable newDtResultBVR2(Results results, TestSettings settings)
        {
            // Each case below sets addTime. Only CellVoltage turns it on, so one Time row appears
            // per cell and test, just before the voltage row.
            bool addTime = false;
            var dt = new DataTable("CellResults");
            dt.Columns.Add("Test", typeof(int));
            dt.Columns.Add("Cell", typeof(int));
            dt.Columns.Add("Type", typeof(string));
            dt.Columns.Add("Column", typeof(string));
            dt.Columns.Add("Value", typeof(string));
            ResultTypeEnum[] resultTypes;
            // Row order for each cell follows this array: voltage, intercell voltage, cell
            // temperature, then density.
            resultTypes = new ResultTypeEnum[]{
                    ResultTypeEnum.CellVoltage, ResultTypeEnum.IntercellConnectionVoltage, 
                    ResultTypeEnum.CellTemperature, ResultTypeEnum.CellDensity, 
                };
            foreach (TestBVR test in results.Tests)
            {
                foreach (CellBVR cell in test.Cells)
                {
                    foreach (ResultTypeEnum rt in resultTypes)
                    {
                        double val = cell.getValue(rt);
                        // The colons are escaped so they print literally, whatever the culture's
                        // time separator is.
                        string time = cell.getTimeValue(rt).ToString(@"HH\:mm\:ss");

                        if (test.Scan_number == "0000")
                        {
                            time += "*";
                        }
                        string format = "{0:0.000}";
                        string unit = "";
                        string type = "";
                        bool addPassFail = false;
                        switch (rt)
                        {
                            case ResultTypeEnum.CellVoltage:
                                type = getLocalizableString("CellVoltage");
                                unit = getLocalizableString("VoltageV");
                                format = "{0:0.000}";
                                addPassFail = true;
                                addTime = true;
                                break;
                            case ResultTypeEnum.IntercellConnectionVoltage:
                                type = getLocalizableString("IntercellConnectionVoltage");
                                // The intercell unit is derived from the voltage label by
                                // replacing "V]" with "mV]". A label such as "Voltage [V]" becomes
                                // "Voltage [mV]"; a label without "V]" stays as it is.
                                unit = getLocalizableString("VoltageV").Replace("V]", "mV]");
                                format = "{0:0.000}";
                                addPassFail = true;
                                addTime = false;
                                break;
                            case ResultTypeEnum.CellTemperature:
                                type = getLocalizableString("CellTemperature");
                                unit = getLocalizableString("TemperatureC");
                                format = "{0:0.0}";
                                addTime = false;
                                break;
                            case ResultTypeEnum.AmbientTemperature:
                                type = getLocalizableString("AmbientTemperature");
                                unit = getLocalizableString("AmbientTemperatureC");
                                format = "{0:0.00}";
                                addTime = false;
                                break;
                            case ResultTypeEnum.CellDensity:
                                type = getLocalizableReportString("SpecificGravity");
                                unit = getLocalizableReportString("SpecificGravity");
                                format = "{0:0.000}";
                                addTime = false;
                                break;
                        }
                        // Unlike the IBAR table, a sentinel reading here writes nothing at all,
                        // neither a value nor a placeholder.
                        if (val != Settings2.Default.DefaultCellValue)
                        {
                            var ch = string.Format(format, val);
                            if (addTime)
                            {
                                dt.Rows.Add(new object[] { test.Ordinal_number, cell.Cell_number, "",
                                    getLocalizableString("Time"), time
                                });
                            }
                            dt.Rows.Add(new object[] { 
                                        test.Ordinal_number, cell.Cell_number, type, unit, ch});
                            // Only voltage and intercell voltage set addPassFail. Temperature and
                            // density rows get no pass/fail row.
                            if (addPassFail)
                            {
                                string passFail = "";

                                // With custom limits each cell is graded against
                                // CustomLimits[Cell_number - 1]. The list must therefore hold an
                                // entry for every 1-based cell number. A cell number of 0, or one
                                // past the end of the list, throws, and nothing in this method
                                // catches it.
                                if (settings.FlagCustomLimits)
                                {
                                    if (rt == ResultTypeEnum.CellVoltage)
                                    {
                                        // A reading above CellMinV and at most CellWarnV warns. A
                                        // reading below CellMinV, or a Cell_voltage at or above
                                        // CellMaxV, fails; anything else passes. With Min 1.8,
                                        // Warn 1.9 and Max 2.4, 1.85 warns, 1.7 fails and 2.0
                                        // passes.
                                        if (val > settings.CustomLimits[cell.Cell_number - 1].CellMinV
                                            && val <= settings.CustomLimits[cell.Cell_number - 1].CellWarnV)
                                        {
                                            passFail = getLocalizableString("Warning1");
                                        }
                                        else if (val < settings.CustomLimits[cell.Cell_number - 1].CellMinV
                                         || cell.Cell_voltage >= settings.CustomLimits[cell.Cell_number - 1].CellMaxV)
                                        {
                                            passFail = getLocalizableReportString("Fail");
                                        }
                                        else
                                        {
                                            passFail = getLocalizableString("Pass");
                                        }
                                    }
                                    else if (rt == ResultTypeEnum.IntercellConnectionVoltage)
                                    {
                                        // The absolute value is compared, so -25 and 25 both fail
                                        // against a limit of 20.
                                        passFail = Math.Abs(cell.Cell_inter_voltage) >=
                                            settings.CustomLimits[cell.Cell_number - 1].CellMaxmV ? getLocalizableReportString("Fail") : getLocalizableString("Pass");
                                    }
                                }
                                else
                                {
                                    if (rt == ResultTypeEnum.CellVoltage)
                                    {
                                        // With global limits there is no warning band: at or below
                                        // Cell_min, or at or above Cell_max, fails. With Cell_min
                                        // 1.8 and Cell_max 2.4, 1.8 fails and 2.0 passes.
                                        passFail = val <= settings.Cell_min || cell.Cell_voltage >= settings.Cell_max ? getLocalizableReportString("Fail") : getLocalizableString("Pass");
                                    }
                                    else if (rt == ResultTypeEnum.IntercellConnectionVoltage)
                                    {
                                        // The global intercell limit comes from the interface
                                        // settings and is again compared with the absolute value.
                                        if (Math.Abs(cell.Cell_inter_voltage) >= settings._interfaceSettings.Max_intercell_voltage)
                                        {
                                            passFail = getLocalizableReportString("Fail");
                                        }
                                        else
                                        {
                                            passFail = getLocalizableString("Pass");
                                        }
                                    }
                                }
                                dt.Rows.Add(new object[] { 
                                    test.Ordinal_number, cell.Cell_number, type,
                                getLocalizableString("PassFail"),passFail});
                            }
                        }
                    }
                }
            }
            return dt;
        }
        #endregion

        #region ProjectDataSet

        /// <summary>
        /// Lists each custom limit in list order as text with two decimals, so 1.8 becomes 1.80 in
        /// the current culture. The row follows the column order Min, Warn, Max, MaxmV, not the
        /// order in which the strings are built.
        /// </summary>
        public static DataTable newDtCustomLimits(TestSettings settings)
        {
            var dt = new DataTable("dtCustomLimits");
            dt.Columns.Add("CellNo", typeof(string));
            dt.Columns.Add("MinV", typeof(string));
            dt.Columns.Add("WarnV", typeof(string));
            dt.Columns.Add("MaxV", typeof(string));
            dt.Columns.Add("MaxmV", typeof(string));
            foreach (CustomLimitsSettings limit in settings.CustomLimits)
            {
                string cellNo = limit.CellNo.ToString();
                string minV = string.Format("{0:0.00}", limit.CellMinV);
                string maxV = string.Format("{0:0.00}", limit.CellMaxV);
                string warnV = string.Format("{0:0.00}", limit.CellWarnV);
                string MaxmV = string.Format("{0:0.00}", limit.CellMaxmV);
                dt.Rows.Add(new object[] { cellNo, minV, warnV, maxV, MaxmV });
            }
            return dt;
        }
        /// <summary>
        /// Copies each source row's values into a five-column string table. A source row with more
        /// than five values makes Rows.Add throw; fewer leave the trailing columns empty. The
        /// column names match newDtUIModeHeader, so header and data can be paired by name.
        /// </summary>
        public static DataTable newDtUIMode(DataTable dt)
        {
            var res = new DataTable("dtUIMode");
            res.Columns.Add("Sample", typeof(string));
            res.Columns.Add("Time", typeof(string));
            res.Columns.Add("VoltageV", typeof(string));
            res.Columns.Add("TotalCurrentA", typeof(string));
            res.Columns.Add("CapacityAh", typeof(string));
            foreach (DataRow dataRow in dt.Rows)
            {
                res.Rows.Add(dataRow.ItemArray);
            }
            return res;
        }
        /// <summary>
        /// Builds one row of localized captions under the same column names as the data table from
        /// newDtUIMode.
        /// </summary>
        public static DataTable newDtUIModeHeader()
        {
            var res = new DataTable("dtUIModeHeader");
            res.Columns.Add("Sample", typeof(string));
            res.Columns.Add("Time", typeof(string));
            res.Columns.Add("VoltageV", typeof(string));
            res.Columns.Add("TotalCurrentA", typeof(string));
            res.Columns.Add("CapacityAh", typeof(string));
            res.Rows.Add(new object[]{
                getLocalizableString("SampleNo"),
                getLocalizableString("Time"),
                getLocalizableString("VoltageV"),
                getLocalizableString("TotalCurrent"),
                getLocalizableString("TestCapacityAh")});
            return res;
        }
        /// <summary>
        /// Returns two tables. The first holds discharge limits: a warning row only when alarm is
        /// true, then always a stop row. Its Capacity column holds the formatted warning capacity
        /// only when capacity is true and a warning capacity string exists, and '-' otherwise. The
        /// stop row shows Capacity_min when capacity is true and an empty string otherwise. The
        /// second table, dtLimits3, holds min, max and warn for each requested result type.
        /// </summary>
        public static Tuple<DataTable, DataTable> newDTLimits2(TestSettings settings, TestSettings2 settings_table_info, bool alarm, bool capacity,
            ResultTypeEnum[] types)
        {
            var dt = new DataTable("dtLimits");
            dt.Columns.Add("Limits", typeof(string));
            dt.Columns.Add("Time", typeof(string));
            dt.Columns.Add("Cell", typeof(string));
            dt.Columns.Add("String", typeof(string));
            dt.Columns.Add("Capacity", typeof(string));

            if (alarm)
            {
                if (capacity)
                {
                    if (settings_table_info.String_warning_capacity == null)
                    {
                        dt.Rows.Add(new object[] { getLocalizableString("WarningLimit"), settings_table_info.Discharge_warning_time, string.Format("{0:0.00}", settings.Cell_warn),
                    string.Format("{0:0.00}", settings.String_warn),"-"});
                    }
                    else
                    {
                        dt.Rows.Add(new object[] { getLocalizableString("WarningLimit"), settings_table_info.Discharge_warning_time, string.Format("{0:0.00}", settings.Cell_warn),
                    string.Format("{0:0.00}", settings.String_warn),string.Format("{0:0.00}", settings.Capacity_warn) });
                    }
                }
                else
                {
                    dt.Rows.Add(new object[] { getLocalizableString("WarningLimit"), settings_table_info.Discharge_warning_time, string.Format("{0:0.00}", settings.Cell_warn),
                    string.Format("{0:0.00}", settings.String_warn),"-"});
                }
            }
            if (capacity)
            {
                dt.Rows.Add(new object[] { getLocalizableString("StopLimit"), settings_table_info.Discharge_end_time, string.Format("{0:0.00}", settings.Cell_min),
                    string.Format("{0:0.00}", settings.String_min),string.Format("{0:0.00}", settings.Capacity_min)});
            }
            else
            {
                dt.Rows.Add(new object[] { getLocalizableString("StopLimit"), settings_table_info.Discharge_end_time, string.Format("{0:0.00}", settings.Cell_min),
                    string.Format("{0:0.00}", settings.String_min),""});
            }

            var dt1 = new DataTable("dtLimits3");
            dt1.Columns.Add("Limits", typeof(string));
            dt1.Columns.Add("MIN", typeof(string));
            dt1.Columns.Add("MAX", typeof(string));
            dt1.Columns.Add("WARN", typeof(string));

            // Without custom limits, each requested type adds one row. Types outside these four
            // cases add none.
            if (!settings.FlagCustomLimits)
            {
                foreach (ResultTypeEnum ty in types)
                {
                    switch (ty)
                    {
                        case ResultTypeEnum.CellVoltage:
                            string type1 = getLocalizableString("CellVoltage");
                            // The values from getStringValues are read as min at index 0, warn at
                            // index 1 and max at index 2. That is why index 2 goes into MAX and
                            // index 1 into WARN.
                            var values = settings._interfaceSettings.getStringValues(SettingsFiles.InterfaceSettingsType.voltage);
                            dt1.Rows.Add(new object[] { type1 + " [V]", values[0], values[2], values[1] });
                            break;
                        case ResultTypeEnum.CellTemperature:
                            var values2 = settings._interfaceSettings.getStringValues(SettingsFiles.InterfaceSettingsType.cell_temperature);
                            dt1.Rows.Add(new object[] { getLocalizableString("CellTemperature") + " [°C]", values2[0], values2[2], values2[1] });
                            break;
                        case ResultTypeEnum.AmbientTemperature:
                            var values3 = settings._interfaceSettings.getStringValues(SettingsFiles.InterfaceSettingsType.ambient_temperature);
                            dt1.Rows.Add(new object[] { getLocalizableString("AmbientTemperature") + " [°C]", values3[0], values3[2], values3[1] });
                            break;
                        case ResultTypeEnum.IntercellConnectionVoltage:
                            var values4 = settings._interfaceSettings.getStringValues(SettingsFiles.InterfaceSettingsType.intercell_voltage);
                            dt1.Rows.Add(new object[] { getLocalizableString("IntercellConnectionVoltage") + " [mV]", values4[0], values4[2], values4[1] });
                            break;
                    }
                }
            }
            else
            {
                // With custom limits only cell temperature gets a row in this table. Voltage,
                // ambient and intercell rows are omitted.
                foreach (ResultTypeEnum ty in types)
                {
                    if (ty == ResultTypeEnum.CellTemperature)
                    {
                        var values2 = settings._interfaceSettings.getStringValues(SettingsFiles.InterfaceSettingsType.cell_temperature);
                        dt1.Rows.Add(new object[] { getLocalizableString("CellTemperature") + " [°C]", values2[0], values2[2], values2[1] });
                    }
                }
            }
            return new Tuple<DataTable, DataTable>(dt, dt1);
        }

        /// <summary>
        /// Builds a single caption row whose Header columns pair with the Scan, Time,
        /// AmbientTemperature and StringVoltage columns of GetTemperatureAndVoltage.
        /// </summary>
        internal static DataTable GetTemperatureHeaders()
        {
            DataTable dt;
            dt = new DataTable("dtBVRAmbientTempHeader");
            dt.Columns.Add("HeaderScan", typeof(string));
            dt.Columns.Add("HeaderTime", typeof(string) );
            dt.Columns.Add("HeaderAmbTemp", typeof(string));
            dt.Columns.Add("HeaderStringVoltage", typeof(string) );
            dt.Rows.Add(new object[] { getLocalizableReportString("Scan"),  getLocalizableString("Time"),
                getLocalizableReportString("AmbientTemperature"), getLocalizableReportString("StringVoltage") });
            return dt;
        }

        /// <summary>
        /// Writes one row per test that has at least one cell: scan number, time of the first
        /// cell's voltage reading, mean ambient temperature and string voltage.
        /// </summary>
        internal static DataTable GetTemperatureAndVoltage(Results results)
        {
            DataTable dt;
            dt = new DataTable("dtBVRAmbientTemp");
            dt.Columns.Add("Scan", typeof(int) );
            dt.Columns.Add("Time", typeof(string) );
            dt.Columns.Add("AmbientTemperature", typeof(string) );
            dt.Columns.Add("StringVoltage", typeof(string) );

            foreach (TestBVR test in results.Tests)
            {
                if (test.Cells.Count > 0)
                {
                    // Infinite values mark missing readings and are left out of the average.
                    // Readings of 21.0, 22.0 and infinity give 21.5; if every reading is infinite,
                    // the field shows '-'.
                    var ambientTemperatures = test.Cells.Select(x => x.Ambient_temperature).Where(x => !double.IsInfinity(x)).ToList();
                    var time = test.Cells[0].Time_voltage.ToString("HH:mm:ss");
                    var ambientTemperature = ambientTemperatures.Count > 0 ? ambientTemperatures.Average().ToString("0.0") : "-";
                    // An infinite string voltage also prints '-'. Otherwise the voltage is printed
                    // with two decimals in the current culture.
                    var voltage = double.IsInfinity(test.String_voltage) ? "-" : test.String_voltage.ToString("0.00");
                    dt.Rows.Add(new object[]{ test.Ordinal_number,
                        time,
                        ambientTemperature,
                        voltage
                    });
                }
            }

            return dt;
        }

        /// <summary>
        /// Fill DataTable for Limits with values from TestSettings
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static DataTable newDTLimits2(TestSettings settings, TestSettings2 settings_table_info, bool capacity)
        {
            // This variant of the overload above copies the ready-made strings from
            // settings_table_info instead of formatting numbers from settings. It decides the
            // warning row from settings.Warning_limits rather than from an alarm argument. When
            // capacity is false, the Capacity column is empty in both rows.
            var dt = new DataTable("dtLimits");
            dt.Columns.Add("Limits", typeof(string));
            dt.Columns.Add("Time", typeof(string));
            dt.Columns.Add("Cell", typeof(string));
            dt.Columns.Add("String", typeof(string));
            dt.Columns.Add("Capacity", typeof(string));
            if (settings.Warning_limits)
            {
                if (capacity)
                {
                    dt.Rows.Add(new object[] { getLocalizableString("WarningLimit"), settings_table_info.Discharge_warning_time, settings_table_info.Cell_warning_voltage,
                    settings_table_info.String_warning_voltage,settings_table_info.String_warning_capacity});
                }
                else
                {
                    dt.Rows.Add(new object[] { getLocalizableString("WarningLimit"), settings_table_info.Discharge_warning_time, settings_table_info.Cell_warning_voltage,
                    settings_table_info.String_warning_voltage,""});
                }
            }
            if (capacity)
            {
                dt.Rows.Add(new object[] { getLocalizableString("StopLimit"), settings_table_info.Discharge_end_time, settings_table_info.Cell_end_voltage, 
                    settings_table_info.String_end_voltage,settings_table_info.String_end_capacity});
            }
            else
            {
                dt.Rows.Add(new object[] { getLocalizableString("StopLimit"), settings_table_info.Discharge_end_time, settings_table_info.Cell_end_voltage, 
                    settings_table_info.String_end_voltage,""});
            }

            return dt;
        }
        /// <summary>
        /// Fill DataTable for GeneralData with values from TestSettings
        /// </summary>
        /// <returns></returns>
        public static Tuple<DataTable, DataTable, DataTable, DataTable> newGeneralData(TestSettings _settings, TestInfo ti, TestSettings2 ts)
        {
            // Returns values and captions for the general data block (GeneralData and
            // GeneralDataField share one schema), then values and captions for the header block
            // (HeaderInfo and HeaderInfoField). It also writes into ti: the telephone number is
            // normalized and the alerts header may be replaced.
            var dt = new DataTable("GeneralData");
            // ChackData turns numeric text into one decimal and returns an empty string for empty,
            // "-" or null input. The blank-filling loop below then shows those as "-". Non-numeric
            // text makes it throw.
            string setTemp = ChackData(ti.Ambient_temp);
            string setPress = ChackData(ti.Pressure);
            string setHum = ChackData(ti.Humidity);
            // ChackSeparator only swaps commas for dots and turns null into "-". No rounding takes
            // place.
            string cellVoltage = ChackSeparator(ts.Cell_voltage);
            // Only a nominal capacity of exactly "0" shows as "-". Text such as "0.0" does not
            // match and is kept.
            string capacity = (ti.Nominal_cell_capacity != "0") ? ChackSeparator(ti.Nominal_cell_capacity) : "-";
            string testDevice = TestDevice(ti);
            string serialNumber = SerialNumber(ti);
            dt.Columns.Add("StationName", typeof(string));
            dt.Columns.Add("Location", typeof(string));
            dt.Columns.Add("BatteryName", typeof(string));
            dt.Columns.Add("BatteryCode", typeof(string));
            dt.Columns.Add("DateTime", typeof(string));
            dt.Columns.Add("AmbientTemp", typeof(string));
            dt.Columns.Add("Humidity", typeof(string));
            dt.Columns.Add("Pressure", typeof(string));
            dt.Columns.Add("TestDevice", typeof(string));
            dt.Columns.Add("SerialNumber", typeof(string));
            dt.Columns.Add("OperatorName", typeof(string));
            dt.Columns.Add("Supervisor", typeof(string));
            dt.Columns.Add("Manufacturer", typeof(string));
            dt.Columns.Add("BatteryType", typeof(string));
            dt.Columns.Add("ModelSN", typeof(string));
            dt.Columns.Add("CellVoltage", typeof(string));
            dt.Columns.Add("NominalCapacity", typeof(string));
            dt.Columns.Add("NumberCells", typeof(string));
            dt.Columns.Add("ManufacturingDate", typeof(string));
            dt.Columns.Add("CommissionDate", typeof(string));
            dt.Columns.Add("LoadType", typeof(string));
            dt.Columns.Add("Note", typeof(string));
            // Clone gives the caption table the same columns, so each caption sits under the same
            // column name as its value.
            var dataField = dt.Clone();
            dataField.TableName = "GeneralDataField";
            // Values must stay in the column order declared above.
            dt.Rows.Add(new object[]
            {
                ti.Station_name , 
                ti.Location ,   
                ti.Battery_name,
                ti.Battery_code, 
                ti.Date_and_time, 
                setTemp, 
                setHum, 
                setPress, 
                testDevice, 
                serialNumber, 
                ti.Operators_name,
                ti.Supervisor_name,
                ti.Manufacturer ,
                ti.Battery_type ,
                ti.Model,
                cellVoltage,
                capacity,
                ts.Number_of_cells , 
                ti.Manufacturing_date , 
                ti.Commisioning_date, 
                ti.Type, 
                ti.Note
            });
            dataField.Rows.Add(new object[]
            {
                getLocalizableReportString("StationName"), 
                getLocalizableReportString("Location"),   
                getLocalizableReportString("BatteryName"),
                getLocalizableReportString("BatteryCode"), 
                getLocalizableReportString("DateAndTime"), 
                getLocalizableReportString("AmbientTemperature"), 
                getLocalizableReportString("Humidity"), 
                getLocalizableReportString("Pressure"), 
                getLocalizableReportString("TestDevice"), 
                getLocalizableReportString("SerialNumber"), 
                getLocalizableReportString("OperatorName"),
                getLocalizableReportString("SupervisorName"),
                getLocalizableReportString("Manufacturer"),
                getLocalizableReportString("BatteryType"),
                getLocalizableReportString("Model"),
                getLocalizableReportString("CellVoltage"),
                getLocalizableReportString("NominalCapacity"),
                getLocalizableReportString("NumberOfCells"), 
                getLocalizableReportString("ManufacturingDate"), 
                getLocalizableReportString("CommissioningDate"),
                getLocalizableReportString("LoadType"),
                getLocalizableReportString("Note")
            });
            // Empty or single-space values in the value row become "-". A null field is stored as
            // DBNull, whose text is empty, so nulls become "-" too. The caption row is not
            // touched.
            foreach (DataColumn dcol in dt.Columns)
            {
                if (dt.Rows[0][dcol].ToString() == "" || dt.Rows[0][dcol].ToString() == " ")
                    dt.Rows[0][dcol] = "-";
            }

            //HeaderInfo
            var dtHeaderInfo = new DataTable("HeaderInfo");
            dtHeaderInfo.Columns.Add("CompanyName", typeof(string));
            dtHeaderInfo.Columns.Add("Address", typeof(string));
            dtHeaderInfo.Columns.Add("Contact", typeof(string));
            dtHeaderInfo.Columns.Add("Comments", typeof(string));
            dtHeaderInfo.Columns.Add("Alerts", typeof(string));
            // Copying a table that has no rows yields an empty caption table with the same five
            // columns.
            var dtHeaderInfoFileds = dtHeaderInfo.Copy();
            dtHeaderInfoFileds.TableName = "HeaderInfoField";
            string infoContact = "";
            // With a null telephone number, infoContact stays empty and the e-mail is not shown
            // either.
            if (ti.Telephone_number != null)
            {
                // Line breaks are first turned into '?' markers, so any '?' already in the number
                // counts as a line break too. "123\r\n\r\n456" becomes "123??456", and the span
                // from the first to the last marker collapses into one line break, giving
                // "123\r\n456". A single break, "123?456", is simply turned back into
                // "123\r\n456". The result is written back into ti.
                if (ti.Telephone_number.Contains("\r\n"))
                {
                    ti.Telephone_number = ti.Telephone_number.Replace("\r\n", "?");
                    string temp_str = "";
                    if (ti.Telephone_number.Contains("??"))
                    {
                        int firstIndex = ti.Telephone_number.IndexOf("?");
                        temp_str = ti.Telephone_number.Substring(firstIndex, ti.Telephone_number.LastIndexOf("?") - firstIndex + 1);
                        ti.Telephone_number = ti.Telephone_number.Replace(temp_str, "\r\n");
                    }
                    else
                        temp_str = "?";
                    ti.Telephone_number = ti.Telephone_number.Replace(temp_str, "\r\n");
                    if (ti.Telephone_number != null && ti.Telephone_number != "") infoContact = ti.Telephone_number;
                    // When present, the e-mail goes on its own line after the telephone number.
                    if (ti.E_mail != null && ti.E_mail != "") infoContact = infoContact + "\r\n" + ti.E_mail;
                }
                else
                {
                    infoContact = ti.Telephone_number;
                    if (ti.E_mail != null && ti.E_mail != "") infoContact = infoContact + "\r\n" + ti.E_mail;
                }
            }

            // A non-empty SBC_last_message replaces ti.Report_headers.alerts with the localized
            // Alerts heading and the message on the next line. This changes the caller's object.
            if (ti.SBC_last_message != "")
            {
                ti.Report_headers.alerts = getLocalizableReportString("Alerts") + "\r\n" + ti.SBC_last_message;
            }

            // The order matches the HeaderInfo columns: company, address, combined contact,
            // comments, alerts.
            dtHeaderInfo.Rows.Add(new object[]{
                 ti.Company_name                                                        
                 ,ti.Address
                 ,infoContact
                 ,ti.Report_headers.comments
                 ,ti.Report_headers.alerts
            });
            dtHeaderInfoFileds.Rows.Add(new object[]{
                 getLocalizableReportString("CompanyName"),
                 getLocalizableReportString("Address"),
                 getLocalizableReportString("Contact"),
                 getLocalizableReportString("ReportComments"),
                 getLocalizableReportString("Alerts")
            });
            //HeaderInfo


            return new Tuple<DataTable, DataTable, DataTable, DataTable>(dt, dataField, dtHeaderInfo, dtHeaderInfoFileds);
        }
        /// <summary>
        /// Fill datatable SettingsData with values from TestSettings
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static DataTable newSettingsData(TestSettings2 ts, TestSettings settings, out DataTable settingsDataField)
        {
            // Returns the value row and, through settingsDataField, a matching caption row.
            // testMode, discharge and nBLU are read from ts before the adjustments further down.
            // Changes this method later makes to ts therefore do not reach the row. testValue,
            // however, is still replaced when Discharge_type is 0.
            var dt = new DataTable("SettingsData");
            dt.Columns.Add("TestMode", typeof(string));
            dt.Columns.Add("DischargeMode", typeof(string));
            dt.Columns.Add("TestValue", typeof(string));
            dt.Columns.Add("NumberBLUdevices", typeof(string));
            dt.Columns.Add("CellMeasurementMode", typeof(string));
            settingsDataField = dt.Clone();
            settingsDataField.TableName = "SettingsDataField";
            string testType = "-";
            string testValue = "-";
            string testMode = ts.Test_mode;
            string discharge = getLocalizableDischargeString(ts.Discharge_mode);
            string nBLU = ts.Number_of_devices;
            // In profile mode the test value passes straight through ChackData.
            if (settings.Profile_mode)
            {
                testValue = ChackData(ts.Test_value);
            }
            else
            {
                double value = 0;

                if (ts.Test_value != null)
                {
                    // Outside profile mode the text is parsed with comma or dot as the decimal
                    // separator, and on success ts.Test_value is rewritten from the parsed number;
                    // "12,5", for example, parses as 12.5. Text that does not parse is left as it
                    // is and then given to ChackData, which throws on non-numeric text other than
                    // empty or "-". A null value shows "-".
                    if (double.TryParse(ts.Test_value.Replace(',', '.'), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out value))
                    {
                        ts.Test_value = ChackData(value + "");
                    }

                    testValue = ChackData(ts.Test_value);
                }
                else
                {
                    testValue = "-";
                }
            }
            // When a BLU device was detected or its file downloaded, and the job is not in
            // parallel mode, a missing device count is stored in ts as "1".
            if (settings.BLU_detected || settings.blu_downloaded_file)
            {
                if (ts.Number_of_devices == null && !settings.Parallel_mode)
                    ts.Number_of_devices = "1";
            }
            // Discharge_type picks the caption for the test value column: 0 and 1 current, 2
            // power, 3 resistance. Any other value keeps "-". Type 0 also blanks the test value
            // and sets the mode, discharge and device count in ts to "-".
            switch (settings.Discharge_type)
            {
                case 0:
                    testType = getLocalizableString("TestCurrentA");
                    testValue = "-";
                    ts.Test_mode = "-";
                    ts.Discharge_mode = "-";
                    ts.Number_of_devices = "-";
                    break;
                case 1:
                    testType = getLocalizableString("TestCurrentA");
                    break;
                case 2:
                    testType = getLocalizableString("TestPowerkW");
                    break;
                case 3:
                    testType = getLocalizableString("TestResistanceOhm");
                    break;
            }
            var temp = "";
            if (ts.Cell_voltage_monitoring_mode != null)
            {
                temp = ts.Cell_voltage_monitoring_mode;
            }
            // For BVS monitoring, the mode text gets the module number appended through the
            // Modules resource, whose _XXX_ placeholder is replaced by settings.Module_number.
            if (temp.Contains("BVS"))
            {
                temp = temp + " (" + Resources.StringResources.Modules.Replace(Resources.StringResources._XXX_, settings.Module_number + "") + ")";
            }

            if (testMode == "" || testMode == null) testMode = "-";
            if (discharge == "" || discharge == null) discharge = "-";
            // A missing device count is shown as "1" when a real test mode is known and does not
            // contain "Parallel mode"; otherwise it shows "-".
            if (nBLU == "" || nBLU == null)
            {
                if (!testMode.Contains("Parallel mode") && testMode != "-") nBLU = "1";
                else
                    nBLU = "-";
            }
            if (temp == "" || temp == null) temp = "-";
            dt.Rows.Add(new object[] { testMode,
                discharge,
                testValue,
                nBLU,
                temp
            });
            // The third caption is testType, so the caption over the test value depends on the
            // discharge type.
            settingsDataField.Rows.Add(new object[]{
                getLocalizableReportString("TestMode"),
                getLocalizableReportString("DischargeMode"),
                testType,
                getLocalizableReportString("NumberofBLUdevices"),
                getLocalizableReportString("CellMeasurementMode")
            });
            return dt;
        }
        /// <summary>
        /// Fill datatable with report headers for Stimulsoft report
        /// </summary>
        /// <returns></returns>
        public static DataTable newReportHeaderTable(TestSettings _settings)
        {
            // Builds a single row of localized captions, each addressed by column name. A missing
            // resource key leaves its field empty, except where ToUpper is applied, which throws
            // on the null that GetString returns.
            var dt = new DataTable("ReportHeaders");
            dt.Columns.Add("TestPlanReport", typeof(string));
            dt.Columns.Add("BatteryData", typeof(string));
            dt.Columns.Add("Note", typeof(string));
            dt.Columns.Add("TestDeviceSettings", typeof(string));
            dt.Columns.Add("CellMeasurement", typeof(string));
            dt.Columns.Add("Min", typeof(string));
            dt.Columns.Add("Max", typeof(string));
            dt.Columns.Add("PageNM", typeof(string));
            dt.Columns.Add("CellMeasurementsValues", typeof(string));
            dt.Columns.Add("CellVoltages", typeof(string));
            dt.Columns.Add("Voltage", typeof(string));
            dt.Columns.Add("CellTemperatures", typeof(string));
            dt.Columns.Add("Temperature", typeof(string));
            dt.Columns.Add("CellATemperatures", typeof(string));
            dt.Columns.Add("ATemperature", typeof(string));
            dt.Columns.Add("CellDensities", typeof(string));
            dt.Columns.Add("Density", typeof(string));
            dt.Columns.Add("DischargeLimits", typeof(string));
            dt.Columns.Add("IntercellVoltages", typeof(string));
            dt.Columns.Add("IntercellVoltage", typeof(string));
            dt.Columns.Add("Time", typeof(string));
            dt.Columns.Add("String", typeof(string));
            dt.Columns.Add("Capacity", typeof(string));
            dt.Columns.Add("Cell", typeof(string));
            dt.Columns.Add("VoltageV", typeof(string));
            dt.Columns.Add("TestReport", typeof(string));
            dt.Columns.Add("TestResults", typeof(string));
            dt.Columns.Add("DischargeMode", typeof(string));
            dt.Columns.Add("DischargeGraph", typeof(string));
            dt.Columns.Add("Warning", typeof(string));
            dt.Columns.Add("LoadProfileConfiguration", typeof(string));
            dt.Columns.Add("MonitoringStatuses", typeof(string));
            dt.Columns.Add("Pass", typeof(string));
            dt.Columns.Add("Fail", typeof(string));
            dt.Columns.Add("CellHeader", typeof(string));
            dt.Columns.Add("LoadProfileGraph", typeof(string));
            dt.Columns.Add("BvrResults", typeof(string));
            dt.Columns.Add("UIMode", typeof(string));
            dt.Columns.Add("GeneralData", typeof(string));
            dt.Columns.Add("Scan", typeof(string));
            dt.Columns.Add("IBARHeader", typeof(string));
            dt.Columns.Add("Warning1", typeof(string));

            // Adding an empty object array creates the one row with every column null, ready to be
            // filled by name.
            dt.Rows.Add(new object[0]);

            dt.Rows[0]["TestPlanReport"] = getLocalizableReportString("TestPlanReport");
            dt.Rows[0]["TestReport"] = getLocalizableReportString("TestReport");
            dt.Rows[0]["BatteryData"] = getLocalizableReportString("BatteryData");
            dt.Rows[0]["Note"] = getLocalizableReportString("Note");
            dt.Rows[0]["TestDeviceSettings"] = getLocalizableReportString("TestDeviceSettings");
            dt.Rows[0]["CellMeasurement"] = getLocalizableReportString("CellMeasurement");

            dt.Rows[0]["Min"] = getLocalizableString("Min");
            dt.Rows[0]["Max"] = getLocalizableString("Max");
            dt.Rows[0]["PageNM"] = getLocalizableReportString("PageNM");
            dt.Rows[0]["CellMeasurementsValues"] = getLocalizableReportString("CellMeasurementValues");
            dt.Rows[0]["CellVoltages"] = getLocalizableString("CellVoltagesV");
            dt.Rows[0]["Voltage"] = getLocalizableString("VoltageV");
            dt.Rows[0]["CellTemperatures"] = getLocalizableString("CellTemperaturesC");
            dt.Rows[0]["Temperature"] = getLocalizableString("TemperatureC");
            dt.Rows[0]["CellATemperatures"] = getLocalizableString("AmbientTemperatureC");
            dt.Rows[0]["ATemperature"] = getLocalizableString("AmbientTemperatureC");
            dt.Rows[0]["CellDensities"] = getLocalizableString("CellDensitiesGCM");
            dt.Rows[0]["Density"] = getLocalizableString("Density");
            dt.Rows[0]["DischargeLimits"] = getLocalizableReportString("DischargeLimits");
            dt.Rows[0]["IntercellVoltages"] = getLocalizableString("InterVoltagemV");
            dt.Rows[0]["IntercellVoltage"] = getLocalizableString("CellInterVoltagemV");
            dt.Rows[0]["Time"] = getLocalizableReportString("Time");
            dt.Rows[0]["String"] = getLocalizableReportString("String");
            dt.Rows[0]["Capacity"] = getLocalizableReportString("Capacity");
            // When the module number equals the cell number the column is titled Cell; otherwise
            // it is titled CellGroup.
            if (_settings.Module_number == _settings.Cell_number)
            {
                dt.Rows[0]["Cell"] = getLocalizableString("Cell");
            }
            else
            {
                dt.Rows[0]["Cell"] = getLocalizableString("CellGroup");
            }
            // ToUpper follows the current culture's casing rules.
            dt.Rows[0]["VoltageV"] = getLocalizableString("VoltageV").ToUpper();
            dt.Rows[0]["TestResults"] = getLocalizableReportString("TestResults");
            dt.Rows[0]["DischargeMode"] = getLocalizableReportString("DischargeMode");
            dt.Rows[0]["DischargeGraph"] = getLocalizableReportString("DischargeGraph");
            dt.Rows[0]["Warning"] = getLocalizableString("Warning");
            dt.Rows[0]["LoadProfileConfiguration"] = getLocalizableReportString("LoadProfileConfiguration").ToUpper();
            dt.Rows[0]["MonitoringStatuses"] = getLocalizableReportString("MonitoringStatuses").ToUpper();
            dt.Rows[0]["Pass"] = getLocalizableString("Pass");
            dt.Rows[0]["Fail"] = getLocalizableReportString("Fail");
            dt.Rows[0]["CellHeader"] = getLocalizableString("Cell").ToUpper();
            dt.Rows[0]["LoadProfileGraph"] = getLocalizableReportString("LoadProfileGraph");
            dt.Rows[0]["BvrResults"] = getLocalizableReportString("strBvrResults");
            dt.Rows[0]["UIMode"] = getLocalizableReportString("UIMode");
            dt.Rows[0]["GeneralData"] = getLocalizableReportString("GeneralData");
            dt.Rows[0]["Scan"] = getLocalizableReportString("Scan");
            dt.Rows[0]["IBARHeader"] = getLocalizableReportString("IBARHeader");
            dt.Rows[0]["Warning1"] = getLocalizableString("Warning1");
            return dt;
        }
        #endregion
        #region BLU export
        /// <summary>
        /// Fill datatable with header for BLU results at current time
        /// </summary>
        /// <returns></returns>
        public static DataTable newBLUHeaderResultTable()
        {
            // The column names are fixed English captions. The single row carries the localized
            // captions in the same order.
            var dt = new DataTable("dtResultsHeader");
            dt.Columns.Add("Sample", typeof(string));
            dt.Columns.Add("Time", typeof(string));
            dt.Columns.Add("Voltage [V]", typeof(string));
            dt.Columns.Add("Test current [A]", typeof(string));
            dt.Columns.Add("Capacity", typeof(string));
            dt.Columns.Add("Power", typeof(string));
            dt.Columns.Add("Test resistance [Ohm]", typeof(string));
            dt.Rows.Add(new object[]{
                getLocalizableString("SampleNo"),
                getLocalizableString("Time"),
                getLocalizableString("VoltageV"),
                getLocalizableString("TestCurrentA"),
                getLocalizableString("TestCapacityAh"),
                getLocalizableString("TestPowerkW"),
                getLocalizableString("TestResistanceOhm"),});
            return dt;
        }
        /// <summary>
        /// Fill datatable with profile for BLU and sample number as ID
        /// </summary>
        /// <param name="list"> List with string array have time[0], time[1], value[0], value[1]</param>
        /// <returns></returns>
        public static DataTable newDTProfile(List<string[]> list)
        {
            // Each input array must have at least four entries: two times and two values. The ID
            // column numbers the rows from 1 in list order.
            var dt = new DataTable("dtProfile");
            dt.Columns.Add("Sample No (ID)", typeof(string));
            dt.Columns.Add("Time t1", typeof(string));
            dt.Columns.Add("Time t2", typeof(string));
            dt.Columns.Add("Value (t1)", typeof(string));
            dt.Columns.Add("Value (t2)", typeof(string));
            int index = 0;
            foreach (var arr in list)
            {
                index++;
                dt.Rows.Add(new object[]{
                    index+"",arr[0],arr[1],arr[2],arr[3]
                });
            }
            return dt;
        }
        /// <summary>
        /// Fill datatable with profile for BLU and sample number as ID
        /// Convert time to HH:MM:SS instead of seconds
        /// </summary>
        /// <param name="list"> List with string array have time[0], time[1], value[0], value[1]</param>
        /// <returns></returns>
        public static Tuple<DataTable, DataTable> newDTProfileTime(List<string[]> list, TestSettings _ts)
        {
            // Works like newDTProfile, but the input times are whole seconds printed as hh:mm:ss.
            // A second table carries the localized caption row.
            var dt = new DataTable("dtProfile");
            dt.Columns.Add("Sample No (ID)", typeof(string));
            dt.Columns.Add("Time t1", typeof(string));
            dt.Columns.Add("Time t2", typeof(string));
            dt.Columns.Add("Value (t1)", typeof(string));
            dt.Columns.Add("Value (t2)", typeof(string));
            // Copying the still-empty table gives the caption table the same five columns.
            var dt2 = dt.Copy();
            dt2.TableName = "dtProfileHeader";
            int index = 0;
            foreach (var arr in list)
            {
                index++;
                // Convert.ToInt32 throws on non-integer text. The hh specifier shows only the
                // hours within a day: 3725 seconds prints 01:02:05, and 90061 seconds (1 day,
                // 1:01:01) prints 01:01:01.
                var ts1 = new TimeSpan(0, 0, Convert.ToInt32(arr[0]));
                var ts2 = new TimeSpan(0, 0, Convert.ToInt32(arr[1]));
                dt.Rows.Add(new object[]{
                    index+"",ts1.ToString(@"hh\:mm\:ss"),ts2.ToString(@"hh\:mm\:ss"),arr[2],arr[3]
                });
            }
            string value1 = getLocalizableReportString("StartValue"), value2 = getLocalizableReportString("EndValue");
            // Units follow the discharge type: 3 ohms, 1 amperes, 2 kilowatts. Any other type
            // leaves the start and end captions without a unit.
            switch (_ts.Discharge_type)
            {
                case 3:
                    value1 = value1 + " [" + "Ω" + "]";
                    value2 = value2 + " [" + "Ω" + "]";
                    break;
                case 1:
                    value1 = value1 + " [" + "A" + "]";
                    value2 = value2 + " [" + "A" + "]";
                    break;
                case 2:
                    value1 = value1 + " [" + "kW" + "]";
                    value2 = value2 + " [" + "kW" + "]";
                    break;
                default:
                    break;
            }
            dt2.Rows.Add(new object[]{
                    getLocalizableReportString("ProfileNo"),getLocalizableReportString("StartTime"),
                    getLocalizableReportString("EndTime"),value1,value2
                });
            return new Tuple<DataTable, DataTable>(dt, dt2);
        }

        /// <summary>
        /// Puts nine image slots in one row. Only slots 1, 2 and 9 are filled here; the rest stay
        /// null.
        /// </summary>
        public static DataTable createImageTable(byte[] profile_graph, byte[] blu_voltage, byte[] blu_legend)
        {
            var dt = new DataTable("images");
            dt.Columns.Add("image1", typeof(byte[]));
            dt.Columns.Add("image2", typeof(byte[]));
            dt.Columns.Add("image3", typeof(byte[]));
            dt.Columns.Add("image4", typeof(byte[]));
            dt.Columns.Add("image5", typeof(byte[]));
            dt.Columns.Add("image6", typeof(byte[]));
            dt.Columns.Add("image7", typeof(byte[]));
            dt.Columns.Add("image8", typeof(byte[]));
            dt.Columns.Add("image9", typeof(byte[]));
            dt.Rows.Add(new object[] { profile_graph, blu_voltage, null, null, null, null, null, null, blu_legend });
            return dt;
        }

        /// <summary>
        /// Creates a new T and copies each public property of entity whose value is not null, in
        /// property-name order. References are copied as they are, so both objects share the same
        /// sub-objects. A property without a setter makes SetValue throw, and a null entity throws
        /// at once.
        /// </summary>
        public static T MapClassToClass<T>(T entity) where T : new()
        {
            T _projekat = new T();
            var properties = entity.GetType().GetProperties();
            foreach (var item in entity.GetType().GetProperties().OrderBy(p => p.Name))
            {
                if (entity.GetType().GetProperty(item.Name).GetValue(entity, null) != null)
                    _projekat.GetType().GetProperty(item.Name).SetValue(_projekat, entity.GetType().GetProperty(item.Name).GetValue(entity, null), null);
            }
            return _projekat;
        }

        /// <summary>
        /// Builds a T from rows of display name and value. Every property of T must carry exactly
        /// one DisplayNameAttribute, or Single throws.
        /// </summary>
        public static T CreateClassFromTable<T>(DataTable dt) where T : new()
        {
            T cfg = new T();
            foreach (DataRow dr in dt.Rows)
            {
                // check for empty values
                if (dr[1] == DBNull.Value) continue;

                // Rows with an empty value have already been skipped. Two fixed text replacements
                // are applied to the name and written back into the row, so the caller's table
                // changes.
                dr[0] = dr[0].ToString().Replace("ALARM", "WARNING").Replace("DV-Win", "DV-B Win");

                var displayName = cfg.GetType().GetProperties()[0].GetCustomAttributes(typeof(DisplayNameAttribute), true).Cast<DisplayNameAttribute>().Single().DisplayName;
                // The property whose display name equals the row's name receives dr[1] as is,
                // without conversion, so its type must match. A name with no matching property
                // makes ElementAt(0) throw.
                var prop = cfg.GetType().GetProperties().Where(p => ((DisplayNameAttribute)p.GetCustomAttributes(typeof(DisplayNameAttribute), true).Cast<DisplayNameAttribute>().Single()).DisplayName.Equals(dr[0]));
                cfg.GetType().GetProperty(prop.ElementAt(0).Name).SetValue(cfg, dr[1], null);
            }
            return cfg;
        }

        /// <summary>
        /// Produces the shape newDTProfile expects: the first four columns of each row as strings.
        /// A null table gives an empty list; a table with fewer than four columns throws.
        /// </summary>
        public static List<string[]> fromTableToList(DataTable dt)
        {
            var list = new List<string[]>();
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    list.Add(new string[]{
                        row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString()});
                }
            }
            return list;
        }

        /// <summary>
        /// Split array by size
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="array"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static IEnumerable<T[]> Split<T>(this T[] array, int size)
        {
            // The float division rounds the chunk count up. Length 10 with size 4 runs i = 0, 1, 2
            // and yields chunks of 4, 4 and 2; an empty array yields nothing. Each chunk is found
            // by skipping again from the start of the array.
            for (var i = 0; i < (float)array.Length / size; i++)
            {
                yield return array.Skip(i * size).Take(size).ToArray();
            }
        }

        /// <summary>
        /// Splits a buffer on a two-byte delimiter, splitByte1 followed by splitByte2, and drops
        /// the delimiters from the pieces.
        /// </summary>
        public static IEnumerable<byte[]> SplitByDelimeter(byte splitByte1, byte splitByte2, byte[] buffer)
        {
            var _splitBytes = new List<byte>();
            // foundFirst means the previous byte was splitByte1. That byte is held back until the
            // next byte shows whether it starts a delimiter.
            var foundFirst = false;
            foreach (byte b in buffer)
            {
                if (!foundFirst)
                {
                    if (b == splitByte1)
                        foundFirst = true;
                    else
                        _splitBytes.Add(b);
                    continue;
                }
                // A complete delimiter ends the current piece. With delimiter (1, 2), the bytes A
                // B 1 2 C yield [A, B] here and [C] at the end.
                if (b == splitByte2)
                {
                    yield return _splitBytes.ToArray();
                    foundFirst = false;
                    _splitBytes.Clear();
                    continue;
                }
                // When the next byte is not splitByte2, the held splitByte1 is written back. If
                // that next byte is splitByte1 again, it becomes the held byte, so 1 1 2 yields
                // [1].
                _splitBytes.Add(splitByte1);
                foundFirst = b == splitByte1;
                if (!foundFirst) _splitBytes.Add(b);
            }

            buffer = null;
            // The last piece is always returned, so a buffer ending with the delimiter also yields
            // an empty array.
            yield return _splitBytes.ToArray();
        }
        /// <summary>
        /// Read BLU result and return List<DataTable> with different kind of datatables
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static List<DataTable> getTablesResults(Results r)
        {
            // Returns either a list with the single BLU numerical table, or an empty list when
            // that table has no rows.
            var tables = new List<DataTable>();
            var res_BLU = r.BLU_getNumericalResults2();
            if (res_BLU.Rows.Count > 0)
                tables.Add(res_BLU);
            return tables;
        }

        #region getDischargeTable
        /// <summary>
        /// Return DataTable for discharge values during test
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static DataTable GetDischargeTableBVR(Results result)
        {
            // The UIValues columns of a fresh ProjectDataSet are renamed to localized captions.
            // Clone then takes that renamed schema with no rows, so the returned table carries
            // localized column names.
            ProjectDataSet projectDataSet = new ProjectDataSet();
            projectDataSet.Tables["UIValues"].Columns[0].ColumnName = getLocalizableString("Samples");
            projectDataSet.Tables["UIValues"].Columns[1].ColumnName = getLocalizableString("Time");
            projectDataSet.Tables["UIValues"].Columns[2].ColumnName = getLocalizableString("CurrentA");
            projectDataSet.Tables["UIValues"].Columns[3].ColumnName = getLocalizableString("VoltageV");
            projectDataSet.Tables["UIValues"].Columns[4].ColumnName = getLocalizableString("Capacity");
            projectDataSet.Tables["UIValues"].AcceptChanges();
            DataTable dischargTable = (projectDataSet).Tables["UIValues"].Clone(); ;
            dischargTable.TableName = getLocalizableString("UIModeSamples");
            // Any exception stops the filling, and the rows added so far are returned.
            try
            {
                string formatCapacity = "0.0000";
                // With both lists present, charge and voltage samples are paired by index.
                // VoltageValues must hold at least as many entries as ChargeValues; otherwise the
                // index error ends the loop through the catch.
                if (result.ChargeValues.Count > 0 && result.VoltageValues.Count > 0)
                {
                    for (int i = 0; i < result.ChargeValues.Count; i++)
                    {
                        dischargTable.Rows.Add(new object[] { 
                        result.ChargeValues[i].CP_sampleID,
                        result.ChargeValues[i].CP_sampleTime.TimeOfDay,
                        result.ChargeValues[i].CP_current.ToString("0.0"),
                        result.VoltageValues[i].VoltageValue.ToString("0.0"),
                        result.ChargeValues[i].CapacityUIMode.ToString(formatCapacity)
                        });
                    }
                }
                else if (result.ChargeValues.Count > 0 && result.VoltageValues.Count <= 0)
                {
                    // With current samples only, times are relative to the first sample: samples
                    // at 10:00:00 and 10:05:30 show 00:00:00 and 00:05:30. The voltage column is
                    // made a string column so it can hold '-'.
                    TimeSpan startTimeSpan = result.ChargeValues[0].CP_realTime.TimeOfDay;
                    for (int i = 0; i < result.ChargeValues.Count; i++)
                    {
                        TimeSpan timeDiff = result.ChargeValues[i].CP_realTime.TimeOfDay - startTimeSpan;
                        string time = string.Format(@"{0:hh\:mm\:ss}", timeDiff);
                        dischargTable.Columns[3].DataType = typeof(String);
                        dischargTable.Rows.Add(new object[] { 
                        result.ChargeValues[i].CP_sampleID,
                        time,
                        result.ChargeValues[i].CP_current.ToString("0.0"),
                        "-",
                        result.ChargeValues[i].CapacityUIMode.ToString(formatCapacity)
                        });
                    }
                }
                else if (result.ChargeValues.Count <= 0 && result.VoltageValues.Count > 0)
                {
                    // With voltage samples only, the current column becomes a string column for
                    // '-' and the time is the sample's clock time. Only four values are supplied,
                    // so the capacity column stays empty.
                    for (int i = 0; i < result.VoltageValues.Count; i++)
                    {
                        string time = string.Format(@"{0:hh\:mm\:ss}", result.VoltageValues[i].SampleTime.TimeOfDay);
                        dischargTable.Columns[2].DataType = typeof(String);
                        dischargTable.Rows.Add(new object[] { 
                        result.VoltageValues[i].VoltageID,
                        time,
                        "-",
                        result.VoltageValues[i].VoltageValue.ToString("0.0")
                        });
                    }
                }
            }
            catch (Exception) { }
            return dischargTable;
        }
        #endregion

        /// <summary>
        /// MonitoringLogger reads the raw byte logs handed over through its _logs field. Each
        /// returned status line becomes one row, with tabs turned into spaces.
        /// </summary>
        public static DataTable newDTStatus(List<byte[]> list)
        {
            var dt = new DataTable("dtStatus");
            dt.Columns.Add("Status", typeof(string));
            var m = new MonitoringLogger();
            m._logs = list;
            var statusList = m.ReadLogger();
            foreach (var t in statusList)
            {
                dt.Rows.Add(new object[] { t.Replace("\t", " ") });
            }
            return dt;
        }
        #endregion
        #region UIMode results

        /// <summary>
        /// Looks up name in the BAT form resources for the current thread culture. An unknown name
        /// gives null.
        /// </summary>
        public static string getLocalizableReportStringBatForm(string name)
        {
            return Resources.StringResources_BATForm.ResourceManager.GetString(name, System.Threading.Thread.CurrentThread.CurrentCulture);
        }
        /// <summary>
        /// Performs the same lookup in the report resources. The Fail text and most report captions
        /// come from here, while the Pass and Warning1 texts come from getLocalizableString.
        /// </summary>
        public static string getLocalizableReportString(string name)
        {
            return Resources.ReportResource.ResourceManager.GetString(name, System.Threading.Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// Maps a discharge mode text, in either of two capitalizations, to a report resource key.
        /// Any other text, including null, returns an empty string, which newSettingsData then
        /// shows as "-".
        /// </summary>
        public static string getLocalizableDischargeString(string name)
        {
            string val = "";
            switch (name)
            {
                case "Constant Current":
                    val = Resources.ReportResource.ResourceManager.GetString("ConstantCurrent", System.Threading.Thread.CurrentThread.CurrentCulture);
                    break;
                case "Constant current":
                    val = Resources.ReportResource.ResourceManager.GetString("ConstantCurrent", System.Threading.Thread.CurrentThread.CurrentCulture);
                    break;
                case "Constant Power":
                    val = Resources.ReportResource.ResourceManager.GetString("ConstantPower", System.Threading.Thread.CurrentThread.CurrentCulture);
                    break;
                case "Constant power":
                    val = Resources.ReportResource.ResourceManager.GetString("ConstantPower", System.Threading.Thread.CurrentThread.CurrentCulture);
                    break;
                case "Constant Resistance":
                    val = Resources.ReportResource.ResourceManager.GetString("ConstantResistance", System.Threading.Thread.CurrentThread.CurrentCulture);
                    break;
                case "Constant resistance":
                    val = Resources.ReportResource.ResourceManager.GetString("ConstantResistance", System.Threading.Thread.CurrentThread.CurrentCulture);
                    break;
                case "Current profile":
                    val = Resources.ReportResource.ResourceManager.GetString("CurrentProfile", System.Threading.Thread.CurrentThread.CurrentCulture);
                    break;
                case "Power profile":
                    val = Resources.ReportResource.ResourceManager.GetString("PowerProfile", System.Threading.Thread.CurrentThread.CurrentCulture);
                    break;
                case "Resistance profile":
                    val = Resources.ReportResource.ResourceManager.GetString("ResistanceProfile", System.Threading.Thread.CurrentThread.CurrentCulture);
                    break;
            }
            return val;
        }

        /// <summary>
        /// Returns String from localized resources for current culture (string resources).
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string getLocalizableString(string name)
        {
            // Returns null when name is not in the string resources. The builders above put the
            // result straight into table cells.
            return Resources.StringResources.ResourceManager.GetString(name, System.Threading.Thread.CurrentThread.CurrentCulture);
        }
        #endregion
        #region for report
        /// <summary>
        /// Replaces every comma with a dot, so "1,5" becomes "1.5". Null and "-" both return "-",
        /// and an empty string stays empty.
        /// </summary>
        public static string ChackSeparator(string data)
        {
            if (data != null && data != "-")
            {
                if (data.Contains(","))
                {
                    data = data.Replace(",", ".");
                }
            }
            else
            { data = "-"; }
            return data;
        }
        /// <summary>
        /// Joins the device names in the order BLU, BVR, BVS, IBAR. Only the BLU name is followed
        /// by " / ", and only when another device data object exists. BLU "X" with BVR "Y" gives "X
        /// / Y", while the BVR, BVS and IBAR names are joined without any separator.
        /// </summary>
        public static string TestDevice(TestInfo testInfo)
        {
            string reportTestDevice = "";
            if (testInfo.BLU_DeviceData != null && testInfo.BLU_DeviceData.DeviceName != null)
            {
                reportTestDevice = testInfo.BLU_DeviceData.DeviceName;
                if (testInfo.BVR_DeviceData != null || testInfo.BVS_DeviceData != null || testInfo.IBAR_DeviceData != null)
                    reportTestDevice = reportTestDevice + " / ";
            }
            if (testInfo.BVR_DeviceData != null && testInfo.BVR_DeviceData.DeviceName != null)
            {
                reportTestDevice = reportTestDevice + testInfo.BVR_DeviceData.DeviceName;
            }
            if (testInfo.BVS_DeviceData != null && testInfo.BVS_DeviceData.DeviceName != null)
            {
                reportTestDevice = reportTestDevice + testInfo.BVS_DeviceData.DeviceName;
            }
            if (testInfo.IBAR_DeviceData != null && testInfo.IBAR_DeviceData.DeviceName != null)
            {
                reportTestDevice = reportTestDevice + testInfo.IBAR_DeviceData.DeviceName;
            }
            return reportTestDevice;
        }
        /// <summary>
        /// Joins serial numbers exactly as TestDevice joins names: BLU first, then " / " only after
        /// it, then the others back to back.
        /// </summary>
        public static string SerialNumber(TestInfo testInfo)
        {
            string reportTestSerialNumeber = "";
            if (testInfo.BLU_DeviceData != null && testInfo.BLU_DeviceData.SerialNumber != null)
            {
                reportTestSerialNumeber = testInfo.BLU_DeviceData.SerialNumber;
                if (testInfo.BVR_DeviceData != null || testInfo.BVS_DeviceData != null || testInfo.IBAR_DeviceData != null)
                    reportTestSerialNumeber = reportTestSerialNumeber + " / ";
            }
            if (testInfo.BVR_DeviceData != null && testInfo.BVR_DeviceData.SerialNumber != null)
            {
                reportTestSerialNumeber = reportTestSerialNumeber + testInfo.BVR_DeviceData.SerialNumber;
            }
            if (testInfo.BVS_DeviceData != null && testInfo.BVS_DeviceData.SerialNumber != null)
            {
                reportTestSerialNumeber = reportTestSerialNumeber + testInfo.BVS_DeviceData.SerialNumber;
            }
            if (testInfo.IBAR_DeviceData != null && testInfo.IBAR_DeviceData.SerialNumber != null)
            {
                reportTestSerialNumeber = reportTestSerialNumeber + testInfo.IBAR_DeviceData.SerialNumber;
            }
            return reportTestSerialNumeber;
        }
        public static string ChackData(string data)
        {
            string str = "";
            if (data != "" && data != "-" && data != null)
            {
                str = string.Format("{0:0.0}", Convert.ToDouble(ChackSeparator(data), System.Globalization.CultureInfo.InvariantCulture));
            }
            return str;
        }
        #endregion
    }


}
