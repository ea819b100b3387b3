/*
 * Rebuilds in-memory test objects from a DataSet holding a saved battery test. Settings rows are
 * looked up by their Name column and read from the second column, decimal commas are turned into
 * points, and numbers are parsed with the invariant culture. ReadDataSet does the full import: it
 * fills TestSettings first, then uses those limits and the cell count to build per-scan cell
 * results, then discharge samples, then the generic settings and test info copies.
 * getCellResultsFromDS and getDischargeResultsFromDS repeat the cell and discharge parsing into
 * fresh lists without touching a Results object. Table names decide which parser runs, so renaming
 * a table changes what is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using System.Globalization;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;

namespace ZALRINIA.Aplikacija.BATApp.ResultImport
{
    /// <summary>
    /// Holds no state; every method works only on the DataSet and the objects passed in.
    /// </summary>
    public static class ImportDataSetFile
    {
        /// <summary>
        /// Fills testSettings from dtTestSettings, sets Test_value from the profile or from the
        /// settings, loads the cell scan tables and dtResults into r, and rebuilds test_info and
        /// test_settings from their tables. The reference parameters test_info, test_settings and r
        /// are reassigned inside, so a caller must take the updated objects from the returned tuple
        /// rather than from its own variables. Missing required rows or unparseable values throw
        /// out of this method.
        /// </summary>
        public static Tuple<TestSettings, TestSettings2, TestInfo, Results> ReadDataSet(DataSet ds, TestSettings testSettings, TestInfo test_info, TestSettings2 test_settings, Results r)
        {

            // Without this table the settings block is skipped and testSettings keeps its earlier
            // values, except Test_value, which the no-profile branch below still reads from this
            // table.
            if (ds.Tables.Contains("dtTestSettings"))
            {
                // Select returns every row whose Name matches, and [0][1] takes the value column
                // of the first one. When no row matches, [0] throws IndexOutOfRangeException; the
                // try blocks below turn that into fallbacks, but this row has none.
                testSettings.Cell_number = Convert.ToInt32(ds.Tables["dtTestSettings"].Select("Name='Number of cells'")[0][1], CultureInfo.InvariantCulture);
                // Both end limits share one try, so if the string limit fails, Cell_min is derived
                // from whatever String_min held before the call.
                try
                {
                    testSettings.String_min = Convert.ToDouble(ds.Tables["dtTestSettings"].Select("Name='String END voltage'")[0][1].ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                    testSettings.Cell_min = Convert.ToDouble(ds.Tables["dtTestSettings"].Select("Name='Cell END voltage'")[0][1].ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                }
                catch
                {
                    // Spreads the string end voltage evenly over the cells, e.g. a String END
                    // voltage of 10.8 with 6 cells gives 1.8.
                    testSettings.Cell_min = testSettings.String_min / testSettings.Cell_number;
                }
                // The string warning limit is taken from the WARNING row, else from the ALARM row;
                // only when neither is found and parsed are warning limits switched off.
                try
                {
                    testSettings.String_warn = Convert.ToDouble(ds.Tables["dtTestSettings"].Select("Name='String WARNING voltage'")[0][1].ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                    testSettings.Warning_limits = true;
                }
                catch
                {
                    try
                    {
                        testSettings.String_warn = Convert.ToDouble(ds.Tables["dtTestSettings"].Select("Name='String ALARM voltage'")[0][1].ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                        testSettings.Warning_limits = true;
                    }
                    catch
                    {
                        testSettings.Warning_limits = false;
                    }
                }

                // The cell warning limit is read only when a string warning limit was found,
                // trying WARNING, then ALARM, then String_warn divided by the cell count, e.g.
                // 12.0 over 6 cells gives 2.0.
                if (testSettings.Warning_limits == true)
                {
                    try
                    {
                        testSettings.Cell_warn = Convert.ToDouble(ds.Tables["dtTestSettings"].Select("Name='Cell WARNING voltage'")[0][1].ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        try
                        {
                            testSettings.Cell_warn = Convert.ToDouble(ds.Tables["dtTestSettings"].Select("Name='Cell ALARM voltage'")[0][1].ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            testSettings.Cell_warn = testSettings.String_warn / testSettings.Cell_number;
                        }
                    }
                }

                // Cell max comes from its own row when present; otherwise the Cell voltage row
                // text goes to ImportBLU.getMaxCell, and that row then becomes required.
                try
                {
                    testSettings.Cell_max = Convert.ToDouble(ds.Tables["dtTestSettings"].Select("Name='Cell max'")[0][1].ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                }
                catch
                {
                    string cell_u = ds.Tables["dtTestSettings"].Select("Name='Cell voltage'")[0][1].ToString();
                    testSettings.Cell_max = ImportBLU.getMaxCell(cell_u);
                }

                // The Discharge mode text is handed to ImportBLU.readMode, and the object it
                // returns replaces testSettings for every later step.
                string mode = ds.Tables["dtTestSettings"].Select("Name='Discharge mode'")[0][1].ToString();
                testSettings = ImportBLU.readMode(testSettings, mode);

                // Only a Test mode containing CP changes these flags; any other mode leaves
                // CC_mode and CC_load as they were. Within CP, a Measuring method containing Load
                // sets CC_load and any other text clears it.
                if (ds.Tables["dtTestSettings"].Select("Name='Test mode'")[0][1].ToString().Contains("CP"))//CP
                {
                    testSettings.CC_mode = true;
                    if (ds.Tables["dtTestSettings"].Select("Name='Measuring method'")[0][1].ToString().Contains("Load"))//Load
                    {
                        testSettings.CC_load = true;
                    }
                    else//Volt
                    {
                        testSettings.CC_load = false;
                    }
                }
            }

            // Test_value becomes the largest value in column 2 of the profile table, e.g. profile
            // steps 5, 12.5 and 8 give 12.5; an empty profile gives 1.
            if (ds.Tables.Contains("dtProfile"))
            {
                List<double> profileTestValues = new List<double>();
                foreach (DataRow dr in ds.Tables["dtProfile"].Rows)
                {
                    // Decimal commas become points before invariant parsing, so "12,5" and "12.5"
                    // both read as 12.5; a non-numeric cell throws.
                    profileTestValues.Add(Convert.ToDouble(dr[2].ToString().Replace(',', '.'), CultureInfo.InvariantCulture));                    
                }

                if(profileTestValues.Count>0)
                    testSettings.Test_value = profileTestValues.OfType<double>().Cast<double>().Max();
                else
                    testSettings.Test_value = 1;
            }
            else
            {
                // Without a profile, the single Test value row is required. This also needs
                // dtTestSettings to exist, because a missing table yields null from the indexer
                // and the Select call then throws.
                testSettings.Test_value = Convert.ToDouble(ds.Tables["dtTestSettings"].Select("Name='Test value'")[0][1].ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
            }

            // Runs after the settings block because every new scan test is built with Cell_min,
            // Cell_max and Module_number from testSettings.
            r = exportBVRfromDS(testSettings, r, ds);
            
            if (ds.Tables.Contains("dtTestInfo"))
            {
                // Replaces test_info only when the table exists; otherwise the passed-in object is
                // returned unchanged.
                test_info = TestPlan.DataSetExport.CreateClassFromTable<TestInfo>(ds.Tables["dtTestInfo"]);
            }
                
            if (ds.Tables.Contains("dtResults"))
            {
                // Narrow result tables derive their values from testSettings.Discharge_type, so
                // this call must come after readMode above.
                r = exportResultsFromTableBLU(testSettings, r, ds.Tables["dtResults"]);
            }
            
            if (ds.Tables.Contains("dtTestSettings"))
            {
                // Builds a second, generic copy of the same settings table; when
                // testSettings.Profile_mode is set, its Test_value text is overwritten.
                test_settings = TestPlan.DataSetExport.CreateClassFromTable<TestSettings2>(ds.Tables["dtTestSettings"]);

                if (testSettings.Profile_mode)
                {
                    test_settings.Test_value = "Profile mode";
                }
            }
            
            // The raw profile rows are kept alongside the maximum taken from them above.
            if (ds.Tables.Contains("dtProfile"))
                testSettings.ProfileValues = TestPlan.DataSetExport.fromTableToList(ds.Tables["dtProfile"]);
            
            // testSettings carries the parsed limits and modes, while test_settings is the generic
            // copy; both come from dtTestSettings when it exists.
            return new Tuple<TestSettings, TestSettings2, TestInfo, Results >(testSettings, test_settings, test_info, r);
        }

        /// <summary>
        /// Resets the BLU samples of results and adds one SampleBLU per dtResults row. Tables with
        /// more than five columns carry current, power and resistance directly. Narrower tables
        /// carry one test value whose meaning depends on settings.Discharge_type, and the other
        /// quantities are computed from it and the capacity.
        /// </summary>
        private static Results exportResultsFromTableBLU(TestSettings settings, Results results, DataTable dt)
        {
            results.BLU_ResetBluSamples();

            // More than five columns guarantees columns 0 to 5, so power in column 5 can be read;
            // resistance in column 6 is optional.
            if (dt.Columns.Count > 5)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Elapsed time is text of the form hours h minutes m seconds s. For
                    // "2h15m30s", the first split gives 2 and "15m30s", the second gives 15 and
                    // "30s", and the third gives 30. Text without an h or an m makes the [1] index
                    // throw.
                    string vreme = dr[1].ToString();
                    int t1 = Convert.ToInt32(vreme.Split('h')[0]);//sat
                    vreme = vreme.Split('h')[1];
                    int t2 = Convert.ToInt32(vreme.Split('m')[0]);//minuti
                    vreme = vreme.Split('m')[1];
                    int t3 = Convert.ToInt32(vreme.Split('s')[0]);//sekunde
                    double Ah = Convert.ToDouble(dr[2].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//kapacitet
                    double current = Convert.ToDouble(dr[3].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//struja baterije
                    double voltage = Convert.ToDouble(dr[4].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//napon baterije
                    double power = Convert.ToDouble(dr[5].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                    double resistance = 0;
                    // A missing column 6, an empty value or a non-numeric value all end as
                    // PositiveInfinity, so a table with exactly six columns imports with infinite
                    // resistance.
                    try { resistance = Convert.ToDouble(dr[6].ToString().Replace(',', '.'), CultureInfo.InvariantCulture); }
                    catch { resistance = double.PositiveInfinity; }
                    //datetime
                    DateTime date_time = DateTime.Today;
                    // Elapsed time becomes a clock time on today's date; 25h0m0s lands at 01:00
                    // the next day, because TimeSpan carries whole days over.
                    date_time = date_time.Add(new TimeSpan(t1, t2, t3));

                    results.BLU_AddSample(new SampleBLU(date_time, Ah, current, -1, power, resistance, voltage));//test value je na CC mode CP se samo azuriranju na osnovu odizmene struje ili snage
                }
            }
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string vreme = dr[1].ToString();
                    int t1 = Convert.ToInt32(vreme.Split('h')[0]);//sat
                    vreme = vreme.Split('h')[1];
                    int t2 = Convert.ToInt32(vreme.Split('m')[0]);//minuti
                    vreme = vreme.Split('m')[1];
                    int t3 = Convert.ToInt32(vreme.Split('s')[0]);//sekunde
                    double Ah = Convert.ToDouble(dr[2].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//kapacitet
                    // Column 3 holds the set test value. Discharge_type 1 takes it as current, 2
                    // as resistance and 3 as power, and the other two quantities are computed from
                    // it and the capacity, then rounded. Any other type leaves current, power and
                    // resistance at 0.
                    double test_value = Convert.ToDouble(dr[3].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//struja baterije
                    double voltage = Convert.ToDouble(dr[4].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//napon baterije
                    double current = 0;
                    double power = 0;
                    double resistance = 0;
                    
                    switch (settings.Discharge_type)
                    {
                        case 1://CC
                            current = test_value;
                            power = Math.Round(Ah / current, 2);
                            resistance = Math.Round(Ah * current, 2);
                            break;
                        case 2://CR
                            // These are double divisions, so a zero capacity makes the current
                            // non-finite instead of throwing.
                            current = Math.Round(test_value / Ah, 1);
                            power = Math.Round(Ah / current, 2);
                            resistance = test_value;
                            break;
                        case 3://CP
                            power = test_value;
                            current = Math.Round(Ah / power, 1);
                            resistance = Math.Round(Ah * current, 2);
                            break;
                    }

                    //datetime
                    DateTime date_time = DateTime.Today;
                    // Uses the same today-plus-elapsed clock time as the wide-table branch.
                    date_time = date_time.Add(new TimeSpan(t1, t2, t3));

                    results.BLU_AddSample(new SampleBLU(date_time, Ah, current, -1, resistance, power, voltage));//test value je na CC mode CP se samo azuriranju na osnovu odizmene struje ili snage
                }
            }
            return results;
        }

        /// <summary>
        /// Adds one TestBVR to results per scan key found in the cell tables and writes each row's
        /// value and timestamp into the matching cell. Voltage, inter-voltage, temperature and
        /// density tables follow the same steps and differ only in which cell fields they set.
        /// </summary>
        private static Results exportBVRfromDS(TestSettings testSettings, Results results, DataSet ds)
        {
            // Every table in the dataset is checked against each name test in turn, so a name
            // matching more than one test is processed once per match.
            foreach (DataTable dt in ds.Tables)
            {
                // Voltage without Inter selects the plain cell voltage; the Inter case,
                // Temperature and Density are matched by the blocks below.
                if (dt.TableName.Contains("Voltage") && !dt.TableName.Contains("Inter"))
                {
                    // The scan key is the tail of the table name: five characters when the name
                    // ends in m, otherwise four. Tables of different kinds with the same tail
                    // therefore fill one shared test. A name shorter than that tail makes
                    // Substring throw.
                    string scan = dt.TableName;
                    if (dt.TableName.EndsWith("m"))
                        scan = dt.TableName.Substring(dt.TableName.Length - 5, 5);
                    else
                        scan = dt.TableName.Substring(dt.TableName.Length - 4, 4);

                    // A new test is numbered Tests.Count + 1, so tests are numbered 1, 2, 3 in the
                    // order their first table appears.
                    if (!results.ResultExists(scan))//ako ne postoji merenje u disckuju
                    {
                        TestBVR tr = new TestBVR(scan, results.Tests.Count + 1, 1, testSettings.Cell_min, testSettings.Cell_max, testSettings.Module_number);
                        results.AddTest(tr);
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        // Column 0 is the 1-based cell number, so cell 1 is stored in Cells[0].
                        int cell_number = Convert.ToInt32(dr[0]);
                        double cell_voltage = Convert.ToDouble(dr[1].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                        DateTime cell_time;
                        // The time must match hours:minutes:seconds followed by day/month/year
                        // exactly. On a mismatch, TryParseExact leaves DateTime.MinValue and the
                        // row is still stored.
                        DateTime.TryParseExact(dr[2].ToString(), "HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out cell_time);

                        //upisi u results
                        results.GetResultByScanName(scan).Cells[cell_number - 1].Cell_number = cell_number;
                        results.GetResultByScanName(scan).Cells[cell_number - 1].Cell_voltage = cell_voltage;
                        results.GetResultByScanName(scan).Cells[cell_number - 1].Time_voltage = cell_time;
                    }
                }

                // Inter-voltage tables take the same key and test steps but fill the inter-voltage
                // value and its time.
                if (dt.TableName.Contains("Voltage") && dt.TableName.Contains("Inter"))
                {
                    string scan = dt.TableName;
                    if (dt.TableName.EndsWith("m"))
                        scan = dt.TableName.Substring(dt.TableName.Length - 5, 5);
                    else
                        scan = dt.TableName.Substring(dt.TableName.Length - 4, 4);

                    if (!results.ResultExists(scan))//ako ne postoji merenje u disckuju
                    {
                        TestBVR tr = new TestBVR(scan, results.Tests.Count + 1, 1, testSettings.Cell_min, testSettings.Cell_max, testSettings.Module_number);
                        results.AddTest(tr);
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        int cell_number = Convert.ToInt32(dr[0]);
                        double cell_inter_voltage = Convert.ToDouble(dr[1].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                        DateTime cell_inter_time;
                        DateTime.TryParseExact(dr[2].ToString(), "HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out cell_inter_time);

                        //upisi u results
                        results.GetResultByScanName(scan).Cells[cell_number - 1].Cell_number = cell_number;
                        results.GetResultByScanName(scan).Cells[cell_number - 1].Cell_inter_voltage = cell_inter_voltage;
                        results.GetResultByScanName(scan).Cells[cell_number - 1].Time_inter_voltage = cell_inter_time;

                    }
                }

                // Temperature tables fill the cell temperature and its time in the same way.
                if (dt.TableName.Contains("Temperature"))
                {
                    string scan = dt.TableName;
                    if (dt.TableName.EndsWith("m"))
                        scan = dt.TableName.Substring(dt.TableName.Length - 5, 5);
                    else
                        scan = dt.TableName.Substring(dt.TableName.Length - 4, 4);

                    if (!results.ResultExists(scan))//ako ne postoji merenje u disckuju
                    {
                        TestBVR tr = new TestBVR(scan, results.Tests.Count + 1, 1, testSettings.Cell_min, testSettings.Cell_max, testSettings.Module_number);
                        results.AddTest(tr);
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        int cell_number = Convert.ToInt32(dr[0]);
                        double cell_temperature = Convert.ToDouble(dr[1].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                        DateTime cell_time;
                        DateTime.TryParseExact(dr[2].ToString(), "HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out cell_time);

                        //upisi u results
                        results.GetResultByScanName(scan).Cells[cell_number - 1].Cell_number = cell_number;
                        results.GetResultByScanName(scan).Cells[cell_number - 1].Cell_temperature = cell_temperature;
                        results.GetResultByScanName(scan).Cells[cell_number - 1].Time_temperature = cell_time;
                    }
                }

                // Density rows are written into Tests[0], the first test in results, whatever scan
                // key the table name gives; the key only decides whether a new test is added.
                if (dt.TableName.Contains("Density"))
                {
                    string scan = dt.TableName;
                    if (dt.TableName.EndsWith("m"))
                        scan = dt.TableName.Substring(dt.TableName.Length - 5, 5);
                    else
                        scan = dt.TableName.Substring(dt.TableName.Length - 4, 4);

                    if (!results.ResultExists(scan))//ako ne postoji merenje u disckuju
                    {
                        TestBVR tr = new TestBVR(scan, results.Tests.Count + 1, 1, testSettings.Cell_min, testSettings.Cell_max, testSettings.Module_number);
                        results.AddTest(tr);
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        int cell_number = Convert.ToInt32(dr[0]);
                        double cell_density = Convert.ToDouble(dr[1].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                        DateTime cell_time;
                        DateTime.TryParseExact(dr[2].ToString(), "HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out cell_time);

                        //upisi u results
                        results.Tests[0].Cells[cell_number - 1].Cell_number = cell_number;
                        results.Tests[0].Cells[cell_number - 1].Cell_density = cell_density;
                        results.Tests[0].Cells[cell_number - 1].Time_density = cell_time;
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Builds a standalone list of TestBVR from the same cell tables without a Results object,
        /// one per scan key in order of first appearance. Rows whose cell number exceeds
        /// ts.Module_number are skipped, so a file with more cells than the settings allow imports
        /// only the first Module_number cells.
        /// </summary>
        public static List<TestBVR> getCellResultsFromDS(DataSet ds, TestSettings ts)
        {
            List<TestBVR> tres = new List<TestBVR>();

            foreach (DataTable dt in ds.Tables)
            {
                if (dt.TableName.Contains("Voltage") && !dt.TableName.Contains("Inter"))
                {
                    string broj_skena = dt.TableName;
                    if (dt.TableName.EndsWith("m"))
                        broj_skena = dt.TableName.Substring(dt.TableName.Length - 5, 5);
                    else
                        broj_skena = dt.TableName.Substring(dt.TableName.Length - 4, 4);

                    // True when no test in the list has this scan key yet, so the first table seen
                    // for a key creates its test.
                    if (tres.Select(p => { return p; }).Where(p => p.Scan_number == broj_skena).Count() < 1)//ako ne postoji merenje u disckuju
                    {
                        // Tests are numbered by list position, starting at 1 for the first key
                        // found.
                        TestBVR tr = new TestBVR(broj_skena, tres.Count + 1, 1, ts.Cell_min, ts.Cell_max, ts.Module_number);
                        tres.Add(tr);
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        int cell_number = Convert.ToInt32(dr[0]);
                        // Only cell numbers above Module_number are dropped; a cell number of 0 or
                        // below is not filtered here.
                        if (cell_number <= ts.Module_number)
                        {
                            double cell_voltage = Convert.ToDouble(dr[1].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                            DateTime cell_time;
                            DateTime.TryParseExact(dr[2].ToString(), "HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out cell_time);

                            //upisi u results
                            tres.Where(p => p.Scan_number == broj_skena).First().Cells[cell_number - 1].Cell_number = cell_number;
                            // Each field write repeats the lookup by scan key; the test was added
                            // above if it was missing, so First finds it.
                            tres.Where(p => p.Scan_number == broj_skena).First().Cells[cell_number - 1].Cell_voltage = cell_voltage;
                            tres.Where(p => p.Scan_number == broj_skena).First().Cells[cell_number - 1].Time_voltage = cell_time;
                        }
                    }
                }

                // Inter-voltage tables follow the same path but fill the inter-voltage value and
                // its time.
                if (dt.TableName.Contains("Voltage") && dt.TableName.Contains("Inter"))
                {
                    string broj_skena = dt.TableName;
                    if (dt.TableName.EndsWith("m"))
                        broj_skena = dt.TableName.Substring(dt.TableName.Length - 5, 5);
                    else
                        broj_skena = dt.TableName.Substring(dt.TableName.Length - 4, 4);

                    if (tres.Select(p => { return p; }).Where(p => p.Scan_number == broj_skena).Count() < 1)//ako ne postoji merenje u disckuju
                    {
                        TestBVR tr = new TestBVR(broj_skena, tres.Count + 1, 1, ts.Cell_min, ts.Cell_max, ts.Module_number);
                        tres.Add(tr);
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        int cell_number = Convert.ToInt32(dr[0]);
                        if (cell_number <= ts.Module_number)
                        {
                            double cell_inter_voltage = Convert.ToDouble(dr[1].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                            DateTime cell_inter_time;
                            DateTime.TryParseExact(dr[2].ToString(), "HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out cell_inter_time);

                            //upisi u results
                            tres.Where(p => p.Scan_number == broj_skena).First().Cells[cell_number - 1].Cell_number = cell_number;
                            tres.Where(p => p.Scan_number == broj_skena).First().Cells[cell_number - 1].Cell_inter_voltage = cell_inter_voltage;
                            tres.Where(p => p.Scan_number == broj_skena).First().Cells[cell_number - 1].Time_inter_voltage = cell_inter_time;
                        }
                    }
                }

                // Temperature tables fill the cell temperature and its time in the same way.
                if (dt.TableName.Contains("Temperature"))
                {
                    string broj_skena = dt.TableName;
                    if (dt.TableName.EndsWith("m"))
                        broj_skena = dt.TableName.Substring(dt.TableName.Length - 5, 5);
                    else
                        broj_skena = dt.TableName.Substring(dt.TableName.Length - 4, 4);

                    if (tres.Select(p => { return p; }).Where(p => p.Scan_number == broj_skena).Count() < 1)//ako ne postoji merenje u disckuju
                    {
                        TestBVR tr = new TestBVR(broj_skena, tres.Count + 1, 1, ts.Cell_min, ts.Cell_max, ts.Module_number);
                        tres.Add(tr);
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        int cell_number = Convert.ToInt32(dr[0]);
                        if (cell_number <= ts.Module_number)
                        {
                            double cell_temperature = Convert.ToDouble(dr[1].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                            DateTime cell_time;
                            DateTime.TryParseExact(dr[2].ToString(), "HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out cell_time);

                            //upisi u results
                            tres.Where(p => p.Scan_number == broj_skena).First().Cells[cell_number - 1].Cell_number = cell_number;
                            tres.Where(p => p.Scan_number == broj_skena).First().Cells[cell_number - 1].Cell_temperature = cell_temperature;
                            tres.Where(p => p.Scan_number == broj_skena).First().Cells[cell_number - 1].Time_temperature = cell_time;
                        }
                    }
                }

                if (dt.TableName.Contains("Density"))
                {
                    string broj_skena = dt.TableName;
                    if (dt.TableName.EndsWith("m"))
                        broj_skena = dt.TableName.Substring(dt.TableName.Length - 5, 5);
                    else
                        broj_skena = dt.TableName.Substring(dt.TableName.Length - 4, 4);

                    // Density tables create a test only while the list is still empty and write
                    // every row into tres[0]. If a density table comes before any voltage or
                    // temperature table, the first test therefore takes the density table's scan
                    // key.
                    if (tres.Count == 0)//ako ne postoji merenje u disckuju
                    {
                        TestBVR tr = new TestBVR(broj_skena, tres.Count + 1, 1, ts.Cell_min, ts.Cell_max, ts.Module_number);
                        tres.Add(tr);
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        int cell_number = Convert.ToInt32(dr[0]);
                        if (cell_number <= ts.Module_number)
                        {
                            double cell_density = Convert.ToDouble(dr[1].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                            DateTime cell_time;
                            DateTime.TryParseExact(dr[2].ToString(), "HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out cell_time);

                            //upisi u results
                            tres[0].Cells[cell_number - 1].Cell_number = cell_number;
                            tres[0].Cells[cell_number - 1].Cell_density = cell_density;
                            tres[0].Cells[cell_number - 1].Time_density = cell_time;
                        }
                    }
                }
            }

            return tres;
        }

        /// <summary>
        /// Reads dtResults into a fresh list of SampleBLU, using the same column layout and
        /// Discharge_type rules as the Results import. It also returns the raw profile rows and a
        /// TestSettings2 built from dtTestSettings, and settings is only read. dtResults must
        /// exist, because a missing table yields null and the Columns access throws.
        /// </summary>
        public static Tuple<List<SampleBLU>,List<string[]>, TestSettings2 > getDischargeResultsFromDS(TestSettings settings, DataSet ds) 
        {
            List<SampleBLU> blu = new List<SampleBLU>();
            // These stay empty or default when the dataset has no profile or settings table.
            List<string[]> list = new List<string[]>();
            TestSettings2 ts = new TestSettings2();

            DataTable dt = ds.Tables["dtResults"];
            if (dt.Columns.Count > 5)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string vreme = dr[1].ToString();
                    int t1 = Convert.ToInt32(vreme.Split('h')[0]);//sat
                    vreme = vreme.Split('h')[1];
                    int t2 = Convert.ToInt32(vreme.Split('m')[0]);//minuti
                    vreme = vreme.Split('m')[1];
                    int t3 = Convert.ToInt32(vreme.Split('s')[0]);//sekunde
                    double Ah = Convert.ToDouble(dr[2].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//kapacitet
                    double current = Convert.ToDouble(dr[3].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//struja baterije
                    double voltage = Convert.ToDouble(dr[4].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//napon baterije
                    double power = Convert.ToDouble(dr[5].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                    double resistance = 0;
                    // As in the Results import, a six-column table or a bad resistance cell gives
                    // PositiveInfinity.
                    try { resistance = Convert.ToDouble(dr[6].ToString().Replace(',', '.'), CultureInfo.InvariantCulture); }
                    catch { resistance = double.PositiveInfinity; }
                    //datetime
                    DateTime date_time = DateTime.Today;
                    date_time = date_time.Add(new TimeSpan(t1, t2, t3));

                    blu.Add(new SampleBLU(date_time, Ah, current, 0, power, resistance, voltage));//test value je na CC mode CP se samo azuriranju na osnovu odizmene struje ili snage
                }
            }
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string vreme = dr[1].ToString();
                    int t1 = Convert.ToInt32(vreme.Split('h')[0]);//sat
                    vreme = vreme.Split('h')[1];
                    int t2 = Convert.ToInt32(vreme.Split('m')[0]);//minuti
                    vreme = vreme.Split('m')[1];
                    int t3 = Convert.ToInt32(vreme.Split('s')[0]);//sekunde
                    double Ah = Convert.ToDouble(dr[2].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//kapacitet
                    double test_value = Convert.ToDouble(dr[3].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//struja baterije
                    double voltage = Convert.ToDouble(dr[4].ToString().Replace(",", "."), CultureInfo.InvariantCulture);//napon baterije
                    double current = 0;
                    double power = 0;
                    double resistance = 0;
                    // Discharge_type 1, 2 or 3 decides whether the test value is current,
                    // resistance or power; any other value leaves all three at 0.
                    switch (settings.Discharge_type)
                    {
                        case 1://CC
                            current = test_value;
                            power = Math.Round(Ah / current, 2);
                            resistance = Math.Round(Ah * current, 2);
                            break;
                        case 2://CR
                            current = Math.Round(test_value / Ah, 1);
                            power = Math.Round(Ah / current, 2);
                            resistance = test_value;
                            break;
                        case 3://CP
                            power = test_value;
                            current = Math.Round(Ah / power, 1);
                            resistance = Math.Round(Ah * current, 2);
                            break;
                    }

                    //datetime
                    DateTime date_time = DateTime.Today;
                    date_time = date_time.Add(new TimeSpan(t1, t2, t3));

                    blu.Add(new SampleBLU(date_time, Ah, current, 0, resistance, power, voltage));//test value je na CC mode CP se samo azuriranju na osnovu odizmene struje ili snage
                }
            }
            // Profile rows are returned as string arrays without parsing, so unlike ReadDataSet no
            // Test_value maximum is computed here.
            if (ds.Tables.Contains("dtProfile"))
                list = TestPlan.DataSetExport.fromTableToList(ds.Tables["dtProfile"]);

            if (ds.Tables.Contains("dtTestSettings"))
            {
                ts = TestPlan.DataSetExport.CreateClassFromTable<TestSettings2>(ds.Tables["dtTestSettings"]);

                // Only the passed-in settings.Profile_mode decides this override; the flag is not
                // read from this dataset here.
                if (settings.Profile_mode)
                {
                    ts.Test_value = "Profile mode";
                }
            }
            // The tuple holds samples, then profile rows, then the generic settings.
            return new Tuple<List<SampleBLU >, List<string[]>, TestSettings2>(blu, list, ts);
        }
       

    }
}
