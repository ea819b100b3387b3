/*
 * A Windows Forms dialog that shows and collects one battery record in three groups: location
 * details, battery details and reference limits for tests. The constructor used decides the mode:
 * a new-entry presenter, or an edit presenter that gets the existing IDs while the controls are
 * filled from the given model. The presenter works through the view interface, reading controls
 * with the Get methods and closing the dialog through GoToMainPage. Saving first runs a
 * mandatory-field check that shares the _isValid flag. Each min/max numeric pair narrows the
 * other's allowed range after a change, keeping the two at least 0.1 apart.
 */
using System;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.DataBase.Resources;
using ZALRINIA.Aplikacija.DataBase.Presenters;
using CommonLayer.Database;
using NationalInstruments.UI;

namespace ZALRINIA.Aplikacija.DataBase
{
    public partial class NewBattery : Form, INewBatteryView<BatteryModel>
    {
        /// <summary>
        /// The main window that opened this dialog, set by both constructors.
        /// </summary>
        private GlavniForm _parentForm = null;
        /// <summary>
        /// Holds a NewBatteryPresenter or an EditBatteryPresenter, depending on the constructor;
        /// both are given this form as their view.
        /// </summary>
        private INewBatteryPresenter _presenter;
        /// <summary>
        /// Set to true at the start of each save attempt and set to false by CheckMandatoryField
        /// for any empty field, so one empty field is enough to block the save.
        /// </summary>
        private bool _isValid = true;

        public NewBattery(GlavniForm parentForm)
        {
            InitializeComponent();
            _parentForm = parentForm;
            _presenter = new NewBatteryPresenter(this);           
        }

        public NewBattery(GlavniForm parentForm, BatteryModel battery)
        {
            InitializeComponent();
            _parentForm = parentForm;
            _presenter = new EditBatteryPresenter(this);
            // battery, its locationInfo and its referentValues must all be non-null, or this line
            // throws before any control is filled. The IDs go only to the presenter, because the
            // Get methods build new objects from control values and never set an ID.
            _presenter.SetEditBatteryIDs(battery.ID, battery.locationInfo.ID, battery.referentValues.ID);

            // Fills all three groups of controls from the model being edited, so the dialog opens
            // showing the stored values.
            SetLocationSettings(battery.locationInfo);
            SetBatteryInfo(battery.batteryInfo);
            SetReferentValues(battery.referentValues);
        }

        #region INewBatteryView<BatteryModel> Members

        public LocationInfo GetLocationSettings()
        {
            // Built only from the current control text. Empty combo boxes give empty strings, and
            // the save check stops that only for the number and name fields.
            return new LocationInfo()
            {
                LocationNo = cbLocationNo.Text,
                Location = cbLocation.Text,
                Username = cbUserName.Text,
                Town = cbTown.Text,
                ReportingTo = cbReporting.Text,
                Email = cbEmail.Text,
                Notes = rtbLocationNotes.Text
            };
        }

        public void SetLocationSettings(LocationInfo locationInfo)
        {
            cbLocationNo.Text = locationInfo.LocationNo;
            cbLocation.Text = locationInfo.Location;
            cbUserName.Text = locationInfo.Username;
            cbTown.Text = locationInfo.Town;
            cbReporting.Text = locationInfo.ReportingTo;
            cbEmail.Text = locationInfo.Email;
            rtbLocationNotes.Text = locationInfo.Notes;
        }

        public BatteryInfo GetBatteryInfo()
        {
            // Both dates keep just the day part through .Date, and NumberOfCells is cast from the
            // edit's double value, which truncates toward zero: 12.7 becomes 12.
            return new BatteryInfo()
            {
                BatteryId = cbBatteryID.Text,
                Manufacturer = cbManufacturer.Text,
                BatteryModel = cbBatteryModel.Text,
                ManufacturingDate = dateTimePickerManufacturing.Value.Date,
                NumberOfCells = (int)numEditNumberOfCells.Value,
                CommisionDate = dateTimePickerCommision.Value.Date,
                TypeOfLoad = cbTypeOfLoad.Text,
                CellVoltage = numEditCellVoltage.Value,
                SerialNumber = cbSerialNumber.Text,
                RatedCapacity = numEditRatedCapacity.Value,
                Notes = rtbBatteryInfoNotes.Text
            };
        }

        public void SetBatteryInfo(BatteryInfo battery)
        {
            cbBatteryID.Text = battery.BatteryId;
            cbManufacturer.Text = battery.Manufacturer;
            cbBatteryModel.Text = battery.BatteryModel;
            // DateTimePicker.Value throws ArgumentOutOfRangeException if the stored date lies
            // outside the picker's MinDate..MaxDate.
            dateTimePickerManufacturing.Value = battery.ManufacturingDate;
            numEditNumberOfCells.Value = battery.NumberOfCells;
            dateTimePickerCommision.Value = battery.CommisionDate;
            cbTypeOfLoad.Text = battery.TypeOfLoad;
            numEditCellVoltage.Value = battery.CellVoltage;
            cbSerialNumber.Text = battery.SerialNumber;
            numEditRatedCapacity.Value = battery.RatedCapacity;
            rtbBatteryInfoNotes.Text = battery.Notes;
        }

        public ReferentValues GetReferentValues()
        {
            // The test time is read from text with int.Parse, so an empty or non-numeric hours,
            // minutes or seconds box throws FormatException here. The save check does not look at
            // these three fields.
            return new ReferentValues()
            {
                StringVoltageMin = numEditMinStringVoltage.Value,
                StringVoltageMax = numEditMaxStringVoltage.Value,
                CellVoltageMin = numEditMinCellVoltage.Value,
                CellVoltageMax = numEditMaxCellVoltage.Value,
                IntercellVoltageMin = numEditMinIntercellVoltage.Value,
                IntercellVoltageMax = numEditMaxIntercellVoltage.Value,
                SpecificGravityMin = numEditMinSpecGravity.Value,
                SpecificGravityMax = numEditMaxSpecGravity.Value,
                CellTemperatureMin = numEditMinCellTemperature.Value,
                CellTemperatureMax = numEditMaxCellTemperature.Value,
                AmbientTemperatureMin = numEditMinAmbientTemperature.Value,
                AmbientTemperatureMax = numEditMaxAmbientTemperature.Value,
                TestTimeHours = int.Parse(numEditHours.Text),
                TestTimeMinutes = int.Parse(cbMinutes.Text),
                TestTimeSeconds = int.Parse(cbSeconds.Text),
                TestCurrent = numEditTestCurrent.Value,
                IsKtChecked = cbKt.Checked,
                TestCurrentKt = numEditTestCurrentKt.Value,
                CapacityAhMin = numEditMinCapacityAh.Value,
                CapacityAhMax = numEditMaxCapacityAh.Value,
                CapacityPercentMin = numEditMinCapacityPercent.Value,
                CapacityPercentMax = numEditMaxCapacityPercent.Value,
                InternalResistanceMin = numEditMinImpedance.Value,
                InternalResistanceMax = numEditMaxImpedance.Value
            };
        }

        /// <summary>
        /// Writes each minimum before its maximum, in the same field order as GetReferentValues.
        /// </summary>
        public void SetReferentValues(ReferentValues referentValues)
        {
            numEditMinStringVoltage.Value = referentValues.StringVoltageMin;
            numEditMaxStringVoltage.Value = referentValues.StringVoltageMax;
            numEditMinCellVoltage.Value = referentValues.CellVoltageMin;
            numEditMaxCellVoltage.Value = referentValues.CellVoltageMax;
            numEditMinIntercellVoltage.Value = referentValues.IntercellVoltageMin;
            numEditMaxIntercellVoltage.Value = referentValues.IntercellVoltageMax;
            numEditMinSpecGravity.Value = referentValues.SpecificGravityMin;
            numEditMaxSpecGravity.Value = referentValues.SpecificGravityMax;
            numEditMinCellTemperature.Value = referentValues.CellTemperatureMin;
            numEditMaxCellTemperature.Value = referentValues.CellTemperatureMax;
            numEditMinAmbientTemperature.Value = referentValues.AmbientTemperatureMin;
            numEditMaxAmbientTemperature.Value = referentValues.AmbientTemperatureMax;
            // The time parts are written as plain integer text so that int.Parse in
            // GetReferentValues can read them back unchanged.
            numEditHours.Text = referentValues.TestTimeHours.ToString();
            cbMinutes.Text = referentValues.TestTimeMinutes.ToString();
            cbSeconds.Text = referentValues.TestTimeSeconds.ToString();
            numEditTestCurrent.Value = referentValues.TestCurrent;
            cbKt.Checked = referentValues.IsKtChecked;
            numEditTestCurrentKt.Value = referentValues.TestCurrentKt;
            numEditMinCapacityAh.Value = referentValues.CapacityAhMin;
            numEditMaxCapacityAh.Value = referentValues.CapacityAhMax;
            numEditMinCapacityPercent.Value = referentValues.CapacityPercentMin;
            numEditMaxCapacityPercent.Value = referentValues.CapacityPercentMax;
            numEditMinImpedance.Value = referentValues.InternalResistanceMin;
            numEditMaxImpedance.Value = referentValues.InternalResistanceMax;
        }

        /// <summary>
        /// Combines the three groups into one model for the presenter; the model carries no IDs,
        /// which in edit mode come from SetEditBatteryIDs.
        /// </summary>
        public BatteryModel GetNewBatteryModel()
        {
            BatteryModel battery = new BatteryModel() { 
                locationInfo = GetLocationSettings(), 
                batteryInfo = GetBatteryInfo(), 
                referentValues = GetReferentValues() 
            };
            return battery;
        }

       

        /// <summary>
        /// string.IsNullOrEmpty treats only null and "" as missing, so a field of spaces passes.
        /// This method only ever sets _isValid to false and never back to true, so the caller must
        /// reset it before a round of checks.
        /// </summary>
        public void CheckMandatoryField(Control cbField)
        {
            if (string.IsNullOrEmpty(cbField.Text))
            {
                errorProviderLocation.SetError(cbField, DBResource.mandatoryField);
                _isValid = false;
            }
        }

        /// <summary>
        /// For this dialog, going to the main page just means closing the form.
        /// </summary>
        public void GoToMainPage()
        {
            Close();
        }

        #endregion

        private void toolStripBtnSave_Click(object sender, EventArgs e)
        {
            // The toolbar button follows the same validation and save path as the Save button.
            btnSave_Click(sender, e);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The flag is reset and old error icons are cleared first, or a failure from an
            // earlier attempt would still block saving or leave stale marks.
            _isValid = true;
            errorProviderLocation.Clear();
            CheckMandatoryField(cbLocationNo);
            CheckMandatoryField(cbLocation);
            CheckMandatoryField(cbManufacturer);
            CheckMandatoryField(cbBatteryModel);
            // All four checks run before this test, so every empty field gets its own error icon,
            // not just the first one. A summary error is then placed on the Save button.
            if (_isValid)
                _presenter.Save();
            else
                errorProviderLocation.SetError(btnSave, DBResource.mandatoryFields);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without asking the presenter to save, so any edits are discarded.
            Close();
        }

        private void NewBattery_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Example: a minimum string voltage of 10 limits the maximum to 10.1 and above, with no
        /// upper limit.
        /// </summary>
        private void numEditMinStringVoltage_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            numEditMaxStringVoltage.Range = new NationalInstruments.UI.Range(numEditMinStringVoltage.Value + 0.1, double.PositiveInfinity);
            
        }

        private void numEditMaxStringVoltage_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Example: a maximum of 12 limits the minimum to 0 through 11.9. The lower bound of 0
            // is fixed for every minimum field in this form.
            numEditMinStringVoltage.Range = new NationalInstruments.UI.Range(0, numEditMaxStringVoltage.Value - 0.1);
        }

        private void numEditMinIntercellVoltage_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Uses the same 0.1 gap as the other pairs, whatever the unit of the measured value.
            numEditMaxIntercellVoltage.Range = new NationalInstruments.UI.Range(numEditMinIntercellVoltage.Value + 0.1, double.PositiveInfinity);
        }

        private void numEditMaxIntercellVoltage_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            numEditMinIntercellVoltage.Range = new NationalInstruments.UI.Range(0, numEditMaxIntercellVoltage.Value - 0.1);
        }

        private void numEditMinCellVoltage_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            numEditMaxCellVoltage.Range = new NationalInstruments.UI.Range(numEditMinCellVoltage.Value + 0.1, double.PositiveInfinity);
        }

        private void numEditMaxCellVoltage_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            numEditMinCellVoltage.Range = new NationalInstruments.UI.Range(0, numEditMaxCellVoltage.Value - 0.1);
        }

        private void numEditMinSpecGravity_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Example: a minimum specific gravity of 1.2 limits the maximum to 1.3 and above.
            numEditMaxSpecGravity.Range = new NationalInstruments.UI.Range(numEditMinSpecGravity.Value + 0.1, double.PositiveInfinity);
        }

        private void numEditMaxSpecGravity_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            numEditMinSpecGravity.Range = new NationalInstruments.UI.Range(0, numEditMaxSpecGravity.Value - 0.1);
        }

        private void numEditMinCellTemperature_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            numEditMaxCellTemperature.Range = new NationalInstruments.UI.Range(numEditMinCellTemperature.Value + 0.1, double.PositiveInfinity);
        }

        private void numEditMaxCellTemperature_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // As with the other pairs, the minimum cell temperature is limited to the range from 0
            // up to 0.1 below the current maximum.
            numEditMinCellTemperature.Range = new NationalInstruments.UI.Range(0, numEditMaxCellTemperature.Value - 0.1);
        }

        private void numEditMinAmbientTemperature_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            numEditMaxAmbientTemperature.Range = new NationalInstruments.UI.Range(numEditMinAmbientTemperature.Value + 0.1, double.PositiveInfinity);
        }

        private void numEditMaxAmbientTemperature_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Example: a maximum ambient temperature of 40 limits the minimum to 0 through 39.9.
            numEditMinAmbientTemperature.Range = new NationalInstruments.UI.Range(0, numEditMaxAmbientTemperature.Value - 0.1);
        }

        private void numEditMinCapacityAh_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Example: a minimum capacity of 100 Ah limits the maximum to 100.1 Ah and above.
            numEditMaxCapacityAh.Range = new NationalInstruments.UI.Range(numEditMinCapacityAh.Value + 0.1, double.PositiveInfinity);
        }

        private void numEditMaxCapacityAh_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            numEditMinCapacityAh.Range = new NationalInstruments.UI.Range(0, numEditMaxCapacityAh.Value - 0.1);
        }

        private void numEditMinCapacityPercent_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            numEditMaxCapacityPercent.Range = new NationalInstruments.UI.Range(numEditMinCapacityPercent.Value + 0.1, double.PositiveInfinity);
        }

        private void numEditMaxCapacityPercent_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Example: a maximum of 100 percent limits the minimum capacity percentage to 0
            // through 99.9.
            numEditMinCapacityPercent.Range = new NationalInstruments.UI.Range(0, numEditMaxCapacityPercent.Value - 0.1);
        }

        private void numEditMinImpedance_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // These two handlers keep the internal resistance limits apart by the same 0.1 gap,
            // where the minimum edit sets the maximum's range.
            numEditMaxImpedance.Range = new NationalInstruments.UI.Range(numEditMinImpedance.Value + 0.1, double.PositiveInfinity);
        }

        private void numEditMaxImpedance_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // The maximum impedance edit sets the minimum's range to 0 through 0.1 below it.
            numEditMinImpedance.Range = new NationalInstruments.UI.Range(0, numEditMaxImpedance.Value - 0.1);
        }

        

        
    
    }
}
