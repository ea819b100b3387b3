/*
 * Shows the BVS string values as text: updateValues takes the last current and voltage charge
 * records and hands their fields to three Update methods, each of which formats one number into
 * its label. The labels are built in a two-column table by AddRow and start as "-". A label keeps
 * its last text until a new value reaches it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    /// <summary>
    /// Present string values measured by the BVS itself (UI mode): string voltage, string current and capacity.
    /// </summary>
    public class BVSDischargeValues : UserControl
    {
        /// <summary>
        /// Set by setParent, and stays null when the parent is not a BATViewer.
        /// </summary>
        private BATViewer mainForm;

        private TableLayoutPanel tlpValues;
        internal Label lblStringVoltage;
        internal Label lblStringCurrent;
        internal Label lblCapacity;

        public BVSDischargeValues()
        {
            InitializeComponent();
        }

        public void setParent(Form parent)
        {
            mainForm = parent as BATViewer;
        }

        public void UpdateStringVoltage(double voltage)
        {
            // One decimal, rounded: 12.345 shows as "12.3", with the current culture's decimal
            // separator.
            lblStringVoltage.Text = string.Format("{0:0.0}", voltage);
        }

        public void UpdateStringCurrent(double current)
        {
            lblStringCurrent.Text = string.Format("{0:0.0}", current);
        }

        public void UpdateCapacity(double capacity)
        {
            // Four decimals: 1.23456 shows as "1.2346".
            lblCapacity.Text = string.Format("{0:0.0000}", capacity);
        }

        /// <summary>
        /// Shows the last charge (current, capacity) and voltage values; either may be missing.
        /// </summary>
        public void updateValues(CurrentCharge current, VoltageCharge voltage)
        {
            // A null current leaves both the current and capacity labels as they were, and a null
            // voltage leaves the voltage label; all three stay "-" until first set.
            if (current != null)
            {
                UpdateStringCurrent(current.CP_current);
                UpdateCapacity(current.CapacityUIMode);
            }
            if (voltage != null)
                UpdateStringVoltage(voltage.VoltageValue);
        }

        /// <summary>
        /// Puts the caption in column 0 and a bold value label reading "-" in column 1 of the given
        /// row, and returns the value label so the caller can keep it.
        /// </summary>
        private Label AddRow(string caption, string name, int row)
        {
            Label captionLabel = new Label();
            captionLabel.Text = caption;
            captionLabel.Dock = DockStyle.Fill;
            captionLabel.TextAlign = ContentAlignment.MiddleLeft;
            Label value = new Label();
            value.Name = name;
            value.Text = "-";
            value.Dock = DockStyle.Fill;
            value.TextAlign = ContentAlignment.MiddleRight;
            value.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            tlpValues.Controls.Add(captionLabel, 0, row);
            tlpValues.Controls.Add(value, 1, row);
            return value;
        }

        /// <summary>
        /// Three rows, each a third of the height; captions get 55% of the width and values 45%.
        /// </summary>
        private void InitializeComponent()
        {
            tlpValues = new TableLayoutPanel();
            tlpValues.SuspendLayout();
            SuspendLayout();

            tlpValues.Dock = DockStyle.Fill;
            tlpValues.ColumnCount = 2;
            tlpValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            tlpValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            tlpValues.RowCount = 3;
            for (int i = 0; i < 3; i++)
                tlpValues.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / 3));
            tlpValues.Name = "tlpValues";

            lblStringVoltage = AddRow("String voltage (V)", "lblStringVoltage", 0);
            lblStringCurrent = AddRow("String current (A)", "lblStringCurrent", 1);
            lblCapacity = AddRow("Capacity (Ah)", "lblCapacity", 2);

            Controls.Add(tlpValues);
            Name = "BVSDischargeValues";
            Size = new Size(260, 185);
            tlpValues.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
