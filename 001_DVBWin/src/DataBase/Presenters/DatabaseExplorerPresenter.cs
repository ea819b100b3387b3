/*
 * Loads batteries and discharge-test results through two adapters into in-memory lists, then
 * shapes those lists into grid data sources for the view. ReadData must run first, because every
 * other method reads or changes the two lists it fills. Delete and import calls update both the
 * stored data and the cached lists. Row indexes from the view's grids are used directly as
 * positions in those lists.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRINIA.Aplikacija.BATApp;
using CommonLayer.Database;
using System.Data;
using System.Windows.Forms;
using ZALRINIA.BLL.Database;
using ZALRINIA.CommonLayer.Database.ResultExport;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ZALRINIA.Aplikacija.DataBase.Resources;
using ZALRINIA.BLL.Uredjaji;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public class DatabaseExplorerPresenter : IDatabaseExplorerPresenter
    {
        public IDatabaseExplorerView _view;
        private IModelAdapter<BatteryModel> _batteryAdapter;
        private IModelAdapter<ModelDischargeTest> _resultAdapter;
        /// <summary>
        /// Cached battery list, filled by ReadData and extended by imports; grid selection indexes
        /// point into it.
        /// </summary>
        private List<BatteryModel> _batteries;
        private List<ModelDischargeTest> _results;

        public DatabaseExplorerPresenter(IDatabaseExplorerView view)
        {
            _view = view;
            _batteryAdapter = new BatteryAdapter();
            _resultAdapter = new ResultAdapter();
        }

        public void ReadData()
        {
            _batteries = _batteryAdapter.ReadItems();
            _results = _resultAdapter.ReadItems();
        }

        public void CreateResultsDataSource()
        {
            var resultsTable = new DataTable();
          
            // Fourteen unnamed columns, one for each value passed to Rows.Add below; passing more
            // values than there are columns makes DataTable throw.
            for (int i = 0; i < 14; i++)
            {
                resultsTable.Columns.Add("");
            }

            for (int i = 0; i < _results.Count; i++)
            {
                // Each result looks up its battery through the adapter by ID, so there is one
                // adapter read per result row.
                var battery = ReadBatteryByID(_results[i].batteryID);
                var bat = battery.batteryInfo;
                // The value order here fixes what each unnamed column means, ending with the
                // result's date and type and the location number.
                resultsTable.Rows.Add(bat.BatteryId, bat.Manufacturer, bat.BatteryModel, bat.ManufacturingDate, bat.NumberOfCells, bat.CommisionDate, bat.TypeOfLoad, bat.CellVoltage, bat.SerialNumber, bat.RatedCapacity, bat.Notes, _results[i].creationDate, _results[i].type, battery.locationInfo.LocationNo);
            }

            _view.SetDgvResultsDataSource(resultsTable);
        }

        public void CreateBatteriesDataSource()
        {
            _view.SetDgvDatabaseDataSource(_batteries.Select(p => p.batteryInfo).ToList());
        }

        public List<BatteryModel> ReadBatteries()
        {
            return _batteries;
        }

        public BatteryModel ReadBattery(int selectedBatteryIndex)
        {
                return _batteries[selectedBatteryIndex];
        }

        public BatteryModel ReadBatteryByID(int batteryID)
        {
            return _batteryAdapter.ReadItem(batteryID);
        }

        public void DeleteBattery(int selectedBatteryIndex)
        {
            _batteryAdapter.DeleteItem(selectedBatteryIndex);
            // Removing the entry from the cache lets the grid refresh on the next line show the
            // deletion without rereading the store.
            _batteries.Remove(_batteries[selectedBatteryIndex]);
            _view.SetDgvDatabaseDataSource(_batteries.Select(p => p.batteryInfo).ToList());
        }

        public void DeleteResult(int selectedResultIndex)
        {
            _resultAdapter.DeleteItem(selectedResultIndex);
            // Only the cache changes here; the results grid shows the deletion after
            // CreateResultsDataSource runs again.
            _results.Remove(_results[selectedResultIndex]);
        }

        public void UpdateFilters()
        {
            _view.AddNewFilters();
            _view.SetDgvDatabaseColumnVisibility();
            _view.SetDgvResultsColumnVisibility();
        }

        public void ImportFiles()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "(*.dvvb)|*.dvvb";

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                ImportData(fileDialog);
            }
            // Both grids are rebuilt whether or not the dialog was confirmed.
            CreateBatteriesDataSource();
            CreateResultsDataSource();
        }

        public void ImportData(OpenFileDialog openFileDialog)
        {
            // The binder set on the formatter decides which types the type names in the stream
            // resolve to.
            BinaryFormatter deserializer = new BinaryFormatter() { Binder = new BATApp.ResultExport.ResultFileBinder() };

            using (Stream stream = File.OpenRead(openFileDialog.FileName))
            {
                BATApp.ResultExport.ModelDischargeTest importedResult = (BATApp.ResultExport.ModelDischargeTest)deserializer.Deserialize(stream);

                _batteryAdapter.SaveModel(new ImportBatteryAdapter(importedResult)._battery, 0);
                // The new battery's ID is the ID of the last battery read back after the save, so
                // the result saved next is linked to it only if that battery comes last.
                int importedBatteryId = _batteryAdapter.ReadItems().Last().ID;

                _resultAdapter.SaveModel(new ImportResultAdapter(importedResult, importedBatteryId).GetResult(), importedBatteryId);

                // Fresh adapter objects are added to the caches instead of rereading the store.
                _batteries.Add(new ImportBatteryAdapter(importedResult).GetBattery());
                _results.Add(new ImportResultAdapter(importedResult, importedBatteryId).GetResult());
            }
        }

        public void ImportBVRFiles()
        {
          
        }

        public List<ModelDischargeTest> ReadResults()
        {
            return _results;
        }

        public ModelDischargeTest ReadResult(int selectedResultIndex)
        {
            return _results[selectedResultIndex];
        }

        public void EnableCustomFilters(int selectedTabIndex)
        {
            // The filter window gets the tab index and this presenter, so it can call back into
            // it.
            var filtersSettings = new CustomFilters(selectedTabIndex, this);
            filtersSettings.Show();
        }
    }
}
