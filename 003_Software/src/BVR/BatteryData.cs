/*
 * Plain battery description record plus the test modes used for BVR.
 */
namespace CommonLayer.BVR
{
    public class BatteryData
    {
        public int LocationID { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string BateryType { get; set; }
        public int NumberOfCells { get; set; }
    }

    /// <summary>
    /// default(TestModeBVR) is 0, which matches no member.
    /// </summary>
    public enum TestModeBVR : int
    {
        Cell = 2,
        UI = 3,
    }
}
