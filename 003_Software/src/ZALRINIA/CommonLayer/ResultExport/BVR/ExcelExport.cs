/*
 * Copies one result type from a Results collection into a DataTable the caller has already sized.
 * Each test gets one row: column 0 holds the 1-based test number, column 1 a time, and column k+2
 * the value of cell k. Both methods fill and return the table they are given.
 */
using System.Data;
using CommonLayer.Database.ResultExport;
using System.Threading.Tasks;
using ZALRINIA.CommonLayer.ResultExport;

namespace ZALRINIA.CommonLayer.ResultExport.BVR
{
    public static class ExcelExport
    {
        public static DataTable ParallelThreadFill2(TestSettings testSettings, Results results, DataTable dt, ResultTypeEnum type)
        {
            bool correct = true;

            // Density is the only type that passes false to testNumbers, whose result is the set
            // of tests filled.
            if (type == ResultTypeEnum.CellDensity)
            {
                correct = false;
            }

            int[] test_numbers = results.testNumbers(correct);
            object lock_object = new object();
            Parallel.ForEach(test_numbers, (test) =>
            {
                for (int module = 0; module < testSettings.Module_number; module++)
                {
                    // DataTable is not safe for concurrent writes, so every write runs under one
                    // shared lock.
                    lock (lock_object)
                    {
                        int module_copy = module;

                        dt.Rows[test][0] = test + 1;

                        double value = -1;
                        value = results.Tests[test].Cells[module_copy].getValue(type);
                        // A marker value leaves both the value column and the time column as they
                        // were.
                        if (value != Settings2.Default.DefaultCellValue)
                        {
                            dt.Rows[test][module_copy + 2] = value;
                            dt.Rows[test][1] = results.Tests[test].getMinimumTime(type).TimeOfDay;
                        }
                    }
                }
            });

            return dt;
        }
        public static DataTable SingleThreadFill2(Results results, DataTable dt, ResultTypeEnum type)
        {



            for (int col = 0; col < dt.Columns.Count; col++)
            {
                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    if (col == 0)
                    {
                        dt.Rows[row][col] = row + 1;
                    }
                    else if (col == 1)
                    {
                        dt.Rows[row][col] = results.Tests[row].getMinimumTime(type);
                    }
                    else
                    {
                        // Column 5 reads Cells[3]; markers are copied as stored, and column 1 gets
                        // the full DateTime.
                        dt.Rows[row][col] = results.Tests[row].Cells[col - 2].getValue(type);
                    }
                }
            }

            return dt;
        }
    }
}
