/*
 * Persists battery items through the shared DatabaseConnection singleton. Save runs in one
 * transaction: it inserts the location-info and referent-value tables first, then inserts and
 * updates the battery itself. Reads, deletes and updates each pass straight to the connection in a
 * single call.
 */
using System;
using System.Collections.Generic;
using ZALRINIA.DAL.Database.Tables;

namespace ZALRINIA.DAL.Database {
  public class BatteryManager : IModelManager<BatteryItem> {

    public void Save(BatteryItem model) {
      DatabaseConnection.Instance.StartTransaction();
      try {
        DatabaseConnection.Instance.InsertMany(model.LocationInfoTables, true);
        DatabaseConnection.Instance.InsertMany(model.ReferentValuesTables, true);
        DatabaseConnection.Instance.Insert(model, false);
        DatabaseConnection.Instance.Update(model);
        DatabaseConnection.Instance.CommitTransaction();
        
      }
      catch(Exception ex) {
        // A failure in any insert, the update or the commit undoes the whole save before the
        // exception is rethrown to the caller.
        DatabaseConnection.Instance.Rollback();
        throw ex;
      }
    }
    public List<BatteryItem> ReadItems() {
      return DatabaseConnection.Instance.ReadBatteries();
    }
    public BatteryItem ReadItem(int batteryID) {
      return DatabaseConnection.Instance.ReadBattery(batteryID);
    }
    public void DeleteItem(BatteryItem battery) {
      DatabaseConnection.Instance.Delete(battery);
    }
    public void UpdateItem(BatteryItem battery) {
      DatabaseConnection.Instance.Update(battery);
    }
  }
}
