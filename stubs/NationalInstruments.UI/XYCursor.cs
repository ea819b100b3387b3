// Stand-in for NationalInstruments.UI.XYCursor (Measurement Studio): a cursor that sits on a point of its plot;
// setting XPosition moves it to the plot's point nearest that X. Its look is kept, not drawn.
using System;
using System.ComponentModel;
using System.Drawing;

namespace NationalInstruments.UI
{
    public class XYCursor : Component, ISupportInitialize
    {
        private ScatterPlot plot;
        private double xPosition;
        private double yPosition;
        private int currentIndex = -1;

        public XYCursor()
        {
            Color = Color.Black;
            LineWidth = 1F;
        }

        // Raised after the cursor moved to another position.
        public event EventHandler Moved;

        public ScatterPlot Plot
        {
            get { return plot; }
            set
            {
                plot = value;
                MoveTo(xPosition);
            }
        }

        public double XPosition
        {
            get { return xPosition; }
            set { MoveTo(value); }
        }

        public double YPosition
        {
            get { return yPosition; }
        }

        public PointStyle PointStyle { get; set; }

        public Color Color { get; set; }

        public float LineWidth { get; set; }

        public CursorCrosshairMode HorizontalCrosshairMode { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        // The index, in the plot's data, of the point the cursor is on; -1 while the plot holds no data.
        public int GetCurrentIndex()
        {
            return currentIndex;
        }

        // Moves the cursor to the point of its plot whose X is nearest the given value.
        internal void MoveTo(double x)
        {
            double[] xs = plot == null ? new double[0] : plot.GetXData();
            double[] ys = plot == null ? new double[0] : plot.GetYData();
            int index = -1;
            for (int i = 0; i < xs.Length; i++)
            {
                if (index < 0 || Math.Abs(xs[i] - x) < Math.Abs(xs[index] - x))
                    index = i;
            }
            double newX = index < 0 ? x : xs[index];
            double newY = index < 0 ? yPosition : ys[index];
            bool moved = newX != xPosition || newY != yPosition || index != currentIndex;
            currentIndex = index;
            xPosition = newX;
            yPosition = newY;
            if (moved)
            {
                EventHandler handler = Moved;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }
    }
}
