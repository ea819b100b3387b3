/*
 * Shows seven read-only grids of critical measurement tables, each in its own group box, and
 * colours their cells by an error code stored beside each value. setCriticalTable routes a
 * DataTable to the grid for its result type. That grid's DataSourceChanged handler then hides two
 * columns, and its CellFormatting handler colours cells through one shared routine. getByComb maps
 * a short code to a tab page of the parent viewer, a group box here and a result type. The parent
 * viewer, stored by setParent or getByComb, supplies the colours, so it must be set before any
 * grid formats a coded cell.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Controls;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    public partial class CriticalValues : UserControl
    {
        #region Private & Internal Fields

        /// <summary>
        /// Parent viewer, read for its tab pages in getByComb and for the colour settings during
        /// cell formatting; it stays null until setParent or getByComb assigns it.
        /// </summary>
        private BATViewer _mainForm = null;

        #endregion Private & Internal Fields

        public CriticalValues()
        {
            // The designer code builds the seven grids and attaches a CellFormatting and a
            // DataSourceChanged handler to each of them.
            InitializeComponent();
        }

        public void setCriticalTable(ResultExport.ResultTypeEnum rtype, DataTable dt)
        {
            // Result types without a grid here, such as AmbientTemperature, CellDensity or
            // UNKNOWN, match no case, so the table is not shown anywhere.
            switch (rtype)
            {
                case ResultExport.ResultTypeEnum.CellVoltage:
                    dgvCriticalTableV.DataSource = dt;
                    break;

                case ResultExport.ResultTypeEnum.CellTemperature:
                    dgvCriticalTableT.DataSource = dt;
                    break;

                case ResultExport.ResultTypeEnum.IntercellConnectionVoltage:
                    dgvCriticalTablemV.DataSource = dt;
                    break;

                case ResultExport.ResultTypeEnum.Resistance:
                    dgvCriticalTableIbarR.DataSource = dt;
                    break;

                case ResultExport.ResultTypeEnum.Voltage:
                    dgvCriticalTableIbarV.DataSource = dt;
                    break;

                case ResultExport.ResultTypeEnum.Temperature:
                    dgvCriticalTableIbarT.DataSource = dt;
                    break;

                case ResultExport.ResultTypeEnum.Conductance:
                    dgvCriticalTableIbarG.DataSource = dt;
                    break;
            }
        }

        /// <summary>
        /// The parent is stored only when none is set yet, so a later call with a different form
        /// keeps the first one. A code that matches no case returns a fresh TabPage, a fresh
        /// GroupBox and UNKNOWN.
        /// </summary>
        public Tuple<TabPage, GroupBox, ResultExport.ResultTypeEnum> getByComb(Form _parent, string comb)
        {
            if (_mainForm == null)
                _mainForm = _parent as BATViewer;
            
            // These defaults stay in the result for codes that set no tab or box. For example,
            // "at" returns both fresh objects, while "atc" and "d" return a fresh GroupBox beside
            // a real tab page.
            TabPage tb = new TabPage();
            GroupBox gb = new GroupBox();
            ResultExport.ResultTypeEnum rtype = ResultExport.ResultTypeEnum.UNKNOWN;

            switch (comb)
            {
                case "v":
                    tb = _mainForm.tbVoltage;

                    gb = this.gbLowestCellVoltage;
                    rtype = ResultExport.ResultTypeEnum.CellVoltage;
                    break;

                case "mv":
                    tb = _mainForm.tbmVoltage;

                    gb = this.gbHighestIntercell;
                    rtype = ResultExport.ResultTypeEnum.IntercellConnectionVoltage;
                    break;

                case "t":
                    tb = _mainForm.tbTemperature;

                    gb = this.gbHighestCellTemperatures;
                    rtype = ResultExport.ResultTypeEnum.CellTemperature;
                    break;

                // Only the result type is set for this code.
                case "at":
                    rtype = ResultExport.ResultTypeEnum.AmbientTemperature;
                    break;

                case "atc":
                    tb = _mainForm.tbACTemperature;

                    rtype = ResultExport.ResultTypeEnum.AmbientTemperatureConn;
                    break;

                case "r":
                    tb = _mainForm.tbIBARResistance;

                    gb = this.gbHighestInternalResistance;
                    rtype = ResultExport.ResultTypeEnum.Resistance;
                    break;

                case "g":
                    tb = _mainForm.tbIBARConductance;
                    gb = this.gbIBARConductance;
                    rtype = ResultExport.ResultTypeEnum.Conductance;
                    break;

                case "vr":
                    tb = _mainForm.tbIBARVoltage;

                    rtype = ResultExport.ResultTypeEnum.Voltage;
                    gb = this.gbLowestIBARCellVoltage;
                    break;

                case "tr":
                    tb = _mainForm.tbIBARTemperature;

                    gb = this.gbLowestIBARCellTemp;
                    rtype = ResultExport.ResultTypeEnum.Temperature;
                    break;

                case "d":
                    tb = _mainForm.tbDensity;

                    rtype = ResultExport.ResultTypeEnum.CellDensity;
                    break;
            }

            return new Tuple<TabPage, GroupBox, ResultExport.ResultTypeEnum>(tb, gb, rtype);
        }

        /// <summary>
        /// Unlike getByComb, this replaces the parent unconditionally; a form that is not a
        /// BATViewer leaves the field null.
        /// </summary>
        public void setParent(Form parent)
        {
            _mainForm = parent as BATViewer;
        }

        //**************************************************
        // dgv Cell Formatting Core

        private void dgv_CellFormatting_core(DataGridViewX dgv, DataGridViewCellFormattingEventArgs e)
        {
            // Only columns 1, 4, 7 and so on are coloured. Each is read with its left neighbour as
            // the value and its right neighbour as the error code, so column 4 uses column 3 and
            // column 5. Header cells, with row or column index -1, are skipped.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex % 3 != 1)
                return;

            // Cell without measured value
            if (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == DBNull.Value)
                return;

            // Once the middle cell is not DBNull, the code cell to its right is read as an Int32.
            int err_value = (Int32)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value;
            int val_value = (Int32)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value;

            // This is the cell's own style, so each cell keeps its colour, and the colour is set
            // again on every formatting pass.
            DataGridViewCellStyle cellStyle = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Style;

            // The nested switches amount to this: code 1 gives the critical colour, code 2 the
            // warning colour, codes 3 and 5 give white, and any other code gives the over-value
            // colour. For example, code 4 and code 0 both get the over-value colour.
            switch (err_value)
            {
                case 3:
                    cellStyle.BackColor = Color.White;
                    break;

                case 1:
                    cellStyle.BackColor = _mainForm.testSettings._interfaceSettings.Critical_color;

                    break;

                default:
                    switch (err_value)
                    {
                        case 2:
                            cellStyle.BackColor = _mainForm.testSettings._interfaceSettings.Warn_color;

                            break;

                        default:
                            switch (err_value) {
                                case 5:
                                    cellStyle.BackColor = Color.White;

                                    break;

                                default:
                                    cellStyle.BackColor = _mainForm.testSettings._interfaceSettings.Overvalue_color;

                                    break;
                            }

                            break;
                    }

                    break;
            }

            // Code 5 greys the text of this cell and of its left value cell with the inactive
            // colour. Every other code sets both to black, which undoes an earlier grey.
            dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = (err_value == 5) ? Settings2.Default.InactiveColor : Color.Black;
            dgv.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Style.ForeColor = (err_value == 5) ? Settings2.Default.InactiveColor : Color.Black;
        }

        //**************************************************

        #region Event handler methods

        private void dgvCriticalTableV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            // Each handler passes its own grid by field rather than using sender, so the shared
            // routine always works on the grid the event belongs to.
            dgv_CellFormatting_core(dgvCriticalTableV, e);
        }

        private void dgvCriticalTablemV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            dgv_CellFormatting_core(dgvCriticalTablemV, e);
        }

        private void dgvCriticalTableT_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            dgv_CellFormatting_core(dgvCriticalTableT, e);
        }

        private void dgvCriticalTableIbarV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            dgv_CellFormatting_core(dgvCriticalTableIbarV, e);
        }

        private void dgvCriticalTableIbarR_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            dgv_CellFormatting_core(dgvCriticalTableIbarR, e);
        }

        private void dgvCriticalTableIbarT_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            dgv_CellFormatting_core(dgvCriticalTableIbarT, e);
        }

        private void dgvCriticalTable_DataSourceChanged_core(DataGridViewX _dgvControl)
        {
            // With more than three columns, columns 2 and 3 are hidden. A table of three columns
            // or fewer keeps every column visible, including its code column.
            if (_dgvControl.Columns.Count > 3) {
                _dgvControl.Columns[3].Visible = false;
                _dgvControl.Columns[2].Visible = false;
            }
        }

        /// <summary>
        /// The DataSourceChanged handlers all forward their own grid to the shared core routine
        /// above.
        /// </summary>
        private void dgvCriticalTableV_DataSourceChanged(object sender, EventArgs e) {
            dgvCriticalTable_DataSourceChanged_core(dgvCriticalTableV);
        }

        private void dgvCriticalTablemV_DataSourceChanged(object sender, EventArgs e) {
            dgvCriticalTable_DataSourceChanged_core(dgvCriticalTablemV);
        }

        private void dgvCriticalTableT_DataSourceChanged(object sender, EventArgs e) {
            dgvCriticalTable_DataSourceChanged_core(dgvCriticalTableT);
        }

        private void dgvCriticalTableIbarR_DataSourceChanged(object sender, EventArgs e) {
            dgvCriticalTable_DataSourceChanged_core(dgvCriticalTableIbarR);
        }

        private void dgvCriticalTableIbarV_DataSourceChanged(object sender, EventArgs e) {
            dgvCriticalTable_DataSourceChanged_core(dgvCriticalTableIbarV);
        }

        private void dgvCriticalTableIbarT_DataSourceChanged(object sender, EventArgs e) {
            dgvCriticalTable_DataSourceChanged_core(dgvCriticalTableIbarT);
        }

        private void dgvCriticalTableIbarG_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            dgv_CellFormatting_core(dgvCriticalTableIbarG, e);
        }

        private void dgvCriticalTableIbarG_DataSourceChanged(object sender, EventArgs e) {
            dgvCriticalTable_DataSourceChanged_core(dgvCriticalTableIbarG);
        }

        #endregion Event handler methods
    }
}
