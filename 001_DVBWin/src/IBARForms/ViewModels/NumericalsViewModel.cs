/*
 * Formats one cell's number, voltage and resistance as strings for a table, showing "-" for a
 * missing measurement.
 */
using System;

using CommonLayer.IBAR.Result;

namespace ZALRINIA.Aplikacija.IBARForms.ViewModels
{
    public class NumericalsViewModel
    {
        public string CellNumber { get; set; }
        public string Voltage { get; set; }
        public string Resistance { get; set; }

        public NumericalsViewModel(int cellNo, double volt, double res)
        {
            CellNumber = cellNo.ToString();
            // Double.Equals treats NaN as equal to NaN, so a NaN reading shows "-". Other values
            // use the current culture's ToString format.
            Voltage = volt.Equals(double.NaN) ? "-" : volt.ToString();
            Resistance = res.Equals(double.NaN) ? "-" : res.ToString();

        }
    }
}
