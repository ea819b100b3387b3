/*
 * Saves batteries and discharge results through BatteryAdapter and ResultAdapter to a temporary
 * SQLite database, then reads them back as models. A battery is saved first, and the result is
 * saved under the ID the battery shows on read-back. The tests then check the fields, the scan and
 * cell values, in-place updates and deletes by list index. TempBatteryDatabase is disposed at the
 * end of each using block, and the shared collection keeps tests that use it from running
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLayer.Database;
using DVBWin.Tests.DAL;
using Xunit;
using ZALRINIA.BLL.Database;
using ZALRINIA.CommonLayer.Database.ResultExport;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;

namespace DVBWin.Tests.BLL
{
    // Batteries and results as the database views keep them, through BatteryAdapter / ResultAdapter,
    // each test on a new SQLite file.
    [Collection(TempBatteryDatabase.Collection)]
    public class DatabaseAdapterTests
    {
        private static BatteryModel Battery(string id, string town)
        {
            // Each battery has three cells, one location and one set of referent values; the ID
            // and town are the arguments.
            return new BatteryModel
            {
                batteryInfo = new BatteryInfo { BatteryId = id, Manufacturer = "Hoppecke", BatteryModel = "OPzS 600", NumberOfCells = 3, CellVoltage = 2.0, RatedCapacity = 600 },
                locationInfo = new LocationInfo { LocationNo = "L1", Location = "TS 1", Town = town },
                referentValues = new ReferentValues { CellVoltageMin = 1.8, CellVoltageMax = 2.3, CapacityAhMin = 480 }
            };
        }

        private static ModelDischargeTest Discharge(string name)
        {
            // Two BLU samples a minute apart, and one scan of three cells. Each cell's voltage is
            // 2.1 − cell × 0.01 (2.09, 2.08, 2.07), its temperature is 20 + cell, and the seconds
            // of its time equal the cell number.
            var test = new ModelDischargeTest { resultName = name };
            test.blu_samples = new List<SampleBLU>
            {
                new SampleBLU(new DateTime(2024, 5, 6, 7, 8, 0), 6.3, 60, 59.5, 378, 0.105, 0),
                new SampleBLU(new DateTime(2024, 5, 6, 7, 9, 0), 6.2, 60, 59.75, 372, 0.103, 1.0)
            };
            var cells = new List<CellBVR>();
            for (int cell = 1; cell <= 3; cell++)
                cells.Add(new CellBVR(cell) { Cell_voltage = 2.1 - cell * 0.01, Cell_temperature = 20 + cell, Time_voltage = new DateTime(2024, 5, 6, 8, 0, cell) });
            // The scan number is given as "1" and is expected back as "0001".
            test.cell_results = new List<TestBVR> { new TestBVR("1", 1, 1.8, 2.4, cells, 3) };
            return test;
        }

        [Fact]
        public void BatteryAndResultReadBackAsModels()
        {
            using (new TempBatteryDatabase())
            {
                var batteries = new BatteryAdapter();
                var results = new ResultAdapter();
                // The battery is saved with ID 0. Its stored ID comes from ReadItems and is passed
                // to the result save, which links the result to that battery.
                batteries.SaveModel(Battery("B-01", "Sarajevo"), 0);
                BatteryModel battery = Assert.Single(batteries.ReadItems());
                results.SaveModel(Discharge("Discharge 1"), battery.ID);

                battery = batteries.ReadItem(battery.ID);
                Assert.Equal("B-01", battery.batteryInfo.BatteryId);
                Assert.Equal(600, battery.batteryInfo.RatedCapacity);
                Assert.Equal("Sarajevo", battery.locationInfo.Town);
                Assert.Equal(2.3, battery.referentValues.CellVoltageMax);

                ModelDischargeTest result = Assert.Single(results.ReadItems());
                Assert.Equal(battery.ID, result.batteryID);
                Assert.Equal(TestType.BVR, result.type);
                Assert.Equal("Discharge 1", result.resultName);
                Assert.Equal(new[] { 6.3, 6.2 }, result.blu_samples.Select(s => s.Voltage).ToArray());
                Assert.Equal(new DateTime(2024, 5, 6, 7, 9, 0), result.blu_samples[1].Sample_time);
                TestBVR scan = Assert.Single(result.cell_results);
                Assert.Equal("0001", scan.Scan_number);
                Assert.Equal(new[] { 1, 2, 3 }, scan.Cells.Select(c => c.Cell_number).ToArray());
                // Compared to 10 decimal places because the value comes from double arithmetic,
                // 2.1 − 2 × 0.01.
                Assert.Equal(2.08, scan.Cells[1].Cell_voltage, 10);
                Assert.Equal(23, scan.Cells[2].Cell_temperature);
                Assert.Equal(new DateTime(2024, 5, 6, 8, 0, 3), scan.Cells[2].Time_voltage);
            }
        }

        // An edit writes the battery, its location and referent values in place; delete goes by the index in the list.
        [Fact]
        public void BatteryIsUpdatedAndDeleted()
        {
            using (var database = new TempBatteryDatabase())
            {
                var batteries = new BatteryAdapter();
                var results = new ResultAdapter();
                batteries.SaveModel(Battery("B-02", "Mostar"), 0);
                batteries.SaveModel(Battery("B-03", "Tuzla"), 0);
                BatteryModel saved = batteries.ReadItems().Single(b => b.batteryInfo.BatteryId == "B-02");
                results.SaveModel(Discharge("Discharge 2"), saved.ID);

                BatteryModel edited = Battery("B-02", "Zenica");
                edited.referentValues.CellVoltageMin = 1.85;
                // Passing the saved battery, location and referent-values IDs overwrites those
                // rows, so two batteries still leave exactly two location rows.
                batteries.UpdateItem(edited, saved.ID, saved.locationInfo.ID, saved.referentValues.ID);

                BatteryModel read = batteries.ReadItem(saved.ID);
                Assert.Equal("Zenica", read.locationInfo.Town);
                Assert.Equal(1.85, read.referentValues.CellVoltageMin);
                Assert.Equal(2, database.Count("LocationInfoItem"));

                // Index 0 of the result list is the only result, the one saved for B-02.
                results.DeleteItem(0);
                Assert.Empty(results.ReadItems());

                // Batteries are deleted by list position, so B-02's position is looked up rather
                // than assumed.
                int index = batteries.ReadItems().FindIndex(b => b.ID == saved.ID);
                batteries.DeleteItem(index);
                Assert.Equal("B-03", Assert.Single(batteries.ReadItems()).batteryInfo.BatteryId);
            }
        }
    }
}
