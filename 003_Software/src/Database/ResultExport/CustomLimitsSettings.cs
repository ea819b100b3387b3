/*
 * A serializable set of per-cell voltage limits: a cell number with maximum, minimum and warning
 * voltages plus a millivolt maximum.
 */
using System;

namespace CommonLayer.Database.ResultExport
{
    [Serializable()]
    public class CustomLimitsSettings
    {
        public int CellNo { get; set; }
        public double CellMaxV { get; set; }
        public double CellMinV { get; set; }
        public double CellWarnV { get; set; }
        public double CellMaxmV { get; set; }
    }
}
