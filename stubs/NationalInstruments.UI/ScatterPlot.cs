// Stand-in for NationalInstruments.UI.ScatterPlot (Measurement Studio): keeps the X/Y data as plotted,
// the axes it is drawn against and its styling (kept, not all drawn); the graph draws it as a plain line.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace NationalInstruments.UI
{
    public class ScatterPlot : Component, INotifyPropertyChanged
    {
        private readonly List<double> xData = new List<double>();
        private readonly List<double> yData = new List<double>();
        private XAxis xAxis;
        private YAxis yAxis;
        private Color lineColor = Color.Black;
        private float lineWidth = 1F;
        private LineStyle lineStyle = LineStyle.Solid;
        private Color pointColor = Color.Black;
        private PointStyle pointStyle = PointStyle.None;
        private bool visible = true;
        private int historyCapacity = 1000;

        public ScatterPlot()
        {
        }

        public ScatterPlot(XAxis xAxis, YAxis yAxis)
        {
            this.xAxis = xAxis;
            this.yAxis = yAxis;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        // Raised after the data changed (plotted, appended or cleared).
        public event EventHandler DataChanged;

        public XAxis XAxis
        {
            get { return xAxis; }
            set { xAxis = value; OnPropertyChanged("XAxis"); }
        }

        public YAxis YAxis
        {
            get { return yAxis; }
            set { yAxis = value; OnPropertyChanged("YAxis"); }
        }

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; OnPropertyChanged("LineColor"); }
        }

        public ColorPrecedence LineColorPrecedence { get; set; }

        public float LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; OnPropertyChanged("LineWidth"); }
        }

        public LineStyle LineStyle
        {
            get { return lineStyle; }
            set { lineStyle = value; OnPropertyChanged("LineStyle"); }
        }

        public Color PointColor
        {
            get { return pointColor; }
            set { pointColor = value; OnPropertyChanged("PointColor"); }
        }

        public PointStyle PointStyle
        {
            get { return pointStyle; }
            set { pointStyle = value; OnPropertyChanged("PointStyle"); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnPropertyChanged("Visible"); }
        }

        // How many of the newest appended points the plot keeps.
        public int HistoryCapacity
        {
            get { return historyCapacity; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value");
                historyCapacity = value;
                Trim();
                OnPropertyChanged("HistoryCapacity");
            }
        }

        // Replaces the data with the given points.
        public void PlotXY(double[] xData, double[] yData)
        {
            CheckData(xData, yData);
            this.xData.Clear();
            this.yData.Clear();
            this.xData.AddRange(xData);
            this.yData.AddRange(yData);
            OnDataChanged();
        }

        // Adds the given points after the data already plotted, keeping at most HistoryCapacity points.
        public void PlotXYAppend(double[] xData, double[] yData)
        {
            CheckData(xData, yData);
            this.xData.AddRange(xData);
            this.yData.AddRange(yData);
            Trim();
            OnDataChanged();
        }

        public void PlotXYAppend(double xValue, double yValue)
        {
            PlotXYAppend(new[] { xValue }, new[] { yValue });
        }

        public void ClearData()
        {
            xData.Clear();
            yData.Clear();
            OnDataChanged();
        }

        public double[] GetXData()
        {
            return xData.ToArray();
        }

        public double[] GetYData()
        {
            return yData.ToArray();
        }

        private static void CheckData(double[] xData, double[] yData)
        {
            if (xData == null)
                throw new ArgumentNullException("xData");
            if (yData == null)
                throw new ArgumentNullException("yData");
            if (xData.Length != yData.Length)
                throw new ArgumentException("xData and yData must hold the same number of values.");
        }

        private void Trim()
        {
            int excess = xData.Count - historyCapacity;
            if (excess > 0)
            {
                xData.RemoveRange(0, excess);
                yData.RemoveRange(0, excess);
            }
        }

        private void OnDataChanged()
        {
            EventHandler handler = DataChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
