using System;
using System.Drawing;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    /// <summary>
    /// Panel shown when no cell recorder is monitoring: adds a new empty scan into which the cell values are
    /// entered by hand on the cell tabs (edit / insert).
    /// </summary>
    public class ManualScanPanel : UserControl
    {
        private BATViewer mainForm;

        private GroupBox gbManualScan;
        internal Button btnNewScan;
        internal Label lblScans;

        public ManualScanPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// mainForm stays null unless parent is a BATViewer, and NewScan depends on it.
        /// </summary>
        public void setParent(Form parent)
        {
            mainForm = parent as BATViewer;
        }

        /// <summary>
        /// Adds a scan with the test's number of cells, all still without a value, and shows it.
        /// </summary>
        internal void NewScan()
        {
            // The ordinal and the name follow the current scan count: with three scans, the new
            // one gets number 4 and the name "4". The cell range and cell count come from
            // testSettings, so the empty scan matches the configured test.
            int next = mainForm.results.Tests.Count + 1;
            TestBVR test = new TestBVR(next.ToString(), next, 1, mainForm.testSettings.Cell_min, mainForm.testSettings.Cell_max, (int)mainForm.testSettings.Cell_number);
            mainForm.results.AddTest(test);
            mainForm.fileChanged = true;
            lblScans.Text = mainForm.results.Tests.Count.ToString();
            mainForm.showCellSamples();
        }

        private void btnNewScan_Click(object sender, EventArgs e)
        {
            NewScan();
        }

        private void InitializeComponent()
        {
            gbManualScan = new GroupBox();
            btnNewScan = new Button();
            lblScans = new Label();
            gbManualScan.SuspendLayout();
            SuspendLayout();

            btnNewScan.Location = new Point(8, 20);
            btnNewScan.Size = new Size(120, 28);
            btnNewScan.Name = "btnNewScan";
            btnNewScan.Text = "New scan";
            btnNewScan.Click += new EventHandler(btnNewScan_Click);
            lblScans.Location = new Point(136, 26);
            lblScans.Size = new Size(60, 18);
            lblScans.Name = "lblScans";

            gbManualScan.Dock = DockStyle.Fill;
            gbManualScan.Text = "Manual";
            gbManualScan.Name = "gbManualScan";
            gbManualScan.Controls.Add(btnNewScan);
            gbManualScan.Controls.Add(lblScans);

            Controls.Add(gbManualScan);
            Name = "ManualScanPanel";
            Size = new Size(240, 185);
            gbManualScan.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
