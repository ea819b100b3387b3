/*
 * Flattens a StringTestModel into parallel lists for charting, with one entry per cell result in
 * the model's order. For each cell it keeps the voltage, the resistance, the cell number and the
 * percent deviation of its resistance from both the model's average and its reference resistance.
 * The limits and the voltage reference and average values are copied as single values. Comparator
 * is not set here.
 */
using System;
using System.Collections.Generic;

using CommonLayer.IBAR.Result;

namespace ZALRINIA.Aplikacija.IBARForms.ViewModels
{
    public class GraphViewModel
    {

        public List<double> Voltage { get; set; }
        public List<double> Resistance { get; set; }
        public List<int> CellNo { get; set; }
        public bool Comparator { get; set; }
        public List<double> ResistanceAverageDiff { get; set; }
        public List<double> ResistanceReferenceDiff { get; set; }
        public double VoltageRefValue { get; set; }
        public double VoltageAvgValue { get; set; }
        public double EndLimit { get; set; }
        public double WarningLimit { get; set; }

        public GraphViewModel(StringTestModel _model)
        {
            Voltage = new List<double>();
            Resistance = new List<double>();
            CellNo = new List<int>();

            ResistanceAverageDiff = new List<double>();
            ResistanceReferenceDiff = new List<double>();

            EndLimit = _model.ResistanceEndLimit;
            WarningLimit = _model.ResistanceWarningLimit;

            VoltageRefValue = _model.VoltageReferenceValue;
            VoltageAvgValue = _model.VoltageAverageValue;

            // Each pass adds to all five lists, so the same index refers to the same cell in every
            // list.
            foreach (CellResultmodel c in _model.CellResults)
            {
                Voltage.Add(c.VoltageValue);
                Resistance.Add(c.ResistanceValue);
                CellNo.Add(c.CellNo);

                // Percent deviation rounded to two decimals, for example resistance 1.1 with
                // average 1.0 gives 0.1 × 100 / 1.0 = 10. Because this is double arithmetic, a
                // zero average yields Infinity, or NaN when the resistance is also zero, instead
                // of throwing.
                ResistanceAverageDiff.Add(Math.Round(Math.Abs(c.ResistanceValue - _model.ResistanceAverageValue) * 100 / _model.ResistanceAverageValue, 2));
                ResistanceReferenceDiff.Add(Math.Round((Math.Abs(c.ResistanceValue - _model.ResistanceReferenceValue)) * 100 / _model.ResistanceReferenceValue, 2));

            }

        }

    }
}
