/*
 * Builds a new test for one battery and stores it among the battery's results. The constructor
 * fills the set-parameters grid from the presenter, proposes a result name and lists the
 * instruments. Picking an instrument passes it to the presenter. The INewTestView members fill the
 * settings grid for a BLU, BVR or BVS instrument and set the test type. Save builds a
 * ModelDischargeTest from the form, hands it to the presenter and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonLayer.Database;
using ZALRINIA.Aplikacija.DataBase.Presenters;
using ZALRINIA.Aplikacija.DataBase.Resources;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.CommonLayer.Database.ResultExport;

namespace ZALRINIA.Aplikacija.DataBase
{
    /// <summary>
    /// A new test of a battery of the database: the battery's set parameters, the instrument the test is made with
    /// and its test settings; Save puts the test among the battery's results.
    /// </summary>
    public class NewTest : Form, INewTestView
    {
        private INewTestPresenter _presenter;
        private BatteryModel _battery;
        /// <summary>
        /// Kept in the same order as cbDevice's items, so the combo's SelectedIndex indexes this
        /// list directly.
        /// </summary>
        private List<Uredjaj> _devices;
        /// <summary>
        /// This is the test type that Save writes. It stays Capacity until one of the
        /// Show...TestSettings methods changes it.
        /// </summary>
        private TestType _testType = TestType.Capacity;

        private DataGridView dgvSetParameters;
        private DataGridView dgvTestSettings;
        private ComboBox cbDevice;
        private TextBox tbResultName;
        private Label lblDevice;
        private Label lblResultName;
        private Button btnSave;
        private Button btnCancel;

        public NewTest(BatteryModel battery, List<Uredjaj> devices)
        {
            // The controls must exist before the grids, the text box and the combo are filled
            // below.
            InitializeComponent();
            _battery = battery;
            _devices = devices;
            // The presenter is created before SelectedIndex is set below. Setting it raises
            // SelectedIndexChanged, and that handler calls the presenter.
            _presenter = new NewTestPresenter(this, battery.ID);

            dgvSetParameters.DataSource = _presenter.GetSetParameters(battery);
            // The proposed name is the battery id, a space, and the current time in yyyy-MM-dd
            // HH:mm form. The user can edit it before saving.
            tbResultName.Text = battery.batteryInfo.BatteryId + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            foreach (Uredjaj device in devices)
                cbDevice.Items.Add(device.Tip.Naziv);
            // With no devices the combo stays at index -1. No instrument reaches the presenter,
            // and Save leaves Device1 unset.
            if (cbDevice.Items.Count > 0)
                cbDevice.SelectedIndex = 0;
        }

        #region INewTestView Members

        public void ShowBLUTestSettings(BLU device)
        {
            _testType = TestType.Capacity;
            ReferentValues values = _battery.referentValues;
            // Each setting name is followed by its value. The test time is joined from hours,
            // minutes and seconds, each followed by its unit abbreviation.
            ShowTestSettings(device,
                DBResource.testCurrentParameterName, values.TestCurrent,
                DBResource.testTimeParameterName, values.TestTimeHours + DBResource.hoursAbbreviation + values.TestTimeMinutes + DBResource.minutesAbbreviation + values.TestTimeSeconds + DBResource.secondsAbbreviation,
                DBResource.stringVoltageMinParameterName, values.StringVoltageMin,
                DBResource.ratedCapacityMinParameterName, values.CapacityAhMin);
        }

        public void ShowBVRTestSettings(BVR device)
        {
            _testType = TestType.BVR;
            ReferentValues values = _battery.referentValues;
            ShowTestSettings(device,
                DBResource.numberOfCellsColumnName, _battery.batteryInfo.NumberOfCells,
                DBResource.cellVoltageMinParameterName, values.CellVoltageMin,
                DBResource.cellVoltageMaxParameterName, values.CellVoltageMax,
                DBResource.intercellVoltageMaxParameterName, values.IntercellVoltageMax);
        }

        public void ShowBVSTestSettings(BVS device)
        {
            // Sets the same test type as the BVR instrument. Only the last row, cell temperature
            // max instead of intercell voltage max, differs from the BVR list.
            _testType = TestType.BVR;
            ReferentValues values = _battery.referentValues;
            ShowTestSettings(device,
                DBResource.numberOfCellsColumnName, _battery.batteryInfo.NumberOfCells,
                DBResource.cellVoltageMinParameterName, values.CellVoltageMin,
                DBResource.cellVoltageMaxParameterName, values.CellVoltageMax,
                DBResource.cellTemperatureMaxParameterName, values.CellTemperatureMax);
        }

        #endregion

        // Shows the instrument and its settings as name/value rows.
        private void ShowTestSettings(Uredjaj device, params object[] namesAndValues)
        {
            // The columns are named with one and two spaces because DataTable column names must
            // differ, and the headers are hidden anyway. Row one is the instrument name with its
            // serial number and firmware; the rest follow in name/value pairs. An odd count of
            // namesAndValues puts namesAndValues[i + 1] out of range. The BLU call gives five
            // rows.
            DataTable settings = new DataTable();
            settings.Columns.Add(" ");
            settings.Columns.Add("  ");
            settings.Rows.Add(device.Tip.Naziv, device.Tip.SerialNumber + " " + device.Tip.Fw_version);
            for (int i = 0; i < namesAndValues.Length; i += 2)
                settings.Rows.Add(namesAndValues[i], namesAndValues[i + 1]);
            dgvTestSettings.DataSource = settings;
        }

        private void cbDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            _presenter.SetDevice(_devices[cbDevice.SelectedIndex]);
        }

        private void dgvSetParameters_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Rows the presenter names as headers are made bold. Indices past the grid's row count
            // are skipped instead of throwing.
            foreach (int row in _presenter.GetHeadersRowIndex())
            {
                if (row < dgvSetParameters.Rows.Count)
                    dgvSetParameters.Rows[row].DefaultCellStyle.Font = new Font(dgvSetParameters.Font, FontStyle.Bold);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The result carries only the name, the test type, the battery id and the instrument
            // name. Close runs only after the presenter's Save returns.
            ModelDischargeTest result = new ModelDischargeTest();
            result.type = _testType;
            result.resultName = tbResultName.Text;
            result.testInfoParameters.Battery_code = _battery.batteryInfo.BatteryId;
            if (cbDevice.SelectedIndex >= 0)
                result.testInfoParameters.Device1 = _devices[cbDevice.SelectedIndex].Tip.Naziv;
            _presenter.Save(result);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private static DataGridView NewGrid(string name)
        {
            return new DataGridView()
            {
                Name = name,
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                ColumnHeadersVisible = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.Window
            };
        }

        /// <summary>
        /// Docked controls are laid out from the last one added, so the button panel takes the
        /// bottom first, then the set-parameters box takes the left, and the right panel fills the
        /// rest. Inside the right panel, the name and instrument panel sits on top and the settings
        /// box fills below it. The buttons are placed from the panel's width after ClientSize is
        /// set: for a width of 760, Save starts at 564 and Cancel at 664. The right anchor keeps
        /// them in place when the form is resized.
        /// </summary>
        private void InitializeComponent()
        {
            dgvSetParameters = NewGrid("dgvSetParameters");
            dgvSetParameters.DataBindingComplete += dgvSetParameters_DataBindingComplete;
            dgvTestSettings = NewGrid("dgvTestSettings");

            lblResultName = new Label() { Name = "lblResultName", Text = "Test name", Location = new Point(8, 11), AutoSize = true };
            tbResultName = new TextBox() { Name = "tbResultName", Location = new Point(100, 8), Size = new Size(260, 20) };
            lblDevice = new Label() { Name = "lblDevice", Text = "Instrument", Location = new Point(8, 39), AutoSize = true };
            cbDevice = new ComboBox() { Name = "cbDevice", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 36), Size = new Size(260, 21) };
            cbDevice.SelectedIndexChanged += cbDevice_SelectedIndexChanged;
            Panel pnlTest = new Panel() { Name = "pnlTest", Dock = DockStyle.Top, Height = 66 };
            pnlTest.Controls.Add(lblResultName);
            pnlTest.Controls.Add(tbResultName);
            pnlTest.Controls.Add(lblDevice);
            pnlTest.Controls.Add(cbDevice);

            GroupBox gbTestSettings = new GroupBox() { Name = "gbTestSettings", Text = "Test settings", Dock = DockStyle.Fill };
            gbTestSettings.Controls.Add(dgvTestSettings);
            Panel pnlRight = new Panel() { Name = "pnlRight", Dock = DockStyle.Fill };
            pnlRight.Controls.Add(gbTestSettings);
            pnlRight.Controls.Add(pnlTest);

            GroupBox gbSetParameters = new GroupBox() { Name = "gbSetParameters", Text = DBResource.batteryInfoTabPageName, Dock = DockStyle.Left, Width = 360 };
            gbSetParameters.Controls.Add(dgvSetParameters);

            btnSave = new Button() { Name = "btnSave", Text = "Save", Size = new Size(90, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", Size = new Size(90, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnCancel.Click += btnCancel_Click;
            Panel pnlButtons = new Panel() { Name = "pnlButtons", Dock = DockStyle.Bottom, Height = 38 };
            pnlButtons.Controls.Add(btnSave);
            pnlButtons.Controls.Add(btnCancel);

            Controls.Add(pnlRight);
            Controls.Add(gbSetParameters);
            Controls.Add(pnlButtons);
            Name = "NewTest";
            Text = "New test";
            ClientSize = new Size(760, 520);
            btnSave.Location = new Point(pnlButtons.Width - 196, 6);
            btnCancel.Location = new Point(pnlButtons.Width - 100, 6);
        }
    }
}
