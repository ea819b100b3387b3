/*
 * Presenter contract for comparing results: it exposes the loaded CompareModel list and the first
 * two results, per-result plot values and coup de fouet points, cursor and data grid names, units
 * and values, Range bounds for the current, voltage, power and resistance axes, sample count and
 * timing, and existence checks for temperature, voltage, capacity and IBAR data.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.UI;

namespace ZALRINIA.Aplikacija.Comparison.Presenters
{
    public interface IComparisonPresenter
    {
        CompareModel GetResult1();
        CompareModel GetResult2();
        List<CompareModel> GetResults();
        List<double[]> GetPlotValuesResult1();
        List<double[]> GetPlotValuesResult2();
        List<string> GetResultNames();
        /// <summary>
        /// Per-result data is picked by a resultIndex argument here, while plot values use separate
        /// Result1 and Result2 methods.
        /// </summary>
        List<double[]> GetCursorDataValues(int resultIndex);
        string[] GetCursorDataNames();
        string[] GetCursorDataUnits();
        string[] GetSignalItemsNames();
        string[] GetDataGridValuesNames();
        string[] GetDataGridValuesUnits();
        double[] GetDataGridValues(int resultIndex);
        string[] GetChartsLegend();
        string[] GetDataGrid1ColumnNames();
        string[] GetDataGrid2ColumnNames();
        bool CheckTemperatureExistence();
        bool CheckVoltageExistence();
        bool CheckCapacityExistence();
        Range GetCurrentRange();
        Range GetVoltageRange();
        Range GetPowerRange();
        Range GetResistanceRange();

        double GetMaxTime();
        int GetNumOfSamples();
        double GetSampleTime();
        /// <summary>
        /// The discharge mode of each result is returned as an int, not as an enum.
        /// </summary>
        int GetDischargeMode1();
        int GetDischargeMode2();
        double[] GetCoupDeFouetTimes(int resultIndex);
        double[] GetCoupDeFouetVoltages(int resultIndex);
        double GetCellVoltageMinimum();
        double GetCellVoltageMaximum();
        double GetCellTemperatureMinimum();
        bool CheckIBARVoltageExistence();
        bool CheckIBARResistanceExistence();
        bool CheckIBARConductanceExistence();
    }

}
