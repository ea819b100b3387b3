/*
 * Prepares one selected cell's data from two compared test results for charts: voltage,
 * temperature and deviation series, cursor labels and units, and padded axis ranges. Each per-cell
 * series comes from transposing a result's list of arrays with GetCellResultsPerCell and taking
 * column _cellNumber - 1, so _cellNumber counts from 1. Most data methods read _results[0] and
 * _results[1] directly, so the list given to the constructor needs at least two entries. Plot
 * dictionaries, shadow arrays and ranges call the per-cell getters again rather than caching, so
 * each call re-transposes the source data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRINIA.Aplikacija.Comparison.Resources;
using NationalInstruments.UI;
using ZALRINIA.Aplikacija.BATApp.Resources;

namespace ZALRINIA.Aplikacija.Comparison.Presenters
{
    class CellResultPresenter : ICellResultPresenter
    {
        #region Constructor & Fields

        #region Constructor

        /// <summary>
        /// Reads the first result's reference resistance once, so results must be non-empty here;
        /// ResistanceRefValue keeps that copied double.
        /// </summary>
        public CellResultPresenter(ICellResultViewer view, List<CompareModel> results, int cellNumber)
        {
            _view = view;
            _results = results;
            _cellNumber = cellNumber;
            _resRefValue = results[0]._refResistance;
        }

        #endregion

        #region Fields

        private ICellResultViewer _view;

        private List<CompareModel> _results;

        /// <summary>
        /// Cell index counted from 1; the getters read transposed column _cellNumber - 1.
        /// </summary>
        private int _cellNumber;

        private double _resRefValue;

        public double ResistanceRefValue
        {
            get { return _resRefValue; }
        }

        public bool AverageDeviation { get; set; }      

        #endregion

        #endregion

        #region Methods

        #region Cell Results

        /// <summary>
        /// Pairs, for each index of the first array, the first array's value with the last array's
        /// value, giving [first, last] per index. Example: [[20,21],[22,23],[25,26]] gives
        /// [[20,25],[21,26]]. result must be non-empty, and indexes past result[0].Length are
        /// ignored.
        /// </summary>
        private List<List<double>> GetCellTemperaturesPerCell(List<double[]> result)
        {
            List<List<double>> temperaturesPerCell = new List<List<double>>();

            for(int i=0; i<result[0].Length; i++) 
            {
                List<double> temp = new List<double>();
                temp.Add(result[0][i]);
                temp.Add(result[result.Count - 1][i]);

                temperaturesPerCell.Add(temp);
            }

            return temperaturesPerCell;

        }

        /// <summary>
        /// Returns the first and last scan times as a two-point span; First and Last throw
        /// InvalidOperationException when _scansTimeToPlot is empty.
        /// </summary>
        public double[] GetScansTimeForTemperature(CompareModel result)
        {
            return new double[] { result._scansTimeToPlot.First(), result._scansTimeToPlot.Last() };
        }

        /// <summary>
        /// Transposes a list of arrays: one output list per index of result[0], holding that
        /// index's value from every array in order. Arrays shorter than result[0] contribute 0, and
        /// values past result[0].Length in longer arrays are dropped. Example: [[1,2,3],[4,5]]
        /// becomes [[1,4],[2,5],[3,0]].
        /// </summary>
        private List<List<double>> GetCellResultsPerCell(List<double[]> result)
        {
            List<List<double>> cellResisntacePerCell = new List<List<double>>();

            for (int index = 0; index < result[0].Length; index++)
            {
                List<double> temp = new List<double>();

                for (int i = 0; i < result.Count; i++)
                {
                    if (index < result[i].Length)
                    {
                        temp.Add(result[i][index]);
                    }
                    else
                    {
                        temp.Add(0);
                    }
                }

                cellResisntacePerCell.Add(temp);
            }

            return cellResisntacePerCell;
        }

        #endregion

        #region Cursor

        /// <summary>
        /// Entry 0 is the legend column; GetCursorDataUnits pairs with these names by position, so
        /// both arrays keep six entries in the same order.
        /// </summary>
        public string[] GetCursorDataNames()
        {
            return new string[] { Resource.legend, Resource.cellVoltage, Resource.ocVoltage, Resource.minCellVoltage, Resource.maxCellVoltage, Resource.cellEndVoltage };
        }

        /// <summary>
        /// Eight names matched by position to the eight entries of GetCursorDataUnitsResistance:
        /// resistance values in mΩ, deviations in %.
        /// </summary>
        public string[] GetCursorDataNamesResistance()
        {
            return new string[] { Resource.legend, Resource.resistance, Resource.StringAvgResistance, Resource.refDeviation, Resource.AvgDeviation, 
                               Resource.MinResistance, Resource.MaxResistance, Resource.MaxDeviation }; 
        }

        public string[] GetCursorDataNamesTemperature()
        {
            return new string[] { Resource.legend, StringResources.Temperature };
        }

        public string[] GetCursorDataNamesConductance()
        {
            return new string[] { Resource.legend, StringResources.Conductance };
        }
       
        public string[] GetCursorDataUnitsTemperature()
        {
            return new string[] { Resource.cursorDataUnit, "°C" };
        }
 
        public string[] GetCursorDataUnitsConductance()
        {
            return new string[] { Resource.cursorDataUnit, "S" };
        }

        public string[] GetCursorDataUnitsResistance()
        {
            return new string[] {Resource.cursorDataUnit, "mΩ", "mΩ", "%", "%", "mΩ", "mΩ", "%" };
        }

        /// <summary>
        /// One signal name per result, in list order.
        /// </summary>
        public string[] GetSignalNames()
        {
           return _results.Select(r => r._name).ToArray();
        }

        public string[] GetCursorDataUnits()
        {
            return new string[] { Resource.cursorDataUnit, "[V]", "[V]", "[V]", "[V]", "[V]" };
        }

        #endregion

        #region Signal Graphs

        public double[] GetPlotTimeResult1()
        {
            return _results[0]._scansTimeToPlot;
        }
        
        public double[] GetPlotTimeResult2()
        {
            return _results[1]._scansTimeToPlot;
        }

        /// <summary>
        /// Transposes result 0's cell voltages and returns the selected cell's series. When
        /// _cellNumber exceeds the number of columns, a one-element array holding 0 comes back, so
        /// Min, Max and plotting still get a value. Example: 12 columns and _cellNumber 3 return
        /// column index 2.
        /// </summary>
        public double[] GetCellVoltagesResult1()
        {
            List<List<double>> cellResult = GetCellResultsPerCell(_results[0]._cellVoltages);

            if (_cellNumber <= cellResult.Count)
            {
                return GetCellResultsPerCell(_results[0]._cellVoltages)[_cellNumber - 1].ToArray();
            }

            return new double[1];
        }

        public double[] GetCellVoltagesResult2()
        {
            List<List<double>> cellResult = GetCellResultsPerCell(_results[1]._cellVoltages);

            if (_cellNumber <= cellResult.Count)
            {
                return GetCellResultsPerCell(_results[1]._cellVoltages)[_cellNumber - 1].ToArray();
            }

            return new double[1]; 
        }

        /// <summary>
        /// Selected cell's average-deviation series from result 0, with the same single-zero
        /// fallback as the voltage getters; the Result2 twins repeat each lookup on _results[1].
        /// </summary>
        public double[] GetAvgDeviationResult1()
        {
            List<List<double>> cellResult = GetCellResultsPerCell(_results[0]._cellResistanceAvgDeviation);

            if (_cellNumber <= cellResult.Count)
            {
                return GetCellResultsPerCell(_results[0]._cellResistanceAvgDeviation)[_cellNumber - 1].ToArray();
            }

            return new double[1];
        }

        public double[] GetAvgDeviationResult2()
        {
            List<List<double>> cellResult = GetCellResultsPerCell(_results[1]._cellResistanceAvgDeviation);

            if (_cellNumber <= cellResult.Count)
            {
                return GetCellResultsPerCell(_results[1]._cellResistanceAvgDeviation)[_cellNumber - 1].ToArray();
            }

            return new double[1];
        }

        public double[] GetRefDeviationResult1()
        {
            List<List<double>> cellResult = GetCellResultsPerCell(_results[0]._cellResistanceRefDeviation);

            if (_cellNumber <= cellResult.Count)
            {
                return GetCellResultsPerCell(_results[0]._cellResistanceRefDeviation)[_cellNumber - 1].ToArray();
            }

            return new double[1];
        }

        public double[] GetRefDeviationResult2()
        {
            List<List<double>> cellResult = GetCellResultsPerCell(_results[1]._cellResistanceRefDeviation);

            if (_cellNumber <= cellResult.Count)
            {
                return GetCellResultsPerCell(_results[1]._cellResistanceRefDeviation)[_cellNumber - 1].ToArray();
            }

            return new double[1];
        }

        /// <summary>
        /// Pairs each of result 0's scan times with the selected cell's voltage at the same index,
        /// in a dictionary sorted by time. A repeated time keeps its first value and skips later
        /// ones, since Add would throw on a duplicate key. The time array must be at least as long
        /// as the voltage series; with the single-zero fallback only the first time gets a point.
        /// </summary>
        public SortedDictionary<double, double> GetVoltagePlotDataR1()
        {
            SortedDictionary<double, double> digitalData = new SortedDictionary<double, double>();
            double[] voltageTime = _results[0]._scansTimeToPlot;
            double[] voltagePoints = GetCellVoltagesResult1();

            for (int i = 0; i < voltagePoints.Length; i++)
            {
                if (!digitalData.Select(a => a.Key).Contains(voltageTime[i]))
                {
                    digitalData.Add(voltageTime[i], voltagePoints[i]);
                }
            }
            return digitalData;
        }

        public SortedDictionary<double, double> GetVoltagePlotDataR2()
        {
            SortedDictionary<double, double> digitalData = new SortedDictionary<double, double>();
            double[] voltageTime = _results[1]._scansTimeToPlot;
            double[] voltagePoints = GetCellVoltagesResult2();

            for (int i = 0; i < voltagePoints.Length; i++)
            {
                if (!digitalData.Select(a => a.Key).Contains(voltageTime[i]))
                {
                    digitalData.Add(voltageTime[i], voltagePoints[i]);
                }
            }
            return digitalData;
        }

        /// <summary>
        /// Same time-to-value pairing as GetVoltagePlotDataR1, but the values come from result 0's
        /// selected-cell temperature series.
        /// </summary>
        public SortedDictionary<double, double> GetTemperaturePlotDataR1()
        {
            SortedDictionary<double, double> digitalData = new SortedDictionary<double, double>();
            double[] voltageTime = _results[0]._scansTimeToPlot;
            double[] voltagePoints = GetCellTemperaturesResult1();

            for (int i = 0; i < voltagePoints.Length; i++)
            {
                if (!digitalData.Select(a => a.Key).Contains(voltageTime[i]))
                {
                    digitalData.Add(voltageTime[i], voltagePoints[i]);
                }
            }
            return digitalData;
        }

        public SortedDictionary<double, double> GetTemperaturePlotDataR2()
        {
            SortedDictionary<double, double> digitalData = new SortedDictionary<double, double>();
            double[] voltageTime = _results[1]._scansTimeToPlot;
            double[] voltagePoints = GetCellTemperaturesResult2();

            for (int i = 0; i < voltagePoints.Length; i++)
            {
                if (!digitalData.Select(a => a.Key).Contains(voltageTime[i]))
                {
                    digitalData.Add(voltageTime[i], voltagePoints[i]);
                }
            }
            return digitalData;
        }

        /// <summary>
        /// Selected cell's temperature series of result 0 through the shared transpose, or a single
        /// 0 when the cell index is out of range.
        /// </summary>
        public double[] GetCellTemperaturesResult1()
        {
            List<List<double>> cellResult = GetCellResultsPerCell(_results[0]._cellTemperatures);

            if (_cellNumber <= cellResult.Count)
            {
                return GetCellResultsPerCell(_results[0]._cellTemperatures)[_cellNumber - 1].ToArray();
            }

            return new double[1];
        }

        public double[] GetCellTemperaturesResult2()
        {
            List<List<double>> cellResult = GetCellResultsPerCell(_results[1]._cellTemperatures);

            if (_cellNumber <= cellResult.Count)
            {
                return GetCellResultsPerCell(_results[1]._cellTemperatures)[_cellNumber - 1].ToArray();
            }

            return new double[1];
        }

        #endregion

        #region Shadow
              
        /// <summary>
        /// Joins both results' scan times, result 0's first; GetTimeRange takes its extremes from
        /// this array.
        /// </summary>
        public double[] GetShadowTime()
        {
            return _results[0]._scansTimeToPlot.Concat(_results[1]._scansTimeToPlot).ToArray();
        }

        /// <summary>
        /// Spans the earliest to latest scan time of both results and extends only the upper end by
        /// 10% of that span. Example: times 0 to 50 give 0 to 55. When all times are equal the span
        /// would be 0, so 10 is used instead: times all 5 give 5 to 6. Max and Min throw on an
        /// empty array.
        /// </summary>
        public Range GetTimeRange()
        {
            double[] xValues = GetShadowTime();

            double range = xValues.Max() - xValues.Min();
            if (range == 0)
            {
                range = 10;
            }
            Range result = new Range(xValues.Min(), xValues.Max() + 0.1 * range);

            return result;
        }

        public double[] GetShadowValues()
        {
            return GetCellVoltagesResult1().Concat(GetCellVoltagesResult2()).ToArray();
        }

        /// <summary>
        /// Combines both results' selected-cell temperature series, result 0 first.
        /// </summary>
        public double[] GetShadowValuesResistance()
        {
            return GetCellTemperaturesResult1().Concat(GetCellTemperaturesResult2()).ToArray();
        }

        public double[] GetShadowValuesAvgDeviation()
        {
            return GetAvgDeviationResult1().Concat(GetAvgDeviationResult2()).ToArray();
        }

        /// <summary>
        /// Joins each result's whole _testAverageResistance series, not a per-cell column.
        /// </summary>
        public double[] GetShadowValuesAvgResistance()
        {
            return _results[0]._testAverageResistance.Concat(_results[1]._testAverageResistance).ToArray();
        }

        public double[] GetShadowValuesRefDeviation()
        {
            return GetRefDeviationResult1().Concat(GetRefDeviationResult2()).ToArray();
        }

        /// <summary>
        /// Covers both results' selected-cell voltages plus result 0's fail and warning voltages,
        /// padded by 10% of the span at each end. Example: warning 1.8, fail 2.4 and data 1.9 to
        /// 2.2 give min 1.8, max 2.4, span 0.6 and a range of 1.74 to 2.46.
        /// </summary>
        public Range GetVoltageRange()
        {

            double max = Math.Max(_results[0]._failVoltage,(Math.Max(GetCellVoltagesResult1().Max(), GetCellVoltagesResult2().Max())));
            double min = Math.Min(_results[0]._warningVoltage, (Math.Min(GetCellVoltagesResult1().Min(), GetCellVoltagesResult2().Min())));

            // A negative-infinity minimum, from the warning voltage or a data point, becomes 0 so
            // the padding arithmetic stays finite.
            min = double.IsNegativeInfinity(min) ? 0 : min;

            Range result = new Range( min - 0.1 * (max - min), max + 0.1 * (max - min));

            return result;
        }

        /// <summary>
        /// Same scheme as GetVoltageRange, bounded by result 0's min and max cell temperatures
        /// together with both results' selected-cell temperatures. Example: limits 0 and 50 with
        /// data 20 to 35 give 0 to 50, padded to -5 to 55.
        /// </summary>
        public Range GetTemperatureRange()
        {

            double max = Math.Max(_results[0]._maxCellTemperature, (Math.Max(GetCellTemperaturesResult1().Max(), GetCellTemperaturesResult2().Max())));
            double min = Math.Min(_results[0]._minCellTemperature, (Math.Min(GetCellTemperaturesResult1().Min(), GetCellTemperaturesResult2().Min())));

            min = double.IsNegativeInfinity(min) ? 0 : min;

            Range result = new Range(min - 0.1 * (max - min) , max + 0.1 * (max - min));

            return result;
        }

        #endregion

        #endregion
    }
}
