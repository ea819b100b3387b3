/*
 * Checks that BatteryManager and ResultManager store batteries and results with their child rows,
 * keep the links between them, update in place and delete a parent together with its children.
 * Every test opens a TempBatteryDatabase first, which points DatabaseConnection.Instance at a new
 * SQLite file for the length of the using block; the managers are created inside it, and Count and
 * Run query the file directly to inspect rows the managers do not show. Joining the shared
 * collection stops these tests from running at the same moment as other classes that replace that
 * static instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLayer.Database;
using Xunit;
using ZALRINIA.CommonLayer.Database.ResultExport;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;
using ZALRINIA.DAL.Database;
using ZALRINIA.DAL.Database.Tables;
using ZALRINIA.DAL.Database.Tables.ResultTables;

namespace DVBWin.Tests.DAL
{
    // Batteries and results kept by BatteryManager / ResultManager through DatabaseConnection and the
    // OpenNETCF.ORM store, each test on a new SQLite file.
    [Collection(TempBatteryDatabase.Collection)]
    public class BatteryDatabaseTests
    {
        /// <summary>
        /// All fields are filled so that each column is written and read back; only the id, the
        /// town and the serial number built from the id vary.
        /// </summary>
        private static BatteryModel Battery(string id, string town)
        {
            return new BatteryModel
            {
                batteryInfo = new BatteryInfo
                {
                    BatteryId = id, Manufacturer = "Hoppecke", BatteryModel = "OPzS 600", ManufacturingDate = new DateTime(2015, 6, 1),
                    NumberOfCells = 110, CommisionDate = new DateTime(2016, 2, 3), TypeOfLoad = "constant current", CellVoltage = 2.0,
                    SerialNumber = "SN-" + id, RatedCapacity = 600, Notes = "substation"
                },
                locationInfo = new LocationInfo { LocationNo = "L1", Location = "TS Sarajevo 1", Town = town, Username = "tester", Email = "t@ep.ba" },
                referentValues = new ReferentValues { CellVoltageMin = 1.8, CellVoltageMax = 2.3, TestTimeHours = 10, IsKtChecked = true, CapacityAhMin = 480 }
            };
        }

        /// <summary>
        /// Produces two BLU samples and two scans of three cells each, with values that depend on
        /// the scan and cell numbers so every row can be recognised when it is read back.
        /// </summary>
        private static ModelDischargeTest Discharge(string name)
        {
            var test = new ModelDischargeTest { resultName = name };
            // Checked later as the result's CreationDate.
            test.testInfoParameters.Date_and_time = "2024-05-06 07:08";
            test.blu_samples = new List<SampleBLU>
            {
                new SampleBLU(new DateTime(2024, 5, 6, 7, 8, 0), 240.5, 60, 59.5, 14430, 4.0, 0),
                new SampleBLU(new DateTime(2024, 5, 6, 7, 9, 0), 238.25, 60, 59.75, 14295, 3.97, 1.0)
            };
            test.cell_results = new List<TestBVR>();
            for (int scan = 1; scan <= 2; scan++)
            {
                var cells = new List<CellBVR>();
                for (int cell = 1; cell <= 3; cell++)
                    cells.Add(new CellBVR(cell) { Cell_voltage = 2.1 - scan * 0.05 - cell * 0.01, Time_voltage = new DateTime(2024, 5, 6, 8, scan, cell), Connected_neg_terminal = cell != 2 });
                // The scan number is given as "1" and "2" and expected back as "0001" and "0002".
                var bvr = new TestBVR(scan.ToString(), 1, 1.8, 2.4, cells, 3);
                // Gives 21 for scan 1 and 22 for scan 2.
                bvr.AmbientTemp.Ambient_temperature1 = 20 + scan;
                test.cell_results.Add(bvr);
            }
            return test;
        }

        [Fact]
        public void BatteryAndResultAreSavedAndReadBackLinked()
        {
            using (var database = new TempBatteryDatabase())
            {
                var batteries = new BatteryManager();
                var results = new ResultManager();
                batteries.Save(new BatteryItem(Battery("B-01", "Sarajevo")));
                // The battery is read back to get the ID the store gave it, which the result needs
                // as its parent key.
                BatteryItem battery = Assert.Single(batteries.ReadItems());
                results.Save(new ResultItem(Discharge("Discharge 1"), battery.ID));

                battery = batteries.ReadItem(battery.ID);
                Assert.Equal("B-01", battery.BatteryID);
                Assert.Equal(new DateTime(2015, 6, 1), battery.ManufacturingDate);
                Assert.Equal(600, battery.RatedCapacity);
                LocationInfoItem location = Assert.Single(battery.LocationInfoTables);
                Assert.Equal("Sarajevo", location.Town);
                ReferentValuesItem referent = Assert.Single(battery.ReferentValuesTables);
                Assert.Equal(1.8, referent.CellVoltageMin);
                Assert.Equal(10, referent.TestTimeHours);
                Assert.True(referent.IsKtChecked);
                ResultItem result = Assert.Single(battery.ResultsTables);

                result = results.ReadItem(result.ID);
                Assert.Equal("Discharge 1", result.ResultName);
                Assert.Equal("2024-05-06 07:08", result.CreationDate);
                Assert.Equal(new[] { 240.5, 238.25 }, result.SampleBLUTables.Select(s => s.Voltage));
                Assert.Equal(new DateTime(2024, 5, 6, 7, 9, 0), result.SampleBLUTables[1].SampleTime);
                Assert.Equal(new[] { "0001", "0002" }, result.ScanTables.Select(s => s.ScanNumber));
                ScanItem scan = result.ScanTables[1];
                Assert.Equal(2.4, scan.LimitMax);
                Assert.Equal(22, Assert.Single(scan.AmbientTemperaturesTables).AmbientTemperature1);
                Assert.Equal(new[] { 1, 2, 3 }, scan.CellTables.Select(c => c.CellNumber));
                // Compared to ten decimal places, since 2.1 − 0.1 − 0.03 is not exact in floating
                // point.
                Assert.Equal(2.1 - 0.1 - 0.03, scan.CellTables[2].CellVoltage, 10);
                Assert.Equal(new DateTime(2024, 5, 6, 8, 2, 3), scan.CellTables[2].RecordingTime);
                Assert.False(scan.CellTables[1].NegTerminalConnected);

                // The children saved first with key 0 end linked to their parent.
                Assert.Equal(0, database.Count("LocationInfoItem", "BatteryID <> " + battery.ID));
                Assert.Equal(0, database.Count("ReferentValuesItem", "BatteryID <> " + battery.ID));
                Assert.Equal(0, database.Count("SampleBLUItem", "ResultID <> " + result.ID));
                Assert.Equal(0, database.Count("ScanItem", "ResultID <> " + result.ID));
                Assert.Equal(0, database.Count("CellItem", "ScanID not in (select ID from ScanItem)"));
                Assert.Equal(0, database.Count("AmbientTemperaturesItem", "ScanID not in (select ID from ScanItem)"));
            }
        }

        [Fact]
        public void BatteryIsUpdatedAndDeletedWithItsResults()
        {
            using (var database = new TempBatteryDatabase())
            {
                var batteries = new BatteryManager();
                var results = new ResultManager();
                // A second battery is saved so the checks further down can show that the update
                // and the deletes leave another battery's rows untouched.
                batteries.Save(new BatteryItem(Battery("B-02", "Mostar")));
                batteries.Save(new BatteryItem(Battery("B-03", "Tuzla")));
                BatteryItem saved = batteries.ReadItems().Single(b => b.BatteryID == "B-02");
                results.Save(new ResultItem(Discharge("Discharge 2"), saved.ID));
                results.Save(new ResultItem(Discharge("Discharge 3"), saved.ID));

                // An edit keeps the keys: the battery, its location and referent values are written in place.
                BatteryModel edited = Battery("B-02", "Zenica");
                edited.batteryInfo.Notes = "replaced cells";
                edited.referentValues.CellVoltageMin = 1.85;
                // Passes the saved battery, location and referent-value IDs, so the update writes
                // over those rows instead of adding new ones.
                batteries.UpdateItem(new BatteryItem(edited, saved.ID, saved.LocationInfoTables[0].ID, saved.ReferentValuesTables[0].ID));
                BatteryItem read = batteries.ReadItem(saved.ID);
                Assert.Equal("replaced cells", read.Notes);
                Assert.Equal("Zenica", Assert.Single(read.LocationInfoTables).Town);
                Assert.Equal(1.85, Assert.Single(read.ReferentValuesTables).CellVoltageMin);
                // Two locations, one for each battery, prove the edit replaced the old row rather
                // than adding a third.
                Assert.Equal(2, database.Count("LocationInfoItem"));

                // A result goes with its scans, cells and samples.
                ResultItem first = results.ReadItems().Single(r => r.ResultName == "Discharge 2");
                results.DeleteItem(first);
                Assert.Equal(new[] { "Discharge 3" }, results.ReadItems().Select(r => r.ResultName));
                // What remains are the rows of the other result: two scans, three cells each, and
                // two samples.
                Assert.Equal(2, database.Count("ScanItem"));
                Assert.Equal(6, database.Count("CellItem"));
                Assert.Equal(2, database.Count("SampleBLUItem"));

                // A battery goes with its location, referent values and results.
                batteries.DeleteItem(read);
                Assert.Equal("B-03", Assert.Single(batteries.ReadItems()).BatteryID);
                Assert.Empty(results.ReadItems());
                Assert.Equal(0, database.Count("CellItem") + database.Count("AmbientTemperaturesItem") + database.Count("SampleBLUItem"));
                // The single location and referent-value rows left are those of B-03.
                Assert.Equal(1, database.Count("LocationInfoItem"));
                Assert.Equal(1, database.Count("ReferentValuesItem"));
            }
        }

        [Fact]
        public void A_battery_that_fails_to_save_leaves_none_of_its_rows_and_later_changes_are_kept()
        {
            using (var database = new TempBatteryDatabase())
            {
                var batteries = new BatteryManager();
                batteries.Save(new BatteryItem(Battery("B-01", "Bihac")));
                // The trigger aborts only the insert of B-02 into BatteryItem, so B-01 was saved
                // normally and the next save fails partway.
                database.Run("create trigger refuse before insert on BatteryItem when new.BatteryID = 'B-02' begin select raise(abort, 'refused'); end");

                // ThrowsAny is used because the exception type depends on the data store and the
                // SQLite provider.
                Assert.ThrowsAny<Exception>(() => batteries.Save(new BatteryItem(Battery("B-02", "Mostar"))));
                // The delete after the failed save must still reach the file for both counts below
                // to be zero.
                batteries.DeleteItem(Assert.Single(batteries.ReadItems()));

                Assert.Equal(0, database.Count("BatteryItem"));
                // Zero here also shows that no location row from the refused B-02 was left behind.
                Assert.Equal(0, database.Count("LocationInfoItem"));
            }
        }
    }
}
