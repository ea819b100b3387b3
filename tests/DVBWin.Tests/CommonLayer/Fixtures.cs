using System;
using System.Collections.Generic;
using Xunit;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;

namespace DVBWin.Tests.CommonLayer
{
    /// <summary>Results keeps its scans and samples in static lists: tests that use it run one at a time.</summary>
    [CollectionDefinition("CommonLayer static results", DisableParallelization = true)]
    public class StaticResultsCollection { }

    internal static class Fixtures
    {
        /// <summary>Settings for a string of <paramref name="cells"/> cells with end 1.80 V, warning 1.90 V, max 2.40 V.</summary>
        public static TestSettings Settings(int cells)
        {
            var s = new TestSettings();
            s.Cell_number = cells;
            s.Cell_min = 1.80;
            s.Cell_warn = 1.90;
            s.Cell_max = 2.40;
            // Warnings must be on, or values in the warning band count as normal.
            s.Warning_limits = true;
            // The interface limits repeat the cell limits. The Last values are the last cell's own
            // limits, which tests change to make that cell differ.
            s._interfaceSettings.Min_voltage = 1.80;
            s._interfaceSettings.Warn_voltage = 1.90;
            s._interfaceSettings.Max_voltage = 2.40;
            s._interfaceSettings.Min_voltageLast = 1.80;
            s._interfaceSettings.Warn_voltageLast = 1.90;
            s._interfaceSettings.Max_voltageLast = 2.40;
            return s;
        }

        /// <summary>A scan whose cell i+1 reads volts[i], measured at time + i seconds.</summary>
        public static TestBVR Scan(DateTime time, params double[] volts)
        {
            var test = new TestBVR(1, 1.80, 2.40, volts.Length);
            for (int i = 0; i < volts.Length; i++)
            {
                test.Cells[i].Cell_voltage = volts[i];
                test.Cells[i].Time_voltage = time.AddSeconds(i);
            }
            return test;
        }
    }
}
