/*
 * One cell's timestamped voltage and resistance readings, each stored alongside an integer range
 * code.
 */
using System;

namespace CommonLayer.IBAR.Result
{
   public class CellResultmodel
    {
       public int CellNo { get; set; }

       public double VoltageValue { get; set; }

       public double ResistanceValue { get; set; }

       public DateTime Time { get; set; }
       public int ResistanceRange { get; set; }
       public int VoltageRange { get; set; }
       
    }
}
