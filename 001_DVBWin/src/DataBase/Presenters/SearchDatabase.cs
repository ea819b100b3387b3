/*
 * Filters the batteries and discharge-test results the presenter was given and pushes each
 * filtered set to two grids on the explorer view. The constructor stores the view and both lists,
 * then registers the fourteen search methods so the view can get them through GetFilters. Each
 * battery search hands its matches to UpdateBatteries, and each result search either hands its
 * matches to UpdateResults or builds a filtered table itself. Both update methods replace the
 * stored list, so a later search of the same kind only looks inside the previous matches.
 */
using System;
using System.Data;
using System.Linq;
using ZALRINIA.Aplikacija.DataBase.Resources;
using System.Collections.Generic;
using ZALRINIA.CommonLayer.Database.ResultExport;
using CommonLayer.Database;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.BLL.Database;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public class SearchDatabasePresenter : ISearchDatabasePresenter
    {
        
        private IDatabaseExplorerView _view;
        /// <summary>
        /// Replaced by UpdateBatteries on every battery search. After searching by manufacturer, a
        /// search by model only sees that manufacturer's batteries.
        /// </summary>
        private List<BatteryModel> _batteries;
        /// <summary>
        /// Replaced by UpdateResults after a creation-date or test-type search. The location search
        /// reads it but never changes it.
        /// </summary>
        private List<ModelDischargeTest> _results;
        private IModelAdapter<BatteryModel> _batteryAdapter;
        private List<SearchDatabase> _searchFunctions;

        public SearchDatabasePresenter(IDatabaseExplorerView view, List<BatteryModel> batteries, List<ModelDischargeTest> results)
        {
            _view = view;
            _batteries = batteries;
            _results = results;
            _batteryAdapter = new BatteryAdapter();
            _searchFunctions = new List<SearchDatabase>();
            AddSearchFunctions();
        }
      
        /// <summary>
        /// Registration order follows the fourteen columns built by CreateResultsFormat: battery
        /// fields 0 to 10, then creation date, test type and location number at 11 to 13.
        /// </summary>
        public void AddSearchFunctions()
        {
            _searchFunctions.Add(new SearchDatabase(SearchBatteriesByBatteryID));
            _searchFunctions.Add(new SearchDatabase(SearchBatteriesByManufacturer));
            _searchFunctions.Add(new SearchDatabase(SearchBatteriesByModel));
            _searchFunctions.Add(new SearchDatabase(SearchBatteriesByManufacturingDate));
            _searchFunctions.Add(new SearchDatabase(SearchBatteriesByNumberOfCells));
            _searchFunctions.Add(new SearchDatabase(SearchBatteriesByCommisionDate));
            _searchFunctions.Add(new SearchDatabase(SearchBatteriesByTypeOfLoad));
            _searchFunctions.Add(new SearchDatabase(SearchBatteriesByCellVoltage));
            _searchFunctions.Add(new SearchDatabase(SearchBatteriesBySerialNumber));
            _searchFunctions.Add(new SearchDatabase(SearchBatteriesByRatedCapacity));
            _searchFunctions.Add(new SearchDatabase(SearchBatteriesByNotes));
            _searchFunctions.Add(new SearchDatabase(SearchResultsByCreationDate));
            _searchFunctions.Add(new SearchDatabase(SearchResultsByTestType));
            _searchFunctions.Add(new SearchDatabase(SearchResultsByLocation));
        }

        /// <summary>
        /// Reads from the adapter rather than from _batteries, so building result rows does not
        /// depend on any battery filter already applied.
        /// </summary>
        public BatteryModel ReadBatteryByID(int batteryID)
        {
            return _batteryAdapter.ReadItem(batteryID);
        }

        public void SearchBatteriesByBatteryID(string value)
        {
            // An exact Equals match: partial text or a different letter case finds nothing, and no
            // match sends an empty list to the grid.
            var searchResults = _batteries.Where(b => b.batteryInfo.BatteryId.Equals(value));
            UpdateBatteries(searchResults.ToList());
        }

        public void SearchBatteriesByManufacturer(string value)
        {
            var searchResults = _batteries.Where(b => b.batteryInfo.Manufacturer.Equals(value));
            UpdateBatteries(searchResults.ToList());
        }

        public void SearchBatteriesByModel(string value)
        {
            var searchResults = _batteries.Where(b => b.batteryInfo.BatteryModel.Equals(value));
            UpdateBatteries(searchResults.ToList());
        }

        public void SearchBatteriesByManufacturingDate(string value)
        {
            // Non-text fields are compared through their ToString() text. The search value must be
            // spelled exactly as that text, for example a cell count of 24 matches only "24".
            var searchResults = _batteries.Where(b => b.batteryInfo.ManufacturingDate.ToString().Equals(value));
            UpdateBatteries(searchResults.ToList());
        }

        public void SearchBatteriesByNumberOfCells(string value)
        {
            var searchResults = _batteries.Where(b => b.batteryInfo.NumberOfCells.ToString().Equals(value));
            UpdateBatteries(searchResults.ToList());
        }

        public void SearchBatteriesByCommisionDate(string value)
        {
            var searchResults = _batteries.Where(b => b.batteryInfo.CommisionDate.ToString().Equals(value));
            UpdateBatteries(searchResults.ToList());
        }

        public void SearchBatteriesByTypeOfLoad(string value)
        {
            var searchResults = _batteries.Where(b => b.batteryInfo.TypeOfLoad.Equals(value));
            UpdateBatteries(searchResults.ToList());
        }

        public void SearchBatteriesByCellVoltage(string value)
        {
            var searchResults = _batteries.Where(b => b.batteryInfo.CellVoltage.ToString().Equals(value));
            UpdateBatteries(searchResults.ToList());
        }

        public void SearchBatteriesBySerialNumber(string value)
        {
            var searchResults = _batteries.Where(b => b.batteryInfo.SerialNumber.Equals(value));
            UpdateBatteries(searchResults.ToList());
        }

        public void SearchBatteriesByRatedCapacity(string value)
        {
            var searchResults = _batteries.Where(b => b.batteryInfo.RatedCapacity.ToString().Equals(value));
            UpdateBatteries(searchResults.ToList());
        }

        public void SearchBatteriesByNotes(string value)
        {
            var searchResults = _batteries.Where(b => b.batteryInfo.Notes.Equals(value));
            UpdateBatteries(searchResults.ToList());
        }

        /// <summary>
        /// Builds one table row per result, made of its battery's fields followed by the result's
        /// creation date, test type and the battery's location number. Each row costs an adapter
        /// read.
        /// </summary>
        private DataTable CreateResultsFormat(List<ModelDischargeTest> results)
        {
            DataTable resultsTable = new DataTable();

            // Columns are added with empty names, so DataTable gives them default names, Column1
            // to Column14. Rows are therefore addressed by position.
            for (int i = 0; i < 14; i++)
            {
                resultsTable.Columns.Add("");
            }

            for (int i = 0; i < _results.Count; i++)
            {
                BatteryModel b = ReadBatteryByID(_results[i].batteryID);
                BatteryInfo batInfo = b.batteryInfo;
                resultsTable.Rows.Add(new object[]
                    {
                    batInfo.BatteryId,
                    batInfo.Manufacturer,
                    batInfo.BatteryModel,
                    batInfo.ManufacturingDate,
                    batInfo.NumberOfCells,
                    batInfo.CommisionDate,
                    batInfo.TypeOfLoad,
                    batInfo.CellVoltage,
                    batInfo.SerialNumber,
                    batInfo.RatedCapacity,
                    batInfo.Notes,
                    results[i].creationDate,
                    results[i].type,
                    b.locationInfo.LocationNo
                    });
            }
            // After AcceptChanges every row is Unchanged. Delete then only marks a row as deleted,
            // and a grid bound to the table hides it.
            resultsTable.AcceptChanges();
            return resultsTable;
        }

        public void SearchResultsByCreationDate(string value)
        {
            // Filters only the results kept by any earlier result search, because UpdateResults
            // replaced _results.
            var tempResults= _results.Where(r => r.creationDate.Equals(value)).ToList();
            UpdateResults(tempResults.ToList());
        }

        public void SearchResultsByTestType(string value)
        {
            var tempResults = _results.Where(r => r.type.ToString().Equals(value)).ToList();
            UpdateResults(tempResults.ToList()); 
        }

        public void SearchResultsByLocation(string value)
        {
            // Builds the full table from the current _results, then removes the rows whose
            // location does not match. The filtered table goes straight to the grid, and _results
            // stays as it was.
            var resultsTable = CreateResultsFormat(_results);
            // Walking from the last row means a deleted row is never read again, and indices stay
            // valid whether Delete removes the row or only marks it.
            for (int i = resultsTable.Rows.Count - 1; i >= 0; i--)
            {
                // Index 13 holds LocationNo as an object, so the match needs Equals to succeed
                // between that object and the search string.
                if (!resultsTable.Rows[i][13].Equals(value))
                {
                    resultsTable.Rows[i].Delete();
                }
            }
            _view.SetDgvResultsDataSource(resultsTable);
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made by the caller show up in this
        /// presenter.
        /// </summary>
        public List<SearchDatabase> GetFilters()
        {
            return _searchFunctions;
        }

        public List<ModelDischargeTest> ReadResults()
        {
            return _results;
        }

        public void UpdateBatteries(List<BatteryModel> batteries)
        {
            _batteries = batteries;
            // The grid shows only the batteryInfo part of each model, in the same order as the
            // list.
            _view.SetDgvDatabaseDataSource(batteries.Select(b => b.batteryInfo).ToList());
            
        }

        public void UpdateResults(List<ModelDischargeTest> results)
        {
            _results = results;
            _view.SetDgvResultsDataSource(CreateResultsFormat(results));
        }

    }
}
