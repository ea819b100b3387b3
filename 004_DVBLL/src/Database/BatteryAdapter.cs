/*
 * Converts battery rows from a data-layer manager into BatteryModel objects, and turns models back
 * into BatteryItem rows for saving and updating. Every read goes through GetNewBatteryModel, which
 * assembles a model from three parts: location, battery info and referent values. All operations
 * share one manager held in a field and created with the adapter. Deletes pick their row by list
 * position from a fresh read of all rows, not by ID.
 */
using System.Collections.Generic;
using ZALRINIA.DAL.Database;
using CommonLayer.Database;
using ZALRINIA.DAL.Database.Tables;

namespace ZALRINIA.BLL.Database
{
    public class BatteryAdapter : IModelAdapter<BatteryModel>
    {

        /// <summary>
        /// Every adapter method calls through this one manager, and no other state is kept between
        /// calls.
        /// </summary>
        IModelManager<BatteryItem> _batteryManager = new BatteryManager();

        #region Interface Methods

        public void SaveModel(BatteryModel model, int unnecessary)
        {
            _batteryManager.Save(new BatteryItem(model));
        }

        /// <summary>
        /// Builds one model per stored item, in the order the manager returns them; if there are no
        /// rows, the result is an empty list.
        /// </summary>
        public List<BatteryModel> ReadItems()
        {
            List<BatteryItem> batteryItemList = _batteryManager.ReadItems();
            List<BatteryModel> batteryModelList = new List<BatteryModel>();

            foreach (var batteryItem in batteryItemList)
                batteryModelList.Add(GetNewBatteryModel(batteryItem));

            return batteryModelList;
        }

        /// <summary>
        /// The ID goes to the manager unchanged, and the row that comes back is converted the same
        /// way ReadItems converts its rows.
        /// </summary>
        public BatteryModel ReadItem(int batteryID)
        {
            return GetNewBatteryModel(_batteryManager.ReadItem(batteryID));
        }

        /// <summary>
        /// The argument is a position in the list a fresh ReadItems call returns, not a battery ID;
        /// a position outside that list makes the List indexer throw ArgumentOutOfRangeException
        /// before anything is deleted.
        /// </summary>
        public void DeleteItem(int batteryToDeleteIndex)
        {
            _batteryManager.DeleteItem(_batteryManager.ReadItems()[batteryToDeleteIndex]);
        }

        /// <summary>
        /// The three keys are passed into the new BatteryItem together with the model's values; the
        /// manager receives only that single item.
        /// </summary>
        public void UpdateItem(BatteryModel battery, int batteryPK, int locationPK, int referentValuesPK)
        {
            _batteryManager.UpdateItem(new BatteryItem(battery, batteryPK, locationPK, referentValuesPK));
        }

        #endregion

        #region Conversion from item to model
        /// <summary>
        /// Copies the eight location fields one to one into a new LocationInfo, so later changes to
        /// the model do not touch the item.
        /// </summary>
        public LocationInfo GetLocationModel(LocationInfoItem location)
        {
            LocationInfo locationModel = new LocationInfo()
            {
                ID = location.ID,
                LocationNo = location.LocationNo,
                Location = location.Location,
                Username = location.Username,
                Town = location.Town,
                ReportingTo = location.ReportingTo,
                Email = location.Email,
                Notes = location.Notes
            };
            return locationModel;
        }

        /// <summary>
        /// Unlike location and referent values, battery info is read from the battery item itself
        /// rather than from a child table; only the ID field changes its spelling, BatteryID to
        /// BatteryId.
        /// </summary>
        public BatteryInfo GetBatteryInfoModel(BatteryItem battery)
        {
            BatteryInfo batteryInfoModel = new BatteryInfo()
            {
                BatteryId = battery.BatteryID,
                Manufacturer = battery.Manufacturer,
                BatteryModel = battery.BatteryModel,
                ManufacturingDate = battery.ManufacturingDate,
                NumberOfCells = battery.NumberOfCells,
                CommisionDate = battery.CommisionDate,
                TypeOfLoad = battery.TypeOfLoad,
                CellVoltage = battery.CellVoltage,
                SerialNumber = battery.SerialNumber,
                RatedCapacity = battery.RatedCapacity,
                Notes = battery.Notes
            };
            return batteryInfoModel;
        }

        public ReferentValues GetReferentValuesModel(ReferentValuesItem values)
        {
            ReferentValues referentValuesModel = new ReferentValues()
            {
                ID = values.ID,
                StringVoltageMin = values.StringVoltageMin,
                StringVoltageMax = values.StringVoltageMax,
                CellVoltageMin = values.CellVoltageMin,
                CellVoltageMax = values.CellVoltageMax,
                IntercellVoltageMin = values.IntercellVoltageMin,
                IntercellVoltageMax = values.IntercellVoltageMax,
                SpecificGravityMin = values.SpecificGravityMin,
                SpecificGravityMax = values.SpecificGravityMax,
                CellTemperatureMin = values.CellTemperatureMin,
                CellTemperatureMax = values.CellTemperatureMax,
                AmbientTemperatureMin = values.AmbientTemperatureMin,
                AmbientTemperatureMax = values.AmbientTemperatureMax,
                TestTimeHours = values.TestTimeHours,
                TestTimeMinutes = values.TestTimeMinutes,
                TestTimeSeconds = values.TestTimeSeconds,
                TestCurrent = values.TestCurrent,
                IsKtChecked = values.IsKtChecked,
                TestCurrentKt = values.TestCurrentKt,
                CapacityAhMin = values.CapacityAhMin,
                CapacityAhMax = values.CapacityAhMax,
                CapacityPercentMin = values.CapacityPercentMin,
                CapacityPercentMax = values.CapacityPercentMax,
                InternalResistanceMin = values.InternalResistanceMin,
                InternalResistanceMax = values.InternalResistanceMax
            };
            return referentValuesModel;
        }

        /// <summary>
        /// Only the first location row and the first referent values row are used; if either
        /// collection is empty, the [0] index throws.
        /// </summary>
        public BatteryModel GetNewBatteryModel(BatteryItem battery)
        {
            BatteryModel batteryModel = new BatteryModel()
            {
                ID = battery.ID,
                locationInfo = GetLocationModel(battery.LocationInfoTables[0]),
                batteryInfo = GetBatteryInfoModel(battery),
                referentValues = GetReferentValuesModel(battery.ReferentValuesTables[0])
            };
            return batteryModel;
        }

        #endregion
    }
}
