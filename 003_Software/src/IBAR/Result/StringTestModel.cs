/*
 * Describes one numbered, dated test on a string: its mode, comparator flag, resistance limits,
 * reference and average values, and the per-cell readings.
 */
using ZALRINIA.CommonLayer.IBAR.Enums;
using System;
using System.Collections.Generic;

namespace CommonLayer.IBAR.Result
{
    public class StringTestModel
    {
        public int TestNo { get; set; }

        public DateTime Date { get; set; }


        public TestTypeEnum TestMode { get; set; }
        public bool Comparator { get; set; }
        /// <summary>
        /// Resistance has both a warning limit and an end limit, while voltage has only a reference
        /// value and an average value.
        /// </summary>
        public double ResistanceWarningLimit { get; set; }
        public double ResistanceEndLimit { get; set; }
        public double ResistanceReferenceValue { get; set; }
        public double VoltageReferenceValue { get; set; }
        public double ResistanceAverageValue { get; set; }
        public double VoltageAverageValue { get; set; }
        public List<CellResultmodel> CellResults { get; set; }
    }
}
