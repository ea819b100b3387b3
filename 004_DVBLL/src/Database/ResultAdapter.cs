/*
 * Converts between the stored result rows handled by ResultManager and the discharge-test models
 * used above the data layer. Saving wraps a model in a new ResultItem together with its battery
 * ID. Reading fetches ResultItem rows and rebuilds each model from the top down: result, then
 * scans, then cells, and separately its BLU samples. The public conversion helpers chain into one
 * another, and each list helper loops over an array and calls the single-item helper for every
 * element. The only state is the manager instance created along with the adapter.
 */
using System.Collections.Generic;
using ZALRINIA.DAL.Database;
using ZALRINIA.DAL.Database.Tables.ResultTables;
using ZALRINIA.CommonLayer.Database.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;
using ZALRINIA.CommonLayer.ResultExport;

namespace ZALRINIA.BLL.Database
{
    public class ResultAdapter : IModelAdapter<ModelDischargeTest>
    {

        /// <summary>
        /// Created with each adapter instance; every interface method goes through this manager.
        /// </summary>
        IModelManager<ResultItem> _resultManager = new ResultManager();

        #region Interface Methods

        public void SaveModel(ModelDischargeTest resultModel, int batteryID)
        {
            // The ResultItem constructor maps the model to a row, and the battery ID is handed to
            // it alongside the model.
            _resultManager.Save(new ResultItem(resultModel, batteryID));
        }

        public List<ModelDischargeTest> ReadItems()
        {
            // Loads all rows first and then converts them in order, so the returned list keeps the
            // manager's ordering. An empty store yields an empty list.
            var _resultItemList = _resultManager.ReadItems();
            var _modelList = new List<ModelDischargeTest>();

            foreach (var resultItem in _resultItemList)
                _modelList.Add(GetResultModel(resultItem));

            return _modelList;
        }

        public ModelDischargeTest ReadItem(int resultID)
        {
            return GetResultModel(_resultManager.ReadItem(resultID));
        }

        public void DeleteItem(int resultToDeleteIndex)
        {
            // The argument is a position in the full list returned by ReadItems, not a result ID:
            // index 2 deletes the third row read. The list is re-read on every call, and an index
            // outside it throws ArgumentOutOfRangeException.
            _resultManager.DeleteItem(_resultManager.ReadItems()[resultToDeleteIndex]);
        }

        public void UpdateItem(ModelDischargeTest result, int batteryPK, int locationPK, int referentValuesPK)
        {
            _resultManager.UpdateItem(new ResultItem());
        }

        #endregion

        #region Convert from item to model
        public ModelDischargeTest GetResultModel(ResultItem result)
        {
            // The type is always BVR. Charge values, monitoring status and both settings fields
            // are left null, and test info is a fresh TestInfo, so a model read back here does not
            // carry those values.
            ModelDischargeTest _modelResult = new ModelDischargeTest()
            {
                batteryID = result.BatteryID,
                type = global::CommonLayer.Database.TestType.BVR,
                resultName = result.ResultName,
                cell_results = GetCellResults(result.ScanTables),
                blu_samples = GetBLUSamplesModel(result.SampleBLUTables),
                charge_Values = null,
                monitoring_status = null,
                testInfoParameters = new TestInfo(),
                testSettingsParameters = null,
                testSettings = null,
            };
                return _modelResult;
        }

        public List<TestBVR> GetCellResults(ScanItem[] scans)
        {
            var _scans = new List<TestBVR>();

            // A null array throws here rather than producing an empty list. The same applies to
            // the cell and sample loops below.
            for (int i = 0; i < scans.Length; i++)
                _scans.Add(GetScanModel(scans[i]));

            return _scans;
        }

        public TestBVR GetScanModel(ScanItem scan)
        {
            // Scan number is passed both to the constructor and to the initializer. Ordinal number
            // is set only by the initializer, which runs after the constructor.
            TestBVR _scanModel = new TestBVR(scan.ScanNumber, scan.StringNumber, scan.LimitMin, scan.LimitMax, GetCellsModel(scan.CellTables), 0)
            {
                Scan_number = scan.ScanNumber,
                Ordinal_number = scan.OrdinalNumber
            };
            return _scanModel;
        }

        public List<CellBVR> GetCellsModel(CellItem[] cells)
        {
            var _cells = new List<CellBVR>();

            for (int i = 0; i < cells.Length; i++)
                _cells.Add(GetCellModel(cells[i]));

            return _cells;
        }

        public CellBVR GetCellModel(CellItem cell)
        {
            CellBVR _cellModel = new CellBVR()
            {
                Cell_number = cell.CellNumber,
                Cell_voltage = cell.CellVoltage,
                Cell_temperature = cell.CellTemperature,
                Ambient_temperature = cell.AmbientTemperature,
                Cell_inter_voltage = cell.CellInterVoltage,
                Cell_density = cell.CellDensity,
                Time_ambient_temperature = cell.RecordingTime,
                Time_inter_voltage = cell.RecordingTime,
                Time_density = cell.RecordingTime,
                Time_temperature = cell.RecordingTime,
                Time_voltage = cell.RecordingTime,
            };
            return _cellModel;
        }

        public AmbientTemperatures GetAmbientTemperaturesModel(AmbientTemperaturesItem temperatures)
        {
            // Copies the four ambient readings one to one.
            AmbientTemperatures _ambientTempModel = new AmbientTemperatures()
            {
                Ambient_temperature1 = temperatures.AmbientTemperature1,
                Ambient_temperature2 = temperatures.AmbientTemperature2,
                Ambient_temperature3 = temperatures.AmbientTemperature3,
                Ambient_temperature4 = temperatures.AmbientTemperature4
            };
            return _ambientTempModel;
        }

        public List<SampleBLU> GetBLUSamplesModel(SampleBLUItem[] BLUItems)
        {
            var _BLUSamples = new List<SampleBLU>();

            for (int i = 0; i < BLUItems.Length; i++)
                _BLUSamples.Add(GetSampleBLUModel(BLUItems[i]));

            return _BLUSamples;
        }

        public SampleBLU GetSampleBLUModel(SampleBLUItem BLUItem)
        {
            // A field-by-field copy in which the row's CurrentValue becomes Current and the other
            // fields keep matching names.
            SampleBLU _BLUSampleModel = new SampleBLU()
            {
                Sample_id = BLUItem.SampleID,
                Sample_time = BLUItem.SampleTime,
                Current = BLUItem.CurrentValue,
                ClampCurrent = BLUItem.ClampCurrent,
                Voltage = BLUItem.Voltage,
                Power = BLUItem.Power,
                Resistance = BLUItem.Resistance,
                Capacity = BLUItem.Capacity
            };
            return _BLUSampleModel;
        }

        #endregion

    }
}
