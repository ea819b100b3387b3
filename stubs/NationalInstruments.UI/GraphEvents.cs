// Stand-ins for the graph events of NationalInstruments.UI (Measurement Studio): an X axis' range changed,
// a plot's data changed, a cursor moved.
using System;

namespace NationalInstruments.UI
{
    public class XAxisEventArgs : EventArgs
    {
        public XAxisEventArgs(XAxis xAxis)
        {
            XAxis = xAxis;
        }

        public XAxis XAxis { get; private set; }
    }

    public class XYPlotDataChangedEventArgs : EventArgs
    {
        public XYPlotDataChangedEventArgs(ScatterPlot plot)
        {
            Plot = plot;
        }

        public ScatterPlot Plot { get; private set; }
    }

    public class AfterMoveXYCursorEventArgs : EventArgs
    {
        public AfterMoveXYCursorEventArgs(XYCursor cursor)
        {
            Cursor = cursor;
        }

        public XYCursor Cursor { get; private set; }
    }

    public delegate void XAxisEventHandler(object sender, XAxisEventArgs e);

    public delegate void XYPlotDataChangedEventHandler(object sender, XYPlotDataChangedEventArgs e);

    public delegate void AfterMoveXYCursorEventHandler(object sender, AfterMoveXYCursorEventArgs e);

    public enum ImageType
    {
        Png,
        Jpeg,
        Bmp
    }
}
