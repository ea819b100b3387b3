/*
 * Supplies a comparison view with data from two test results held at _results[0] and _results[1]:
 * whole-test plot series, cursor and grid values with matching labels and units, coup de fouet
 * points, legend text, measured-quantity flags and axis ranges. Almost every method indexes both
 * entries, so the list must hold at least two results. Name and unit arrays pair with value arrays
 * by position, often behind a leading legend column, so changing one order means changing its
 * partner. The chart range methods widen the combined extremes of both results and round them to
 * whole numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.UI;
using ZALRINIA.Aplikacija.Comparison.Resources;
using ZALRINIA.Aplikacija.BATApp.Resources;

namespace ZALRINIA.Aplikacija.Comparison.Presenters
{
    class ComparisonPresenter : IComparisonPresenter
    {
        #region Constructor & Fields

        #region Constructor

        /// <summary>
        /// Keeps the list as passed; GetResults hands out that same list, so callers share it.
        /// </summary>
        public ComparisonPresenter(IComparisonViewer view, List<CompareModel> results)
        {
            _view = view;
            _results = results;
        }

        #endregion

        #region Fields

        public IComparisonViewer _view;

        public List<CompareModel> _results;

        #endregion

        #endregion

        #region Methods
        public CompareModel GetResult1()
        {
            return _results[0];
        }

        public CompareModel GetResult2()
        {
            return _results[1];
        }

        public List<CompareModel> GetResults()
        {
            return _results;
        }

        public List<string> GetResultNames()
        {
            return _results.Select(r => r._name).ToList();
        }

        #region Get Plot Values

        /// <summary>
        /// Four series in the order of GetSignalItemsNames: voltage, current, power, resistance.
        /// </summary>
        public List<double[]> GetPlotValuesResult1()
        {
            List<double[]> result = new List<double[]> { _results[0]._voltage, _results[0]._current, _results[0]._power, _results[0]._resistance };

            return result;
        }

        public List<double[]> GetPlotValuesResult2()
        {
            List<double[]> result = new List<double[]> { _results[1]._voltage, _results[1]._current, _results[1]._power, _results[1]._resistance };

            return result;
        }

        #endregion

        #region Cursor

        /// <summary>
        /// Voltage, test time, current and capacity of the chosen result; they line up with entries
        /// 1 to 4 of GetCursorDataNames and GetCursorDataUnits, whose entry 0 is the legend column.
        /// </summary>
        public List<double[]> GetCursorDataValues(int resultIndex)
        {
            List<double[]> result = new List<double[]> { _results[resultIndex]._voltage, _results[resultIndex]._testTime, _results[resultIndex]._current, _results[resultIndex]._capacity };

            return result;
        }

        public string[] GetCursorDataNames()
        {
            return new string[] {Resource.legend, Resource.stringVoltage, Resource.testDuration, Resource.testCurrent, Resource.testCapacity };
        }

        public string[] GetCursorDataUnits()
        {
            return new string[] {Resource.cursorDataUnit, "[V]", "[min]", "[A]", "[Ah]" };
        }

        #endregion

        #region SignalItems

        public string[] GetSignalItemsNames()
        {
            return new string[] { Resource.voltage, Resource.totalCurrent, Resource.power, Resource.resistance };
        }

        #endregion

        #region DataGridCompare

        /// <summary>
        /// Eight row names, matched by position to the values of GetDataGridValues and the units of
        /// GetDataGridValuesUnits.
        /// </summary>
        public string[] GetDataGridValuesNames()
        {
            return new string[] { Resource.stringVoltage, Resource.ocVoltage, Resource.troughVoltage, Resource.plateuVoltage,
                                  Resource.endVoltage, Resource.testDuration, Resource.testCurrent, Resource.testCapacity };
        }

        /// <summary>
        /// Only the first grid gets a name column; the second lists value and unit.
        /// </summary>
        public string[] GetDataGrid1ColumnNames()
        {
            return new string[] { Resource.columnNameName, Resource.columnNameValue, Resource.columnNameUnit };
        }

        public string[] GetDataGrid2ColumnNames()
        {
            return new string[] { Resource.columnNameValue, Resource.columnNameUnit };
        }

        public string[] GetDataGridValuesUnits()
        {
            return new string[] { "[V]", "[V]", "[V]", "[V]", "[V]", "[min]", "[A]", "[Ah]", "%" };
        }

        /// <summary>
        /// Builds one result's grid values: entries 0 and 4 both take the last voltage sample,
        /// entry 1 the first, and test duration is rounded to two decimals. Voltage, current and
        /// capacity series must be non-empty, since First and Last throw otherwise.
        /// </summary>
        public double[] GetDataGridValues(int resultIndex)
        {
            double[] result = new double[] { _results[resultIndex]._voltage.Last(),
                                             _results[resultIndex]._voltage.First(), 
                                             _results[resultIndex]._troughVoltage, 
                                             _results[resultIndex]._plateuVoltage, 
                                             _results[resultIndex]._voltage.Last(), 
                                             Math.Round(_results[resultIndex]._testDuration, 2),
                                             _results[resultIndex]._current.Last(), 
                                             _results[resultIndex]._capacity.Last()
                                        };

            return result;
        }

        #endregion

        #region Coup De Fouet

        /// <summary>
        /// Start, trough and plateau times of one result; they pair by index with the three
        /// voltages of GetCoupDeFouetVoltages.
        /// </summary>
        public double[] GetCoupDeFouetTimes(int resultIndex)
        {
            double[] result = new double[] { _results[resultIndex]._testTime.First(), _results[resultIndex]._troughTime, _results[resultIndex]._plateuTime };
            return result;
        }

        public double[] GetCoupDeFouetVoltages(int resultIndex)
        {
            double[] result = new double[] { _results[resultIndex]._voltage.First(), _results[resultIndex]._troughVoltage, _results[resultIndex]._plateuVoltage };
            return result;
        }

        #endregion

        #region Charts Legend

        /// <summary>
        /// Legend order is result 0, result 1, upper limit, lower limit. The limit entries read
        /// Fail and Warning when both results have IBAR resistance, otherwise MAX and MIN. Equal
        /// names get "(1)" on the second so entries differ: two results named "Test A" give "Test
        /// A" and "Test A(1)"; string Equals compares case-sensitively.
        /// </summary>
        public string[] GetChartsLegend()
        {            
            string min = CheckIBARResistanceExistence() ? StringResources.Warning : "MIN";
            string max = CheckIBARResistanceExistence() ? Resource.Fail : "MAX";

            if (_results[0]._name.Equals(_results[1]._name))
            {
                return new string[] { _results[0]._name, _results[1]._name + "(1)", max, min};
            }
            else
            {
                return new string[] { _results[0]._name, _results[1]._name, max, min };
            }
        }

        #endregion

        #region Existence

        /// <summary>
        /// These flags need both results to have the quantity, except the voltage and IBAR voltage
        /// checks below.
        /// </summary>
        public bool CheckTemperatureExistence()
        {
            return _results[0]._temperatureMeasured && _results[1]._temperatureMeasured;
        }

        /// <summary>
        /// True when result 0 measured voltage and result 1 measured either voltage or IBAR
        /// voltage.
        /// </summary>
        public bool CheckVoltageExistence()
        {
            return (_results[0]._voltageMeasured && _results[1]._voltageMeasured) || 
                   (_results[0]._voltageMeasured && _results[1]._ibarVoltageMeasured);
        }

        /// <summary>
        /// Reads only result 0's IBAR voltage flag.
        /// </summary>
        public bool CheckIBARVoltageExistence()
        {
            return _results[0]._ibarVoltageMeasured;
        }

        public bool CheckIBARResistanceExistence()
        {
            return _results[0]._ibarResistanceMeasured && _results[1]._ibarResistanceMeasured;
        }

        public bool CheckIBARConductanceExistence()
        {
            return _results[0]._ibarConductanceMeasured && _results[1]._ibarConductanceMeasured;
        }

        public bool CheckCapacityExistence()
        {
            return _results[0]._capacityMeasured && _results[1]._capacityMeasured;
        }

        #endregion

        #region Plot Charts Ranges

        /// <summary>
        /// Combined current extremes widened by 2, then rounded to the nearest integer by
        /// Convert.ToInt32, which rounds halves to even. Example: max 10.3 and min -0.6 give 12 and
        /// -3. NaN, infinity or values beyond the int range make the conversion throw
        /// OverflowException.
        /// </summary>
        public Range GetCurrentRange()
        {
            double max = Convert.ToInt32(Math.Max(_results[0]._current.Max(), _results[1]._current.Max()) + 2);
            double min = Convert.ToInt32(Math.Min(_results[0]._current.Min(), _results[1]._current.Min()) - 2);

            Range result = new Range(min, max);

            return result;
        }

        public Range GetVoltageRange()
        {
            double max = Convert.ToInt32(Math.Max(_results[0]._voltage.Max(), _results[1]._voltage.Max()) + 2);
            double min = Convert.ToInt32(Math.Min(_results[0]._voltage.Min(), _results[1]._voltage.Min()) - 2);

            Range result = new Range(min, max);

            return result;
        }

        public Range GetPowerRange()
        {
            double max = Convert.ToInt32(Math.Max(_results[0]._power.Max(), _results[1]._power.Max()) + 2);
            double min = Convert.ToInt32(Math.Min(_results[0]._power.Min(), _results[1]._power.Min()) - 2);

            Range result = new Range(min, max);

            return result;
        }

        /// <summary>
        /// Positive-infinity resistance samples are left out of the maximum so they can't make
        /// Convert.ToInt32 overflow; the minimum still takes every sample. A result with only
        /// infinite samples makes Max throw InvalidOperationException on the empty filtered
        /// sequence.
        /// </summary>
        public Range GetResistanceRange()
        {
            double max = Convert.ToInt32(Math.Max(_results[0]._resistance.Where(a => a != double.PositiveInfinity).Max(), _results[1]._resistance.Where(a => a != double.PositiveInfinity).Max()) + 2);
            double min = Convert.ToInt32(Math.Min(_results[0]._resistance.Min(), _results[1]._resistance.Min()) - 2);

            Range result = new Range(min, max);

            return result;

        }

        #endregion

        public int GetDischargeMode1()
        {
            return _results[0]._dischargeMode;
        }

        public int GetDischargeMode2()
        {
            return _results[1]._dischargeMode;
        }

        #region Cell Temperatures And Cell Resistances
        
        /// <summary>
        /// Takes the minimum of each array in _cellVoltages, ignoring negative infinity, then the
        /// lowest over both results; a positive result is lowered by 20%. Example: lowest 1.9
        /// returns 1.52, while 0 or negatives return unchanged. An array empty after filtering, or
        /// an empty _cellVoltages, makes Min throw.
        /// </summary>
        public double GetCellVoltageMinimum()
        {
            double[] min1 = new double[_results[0]._cellVoltages.Count];
            for (int i = 0; i < _results[0]._cellVoltages.Count; i++)
            {
                min1[i] = _results[0]._cellVoltages[i].Where(s => s != double.NegativeInfinity).ToList().Min();
            }

            double[] min2 = new double[_results[1]._cellVoltages.Count];
            for (int i = 0; i < _results[1]._cellVoltages.Count; i++)
            {
                min2[i] = _results[1]._cellVoltages[i].Where(s => s != double.NegativeInfinity).ToList().Min();
            }

            double min = Math.Min(min1.Min(), min2.Min());

            return min > 0 ? min * 0.8 : min;
        }

        /// <summary>
        /// Largest value over every array of both results, with no filtering or scaling.
        /// </summary>
        public double GetCellVoltageMaximum()
        {
            double[] max1 = new double[_results[0]._cellVoltages.Count];
            for (int i = 0; i < _results[0]._cellVoltages.Count; i++)
            {
                max1[i] = _results[0]._cellVoltages[i].Max();
            }

            double[] max2 = new double[_results[1]._cellVoltages.Count];
            for (int i = 0; i < _results[1]._cellVoltages.Count; i++)
            {
                max2[i] = _results[1]._cellVoltages[i].Max();
            }

            return Math.Max(max1.Max(), max2.Max());
        }

        /// <summary>
        /// Fixed lower bound of 0 whatever the measured temperatures.
        /// </summary>
        public double GetCellTemperatureMinimum()
        {
            return 0;
        }
     
        /// <summary>
        /// Longer of the two test durations plus a margin of 0.1.
        /// </summary>
        public double GetMaxTime()
        {
            return Math.Max(_results[1]._testDuration, _results[0]._testDuration) + 0.1;
        }

        /// <summary>
        /// Sample count of the longer test-time series.
        /// </summary>
        public int GetNumOfSamples()
        {
            return Math.Max(_results[0]._testTime.Count(), _results[1]._testTime.Count());
        }

        /// <summary>
        /// Sample period as the gap between result 0's first two time stamps; it needs at least two
        /// samples there, and result 1's spacing is not consulted.
        /// </summary>
        public double GetSampleTime()
        {
            return (_results[0]._testTime[1] - _results[0]._testTime[0]);
        }

        #endregion

        #endregion
    }
}
