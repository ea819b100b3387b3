/*
 * Plain data for one test result: header values plus a list of per-cell measurements.
 */
using System;
using System.Collections.Generic;

namespace ZALRINIA.BLL.Testiranje
{
    public class IBARResultType
    {
        public string StringNumber { get; set; }
        public string TestNumber { get; set; }
        public IbarTestType TypeOfTest { get; set; }
        public DateTime DateOfTest { get; set; }
        public List<IBARResultCellType> ListOfCells { get; set; }
    }
    /// <summary>
    /// Resistance and voltage each appear twice, in base and milli units. Nothing here converts
    /// between them, so both must be set.
    /// </summary>
    public class IBARResultCellType
    {
        public string CellName{ get; set; }
        public double CellResistance { get; set; }
        public double CellResistancemOhm { get; set; }
        public double CellVoltagemV { get; set; }
        public double CellVoltage { get; set; }
        public int ResistanceRange { get; set; }
        public int VoltageRange { get; set; }
    }
}
