/*
 * Prepares the trending view for one battery by narrowing the given discharge tests to that
 * battery. It then fills the view with curves, summary values and battery details. The constructor
 * filters the results and fixes resultsCount, then calls ViewInitialization, which runs the view
 * setup in a set order: result names, plot slots, signal items, the signal data, then both tables.
 * Every step loops over the first resultsCount entries of _results and reads battery data through
 * the adapter.
 */
using System; 
using ZALRINIA.Aplikacija.DataBase.Resources;
using CommonLayer.Database;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using ZALRINIA.CommonLayer.Database.ResultExport;
using ZALRINIA.BLL.Database;
using ZALRINIA.CommonLayer.ResultExport;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public class TrendingAnalysisPresenter:ITrendingAnalysisPresenter
    {
        
        private ITrendingAnalysisView _view;
        private List<ModelDischargeTest> _results;
        private IModelAdapter<BatteryModel> _batteryAdapter;
        /// <summary>
        /// Set once in the constructor. It sizes every loop and the signal items, so _results must
        /// not change length afterwards.
        /// </summary>
        private int resultsCount;

        public TrendingAnalysisPresenter(ITrendingAnalysisView view, int batteryID, List<ModelDischargeTest> results)
        {
            _view = view;
            _results = results;
            // Must follow the assignment above, because SearchResultsByBatteryID filters whatever
            // _results holds at that moment.
            _results = SearchResultsByBatteryID(batteryID);
            _batteryAdapter = new BatteryAdapter();
            resultsCount = _results.Count;
            ViewInitialization();
        }
        
        public void ViewInitialization()
        {
            _view.SetActiveResultDatasource(_results.Select(r => r.resultName).ToList());
            AddPlotsToGraph();
            // Signal items are created for resultsCount before PrepareSignalsToPlot sends the
            // data. SetSignalItems runs only after the data is plotted.
            _view.CreateSignalItems(resultsCount);
            PrepareSignalsToPlot();
            _view.SetSignalItems();
            SetNumericalResults();
            SetBatteryInfo();
        }

        public List<ModelDischargeTest> SearchResultsByBatteryID(int value)
        {
            return _results.Where(r => r.batteryID.Equals(value)).ToList();
        }

        public BatteryModel ReadBatteryByID(int batteryID)
        {
            return _batteryAdapter.ReadItem(batteryID);
        }

        public void AddPlotsToGraph()
        {
            for (int i = 0; i < resultsCount; i ++)
            {
                // Plot slots are numbered from 1, so three results add plots 1, 2 and 3.
                _view.AddPlotToGraph(i + 1);
            }
        }

        /// <summary>
        /// Builds 2 × resultsCount series in two blocks: first all the voltage curves, then all the
        /// capacity curves. With 3 results, series 0 to 2 are voltage and 3 to 5 are capacity. Each
        /// series has its own x array.
        /// </summary>
        public void PrepareSignalsToPlot()
        {
            List<double[]> yAxisToPlot = new List<double[]>();
            List<double[]> xAxisToPlot = new List<double[]>();
            for (int i = 0; i < resultsCount; i ++)
            {
                yAxisToPlot.Add(_results[i].blu_samples.Select(b => b.Voltage).ToArray()); 
                // X values are minutes since midnight of each sample time, so a sample at 14:30
                // plots at 870. Tests that span midnight wrap back to small values.
                xAxisToPlot.Add(_results[i].blu_samples.Select(b => b.Sample_time.TimeOfDay.TotalMinutes).ToArray()); 
            }

            for (int i = 0; i < resultsCount; i ++)
                {
                yAxisToPlot.Add(_results[i].blu_samples.Select(b => b.Capacity).ToArray());
                xAxisToPlot.Add(_results[i].blu_samples.Select(b => b.Sample_time.TimeOfDay.TotalMinutes).ToArray()); 
                }

            _view.PlotSignals(xAxisToPlot, yAxisToPlot);
            if (resultsCount > 0)
                _view.SetPanSliderValues(xAxisToPlot[0].Last(), yAxisToPlot[0].Max());
        }

        public List<ModelDischargeTest> GetResults()
        {
            return _results;
        }

        /// <summary>
        /// Adds five rows per result: a name header, then the final capacity in Ah, the capacity as
        /// a percent of rated capacity, the final current, and the elapsed time. Each result needs
        /// at least one sample, because Last() and First() throw on an empty sequence.
        /// </summary>
        public void SetNumericalResults()
        {
            DataTable resultsTable = new DataTable();
            resultsTable.Columns.Add("");
            resultsTable.Columns.Add(""); 
            for (int i = 0; i < resultsCount; i++)
            {
                resultsTable.Rows.Add(new object[] { _results[i].resultName, "" });
                resultsTable.Rows.Add(new object[] { DBResource.testCapacityAhColumnName, _results[i].blu_samples.Last().Capacity});
                // For example, a final capacity of 45 against a rated capacity of 50 gives 45 / 50
                // × 100 = 90.
                resultsTable.Rows.Add(new object[] { DBResource.testCapacityPercentColumnName, _results[i].blu_samples.Last().Capacity / Convert.ToDouble(this.ReadBatteryByID(_results[i].batteryID).batteryInfo.RatedCapacity) * 100});
                resultsTable.Rows.Add(new object[] { DBResource.testCurrentParameterName, _results[i].blu_samples.Last().Current});
                // Elapsed time is the time of day of the last sample minus that of the first, for
                // example 14:30 − 12:00 = 2:30. A test that crosses midnight comes out negative.
                resultsTable.Rows.Add(new object[] { DBResource.testTimeParameterName, _results[i].blu_samples.Last().Sample_time.TimeOfDay - _results[i].blu_samples.First().Sample_time.TimeOfDay});
            }
            _view.SetNumericalResultsDatasource(resultsTable);
        }

        /// <summary>
        /// Adds eleven rows per result: a header row with the result name, then ten label-and-value
        /// pairs for the battery's fields. Notes are not included.
        /// </summary>
        public void SetBatteryInfo()
        {
            DataTable batteryInfo = new DataTable();
            batteryInfo.Columns.Add(""); 
            batteryInfo.Columns.Add(""); 
            for (int i = 0; i < resultsCount; i ++)
            {
                BatteryInfo b = this.ReadBatteryByID(_results[i].batteryID).batteryInfo;
                // Only the first column is filled here, which leaves the value cell of the header
                // row empty.
                batteryInfo.Rows.Add(new Object[] { _results[i].resultName }); 
                batteryInfo.Rows.Add(new Object[] { DBResource.batteryIDColumnName, b.BatteryId });
                batteryInfo.Rows.Add(new Object[] { DBResource.manufacturerColumnName, b.Manufacturer });
                batteryInfo.Rows.Add(new Object[] { DBResource.modelColumnName, b.BatteryModel });
                batteryInfo.Rows.Add(new Object[] { DBResource.manufacturingDateColumnName, b.ManufacturingDate });
                batteryInfo.Rows.Add(new Object[] { DBResource.numberOfCellsColumnName, b.NumberOfCells });
                batteryInfo.Rows.Add(new Object[] { DBResource.commisionDateColumnName, b.CommisionDate });
                batteryInfo.Rows.Add(new Object[] { DBResource.typeOfLoadColumnName, b.TypeOfLoad });
                batteryInfo.Rows.Add(new Object[] { DBResource.cellVoltageColumnName, b.CellVoltage });
                batteryInfo.Rows.Add(new Object[] { DBResource.serialNumberColumnName, b.SerialNumber });
                batteryInfo.Rows.Add(new Object[] { DBResource.ratedCapacityColumnName, b.RatedCapacity });
            }
            _view.SetBatteryInfoDatasource(batteryInfo);
        }

      
    }
}
