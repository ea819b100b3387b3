/*
 * Presenter contract for a two-result cell comparison: paired getters return voltage and
 * temperature series, plot times and plot data for result 1 and result 2, NationalInstruments.UI
 * Range objects give the voltage, temperature and time bounds, and the shadow and cursor getters
 * supply overlay values and per-quantity names and units. AverageDeviation can be both read and
 * set, while ResistanceRefValue is read-only.
 */
using System;
using System.Collections.Generic;
using CommonLayer.BVR;
using NationalInstruments.UI;

namespace ZALRINIA.Aplikacija.Comparison.Presenters
{
    public interface ICellResultPresenter
    {
        /// <summary>
        /// Unlike every other getter here, this one takes the CompareModel to read from as an
        /// argument.
        /// </summary>
        double[] GetScansTimeForTemperature(CompareModel result);
        string[] GetCursorDataNames();
        string[] GetCursorDataUnits();
        double ResistanceRefValue { get;}
        double[] GetCellVoltagesResult1();
        double[] GetCellVoltagesResult2();
        double[] GetCellTemperaturesResult1();
        double[] GetCellTemperaturesResult2();
        double[] GetPlotTimeResult1();
        double[] GetPlotTimeResult2();
        Range GetVoltageRange();
        Range GetTemperatureRange();
        double[] GetShadowTime();
        double[] GetShadowValues();
        string[] GetSignalNames();
        /// <summary>
        /// SortedDictionary keeps its keys in ascending order, so the points come out sorted by
        /// key.
        /// </summary>
        SortedDictionary<double, double> GetVoltagePlotDataR1();
        SortedDictionary<double, double> GetVoltagePlotDataR2();
        SortedDictionary<double, double> GetTemperaturePlotDataR1();
        SortedDictionary<double, double> GetTemperaturePlotDataR2();
        string[] GetCursorDataNamesResistance();
        string[] GetCursorDataUnitsResistance();
        bool AverageDeviation { get; set; }
        double[] GetShadowValuesResistance();
        double[] GetShadowValuesRefDeviation();
        double[] GetShadowValuesAvgDeviation();
        double[] GetShadowValuesAvgResistance();
        Range GetTimeRange();

        string[] GetCursorDataNamesTemperature();

        string[] GetCursorDataUnitsTemperature();

        string[] GetCursorDataUnitsConductance();

        string[] GetCursorDataNamesConductance();
    }
}
