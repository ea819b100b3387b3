/*
 * Builds a flat, plot-ready snapshot of one discharge test so that several tests can be compared
 * side by side. Two constructors fill the same public properties from different sources: one from
 * a ModelDischargeTest, the other from a tuple of settings, info and results. Each constructor
 * runs independent sections, each guarded by a measured flag: whole-battery samples, per-cell
 * scans and, in the first constructor only, IBAR scans. The sample section also finds an early
 * voltage trough and the highest voltage that follows it. Properties that no section sets keep
 * their defaults, so readers should check the flags before using the related arrays.
 */
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.CommonLayer.IBAR.Enums;
using NationalInstruments;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALRINIA.Aplikacija.Comparison
{
    /// <summary>
    /// Holds the per-test series and limits; the arrays in each group share indexes, one entry per
    /// sample or per scan.
    /// </summary>
    public class CompareModel
    {
        public string _name { get; set; }
        public string _dateTime { get; set; }
        public bool _capacityMeasured { get; set; } = false;
        public bool _temperatureMeasured { get; set; } = false;
        public bool _voltageMeasured { get; set; } = false;
        public bool _ibarVoltageMeasured { get; set; } = false;
        public bool _ibarResistanceMeasured { get; set; } = false;
        public bool _ibarConductanceMeasured { get; set; } = false;
        public int _dischargeMode { get; set; }
        public double _testDuration { get; set; }
        public double[] _testTime { get; set; }
        public double[] _voltage { get; set; }
        public double[] _current { get; set; }
        public double[] _power { get; set; }
        public double[] _resistance { get; set; }
        public double[] _capacity { get; set; }
        public double _troughVoltage { get; set; }
        public double _troughTime { get; set; }
        public double _plateuTime { get; set; }
        public double _plateuVoltage { get; set; }
        public double _warningVoltage { get; set; }
        public double _failVoltage { get; set; }
        public int _numberOfCells { get; set; }
        public int _numberOfScans { get; set; }
        /// <summary>
        /// Outer list is one entry per scan, inner array one value per cell; in IBAR mode this
        /// holds resistance or conductance values rather than temperatures.
        /// </summary>
        public List<double[]> _cellTemperatures { get; set; }
        public List<double[]> _cellVoltages { get; set; }
        public List<double[]> _cellResistanceAvgDeviation { get; set; }
        public List<double[]> _cellResistanceRefDeviation { get; set; }
        /// <summary>
        /// One average value per IBAR scan, either resistance or conductance depending on the test
        /// mode.
        /// </summary>
        public List<double> _testAverageResistance { get; set; }
        public DateTime[] _scansTime { get; set; }
        public double[] _scansTimeToPlot { get; set; }
        public double _maxCellVoltage { get; set; }
        public double _minCellVoltage { get; set; }
        public double _maxCellTemperature { get; set; }
        public double _minCellTemperature { get; set; }
        public double _warnCellTemperature { get; set; }
        public double _warningLimit { get; set; }
        public double _failLimit { get; set; }
        public double _refResistance { get; set; }
        public bool _isWarningActive { get; set; }

        /// <summary>
        /// Sections run in order samples, cell scans, IBAR scans; when both cell and IBAR results
        /// exist, the IBAR section overwrites the shared scan fields set before it.
        /// </summary>
        public CompareModel(ModelDischargeTest testData, string testName)
        {
            _name = testName;
            _dateTime = testData.testInfoParameters.Date_and_time;
            // Flags come from collection counts, so an empty collection skips its whole section
            // and leaves its arrays null.
            _capacityMeasured = testData.blu_samples.Count > 0;
            _voltageMeasured = testData.cell_results.Count > 0;
            _ibarVoltageMeasured = testData.ibar_results.Count > 0;
            _ibarConductanceMeasured = testData.testSettings.MeasuresConductance;
            _temperatureMeasured = false;
            _dischargeMode = testData.testSettings.Discharge_type;
            if (_capacityMeasured)
            {
                // Duration is the gap between the first and last sample times of day, in minutes,
                // rounded to one decimal; for example 10:00 to 11:30 gives 90.0.
                _testDuration = Math.Round(testData.blu_samples.Last().Sample_time.TimeOfDay.TotalMinutes - testData.blu_samples.First().Sample_time.TimeOfDay.TotalMinutes, 1);
                _testTime = testData.blu_samples.Select(s => s.Sample_time.TimeOfDay.TotalMinutes).ToArray();
                _voltage = testData.blu_samples.Select(s => Math.Round(s.Voltage, 1)).ToArray();
                _current = testData.blu_samples.Select(s => Math.Round(s.Current, 1)).ToArray();
                _power = testData.blu_samples.Select(s => Math.Round(s.Power, 1)).ToArray();
                // Resistance is rounded to a whole number, while voltage, current, power and
                // capacity keep one decimal.
                _resistance = testData.blu_samples.Select(s => Math.Round(s.Resistance)).ToArray();
                _capacity = testData.blu_samples.Select(s => Math.Round(s.Capacity, 1)).ToArray();

                int troughVoltageIndex = 0;
                int plateauVoltageIndex = 0;
                // The trough is searched only in the first 600 samples, or in all of them if there
                // are fewer; a strict less-than keeps the earliest of equal minimums.
                int limit = _voltage.Length > 600 ? 600 : _voltage.Length;
                _troughVoltage = _voltage[0];
                for (int i = 0; i < limit; i++)
                {
                    if (_voltage[i] < _troughVoltage)
                    {
                        _troughVoltage = _voltage[i];
                        troughVoltageIndex = i;
                    }
                }
                // The trough index stays 0 when no early sample is lower than the first, so the
                // trough then is the first sample.
                _troughTime = _testTime[troughVoltageIndex];
                _plateuVoltage = _voltage[troughVoltageIndex];
                // Plateau is the highest voltage at or after the trough; for voltages 50, 48, 49,
                // 51, 50 the trough is 48 at index 1 and the plateau is 51 at index 3.
                for (int i = troughVoltageIndex; i < _voltage.Length; i++)
                {
                    if (_voltage[i] > _plateuVoltage)
                    {
                        _plateuVoltage = _voltage[i];
                        plateauVoltageIndex = i;
                    }
                }
                // If no later sample exceeds the trough voltage, the plateau index stays 0 and the
                // plateau time is the first sample's time.
                _plateuTime = Math.Round(_testTime[plateauVoltageIndex], 1);
            }

            if (_voltageMeasured)
            {
                // Each scan's time is taken from its first cell, so every scan must contain at
                // least one cell.
                _scansTime = testData.cell_results.Select(result => (result.Cells[0].Time_voltage)).ToArray();
                // Scan times are converted to doubles by DataConverter and then shifted so the
                // earliest scan becomes zero; for example 100, 105, 110 become 0, 5, 10.
                _scansTimeToPlot = (double[])(DataConverter.Convert(_scansTime, typeof(double[])));
                double minTime = _scansTimeToPlot.Min();
                for (int i = 0; i < _scansTimeToPlot.Length; i++)
                {
                    _scansTimeToPlot[i] = _scansTimeToPlot[i] - minTime;
                }
                _cellVoltages = testData.cell_results.Select(r => r.Cells.Select(p => Math.Round(p.Cell_voltage, 3)).ToArray()).ToList();

                _maxCellVoltage = testData.testSettings.Cell_max;
                _minCellVoltage = testData.testSettings.Cell_min;
                // Using the shortest scan's length keeps any per-cell index valid across all scans
                // when they differ in cell count.
                _numberOfCells = _cellVoltages.Min(a => a.Length);
                _numberOfScans = _cellVoltages.Count;
                _warningVoltage = testData.testSettings.Cell_warn;
                // The fail voltage reuses the minimum cell voltage setting.
                _failVoltage = testData.testSettings.Cell_min;

                _isWarningActive = testData.testSettings.Warning_limits;

                _cellTemperatures = testData.cell_results.Select(r => r.Cells.Select(p => p.Cell_temperature).ToArray()).ToList();

                // Temperature counts as measured only when the sum of all readings across all
                // scans is positive; otherwise the temperature limits stay unset.
                if (_cellTemperatures.Sum(a => a.Sum()) > 0)
                {
                    if (!Double.IsNegativeInfinity(_cellTemperatures.Sum(a => a.Sum())))
                    {
                        _temperatureMeasured = true;
                        _maxCellTemperature = testData.testSettings._interfaceSettings.Max_temperature;
                        _minCellTemperature = testData.testSettings._interfaceSettings.Min_temperature;
                        _warnCellTemperature = testData.testSettings._interfaceSettings.Warn_temperature;
                    }
                }
            }

            // The IBAR section reuses the cell-scan fields, so plotting code can treat IBAR and
            // regular cell scans the same way.
            if (_ibarVoltageMeasured)
            {
                // As with cell scans, each IBAR scan must have at least one cell for its time to
                // be read.
                _scansTime = testData.ibar_results.Select(result => (result.Cells[0].CellTime)).ToArray();
                _scansTimeToPlot = (double[])(DataConverter.Convert(_scansTime, typeof(double[])));
                double minTime = _scansTimeToPlot.Min();
                for (int i = 0; i < _scansTimeToPlot.Length; i++)
                {
                    _scansTimeToPlot[i] = _scansTimeToPlot[i] - minTime;
                }
                _cellVoltages = testData.ibar_results.Select(r => r.Cells.Select(p => Math.Round(p.CellVoltagemV, 3)).ToArray()).ToList();

                _maxCellVoltage = testData.testSettings.Cell_max;
                _minCellVoltage = testData.testSettings.Cell_min;
                _warningVoltage = testData.testSettings.Cell_warn;
                _failVoltage = testData.testSettings.Cell_min;
                _numberOfCells = _cellVoltages.Min(a => a.Length);
                _numberOfScans = _cellVoltages.Count;
                _isWarningActive = testData.testSettings.Warning_limits;

                // Resistance mode is chosen when any scan used the resistance test type; otherwise
                // every scan is read as conductance.
                _ibarResistanceMeasured = testData.ibar_results.Any(a => a.TestMode == TestTypeEnum.Resistance);
                if (_ibarResistanceMeasured)
                {
                    // The temperature series and limits are reused to carry per-cell resistance
                    // and its thresholds.
                    _cellTemperatures = testData.ibar_results.Select(r => r.Cells.Select(p => p.CellResistancemOhm).ToArray()).ToList();
                    // Upper limit is the reference plus the fail percentage of it; with reference
                    // 2.0 and fail 20 this gives 2.0 + 0.2 × 2.0 = 2.4.
                    _maxCellTemperature = testData.testSettings.Cell_resistanceRef + (testData.testSettings.Cell_resistanceFail / 100) * testData.testSettings.Cell_resistanceRef;
                    // Same formula with the warning percentage; with reference 2.0 and warning 10
                    // this gives 2.2.
                    _minCellTemperature = testData.testSettings.Cell_resistanceRef + (testData.testSettings.Cell_resistanceWarn / 100) * testData.testSettings.Cell_resistanceRef;
                    _failLimit = testData.testSettings.Cell_resistanceFail;
                    _warningLimit = testData.testSettings.Cell_resistanceWarn;
                    _refResistance = testData.testSettings.Cell_resistanceRef;
                    _cellResistanceRefDeviation = testData.ibar_results.Select(r => r.Cells.Select(p => p.CellResistanceRefDeviation).ToArray()).ToList();
                    _cellResistanceAvgDeviation = testData.ibar_results.Select(r => r.Cells.Select(p => p.CellResistanceAvgDeviation).ToArray()).ToList();
                    // Deviations and averages are copied per scan, so they line up with the scan
                    // times and cell values above.
                    _testAverageResistance = testData.ibar_results.Select(b => b.ResAvgValue).ToList();

                }
                else
                {
                    // Conductance mode fills the same fields as resistance mode, so _refResistance
                    // and the deviation lists hold conductance values here.
                    _cellTemperatures = testData.ibar_results.Select(r => r.Cells.Select(p => p.CellConductance).ToArray()).ToList();
                    // With reference 1000 and fail -30 the limit is 1000 + (-0.3 × 1000) = 700.
                    _maxCellTemperature = testData.testSettings.Cell_conductanceRef + (testData.testSettings.Cell_conductanceFail / 100) * testData.testSettings.Cell_conductanceRef;
                    _minCellTemperature = testData.testSettings.Cell_conductanceRef + (testData.testSettings.Cell_conductanceWarn / 100) * testData.testSettings.Cell_conductanceRef;
                    _failLimit = testData.testSettings.Cell_conductanceFail;
                    _warningLimit = testData.testSettings.Cell_conductanceWarn;
                    _refResistance = testData.testSettings.Cell_conductanceRef;
                    _cellResistanceRefDeviation = testData.ibar_results.Select(r => r.Cells.Select(p => p.CellConductanceRefDeviation).ToArray()).ToList();
                    _cellResistanceAvgDeviation = testData.ibar_results.Select(r => r.Cells.Select(p => p.CellConductanceAvgDeviation).ToArray()).ToList();
                    _testAverageResistance = testData.ibar_results.Select(b => b.ConAvgValue).ToList();
                }
            }
        }

        /// <summary>
        /// Builds the same snapshot from the tuple form of a test; it has no IBAR section and sets
        /// neither warning or fail voltages nor the warning flag.
        /// </summary>
        public CompareModel(Tuple<TestSettings, TestSettings2, TestInfo, Results> oldModel, string testName)
        {
            // Only Item1, Item3 and Item4 of the tuple are read.
            Results results = oldModel.Item4;
            TestInfo testInfo2 = oldModel.Item3;
            TestSettings testSettings = oldModel.Item1;

            _name = testName;
            _dateTime = testInfo2.Date_and_time;
            // Sample and scan sections are enabled by non-zero counts, exactly as in the other
            // constructor.
            _capacityMeasured = results.Blu_samples.Count != 0;
            _voltageMeasured = results.Tests.Count != 0;
            _temperatureMeasured = false;
            _dischargeMode = testSettings.Discharge_type; 
            if (_capacityMeasured)
            {
                // Unlike the other constructor, the duration is not rounded.
                _testDuration = results.Blu_samples.Last().Sample_time.TimeOfDay.TotalMinutes - results.Blu_samples.First().Sample_time.TimeOfDay.TotalMinutes;
                _testTime = results.Blu_samples.Select(s => (s.Sample_time.TimeOfDay.TotalMinutes)).ToArray();
                _voltage = results.Blu_samples.Select(s => Math.Round(s.Voltage, 1)).ToArray();
                _current = results.Blu_samples.Select(s => Math.Round(s.Current, 1)).ToArray();
                // Power, resistance and capacity are copied unrounded here, unlike the first
                // constructor.
                _power = results.Blu_samples.Select(s => s.Power).ToArray();
                _resistance = results.Blu_samples.Select(s => s.Resistance).ToArray();
                _capacity = results.Blu_samples.Select(s => s.Capacity).ToArray();

                int troughVoltageIndex = 0;
                int plateauVoltageIndex = 0;
                // Same trough and plateau search as the other constructor: trough within the first
                // 600 samples, plateau at or after it.
                int limit = _voltage.Length > 600 ? 600 : _voltage.Length;
                _troughVoltage = _voltage[0];
                for (int i = 0; i < limit; i++)
                {
                    if (_voltage[i] < _troughVoltage)
                    {
                        _troughVoltage = _voltage[i];
                        troughVoltageIndex = i;
                    }
                }
                _troughTime = _testTime[troughVoltageIndex];
                _plateuVoltage = _voltage[troughVoltageIndex];
                for (int i = troughVoltageIndex; i < _voltage.Length; i++)
                {
                    if (_voltage[i] > _plateuVoltage)
                    {
                        _plateuVoltage = _voltage[i];
                        plateauVoltageIndex = i;
                    }
                }
                // Plateau time is not rounded in this constructor.
                _plateuTime = _testTime[plateauVoltageIndex];
            }


            if (_voltageMeasured)
            {

                // Scan times again come from the first cell of each scan and are shifted so the
                // earliest is zero.
                _scansTime = results.Tests.Select(result => (result.Cells[0].Time_voltage)).ToArray();
                _scansTimeToPlot = (double[])(DataConverter.Convert(_scansTime, typeof(double[])));
                double minTime = _scansTimeToPlot.Min();
                for (int i = 0; i < _scansTimeToPlot.Length; i++)
                {
                    _scansTimeToPlot[i] = _scansTimeToPlot[i] - minTime;
                }

                // Cell voltages are copied without rounding to three decimals.
                _cellVoltages = results.Tests.Select(r => r.Cells.Select(p => p.Cell_voltage).ToArray()).ToList();
                _maxCellVoltage = testSettings.Cell_max;
                _minCellVoltage = testSettings.Cell_min;
                // Shortest scan length again bounds the cell count so any cell index is valid in
                // every scan.
                _numberOfCells = _cellVoltages.Min(c => c.Length);
                _numberOfScans = _cellVoltages.Count;

                _cellTemperatures = results.Tests.Select(r => r.Cells.Select(p => p.Cell_temperature).ToArray()).ToList();
                // Temperature is flagged only when the total of all readings is positive; only the
                // maximum and minimum temperature limits are set, not the warning limit.
                if (_cellTemperatures.Sum(a => a.Sum()) > 0)
                {
                    if (!Double.IsNegativeInfinity(_cellTemperatures.Sum(a => a.Sum())))
                    {
                        _temperatureMeasured = true;
                        _maxCellTemperature = testSettings._interfaceSettings.Max_temperature;
                        _minCellTemperature = testSettings._interfaceSettings.Min_temperature;
                    }
                }
            }
        }
    }
}
