using System;
using System.Collections.Generic;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    /// <summary>
    /// Smooths a series of samples (the discharge current drawn as the filtered current plot)
    /// with a centred moving average; the result has one value per input sample.
    /// </summary>
    public class PlotDataFilter
    {
        private int _window;

        public PlotDataFilter()
            : this(5)
        {
        }

        public PlotDataFilter(int window)
        {
            _window = window;
        }

        public List<double> GetFilteredArray(List<double> values)
        {
            List<double> filtered = new List<double>(values.Count);
            // A window of 5 gives half = 2, so sample i averages i-2..i+2, and the span shrinks at
            // the ends (i = 0 averages three samples). An even window of 4 also spans five
            // samples. An empty list gives an empty result.
            int half = _window / 2;

            for (int i = 0; i < values.Count; i++)
            {
                int from = Math.Max(0, i - half);
                int to = Math.Min(values.Count - 1, i + half);
                double sum = 0;

                for (int j = from; j <= to; j++)
                    sum += values[j];

                filtered.Add(sum / (to - from + 1));
            }

            return filtered;
        }
    }
}
