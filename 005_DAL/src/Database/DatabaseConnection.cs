/*
 * Wraps one OpenNETCF SQLite data store and exposes it through a lazily created static Instance,
 * so every manager shares the same store and its transaction state. The constructor opens or
 * creates Battery.db in the user's Personal folder, registers the entity types found in this
 * assembly, and creates or updates the schema before any call is made. Insert, bulk insert and
 * update pass through to the store and rethrow what it throws. The read methods return battery or
 * result rows, either all of them or one by primary key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenNETCF.ORM;
using System.Reflection;
using ZALRINIA.DAL.Database.Tables;
using ZALRINIA.DAL.Database.Tables.ResultTables;

namespace ZALRINIA.DAL.Database {
  public class DatabaseConnection {
    private static DatabaseConnection _instance;
    private SQLiteDataStore _dataStore;

    public DatabaseConnection() {
      _dataStore = new SQLiteDataStore(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Battery.db"));
      this._dataStore.DiscoverTypes(Assembly.GetExecutingAssembly());
      this._dataStore.CreateOrUpdateStore();
      this._dataStore.EnsureCompatibility();
    }
    public static DatabaseConnection Instance {
      get {
        // The instance is created on first access, and every later access returns that same
        // object.
        if (_instance == null) {
          _instance = new DatabaseConnection();
        }
        return _instance;
      }
    }
    public void StartTransaction() {
      _dataStore.BeginTransaction();
    }
    public void CommitTransaction() {
      this._dataStore.Commit();
    }
    public void Rollback() {
      this._dataStore.Rollback();
    }
    public void Insert(object model, bool insertReferences) {
      try {
        this._dataStore.Insert(model, insertReferences);
      }
      catch (SQLiteException exSql) {
        throw exSql;
      }
      catch(Exception ex) {
        throw ex;
      }
    }
    /// <summary>
    /// Passes the whole array to one BulkInsert call. insertReferences is forwarded unchanged, as
    /// in Insert.
    /// </summary>
    public void InsertMany(object[] model,bool insertReferences) {
      try {
        _dataStore.BulkInsert(model, insertReferences);
      }
      catch (SQLiteException exSql) {
        throw exSql;
      }
      catch (Exception ex) {
        throw ex;
      }
    }
    public void Update(object model) {
      try {
        this._dataStore.Update(model);
      }
      catch (SQLiteException exSql) {
        throw exSql;
      }
      catch (Exception ex) {
        throw ex;
      }
    }
    public List<BatteryItem> ReadBatteries() {
      return _dataStore.Select<BatteryItem>(true).ToList();
    }
    public BatteryItem ReadBattery(int batteryID) {
      // Looks up one row by its primary key value.
      return _dataStore.Select<BatteryItem>(batteryID);
    }
    public List<ResultItem> ReadResults() {
      return _dataStore.Select<ResultItem>(true).ToList();
    }
    public ResultItem ReadResult(int resultID) {
      return _dataStore.Select<ResultItem>(resultID);
    }
    public void Delete(object item) {
      _dataStore.Delete(item);
    }
  }
}
