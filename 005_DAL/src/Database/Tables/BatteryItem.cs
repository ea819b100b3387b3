/*
 * Maps a battery to an OpenNETCF ORM table with an identity primary key. It has three parent
 * references whose child rows point back through an integer BatteryID column. Setting ID copies
 * the value into BatteryID of every location and referent-value child, so those foreign keys
 * follow the key whenever it is assigned. The constructors either add one empty child of each
 * kind, or copy battery, location and referent values from a CommonLayer BatteryModel. The
 * four-argument form also sets existing primary keys on the battery and both children.
 */
using System;
using System.Linq;
using OpenNETCF.ORM;
using ZALRINIA.DAL.Database.Tables.ResultTables;
using ZALRINIA.CommonLayer.IBAR.Enums;

namespace ZALRINIA.DAL.Database.Tables {
  [Entity(KeyScheme.Identity)]
  public class BatteryItem {
    private int _ID;
    [Field(IsPrimaryKey = true)]
    public int ID {
      get { return _ID; }
      set {
        _ID = value;
        // ToList only makes ForEach available. The items are the same child objects, so their
        // BatteryID really changes. Both arrays must be non-null whenever ID is set, or the setter
        // throws.
        LocationInfoTables.ToList().ForEach(tableFK => { tableFK.BatteryID = _ID; });
        ReferentValuesTables.ToList().ForEach(tableFK => { tableFK.BatteryID = _ID; });
      }
    }
    [Field]
    public string BatteryID { get; set; }
    [Field]
    public string Manufacturer { get; set; }
    [Field]
    public string BatteryModel { get; set; }
    [Field]
    public DateTime ManufacturingDate { get; set; }
    [Field]
    public int NumberOfCells { get; set; }
    [Field]
    public DateTime CommisionDate { get; set; }
    [Field]
    public string TypeOfLoad { get; set; }
    [Field]
    public double CellVoltage { get; set; }
    [Field]
    public string SerialNumber { get; set; }
    [Field]
    public double RatedCapacity { get; set; }
    [Field]
    public string Notes { get; set; }
    [Reference(typeof(LocationInfoItem), "BatteryID", Autofill = true, CascadeDelete = true, ReferenceType = ReferenceType.Parent)]
    public LocationInfoItem[] LocationInfoTables { get; set; }
    [Reference(typeof(ReferentValuesItem), "BatteryID", Autofill = true, CascadeDelete = true, ReferenceType = ReferenceType.Parent)]
    public ReferentValuesItem[] ReferentValuesTables { get; set; }
    /// <summary>
    /// No constructor here assigns this array, so it stays null unless it is filled from the store.
    /// </summary>
    [Reference(typeof(ResultItem), "BatteryID", Autofill = true, CascadeDelete = true, ReferenceType = ReferenceType.Parent)]
    public ResultItem[] ResultsTables { get; set; }

    /// <summary>
    /// Giving each child array one empty item means the ID setter finds non-null arrays on an
    /// instance built this way.
    /// </summary>
    public BatteryItem() {
      LocationInfoTables = new LocationInfoItem[] { new LocationInfoItem() };
      ReferentValuesTables = new ReferentValuesItem[] { new ReferentValuesItem() };
    }

    /// <summary>
    /// ID is left at 0 here, so both children keep BatteryID 0 until ID is assigned.
    /// </summary>
    public BatteryItem(global::CommonLayer.Database.BatteryModel entity) {
      BatteryID = entity.batteryInfo.BatteryId;
      Manufacturer = entity.batteryInfo.Manufacturer;
      BatteryModel = entity.batteryInfo.BatteryModel;
      ManufacturingDate = entity.batteryInfo.ManufacturingDate;
      NumberOfCells = entity.batteryInfo.NumberOfCells;
      CommisionDate = entity.batteryInfo.CommisionDate;
      TypeOfLoad = entity.batteryInfo.TypeOfLoad;
      CellVoltage = entity.batteryInfo.CellVoltage;
      SerialNumber = entity.batteryInfo.SerialNumber;
      RatedCapacity = entity.batteryInfo.RatedCapacity;
      Notes = entity.batteryInfo.Notes;
      LocationInfoTables = new LocationInfoItem[] { new LocationInfoItem(entity.locationInfo) };
      ReferentValuesTables = new ReferentValuesItem[] { new ReferentValuesItem(entity.referentValues) };
    }

    public BatteryItem(global::CommonLayer.Database.BatteryModel entity, int batteryPK, int locationPK, int referentValuesPK) {
      BatteryID = entity.batteryInfo.BatteryId;
      Manufacturer = entity.batteryInfo.Manufacturer;
      BatteryModel = entity.batteryInfo.BatteryModel;
      ManufacturingDate = entity.batteryInfo.ManufacturingDate;
      NumberOfCells = entity.batteryInfo.NumberOfCells;
      CommisionDate = entity.batteryInfo.CommisionDate;
      TypeOfLoad = entity.batteryInfo.TypeOfLoad;
      CellVoltage = entity.batteryInfo.CellVoltage;
      SerialNumber = entity.batteryInfo.SerialNumber;
      RatedCapacity = entity.batteryInfo.RatedCapacity;
      Notes = entity.batteryInfo.Notes;
      LocationInfoTables = new LocationInfoItem[] { new LocationInfoItem(entity.locationInfo, locationPK) };
      ReferentValuesTables = new ReferentValuesItem[] { new ReferentValuesItem(entity.referentValues, referentValuesPK) };
      // ID is assigned last because its setter walks both child arrays, which must already hold
      // the new children. For example, with batteryPK 5 both children end with BatteryID 5.
      ID = batteryPK;
    }
  }
}
