/*
 * Trending analysis contracts: the presenter supplies the results and prepares the signals to
 * plot, while the view sets the active result names, adds plots by ordinal, creates and sets
 * signal items, plots lists of time and data arrays, and fills the numerical results, battery info
 * and pan slider maximums.
 */
using CommonLayer.Database;
using ZALRINIA.CommonLayer.Database.ResultExport;
using System.Collections.Generic;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public interface ITrendingAnalysisPresenter
    {
        List<ModelDischargeTest> GetResults();
        void PrepareSignalsToPlot();
    }

    public interface ITrendingAnalysisView
    {
        void SetActiveResultDatasource(List<string> resultNames);
        void AddPlotToGraph(int ordinal);
        void CreateSignalItems(int signalsCount);
        void SetSignalItems();
        void PlotSignals(List<double[]> time, List<double[]> data);
        void SetNumericalResultsDatasource(System.Data.DataTable data);
        void SetBatteryInfoDatasource(System.Data.DataTable data);
        void SetPanSliderValues(double xAxisMax, double yAxisMax);
    }
}
