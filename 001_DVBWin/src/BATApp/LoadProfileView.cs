/*
 * Builds a load profile as a list of timed segments, each with a start time, an end time and two
 * values, and stores them in the ProfileValues object the caller passes in. The constructor
 * restores the saved mode (current, power or resistance), sets the input limits and unit labels,
 * and then calls refreshNextProfileValues. The add, clear, clear-all and mode-change handlers all
 * call that method again, and it prefills the next segment's times, rescales and redraws the
 * graph, and rebinds the table. On OK, the last segment's end time goes to the container form.
 * GetSettings then reads the mode, that end time, an alarm time at 90% of it, and the bound table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using DevComponents.DotNetBar;
using NationalInstruments.UI.WindowsForms;
using ZALRINIA.Aplikacija.BATApp.ResultExport.ProfileValues;
using ZALRINIA.Aplikacija.BATApp.Resources;

namespace ZALRINIA.Aplikacija.BATApp
{
    public class LoadProfileView : Form
    {
        /// <summary>
        /// Discharge_type sets the graph headroom, and the limits stored here bound the value
        /// inputs when BLU_detected is set.
        /// </summary>
        private ResultExport.TestSettings testSettings;
        /// <summary>
        /// Holds the segments. Every add and remove goes through this object, and the graph, table
        /// and labels are rebuilt from it.
        /// </summary>
        private ResultExport.ProfileValues.ProfileValues profile_values;
        private BATForm mainForm;
        /// <summary>
        /// End time of the last entered segment. btnOk_Click overwrites it from the stored last
        /// sample before using it.
        /// </summary>
        private TimeSpan lastEndTime;

        private IContainer components;
        private GroupBox gbProfile;
        private Panel panel12;
        private ExpandablePanel expandablePanel1;
        private DataGridView dataGridTabela;
        private ScatterGraph scatterGraph1;
        private ScatterPlot scatterProfile;
        private XAxis xAxis1;
        private YAxis yAxis1;
        private Label label32;
        private Label label35;
        private RadioButton rbResistanceMode;
        private RadioButton rbPowerMode;
        private RadioButton rbCurrentMode;
        private Button btnClearAll;
        private Button btnClear;
        private Label label23;
        private Button btnAdd;
        private Label lblt1;
        private Label label22;
        private Label lblJedinica2;
        private Label lblt2;
        private Label lblTestX2;
        private Label label48;
        private Label lblTestX1;
        private Label label47;
        private Label lblJedinica1;
        private Button btnOk;
        private Button btnCancel;
        private ErrorProvider errorProviderProfile;
        private NumericEdit numH_end;
        private NumericEdit numH_start;
        private NumericEdit numM_end;
        private NumericEdit numM_start;
        private NumericEdit numS_end;
        private NumericEdit numS_start;
        private NumericEdit numValue2;
        private NumericEdit numValue1;


        /// <summary>
        /// Order matters: LoadSettings must check a mode button before the range and label setup,
        /// because both branch on which button is checked. The form is not yet visible here, so the
        /// CheckedChanged handlers that LoadSettings triggers return early and remove no sample.
        /// </summary>
        public LoadProfileView(Form container, ref ResultExport.TestSettings settings, ref ResultExport.ProfileValues.ProfileValues profileValues)
        {
            InitializeComponent();

            this.mainForm = container as BATForm;

            this.testSettings = settings;
            this.profile_values = profileValues;

            LoadSettings();

            _set_MinMaxValuesProfile();

            _form_setProfileLabels();

            refreshNextProfileValues();
        }

        private void LoadSettings()
        {
            this.rbCurrentMode.Checked = Settings1.Default.CurrentProfile;
            this.rbPowerMode.Checked = Settings1.Default.PowerProfile;
            this.rbResistanceMode.Checked = Settings1.Default.ResistanceProfile;

            // With no saved mode flag set, current mode is the fallback, so every later branch
            // finds one button checked.
            if (this.rbCurrentMode.Checked == false &&
                this.rbPowerMode.Checked == false &&
                this.rbResistanceMode.Checked == false)
            {
                this.rbCurrentMode.Checked = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reports the profile length to the container as separate hours, minutes and seconds. An
        /// empty profile reports zero.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.lastEndTime = this.profile_values.getLastSample()?.End_time ?? TimeSpan.Zero;

            this.mainForm.UpdateLoadProfileDischargeTime(this.lastEndTime.Hours, this.lastEndTime.Minutes, this.lastEndTime.Seconds);

            this.Close();
        }

        /// <summary>
        /// Sets the unit text, the graph captions and the value precision for the checked mode.
        /// Current uses one decimal in 0.1 steps; power and resistance use two decimals in 0.01
        /// steps.
        /// </summary>
        private void _form_setProfileLabels()
        {
            string scale = "";
            string captionForScale = "";
            if (this.rbCurrentMode.Checked)
            {
                scale = "A";
                captionForScale = StringResources.CurrentA;
            }
            else if (this.rbPowerMode.Checked)
            {
                scale = "kW";
                captionForScale = StringResources.PowerkW;
            }
            else if (this.rbResistanceMode.Checked)
            {
                scale = "Ω";
                captionForScale = StringResources.ResistanceOhm;
            }

            this.lblJedinica1.Text = scale;
            this.lblJedinica2.Text = scale;

            this.scatterProfile.YAxis.Caption = captionForScale;
            this.scatterProfile.XAxis.Caption = StringResources.TimeS;

            if (this.rbCurrentMode.Checked)
            {
                this.numValue1.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(1);
                this.numValue1.CoercionInterval = 0.1;

                this.numValue2.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(1);
                this.numValue2.CoercionInterval = 0.1;
            }

            if (this.rbPowerMode.Checked || this.rbResistanceMode.Checked)
            {
                this.numValue1.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(2);
                this.numValue1.CoercionInterval = 0.01;

                this.numValue2.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(2);
                this.numValue2.CoercionInterval = 0.01;
            }
        }

        /// <summary>
        /// Prefills the first segment as 0:00:00 to 0:00:05 when the profile has no samples.
        /// </summary>
        private void setDefaultProfileValues()
        {
            this.numH_start.Value = (double)0;
            this.numH_end.Value = (double)0;

            this.numM_start.Value = (double)0;
            this.numM_end.Value = (double)0;

            this.numS_start.Value = (double)0;
            this.numS_end.Value = (double)5;
            this.refreshProfileLabels();
        }

        /// <summary>
        /// Shared refresh run after every change to the profile: it prefills the next segment,
        /// redraws the plot with a fixed y range, and rebinds the table.
        /// </summary>
        private void refreshNextProfileValues()
        {
            ProfileSample lastSample = this.profile_values.getLastSample();

            if (lastSample != null)
            {
                // The next segment starts where the last one ended and defaults to 5 seconds long.
                // For example, a last end of 0:01:58 gives a start of 0:01:58 and an end of
                // 0:02:03.
                TimeSpan new_timeEnd = lastSample.End_time.Add(new TimeSpan(0, 0, 5));

                this.numH_start.Value = (double)(lastSample.End_time.Hours);
                this.numM_start.Value = (double)lastSample.End_time.Minutes;
                this.numS_start.Value = (double)lastSample.End_time.Seconds;

                this.numH_end.Value = (double)new_timeEnd.Hours;
                this.numM_end.Value = (double)new_timeEnd.Minutes;
                this.numS_end.Value = (double)new_timeEnd.Seconds;

                this.refreshProfileLabels();
            }
            else
            {
                this.setDefaultProfileValues();
            }

            List<double> x_list, y_list;
            this.profile_values.getListForGraph(out x_list, out y_list);
            
            this.scatterProfile.YAxis.Mode = AxisMode.Fixed;

            // The y maximum is the largest plotted value plus headroom for the discharge type: +5
            // for type 1, +0.1 for type 2, +1 for type 3. For example, a type 1 peak of 40 gives a
            // range of 0 to 45. An empty type 2 profile uses a base of 0.1, so its range is 0 to
            // 0.2. Other types add nothing.
            double max_y = 0;
            if (y_list.Count == 0)
            {
                switch (this.testSettings.Discharge_type)
                {
                    case 1: max_y = 1; break;
                    case 2: max_y = 0.1; break;
                    case 3: max_y = 1; break;
                }
            }
            else
            {
                max_y = y_list.Max();
            }

            switch (this.testSettings.Discharge_type)
            {
                case 1:max_y = max_y + 5;break;
                case 2:max_y = max_y + 0.1;break;
                case 3: max_y = max_y + 1; break;
            }
            this.scatterProfile.YAxis.Range = new Range(0, max_y);

            // Clearing first keeps points from earlier refreshes from piling up, since the whole
            // list is appended each time.
            this.scatterProfile.ClearData();
            {
                this.scatterProfile.PlotXYAppend(x_list.ToArray(), y_list.ToArray());
            }

            // GetSettings reads this bound table back, so it always mirrors the current samples.
            this.dataGridTabela.DataSource = this.profile_values.getProfileTable(testSettings);
        }

        /// <summary>
        /// The label texts come from profile_values, which works them out from the test settings.
        /// </summary>
        private void refreshProfileLabels()
        {
            string lblt1_text, lblt2_text, lblTx1_text, lblTx2_text;
            this.profile_values.getNewSampleLabels(this.testSettings, out lblt1_text, out lblt2_text, out lblTx1_text, out lblTx2_text);

            this.lblt1.Text = lblt1_text;
            this.lblt2.Text = lblt2_text;
            this.lblTestX1.Text = lblTx1_text;
            this.lblTestX2.Text = lblTx2_text;
        }

        /// <summary>
        /// Time fields are cast to int, so any fraction is dropped. AddNewSample returns an empty
        /// string when it accepts the sample; otherwise the message is shown next to the
        /// end-seconds field. The refresh runs in both cases, so the fields are prefilled from the
        /// last stored sample, and focus moves to end hours for the next entry.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            TimeSpan timeStart = new TimeSpan((int)this.numH_start.Value, (int)this.numM_start.Value, (int)this.numS_start.Value);
            TimeSpan timeEnd = new TimeSpan((int)this.numH_end.Value, (int)this.numM_end.Value, (int)this.numS_end.Value);
            // A rejected entry still sets this, but btnOk_Click recomputes it from the stored
            // samples.
            this.lastEndTime = timeEnd;

            ProfileSample sample = new ProfileSample(timeStart, timeEnd, 
                this.numValue1.Value,
                this.numValue2.Value);
            string error = this.profile_values.AddNewSample(sample);

            this.errorProviderProfile.Clear();
            if (error != "")
            {
                this.errorProviderProfile.SetError(this.numS_end, error);
            }

            this.refreshNextProfileValues();
            this.numH_end.Focus();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Removes only the most recent segment, then rebuilds the fields, graph and table.
            this.profile_values.RemoveLastSample();
            this.refreshNextProfileValues();
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            this.profile_values.RemoveProfileSamples();
            this.refreshNextProfileValues();
        }

        /// <summary>
        /// An empty profile falls back to an all-zero sample, so every time field in the result is
        /// zero.
        /// </summary>
        public ProfileSettings GetSettings()
        {
            ProfileSample sample = this.profile_values.getLastSample() ?? new ProfileSample(TimeSpan.Zero, TimeSpan.Zero, 0, 0);
            // The alarm time is 90% of the profile length, truncated to whole seconds. For
            // example, 600 s gives 540 s (0:09:00), and 125 s gives 112.5, cut to 112 s (0:01:52).
            TimeSpan alarmTime = new TimeSpan(0, 0, (int)((double)sample.End_time.TotalSeconds * 0.9));
            
            ProfileSettings retVal = new ProfileSettings();
            retVal.CurrentMode = this.rbCurrentMode.Checked;
            retVal.PowerMode = this.rbPowerMode.Checked;
            retVal.ResistanceMode = this.rbResistanceMode.Checked;
            retVal.End_time_Hours = sample.End_time.Hours;
            retVal.End_time_Minutes = sample.End_time.Minutes;
            retVal.End_time_Seconds = sample.End_time.Seconds;
            retVal.New_alarm_time_Hours = alarmTime.Hours;
            retVal.New_alarm_time_Minutes = alarmTime.Minutes;
            retVal.New_alarm_time_Seconds = alarmTime.Seconds;
            // The table is the one bound in refreshNextProfileValues, so it reflects the samples
            // at the time of this call.
            retVal.DataTable = (DataTable)dataGridTabela.DataSource;

            return retVal;
        }

        /// <summary>
        /// The title names the view the panel will switch to when clicked, based on its expanded
        /// state.
        /// </summary>
        private void expandablePanel1_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (this.expandablePanel1.Expanded)
            {
                this.expandablePanel1.TitleText = StringResources_BATForm.GraphView;
            }
            else
            {
                this.expandablePanel1.TitleText = StringResources_BATForm.TableView;
            }
        }

        /// <summary>
        /// A mode switch fires this for the button being unchecked as well. The Checked test lets
        /// only the newly checked button act, and the Visible test skips the firing during
        /// construction. On a real switch, the last segment is dropped before the limits and labels
        /// are reset for the new mode.
        /// </summary>
        private void rbCurrentMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.Visible || !this.rbCurrentMode.Checked)
            {
                return;
            }
            profile_values.RemoveLastSample();
            refreshNextProfileValues();
            _set_MinMaxValuesProfile();
            _form_setProfileLabels();
        }

        /// <summary>
        /// Same sequence as the current-mode handler, applied when power mode becomes checked.
        /// </summary>
        private void rbPowerMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.Visible || !this.rbPowerMode.Checked)
            {
                return;
            }
            profile_values.RemoveLastSample();
            refreshNextProfileValues();
            _set_MinMaxValuesProfile();
            _form_setProfileLabels();
        }

        /// <summary>
        /// Same sequence as the current-mode handler, applied when resistance mode becomes checked.
        /// </summary>
        private void rbResistanceMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.Visible || !this.rbResistanceMode.Checked)
            {
                return;
            }
            profile_values.RemoveLastSample();
            refreshNextProfileValues();
            _set_MinMaxValuesProfile();
            _form_setProfileLabels();
        }

        /// <summary>
        /// Applies mode limits only when BLU_detected is set. Otherwise the value inputs keep the
        /// designer range of 0.01 to infinity.
        /// </summary>
        private void _set_MinMaxValuesProfile()
        {
            if (this.testSettings.BLU_detected)
            {
                if (this.rbCurrentMode.Checked)
                {
                    this.numValue1.Range = new Range(0, this.testSettings.Max_current);
                    this.numValue2.Range = new Range(0, this.testSettings.Max_current);
                }
                else if (this.rbPowerMode.Checked)
                {
                    this.numValue1.Range = new Range(this.testSettings.Min_power, this.testSettings.Max_power);
                    this.numValue2.Range = new Range(this.testSettings.Min_power, this.testSettings.Max_power);

                    // Power mode scales the stored test value limits by Min_voltage in place. For
                    // example, Max_test_value 100 with Min_voltage 2 becomes 200.
                    this.testSettings.Max_test_value = this.testSettings.Max_test_value * this.testSettings.Min_voltage;
                    this.testSettings.Min_test_value = this.testSettings.Min_test_value * this.testSettings.Min_voltage;
                }
                else if (this.rbResistanceMode.Checked)
                {
                    this.numValue1.Range = new Range(this.testSettings.Min_resistance, this.testSettings.Max_resistance);
                    this.numValue2.Range = new Range(this.testSettings.Min_resistance, this.testSettings.Max_resistance);

                    // Resistance mode replaces each limit with Voltage_range divided by it. For
                    // example, a Voltage_range of 12 with Max_test_value 4 becomes 3.
                    this.testSettings.Max_test_value = this.testSettings.Voltage_range / this.testSettings.Max_test_value;
                    this.testSettings.Min_test_value = this.testSettings.Voltage_range / this.testSettings.Min_test_value;
                }
            }
        }

        /// <summary>
        /// components owns the error provider created in InitializeComponent, so disposing it
        /// releases that provider too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout comes from the form's resource file. The numeric edits start with a range of 0.01
        /// to infinity and clamp out-of-range entries; the time fields show no decimals. The
        /// constructor later replaces the value ranges and formats for the chosen mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoadProfileView));
            this.gbProfile = new GroupBox();
            this.numH_end = new NumericEdit();
            this.numH_start = new NumericEdit();
            this.numM_end = new NumericEdit();
            this.numM_start = new NumericEdit();
            this.numS_end = new NumericEdit();
            this.numS_start = new NumericEdit();
            this.numValue2 = new NumericEdit();
            this.numValue1 = new NumericEdit();
            this.panel12 = new Panel();
            this.expandablePanel1 = new ExpandablePanel();
            this.dataGridTabela = new DataGridView();
            this.scatterGraph1 = new ScatterGraph();
            this.scatterProfile = new ScatterPlot();
            this.xAxis1 = new XAxis();
            this.yAxis1 = new YAxis();
            this.label32 = new Label();
            this.label35 = new Label();
            this.rbResistanceMode = new RadioButton();
            this.rbPowerMode = new RadioButton();
            this.rbCurrentMode = new RadioButton();
            this.btnClearAll = new Button();
            this.btnClear = new Button();
            this.label23 = new Label();
            this.btnAdd = new Button();
            this.lblt1 = new Label();
            this.label22 = new Label();
            this.lblJedinica2 = new Label();
            this.lblt2 = new Label();
            this.lblTestX2 = new Label();
            this.label48 = new Label();
            this.lblTestX1 = new Label();
            this.label47 = new Label();
            this.lblJedinica1 = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.errorProviderProfile = new ErrorProvider(this.components);
            this.gbProfile.SuspendLayout();
            ((ISupportInitialize)(this.numH_end)).BeginInit();
            ((ISupportInitialize)(this.numH_start)).BeginInit();
            ((ISupportInitialize)(this.numM_end)).BeginInit();
            ((ISupportInitialize)(this.numM_start)).BeginInit();
            ((ISupportInitialize)(this.numS_end)).BeginInit();
            ((ISupportInitialize)(this.numS_start)).BeginInit();
            ((ISupportInitialize)(this.numValue2)).BeginInit();
            ((ISupportInitialize)(this.numValue1)).BeginInit();
            this.panel12.SuspendLayout();
            this.expandablePanel1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridTabela)).BeginInit();
            ((ISupportInitialize)(this.scatterGraph1)).BeginInit();
            ((ISupportInitialize)(this.errorProviderProfile)).BeginInit();
            this.SuspendLayout();
            // 
            // gbProfile
            // 
            this.gbProfile.Controls.Add(this.numH_end);
            this.gbProfile.Controls.Add(this.numH_start);
            this.gbProfile.Controls.Add(this.numM_end);
            this.gbProfile.Controls.Add(this.numM_start);
            this.gbProfile.Controls.Add(this.numS_end);
            this.gbProfile.Controls.Add(this.numS_start);
            this.gbProfile.Controls.Add(this.numValue2);
            this.gbProfile.Controls.Add(this.numValue1);
            this.gbProfile.Controls.Add(this.panel12);
            this.gbProfile.Controls.Add(this.label32);
            this.gbProfile.Controls.Add(this.label35);
            this.gbProfile.Controls.Add(this.rbResistanceMode);
            this.gbProfile.Controls.Add(this.rbPowerMode);
            this.gbProfile.Controls.Add(this.rbCurrentMode);
            this.gbProfile.Controls.Add(this.btnClearAll);
            this.gbProfile.Controls.Add(this.btnClear);
            this.gbProfile.Controls.Add(this.label23);
            this.gbProfile.Controls.Add(this.btnAdd);
            this.gbProfile.Controls.Add(this.lblt1);
            this.gbProfile.Controls.Add(this.label22);
            this.gbProfile.Controls.Add(this.lblJedinica2);
            this.gbProfile.Controls.Add(this.lblt2);
            this.gbProfile.Controls.Add(this.lblTestX2);
            this.gbProfile.Controls.Add(this.label48);
            this.gbProfile.Controls.Add(this.lblTestX1);
            this.gbProfile.Controls.Add(this.label47);
            this.gbProfile.Controls.Add(this.lblJedinica1);
            resources.ApplyResources(this.gbProfile, "gbProfile");
            this.gbProfile.Name = "gbProfile";
            this.gbProfile.TabStop = false;
            // 
            // numH_end
            // 
            resources.ApplyResources(this.numH_end, "numH_end");
            this.numH_end.CoercionInterval = 0.01;
            this.numH_end.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numH_end.InteractionMode = NumericEditInteractionModes.Buttons | NumericEditInteractionModes.Text;
            this.numH_end.Name = "numH_end";
            this.numH_end.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
            this.numH_end.Range = new Range(0.01, double.PositiveInfinity);
            this.numH_end.Value = 1;
            // 
            // numH_start
            // 
            resources.ApplyResources(this.numH_start, "numH_start");
            this.numH_start.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numH_start.InteractionMode = NumericEditInteractionModes.Buttons | NumericEditInteractionModes.Text;
            this.numH_start.Name = "numH_start";
            this.numH_start.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
            this.numH_start.Range = new Range(0.01, double.PositiveInfinity);
            this.numH_start.Value = 1;
            // 
            // numM_end
            // 
            resources.ApplyResources(this.numM_end, "numM_end");
            this.numM_end.CoercionInterval = 0.01;
            this.numM_end.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numM_end.InteractionMode = NumericEditInteractionModes.Buttons | NumericEditInteractionModes.Text;
            this.numM_end.Name = "numM_end";
            this.numM_end.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
            this.numM_end.Range = new Range(0.01, double.PositiveInfinity);
            this.numM_end.Value = 1;
            // 
            // numM_start
            // 
            resources.ApplyResources(this.numM_start, "numM_start");
            this.numM_start.CoercionInterval = 0.01;
            this.numM_start.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numM_start.InteractionMode = NumericEditInteractionModes.Buttons | NumericEditInteractionModes.Text;
            this.numM_start.Name = "numM_start";
            this.numM_start.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
            this.numM_start.Range = new Range(0.01, double.PositiveInfinity);
            this.numM_start.Value = 1;
            // 
            // numS_end
            // 
            resources.ApplyResources(this.numS_end, "numS_end");
            this.numS_end.CoercionInterval = 0.01;
            this.numS_end.CoercionMode = NumericCoercionMode.ToInterval;
            this.numS_end.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numS_end.InteractionMode = NumericEditInteractionModes.Buttons | NumericEditInteractionModes.Text;
            this.numS_end.Name = "numS_end";
            this.numS_end.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
            this.numS_end.Range = new Range(0.01, double.PositiveInfinity);
            this.numS_end.Value = 1;
            // 
            // numS_start
            // 
            resources.ApplyResources(this.numS_start, "numS_start");
            this.numS_start.CoercionInterval = 0.01;
            this.numS_start.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numS_start.InteractionMode = NumericEditInteractionModes.Buttons | NumericEditInteractionModes.Text;
            this.numS_start.Name = "numS_start";
            this.numS_start.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
            this.numS_start.Range = new Range(0.01, double.PositiveInfinity);
            this.numS_start.Value = 1;
            // 
            // numValue2
            // 
            resources.ApplyResources(this.numValue2, "numValue2");
            this.numValue2.CoercionInterval = 0.1;
            this.numValue2.CoercionMode = NumericCoercionMode.ToInterval;
            this.numValue2.InteractionMode = NumericEditInteractionModes.Buttons | NumericEditInteractionModes.Text;
            this.numValue2.Name = "numValue2";
            this.numValue2.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
            this.numValue2.Range = new Range(0.01, double.PositiveInfinity);
            this.numValue2.Value = 1;
            // 
            // numValue1
            // 
            resources.ApplyResources(this.numValue1, "numValue1");
            this.numValue1.CoercionInterval = 0.01;
            this.numValue1.InteractionMode = NumericEditInteractionModes.Buttons | NumericEditInteractionModes.Text;
            this.numValue1.Name = "numValue1";
            this.numValue1.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
            this.numValue1.Range = new Range(0.01, double.PositiveInfinity);
            this.numValue1.Value = 1;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.expandablePanel1);
            this.panel12.Controls.Add(this.scatterGraph1);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.CanvasColor = SystemColors.Control;
            this.expandablePanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanel1.Controls.Add(this.dataGridTabela);
            resources.ApplyResources(this.expandablePanel1, "expandablePanel1");
            this.expandablePanel1.Expanded = false;
            this.expandablePanel1.ExpandedBounds = new Rectangle(0, 0, 718, 223);
            this.expandablePanel1.ExpandOnTitleClick = true;
            this.expandablePanel1.Name = "expandablePanel1";
            this.expandablePanel1.Style.Alignment = StringAlignment.Center;
            this.expandablePanel1.Style.BackColor1.Color = SystemColors.Control;
            this.expandablePanel1.Style.BackColor2.Color = SystemColors.Control;
            this.expandablePanel1.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.expandablePanel1.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
            this.expandablePanel1.Style.GradientAngle = 90;
            this.expandablePanel1.TitleStyle.Alignment = StringAlignment.Far;
            this.expandablePanel1.TitleStyle.BackColor1.Color = SystemColors.Control;
            this.expandablePanel1.TitleStyle.BackColor2.Color = SystemColors.Control;
            this.expandablePanel1.TitleStyle.Border = eBorderType.RaisedInner;
            this.expandablePanel1.TitleStyle.BorderColor.Color = SystemColors.Control;
            this.expandablePanel1.TitleStyle.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.expandablePanel1.TitleStyle.GradientAngle = 90;
            this.expandablePanel1.ExpandedChanged += new ExpandChangeEventHandler(this.expandablePanel1_ExpandedChanged);
            // 
            // dataGridTabela
            // 
            this.dataGridTabela.AllowUserToAddRows = false;
            this.dataGridTabela.AllowUserToDeleteRows = false;
            this.dataGridTabela.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridTabela.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridTabela, "dataGridTabela");
            this.dataGridTabela.Name = "dataGridTabela";
            this.dataGridTabela.ReadOnly = true;
            this.dataGridTabela.RowHeadersVisible = false;
            // 
            // scatterGraph1
            // 
            resources.ApplyResources(this.scatterGraph1, "scatterGraph1");
            this.scatterGraph1.Name = "scatterGraph1";
            this.scatterGraph1.PlotAreaBorder = NationalInstruments.UI.Border.Solid;
            this.scatterGraph1.PlotAreaColor = Color.White;
            this.scatterGraph1.Plots.AddRange(new ScatterPlot[] { this.scatterProfile });
            this.scatterGraph1.UseColorGenerator = true;
            this.scatterGraph1.XAxes.AddRange(new XAxis[] { this.xAxis1 });
            this.scatterGraph1.YAxes.AddRange(new YAxis[] { this.yAxis1 });
            // 
            // scatterProfile
            // 
            this.scatterProfile.XAxis = this.xAxis1;
            this.scatterProfile.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Caption = "Temps [s]";
            this.xAxis1.Range = new Range(0, 100);
            // 
            // yAxis1
            // 
            this.yAxis1.Range = new Range(0, 1500);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // rbResistanceMode
            // 
            resources.ApplyResources(this.rbResistanceMode, "rbResistanceMode");
            this.rbResistanceMode.Name = "rbResistanceMode";
            this.rbResistanceMode.TabStop = true;
            this.rbResistanceMode.UseVisualStyleBackColor = true;
            this.rbResistanceMode.CheckedChanged += new EventHandler(this.rbResistanceMode_CheckedChanged);
            // 
            // rbPowerMode
            // 
            resources.ApplyResources(this.rbPowerMode, "rbPowerMode");
            this.rbPowerMode.Name = "rbPowerMode";
            this.rbPowerMode.TabStop = true;
            this.rbPowerMode.UseVisualStyleBackColor = true;
            this.rbPowerMode.CheckedChanged += new EventHandler(this.rbPowerMode_CheckedChanged);
            // 
            // rbCurrentMode
            // 
            resources.ApplyResources(this.rbCurrentMode, "rbCurrentMode");
            this.rbCurrentMode.Name = "rbCurrentMode";
            this.rbCurrentMode.TabStop = true;
            this.rbCurrentMode.UseVisualStyleBackColor = true;
            this.rbCurrentMode.CheckedChanged += new EventHandler(this.rbCurrentMode_CheckedChanged);
            // 
            // btnClearAll
            // 
            resources.ApplyResources(this.btnClearAll, "btnClearAll");
            this.btnClearAll.ForeColor = SystemColors.ControlText;
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new EventHandler(this.btnClearAll_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // lblt1
            // 
            resources.ApplyResources(this.lblt1, "lblt1");
            this.lblt1.Name = "lblt1";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // lblJedinica2
            // 
            resources.ApplyResources(this.lblJedinica2, "lblJedinica2");
            this.lblJedinica2.Name = "lblJedinica2";
            // 
            // lblt2
            // 
            resources.ApplyResources(this.lblt2, "lblt2");
            this.lblt2.Name = "lblt2";
            // 
            // lblTestX2
            // 
            resources.ApplyResources(this.lblTestX2, "lblTestX2");
            this.lblTestX2.Name = "lblTestX2";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // lblTestX1
            // 
            resources.ApplyResources(this.lblTestX1, "lblTestX1");
            this.lblTestX1.Name = "lblTestX1";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // lblJedinica1
            // 
            resources.ApplyResources(this.lblJedinica1, "lblJedinica1");
            this.lblJedinica1.Name = "lblJedinica1";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // errorProviderProfile
            // 
            this.errorProviderProfile.ContainerControl = this;
            // 
            // LoadProfileView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbProfile);
            this.Name = "LoadProfileView";
            this.gbProfile.ResumeLayout(false);
            this.gbProfile.PerformLayout();
            ((ISupportInitialize)(this.numH_end)).EndInit();
            ((ISupportInitialize)(this.numH_start)).EndInit();
            ((ISupportInitialize)(this.numM_end)).EndInit();
            ((ISupportInitialize)(this.numM_start)).EndInit();
            ((ISupportInitialize)(this.numS_end)).EndInit();
            ((ISupportInitialize)(this.numS_start)).EndInit();
            ((ISupportInitialize)(this.numValue2)).EndInit();
            ((ISupportInitialize)(this.numValue1)).EndInit();
            this.panel12.ResumeLayout(false);
            this.expandablePanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridTabela)).EndInit();
            ((ISupportInitialize)(this.scatterGraph1)).EndInit();
            ((ISupportInitialize)(this.errorProviderProfile)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
