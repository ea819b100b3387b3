// Stand-in for NationalInstruments.UI.LegendItem (Measurement Studio): one entry of a legend, naming the plot
// (its Source) it stands for.
using System.ComponentModel;

namespace NationalInstruments.UI
{
    public class LegendItem : Component
    {
        public string Text { get; set; }

        public ScatterPlot Source { get; set; }
    }
}
