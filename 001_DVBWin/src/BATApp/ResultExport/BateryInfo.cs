/*
 * Plain settable record of a battery's identifying details, cell count and test mode, with no
 * validation or behavior.
 */
using CommonLayer.BVR;


namespace ZALRINIA.Aplikacija.BATApp.ResultExport
{
    public class BateryInfo
    {
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string BateryType { get; set; }
        public int NumberOfCells { get; set; }
        public TestModeBVR TestMode { get; set; }
    }
}
