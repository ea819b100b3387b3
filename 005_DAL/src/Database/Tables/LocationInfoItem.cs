/*
 * Maps a battery's location details to a table row with an identity key and a BatteryID column
 * that links it to its parent BatteryItem. The constructors copy the seven CommonLayer
 * LocationInfo fields, and one of them also takes an existing row ID. None of them sets BatteryID;
 * the parent's ID setter fills it in.
 */
using OpenNETCF.ORM;
using CommonLayer.Database;

namespace ZALRINIA.DAL.Database.Tables {
  [Entity(KeyScheme.Identity)]
  public class LocationInfoItem {
    [Field(IsPrimaryKey = true)]
    public int ID { get; set; }
    [Field]
    public int BatteryID { get; set; }
    [Field]
    public string LocationNo { get; set; }
    [Field]
    public string Location { get; set; }
    [Field]
    public string Username { get; set; }
    [Field]
    public string Town { get; set; }
    [Field]
    public string ReportingTo { get; set; }
    [Field]
    public string Email { get; set; }
    [Field]
    public string Notes { get; set; }

    public LocationInfoItem() {
    }

    public LocationInfoItem(global::CommonLayer.Database.LocationInfo entity) {
      LocationNo = entity.LocationNo;
      Location = entity.Location;
      Username = entity.Username;
      Town = entity.Town;
      ReportingTo = entity.ReportingTo;
      Email = entity.Email;
      Notes = entity.Notes;
    }

    /// <summary>
    /// Passing the stored row ID carries that key into the item. The one-argument form leaves ID at
    /// 0.
    /// </summary>
    public LocationInfoItem(global::CommonLayer.Database.LocationInfo entity, int locationID) {
      ID = locationID;
      LocationNo = entity.LocationNo;
      Location = entity.Location;
      Username = entity.Username;
      Town = entity.Town;
      ReportingTo = entity.ReportingTo;
      Email = entity.Email;
      Notes = entity.Notes;
    }
  }
}
