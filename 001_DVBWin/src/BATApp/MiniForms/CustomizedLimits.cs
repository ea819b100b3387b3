/*
 * Edits per-cell voltage limits in a grid with one row per cell. The constructor reuses the stored
 * list only when its length equals the cell count; otherwise it builds default rows from the
 * values passed in, and Reset rebuilds those defaults. Save parses every row and stores the list,
 * with the custom-limits flag, only if all of them parse.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonLayer.Database.ResultExport;
using ZALRINIA.Aplikacija.BATApp.Resources;

namespace ZALRINIA.Aplikacija.BATApp.MiniForms
{
    /// <summary>
    /// Granice za svaku celiju posebno (min, upozorenje, max, max mV). Pocinje od granica sa forme BATForm
    /// (ili od vec unetih), a sacuvane upisuje u TestSettings.CustomLimits forme BATForm.
    /// </summary>
    public class CustomizedLimits : Form
    {
        private BATForm mainForm;
        private DataGridView dgvLimits;
        private Button btnSave;
        private Button btnReset;
        private Button btnCancel;
        /// <summary>
        /// These defaults are copied into every row by FillDefault, both when the form opens and on
        /// Reset.
        /// </summary>
        private double cellMin, cellWarn, cellMax, cellMaxmV;
        private int numberOfCells;

        public CustomizedLimits(BATForm form, int numberOfCells, double cellMin, double cellWarn, double cellMax, double cellMaxmV)
        {
            this.mainForm = form;
            this.numberOfCells = numberOfCells;
            this.cellMin = cellMin;
            this.cellWarn = cellWarn;
            this.cellMax = cellMax;
            this.cellMaxmV = cellMaxmV;

            InitializeComponent();

            List<CustomLimitsSettings> limits = mainForm.testSettings.CustomLimits;
            // A stored list of a different length, for example 24 rows for a 12-cell test, is
            // replaced by defaults. A null list also falls back to defaults.
            if (limits != null && limits.Count == numberOfCells)
                FillGrid(limits);
            else
                FillDefault();
        }

        private void FillDefault()
        {
            List<CustomLimitsSettings> limits = new List<CustomLimitsSettings>();
            // Cell numbers run from 1 to numberOfCells, so a count of zero or less gives an empty
            // grid.
            for (int i = 1; i <= numberOfCells; i++)
            {
                limits.Add(new CustomLimitsSettings { CellNo = i, CellMinV = cellMin, CellWarnV = cellWarn, CellMaxV = cellMax, CellMaxmV = cellMaxmV });
            }
            FillGrid(limits);
        }

        private void FillGrid(List<CustomLimitsSettings> limits)
        {
            // The grid is cleared first so that Reset replaces the rows instead of adding to them.
            dgvLimits.Rows.Clear();
            foreach (CustomLimitsSettings l in limits)
            {
                dgvLimits.Rows.Add(l.CellNo, l.CellMinV, l.CellWarnV, l.CellMaxV, l.CellMaxmV);
            }
        }

        /// <summary>
        /// Granice iz tabele; vraca null ako neka vrednost nije broj.
        /// </summary>
        public List<CustomLimitsSettings> GetLimits()
        {
            List<CustomLimitsSettings> limits = new List<CustomLimitsSettings>();
            foreach (DataGridViewRow row in dgvLimits.Rows)
            {
                double min, warn, max, maxmV;
                // An empty cell becomes an empty string, which fails to parse. TryParse reads the
                // decimal separator of the current culture.
                if (!double.TryParse(Convert.ToString(row.Cells[1].Value), out min) ||
                    !double.TryParse(Convert.ToString(row.Cells[2].Value), out warn) ||
                    !double.TryParse(Convert.ToString(row.Cells[3].Value), out max) ||
                    !double.TryParse(Convert.ToString(row.Cells[4].Value), out maxmV))
                    return null;
                // The cell number comes from the read-only first column, so it is always the
                // number FillGrid wrote.
                limits.Add(new CustomLimitsSettings { CellNo = Convert.ToInt32(row.Cells[0].Value), CellMinV = min, CellWarnV = warn, CellMaxV = max, CellMaxmV = maxmV });
            }
            return limits;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            List<CustomLimitsSettings> limits = GetLimits();
            // A value that is not a number keeps the dialog open, saves nothing and shows no
            // message.
            if (limits == null)
                return;
            mainForm.testSettings.CustomLimits = limits;
            mainForm.testSettings.FlagCustomLimits = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            FillDefault();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.dgvLimits = new DataGridView();
            this.btnSave = new Button();
            this.btnReset = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLimits)).BeginInit();
            this.SuspendLayout();

            this.dgvLimits.AllowUserToAddRows = false;
            this.dgvLimits.AllowUserToDeleteRows = false;
            this.dgvLimits.RowHeadersVisible = false;
            this.dgvLimits.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLimits.Location = new Point(8, 8);
            this.dgvLimits.Size = new Size(464, 300);
            this.dgvLimits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvLimits.Name = "dgvLimits";
            this.dgvLimits.Columns.Add("CellNo", "Cell");
            this.dgvLimits.Columns.Add("CellMinV", "Min [V]");
            this.dgvLimits.Columns.Add("CellWarnV", "Warning [V]");
            this.dgvLimits.Columns.Add("CellMaxV", "Max [V]");
            this.dgvLimits.Columns.Add("CellMaxmV", "Max [mV]");
            this.dgvLimits.Columns[0].ReadOnly = true;

            this.btnReset.Location = new Point(8, 318);
            this.btnReset.Size = new Size(110, 26);
            this.btnReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnReset.Name = "btnReset";
            this.btnReset.Text = StringResources.ResetCustomLimits;
            this.btnReset.Click += new EventHandler(this.btnReset_Click);

            this.btnSave.Location = new Point(282, 318);
            this.btnSave.Size = new Size(90, 26);
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            this.btnCancel.Location = new Point(382, 318);
            this.btnCancel.Size = new Size(90, 26);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.ClientSize = new Size(480, 352);
            this.Controls.Add(this.dgvLimits);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "CustomizedLimits";
            this.Text = "Custom limits";
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dgvLimits)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
