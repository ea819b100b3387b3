/*
 * Draws one cell of two compared results on one graph and lists, for the point under the cursor,
 * values from the result that point belongs to. A CellResultPresenter supplies every range, series
 * and label. SetGraph draws both results plus a hidden plot joining result 1's points and then
 * result 2's, and SetCursor binds the only cursor to that plot so it can move across both. Every
 * move reruns UpdateCursorData, which maps the cursor index back to a result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using ZALRINIA.Aplikacija.Comparison.Common;
using ZALRINIA.Aplikacija.Comparison.Controls;
using ZALRINIA.Aplikacija.Comparison.Presenters;
using ZALRINIA.Aplikacija.Comparison.Resources;

namespace ZALRINIA.Aplikacija.Comparison
{
    /// <summary>
    /// One cell of two compared results over the whole test: its voltage, or its temperature (IBAR: resistance or
    /// conductance), of each result, and a cursor showing the values of the scan it stands on.
    /// </summary>
    public class CellResultViewer : Form, ICellResultViewer
    {
        #region Fields

        private ICellResultPresenter _presenter;

        /// <summary>
        /// Voltage reads voltage data; every other type shares the temperature range and series,
        /// while the cursor labels differ per type.
        /// </summary>
        private CellResultType _type;

        // the points of both results, result 1 first, on which the cursor moves
        private ScatterPlot shadowPlot;

        private ScatterGraph sgCell;
        private XYCursor cursor;
        private CursorDataItem cursorData;

        #endregion

        #region Constructor

        public CellResultViewer(List<CompareModel> results, int cellNumber, CellResultType type)
        {
            InitializeComponent();

            _presenter = new CellResultPresenter(this, results, cellNumber);
            _type = type;

            Text = string.Format(Resource.cellResultTitle, cellNumber);

            // SetGraph must run first, because SetCursor attaches the cursor to the hidden plot
            // that SetGraph creates.
            SetGraph();
            SetCursor();
        }

        #endregion

        #region Methods

        private void SetGraph()
        {
            XAxis xAxis = new XAxis();
            xAxis.Mode = AxisMode.Fixed;
            xAxis.Range = _presenter.GetTimeRange();
            sgCell.XAxes.Add(xAxis);

            YAxis yAxis = new YAxis();
            yAxis.Mode = AxisMode.Fixed;
            yAxis.Range = _type == CellResultType.Voltage ? _presenter.GetVoltageRange() : _presenter.GetTemperatureRange();
            sgCell.YAxes.Add(yAxis);

            SortedDictionary<double, double> result1 = _type == CellResultType.Voltage ? _presenter.GetVoltagePlotDataR1() : _presenter.GetTemperaturePlotDataR1();
            SortedDictionary<double, double> result2 = _type == CellResultType.Voltage ? _presenter.GetVoltagePlotDataR2() : _presenter.GetTemperaturePlotDataR2();

            ScatterPlot plot1 = new ScatterPlot(xAxis, yAxis) { LineColor = Color.RoyalBlue };
            ScatterPlot plot2 = new ScatterPlot(xAxis, yAxis) { LineColor = Color.Orange };
            // Never drawn; it only gives the cursor points across both results.
            shadowPlot = new ScatterPlot(xAxis, yAxis) { Visible = false };
            sgCell.Plots.Add(plot1);
            sgCell.Plots.Add(plot2);
            sgCell.Plots.Add(shadowPlot);

            plot1.PlotXY(result1.Keys.ToArray(), result1.Values.ToArray());
            plot2.PlotXY(result2.Keys.ToArray(), result2.Values.ToArray());

            double[] shadowValues = _type == CellResultType.Voltage ? _presenter.GetShadowValues() : _presenter.GetShadowValuesResistance();
            double[] shadowTime = _presenter.GetShadowTime();
            // Both arrays are cut to the shorter length so PlotXY gets matching pairs: 120 times
            // and 118 values plot 118 points.
            int points = Math.Min(shadowTime.Length, shadowValues.Length);
            shadowPlot.PlotXY(shadowTime.Take(points).ToArray(), shadowValues.Take(points).ToArray());
        }

        private void SetCursor()
        {
            string[] names;
            string[] units;
            switch (_type)
            {
                case CellResultType.Voltage:
                    names = _presenter.GetCursorDataNames();
                    units = _presenter.GetCursorDataUnits();
                    break;
                case CellResultType.Resistance:
                    names = _presenter.GetCursorDataNamesResistance();
                    units = _presenter.GetCursorDataUnitsResistance();
                    break;
                case CellResultType.Conductance:
                    names = _presenter.GetCursorDataNamesConductance();
                    units = _presenter.GetCursorDataUnitsConductance();
                    break;
                default:
                    names = _presenter.GetCursorDataNamesTemperature();
                    units = _presenter.GetCursorDataUnitsTemperature();
                    break;
            }

            cursorData.SetCursorData(names, units, 1);
            cursor.Color = Color.White;
            cursor.Plot = shadowPlot;
            sgCell.Cursors.Add(cursor);
            // Subscribed before the first update, so the strip is filled now and after every move.
            sgCell.AfterMoveCursor += sgCell_AfterMoveCursor;
            cursorData.UpdateCursorLegend(cursor.Color, cursor.Color);
            UpdateCursorData();
        }

        private void sgCell_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            UpdateCursorData();
        }

        private void UpdateCursorData()
        {
            int index = cursor.GetCurrentIndex();
            // The index is negative when the cursor is on no point; the strip then keeps its last
            // values.
            if (index < 0)
                return;

            int pointsResult1 = _presenter.GetPlotTimeResult1().Length;
            // Result 1's points come first on the hidden plot: with 50 of them, index 49 is result
            // 1 and index 50 is result 2.
            int result = index < pointsResult1 ? 0 : 1;

            double[] values;
            switch (_type)
            {
                case CellResultType.Voltage:
                    double[] voltages = result == 0 ? _presenter.GetCellVoltagesResult1() : _presenter.GetCellVoltagesResult2();
                    // Shows the cursor height, then the first, lowest, highest and last cell
                    // voltage of the chosen result.
                    values = new double[] { cursor.YPosition, voltages.First(), voltages.Min(), voltages.Max(), voltages.Last() };
                    break;
                case CellResultType.Resistance:
                    double[] resistances = result == 0 ? _presenter.GetCellTemperaturesResult1() : _presenter.GetCellTemperaturesResult2();
                    double[] refDeviations = _presenter.GetShadowValuesRefDeviation();
                    // Result 1's share of the reference deviations is the first pointsResult1
                    // entries and result 2's is the rest; an empty share gives a maximum of 0.
                    double[] resultRefDeviations = result == 0 ? refDeviations.Take(pointsResult1).ToArray() : refDeviations.Skip(pointsResult1).ToArray();
                    // Average resistance and both deviations are read at the hidden-plot index
                    // itself.
                    values = new double[] { cursor.YPosition, ValueAt(_presenter.GetShadowValuesAvgResistance(), index),
                                            ValueAt(refDeviations, index), ValueAt(_presenter.GetShadowValuesAvgDeviation(), index),
                                            resistances.Min(), resistances.Max(), resultRefDeviations.DefaultIfEmpty(0).Max() };
                    break;
                default:
                    values = new double[] { cursor.YPosition };
                    break;
            }

            // Fills the only row, labelled with the signal name of the chosen result.
            cursorData.UpdateCursorValues(0, _presenter.GetSignalNames()[result], values);
        }

        private static double ValueAt(double[] values, int index)
        {
            // Returns NaN past the end instead of throwing: length 10 and index 12 give NaN.
            return index < values.Length ? values[index] : double.NaN;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Creates the graph, cursor and strip that the constructor then uses; the graph is added
        /// first, so the 60-pixel bottom strip docks before the graph fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            sgCell = new ScatterGraph();
            cursor = new XYCursor();
            cursorData = new CursorDataItem();
            SuspendLayout();
            //
            // sgCell
            //
            sgCell.Dock = DockStyle.Fill;
            sgCell.PlotAreaColor = Color.Black;
            //
            // cursorData
            //
            cursorData.Dock = DockStyle.Bottom;
            cursorData.Height = 60;
            //
            // CellResultViewer
            //
            ClientSize = new Size(760, 480);
            Controls.Add(sgCell);
            Controls.Add(cursorData);
            Name = "CellResultViewer";
            ResumeLayout(false);
        }

        #endregion
    }
}
