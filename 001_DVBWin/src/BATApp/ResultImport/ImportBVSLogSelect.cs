/*
 * Lets the user pick which scans from a log to import into the main viewer. The constructor stores
 * the scan list and the raw line bytes, and Load fills the checked list with one entry per scan.
 * The import button passes the checked scans with those bytes to ImportBVSLog.DecryptDates and
 * adds each returned test to the main form's results. It drives the main form's progress bar
 * through StartUITask. The owner must be a BATViewer, since the `as` cast otherwise leaves
 * mainForm null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.ResultImport.BVS;
using ZALRINIA.Aplikacija.BATApp.Resources;
using DevComponents.DotNetBar;

namespace ZALRINIA.Aplikacija.BATApp.ResultImport
{
    public partial class ImportBVSLogSelect : Form
    {
        private List<LogScan> _list;
        private BATViewer mainForm;
        private List<List<byte>> fixed_lines;

        public ImportBVSLogSelect(Form main, List<LogScan> list, List<List<byte>> fixed_lines_bytes)
        {
            InitializeComponent();
            mainForm = main as BATViewer;
            _list = list;
            fixed_lines = fixed_lines_bytes;
            if (_list.Count > 0)
            {
                // The title takes the first scan's date; an empty list keeps the resource title.
                this.Text = "Log " + list[0].Start_time.ToShortDateString();
            }
        }

        private void ImportBVSLogSelect_Load(object sender, EventArgs e)
        {
            foreach (var temp in _list)
            {
                // The count is inclusive: StartLine 10 and End_line 14 give 5 scans.
                clbScans.Items.Add(temp.Start_time.ToShortTimeString() + " - " + temp.End_time.ToShortTimeString() + " [" + (temp.End_line - temp.StartLine + 1).ToString() + " loaded scans]", false);
            }
        }

        private void ProgressVisible(bool visible)
        {
            mainForm.pLoadData.Visible = visible;
            mainForm.pbLoad.Text = StringResources.LoadingScan;
            mainForm.pbLoad.ProgressType = eProgressItemType.Marquee;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            mainForm.StartUITask(new Action<bool>(this.ProgressVisible), true);

            List<LogScan> _checked = new List<LogScan>();
            for (int i = 0; i < clbScans.Items.Count; i++)
            {
                // List item i corresponds to _list[i], because Load adds items in list order.
                if (clbScans.GetItemCheckState(i) == CheckState.Checked)
                {
                    _checked.Add(_list[i]);
                }
            }

            var imported_tests = ImportBVSLog.DecryptDates(fixed_lines, mainForm.testSettings, _checked);
            mainForm.StartUITask(new Action<bool>(this.ProgressVisible), true);
            // Switches the bar from marquee to standard with one step per test, so three tests
            // advance from "(1 / 3)" to "(3 / 3)".
            mainForm.StartUITask(new Action<int>(ProgressMax), imported_tests.Count);
            foreach (var imported in imported_tests)
            {
                mainForm.results.AddTestWithShiftOther(imported);
                mainForm.StartUITask(new Action(ProgressValue));
            }
            mainForm.StartUITask(new Action(mainForm.showCellSamples));
            // Hides the progress panel only after showCellSamples has been queued.
            mainForm.StartUITask(new Action<bool>(this.ProgressVisible), false);

            this.Close();
        }
        void ProgressMax(int max)
        {
            mainForm.pbLoad.ProgressType = eProgressItemType.Standard;
            mainForm.pbLoad.Maximum = max;
            mainForm.pbLoad.Value = 0;
        }
        void ProgressValue()
        {
            mainForm.pbLoad.Value++;
            mainForm.pbLoad.Text = StringResources.LoadingScan + " (" + mainForm.pbLoad.Value + " / " + mainForm.pbLoad.Maximum + ")";
        }
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
