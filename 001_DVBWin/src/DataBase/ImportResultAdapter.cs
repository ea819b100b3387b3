/*
 * Converts a BATApp discharge-test result into the CommonLayer database result model. The
 * constructor does all the work: it copies the BLU samples and the per-scan cell results, tags the
 * test as BVR and stores the caller's battery ID. The list helpers walk their inputs by index and
 * call a per-item converter. GetTestBVR also calls GetCells, so nested cell lists are converted
 * too. GetResult then hands back the built object.
 */
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;
using System.Collections.Generic;

namespace ZALRINIA.Aplikacija.DataBase
{
    public class ImportResultAdapter
    {
        /// <summary>
        /// Set once by the constructor; GetResult returns this same instance, or whatever was later
        /// assigned through the setter.
        /// </summary>
        public CommonLayer.Database.ResultExport.ModelDischargeTest _test { get; set; }

        public ImportResultAdapter(BATApp.ResultExport.ModelDischargeTest test, int batteryID)
        {
            _test = new CommonLayer.Database.ResultExport.ModelDischargeTest();
            // The type is always BVR, whatever the source test holds.
            _test.type = global::CommonLayer.Database.TestType.BVR;
            _test.blu_samples = GetBLUSamples(test.blu_samples);
            _test.cell_results = GetCellResults(test.cell_results);
            // The battery ID comes from the caller, not from the source test.
            _test.batteryID = batteryID;
        }

        /// <summary>
        /// Keeps the input order. An empty list yields an empty list, and a null list fails at the
        /// Count access.
        /// </summary>
        public List<SampleBLU> GetBLUSamples(List<BATApp.ResultExport.SampleBLU> samples)
        {
            List<SampleBLU> listOfSamples = new List<SampleBLU>();
            for (int i = 0; i < samples.Count; i++)
            {
                listOfSamples.Add(GetSampleBLU(samples[i]));
            }
            return listOfSamples;
        }

        /// <summary>
        /// Builds a new SampleBLU from the eight same-named properties of the source sample.
        /// </summary>
        public SampleBLU GetSampleBLU(BATApp.ResultExport.SampleBLU sample)
        {
            return new SampleBLU()
            {
                Sample_id = sample.Sample_id,
                Sample_time = sample.Sample_time,
                Current = sample.Current,
                ClampCurrent = sample.ClampCurrent,
                Voltage = sample.Voltage,
                Power = sample.Power,
                Resistance = sample.Resistance,
                Capacity = sample.Capacity
            };
        }

        /// <summary>
        /// Converts each scan in turn. For example, 3 scans with 12 cells each produce 3 TestBVR
        /// objects and 36 CellBVR objects through GetTestBVR and GetCells.
        /// </summary>
        public List<TestBVR> GetCellResults(List<BATApp.ResultExport.BVR.TestBVR> tests)
        {
            List<TestBVR> listOfTests = new List<TestBVR>();
            for (int i = 0; i < tests.Count; i++)
            {
                listOfTests.Add(GetTestBVR(tests[i]));
            }
            return listOfTests;
        }

        public TestBVR GetTestBVR(BATApp.ResultExport.BVR.TestBVR test)
        {
            return new TestBVR()
            {
                Scan_number = test.Scan_number,
                Ordinal_number = test.Ordinal_number,
                String_voltage = test.String_voltage,
                Cells = GetCells(test.Cells)
            };
        }

        /// <summary>
        /// Same pattern as GetBLUSamples: order is kept, and a null list fails at Count.
        /// </summary>
        public List<CellBVR> GetCells(List<BATApp.ResultExport.BVR.CellBVR> cells)
        {
            List<CellBVR> listOfCells = new List<CellBVR>();
            for (int i = 0; i < cells.Count; i++)
            {
                listOfCells.Add(GetCell(cells[i]));
            }
            return listOfCells;
        }

        /// <summary>
        /// Copies all 13 cell properties, including the time stamp recorded for each measured
        /// value.
        /// </summary>
        public CellBVR GetCell(BATApp.ResultExport.BVR.CellBVR cell)
        {
            return new CellBVR()
            {
                Cell_number = cell.Cell_number,
                Cell_voltage = cell.Cell_voltage,
                Cell_temperature = cell.Cell_temperature,
                Ambient_temperature = cell.Ambient_temperature,
                Cell_inter_voltage = cell.Cell_inter_voltage,
                Cell_density = cell.Cell_density,
                Time_ambient_temperature = cell.Time_ambient_temperature,
                Time_inter_voltage = cell.Time_inter_voltage,
                Time_density = cell.Time_density,
                Time_temperature = cell.Time_temperature,
                Time_voltage = cell.Time_voltage,
                Connected_neg_terminal = cell.Connected_neg_terminal,
                Connected_pos_terminal = cell.Connected_pos_terminal
            };
        }

        /// <summary>
        /// Does no conversion itself; it only returns the result built in the constructor.
        /// </summary>
        public CommonLayer.Database.ResultExport.ModelDischargeTest GetResult()
        {
            return _test;
        }
    }
}
