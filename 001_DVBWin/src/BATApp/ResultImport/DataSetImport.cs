using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ClosedXML.Excel;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.TestPlan;

namespace ZALRINIA.Aplikacija.BATApp.ResultImport
{
    /// <summary>
    /// Reads a BLU result kept in an Excel workbook, one sheet a table named as DataSetExport.DataTablesEnum names it
    /// (the layout the viewer's Excel export writes): BLU_Samples (sample, time, voltage, current, capacity, power,
    /// resistance), BLUProfile (no, time t1, time t2, value t1, value t2) and BLU_ChargeSamples (sample, time, current,
    /// voltage, capacity).
    /// </summary>
    public static class DataSetImport
    {
        /// <summary>
        /// Reads the included sheets into the result. Returns the settings, test info and result it filled, and
        /// { the BLU samples, the profile values }.
        /// </summary>
        public static Tuple<TestSettings, TestSettings2, TestInfo, Results, List<object>> ReadBLUDataSet(XLWorkbook wb,
            TestSettings testSettings, TestInfo testInfo, TestSettings2 testSettings2, Results results,
            Action<string, int> progress, List<short> include, long fileSizeInByte)
        {
            // First entry of the returned object list; callers take it back by position and cast
            // it, so the order of the two lists must not change.
            List<SampleBLU> samples = new List<SampleBLU>();
            // Second entry of the returned object list; each entry holds four cells as text.
            List<string[]> profile = new List<string[]>();

            if (include.Contains((short)DataSetExport.DataTablesEnum.BLU_Samples))
            {
                IXLWorksheet ws = Sheet(wb, DataSetExport.DataTablesEnum.BLU_Samples);
                if (ws != null)
                {
                    // Skip(1) drops the header row, and RowsUsed leaves out blank rows, so i
                    // counts data rows only.
                    var rows = ws.RowsUsed().Skip(1).ToList();
                    for (int i = 0; i < rows.Count; i++)
                    {
                        IXLRow row = rows[i];
                        // Only the time of day is taken from column 2, so every sample is dated
                        // today. Column 5 (capacity) is passed last and 0 fourth, so the argument
                        // order differs from the sheet's column order.
                        SampleBLU sample = new SampleBLU(DateTime.Today.Add(Time(row.Cell(2))),
                            Number(row.Cell(3)), Number(row.Cell(4)), 0, Number(row.Cell(6)), Number(row.Cell(7)), Number(row.Cell(5)));
                        // The cast truncates toward zero.
                        sample.Sample_id = (int)Number(row.Cell(1));
                        samples.Add(sample);
                        // Reports on every 100th row with an integer percent, e.g. i = 300 of 1200
                        // rows gives 25.
                        if (rows.Count > 0 && i % 100 == 0)
                            progress(DataSetExport.DataTablesEnum.BLU_Samples.ToString(), i * 100 / rows.Count);
                    }
                }
            }

            if (include.Contains((short)DataSetExport.DataTablesEnum.BLUProfile))
            {
                IXLWorksheet ws = Sheet(wb, DataSetExport.DataTablesEnum.BLUProfile);
                // Column 1 (no) is dropped and the four cells are kept as unparsed text.
                if (ws != null)
                    foreach (IXLRow row in ws.RowsUsed().Skip(1))
                        profile.Add(new string[] { row.Cell(2).GetString(), row.Cell(3).GetString(), row.Cell(4).GetString(), row.Cell(5).GetString() });
            }

            if (include.Contains((short)DataSetExport.DataTablesEnum.BLU_ChargeSamples))
            {
                IXLWorksheet ws = Sheet(wb, DataSetExport.DataTablesEnum.BLU_ChargeSamples);
                if (ws != null)
                    foreach (IXLRow row in ws.RowsUsed().Skip(1))
                    {
                        DateTime time = DateTime.Today.Add(Time(row.Cell(2)));
                        // Appends to the list the caller passed in, so entries already there stay.
                        // Sample time and real time get the same value.
                        results.ChargeValues.Add(new CurrentCharge
                        {
                            CP_sampleID = (int)Number(row.Cell(1)),
                            CP_sampleTime = time,
                            CP_realTime = time,
                            CP_current = Number(row.Cell(3)),
                            CapacityUIMode = Number(row.Cell(5))
                        });
                    }
            }

            progress("", 100);
            return new Tuple<TestSettings, TestSettings2, TestInfo, Results, List<object>>(testSettings, testSettings2, testInfo, results,
                new List<object> { samples, profile });
        }

        private static IXLWorksheet Sheet(XLWorkbook wb, DataSetExport.DataTablesEnum table)
        {
            IXLWorksheet ws;
            // A missing sheet gives null, and the caller then skips that table without error.
            return wb.TryGetWorksheet(table.ToString(), out ws) ? ws : null;
        }

        private static double Number(IXLCell cell)
        {
            double value;
            if (cell.TryGetValue(out value))
                return value;
            // In the text fallback a decimal comma becomes a dot, so "1,5" reads as 1.5. Empty or
            // non-numeric text throws FormatException.
            return double.Parse(cell.GetString().Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        private static TimeSpan Time(IXLCell cell)
        {
            TimeSpan value;
            // Text such as "01:02:03" is tried first, independent of culture; otherwise the cell
            // must hold a time value, or GetTimeSpan throws.
            if (TimeSpan.TryParse(cell.GetString(), CultureInfo.InvariantCulture, out value))
                return value;
            return cell.GetTimeSpan();
        }
    }
}
