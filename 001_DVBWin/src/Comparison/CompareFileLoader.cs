/*
 * A WinForms dialog where the user picks result files to compare. Each file chosen in the open
 * dialog goes to the presenter. The presenter is reached through the ICompareLoaderView methods
 * here to add a file, date and time row to the grid, remove a row or show a warning. The compare
 * button is enabled only while the grid holds exactly two rows. Starting the comparison opens a
 * ComparisonViewer with the presenter's results as an MDI child of the parent form, then closes
 * this loader.
 */
namespace ZALRINIA.Aplikacija.Comparison
{
    using ZALRINIA.Aplikacija.Comparison.Presenters;
    using Resources;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class CompareFileLoader : Form, ICompareLoaderView
    {
        #region Private fields

        private ICompareLoaderPresenter _presenter;

        // Parent form, which is opening CompareFileLoader form and it's child.
        private Form _parent;

        private IContainer components;
        private Button btnAddResults;
        private Button btnRemoveResult;
        private Button btnStartComparison;
        private OpenFileDialog openFileDialog;
        private DataGridView dgvResults;

        #endregion

        #region Constructor

        public CompareFileLoader(Form parent)
        {
            InitializeComponent();
            _parent = parent;

            // Created after InitializeComponent so the grid and buttons already exist if the
            // presenter calls back into this view.
            _presenter = new CompareLoaderPresenter(this);

            SetDgvColumnNames();

            openFileDialog.Filter = Resource.FileTypeForDialog;
        }

        private void btnAddResults_Click(object sender, EventArgs e)
        {
            // Only an OK result passes a file name on; cancelling adds nothing.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                _presenter.AddNewResults(openFileDialog.FileName);
        }

        private void btnRemoveResult_Click(object sender, EventArgs e)
        {
            // The grid's row index is what the presenter receives, so its list and the grid rows
            // must stay in the same order for RemoveResultItem to drop the matching row.
            _presenter.RemoveResult(dgvResults.CurrentCell.RowIndex);
        }

        private void dgdResults_SelectionChanged(object sender, EventArgs e)
        {
            btnRemoveResult.Enabled = true;
        }

        private void SetDgvColumnNames()
        {
            // Column order matches the argument order in UpdateResultsList: file, then date, then
            // time.
            dgvResults.ColumnCount = 3;
            dgvResults.Columns[0].Name = Resource.columnNameFile;
            dgvResults.Columns[1].Name = Resource.columnNameDate;
            dgvResults.Columns[2].Name = Resource.columnNameTime;
        }

        public void UpdateResultsList(string filename, string dateTime)
        {
            // The value must contain at least one space: the first two parts fill the date and
            // time columns and any later parts are dropped.
            string[] date_time = dateTime.Split(' ');
            dgvResults.Rows.Add(filename, date_time[0], date_time[1]);
        }

        public void RemoveResultItem(int index)
        {
            // Removing the row raises RowsRemoved, which already recomputes the compare button
            // before the branches below run.
            dgvResults.Rows.Remove(dgvResults.Rows[index]);

            // With no rows left there is nothing to remove, so the remove button is disabled.
            if (dgvResults.Rows.Count == 0)
                btnRemoveResult.Enabled = false;
            else if (dgvResults.Rows.Count == 2)
            {
                btnRemoveResult.Enabled = true;
                btnStartComparison.Enabled = true;
            }
            else
                btnRemoveResult.Enabled = true;
        }

        public void ShowResultsUncompatibilityMessage()
        {
            MessageBox.Show(Resource.notCompatibleResultsMessage,
                Resource.warningTestFormatMessage, MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        public void ShowFailedToCompareMessage()
        {
            MessageBox.Show(Resource.cantLoadMessage,
                Resource.warningTestFormatMessage, MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Handler for Comparison Start button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartComp_Click(object sender, EventArgs e)
        {
            // Show runs before Maximized is set, and Close comes last, after the viewer has been
            // handed to the parent.
            ComparisonViewer comparisonViewer = new ComparisonViewer(_presenter.GetResults());
            comparisonViewer.MdiParent = _parent;
            comparisonViewer.Show();
            comparisonViewer.WindowState = FormWindowState.Maximized;
            Close();
        }

        /// <summary>
        /// Handler that checks if rows were added. If there are two rows in the viewer
        /// compare button is enabled. Otherwise, button is disabled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvResults_RowsAdded(object sender,
            DataGridViewRowsAddedEventArgs e)
        {
            // Requires exactly two rows: adding a third disables the button again.
            if (dgvResults.Rows.Count == 2)
                btnStartComparison.Enabled = true;
            else
                btnStartComparison.Enabled = false;
        }

        /// <summary>
        /// Handler that checks if rows were removed. If there are two (2) rows in the viewer
        /// compare button is enabled. Otherwise, button is disabled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvResults_RowsRemoved(object sender,
            DataGridViewRowsRemovedEventArgs e)
        {
            if (dgvResults.Rows.Count == 2)
                btnStartComparison.Enabled = true;
            else
                btnStartComparison.Enabled = false;
        }

        #endregion

        #region Resource cleaning

        protected override void Dispose(bool disposing)
        {
            // components is only created by the designer when needed, so it may be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Designer

        /// <summary>
        /// AllowUserToAddRows is false below, so Rows.Count holds only real result rows and the
        /// two-row checks stay correct.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CompareFileLoader));
            btnAddResults = new Button();
            btnRemoveResult = new Button();
            btnStartComparison = new Button();
            openFileDialog = new OpenFileDialog();
            dgvResults = new DataGridView();
            ((ISupportInitialize)dgvResults).BeginInit();
            SuspendLayout();
            //
            // btnAddResults
            //
            resources.ApplyResources(btnAddResults, "btnAddResults");
            btnAddResults.Name = "btnAddResults";
            btnAddResults.UseVisualStyleBackColor = true;
            btnAddResults.Click += new EventHandler(btnAddResults_Click);
            //
            // btnRemoveResult
            //
            resources.ApplyResources(btnRemoveResult, "btnRemoveResult");
            btnRemoveResult.Name = "btnRemoveResult";
            btnRemoveResult.UseVisualStyleBackColor = true;
            btnRemoveResult.Click += new EventHandler(btnRemoveResult_Click);
            //
            // btnStartComparison
            //
            resources.ApplyResources(btnStartComparison, "btnStartComparison");
            btnStartComparison.Name = "btnStartComparison";
            btnStartComparison.UseVisualStyleBackColor = true;
            btnStartComparison.Click += new EventHandler(btnStartComp_Click);
            //
            // openFileDialog
            //
            resources.ApplyResources(openFileDialog, "openFileDialog");
            //
            // dgvResults
            //
            resources.ApplyResources(dgvResults, "dgvResults");
            dgvResults.AllowUserToAddRows = false;
            dgvResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvResults.MultiSelect = false;
            dgvResults.Name = "dgvResults";
            dgvResults.ReadOnly = true;
            dgvResults.RowHeadersVisible = false;
            dgvResults.RowTemplate.Height = 24;
            dgvResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResults.RowsAdded += new DataGridViewRowsAddedEventHandler(dgvResults_RowsAdded);
            dgvResults.RowsRemoved += new DataGridViewRowsRemovedEventHandler(dgvResults_RowsRemoved);
            dgvResults.SelectionChanged += new EventHandler(dgdResults_SelectionChanged);
            //
            // CompareFileLoader
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dgvResults);
            Controls.Add(btnStartComparison);
            Controls.Add(btnRemoveResult);
            Controls.Add(btnAddResults);
            Name = "CompareFileLoader";
            ((ISupportInitialize)dgvResults).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
