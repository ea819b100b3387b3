using System;
using System.IO;
using ClosedXML.Excel;

namespace ZALRINIA.Aplikacija.BATApp.TestEditor.UI
{
    /// <summary>
    /// Opens a BLU result file transferred from the BLU as an Excel workbook.
    /// </summary>
    public static class BLU_Transfer
    {
        /// <summary>
        /// progress must be non-null and only ever receives 0 and 100. The file closes once the
        /// workbook is built.
        /// </summary>
        public static XLWorkbook OpenBLUFile(string path, Action<string, int> progress)
        {
            progress(path, 0);
            XLWorkbook wb;
            using (Stream stream = File.OpenRead(path))
                wb = new XLWorkbook(stream);
            progress(path, 100);
            return wb;
        }
    }
}
