/*
 * Keeps the measurement data of one test session in static lists that every Results instance
 * shares: BVR scans, IBAR tests, BLU samples, charge current and voltage values, and raw
 * monitoring status bytes. The add methods number each entry as it arrives (charge and voltage
 * values and scans from 1, BLU samples from 0) and set the instance flag updated, while ResetClass
 * empties every list for the next session. The read methods turn the stored data into DataTables
 * of formatted values, chart Series and lists keyed by scan or test number. Critical tables take
 * each active cell's latest value, give it a color code from the limits in TestSettings through
 * getColorCode or getCustomLimitsColorCode, and sort the rows by that code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using ZALRINIA.Aplikacija.BATApp.Resources;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using System.Data;
using ZALRINIA.Aplikacija.BATApp.TestPlan;
using System.Globalization;
using System.Threading;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport
{
    /// <summary>
    /// Measurement results passed from AK for each monitoring unit.
    /// </summary>
    public class Results
    {
        /// <summary>
        /// Every backing list in the class is static, so all Results instances read and write the
        /// same data; the instance properties are only views onto these shared fields.
        /// </summary>
        private static List<CurrentCharge> chargeValues = new List<CurrentCharge>();

        /// <summary>
        /// The setter replaces the shared list for every instance, and the Last… properties and the
        /// capacity methods then read the new list.
        /// </summary>
        public List<CurrentCharge> ChargeValues
        {
            get { return chargeValues; }
            set { chargeValues = value; }
        }

        private static List<VoltageCharge> voltageValues = new List<VoltageCharge>();

        public List<VoltageCharge> VoltageValues
        {
            get { return voltageValues; }
            set { voltageValues = value; }
        }

        private static List<TestBVR> tests = new List<TestBVR>();
        private static List<TestIBAR> ibarTests = new List<TestIBAR>();

        /// <summary>
        /// This is the list of tests included in the current measurement. Test is what is obtained as result of BVS scan or IBAR test execution
        /// </summary>
        public List<TestBVR> Tests
        {
            get { return tests; }
            set { tests = value; }
        }

        public List<TestIBAR> IbarTests
        {
            get { return ibarTests; }
            set { ibarTests = value; }
        }

        private static List<SampleBLU> blu_samples = new List<SampleBLU>();

        public List<SampleBLU> Blu_samples
        {
            get { return blu_samples; }
            set { blu_samples = value; }
        }

        /// <summary>
        /// Returns the most recently appended BLU sample, or null when none exist. BLU_AddSample
        /// updates an existing sample in place when its time matches, so the last element is not
        /// always the most recently touched sample.
        /// </summary>
        public SampleBLU LastSample
        {
            get
            {
                if (blu_samples.Count > 0)
                    return blu_samples[blu_samples.Count - 1];
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns the newest charge value by list position, or null on an empty list.
        /// </summary>
        public CurrentCharge LastCurrentCharge
        {
            get
            {
                if (ChargeValues.Count > 0)
                    return ChargeValues[ChargeValues.Count - 1];
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns the newest voltage value by list position, or null on an empty list.
        /// </summary>
        public VoltageCharge LastVoltageCharge
        {
            get
            {
                if (VoltageValues.Count > 0)
                    return VoltageValues[VoltageValues.Count - 1];
                else
                    return null;
            }
        }

        /// <summary>
        /// Public and static, so code outside the class can also replace or change this list
        /// directly.
        /// </summary>
        public static List<byte[]> monitoringStatus = new List<byte[]>();

        public List<byte[]> MonitoringStatus
        {
            get { return monitoringStatus;  }
            // A null assignment is ignored and the current list is kept, so the getter never
            // returns null unless the field itself is set to null.
            set {
                if(value != null)
                    monitoringStatus = value;
            }
        }

        /// <summary>
        /// Cursor for CalculateCurrentCapacityForUIMode: the index of the next charge value whose
        /// capacity is to be computed. Unlike the lists it belongs to each instance.
        /// </summary>
        private int sampleNumber;
        /// <summary>
        /// Set to true by every add method and by BLU_AddSample; nothing in this class sets it back
        /// to false, so the caller has to clear it after it reacts to new data.
        /// </summary>
        public bool updated;

        /// <summary>
        /// Taken from the UI culture when the instance is built and later pushed onto the thread's
        /// CurrentCulture by the critical table methods, so their String.Format output uses that
        /// culture's decimal separator.
        /// </summary>
        CultureInfo currentCulture = CultureInfo.CurrentUICulture;

        public Results()
        {
        }

        #region Current Charge methods

        /// <summary>
        /// Calculates capacity for charger of special version which measures current in offline mode, and
        /// cycle time is set to 0, this fits for samples list in User interface.
        /// This function is called after test finished.
        /// </summary>
        /// <param name="sampleRate">Sample rate in seconds (it is diference between samples in time)</param>
        public void CalculateCapacityForUIMode(double sampleRate)
        {
            // A rate of 0 means the rate is to be derived from the stored samples, which requires
            // at least three charge values (see CalculateSampleRate).
            sampleRate = (sampleRate == 0) ? this.CalculateSampleRate() : sampleRate;

            // The first sample is the zero point of the integration, so its own current is never
            // added. An empty list throws here on index 0.
            Results.chargeValues[0].CapacityUIMode = 0;

            double previousCapacity = 0;
            // Integrates current over time as a running sum of current × seconds / 3600, giving
            // ampere-hours. Example with a rate of 10 s and a current of 36 A on every sample:
            // index 1 gets 0.1, index 2 gets 0.2, index 3 gets 0.3.
            for (int i = 1; i < Results.chargeValues.Count; i++)
            {
                // Rounds each step to four decimals and feeds the rounded value into the next
                // step, so rounding error carries forward through the sum.
                Results.chargeValues[i].CapacityUIMode = Math.Round(previousCapacity + Results.chargeValues[i].CP_current * sampleRate / 3600, 4);
                previousCapacity = Results.chargeValues[i].CapacityUIMode;
            }
        }

        /// <summary>
        /// Ressets sample number for current capacity calculation
        /// </summary>
        public void ResetSampleNuberForCapacityCalculation()
        {
            this.sampleNumber = 0;
        }

        /// <summary>
        /// Calculates samples rate in seconds. (Difference between sample time for first and next sample)
        /// </summary>
        /// <returns>Samples rate in seconds</returns>
        public double CalculateSampleRate()
        {
            // Uses the gap between the second and third samples, so at least three charge values
            // are needed, otherwise indexing throws. CP_sampleTime is built from whole hours,
            // minutes and seconds in AddNewChargeValue, so the rate comes out as a whole number of
            // seconds.
            return Convert.ToDouble((Results.chargeValues[2].CP_sampleTime - Results.chargeValues[1].CP_sampleTime).TotalSeconds);
        }

        /// <summary>
        /// Calculates current capacity for charger of special version which measures current in offline mode, and
        /// cycle time is set to 0, this fits for samples list in User interface.
        /// </summary>
        public void CalculateCurrentCapacityForUIMode(double sampleRate)
        {
            // Incremental form of CalculateCapacityForUIMode: each call handles one sample at
            // sampleNumber and advances the cursor, so it has to be called once per added charge
            // value, in order, after ResetSampleNuberForCapacityCalculation at the start of a run.
            if (this.sampleNumber == 0)
            {
                Results.chargeValues[this.sampleNumber].CapacityUIMode = 0;
                this.sampleNumber++;
            }
            else
            {
                // Builds on the capacity already stored for the previous sample, so calling it
                // before the previous sample was processed or skipping a call breaks the running
                // sum. A cursor beyond the list end throws.
                Results.chargeValues[this.sampleNumber].CapacityUIMode = Math.Round(Results.chargeValues[this.sampleNumber - 1].CapacityUIMode + Results.chargeValues[this.sampleNumber].CP_current * sampleRate / 3600, 4);
                this.sampleNumber++;
            }
        }

        /// <summary>
        /// Adds new charge-discharge data value received from acquisition card (charge-discharge current and voltage)
        /// </summary>
        /// <param name="_chargeValue">Charge-discharge data value</param>
        public void AddNewChargeValue(CurrentCharge _chargeValue)
        {
            // The appended value gets a 1-based CP_sampleID equal to the new list count, so the
            // first value has ID 1.
            Results.chargeValues.Add(_chargeValue);
            Results.chargeValues[Results.chargeValues.Count - 1].CP_sampleID = Results.chargeValues.Count;

            // Elapsed time is measured from the real time of the first stored value, so the first
            // value gets a zero span.
            TimeSpan t = Results.chargeValues[Results.chargeValues.Count - 1].CP_realTime - Results.chargeValues[0].CP_realTime;
            // Only the hours, minutes and seconds of the span are kept on today's date, so days
            // drop out: 25 h elapsed is stored as 01:00:00. Example: first value at 10:00:00 and
            // this one at 11:02:05 gives today's date with 01:02:05.
            Results.chargeValues[Results.chargeValues.Count - 1].CP_sampleTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, t.Hours, t.Minutes, t.Seconds);
            updated = true;
        }

        /// <summary>
        /// Adds charge - discharge data value received from acquisition card (charge-discharge current and voltage)
        /// </summary>
        /// <param name="voltageValue"></param>
        public void AddNewVoltageValue(VoltageCharge voltageValue)
        {
            // Same numbering as for charge values: VoltageID is the 1-based position in the list.
            Results.voltageValues.Add(voltageValue);
            Results.voltageValues[Results.voltageValues.Count - 1].VoltageID = Results.voltageValues.Count;

            // Elapsed time is taken against the first voltage value, independently of the charge
            // list.
            TimeSpan t = Results.voltageValues[Results.voltageValues.Count - 1].RealTime - Results.voltageValues[0].RealTime;
            Results.voltageValues[Results.voltageValues.Count - 1].SampleTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, t.Hours, t.Minutes, t.Seconds);
            updated = true;
        }

        #endregion //Current Charge methods

        /// <summary>
        /// Appends raw status byte arrays in the order received; an empty list adds nothing, and a
        /// null list throws on the Count check.
        /// </summary>
        public void AddNewMonitoringStatuses(List<byte[]> status)
        {
            if (status.Count > 0)
            {
                Results.monitoringStatus.AddRange(status);
            }
        }

        #region BLU Method

        /// <summary>
        /// Checks if sample is added
        /// </summary>
        /// <returns>True-if sample is added</returns>
        public bool BLU_SampleExists()
        {
            // True when at least one BLU sample is stored.
            bool st = false;

            if (blu_samples.Count > 0)
            {
                st = true;
            }

            return st;
        }

        /// <summary>
        /// Checks if results from current charge or voltage charge are existing
        /// </summary>
        /// <returns></returns>
        public bool BVS_SampleExists()
        {
            bool st = false;

            // True when either the voltage list or the charge list holds data, even if the other
            // is empty.
            if (voltageValues.Count > 0 || chargeValues.Count > 0)
            {
                st = true;
            }

            return st;
        }

        /// <summary>
        /// Reset blu measured value list
        /// </summary>
        public void BLU_ResetBluSamples()
        {
            // Clears only the BLU samples; the other shared lists are kept.
            blu_samples.Clear();
        }

        /// <summary>
        /// Adds new blu sample
        /// </summary>
        /// <param name="_sample"></param>
        /// <returns></returns>
        public void BLU_AddSample(SampleBLU _sample)
        {
            // Sample_time is the key: a sample whose time already exists overwrites the measured
            // values of the stored one instead of adding a row, so repeated readings for the same
            // moment leave a single entry.
            if (blu_samples.Where(p => p.Sample_time == _sample.Sample_time).Count() > 0)
            {
                // With several samples of the same time, Find returns the first, so only that one
                // is updated.
                SampleBLU existingSample = blu_samples.Find(p => p.Sample_time == _sample.Sample_time);

                // Sample_id and Sample_time of the existing sample are kept; only the six measured
                // values are copied.
                blu_samples[blu_samples.IndexOf(existingSample)].Voltage = _sample.Voltage;
                blu_samples[blu_samples.IndexOf(existingSample)].Current = _sample.Current;
                blu_samples[blu_samples.IndexOf(existingSample)].ClampCurrent = _sample.ClampCurrent;
                blu_samples[blu_samples.IndexOf(existingSample)].Power = _sample.Power;
                blu_samples[blu_samples.IndexOf(existingSample)].Resistance = _sample.Resistance;
                blu_samples[blu_samples.IndexOf(existingSample)].Capacity = _sample.Capacity;
            }
            else
            {
                // New samples get a 0-based Sample_id equal to the count before insertion, unlike
                // the 1-based IDs of charge and voltage values.
                _sample.Sample_id = blu_samples.Count;
                blu_samples.Add(_sample);
            }

            updated = true;
        }

        /// <summary>
        /// gets the maximum value of sample set
        /// </summary>
        /// <param name="kanal">Set 0  for maximum voltage, set 1 for maximum current, set 2 for maximum power, set 3 for maximum
        /// resistance, set 4 for maximum capacity</param>
        /// <returns>Selected value</returns>
        public double BLU_getMaxValueSample(int kanal)
        {
            // Returns 0 when there are no samples or when kanal is not 0–4.
            double maxValue = 0;
            // Forcing kanal to -1 on an empty list avoids calling Max on an empty sequence, which
            // would throw.
            if (blu_samples.Count == 0)
                kanal = -1;

            switch (kanal)
            {
                case 0:
                    maxValue = blu_samples.Select(p => p.Voltage).Max();
                    break;
                case 1:
                    maxValue = blu_samples.Select(p => p.Current).Max();
                    break;
                case 2:
                    maxValue = blu_samples.Select(p => p.Power).Max();
                    break;
                case 3:
                    // Resistance is capped at 300, so a sample of 450 reports 300 as the maximum.
                    maxValue = blu_samples.Select(p => p.Resistance).Max();
                    if (maxValue > 300)
                        maxValue = 300;
                    break;
                case 4:
                    maxValue = blu_samples.Select(p => p.Capacity).Max();
                    break;
                case -1:
                    maxValue = 0;
                    break;
                default:
                    break;
            }

            return maxValue;
        }

        /// <summary>
        /// gets the minimum value of sample set
        /// </summary>
        /// <param name="kanal">Set 0 for minimum voltage, set 1 for minimum current, set 2 for minimum power , set 3 for minimum
        /// resistance,set 4 for minimum capacity</param>
        /// <returns>Selected value</returns>
        public double BLU_getMinValueSample(int kanal)
        {
            // Mirror of BLU_getMaxValueSample: 0 on an empty list or an unknown kanal.
            double minValue = 0;
            if (blu_samples.Count == 0)
                kanal = -1;

            switch (kanal)
            {
                case 0:
                    minValue = blu_samples.Select(p => p.Voltage).Min();
                    break;
                case 1:
                    minValue = blu_samples.Select(p => p.Current).Min();
                    break;
                case 2:
                    minValue = blu_samples.Select(p => p.Power).Min();
                    break;
                case 3:
                    // The 300 cap also applies to the minimum, so it only changes the result when
                    // every resistance is above 300.
                    minValue = blu_samples.Select(p => p.Resistance).Min();
                    if (minValue > 300)
                        minValue = 300;
                    break;
                case 4:
                    minValue = blu_samples.Select(p => p.Capacity).Min();
                    break;
                case -1:
                    minValue = 0;
                    break;
                default:
                    break;
            }

            return minValue;
        }

        /// <summary>
        /// writes values for one type (voltage, current,...) and adds value to a list (Series) for graph
        /// </summary>
        /// <param name="kanal">set 0 for voltage values, set 1 for current values, set 2 for power values,
        /// set 3 for resistance values,set 4 for capacity values, 5 for X axes</param>
        public List<double> BLU_getListBLUSamples(int kanal)
        {
            // An unknown kanal returns an empty list, not null.
            List<double> data = new List<double>();

            switch (kanal)
            {
                case 0:
                    data = blu_samples.Select(p => p.Voltage).ToList();
                    break;
                case 1:
                    data = blu_samples.Select(p => p.Current).ToList();
                    break;
                case 2:
                    data = blu_samples.Select(p => p.Power).ToList();
                    break;
                case 3:
                    data = blu_samples.Select(p => p.Resistance).ToList();
                    break;
                case 4:
                    data = blu_samples.Select(p => p.Capacity).ToList();
                    break;
                case 5:
                    // X values are seconds since midnight of each sample time, so 00:01:30 becomes
                    // 90; the date part is dropped.
                    data = blu_samples.Select(p => p.Sample_time.TimeOfDay.TotalSeconds).ToList();
                    break;
                default:
                    break;
            }
            return data;
        }

        /// <summary>
        /// gets an Numerical table containing all blu values
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable BLU_getNumericalResults()
        {
            // Every value column except Sample is text formatted for display, so the table is
            // meant for showing, not for further calculation.
            DataTable dt = new DataTable("dtResults");

            dt.Columns.Add("Sample", typeof(int));
            dt.Columns.Add("Time", typeof(string));
            dt.Columns.Add("Voltage [V]", typeof(string));
            dt.Columns.Add("Test current [A]", typeof(string));
            dt.Columns.Add("Capacity [Ah]", typeof(string));
            dt.Columns.Add("Test power [kW]", typeof(string));
            dt.Columns.Add("Test resistance [Ohm]", typeof(string));

            foreach (SampleBLU sample in blu_samples)
            {
                // Shows the time of day of the sample as hh:mm:ss; the date part is dropped.
                string t = sample.Sample_time.TimeOfDay.ToString(@"hh\:mm\:ss");
                dt.Rows.Add(sample.Sample_id,
                            t,
                            String.Format("{0:0.0}", Convert.ToDouble(sample.Voltage, CultureInfo.InvariantCulture)),
                            String.Format("{0:0.0}", Convert.ToDouble(sample.Current, CultureInfo.InvariantCulture)),
                            String.Format("{0:0.00000}", Convert.ToDouble(sample.Capacity, CultureInfo.InvariantCulture)),
                            String.Format("{0:0.00}", Convert.ToDouble(sample.Power, CultureInfo.InvariantCulture)),
                            String.Format("{0:0.0}", Convert.ToDouble(sample.Resistance, CultureInfo.InvariantCulture)));
            }
            return dt;
        }

        /// <summary>
        /// Typed variant of BLU_getNumericalResults: the table and column names come from
        /// StringResources and the columns hold numbers and a TimeSpan, so the result can be sorted
        /// and processed.
        /// </summary>
        public DataTable BLU_getNumericalResults2()
        {
            DataTable dt = new DataTable(StringResources.DischargeSamples);

            dt.Columns.Add(StringResources.Samples, typeof(int));
            dt.Columns.Add(StringResources.Time, typeof(TimeSpan));
            dt.Columns.Add(StringResources.VoltageV, typeof(double));
            dt.Columns.Add(StringResources.TestCurrentA, typeof(double));
            dt.Columns.Add(StringResources.TestCapacityAh, typeof(double));
            dt.Columns.Add(StringResources.TestPowerkW, typeof(double));
            dt.Columns.Add(StringResources.TestResistanceOhm, typeof(double));

            foreach (SampleBLU sample in blu_samples)
            {
                // Voltage is passed as a three-decimal string, which the double column converts
                // when the row is added; the other values are stored unrounded.
                dt.Rows.Add(sample.Sample_id,
                            sample.Sample_time.TimeOfDay,
                            string.Format("{0:0.000}", sample.Voltage),
                            sample.Current,
                            sample.Capacity,
                            sample.Power,
                            sample.Resistance);
            }

            return dt;
        }

        #endregion // BLU Methode

        #region Get data methodss

        /// <summary>
        /// Gets all charger measured data for UI mode in a DataTable format
        /// </summary>
        /// <returns>Table of charger results</returns>
        public DataTable GetCellResultsForUIMode()
        {
            // Text columns for display; the table is passed through DataSetExport.newDtUIMode
            // before it is returned.
            DataTable dt = new DataTable("dtUIMode");
            dt.Columns.Add("Sample", typeof(int));
            dt.Columns.Add("Time", typeof(string));
            dt.Columns.Add("Voltage [V]", typeof(string));
            dt.Columns.Add("Total current [A]", typeof(string));
            dt.Columns.Add("Capacity [Ah]", typeof(string));

            // Rows follow the charge list; voltage is paired by index, so the i-th voltage value
            // is shown next to the i-th charge value.
            for (int i = 0; i < Results.chargeValues.Count; i++)
            {
                // When the voltage list is shorter than the charge list, the missing voltages show
                // as "-".
                string volt = (i < VoltageValues.Count) ? String.Format("{0:0.0}", Convert.ToDouble(VoltageValues[i].VoltageValue, CultureInfo.InvariantCulture)) : "-";
                // Capacity is the CapacityUIMode value, which stays at its default until
                // CalculateCapacityForUIMode or CalculateCurrentCapacityForUIMode has run.
                dt.Rows.Add(Results.chargeValues[i].CP_sampleID,
                            Results.chargeValues[i].CP_sampleTime.TimeOfDay,
                            volt,
                            String.Format("{0:0.0}", Convert.ToDouble(Results.chargeValues[i].CP_current, CultureInfo.InvariantCulture)),
                            String.Format("{0:0.0000}", Convert.ToDouble(Results.chargeValues[i].CapacityUIMode, CultureInfo.InvariantCulture)));
            }

            return DataSetExport.newDtUIMode(dt);
        }

        #endregion // Get data methods

        #region Test methods

        /// <summary>
        /// Adds new BVS test to the final list of tests
        /// </summary>
        /// <param name="_test">TestBVS object</param>
        public void AddTest(TestBVR _test)
        {
            // Ordinal numbers are 1-based list positions; several chart and lookup methods rely on
            // this, e.g. GetResultByOrdinalNumber reads tests[ord_num - 1].
            _test.Ordinal_number = Results.tests.Count + 1;
            Results.tests.Add(_test);
            updated = true;
        }

        /// <summary>
        /// Adds new IBAR test to the final list of tests
        /// </summary>
        /// <param name="_ibartest">TestIBAR object</param>
        public void AddIBARTest(TestIBAR _ibartest)
        {
            // Same 1-based ordinal numbering for IBAR tests.
            _ibartest.OrdinalNumber = Results.ibarTests.Count + 1;
            Results.ibarTests.Add(_ibartest);
            updated = true;
        }

        /// <summary>
        /// Oterwrite if there are fields with default cell values in given scan 
        /// </summary>
        /// <param name="_test"></param>
        public void OverwriteScan(TestBVR _test)
        {
            // The scan must already exist: with no match FindIndex gives -1 and indexing tests[-1]
            // below throws.
            int scanPosition = tests.FindIndex(p => p.Scan_number == _test.Scan_number);

            // Cells are matched by position, so the incoming scan must not have more cells than
            // the stored one.
            for (int i = 0; i < _test.Cells.Count; i++)
            {
                // Only cells whose new value differs from the DefaultCellValue sentinel are
                // copied, so a partial scan fills in its cells without erasing values already
                // stored for others. The time goes along with its value.
                if (_test.Cells[i].Cell_voltage != Settings2.Default.DefaultCellValue)
                {
                    tests[scanPosition].Cells[i].Cell_voltage = _test.Cells[i].Cell_voltage;
                    tests[scanPosition].Cells[i].Time_voltage = _test.Cells[i].Time_voltage;
                }

                // Temperature is merged independently of voltage, so a cell can get a new
                // temperature and keep its old voltage.
                if (_test.Cells[i].Cell_temperature != Settings2.Default.DefaultCellValue)
                {
                    tests[scanPosition].Cells[i].Cell_temperature = _test.Cells[i].Cell_temperature;
                    tests[scanPosition].Cells[i].Time_temperature = _test.Cells[i].Time_temperature;
                }
            }
        }

        /// <summary>
        /// Adds new BVS test to the existing list in descending order of time
        /// </summary>
        /// <param name="_test"></param>
        public void AddTestWithShift(TestBVR _test)
        {
            // Scans with no voltage, temperature, intercell or ambient results are removed first,
            // so they do not take up an ordinal number.
            CheckIfExistEmptyTestAndRemove();

            // The list is kept newest first: every existing scan moves down one ordinal and the
            // new one takes ordinal 1 at index 0. Scan_number is left unchanged.
            foreach (TestBVR t in tests)
            {
                t.Ordinal_number++;
            }
            _test.Ordinal_number = 1;
            tests.Insert(0, _test);
            updated = true;
        }

        /// <summary>
        /// Adds new BVS test to the existing list based on comparison with the given time
        /// </summary>
        /// <param name="_test"></param>
        /// <param name="_time"></param>
        public void AddTest(TestBVR _test, DateTime _time)
        {
            if (tests.Count > 0)
            {
                // Appends only if the first cell's voltage time of the last stored scan is earlier
                // than _time; otherwise the scan is dropped without a message and updated stays as
                // it was.
                if (tests[tests.Count - 1].Cells[0].Time_voltage < _time)
                {
                    // Scan numbers are 1-based counts padded to four digits: with three stored
                    // scans the new one becomes "0004".
                    _test.Scan_number = (tests.Count + 1).ToString().PadLeft(4, '0');
                    _test.Ordinal_number = tests.Count + 1;
                    tests.Add(_test);
                    updated = true;
                }
            }
            else
            {
                _test.Scan_number = (tests.Count + 1).ToString().PadLeft(4, '0');
                _test.Ordinal_number = tests.Count + 1;
                tests.Add(_test);
                updated = true;
            }
        }

        /// <summary>
        /// Adds new BVS test in existing list
        /// </summary>
        /// <param name="_test"></param>
        /// <param name="settings"></param>
        public void AddTestExisting(TestBVR _test, TestSettings settings)
        {
            // Appends unconditionally, with the same four-digit scan number and 1-based ordinal as
            // AddTest(_test, _time).
            _test.Scan_number = (tests.Count + 1).ToString().PadLeft(4, '0');
            _test.Ordinal_number = tests.Count + 1;
            tests.Add(_test);
            updated = true;
        }

        /// <summary>
        /// Adds new IBAR test
        /// </summary>
        /// <param name="test"></param>
        public void AddIBARTestExisting(TestIBAR test)
        {
            // IBAR test numbers are plain 1-based counts without padding, so the fourth test is
            // "4".
            test.TestNumber = (Results.ibarTests.Count + 1).ToString();
            test.OrdinalNumber = Results.ibarTests.Count + 1;
            Results.ibarTests.Add(test);
            updated = true;
        }

        /// <summary>
        /// Adds new BVS test that is older than the last recorded BVS test
        /// </summary>
        /// <param name="_test"></param>
        public void AddTestWithShiftOther(TestBVR _test)
        {
            // The first cell's voltage time marks when the scan was taken and is used for both the
            // duplicate check and the ordering.
            DateTime testTimeSpan = _test.Cells[0].getTimeValue(ResultTypeEnum.CellVoltage);
            // A scan with exactly the same time as a stored one is ignored.
            if (!tests.Exists(p => p.Cells[0].getTimeValue(ResultTypeEnum.CellVoltage) == testTimeSpan))
            {
                // Looks for the last scan that is older than the new one, so the list must be in
                // ascending time order. With no older scan the result is -1 and the new scan goes
                // to index 0 with ordinal 1.
                int insert_place = tests.FindLastIndex(p => p.Cells[0].getTimeValue(ResultTypeEnum.CellVoltage) < testTimeSpan);
                // Example: stored scans at times 1, 2 and 4 with ordinals 1–3 and a new scan at
                // time 3: insert_place is 1, so the new scan becomes ordinal 3 / "0003" at index
                // 2, and the loop below moves the scan at time 4 to ordinal 4 / "0004".
                int num = insert_place + 2;

                _test.Ordinal_number = num;
                _test.Scan_number = num.ToString().PadLeft(4, '0');

                tests.Insert(insert_place + 1, _test);

                // Only scans newer than the inserted one are renumbered, and both ordinal and scan
                // number move up by one so that they keep matching the list positions.
                foreach (TestBVR t in tests.Where(p => p.Cells[0].getTimeValue(ResultTypeEnum.CellVoltage) > testTimeSpan))
                {
                    int t_temp = t.Ordinal_number + 1;
                    t.Ordinal_number = t_temp;
                    t.Scan_number = t_temp.ToString().PadLeft(4, '0');
                }
            }
        }

        /// <summary>
        /// Checks if some results are not complete
        /// </summary>
        private void CheckIfExistEmptyTestAndRemove()
        {
            // Removes in place every scan that EmptyResults marks, before AddTestWithShift
            // renumbers the list.
            tests.RemoveAll(new Predicate<TestBVR>(EmptyResults));
        }

        /// <summary>
        /// Checks if results are exist and calling function for check cell
        /// results
        /// </summary>
        /// <param name="tbvr"></param>
        /// <returns></returns>
        private bool EmptyResults(TestBVR tbvr)
        {
            bool st = false;

            // A scan counts as empty only when all four result types are missing; density results
            // are not part of the check.
            if (!tbvr.ResultsExist(ResultTypeEnum.CellVoltage)
               && !tbvr.ResultsExist(ResultTypeEnum.CellTemperature)
               && !tbvr.ResultsExist(ResultTypeEnum.IntercellConnectionVoltage)
               && !tbvr.ResultsExist(ResultTypeEnum.AmbientTemperature)
               )
                st = true;

            return st;
        }

        #endregion // Test methods

        #region Critical results in UI mode

        /// <summary>
        /// Gets Cell BVS critical values table
        /// </summary>
        /// <param name="type"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        private DataTable getCriticalCellTable(ResultTypeEnum type, TestSettings settings, bool no_check)
        {
            // Applies the culture captured at construction to the calling thread, which affects
            // String.Format below and stays in effect after the method returns.
            Thread.CurrentThread.CurrentCulture = currentCulture;
            string value_type = "";
            string format = "";
            string ordering = "";

            switch (type)
            {
                // Each case picks a localized column label, a display format and the direction in
                // which Value is sorted within one color code. An empty ordering, as for voltage,
                // means the default ascending sort, so the lowest voltages come first.
                case ResultTypeEnum.CellVoltage:
                    value_type = DataSetExport.getLocalizableString("VoltageV");
                    format = "{0:0.000}";
                    ordering = "";
                    break;
                case ResultTypeEnum.CellTemperature:
                // Cell and ambient temperature share a label and a format, and the hottest values
                // come first.
                case ResultTypeEnum.AmbientTemperature:
                    value_type = DataSetExport.getLocalizableString("TemperatureC");
                    format = "{0:0.0}";
                    ordering = " DESC";
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    value_type = DataSetExport.getLocalizableString("VoltagemV");
                    format = "{0:0.000}";
                    ordering = " DESC";
                    break;
                // Other types leave label and format empty, so the value column has an empty name
                // and the raw format string.
                case ResultTypeEnum.CellDensity:
                    value_type = DataSetExport.getLocalizableString("Density");
                    format = "{0:0.0000}";
                    ordering = " DESC";
                    break;
                default:
                    break;
            }

            DataTable dt = new DataTable();

            string cell_type = DataSetExport.getLocalizableString("Cell");
            // The label switches to "cell group" when the number of modules differs from the
            // number of cells, meaning each row stands for a group.
            if (settings.Module_number != settings.Cell_number)
            {
                cell_type = DataSetExport.getLocalizableString("CellGroup");
            }
            dt.Columns.Add("#" + cell_type, typeof(int));
            dt.Columns.Add(value_type, typeof(string));
            // ColorCode and Value are the sort keys; the display column holds the formatted
            // string.
            dt.Columns.Add("ColorCode", typeof(int));
            dt.Columns.Add("Value", typeof(double));

            if (tests.Count != 0)
            {
                // Only the cells of the last scan in the list define which rows are built.
                TestBVR lastTest = tests.Last();
                for (int i = 0; i < lastTest.Cells.Count; i++)
                {
                    int j = i + 1;

                    // Inactive cells are skipped; a cell whose index is beyond the Active_cells
                    // list counts as active.
                    if (i < settings.Active_cells.Count ? settings.Active_cells[i] : true)
                    {
                        // The row is added before its value is known. If the value stays at the
                        // sentinel, the row remains empty and its null ColorCode is removed by the
                        // RowFilter below.
                        dt.Rows.Add();
                        double last_value = Settings2.Default.DefaultCellValue;

                        // With no_check the value comes straight from the last scan; otherwise
                        // getLastCellValue searches all scans for the newest value of that cell.
                        if (no_check)
                        {
                            try
                            {
                                // j - 1 equals i. Any exception leaves the sentinel, and the cell
                                // is then left out of the result.
                                last_value = tests[tests.Count - 1].Cells[j - 1].getValue(type);
                            }
                            catch { }
                        }
                        else
                        {
                            last_value = getLastCellValue(type, j);
                        }

                        // The sentinel marks "no measurement", so such cells get no color code and
                        // drop out of the table.
                        if (last_value != Settings2.Default.DefaultCellValue)
                        {
                            // lastCell is always false here, so getColorCode uses the normal
                            // voltage limits, not the ones for the last cell.
                            bool lastCell = false;
                            int color_code;
                            // With custom limits each cell is checked against its own limits by
                            // its 0-based index i.
                            if (settings.FlagCustomLimits)
                            {
                                color_code = getCustomLimitsColorCode(i, settings, type, last_value);
                            }
                            else
                            {
                                color_code = getColorCode(settings, type, last_value, lastCell);
                            }

                            if (type == ResultTypeEnum.IntercellConnectionVoltage || type == ResultTypeEnum.CellVoltage)//PR sa merenjem naponske ispravljac vraca negativne intercell vrednosti
                            {
                                // The color code has already been worked out from the signed
                                // value; only the shown and sorted value becomes positive.
                                last_value = Math.Abs(last_value);
                            }

                            string formated_val_last = String.Format(format, last_value);

                            // Column 0 gets the 1-based cell number, column 3 the numeric value
                            // the rows are sorted by.
                            dt.Rows[dt.Rows.Count - 1][0] = j;
                            dt.Rows[dt.Rows.Count - 1][1] = formated_val_last;
                            dt.Rows[dt.Rows.Count - 1][2] = color_code;
                            dt.Rows[dt.Rows.Count - 1][3] = last_value;
                        }
                    }
                }
            }

            DataView dataView = dt.DefaultView;
            // Columns 2 and 3 are "ColorCode" and "Value", so a temperature table sorts as
            // "ColorCode ASC, Value DESC".
            string firstSorting = dt.Columns[2].ColumnName;
            string secondSorting = dt.Columns[3].ColumnName;

            // Lower color codes come first; getColorCode gives 1 to values past the min-voltage or
            // max-temperature limit, so those rows head the table.
            dataView.Sort = firstSorting + " ASC, " + secondSorting + ordering;
            // All four codes that getColorCode and getCustomLimitsColorCode return pass the
            // filter, so the filter only removes the empty rows left for cells without a value.
            dataView.RowFilter = "ColorCode IN (1, 2, 3, 4)";
            // ToTable copies the filtered and sorted rows into a new table, so the source table
            // can be disposed.
            DataTable finalResult = dataView.ToTable();

            dt.Dispose();

            return finalResult;
        }

        /// <summary>
        /// IBAR version of getCriticalCellTable: it reads the last IBAR test and always uses
        /// getColorCode, never the custom per-cell limits.
        /// </summary>
        private DataTable getIBARCriticalCellTable(ResultTypeEnum type, TestSettings settings, bool no_check)
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
            string value_type = "";
            string format = "";
            string ordering = "";

            // Sort direction for each type: voltage rises, while resistance, temperature, density
            // and conductance fall, so the largest values come first within a color code.
            switch (type)
            {
                case ResultTypeEnum.Voltage:
                    value_type = DataSetExport.getLocalizableString("VoltageV");
                    format = "{0:0.000}";
                    ordering = " ASC";
                    break;
                case ResultTypeEnum.Resistance:
                    value_type = DataSetExport.getLocalizableString("ResistancemOhm");
                    format = "{0:0.000}";
                    ordering = " DESC";
                    break;
                case ResultTypeEnum.Temperature:
                    value_type = DataSetExport.getLocalizableString("Temperature");
                    format = "{0:0.0}";
                    ordering = " DESC";
                    break;
                case ResultTypeEnum.CellDensity:
                    value_type = DataSetExport.getLocalizableString("Density");
                    format = "{0:0.0000}";
                    ordering = " DESC";
                    break;
                case ResultTypeEnum.Conductance:
                    value_type = DataSetExport.getLocalizableString("ConductanceS");
                    format = "{0:0.000}";
                    ordering = " DESC";
                    break;
                default:
                    break;
            }

            DataTable dt = new DataTable();

            string cell_type = DataSetExport.getLocalizableString("Cell");
            if (settings.Module_number != settings.Cell_number)
            {
                cell_type = DataSetExport.getLocalizableString("CellGroup");
            }
            dt.Columns.Add("#" + cell_type, typeof(int));
            dt.Columns.Add(value_type, typeof(string));
            dt.Columns.Add("ColorCode", typeof(int));
            dt.Columns.Add("Value", typeof(double));

            if (ibarTests.Count != 0)
            {
                TestIBAR lastTest = ibarTests.Last();
                for (int i = 0; i < lastTest.Cells.Count; i++)
                {
                    int j = i + 1;

                    // Same active-cell rule as for BVR: indexes past the Active_cells list count
                    // as active.
                    if (i < settings.Active_cells.Count ? settings.Active_cells[i] : true)
                    {
                        dt.Rows.Add();
                        double last_value = Settings2.Default.DefaultCellValue;

                        if (no_check)
                        {

                            try
                            {
                                // Reads the cell's raw value: getValue receives false for both
                                // flags, the same arguments GetIBARCellList uses; an exception
                                // leaves the sentinel.
                                last_value = ibarTests[ibarTests.Count - 1].Cells[j - 1].getValue(type, false, false);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // This branch looks the value up in the BVR scan list through
                            // getLastCellValue; getCriticalTableIBAR always passes no_check =
                            // true, so it takes the branch above.
                            last_value = getLastCellValue(type, j);
                        }

                        if (last_value != Settings2.Default.DefaultCellValue)
                        {
                            bool lastCell = false;
                            int color_code = getColorCode(settings, type, last_value, lastCell);

                            // Only intercell voltage is shown as a magnitude here; IBAR voltage
                            // keeps its sign.
                            if (type == ResultTypeEnum.IntercellConnectionVoltage)
                            {
                                last_value = Math.Abs(last_value);
                            }
                            string formated_val_last = String.Format(format, last_value);

                            dt.Rows[dt.Rows.Count - 1][0] = j;
                            dt.Rows[dt.Rows.Count - 1][1] = formated_val_last;
                            dt.Rows[dt.Rows.Count - 1][2] = color_code;
                            dt.Rows[dt.Rows.Count - 1][3] = last_value;
                        }
                    }
                }
            }

            DataView dataView = dt.DefaultView;
            string firstSorting = dt.Columns[2].ColumnName;
            string secondSorting = dt.Columns[3].ColumnName;

            // Same sort and filter as the BVR table: ColorCode ascending, then Value in the
            // direction chosen above, empty rows removed.
            dataView.Sort = firstSorting + " ASC, " + secondSorting + ordering;
            dataView.RowFilter = "ColorCode IN (1, 2, 3, 4)";
            DataTable finalResult = dataView.ToTable();

            dt.Dispose();

            return finalResult;
        }

        /// <summary>
        /// Gets last value for given cell
        /// </summary>
        private double getLastCellValue(ResultTypeEnum type, int cell_number)
        {
            // The sentinel is returned when the cell has no value in any scan.
            double last_value = Settings2.Default.DefaultCellValue;

            try
            {
                // Pairs every cell with its scan, keeps the given cell number, and takes the entry
                // with the newest time for the type; on equal times the scan with the higher
                // ordinal wins. A cell present in no scan makes First throw, and the catch turns
                // that into the sentinel.
                last_value = tests.SelectMany(s => s.Cells, (s, q) => new { s, q })
                                                   .Where(p => p.q.Cell_number == cell_number)
                                                   .OrderByDescending(t => t.q.getTimeValue(type))
                                                   .ThenByDescending(f => f.s.Ordinal_number)
                                                   .First().q.getValue(type);

            }
            catch
            {
                last_value = Settings2.Default.DefaultCellValue;
            }

            return last_value;
        }

        /// <summary>
        /// Gets results of voltages, temperatures or ... that are displayed in non-statistical mode
        /// </summary>
        /// <param name="type"></param>
        /// <param name="settings"></param>
        /// <param name="test_settings"></param>
        /// <returns></returns>
        public DataTable getCriticalTable(ResultTypeEnum type, TestSettings settings, TestSettings2 test_settings)
        {
            // Monitoring modes that contain "BVS" or "BVR", or are empty, read each cell only from
            // the last scan; any other mode takes each cell's newest value across all scans.
            bool no_check_in_ui = (test_settings.Cell_voltage_monitoring_mode.Contains("BVS")
                              || test_settings.Cell_voltage_monitoring_mode.Contains("BVR")
                              || test_settings.Cell_voltage_monitoring_mode == "") ? true : false;

            return getCriticalCellTable(type, settings, no_check_in_ui);
        }

        /// <summary>
        /// gets the table with all the critical, warning an information results of the critical cells
        /// </summary>
        /// <param name="type">Enum type of the critical value</param>
        /// <param name="settings">Test settings</param>
        /// <returns>Critical result</returns>
        public DataTable getCriticalTableBVS(ResultTypeEnum type, TestSettings settings)
        {
            // Always reads only the last scan, whatever the monitoring mode.
            return getCriticalCellTable(type, settings, true);
        }

        public DataTable getCriticalTableIBAR(ResultTypeEnum type, TestSettings settings, TestSettings2 test_settings)
        {
            // Always reads only the last IBAR test; test_settings is passed in but not read.
            return getIBARCriticalCellTable(type, settings, true);
        }

        /// <summary>
        /// Gets a list of data (cell number, color code) for cell number
        /// with a color code corresponding to the values displayed
        /// </summary>
        /// <param name="settings">Test settings</param>
        /// <returns>List of string(cell number, color code)</returns>
        public List<string> getInfoList(TestSettings settings)
        {
            List<string> return_list = new List<string>();
            // One entry per module, numbered from 1. Each entry shows how many cells the module
            // holds and its newest cell voltage.
            for (int i = 0; i < settings.Module_number; i++)
            {
                int t = i + 1;
                if (t <= settings.Module_number)
                {
                    // The voltage is the newest one across all scans for cell number t, so modules
                    // are looked up by the same numbers as cells.
                    double last = getLastCellValue(ResultTypeEnum.CellVoltage, t);
                    int k = 0;
                    if (t != settings.Module_number)
                    {
                        k = settings.Cell_per_group;
                    }
                    else
                    {
                        // The last module also takes the remainder of cells: with 10 cells, 3
                        // modules and Cell_per_group 3, the modules get 3, 3 and 3 + 10 % 3 = 4
                        // cells.
                        k = settings.Cell_per_group + (int)(settings.Cell_number % settings.Module_number);
                    }

                    string cell = StringResources.Cell;

                    // Plural label for more than one cell.
                    if (k > 1)
                    {
                        cell = StringResources.Cells;
                    }

                    if (last != Settings2.Default.DefaultCellValue)
                    {
                        // Gives text such as "2 (3 Cells) - [2.105]", with three decimals in the
                        // current culture.
                        return_list.Add(t + " (" + k + " " + cell + ")" + " - [" + String.Format("{0:0.000}", last) + "]");
                    }
                    else
                    {
                        // A module without a voltage shows "[-]" instead of a number.
                        return_list.Add(t + " (" + k + " " + cell + ")" + " - [" + "-" + "]");
                    }
                }
            }

            return return_list;
        }

        #endregion // Critical results in UI mode

        #region Charts

        /// <summary>
        /// Gets the minimum time of the measurement to compare all the times of measurement for other results
        /// </summary>
        private DateTime getStartTimeMeasurement(ResultTypeEnum type, bool _first)
        {
            // DateTime.MinValue is returned when there are no scans or none of them holds results
            // of the type, so elapsed times are then measured from year 1.
            DateTime startTime = DateTime.MinValue;
            if (!_first)
            {
                // With _first false the start is the earliest time over all scans that have this
                // type.
                List<TestBVR> all_measured = tests.Where(p => p.ResultsExist(type)).ToList();

                if (all_measured.Count > 0)
                {
                    startTime = all_measured.Min(p => p.getMinimumTime(type));
                }
            }
            else
            {
                // With _first true the start is the minimum time of the first scan in the list,
                // whether or not that scan has results of the type.
                startTime = (tests.Count > 0) ? tests[0].getMinimumTime(type) : DateTime.MinValue;
            }
            return startTime;
        }

        private DateTime GetIBARStartTimeMeasurement(ResultTypeEnum type)
        {
            DateTime startTime = DateTime.MinValue;

            // Takes the earliest time for the type among the BVR scans that hold results of it,
            // and is what GetAllSeriesIBARLines measures its elapsed times from.
            List<TestBVR> all_measured = tests.Where(p => p.ResultsExist(type)).ToList();

            if (all_measured.Count > 0)
            {
                startTime = all_measured.Min(p => p.getMinimumTime(type));
            }

            return startTime;
        }

        /// <summary>
        /// Gets all chart lines that are necessary (BVS logic - same as in other monitoring systems)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="all_series"></param>
        /// <param name="max_num"></param>
        private List<Series> getAllSeriesLines(ResultTypeEnum type, bool all_series, int max_num, bool _bvs_mode)
        {
            List<Series> _all_series = new List<Series>();
            string chart_area_name = "";

            // Ambient connection temperature never gets chart lines.
            if (type == ResultTypeEnum.AmbientTemperatureConn)
                return new List<Series>();

            // The chart area name picks which area of the chart each series is drawn in; types
            // without a case, including UNKNOWN, get an empty name.
            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    chart_area_name = "ChartV";
                    break;
                case ResultTypeEnum.CellTemperature:
                    chart_area_name = "ChartT";
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    chart_area_name = "ChartmV";
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    chart_area_name = "ChartAT";
                    break;
                case ResultTypeEnum.Voltage:
                    chart_area_name = "ChartV";
                    break;
                case ResultTypeEnum.Resistance:
                    chart_area_name = "ChartR";
                    break;
                default:
                    break;
            }

            DateTime min_time = getStartTimeMeasurement(type, _bvs_mode);

            List<TestBVR> testsForMeasurement = new List<TestBVR>();

            if (!all_series)
            {
                // Thinning for long runs: the step is the whole-number quotient of scans per slot,
                // e.g. 45 scans and 20 slots give a step of 2.
                int steptest = (int)Math.Floor((double)tests.Count / max_num);

                // The list needs at least one scan here; getAllSeriesLine only takes this path
                // when there are more than max_num scans.
                testsForMeasurement.Add(tests[0]);

                for (int o = 1; o < max_num; o++)
                {
                    // Relies on Ordinal_number being the 1-based list position, so each pick lands
                    // at index previous + step. With step 2 the picks are indexes 0, 2, 4 … 38.
                    testsForMeasurement.Add(tests[testsForMeasurement[o - 1].Ordinal_number + steptest - 1]);
                }
                // The last pick is replaced by the newest scan, so the chart always ends with it;
                // in the example index 38 becomes index 44.
                testsForMeasurement[testsForMeasurement.Count - 1] = tests[tests.Count - 1];
            }

            if (all_series)
            {
                // With all series shown, only scans that hold results of the type are drawn, while
                // the thinned set above does not filter them.
                testsForMeasurement = tests.Where(p => p.ResultsExist(type)).ToList();
            }

            foreach (TestBVR test in testsForMeasurement)
            {
                // Each series is labelled by its elapsed time since the start of the measurement.
                TimeSpan dif_ts = test.getMinimumTime(type) - min_time;

                //Format string
                string series_string = "";

                #region Series string
                // Labels pick units by size: more than 2 days gives "03d 04h 05m" for 3 d 4 h 5
                // min, more than 59 minutes gives hours and minutes, more than 1 minute gives
                // minutes and seconds, and anything else gives seconds only. Bounds are strict, so
                // exactly 60 s shows as "60s" and exactly 48 h as "48h 00m".
                if (dif_ts.TotalDays > 2)
                {
                    series_string = ((int)dif_ts.TotalDays).ToString().PadLeft(2, '0') + "d "
                                 + ((int)(dif_ts.TotalHours - ((int)dif_ts.TotalDays * 24))).ToString().PadLeft(2, '0') + "h "
                                 + ((int)(dif_ts.TotalMinutes - ((int)dif_ts.TotalHours * 60))).ToString().PadLeft(2, '0') + "m";
                }
                else if (dif_ts.TotalMinutes > 59)
                {
                    series_string = ((int)dif_ts.TotalHours).ToString().PadLeft(2, '0') + "h "
                                  + ((int)(dif_ts.TotalMinutes - ((int)dif_ts.TotalHours * 60))).ToString().PadLeft(2, '0') + "m";
                }
                else if (dif_ts.TotalMinutes > 1)
                {
                    series_string = ((int)dif_ts.TotalMinutes).ToString().PadLeft(2, '0') + "m "
                                  + ((int)(dif_ts.TotalSeconds - ((int)dif_ts.TotalMinutes * 60))).ToString().PadLeft(2, '0') + "s";
                }
                else
                {
                    series_string = ((int)dif_ts.TotalSeconds).ToString().PadLeft(2, '0') + "s";
                }
                #endregion

                // The ordinal is added to the label, and a scan numbered "0000" gets an asterisk.
                string series_name = series_string + " [Scan " + test.Ordinal_number + "]";
                if (test.Scan_number == "0000")
                {
                    series_name += "*";
                }

                //Init series

                Series series = new Series() { Name = series_name };
                // All series go to "Legend1", so the chart must define a legend of that name.
                series.Legend = "Legend1";
                series.LegendText = series_name;

                series.ChartArea = chart_area_name;
                series.ChartType = SeriesChartType.Line;

                // Cells that hold the sentinel or a cell number of zero or less get no point,
                // which leaves a gap in the line.
                foreach (CellBVR cell in test.Cells.Where(p => p.getValue(type) != Settings2.Default.DefaultCellValue && p.Cell_number > 0))
                {
                    double value = cell.getValue(type);

                    // X is the cell number and Y the raw value, so each line shows one scan across
                    // the cells.
                    DataPoint d = new DataPoint()
                    {
                        XValue = cell.Cell_number,
                        YValues = new double[] { cell.getValue(type) }
                    };

                    series.Points.Add(d);
                }

                _all_series.Add(series);
            }
            return _all_series;
        }

        private List<Series> GetAllSeriesIBARLines(ResultTypeEnum type, bool all_series, int max_num, bool deviationAvg)
        {
            List<Series> _all_series = new List<Series>();
            string chart_area_name = "";

            switch (type)
            {
                case ResultTypeEnum.Voltage:
                    chart_area_name = "ChartV";
                    break;
                case ResultTypeEnum.CellTemperature:
                    chart_area_name = "ChartT";
                    break;
                case ResultTypeEnum.Resistance:
                    chart_area_name = "ChartR";
                    break;
            }

            // Elapsed times for IBAR series are measured from the start time found among the BVR
            // scans.
            DateTime min_time = GetIBARStartTimeMeasurement(type);

            List<TestIBAR> testsForMeasurement = new List<TestIBAR>();

            if (!all_series)
            {
                // Same thinning as for BVR scans: a step of whole tests per slot, the first test,
                // 1-based OrdinalNumber positions, and the newest test in the last slot.
                int steptest = (int)Math.Floor((double)ibarTests.Count / max_num);

                testsForMeasurement.Add(ibarTests[0]);

                for (int o = 1; o < max_num; o++)
                {
                    testsForMeasurement.Add(ibarTests[testsForMeasurement[o - 1].OrdinalNumber + steptest - 1]);
                }
                testsForMeasurement[testsForMeasurement.Count - 1] = ibarTests[ibarTests.Count - 1];
            }

            if (all_series)
            {
                // Uses the live IBAR list itself, without filtering by result type.
                testsForMeasurement = ibarTests;
            }

            foreach (TestIBAR test in testsForMeasurement)
            {
                TimeSpan dif_ts = test.getMinimumTime(type) - min_time;

                //Format string
                string series_string = "";

                #region Series string
                if (dif_ts.TotalDays > 2)
                {
                    series_string = ((int)dif_ts.TotalDays).ToString().PadLeft(2, '0') + "d "
                                 + ((int)(dif_ts.TotalHours - ((int)dif_ts.TotalDays * 24))).ToString().PadLeft(2, '0') + "h "
                                 + ((int)(dif_ts.TotalMinutes - ((int)dif_ts.TotalHours * 60))).ToString().PadLeft(2, '0') + "m";
                }
                else if (dif_ts.TotalMinutes > 59)
                {
                    series_string = ((int)dif_ts.TotalHours).ToString().PadLeft(2, '0') + "h "
                                  + ((int)(dif_ts.TotalMinutes - ((int)dif_ts.TotalHours * 60))).ToString().PadLeft(2, '0') + "m";
                }
                else if (dif_ts.TotalMinutes > 1)
                {
                    series_string = ((int)dif_ts.TotalMinutes).ToString().PadLeft(2, '0') + "m "
                                  + ((int)(dif_ts.TotalSeconds - ((int)dif_ts.TotalMinutes * 60))).ToString().PadLeft(2, '0') + "s";
                }
                else
                {
                    series_string = ((int)dif_ts.TotalSeconds).ToString().PadLeft(2, '0') + "s";
                }
                #endregion

                // IBAR series are named only by their ordinal, e.g. "[Test 3]".
                string series_name = "[Test " + test.OrdinalNumber + "]";

                //Init series

                Series series = new Series() { Name = series_name };
                series.Legend = "Legend1";
                series.LegendText = series_name;

                series.ChartArea = chart_area_name;
                series.ChartType = SeriesChartType.Line;

                // deviationAvg is passed through to getValue for both the filter and the plotted
                // value; sentinel cells and cell numbers of zero or less are skipped.
                foreach (CellIBAR cell in test.Cells.Where(p => p.getValue(type, false, deviationAvg) != Settings2.Default.DefaultCellValue && p.CellNumber > 0))
                {
                    double value = cell.getValue(type, false, deviationAvg);
                    if (type == ResultTypeEnum.IntercellConnectionVoltage)
                    {
                        value = Math.Abs(value);
                    }
                    DataPoint d = new DataPoint()
                    {
                        XValue = cell.CellNumber,
                        YValues = new double[] { cell.getValue(type, false, deviationAvg) }
                    };

                    series.Points.Add(d);
                }

                _all_series.Add(series);
            }
            return _all_series;
        }

        /// <summary>
        /// Gets all chart lines (wrapper function)
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<Series> getAllSeriesLine(ResultTypeEnum type, bool _bvs = false)
        {
            // At most 20 lines are drawn; longer runs are thinned by getAllSeriesLines.
            int num_of_tests = 20;
            bool toShowAllSeries = true;

            // With no scans the type becomes UNKNOWN and all series stay enabled, so
            // getAllSeriesLines skips the thinning that reads tests[0] and returns an empty list.
            if (tests.Count == 0)
            {
                type = ResultTypeEnum.UNKNOWN;
            }
            else
            {
                if (tests.Count > num_of_tests)
                {
                    toShowAllSeries = false;
                }
            }

            return getAllSeriesLines(type, toShowAllSeries, num_of_tests, _bvs);
        }

        public List<Series> GetAllLineIBARSeries(ResultTypeEnum type, bool avgDeviation)
        {
            int num_of_tests = 20;
            bool toShowAllSeries = true;

            // Same guard for IBAR tests: an empty list never reaches the thinning code that reads
            // ibarTests[0].
            if (ibarTests.Count == 0)
            {
                type = ResultTypeEnum.UNKNOWN;
            }
            else
            {
                if (ibarTests.Count > num_of_tests)
                {
                    toShowAllSeries = false;
                }
            }

            return GetAllSeriesIBARLines(type, toShowAllSeries, num_of_tests, avgDeviation);
        }

        #endregion // Charts

        /// <summary>
        /// Checks if results exist in class
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool ResultExisting(ResultTypeEnum type)
        {
            bool st = false;
            // True when any BVR scan holds results of the type.
            if (tests.Where(p => p.ResultsExist(type)).Count() > 0)
            {
                st = true;
            }

            // For the four IBAR types the answer is only whether any IBAR test exists, whatever
            // the BVR scans hold.
            if (type == ResultTypeEnum.Resistance ||
                type == ResultTypeEnum.Voltage ||
                type == ResultTypeEnum.Temperature ||
                type == ResultTypeEnum.Conductance)
            {
                return (ibarTests.Count > 0);
            }

            return st;
        }

        /// <summary>
        /// Checks if result of certain type exist
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool CheckResults(ResultTypeEnum type)
        {
            // With both lists empty the type becomes UNKNOWN, so the check looks at no real result
            // type.
            if (tests.Count == 0 && ibarTests.Count == 0)
            {
                type = ResultTypeEnum.UNKNOWN;
            }

            return ResultExisting(type);
        }

        /// <summary>
        /// Returns list with values and datetimes
        /// </summary>
        /// <returns></returns>
        public List<List<double>> getCellList(ResultTypeEnum type, out List<List<DateTime>> cell_times)
        {
            // Returns one value list per scan, and through cell_times a time list of the same
            // shape, so values[i][k] was measured at cell_times[i][k].
            List<List<double>> for_return = new List<List<double>>();

            cell_times = new List<List<DateTime>>();

            List<List<CellBVR>> cells_for_return = new List<List<CellBVR>>();

            foreach (TestBVR test in tests)
            {
                // A cell is kept only if it has both a value and a time set (not the sentinel and
                // not DateTime.MinValue).
                cells_for_return.Add(test.Cells.Where(p => p.getValue(type) != Settings2.Default.DefaultCellValue
                                                            && p.getTimeValue(type) != DateTime.MinValue)
                                                            .ToList());
            }

            // Scans left without any such cell are dropped, so the outer index does not match the
            // scan index when some scans are empty.
            foreach (List<CellBVR> list in cells_for_return.Where(p => p.Count > 0))
            {
                for_return.Add(list.Select(p => p.getValue(type)).ToList());

                cell_times.Add(list.Select(p => p.getTimeValue(type)).ToList());
            }

            return for_return;
        }

        /// <summary>
        /// IBAR version of getCellList with the same pairing of values and times; raw values are
        /// read with both getValue flags false.
        /// </summary>
        public List<List<double>> GetIBARCellList(ResultTypeEnum type, out List<List<DateTime>> cell_times)
        {
            List<List<double>> for_return = new List<List<double>>();

            cell_times = new List<List<DateTime>>();

            List<List<CellIBAR>> cells_for_return = new List<List<CellIBAR>>();

            foreach (TestIBAR test in ibarTests)
            {
                cells_for_return.Add(test.Cells.Where(p => p.getValue(type, false, false) != Settings2.Default.DefaultCellValue
                                                            && p.getTimeValue(type) != DateTime.MinValue)
                                                            .ToList());
            }

            foreach (List<CellIBAR> list in cells_for_return.Where(p => p.Count > 0))
            {
                for_return.Add(list.Select(p => p.getValue(type, false, false)).ToList());

                cell_times.Add(list.Select(p => p.getTimeValue(type)).ToList());
            }

            return for_return;
        }

        public List<double> GetTestResAverageValues()
        {
            // Average resistance of every IBAR test in list order, leaving out tests whose average
            // is negative infinity, the value that marks a missing result.
            return (ibarTests.Select(a => a.ResAvgValue).Where(b => !b.Equals(double.NegativeInfinity))).ToList();
        }

        public List<double> GetTestConAverageValues()
        {
            // Same for average conductance: tests whose average is negative infinity are left out.
            return (ibarTests.Select(a => a.ConAvgValue).Where(b => !b.Equals(double.NegativeInfinity))).ToList();
        }

        /// <summary>
        /// depending on a limit value for voltage, current or ..., that are set before the testplan starts, the color of
        /// the critical value is set for all result lists(chart, numeric, UIMode)
        /// </summary>
        public int getColorCode(TestSettings settings, ResultTypeEnum type, double last_value, bool lastCell = false)
        {
            // 3 is the code for values inside all limits. Possible results are 1 to 4, which the
            // critical table filter and sort rely on.
            int color_code = 3;

            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    // The lastCell branch uses the separate "Last" limits; the critical tables
                    // always pass false.
                    if (lastCell)
                    {
                        if (Math.Abs(last_value) <= settings._interfaceSettings.Min_voltageLast)
                        {
                            color_code = 1;
                        }
                        else if (Math.Abs(last_value) >= settings._interfaceSettings.Max_voltageLast)
                        {
                            color_code = 4;
                        }
                        else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_voltageLast)
                        {
                            color_code = 2;
                        }
                        if (Math.Abs(last_value) <= settings._interfaceSettings.Min_voltageLast)
                        {
                            color_code = 1;
                        }
                    }
                    else
                    {
                        // Voltage is compared as a magnitude. Example with min 1.8, warn 1.95 and
                        // max 2.4: 1.7 → 1, 2.5 → 4, 1.9 → 2 with warnings on or 3 with warnings
                        // off, 2.1 → 3.
                        if (Math.Abs(last_value) <= settings._interfaceSettings.Min_voltage)
                        {
                            color_code = 1;
                        }
                        else if (Math.Abs(last_value) >= settings._interfaceSettings.Max_voltage)//ST
                        {
                            color_code = 4;
                        }
                        else if (settings.Warning_limits && Math.Abs(last_value) <= settings._interfaceSettings.Warn_voltage)//ST
                        {
                            color_code = 2;
                        }
                        if (Math.Abs(last_value) <= settings._interfaceSettings.Min_voltage)
                        {
                            color_code = 1;
                        }
                    }
                    break;
                case ResultTypeEnum.CellTemperature:
                    // Temperature runs the other way: at or below the minimum gives 4, at or above
                    // the maximum gives 1, and the warning applies from the warn value upwards.
                    if (last_value <= settings._interfaceSettings.Min_temperature)
                    {
                        color_code = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_temperature)
                    {
                        color_code = 1;
                    }
                    else if (settings.Warning_limits && last_value >= settings._interfaceSettings.Warn_temperature)
                    {
                        color_code = 2;
                    }
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    if (last_value <= settings._interfaceSettings.Min_Atemperature)
                    {
                        color_code = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_Atemperature)
                    {
                        color_code = 1;
                    }
                    else if (settings.Warning_limits && last_value >= settings._interfaceSettings.Warn_Atemperature)
                    {
                        color_code = 2;
                    }
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    // Intercell voltage has only a maximum on its magnitude; anything below it
                    // keeps code 3.
                    if (Math.Abs(last_value) >= settings._interfaceSettings.Max_intercell_voltage)
                    {
                        color_code = 1;
                    }
                    break;
                case ResultTypeEnum.CellDensity:
                    // Density follows the voltage pattern without absolute values: low gives 1,
                    // high gives 4, and at or below the warn value gives 2.
                    if (last_value <= settings._interfaceSettings.Min_density)
                    {
                        color_code = 1;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_density)
                    {
                        color_code = 4;
                    }
                    else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_density)
                    {
                        color_code = 2;
                    }
                    break;
                case ResultTypeEnum.Voltage:
                    // IBAR voltage uses the same limits and rules as cell voltage.
                    if (lastCell)
                    {
                        if (Math.Abs(last_value) <= settings._interfaceSettings.Min_voltageLast)
                        {
                            color_code = 1;
                        }
                        else if (Math.Abs(last_value) >= settings._interfaceSettings.Max_voltageLast)
                        {
                            color_code = 4;
                        }
                        else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_voltageLast)
                        {
                            color_code = 2;
                        }
                        if (Math.Abs(last_value) <= settings._interfaceSettings.Min_voltageLast)
                        {
                            color_code = 1;
                        }
                    }
                    else
                    {
                        if (Math.Abs(last_value) <= settings._interfaceSettings.Min_voltage)
                        {
                            color_code = 1;
                        }
                        else if (Math.Abs(last_value) >= settings._interfaceSettings.Max_voltage)//ST
                        {
                            color_code = 4;
                        }
                        else if (settings.Warning_limits && Math.Abs(last_value) <= settings._interfaceSettings.Warn_voltage)//ST
                        {
                            color_code = 2;
                        }
                        if (Math.Abs(last_value) <= settings._interfaceSettings.Min_voltage)
                        {
                            color_code = 1;
                        }
                    }
                    break;
                case ResultTypeEnum.Resistance:
                    // Resistance: at or above the fail value gives 1, from warn up to fail gives
                    // 2. Example with warn 0.8 and fail 1.0: 0.9 → 2, 1.0 → 1 because the fail
                    // test comes first. Warning_limits is not checked here.
                    if (last_value >= settings._interfaceSettings.Fail_resistance)
                    {
                        color_code = 1;
                    }
                    else if (last_value >= settings._interfaceSettings.Warn_resistance && last_value <= settings._interfaceSettings.Fail_resistance)
                    {
                        color_code = 2;
                    }
                    break;
                case ResultTypeEnum.Temperature:
                    if (last_value <= settings._interfaceSettings.Min_temperature)
                    {
                        color_code = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_temperature)
                    {
                        color_code = 1;
                    }
                    else if (settings.Warning_limits && last_value >= settings._interfaceSettings.Warn_temperature)
                    {
                        color_code = 2;
                    }
                    break;
                case ResultTypeEnum.Conductance:
                    // Conductance follows the same two-step rule as resistance, and the warning is
                    // not gated by Warning_limits either.
                    if (last_value >= settings._interfaceSettings.Fail_conductance)
                    {
                        color_code = 1;
                    }
                    else if (last_value >= settings._interfaceSettings.Warn_conductance && last_value <= settings._interfaceSettings.Fail_conductance)
                    {
                        color_code = 2;
                    }
                    break;
            }

            return color_code;
        }

        /// <summary>
        /// Like getColorCode, but cell voltage and intercell voltage use limits per cell from
        /// CustomLimits[i], where i is the 0-based cell index; temperature and density still use
        /// the global limits. Types without a case return 3.
        /// </summary>
        public int getCustomLimitsColorCode(int i, TestSettings settings, ResultTypeEnum type, double last_value)
        {
            int color_code = 3;

            switch (type)
            {
                case ResultTypeEnum.CellVoltage:
                    // CustomLimits must have an entry for every index passed in, or indexing
                    // throws.
                    if (Math.Abs(last_value) <= settings.CustomLimits[i].CellMinV)
                    {
                        color_code = 1;
                    }
                    else if (Math.Abs(last_value) >= settings.CustomLimits[i].CellMaxV)//ST
                    {
                        color_code = 4;
                    }
                    else if (settings.Warning_limits && Math.Abs(last_value) <= settings.CustomLimits[i].CellWarnV)//ST
                    {
                        color_code = 2;
                    }
                    break;
                case ResultTypeEnum.CellTemperature:
                    if (last_value <= settings._interfaceSettings.Min_temperature)
                    {
                        color_code = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_temperature)
                    {
                        color_code = 1;
                    }
                    else if (settings.Warning_limits && last_value >= settings._interfaceSettings.Warn_temperature)
                    {
                        color_code = 2;
                    }
                    break;
                case ResultTypeEnum.AmbientTemperature:
                    if (last_value <= settings._interfaceSettings.Min_Atemperature)
                    {
                        color_code = 4;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_Atemperature)
                    {
                        color_code = 1;
                    }
                    else if (settings.Warning_limits && last_value >= settings._interfaceSettings.Warn_Atemperature)
                    {
                        color_code = 2;
                    }
                    break;
                case ResultTypeEnum.IntercellConnectionVoltage:
                    // The per-cell intercell limit is compared with the magnitude, as in
                    // getColorCode.
                    if (Math.Abs(last_value) >= settings.CustomLimits[i].CellMaxmV)
                    {
                        color_code = 1;
                    }
                    break;
                case ResultTypeEnum.CellDensity:
                    if (last_value <= settings._interfaceSettings.Min_density)
                    {
                        color_code = 1;
                    }
                    else if (last_value >= settings._interfaceSettings.Max_density)
                    {
                        color_code = 4;
                    }
                    else if (settings.Warning_limits && last_value <= settings._interfaceSettings.Warn_density)
                    {
                        color_code = 2;
                    }
                    break;
            }

            return color_code;
        }

        #region Toolstrips methods

        public List<string> getListOfScans()
        {
            // Scan numbers in list order, used as keys for GetResultByScanName and ResultExists.
            return tests.Select(p => p.Scan_number).ToList();
        }

        public List<string> getListOfTests()
        {
            // IBAR ordinals as strings, matching the keys used by GetResultByTestName and the
            // ...ByTestCell lookups.
            return ibarTests.Select(p => p.OrdinalNumber.ToString()).ToList();
        }

        #endregion

        #region Toolstrip parts

        public TestBVR GetResultByScanName(string scan_number)
        {
            // With duplicate scan numbers the last one wins; no match makes Last throw.
            return tests.Where(p => p.Scan_number == scan_number).Last();
        }

        public TestIBAR GetResultByTestName(string scan_number)
        {
            // Matches the ordinal's string form; no match makes Last throw.
            return ibarTests.Where(p => p.OrdinalNumber.ToString() == scan_number).Last();
        }

        public TestBVR GetResultByOrdinalNumber(int ord_num)
        {
            try
            {
                // Relies on ordinals being 1-based list positions; any failure is rethrown as an
                // Exception with the message "EMPTY".
                return tests[ord_num - 1];
            }
            catch (Exception)
            {

                throw new Exception("EMPTY");
            }

        }

        public TestIBAR GetIBARTest(int index)
        {
            // index is the 0-based list position, not the ordinal.
            return ibarTests[index];
        }

        /// <summary>
        /// gets the resistance value from the cell measurement for a specific test
        /// </summary>
        /// <param name="testNumber">set test number</param>
        /// <param name="cellNumber">set cell number</param>
        /// <returns></returns>
        public double GetResistanceByTestCell(string testNumber, int cellNumber)
        {
            // Finds the test by ordinal string, then reads the cell by 1-based number; no matching
            // test makes First throw.
            return ibarTests.Where(a => a.OrdinalNumber.ToString() == testNumber).First().Cells[cellNumber - 1].CellResistance;
        }

        public double GetConductanceByTestCell(string testNumber, int cellNumber)
        {
            return ibarTests.Where(a => a.OrdinalNumber.ToString() == testNumber).First().Cells[cellNumber - 1].CellConductance;
        }

        public DateTime GetTimeByTestCell(string testNumber, int cellNumber)
        {
            return ibarTests.Where(a => a.OrdinalNumber.ToString() == testNumber).First().Cells[cellNumber - 1].CellTime;
        }

        /// <summary>
        /// True when any scan has the given scan number.
        /// </summary>
        public bool ResultExists(string scan_number)
        {
            bool st = false;
            if (tests.Select(p => p).Where(p => p.Scan_number == scan_number).Count() > 0)
            {
                st = true;
            }
            return st;
        }

        #endregion // Toolstrip parts

        public void ResetClass()
        {
            // Clears all six shared lists, which affects every Results instance; sampleNumber and
            // updated on each instance are left as they are.
            Results.blu_samples.Clear();
            Results.tests.Clear();
            Results.ibarTests.Clear();
            Results.monitoringStatus.Clear();
            Results.voltageValues.Clear();
            Results.chargeValues.Clear();
        }

        /// <summary>
        /// Returns the indexes 0..count-1 of all scans, or only {0} when consider_all is false.
        /// </summary>
        public int[] testNumbers(bool consider_all)
        {
            int val = 0;
            if (!consider_all)
            {
                val = 1;
            }
            else
            {
                val = tests.Count;
            }

            int[] return_array = new int[val];

            for (int i = 0; i < return_array.Length; i++)
            {
                return_array[i] = i;
            }

            return return_array;
        }

        public int checkCellStatus(TestSettings settings, int cell_number)
        {
            bool status = false;

            // Walks forward from cell_number past inactive cells and returns the first active one.
            // Example with Active_cells [T, F, F, T] and start 2: 2 and 3 are skipped and 4 is
            // returned. Past Module_number the loop stops and returns that number, e.g.
            // Module_number + 1.
            do
            {
                if (cell_number > settings.Module_number)
                {
                    status = false;
                }
                else if (settings.Active_cells[cell_number - 1] == true)
                {
                    status = false;
                }
                else
                {
                    status = true;
                    cell_number++;
                }
            }
            while (status == true);

            return cell_number;
        }

        public void CalculateDeviations()
        {
            foreach (TestIBAR IbarTest in ibarTests)
            {
                foreach (CellIBAR cell in IbarTest.Cells)
                {
                    // Deviation is the percentage distance from the test's reference, rounded to
                    // two decimals: 0.52 mΩ against a reference of 0.50 gives 4.0. A missing
                    // resistance (negative infinity) is copied as it is. A zero reference gives
                    // infinity or NaN through double division.
                    cell.CellResistanceRefDeviation = (cell.CellResistancemOhm != double.NegativeInfinity) ? (Math.Round(Math.Abs(cell.CellResistancemOhm - IbarTest.ResRefValue) * 100 / IbarTest.ResRefValue, 2)) : (cell.CellResistancemOhm);
                    // The deviation from the average is only set when the test has an average, and
                    // it keeps its old value otherwise.
                    if (!IbarTest.ResAvgValue.Equals(double.NegativeInfinity))
                    {
                        cell.CellResistanceAvgDeviation = Math.Round(Math.Abs(cell.CellResistancemOhm - IbarTest.ResAvgValue) * 100 / IbarTest.ResAvgValue, 2);
                    }
                }
            }
        }

        public void CalculateConductanceDeviations()
        {
            foreach (TestIBAR IbarTest in ibarTests)
            {
                foreach (CellIBAR cell in IbarTest.Cells)
                {
                    // Same percentage rule as CalculateDeviations, applied to conductance against
                    // the test's reference and average.
                    cell.CellConductanceRefDeviation = (cell.CellConductance != double.NegativeInfinity) ? (Math.Round(Math.Abs(cell.CellConductance - IbarTest.ConRefValue) * 100 / IbarTest.ConRefValue, 2)) : (cell.CellConductance);
                    if (!IbarTest.ConAvgValue.Equals(double.NegativeInfinity))
                    {
                        cell.CellConductanceAvgDeviation = Math.Round(Math.Abs(cell.CellConductance - IbarTest.ConAvgValue) * 100 / IbarTest.ConAvgValue, 2);
                    }
                }
            }
        }

        #region Export to report...

        internal List<ResultTypeEnum> getExistingResultTypes(ResultTypeEnum _except)
        {
            List<ResultTypeEnum> _types = new List<ResultTypeEnum>();

            // Checks only the three BVR scan types, leaves out the one given, and keeps those that
            // CheckResults reports as present.
            foreach (ResultTypeEnum t in new ResultTypeEnum[] { ResultTypeEnum.CellVoltage, ResultTypeEnum.CellTemperature, ResultTypeEnum.IntercellConnectionVoltage }.Where(p => p != _except))
            {
                if (CheckResults(t))
                {
                    _types.Add(t);
                }
            }

            return _types;
        }

        #endregion

        #region DMA methods

        /// <summary>
        /// Gets a first index of the test that does not contain density values
        /// </summary>
        public int GetFirstEmptyDensityTest()
        {
            // Returns the ordinal of the first scan whose cells all have a density of negative
            // infinity; a scan with no cells also matches. With no such scan, First throws.
            return Convert.ToInt32(Tests.Where(a => a.Cells.TrueForAll(b => b.Cell_density.Equals(double.NegativeInfinity))).First().Ordinal_number);

        }

        public void AddDMAResults(List<double> specificGravities, List<double> temperatures, int index)
        {
            // index is a 0-based list position. Both lists must have at least as many entries as
            // the scan has cells, and the cells are renumbered 1..n in list order, replacing their
            // existing numbers.
            for (int i = 0; i < Tests[index].Cells.Count; i++)
            {
                Tests[index].Cells[i].Cell_density = specificGravities[i];
                Tests[index].Cells[i].Cell_temperature = temperatures[i];
                Tests[index].Cells[i].Cell_number = i + 1;
            }
        }
        #endregion
    }
}
