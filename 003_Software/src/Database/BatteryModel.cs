/*
 * Bundles one battery record with its location and limit values under a single integer ID.
 */
namespace CommonLayer.Database
{
    public class BatteryModel
    {
        public int ID { get; set; }
        public LocationInfo locationInfo { get; set; }
        public BatteryInfo batteryInfo { get; set; }
        public ReferentValues referentValues { get; set; }
    }
}
