/*
 * Shows the last BLU sample as formatted text in a seven-row table of caption and value labels
 * built by AddRow. setBLUViewer ties the control to the viewer and fills it from the viewer's last
 * sample, and updateValues refreshes it on later samples. The clamp current row starts hidden, and
 * SetVisibleCP shows or hides its value and caption together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.ResultExport;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    /// <summary>
    /// The viewer's panel of present discharge values: voltage, current, power, resistance, capacity and
    /// discharge time of the last BLU sample; the clamp (CP) current when the test runs in CP mode.
    /// </summary>
    public class DischargeValues : UserControl
    {
        private BATViewer mainForm;

        private TableLayoutPanel tlpValues;
        internal Label lblVoltage;
        internal Label lblCurrent;
        internal Label lblPower;
        internal Label lblResistance;
        internal Label lblCapacity;
        internal Label lblTime;
        internal Label lblClampCurrent;
        private Label lblClampCurrentCaption;

        public DischargeValues()
        {
            InitializeComponent();
            // The clamp row stays hidden until a caller turns it on for a CP-mode test.
            SetVisibleCP(false);
        }

        /// <summary>
        /// Takes the viewer and shows its last sample, if it has one.
        /// </summary>
        public void setBLUViewer(BATViewer viewer)
        {
            mainForm = viewer;
            // With no samples yet the labels keep "-". The viewer's results must already exist, or
            // this line throws.
            if (mainForm.results.Blu_samples.Count > 0)
                updateValues(mainForm.results.LastSample);
        }

        public void SetVisibleCP(bool visible)
        {
            lblClampCurrent.Visible = visible;
            lblClampCurrentCaption.Visible = visible;
        }

        /// <summary>
        /// Shows the battery voltage while no test runs.
        /// </summary>
        public void showVoltage(string voltage)
        {
            // Writes the text exactly as given, with none of the formatting updateValues applies.
            lblVoltage.Text = voltage;
        }

        public void updateValues(SampleBLU sample)
        {
            // Voltage, power, resistance and capacity show three decimals, so 12.3456 becomes
            // "12.346"; current and clamp current show one.
            lblVoltage.Text = string.Format("{0:0.000}", sample.Voltage);
            lblCurrent.Text = string.Format("{0:0.0}", sample.Current);
            lblPower.Text = string.Format("{0:0.000}", sample.Power);
            lblResistance.Text = string.Format("{0:0.000}", sample.Resistance);
            lblCapacity.Text = string.Format("{0:0.000}", sample.Capacity);
            lblTime.Text = sample.Sample_time.ToString("HH:mm:ss");
            // The clamp value is written even while its row is hidden, so showing the row later
            // shows the last sample's value.
            lblClampCurrent.Text = string.Format("{0:0.0}", sample.ClampCurrent);
        }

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
            // The caption reference is kept only for the clamp row, so that SetVisibleCP can hide
            // its caption together with its value.
            if (name == "lblClampCurrent")
                lblClampCurrentCaption = captionLabel;
            return value;
        }

        /// <summary>
        /// Seven rows share the height equally, each taking 100/7, or about 14.3%, and the columns
        /// split 55% to 45%.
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
            tlpValues.RowCount = 7;
            for (int i = 0; i < 7; i++)
                tlpValues.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / 7));
            tlpValues.Name = "tlpValues";

            lblVoltage = AddRow("Voltage (V)", "lblVoltage", 0);
            lblCurrent = AddRow("Current (A)", "lblCurrent", 1);
            lblPower = AddRow("Power (kW)", "lblPower", 2);
            lblResistance = AddRow("Resistance (Ohm)", "lblResistance", 3);
            lblCapacity = AddRow("Capacity (Ah)", "lblCapacity", 4);
            lblTime = AddRow("Discharge time", "lblTime", 5);
            lblClampCurrent = AddRow("Clamp current (A)", "lblClampCurrent", 6);

            Controls.Add(tlpValues);
            Name = "DischargeValues";
            Size = new Size(260, 185);
            tlpValues.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
