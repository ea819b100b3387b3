using System;
using System.IO;
using Xunit;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;

namespace DVBWin.Tests.App
{
    /// <summary>The app's Results and TempFile keep their data in static fields: tests that use them run one at a time.</summary>
    [CollectionDefinition("App static results", DisableParallelization = true)]
    public class AppStaticResultsCollection { }

    /// <summary>A temp folder for one test, removed afterwards.</summary>
    public class TempFolder : IDisposable
    {
        /// <summary>
        /// The Guid in the name gives each test its own folder, so runs never share or delete each
        /// other's files.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "dvbwin-app-" + Guid.NewGuid().ToString("N"));

        public TempFolder()
        {
            Directory.CreateDirectory(Dir);
        }

        public string File(string name)
        {
            return Path.Combine(Dir, name);
        }

        public void Dispose()
        {
            // An IOException during cleanup, such as from a file still open, is ignored so cleanup
            // never fails the test.
            try
            {
                // Attributes are set back to Normal first because Directory.Delete refuses
                // read-only files.
                foreach (var f in Directory.GetFiles(Dir)) System.IO.File.SetAttributes(f, FileAttributes.Normal);
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }
    }

    internal static class AppFixtures
    {
        /// <summary>Settings for a string of <paramref name="cells"/> cells: end 1.80 V, warning 1.90 V, max 2.40 V.</summary>
        public static TestSettings Settings(int cells)
        {
            // The cell fields and every _interfaceSettings field get the same three limits, so a
            // result does not depend on which set is read.
            var s = new TestSettings();
            s.Cell_number = cells;
            s.Cell_min = 1.80;
            s.Cell_warn = 1.90;
            s.Cell_max = 2.40;
            s.Warning_limits = true;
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
                // Times step by one second per cell. For a scan at 10:00:00, cell 2 reads at
                // 10:00:01.
                test.Cells[i].Time_voltage = time.AddSeconds(i);
            }
            return test;
        }
    }
}
