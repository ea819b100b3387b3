/*
 * Persists result items and their scans through the shared DatabaseConnection singleton. Saving a
 * result runs in one transaction in this order: the sample tables, then each scan with its
 * ambient-temperature and cell tables, then the result row, inserted and then updated. A failure
 * rolls all of it back and rethrows. Deleting removes each scan before the result.
 */
using System;
using System.Collections.Generic;
using ZALRINIA.DAL.Database.Tables.ResultTables;
using ZALRINIA.CommonLayer.IBAR.Enums;

namespace ZALRINIA.DAL.Database {
  public class ResultManager : IModelManager<ResultItem> {
    public void Save(ResultItem model) {
      DatabaseConnection.Instance.StartTransaction();
      try {
        DatabaseConnection.Instance.InsertMany(model.SampleBLUTables, true);
        for (int i = 0; i < model.ScanTables.Length; i++) {
          Save(model.ScanTables[i]);
        }
        DatabaseConnection.Instance.Insert(model, false);
        DatabaseConnection.Instance.Update(model);
        DatabaseConnection.Instance.CommitTransaction();
      }
      catch (Exception ex) {
        DatabaseConnection.Instance.Rollback();
        throw ex;
      }
    }

    /// <summary>
    /// Starts no transaction of its own, so when Save(ResultItem) calls it, its writes belong to
    /// that save's transaction and are rolled back with it.
    /// </summary>
    public void Save(ScanItem model) {
      DatabaseConnection.Instance.InsertMany(model.AmbientTemperaturesTables, true);
      DatabaseConnection.Instance.InsertMany(model.CellTables, true);
      DatabaseConnection.Instance.Insert(model, false);
      DatabaseConnection.Instance.Update(model);
    }

    public List<ResultItem> ReadItems() {
      return DatabaseConnection.Instance.ReadResults();
    }

    public ResultItem ReadItem(int resultID) {
      return DatabaseConnection.Instance.ReadResult(resultID);
    }

    public void DeleteItem(ResultItem result) {
      for (int i = 0; i < result.ScanTables.Length; i++) {
        DatabaseConnection.Instance.Delete(result.ScanTables[i]);
      }
      DatabaseConnection.Instance.Delete(result);
    }

    public void UpdateItem(ResultItem result) {
      DatabaseConnection.Instance.Update(result);
    }
  }
}
