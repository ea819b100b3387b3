namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Data;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using ZALRINIA.Aplikacija.BATApp.ResultExport;

    partial class TabCellSingleScan
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BATViewer mainForm;
        private TaskScheduler uiSch = TaskScheduler.FromCurrentSynchronizationContext();
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Button btnNextDensity;
        private NationalInstruments.UI.WindowsForms.NumericEdit numCellNoManualD;
        private NationalInstruments.UI.WindowsForms.NumericEdit numDensityManual;
        private System.Windows.Forms.Label lblD2;
        private System.Windows.Forms.TextBox tbMaxD;
        private System.Windows.Forms.TextBox tbMinD;
        private System.Windows.Forms.Label lblMaxCellDensity;
        private System.Windows.Forms.Label lblMinCellDensity;
        private System.Windows.Forms.Label lblD1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.Controls.DataGridViewX dgvDensity;


        private void StartUITask(Action uiAction)
        {
            Task.Factory.StartNew(new Action(() =>
            {
                uiAction.Invoke();
            }), System.Threading.CancellationToken.None, TaskCreationOptions.None, uiSch);
        }
        private void StartUITask<T>(Action<T> uiAction, T parameter)
        {
            Task.Factory.StartNew(new Action(() =>
            {
                uiAction.Invoke(parameter);
            }), System.Threading.CancellationToken.None, TaskCreationOptions.None, uiSch);
        }
        private void StartUITask<T1, T2>(Action<T1, T2> uiAction, T1 parameter1, T2 parameter2)
        {
            Task.Factory.StartNew(new Action(() =>
            {
                uiAction.Invoke(parameter1, parameter2);
            }), System.Threading.CancellationToken.None, TaskCreationOptions.None, uiSch);
        }
        private void ChangeDataGridStyle(int cellNumber)
        {
            if (cellNumber < 220)
            {
                this.dgvDensity.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
                for (int i = 0; i < this.dgvDensity.Columns.Count; i++)
                {
                    this.dgvDensity.Columns[i].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
                }
            }
            else
            {
                this.dgvDensity.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
                for (int i = 0; i < this.dgvDensity.Columns.Count; i++)
                {
                    if (i % 3 == 0)
                    {
                        this.dgvDensity.Columns[i].FillWeight = 70.0f;
                        this.dgvDensity.Columns[i].Width = 70;
                    }
                    else
                    {
                        this.dgvDensity.Columns[i].MinimumWidth = 80;
                        this.dgvDensity.Columns[i].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
                    }
                }
            }
            for (int i = 0; i < this.dgvDensity.Columns.Count; i++)
            {
                if (i % 3 == 2)
                {
                    this.dgvDensity.Columns[i].Visible = false;
                }
            }
            ResizeDGV();
            this.dgvDensity.Update();
            this.dgvDensity.Refresh();
        }
        private void UpdateFont()
        {
            if (dgvDensity.Rows.Count > 0)
            {
                if (dgvDensity.Rows[0].Height < 40 && dgvDensity.Rows[0].Height >= 20)
                {
                    foreach (DataGridViewColumn dgc in dgvDensity.Columns)
                    {
                        dgc.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.5f, System.Drawing.GraphicsUnit.Pixel);
                    }
                }
                else if (dgvDensity.Rows[0].Height < 20)
                {
                    foreach (DataGridViewColumn dgc in dgvDensity.Columns)
                    {
                        dgc.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5f, System.Drawing.GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    foreach (DataGridViewColumn dgc in dgvDensity.Columns)
                    {
                        dgc.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 17.5f, System.Drawing.GraphicsUnit.Pixel);
                    }
                }
            }
        }
        private void ResizeDGV(bool update_font = true)
        {
            if (update_font){
                int height = (int)Math.Floor(this.dgvDensity.Height / (double)(this.dgvDensity.Rows.Count + 1));
                foreach (DataGridViewRow dgr in this.dgvDensity.Rows)
                    dgr.Height = height;
            }
            if (update_font)
                UpdateFont();
        }

        private void resetLabels()
        {
            tbMinD.Text = tbMaxD.Text = "";
        }
        private void refreshLabels(List<double> list)
        {
            String format = "{0:0.000}";
            double min_val = list.Min();
            double max_val = list.Max();

            tbMinD.Text = string.Format(format, min_val);
            tbMaxD.Text = string.Format(format, max_val);
        }

        private void refreshCellValues(ResultTypeEnum type, List<ResultExport.BVR.CellBVR> cells_bvr)
        {
            try
            {
                List<double> list = cells_bvr.Select(o => o.getValue(type)).Where(o => o != Settings2.Default.DefaultCellValue).ToList();
                if (list.Count > 0)
                {
                    this.StartUITask<List<double>>(refreshLabels, list);
                }
                else
                {
                    StartUITask(resetLabels);
                }
            }
            catch
            {
                StartUITask(resetLabels);
            }
        }

        private void EditInsert_density_refresh()
        {
            ResultTypeEnum type = ResultTypeEnum.CellDensity;
            DataTable dt = new DataTable();
            dt = mainForm.results.Tests[0].getValueTable(type, mainForm.testSettings);

            refreshCellValues(type, mainForm.results.Tests[0].Cells);
            dgvDensity.DataSource = dt;
            this.ChangeDataGridStyle(mainForm.results.Tests[0].Cells.Count);
            dt.Dispose();
        }

        public void showResults()
        {
            refreshCellValues(ResultTypeEnum.CellDensity, mainForm.results.Tests[0].Cells);
            dgvDensity.DataSource = mainForm.results.Tests[0].getValueTable(ResultTypeEnum.CellDensity, mainForm.testSettings);
            this.ChangeDataGridStyle(mainForm.results.Tests[0].Cells.Count);
        }
        private void dgvDensity_Resize(object sender, System.EventArgs e)
        {
            try
            {
                if (dgvDensity.DataSource != null)
                {
                    this.StartUITask<bool>(ResizeDGV, true);
                }
            }
            catch { }
        }

        public void setParent(System.Windows.Forms.Form parent)
        {
            mainForm = parent as BATViewer;

            if ((mainForm.results.Tests.Count > 0 ? mainForm.results.Tests[0].Cells.Count : 0) > 1)
            {
                numCellNoManualD.Range = new NationalInstruments.UI.Range(1, mainForm.results.Tests[0].Cells.Count);
            }
        }

        private void btnNextDensity_Click(object sender, System.EventArgs e)
        {
            int cellNo = 0;

            // vrednost vnesene st. celice
            cellNo = Convert.ToInt32(numCellNoManualD.FormattedValue);

            // vrednost vnesene gostote (update spremenljivk)
            double dens = numDensityManual.Value;

            // cas shranjevanja gostote
            DateTime densTime = DateTime.Now;

            // nastavi st. celice
            mainForm.results.Tests[0].Cells[cellNo - 1].Cell_number = cellNo;

            // nastavi gostoto celice
            mainForm.results.Tests[0].Cells[cellNo - 1].Cell_density = dens;

            // nastavi cas gostote celice
            mainForm.results.Tests[0].Cells[cellNo - 1].Time_density = densTime;

            // osvezi pogled
            EditInsert_density_refresh();

            // izracuna naslednjo stevilko celice
            numCellNoManualD.Value = mainForm.results.Tests[0].getNextActiveCell(mainForm.testSettings, cellNo);

            // posodobi polje za vnos gostote
            numDensityManual.Focus();
            numDensityManual.Select(0, numDensityManual.Text.Length);

            // ko so vse celice izmerjene ugasne gumb
            if (cellNo == mainForm.results.Tests[0].Cells.Count)
            {
                btnNextDensity.Enabled = false;
                return;
            }
        }

        private void numDensityManual_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                btnNextDensity.PerformClick();
            }
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabCellSingleScan));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel13 = new System.Windows.Forms.Panel();
            this.dgvDensity = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.panel18 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblMinCellDensity = new System.Windows.Forms.Label();
            this.lblMaxCellDensity = new System.Windows.Forms.Label();
            this.tbMinD = new System.Windows.Forms.TextBox();
            this.tbMaxD = new System.Windows.Forms.TextBox();
            this.btnNextDensity = new System.Windows.Forms.Button();
            this.numCellNoManualD = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numDensityManual = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblD2 = new System.Windows.Forms.Label();
            this.lblD1 = new System.Windows.Forms.Label();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDensity)).BeginInit();
            this.panel18.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCellNoManualD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDensityManual)).BeginInit();
            this.SuspendLayout();
            // 
            // panel13
            // 
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Controls.Add(this.dgvDensity);
            this.panel13.Name = "panel13";
            // 
            // dgvDensity
            // 
            this.dgvDensity.AllowUserToAddRows = false;
            this.dgvDensity.AllowUserToDeleteRows = false;
            this.dgvDensity.AllowUserToResizeColumns = false;
            this.dgvDensity.AllowUserToResizeRows = false;
            this.dgvDensity.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDensity.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDensity.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgvDensity, "dgvDensity");
            this.dgvDensity.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvDensity.Name = "dgvDensity";
            this.dgvDensity.PaintEnhancedSelection = false;
            this.dgvDensity.ReadOnly = true;
            this.dgvDensity.RowHeadersVisible = false;
            this.dgvDensity.RowTemplate.ReadOnly = true;
            this.dgvDensity.ScrollBarAppearance = DevComponents.DotNetBar.eScrollBarAppearance.Default;
            this.dgvDensity.SelectAllSignVisible = false;
            this.dgvDensity.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.tableLayoutPanel1);
            this.panel18.Controls.Add(this.btnNextDensity);
            this.panel18.Controls.Add(this.numCellNoManualD);
            this.panel18.Controls.Add(this.numDensityManual);
            this.panel18.Controls.Add(this.lblD2);
            this.panel18.Controls.Add(this.lblD1);
            resources.ApplyResources(this.panel18, "panel18");
            this.panel18.Name = "panel18";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblMinCellDensity, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMaxCellDensity, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbMinD, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbMaxD, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblMinCellDensity
            // 
            resources.ApplyResources(this.lblMinCellDensity, "lblMinCellDensity");
            this.lblMinCellDensity.Name = "lblMinCellDensity";
            // 
            // lblMaxCellDensity
            // 
            resources.ApplyResources(this.lblMaxCellDensity, "lblMaxCellDensity");
            this.lblMaxCellDensity.Name = "lblMaxCellDensity";
            // 
            // tbMinD
            // 
            resources.ApplyResources(this.tbMinD, "tbMinD");
            this.tbMinD.Name = "tbMinD";
            // 
            // tbMaxD
            // 
            resources.ApplyResources(this.tbMaxD, "tbMaxD");
            this.tbMaxD.Name = "tbMaxD";
            // 
            // btnNextDensity
            // 
            this.btnNextDensity.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnNextDensity, "btnNextDensity");
            this.btnNextDensity.Name = "btnNextDensity";
            this.btnNextDensity.UseVisualStyleBackColor = false;
            this.btnNextDensity.Click += new System.EventHandler(this.btnNextDensity_Click);
            // 
            // numCellNoManualD
            // 
            this.numCellNoManualD.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numCellNoManualD.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)((NationalInstruments.UI.NumericEditInteractionModes.LeftRight | NationalInstruments.UI.NumericEditInteractionModes.TextBox)));
            resources.ApplyResources(this.numCellNoManualD, "numCellNoManualD");
            this.numCellNoManualD.Name = "numCellNoManualD";
            this.numCellNoManualD.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToNearest;
            this.numCellNoManualD.Range = new NationalInstruments.UI.Range(1D, double.PositiveInfinity);
            this.numCellNoManualD.ValidationMode = NationalInstruments.UI.NumericEditValidationMode.MaximumRange;
            this.numCellNoManualD.Value = 1D;
            // 
            // numDensityManual
            // 
            this.numDensityManual.CoercionInterval = 0.1D;
            resources.ApplyResources(this.numDensityManual, "numDensityManual");
            this.numDensityManual.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.numDensityManual.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)((NationalInstruments.UI.NumericEditInteractionModes.LeftRight | NationalInstruments.UI.NumericEditInteractionModes.TextBox)));
            this.numDensityManual.Name = "numDensityManual";
            // 
            // lblD2
            // 
            resources.ApplyResources(this.lblD2, "lblD2");
            this.lblD2.Name = "lblD2";
            // 
            // lblD1
            // 
            resources.ApplyResources(this.lblD1, "lblD1");
            this.lblD1.Name = "lblD1";
            // 
            // TabCellSingleScan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel18);
            this.Controls.Add(this.panel13);
            this.Name = "TabCellSingleScan";
            resources.ApplyResources(this, "$this");
            this.panel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDensity)).EndInit();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCellNoManualD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDensityManual)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
