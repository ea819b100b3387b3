using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.ResultImport;
using ZALRINIA.Aplikacija.BATApp.TestPlan;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    /// <summary>
    /// The result viewer's toolbar: open, save, save as, export to Excel, imports (BLU file, BVS log,
    /// cell results, discharge samples), scan view settings and report.
    /// </summary>
    public class ToolStripControl : UserControl
    {
        private BATViewer mainForm;
        private string openPath;
        private bool opening;

        private ToolStrip toolStrip1;
        internal ToolStripButton btnOpen;
        internal ToolStripButton btnSave;
        internal ToolStripButton btnSaveAs;
        internal ToolStripButton btnExportExcel;
        internal ToolStripButton btnReport;
        internal ToolStripButton btnScanViewSettings;
        internal ToolStripDropDownButton ddImport;
        internal ToolStripMenuItem miImportBLU;
        internal ToolStripMenuItem miImportBVSLog;
        internal ToolStripMenuItem miImportCellResults;
        internal ToolStripMenuItem miImportDischargeSamples;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;

        public ToolStripControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the viewer the toolbar works on.
        /// </summary>
        public void setParent(Form parent)
        {
            mainForm = parent as BATViewer;
            mainForm.FormClosing += mainForm_FormClosing;
            mainForm.FormClosed += mainForm_FormClosed;
        }

        /// <summary>
        /// Enables or disables the buttons that work on a result (save, export, report, settings).
        /// </summary>
        public void setEnabled(bool enable)
        {
            btnSave.Enabled = enable;
            btnSaveAs.Enabled = enable;
            btnExportExcel.Enabled = enable;
            btnReport.Enabled = enable;
            btnScanViewSettings.Enabled = enable;
        }

        public void setEnableBLUImport(bool enable)
        {
            miImportBLU.Enabled = enable;
        }

        /// <summary>
        /// Enables the imports as the viewer stands: while a BLU is testing online nothing is imported into the result.
        /// </summary>
        public void loadSettings_enableImport()
        {
            // Imports are allowed when the result comes from a file, or when no BLU is detected.
            // During an online BLU test every import item is disabled, though the drop-down itself
            // stays enabled.
            bool offline = mainForm.typeFile != FileType.none || !mainForm.testSettings.BLU_detected;
            ddImport.Enabled = true;
            miImportBLU.Enabled = offline;
            miImportDischargeSamples.Enabled = offline;
            miImportBVSLog.Enabled = offline;
            miImportCellResults.Enabled = offline;
        }

        /// <summary>
        /// Only the cell-result and BVS log imports are turned off; BLU and discharge sample
        /// imports keep their state.
        /// </summary>
        public void disableImportCellResultsStringLimit()
        {
            miImportCellResults.Enabled = false;
            miImportBVSLog.Enabled = false;
        }

        #region Save

        /// <summary>
        /// Saves the result into its own .dvvb file, or asks for one when it has none.
        /// </summary>
        public void performSave()
        {
            // Saving in place happens only when the path already ends in .dvvb, in any letter
            // case. An empty path or a file of another format goes to Save As, so the source file
            // is not overwritten in a different format.
            if (mainForm._path != "" && Path.GetExtension(mainForm._path).ToLower() == ".dvvb")
                fileOverwrite(mainForm._path);
            else
                saveAs();
        }

        /// <summary>
        /// Writes the whole result (cell scans, IBAR tests, BLU samples, charge values, statuses and settings) into a .dvvb file.
        /// </summary>
        public void fileOverwrite(string path)
        {
            DVVB.SaveResults(
                mainForm.results.Tests,
                mainForm.results.IbarTests,
                mainForm.results.Blu_samples,
                mainForm.results.ChargeValues,
                mainForm.results.VoltageValues,
                mainForm.results.MonitoringStatus,
                mainForm.test_info,
                mainForm.test_settings,
                mainForm.testSettings,
                path);

            // The changed flags clear only when writing to the viewer's own path. Writing a copy
            // elsewhere leaves the result marked as changed.
            if (path == mainForm._path)
            {
                mainForm.fileChanged = false;
                mainForm.results.updated = false;
            }
        }

        private void saveAs()
        {
            saveFileDialog1.Filter = "Battery testing devices format (*.dvvb)|*.dvvb";
            saveFileDialog1.FileName = mainForm.Text;

            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // _path is set before writing so the path check in fileOverwrite matches and
                // clears the flags.
                mainForm._path = saveFileDialog1.FileName;
                fileOverwrite(mainForm._path);
                // The title becomes the default file name in later save and export dialogs.
                mainForm.Text = Path.GetFileNameWithoutExtension(mainForm._path);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            performSave();
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            saveAs();
        }

        #endregion

        #region Open

        private void btnOpen_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Battery testing devices format (*.dvvb)|*.dvvb";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                OpenFile(openFileDialog1.FileName);
        }

        /// <summary>
        /// Opens a saved result in place of this one (the results are kept once, for one viewer): the viewer closes
        /// through its own closing, which asks to save a changed result, and once it has closed the file opens as the
        /// start dialog opens it. A cancelled closing opens nothing.
        /// </summary>
        public void OpenFile(string path)
        {
            // The flag is set only while the Close call runs. The closing and closed handlers run
            // inside it, so a close the viewer asks for later sees the flag false.
            openPath = path;
            opening = true;
            mainForm.Close();
            // openPath stays set after Close returns, so the viewer's own later close, if not
            // cancelled, still opens the file.
            opening = false;
        }

        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The viewer's own closing cancels each close and closes again when it is done (not cancelled then):
            // a close asked later than an Open whose closing was cancelled drops that Open.
            if (e.Cancel && !opening)
                openPath = null;
        }

        private void mainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            GlavniForm glavni = mainForm.MdiParent as GlavniForm;
            // openPath is null when the closing was not started by OpenFile, or was dropped by a
            // cancelled close. The menu items are disabled only when opening the result succeeded.
            if (openPath != null && glavniDijalog.OtvoriRezultat(openPath, glavni))
                glavni.OnemoguciMeniItems();
        }

        #endregion

        #region Excel export

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Excel workbook (*.xlsx)|*.xlsx";
            saveFileDialog1.FileName = mainForm.Text;

            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                ExportExcel(saveFileDialog1.FileName);
        }

        /// <summary>
        /// Writes the result's tables into an Excel workbook, one sheet a table: the BLU samples (and its profile
        /// and charge samples under the names a BLU file is read back by), then one sheet a measured cell value with a
        /// column a scan, the IBAR tests and the UI mode samples.
        /// </summary>
        public void ExportExcel(string path)
        {
            Results results = mainForm.results;
            TestSettings settings = mainForm.testSettings;

            using (XLWorkbook wb = new XLWorkbook())
            {
                if (results.Blu_samples.Count > 0)
                {
                    // The sheet names come from DataTablesEnum, so a BLU file read back finds its
                    // tables under the same names.
                    AddSheet(wb, DataSetExport.DataTablesEnum.BLU_Samples.ToString(), results.BLU_getNumericalResults2());
                    if (settings.ProfileValues != null && settings.ProfileValues.Count > 0)
                        AddSheet(wb, DataSetExport.DataTablesEnum.BLUProfile.ToString(), DataSetExport.newDTProfile(settings.ProfileValues));
                }

                // Scans without cells are left out so they add no empty column. A value type with
                // no results gets no sheet.
                var bvrTests = results.Tests.Where(t => t.Cells.Count > 0).ToList();
                foreach (ResultTypeEnum type in new[] { ResultTypeEnum.CellVoltage, ResultTypeEnum.IntercellConnectionVoltage,
                    ResultTypeEnum.CellTemperature, ResultTypeEnum.CellDensity })
                {
                    if (bvrTests.Count == 0 || !results.CheckResults(type))
                        continue;
                    DataTable dt = NewCellTable(bvrTests.Select(t => t.Scan_number));
                    ExcelExport.FillTableValues(settings, bvrTests, dt, type);
                    AddSheet(wb, type.ToString(), dt);
                }

                var ibarTests = results.IbarTests.Where(t => t.Cells.Count > 0).ToList();
                if (ibarTests.Count > 0)
                {
                    // Every IBAR type gets a sheet once any IBAR test has cells; no result check
                    // is made per type.
                    foreach (ResultTypeEnum type in new[] { ResultTypeEnum.Voltage, ResultTypeEnum.Resistance,
                        ResultTypeEnum.Temperature, ResultTypeEnum.Conductance })
                    {
                        DataTable dt = NewCellTable(ibarTests.Select(t => t.TestNumber));
                        ExcelExport.FillTableValues(settings, ibarTests, dt, type);
                        AddSheet(wb, "IBAR " + type.ToString(), dt);
                    }
                }

                // The charge sheet is written when either charge or voltage values exist.
                if (results.ChargeValues.Count > 0 || results.VoltageValues.Count > 0)
                    AddSheet(wb, DataSetExport.DataTablesEnum.BLU_ChargeSamples.ToString(), DataSetExport.GetDischargeTableBVR(results));

                // A workbook needs at least one worksheet to be saved, so a result with nothing to
                // export still gets one empty sheet. "Result" is the name when no localized string
                // is found.
                if (wb.Worksheets.Count == 0)
                    wb.Worksheets.Add(DataSetExport.getLocalizableString("DischargeSamples") ?? "Result");

                wb.SaveAs(path);
            }
        }

        private static DataTable NewCellTable(IEnumerable<string> testNames)
        {
            DataTable dt = new DataTable();
            // The first column holds the cell number, then one column per test. DataTable rejects
            // duplicate column names (compared case-insensitively), so the test names must be
            // distinct.
            dt.Columns.Add("Cell", typeof(double));
            foreach (string name in testNames)
                dt.Columns.Add(name, typeof(double));
            return dt;
        }

        private static void AddSheet(XLWorkbook wb, string name, DataTable dt)
        {
            // Excel limits a sheet name to 31 characters, and ClosedXML throws on a longer one. A
            // 40-character name keeps its first 31, so two names sharing their first 31 characters
            // would collide.
            IXLWorksheet ws = wb.Worksheets.Add(name.Length > 31 ? name.Substring(0, 31) : name);

            for (int c = 0; c < dt.Columns.Count; c++)
                ws.Cell(1, c + 1).SetValue(dt.Columns[c].ColumnName);

            for (int r = 0; r < dt.Rows.Count; r++)
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    object value = dt.Rows[r][c];
                    // Missing values and NaN stay as blank cells rather than being written.
                    if (value == DBNull.Value || (value is double && double.IsNaN((double)value)))
                        continue;
                    // A TimeSpan is written as text, for example 1 h 30 min as "01:30:00".
                    if (value is TimeSpan)
                        ws.Cell(r + 2, c + 1).Value = ((TimeSpan)value).ToString();
                    else
                        ws.Cell(r + 2, c + 1).Value = value;
                }
        }

        #endregion

        #region Import

        private void miImportBLU_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "BLU file (*.xlsx;*.ini;*.txt)|*.xlsx;*.ini;*.txt|All files (*.*)|*.*";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                ImportBLU(openFileDialog1.FileName);
        }

        /// <summary>
        /// Imports a BLU file into the result: an Excel workbook through ImportBLUFile, a BLU configuration (INI) file through LoadBluConfigFile.
        /// </summary>
        public void ImportBLU(string path)
        {
            if (Path.GetExtension(path).ToLower() == ".xlsx")
                mainForm.ImportBLUFile(path, true);
            else
                mainForm.LoadBluConfigFile(path, true);
            // The result is marked as changed after either kind of BLU import.
            mainForm.fileChanged = true;
        }

        private void miImportBVSLog_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "BVS log (*.txt;*.log)|*.txt;*.log|All files (*.*)|*.*";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                ImportBVSLogFile(openFileDialog1.FileName).ShowDialog(this);
        }

        /// <summary>
        /// Reads a BVS log and returns the window in which the user chooses which of its scans to import.
        /// </summary>
        public ImportBVSLogSelect ImportBVSLogFile(string path)
        {
            // The whole log is read into memory. Incomplete lines are joined before the times are
            // read.
            List<List<byte>> lines = ImportBVSLog.JoinIncomplete(File.ReadAllBytes(path).ToList());
            // The result is marked as changed as soon as the log is read, even if the user later
            // imports no scan.
            mainForm.fileChanged = true;
            return new ImportBVSLogSelect(mainForm, ImportBVSLog.DecryptLogTimes(lines), lines);
        }

        private void miImportCellResults_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Battery testing devices format (*.dvvb)|*.dvvb|All files (*.*)|*.*";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                ImportCellResults(openFileDialog1.FileName);
        }

        /// <summary>
        /// Adds the cell scans of another result after the scans of this one.
        /// </summary>
        public void ImportCellResults(string path)
        {
            // Each imported scan is appended after the existing scans, in the order the file
            // returns them.
            foreach (TestBVR test in ImportCellResultsFile.getCellResultsFromFile(path, mainForm.testSettings))
                mainForm.results.AddTestWithShiftOther(test);
            mainForm.fileChanged = true;
            mainForm.showCellSamples();
        }

        private void miImportDischargeSamples_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Battery testing devices format (*.dvvb)|*.dvvb";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                ImportDischargeSamples(openFileDialog1.FileName);
        }

        /// <summary>
        /// Takes the discharge (BLU) samples and profile of another result into this one.
        /// </summary>
        public void ImportDischargeSamples(string path)
        {
            var imported = ImportCellResultsFile.getDischargeSamplesFromFile(path);
            mainForm.ImportBLUSamples(imported.Item1, imported.Item2);
            mainForm.fileChanged = true;
        }

        #endregion

        #region Scan view settings

        private void btnScanViewSettings_Click(object sender, EventArgs e)
        {
            OpenScanViewSettings().ShowDialog(this);
        }

        public ScanViewSettings OpenScanViewSettings()
        {
            List<ResultTypeEnum> types = new[] { ResultTypeEnum.CellVoltage, ResultTypeEnum.IntercellConnectionVoltage,
                ResultTypeEnum.CellTemperature, ResultTypeEnum.AmbientTemperature, ResultTypeEnum.CellDensity }
                .Where(t => mainForm.results.CheckResults(t)).ToList();
            return new ScanViewSettings(mainForm, mainForm.testSettings, types);
        }

        #endregion

        /// <summary>
        /// Opens the report (CRViewer) of the open result: its tables from DataSetExport, the discharge graph and its legend.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            // Item1 and Item2 are passed on to the image table in the same order.
            var graphs = mainForm.bluPanel1.getImages();
            new CRViewer(TestPlan.Reports.dataBLU.FromResult(mainForm.results, mainForm.testSettings, mainForm.test_settings, mainForm.test_info),
                DataSetExport.createImageTable(null, graphs.Item1, graphs.Item2), mainForm._path, mainForm.testSettings, mainForm.test_settings, mainForm.test_info, mainForm).Show();
        }

        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            btnOpen = new ToolStripButton();
            btnSave = new ToolStripButton();
            btnSaveAs = new ToolStripButton();
            btnExportExcel = new ToolStripButton();
            ddImport = new ToolStripDropDownButton();
            miImportBLU = new ToolStripMenuItem();
            miImportBVSLog = new ToolStripMenuItem();
            miImportCellResults = new ToolStripMenuItem();
            miImportDischargeSamples = new ToolStripMenuItem();
            btnScanViewSettings = new ToolStripButton();
            btnReport = new ToolStripButton();
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            toolStrip1.SuspendLayout();
            SuspendLayout();

            btnOpen.Name = "btnOpen";
            btnOpen.Text = "Open";
            btnOpen.Click += new EventHandler(btnOpen_Click);
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            btnSave.Click += new EventHandler(btnSave_Click);
            btnSaveAs.Name = "btnSaveAs";
            btnSaveAs.Text = "Save as";
            btnSaveAs.Click += new EventHandler(btnSaveAs_Click);
            btnExportExcel.Name = "btnExportExcel";
            btnExportExcel.Text = "Export to Excel";
            btnExportExcel.Click += new EventHandler(btnExportExcel_Click);

            miImportBLU.Name = "miImportBLU";
            miImportBLU.Text = "BLU file";
            miImportBLU.Click += new EventHandler(miImportBLU_Click);
            miImportBVSLog.Name = "miImportBVSLog";
            miImportBVSLog.Text = "BVS log";
            miImportBVSLog.Click += new EventHandler(miImportBVSLog_Click);
            miImportCellResults.Name = "miImportCellResults";
            miImportCellResults.Text = "Cell results";
            miImportCellResults.Click += new EventHandler(miImportCellResults_Click);
            miImportDischargeSamples.Name = "miImportDischargeSamples";
            miImportDischargeSamples.Text = "Discharge samples";
            miImportDischargeSamples.Click += new EventHandler(miImportDischargeSamples_Click);
            ddImport.Name = "ddImport";
            ddImport.Text = "Import";
            ddImport.DropDownItems.AddRange(new ToolStripItem[] { miImportBLU, miImportBVSLog, miImportCellResults, miImportDischargeSamples });

            btnScanViewSettings.Name = "btnScanViewSettings";
            btnScanViewSettings.Text = "Scan view settings";
            btnScanViewSettings.Click += new EventHandler(btnScanViewSettings_Click);
            btnReport.Name = "btnReport";
            btnReport.Text = "Report";
            btnReport.Click += new EventHandler(btnReport_Click);

            toolStrip1.Dock = DockStyle.Fill;
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnOpen, btnSave, btnSaveAs, btnExportExcel, ddImport, btnScanViewSettings, btnReport });

            Controls.Add(toolStrip1);
            Name = "ToolStripControl";
            Size = new Size(800, 27);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
