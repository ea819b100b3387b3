/*
 * Database explorer contract over batteries as BatteryModel and results as ModelDischargeTest:
 * read all of them, or one by its selected index or by ID, delete by selected index, import files
 * or BVR files, and build the data sources and filters that the view shows.
 */
using System.Collections.Generic;
using CommonLayer.Database;
using ZALRINIA.CommonLayer.Database.ResultExport;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public interface IDatabaseExplorerPresenter
    {
        List<BatteryModel> ReadBatteries();
        List<ModelDischargeTest> ReadResults();
        BatteryModel ReadBattery(int selectedBatteryIndex);
        BatteryModel ReadBatteryByID(int batteryID);
        ModelDischargeTest ReadResult(int selectedResultIndex);
        void DeleteBattery(int selectedBatteryIndex);
        void DeleteResult(int selectedBatteryIndex);
        void UpdateFilters();
        void ImportFiles();
        void ImportBVRFiles();
        void EnableCustomFilters(int selectedTabIndex);
        void ReadData();
        void CreateResultsDataSource();
        void CreateBatteriesDataSource();
    }
}
