/*
 * Plain settable record pairing a time range with a line range and a checked flag; nothing
 * enforces order between them.
 */
using System;

namespace ZALRINIA.Aplikacija.BATApp.ResultImport.BVS
{
    public class LogScan
    {
        public DateTime Start_time { get; set; }
        public DateTime End_time { get; set; }
        public int StartLine { get; set; }
        public int End_line { get; set; }
        public bool Checked { get; set; }
    }
}
