/*
 * A plain record of where a battery is installed and whom it reports to, with an integer ID and
 * free-text notes.
 */
namespace CommonLayer.Database
{
    public class LocationInfo
    {
        public int ID { get; set; }
        public string LocationNo { get; set; }
        public string Location { get; set; }
        public string Username { get; set; }               
        public string Town { get; set; }
        public string ReportingTo { get; set; }
        public string Email { get; set; }
        public string Notes { get; set; }
    }
}
