using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.Comparison.Controls
{
    /// <summary>
    /// Legend of the comparison's cursors: one row per cursor with the values of the point it stands on,
    /// its first cell painted in the cursor's colour.
    /// </summary>
    public class CursorDataItem : UserControl
    {
        private DataGridView dgvCursorData;

        public CursorDataItem()
        {
            dgvCursorData = new DataGridView();
            dgvCursorData.Dock = DockStyle.Fill;
            dgvCursorData.AllowUserToAddRows = false;
            dgvCursorData.AllowUserToDeleteRows = false;
            dgvCursorData.ReadOnly = true;
            dgvCursorData.RowHeadersVisible = false;
            dgvCursorData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvCursorData.BackgroundColor = SystemColors.Window;
            Controls.Add(dgvCursorData);
        }

        /// <summary>
        /// Sets the columns (name and unit of each value) and the number of cursors shown.
        /// </summary>
        public void SetCursorData(string[] names, string[] units, int cursors)
        {
            // Rows are cleared first, so a second call starts from an empty table.
            dgvCursorData.Rows.Clear();
            dgvCursorData.ColumnCount = names.Length;
            for (int i = 0; i < names.Length; i++)
            {
                // Trim drops the trailing space when the unit is empty.
                dgvCursorData.Columns[i].HeaderText = (names[i] + " " + units[i]).Trim();
                dgvCursorData.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // One row per cursor. UpdateCursorValues and UpdateCursorLegend index these rows.
            for (int i = 0; i < cursors; i++)
                dgvCursorData.Rows.Add();
        }

        /// <summary>
        /// Shows the result's name and the values at the cursor in the cursor's row.
        /// </summary>
        public void UpdateCursorValues(int cursor, string resultName, double[] values)
        {
            // cursor must be below the row count set by SetCursorData.
            DataGridViewRow row = dgvCursorData.Rows[cursor];
            row.Cells[0].Value = resultName;
            // Column 0 holds the result name, so values shift one column right. Values beyond the
            // last column are dropped: with 6 columns, only 5 values are written.
            for (int i = 0; i < values.Length && i + 1 < row.Cells.Count; i++)
                row.Cells[i + 1].Value = Math.Round(values[i], 3);
        }

        public void UpdateCursorLegend(Color cursor1, Color cursor2)
        {
            Color[] colors = new Color[] { cursor1, cursor2 };
            for (int i = 0; i < dgvCursorData.Rows.Count && i < colors.Length; i++)
            {
                dgvCursorData.Rows[i].Cells[0].Style.BackColor = colors[i];
                // The text is white on dark cursor colours and black on light ones. Yellow's
                // brightness is exactly 0.5, so it gets black.
                dgvCursorData.Rows[i].Cells[0].Style.ForeColor = colors[i].GetBrightness() < 0.5 ? Color.White : Color.Black;
            }
        }
    }
}
