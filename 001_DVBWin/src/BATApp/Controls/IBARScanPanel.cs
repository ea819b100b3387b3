/*
 * A user control that lists the tests stored on an IBAR device for one string and imports the
 * selected ones into the main viewer's results. The download button fills the grid from the
 * device's test list. The import button then runs a background task that downloads the checked
 * tests, removes their rows and hands the data back to the UI scheduler. There it is converted
 * into TestIBAR objects, deviations are recalculated and the chart is refreshed. Every device call
 * first stops the IBAR timer and restarts it afterwards in either the test or the no-test state,
 * depending on whether a communication error occurred.
 */
using DevComponents.DotNetBar.Controls;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.Resources;
using ZALRINIA.Aplikacija.IBARForms.ViewModels;
using ZALRINIA.BLL.Testiranje;
using ZALRINIA.CommonLayer.IBAR.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    public partial class IBARScanPanel : UserControl
    {
        /// <summary>
        /// Set only through setParent; it stays null if the parent form is not a BATViewer, and
        /// every device and results call goes through it.
        /// </summary>
        private BATViewer mainForm;
        private BindingList<IbarResultViewModel> _listviewModel;
        private CheckBox cbSelectAll;

        /// <summary>
        /// Captured in ImportIBARTests; until then StartUITask falls back to the scheduler of the
        /// calling thread's synchronization context.
        /// </summary>
        public TaskScheduler uiSch;
        /// <summary>
        /// Token for the outer import task, while ctokenSource below is the token for the UI update
        /// that task schedules; both are replaced on every import.
        /// </summary>
        public CancellationTokenSource _ctokenSource;
        public CancellationTokenSource ctokenSource;
        int selectedStringNo;

        /// <summary>
        /// Columns must be added before CreateSelectAllCheckBox, because it positions itself from
        /// column 0's header rectangle.
        /// </summary>
        public IBARScanPanel()
        {
            InitializeComponent();
            dgvDownload.Columns.AddRange(CreateResultColumns().ToArray());
            CreateSelectAllCheckBox();
        }

        public void setParent(Form parent)
        {
            mainForm = parent as BATViewer;
        }

        /// <summary>
        /// Rebuilds the bound list from scratch, so the grid shows only the most recent device
        /// listing.
        /// </summary>
        private void FillIbarViewModel(List<IBARResultType> listIBARResult)
        {
            _listviewModel = new BindingList<IbarResultViewModel>();
            foreach (var res in listIBARResult)
            {
                // Picks the label in this order: "UG" only when conductance is measured and the
                // type is UG, then "U" for Voltage, otherwise "UR"; for example, a UG test with
                // conductance off shows "UR".
                string tTypeOutput=mainForm.testSettings.MeasuresConductance && res.TypeOfTest==IbarTestType.UG ? "UG" : res.TypeOfTest==IbarTestType.Voltage ? "U" : "UR";
                _listviewModel.Add(new IbarResultViewModel(res.TestNumber, tTypeOutput, res.DateOfTest));
            }
        }

        private void CreateSelectAllCheckBox()
        {
            cbSelectAll = new CheckBox();
            // Row index -1 addresses the column header, so the box sits 5 pixels inside the header
            // cell of the Selected column.
            Rectangle header = dgvDownload.GetCellDisplayRectangle(0, -1, true); ;
            cbSelectAll.Size = new Size(17, 17);
            cbSelectAll.Location = new Point(header.Location.X + 5, header.Location.Y + 5);
            cbSelectAll.CheckedChanged += cbSelectAll_CheckedChanged;
            dgvDownload.Controls.Add(cbSelectAll);
        }

        private List<DataGridViewColumn> CreateResultColumns()
        {
            var colSelected = CreateDgvCheckBoxColumn(StringResources.Selected, "Selected");
            var colTestNo = CreateDgvTextColumn(StringResources.TestNo, "TestNo");
            var colTestMode = CreateDgvTextColumn(StringResources.ResultType, "TestMode");
            var colDate = CreateDgvTextColumn(StringResources.Date, "Date");

            return new List<DataGridViewColumn> { colSelected, colTestNo, colTestMode, colDate };
        }

        /// <summary>
        /// When uiSch is null, FromCurrentSynchronizationContext throws unless the caller runs on a
        /// thread with a synchronization context, such as the UI thread.
        /// </summary>
        private void StartUITask(Action uiAction)
        {
            Task.Factory.StartNew(() =>
            {
                uiAction();
            }, CancellationToken.None, TaskCreationOptions.None, uiSch ?? TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Mutates the downloaded model in place before copying each test into mainForm.results.
        /// </summary>
        public void UpdateListIBARTests(global::CommonLayer.IBAR.Result.ResultModel model)
        {
            foreach (var stringTest in model.Tests)
            {
                // With conductance measurement on, Voltage tests are relabelled Conductance;
                // GetAverageValue still averages them because it accepts both modes.
                stringTest.TestMode = mainForm.testSettings.MeasuresConductance && stringTest.TestMode == TestTypeEnum.Voltage ? TestTypeEnum.Conductance : stringTest.TestMode;
                
                // double.Equals treats NaN as equal to NaN (unlike ==), so cells whose voltage and
                // resistance are both missing are dropped, while cells with one value are kept.
                stringTest.CellResults.RemoveAll(x => x.VoltageValue.Equals(Double.NaN) && x.ResistanceValue.Equals(Double.NaN));

                List<CellIBAR> Cells = new List<CellIBAR>();
                foreach (var cell in stringTest.CellResults)
                {
                    // Device cell numbers are shifted by one, so device cell 0 becomes cell 1.
                    Cells.Add(new CellIBAR(cell.CellNo + 1, cell.VoltageValue, cell.ResistanceValue, cell.Time, cell.VoltageRange, cell.ResistanceRange, mainForm.testSettings.MeasuresConductance));
                }
                mainForm.results.AddIBARTest(
                    new TestIBAR(
                        stringTest.TestNo,
                        model.StringNo,
                        Cells,
                        mainForm.testSettings,
                        GetAverageValue(stringTest),
                        stringTest.TestMode,
                        stringTest.Date,
                        mainForm.testSettings.MeasuresConductance));
            }
        }

        /// <summary>
        /// Returns negative infinity as the marker for modes other than Voltage or Conductance.
        /// Otherwise it averages the non-NaN resistance values to four decimals, e.g. 0.12345 and
        /// 0.2 give 0.1617. If every value is NaN, LINQ's Average throws on the empty sequence.
        /// </summary>
        private double GetAverageValue(global::CommonLayer.IBAR.Result.StringTestModel test)
        {
            if (test.TestMode != TestTypeEnum.Voltage && test.TestMode != TestTypeEnum.Conductance)
            {
                return double.NegativeInfinity;
            }
            return Math.Round(test.CellResults.Select(a => a.ResistanceValue).Where(a => !a.Equals(Double.NaN)).Average(), 4);
        }

        /// <summary>
        /// Must be called on the UI thread, since it captures the UI scheduler from the current
        /// synchronization context.
        /// </summary>
        private void ImportIBARTests()
        {
            bool comm_error = false;
            mainForm._setTimerState(TimerType.ibar_test, TimerState.manual_stop);
            // Capture the UI scheduler  
            uiSch = TaskScheduler.FromCurrentSynchronizationContext();
            // Initialize the token source
            _ctokenSource = new CancellationTokenSource();
            ctokenSource = new CancellationTokenSource();

            pbIBARImport.Text = StringResources.ImportInprogress;

            
            
            // The body runs on a pool thread; grid, progress bar and label changes go through
            // Invoke or the uiSch scheduler.
            Task.Factory.StartNew(() =>
                {
                    var rows = ((dgvDownload.DataSource as BindingList<IbarResultViewModel>) ?? new BindingList<IbarResultViewModel>()).Where(s => s.Selected).ToList();

                    if (rows.Count > 0)
                    {
                        // TestNo is held as text in the view model and parsed back to int here; a
                        // non-numeric value would throw.
                        List<int> testNumber = rows.Select(a => a.TestNo).ToList().Select(int.Parse).ToList();
                        List<string> testModes = rows.Select(a => a.TestMode).ToList();
                        List<DateTime> dateTimes = rows.Select(a => a.Date).ToList();

                        // Unlike btnDownloadLast_Click, this passes the spinner value unchanged,
                        // not minus one.
                        selectedStringNo = Int32.Parse(numUpDownStringNumber.Value.ToString());

                        pbIBARImport.Invoke((Action)(() =>
                        {
                            pbIBARImport.Visible = true;
                        }));

                        lblIBARStatus.Invoke((Action)(() =>
                        {
                            lblIBARStatus.Text = "";
                        }));
                        // Selected rows are removed before the download, so they stay gone even if
                        // the download fails.
                        RefreshDataGridView();

                        try
                        {
                            global::CommonLayer.IBAR.Result.ResultModel downloaded = mainForm.uredjajIBAR.Download(testNumber, testModes, selectedStringNo, dateTimes);
                            // The conversion and chart refresh run on the UI scheduler because
                            // they touch mainForm and the progress bar.
                            Task.Factory.StartNew(() => { UpdateIBARView(downloaded); }, ctokenSource.Token, TaskCreationOptions.None, uiSch);
                        }
                        catch (Exception ex)
                        {
                            // Only exceptions whose message contains "Communication" count as a
                            // device error; all others are swallowed and the timer restarts in the
                            // normal test state.
                            if (ex.Message.Contains("Communication"))
                            {
                                comm_error = true;
                            }
                        }
                    }
                    else
                    {
                        pbIBARImport.Invoke((Action)(() =>
                        {
                            pbIBARImport.Visible = false;
                        }));
                        lblIBARStatus.Invoke((Action)(() =>
                        {
                            lblIBARStatus.Text = StringResources.IBARTestNotSelected;
                        }));
                        lblIBARStatus.ForeColor = Color.DarkRed;
                    }
                    // The timer stopped at the start is restarted in every path, including when
                    // nothing was selected.
                    if (!comm_error)
                    {
                        mainForm._setTimerState(TimerType.ibar_test, TimerState.start);
                    }
                    else
                    {
                        StartUITask(() => mainForm._form_IbarNotConnected());
                        mainForm._setTimerState(TimerType.ibar_noTest, TimerState.start);
                    }
                    return;
                }, _ctokenSource.Token); 
            }

        /// <summary>
        /// Reads the check states directly, then removes the rows through Invoke because the caller
        /// is a background thread.
        /// </summary>
        private void RefreshDataGridView()
        {
            List<int> rows_ind = new List<int>();
            for (int i = 0; i < dgvDownload.Rows.Count; i++)
            {
                if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dgvDownload.Rows[i].Cells[0]).Value))
                {
                    rows_ind.Add(i);
                }
            }
            // Removes from the highest index down so the indices left to remove stay valid; with
            // rows 1 and 3 checked, removing 1 first would shift row 3 to 2.
            for (int i = rows_ind.Count - 1; i >= 0; i--)
            {
                dgvDownload.Invoke((Action)(() =>
                {
                    dgvDownload.Rows.RemoveAt(rows_ind[i]);
                }));
            }
        }

        /// <summary>
        /// Runs on the UI scheduler after the download. The deviation method chosen follows the
        /// same conductance setting used when converting the tests.
        /// </summary>
        private void UpdateIBARView(global::CommonLayer.IBAR.Result.ResultModel model)
        {
            UpdateListIBARTests(model);
            if (mainForm.testSettings.MeasuresConductance)
            {
                mainForm.results.CalculateConductanceDeviations();
            }
            else
            {
                mainForm.results.CalculateDeviations();
            }
            mainForm.RefreshLineChart();
            pbIBARImport.Visible = false;
        }

        #region Event Handlers
        private void btnImport_Click_1(object sender, EventArgs e)
        {
            ImportIBARTests();
        }
        private void cbSelectAll_CheckedChanged(Object sender, EventArgs e)
        {
            // Writes every row's Selected cell; EndEdit then commits a cell that may still be in
            // edit mode.
            for (int i = 0; i < dgvDownload.RowCount; i++)
                dgvDownload[0, i].Value = cbSelectAll.Checked;
            dgvDownload.EndEdit();
        }
        #endregion

        #region DataGridColumn initialize methods
        private DataGridViewColumn CreateDgvTextColumn(string headerText, string propertyName)
        {
            var colString = new DataGridViewTextBoxColumn()
            {
                HeaderText = headerText,
                HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleCenter } },
                DataPropertyName = propertyName
            };

            return colString;
        }
        private DataGridViewColumn CreateDgvCheckBoxColumn(string headerText, string propertyName)
        {
            var colString = new DataGridViewCheckBoxColumn()
            {
                HeaderText = headerText,
                HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleCenter } },
                DataPropertyName = propertyName
            };

            return colString;
        }




        #endregion

        /// <summary>
        /// Clears the grid before querying, so a failed listing leaves it empty; the import button
        /// is re-enabled in every case.
        /// </summary>
        private void btnDownloadLast_Click(object sender, EventArgs e)
        {
            mainForm._setTimerState(TimerType.ibar_test, TimerState.manual_stop);
            cbSelectAll.Checked = false;
            lblIBARStatus.Text = "";
            bool com_error = false;
            int ibarAddr = 0;
            try
            {
                dgvDownload.DataSource = null;
                dgvDownload.Rows.Clear();
                List<IBARResultType> results = null;
                // Asks up to 30 times while the device returns null; ibarAddr only counts
                // attempts. The spinner's 1 to 50 range maps to indices 0 to 49 here.
                do
                {
                    ibarAddr++;
                    results = mainForm.uredjajIBAR.GetListOfTests(Convert.ToInt32(numUpDownStringNumber.Value - 1));
                }
                while (ibarAddr < 30 && results == null);
                FillIbarViewModel(results);
                dgvDownload.DataSource = _listviewModel;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("Communication"))
                {
                    com_error = true;
                }
            }

            if (com_error)
            {
                StartUITask(() => mainForm._form_IbarNotConnected());
                mainForm._setTimerState(TimerType.ibar_noTest, TimerState.start);
            }
            else
            {
                mainForm._setTimerState(TimerType.ibar_test, TimerState.start);
            }
            btnImport.Enabled = true;
        }

        /// <summary>
        /// Unbinds the list before clearing rows, since bound rows cannot be cleared directly.
        /// </summary>
        public void ResetTestsTable()
        {
            dgvDownload.DataSource = null;
            dgvDownload.Rows.Clear();
        }
    }
}
