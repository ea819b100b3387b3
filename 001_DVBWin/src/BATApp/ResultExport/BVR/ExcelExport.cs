/*
 * Fills a DataTable with one row per cell position across several tests, with an overload for each
 * test kind. The first column holds the 1-based cell number and each further column holds the
 * chosen quantity from one test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZALRINIA.Aplikacija.BATApp.TestPlan;
namespace ZALRINIA.Aplikacija.BATApp.ResultExport.BVR
{
    public static class ExcelExport
    {
        public static void FillTableValues(TestSettings testSettings, List<TestBVR> results, DataTable dt, ResultTypeEnum type)
        {
            // beri vredonsti do max colicine cell-ov
            int maxCellCnt = results.Select(x => x.Cells).ToList().Select(x => x.Count).ToList().Select(x => x).ToList().Max();

            // The row count is the largest cell count among all tests; an empty results list makes
            // Max throw InvalidOperationException.
            for (int i = 0; i < maxCellCnt; i++)
            {

                // Tests with no cells get no column, so the table needs one column plus one per
                // non-empty test. Shorter tests yield NaN past their last cell. Example: tests
                // with 3 and 2 cells give three rows, the last being 3, value, NaN.
                var tmpResults = results.Where(a => a.Cells.Count > 0).Select(x => TryGetValue(x, i, type)).ToList();
                tmpResults.Insert(0, (double)i + 1);
                DataRow dr = dt.NewRow();
                dr.ItemArray = tmpResults.Cast<object>().ToArray();
                dt.Rows.Add(dr);

            }
        }

        public static void FillTableValues(TestSettings testSettings, List<TestIBAR> results, DataTable dt, ResultTypeEnum type)
        {
            // beri vredonsti do max colicine cell-ov
            int maxCellCnt = results.Select(x => x.Cells).ToList().Select(x => x.Count).ToList().Select(x => x).ToList().Max();

            for (int i = 0; i < maxCellCnt; i++)
            {
                var tmpResults = results.Where(a => a.Cells.Count > 0).Select(x => TryGetValueIBAR(x, i, type)).ToList();
                tmpResults.Insert(0, (double)i + 1);
                DataRow dr = dt.NewRow();
                dr.ItemArray = tmpResults.Cast<object>().ToArray();
                dt.Rows.Add(dr);

            }
        }


        /// <summary>
        /// Maps both a missing cell and the NegativeInfinity marker to NaN, so the table shows NaN
        /// for either.
        /// </summary>
        private static double TryGetValue(TestBVR test, int cellIndex, ResultTypeEnum type)
        {
            if (test.Cells.Count > cellIndex)
            {
                return !test.Cells[cellIndex].getValue(type).Equals(Double.NegativeInfinity) ? test.Cells[cellIndex].getValue(type) : Double.NaN;
            }
            else
            {
                return Double.NaN;
            }
        }

        /// <summary>
        /// Same mapping for CellIBAR, always reading plain values rather than deviations.
        /// </summary>
        private static double TryGetValueIBAR(TestIBAR test, int cellIndex, ResultTypeEnum type)
        {
            if (test.Cells.Count > cellIndex)
            {
                return !test.Cells[cellIndex].getValue(type, false, false).Equals(Double.NegativeInfinity) ? test.Cells[cellIndex].getValue(type, false, false) : Double.NaN;
            }
            else
            {
                return Double.NaN;
            }
        }
    }
}
